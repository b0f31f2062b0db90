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
		towerAction = ((Component)towerParent).GetComponent(typeof(TowerAction));
	}

	public virtual void FixedUpdate()
	{
		if (taoreFlag)
		{
			((Component)this).transform.Rotate(Vector3.left * Time.deltaTime * 90);
		}
	}

	public virtual void OnTriggerEnter(Collider shootCol)
	{
		if (((Component)shootCol).tag == "Shoot0")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
		}

		if (((Component)shootCol).tag == "Shoot1")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}

	public virtual IEnumerator ApplyDamage(int damage, int shootNo)
	{
		int shootKind = shootNo;
		if (shootKind == 0)
		{
			((Component)this).audio.PlayOneShot(hit0);
		}
		else if (shootKind == 1)
		{
			((Component)this).audio.PlayOneShot(hit1);
		}

		if (hitPoints <= 0)
		{
			yield break;
		}

		hitPoints = checked(hitPoints - damage);
		if (!dead && hitPoints <= 0)
		{
			((Component)this).transform.parent = null;
			rigidB.isKinematic = false;
			((Collider)boxCollider).isTrigger = false;
			object obj = towerAction;
			object[] array = new object[0];
			UnityRuntimeServices.Invoke(obj, "ChildDie", array, typeof(MonoBehaviour));
			if (shootNo == 1)
			{
				((Component)this).rigidbody.AddRelativeForce(0, 0, -800);
				yield return new WaitForSeconds(1.5f);
			}
			else
			{
				((Component)this).rigidbody.AddRelativeForce(0, 0, -500);
				yield return new WaitForSeconds(1.5f);
			}

			Instantiate(fireParticle, ((Component)this).transform.position, ((Component)this).transform.rotation);
			((Component)this).audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
	}

	public virtual IEnumerator DieUnder()
	{
		float distantToParent = Vector3.Distance(((Component)this).transform.position, towerParent.position);
		if (!(((Component)towerParent).transform.position.y <= 2.01f))
		{
			if (!(((Component)towerParent).transform.position.y >= 2.9f))
			{
				yield return new WaitForSeconds(0.5f);
			}
		}

		iTween.MoveAdd(((Component)towerParent).gameObject, new Vector3(0, -1, 0), 1);
		yield return new WaitForSeconds(1);
		if (!(distantToParent <= 1))
		{
			Vector3 position = ((Component)towerParent).transform.position;
			position.y = 2;
			((Component)towerParent).transform.position = position;
		}
		else
		{
			Vector3 position = ((Component)towerParent).transform.position;
			position.y = 1;
			((Component)towerParent).transform.position = position;
		}
	}

	public virtual void Die()
	{
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}

	public virtual void Main()
	{
	}
}
