/*
 * Reacts to a bullet hit by calling AddAudio at the impact point, then the base OnHit.
 */
using UnityEngine;

[RequireComponent (typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	public int Suffix=0;
	public float DamageMult = 1.0f;

	// Use this for initialization
	void Start () {
	
	}

	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		AddAudio(hit.point);

		base.OnHit(hit,bullet);
	}
}
