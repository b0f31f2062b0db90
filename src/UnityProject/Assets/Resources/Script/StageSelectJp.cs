using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class StageSelectJp : MonoBehaviour
{

	public GUISkin guiSkinRe;

	public GUISkin guiSkin;

	public GUISkin guiSkinEL;

	public GUISkin guiSkinSS;

	public GUISkin guiSkinNew;

	public int buttonSizeX;

	public int buttonSizeY;

	public int buttonPositionX;

	public int buttonPositionY;

	private object yGo;

	public int eListSizeX;

	public int eListSizeY;

	public int eListPositionX;

	public int eListPositionY;

	public int eListHabaY;

	public int eListLine;

	public Array eList;

	public static int clearFlag { get { return StageSelect.clearFlag; } set { StageSelect.clearFlag = value; } }

	public static int tutorialFlag { get { return StageSelect.tutorialFlag; } set { StageSelect.tutorialFlag = value; } }

	private object loadFlag;

	public AudioClip choice;

	public AudioClip go;

	public Texture2D title;

	public Texture2D stageSelect;

	public static bool stageSelectFlag { get { return StageSelect.stageSelectFlag; } set { StageSelect.stageSelectFlag = value; } }

	public static bool retryFlag { get { return StageSelect.retryFlag; } set { StageSelect.retryFlag = value; } }

	public static int highScore1 { get { return StageSelect.highScore1; } set { StageSelect.highScore1 = value; } }

	public static int highScore2 { get { return StageSelect.highScore2; } set { StageSelect.highScore2 = value; } }

	public static bool dataLoadFlag { get { return StageSelect.dataLoadFlag; } set { StageSelect.dataLoadFlag = value; } }

	public static Array playKaisuu { get { return StageSelect.playKaisuu; } set { StageSelect.playKaisuu = value; } }

	public static int buttonOnFlag { get { return StageSelect.buttonOnFlag; } set { StageSelect.buttonOnFlag = value; } }

	public StageSelectJp()
	{
		eList = new Array(15);
	}

	public virtual void OnGUI()
	{
		if (stageSelectFlag)
		{
			Event current = Event.current;
			float mousePosition = current.mousePosition.x;
			float mousePosition2 = current.mousePosition.y;
			Rect position = new Rect(0f, 0f, (float)Screen.width, (float)Screen.height);
			GUI.DrawTexture(position, stageSelect);
			GUI.skin = guiSkinSS;
			Rect position2 = new Rect(5f, 0f, 400f, 100f);
			GUI.Label(position2, "Stage Select");
			Rect position3 = new Rect(5f, (float)buttonPositionY, 400f, 100f);
			GUI.Label(position3, "L0");
			if (clearFlag >= 6)
			{
				Rect position4 = new Rect(5f, (float)buttonPositionY + (float)(buttonSizeY * 1) * 1.5f, 400f, 100f);
				GUI.Label(position4, "L1");
			}
			if (clearFlag >= 12)
			{
				Rect position5 = new Rect(5f, (float)buttonPositionY + (float)(buttonSizeY * 2) * 1.5f, 400f, 100f);
				GUI.Label(position5, "L2");
			}
			if (clearFlag >= 18)
			{
				Rect position6 = new Rect(5f, (float)buttonPositionY + (float)(buttonSizeY * 3) * 1.5f, 400f, 100f);
				GUI.Label(position6, "L3");
			}
			if (clearFlag >= 24)
			{
				Rect position7 = new Rect(5f, (float)buttonPositionY + (float)(buttonSizeY * 4) * 1.5f, 400f, 100f);
				GUI.Label(position7, "L4");
			}
			if (clearFlag >= 30)
			{
				Rect position8 = new Rect(5f, (float)buttonPositionY + (float)(buttonSizeY * 5) * 1.5f, 400f, 100f);
				GUI.Label(position8, "L5");
			}
			GUI.skin = guiSkinRe;
			for (int index = 0; index < 36; index++)
			{
				int column = index % 6;
				int row = index / 6;
				float buttonX = (float)buttonPositionX + (float)(buttonSizeX * column) * 1.5f;
				float buttonY = (float)buttonPositionY + (float)(buttonSizeY * row) * 1.5f;
				if (index < 6)
				{
					if (buttonOnFlag != index && clearFlag >= index && tutorialFlag >= index)
					{
						if (!RuntimeServices.EqualityOperator(playKaisuu[index], 1))
						{
							GUI.skin = guiSkinNew;
							Rect position9 = new Rect(buttonX + 5f, buttonY - 20f, 200f, 70f);
							string text = "NEW";
							GUI.Label(position9, text);
							GUI.skin = guiSkinRe;
						}
						Rect position10 = new Rect(buttonX, buttonY, (float)buttonSizeX, (float)buttonSizeY);
						string text2 = (column + 1).ToString();
						GUI.Button(position10, text2);
						if (!(mousePosition <= buttonX) && !(mousePosition >= buttonX + (float)buttonSizeX) && !(mousePosition2 <= buttonY) && !(mousePosition2 >= buttonY + (float)buttonSizeY) && !RuntimeServices.ToBool(loadFlag))
						{
							this.audio.PlayOneShot(choice);
							buttonOnFlag = index;
						}
					}
				}
				else if (buttonOnFlag != index && clearFlag >= index && index != 11)
				{
					if (!RuntimeServices.EqualityOperator(playKaisuu[index], 1))
					{
						GUI.skin = guiSkinNew;
						Rect position11 = new Rect(buttonX + 5f, buttonY - 20f, 200f, 70f);
						GUI.Label(position11, "NEW");
						GUI.skin = guiSkinRe;
					}
					Rect position12 = new Rect(buttonX, buttonY, (float)buttonSizeX, (float)buttonSizeY);
					string text3 = (column + 1).ToString();
					GUI.Button(position12, text3);
					if (!(mousePosition <= buttonX) && !(mousePosition >= buttonX + (float)buttonSizeX) && !(mousePosition2 <= buttonY) && !(mousePosition2 >= buttonY + (float)buttonSizeY) && !RuntimeServices.ToBool(loadFlag))
					{
						this.audio.PlayOneShot(choice);
						buttonOnFlag = index;
					}
				}
			}
			Rect position13 = new Rect((float)buttonPositionX + (float)buttonSizeX * -1f * 1.5f, (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f, (float)buttonSizeX * 5.5f, (float)buttonSizeY);
			string text4 = "INSTRUCTIONS";
			GUI.Box(position13, text4);
			if (!(mousePosition <= (float)buttonPositionX + (float)buttonSizeX * -1f * 1.5f) && !(mousePosition >= (float)buttonPositionX + (float)buttonSizeX * -1f * 1.5f + (float)buttonSizeX * 5.5f) && !(mousePosition2 <= (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f) && !(mousePosition2 >= (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f + (float)buttonSizeY) && !RuntimeServices.ToBool(loadFlag) && buttonOnFlag != 98)
			{
				this.audio.PlayOneShot(choice);
				buttonOnFlag = 98;
			}
			Rect position14 = new Rect((float)buttonPositionX + (float)buttonSizeX * 3f * 1.5f, (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f, (float)(buttonSizeX * 4), (float)buttonSizeY);
			string text5 = "CREDIT";
			GUI.Box(position14, text5);
			if (!(mousePosition <= (float)buttonPositionX + (float)buttonSizeX * 3f * 1.5f) && !(mousePosition >= (float)buttonPositionX + (float)buttonSizeX * 3f * 1.5f + (float)buttonSizeX * 4f) && !(mousePosition2 <= (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f) && !(mousePosition2 >= (float)buttonPositionY + (float)buttonSizeY * 6f * 1.5f + (float)buttonSizeY) && !RuntimeServices.ToBool(loadFlag) && buttonOnFlag != 99)
			{
				this.audio.PlayOneShot(choice);
				buttonOnFlag = 99;
			}
			if (buttonOnFlag >= 0)
			{
				EnemyList();
				if (buttonOnFlag <= 50)
				{
					GUI.skin = guiSkinRe;
					int selectedColumn = buttonOnFlag % 6;
					yGo = buttonOnFlag / 6;
					if (!RuntimeServices.EqualityOperator(playKaisuu[buttonOnFlag], 1))
					{
						Rect position15 = new Rect((float)buttonPositionX + (float)(buttonSizeX * selectedColumn) * 1.5f + 5f, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Addition", buttonPositionY, RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", buttonSizeY, yGo), 1.5f)), 20)), 200f, 70f);
						GUI.skin = guiSkinNew;
						GUI.Label(position15, "NEW");
						GUI.skin = guiSkinRe;
					}
					Rect position16 = new Rect((float)buttonPositionX + (float)(buttonSizeX * selectedColumn) * 1.5f, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", buttonPositionY, RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", buttonSizeY, yGo), 1.5f))), (float)buttonSizeX, (float)buttonSizeY);
					if (GUI.Button(position16, "Go"))
					{
						loadFlag = true;
						this.audio.PlayOneShot(go);
						StartCoroutine(Go());
					}
				}
			}
			if (RuntimeServices.ToBool(loadFlag))
			{
				GUI.skin = guiSkinEL;
				Rect position17 = new Rect(580f, 500f, 200f, 70f);
				GUI.Label(position17, "Now");
				Rect position18 = new Rect(580f, 530f, 200f, 70f);
				GUI.Label(position18, "Loading...");
			}
		}
		else
		{
			Rect position19 = new Rect(0f, 0f, (float)Screen.width, (float)Screen.height);
			GUI.DrawTexture(position19, title);
			GUI.skin = guiSkinRe;
			Rect position20 = new Rect(200f, 450f, 400f, 100f);
			string text6 = "START";
			if (GUI.Button(position20, text6))
			{
				this.audio.PlayOneShot(go);
				stageSelectFlag = true;
			}
		}
	}

	public virtual IEnumerator Go()
	{
		yield return new WaitForSeconds(0.4f);
		playKaisuu[buttonOnFlag] = 1;
		if (buttonOnFlag == 2)
		{
			Application.LoadLevel("5");
		}
		else if (buttonOnFlag == 26 || buttonOnFlag == 27)
		{
			Application.LoadLevel("4night");
		}
		else
		{
			Application.LoadLevel(yGo.ToString());
		}
	}

	public virtual void EnemyList()
	{
		GUI.skin = guiSkinEL;
		eListLine = 0;
		if (buttonOnFlag <= 50)
		{
			Rect position = new Rect(525f, 10f, 300f, 50f);
			GUI.Label(position, "敵リスト");
		}
		int selected = buttonOnFlag;
		if (selected == 0)
		{
			Rect position2 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position2, "0-1");
			eListLine++;
			Rect position3 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position3, "Slow(New)");
			eListLine++;
			Rect position4 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position4, "Normal(New)");
			return;
		}
		if (selected == 1)
		{
			Rect position5 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position5, "0-2");
			eListLine++;
			Rect position6 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position6, "Target(New)");
			eListLine++;
			eListLine++;
			eListLine++;
			Rect position7 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position7, "# Missile Only");
			eListLine++;
			Rect position8 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position8, "# 15 Shots");
			eListLine++;
			eListLine++;
			Rect position9 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position9, RuntimeServices.op_Addition("HighScore  ", highScore1.ToString()));
			return;
		}
		if (selected == 2)
		{
			Rect position10 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position10, "0-3");
			eListLine++;
			Rect position11 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position11, "Various");
			eListLine++;
			eListLine++;
			eListLine++;
			Rect position12 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position12, "# Endless");
			eListLine++;
			eListLine++;
			Rect position13 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position13, RuntimeServices.op_Addition("HighScore  ", highScore2.ToString()));
			return;
		}
		if (selected == 6)
		{
			Rect position14 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position14, "1-1");
			eList = new Array(1, 2);
			EnemyListWrite();
			eListLine++;
			Rect position15 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position15, "Drop(New)");
			return;
		}
		if (selected == 7)
		{
			Rect position16 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position16, "1-2");
			eList = new Array(1, 2, 3);
			EnemyListWrite();
			eListLine++;
			Rect position17 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position17, "CrabWalk(New)");
			return;
		}
		if (selected == 8)
		{
			Rect position18 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position18, "1-3");
			eList = new Array(1, 2, 3, 4);
			EnemyListWrite();
			eListLine++;
			Rect position19 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position19, "Fast(New)");
			return;
		}
		if (selected == 9)
		{
			Rect position20 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position20, "1-4");
			eList = new Array(1, 2, 3, 4, 5);
			EnemyListWrite();
			eListLine++;
			Rect position21 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position21, "Afro(New)");
			return;
		}
		if (selected == 10)
		{
			Rect position22 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position22, "1-5");
			eList = new Array(1, 2, 3, 4, 5, 6);
			EnemyListWrite();
			eListLine++;
			Rect position23 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position23, "Tower(New)");
			return;
		}
		if (selected == 12)
		{
			Rect position24 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position24, "2-1");
			eList = new Array(1, 2, 3, 4, 5, 7);
			EnemyListWrite();
			eListLine++;
			Rect position25 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position25, "Shield(New)");
			eListLine++;
			eListLine++;
			Rect position26 = new Rect((float)eListPositionX - 10f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position26, "# You Can Walk");
			eListLine++;
			Rect position27 = new Rect((float)eListPositionX - 10f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position27, "# Slowly");
			return;
		}
		if (selected == 13)
		{
			Rect position28 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position28, "2-2");
			eList = new Array(2, 4, 5, 6, 8);
			EnemyListWrite();
			eListLine++;
			Rect position29 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position29, "OddSight(New)");
			eListLine++;
			Rect position30 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position30, "Big(New)");
			return;
		}
		if (selected == 14)
		{
			Rect position31 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position31, "2-3");
			eList = new Array(3, 4, 5, 7, 10);
			EnemyListWrite();
			eListLine++;
			Rect position32 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position32, "Warp(New)");
			return;
		}
		if (selected == 15)
		{
			Rect position33 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position33, "2-4");
			eList = new Array(3, 5, 6, 8, 10);
			EnemyListWrite();
			eListLine++;
			Rect position34 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position34, "Blind(New)");
			return;
		}
		if (selected == 16)
		{
			Rect position35 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position35, "2-5");
			eList = new Array(4, 5, 7, 9, 11, 12);
			EnemyListWrite();
			eListLine++;
			Rect position36 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position36, "Bird(New)");
			return;
		}
		if (selected == 17)
		{
			Rect position37 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position37, "2-6 Boss");
			eListLine++;
			Rect position38 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position38, "TowerKing");
			eListLine++;
			Rect position39 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position39, "  + Various");
			return;
		}
		if (selected == 18)
		{
			Rect position40 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position40, "3-1");
			eList = new Array(2, 4, 5, 6, 8, 11);
			EnemyListWrite();
			eListLine++;
			Rect position41 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position41, "Zombie(New)");
			return;
		}
		if (selected == 19)
		{
			Rect position42 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position42, "3-2");
			eList = new Array(4, 7, 9, 12, 14);
			EnemyListWrite();
			eListLine++;
			Rect position43 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position43, "SlowDown(New)");
			return;
		}
		if (selected == 20)
		{
			Rect position44 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position44, "3-3");
			eList = new Array(3, 4, 6, 8, 14, 15);
			EnemyListWrite();
			eListLine++;
			Rect position45 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position45, "Spin(New)");
			return;
		}
		if (selected == 21)
		{
			Rect position46 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position46, "3-4");
			eList = new Array(3, 5, 7, 11, 14, 15);
			EnemyListWrite();
			eListLine++;
			Rect position47 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position47, "BlackHole(New)");
			return;
		}
		if (selected == 22)
		{
			Rect position48 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position48, "3-5");
			eList = new Array(6, 9, 12, 13, 14, 16, 17);
			EnemyListWrite();
			return;
		}
		if (selected == 23)
		{
			Rect position49 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position49, "3-6 Boss");
			eListLine++;
			Rect position50 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position50, "BirdKing");
			eListLine++;
			Rect position51 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position51, "  + Various");
			return;
		}
		if (selected == 24)
		{
			Rect position52 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position52, "4-1");
			eList = new Array(2, 3, 4, 5, 10);
			EnemyListWrite();
			eListLine++;
			Rect position53 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position53, "BeamWall(New)");
			return;
		}
		if (selected == 25)
		{
			Rect position54 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position54, "4-2");
			eList = new Array(6, 7, 13, 14, 15, 18);
			EnemyListWrite();
			eListLine++;
			Rect position55 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position55, "SideStep(New)");
			return;
		}
		if (selected == 26)
		{
			Rect position56 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position56, "4-3");
			eList = new Array(1, 2, 3, 8);
			EnemyListWrite();
			eListLine++;
			Rect position57 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position57, "Light(New)");
			return;
		}
		if (selected == 27)
		{
			Rect position58 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position58, "4-4");
			eList = new Array(1, 3, 10, 15, 18, 20);
			EnemyListWrite();
			return;
		}
		if (selected == 28)
		{
			Rect position59 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position59, "4-5");
			eList = new Array(5, 7, 9, 10, 11, 12, 18, 19);
			EnemyListWrite();
			return;
		}
		if (selected == 29)
		{
			Rect position60 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position60, "4-6 Boss");
			eListLine++;
			Rect position61 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position61, "Numbers");
			eListLine++;
			Rect position62 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position62, "  + Various");
			return;
		}
		if (selected == 30)
		{
			Rect position63 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position63, "5-1");
			eList = new Array(4, 5, 10, 15, 16, 17, 19);
			EnemyListWrite();
			eListLine++;
			Rect position64 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position64, "Phantom(New)");
			return;
		}
		if (selected == 31)
		{
			Rect position65 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position65, "5-2");
			eList = new Array(4, 6, 7, 8, 13, 18);
			EnemyListWrite();
			eListLine++;
			eListLine++;
			Rect position66 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position66, " + Girl");
			eListLine++;
			Rect position67 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position67, " (Don't Shoot !)");
			return;
		}
		if (selected == 32)
		{
			Rect position68 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position68, "5-3");
			eList = new Array(3, 5, 11, 17, 19, 21);
			EnemyListWrite();
			eListLine++;
			eListLine++;
			Rect position69 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position69, " + Girl");
			eListLine++;
			Rect position70 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position70, " (Don't Shoot !)");
			return;
		}
		if (selected == 33)
		{
			Rect position71 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position71, "5-4");
			eListLine++;
			Rect position72 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position72, "Various");
			return;
		}
		if (selected == 34)
		{
			Rect position73 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position73, "5-5");
			eListLine++;
			Rect position74 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position74, "Various");
			return;
		}
		if (selected == 35)
		{
			Rect position75 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position75, "5-6 Boss");
			eListLine++;
			Rect position76 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position76, "LastBoss");
			eListLine++;
			Rect position77 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position77, "  + Various");
			return;
		}
		if (selected == 98)
		{
			Rect position78 = new Rect(525f, 10f, 300f, 50f);
			GUI.Label(position78, "操作説明");
			Rect position79 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position79, "矢印キー左右");
			eListLine++;
			Rect position80 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position80, ": 回転");
			eListLine++;
			eListLine++;
			Rect position81 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position81, "Zキー");
			eListLine++;
			Rect position82 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position82, ": ビーム");
			eListLine++;
			eListLine++;
			Rect position83 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position83, "Xキー");
			eListLine++;
			Rect position84 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position84, ": ミサイル");
			eListLine++;
			eListLine++;
			Rect position85 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position85, "Qキー");
			eListLine++;
			Rect position86 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position86, ": メニューに戻る");
			eListLine++;
			eListLine++;
			Rect position87 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position87, "矢印キー上下");
			eListLine++;
			Rect position88 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position88, ": 鈍速前後移動");
			eListLine++;
			Rect position89 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position89, " (レベル2〜)");
			return;
		}
		if (selected == 99)
		{
			Rect position90 = new Rect(525f, 10f, 300f, 50f);
			GUI.Label(position90, "クレジット");
			Rect position91 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position91, "制作");
			eListLine++;
			Rect position92 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position92, "ミナト");
			eListLine++;
			eListLine++;
			Rect position93 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position93, "BGM & 効果音");
			eListLine++;
			Rect position94 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position94, "音の杜");
			eListLine++;
			Rect position95 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position95, "マッチメーカーズ");
			eListLine++;
			Rect position96 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position96, "魔王魂");
			eListLine++;
			Rect position97 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position97, "WEB WAVE LIB");
			eListLine++;
			Rect position98 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position98, "煉獄庭園");
			eListLine++;
			eListLine++;
			Rect position99 = new Rect((float)eListPositionX - 15f, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position99, "ボイス");
			eListLine++;
			Rect position100 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
			GUI.Label(position100, "ソラノ カナデ");
		}
	}

	public virtual void EnemyListWrite()
	{
		int index = 0;
		int length = eList.length;
		for (int i = 0; i < length; i++)
		{
			object value = eList[index];
			if (RuntimeServices.EqualityOperator(value, 1))
			{
				eListLine++;
				Rect position = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position, "スロー");
			}
			else if (RuntimeServices.EqualityOperator(value, 2))
			{
				eListLine++;
				Rect position2 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position2, "ノーマル");
			}
			else if (RuntimeServices.EqualityOperator(value, 3))
			{
				eListLine++;
				Rect position3 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position3, "フォール");
			}
			else if (RuntimeServices.EqualityOperator(value, 4))
			{
				eListLine++;
				Rect position4 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position4, "カニアルキ");
			}
			else if (RuntimeServices.EqualityOperator(value, 5))
			{
				eListLine++;
				Rect position5 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position5, "クイック");
			}
			else if (RuntimeServices.EqualityOperator(value, 6))
			{
				eListLine++;
				Rect position6 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position6, "アフロ");
			}
			else if (RuntimeServices.EqualityOperator(value, 7))
			{
				eListLine++;
				Rect position7 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position7, "タワー");
			}
			else if (RuntimeServices.EqualityOperator(value, 8))
			{
				eListLine++;
				Rect position8 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position8, "シールド");
			}
			else if (RuntimeServices.EqualityOperator(value, 9))
			{
				eListLine++;
				Rect position9 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position9, "ヘンムキ");
			}
			else if (RuntimeServices.EqualityOperator(value, 10))
			{
				eListLine++;
				Rect position10 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position10, "ビッグ");
			}
			else if (RuntimeServices.EqualityOperator(value, 11))
			{
				eListLine++;
				Rect position11 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position11, "ワープ");
			}
			else if (RuntimeServices.EqualityOperator(value, 12))
			{
				eListLine++;
				Rect position12 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position12, "モウモク");
			}
			else if (RuntimeServices.EqualityOperator(value, 13))
			{
				eListLine++;
				Rect position13 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position13, "バード");
			}
			else if (RuntimeServices.EqualityOperator(value, 14))
			{
				eListLine++;
				Rect position14 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position14, "ゾンビ");
			}
			else if (RuntimeServices.EqualityOperator(value, 15))
			{
				eListLine++;
				Rect position15 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position15, "ベトベト");
			}
			else if (RuntimeServices.EqualityOperator(value, 16))
			{
				eListLine++;
				Rect position16 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position16, "スピン");
			}
			else if (RuntimeServices.EqualityOperator(value, 17))
			{
				eListLine++;
				Rect position17 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position17, "ブラックホール");
			}
			else if (RuntimeServices.EqualityOperator(value, 18))
			{
				eListLine++;
				Rect position18 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position18, "ビームウォール");
			}
			else if (RuntimeServices.EqualityOperator(value, 19))
			{
				eListLine++;
				Rect position19 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position19, "サイドステップ");
			}
			else if (RuntimeServices.EqualityOperator(value, 20))
			{
				eListLine++;
				Rect position20 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position20, "ライト");
			}
			else if (RuntimeServices.EqualityOperator(value, 21))
			{
				eListLine++;
				Rect position21 = new Rect((float)eListPositionX, (float)eListPositionY + (float)eListHabaY * (float)eListLine, (float)eListSizeX, (float)eListSizeY);
				GUI.Label(position21, "ファントム");
			}
			index++;
		}
	}

	public virtual void Start()
	{
		if (!dataLoadFlag)
		{
			for (int i = 0; i < 40; i++)
			{
				playKaisuu[i] = 0;
			}
			DataLoad();
			dataLoadFlag = true;
		}
		CameraControl.score = 0;
		PlayerDamage.playerHitPoints = 3;
		PlayerDamage.gameSetFlag = false;
		CameraControl.enemyNumber = 0;
		CameraControl.cameraTotal = 0;
		TextureChange.aseFlag = false;
		CatcherBehavier.catcherFlag = false;
		Boss1Behavier.underLife = 30;
		FlyKingBehavier.hitPoints = 15;
		FlyKingBehavier.spawnFlag = false;
		LevelControl4B.turnEndFlag = false;
		LevelControl4B.missShotFlag = false;
		LevelControl4B.turnNumber = 0;
		LevelControl4B.numbersLife = 10;
		LastBossbehavier.hitPoints = 40;
		LastBossbehavier.shot1No = 0;
		LastBossbehavier.shot2No = 0;
		StageSelect.buttonOnFlag = -1;
		LevelControl0.targetNo = 0;
		if (clearFlag > 7)
		{
			tutorialFlag = 1;
		}
		if (clearFlag > 35)
		{
			tutorialFlag = 2;
		}
		DataSave();
	}

	public virtual void DataSave()
	{
		PlayerPrefs.SetInt("clearFlag", clearFlag);
		PlayerPrefs.SetInt("highScore1", highScore1);
		PlayerPrefs.SetInt("highScore2", highScore2);
		for (int i = 0; i < 40; i++)
		{
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("playKaisuu", i.ToString()), RuntimeServices.UnboxInt32(playKaisuu[i]));
		}
	}

	public virtual void DataLoad()
	{
		clearFlag = PlayerPrefs.GetInt("clearFlag");
		highScore1 = PlayerPrefs.GetInt("highScore1");
		highScore2 = PlayerPrefs.GetInt("highScore2");
		for (int i = 0; i < 40; i++)
		{
			playKaisuu[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition("playKaisuu", i.ToString()));
		}
	}
}
