/*
 * Destroys any object tagged Shoot0 that enters this trigger.
 */
using UnityEngine;
using System;

[Serializable]
public	class WallAction : MonoBehaviour {
	public virtual	void OnTriggerEnter	(	Collider other) {
		if (other.tag == "Shoot0") Destroy(other.gameObject);
	}
}
