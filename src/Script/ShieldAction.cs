/*
 * Drives a shielded enemy that walks toward the object tagged Player on the ground plane, steps
 * sideways while touching an Obstacle, and stops moving once shieldDown is set or it starts dying.
 * Bullet triggers start the ApplyDamage coroutine. That coroutine either shakes the body through
 * Vib or, when hit points run out, kills the linked shieldbehavier, hands the body to physics,
 * plays a death sequence chosen by bullet type and finally calls Die. Die's dead flag keeps the
 * enemy count and score changes to a single time, even though the game-over check calls it every
 * physics step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShieldAction : MonoBehaviour {
	
	// ターゲット
	private Transform target;

	// PlayerDamageに渡すダメージ
	public int attackDamage = 1;
	
	// NPCの移動速度
	public float moveSpeed = 1;

	private bool deathFlag = false;
	
	// NPCの体力
	public int hitPoints = 3;
	
	// カメラレポート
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
	
	private bool taoreFlag = false;

	public bool shieldDown = false;

	private float distantToPlayer;
	
	public Transform shieldShield;
	
	private shieldbehavier shieldBehavier;

/////***** プレイヤー探索 *****/////
	public virtual void Start () {
		// TagからPlayerを探してtargetに格納
		target = GameObject.FindWithTag("Player").transform;
		
		// Assumes shieldShield is assigned and carries a shieldbehavier, because ApplyDamage calls
		// its Die when this enemy's hit points run out.
		shieldBehavier = (shieldbehavier)shieldShield.GetComponent(typeof(shieldbehavier));
		
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
		if(spawn) audio.PlayOneShot(spawn);
	}
/////***** プレイヤー物体追跡 *****/////
	public virtual void FixedUpdate () {
		// 死んでいなかったら：死亡後は移動処理しない
		if (!deathFlag && !shieldDown) {
			// 対象の方向を向く
			transform.LookAt (new Vector3(target.position.x, transform.position.y, target.position.z));
			// 前方に移動
			transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
			
			// The distance is refreshed only while moving, so the death code later reads the value
			// stored in the last step before movement stopped.
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			
			if(distantToPlayer < 5){
				TextureChange.aseFlag = true;
			}
		}
		
		// 倒れる演出
		if(taoreFlag)transform.Rotate (Vector3.left * Time.deltaTime * 90);
		
		// After game over this runs every physics step, and Die's dead guard makes the count and
		// score change only once.
		if(PlayerDamage.gameSetFlag) Die();
	}
/////***** 弾もしくは自爆したプレイヤーに当たった時の処理 *****/////
	public virtual void OnTriggerEnter (Collider other) {
	
		// 自爆したplayerに触れた時
		if (other.tag == "Player" && !deathFlag) {
			// 死体を残さず消す処理
			audio.PlayOneShot(selfBomb);
			Instantiate (selfBombParticle, transform.position, transform.rotation);
			
			// 自爆したplayerでダメージ処理
			((PlayerDamage)other.GetComponent(typeof(PlayerDamage))).ApplyDamage(attackDamage);
			
			TextureChange.aseFlag = false;
			
			Die ();
		}

		// プレイヤーの弾が当たったら
		if(other.tag == "Shoot0") StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
		// The bullet tag decides shootNo, which in turn picks the launch or the fall death
		// animation.
		if(other.tag == "Shoot1") StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
	}
/////***** シールドに当たった時の処理 *****/////
	public virtual void OnTriggerStay (Collider other) {
		// シールドオンかつバリアに当たった時
		if (other.tag == "Obstacle") {
			// バリアのtransformかつx軸を取得する
			var obstacle = (Transform)other.GetComponent(typeof(Transform));
			// Translate works in the enemy's own facing, so the step direction depends on both the
			// x offset and the sign of z. For example, offsetX -1 with z -2 steps left, while
			// offsetX -1 with z 2 steps right.
			var offsetX = transform.position.x - obstacle.position.x;
			var z = transform.position.z;
			
			// X右方にバリアがありかつ左側にモンスターがい場合：左方に移動
			if(offsetX < 0 && z < 0 || offsetX > 0 && z > 0) transform.Translate (Vector3.left * moveSpeed * Time.deltaTime);
			// X左方にバリアがありかつ右側にモンスターがい場合：右方に移動
			else transform.Translate (Vector3.right * moveSpeed * Time.deltaTime);
		}
	}
	
