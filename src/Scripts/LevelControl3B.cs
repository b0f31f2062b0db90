/*
 * Runs a boss stage: spawns the boss at start, draws the status bar on every GUI pass, and, while
 * the game is not settled, launches timed enemy waves from Update as the boss's hit points fall
 * past set thresholds. Each wave coroutine sets nextEnemy and calls EnemyInstant, which picks a
 * random spot far enough from the player, instantiates the matching prefab and raises
 * CameraControl.enemyNumber. OnGUI decides loss or win, plays the result clip once and sets
 * PlayerDamage.gameSetFlag so no new waves start. It then starts the coroutines that load the next
 * scene, with endFlag keeping a second load from starting.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class LevelControl3B : MonoBehaviour
{
	/// <summary>
	/// EnemyInstant reads this position on every pass of its sampling loop, so it must be assigned
	/// before any wave starts.
	/// </summary>
	public Transform player 			= null;
	/// <summary>
	/// Boxed floats holding the last chosen spawn coordinates; Start sets them to 15, EnemyInstant
	/// overwrites them, and every Instantiate call unboxes them.
	/// </summary>
	public object x ;
	public object z ;
	private object cameraIns ;
	private object enemyIns ;
	private object enemyBoss ;
	private CameraControl cameraControl ;
	private object kihonTime ;
	private object keikaTime ;
	public UnityScript.Lang.Array nextTime 			= new UnityScript.Lang.Array(10);
	public int nextEnemy ;
	private int enemyNo 	= 0;
	private int enemy0KihonTime 	= 0;
	private int enemy0KeikaTime 	= 0;
	public GUISkin guiSkin 			= null;
	public GUISkin guiSkinSS			= null;
	public Transform enemy1 			= null;
	public Transform enemy2 			= null;
	public Transform enemy3 			= null;
	public Transform enemy4 			= null;
	public Transform enemy5 			= null;
	public Transform enemy6 			= null;
	public Transform enemy7 			= null;
	public Transform enemy8 			= null;
	public Transform enemy9			= null;
	public Transform enemy10			= null;
	public int		random ;

	public AudioClip kansei 			= null;
	public AudioClip go				= null;
	public AudioClip back			= null;
	public AudioClip win				= null;
	public AudioClip lose			= null;
	public AudioClip bgm				= null;
	/// <summary>
	/// OnGUI can run several times per frame, so this latch makes the result clip, the game-set
	/// flag and RetryWait happen only once.
	/// </summary>
	bool			bgmFlag			= false;
	/// <summary>
	/// Set at the first step of End, Retry or Menu, so only one scene-loading coroutine is ever
	/// started.
	/// </summary>
	bool			endFlag			= false;
	object		rest ;
	/// <summary>
	/// Turned on by RetryWait two seconds after the loss; until then the retry and menu keys are
	/// ignored.
	/// </summary>
	bool			retryFlag 		= false;

	int			helpFlag 		= 0;

	public virtual void Start ()
	{
		audio.Stop (); 
		audio.PlayOneShot (bgm);
		cameraControl		= (CameraControl) GameObject.FindObjectOfType(typeof(CameraControl));
		x = 15;
		z = 15;
		// The boss is dropped from height 60 above (15, 15) and counted like any other enemy.
		enemyBoss			= GameObject.Instantiate(enemy1, new Vector3(RuntimeServices.UnboxSingle(x),60, RuntimeServices.UnboxSingle(z)), transform.rotation);
		CameraControl.enemyNumber++;
	}


	public virtual void OnGUI ()
	{
		GUI.skin = guiSkin;
		GUI.Box (new Rect(0,0,Screen.width, 30), "");
		
		//FlyKingBehavierから、bossの残り体力を取ってくる
		rest = FlyKingBehavier.hitPoints;
		// Clamping to zero keeps the label from going negative and lets the equality test below
		// fire even when a hit takes the boss below zero, e.g. hitPoints -2 gives rest 0 and the
		// clear screen.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 0))){ 	rest = 0;}
		
		GUI.Label (new Rect(5,-8,200,50), RuntimeServices.op_Addition("LIFE: ", PlayerDamage.playerHitPoints.ToString()));
		GUI.Label (new Rect(170,-8,200,50), RuntimeServices.op_Addition("BEAM: ", PlayerActionLeg.ammo0.ToString()));
		GUI.Label (new Rect(340,-8,250,50), RuntimeServices.op_Addition("MISSILE: ", PlayerActionLeg.ammo1.ToString()));
		GUI.Label (new Rect(570,-8, 250, 50), RuntimeServices.op_Addition("BOSSLIFE: ", rest.ToString()));

		// Loss is tested first, so if the player and the boss both reach zero in the same frame
		// the game-over screen is shown.
		if (PlayerDamage.playerHitPoints <= 0) {
			if (!bgmFlag){
				bgmFlag = true;
				audio.Stop (); 
				audio.PlayOneShot (lose);
				StartCoroutine_Auto (RetryWait());
				PlayerDamage.gameSetFlag = true;
			}
			GUI.skin = guiSkinSS;
			GUI.Box (new Rect(0,200,Screen.width, 240), "");
			GUI.Label(new Rect (255,210,350,150), "GAMEOVER");
			GUI.Label(new Rect (230,300,350,150), "Retry : Z Key");
			GUI.Label(new Rect (230,350,350,150), "Menu : X Key");
			if (retryFlag){
				if (Input.GetButtonDown("Fire")&& !endFlag){
					StartCoroutine_Auto (Retry());}
				if (Input.GetButtonDown("Reload") && !endFlag){
					StartCoroutine_Auto (Menu());}
			}
		}else if (RuntimeServices.EqualityOperator(rest, 0)) {
			if (!bgmFlag){
				bgmFlag = true;
				audio.Stop (); 
				audio.PlayOneShot (win);
				PlayerDamage.gameSetFlag = true;
			}
			GUI.skin = guiSkinSS;
			GUI.Box (new Rect(0,250,800, 100), "");
			GUI.Label(new Rect (200,270 ,400, 70), "STAGE CLEAR !!");
			if (!endFlag){
				// Progress only moves up: with buttonOnFlag 2 and clearFlag 1, clearFlag becomes
				// 3, while a clearFlag of 5 is left alone.
				if (StageSelect.clearFlag < StageSelect.buttonOnFlag + 1){
				StageSelect.clearFlag = StageSelect.buttonOnFlag + 1;}
				// End sets endFlag before its first yield, so the next GUI pass no longer enters
				// this block.
				StartCoroutine_Auto (End());}
		}
	}


	public virtual void Update ()
	{
		// Constant used to test whether the boss has armed the next wave.
		bool spawnReady = true;
		if ( !PlayerDamage.gameSetFlag){

			// Thresholds are tested from lowest up, so hit points of 8 start phase2, 5 start
			// phase3, and 13 or more start nothing; clearing spawnFlag limits this to one wave
			// until the flag is set true again.
			if (FlyKingBehavier.hitPoints < 7 && FlyKingBehavier.spawnFlag == spawnReady) {
				FlyKingBehavier.spawnFlag = false;
				StartCoroutine_Auto (phase3());
			} else if (FlyKingBehavier.hitPoints < 10 && FlyKingBehavier.spawnFlag == spawnReady) {
				FlyKingBehavier.spawnFlag = false;
				StartCoroutine_Auto (phase2());
			} else if (FlyKingBehavier.hitPoints < 13 && FlyKingBehavier.spawnFlag == spawnReady) {
				FlyKingBehavier.spawnFlag = false;
				StartCoroutine_Auto (phase1());
			}
		}
	}


	public virtual IEnumerator phase1 ()
	{
		// Random.value lies in [0, 1], so value*6+3 truncates to 3 through 8 (e.g. 0.5 gives 6)
		// and reaches 9 only when value is exactly 1.
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		// No spawn while four or more enemies are counted.
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		yield return new WaitForSeconds(3);
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		yield return new WaitForSeconds(3);
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
	}


	public virtual IEnumerator phase2 ()
	{
		// This wave opens with a type-2 enemy, which spawns high and farther out.
		nextEnemy = 2;
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		yield return new WaitForSeconds(4);
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		yield return new WaitForSeconds(2);
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
	}


	public virtual IEnumerator phase3 ()
	{
		nextEnemy = 2;
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		// Two type-2 enemies 1.7 seconds apart, then a random ground enemy.
		yield return new WaitForSeconds(1.7f);
		nextEnemy = 2;
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
		yield return new WaitForSeconds(3);
		nextEnemy = checked((int) (UnityEngine.Random.value*6+3));
 		if (CameraControl.enemyNumber < 4){
  			EnemyInstant();
		}
	}


	public virtual void EnemyInstant ()
	{
		// Rejection sampling: type 2 picks from a square of ±15 around the player and needs more
		// than 12 units of distance, other types use ±12 and more than 8. The candidate sits at
		// height 1 against the player's real height, e.g. an offset of (6, 6) is about 8.49 away
		// and is accepted when the player is at height 1.
		while (true) {
			if (nextEnemy != 2) {
			x = UnityEngine.Random.value*24 - 12 + player.position.x;  //敵の初期出現距離
			z = UnityEngine.Random.value*24 - 12 + player.position.z;  //敵の初期出現距離
			float distance;
			var spawnPosition = new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z));
			distance = Vector3.Distance(spawnPosition, player.position);
			if ( !(distance <= 8) ) {
				break ;
			}
		} else {
			x = UnityEngine.Random.value*30 - 15 + player.position.x;  //敵の初期出現距離
			z = UnityEngine.Random.value*30 - 15 + player.position.z;  //敵の初期出現距離
			float distance;
			var spawnPosition = new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z));
			distance = Vector3.Distance(spawnPosition, player.position);
			if ( !(distance <= 12) ) {
				break ;
			}
		}
		}
		// Type 1 spawns at height 60, type 2 at 50, the rest at 1. Type 4 becomes enemy6 while
		// CatcherBehavier.catcherFlag is set. A value outside 1 to 10 spawns nothing but still
		// raises the count below.
		int enemyType = nextEnemy;
		if (enemyType == 1) {
 			enemyBoss = GameObject.Instantiate(enemy1, new Vector3(RuntimeServices.UnboxSingle(x),60, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 2) {
 			enemyIns = GameObject.Instantiate(enemy2, new Vector3(RuntimeServices.UnboxSingle(x),50, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 3) {
 			enemyIns = GameObject.Instantiate(enemy3, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 4) {
	 		if (CatcherBehavier.catcherFlag) {
		 	enemyIns = GameObject.Instantiate (enemy6, new Vector3 (RuntimeServices.UnboxSingle (x), 1, RuntimeServices.UnboxSingle (z)), transform.rotation);
		} else {
			enemyIns = GameObject.Instantiate(enemy4, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		} else if (enemyType == 5) {
 			enemyIns = GameObject.Instantiate(enemy5, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 6) {
 			enemyIns = GameObject.Instantiate(enemy6, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 7) {
 			enemyIns = GameObject.Instantiate(enemy7, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 8) {
 			enemyIns = GameObject.Instantiate(enemy8, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 9) {
 			enemyIns = GameObject.Instantiate(enemy9, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		} else if (enemyType == 10) {
 			enemyIns = GameObject.Instantiate(enemy10, new Vector3(RuntimeServices.UnboxSingle(x),1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		CameraControl.enemyNumber++;
	}


	public virtual IEnumerator RetryWait ()
	{
		// The two-second pause keeps a key held during the loss from choosing retry or menu at
		// once.
		yield return new WaitForSeconds(2);
		retryFlag = true;
	}


	public virtual IEnumerator End ()
	{
		endFlag = true;
		// Gives the win clip three seconds, plays kansei, then waits two more before returning to
		// the menu.
		yield return new WaitForSeconds(3);
		audio.PlayOneShot (kansei);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GameMenu");
	}


	public virtual IEnumerator Retry ()
	{
		endFlag = true;
		audio.PlayOneShot (go);
		yield return new WaitForSeconds(0.4f);
		// StageSelect.retryFlag is set before GMRetry loads; the 0.4-second wait lets the go clip
		// start first.
		StageSelect.retryFlag = true;
		Application.LoadLevel("GMRetry");
	}


	public virtual IEnumerator Menu ()
	{
		endFlag = true;
		audio.PlayOneShot (back);
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("GameMenu");
	}


	public virtual void Main ()
	{
	}
}
