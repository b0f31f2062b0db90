/*
 * Drives a crab enemy that turns toward the player on the ground plane, walks forward and strafes
 * to one side. It explodes on touching the player, dealing attackDamage. Hits from objects tagged
 * Shoot0 or Shoot1 run the ApplyDamage coroutine, which shakes the crab or, once hitPoints reach
 * zero, sets deathFlag so FixedUpdate stops steering. A type 1 shot then knocks the crab back; any
 * other shot topples it. Either way a fire burst follows, then Die. Die is guarded by dead,
 * updates the static enemy count and score on CameraControl, and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CrabBehavier : MonoBehaviour {
	private Transform target; 
	public int attackDamage = 1;
	public float moveSpeed = 1.0f;
	public float sideSpeed = 1.0f;
	public int crabTime = 7;
	
	private bool deathFlag = false;
	public int hitPoints = 3;

	private CameraRect cameraRect;
	public Rigidbody rigidB;
	public BoxCollider boxCollider;
	private bool dead = false;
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
	private	int crabTime1;
	private	int crabTime2;
	private	int sideDirection = 1;
	private float distantToPlayer;

	public void Start(){
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		// The strafe direction is picked once per spawn, so roughly half the crabs drift left and
		// half drift right.
		if(Random.value > 0.5)sideDirection = -1;
		else sideDirection = 1;
		if(spawn)audio.PlayOneShot(spawn);
	}


	public void FixedUpdate(){
		if(!deathFlag){
			// The target point uses the crab's own height, so the crab turns only about its
			// vertical axis and never tilts toward the player.
			transform.LookAt(new Vector3(target.position.x,transform.position.y,target.position.z));
			// Both translations are in local space: forward follows the facing set by LookAt, and
			// right is the side step. Each is scaled by deltaTime, so the speeds are in units per
			// second.
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			transform.Translate(Vector3.right * sideSpeed * sideDirection * Time.deltaTime);

			distantToPlayer = Vector3.Distance(transform.position, target.position);
			// This flag stays set until the crab explodes on the player or dies within 5 units.
			if(distantToPlayer < 5) TextureChange.aseFlag = true;	
		}
		// taoreFlag is set only by the non-type-1 death path. A roll of 9 tips the crab one way
		// and every other roll tips it the other way, at 90 degrees per second.
		if(taoreFlag)if(random != 9){
			transform.Rotate(-Vector3.right * Time.deltaTime * 90);
		}else{
			transform.Rotate(Vector3.right * Time.deltaTime * 90);
		}
		// While gameSetFlag is set, every crab calls Die on each physics step; the dead guard in
		// Die makes only the first call count.
		if(PlayerDamage.gameSetFlag)Die();
	}  

	public void OnTriggerEnter(Collider other){
		// The deathFlag check keeps a crab that is already dying from exploding on the player.
		if(other.tag == "Player" && !deathFlag){
			audio.PlayOneShot(selfBomb);
			Instantiate(selfBombParticle,transform.position, transform.rotation);
			UnityScript.Lang.UnityRuntimeServices.Invoke(other.GetComponent(typeof(PlayerDamage)), "ApplyDamage", new object[]{attackDamage}, typeof(MonoBehaviour));
			TextureChange.aseFlag = false;
			Die();
		}
		if(other.tag == "Shoot0") StartCoroutine(ApplyDamage(ShootMove0.shootDamage,0));
		if(other.tag == "Shoot1") StartCoroutine(ApplyDamage(ShootMove1.shootDamage,1));	
	}

	public void OnTriggerStay(Collider other){
		if(other.tag == "Obstacle"){
			var obstacle = (Transform)other.GetComponent(typeof(Transform));
			var offsetX = transform.position.x - obstacle.position.x;
			var z = transform.position.z;
			// Example: crab x=1, obstacle x=2, z=-3 gives offsetX=-1 and z<0, so the crab moves to
			// its local left.
			if(offsetX < 0 && z < 0 || offsetX > 0 && z > 0){
				transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
			}
			else{
				transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
			}	
		}
	}

	public IEnumerator ApplyDamage(int damage,int shootNo){
		switch (shootNo){
			case 0:
				audio.PlayOneShot(hit0);
				break;
			case 1:
				audio.PlayOneShot(hit1);
				break;
		}
		// Hits that land after hitPoints reach zero still play their sound but change nothing
		// else.
		if(hitPoints <= 0){
			yield break;
		}
		hitPoints -= damage;
		// Example: hitPoints 3 hit by damage 2 drops to 1 and shakes; the next such hit drops it
		// to -1 and starts the death sequence.
		if(!dead && hitPoints <= 0){
			if(distantToPlayer < 5) TextureChange.aseFlag = false;
			deathFlag = true;
			// Making the body non-kinematic with a solid collider lets the forces and toppling
			// below act physically.
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;	
			if(shootNo ==1){
				if(distantToPlayer < 5){
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				rigidbody.AddRelativeForce(0, 200, -310);
				yield return new WaitForSeconds (1f);
				rigidbody.AddForce(0, -100, 0);
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds (0.5f);
			}else{
				random = (int)(Random.value * 10);
				taoreFlag = true;
				yield return new WaitForSeconds (0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds (0.5f);
			}
			Instantiate(fireParticle,transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds (1);
			Die();
			dead = true;
		}else{
			StartCoroutine(Vib());
		}
	}

	public IEnumerator Vib(){
		// The offsets +0.05, -0.1 and +0.05 sum to zero, so the shake ends where it began.
		iTween.MoveAdd(gameObject, new Vector3(0.05f,0,0),0.5f);		
     	yield return new WaitForSeconds (0.1f);
      	iTween.MoveAdd(gameObject, new Vector3(-0.1f,0,0),0.5f);
      	yield return new WaitForSeconds (0.1f);
     	iTween.MoveAdd(gameObject, new Vector3(0.05f,0,0),0.5f);
     	yield return new WaitForSeconds (0.1f);
	}
	

	public void Die(){
		// Die can be reached from contact, game over and the death coroutine; this guard keeps the
		// counters from changing twice.
		if(dead) return;
		dead = true;
		if(cameraRect)cameraRect.DestroyReport();
		CameraControl.enemyNumber--;
		CameraControl.score++;
		Destroy(gameObject);
	}
}
