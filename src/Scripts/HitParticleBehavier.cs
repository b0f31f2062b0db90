/*
 * Destroys its game object 0.7 seconds after starting, which limits how long each spawned instance
 * lasts.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public	class HitParticleBehavier : MonoBehaviour {
	
	public	virtual	IEnumerator Start() {
		yield return 	(new WaitForSeconds( 0.7f));
		Destroy(((MonoBehaviour)this).gameObject);
	}
}
