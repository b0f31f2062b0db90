/*
 * Steers an enemy toward the object tagged Player on each physics step, turning only around the
 * vertical axis. On touching a collider with a PlayerDamage component, it calls that component's
 * ApplyDamage by name with attackDamage. It then has the linked EnemyDamage destroy the enemy.
 * EnemyDamage calls Die when the enemy runs out of hit points, which stops the movement.
 */
using System;
using UnityEngine;
[Serializable]
public	class EnemyAction : MonoBehaviour {
	private	Transform	target;
	public	Int32	attackDamage	=	1;
	public	Single	moveSpeed	=	1000f/1000;
	private	Boolean	deathFlag;
	public	EnemyDamage	enemyDamage;
	
	public	virtual	void Start() {
target = GameObject.FindWithTag("Player").transform;}
	
	public	virtual	void FixedUpdate() {
		if (! deathFlag) {
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			transform.Translate((Vector3.forward * moveSpeed) * Time.deltaTime);
		}
	}
	
	public	virtual	void OnTriggerEnter	(	Collider	other) {
		if (other.GetComponent(typeof(PlayerDamage)) != null)	{
			UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
			enemyDamage.Die();
		}
	}
	
	public	virtual	void Die() {
deathFlag = true;}
}
