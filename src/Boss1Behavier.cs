using UnityEngine;
using System.Collections;

// This script makes the boss move towards the player and
// builds a stack of under parts below it.

// This script also handles attacking the player when the player
// touches the enemy.

// Lastly, this script handles the enemy taking damage and dying.

public class Boss1Behavier : MonoBehaviour 
{
	// Reference to player location
	private Transform target;
	
	// Amount of damage enemy does to player on hit
	public int attackDamage = 1;
	
	// Enemy movement speed
	public float moveSpeed = 1f;	
	
	// Tells the script when the enemy has died
	private bool deathFlag = false;
	
	// Amount of hits that it takes to kill the enemy
	public int hitPoints = 3;

	// Reference to CameraRect script. Its DestroyReport function
	// is called when the enemy dies
	private CameraRect cameraRect;
	
	// Reference to the enemy's Rigidbody. It is made non kinematic
	// when the enemy dies so it can fall.
	public Rigidbody rigidB;
	
	// Reference to the enemy's collider. We set isTrigger
	// to false when the enemy dies so it collides with the ground
	public BoxCollider boxCollider;
	
	// Boolean that tells the script when the enemy has been destroyed.
	private bool dead = false;

	public Transform fireParticle;
	public Transform selfBombParticle;
	public AudioClip selfBomb;
	public AudioClip bomb;
	public AudioClip goton;
	public AudioClip hit0;
	public AudioClip hit1;
	private bool taoreFlag = false;
	private int random;
	public Texture2D hitRed;

	private bool hitFlag;
	public static int underLife = 30;

	public Transform boss1Under;
	public UnityScript.Lang.Array underTrans = new UnityScript.Lang.Array(51);

	private CameraLookAt cameraLookAt;
	private bool cameraOffFlag;
	private float distantToPlayer;

	void Start () 
	{
		// underLife is static and outlives this object, so it is reset here before the stack is
		// built.
		underLife = 30;

		// Setup our private variables
		deathFlag = false;
		// Find the player using their tag
		target = GameObject.FindWithTag ("Player").transform;

		// Get reference to the CameraRect and CameraLookAt scripts
		cameraRect = GetComponentInChildren(typeof(CameraRect)) as CameraRect;
		cameraLookAt = GetComponentInChildren(typeof(CameraLookAt)) as CameraLookAt;

		// Starting at 1 places parts 1 to 29 at 1 to 29 units below the boss, leaving slot 0
		// empty.
		for (int i = 1; i < underLife; i++) {
			underTrans [i] = Instantiate (boss1Under, new Vector3 (transform.position.x, transform.position.y - i, transform.position.z - 0.2f), transform.rotation) as Transform;

			((Transform)underTrans[i]).transform.parent = transform;
		}
	}
	// We use FixedUpdate because we're handling movement and don't want to get different
	// behavior when we build for mobile. 
	void FixedUpdate() 
	{
		// If the enemy isn't dead...
		if ( !deathFlag ) {
			// Aiming at the player's point at the boss's own height keeps the turn horizontal.
			transform.LookAt (new Vector3(target.position.x,transform.position.y,target.position.z ));

			// Move enemy forward
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);

			distantToPlayer = Vector3.Distance (transform.position, target.position);
			if(distantToPlayer < 5){
				TextureChange.aseFlag = true;
			}
		}

		if(taoreFlag){
			if(random != 9)
				transform.Rotate(Vector3.left * Time.deltaTime * 90);
			else
				transform.Rotate(Vector3.right * Time.deltaTime * 90);
		}

		// DieUnder sets y to the whole number underLife, so this matches once underLife reaches 1.
		// The flag keeps LookAtOff to one call.
		if (transform.position.y == 1 && !cameraOffFlag) {
			cameraLookAt.LookAtOff ();
			cameraOffFlag = true;
		}

