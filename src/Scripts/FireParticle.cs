/*
 * Removes the object it is attached to 0.9 seconds after it starts.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public	class FireParticle : MonoBehaviour {
	
	public	virtual	IEnumerator Start() {
		yield return 	(new WaitForSeconds( 0.9f));
		Destroy(((MonoBehaviour)this).gameObject);
	}
}
