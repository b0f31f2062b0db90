/*
 * Runs one stage for stage selections 6 to 10. Start picks a spawn schedule from
 * StageSelect.buttonOnFlag, Update walks that schedule and creates enemies through EnemyInstant,
 * and OnGUI draws the status bar and decides win or loss. Progress is read from and written to
 * static fields on other classes: CameraControl.enemyNumber counts enemies on the field,
 * CameraControl.score counts kills, and PlayerDamage holds the player's life. Win or loss starts
 * coroutines that play a sound, wait and load another scene, while bgmFlag, endFlag and retryFlag
 * keep each step to a single run.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LevelControl1 : MonoBehaviour {
	public Transform player;
	public object x;
	public object z;
	public Transform wall;
	object cameraIns;
	object enemyIns;
	CameraControl cameraControl;
	/// <summary>
	/// Time of the last spawn, or of Start before the first one; the wait for the next spawn is
	/// measured from here.
	/// </summary>
	object kihonTime;
	object keikaTime;
	/// <summary>
	/// Parallel tables filled by Start: entry i holds the seconds to wait before spawn i and the
	/// enemy type created for it.
	/// </summary>
	public Array nextTime=new Array(10);
	public Array nextEnemy=new Array(10);
	object enemyKazu;
	/// <summary>
	/// Index of the next scheduled spawn; spawning stops once it reaches enemyKazu.
	/// </summary>
	int enemyNo=0;
	/// <summary>
	/// Whole-second stamps for the early-spawn rule that applies once the field is empty; both are
	/// 0 while that rule is not running.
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
	public AudioClip kansei;
	public AudioClip go;
	public AudioClip back;
	//二度サウンドを鳴らさないようにするため★
	public AudioClip win;
	public AudioClip lose;
	/// <summary>
	/// Set on the first win or loss frame, so the music change runs once even though OnGUI runs
	/// every frame.
	/// </summary>
	bool bgmFlag=false;
	public Transform spawnParticle;
	/// <summary>
	/// Set by End, Retry and Menu so that only one scene change is ever started.
	/// </summary>
	bool endFlag=false;
	object rest;
	bool retryFlag=false;
	public virtual void Start() {
		cameraControl = (CameraControl) FindObjectOfType(typeof(CameraControl));
		kihonTime=Time.time;//生成時にとる
		//制限時間△
		switch (StageSelect.buttonOnFlag){
			// Stages 6 to 9 have 15 entries and stage 10 has 20, and that count is the number of
			// kills needed to clear.
			case 6:
				//制限時間
				nextTime=new int[] { 0, 6,  4,  5,  9,  5,  3,  6,  1,  5,  4,  4,  6,  1,  1};
				nextEnemy=new int[] { 2, 1,  2,  1,  3,  2,  1,  2,  3,  2,  1,  2,  3,  3,  3};
				//敵の種類
				//1は赤、2は青、3は黄色、4は紫
				enemyKazu=nextTime.length;
			break;
			case 7:
				//制限時間
				nextTime=new int[] { 0, 3,  5,  9,  6,  6,  1,  5,  5,  4,  6,  1,  5,  3,  3};
				nextEnemy=new int[] { 3, 2,  2,  4,  1,  4,  2,  2,  1,  2,  4,  3,  2,  4,  4};
				enemyKazu=nextTime.length;
			break;
			case 8:
				nextTime=new int[] { 0, 5,  2,  5,  5,  4,  1,  5,  4,  4,  5,  4,  8,  1,  3};
				nextEnemy=new int[] { 5, 1,  2,  2,  3,  4,  5,  4,  2,  3,  2,  4,  5,  5,  3};
				enemyKazu=nextTime.length;
			break;
			case 9:
				nextTime=new int[] { 0, 1,  1,  1,  13, 7,  3,  5,  6,  3,  5,  4,  8,  3,  4};
				nextEnemy=new int[] { 2, 2,  1,  1,  6,  4,  6,  3,  6,  6,  5,  2,  6,  6,  6};
				enemyKazu=nextTime.length;
			break;
			case 10:
				nextTime=new int[] { 0, 3,  6,  5,  1,  6,  4,  9,  5,  2,  6,  5,  6,  4,  7, 3,  7,  5,  3,  5};
				nextEnemy=new int[] { 6, 2,  4,  5,  3,  4,  2,  7,  1,  3,  2,  5,  7,  4,  6, 7,  3,  5,  4,  7};
				enemyKazu=nextTime.length;
			break;
		}
	}
	public virtual void OnGUI() {
		GUI.skin=guiSkin;
		GUI.Box(new Rect(0,0,Screen.width,30),string.Empty);
		// Only updated while the player is alive, so after death REST keeps its last value.
		if(PlayerDamage.playerHitPoints>0)rest=(int)enemyKazu-CameraControl.score;
		GUI.Label(new Rect(5,-8,200,50),"LIFE : "+PlayerDamage.playerHitPoints);
		GUI.Label(new Rect(180,-8,200,50),"BEAM : "+PlayerAction.ammo0);
		GUI.Label(new Rect(370,-8,250,50),"MISSILE : "+PlayerAction.ammo1);
		GUI.Label(new Rect(610,-8,200,50),"REST : "+rest);
		if(PlayerDamage.playerHitPoints<=0){
			if(!bgmFlag){
				bgmFlag=true;
				audio.Stop();
				audio.PlayOneShot(lose);
				// Retry and menu keys are ignored until RetryWait sets retryFlag two seconds
				// later.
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
				// Progress only moves forward: clearing stage 7 with clearFlag at 5 sets it to 8,
				// while a clearFlag of 9 is left alone.
				if(StageSelect.clearFlag < StageSelect.buttonOnFlag+1){//今回のクリアがこれまでのクリアより進んでるなら新たにクリア情報を登録する
					StageSelect.clearFlag=StageSelect.buttonOnFlag+1;
					// Stage 10 is the one case that sets 12 instead of 11.
					if(StageSelect.buttonOnFlag == 10)StageSelect.clearFlag=12;
				}
				// End sets endFlag on its first step, so later frames skip this block and do not
				// start it again.
				StartCoroutine(End());//ステージクリア演出
			}
		}
	}
	public virtual void Update() {
		//敵発生関係
		//決まった時間に同じ敵を出すのを防止：original wait
		if((enemyNo < (int)enemyKazu)&&(!PlayerDamage.gameSetFlag)){
			keikaTime=Time.time;
			// The stamp is truncated to whole seconds. Before the first full second it stays 0, so
			// it is taken again on the next frame.
			if(CameraControl.enemyNumber==0 && enemy0KihonTime==0)enemy0KihonTime=(int)Time.time;
			if(enemy0KihonTime!=0)enemy0KeikaTime=(int)Time.time;
			// Spawns when the scheduled wait has passed, or when the whole-second clock ticks
			// after the field went empty. For example, a stamp taken at 5.9 s is 5, and at 6.0 s
			// the difference is 1, so the next enemy comes early.
			if((((float)keikaTime - (float)kihonTime) > (int)nextTime[enemyNo])||((enemy0KeikaTime - enemy0KihonTime)>0.1)){
				// With four or more enemies on the field nothing is reset, so the pending spawn
				// happens on the first frame the count drops below four.
				if(CameraControl.enemyNumber < 4){
					EnemyInstant();//色指定で生み分けされる
					enemyNo=enemyNo+1;
					kihonTime=Time.time;
					enemy0KihonTime=0;
					enemy0KeikaTime=0;
				}
			}
		}
	}
		//敵の生産関数
		public virtual void EnemyInstant() {
			// Picks a point in a 30-by-30 square around the world origin and keeps picking until
			// it lies more than 10 units from the player.
			do{
				x= Random.value*30-15;
				z= Random.value*30-15;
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
					// Type 3 appears at height 80 and type 7 at height 3; all others appear at
					// height 1.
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
					enemyIns=Instantiate(enemy10, new Vector3((float)x,1,(float)z), transform.rotation);
				break;
			}
			// Counted even when nothing was created (type 0 or a type without a case).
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
			// Loads the menu five seconds after the clear: three seconds, then the sound, then two
			// more.
			Application.LoadLevel("GameMenu");
		}
		public virtual System.Collections.IEnumerator Retry() {
			endFlag=true;
			audio.PlayOneShot(go);
			yield return new WaitForSeconds(0.4f);
			// Marks the next scene load as a retry of the same stage.
			StageSelect.retryFlag=true;//リトライフラグを立てる
			Application.LoadLevel("GMRetry");
		}
		public virtual System.Collections.IEnumerator Menu() {
			endFlag=true;
			audio.PlayOneShot(back);
			yield return new WaitForSeconds(0.4f);
			Application.LoadLevel("GameMenu");
		}
}
