/*
 * Tints its material from colorStart to colorEnd by the enemy's distance to the Player. Die stops
 * the tint, detaches the object and gives it a Rigidbody so it falls on its own.
 */
using System;
using UnityEngine;
[Serializable]
public	class SphereColor : MonoBehaviour {
	public	Color	colorStart	=	Color.green;
	public	Color	colorEnd	=	Color.red;
	public	Transform	play;
	public	Transform	enemy;
	public	Int32	deathFlag;
	
	public	virtual	void Start() {
		play = GameObject.FindWithTag("Player").transform;
	}
	
	public	virtual	void Update() {
		if (deathFlag == 0)	{
			Single	distance = Vector3.Distance(enemy.position, play.position);
			// Lerp clamps fact to 0..1, so at 7.5 units the color is halfway between the two, and
			// from 15 units on it is fully colorEnd.
			Single	fact = (Single)(distance / 15.0f);
			renderer.material.color = Color.Lerp(colorStart, colorEnd, fact);
		}
	}
	
	public	virtual	void Die() {
		transform.parent = null;
		gameObject.AddComponent<Rigidbody>();
		deathFlag = 1;
	}
	
	public	virtual	void BodyDie() {
		Destroy(gameObject);
	}
}
