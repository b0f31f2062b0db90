/*
 * Runs one level's enemy spawning and its HUD. Start picks a schedule by StageSelect.buttonOnFlag:
 * paired tables of delays and enemy types, or a random endless run when the flag is 2. Update
 * spawns the next enemy when its delay passes or CameraControl.enemyNumber drops to zero, but only
 * while that counter is under 4. EnemyInstant places the enemy and raises the counter. OnGUI reads
 * score and life from other classes' statics to draw the HUD and detect defeat or clearing, then
 * starts coroutines that wait and load another scene.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

public class LevelControl5 : MonoBehaviour
{
	public Transform player;
	/// <summary>
	/// Last spawn coordinates, written by EnemyInstant as boxed floats and cast back to float when
	/// building positions.
	/// </summary>
	public object x;
	public object z;
	private object cameraIns;
	private object enemyIns;
	private CameraControl cameraControl;
	/// <summary>
	/// Time of the last spawn; Update measures the current delay from here.
	/// </summary>
	private float kihonTime;
	private float keikaTime;
	/// <summary>
	/// Entry i of nextTime is the wait in seconds before spawning enemy type nextEnemy[i]; Start
	/// replaces both tables.
	/// </summary>
	public Array nextTime = new Array(10);
	public Array nextEnemy = new Array(10);
	/// <summary>
	/// Number of spawns the stage needs; REST counts down from it.
	/// </summary>
	private int enemyKazu;
	private int enemyNo;
	/// <summary>
	/// Whole-second timestamps for the early-spawn rule, set once the counter reaches zero and
	/// cleared after each spawn.
	/// </summary>
	private int enemy0KihonTime;
	private int enemy0KeikaTime;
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
	public Transform enemy18;
	public Transform enemy19;
	public Transform enemy20;
	public Transform enemy21;
	public Transform enemy22;
	public AudioClip kansei;
	public AudioClip go;
	public AudioClip back;
	public AudioClip win;
	public AudioClip lose;
	/// <summary>
	/// Makes the win or lose jingle play once, since OnGUI runs many times per frame.
	/// </summary>
	private bool bgmFlag;
	/// <summary>
	/// Set by End, Retry and Menu so that only one scene-leaving coroutine starts.
	/// </summary>
	private bool endFlag;
	private int rest;
	/// <summary>
	/// Turned on by RetryWait; retry and menu keys are ignored until then.
	/// </summary>
	private bool retryFlag;
	public LevelControl5B LControl5b;
	public virtual void Start()
	{
		cameraControl = (CameraControl) FindObjectOfType(typeof(CameraControl));
		kihonTime = Time.time;
		if (StageSelect.buttonOnFlag == 30) {
			// The first delay is 0, so the first enemy appears almost at once; each table here has
			// 25 entries, so 25 kills clear the stage.
			nextTime = new int[]{0, 5, 4, 6, 16, 4, 4, 6, 7, 5, 7, 5, 4, 7, 3, 7, 6, 5, 6, 5, 7, 4, 5, 6, 5};
			nextEnemy = new int[]{19, 17, 5, 16, 21, 4, 10, 4, 21, 15, 19, 10, 16, 21, 5, 17, 15, 21, 5, 21, 16, 4, 19, 17, 5};
		}
		else if (StageSelect.buttonOnFlag == 31) {
			nextTime = new int[]{0, 8, 4, 1, 1, 8, 5, 4, 4, 6, 6, 5, 4, 6, 6, 7, 4, 3, 6, 5, 4, 4, 5, 5, 4};
			nextEnemy = new int[]{22, 4, 7, 8, 13, 22, 6, 6, 7, 18, 22, 22, 13, 18, 4, 22, 7, 8, 22, 6, 22, 8, 13, 18, 22};
		}
		else if (StageSelect.buttonOnFlag == 32) {
			nextTime = new int[]{0, 5, 3, 5, 6, 4, 3, 5, 5, 3, 5, 4, 4, 5, 3, 3, 2, 4, 3, 2, 2, 3, 2, 2, 4};
			nextEnemy = new int[]{21, 3, 11, 22, 19, 5, 22, 21, 22, 17, 5, 3, 11, 22, 3, 19, 21, 5, 22, 17, 3, 11, 19, 22, 3};
		}
		else if (StageSelect.buttonOnFlag == 33) {
			nextTime = new int[]{0, 2, 3, 6, 4, 6, 4, 2, 3, 6, 6, 5, 1, 6, 4, 4, 4, 5, 5, 4, 6, 5, 5, 5, 3};
			nextEnemy = new int[]{13, 3, 21, 11, 15, 8, 5, 18, 18, 21, 4, 14, 3, 19, 17, 15, 19, 16, 21, 6, 12, 4, 13, 9, 5};
		}
		else if (StageSelect.buttonOnFlag == 34) {
			// This schedule has 30 entries, so this stage needs 30 kills.
			nextTime = new int[]{0, 1, 2, 4, 3, 5, 5, 5, 2, 1, 4, 4, 5, 3, 7, 5, 3, 5, 4, 5, 3, 5, 6, 7, 6, 7, 6, 6, 2, 2};
			nextEnemy = new int[]{6, 4, 6, 8, 16, 6, 21, 15, 14, 13, 9, 13, 19, 19, 15, 10, 7, 18, 12, 11, 12, 3, 7, 10, 21, 4, 1, 5, 5, 17};
		}
		else if (StageSelect.buttonOnFlag == 35) {
			// Hands the level to LevelControl5B and switches this component off.
			LControl5b.enabled = true;
			enabled = false;
		}
		else if (StageSelect.buttonOnFlag == 2) {
			// The 99999 delay never elapses in practice; after each spawn TimeRandom overwrites
			// slot 0 with a short random delay.
			nextTime = new int[]{0, 99999};
			nextEnemy = new int[]{2, 2};
		}
		enemyKazu = nextTime.length;
		// The endless mode gets a huge count so the spawn loop never runs out.
		if (StageSelect.buttonOnFlag == 2)
			enemyKazu = 9999;
	}
	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
		if (StageSelect.buttonOnFlag != 2) {
			// Values freeze once life hits zero, so the game-over screen shows the final figure.
			if (PlayerDamage.playerHitPoints > 0)
				rest = enemyKazu - CameraControl.score;
		}
		else {
			if (PlayerDamage.playerHitPoints > 0)
				rest = CameraControl.score;
		}
		GUI.Label(new Rect(5, -8, 200, 50), "LIFE : " + PlayerDamage.playerHitPoints.ToString());
		GUI.Label(new Rect(180, -8, 200, 50), "BEAM : " + PlayerActionLeg.ammo0.ToString());
		GUI.Label(new Rect(370, -8, 250, 50), "MISSILE : " + PlayerActionLeg.ammo1.ToString());
		if (StageSelect.buttonOnFlag != 2)
			GUI.Label(new Rect(610, -8, 200, 50), "REST : " + rest.ToString());
		else
			GUI.Label(new Rect(602, -8, 200, 50), "SCORE : " + rest.ToString());
		if (PlayerDamage.playerHitPoints <= 0) {
			if (!bgmFlag) {
				bgmFlag = true;
				audio.Stop();
				audio.PlayOneShot(lose);
				StartCoroutine(RetryWait());
			}
			GUI.skin = guiSkinSS;
			if (StageSelect.buttonOnFlag != 2) {
				GUI.Box(new Rect(0, 200, Screen.width, 240), string.Empty);
				GUI.Label(new Rect(255, 210, 350, 150), "GAMEOVER");
				GUI.Label(new Rect(230, 300, 350, 150), "Retry : Z Key");
				GUI.Label(new Rect(230, 350, 350, 150), "Menu : X Key");
			}
			else {
				GUI.Box(new Rect(0, 200, Screen.width, 270), string.Empty);
				GUI.Label(new Rect(255, 210, 350, 150), "GAMEOVER");
				GUI.Label(new Rect(260, 280, 400, 70), "SCORE : " + rest.ToString());
				GUI.Label(new Rect(230, 350, 350, 150), "Retry : Z Key");
				GUI.Label(new Rect(230, 400, 350, 150), "Menu : X Key");
				// After the first raise highScore2 equals rest, so the sound plays only once.
				if (StageSelect.highScore2 < rest) {
					StageSelect.highScore2 = System.Convert.ToInt32(rest);
					audio.PlayOneShot(kansei);
				}
			}
			if (retryFlag) {
				if (Input.GetButtonDown("Fire") && !endFlag)
					StartCoroutine(Retry());
				if (Input.GetButtonDown("Reload") && !endFlag)
					StartCoroutine(Menu());
			}
		}
		else if (rest == 0 && StageSelect.buttonOnFlag != 2) {
			if (!bgmFlag) {
				bgmFlag = true;
				audio.Stop();
				audio.PlayOneShot(win);
			}
			GUI.skin = guiSkinSS;
			GUI.Box(new Rect(0, 250, 800, 100), string.Empty);
			GUI.Label(new Rect(200, 270, 400, 70), "STAGE CLEAR !!");
			if (!endFlag) {
				// Only raises the unlocked-stage mark, never lowers it.
				if (StageSelect.clearFlag < StageSelect.buttonOnFlag + 1)
					StageSelect.clearFlag = StageSelect.buttonOnFlag + 1;
				StartCoroutine(End());
			}
		}
	}
	public virtual void Update()
	{
		if (enemyNo < enemyKazu && !PlayerDamage.gameSetFlag) {
			keikaTime = Time.time;
			if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0)
				enemy0KihonTime = (int) Time.time;
			if (enemy0KihonTime != 0)
				enemy0KeikaTime = (int) Time.time;
			// Early-spawn example: the counter hits zero at Time.time 12.4, giving 12; at 13.2 the
			// reading is 13, and 13 − 12 > 0.1 fires the spawn even if the scheduled delay has not
			// passed.
			if (keikaTime - kihonTime > System.Convert.ToSingle(nextTime[enemyNo]) || enemy0KeikaTime - enemy0KihonTime > 0.1f)
				if (CameraControl.enemyNumber < 4)
					if (StageSelect.buttonOnFlag != 2) {
						EnemyInstant();
						enemyNo++;
						kihonTime = Time.time;
						enemy0KihonTime = 0;
						enemy0KeikaTime = 0;
					}
					else {
						EnemyRandom();
						EnemyInstant();
						TimeRandom();
						kihonTime = Time.time;
						enemy0KihonTime = 0;
						enemy0KeikaTime = 0;
					}
		}
	}
	/// <summary>
	/// Picks a type by rejection sampling, with tiers set by rest, which is the score in endless
	/// mode. Below 10, types 0, 20 and 22 are refused. From 10 up, types 3 and below are also
	/// refused. From 20, some low rolls are remapped before the check: at 20 to 29, 1 becomes 15.
	/// From 30, 1 becomes 5 and 2 becomes 15. In both higher tiers, 20 becomes 17. For example, a
	/// roll of 1 at score 25 becomes 15 and passes.
	/// </summary>
	public virtual void EnemyRandom()
	{
		int enemyType;
		while (true) {
			enemyType = (int) (Random.value * 22);
			if (rest < 10) {
				if (enemyType != 20 && enemyType != 22 && enemyType != 0)
					break;
			}
			else if (rest < 20) {
				if (enemyType != 20 && enemyType != 22 && enemyType > 3)
					break;
			}
			else if (rest < 30) {
				if (enemyType == 20)
					enemyType = 17;
				if (enemyType == 1)
					enemyType = 15;
				if (enemyType != 20 && enemyType != 22 && enemyType > 3)
					break;
			}
			else {
				if (enemyType == 20)
					enemyType = 17;
				if (enemyType == 2)
					enemyType = 15;
				if (enemyType == 1)
					enemyType = 5;
				if (enemyType != 20 && enemyType != 22 && enemyType > 3)
					break;
			}
		}
		nextEnemy[enemyNo] = enemyType;
	}
	public virtual void TimeRandom()
	{
		// From 50 up the maximum delay drops from 6 to 5 seconds.
		nextTime[enemyNo] = Random.value * 6;
		if (rest > 50)
			nextTime[enemyNo] = Random.value * 5;
	}
	public virtual void EnemyInstant()
	{
		while (true) {
			// Tries random points within ±15 on x and z around the player until one is more than
			// 10 units away, with y taken as 1 in the distance check.
			x = Random.value * 30 - 15 + player.position.x;
			z = Random.value * 30 - 15 + player.position.z;
			float distance = Vector3.Distance(new Vector3((float)x, 1, (float)z), player.position);
			if (distance > 10) {
				break;
			}
		}
		int enemyType = System.Convert.ToInt32(nextEnemy[enemyNo]);
		// Type 0 creates nothing but still raises enemyNumber below.
		if (enemyType == 0) {
		}
		else if (enemyType == 1) {
			enemyIns = Instantiate(enemy1, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 2) {
			enemyIns = Instantiate(enemy2, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 3) {
			// Types 3, 13, 7 and 10 start at heights 80, 50, 3 and 3 instead of 1.
			enemyIns = Instantiate(enemy3, new Vector3((float)x, 80, (float)z), transform.rotation);
		}
		else if (enemyType == 4) {
			enemyIns = Instantiate(enemy4, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 5) {
			enemyIns = Instantiate(enemy5, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 6) {
			enemyIns = Instantiate(enemy6, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 7) {
			enemyIns = Instantiate(enemy7, new Vector3((float)x, 3, (float)z), transform.rotation);
		}
		else if (enemyType == 8) {
			enemyIns = Instantiate(enemy8, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 9) {
			enemyIns = Instantiate(enemy9, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 10) {
			enemyIns = Instantiate(enemy10, new Vector3((float)x, 3, (float)z), transform.rotation);
		}
		else if (enemyType == 11) {
			enemyIns = Instantiate(enemy11, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 12) {
			enemyIns = Instantiate(enemy12, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 13) {
			enemyIns = Instantiate(enemy13, new Vector3((float)x, 50, (float)z), transform.rotation);
		}
		else if (enemyType == 14) {
			enemyIns = Instantiate(enemy14, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 15) {
			enemyIns = Instantiate(enemy15, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 16) {
			enemyIns = Instantiate(enemy16, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 17) {
			// While CatcherBehavier.catcherFlag is set, type 17 spawns enemy5 instead.
			if (!CatcherBehavier.catcherFlag)
				enemyIns = Instantiate(enemy17, new Vector3((float)x, 1, (float)z), transform.rotation);
			else
				enemyIns = Instantiate(enemy5, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 18) {
			enemyIns = Instantiate(enemy18, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 19) {
			enemyIns = Instantiate(enemy19, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 20) {
			enemyIns = Instantiate(enemy20, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 21) {
			enemyIns = Instantiate(enemy21, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		else if (enemyType == 22) {
			enemyIns = Instantiate(enemy22, new Vector3((float)x, 1, (float)z), transform.rotation);
		}
		// Counted even for type 0, which is what keeps Update's limit of four in step with spawn
		// attempts.
		CameraControl.enemyNumber++;
	}
	public virtual IEnumerator RetryWait()
	{
		// Gives a two-second pause before the game-over keys respond.
		yield return new WaitForSeconds(2);
		retryFlag = true;
	}
	public virtual IEnumerator End()
	{
		// Set before the wait, so the next OnGUI pass does not start End again.
		endFlag = true;
		yield return new WaitForSeconds(3);
		audio.PlayOneShot(kansei);
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GameMenu");
	}
	public virtual IEnumerator Retry()
	{
		endFlag = true;
		audio.PlayOneShot(go);
		yield return new WaitForSeconds(0.4f);
		// Tells StageSelect that the scene being loaded is a retry.
		StageSelect.retryFlag = true;
		Application.LoadLevel("GMRetry");
	}
	public virtual IEnumerator Menu()
	{
		endFlag = true;
		audio.PlayOneShot(back);
		yield return new WaitForSeconds(0.4f);
		Application.LoadLevel("GameMenu");
	}
	public virtual void Main()
	{
	}
}
