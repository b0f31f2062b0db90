/*
 * Drives a spinning piece attached to a core parent. Start turns it red. Once it comes within 2.8
 * units of the Player, it bombs itself, damages the player and starts the parent's Die. Shots that
 * do not kill it start the parent's Vib shake. A lethal shot detaches it, starts the parent's Die,
 * lets it fall under physics and explodes it. Its own Die only destroys this object; the enemy and
 * score counters change in Corebehavier.Die.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CoreChildbehavier : MonoBehaviour {
	
	private Transform target;
	
	public int attackDamage = 1;

	private bool deathFlag = false;

	public int hitPoints = 3;
	
	public Rigidbody rigidB;
	public BoxCollider boxCollider;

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
	public Transform coreParent;
	private Corebehavier coreBehavier;

	//倒れるフラグ
	bool taoreFlag;


	public virtual void Start () {
		target = GameObject.FindWithTag("Player").transform;
		// coreParent must carry a Corebehavier, which receives the Vib and Die calls.
		coreBehavier = (Corebehavier)coreParent.GetComponent(typeof(Corebehavier));

		renderer.material.color = Color.red;
	}


	public virtual void FixedUpdate () {
		// Spins about the world x axis at 270 degrees per second until it is killed.
		if(!deathFlag) transform.Rotate (Vector3.right * 270 * Time.deltaTime, Space.World);

		if(taoreFlag){
			transform.Rotate (Vector3.right * Time.deltaTime * 360);
		}
		// Measured every step, even after death, so aseFlag can still be raised.
		var distanceToPlayer = Vector3.Distance(transform.position, target.position);
		//真横だったら求に合図を送る
		if(distanceToPlayer < 5){
			TextureChange.aseFlag = true;
		}

		// The deathFlag check keeps a falling, killed piece from bombing the player.
		if(distanceToPlayer < 2.8F && !deathFlag){
			SelfBomb();
		}

		//ゲームセットになったら終了
		if(PlayerDamage.gameSetFlag){
			Die();
		}
	}
	
	public virtual void OnTriggerEnter (Collider other){
		// ビーム0接触の場合
		if(other.tag == "Shoot0"){ StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0)); }
		// ビーム1接触の場合
		if(other.tag == "Shoot1"){	StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1)); }
	}

	//ビーム接触後ダメージ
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

		if(hitPoints <= 0) yield break; //already destoryed

		hitPoints -= damage; //damages the pot life
		
		if(dead == false && hitPoints <= 0){
			// Detaching first keeps this piece alive when the parent destroys itself 0.4 seconds
			// into its Die.
			transform.parent = null;
			// Runs on the parent's component, so the parent shrinks and is counted while this
			// piece falls.
			coreBehavier.StartCoroutine(coreBehavier.Die());

			//倒れるフラグオン
			deathFlag = true;
			rigidB.isKinematic = false;
			boxCollider.isTrigger = false;

			//一線の場合
			if(shootNo == 1){
				//力を加える
				rigidbody.AddForce(0, 300, 0);

				// Spins at 360 degrees per second for one second during the upward push.
				taoreFlag = true;

				yield return new WaitForSeconds(1);
				taoreFlag = false;
				yield return new WaitForSeconds(.5F);
			} else {//ハイドロが直撃した場合
				yield return new WaitForSeconds(.55F);
				yield return new WaitForSeconds(.5F);
			}

			//爆発音
			Instantiate(fireParticle, transform.position, transform.rotation);
			audio.PlayOneShot(bomb);
			yield return new WaitForSeconds(1);

			Die();
			dead = true;
		} else {
			// Runs for every hit that leaves hit points above zero.
			coreBehavier.StartCoroutine(coreBehavier.Vib());//親を振動させる
		}
	}

	public virtual void SelfBomb(){
		// Detached here for the same reason as in ApplyDamage.
		transform.parent = null;
		coreBehavier.StartCoroutine(coreBehavier.Die());

		//爆発音
		audio.PlayOneShot(selfBomb);
		Instantiate(selfBombParticle, transform.position, transform.rotation);
		target.GetComponent(typeof(PlayerDamage)).SendMessage("ApplyDamage", attackDamage);

		Die();
	}

	public virtual void Die(){
		Destroy (gameObject);
	}

	public virtual void Main () {}
}
