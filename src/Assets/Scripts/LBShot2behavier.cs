/*
 * Controls a straight-flying boss projectile that damages the player once it gets within 0.7
 * units, using a distance check rather than a trigger. It flies along the forward direction it had
 * at spawn and is removed once it is more than 25 units away. It can also be shot down over
 * several hits. Every removal goes through Die, whose dead guard lowers the boss's live shot count
 * once.
 */
using UnityEngine;
using System.Collections;
//アタッチ先GameObject : Enemy->Collider->Mesh
//フィールド上の軌道1の最終ボスの攻撃


//軌道1の最終ボスの攻撃するの挙動
[System.Serializable]
public class LBShot2behavier : MonoBehaviour {
	//プレイヤーのTransform
	private Transform target;
	//クッツキの攻撃力
	public int attackDamage = 1;
	//クッツキの移動速度
	public float moveSpeed = 1f;
	//死亡フラグ
	private bool deathFlag = false;
	//クッツキの耐久力
	public int hitPoints = 3;
	//画面揺れオブジェクト
	private CameraRect cameraRect;
	//死んでたら
	private bool dead = false;
	//死ぬときのparticle
	public Transform hit1Particle;
	//近くにいるときに消えるparticle
	public Transform LBShot1Particle;
	//弱点ショット音
	public AudioClip hit0;
	//攻撃被弾音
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
	//prayerのほうに進む
		if(!deathFlag){
		// There is no LookAt, so the heading never changes after spawn.
		transform.Translate (Vector3.forward * moveSpeed * Time.deltaTime);
		 distantToPlayer= Vector3.Distance(transform.position,target.position);
		//プレイヤが近づくと色が変わる
			if(distantToPlayer < 7){
				TextureChange.aseFlag=true;
				//プレイヤーに近づくと攻撃
				if(distantToPlayer < 0.7f){
					Hit();
				}
			}
			// Past 25 units it counts as a miss and is removed without damaging the player.
			if(distantToPlayer > 25){
				TextureChange.aseFlag=false;
				Die();
			}
		}

		if(PlayerDamage.gameSetFlag){
			Die();
		}
	}
	//プレイヤーにダメージを与える処理
	public void Hit(){
		//爆発音
		GetComponent<AudioSource>().PlayOneShot(hit1);
		//エフェクトを出す
		Instantiate(LBShot1Particle, transform.position, transform.rotation);
		//ダメージを与える
		target.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
		//アタリ判定を消す
		TextureChange.aseFlag=false;
		// Setting deathFlag stops the distance checks, so Hit cannot run a second time before the
		// destroy takes effect.
		deathFlag =true;
		//消える
		Die();
	}
	//プレイヤーとあたったときの処理
	void OnTriggerEnter (Collider other) {
		//プレイヤーとあたったら
		if (other.tag == "Player" && !deathFlag) {
			
			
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
	//ダメージ処理とエネミーを消す処理
	public IEnumerator ApplyDamage (int damage, int shootNo) {
		switch (shootNo) {
		case 0://弱点ショット
			GetComponent<AudioSource>().PlayOneShot(hit0);
			break;
		case 1://ターゲットショット
			GetComponent<AudioSource>().PlayOneShot(hit1);
			break;
		}
			// With 3 starting hit points and damage 1, the third shot kills; further shots still
			// play hit0 or hit1.
			if (hitPoints <= 0)
				yield break;
			
			hitPoints -= damage;
		
			if (!dead && hitPoints <= 0) {
			//近づいていたら、アタリ判定を消す
			if(distantToPlayer < 5){
			TextureChange.aseFlag=false;
			}
			// Setting deathFlag first stops movement and the proximity attack during the
			// 0.2-second wait before Die.
			deathFlag =true;
			//消えるエフェクトを出す
				Instantiate(hit1Particle, transform.position, transform.rotation);
			//爆発音
				GetComponent<AudioSource>().PlayOneShot(hit1);
			//カメラを揺らす間、次の処理を待つ
			yield return new WaitForSeconds(0.2f);
			//消える
			Die();
			dead = true;
		} else {
			StartCoroutine(Vib());
		}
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
	public void Die () {
		if (dead) return;
		dead = true;
		//ショットの数を記録
		LastBossbehavier.shot2No -= 1;
		Destroy(gameObject);
	}
}
