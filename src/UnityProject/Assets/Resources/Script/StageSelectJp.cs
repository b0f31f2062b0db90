/*
 * Draws a stage-select menu in the immediate-mode GUI: a title screen with a START button, then a
 * 6×6 grid of stage buttons unlocked by clear progress, a side panel describing the hovered item,
 * and INSTRUCTIONS and CREDIT boxes. Hovering a visible button plays a sound and stores its index
 * in buttonOnFlag. That cell is then redrawn as a Go button, and clicking it starts Go, which
 * waits, marks the stage as played and loads a scene. Progress, high scores and per-stage play
 * marks live in static properties that forward to StageSelect, so both classes read and write one
 * shared copy. Start loads that state from PlayerPrefs while dataLoadFlag is false, resets
 * per-game statics of other classes and saves the state back.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class StageSelectJp : MonoBehaviour
{

	/// <summary>
	/// Skin for the grid buttons, the Go button and the title START button; other skins are swapped
	/// in for NEW tags, headings and the side panel, then this one is restored.
	/// </summary>
	public GUISkin guiSkinRe;

	public GUISkin guiSkin;

	public GUISkin guiSkinEL;

	public GUISkin guiSkinSS;

	public GUISkin guiSkinNew;

	/// <summary>
	/// Button width; also the unit for grid spacing (1.5 widths per column) and for the widths of
	/// the INSTRUCTIONS and CREDIT boxes.
	/// </summary>
	public int buttonSizeX;

	public int buttonSizeY;

	public int buttonPositionX;

	public int buttonPositionY;

	/// <summary>
	/// Row of the selected stage (buttonOnFlag / 6), stored boxed; OnGUI uses it to place the Go
	/// button and Go uses its text as the scene name, so it must be set before Go runs.
	/// </summary>
	private object yGo;

	public int eListSizeX;

	public int eListSizeY;

	public int eListPositionX;

	public int eListPositionY;

	/// <summary>
	/// Vertical distance between side-panel rows; row n is drawn at eListPositionY + eListHabaY *
	/// n.
	/// </summary>
	public int eListHabaY;

	/// <summary>
	/// Current side-panel row; EnemyList resets it to 0 on each call, and both EnemyList and
	/// EnemyListWrite advance it.
	/// </summary>
	public int eListLine;

	/// <summary>
	/// Enemy codes for the selected stage, replaced by EnemyList just before each EnemyListWrite
	/// call; codes 1 to 21 map to names there.
	/// </summary>
	public Array eList;

	/// <summary>
	/// Cleared-stage progress shared with StageSelect; a grid index is shown only when this is at
	/// least that index, and row label Lk needs at least 6*k.
	/// </summary>
	public static int clearFlag { get { return StageSelect.clearFlag; } set { StageSelect.clearFlag = value; } }

	/// <summary>
	/// Gates the first row: index i below 6 is shown only if this is at least i; Start raises it to
	/// 1 or 2 from clearFlag.
	/// </summary>
	public static int tutorialFlag { get { return StageSelect.tutorialFlag; } set { StageSelect.tutorialFlag = value; } }

	/// <summary>
	/// Becomes true when Go is clicked; while true, hover selection is ignored and the loading text
	/// is drawn.
	/// </summary>
	private object loadFlag;

	public AudioClip choice;

	public AudioClip go;

	public Texture2D title;

	public Texture2D stageSelect;

	/// <summary>
	/// False shows the title screen and true the stage grid; the START button sets it.
	/// </summary>
	public static bool stageSelectFlag { get { return StageSelect.stageSelectFlag; } set { StageSelect.stageSelectFlag = value; } }

	public static bool retryFlag { get { return StageSelect.retryFlag; } set { StageSelect.retryFlag = value; } }

	public static int highScore1 { get { return StageSelect.highScore1; } set { StageSelect.highScore1 = value; } }

	public static int highScore2 { get { return StageSelect.highScore2; } set { StageSelect.highScore2 = value; } }

	public static bool dataLoadFlag { get { return StageSelect.dataLoadFlag; } set { StageSelect.dataLoadFlag = value; } }

	/// <summary>
	/// Per-stage play marks indexed like the grid; any value other than 1 shows a NEW tag, Go
	/// writes 1, and 40 slots are saved and loaded.
	/// </summary>
	public static Array playKaisuu { get { return StageSelect.playKaisuu; } set { StageSelect.playKaisuu = value; } }

	/// <summary>
	/// Current selection: -1 none (set by Start), 0 to 35 a grid index, 98 instructions, 99
	/// credits.
	/// </summary>
	public static int buttonOnFlag { get { return StageSelect.buttonOnFlag; } set { StageSelect.buttonOnFlag = value; } }

	public StageSelectJp()
	{
		eList = new Array(15);
	}

	public virtual void OnGUI()
	{
		// Each OnGUI pass draws exactly one of two screens depending on stageSelectFlag.
		if (stageSelectFlag)
		{
			Event current = Event.current;
			// Mouse position in GUI coordinates, compared by hand against each rectangle below, so
			// hovering rather than clicking selects an item.
			float mouseX = current.mousePosition.x;
			float mouseY = current.mousePosition.y;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), stageSelect);
			GUI.skin = guiSkinSS;
			GUI.Label(new Rect(5f, 0f, 400f, 100f), "Stage Select");
			GUI.Label(new Rect(5f, buttonPositionY, 400f, 100f), "L0");
			// Row labels appear as progress grows: row k needs clearFlag of at least 6*k, so
			// clearFlag 12 shows L0, L1 and L2.
			if (clearFlag >= 6)
			{
				GUI.Label(new Rect(5f, buttonPositionY + buttonSizeY * 1 * 1.5f, 400f, 100f), "L1");
			}
			if (clearFlag >= 12)
			{
				GUI.Label(new Rect(5f, buttonPositionY + buttonSizeY * 2 * 1.5f, 400f, 100f), "L2");
			}
			if (clearFlag >= 18)
			{
				GUI.Label(new Rect(5f, buttonPositionY + buttonSizeY * 3 * 1.5f, 400f, 100f), "L3");
			}
			if (clearFlag >= 24)
			{
				GUI.Label(new Rect(5f, buttonPositionY + buttonSizeY * 4 * 1.5f, 400f, 100f), "L4");
			}
			if (clearFlag >= 30)
			{
				GUI.Label(new Rect(5f, buttonPositionY + buttonSizeY * 5 * 1.5f, 400f, 100f), "L5");
			}
			GUI.skin = guiSkinRe;
			// Walks the 36 cells row by row; cells are 1.5 button sizes apart, leaving a
			// half-button gap. With buttonPositionX 100 and buttonSizeX 40, index 8 is column 2,
			// row 1, so x = 100 + 40*2*1.5 = 220.
			for (int index = 0; index < 36; index++)
			{
				int column = index % 6;
				int row = index / 6;
				float buttonX = buttonPositionX + buttonSizeX * column * 1.5f;
				float buttonY = buttonPositionY + buttonSizeY * row * 1.5f;
				// The first row has an extra tutorialFlag gate; later rows skip index 11, and
				// every row skips the selected index, which is redrawn as Go further down.
				if (index < 6)
				{
					// Leaving out the selected cell keeps its number button from being drawn under
					// the Go button and keeps hovering it from replaying the sound on every frame.
					if (buttonOnFlag != index && clearFlag >= index && tutorialFlag >= index)
					{
						// NEW stays visible until Go stores 1 for this stage.
						if (!RuntimeServices.EqualityOperator(playKaisuu[index], 1))
						{
							GUI.skin = guiSkinNew;
							GUI.Label(new Rect(buttonX + 5f, buttonY - 20f, 200f, 70f), "NEW");
							GUI.skin = guiSkinRe;
						}
						// The click result is ignored, because selection comes from the hover test
						// below; the caption is the column number, so every row reads 1 to 6.
						GUI.Button(new Rect(buttonX, buttonY, buttonSizeX, buttonSizeY), (column + 1).ToString());
						// Strict bounds: the mouse must be inside the button and not on its edge,
						// and no load may be running.
						if (!(mouseX <= buttonX) && !(mouseX >= buttonX + buttonSizeX) && !(mouseY <= buttonY) && !(mouseY >= buttonY + buttonSizeY) && !RuntimeServices.ToBool(loadFlag))
						{
							this.audio.PlayOneShot(choice);
							buttonOnFlag = index;
						}
					}
				}
				else if (buttonOnFlag != index && clearFlag >= index && index != 11)
				{
					// Same NEW, drawing and hover rules as the first row, without the tutorialFlag
					// gate.
					if (!RuntimeServices.EqualityOperator(playKaisuu[index], 1))
					{
						GUI.skin = guiSkinNew;
						GUI.Label(new Rect(buttonX + 5f, buttonY - 20f, 200f, 70f), "NEW");
						GUI.skin = guiSkinRe;
					}
					GUI.Button(new Rect(buttonX, buttonY, buttonSizeX, buttonSizeY), (column + 1).ToString());
					if (!(mouseX <= buttonX) && !(mouseX >= buttonX + buttonSizeX) && !(mouseY <= buttonY) && !(mouseY >= buttonY + buttonSizeY) && !RuntimeServices.ToBool(loadFlag))
					{
						this.audio.PlayOneShot(choice);
						buttonOnFlag = index;
					}
				}
			}
			// The INSTRUCTIONS box starts 1.5 button widths left of the grid, on the row below the
			// last grid row, and is 5.5 buttons wide; it is a Box, so only hovering reacts.
			GUI.Box(new Rect(buttonPositionX + buttonSizeX * -1f * 1.5f, buttonPositionY + buttonSizeY * 6f * 1.5f, buttonSizeX * 5.5f, buttonSizeY), "INSTRUCTIONS");
			// The != 98 check keeps the sound from replaying on every frame while the mouse stays
			// over the box.
			if (!(mouseX <= buttonPositionX + buttonSizeX * -1f * 1.5f) && !(mouseX >= buttonPositionX + buttonSizeX * -1f * 1.5f + buttonSizeX * 5.5f) && !(mouseY <= buttonPositionY + buttonSizeY * 6f * 1.5f) && !(mouseY >= buttonPositionY + buttonSizeY * 6f * 1.5f + buttonSizeY) && !RuntimeServices.ToBool(loadFlag) && buttonOnFlag != 98)
			{
				this.audio.PlayOneShot(choice);
				buttonOnFlag = 98;
			}
			// CREDIT sits on the same row from column 3 and is 4 buttons wide; it uses the same
			// hover rule with code 99.
			GUI.Box(new Rect(buttonPositionX + buttonSizeX * 3f * 1.5f, buttonPositionY + buttonSizeY * 6f * 1.5f, buttonSizeX * 4, buttonSizeY), "CREDIT");
			if (!(mouseX <= buttonPositionX + buttonSizeX * 3f * 1.5f) && !(mouseX >= buttonPositionX + buttonSizeX * 3f * 1.5f + buttonSizeX * 4f) && !(mouseY <= buttonPositionY + buttonSizeY * 6f * 1.5f) && !(mouseY >= buttonPositionY + buttonSizeY * 6f * 1.5f + buttonSizeY) && !RuntimeServices.ToBool(loadFlag) && buttonOnFlag != 99)
			{
				this.audio.PlayOneShot(choice);
				buttonOnFlag = 99;
			}
			// Any selection shows the side panel; only grid indices (50 or below) also get the Go
			// button, so 98 and 99 show text alone.
			if (buttonOnFlag >= 0)
			{
				EnemyList();
				if (buttonOnFlag <= 50)
				{
					GUI.skin = guiSkinRe;
					int selectedColumn = buttonOnFlag % 6;
					// Recomputed each frame from the selection; since loadFlag blocks new hovers
					// after the click, it still matches buttonOnFlag when Go reads it.
					yGo = buttonOnFlag / 6;
					if (!RuntimeServices.EqualityOperator(playKaisuu[buttonOnFlag], 1))
					{
						GUI.skin = guiSkinNew;
						// Same y formula as the grid, evaluated through runtime operators because
						// yGo is an object; subtracting 20 lifts NEW above the button.
						GUI.Label(new Rect(buttonPositionX + buttonSizeX * selectedColumn * 1.5f + 5f, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Addition", buttonPositionY, RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", buttonSizeY, yGo), 1.5f)), 20)), 200f, 70f), "NEW");
						GUI.skin = guiSkinRe;
					}
					// Go sits exactly where the selected number button would be, since the grid
					// loop skipped that cell. Example: selection 14 gives column 2 and yGo 2, so y
					// = buttonPositionY + buttonSizeY*2*1.5 = buttonPositionY + buttonSizeY*3.
					if (GUI.Button(new Rect(buttonPositionX + buttonSizeX * selectedColumn * 1.5f, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", buttonPositionY, RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Multiply", buttonSizeY, yGo), 1.5f))), buttonSizeX, buttonSizeY), "Go"))
					{
						// Set before starting the coroutine so hover selection freezes during its
						// 0.4 s wait.
						loadFlag = true;
						this.audio.PlayOneShot(go);
						StartCoroutine(Go());
					}
				}
			}
			// Loading text sits at fixed pixel positions, independent of the button layout.
			if (RuntimeServices.ToBool(loadFlag))
			{
				GUI.skin = guiSkinEL;
				GUI.Label(new Rect(580f, 500f, 200f, 70f), "Now");
				GUI.Label(new Rect(580f, 530f, 200f, 70f), "Loading...");
			}
		}
		else
		{
			// Title screen; START switches to the grid on the next pass.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), title);
			GUI.skin = guiSkinRe;
			if (GUI.Button(new Rect(200f, 450f, 400f, 100f), "START"))
			{
				this.audio.PlayOneShot(go);
				stageSelectFlag = true;
			}
		}
	}

	/// <summary>
	/// Waits 0.4 s, records the stage as played, then loads a scene chosen from buttonOnFlag: index
	/// 2 loads "5", 26 and 27 load "4night", and every other index loads the scene named by its
	/// row, so index 8 gives yGo 1 and scene "1".
	/// </summary>
	public virtual IEnumerator Go()
	{
		yield return new WaitForSeconds(0.4f);
		// The mark is written before the load; DataSave, which Start calls, is what stores it in
		// PlayerPrefs.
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

	/// <summary>
	/// Draws the side panel for buttonOnFlag. Each row goes to y = eListPositionY + eListHabaY *
	/// eListLine, headings are shifted 15 pixels left, and extra eListLine increments leave blank
	/// rows. Stages with a code list set eList and call EnemyListWrite, which adds one row per
	/// code, then continue from the advanced eListLine.
	/// </summary>
	public virtual void EnemyList()
	{
		GUI.skin = guiSkinEL;
		// Reset on every call, since OnGUI calls this each pass and rows are counted from zero.
		eListLine = 0;
		// The enemy-list heading is only for grid selections; 98 and 99 draw their own heading at
		// the same spot.
		if (buttonOnFlag <= 50)
		{
			GUI.Label(new Rect(525f, 10f, 300f, 50f), "敵リスト");
		}
		// Selections with no branch below, such as 3, 4, 5 and 11, draw nothing beyond the
		// heading.
		int selected = buttonOnFlag;
		if (selected == 0)
		{
			// Stages 0 to 2 list their entries directly instead of through eList.
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-1");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Slow(New)");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Normal(New)");
			return;
		}
		if (selected == 1)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-2");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Target(New)");
			eListLine++;
			// The extra increments leave blank rows between the enemy entry and the notes.
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Missile Only");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# 15 Shots");
			eListLine++;
			eListLine++;
			// Stage 1 shows highScore1 and stage 2 shows highScore2; both are loaded and saved
			// with PlayerPrefs.
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), RuntimeServices.op_Addition("HighScore  ", highScore1.ToString()));
			return;
		}
		if (selected == 2)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-3");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
			eListLine++;
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Endless");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), RuntimeServices.op_Addition("HighScore  ", highScore2.ToString()));
			return;
		}
		if (selected == 6)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-1");
			// Trace: heading at row 0, EnemyListWrite puts codes 1 and 2 at rows 1 and 2, then the
			// increment puts Drop(New) at row 3.
			eList = new Array(1, 2);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Drop(New)");
			return;
		}
		if (selected == 7)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-2");
			eList = new Array(1, 2, 3);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "CrabWalk(New)");
			return;
		}
		if (selected == 8)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-3");
			eList = new Array(1, 2, 3, 4);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Fast(New)");
			return;
		}
		if (selected == 9)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-4");
			eList = new Array(1, 2, 3, 4, 5);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Afro(New)");
			return;
		}
		if (selected == 10)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-5");
			eList = new Array(1, 2, 3, 4, 5, 6);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Tower(New)");
			return;
		}
		if (selected == 12)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-1");
			eList = new Array(1, 2, 3, 4, 5, 7);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Shield(New)");
			eListLine++;
			eListLine++;
			// These notes are offset 10 pixels left, between the heading and entry indents.
			GUI.Label(new Rect(eListPositionX - 10f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# You Can Walk");
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 10f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Slowly");
			return;
		}
		if (selected == 13)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-2");
			eList = new Array(2, 4, 5, 6, 8);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "OddSight(New)");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Big(New)");
			return;
		}
		if (selected == 14)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-3");
			eList = new Array(3, 4, 5, 7, 10);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Warp(New)");
			return;
		}
		if (selected == 15)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-4");
			eList = new Array(3, 5, 6, 8, 10);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Blind(New)");
			return;
		}
		if (selected == 16)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-5");
			eList = new Array(4, 5, 7, 9, 11, 12);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Bird(New)");
			return;
		}
		if (selected == 17)
		{
			// Boss stages skip eList and name the boss directly.
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-6 Boss");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "TowerKing");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
			return;
		}
		if (selected == 18)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-1");
			eList = new Array(2, 4, 5, 6, 8, 11);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Zombie(New)");
			return;
		}
		if (selected == 19)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-2");
			eList = new Array(4, 7, 9, 12, 14);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SlowDown(New)");
			return;
		}
		if (selected == 20)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-3");
			eList = new Array(3, 4, 6, 8, 14, 15);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Spin(New)");
			return;
		}
		if (selected == 21)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-4");
			eList = new Array(3, 5, 7, 11, 14, 15);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BlackHole(New)");
			return;
		}
		if (selected == 22)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-5");
			// No (New) row follows this list, so the panel ends at the last code.
			eList = new Array(6, 9, 12, 13, 14, 16, 17);
			EnemyListWrite();
			return;
		}
		if (selected == 23)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-6 Boss");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BirdKing");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
			return;
		}
		if (selected == 24)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-1");
			eList = new Array(2, 3, 4, 5, 10);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BeamWall(New)");
			return;
		}
		if (selected == 25)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-2");
			eList = new Array(6, 7, 13, 14, 15, 18);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SideStep(New)");
			return;
		}
		if (selected == 26)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-3");
			eList = new Array(1, 2, 3, 8);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Light(New)");
			return;
		}
		if (selected == 27)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-4");
			eList = new Array(1, 3, 10, 15, 18, 20);
			EnemyListWrite();
			return;
		}
		if (selected == 28)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-5");
			eList = new Array(5, 7, 9, 10, 11, 12, 18, 19);
			EnemyListWrite();
			return;
		}
		if (selected == 29)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-6 Boss");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Numbers");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
			return;
		}
		if (selected == 30)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-1");
			eList = new Array(4, 5, 10, 15, 16, 17, 19);
			EnemyListWrite();
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Phantom(New)");
			return;
		}
		if (selected == 31)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-2");
			eList = new Array(4, 6, 7, 8, 13, 18);
			EnemyListWrite();
			eListLine++;
			eListLine++;
			// Two increments leave one blank row after the list before the extra note.
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " + Girl");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (Don't Shoot !)");
			return;
		}
		if (selected == 32)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-3");
			eList = new Array(3, 5, 11, 17, 19, 21);
			EnemyListWrite();
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " + Girl");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (Don't Shoot !)");
			return;
		}
		if (selected == 33)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-4");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
			return;
		}
		if (selected == 34)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-5");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
			return;
		}
		if (selected == 35)
		{
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-6 Boss");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "LastBoss");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
			return;
		}
		// Each instruction pairs a key label at heading indent with its action one row below, with
		// blank rows between pairs.
		if (selected == 98)
		{
			GUI.Label(new Rect(525f, 10f, 300f, 50f), "操作説明");
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "矢印キー左右");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": 回転");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Zキー");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": ビーム");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Xキー");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": ミサイル");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Qキー");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": メニューに戻る");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "矢印キー上下");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": 鈍速前後移動");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (レベル2〜)");
			return;
		}
		// Credits use the same heading and entry layout as the instructions.
		if (selected == 99)
		{
			GUI.Label(new Rect(525f, 10f, 300f, 50f), "クレジット");
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "制作");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ミナト");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BGM & 効果音");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "音の杜");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "マッチメーカーズ");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "魔王魂");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "WEB WAVE LIB");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "煉獄庭園");
			eListLine++;
			eListLine++;
			GUI.Label(new Rect(eListPositionX - 15f, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ボイス");
			eListLine++;
			GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ソラノ カナデ");
		}
	}

	/// <summary>
	/// Appends one panel row per code in eList, advancing eListLine before each label so the first
	/// entry lands one row below the heading. Codes 1 to 21 each map to one name; any other value
	/// draws nothing and does not advance the row.
	/// </summary>
	public virtual void EnemyListWrite()
	{
		// index and i advance together, so index always equals i.
		int index = 0;
		int length = eList.length;
		for (int i = 0; i < length; i++)
		{
			object value = eList[index];
			// Compared through the runtime because Array elements are held as objects.
			if (RuntimeServices.EqualityOperator(value, 1))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "スロー");
			}
			else if (RuntimeServices.EqualityOperator(value, 2))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ノーマル");
			}
			else if (RuntimeServices.EqualityOperator(value, 3))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "フォール");
			}
			else if (RuntimeServices.EqualityOperator(value, 4))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "カニアルキ");
			}
			else if (RuntimeServices.EqualityOperator(value, 5))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "クイック");
			}
			else if (RuntimeServices.EqualityOperator(value, 6))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "アフロ");
			}
			else if (RuntimeServices.EqualityOperator(value, 7))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "タワー");
			}
			else if (RuntimeServices.EqualityOperator(value, 8))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "シールド");
			}
			else if (RuntimeServices.EqualityOperator(value, 9))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ヘンムキ");
			}
			else if (RuntimeServices.EqualityOperator(value, 10))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ビッグ");
			}
			else if (RuntimeServices.EqualityOperator(value, 11))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ワープ");
			}
			else if (RuntimeServices.EqualityOperator(value, 12))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "モウモク");
			}
			else if (RuntimeServices.EqualityOperator(value, 13))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "バード");
			}
			else if (RuntimeServices.EqualityOperator(value, 14))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ゾンビ");
			}
			else if (RuntimeServices.EqualityOperator(value, 15))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ベトベト");
			}
			else if (RuntimeServices.EqualityOperator(value, 16))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "スピン");
			}
			else if (RuntimeServices.EqualityOperator(value, 17))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ブラックホール");
			}
			else if (RuntimeServices.EqualityOperator(value, 18))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ビームウォール");
			}
			else if (RuntimeServices.EqualityOperator(value, 19))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "サイドステップ");
			}
			else if (RuntimeServices.EqualityOperator(value, 20))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ライト");
			}
			else if (RuntimeServices.EqualityOperator(value, 21))
			{
				eListLine++;
				GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "ファントム");
			}
			index++;
		}
	}

	/// <summary>
	/// Runs when the scene loads. Saved data is loaded only while dataLoadFlag is false; because
	/// that flag is static, later visits keep the in-memory values, including Go's play marks. It
	/// then resets static fields of other game classes for a fresh run, clears the selection,
	/// raises tutorialFlag from progress and saves.
	/// </summary>
	public virtual void Start()
	{
		if (!dataLoadFlag)
		{
			// Fills slots 0 to 39 before DataLoad reads the same 40 keys.
			for (int i = 0; i < 40; i++)
			{
				playKaisuu[i] = 0;
			}
			DataLoad();
			// Set after loading so later visits skip the load and keep in-memory progress.
			dataLoadFlag = true;
		}
		// Per-run values of other classes are reset here, so a stage entered from this menu starts
		// with 3 hit points, zero score and the listed boss values.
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
		// Same static that the buttonOnFlag property forwards to; -1 hides the panel and the Go
		// button until something is hovered.
		StageSelect.buttonOnFlag = -1;
		LevelControl0.targetNo = 0;
		// tutorialFlag only rises here: clearFlag 8 to 35 gives 1 and above 35 gives 2; at 7 or
		// below it keeps its current value.
		if (clearFlag > 7)
		{
			tutorialFlag = 1;
		}
		if (clearFlag > 35)
		{
			tutorialFlag = 2;
		}
		// Saving on each visit stores the play mark Go set before the previous scene load.
		DataSave();
	}

	/// <summary>
	/// Writes progress, both high scores and 40 play marks under keys playKaisuu0 to playKaisuu39;
	/// each mark must unbox to an int.
	/// </summary>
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

	/// <summary>
	/// Mirror of DataSave with the same keys; PlayerPrefs.GetInt returns 0 for a missing key, so a
	/// first run starts with clearFlag 0 and every stage showing NEW.
	/// </summary>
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
