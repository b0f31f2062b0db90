/*
 * Runs a timed enemy-wave stage. Start picks spawn-delay and enemy-type tables by
 * StageSelect.buttonOnFlag, or hands stage 23 to LControl3b. Update then spawns entries in order
 * through EnemyInstant, which places each at random around the player. OnGUI draws the status bar
 * from static counters shared with PlayerDamage, PlayerActionLeg and CameraControl. On defeat or
 * once no enemies remain, it plays a jingle and starts coroutines that load another scene, and
 * endFlag keeps a second one from starting.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelControl3 : MonoBehaviour {
	public Transform player;
	public object x;
	public object z;
	private object cameraIns;
	private object enemyIns;
	private CameraControl cameraControl;
	private float kihonTime;
	private float keikaTime;
	/// <summary>
	/// Entry i holds the whole seconds to wait after the previous spawn before spawning entry i,
	/// and nextEnemy[i] is the prefab number to spawn then.
	/// </summary>
	public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
	public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
	private int enemyKazu;
	private int enemyNo = 0;
	private int enemy0KihonTime = 0;
	private int enemy0KeikaTime = 0;
	public GUISkin guiSkin;
	public GUISkin guiSkinSS;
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
	public Transform enemy15;
	public Transform enemy16;
	public Transform enemy17;
	public AudioClip kansei;
	public AudioClip go;
	public AudioClip back;
	public AudioClip win;
	public AudioClip lose;
	private bool bgmFlag = false;
	private bool endFlag = false;
	private int rest;
	private bool retryFlag = false;
	public LevelControl3B LControl3b;

	public virtual void Start () {
		cameraControl = (CameraControl)FindObjectOfType(typeof(CameraControl));
		kihonTime = Time.time;

		// Stages 18 to 22 each set 25-entry tables. Stage 23 enables LControl3b and disables this
		// component so its Update and OnGUI stop running.
		switch(StageSelect.buttonOnFlag) {
		
		case 18:
		nextTime = new int[]{0,4,4,4,6,7,15,19,4,3,6,4,5,5,7,4,5,5,7,7,4,5,5,1,5};
		nextEnemy = new int [] {2,4,8,5,6,11,14,4,8,11,14,2,4,4,8,2,5,14,11,4,4,14,5,6,5};
		break;

		case 19:
		nextTime = new int[]{0,4,4,1,9,4,2,6,4,5,9,1,1,6,1,6,3,7,2,1,7,3,5,6,5};
		nextEnemy = new int [] {12,4,7,14,15,7,14,9,4,4,15,15,15,4,14,7,9,9,15,15,9,12,4,7,4};
		break;

		case 20:
		nextTime = new int[]{0,4,5,7,7,10,5,6,5,1,7,6,6,19,5,5,4,1,6,7,4,6,5,4,5};
		nextEnemy = new int [] {8,8,8,4,6,16,4,15,4,14,16,6,4,3,15,6,8,14,3,15,3,16,6,6,4};
		break;

		case 21:
		nextTime = new int[]{0,2,2,9,30,4,4,6,7,2,7,7,7,3,1,5,6,6,8,3,5,6,4,6,5};
		nextEnemy = new int [] {3,3,3,17,11,5,7,17,15,14,3,17,11,17,14,5,15,3,7,3,5,17,11,3,11};
		break;

		case 22:
		nextTime = new int[]{0,6,5,7,5,6,6,7,1,4,5,4,7,4,3,5,6,3,1,9,4,3,3,6,5};
		nextEnemy = new int [] {14,9,9,17,6,12,16,6,13,14,17,9,13,12,6,17,16,14,13,12,12,17,6,9,9};
		break;

		case 23:
		LControl3b.enabled = true;
		enabled = false;
		break;

		}

		// The table length is the stage's enemy total, used both as the spawn limit and for the
		// REST count.
		enemyKazu = nextTime.length;

	}

	public virtual void OnGUI () {
		GUI.skin = guiSkin;
		GUI.Box (new Rect(0,0,Screen.width,30),"");
		// Updated only while alive, so the last count stays on screen after defeat. With 25
		// entries and a score of 7, REST shows 18.
		if (PlayerDamage.playerHitPoints > 0)rest = enemyKazu - CameraControl.score;
		GUI.Label (new Rect(5,-8,200,50),"LIFE : " + PlayerDamage.playerHitPoints);
		GUI.Label (new Rect(180,-8,200,50),"BEAM : " + PlayerActionLeg.ammo0);
		GUI.Label (new Rect(370,-8,250,50),"MISSILE : " + PlayerActionLeg.ammo1);
		GUI.Label (new Rect(610,-8,200,50),"REST : " + rest);
		if (PlayerDamage.playerHitPoints <= 0) {
			// OnGUI runs several times per frame, so bgmFlag makes the jingle and the wait
			// coroutine start once.
			if (!bgmFlag) {
				bgmFlag = true;
				audio.Stop();
				audio.PlayOneShot(lose);
				StartCoroutine(RetryWait());
			}
			GUI.skin = guiSkinSS;
			GUI.Box(new Rect(0,200,Screen.width,240),"");
			GUI.Label (new Rect(255,210,350,150),"GAMEOVER");
			GUI.Label (new Rect(230,300,350,150),"Retry : Z Key");
			GUI.Label (new Rect(230,350,350,150),"Menu : X Key");
			// retryFlag turns on two seconds after defeat, so earlier key presses are ignored, and
			// endFlag blocks a second scene change.
			if (retryFlag) {
				if (Input.GetButtonDown ("Fire") && (!endFlag))StartCoroutine(Retry());
				if (Input.GetButtonDown ("Reload") && (!endFlag))StartCoroutine(Menu());
			}
		}

		else if (rest == 0) {
			// Reached only while hit points are above zero, once the score equals the enemy total.
			if (!bgmFlag) {
				bgmFlag = true;
				audio.Stop();
				audio.PlayOneShot(win);
			}
			GUI.skin = guiSkinSS;
			GUI.Box(new Rect(0,250,800,100),"");
			GUI.Label (new Rect(200,270,400,70),"STAGE CLEAR !!");
			if (!endFlag) {
				// clearFlag only grows: clearing stage 20 raises it to 21 unless it is already
				// higher.
				if (StageSelect.clearFlag < StageSelect.buttonOnFlag + 1)StageSelect.clearFlag = StageSelect.buttonOnFlag + 1;
				StartCoroutine(End());
			}
						
		}
	
	}

	public virtual void Update () {
		// Spawning stops after the last table entry or once PlayerDamage.gameSetFlag is set.
		if (enemyNo < enemyKazu&& (!PlayerDamage.gameSetFlag)) {
			keikaTime = Time.time;
			// Records the whole second at which the enemy count was first seen at zero. The next
			// line tracks the current whole second.
			if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0)enemy0KihonTime = (int)Time.time;
			if (enemy0KihonTime != 0)enemy0KeikaTime = (int)Time.time;
			// Spawns when the entry's delay has passed, or when a whole-second boundary has passed
			// since the count hit zero. Either way, CameraControl.enemyNumber must be below 4. For
			// stage 18 entry 1, the delay is 4, so spawning comes about four seconds after entry
			// 0.
			if ((keikaTime - kihonTime > System.Convert.ToSingle(nextTime[enemyNo])) || !(enemy0KeikaTime - enemy0KihonTime <= 0.1f)) if (CameraControl.enemyNumber < 4) {
				EnemyInstant();
				++enemyNo;
				// Restarting both timers makes each delay count from this spawn.
				kihonTime = Time.time;
				enemy0KihonTime = 0;
				enemy0KeikaTime = 0;
			}
		}
	}

	public virtual void EnemyInstant () {
		// Picks a point in a 30-by-30 square centred on the player and retries until it is more
		// than 10 units away. An offset of (3, 4) is 5 away and is rejected.
		while (true) {
			x = Random.value * 30 - 15 + player.position.x;
			z = Random.value * 30 - 15 + player.position.z;
			float distance = Vector3.Distance(new Vector3((float)x , 1 , (float)z),player.position);
			if (!(distance <= 10)) break;
		}
		// Prefab 3 spawns at height 80, prefab 13 at 50, prefabs 7 and 10 at 3, and the rest at 1.
		// Type 0 spawns nothing.
		int enemyType = System.Convert.ToInt32(nextEnemy[enemyNo]);
		switch (enemyType) {

			case 0 :
			break;

		case 1 :
			enemyIns = Instantiate(enemy1,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

		case 2 :
			enemyIns = Instantiate(enemy2,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

		case 3 :
			enemyIns = Instantiate(enemy3,new Vector3((float)x , 80 , (float)z),transform.rotation);
			break;

		case 4 :
			enemyIns = Instantiate(enemy4,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 5 :
			enemyIns = Instantiate(enemy5,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 6 :
			enemyIns = Instantiate(enemy6,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 7 :
			enemyIns = Instantiate(enemy7,new Vector3((float)x , 3 , (float)z),transform.rotation);
			break;
			
			case 8 :
			enemyIns = Instantiate(enemy8,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 9 :
			enemyIns = Instantiate(enemy9,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 10 :
			enemyIns = Instantiate(enemy10,new Vector3((float)x , 3 , (float)z),transform.rotation);
			break;
			
			case 11 :
			enemyIns = Instantiate(enemy11,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

			case 12 :
			enemyIns = Instantiate(enemy12,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 13 :
			enemyIns = Instantiate(enemy13,new Vector3((float)x , 50 , (float)z),transform.rotation);
			break;
			
			case 14 :
			enemyIns = Instantiate(enemy14,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;
			
			case 15 :
			enemyIns = Instantiate(enemy15,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

			case 16 :
			enemyIns = Instantiate(enemy16,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

			case 17 :
			// While CatcherBehavier.catcherFlag is set, enemy5 is spawned in place of enemy17.
			if (!CatcherBehavier.catcherFlag)enemyIns = Instantiate(enemy17,new Vector3((float)x , 1 , (float)z),transform.rotation);
			else enemyIns = Instantiate(enemy5,new Vector3((float)x , 1 , (float)z),transform.rotation);
			break;

		}
		// Counted even for type 0, so an empty entry still takes one of the four slots checked in
		// Update.
		++CameraControl.enemyNumber;
	}

	public virtual IEnumerator RetryWait() {
		yield return new WaitForSeconds (2.0f);
		retryFlag = true;
	}

	/// <summary>
	/// Waits three seconds, plays the jingle, then waits two more before loading the menu.
	/// </summary>
	public virtual IEnumerator End() {
		endFlag = true;
		yield return new WaitForSeconds (3.0f);
		audio.PlayOneShot(kansei);
		yield return new WaitForSeconds (2.0f);
		Application.LoadLevel("GameMenu");
	}

	/// <summary>
	/// Sets StageSelect.retryFlag before loading GMRetry, after a short pause for the sound.
	/// </summary>
	public virtual IEnumerator Retry() {
		endFlag = true;
		audio.PlayOneShot(go);
		yield return new WaitForSeconds (0.4f);
		StageSelect.retryFlag = true;
		Application.LoadLevel("GMRetry");
	}

	public virtual IEnumerator Menu() {
		endFlag = true;
		audio.PlayOneShot(back);
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel("GameMenu");
	}

}
