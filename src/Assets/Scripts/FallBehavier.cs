/*
 * Drives a falling enemy that walks toward the object tagged "Player" and destroys itself on
 * contact, when shot to death, or when the game is marked over. FixedUpdate steers it each physics
 * step, and the trigger callbacks react to landing, player contact, obstacles and shots. The
 * ApplyDamage coroutine, started for each shot, runs a timed death sequence before calling Die.
 * The dead flag guards Die, so the enemy count and score change only once however many paths reach
 * it.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FallBehavier : MonoBehaviour{
	private Transform target;
	public int attackDamage = 1;
	public float moveSpeed = 1.0f;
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
	/// Holds a float boxed as object; it is refreshed only while deathFlag is false and is cast
	/// back to float where it is read.
	/// </summary>
	private object distantToPlayer;
	private bool airFlag = true;
	private CameraLookAt cameraLookAt;
	public virtual void Start(){
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)gameObject.GetComponentInChildren(typeof(CameraRect));
		cameraLookAt = (CameraLookAt)gameObject.GetComponentInChildren(typeof(CameraLookAt));
		if (spawn)
		{
			audio.PlayOneShot(spawn);
		}
	}

	public virtual void FixedUpdate(){
		if (deathFlag == false)
		{
			// Uses the enemy's own height as the look target, so it only turns about the vertical
			// axis and stays level.
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			transform.Translate((Vector3.forward * moveSpeed) * Time.deltaTime);
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			// Within 5 units it sets the static TextureChange.aseFlag; player contact or a death
			// near the player clears it again.
			if (((float)distantToPlayer) < 5)
			{
				TextureChange.aseFlag = true;
			}
		}
		// Set by a Shoot0 kill; random picks the spin direction about the local x axis at 90
		// degrees per second, with 9 (about one case in ten) spinning the other way.
		if (taoreFlag)
		{
			if (random != 9)
			{
				transform.Rotate((Vector3.left * Time.deltaTime) * 90);
			}
			else
			{
				transform.Rotate((Vector3.right * Time.deltaTime) * 90);
			}
		}
		// Checked every physics step, so Die is called repeatedly once the game is over; its dead
		// guard keeps it to one effect.
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other){
		if ((other.tag == "Player") && (deathFlag == false))
		{
			audio.PlayOneShot(selfBomb);
			Instantiate(selfBombParticle, transform.position, transform.rotation);
			// Calls ApplyDamage on the player's PlayerDamage component by name through the
			// UnityScript runtime rather than a typed call.
			UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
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
		// airFlag makes this run only on the first Stage contact: the body turns kinematic and y
		// is snapped to 1.
		if ((other.tag == "Stage") && airFlag)
		{
			rigidB.isKinematic = true;
			audio.PlayOneShot(goton);
			cameraLookAt.LookAtOff();
			Vector3 position = transform.position;
			position.y = 1;
			transform.position = position;
			airFlag = false;
		}
	}

	public virtual void OnTriggerStay(Collider other){
		if (other.tag == "Obstacle")
		{
			Transform obstacle = (Transform)other.GetComponent(typeof(Transform));
			float offsetX = transform.position.x - obstacle.position.x;
			float z = transform.position.z;
			// Sidesteps in local space; for example offsetX -1 with z -3 moves left, while offsetX
			// -1 with z 3 moves right.
			if (((offsetX < 0) && (z < 0)) || ((offsetX > 0) && !(z <= 0)))
			{
				transform.Translate((Vector3.left * moveSpeed) * Time.deltaTime);
			}
			else
			{
				transform.Translate((Vector3.right * moveSpeed) * Time.deltaTime);
			}
		}
	}

	public virtual IEnumerator ApplyDamage(int damage, int shootNo){
		if (shootNo == 0)
		{
			audio.PlayOneShot(hit0);
		}
		else if (shootNo == 1)
		{
			audio.PlayOneShot(hit1);
		}
		// Once hit points are at or below zero, later hits only play their sound.
		if (hitPoints <= 0)
		{
		}
		else
		{
			hitPoints -= damage;
			// With 3 hit points and damage 2, the first hit leaves 1 and shakes via Vib; the
			// second leaves -1 and starts the death sequence.
			if ((dead == false) && (hitPoints <= 0))
			{
				if (((float)distantToPlayer) < 5)
				{
					TextureChange.aseFlag = false;
				}
				deathFlag = true;
				rigidB.isKinematic = false;
				boxCollider.isTrigger = false;
				// A Shoot1 kill launches the body up and back, then pushes it down; other kills
				// topple it through taoreFlag.
				if (shootNo == 1)
				{
					if (((float)distantToPlayer) < 5)
					{
						TextureChange.laughFlag = true;
						TextureChange.laughTimeStart = Time.time;
					}
					rigidbody.AddRelativeForce(0, 200, -310);
					yield return new WaitForSeconds(1.0f);
					rigidbody.AddForce(0, -100, 0);
					rigidbody.AddRelativeForce(0, 0, -100);
					yield return new WaitForSeconds(0.5f);
				}
				else
				{
					random = (int)(Random.value * 10);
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
				StartCoroutine(Vib());
			}
		}
	}

	public virtual IEnumerator Vib(){
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Die(){
		// Guards against double counting, since game over, player contact and ApplyDamage can all
		// reach Die.
		if (dead) return;
		dead = true;
		if (cameraRect)
		{
			cameraRect.DestroyReport();
		}
		CameraControl.enemyNumber -= 1;
		CameraControl.score += 1;
		UnityEngine.Object.Destroy(gameObject);
	}

}
