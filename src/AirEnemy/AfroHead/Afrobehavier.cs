/*
 * A ground enemy that turns and walks toward the player, blows itself up on contact, and takes
 * hits from two shot tags. When its hit points run out it plays a death sequence that depends on
 * the shot type: it either knocks the child Afro loose and flies back, or topples. It then
 * explodes, and Die removes it. State is shared through statics: TextureChange face flags,
 * CameraControl enemy and score counters, and PlayerDamage.gameSetFlag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Afrobehavier : MonoBehaviour
{
	private Transform target;

	public int attackDamage = 1;

	public float moveSpeed = 1f;

	/// <summary>
	/// Set once hit points reach zero; stops chasing and contact damage.
	/// </summary>
	private bool deathFlag;

	public int hitPoints = 3;

	private CameraRect cameraRect;

	public Afro afro;

	public Rigidbody rigidB;

	public BoxCollider boxCollider;

	/// <summary>
	/// Guards Die so the counters change once and Destroy runs once, even though FixedUpdate may
	/// call Die every step after the game ends.
	/// </summary>
	private bool dead;

	public Transform fireParticle;

	public Transform selfBombParticle;

	public AudioClip selfBomb;

	public AudioClip bomb;

	public AudioClip goton;

	public AudioClip hit0;

	public AudioClip hit1;

	public AudioClip spawn;

	/// <summary>
	/// While true, FixedUpdate tips the body at 90 degrees per second.
	/// </summary>
	private bool taoreFlag;

	/// <summary>
	/// Set to 0–9 on a toppling death; only 9 (about one in ten) tips the other way.
	/// </summary>
	private int random;

	/// <summary>
	/// Last distance to the player, measured only while chasing; ApplyDamage reads it to choose the
	/// face reactions.
	/// </summary>
	private object distantToPlayer;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		afro = (Afro)GetComponentInChildren(typeof(Afro));
		if (spawn)
		{
			audio.PlayOneShot(spawn);
		}
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			// Using its own y keeps the enemy upright, so it turns only about the vertical axis.
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			// After LookAt, local forward points at the player, so this moves moveSpeed units per
			// second toward them.
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			// Within 5 units the shared aseFlag is raised; contact or a nearby death clears it.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = true;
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
		// When the game ends every enemy removes itself; the dead guard in Die makes repeated
		// calls harmless.
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The deathFlag check keeps a dying body that falls onto the player from doing contact
		// damage. ApplyDamage is invoked by name on the player's PlayerDamage component.
		if (other.tag == "Player" && !deathFlag)
		{
			audio.PlayOneShot(selfBomb);
			UnityEngine.Object.Instantiate(selfBombParticle, transform.position, transform.rotation);
			UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			Die();
		}
		// Shots are checked even after death; ApplyDamage then only plays the hit sound.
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
		object offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
		float z = transform.position.z;
		// Sidesteps away from the obstacle, with the direction flipped by the sign of z. Example:
		// x 2, obstacle x 3, z -1 gives an offset of -1 with z < 0, so it moves left.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0 || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && !(z <= 0))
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
		// Hits after death still sound but do not restart the death sequence.
		if (hitPoints <= 0)
		{
			yield break;
		}
		hitPoints -= damage;
		// Example: with 3 hit points and 1 damage per shot, the third hit reaches 0 and starts the
		// death sequence.
		if (!dead && hitPoints <= 0)
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = false;
			}
			deathFlag = true;
			// Hands the body to physics: a non-kinematic rigidbody with a solid collider can be
			// pushed and can fall.
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			// Shot type 1 knocks the afro loose, shows the laugh face if the player is close, and
			// pushes the body up and backward before waiting 1.5 s.
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				afro.StartCoroutine_Auto(afro.Die());
				rigidB.freezeRotation = true;
				GetComponent<Rigidbody>().AddRelativeForce(0, 100, -350);
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(1);
			}
			else
			{
				// Other shots topple the body for 0.5 s, about 45 degrees at 90 degrees per
				// second, then pause.
				random = (int)(UnityEngine.Random.value * 10);
				taoreFlag = true;
				yield return new WaitForSeconds(0.5f);
				taoreFlag = false;
				yield return new WaitForSeconds(0.5f);
			}
			UnityEngine.Object.Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
		else
		{
			// A surviving hit only shakes the enemy.
			StartCoroutine_Auto(Vib());
		}
	}

	public virtual IEnumerator Vib()
	{
		// The offsets +0.05, -0.1 and +0.05 sum to zero, so the shake ends where it began; each
		// 0.5 s tween starts 0.1 s after the last, so they overlap.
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
		// CameraRect is an optional child and gets its report before the object is destroyed.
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
