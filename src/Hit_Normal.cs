using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		float distance = Vector3.Distance (bullet.pointShoot, hit.point);
		// Non-body surfaces only get the impact sound before base handling.
		AddAudio (hit.point);
		
		base.OnHit (hit, bullet);
	}

}
