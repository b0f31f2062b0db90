/*
 * Handles the player's turning, firing and ammo refill. Each frame Update reads the input axes,
 * turns the player about its vertical axis, and fires bullet0 on "Fire" or bullet1 on "Reload"
 * while the game is running and PlayerDamage reports hit points above zero. It also tops up the
 * static ammo counters over time. Beam and Missile share the spawn logic, and on an empty shot
 * they set emptyFlag so OnGUI shows "EMPTY!". Neneki switches on a slowdown that divides turn
 * input by 3 until 10 seconds have passed.
 */
using UnityEngine;

public class PlayerAction: MonoBehaviour {
	public float x;
	public float y;
	/// <summary>
	/// Indexed by shootFlag, which stays 0 here, so the turn rate used is the first entry set in
	/// Start.
	/// </summary>
	public UnityScript.Lang.Array rotateSpeed=new UnityScript.Lang.Array(2);			// プレイヤーの移動関連
	public Transform bullet0;
	public Transform bullet1;				//弾
	/// <summary>
	/// Static, so every instance and any other script see the same counts.
	/// </summary>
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

	// Use this for initialization
	void Start () {
		// 150 degrees per second at full horizontal input.
		rotateSpeed=new int[] {150,80};
		ammo0=ShootMove0.ammoMax;
		ammo1=ShootMove1.ammoMax;
		// ボタンでの開始の場合、bulletを両方から使用
		if(StageSelect.buttonOnFlag==1){
			// In this start mode the refill blocks in Update are skipped, so these counts are the
			// only shots available.
			ammo0=0;
			ammo1=15;
		}	
	}

	void OnGUI(){
	GUI.skin=guiSkin;
		// Counts down once per OnGUI call, so the label stays for 9 calls after an empty shot, not
		// 9 frames.
		if(emptyFlag>0){
			GUI.Label(new Rect(300,250,500,500),"EMPTY!");
			emptyFlag--;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// クールダウン
		if(nenekiFlag){
			// The (int) cast applies to the array entry before multiplying. At 60 fps with full
			// input this turns about 2.5 degrees per frame normally and about 0.83 during
			// slowdown.
			x=Input.GetAxis ("Horizontal")*Time.deltaTime*(int)rotateSpeed[shootFlag]/3;
			y=Input.GetAxis ("Vertical")*Time.deltaTime*2.5f/3;
			nenekiTimeNow=Time.time;
			// The slowdown always ends after 10 seconds; nenekiTime is not read.
			if((nenekiTimeNow-nenekiTimeStart)>10) nenekiFlag=false;
		}else{
	 	 	 x=Input.GetAxis ("Horizontal")*Time.deltaTime*(int)rotateSpeed[shootFlag];
	 	 	 y=Input.GetAxis ("Vertical")*Time.deltaTime*2.5f;
		}
	  	 // 移動処理
 	 	 transform.Rotate(0,x,0);     
		// 発射処理
		if(Input.GetButtonDown ("Fire") && !PlayerDamage.gameSetFlag && PlayerDamage.playerHitPoints>0)	Beam(); 
		if(Input.GetButtonDown ("Reload") && !PlayerDamage.gameSetFlag && PlayerDamage.playerHitPoints>0)	Missile(); 
		// 予備弾調整処理
		if(ammo0<6 && StageSelect.buttonOnFlag!=1){
			// The timer start is a whole second stored once while it is zero. With ammo0ChargeTime
			// 1, a start of 5 gives one round when the truncated time reaches 7. Resetting the
			// start to 0 starts the next cycle on the following frame, until the count reaches 6.
			if(ammo0ChargeTime1 == 0) ammo0ChargeTime1=(int)Time.time;
			ammo0ChargeTime2=(int)Time.time;
			if(ammo0ChargeTime2-ammo0ChargeTime1>ammo0ChargeTime){
				ammo0+=1;
				ammo0ChargeTime1=0;
			}
		}
		// The same timer with a limit of 3 and a 4 s setting, so one missile is added every 5
		// whole seconds, with a sound.
		if(ammo1<3 && StageSelect.buttonOnFlag!=1){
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
		posi.x = transform.position.x;
		posi.y = transform.position.y;
		posi.z = transform.position.z;
		if(ammo0>0){
			// Spawned at the player's position and facing, then moved 0.5 along its own forward
			// axis.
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
	
	/// <summary>
	/// Each call restarts the 10 s timer and spawns another betobeto at the player.
	/// </summary>
	void Neneki(){
		nenekiFlag=true;
		nenekiTimeStart=Time.time;
		Instantiate(betobeto, transform.position, transform.rotation);
	}
	}
