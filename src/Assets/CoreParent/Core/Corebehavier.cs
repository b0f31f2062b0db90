/*
 * Moves a core toward the Player each physics step, and with even odds shifts coreChild 5 units
 * left at start. Vib shakes it right, left and right by 0.05, 0.1 and 0.05 units, so it ends where
 * it began. Die shrinks it along x, reports to CameraRect, lowers the enemy count, raises the
 * score and destroys it. Its dead guard makes Die run once even though game set and child pieces
 * may start it many times.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Corebehavier : MonoBehaviour {
	
	private Transform target;
	
	public float moveSpeed = 1;

	private CameraRect cameraRect;


	public AudioClip spawn;

	public Transform coreChild;

	private bool dead;

	public virtual void Start () {
		target = GameObject.FindWithTag("Player").transform;
		cameraRect = (CameraRect)GetComponentInChildren(typeof(CameraRect));

		if(spawn){
			audio.PlayOneShot(spawn);
		}

		//左右どっちかにずれる
		var random = Random.value * 2;
		if(random > 1){
			coreChild.transform.Translate(Vector3.right * -5);
		}

	}


	public virtual void FixedUpdate () {
		transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

		//ゲームセットになったら終了
		if(PlayerDamage.gameSetFlag){
			// Started every step once the game is set; later runs stop at the dead check.
			StartCoroutine(Die());
		}
	}

	
	public virtual void OnTriggerEnter (Collider other){
	}
	public virtual void OnTriggerStay (Collider other){
	}

	/**
	 * 殻揺れる
	 *
	 * */

	public virtual IEnumerator Vib () {
		/// 破片を右へ移動
		iTween.MoveAdd(this.gameObject, new Vector3(0.05F, 0, 0), 0.5F);
	
		/// 0.1秒停止
		yield return new WaitForSeconds(.1F);
		/// 次は左へ移動
		iTween.MoveAdd(this.gameObject, new Vector3(-0.1F, 0, 0), 0.5F);
	
		/// 0.1秒停止
		yield return new WaitForSeconds(.1F);
		/// 次は右へ移動
		iTween.MoveAdd(this.gameObject, new Vector3(0.05F, 0, 0), 0.5F);
	
		/// 0.1秒停止
		yield return new WaitForSeconds(.1F);
	}


	//コアが死んだ時
	public virtual IEnumerator Die () {
		if(dead) yield break;
		dead = true;
		// The scale tween lasts 0.5 seconds, but the object is destroyed after 0.4.
		iTween.ScaleAdd(this.gameObject, new Vector3(-1, 0, 0), 0.5F);
		yield return new WaitForSeconds(.4f);

		// cameraRect comes from a child and may be absent, so it is checked first.
		if(cameraRect){
			cameraRect.DestroyReport();
		}
		//敵の数-1
		CameraControl.enemyNumber--;
		//スコア+1
		CameraControl.score++;


		Destroy(gameObject);
	}

	

	public virtual void Main () {}
}
