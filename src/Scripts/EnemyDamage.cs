/*
 * Tracks an enemy's hit points and plays a hit sound for each shot kind; damage comes from the
 * static values on ShootMove0 and ShootMove1. When hit points reach zero, a coroutine runs a timed
 * death: it stops EnemyAction movement, hands the body to physics and detaches the SphereColor
 * child. It then plays either a launch (missile) or a tip-over (other shots), spawns fireParticle
 * and plays the blast sound. Last, Die updates the CameraControl counters and destroys the object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
[Serializable]
public	class EnemyDamage : MonoBehaviour {
	public	Int32	hitPoints	=	3;
	public	EnemyAction	enemyAction;
	private	CameraRect	cameraRect;
	private	SphereColor	sphereColor;
	public	Rigidbody	rigidB;
	public	BoxCollider	boxCollider;
	private	Boolean	dead;
	public	Transform	fireParticle;
	public	AudioClip	bomb;
	public	AudioClip	goton;
	public	AudioClip	hit0;
	public	AudioClip	hit1;
	private	Boolean	taoreFlag;
	
	public	virtual	void Start() {
		cameraRect = ((CameraRect)GetComponentInChildren(typeof(CameraRect)));
		sphereColor = ((SphereColor)GetComponentInChildren(typeof(SphereColor)));
	}
	
	public	virtual	void FixedUpdate() {
		if (taoreFlag) transform.Rotate((Vector3.left * Time.deltaTime) * 90.0f);
	}
	
	public	virtual	void OnTriggerEnter	(	Collider	shootCol) {
		if (shootCol.tag == "Shoot0") StartCoroutine(ApplyDamage( ShootMove0.shootDamage, 0));
		if (shootCol.tag == "Shoot1") StartCoroutine(ApplyDamage( ShootMove1.shootDamage, 1));
	}
	
	public	virtual	IEnumerator ApplyDamage(	Int32	damage,Int32	shootNo	) {
		switch (shootNo) {
			case 0: audio.PlayOneShot(hit0);
			         break;

			case 1: audio.PlayOneShot(hit1);
			         break;

		}
		// Later hits still play their sound but change nothing, so the death sequence starts only
		// once.
		if (hitPoints <= 0) yield break;
		hitPoints = hitPoints - damage;
		if (! dead && hitPoints <= 0) {
			enemyAction.Die();
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			sphereColor.Die();
			if (shootNo == 1)	{
				rigidbody.AddRelativeForce(0, 200, -310);
				yield return 	(new WaitForSeconds( 1));
				rigidbody.AddForce(0, -100, 0);
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return 	(new WaitForSeconds( 0.5f));
			}
			else {
				taoreFlag = true;
				yield return 	(new WaitForSeconds( 0.55f));
				audio.PlayOneShot(goton);
				yield return 	(new WaitForSeconds( 0.5f));
			}
			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return 	(new WaitForSeconds(1));
			Die();
			dead = true;
		}
	}
	
	public	virtual	void Die() {
		if (cameraRect != null) cameraRect.DestroyReport();
		if (sphereColor != null)	{
			sphereColor.BodyDie();
			// These counters change only when a SphereColor child was found, so an enemy without
			// one leaves enemyNumber and score as they are.
			CameraControl.enemyNumber--;
			CameraControl.score++;
		}
		Destroy(gameObject);
	}
}
