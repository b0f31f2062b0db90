using UnityEngine;
using System.Collections;

// This script handles an under part of the boss taking damage.
// When it dies, the boss is lowered by one step.

// It also handles attacking the player when the player
// touches the part.
public class Boss1UnderBehavier : MonoBehaviour 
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

	// Reference to CameraRect script
	private CameraRect cameraRect;
	
	// Reference to the enemy's Rigidbody. It is made non kinematic
	// when the enemy dies so it can fall.
	public Rigidbody rigidB;
	
	// Reference to the enemy's collider. We set isTrigger
	// to false when the enemy dies so it collides with the ground
	public BoxCollider boxCollider;
	
	// Boolean that tells the script when the enemy has been destroyed.
	private bool dead = false;

	/// <summary>
	/// Particle and sound references. The only sounds shown being played are selfBomb, hit0, hit1
	/// and bomb.
	/// </summary>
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

	private bool hitFlag = false;

	public Transform boss1Trans;

	void Start () 
	{

		// Find the player using their tag
		target = GameObject.FindWithTag ("Player").transform;

		// Get reference to the CameraRect script
		cameraRect = GetComponentInChildren(typeof(CameraRect)) as CameraRect;

		// Each part gets a random color, alpha included, so parts can come out partly transparent.
		float x = Random.value;
		float y = Random.value;
		float z = Random.value;
		float w = Random.value;
		gameObject.renderer.material.color = new Color (x, y, z, w);

	}

	// When the enemy hits a trigger make sure the object is 
	// the tag 'Player'. If it is, call the ApplyDamage function
	// If the enemy has no more hitpoints Die 
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player" && !deathFlag) {
			audio.PlayOneShot(selfBomb);
			Instantiate (selfBombParticle, transform.position, transform.rotation);
			((PlayerDamage)other.GetComponent(typeof(PlayerDamage))).ApplyDamage(attackDamage);
			// Player contact destroys the part directly. It does not run DieUnder, so the boss is
			// not lowered for it.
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
		// The hit sound plays even when the part is already at 0 hit points.
		switch (shootNo) {
		case 0: audio.PlayOneShot(hit0);
			break;
		case 1: audio.PlayOneShot(hit1);
			break;
		}
		if(hitPoints <= 0){
			yield break;
		}
		// hitFlag is set on every hit that reaches this point, lethal or not.
		hitFlag = true;
		
		// Damage enemy
		hitPoints = hitPoints - damage;
		// Check if enemy is dead and make sure to only let this
		// execute once.
		if (!dead && hitPoints <= 0) {

			deathFlag = true;
			
			// Set the rigidbody to non kinematic
			rigidB.isKinematic = false;
			// Disable trigger so the enemy collides with the ground
			boxCollider.isTrigger = false;

			// A shootNo 1 hit pushes the part back with 610, any other shot with 410. The timing
			// after the push is the same.
			if (shootNo == 1) {
				rigidbody.AddRelativeForce (0, 0, -610);

				yield return new WaitForSeconds (0.1f);

				// DieUnder runs alongside this coroutine, so the boss starts sinking 0.1 s after
				// the push while the part keeps falling.
				StartCoroutine(DieUnder());
				yield return new WaitForSeconds (0.4f);
				rigidbody.AddForce (0, -100, 0);
							yield return new WaitForSeconds (0.5f);
				
			}else{
				rigidbody.AddRelativeForce (0, 0, -410);
				
				yield return new WaitForSeconds (0.1f);
				
				StartCoroutine(DieUnder());
				yield return new WaitForSeconds (0.4f);
				rigidbody.AddForce (0, -100, 0);
				
				yield return new WaitForSeconds (0.5f);
				
			}

			// Create the explosion
			Instantiate (fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);

			// Total time from the lethal hit to Die is 0.1 + 0.4 + 0.5 + 1 = 2 seconds.
			yield return new WaitForSeconds (1f);

			// Call die function to destroy the enemy
			Die ();
			// Set dead variable to true to make sure we don't execute this
			// block of code more than once.
			dead = true;
		}
	}

	/// <summary>
	/// Lowers the boss by one step per destroyed part. It tweens 1 unit down over 1 s, then snaps y
	/// to the new underLife. Example: underLife 3 becomes 2, and the boss ends at y = 2.
	/// </summary>
	public IEnumerator DieUnder(){
		// Finds the boss by the name its clone carries in the scene.
		GameObject go = GameObject.Find ("Boss1(Clone)");

		Boss1Behavier.underLife--;
		
		iTween.MoveAdd(go, new Vector3 (0, -1, 0), 1.0f);
		yield return new WaitForSeconds (1f);

		Vector3 pos = go.transform.position;
		pos.y = Boss1Behavier.underLife;
			go.transform.position = pos;
	}
		
	/// <summary>
	/// Unlike the other enemies, this Die has no dead guard and leaves enemyNumber and score
	/// unchanged.
	/// </summary>
	public void Die () 
	{

		Destroy(gameObject);
	}

}