		// Die returns early once dead, so calling it every step here does nothing more.
		if (PlayerDamage.gameSetFlag)
			Die ();
	}

	// When the enemy hits a trigger make sure the object is 
	// the tag 'Player'. If it is, call the ApplyDamage function
	// If the enemy has no more hitpoints Die 
	void OnTriggerEnter (Collider other)
	{
		// The deathFlag check stops a falling boss from hurting the player.
		if (other.tag == "Player" && !deathFlag) {
			audio.PlayOneShot(selfBomb);
			Instantiate (selfBombParticle, transform.position, transform.rotation);
			((PlayerDamage)other.GetComponent(typeof(PlayerDamage))).ApplyDamage(attackDamage);
			TextureChange.aseFlag = false;
			Die ();
		}

		if (other.tag == "Shoot0") {
			StartCoroutine (ApplyDamage (ShootMove0.shootDamage, 0));
		} 

		if (other.tag == "Shoot1") {
			StartCoroutine (ApplyDamage (ShootMove1.shootDamage, 1));
		} 
	}
	// Called by bullet. Applies damage to enemy and checks if dead
	public IEnumerator ApplyDamage (int damage, int shootNo)
	{
		switch (shootNo) {
		case 0: audio.PlayOneShot(hit0);
			break;
		case 1: audio.PlayOneShot(hit1);
			break;
		}
		// Hits after death still play their sound but change nothing else.
		if(hitPoints <= 0){
			yield break;
		}
		hitFlag = true;
		
		// Damage enemy
		hitPoints = hitPoints - damage;
		// Check if enemy is dead and make sure to only let this
		// execute once.
		if (!dead && hitPoints <= 0) {

			if(distantToPlayer < 5)
				TextureChange.aseFlag = false;
			// Setting deathFlag first stops movement and contact damage while the death sequence
			// plays.
			deathFlag = true;
			
			// Set the rigidbody to non kinematic
			rigidB.isKinematic = false;
			// Disable trigger so the enemy collides with the ground
			boxCollider.isTrigger = false;

			if (shootNo == 1) {
				if (distantToPlayer < 5) {
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}

				rigidbody.AddRelativeForce (0, 200, -310);
				yield return new WaitForSeconds (1f);
				rigidbody.AddForce (0, -100, 0);
				rigidbody.AddRelativeForce (0, 0, -100);
				yield return new WaitForSeconds (0.5f);

			}else{
				// This gives 0 to 9 in almost every case, and only 9 tips the boss the other way.
				random = (int)(Random.value * 10);
				taoreFlag = true;
				yield return new WaitForSeconds (0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds (0.5f);
				
			}

			// Create the explosion
			Instantiate (fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);

			yield return new WaitForSeconds (1f);

			// Call die function to destroy the enemy
			Die ();
			// Set dead variable to true to make sure we don't execute this
			// block of code more than once.
			dead = true;
		} else {
			StartCoroutine (Vib ());
		}
	}

	/// <summary>
	/// The three offsets add to zero, so the shake ends where it began.
	/// </summary>
	public IEnumerator Vib(){
		iTween.MoveAdd (gameObject, new Vector3(0.05f,0,0), 0.5f);
		
		yield return new WaitForSeconds (0.1f);
		iTween.MoveAdd (gameObject, new Vector3(-0.1f,0,0), 0.5f);
		
		yield return new WaitForSeconds (0.1f);
		iTween.MoveAdd (gameObject, new Vector3(0.05f,0,0), 0.5f);
		
		yield return new WaitForSeconds (0.1f);
	}

	public void DieUnder(){

		underLife--;

		iTween.MoveAdd(gameObject, new Vector3 (0, -1, 0), 1.0f);
		audio.PlayOneShot (goton);

		// Height follows the count of parts left, so with 29 left y becomes 29.
		Vector3 pos = transform.position;
		pos.y = underLife;
		transform.position = pos;

		// These only raise speed, to at least 0.1 below 20 parts and at least 0.2 below 10.
		if (underLife < 20) {
			if(moveSpeed < 0.1)
				moveSpeed = 0.1f;
		}
		if (underLife < 10) {
			if(moveSpeed < 0.2)
				moveSpeed = 0.2f;
		}
	}

	public void Die () 
	{
		// Die is reached from several paths, and this flag makes it run once.
		if (dead) return;
		dead = true;
		if(cameraRect) 
			cameraRect.DestroyReport();

		underLife--;

		CameraControl.enemyNumber--;
		CameraControl.score++;
		
		Destroy(gameObject);
	}

}
