/*
 * Drives one field enemy that walks toward the player, sidesteps obstacles, and dies either on
 * touching the player or after enough shot damage. FixedUpdate handles the chase and the
 * falling-over spin, and the trigger callbacks start the damage coroutine. Every exit path ends in
 * Die. deathFlag stops the chase as soon as a death sequence begins, while dead makes the score
 * and enemy count change only once.
 */
using UnityEngine;
using System.Collections;
//アタッチ先GameObject : Enemy
//フィールド上の敵


//機械腕クッツキの挙動
[System.Serializable]
public class Kuttukibehavier : MonoBehaviour {
	//プレイヤーのTransform
	private Transform target;
	//機械腕の攻撃力
	public int attackDamage = 1;
	//機械腕の移動速度
	public float moveSpeed = 1f;
	//死亡フラグ
	private bool deathFlag = false;
	//機械腕の耐久力
	public int hitPoints = 3;
	//画面揺れオブジェクト
	private CameraRect cameraRect;
	//機械腕（子）のRigidbody剛体設定
	public Rigidbody rigidB;
	//機械腕（子）のCollider
	public BoxCollider boxCollider;
	//死んでたら
	private bool dead = false;
	//爆発遅延のParticle
	public Transform fireParticle;
	//サウンド　ベーヤ
	public AudioClip betya;
	//サウンド爆発
	public AudioClip bomb;
	//サウンド　ゴトン
	public AudioClip goton;
	//弱点ショット
	public AudioClip hit0;
	//ターゲットショット
	public AudioClip hit1;
	//スポーンサウンド
	public AudioClip spawn;
	//倒れるフラグ
	private bool taoreFlag=false;
	//数値随時
	private int random;
	//プレイヤー、敵間の距離計測
	float distantToPlayer;

	void  Start () {
	//prayerのTransformを取得する。
		target = GameObject.FindWithTag("Player").transform;
	//画面揺れオブジェクトを取得
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
	//スポーンサウンド
		if (spawn) {
		GetComponent<AudioSource>().PlayOneShot(spawn);
		}
	}
	
