/*
 * Controls one projectile from the final boss that grows as it homes in on the player and dies on
 * contact or when shot. Contact damages the player through PlayerDamage. Contact, a lethal shot or
 * game over each start the Die coroutine, which shrinks the projectile and lowers the boss's live
 * shot count before destroying it. deathFlag is set before every start of Die and checked
 * beforehand, so the count drops once.
 */
using UnityEngine;
using System.Collections;
//アタッチ先GameObject : Enemy->Collider->Mesh
//フィールド上の軌道1の最終ボスの攻撃


//軌道1の最終ボスの攻撃するの挙動
[System.Serializable]
public class LBShot1behavier : MonoBehaviour {
	//プレイヤーのTransform
	private Transform target;
	//クッツキの攻撃力
	public int attackDamage = 1;
	//クッツキの移動速度
	public float moveSpeed = 1f;
	//死亡フラグ
	private bool deathFlag = false;
	//クッツキの耐久力
	public int hitPoints = 1;
	//画面揺れオブジェクト
	private CameraRect cameraRect;
	//死んでたら
	private bool dead = false;
	//弱点ショット音
	public AudioClip hit0;
	//攻撃被弾音
	public AudioClip hit1;
	//スポーンサウンド
	public AudioClip spawn;
	//死んだときの消える演出
	public Transform lBShoot1Par;
	//倒れるフラグ
	private bool taoreFlag=false;
	//数値随時
	private int random;
	//プレイヤー、敵間の距離計測
	float distantToPlayer;

	void  Start () {
	//prayerのTransformを取得する。
		target = GameObject.FindWithTag("Player").transform;
		//スポーンサウンド
		if (spawn) {
			GetComponent<AudioSource>().PlayOneShot(spawn);
		}
		//ゆっくりでかくなる処理
		iTween.ScaleAdd (gameObject,new Vector3(0.4f,0.4f,0.4f),5.5f);
	}
	
	void  FixedUpdate () {
	//プレイヤーを見つける
		if(!deathFlag){
		transform.LookAt(new Vector3(target.position.x,transform.position.y,target.position.z));
		transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
		 distantToPlayer= Vector3.Distance(transform.position,target.position);
		//プレイヤが近づくと色が変わる
		if(distantToPlayer < 5){
			TextureChange.aseFlag=true;
			}
		 
		}
		if(taoreFlag){
			if(random != 9){
				transform.Rotate(Vector3.left * Time.deltaTime * 90);
		}
			else{transform.Rotate(Vector3.right * Time.deltaTime * 90);}
		}
		// Checking deathFlag here keeps the game-over path from restarting Die on every step.
		if(PlayerDamage.gameSetFlag && !deathFlag){
			deathFlag =true;
			StartCoroutine(Die());
		}
	}
	//プレイヤーとあたったときの処理
	void OnTriggerEnter (Collider other) {
		//プレイヤーとあたったら
		if (other.tag == "Player" && !deathFlag) {
			//ダメージを与える
			Instantiate(lBShoot1Par, transform.position, transform.rotation);
				other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
			//アタリ判定を消す
			deathFlag =true;
			TextureChange.aseFlag=false;
			//死ぬ
			StartCoroutine(Die());
		}
	//弱点ショットにあたったら
		if (other.tag == "Shoot0") {
			// ApplyDamage does not wait, so it is called directly; only Vib and Die run as
			// coroutines.
			ApplyDamage(ShootMove0.shootDamage,0);
		}
		//ターゲットにあたったときの処理
		if (other.tag == "Shoot1") {
			ApplyDamage(ShootMove1.shootDamage,1);
		}
	}
	//ダメージ処理とエネミーを消す処理
	public void ApplyDamage (int damage, int shootNo) {
		switch (shootNo) {
		case 0://弱点ショット
			GetComponent<AudioSource>().PlayOneShot(hit0);
			break;
		case 1://ターゲットショット
			GetComponent<AudioSource>().PlayOneShot(hit1);
			break;
		}
			// hitPoints starts at 1, so any shot with damage of 1 or more is lethal, and later
			// hits only replay the sound.
			if (hitPoints <= 0)
				return;
			
			hitPoints -= damage;
		
			// The deathFlag check skips a second Die when player contact has already started one.
			if (!dead && !deathFlag && hitPoints <= 0) {
				//近づいていたら、アタリ判定を消す
			if(distantToPlayer < 5){
					TextureChange.aseFlag=false;
					}
			deathFlag =true;
			//消える
			StartCoroutine(Die());
			dead = true;
		} else{ 
			StartCoroutine(Vib());}
	}
	//攻撃を受けたら震わす処理
	public IEnumerator Vib () {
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
	public IEnumerator Die () {
				// Shrinks by 0.5 per axis, more than the 0.4 growth added in Start.
				iTween.ScaleAdd (gameObject, new Vector3 (-0.5f, -0.5f, -0.5f), 0.5f);
				// Destroy comes after 0.4 seconds, before the 0.5-second shrink finishes.
				yield return new WaitForSeconds (0.4f);
				//ショットの数を記録
				LastBossbehavier.shot1No -= 1;
				Destroy (gameObject);
	}
	
}
