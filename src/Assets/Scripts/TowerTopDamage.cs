/*
 * Holds the hit points of a tower's top segment. Shoot0 and Shoot1 triggers start ApplyDamage,
 * which shakes the segment while hit points remain. At zero it stops the linked TowerAction and
 * plays a fall or knock-back, then an explosion, then Die. Die runs only once, guarded by dead,
 * and FixedUpdate also forces it once PlayerDamage.gameSetFlag is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TowerTopDamage : MonoBehaviour
{
	public int hitPoints = 3;           //ヒットポイント
	public TowerAction enemyAction;
	private CameraRect cameraRect;      //カメラの枠
	public Rigidbody rigidB;	//Rigitbody
	public BoxCollider boxCollider;
	private bool dead=false;
	public Transform fireParticle;		//爆発パーティクル
	
	public AudioClip bomb;
	public AudioClip goton;
	public AudioClip hit0;
	public AudioClip hit1;
	
	private bool taoreFlag;

	public virtual void Start(){
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));
	}	
	public virtual void FixedUpdate () {

		if(taoreFlag){
			// Unlike the ground enemy, this always tips in the same direction, at 90 degrees per
			// second.
			transform.Rotate(Vector3.left * Time.deltaTime * 90);
		}
		if(PlayerDamage.gameSetFlag){
			Die();
		}
	}
	
	//Shootと接触した場合
	public virtual void OnTriggerEnter (Collider shootCol) {
		if (shootCol.tag == "Shoot0") {
			StartCoroutine(ApplyDamage(ShootMove0.shootDamage, 0));
		}
		if (shootCol.tag == "Shoot1") {
			StartCoroutine(ApplyDamage(ShootMove1.shootDamage, 1));
		}
	}


	public virtual IEnumerator ApplyDamage(int damage, int shootNo){
		switch (shootNo){
			case 0: audio.PlayOneShot(hit0); break;	//ワイヤー
			case 1: audio.PlayOneShot(hit1); break;	//pike
		}
		
		// Later hits during the death sequence only play their sound.
		if(hitPoints <= 0){	//ヒットポイントが0 or 以下の場合
			yield break;
		}
		hitPoints-=damage;	//ヒットポイントを減らす
		if(!dead){
			if(hitPoints<=0){			
				// Stops the tower's movement and player contact while the top plays its death.
				enemyAction.Die();
				rigidB.isKinematic = false;	//Rigitbody
				boxCollider.isTrigger = false;	//コライダー非表示
				
				if (shootNo == 1) {
					// Same knock-back as the ground enemy: up 200 and back 310 in local space.
					rigidbody.AddRelativeForce(0,200,-310);
					yield return new WaitForSeconds(1);
					rigidbody.AddForce(0, -100, 0);
					rigidbody.AddRelativeForce(0, 0, -100);	//体勢の立て直し
					yield return new WaitForSeconds(0.5f);
				} else{
					taoreFlag = true;
					yield return new WaitForSeconds(0.55f);
					audio.PlayOneShot(goton);	//パンチ受けたときの音
					
					yield return new WaitForSeconds(0.5f);
				}
				Instantiate (fireParticle, transform.position, transform.rotation);	//爆発パーティクル
				audio.PlayOneShot(bomb);	//爆発パーティクルの音
				yield return new WaitForSeconds(1);
				
				Die();		//しぬ
				dead = true;
			} else{	//引き続き爆発パンチ投げられたときの処理
				StartCoroutine(Vib());
			}
		}
	}

	public virtual IEnumerator Vib(){
		iTween.MoveAdd(this.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.gameObject, new Vector3(-0.1f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
		iTween.MoveAdd(this.gameObject, new Vector3(0.05f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(0.1f);
	}

	public virtual void Die(){
		// Guard that lets both FixedUpdate and ApplyDamage call Die, so the counters change only
		// once.
		if(dead) return;
		dead = true;
		if(cameraRect){			//カメラが枠に囲まれている場合
			cameraRect.DestroyReport();
		}

		CameraControl.enemyNumber--;
		CameraControl.score++;

		Destroy(gameObject);	//自分を消す
	}
	
}