	void  FixedUpdate () {
	//プレイヤーを見つける
		if(!deathFlag){
		// Aims at the player on the horizontal plane only, by keeping its own height, so it turns
		// without tilting.
		transform.LookAt(new Vector3(target.position.x,transform.position.y,target.position.z));
		transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
		 distantToPlayer= Vector3.Distance(transform.position,target.position);
		//プレイヤが近づくと色が変わる
		if(distantToPlayer < 5){
			TextureChange.aseFlag=true;
			}
		}
		if(taoreFlag){
			// random is set once, in the delayed-shot death branch; only a value of 9 tips the
			// body the other way, at 90 degrees per second.
			if(random != 9){
		transform.Rotate(Vector3.left * Time.deltaTime * 90);
		}
			else{transform.Rotate(Vector3.right * Time.deltaTime * 90);}
		}
		if(PlayerDamage.gameSetFlag){
		// This runs on every physics step while the game-over flag is set. The dead check in Die
		// keeps the count and score update to one, and it also cuts short any death sequence
		// already in progress.
		Die();
		}
	}
	//プレイヤーとあたったときの処理
	void OnTriggerEnter (Collider other) {
		//プレイヤーとあたったら
		if (other.tag == "Player" && !deathFlag) {
			//プレイヤー蹴り判定のスクリプトの関数

				other.GetComponent<PlayerActionLeg>().Neneki();
		//アタリ判定を消す
				TextureChange.aseFlag=false;
		//死ぬ
			Die();
		}
	//弱点ショットにあたったら
		if (other.tag == "Shoot0") {
			StartCoroutine(ApplyDamage(ShootMove0.shootDamage,0));
		}
		//ターゲットにあたったときの処理
		if (other.tag == "Shoot1") {
			StartCoroutine(ApplyDamage(ShootMove1.shootDamage,1));
		}
	}
	//障害物をよけて動く
	void OnTriggerStay (Collider other) {
		//もし障害物だったら
		   if(other.tag=="Obstacle"){
		//transform処理を差し込んで変数化
			var obstacle= other.GetComponent<Transform>();
		//障害物よりX座標が大きかったら左側に、小さかったら右側に避ける
			var offsetX = transform.position.x -obstacle.position.x;
			var z =transform.position.z;
			// Picks the sidestep from the side of the obstacle and the sign of z. With x at 1, an
			// obstacle at 0 and z at 2, offsetX is 1 and z is positive, so it moves left.
			// Translate works in local space, so left is relative to the way it faces.
			if(offsetX < 0 && z <0||(offsetX >0)&&z >0){
			transform.Translate (Vector3.left * moveSpeed * Time.deltaTime);
			}else{transform.Translate (Vector3.right * moveSpeed * Time.deltaTime);}
		}
	}
	//ダメージ処理とエネミーを消す処理
	IEnumerator ApplyDamage (int damage, int shootNo) {
		switch (shootNo) {
		case 0://弱点ショット
			GetComponent<AudioSource>().PlayOneShot(hit0);
			break;
		case 1://ターゲットショット
			GetComponent<AudioSource>().PlayOneShot(hit1);
			break;
		}
			// The hit sound plays before this check, so shots landing during a death sequence are
			// still heard but do no more damage.
			if (hitPoints <= 0)
				yield break;
			
			hitPoints -= damage;
		
			if (!dead && hitPoints <= 0) {
			//近づいていたら、アタリ判定を消す
			if(distantToPlayer < 5){
			TextureChange.aseFlag=false;
			}
			deathFlag =true;
			//物理法則を使えるようにして吹っ飛ぶ
			rigidB.isKinematic = false;
			//当たり判定をtargetされるようにする
			boxCollider.isTrigger = false;
			//遅延かスロットか
			//スロットの時----------
			if(shootNo == 1 ){
				//近くにいたらウィンクする
				if(distantToPlayer < 5){
				TextureChange.laughFlag=true;
				TextureChange.laughTimeStart = Time.time;
				}
				//物理力を加える
				GetComponent<Rigidbody>().AddRelativeForce(0,200,-310);
				// Between the two waits the body flies up and backward in its own frame, then is
				// pushed down in world space and further back.
				yield return new WaitForSeconds(1.0f);
				GetComponent<Rigidbody>().AddForce(0,-100,0);
				GetComponent<Rigidbody>().AddRelativeForce(0,0,-100);
				yield return new WaitForSeconds(0.5f);
				//------------------
			}
			else {//遅延ショット---
			random = (int)(Random.value*10);
			//倒れるフラグ
			taoreFlag = true;
				yield return new WaitForSeconds(0.55f);
				GetComponent<AudioSource>().PlayOneShot(goton);
				yield return new WaitForSeconds(0.5f);
			}
			//遅延も スロットも
			//ファイヤーエフェクトを出す
				Instantiate(fireParticle, transform.position, transform.rotation);
			//爆発音
				GetComponent<AudioSource>().PlayOneShot(bomb);
			//カメラを揺らす間、次の処理を待つ
			yield return new WaitForSeconds(1);
			//消える
			Die();
			dead = true;
		} else {
			// Non-lethal hits only shake the body; for example, 3 hit points and damage 1 leave 2
			// and start Vib.
			StartCoroutine(Vib());
		}
	}
	//攻撃を受けたら震わす処理
	IEnumerator Vib () {
				//震わせる
				iTween.MoveAdd (gameObject, new Vector3 (0.05f, 0, 0), 0.5f);
				yield return new WaitForSeconds (0.1f);
				//震わせる
				iTween.MoveAdd (gameObject, new Vector3 (-0.1f, 0, 0), 0.5f);
				yield return new WaitForSeconds (0.1f);
				//震わせる
				iTween.MoveAdd (gameObject, new Vector3 (0.05f, 0, 0), 0.5f);
				yield return new WaitForSeconds (0.1f);
	}
	//死ぬ処理
	public void Die () {
		// The guard makes the enemy count and score change once, however many paths reach Die.
		if(dead) return;
		dead = true;
		if (cameraRect)
			cameraRect.DestroyReport();
		//エネミーの数を記録
		CameraControl.enemyNumber -= 1;
		//スコアを記録
		CameraControl.score += 1;
		Destroy(gameObject);
	}
}
