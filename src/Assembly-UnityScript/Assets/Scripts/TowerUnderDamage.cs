/*
 * Tracks the hit points of one tower piece that Shoot0 or Shoot1 triggers strike. Each hit runs a
 * coroutine that plays a hit sound and subtracts damage. On the lethal hit it detaches the piece
 * from its parent, makes it a physics body and calls ChildDie on the parent's TowerAction by name.
 * It then pushes the piece back, spawns fire, plays an explosion and destroys it.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class TowerUnderDamage : MonoBehaviour
{
	public TowerUnderDamage()
	{
		hitPoints = 3;
	}

	public int hitPoints;
	
	public Transform towerParent;
	
	public object towerAction;

	public Rigidbody rigidB;
	
	public BoxCollider boxCollider;
	
	bool dead;
	
	public Transform fireParticle;
	
	public AudioClip bomb;
	
	public AudioClip goton;
	
	public AudioClip hit0;
	
	public AudioClip hit1;
	
	bool taoreFlag;

	public virtual void Start()
	{
		// towerAction is stored as object and called by name later, so towerParent must be
		// assigned before Start runs.
		towerAction = towerParent.GetComponent(typeof(TowerAction));
	}

	public virtual void FixedUpdate()
	{
		if (taoreFlag)
		{
			transform.Rotate(Vector3.left * Time.deltaTime * 90);
		}
	}

	public virtual void OnTriggerEnter(Collider shootCol)
	{
		if (shootCol.tag == "Shoot0")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
		}

		if (shootCol.tag == "Shoot1")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}

	public virtual IEnumerator ApplyDamage(int damage, int shootNo)
	{
		if (shootNo == 0)
		{
			audio.PlayOneShot(hit0);
		}
		else if (shootNo == 1)
		{
			audio.PlayOneShot(hit1);
		}

		// Once hit points reach zero, later hits only play their sound, so ChildDie and the death
		// sequence are not started again.
		if (hitPoints <= 0)
		{
			yield break;
		}

		// Example: 3 hit points and damage 2 leave 1; a second hit drops it to -1 and starts the
		// death sequence.
		hitPoints = checked(hitPoints - damage);
		if (!dead && hitPoints <= 0)
		{
			// Detaching before enabling physics lets the piece fall on its own instead of moving
			// with the tower.
			transform.parent = null;
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			UnityRuntimeServices.Invoke(towerAction, "ChildDie", new object[0], typeof(MonoBehaviour));
			// Shoot1 hits push harder along local -z, 800 against 500, before the 1.5 second wait.
			if (shootNo == 1)
			{
				rigidbody.AddRelativeForce(0, 0, -800);
				yield return new WaitForSeconds(1.5f);
			}
			else
			{
				rigidbody.AddRelativeForce(0, 0, -500);
				yield return new WaitForSeconds(1.5f);
			}

			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
	}

	public virtual IEnumerator DieUnder()
	{
		float distantToParent = Vector3.Distance(transform.position, towerParent.position);
		// Waits half a second only when the parent's height is strictly between 2.01 and 2.9.
		if (!(towerParent.transform.position.y <= 2.01f))
		{
			if (!(towerParent.transform.position.y >= 2.9f))
			{
				yield return new WaitForSeconds(0.5f);
			}
		}

		iTween.MoveAdd(towerParent.gameObject, new Vector3(0, -1, 0), 1);
		yield return new WaitForSeconds(1);
		// After sinking the parent one unit over one second, its height is snapped to 2 if this
		// piece started more than one unit away, otherwise to 1.
		if (!(distantToParent <= 1))
		{
			Vector3 position = towerParent.transform.position;
			position.y = 2;
			towerParent.transform.position = position;
		}
		else
		{
			Vector3 position = towerParent.transform.position;
			position.y = 1;
			towerParent.transform.position = position;
		}
	}

	public virtual void Die()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
