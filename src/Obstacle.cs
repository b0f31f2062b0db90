/*
 * Takes damage from trigger hits by objects tagged Shoot0 or Shoot1, using the static shootDamage
 * values on the shot classes, plays a hit sound, and once hit points reach zero plays an explosion
 * and destroys itself a second later.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class Obstacle : MonoBehaviour
{
	public int hitPoints = 3;
	private bool dead;
	public AudioClip bomb;
	public AudioClip hit0;
	public AudioClip hit1;
	private bool taoreFlag;

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void OnTriggerEnter(Collider shootCol)
	{
		// The damage is cast to int, so any fractional part is dropped.
		if (shootCol.tag == "Shoot0") StartCoroutine(ApplyDamage((int)ShootMove0.shootDamage, 0));
		if (shootCol.tag == "Shoot1") StartCoroutine(ApplyDamage((int)ShootMove1.shootDamage, 1));
	}

	public virtual IEnumerator ApplyDamage(int damage, int shootNo)
	{
		switch (shootNo)
		{
		case 0:
			audio.PlayOneShot(hit0);
			break;
		case 1:
			audio.PlayOneShot(hit1);
			break;
		}
		// The hit sound still plays after hit points run out, but no more damage is applied, so
		// the explosion sequence starts only once, even during the one-second wait.
		if (hitPoints <= 0) yield break;
		hitPoints = hitPoints - damage;
		if (!dead && hitPoints <= 0)
		{
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
	}

	public virtual void Die()
	{
		Destroy(gameObject);
	}
}
