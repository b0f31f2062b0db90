using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class LevelControl2B : MonoBehaviour {

	public Transform player;
	public object x,z;
	private object cameraIns,enemyIns,enemyBoss;
	private CameraControl cameraControl;
	/// <summary>
	/// kihonTime marks the start of the current spawn interval, and keikaTime is the time read this
	/// frame; their difference is compared with nextTime[enemyNo].
	/// </summary>
	private float kihonTime,keikaTime;
	/// <summary>
	/// Both lists are indexed by enemyNo: nextTime holds the seconds to wait before that spawn, and
	/// nextEnemy holds the enemy type for the EnemyInstant switch.
	/// </summary>
	public Array nextTime= new Array(10);
	public Array nextEnemy= new Array(10);
	private int enemyNo;
	/// <summary>
	/// Whole-second timestamps used to detect that the field has been empty for at least a second.
	/// </summary>
	private int enemy0KihonTime,enemy0KeikaTime;
	public GUISkin guiSkin,guiSkinSS;
	public Transform enemy1,enemy2,enemy3,enemy4,enemy5;
	public int random;
	public AudioClip kansei,go,back,win,lose,bgm;
	/// <summary>
	/// bgmFlag makes the win or lose clip play once; endFlag stops a second End, Retry or Menu
	/// coroutine from starting.
	/// </summary>
	private bool bgmFlag=false;
	private bool endFlag=false;
	private object rest;
	private bool retryFlag = false;
	/// <summary>
	/// Counts the support summons already made: 0 none, 1 after the first, 2 after both.
	/// </summary>
	private int helpFlag = 0;

	public void  Start (){
		audio.Stop ();
		audio.PlayOneShot (bgm);
		cameraControl = (CameraControl) FindObjectOfType (typeof (CameraControl));
		kihonTime = Time.time;
		// The first four spawns are fixed: the type 1 large enemy after 1 s, then types 2, 2 and 3
		// at 5 s intervals; Update fills later entries at random.
		nextTime = new int[] {1,5,5,5}; 
		nextEnemy = new int[] {1,2,2,3};
	}
	
	public void OnGUI (){
		GUI.skin = guiSkin;
		
		GUI.Box(new Rect(0,0,Screen.width,30),"");	// LIFE,AMMO表示
		// This refreshes only while the player lives, so after a loss the HEIGHT readout keeps its
		// last value and cannot also trigger the win branch.
		if(PlayerDamage.playerHitPoints > 0) rest = Boss1Behavier.underLife;
		GUI.Label (new Rect (5,-8,200,50),"LIFE : " + PlayerDamage.playerHitPoints.ToString());
		GUI.Label (new Rect (170,-8,200,50),"BEAM : " + PlayerActionLeg.ammo0.ToString());
		GUI.Label (new Rect (350,-8,250,50),"MISSILE : " + PlayerActionLeg.ammo1.ToString());
		GUI.Label (new Rect (580,-8,250,50),"HEIGHT : " + rest.ToString());
		if(PlayerDamage.playerHitPoints <= 0){	// 負けたときの表示
			if(!bgmFlag){
				bgmFlag = true;
				audio.Stop ();
				audio.PlayOneShot (lose);
				StartCoroutine (RetryWait());
			}
			GUI.skin = guiSkinSS;
			GUI.Box(new Rect(0,200,Screen.width,240),"");
			GUI.Label (new Rect (255,210,350,150),"GAMEOVER");
			GUI.Label (new Rect (230,300,350,150),"Retry : Z Key");
			GUI.Label (new Rect (230,350,350,150),"Menu : X Key");
			if(retryFlag){
				// Keys are read only once RetryWait has set retryFlag 2 s after the loss.
				if(Input.GetButtonDown ("Fire") && !endFlag) StartCoroutine (Retry());
				if(Input.GetButtonDown ("Reload") && !endFlag) StartCoroutine (Menu());
			}
		}else if(System.Convert.ToDouble(rest) == 0){					// 勝ったときの表示
			if(!bgmFlag){
				bgmFlag = true;
				audio.Stop ();
				audio.PlayOneShot (win);
				PlayerDamage.gameSetFlag = true;
			}
			GUI.skin = guiSkinSS;
			GUI.Box(new Rect(0,250,800,100),"");
			GUI.Label (new Rect (200,270,400,70),"STAGE CLEAR !!");
			if(!endFlag){
				// Raises the unlocked stage count, but never lowers it.
				if(StageSelect.clearFlag < StageSelect.buttonOnFlag + 1) StageSelect.clearFlag = StageSelect.buttonOnFlag + 1;
				StartCoroutine (End());
			}
		}
	}
	
	public void Update (){
		if(!PlayerDamage.gameSetFlag){
			keikaTime = Time.time;
			// The int casts mean enemy0KeikaTime - enemy0KihonTime > 0.1 only after the integer
			// second changes, roughly one second after the field empties.
			if(CameraControl.enemyNumber == 0 && enemy0KihonTime == 0) enemy0KihonTime = (int)Time.time;
			if(enemy0KihonTime != 0) enemy0KeikaTime = (int)Time.time;
			if(keikaTime - kihonTime > System.Convert.ToSingle(nextTime[enemyNo]) || enemy0KeikaTime - enemy0KihonTime > 0.1){	// 時間経過でインスタント生成
				// At 4 or more enemies nothing spawns, but enemyNo still advances, so that
				// scheduled enemy is skipped.
				if(CameraControl.enemyNumber < 4) EnemyInstant();
				enemyNo += 1;
				if(enemyNo > 3){
					// Random.value lies in 0..1, so this gives 1 to 10 (11 only at exactly 1.0);
					// for example 0.85 gives 9, which is above 8, so a type 3 enemy comes after 9
					// s.
					random = (int)(Random.value * 10 +1);
					nextTime[enemyNo] = random;
					if(random > 8){
						nextEnemy[enemyNo] = 3;
					}else{
						nextEnemy[enemyNo] = 2;
					}
				}
				kihonTime = Time.time; 	// kihonTimeをkeikaTimeにくっつける
				enemy0KihonTime = 0;
				enemy0KeikaTime = 0;
			}
			// Uses the position of the type 1 enemy, which is stored only by the first spawn. Each
			// threshold fires once, in order; if the cap is reached, the check repeats on later
			// frames.
			if(Boss1Behavier.underLife < 20 && helpFlag == 0 && CameraControl.enemyNumber <4){	// 連絡船召喚
				helpFlag = 1;
				x = ((Component)enemyBoss).transform.position.x;
				z = ((Component)enemyBoss).transform.position.z;
				Instantiate(enemy4, new Vector3 ((float)x,1,(float)z), transform.rotation);
				CameraControl.enemyNumber += 1;
			}
			if(Boss1Behavier.underLife < 10 && helpFlag == 1 && CameraControl.enemyNumber <4){	// 連絡船召喚
				helpFlag = 2;
				x = ((Component)enemyBoss).transform.position.x;
				z = ((Component)enemyBoss).transform.position.z;
				Instantiate(enemy5, new Vector3 ((float)x,3,(float)z), transform.rotation);
				CameraControl.enemyNumber += 1;
			}
		}
	}
	
	public void EnemyInstant (){
		// Samples x within ±20 and z within 0..20 ahead of the player, measured at height 1, until
		// a point lies more than 10 m away.
		for(;;){				// 10m以内には湧いてこない
			x = Random.value *40 - 20	+ player.position.x;
			z = Random.value * 20		+ player.position.z;
			if(enemyNo == 0){	// 最初のみ固定
				x = 0f;
				z = -10.5f;
			}
			var distance =Vector3.Distance(new Vector3((float)x,1,(float)z),player.position);
			if (distance>10) break;
		}
		// Large enemies spawn at a height equal to Boss1Behavier.underLife.
		switch(System.Convert.ToInt32(nextEnemy[enemyNo])){
			case 1:	// 大型
		    enemyBoss = Instantiate(enemy1, new Vector3 ((float)x,Boss1Behavier.underLife,(float)z), transform.rotation);
				break;
			case 2:	// 小型
		    enemyIns = Instantiate(enemy2, new Vector3 ((float)x,51,(float)z), transform.rotation);
				break;
			case 3:	// 中型
		    enemyIns = Instantiate(enemy3, new Vector3 ((float)x,1,(float)z), transform.rotation);
				break;
			case 4:	// HP用
		    enemyIns = Instantiate(enemy4, new Vector3 ((float)x,1,(float)z), transform.rotation);
				break;
			case 5:	// AMMO用
		    enemyIns = Instantiate(enemy5, new Vector3 ((float)x,3,(float)z), transform.rotation);
				break;
		}
		// The count rises even if the type matches no case.
		CameraControl.enemyNumber += 1;
		
	}
	
	public IEnumerator RetryWait(){	// 負けたときの1キー受付までの時間
		yield return new WaitForSeconds (2);
		retryFlag = true;
	}
	
	/// <summary>
	/// Setting endFlag before the first yield takes effect inside the same StartCoroutine call, so
	/// OnGUI cannot start End twice.
	/// </summary>
	public IEnumerator End(){
		endFlag = true;
		yield return new WaitForSeconds (3);
		audio.PlayOneShot (kansei);
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("GameMenu");
	}
	
	public IEnumerator Retry(){
		endFlag = true;
		audio.PlayOneShot (go);
		yield return new WaitForSeconds (0.4f);
		StageSelect.retryFlag = true;
		Application.LoadLevel ("GMRetry");
	}
	
	public IEnumerator Menu(){
		endFlag = true;
		audio.PlayOneShot (back);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel ("GameMenu");
	}
}
