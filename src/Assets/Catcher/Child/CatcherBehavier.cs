/*
 * Drives an enemy that turns toward the Player on the horizontal plane and moves forward each
 * physics step. Within 5 units it sets TextureChange.aseFlag. If it touches the player it explodes
 * and damages the player. Hits from Shoot0 or Shoot1 triggers lower its hit points, and the hit
 * that empties them turns it into a falling physics body. It then plays a fall sequence that
 * depends on the shot type, spawns an explosion and calls Die. Die updates the CameraControl
 * counters and clears catcherFlag, and its dead guard lets it run only once even when gameSetFlag
 * calls it every step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CatcherBehavier : MonoBehaviour {
	
	private Transform target;
	
	public int attackDamage = 1;
	public float moveSpeed = 1;

	/// <summary>
	/// Once set, steering, movement and the contact self-bomb stop; ApplyDamage sets it when hit
	/// points run out.
	/// </summary>
	private bool deathFlag = false;

	public int hitPoints = 3;

	private CameraRect cameraRect;
	public Rigidbody rigidB;
	public BoxCollider boxCollider;

	/// <summary>
	/// Guards Die so the enemy and score counters change only once per enemy.
	/// </summary>
	private bool dead;

	//爆発エフェクト
	public Transform fireParticle;
	public Transform selfBombParticle;

	//音声
	public AudioClip selfBomb;
	public AudioClip bomb;
	public AudioClip goton;
	public AudioClip hit0;
	public AudioClip hit1;
	public AudioClip spawn;

	//たおれるフラグ
	bool taoreFlag;
	/// <summary>
	/// Holds 0 to 10 from Random.value * 10; only a value of 9 tips the body the other way.
	/// </summary>
	int random;
	//キャッチャー死んだ時
	public static bool catcherFlag;

	//プレイヤーとの距離
	private float distantToPlayer;

	public virtual void Start () {
		// Requires an object tagged Player; FixedUpdate reads target every step.
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		audio.PlayOneShot(spawn);

		catcherFlag = true;
	}


	public virtual void FixedUpdate () {
		if(!deathFlag){
			// The target's y is replaced with this object's own y, so it only turns around the
			// vertical axis and never tilts.
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

			//プレイヤーとの距離
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			if(distantToPlayer < 5){
				TextureChange.aseFlag = true;
			}
		}

		if(taoreFlag){
			// Example: Random.value 0.95 gives 9, so it rotates right at 90 degrees per second;
			// any other result rotates left.
			if(random != 9){
				transform.Rotate (Vector3.left * Time.deltaTime * 90);
			} else {
				transform.Rotate (Vector3.right * Time.deltaTime * 90);
			}
		}

		//ゲームセットになったら終了
		if(PlayerDamage.gameSetFlag){
			// Called every step once the game is set; after the first call the dead check returns
			// at once.
			Die();
		}
	}
	
	public virtual void OnTriggerEnter (Collider other){
		//プレイヤー接触　爆破
		if(other.tag == "Player" && !deathFlag){
			audio.PlayOneShot(selfBomb);
			Instantiate(selfBombParticle, transform.position, transform.rotation);
			other.GetComponent(typeof(PlayerDamage)).SendMessage("ApplyDamage", attackDamage);
			TextureChange.aseFlag = false;
			Die();
		}
		// ビーム0接触の場合
		if(other.tag == "Shoot0"){
			StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
		}
		// ビーム1接触の場合
		if(other.tag == "Shoot1"){
			StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}


	
	//ビーム接触後
	public virtual IEnumerator ApplyDamage (int damage, int shootNo) {	
		switch(shootNo){
			case 0:
				audio.PlayOneShot(hit0);
				break;
			case 1:
				audio.PlayOneShot(hit1);
				break;
			default:
				break;
		}


		// Later hits still play their sound but change nothing more.
		if(hitPoints <= 0) yield break;
		
		hitPoints -= damage;
		
		if(dead == false && hitPoints <= 0){
			//もはや味方ではない
			catcherFlag = false;

			if(distantToPlayer < 5){
				TextureChange.aseFlag = false;
			}

			//倒れるフラグオン
			deathFlag = true;
			// Making the body non-kinematic with a solid collider lets physics carry the fall and
			// the pushes below.
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;

			//一線の場合
			if(shootNo == 1){
				//笑うフラグ
				if(distantToPlayer < 5){
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				//力を加える
				rigidbody.AddRelativeForce(0, 200, -310);	

				// After one second a downward push and a backward push follow.
				yield return new WaitForSeconds(1);
				//上るな
				rigidbody.AddForce(0,-100,0);
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(.5F);
			} else {//ハイドロが直撃した場合
				//ランダムで倒れる方を決める
				random = (int)(Random.value * 10);
				taoreFlag = true;


				yield return new WaitForSeconds(.55F);
				//停止音
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(.5F);
			}

			//爆発音
			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);


			Die();
			dead = true;
		}	
	}

	//キャッチャー死んだ時の処理
	public virtual void Die(){
		if(dead) return;
		dead = true;
		if(cameraRect){
			cameraRect.DestroyReport();
		}
		//敵の数-1
		CameraControl.enemyNumber--;
		//スコア+1
		CameraControl.score++;
		catcherFlag = false;

		Destroy(gameObject);
	}

	public virtual void Main () {}
}
