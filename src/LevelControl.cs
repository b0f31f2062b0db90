/*
 * Runs a level: it picks a spawn schedule and wall height from the static difficulty, draws the
 * status bar, and spawns enemies from that schedule. Update advances through the schedule either
 * on a timer or soon after the field has been cleared. EnemyInstant picks a spot away from the
 * player, spawns the prefab for the current entry, and counts it in CameraControl.enemyNumber.
 * LevelStart sets difficulty and enables this component, so Start sees the chosen value.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class LevelControl : MonoBehaviour
{
	public Transform player;
	public Transform enemyTest;
	public int enemytestY;
	/// <summary>
	/// 0, 1 or 2, set by LevelStart; any other value leaves the default schedules in place.
	/// </summary>
	public static object difficulty;
	public object x;
	public object z;
	public Transform wall;
	public static int enemyLimit = 1;
	private object cameraIns;
	private object enemyIns;
	private CameraControl cameraControl;
	/// <summary>
	/// Time of the last scheduled spawn; the gap to keikaTime is compared with the current nextTime
	/// entry.
	/// </summary>
	private object kihonTime;
	private object keikaTime;
	/// <summary>
	/// nextTime holds the seconds to wait before each spawn, and nextEnemy holds the enemy type at
	/// the same index.
	/// </summary>
	public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
	public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
	private int enemyNo;
	/// <summary>
	/// Whole-second time at which the enemy count was seen at zero, with 0 meaning unset;
	/// enemy0KeikaTime tracks the current whole second after that.
	/// </summary>
	private int enemy0KihonTime;
	private int enemy0KeikaTime;
	public GUISkin guiSkin;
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

	public virtual void Start()
	{
		cameraControl = (CameraControl)FindObjectOfType(typeof(CameraControl));
		kihonTime = Time.time;
		if (RuntimeServices.EqualityOperator(difficulty, 1))
		{
			// Difficulty 1 has 25 entries with some 50-second gaps, and the wall is raised to y
			// 1.25.
			nextTime = new int[] { 1, 50, 50, 50, 1, 50, 1, 50, 5, 2, 9, 4, 5, 10, 6, 6, 10, 6, 60, 2, 3, 6, 30, 2, 7 };
			nextEnemy = new int[] { 1, 1, 2, 1, 1, 1, 2, 7, 1, 2, 7, 2, 2, 4, 2, 3, 5, 2, 6, 4, 2, 7, 6, 6, 7 };
			Vector3 position = wall.position;
			position.y = 1.25f;
			wall.position = position;
		}
		else if (RuntimeServices.EqualityOperator(difficulty, 2))
		{
			nextTime = new int[] { 1, 2, 2, 10, 4, 5, 5, 50, 4, 2, 9, 6, 5, 10, 2, 6, 9, 6, 60, 2, 3, 6, 30, 1, 2 };
			nextEnemy = new int[] { 7, 7, 7, 10, 4, 3, 5, 8, 3, 6, 9, 7, 8, 10, 5, 3, 4, 8, 6, 9, 7, 3, 8, 8, 8 };
			Vector3 position = wall.position;
			position.y = -1.25f;
			wall.position = position;
		}
		else if (RuntimeServices.EqualityOperator(difficulty, 0))
		{
			nextTime = new int[] { 1, 5, 5, 1, 50, 10, 50, 10, 20, 90, 40, 50, 10, 20, 60, 90, 6, 60, 2, 3, 6, 30, 2, 7, 1, 20, 6, 4, 3, 500 };
			// Difficulty 0 uses 30 delays but an all-zero type table, so every scheduled spawn is
			// the enemyTest prefab.
			nextEnemy = new int[34];
			Vector3 position = wall.position;
			position.y = -1.25f;
			wall.position = position;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
		// The level counts as cleared at 25 points of CameraControl.score; the win label only
		// shows when rest is exactly 0.
		int rest = 25 - CameraControl.score;
		GUI.Label(new Rect(10, -6, 200, 50), "LIFE : " + PlayerDamage.playerHitPoints.ToString());
		GUI.Label(new Rect(200, -6, 200, 50), "BEAM : " + PlayerAction.ammo0.ToString());
		GUI.Label(new Rect(410, -6, 200, 50), "MISSILE : " + PlayerAction.ammo1.ToString());
		GUI.Label(new Rect(630, -6, 200, 50), "REST : " + rest.ToString());
		if (PlayerDamage.playerHitPoints <= 0) GUI.Label(new Rect(200, 250, 350, 50), "GameOver");
		if (rest == 0) GUI.Label(new Rect(250, 250, 350, 50), "YOU DID IT !!");
	}

	public virtual void Update()
	{
		keikaTime = Time.time;
		// When no enemies remain, the current whole second is recorded. If Time.time is below 1,
		// the cast gives 0, which reads as unset, so it is tried again next frame.
		if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0) enemy0KihonTime = (int)Time.time;
		if (enemy0KihonTime != 0) enemy0KeikaTime = (int)Time.time;
		// A spawn is due when the gap passes nextTime[enemyNo], or when a whole-second difference
		// of at least 1 builds up since the field emptied. For example, emptied at 12.3 s gives
		// 12, and at 13.0 s the difference is 1, so the next enemy spawns early. Nothing is
		// scheduled once enemyNo reaches the end of nextTime.
		if (enemyNo < nextTime.length && (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", keikaTime, kihonTime), nextTime[enemyNo])) || !(enemy0KeikaTime - enemy0KihonTime <= 0.1f)))
		{
			EnemyInstant();
			enemyNo++;
			// Both timers reset after each spawn, so the next delay and the empty-field check
			// count from this moment.
			kihonTime = Time.time;
			enemy0KihonTime = 0;
			enemy0KeikaTime = 0;
		}
		// A manual spawn reuses the current nextEnemy entry and does not advance enemyNo or reset
		// the timers.
		if (Input.GetButtonDown("EnemyRespawn")) EnemyInstant();
	}

	public virtual void EnemyInstant()
	{
		// Resamples until the spot is more than 10 units from the player, measured at height 1.
		while (true)
		{
			if (RuntimeServices.EqualityOperator(difficulty, 1))
			{
				// Difficulty 1 samples x in [-20, 20) and z in [0, 20); every other difficulty
				// samples both in [-15, 15).
				x = UnityEngine.Random.value * 40 - 20;
				z = UnityEngine.Random.value * 20;
			}
			else
			{
				x = UnityEngine.Random.value * 30 - 15;
				z = UnityEngine.Random.value * 30 - 15;
			}
			float distance = Vector3.Distance(new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), player.position);
			if (!(distance <= 10)) break;
		}
		// The prefab comes from the type number. Type 0 uses the enemytestY height, type 6 uses
		// height 3, type 7 uses 80, and the rest use 1.
		object enemyType = nextEnemy[enemyNo];
		if (RuntimeServices.EqualityOperator(enemyType, 0))
		{
			enemyIns = Instantiate(enemyTest, new Vector3(RuntimeServices.UnboxSingle(x), enemytestY, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 1))
		{
			enemyIns = Instantiate(enemy1, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 2))
		{
			enemyIns = Instantiate(enemy2, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 3))
		{
			enemyIns = Instantiate(enemy3, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 4))
		{
			enemyIns = Instantiate(enemy4, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 5))
		{
			enemyIns = Instantiate(enemy5, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 6))
		{
			enemyIns = Instantiate(enemy6, new Vector3(RuntimeServices.UnboxSingle(x), 3, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 7))
		{
			enemyIns = Instantiate(enemy7, new Vector3(RuntimeServices.UnboxSingle(x), 80, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 8))
		{
			enemyIns = Instantiate(enemy8, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 9))
		{
			enemyIns = Instantiate(enemy9, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(enemyType, 10))
		{
			enemyIns = Instantiate(enemy10, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		// The count goes up even when the type matches no branch and nothing is spawned.
		CameraControl.enemyNumber++;
	}
}
