/*
 * Destroys its game object 0.45 seconds after starting, so each spawned instance is short-lived.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public	class Hit1ParticleBehavier : MonoBehaviour {
	
	public	virtual	IEnumerator Start() {
		yield return 	(new WaitForSeconds( 0.45f));
		Destroy(((MonoBehaviour)this).gameObject);
	}
}
