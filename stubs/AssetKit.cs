// Stand-ins for the shooter asset kit's classes that the scripts use, which can't be had here: the
// bullet, the base of what a bullet can hit, and the player behaviours that UIManager turns on and off.
using UnityEngine;

public class AS_Bullet { }

public class AS_BulletHiter : MonoBehaviour
{
	public AudioClip impactSound;

	// A bullet calls this on what it hits.
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }

	// Plays the impact clip at the hit point.
	public void AddAudio(Vector3 point) => Engine.Print("sound: " + impactSound.name + " at " + point);
}

public class GunHanddle : MonoBehaviour { }

public class FPSController : MonoBehaviour { }

public class FPSInputController : MonoBehaviour { }
