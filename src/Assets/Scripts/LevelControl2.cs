/*
 * Runs one stage for stage selections 12 to 16, and hands stage 17 over to a LevelControl2B
 * component. Start chooses parallel tables of spawn waits and enemy types, Update spawns the next
 * entry when its wait has passed or the field has been empty for a whole-second tick, and
 * EnemyInstant places that enemy around the player. OnGUI reads life and ammo from PlayerDamage
 * and PlayerActionLeg. It ends the stage when the player dies or when CameraControl.score reaches
 * the scheduled count, then loads the retry scene or the menu through short coroutines guarded by
 * endFlag.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LevelControl2 : MonoBehaviour {
	public Transform player;
	public object x;
	public object z;
	public Transform wall;
	object cameraIns;
	object enemyIns;
	CameraControl cameraControl;
	/// <summary>
	/// Time of the last spawn, or of Start before any; nextTime[enemyNo] is compared against the
	/// time elapsed since this.
	/// </summary>
	object kihonTime;
	object keikaTime;
	/// <summary>
	/// Entry i gives the wait in seconds before spawn i and the enemy type created for it. Each
	/// stage table has 20 entries.
	/// </summary>
	public Array nextTime=new Array(10);
	public Array nextEnemy=new Array(10);
	object enemyKazu;
	/// <summary>
	/// Next schedule index; Update stops spawning once it equals enemyKazu.
	/// </summary>
	int enemyNo=0;
	/// <summary>
	/// Whole-second stamps for the early-spawn rule used once the field is empty; 0 means the rule
	/// is not running.
	/// </summary>
	int enemy0KihonTime=0;
	int enemy0KeikaTime=0;
	public GUISkin guiSkin;
	public GUISkin guiSkinSS;
	public LevelStart levelS;
	public Transform enemy1;
	public Transform enemy2;
	public Transform enemy3;
	public Transform enemy4;
	public Transform enemy5;
	public Transform enemy6;
	public Transform enemy7;
	public Transform enemy8;
	public Transform enemy9;
	public Transform enemy10;
	public Transform enemy11;
	public Transform enemy12;
	public Transform enemy13;
	public Transform enemy14;
	public AudioClip kansei;
	public AudioClip go;
	public AudioClip back;
	//二度サウンドを鳴らさないようにするため★
	public AudioClip win;
	public AudioClip lose;
	/// <summary>
	/// Keeps the win or loss music change to one frame even though OnGUI repeats every frame.
	/// </summary>
	bool bgmFlag=false;
	/// <summary>
	/// Raised by End, Retry and Menu so a second scene load cannot be started.
	/// </summary>
	bool endFlag=false;
	/// <summary>
	/// Remaining kills shown on screen; it freezes at its last value once life reaches zero.
	/// </summary>
	object rest;
	bool retryFlag=false;
	/// <summary>
	/// Controller enabled instead of this one for stage 17.
	/// </summary>
	public LevelControl2B LControl2b;
	public virtual void Start() {
		cameraControl = (CameraControl) FindObjectOfType(typeof(CameraControl));
		kihonTime=Time.time;//生成時にとる
		//制限時間△
		switch (StageSelect.buttonOnFlag){
			// The first wait is 0, so the first enemy appears on the first Update frame after
			// Start.
			case 12:
				//制限時間
				nextTime=new int[] { 0, 7,  7,  6,  3,   4,  4,  13, 5,  5,  6,  3,  7,  3,  4,  6,  9, 4,  3, 5};
				nextEnemy=new int[] { 1, 1,  2,  5,  7,  3,  5,  8,  2,  2,  4,  5,  8,  3,  5,  2,  8, 4,  4, 5};
			break;
			case 13:
				nextTime=new int[] { 0, 2,  6,  4,  9,  5,  6,  2,  10, 6,  4,  2,  8,  3,  6,  8,  4, 3,  7, 5};
				nextEnemy=new int[] { 4, 8,  6,  5,  9,  2,  4,  6,  10, 2,  4,  2,  8,  5,  4,  10, 6, 9,  2, 5};
			break;
			case 14:
				nextTime=new int[] { 0, 3,  4,  13, 4,  6,  9,  3,  6,  8,  5,  3,  6,  5,  6,  9,  5,  3, 6,  2};
				nextEnemy=new int[] { 3, 7,  4,  11, 5,  3,  11, 3,  10, 7,  5,  11, 4,  5,  10, 11, 3,  4, 11, 3};
			break;
			case 15:
				nextTime=new int[] { 0, 4,  3,  15, 4,  5,  6,  6,  8,  4,  5,  8,  7,  5,  6,  5,  9,  3, 4,  5};
				nextEnemy=new int[] { 6, 10, 5,  12, 3,  3,  8,  6,  12, 5,  3,  10, 12, 6,  6,  6,  12, 3, 5,  5};
			break;
			case 16:
				nextTime=new int[] { 0, 4, 6, 9, 7, 6, 5, 5, 4, 5, 6, 5, 5, 6, 5, 5, 6, 7, 4, 3};
				nextEnemy=new int[] { 9, 4, 7, 13, 4, 11, 13, 13, 12, 5, 7, 9, 13, 7, 11, 13, 7, 7, 7, 5};
			break;
			case 17:
				// This component turns itself off, so Unity stops calling its Update and OnGUI and
				// the other controller runs the stage.
				LControl2b.enabled=true;//もう一つのLevelControlを起動
				enabled=false;//非アクティブ化
			break;
		}
		// Set after the switch, so it applies to every case, including stage 17.
		enemyKazu=nextTime.length;
	}
	public virtual void OnGUI() {
		GUI.skin=guiSkin;
		GUI.Box(new Rect(0,0,Screen.width,30),string.Empty);
		// enemyKazu minus kills: with 20 scheduled and 18 kills, REST shows 2.
		if(PlayerDamage.playerHitPoints>0)rest=(int)enemyKazu-CameraControl.score;
		GUI.Label(new Rect(5,-8,200,50),"LIFE : "+PlayerDamage.playerHitPoints);
		GUI.Label(new Rect(180,-8,200,50),"BEAM : "+PlayerActionLeg.ammo0);
		GUI.Label(new Rect(370,-8,250,50),"MISSILE : "+PlayerActionLeg.ammo1);
		GUI.Label(new Rect(610,-8,200,50),"REST : "+rest);
		if(PlayerDamage.playerHitPoints<=0){
			if(!bgmFlag){
				bgmFlag=true;
				audio.Stop();
				audio.PlayOneShot(lose);
				// Retry and menu keys stay inactive for the two seconds RetryWait waits.
				StartCoroutine(RetryWait());
			}
			GUI.skin=guiSkinSS;
			GUI.Box(new Rect(0,200,Screen.width,240),string.Empty);
			GUI.Label(new Rect(255,210,350,150),"GAMEOVER");
			GUI.Label(new Rect(230,300,350,150),"Retry : Z Key");
			GUI.Label(new Rect(230,350,350,150),"Menu : X Key");
			if(retryFlag==true){ 
				if(Input.GetButtonDown("Fire")&&endFlag==false)StartCoroutine(Retry());
				if(Input.GetButtonDown("Reload")&&endFlag==false)StartCoroutine(Menu());
			}
		}else if(object.Equals(rest,0)){
			if(!bgmFlag){
				bgmFlag=true;
				audio.Stop();
				audio.PlayOneShot(win);
			}
			GUI.skin=guiSkinSS;
			GUI.Box(new Rect(0,250,800,100),string.Empty);
			GUI.Label(new Rect(200,270,400,70),"STAGE CLEAR !!");
			if(endFlag==false){//endしたかどうか。endを二回連続して呼ばせないためのif文
				// The stored progress only increases: clearing stage 13 with clearFlag at 11 sets
				// it to 14.
				if(StageSelect.clearFlag < StageSelect.buttonOnFlag+1)StageSelect.clearFlag=StageSelect.buttonOnFlag+1;		//今回のクリアがこれまでのクリアより進んでるなら新たにクリア情報を登録する
				// End raises endFlag at once, so this block cannot start a second clear sequence.
				StartCoroutine(End());//ステージクリア演出
			}
		}
	}
	public virtual void Update() {
		//敵発生関係
		//決まった時間に同じ敵を出すのを防止：original wait
		if((enemyNo < (int)enemyKazu)&&(!PlayerDamage.gameSetFlag)){
			keikaTime=Time.time;
			// Truncation to whole seconds means the stamp stays 0 during the first second of play
			// and is taken again each frame.
			if(CameraControl.enemyNumber==0 && enemy0KihonTime==0)enemy0KihonTime=(int)Time.time;
			if(enemy0KihonTime!=0)enemy0KeikaTime=(int)Time.time;
			// Early spawn fires when the integer clock changes after the empty-field stamp. For
			// example, a stamp taken at 12.7 s is 12, and at 13.0 s the difference is 1, which is
			// more than 0.1.
			if((((float)keikaTime - (float)kihonTime) > (int)nextTime[enemyNo])||((enemy0KeikaTime - enemy0KihonTime)>0.1)){
				// At four or more enemies the timers are left as they are, so the overdue spawn
				// happens on the first frame the count drops below four.
				if(CameraControl.enemyNumber < 4){
					EnemyInstant();//色指定で生み分けされる
					enemyNo=enemyNo+1;
					// Restarts both timers so the next entry waits its own interval.
					kihonTime=Time.time;
					enemy0KihonTime=0;
					enemy0KeikaTime=0;
				}
			}
		}
	}
	//敵の生産関数
	public virtual void EnemyInstant() {
		// The square is centered on the player, so a point is eventually accepted. Accepted points
		// lie more than 10 units from the player and at most about 21 units away in the plane, the
		// corner distance 15·√2.
		do{
			x = (Random.value*30)-15+player.position.x;
			z = (Random.value*30)-15+player.position.z;
			float dis = Vector3.Distance(new Vector3 ((float)x, 1, (float)z), player.position);
			if(!(dis <= 10)){
				break;
			}
		}while(true);
		//十分離れてるなら処理続行
		switch ((int)nextEnemy[enemyNo]){
			case 0 :
				//敵は生全ない
			break;
			case 1 :
				enemyIns=Instantiate(enemy1, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 2 :
				enemyIns=Instantiate(enemy2, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 3 :
				// Spawn heights differ by type: 80 for type 3, 3 for types 7 and 10, 50 for type
				// 13, and 1 for the rest.
				enemyIns=Instantiate(enemy3, new Vector3((float)x,80,(float)z), transform.rotation);
			break;
			case 4 :
				enemyIns=Instantiate(enemy4, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 5 :
				enemyIns=Instantiate(enemy5, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 6 :
				enemyIns=Instantiate(enemy6, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 7 :
				enemyIns=Instantiate(enemy7, new Vector3((float)x,3,(float)z), transform.rotation);
			break;
			case 8 :
				enemyIns=Instantiate(enemy8, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 9 :
				enemyIns=Instantiate(enemy9, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 10 :
				enemyIns=Instantiate(enemy10, new Vector3((float)x,3,(float)z), transform.rotation);
			break;
			case 11 :
				enemyIns=Instantiate(enemy11, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 12 :
				enemyIns=Instantiate(enemy12, new Vector3((float)x,1,(float)z), transform.rotation);
			break;
			case 13 :
				enemyIns=Instantiate(enemy13, new Vector3((float)x,50,(float)z), transform.rotation);
			break;
		}
		// Counts one enemy even for type 0 or an unmatched type, where nothing is created.
		CameraControl.enemyNumber=CameraControl.enemyNumber+1;
	}
	public virtual System.Collections.IEnumerator RetryWait() {
		yield return new WaitForSeconds(2);
		retryFlag=true;
	}
	public virtual System.Collections.IEnumerator End() {
		endFlag=true;
		yield return new WaitForSeconds(3);
		audio.PlayOneShot(kansei);
		yield return new WaitForSeconds(2);
		// Reaches the menu five seconds after the clear, with the sound played at the three-second
		// mark.
		Application.LoadLevel("GameMenu");
	}
	public virtual System.Collections.IEnumerator Retry() {
		endFlag=true;
		audio.PlayOneShot(go);
		yield return new WaitForSeconds(0.4f);
		// Marks the next scene load as a retry of the current stage.
		StageSelect.retryFlag=true;//リトライフラグを立てる
		Application.LoadLevel("GMRetry");
	}
	public virtual System.Collections.IEnumerator Menu() {
		endFlag=true;
		audio.PlayOneShot(back);
		yield return new WaitForSeconds(0.4f);
		// Loads the menu after a 0.4-second delay so the back sound starts first.
		Application.LoadLevel("GameMenu");
	}
}