/////***** ダメージ計算 *****//////
	public virtual IEnumerator ApplyDamage (int damage, int shootNo){
	// The hit sound plays before the hit point check, so bullets landing during the death sequence
	// still sound but change nothing else.
	if(shootNo == 0) audio.PlayOneShot(hit0);
	else if (shootNo == 1) audio.PlayOneShot(hit1);
			
		// hp 0以下なら実行しない
		if (hitPoints <= 0)
			yield break;
		// hpをダメージ分減らす
		hitPoints -= damage;
			
		// 死んでないかつhp 0以下なら死亡
		if (!dead && hitPoints <= 0) {
			
			if(distantToPlayer < 5){
				TextureChange.aseFlag = false;
			}
			
			shieldBehavier.Die();
			// 動きを止める
			deathFlag = true;
			// リジッドボディをオンにすることで、当たり判定とリジッドボディが反応する
			rigidB.isKinematic = false;
			// ボックスコードの物理的判定をオフに
			boxCollider.isTrigger = false;
			
			
////***** シールド用モンスター死亡 *****/////
			if(shootNo == 1) {
				if(distantToPlayer < 5){
					TextureChange.laughFlag = true;
					TextureChange.laughTimeStart = Time.time;
				}
				// ダメージを受けた時のリアクションを加算する
				// 打ち上げ
				rigidbody.AddRelativeForce(0, 200, -310);
				// Launch timeline: 1 s in the air, then a push down and backward, then 0.5 s more
				// before the fire effect.
				yield return new WaitForSeconds(1);
				// 高速落下
				rigidbody.AddForce(0, -100, 0);
				// 後方
				rigidbody.AddRelativeForce(0, 0, -100);
				yield return new WaitForSeconds(0.5f);
			
//////***** ミサイル用モンスター死亡 *****/////			
			} else {
					
				// 倒れる演出
				taoreFlag = true;
				// FixedUpdate turns the body 90 degrees per second while taoreFlag is set, so the
				// thud plays about 50 degrees into the fall.
				yield return new WaitForSeconds(0.55f);
				audio.PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}

////***** 倒れたモンスターの消滅 *****/////
			Instantiate (fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			// From the killing hit to removal takes 2.5 s on the Shoot1 path and 2.05 s on the
			// other path.
			yield return new WaitForSeconds(1);
			Die();
			
			dead = true;
					
		}else {
			// Example: with 3 hit points and 1 damage per bullet, the first two hits only shake
			// the body and the third starts the death.
			StartCoroutine(Vib ());
		}
	}

/////***** バイブレーション  *****/////
	public virtual IEnumerator Vib () {
		// The offsets +0.05, -0.1 and +0.05 sum to zero, so the shake ends where it began. Each
		// 0.5 s move starts 0.1 s after the previous one, so the moves overlap.
		iTween.MoveAdd (gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd (gameObject, new Vector3(-0.1f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd (gameObject, new Vector3(0.05f, 0, 0), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}
	
	
/////***** 削除処理 *****/////
	public virtual void Die () {
		if(dead) return;
		dead = true;
		
		// レポートの削除
		if(cameraRect) cameraRect.DestroyReport();
		
		// Every exit route, whether bullets, self-bomb contact or game over, lowers the shared
		// enemy count and adds one to the score.
		CameraControl.enemyNumber--;
		CameraControl.score ++;
		Destroy(gameObject);
		
	}
									
}
