/*
 * Drives an enemy that turns toward the Player each physics step and walks at moveSpeed. It sets
 * TextureChange.aseFlag while within 5 units of the player. Touching the player plays a
 * self-destruct effect, deals attackDamage through PlayerDamage, and calls Die. Hits from objects
 * tagged Shoot0 or Shoot1 run the ApplyDamage coroutine. At zero hit points, that coroutine turns
 * the enemy into a free physics body, plays a fall or knock-back, explodes, and then calls Die.
 * Die reports to a child CameraRect, lowers CameraControl.enemyNumber, raises score, and destroys
 * the object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Vector90Behavier : MonoBehaviour
{
	private Transform target;
	public int attackDamage;
	public float moveSpeed = 1f;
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
	private bool taoreFlag;
	private int random;
	/// <summary>
	/// Distance to the player, updated only while the enemy is alive. ApplyDamage compares it with
	/// 5.
	/// </summary>
	object distantToPlayer;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			// Moves moveSpeed units per second along its forward axis, which LookAt has just
			// levelled toward the player.
			transform.Translate((float)((1f * moveSpeed) * Time.deltaTime) * (Vector3.forward));
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = true;
			}
		}
		// random stays 0 until a Shoot0 kill picks a value from 1 to 3. The enemy then spins at 90
		// degrees per second about up, about right, or about up in reverse.
		switch (random)
		{
			case 1:
				if (taoreFlag)
				{
					transform.Rotate((float)((90f * Time.deltaTime) * 1f) * (Vector3.up));
				}
				break;
			case 2:
				if (taoreFlag)
				{
					transform.Rotate((float)((90f * Time.deltaTime) * 1f) * (Vector3.right));
				}
				break;
			case 3:
				if (taoreFlag)
				{
					transform.Rotate((float)((90f * Time.deltaTime) * -1) * (Vector3.up));
				}
				break;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The deathFlag check keeps an enemy that is already dying from also exploding on the
		// player.
		if (other.tag == "Player" && !deathFlag)
		{
			audio.PlayOneShot(selfBomb);
			Instantiate(selfBombParticle, transform.position, transform.rotation);
			UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			Die();
		}
		if (other.tag == "Shoot0")
		{
			StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
		}
		if (other.tag == "Shoot1")
		{
			StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Obstacle")
		{
			object obstacle = other.GetComponent(typeof(Transform));
			object offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
			float z = transform.position.z;
			// Same signs of offsetX and z step local left. Opposite signs, or either being 0, step
			// right.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && z > 0)
			{
				transform.Translate(((1f * moveSpeed) * Time.deltaTime) * (Vector3.left));
			}
			else
			{
				transform.Translate(((1f * moveSpeed) * Time.deltaTime) * (Vector3.right));
			}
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
		// A hit that lands after hit points reach 0 only plays its sound.
		if (hitPoints <= 0)
		{
			yield break;
		}
		hitPoints = (int)(hitPoints - damage);
		// The death sequence starts only once. Later hits stop at the check above.
		if (!dead && hitPoints <= 0)
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = false;
			}
			deathFlag = true;
			// Leaving kinematic and trigger mode lets forces and gravity move the body and lets it
			// collide solidly.
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				// A Shoot1 kill pushes the enemy backward, then after 1 second pushes it down and
				// back again.
				rigidbody.AddRelativeForce(0, 0, -310);
				yield return new WaitForSeconds(1);
				rigidbody.AddForce(0, -100, 0);
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				// Random.value scaled by 3 and truncated gives 0 to 2, so adding 1 gives 1 to 3.
				random = (int)(UnityEngine.Random.value * 3) + 1;
				taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}
			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			// Destroy takes effect at the end of the frame, so dead is still set.
			Die();
			dead = true;
		}
		else
		{
			// A hit the enemy survives shakes it.
			StartCoroutine(Vib());
		}
	}

	public virtual IEnumerator Vib()
	{
		// The x offsets +0.05, -0.1 and +0.05 sum to zero, so the shake ends where it began.
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Die()
	{
		// The CameraRect may be absent, so it is reported to only if present.
		if (cameraRect)
		{
			cameraRect.DestroyReport();
		}
		CameraControl.enemyNumber = (int)(CameraControl.enemyNumber - 1);
		CameraControl.score = (int)(CameraControl.score + 1);
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}

	public Vector90Behavier()
	{
		attackDamage = 1;
		moveSpeed = 1f;
		hitPoints = 3;
	}
}
