/*
 * Moves a beam shot forward every physics step and stretches its LineRenderer tail. The shot is
 * destroyed once it is farther than shootRange from the object tagged Player. On hitting a trigger
 * tagged Shield, it resets its tail and turns 85 degrees one way or the other. Any tag other than
 * Player, Shoot1 and Ifield spawns hitParticle and destroys the shot. ammoMax and shootDamage are
 * static values read by other scripts.
 */
using UnityEngine;
using System.Collections;

public class ShootMove0: MonoBehaviour {
	private int shootNo=0;
	// 当たった時のダメージ量
	public static int shootDamage=1;
	// 收集庫
	public static int ammoMax=6;
	// 飛距離
	public float shootSpeed=0.1f;
	public int shootRange=40;
	// prefabsをがっちゃんこ
	public LineRenderer lineRenderer;
	public float shootLength=0.0f;
	public Transform entryPosition;
	public BoxCollider boxCollider;
	public Transform hitParticle;
	// 開始時
	void Start(){
		// The range is measured from the player's current position, not from the spawn point.
		entryPosition=GameObject.FindWithTag("Player").transform;
	}

	// 組み合わせ
	IEnumerator OnTriggerEnter(Collider other) {
		// シールドにのみ反射
		if(other.tag=="Shield"){
			// The tail collapses to zero so it regrows along the new heading.
			shootLength=0;
			boxCollider.isTrigger=false;
			//　Eular角変更で反射
			Transform shieldTransform = other.GetComponent<Transform>();
			// x is relative to the shield but z is the beam's absolute world z. When their signs
			// match it turns by -85; otherwise, including when either is exactly 0, it turns by
			// +85. For example, x = -1 and z = -2 gives -85.
			float x = transform.position.x - shieldTransform.position.x;
			float z = transform.position.z;
			if(x<0 && z<0 || x>0 && z>0)
				transform.Rotate(new Vector3(0,-85,0));
			else transform.Rotate(new Vector3(0,85,0));
			yield return new WaitForSeconds(0.1f);
			boxCollider.isTrigger=true;
			}
	 	// フィールドが当たり判定で邪魔なので、処置を施す
	 	// フィールド、自機は当たり判定しない。
		else if(other.tag != "Player" && other.tag != "Shoot1" && other.tag != "Ifield"){
			// Any tag not excluded counts as a hit.
			Instantiate(hitParticle, transform.position, transform.rotation);
			Destroy(gameObject);
			}
	}
	
	// LineRendererで疑似Line　
	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so shootSpeed is in units per
		// second.
		transform.Translate( Vector3.forward * Time.deltaTime * shootSpeed);
	 	// LineRendererを用いた弾の出現 shootの長さを増やして、尾を伸ばす
		lineRenderer.SetPosition(0, new Vector3(0,0,-shootLength));
		if(shootLength<4) shootLength+=0.8f;
		// 飛距離による制限
		float distance=Vector3.Distance(transform.position, entryPosition.position);
		if(distance > shootRange) Destroy(gameObject);
		}	
	}
