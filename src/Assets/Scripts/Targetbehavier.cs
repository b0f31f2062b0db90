/*
 * Drives one enemy that turns to face the player each physics step and slides sideways, setting
 * the shared TextureChange.aseFlag while within 5 units. Touching the player hurts the player and
 * destroys the enemy at once. Shoot0 and Shoot1 triggers run the ApplyDamage coroutine, which
 * either shakes the enemy through Vib or, once hit points reach zero, plays a fall or knock-back,
 * an explosion and then Die. Die updates the CameraControl counters and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Targetbehavier : MonoBehaviour
{

	/// <summary>
	/// Found in Start by the Player tag and read every physics step, so a Player-tagged object must
	/// exist when Start runs.
	/// </summary>
	private Transform target;	//ターゲット
	public int attackDamage = 1; //あたったダメージ
	public float moveSpeed = 1;	//移動のスピード
	/// <summary>
	/// Sideways speed along the local right axis; Start overwrites it only for some targetNo
	/// values, for example 3 gives 1.4, 6 gives 0.8 and 14 gives 1.8, while 4, 5 and 10 keep the
	/// inspector value.
	/// </summary>
	public float sideSpeed;
	/// <summary>
	/// Set when the death sequence begins; it stops movement and the player-contact explosion,
	/// while dead is set only after Die.
	/// </summary>
	private bool deathFlag;

    public int hitPoints = 3;           //ヒットポイント
    private CameraRect cameraRect;      //カメラの枠
	public Rigidbody rigidB;	//Rigitbody
	public BoxCollider boxCollider;
	private bool dead=false;
	public Transform fireParticle;		//爆発パーティクル
	public Transform selfBombParticle;

	
	public AudioClip selfBomb;
	public AudioClip bomb;
	public AudioClip goton;
	public AudioClip hit0;
	public AudioClip hit1;
	public AudioClip spawn;

	private bool taoreFlag;
	/// <summary>
	/// Roll from 0 to 9 made at death; only 9 makes the enemy tip the other way in FixedUpdate.
	/// </summary>
	private int random;
	private float distantToPlayer;

	private int sideDirection=1;

	public virtual void Start(){
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		if(spawn){
			audio.PlayOneShot(spawn);
		}
		
		// Coin flip, so about half the enemies strafe left and half right.
		if(Random.value <= 0.5f){
			sideDirection = 1;
		}else{
			sideDirection = -1;
		}

		if(LevelControl0.targetNo > 1 && LevelControl0.targetNo < 4){
			sideSpeed = 1.4f;
		}
		if(LevelControl0.targetNo > 5 && LevelControl0.targetNo < 7){
			sideSpeed = 0.8f;
		}
		if(LevelControl0.targetNo > 6 && LevelControl0.targetNo < 10){
			sideSpeed = 1.4f;
		}
		if(LevelControl0.targetNo > 10 && LevelControl0.targetNo < 13){
			sideSpeed = 1.4f;
		}
		if(LevelControl0.targetNo > 12 && LevelControl0.targetNo < 16){
			sideSpeed = 1.8f;
		}
	}	
	public virtual void FixedUpdate () {
		//プレイヤーの方に向かって動く
		if(!deathFlag){
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			// After LookAt the local right axis is square to the line to the player, so this moves
			// the enemy sideways; nothing in this method moves it toward the player.
			transform.Translate(Vector3.right * sideSpeed * sideDirection * Time.deltaTime);
			
			// Cached distance that OnTriggerEnter and ApplyDamage read to decide whether to clear
			// aseFlag; it stops updating once deathFlag is set.
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			if(distantToPlayer < 5){
				TextureChange.aseFlag = true;
			}
		}
		// Tips the enemy over at 90 degrees per second until Die destroys it.
		if(taoreFlag){
			if(random != 9){
				transform.Rotate(Vector3.left * Time.deltaTime * 90);
			}else{
				transform.Rotate(Vector3.right * Time.deltaTime * 90);
			}
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		//プレイヤーに接触した場合
		if (other.tag == "Player" && !deathFlag) {
			audio.PlayOneShot(selfBomb);
			Instantiate (selfBombParticle, transform.position, transform.rotation);
			other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
			if(distantToPlayer < 5){
				TextureChange.aseFlag = false;
			}
			Die();
		}
		
		//Shootと接触した場合
		if (other.tag == "Shoot0") {
			StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
		}
		if (other.tag == "Shoot1") {
			StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}
	///<summary>
	///障害物内かどうか
	///</summary>
	public virtual void OnTriggerStay (Collider other) {
		if (other.tag == "Obstacle") {//壁・車などの場合
				Transform obstacle = other.GetComponent<Transform>();
				float offsetX = transform.position.x - obstacle.position.x;

				float z = transform.position.z;
				// Chooses the push direction from which side of the obstacle the enemy is on and
				// the sign of z; for example offsetX -0.5 with z -3 pushes left.
				if((offsetX < 0 && z < 0) || (offsetX > 0 && z > 0)){ //3
					transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
				}else{//4	
					transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
				}
		}
	}

	
	/// <summary>
	/// Subtracts damage; the first hit that takes hitPoints to zero or below starts the death
	/// sequence, and any other hit only shakes the enemy.
	/// </summary>
	public virtual IEnumerator ApplyDamage(int damage, int shootNo){
		switch (shootNo){
			case 0: audio.PlayOneShot(hit0); break;	//ワイヤー
			case 1: audio.PlayOneShot(hit1); break;	//pike
		}
		
		if(hitPoints <= 0){	//ヒットポイントが0 or 以下の場合
			yield break;
		}
		hitPoints-=damage;	//ヒットポイントを減らす
		if(!dead){
			if(hitPoints<=0){			
				if (distantToPlayer < 5) {
					TextureChange.aseFlag = false;
				}
				deathFlag = true;
				// Hands the body to physics as a solid, non-trigger collider so it can fall or be
				// knocked back.
				rigidB.isKinematic = false;	//Rigitbody
				boxCollider.isTrigger = false;	//コライダー非表示
				
				if (shootNo == 1) {
					if(distantToPlayer < 5){
						TextureChange.laughFlag = true;
						TextureChange.laughTimeStart = Time.time;
					}
					// Knock-back for shot 1: up 200 and back 310 in local space, then after a
					// second a push down and back.
					rigidbody.AddRelativeForce(0,200,-310);
					yield return new WaitForSeconds(1);
					rigidbody.AddForce(0, -100, 0);
					rigidbody.AddRelativeForce(0, 0, -100);	//体勢の立て直し
					yield return new WaitForSeconds(0.5f);
				} else{
					random = (int)(Random.value * 10);
					taoreFlag = true;
					yield return new WaitForSeconds(0.55f);
					audio.PlayOneShot(goton);	//パンチ受けたときの音
					
					yield return new WaitForSeconds(0.5f);
				}
				Instantiate (fireParticle, transform.position, transform.rotation);	//爆発パーティクル
				audio.PlayOneShot(bomb);	//爆発パーティクルの音
				yield return new WaitForSeconds(1);
				
				Die();		//しぬ
				// Die destroys the object at the end of the frame, so this line still runs.
				dead = true;
			} else{	//引き続き爆発パンチ投げられたときの処理
				StartCoroutine(Vib());
			}
		}
	}

	/// <summary>
	/// Shifts by +0.05, -0.1 and +0.05 on x, one step every 0.1 s, for a net offset of zero.
	/// </summary>
	public virtual IEnumerator Vib(){
		iTween.MoveAdd(this.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.gameObject, new Vector3(-0.1f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}
	
	public virtual void Die(){
		if(cameraRect){			//カメラが枠に囲まれている場合
			cameraRect.DestroyReport();
		}

		// Shared counters: one fewer enemy alive and one more point.
		CameraControl.enemyNumber--;
		CameraControl.score++;
		
		Destroy(gameObject);	//自分を消す
	}
	
}
