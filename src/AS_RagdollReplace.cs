/*
 * Falls back to this object's root GameObject when LootAtObject is unset.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
	public GameObject LootAtObject;

	// Use this for initialization
	void Start () {
		if (LootAtObject == null)
			LootAtObject = transform.root.gameObject;
	}
}
