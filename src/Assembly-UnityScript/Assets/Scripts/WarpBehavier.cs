/*
 * Drives an enemy that walks toward the object tagged Player, warps now and then by mirroring its
 * position across the x and/or z axis, and explodes when it touches the player. FixedUpdate
 * handles the chase, the warp timer and the toppling rotation. Trigger callbacks send player
 * contact to self-destruction and send shots to the ApplyDamage coroutine. A hit that does not
 * kill forces a warp. A lethal hit plays a fall animation before Die updates the shared
 * CameraControl counters.
 */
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
		// An object tagged Player must exist when Start runs, because target is read on every
		// physics step.
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		audio.PlayOneShot(warp);
		// The warp timer values are boxed objects, so later comparisons go through RuntimeServices
		// operator calls.
		warpTimeStart = UnityEngine.Time.time;
		warpTimeRandom = UnityEngine.Random.value * 4;
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			// Looks at the player at its own height, so it turns only around the vertical axis.
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			// Within 5 units of the player it sets TextureChange.aseFlag, which is cleared when
			// the enemy explodes on the player or dies nearby.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = true;
			}

			warpTimeNow = Time.time;
			// Warps once the elapsed time exceeds warpTime plus a random 0 to 4 seconds; with
			// warpTime 3 and a random 1.2, it warps after 4.2 seconds.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", warpTimeNow, warpTimeStart), RuntimeServices.InvokeBinaryOperator("op_Addition", warpTime, warpTimeRandom))))
			{
				// flip above 3 mirrors x and flip below 6 mirrors z, so a flip between them
				// mirrors both. For example, 2 mirrors only z, 8 only x, and 5 turns (4,0,5) into
				// (-4,0,-5).
				float flip = UnityEngine.Random.value * 10;
				if (!(flip <= 3))
				{
					Vector3 position = transform.position;
					position.x = -transform.position.x;
					transform.position = position;
				}

				if (!(flip >= 6))
				{
					Vector3 position = transform.position;
					position.z = -transform.position.z;
					transform.position = position;
				}

				audio.PlayOneShot(warp);
				warpTimeStart = Time.time;
				warpTimeRandom = UnityEngine.Random.value * 4;
			}
		}

		if (taoreFlag)
		{
			// random is set on the non-Shoot1 death path, and only a roll of 9 tips the body the
			// opposite way.
			if (random != 9)
			{
				transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}
			else
			{
				transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}

		// Once the game is set, each remaining enemy removes itself; Die returns early after the
		// first call.
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			// A dying enemy is skipped, so a falling body cannot still damage the player.
			if (!deathFlag)
			{
				audio.PlayOneShot(selfBomb);
				Instantiate(selfBombParticle, transform.position, transform.rotation);
				// PlayerDamage.ApplyDamage is called by name with attackDamage as its single
				// argument.
				UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[1] { attackDamage }, typeof(MonoBehaviour));
				TextureChange.aseFlag = false;
				Die();
			}
		}

		if (other.tag == "Shoot0")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove0.shootDamage, 0));
		}

		if (other.tag == "Shoot1")
		{
			StartCoroutine_Auto(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Obstacle")
		{
			Transform obstacle = (Transform)other.GetComponent(typeof(Transform));
			object offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
			float z = transform.position.z;
			// Sidesteps in local space: it goes left when offset x is below 0 with z below 0, or
			// offset x is above 0 with z above 0, and goes right otherwise.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && !(z <= 0))
			{
				transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
			}
			else
			{
				transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
			}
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

		if (hitPoints <= 0)
		{
			yield break;
		}

		hitPoints = checked(hitPoints - damage);
		if (!dead && hitPoints <= 0)
		{
			// distantToPlayer holds the distance last computed in FixedUpdate.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = false;
			}

			deathFlag = true;
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			// A Shoot1 kill launches the body up and back, then pulls it down; near the player it
			// also starts TextureChange's laugh timer.
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}

				rigidbody.AddRelativeForce(0, 200, -310);
				yield return new WaitForSeconds(1f);
				rigidbody.AddForce(0, -100, 0);
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				// Other kills topple it in place through taoreFlag, with the thud sound after 0.55
				// seconds.
				random = checked((int)(UnityEngine.Random.value * 10));
				taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}

			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
		else
		{
			// A hit that leaves hit points above zero warps it at once and restarts the warp
			// timer.
			float flip = UnityEngine.Random.value * 10;
			if (!(flip <= 3))
			{
				Vector3 position = transform.position;
				position.x = -transform.position.x;
				transform.position = position;
			}

			if (!(flip >= 6))
			{
				Vector3 position = transform.position;
				position.z = -transform.position.z;
				transform.position = position;
			}

			audio.PlayOneShot(warp);
			warpTimeStart = UnityEngine.Time.time;
			warpTimeRandom = UnityEngine.Random.value * 4;
		}
	}

	public virtual void Die()
	{
		// The dead check makes the counters and cameraRect report change only once, even when Die
		// is reached from several paths.
		if (dead) return;
		dead = true;
		if (cameraRect)
		{
			cameraRect.DestroyReport();
		}

		CameraControl.enemyNumber = checked(CameraControl.enemyNumber - 1);
		CameraControl.score = checked(CameraControl.score + 1);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
