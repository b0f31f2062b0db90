/*
 * Runs the title screen and stage-select menu with Unity's immediate-mode GUI, keeping progress in
 * static fields and in PlayerPrefs. Start loads saved progress once per process, resets static
 * gameplay values held by other classes, derives tutorialFlag from clearFlag and saves everything
 * back. OnGUI draws either the title or a 6-by-6 grid of stage buttons. Hovering an unlocked
 * stage, the instructions box or the credit box stores its code in buttonOnFlag, and EnemyList
 * then fills the side panel for that code. Pressing Go on a selected stage starts the Go
 * coroutine, which waits briefly, marks the stage as played and loads a scene chosen from the
 * stage index.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class StageSelect : MonoBehaviour
{
    /// <summary>
    /// Skin for the stage grid, the Go button and the title START button; OnGUI switches back to it
    /// after drawing each NEW tag.
    /// </summary>
    public GUISkin guiSkinRe;
    public GUISkin guiSkin;
    /// <summary>
    /// Skin for the side panel drawn by EnemyList and for the loading text.
    /// </summary>
    public GUISkin guiSkinEL;
    /// <summary>
    /// Skin for the screen heading and the L0–L5 row labels.
    /// </summary>
    public GUISkin guiSkinSS;
    /// <summary>
    /// Skin used only while drawing NEW tags above stages not yet launched.
    /// </summary>
    public GUISkin guiSkinNew;
    /// <summary>
    /// Width and height of one stage button. The grid places columns and rows 1.5 button sizes
    /// apart, so the gap between neighbours is half a button.
    /// </summary>
    public int buttonSizeX;
    public int buttonSizeY;
    /// <summary>
    /// Top-left corner of the first grid button. The row labels and the two boxes under the grid
    /// are positioned from it as well.
    /// </summary>
    public int buttonPositionX;
    public int buttonPositionY;
    /// <summary>
    /// Row of the selected stage, recomputed each frame while a stage is selected. Go reads it to
    /// name the scene, and loadFlag keeps the selection fixed during Go's wait.
    /// </summary>
    private int yGo;
    /// <summary>
    /// Size of each label drawn in the side panel.
    /// </summary>
    public int eListSizeX;
    public int eListSizeY;
    public int eListPositionX;
    public int eListPositionY;
    public int eListHabaY;
    /// <summary>
    /// Current panel line. EnemyList resets it to 0 on every call, and each increment moves the
    /// next label down one line, so increments with no label between them leave blank lines.
    /// </summary>
    public int eListLine;
    /// <summary>
    /// Enemy codes for the selected stage. EnemyList replaces it before each EnemyListWrite call,
    /// which reads it.
    /// </summary>
    public Array eList;
    /// <summary>
    /// Progress value compared against stage indices. Outside the first row, stage x is unlocked
    /// when clearFlag &gt;= x, and row r's label appears from clearFlag &gt;= 6r. Here it is only
    /// read, used to derive tutorialFlag, and saved.
    /// </summary>
    public static int clearFlag;
    /// <summary>
    /// Extra gate for the first row: stage x there also needs tutorialFlag &gt;= x. Start sets it
    /// to 1 when clearFlag exceeds 7 and to 2 when clearFlag exceeds 35.
    /// </summary>
    public static int tutorialFlag;
    /// <summary>
    /// Set when Go is pressed; it blocks every hover selection and shows the loading text. As an
    /// instance field it starts false whenever this component is created again.
    /// </summary>
    private bool loadFlag;
    /// <summary>
    /// Played each time hovering changes the selection.
    /// </summary>
    public AudioClip choice;
    /// <summary>
    /// Played by the START and Go buttons.
    /// </summary>
    public AudioClip go;
    public Texture2D title;
    public Texture2D stageSelect;
    /// <summary>
    /// Chooses the stage-select screen over the title. Being static, it stays true across scene
    /// loads once START is pressed, so returning to this menu skips the title.
    /// </summary>
    public static bool stageSelectFlag;
    public static bool retryFlag;
    /// <summary>
    /// High scores shown in the panel for stages 1 and 2 respectively; they are loaded and saved
    /// through PlayerPrefs.
    /// </summary>
    public static int highScore1;
    public static int highScore2;
    /// <summary>
    /// Guards Start's one-time load, so PlayerPrefs are read only on the first Start per process.
    /// </summary>
    public static bool dataLoadFlag;
    /// <summary>
    /// Per-stage play marker: 1 once Go has launched that stage, anything else makes the stage show
    /// a NEW tag. Only indices 0–39 are zeroed, loaded and saved.
    /// </summary>
    public static Array playKaisuu = new Array(50);
    /// <summary>
    /// Current selection: -1 for none, 0–35 a stage index, 98 instructions, 99 credit. Being
    /// static, it survives scene loads until Start resets it.
    /// </summary>
    public static int buttonOnFlag = -1;

    public StageSelect()
    {
        // Initial value only; every EnemyList case that calls EnemyListWrite assigns eList first.
        eList = new Array(15);
    }

    /// <summary>
    /// Called for every GUI event, so all drawing and all hover tests are repeated each frame. Only
    /// the fields carry anything from one call to the next.
    /// </summary>
    public virtual void OnGUI()
    {
        if (StageSelect.stageSelectFlag == true)
        {
            // Hover is tested by hand against each rectangle using GUI-space mouse coordinates
            // (origin at top-left), because selection happens on hover, not on click.
            Event e = Event.current;
            float mouseX = e.mousePosition.x;
            float mouseY = e.mousePosition.y;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), stageSelect);
            GUI.skin = guiSkinSS;
            GUI.Label(new Rect(5, 0, 400, 100), "Stage Select");
            // Row labels: L0 is always drawn, and row r's label appears once clearFlag reaches 6r,
            // the index of that row's first stage. For example, clearFlag 12 shows L0, L1 and L2.
            GUI.Label(new Rect(5, buttonPositionY, 400, 100), "L0");
            if (StageSelect.clearFlag >= 6)
            {
                GUI.Label(new Rect(5, buttonPositionY + buttonSizeY * 1 * 1.5f, 400, 100), "L1");
            }
            if (StageSelect.clearFlag >= 12)
            {
                GUI.Label(new Rect(5, buttonPositionY + buttonSizeY * 2 * 1.5f, 400, 100), "L2");
            }
            if (StageSelect.clearFlag >= 18)
            {
                GUI.Label(new Rect(5, buttonPositionY + buttonSizeY * 3 * 1.5f, 400, 100), "L3");
            }
            if (StageSelect.clearFlag >= 24)
            {
                GUI.Label(new Rect(5, buttonPositionY + buttonSizeY * 4 * 1.5f, 400, 100), "L4");
            }
            if (StageSelect.clearFlag >= 30)
            {
                GUI.Label(new Rect(5, buttonPositionY + buttonSizeY * 5 * 1.5f, 400, 100), "L5");
            }
            GUI.skin = guiSkinRe;
            int x;
            // Grid of 36 stages, 6 per row: index x sits in column x % 6 and row x / 6. For
            // example, x = 14 is column 2 of row 2, drawn at buttonPositionX + 3 * buttonSizeX.
            for (x = 0; x < 36; x++)
            {
                int j = x % 6;
                int i = x / 6;
                float lengthPlusX = buttonPositionX + buttonSizeX * j * 1.5f;
                float lengthPlusY = buttonPositionY + buttonSizeY * i * 1.5f;
                // The first row needs both clearFlag and tutorialFlag to be at least x. With the
                // values Start assigns, stages 1 and 2 open as tutorialFlag reaches 1 and 2.
                if (x < 6)
                {
                    // The selected stage is skipped here and redrawn below as Go. Skipping it also
                    // keeps its hover test from replaying the sound every frame.
                    if (StageSelect.buttonOnFlag != x && StageSelect.clearFlag >= x && StageSelect.tutorialFlag >= x)
                    {
                        // object.Equals on the boxed element compares both type and value, so only
                        // a stored int 1 hides the tag; 0 or any other value shows NEW.
                        if (!object.Equals(StageSelect.playKaisuu[x], 1))
                        {
                            GUI.skin = guiSkinNew;
                            GUI.Label(new Rect(lengthPlusX + 5, lengthPlusY - 20, 200, 70), "NEW");
                            GUI.skin = guiSkinRe;
                        }
                        // The click result is ignored; these buttons act only through the hover
                        // test below.
                        if (GUI.Button(new Rect(lengthPlusX, lengthPlusY, buttonSizeX, buttonSizeY), (j + 1).ToString()))
                        {
                        }
                        // The strict comparisons leave the rectangle's edges out. While loadFlag
                        // is set, no hover can change the selection.
                        if (mouseX > lengthPlusX && mouseX < lengthPlusX + buttonSizeX && mouseY > lengthPlusY && mouseY < lengthPlusY + buttonSizeY && !loadFlag)
                        {
                            audio.PlayOneShot(choice);
                            StageSelect.buttonOnFlag = x;
                        }
                    }
                }
                else if (StageSelect.buttonOnFlag != x && StageSelect.clearFlag >= x && x != 11)
                {
                    // Reached for rows 1–5 only when clearFlag alone unlocks the stage. Index 11
                    // is excluded by the condition above, so it is never drawn or selected.
                    if (!object.Equals(StageSelect.playKaisuu[x], 1))
                    {
                        GUI.skin = guiSkinNew;
                        GUI.Label(new Rect(lengthPlusX + 5, lengthPlusY - 20, 200, 70), "NEW");
                        GUI.skin = guiSkinRe;
                    }
                    if (GUI.Button(new Rect(lengthPlusX, lengthPlusY, buttonSizeX, buttonSizeY), (j + 1).ToString()))
                    {
                    }
                    if (mouseX > lengthPlusX && mouseX < lengthPlusX + buttonSizeX && mouseY > lengthPlusY && mouseY < lengthPlusY + buttonSizeY && !loadFlag)
                    {
                        audio.PlayOneShot(choice);
                        StageSelect.buttonOnFlag = x;
                    }
                }
            }
            // The instructions box starts one grid column left of the first button
            // (buttonPositionX - 1.5 * buttonSizeX) on row 6 and is 5.5 buttons wide. GUI.Box
            // reacts to nothing, so hovering alone selects it.
            GUI.Box(new Rect(buttonPositionX + buttonSizeX * -1 * 1.5f, buttonPositionY + buttonSizeY * 6 * 1.5f, buttonSizeX * 5.5f, buttonSizeY), "INSTRUCTIONS");
            // The != 98 check stops the sound from repeating every frame while the pointer rests
            // on the box.
            if (mouseX > buttonPositionX + buttonSizeX * -1 * 1.5f && mouseX < buttonPositionX + buttonSizeX * -1 * 1.5f + buttonSizeX * 5.5f && mouseY > buttonPositionY + buttonSizeY * 6 * 1.5f && mouseY < buttonPositionY + buttonSizeY * 6 * 1.5f + buttonSizeY && !loadFlag && StageSelect.buttonOnFlag != 98)
            {
                audio.PlayOneShot(choice);
                StageSelect.buttonOnFlag = 98;
            }
            // The credit box starts at column 3 of row 6 and is 4 buttons wide; it follows the
            // same hover rule with code 99.
            GUI.Box(new Rect(buttonPositionX + buttonSizeX * 3 * 1.5f, buttonPositionY + buttonSizeY * 6 * 1.5f, buttonSizeX * 4, buttonSizeY), "CREDIT");
            if (mouseX > buttonPositionX + buttonSizeX * 3 * 1.5f && mouseX < buttonPositionX + buttonSizeX * 3 * 1.5f + buttonSizeX * 4 && mouseY > buttonPositionY + buttonSizeY * 6 * 1.5f && mouseY < buttonPositionY + buttonSizeY * 6 * 1.5f + buttonSizeY && !loadFlag && StageSelect.buttonOnFlag != 99)
            {
                audio.PlayOneShot(choice);
                StageSelect.buttonOnFlag = 99;
            }
            // Any selection fills the side panel. Only stage codes (50 or less) also get a Go
            // button, so 98 and 99 show text alone.
            if (StageSelect.buttonOnFlag >= 0)
            {
                EnemyList();
                if (StageSelect.buttonOnFlag <= 50)
                {
                    GUI.skin = guiSkinRe;
                    // The column and row of the selected stage put Go exactly where its number
                    // button was. yGo is kept in the field so the Go coroutine can use it after
                    // its wait.
                    int k = StageSelect.buttonOnFlag % 6;
                    yGo = StageSelect.buttonOnFlag / 6;
                    if (!object.Equals(StageSelect.playKaisuu[StageSelect.buttonOnFlag], 1))
                    {
                        GUI.skin = guiSkinNew;
                        GUI.Label(new Rect(buttonPositionX + buttonSizeX * k * 1.5f + 5, buttonPositionY + buttonSizeY * yGo * 1.5f - 20, 200, 70), "NEW");
                        GUI.skin = guiSkinRe;
                    }
                    // Clicking Go locks the menu through loadFlag and hands off to the coroutine;
                    // the sound plays during the coroutine's wait.
                    if (GUI.Button(new Rect(buttonPositionX + buttonSizeX * k * 1.5f, buttonPositionY + buttonSizeY * yGo * 1.5f, buttonSizeX, buttonSizeY), "Go"))
                    {
                        loadFlag = true;
                        audio.PlayOneShot(go);
                        StartCoroutine(Go());
                    }
                }
            }

            // The loading text stays until the new scene replaces this one.
            if (loadFlag)
            {
                GUI.skin = guiSkinEL;
                GUI.Label(new Rect(580, 500, 200, 70), "Now");
                GUI.Label(new Rect(580, 530, 200, 70), "Loading...");
            }
        }
        else
        {
            // Title screen. START only flips the static flag, so the next OnGUI call draws the
            // stage select instead.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), title);
            GUI.skin = guiSkinRe;
            if (GUI.Button(new Rect(200, 450, 400, 100), "START"))
            {
                audio.PlayOneShot(go);
                StageSelect.stageSelectFlag = true;
            }
        }
    }

    /// <summary>
    /// Coroutine started by the Go button. After a 0.4-second wait it marks the selected stage as
    /// played and loads a scene. Index 2 loads "5", indices 26 and 27 load "4night", and every
    /// other index loads its row number; for example, index 8 loads "1" and index 14 loads "2".
    /// </summary>
    public virtual IEnumerator Go()
    {
        yield return new WaitForSeconds(0.4f);
        // This writes only to the static array; the mark reaches PlayerPrefs when DataSave runs in
        // Start.
        playKaisuu[StageSelect.buttonOnFlag] = 1;
        if (StageSelect.buttonOnFlag == 2)
        {
            Application.LoadLevel("5");
        }
        else if (StageSelect.buttonOnFlag == 26 || StageSelect.buttonOnFlag == 27)
        {
            Application.LoadLevel("4night");
        }
        else
        {
            // yGo was set by OnGUI, and loadFlag has kept the selection unchanged since Go was
            // pressed.
            Application.LoadLevel(yGo.ToString());
        }
    }

    public virtual void EnemyList()
    {
        GUI.skin = guiSkinEL;
        // Because eListLine is a field, resetting it here makes each frame's panel start at the
        // top; without it the labels would drift further down every frame.
        eListLine = 0;
        // Codes 98 and 99 draw their own heading inside their cases.
        if (StageSelect.buttonOnFlag <= 50)
        {
            GUI.Label(new Rect(525, 10, 300, 50), "Enemy List");
        }
        switch (StageSelect.buttonOnFlag)
        {
            case 0:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-1");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Slow(New)");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Normal(New)");
                break;
            case 1:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-2");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Target(New)");
                eListLine++;
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Missile Only");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# 15 Shots");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "HighScore  " + highScore1);
                break;
            case 2:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "0-3");
                eListLine++;
                // Stage 2 lists no codes; it prints fixed text and the second high score in the
                // same line layout.
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
                eListLine++;
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Endless");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "HighScore  " + highScore2);
                break;
            case 6:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-1");
                eList = new Array(1, 2);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Drop(New)");
                break;
            case 7:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-2");
                eList = new Array(1, 2, 3);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "CrabWalk(New)");
                break;
            case 8:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-3");
                eList = new Array(1, 2, 3, 4);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Fast(New)");
                break;
            case 9:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-4");
                eList = new Array(1, 2, 3, 4, 5);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Afro(New)");
                break;
            case 10:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "1-5");
                eList = new Array(1, 2, 3, 4, 5, 6);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Tower(New)");
                break;
            case 12:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-1");
                eList = new Array(1, 2, 3, 4, 5, 7);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Shield(New)");
                eListLine++;
                eListLine++;
                // The notes are drawn 10 pixels left of the enemy names so they stand apart.
                GUI.Label(new Rect(eListPositionX - 10, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# You Can Walk");
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 10, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "# Slowly");
                break;
            case 13:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-2");
                eList = new Array(2, 4, 5, 6, 8);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "OddSight(New)");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Big(New)");
                break;
            case 14:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-3");
                eList = new Array(3, 4, 5, 7, 10);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Warp(New)");
                break;
            case 15:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-4");
                eList = new Array(3, 5, 6, 8, 10);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Blind(New)");
                break;
            case 16:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-5");
                eList = new Array(4, 5, 7, 9, 11, 12);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Bird(New)");
                break;
            case 17:
                // Boss stages assign no codes and print fixed lines, so eList keeps whatever the
                // previous case set but is not read.
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "2-6 Boss");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "TowerKing");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
                break;
            case 18:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-1");
                eList = new Array(2, 4, 5, 6, 8, 11);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Zombie(New)");
                break;
            case 19:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-2");
                eList = new Array(4, 7, 9, 12, 14);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SlowDown(New)");
                break;
            case 20:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-3");
                eList = new Array(3, 4, 6, 8, 14, 15);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Spin(New)");
                break;
            case 21:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-4");
                eList = new Array(3, 5, 7, 11, 14, 15);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BlackHole(New)");
                break;
            case 22:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-5");
                eList = new Array(6, 9, 12, 13, 14, 16, 17);
                // This stage and stages 27 and 28 end after the listed enemies, with no extra line
                // for a new enemy.
                EnemyListWrite();
                break;
            case 23:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "3-6 Boss");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BirdKing");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
                break;
            case 24:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-1");
                eList = new Array(2, 3, 4, 5, 10);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BeamWall(New)");
                break;
            case 25:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-2");
                eList = new Array(6, 7, 13, 14, 15, 18);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SideStep(New)");
                break;
            case 26:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-3");
                eList = new Array(1, 2, 3, 8);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Light(New)");
                break;
            case 27:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-4");
                eList = new Array(1, 3, 10, 15, 18, 20);
                EnemyListWrite();
                break;
            case 28:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-5");
                eList = new Array(5, 7, 9, 10, 11, 12, 18, 19);
                EnemyListWrite();
                break;
            case 29:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "4-6 Boss");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Numbers");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
                break;
            case 30:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-1");
                eList = new Array(4, 5, 10, 15, 16, 17, 19);
                EnemyListWrite();
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Phantom(New)");
                break;
            case 31:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-2");
                eList = new Array(4, 6, 7, 8, 13, 18);
                EnemyListWrite();
                // The extra increment leaves one blank line between the last enemy and the note
                // below it.
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " + Girl");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (Don't Shoot !)");
                break;
            case 32:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-3");
                eList = new Array(3, 5, 11, 17, 19, 21);
                EnemyListWrite();
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " + Girl");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (Don't Shoot !)");
                break;
            case 33:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-4");
                // Stages 33 and 34 print a single fixed line under the title.
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
                break;
            case 34:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-5");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Various");
                break;
            case 35:
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "5-6 Boss");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "LastBoss");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "  + Various");
                break;
            // Controls text: each key is drawn shifted left like a title with its meaning on the
            // next line, and double increments leave a blank line between entries.
            case 98:
                GUI.Label(new Rect(525, 10, 300, 50), "Instructions");
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Right Left Arrow");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": Rotate");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Z");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": Beam");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "X");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": Missile");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Q");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": Back To Menu");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Up Down Arrow");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), ": Slow Walk");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), " (Level2-)");
                break;
            // Credit entries use the same layout: group headings are shifted left and their
            // entries sit on the lines beneath.
            case 99:
                GUI.Label(new Rect(525, 10, 300, 50), "Credit");
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Develop");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "solrirex");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BGM & SE");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "otonomori");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "matchmakers");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "maoudamashii");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "WEB WAVE LIB");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "rengokuteien");
                eListLine++;
                eListLine++;
                GUI.Label(new Rect(eListPositionX - 15, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Voice");
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Yuna Sakaki");
                break;
        }
    }

    /// <summary>
    /// Writes one panel line per recognised code in eList, continuing from the current eListLine.
    /// It increments before drawing, so the first name goes one line below the stage title. Codes
    /// 1–21 each map to one name; any other value is skipped without using a line, and a repeated
    /// code prints twice.
    /// </summary>
    public virtual void EnemyListWrite()
    {
        // i and x advance together, so i always indexes the element that x is counting.
        int i = 0;
        int j = eList.length;
        for (int x = 0; x < j; x += 1)
        {
            object loadObject = eList[i];
            // object.Equals matches only a boxed int of equal value; a code stored as another
            // numeric type would match none of the branches.
            if (object.Equals(loadObject, 1))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Slow");
            }
            else if (object.Equals(loadObject, 2))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Normal");
            }
            else if (object.Equals(loadObject, 3))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Drop");
            }
            else if (object.Equals(loadObject, 4))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "CrabWalk");
            }
            else if (object.Equals(loadObject, 5))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Fast");
            }
            else if (object.Equals(loadObject, 6))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Afro");
            }
            else if (object.Equals(loadObject, 7))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Tower");
            }
            else if (object.Equals(loadObject, 8))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Shield");
            }
            else if (object.Equals(loadObject, 9))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "OddSight");
            }
            else if (object.Equals(loadObject, 10))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Big");
            }
            else if (object.Equals(loadObject, 11))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Warp");
            }
            else if (object.Equals(loadObject, 12))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Blind");
            }
            else if (object.Equals(loadObject, 13))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Bird");
            }
            else if (object.Equals(loadObject, 14))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Zombie");
            }
            else if (object.Equals(loadObject, 15))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SlowDown");
            }
            else if (object.Equals(loadObject, 16))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Spin");
            }
            else if (object.Equals(loadObject, 17))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BlackHole");
            }
            else if (object.Equals(loadObject, 18))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "BeamWall");
            }
            else if (object.Equals(loadObject, 19))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "SideStep");
            }
            else if (object.Equals(loadObject, 20))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Light");
            }
            else if (object.Equals(loadObject, 21))
            {
                eListLine++;
                GUI.Label(new Rect(eListPositionX, eListPositionY + eListHabaY * eListLine, eListSizeX, eListSizeY), "Phantom");
            }
            i++;
        }
    }

    /// <summary>
    /// Runs once for each instance of this component, before its first frame, so every time the
    /// menu scene starts it resets game state and writes progress.
    /// </summary>
    public virtual void Start()
    {
        // On the first run per process, indices 0–39 are zeroed so each holds an int, then
        // DataLoad overwrites them. PlayerPrefs.GetInt returns 0 for a missing key, so with no
        // saved data every stage counts as unplayed and clearFlag is 0.
        if (StageSelect.dataLoadFlag == false)
        {
            int i;
            for (i = 0; i < 40; i++)
            {
                StageSelect.playKaisuu[i] = 0;
            }
            DataLoad();
            StageSelect.dataLoadFlag = true;
        }
        // Resets static gameplay values of other classes, so a stage launched from this menu
        // starts from these values instead of whatever the previous stage left behind.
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
        // Clears any selection that survived the last scene load, so the panel and the Go button
        // start hidden.
        StageSelect.buttonOnFlag = -1;
        LevelControl0.targetNo = 0;
        // Thresholds: clearFlag 8–35 gives 1 and 36 or more gives 2, opening first-row stages 1
        // and 2 in turn. At 7 or less the current value is kept.
        if (StageSelect.clearFlag > 7)
        {
            StageSelect.tutorialFlag = 1;
        }
        if (StageSelect.clearFlag > 35)
        {
            StageSelect.tutorialFlag = 2;
        }
        // Saves even right after loading, which also stores any playKaisuu marks that Go set
        // before the scene change.
        DataSave();
    }

    /// <summary>
    /// Writes progress under fixed keys; the play markers are saved as playKaisuu0 through
    /// playKaisuu39.
    /// </summary>
    public virtual void DataSave()
    {
        PlayerPrefs.SetInt("clearFlag", StageSelect.clearFlag);
        PlayerPrefs.SetInt("highScore1", StageSelect.highScore1);
        PlayerPrefs.SetInt("highScore2", StageSelect.highScore2);
        int i;
        for (i = 0; i < 40; i++)
        {
            // The cast unboxes each element, so entries 0–39 must hold ints. Start's first-run
            // zeroing, DataLoad and Go's writes of 1 all store ints.
            PlayerPrefs.SetInt("playKaisuu" + i, (int)StageSelect.playKaisuu[i]);
        }
    }

    /// <summary>
    /// Reads the same keys DataSave writes; any missing key comes back as 0.
    /// </summary>
    public virtual void DataLoad()
    {
        StageSelect.clearFlag = PlayerPrefs.GetInt("clearFlag");
        StageSelect.highScore1 = PlayerPrefs.GetInt("highScore1");
        StageSelect.highScore2 = PlayerPrefs.GetInt("highScore2");
        int i;
        for (i = 0; i < 40; i++)
        {
            StageSelect.playKaisuu[i] = PlayerPrefs.GetInt("playKaisuu" + i);
        }
    }
}
