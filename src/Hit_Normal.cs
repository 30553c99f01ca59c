/*
 * Handles a generic bullet hit by calling AddAudio, then the base OnHit.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

	public override void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio (hit.point);
		
		base.OnHit (hit, bullet);
	}

}
