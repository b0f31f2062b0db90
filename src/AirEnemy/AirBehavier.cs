/*
 * A flying enemy that moves in three one-way phases. First it strafes sideways around the player
 * for a randomised time. Then it closes in while its vertical rate changes each step. Below height
 * 1.5 it turns off the camera's look-at and charges with a slow sink. Contact, shot damage, the
 * death sequences and Die follow the same pattern as the ground enemy and share the same static
 * flags and counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class AirBehavier : MonoBehaviour
{
	private Transform target;

	public int attackDamage = 1;

	public float moveSpeed = 1f;

	public float sideSpeed = 1f;

	public float downSpeed;

	/// <summary>
	/// Base strafing time in whole seconds.
	/// </summary>
	public int airTime = 7;

	private bool deathFlag;

	public int hitPoints = 3;

	private CameraRect cameraRect;

	public Rigidbody rigidB;

	public BoxCollider boxCollider;

	private bool dead;

	public Transform fireParticle;

	public Transform selfBombParticle;

	public AudioClip selfBomb;

	public AudioClip bomb;

	public AudioClip goton;

	public AudioClip hit0;

	public AudioClip hit1;

	public AudioClip spawn;

	private bool taoreFlag;

	private int random;

	/// <summary>
	/// Random extra strafing time from 0 to 5 s; stage 23 sets it to 0.
	/// </summary>
	private object airTimea;

	/// <summary>
	/// Whole-second timestamps: the casts truncate Time.time, so the phase length is measured in
	/// whole seconds.
	/// </summary>
	private int airTime1;

	private int airTime2;

	/// <summary>
	/// Strafe direction, +1 or -1, chosen 50/50 in Start.
	/// </summary>
	private int sideDirection = 1;

	/// <summary>
	/// The phases run in order: airFlag, then the descent, then shotFlag. Neither flag is ever
	/// reset, so no phase repeats.
	/// </summary>
	private bool airFlag = true;

	private bool shotFlag;

	private CameraLookAt cameraLookAt;

	/// <summary>
	/// Starts at infinity so the under-5 checks fail until a distance is measured after strafing.
	/// </summary>
	private object distantToPlayer = float.PositiveInfinity;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		cameraLookAt = (CameraLookAt)GetComponentInChildren(typeof(CameraLookAt));
		airTime1 = (int)Time.time;
		airTimea = UnityEngine.Random.value * 5;
		if (StageSelect.buttonOnFlag == 23)
		{
			airTimea = 0;
		}
		if (!(UnityEngine.Random.value <= 0.5f))
		{
			sideDirection = -1;
		}
		else
		{
			sideDirection = 1;
		}
		if (spawn)
		{
			audio.PlayOneShot(spawn);
		}
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			if (airFlag)
			{
				transform.LookAt(
					new Vector3(target.position.x, transform.position.y, target.position.z)
				);
				// After LookAt, local right is perpendicular to the line to the player, so the
				// enemy strafes sideways around them.
				transform.Translate(Vector3.right * sideSpeed * sideDirection * Time.deltaTime);
				airTime2 = (int)Time.time;
                // Example: airTime 7, airTimea 2.4, spawn at 10.8 gives airTime1 = 10. Strafing
                // ends when airTime2 - 10 > 9.4, that is at Time.time 20.
                if (RuntimeServices.ToBool(
						RuntimeServices.InvokeBinaryOperator(
							"op_GreaterThan", airTime2 - airTime1,
							RuntimeServices.InvokeBinaryOperator("op_Addition", airTime, airTimea))
					)
				)
				{
					airFlag = false;
				}
			}
			else if (shotFlag)
			{
				transform.LookAt(
					new Vector3(target.position.x, transform.position.y, target.position.z)
				);
				transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
				// In the charge phase it sinks 0.3 units per second, and its speed grows by 0.03
				// each fixed step.
				transform.Translate(Vector3.up * -1 * 0.3f * Time.deltaTime);
				moveSpeed += 0.03f;
				distantToPlayer = Vector3.Distance(transform.position, target.position);
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.aseFlag = true;
				}
			}
			else
			{
				transform.LookAt(
					new Vector3(target.position.x, transform.position.y, target.position.z)
				);
				transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
				// The vertical step is downSpeed along local down, so each step's cut of 0.07
				// changes that rate; below y 2 it is cut by a further 0.1.
				transform.Translate(Vector3.up * -1 * downSpeed * Time.deltaTime);
				downSpeed -= 0.07f;
				moveSpeed += 0.02f;
				distantToPlayer = Vector3.Distance(transform.position, target.position);
				if (!(transform.position.y >= 2))
				{
					downSpeed -= 0.1f;
				}
				if (!(transform.position.y >= 1.5f))
				{
					// Dropping below 1.5 ends the descent for good and starts the charge.
					cameraLookAt.LookAtOff();
					shotFlag = true;
				}
			}
		}
		if (taoreFlag)
		{
			if (random != 9)
			{
				transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}
			else
			{
				transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Same contact rule as the ground enemy: contact only counts while alive.
		if (other.tag == "Player" && !deathFlag)
		{
			audio.PlayOneShot(selfBomb);
			UnityEngine.Object.Instantiate(selfBombParticle, transform.position, transform.rotation);
			UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			Die();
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
		if (other.tag != "Obstacle")
		{
			return;
		}
		object obstacle = other.GetComponent(typeof(Transform));
		object offsetX = RuntimeServices.InvokeBinaryOperator(
			"op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x")
		);
		float z = transform.position.z;
		// Same sidestep rule as the ground enemy, with the direction chosen by the x offset and
		// the sign of z.
		if ((RuntimeServices.ToBool(
			RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0)
			|| (RuntimeServices.ToBool(
				RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && !(z <= 0))
		)
		{
			transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
		}
		else
		{
			transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
		}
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
		if (hitPoints <= 0)
		{
			yield break;
		}
		hitPoints -= damage;
		if (!dead && hitPoints <= 0)
		{
			// If it dies while still strafing, the distance is infinite, so no face change
			// happens.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = false;
			}
			deathFlag = true;
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			// Shot type 1 launches it up and back, then after 1 s pushes it down and further back.
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				GetComponent<Rigidbody>().AddRelativeForce(0, 200, -310);
				yield return new WaitForSeconds(1f);
				GetComponent<Rigidbody>().AddForce(0, -100, 0);
				GetComponent<Rigidbody>().AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				// The topple is never switched off here, so it keeps rotating until destroyed;
				// goton plays after 0.55 s.
				random = (int)(UnityEngine.Random.value * 10);
				taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}
			UnityEngine.Object.Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			// Die runs 1 s after the explosion; the dead flag already blocks a second call.
			Die();
			dead = true;
		}
		else
		{
			StartCoroutine_Auto(Vib());
		}
	}

	public virtual IEnumerator Vib()
	{
		// Net offset is zero; the overlapping 0.5 s tweens start 0.1 s apart.
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Die()
	{
		if (dead) return;
		dead = true;
		// Reports to the optional CameraRect before destruction; the counters change once thanks
		// to the dead guard.
		if (cameraRect)
		{
			cameraRect.DestroyReport();
		}
		CameraControl.enemyNumber--;
		CameraControl.score++;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
