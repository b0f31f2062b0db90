/*
 * Drives an enemy that turns to face the object tagged Player on every physics step, walks
 * straight at it and self-destructs on contact. Only Shoot1 shots hurt it, and only when the shot
 * is within 1.5 units of its centre. ApplyDamage then either shakes it through Vib or, at zero hit
 * points, removes the ifield object and plays a launch or knock-over sequence before Die. The
 * object is destroyed only in Die, which runs once and updates the shared CameraControl counters.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Ifieldbehavier : MonoBehaviour
{
	private Transform target;

	public int attackDamage;

	public float moveSpeed;

	private bool deathFlag;

	public int hitPoints;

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
	/// Boxed distance to the target, refreshed each step while alive; it stays null until the first
	/// FixedUpdate.
	/// </summary>
	private object distantToPlayer;

	/// <summary>
	/// Destroyed as soon as hit points run out, ahead of the death animation.
	/// </summary>
	public Transform ifield;

	public Ifieldbehavier()
	{
		attackDamage = 1;
		moveSpeed = 1f;
		hitPoints = 3;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		if (spawn)
		{
			audio.PlayOneShot(spawn);
		}
	}

	public virtual void FixedUpdate()
	{
		if (!deathFlag)
		{
			// Facing the player before each translation makes the enemy head straight for it;
			// using its own y keeps it from pitching up or down.
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			base.transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			distantToPlayer = Vector3.Distance(base.transform.position, target.position);
			// Inside 5 units it raises the shared TextureChange.aseFlag.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = true;
			}
		}
		if (taoreFlag)
		{
			// At this point random is the 0 to 10 death roll, and only 9 tips the body the other
			// way.
			if (random != 9)
			{
				base.transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}
			else
			{
				base.transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}
		// Die is called on every step while the game-set flag is up; its dead guard makes only the
		// first call count.
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Player contact while alive applies attackDamage through PlayerDamage.ApplyDamage, looked
		// up by name, and removes this enemy.
		if (other.tag == "Player" && !deathFlag)
		{
			audio.PlayOneShot(selfBomb);
			UnityEngine.Object.Instantiate(selfBombParticle, base.transform.position, base.transform.rotation);
			UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[1] { attackDamage }, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			Die();
		}
		// Shoot0 triggers have no effect on this enemy.
		if (other.tag == "Shoot1")
		{
			// Example: a shot 1.2 units from the centre deals damage; one at 1.5 units or more
			// passes with no effect.
			if (!(UnityEngine.Vector3.Distance(base.transform.position, (UnityEngine.Vector3)UnityScript.Lang.UnityRuntimeServices.GetProperty(other.GetComponent(typeof(Transform)), "position")) >= 1.5f))
			{
				StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		object offsetX;
		if (other.tag == "Obstacle")
		{
			Transform obstacle = other.GetComponent(typeof(Transform)) as Transform;
			offsetX = RuntimeServices.InvokeBinaryOperator("op_Subtraction", base.transform.position.x, UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obstacle, "position"), "x"));
			float z = base.transform.position.z;
			// The offset is enemy x minus obstacle x; the enemy sidesteps left when the offset and
			// z share a sign, and right otherwise, including when the offset is 0.
			if ((RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", offsetX, 0)) && z < 0f) || (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", offsetX, 0)) && z > 0f))
			{
				base.transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
			}
			else
			{
				base.transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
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
		// Once hit points are at or below zero, further hits only play their sound, so a single
		// death sequence runs.
		if (hitPoints <= 0)
		{
			yield break;
		}
		hitPoints -= damage;
		if (!dead && hitPoints <= 0)
		{
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
			{
				TextureChange.aseFlag = false;
			}
			// The ifield object goes at once, while the body waits 2.05 or 2.5 seconds before Die.
			UnityEngine.Object.Destroy(ifield.gameObject);
			deathFlag = true;
			// Freeing the rigidbody and making the collider solid lets the forces and tipping
			// below act on the body.
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;
			if (shootNo == 1)
			{
				if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", distantToPlayer, 5)))
				{
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				// A Shoot1 kill gives one push up and backward, followed by 1.5 seconds of free
				// flight before the explosion.
				rigidbody.AddRelativeForce(0, 200, -310);
				yield return new WaitForSeconds(1f);
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				// Example: Random.value 0.95 gives 9, the only roll that tips the body the other
				// way.
				random = (int)(UnityEngine.Random.value * 10f);
				taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}
			UnityEngine.Object.Instantiate(fireParticle, base.transform.position, base.transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);
			Die();
			dead = true;
		}
		else
		{
			// A hit the enemy survives shakes it instead.
			StartCoroutine(Vib());
		}
	}

	/// <summary>
	/// The three x offsets, +0.05, -0.1 and +0.05, sum to zero and are started 0.1 seconds apart.
	/// </summary>
	public virtual IEnumerator Vib()
	{
		iTween.MoveAdd(base.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(base.gameObject, new Vector3(-0.1f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(base.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Die()
	{
		// Later calls return here, so the counters change once per enemy.
		if (dead) return;
		dead = true;
		if (cameraRect)
		{
			cameraRect.DestroyReport();
		}
		// Self-destructs and game-set clean-up also decrement enemyNumber and add a point to
		// score.
		CameraControl.enemyNumber--;
		CameraControl.score++;
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
