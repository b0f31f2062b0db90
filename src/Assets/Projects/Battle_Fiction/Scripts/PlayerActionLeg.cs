/*
 * Controls the legged player, working like PlayerAction with additions. Update also moves the
 * player forward and back on the vertical axis and clamps x and z to a square arena. It plays
 * "walk" or "idle" depending on input, and it always refills ammo whatever the start mode is.
 * Neneki can be called from other scripts. It spawns a single betobeto child that follows the
 * player and slows movement for 20 seconds, after which the child is removed. Beam and Missile
 * reset audioS pitch to 1.0 before firing.
 */
using UnityEngine;
using System.Collections;

public class PlayerActionLeg: MonoBehaviour {
	public float x;
	public float y;
	public UnityScript.Lang.Array rotateSpeed=new UnityScript.Lang.Array(2);			// プレイヤーの移動関連
	public Transform bullet0;
	public Transform bullet1;				//弾
	public static int ammo0;
	public static int ammo1;							// 弾薬
	// Attribute to shoot
	private Vector3 posi;
	private int shootFlag=0;
	// Perameter to recharge ammo
	public AudioClip empty;
	public AudioClip shoot0;
	public AudioClip shoot1;	
	public AudioClip weaponChange;
	public AudioSource audioS;
	public AudioClip slowDown;
	private int missletime1=0;
	private int missletime2=0;
	private int changeTime1=0;
	private int changeTime2=0;
	public int ammo0ChargeTime=1;
	private int ammo0ChargeTime1=0;
	private int ammo0ChargeTime2=0;
	public int ammo1ChargeTime=4;
	private int ammo1ChargeTime1=0;
	private int ammo1ChargeTime2=0;
	// Parameter for UI
	public int emptyFlag=0;
	public GUISkin guiSkin;
	private bool nenekiFlag=false;
	public int nenekiTime=15;
	// クールダウン時間
	private float nenekiTimeStart;
	private	float nenekiTimeNow;
	// 电贝电贝
	public Transform betobeto;
	public Transform betobetoIns;

	// Use this for initialization
	IEnumerator Start () {
		rotateSpeed=new int[] {150,80};
		ammo0=ShootMove0.ammoMax;
		ammo1=ShootMove1.ammoMax;
		// Start is a coroutine; the walk animation begins only after this short wait.
		yield return new WaitForSeconds (0.01f);
	 	// 要約アニメーション開始
	 	 animation.Play("walk");
	}

