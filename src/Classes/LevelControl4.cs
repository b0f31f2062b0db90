/*
 * Runs one stage of a timed enemy-wave level: Start picks a spawn schedule from
 * StageSelect.buttonOnFlag, Update walks that schedule, and EnemyInstant places each enemy at a
 * random point near the player. Update spawns the next entry once its delay has passed since the
 * previous spawn, or once the field has been empty for a whole second. Spawning only happens while
 * CameraControl.enemyNumber is below four. OnGUI draws the status bar and derives the remaining
 * count from CameraControl.score, then shows either game over or stage clear. The coroutines hand
 * off to retry or menu scenes, with endFlag blocking repeat starts.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[Serializable()]
public class LevelControl4 : MonoBehaviour
{
    /// <summary>
    /// Centre of the spawn area; EnemyInstant samples positions around this transform.
    /// </summary>
    public Transform player;

    /// <summary>
    /// Last sampled spawn coordinates, boxed; EnemyInstant writes both before each instantiation.
    /// </summary>
    public object x;

    public object z;

    private object cameraIns;

    private object enemyIns;

    private CameraControl cameraControl;

    /// <summary>
    /// Time.time of the last spawn (or of Start); the delay in nextTime is measured from here.
    /// </summary>
    private object kihonTime;

    private object keikaTime;

    /// <summary>
    /// Parallel schedule arrays: nextTime[i] is the delay in seconds before entry i spawns, and
    /// nextEnemy[i] picks the prefab for it in EnemyInstant.
    /// </summary>
    public Array nextTime;

    public Array nextEnemy;

    /// <summary>
    /// Total number of scheduled spawns, equal to the length of nextTime.
    /// </summary>
    private object enemyKazu;

    /// <summary>
    /// Index of the next schedule entry to spawn.
    /// </summary>
    private int enemyNo = 0;

    /// <summary>
    /// Whole-second Time.time when CameraControl.enemyNumber was seen at zero; 0 means not set.
    /// </summary>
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

    public Transform enemy18;

    public Transform enemy19;

    public Transform enemy20;

    public AudioClip kansei;

    public AudioClip go;

    public AudioClip back;

    public AudioClip win;

    public AudioClip lose;

    /// <summary>
    /// Makes the win or lose sound and the RetryWait start happen only once, since OnGUI runs many
    /// times.
    /// </summary>
    private bool bgmFlag = false;

    /// <summary>
    /// Set by End, Retry or Menu so that only one of these scene transitions is ever started.
    /// </summary>
    private bool endFlag = false;

    /// <summary>
    /// Enemies still to defeat, shown as REST; a value of 0 triggers stage clear.
    /// </summary>
    private object rest;

    /// <summary>
    /// Set two seconds after game over; only then do the retry and menu keys respond.
    /// </summary>
    private bool retryFlag = false;

    public LevelControl4B LControl4b;

    public virtual void Start()
    {
        this.cameraControl = ((CameraControl)UnityEngine.Object.FindObjectOfType(typeof(CameraControl)));
        this.kihonTime = Time.time;
        // Stages 24 to 28 have their own schedules, and 26 and 27 have 20 entries where the others
        // have 25. Stage 29 hands control to LControl4b. Any other value keeps the arrays made in
        // the constructor.
        switch (StageSelect.buttonOnFlag)
        {
            case 24:
                this.nextTime = new int[]{0, 9, 6, 7, 4, 15, 7, 6, 5, 8, 5, 6, 8, 19, 7, 6, 7, 5, 7, 4, 6, 7, 6, 5, 3};
                this.nextEnemy = new int[]{2, 2, 2, 4, 4, 18, 2, 10, 4, 18, 4, 2, 5, 3, 18, 10, 5, 4, 18, 3, 5, 18, 10, 4, 3};
                break;
            case 25:
                this.nextTime = new int[]{0, 6, 5, 8, 5, 16, 9, 4, 4, 8, 7, 8, 15, 5, 7, 6, 8, 7, 4, 8, 6, 4, 8, 6, 6};
                this.nextEnemy = new int[]{7, 18, 6, 18, 6, 19, 7, 15, 6, 19, 18, 7, 14, 19, 18, 15, 7, 6, 13, 18, 19, 19, 7, 13, 6};
                break;
            case 26:
                this.nextTime = new int[]{0, 19, 9, 19, 2, 6, 6, 7, 15, 1, 6, 5, 6, 6, 6, 8, 6, 7, 6, 5};
                this.nextEnemy = new int[]{1, 1, 8, 20, 1, 20, 1, 1, 20, 3, 1, 8, 20, 1, 2, 3, 20, 1, 2, 2};
                break;
            case 27:
                this.nextTime = new int[]{5, 5, 8, 6, 9, 3, 5, 7, 7, 7, 8, 6, 9, 7, 6, 8, 7, 6, 8, 6};
                this.nextEnemy = new int[]{1, 20, 3, 1, 18, 20, 1, 20, 15, 18, 1, 20, 10, 3, 18, 20, 10, 18, 3, 18};
                break;
            case 28:
                this.nextTime = new int[]{0, 5, 6, 7, 6, 6, 6, 10, 4, 6, 5, 5, 15, 6, 6, 8, 3, 6, 6, 6, 9, 3, 2, 4, 5};
                this.nextEnemy = new int[]{10, 11, 9, 18, 5, 19, 11, 10, 12, 9, 5, 18, 7, 9, 18, 12, 11, 19, 7, 18, 5, 18, 18, 10, 7};
                break;
            case 29:
                // The rest of Start still runs after this object disables itself.
                this.LControl4b.enabled = true;
                this.enabled = false;
                break;
        }
        this.enemyKazu = this.nextTime.length;
    }

    public virtual void OnGUI()
    {
        GUI.skin = this.guiSkin;
        GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
        if (PlayerDamage.playerHitPoints > 0)
        {
            // Only updated while the player is alive, so at game over REST stays at its last
            // value. Example: 25 scheduled, score 18 gives 7.
            this.rest = RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.enemyKazu, CameraControl.score);
        }
        GUI.Label(new Rect(5, -8, 200, 50), RuntimeServices.op_Addition("LIFE : ", PlayerDamage.playerHitPoints.ToString()));
        GUI.Label(new Rect(180, -8, 200, 50), RuntimeServices.op_Addition("BEAM : ", PlayerActionLeg.ammo0.ToString()));
        GUI.Label(new Rect(370, -8, 250, 50), RuntimeServices.op_Addition("MISSILE : ", PlayerActionLeg.ammo1.ToString()));
        GUI.Label(new Rect(610, -8, 200, 50), RuntimeServices.op_Addition("REST : ", this.rest.ToString()));
        if (PlayerDamage.playerHitPoints <= 0)
        {
            // bgmFlag also gates RetryWait, so the two-second delay before input starts exactly
            // once.
            if (!this.bgmFlag)
            {
                this.bgmFlag = true;
                this.audio.Stop();
                this.audio.PlayOneShot(this.lose);
                this.StartCoroutine(this.RetryWait());
            }
            GUI.skin = this.guiSkinSS;
            GUI.Box(new Rect(0, 200, Screen.width, 240), string.Empty);
            GUI.Label(new Rect(255, 210, 350, 150), "GAMEOVER");
            GUI.Label(new Rect(230, 300, 350, 150), "Retry : Z Key");
            GUI.Label(new Rect(230, 350, 350, 150), "Menu : X Key");
            if (this.retryFlag)
            {
                // Fire and Reload are the buttons the labels call Z and X. The endFlag check stops
                // a second press from loading twice.
                if (Input.GetButtonDown("Fire") && !this.endFlag)
                {
                    this.StartCoroutine(this.Retry());
                }
                if (Input.GetButtonDown("Reload") && !this.endFlag)
                {
                    this.StartCoroutine(this.Menu());
                }
            }
        }
        else if (RuntimeServices.EqualityOperator(this.rest, 0))
        {
            if (!this.bgmFlag)
            {
                this.bgmFlag = true;
                this.audio.Stop();
                this.audio.PlayOneShot(this.win);
            }
            GUI.skin = this.guiSkinSS;
            GUI.Box(new Rect(0, 250, 800, 100), string.Empty);
            GUI.Label(new Rect(200, 270, 400, 70), "STAGE CLEAR !!");
            if (!this.endFlag)
            {
                // Only raises the saved progress. Example: clearing stage 25 sets clearFlag to 26
                // if it was below 26, but leaves 28 as it is.
                if (StageSelect.clearFlag < StageSelect.buttonOnFlag + 1)
                {
                    StageSelect.clearFlag = StageSelect.buttonOnFlag + 1;
                }
                // End sets endFlag at once, so later OnGUI calls in the same frame do not start it
                // again.
                this.StartCoroutine(this.End());
            }
        }
    }

    public virtual void Update()
    {
        // Stops scheduling once every entry has spawned or PlayerDamage reports the game as set.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", this.enemyNo, this.enemyKazu)) && !PlayerDamage.gameSetFlag)
        {
            this.keikaTime = Time.time;
            // Records, as a truncated whole second, when the field first empties. A Time.time
            // below 1 truncates to 0, which reads as not set.
            if (CameraControl.enemyNumber == 0 && this.enemy0KihonTime == 0)
            {
                this.enemy0KihonTime = (int)Time.time;
            }
            if (this.enemy0KihonTime != 0)
            {
                this.enemy0KeikaTime = (int)Time.time;
            }
            // Spawns when the entry's delay has elapsed, or when the whole-second gap since the
            // field emptied is at least 1. Example: emptied at 12.7 stores 12, so at 13.0 the gap
            // is 13 - 12 = 1 and a spawn follows about 0.3 s later.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.keikaTime, this.kihonTime), this.nextTime[this.enemyNo])) || !(this.enemy0KeikaTime - this.enemy0KihonTime <= 0.1f))
            {
                // With four or more enemies counted, the condition stays true, so the spawn
                // happens on the first frame the count drops below four.
                if (CameraControl.enemyNumber < 4)
                {
                    this.EnemyInstant();
                    this.enemyNo++;
                    // Restarts the delay and clears the empty-field timer, so the next entry is
                    // timed from this spawn.
                    this.kihonTime = Time.time;
                    this.enemy0KihonTime = 0;
                    this.enemy0KeikaTime = 0;
                }
            }
        }
    }

    /// <summary>
    /// Draws the position, then instantiates the prefab chosen by nextEnemy[enemyNo] with this
    /// object's rotation and bumps CameraControl.enemyNumber. The caller advances enemyNo
    /// afterwards.
    /// </summary>
    public virtual void EnemyInstant()
    {
        float distance;
        // Rejection sampling: x and z are uniform within ±15 of the player, retried until more
        // than 10 units away. The distance uses y = 1 against the player's real height. Example:
        // an offset of (6, 0) is rejected, while (12, 5), about 13 units away, is accepted.
        while (true)
        {
            this.x = UnityEngine.Random.value * 30 - 15 + this.player.position.x;
            this.z = UnityEngine.Random.value * 30 - 15 + this.player.position.z;
            distance = Vector3.Distance(new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.player.position);
            if (!(distance <= 10))
            {
                break;
            }
        }
        object enemyType = this.nextEnemy[this.enemyNo];
        // Type 0, or any value outside 1 to 20, instantiates nothing but still counts toward
        // CameraControl.enemyNumber below.
        if (RuntimeServices.EqualityOperator(enemyType, 0))
        {
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 1))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy1, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 2))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy2, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 3))
        {
            // Spawned at height 80, and type 13 at 50, while types 7 and 10 use 3 and the rest use
            // 1.
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy3, new Vector3(RuntimeServices.UnboxSingle(this.x), 80, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 4))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy4, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 5))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy5, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 6))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy6, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 7))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy7, new Vector3(RuntimeServices.UnboxSingle(this.x), 3, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 8))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy8, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 9))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy9, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 10))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy10, new Vector3(RuntimeServices.UnboxSingle(this.x), 3, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 11))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy11, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 12))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy12, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 13))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy13, new Vector3(RuntimeServices.UnboxSingle(this.x), 50, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 14))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy14, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 15))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy15, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 16))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy16, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 17))
        {
            // When CatcherBehavier.catcherFlag is set, enemy5 is spawned in place of enemy17.
            if (!CatcherBehavier.catcherFlag)
            {
                this.enemyIns = UnityEngine.Object.Instantiate(this.enemy17, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
            }
            else
            {
                this.enemyIns = UnityEngine.Object.Instantiate(this.enemy5, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
            }
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 18))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy18, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 19))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy19, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        else if (RuntimeServices.EqualityOperator(enemyType, 20))
        {
            this.enemyIns = UnityEngine.Object.Instantiate(this.enemy20, new Vector3(RuntimeServices.UnboxSingle(this.x), 1, RuntimeServices.UnboxSingle(this.z)), this.transform.rotation);
        }
        CameraControl.enemyNumber++;
    }

    /// <summary>
    /// Delays retry and menu input so that a key still held at game over is not taken as a choice.
    /// </summary>
    public virtual IEnumerator RetryWait()
    {
        yield return new WaitForSeconds(2);
        this.retryFlag = true;
    }

    /// <summary>
    /// Plays the clear sound after three seconds, then returns to GameMenu two seconds later.
    /// </summary>
    public virtual IEnumerator End()
    {
        this.endFlag = true;
        yield return new WaitForSeconds(3);
        this.audio.PlayOneShot(this.kansei);
        yield return new WaitForSeconds(2);
        Application.LoadLevel("GameMenu");
    }

    public virtual IEnumerator Retry()
    {
        this.endFlag = true;
        this.audio.PlayOneShot(this.go);
        yield return new WaitForSeconds(0.4F);
        // Set before loading GMRetry so the next scene can tell it was reached through a retry.
        StageSelect.retryFlag = true;
        Application.LoadLevel("GMRetry");
    }

    public virtual IEnumerator Menu()
    {
        this.endFlag = true;
        this.audio.PlayOneShot(this.back);
        yield return new WaitForSeconds(0.4F);
        Application.LoadLevel("GameMenu");
    }

    /// <summary>
    /// Gives the schedule arrays a value before Start assigns a stage-specific schedule.
    /// </summary>
    public LevelControl4()
    {
        this.nextTime = new Array(10);
        this.nextEnemy = new Array(10);
    }
}
