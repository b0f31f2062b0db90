using System;
using System.Collections.Generic;
using System.Collections;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class WarpBehavier : MonoBehaviour
{
	Transform target;
	
	public int attackDamage;
	
	public float moveSpeed;
	
	bool deathFlag;
	
	public int hitPoints;
	
	CameraRect cameraRect;
	
	public Rigidbody rigidB;
	
	public BoxCollider boxCollider;
	
	bool dead;
	
	public Transform fireParticle;
	
	public Transform selfBombParticle;
	
	public AudioClip selfBomb;
	
	public AudioClip bomb;
	
	public AudioClip goton;
	
	public AudioClip hit0;
	
	public AudioClip hit1;
	
	public AudioClip warp;
	
	bool taoreFlag;
	
	int random;
	
	object distantToPlayer;
	
	object warpTimeStart;
	
	object warpTimeNow;
	
	object warpTimeRandom;
	
	public int warpTime;

	public WarpBehavier()
	{
		attackDamage = 1;
		moveSpeed = 1f;
		hitPoints = 3;
		warpTime = 3;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)((Component)this).GetComponentInChildren(typeof(CameraRect));
		((Component)this).audio.PlayOneShot(warp);
		warpTimeStart = UnityEngine.Time.time;
		warpTimeRandom = UnityEngine.Random.value * 4;
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			((Component)this).transform.LookAt(new Vector3(target.position.x, ((Component)this).transform.position.y, target.position.z));
			((Component)this).transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			distantToPlayer = Vector3.Distance(((Component)this).transform.position, target.position);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, (object)5)))
			{
				TextureChange.aseFlag = true;
			}

			warpTimeNow = Time.time;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", warpTimeNow, warpTimeStart), RuntimeServices.InvokeBinaryOperator("op_Addition", warpTime, warpTimeRandom))))
			{
				float num = UnityEngine.Random.value * 10;
				if (!(num <= 3))
				{
					Vector3 position = ((Component)this).transform.position;
					position.x = -((Component)this).transform.position.x;
					((Component)this).transform.position = position;
				}

				if (!(num >= 6))
				{
					Vector3 position = ((Component)this).transform.position;
					position.z = -((Component)this).transform.position.z;
					((Component)this).transform.position = position;
				}

				((Component)this).audio.PlayOneShot(warp);
				warpTimeStart = Time.time;
				warpTimeRandom = UnityEngine.Random.value * 4;
			}
		}

		if (taoreFlag)
		{
			if (random != 9)
			{
				((Component)this).transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}
			else
			{
				((Component)this).transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}

		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (((Component)other).tag == "Player")
		{
			if (!deathFlag)
			{
				((Component)this).audio.PlayOneShot(selfBomb);
				Instantiate(selfBombParticle, ((Component)this).transform.position, ((Component)this).transform.rotation);
				object playerDamage = ((Component)other).GetComponent(typeof(PlayerDamage));
				object[] array = new object[1] { attackDamage };
				UnityRuntimeServices.Invoke(playerDamage, "ApplyDamage", array, typeof(MonoBehaviour));
				TextureChange.aseFlag = false;
				Die();
			}
		}

		if (((Component)other).tag == "Shoot0")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
		}

		if (((Component)other).tag == "Shoot1")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (((Component)other).tag == "Obstacle")
		{
			Transform transform = (Transform)((Component)other).GetComponent(typeof(Transform));
			object obj = RuntimeServices.InvokeBinaryOperator("op_Subtraction", ((Component)this).transform.position.x, ((object)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(transform, "position"), "x")));
			float z = ((Component)this).transform.position.z;
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", obj, (object)0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", obj, (object)0)) && !(z <= 0))
			{
				((Component)this).transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
			}
			else
			{
				((Component)this).transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
			}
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
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, (object)5)))
			{
				TextureChange.aseFlag = false;
			}

			deathFlag = true;
			rigidB.isKinematic = false;
			((Collider)boxCollider).isTrigger = false;
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, (object)5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}

				((Component)this).rigidbody.AddRelativeForce(0, 200, -310);
				yield return new WaitForSeconds(1f);
				((Component)this).rigidbody.AddForce(0, -100, 0);
				((Component)this).rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				random = checked((int)(UnityEngine.Random.value * 10));
				taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				((Component)this).audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}

			Instantiate(fireParticle, ((Component)this).transform.position, ((Component)this).transform.rotation);
			((Component)this).audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
		else
		{
			float num = UnityEngine.Random.value * 10;
			if (!(num <= 3))
			{
				Vector3 position = ((Component)this).transform.position;
				position.x = -((Component)this).transform.position.x;
				((Component)this).transform.position = position;
			}

			if (!(num >= 6))
			{
				Vector3 position = ((Component)this).transform.position;
				position.z = -((Component)this).transform.position.z;
				((Component)this).transform.position = position;
			}

			((Component)this).audio.PlayOneShot(warp);
			warpTimeStart = UnityEngine.Time.time;
			warpTimeRandom = UnityEngine.Random.value * 4;
		}
	}

	public virtual void Die()
	{
		if (dead) return;
		dead = true;
		if ((bool)cameraRect)
		{
			cameraRect.DestroyReport();
		}

		CameraControl.enemyNumber = checked(CameraControl.enemyNumber - 1);
		CameraControl.score = checked(CameraControl.score + 1);
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}

	public virtual void Main()
	{
	}
}
