/*
 * Moves a tower enemy straight toward the player each physics step, lifts it back to y 1 if it
 * sinks below 0.5, and sidesteps obstacles. Touching the player makes the linked TowerTopDamage
 * die. ChildDie removes one of three segments each time it runs and starts
 * TowerMiddleAction.UnderDie on the first one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TowerAction : MonoBehaviour
{

	private Transform target;	//ターゲット
	public int attackDamage = 1; //あたったダメージ
	public float moveSpeed = 1;        //移動のスピード

	private bool deathFlag;

	public TowerTopDamage enemyDamage;
	public Transform childCam;	//子カメラ
	public Rigidbody rigidB;	//Rigitbody
	public BoxCollider boxCollider;
	public Transform towerMid;
	private TowerMiddleAction towerMidAct;
	private CameraLookAt childCamLook;

	/// <summary>
	/// Segments left; ChildDie lowers it, and the checks for 2 and 1 decide which segment is
	/// falling.
	/// </summary>
	private int towerRest = 3;	//残り残機

	public Transform selfBombParticle;

	public AudioClip selfBomb;
	public AudioClip spawn;
	private float distantToPlayer;

	public virtual void Start(){
		target = GameObject.FindWithTag("Player").transform;
		towerMidAct = (TowerMiddleAction)towerMid.GetComponent(typeof(TowerMiddleAction));
		childCamLook = (CameraLookAt)childCam.GetComponent(typeof(CameraLookAt));
		if(spawn){
			audio.PlayOneShot(spawn);
		}
	}	
	public virtual void FixedUpdate () {
		//プレイヤーの方に向かって動く
		if(!deathFlag){
			transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
			transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
			
			distantToPlayer = Vector3.Distance(transform.position, target.position);
			if(distantToPlayer < 5){
				TextureChange.aseFlag = true;
			}
			// Puts the tower back on the ground and freezes its physics when it falls below y 0.5.
			if(transform.position.y < 0.5){
				Vector3 v = transform.position;
				v.y = 1;
				transform.position = v;
				rigidB.isKinematic = true;
			}
		}
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		//プレイヤーに接触した場合
		if (other.tag == "Player" && !deathFlag) {
			audio.PlayOneShot(selfBomb);
			Instantiate (selfBombParticle, transform.position, transform.rotation);
			other.GetComponent<PlayerDamage>().ApplyDamage(attackDamage);
			TextureChange.aseFlag = false;
			// TowerTopDamage.Die calls back into neither class, so deathFlag here is only set if
			// TowerTopDamage.ApplyDamage calls Die first.
			enemyDamage.Die();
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

				if((offsetX < 0 && z < 0) || (offsetX > 0 && z > 0)){ //3
					transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
				}else{//4	
					transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
				}
		}
	}

	/// <summary>
	/// Stops movement and player contact; it does not destroy the object.
	/// </summary>
	public virtual void Die(){

		if(distantToPlayer < 5){
			TextureChange.aseFlag = false;
		}
		deathFlag = true;
	}

	/// <summary>
	/// Lets the tower drop under physics for one second, then makes it kinematic again and sets its
	/// height: first call 3 to 2 gives y 2, second call 2 to 1 gives y 1.
	/// </summary>
	public virtual IEnumerator ChildDie(){
		towerRest--;
		rigidB.isKinematic = false;	//Rigitbody
		boxCollider.isTrigger = false;	//コライダー非表示
		// Each lost segment speeds the tower up by 0.5, so after two calls moveSpeed goes from 1
		// to 2.
		moveSpeed += 0.5f;

		if(towerRest == 2){
			towerMidAct.StartCoroutine(towerMidAct.UnderDie());
		}
		yield return new WaitForSeconds(1);
		if(towerRest == 1){
			// Turns off the child camera's look-at and unfreezes rotation only when one segment is
			// left.
			childCamLook.enabled = false;
			rigidB.freezeRotation = false;
		}
		rigidB.isKinematic = true;	//Rigitbody
		boxCollider.isTrigger = true;

		if(towerRest == 2){
			Vector3 v = transform.position;
			v.y = 2;
			transform.position = v;
		}
		if(towerRest == 1){
			Vector3 v = transform.position;
			v.y = 1;
			transform.position = v;
		}
	}
}
