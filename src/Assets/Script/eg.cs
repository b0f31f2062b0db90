/*
 * Chases the Player-tagged object, damaging it and destroying itself on contact, and reacts to
 * Shoot0 and Shoot1 trigger hits. Each hit starts the ApplyDamage coroutine, which subtracts the
 * shot's static damage and either plays the Vib shake or begins a timed death sequence. deathFlag
 * links the two paths: once it is set, FixedUpdate stops chasing and contact no longer damages the
 * player. Die is the single exit: it decrements CameraControl.enemyNumber, raises the score and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class eg : MonoBehaviour
{

	private Transform target;
	public int attackDamage = 1;
	public float moveSpeed = 1.0f;
	private bool deathFlag = false;
	public int hitPoints = 3;
	CameraRect cameraRect;

	public Rigidbody rigidB;
	public BoxCollider boxCollider;

	bool dead = false;

	public Transform fireParticle;
	public Transform selfBombParticle;


	// Audio
	public AudioClip selfBomb;
	public AudioClip bomb;
	public AudioClip goton;
	public AudioClip hit0;
	public AudioClip hit1;
	public AudioClip spawn;

	bool taoreFlag;
	int random;

	float distantToPlayer;

	public void Start ()
	{
	// FixedUpdate uses target without a null check, so the player must already be tagged when this
	// runs.
	target = GameObject.FindWithTag ("Player").transform;
		cameraRect = (CameraRect)gameObject.GetComponentInChildren(typeof(CameraRect));

		if (spawn)
			audio.PlayOneShot (spawn);

	}


	public void  FixedUpdate (){

		if (!deathFlag) {
			// 向きの更新
			transform.LookAt (new Vector3 (
	        	target.position.x, transform.position.y, target.position.z));

			// 前進
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);

			// プレイヤーとの距離
			distantToPlayer = Vector3.Distance (transform.position, target.position);

			if(distantToPlayer < 5 ){
				TextureChange.aseFlag = true;
			}
		}

		if(taoreFlag){
			// At Random.value 0.95, random is 9 and the body rotates about the right axis; at 0.3,
			// random is 3 and it rotates about the left axis.
			if(random != 9){
			transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}else{
			transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}
	}

	public void OnTriggerEnter(Collider other){

		// Without the deathFlag test, touching the player mid-death would run Die a second time.
		if(other.tag == "Player" && !deathFlag) {
				audio.PlayOneShot (selfBomb);
				Instantiate (selfBombParticle, transform.position, transform.rotation);
				other.GetComponent (typeof(PlayerDamage)).SendMessage ("ApplyDamage", attackDamage);
				TextureChange.aseFlag = false;
				Die ();
		}

		if (other.tag == "Shoot0")
			StartCoroutine (ApplyDamage (ShootMove0.shootDamage,0));

		if (other.tag == "Shoot1")
			StartCoroutine (ApplyDamage (ShootMove1.shootDamage,1));
	}

	public void OnTriggerStay(Collider other){
		if (other.tag == "Obstacle") {

			Transform obstacle = (Transform)other.GetComponent (typeof(Transform));

			float offsetX = transform.position.x - obstacle.position.x;

			float z = transform.position.z;

			// The sign of offsetX combined with the sign of z picks the sidestep direction while
			// the enemy overlaps an obstacle.
			if (offsetX < 0 && z < 0 ||
				offsetX > 0 && z > 0) {

				transform.Translate (Vector3.left * moveSpeed * Time.deltaTime);
			} else {

				transform.Translate (Vector3.right * moveSpeed * Time.deltaTime);
			}
		}
	}


	public IEnumerator ApplyDamage (int damage, int shootNo) {

		switch(shootNo){

		case 0:
			audio.PlayOneShot (hit0);
			break;

		case 1:
			audio.PlayOneShot (hit1);
			break;

		}


		// With 3 hit points and damage 1, the third hit starts the death sequence, and any later
		// hit stops here after its sound.
		if (hitPoints <= 0) {
			yield break;
		}

		// Damage
		hitPoints -= damage;

		if (!dead && hitPoints <= 0) {

			if(distantToPlayer < 5 ){
				TextureChange.aseFlag = false;
			}
			deathFlag = true;
			// Die
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;

			// Both branches wait before the fire particle, so the explosion follows the fall or
			// launch.
			if (shootNo == 1) {

				if(distantToPlayer < 5 ){
				TextureChange.laughFlag = true;
				TextureChange.laughTimeStart = Time.time;
				}

				rigidbody.AddRelativeForce (0, 200, -310);
				yield return new WaitForSeconds (1.0f);

				rigidbody.AddForce (0, -100, 0);
				rigidbody.AddRelativeForce (0, 0, -100);
				
				yield return new WaitForSeconds (0.5f);
			} else {

				random = (int)(Random.value * 10);
				taoreFlag = true;

				yield return new WaitForSeconds (0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds (0.5f);

			}

			Instantiate (fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds (1);

			Die ();

			dead = true;

		}else{
			StartCoroutine(Vib ());
		}

	}

	public IEnumerator Vib(){

		// Each MoveAdd lasts 0.5 seconds but the next starts after 0.1, so the nudges overlap.
		iTween.MoveAdd( gameObject, new Vector3(0.05f,0,0), 0.5f);
		yield return new WaitForSeconds(0.1f);

		iTween.MoveAdd( gameObject, new Vector3(-0.1f,0,0), 0.5f);
		yield return new WaitForSeconds(0.1f);

		iTween.MoveAdd( gameObject, new Vector3(0.05f,0,0), 0.5f);
        yield return new WaitForSeconds(0.1f);


	}

	public void Die () {

		if(cameraRect)cameraRect.DestroyReport();

		// The score rises for both a contact blast and a shot kill.
		--CameraControl.enemyNumber;
		++CameraControl.score;

		Destroy (gameObject);
	}
}
