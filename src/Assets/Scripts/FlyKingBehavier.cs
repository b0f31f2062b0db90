/*
 * Drives a flying enemy that cycles through three phases: sideways circling while facing the
 * player, a diving approach, and a low glide that speeds up. A hit that is not fatal or touching
 * the player sets upFlag, and FixedUpdate then sends it to a fixed high point. The upWait
 * coroutine restores the circling phase after five seconds. Hit points are static, so damage
 * builds up in one pool for every instance, and ApplyDamage runs the same timed death sequence as
 * the falling enemy before Die.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class FlyKingBehavier : MonoBehaviour{
	private Transform target;
	public int attackDamage = 1;
	/// <summary>
	/// Static, so every FlyKingBehavier instance reads and lowers the same pool, and it is not
	/// reset by Start.
	/// </summary>
	public static int hitPoints = 15;
	public float moveSpeed = 1.0f;
	public float sideSpeed = 1.0f;
	public float downSpeed;
	public int airTime = 7;
	private bool deathFlag;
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
	private float airTimea;
	private int airTime1;
	private int airTime2;
	private int sideDirection = 1;
	private bool airFlag = true;
	private bool shotFlag;
	private CameraLookAt cameraLookAt;
	private object distantToPlayer;
	private bool upFlag;
	/// <summary>
	/// Set true each time a climb ends in upWait; nothing here sets it back to false.
	/// </summary>
	public static bool spawnFlag;
	public virtual void Start(){
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)gameObject.GetComponentInChildren(typeof(CameraRect));
		airTime1 = (int)Time.time;
		if (Random.value <= 0.5f)
		{
			sideDirection = 1;
		}
		else
		{
			sideDirection = -1;
		}
	}

	public virtual void FixedUpdate(){
		if ((deathFlag == false) && (upFlag == false))
		{
			if (airFlag)
			{
				transform.LookAt(new Vector3(target.position.x, target.position.y, target.position.z));
				transform.Translate((Vector3.right * sideSpeed * sideDirection) * Time.deltaTime);
				airTime2 = (int)Time.time;
				// Compares whole seconds: spawned at 3.9 s, airTime1 is 3, so with airTime 7 and
				// airTimea 0 circling ends once Time.time reaches 11.
				if ((airTime2 - airTime1) > (airTime + airTimea))
				{
					airFlag = false;
				}
			}
			else if (shotFlag)
			{
				transform.LookAt(new Vector3(target.position.x, target.position.y, target.position.z));
				transform.Translate((Vector3.forward * moveSpeed) * Time.deltaTime);
				// Glide phase: it sinks 0.3 units per second in world space while moveSpeed grows
				// by 0.03 each step.
				transform.Translate((((Vector3.up * -1) * 0.3f) * Time.deltaTime), Space.World);
				moveSpeed += 0.03f;
				distantToPlayer = Vector3.Distance(transform.position, target.position);
				if (((float)distantToPlayer) < 5)
				{
					TextureChange.aseFlag = true;
				}
			}
			else
			{
				transform.LookAt(new Vector3(target.position.x, target.position.y, target.position.z));
				transform.Translate((Vector3.forward * moveSpeed) * Time.deltaTime);
				// Dive phase: descent slows by 0.08 per step (0.18 below height 2), and gliding
				// starts once height drops under 1.5.
				transform.Translate((((Vector3.up * -1) * downSpeed) * Time.deltaTime), Space.World);
				downSpeed -= 0.08f;
				moveSpeed += 0.02f;
				if ((transform.position.y < 2))
				{
					downSpeed -= 0.1f;
				}
				if ((transform.position.y < 1.5f))
				{
					shotFlag = true;
				}
				// A negative downSpeed would lift the enemy, so it is reset to 20 instead.
				if ((downSpeed < 0))
				{
					downSpeed = 20;
				}
			}
		}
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
		if (upFlag)
		{
			transform.LookAt(new Vector3(target.position.x, target.position.y, target.position.z));
			// Restarts the five-second tween to (15, 60, 15) on every step while upFlag holds.
			iTween.MoveTo(gameObject, new Vector3(15, 60, 15), 5f);
			// upWait sets airFlag true at once, so only one coroutine starts per climb; a climb
			// that begins while airFlag is still true never starts upWait.
			if (airFlag == false)
			{
				StartCoroutine(upWait());
			}
		}
		if (PlayerDamage.gameSetFlag)
		{
			Die();
		}
	}

	public virtual void OnTriggerEnter(Collider other){
		if ((other.tag == "Player") && (deathFlag == false))
		{
			UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[] { attackDamage }, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			// Unlike the falling enemy, contact does not destroy it; it hurts the player and
			// retreats upward.
			upFlag = true;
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

	public virtual void OnTriggerStay(Collider other){
		if (other.tag == "Obstacle")
		{
			Transform obstacle = (Transform)other.GetComponent(typeof(Transform));
			float offsetX = transform.position.x - obstacle.position.x;
			float z = transform.position.z;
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
		if (hitPoints <= 0 || deathFlag)
		{
		}
		else
		{
			// Checks the hit against the remaining pool before subtracting; on a kill the
			// subtraction waits until the death sequence finishes.
			if ((dead == false) && ((hitPoints - damage) <= 0))
			{
				if (distantToPlayer != null && ((float)distantToPlayer) < 5)
				{
					TextureChange.aseFlag = false;
				}
				deathFlag = true;
				rigidB.isKinematic = false;
				boxCollider.isTrigger = false;
				if (shootNo == 1)
				{
					if (distantToPlayer != null && ((float)distantToPlayer) < 5)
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
				// With 15 points and lethal damage 20, the pool ends at -5, so later hits on any
				// instance do nothing beyond the sound.
				hitPoints -= damage;
			}
			else
			{
				// A non-fatal hit drops the enemy out of its current phase and makes the next
				// FixedUpdate start upWait.
				StartCoroutine(Vib());
				hitPoints -= damage;
				airFlag = false;
				upFlag = true;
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

	public virtual IEnumerator upWait(){
		// Setting airFlag first stops FixedUpdate from starting another upWait while the climb
		// runs.
		airFlag = true;
		moveSpeed = 2;
		downSpeed = 20;
		yield return new WaitForSeconds(5);
		upFlag = false;
		airFlag = true;
		shotFlag = false;
		airTime1 = (int)Time.time;
		// After the climb, the circling timer and sideways direction are chosen again, as in
		// Start.
		spawnFlag = true;
		if (Random.value <= 0.5f)
		{
			sideDirection = 1;
		}
		else
		{
			sideDirection = -1;
		}
	}

}
