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
	public static object difficulty;
	public object x;
	public object z;
	public Transform wall;
	public static int enemyLimit = 1;
	private object cameraIns;
	private object enemyIns;
	private CameraControl cameraControl;
	private object kihonTime;
	private object keikaTime;
	public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
	public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
	private int enemyNo;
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
		object i = difficulty;
		if (RuntimeServices.EqualityOperator(i, 1))
		{
			nextTime = (UnityScript.Lang.Array)(new int[] { 1, 50, 50, 50, 1, 50, 1, 50, 5, 2, 9, 4, 5, 10, 6, 6, 10, 6, 60, 2, 3, 6, 30, 2, 7 } as System.Array);
			nextEnemy = (UnityScript.Lang.Array)(new int[] { 1, 1, 2, 1, 1, 1, 2, 7, 1, 2, 7, 2, 2, 4, 2, 3, 5, 2, 6, 4, 2, 7, 6, 6, 7 } as System.Array);
			float f = 1.25f;
			Vector3 vector = wall.position;
			float f2;
			vector.y = (f2 = f);
			Vector3 vector2;
			wall.position = vector2 = vector;
		}
		else if (RuntimeServices.EqualityOperator(i, 2))
		{
			nextTime = (UnityScript.Lang.Array)(new int[] { 1, 2, 2, 10, 4, 5, 5, 50, 4, 2, 9, 6, 5, 10, 2, 6, 9, 6, 60, 2, 3, 6, 30, 1, 2 } as System.Array);
			nextEnemy = (UnityScript.Lang.Array)(new int[] { 7, 7, 7, 10, 4, 3, 5, 8, 3, 6, 9, 7, 8, 10, 5, 3, 4, 8, 6, 9, 7, 3, 8, 8, 8 } as System.Array);
			float f3 = -1.25f;
			Vector3 vector3 = wall.position;
			float f4;
			vector3.y = (f4 = f3);
			Vector3 vector4;
			wall.position = vector4 = vector3;
		}
		else if (RuntimeServices.EqualityOperator(i, 0))
		{
			nextTime = (UnityScript.Lang.Array)(new int[] { 1, 5, 5, 1, 50, 10, 50, 10, 20, 90, 40, 50, 10, 20, 60, 90, 6, 60, 2, 3, 6, 30, 2, 7, 1, 20, 6, 4, 3, 500 } as System.Array);
			nextEnemy = (UnityScript.Lang.Array)(new int[34] as System.Array);
			float f5 = -1.25f;
			Vector3 vector5 = wall.position;
			float f6;
			vector5.y = (f6 = f5);
			Vector3 vector6;
			wall.position = vector6 = vector5;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
		global::System.Int32 reputation = 25 - CameraControl.score;
		GUI.Label(new Rect(10, -6, 200, 50), "LIFE : " + PlayerDamage.playerHitPoints.ToString());
		GUI.Label(new Rect(200, -6, 200, 50), "BEAM : " + PlayerAction.ammo0.ToString());
		GUI.Label(new Rect(410, -6, 200, 50), "MISSILE : " + PlayerAction.ammo1.ToString());
		GUI.Label(new Rect(630, -6, 200, 50), "REST : " + reputation.ToString());
		if (PlayerDamage.playerHitPoints <= 0) GUI.Label(new Rect(200, 250, 350, 50), "GameOver");
		if (reputation == 0) GUI.Label(new Rect(250, 250, 350, 50), "YOU DID IT !!");
	}

	public virtual void Update()
	{
		keikaTime = Time.time;
		if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0) enemy0KihonTime = (int)Time.time;
		if (enemy0KihonTime != 0) enemy0KeikaTime = (int)Time.time;
		if (enemyNo < nextTime.length && (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", keikaTime, kihonTime), nextTime[enemyNo])) || !(enemy0KeikaTime - enemy0KihonTime <= 0.1f)))
		{
			EnemyInstant();
			enemyNo++;
			kihonTime = Time.time;
			enemy0KihonTime = 0;
			enemy0KeikaTime = 0;
		}
		if (Input.GetButtonDown("EnemyRespawn")) EnemyInstant();
	}

	public virtual void EnemyInstant()
	{
		while (true)
		{
			if (RuntimeServices.EqualityOperator(difficulty, 1))
			{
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
		object i = nextEnemy[enemyNo];
		if (RuntimeServices.EqualityOperator(i, 0))
		{
			enemyIns = Instantiate(enemyTest, new Vector3(RuntimeServices.UnboxSingle(x), enemytestY, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 1))
		{
			enemyIns = Instantiate(enemy1, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 2))
		{
			enemyIns = Instantiate(enemy2, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 3))
		{
			enemyIns = Instantiate(enemy3, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 4))
		{
			enemyIns = Instantiate(enemy4, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 5))
		{
			enemyIns = Instantiate(enemy5, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 6))
		{
			enemyIns = Instantiate(enemy6, new Vector3(RuntimeServices.UnboxSingle(x), 3, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 7))
		{
			enemyIns = Instantiate(enemy7, new Vector3(RuntimeServices.UnboxSingle(x), 80, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 8))
		{
			enemyIns = Instantiate(enemy8, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 9))
		{
			enemyIns = Instantiate(enemy9, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		else if (RuntimeServices.EqualityOperator(i, 10))
		{
			enemyIns = Instantiate(enemy10, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
		}
		CameraControl.enemyNumber++;
	}
}
