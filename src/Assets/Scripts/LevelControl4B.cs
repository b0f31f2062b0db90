/*
 * Runs one stage: it draws the HUD and the end screens, spawns enemies, and handles winning,
 * losing, retrying and going back to the menu. Update starts a wave of three enemies when few
 * remain. A wave places types 1, 2 and 3 around the player in a random order. While exactly three
 * enemies are present, Update also adds one random extra enemy, then waits out a cooldown. Both
 * spawn paths set nextEnemy, x and z before calling EnemyInstant, which creates the prefab and
 * increments CameraControl.enemyNumber. OnGUI treats numbersLife as the boss life and ends the
 * stage when it or the player's hit points reach zero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LevelControl4B : MonoBehaviour
{
    /// <summary>
    /// Static start value for the boss life; OnGUI copies it into rest every frame, so the
    /// displayed count follows any change made to this field.
    /// </summary>
    public static int numbersLife = 10;
    public Transform player;
    /// <summary>
    /// Spawn coordinates are held boxed here and unboxed to float by EnemyInstant; both spawn
    /// coroutines must set x and z before each EnemyInstant call.
    /// </summary>
    public object x;
    public object z;
    private object cameraIns;
    private object enemyIns;
    private object enemyBoss;
    private CameraControl cameraControl;
    private object kihonTime;
    private object keikaTime;
    public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
    public int nextEnemy;
    private int enemyNo;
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
    public int random;
    public AudioClip kansei;
    public AudioClip go;
    public AudioClip back;
    public AudioClip win;
    public AudioClip lose;
    /// <summary>
    /// Makes the win or lose jingle, and the state changes that go with it, run only on the first
    /// frame of that outcome, because OnGUI runs many times per frame.
    /// </summary>
    private bool bgmFlag;
    /// <summary>
    /// Set at the start of End, Retry and Menu, so further key presses or clear checks cannot start
    /// a second scene change.
    /// </summary>
    private bool endFlag;
    private object rest;
    /// <summary>
    /// Becomes true two seconds after game over (RetryWait), and only then are the retry and menu
    /// keys read.
    /// </summary>
    private bool retryFlag;
    private int helpFlag;
    public static bool turnEndFlag;
    public static bool missShotFlag;
    /// <summary>
    /// True while Miss is playing; Update will not start a wave until the miss penalty has
    /// finished.
    /// </summary>
    private bool missShootSoundWaitFlag;
    public static int turnNumber;
    public AudioClip missTake;
    public AudioClip warp;
    public AudioClip damage;
    /// <summary>
    /// no1..no3 hold the random order of enemy types 1, 2 and 3 chosen by RandomFun for the three
    /// wave positions.
    /// </summary>
    private object no1;
    private object no2;
    private object no3;
    /// <summary>
    /// Counts the waves started so far; the first wave (count 0) skips the warp sound.
    /// </summary>
    private int turnSuu;
    /// <summary>
    /// Cooldown gate for EnemySpawn; it is false while that coroutine waits between extra enemies.
    /// </summary>
    private bool enemySpawnFlag = true;

    public virtual void Start()
    {
        cameraControl = (CameraControl)FindObjectOfType(typeof(CameraControl));
        RenderSettings.fogDensity = 0.01f;
        // Must start true, or Update would never begin the first wave.
        turnEndFlag = true;
        rest = numbersLife;
    }

    public virtual void OnGUI()
    {
        GUI.skin = guiSkin;
        GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
        // Re-read every frame and clamped at 0 below, so a negative life still shows 0 and still
        // counts as cleared.
        rest = numbersLife;
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 0)))
            rest = 0;
        GUI.Label(new Rect(5, -8, 200, 50), RuntimeServices.op_Addition("LIFE: ", PlayerDamage.playerHitPoints.ToString()));
        GUI.Label(new Rect(170, -8, 200, 50), RuntimeServices.op_Addition("BEAM: ", PlayerActionLeg.ammo0.ToString()));
        GUI.Label(new Rect(340, -8, 250, 50), RuntimeServices.op_Addition("MISSILE: ", PlayerActionLeg.ammo1.ToString()));
        GUI.Label(new Rect(570, -8, 250, 50), RuntimeServices.op_Addition("BOSSLIFE: ", rest.ToString()));
        // Loss is checked first, so if hit points and boss life both reach zero on the same frame,
        // the game-over screen wins.
        if (PlayerDamage.playerHitPoints <= 0)
        {
            if (!bgmFlag)
            {
                bgmFlag = true;
                audio.Stop();
                audio.PlayOneShot(lose);
                StartCoroutine_Auto(RetryWait());
            }
            GUI.skin = guiSkinSS;
            GUI.Box(new Rect(0, 200, Screen.width, 240), string.Empty);
            GUI.Label(new Rect(255, 210, 350, 150), "GAMEOVER");
            GUI.Label(new Rect(230, 300, 350, 150), "Retry : Z Key");
            GUI.Label(new Rect(230, 350, 350, 150), "Menu : X Key");
            if (retryFlag)
            {
                // Fire is the retry key, labelled Z, and Reload is the menu key, labelled X;
                // endFlag stops a second press from starting another scene load.
                if (Input.GetButtonDown("Fire") && !endFlag)
                    StartCoroutine_Auto(Retry());
                if (Input.GetButtonDown("Reload") && !endFlag)
                    StartCoroutine_Auto(Menu());
            }
        }
        else if (RuntimeServices.EqualityOperator(rest, 0))
        {
            if (!bgmFlag)
            {
                bgmFlag = true;
                audio.Stop();
                audio.PlayOneShot(win);
                PlayerDamage.gameSetFlag = true;
            }
            GUI.skin = guiSkinSS;
            GUI.Box(new Rect(0, 250, 800, 100), string.Empty);
            GUI.Label(new Rect(200, 270, 400, 70), "STAGE CLEAR !!");
            if (!endFlag)
            {
                // Records progress: if the cleared stage index (buttonOnFlag + 1) is higher than
                // the stored clearFlag, it becomes the new value. For example, clearing button 2
                // with clearFlag at 2 raises it to 3.
                if (StageSelect.clearFlag < checked(StageSelect.buttonOnFlag + 1))
                    StageSelect.clearFlag = checked(StageSelect.buttonOnFlag + 1);
                // End sets endFlag before its first yield, so this branch starts End only once
                // even though OnGUI keeps running.
                StartCoroutine(End());
            }
        }
    }

    public virtual void Update()
    {
        // gameSetFlag, set on a stage clear, stops all further spawning and miss handling.
        if (!PlayerDamage.gameSetFlag)
        {
            // A wave starts only when fewer than two enemies remain, boss life is left, the
            // previous wave has finished its setup, no miss is pending and the player is alive.
            if (CameraControl.enemyNumber < 2 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", rest, 0)) && turnEndFlag && !missShotFlag && !missShootSoundWaitFlag && PlayerDamage.playerHitPoints > 0)
                StartCoroutine_Auto(NumbersSpawn());
            if (missShotFlag)
            {
                // The penalty flag is set before the coroutine starts, so the wave check above
                // stays blocked for the whole 1.2-second penalty.
                missShootSoundWaitFlag = true;
                missShotFlag = false;
                StartCoroutine_Auto(Miss());
            }
            // Extra enemies appear only once the boss life has fallen below its starting 10, and
            // only while exactly three enemies exist.
            if (CameraControl.enemyNumber == 3 && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 10)) && enemySpawnFlag)
                StartCoroutine_Auto(EnemySpawn());
        }
    }

    public virtual System.Collections.IEnumerator Miss()
    {
        // Miss penalty: a miss sound, then a damage sound 0.6 s later, then one hit point is lost
        // after another 0.2 s, and the wave gate opens again 0.4 s after that.
        audio.PlayOneShot(missTake);
        yield return new WaitForSeconds(0.6f);
        audio.PlayOneShot(damage);
        yield return new WaitForSeconds(0.2f);
        PlayerDamage.playerHitPoints = checked(PlayerDamage.playerHitPoints - 1);
        yield return new WaitForSeconds(0.4f);
        missShootSoundWaitFlag = false;
    }

    public virtual System.Collections.IEnumerator NumbersSpawn()
    {
        if (turnSuu > 0)
        audio.PlayOneShot(warp);
        // Cleared before the first yield, so during the one-second wait Update cannot start
        // another wave; this method never sets it back to true.
        turnEndFlag = false;
        RandomFun();
        yield return new WaitForSeconds(1);
        nextEnemy = RuntimeServices.UnboxInt32(no1);
        // Each position is an offset from the player plus a random jitter from -5 to +5 on each
        // axis. The offsets are (-17, +10) for the first type, (+17, +10) for the second and (0,
        // -20) for the third.
        x = -17 + player.position.x + UnityEngine.Random.value * 10 - 5;
        z = 10 + player.position.z + UnityEngine.Random.value * 10 - 5;
        EnemyInstant();
        nextEnemy = RuntimeServices.UnboxInt32(no2);
        x = 17 + player.position.x + UnityEngine.Random.value * 10 - 5;
        z = 10 + player.position.z + UnityEngine.Random.value * 10 - 5;
        EnemyInstant();
        nextEnemy = RuntimeServices.UnboxInt32(no3);
        x = 0 + player.position.x + UnityEngine.Random.value * 10 - 5;
        z = -20 + player.position.z + UnityEngine.Random.value * 10 - 5;
        EnemyInstant();
        turnNumber = 0;
        // Fog thickens as boss life drops: below 10 it is 0.06, below 7 it is 0.13 and below 4 it
        // is 0.16. At 10 it keeps the 0.01 set in Start.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 4)))
            RenderSettings.fogDensity = 0.16f;
        else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 7)))
            RenderSettings.fogDensity = 0.13f;
        else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", rest, 10)))
            RenderSettings.fogDensity = 0.06f;
        turnSuu = checked(turnSuu + 1);
    }

    public virtual void RandomFun()
    {
        // Random.value lies in [0, 1], so order is 0 to 5, or 6 only when the value is exactly 1.
        // Each case sets one of the six orderings of 1, 2 and 3.
        int order = checked((int)(UnityEngine.Random.value * 6));
        if (order == 0)
        {
            no1 = 1;
            no2 = 2;
            no3 = 3;
        }
        else if (order == 1)
        {
            no1 = 1;
            no2 = 3;
            no3 = 2;
        }
        else if (order == 2)
        {
            no1 = 2;
            no2 = 1;
            no3 = 3;
        }
        else if (order == 3)
        {
            no1 = 2;
            no2 = 3;
            no3 = 1;
        }
        else if (order == 4)
        {
            no1 = 3;
            no2 = 1;
            no3 = 2;
        }
        else if (order == 5)
        {
            no1 = 3;
            no2 = 2;
            no3 = 1;
        }
        else if (order == 6)
        {
            no1 = 3;
            no2 = 1;
            no3 = 2;
        }
    }

    public virtual System.Collections.IEnumerator EnemySpawn()
    {
        // The type is the integer part of value × 5 + 4, giving types 4 to 8 (9 only at value 1).
        // Type 4 may become enemy6 in EnemyInstant.
        nextEnemy = checked((int)(UnityEngine.Random.value * 5 + 4));
        if (CameraControl.enemyNumber < 4)
        {
            for (;;)
            {
                // Random points in a 30×30 square around the player are re-drawn until one lies
                // more than 8 units from the player.
                x = UnityEngine.Random.value * 30 - 15 + player.position.x;
                z = UnityEngine.Random.value * 30 - 15 + player.position.z;
                float distantToPlayera = Vector3.Distance(new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), player.position);
                if (!(distantToPlayera <= 8))
                {
                    break;
                }
            }
            EnemyInstant();
        }
        // The cooldown is 6 to 13 whole seconds (14 only at value 1); enemySpawnFlag stays false
        // until it ends.
        random = checked((int)(UnityEngine.Random.value * 8 + 6));
        enemySpawnFlag = false;
        yield return new WaitForSeconds(random);
        enemySpawnFlag = true;
    }

    public virtual void EnemyInstant()
    {
        // Type 1 is kept in enemyBoss and all other types in enemyIns. Every enemy is created at
        // height 1 with this object's rotation.
        if (nextEnemy == 1)
            enemyBoss = Instantiate(enemy1, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 2)
            enemyIns = Instantiate(enemy2, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 3)
            enemyIns = Instantiate(enemy3, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 4)
            if (CatcherBehavier.catcherFlag)
                enemyIns = Instantiate(enemy6, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
            else
                enemyIns = Instantiate(enemy4, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 5)
            enemyIns = Instantiate(enemy5, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 6)
            enemyIns = Instantiate(enemy6, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 7)
            enemyIns = Instantiate(enemy7, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 8)
            enemyIns = Instantiate(enemy8, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 9)
            enemyIns = Instantiate(enemy9, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        else if (nextEnemy == 10)
            enemyIns = Instantiate(enemy10, new Vector3(RuntimeServices.UnboxSingle(x), 1, RuntimeServices.UnboxSingle(z)), transform.rotation);
        // This shared count is what Update checks for waves (< 2) and extra enemies (== 3). It
        // goes up once per call here.
        CameraControl.enemyNumber = checked(CameraControl.enemyNumber + 1);
    }

    public virtual System.Collections.IEnumerator RetryWait()
    {
        yield return new WaitForSeconds(2);
        retryFlag = true;
    }

    public virtual System.Collections.IEnumerator End()
    {
        endFlag = true;
        yield return new WaitForSeconds(3);
        audio.PlayOneShot(kansei);
        yield return new WaitForSeconds(2);
        // The clear sequence waits 3 s, plays the completion sound, waits 2 s more, then loads the
        // menu scene.
        Application.LoadLevel("GameMenu");
    }

    public virtual System.Collections.IEnumerator Retry()
    {
        endFlag = true;
        audio.PlayOneShot(go);
        yield return new WaitForSeconds(0.4f);
        // The static flag is set before the retry scene loads, so code in that scene can read it.
        StageSelect.retryFlag = true;
        Application.LoadLevel("GMRetry");
    }

    public virtual System.Collections.IEnumerator Menu()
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