	void OnGUI(){
	GUI.skin=guiSkin;
		if(emptyFlag>0){
			GUI.Label(new Rect(300,250,500,500),"EMPTY!");
			emptyFlag--;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// クールダウン
		if(nenekiFlag){
			x=Input.GetAxis ("Horizontal")*Time.deltaTime*(int)rotateSpeed[shootFlag]/3;
			// The base forward speed is 0.5 units per second, reduced to one third while slowed.
			y=Input.GetAxis ("Vertical")*Time.deltaTime*0.5f/3;
			nenekiTimeNow=Time.time;
			if((nenekiTimeNow-nenekiTimeStart)>20) {
				nenekiFlag=false;
				// The instance is moved 100 units down and then destroyed. Because the flag is
				// cleared, the next Neneki call creates a fresh one.
				betobetoIns.transform.Translate(0,-100,0);
				Destroy(betobetoIns.gameObject);
			 }
		}else{
	 	 	 x=Input.GetAxis ("Horizontal")*Time.deltaTime*(int)rotateSpeed[shootFlag];
	 	 	 y=Input.GetAxis ("Vertical")*Time.deltaTime*0.5f;
		}
	  	 // 移動処理
 	 	 transform.Rotate(0,x,0);     
 	 	 // Translate works in local space, so y moves the player along its facing.
 	 	 transform.Translate(0,0,y);   
 	 	 // テリトリー内限定で移動可能
		if(StageSelect.buttonOnFlag>17 && StageSelect.buttonOnFlag<24){
 	 	 	// For start modes 18 to 23 the arena is ±15 on x and z; otherwise it is ±25. Each axis
 	 	 	// is clamped separately and y is left alone. For example, x = 16.2 snaps to 15 while z
 	 	 	// is unchanged.
 	 	 	if(transform.position.x>15) transform.position=new Vector3(15,transform.position.y,transform.position.z);
 	 	 	if(transform.position.x<-15) transform.position=new Vector3(-15,transform.position.y,transform.position.z);
 	 	 	if(transform.position.z>15) transform.position=new Vector3(transform.position.x,transform.position.y,15);
 	 	 	if(transform.position.z<-15) transform.position=new Vector3(transform.position.x,transform.position.y,-15);
 	 	 }else{
 	 	 	if(transform.position.x>25) transform.position=new Vector3(25,transform.position.y,transform.position.z);
 	 	 	if(transform.position.x<-25) transform.position=new Vector3(-25,transform.position.y,transform.position.z);
 	 	 	if(transform.position.z>25) transform.position=new Vector3(transform.position.x,transform.position.y,25);
 	 	 	if(transform.position.z<-25) transform.position=new Vector3(transform.position.x,transform.position.y,-25);
 	 	 }
 	 	 //移動時アニメーション（足歩行）
 	 	 if(!(x==0 && y==0)) animation.Play("walk");
 	 	 else animation.Play("idle");
		// 発射処理
		if(Input.GetButtonDown ("Fire") && !PlayerDamage.gameSetFlag && PlayerDamage.playerHitPoints>0)	Beam(); 
		if(Input.GetButtonDown ("Reload") && !PlayerDamage.gameSetFlag && PlayerDamage.playerHitPoints>0)	Missile(); 
		// 予備弾調整処理
		if(ammo0<6){
			if(ammo0ChargeTime1 == 0) ammo0ChargeTime1=(int)Time.time;
			ammo0ChargeTime2=(int)Time.time;
			if(ammo0ChargeTime2-ammo0ChargeTime1>ammo0ChargeTime){
				ammo0+=1;
				ammo0ChargeTime1=0;
			}
		}
		if(ammo1<3){
			if(ammo1ChargeTime1 == 0) ammo1ChargeTime1=(int)Time.time;
			ammo1ChargeTime2=(int)Time.time;
			if(ammo1ChargeTime2-ammo1ChargeTime1>ammo1ChargeTime){
				ammo1+=1;
				audio.PlayOneShot(weaponChange);
				ammo1ChargeTime1=0;
			}
		}

			
	}


	
	// ショット
	void Beam() {
		// Shots go through the component's audio, while the pitch reset is applied to the
		// separately assigned audioS.
		audioS.pitch = 1.0f;
		posi.x = transform.position.x;
		posi.y = transform.position.y;
		posi.z = transform.position.z;
		if(ammo0>0){
			Transform bullet = (Transform)Instantiate(bullet0,posi,transform.rotation);
			bullet.transform.Translate( Vector3.forward * 0.5f);		// 銃口のずれ　右->右　に
			audio.PlayOneShot(shoot0);
			ammo0--;}
		//弾切れ時
		else{
			emptyFlag=9;
			audio.PlayOneShot(empty);
		}

	}
	
	
	// ミサイル
	void Missile() {
		audioS.pitch = 1.0f;
		posi.x = transform.position.x;
		posi.y = transform.position.y;
		posi.z = transform.position.z;	
		if(ammo1>0){
			Transform bullet = (Transform)Instantiate(bullet1,posi,transform.rotation);
			bullet.transform.Translate( Vector3.forward * 0.5f);		// 銃口のずれ　右->右　に
			audio.PlayOneShot(shoot1);
			ammo1--;}
		//弾切れ時
		else{
			emptyFlag=9;
			audio.PlayOneShot(empty);
		}
		
	}
	
	// 脚部特殊能力
	public void Neneki(){
		// The sound plays on every call, but the child is only spawned when no slowdown is active.
		// Repeated calls therefore restart the 20 s timer without stacking instances.
		audio.PlayOneShot(slowDown);
		if(!nenekiFlag){
			betobetoIns=(Transform)Instantiate(betobeto, transform.position, transform.rotation);
			// Parenting makes the effect move and turn with the player.
			betobetoIns.transform.parent=transform;
		}
		nenekiFlag=true;
		nenekiTimeStart=Time.time;
	}
	}
