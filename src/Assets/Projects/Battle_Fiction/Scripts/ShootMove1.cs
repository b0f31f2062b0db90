/*
 * Moves a missile that speeds up by 1 every physics step. While CatcherBehavier.catcherFlag is
 * set, it is pulled toward CatchPoint's x and z and slows to a stop. Within 0.5 of that point it
 * runs Hole once: the missile stops, plays a sound, shrinks and is destroyed 0.6 s later. A Shield
 * turns it by a fixed 120 degrees. Any tag not in the exclusion list spawns hit1Particle and
 * destroys it. It is also destroyed beyond 30 units from the player.
 */
using UnityEngine;
using System.Collections;

public class ShootMove1: MonoBehaviour {
	private int shootNo=1;
	public static int shootDamage=3;
	public static int ammoMax=3;
	public float shootSpeed=13.0f;
	public int shootRange=30;
	public Transform entryPosition;
	public BoxCollider boxCollider;
	public float catchx=0.0f;
	public float catchz=0.0f;
	public float ro=5.0f;
	public AudioClip blackHole;
	public Transform smoke;
	public ParticleEmitter particleE;
	public Transform hit1Particle;
	private bool holeFlag=false;
	// 開始時
	void Start(){
		entryPosition=GameObject.FindWithTag("Player").transform;
		// Found at runtime from the children, replacing any value set in the inspector.
		particleE=GetComponentInChildren<ParticleEmitter>();
	}
	// 組み合わせ
	IEnumerator OnTriggerEnter(Collider other) {
		if(other.tag=="Shield"){
			boxCollider.isTrigger=false;
			// Unlike the beam, the turn is the same whatever side the missile comes from.
			transform.Rotate(new Vector3(0,120,0));
			yield return new WaitForSeconds(0.1f);
			boxCollider.isTrigger=true;
			}
	 	// フィールドが当たり判定で邪魔なので、処置を施す
	 	// フィールド、自機は当たり判定しない。
		else if(other.tag != "Player" && other.tag != "Shoot0" && other.tag!="Shoot0Child" && other.tag != "Ifield" && other.tag != "Mfield"){
			Instantiate(hit1Particle, transform.position, transform.rotation);
			Destroy(gameObject);
			}
	}
	
	// LineRendererで疑似Line　
	void FixedUpdate () {
		if(CatcherBehavier.catcherFlag){
			ro-=0.2f;
			if(ro<0) ro=0;
			// The pull is the world-space gap times the step, so each step closes a fixed fraction
			// of the gap. With a 10 unit gap and a 0.02 s step, it moves 0.2.
			catchx=CatchPoint.catcherX-transform.position.x;
			catchz=CatchPoint.catcherZ-transform.position.z;
			transform.Translate(new Vector3(catchx,0,catchz)*Time.deltaTime, Space.World);
			transform.Translate( Vector3.forward * Time.deltaTime * shootSpeed);
			shootSpeed-=0.2f;
			if(shootSpeed<0) shootSpeed=0;
			// The target height is fixed at 1, so the missile must fly near y = 1 to get within
			// 0.5.
			float distanceHole = Vector3.Distance (transform.position,new Vector3(CatchPoint.catcherX,1,CatchPoint.catcherZ));
			if(distanceHole<0.5f && !holeFlag)	StartCoroutine(Hole());
		}else{
			transform.Translate( Vector3.forward * Time.deltaTime * shootSpeed);
			// The speed has no cap. At a 0.02 s step it goes from 13 to 63 units per second after
			// one second.
			shootSpeed+=1;
		}
		// 飛距離による制限
		float distance=Vector3.Distance(transform.position, entryPosition.position);
		if(distance > shootRange) Destroy(gameObject);
		}
		
	IEnumerator Hole(){
		holeFlag=true;
		// Forward motion stops, but the catcher pull in FixedUpdate continues while the flag stays
		// set.
		shootSpeed=0;
		audio.PlayOneShot(blackHole);
		// This shrinks each axis by 0.2 over 0.5 s, so the shrink finishes before the 0.6 s wait
		// ends and the missile is destroyed.
		iTween.ScaleAdd(this.gameObject, new Vector3(-0.2f, -0.2f, -0.2f), 0.5f);
		yield return new WaitForSeconds(0.6f);
		Instantiate(hit1Particle, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	}
