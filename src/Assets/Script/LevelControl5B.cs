/*
 * Runs the final boss stage: plays music, draws a text HUD, spawns enemies near the player on a
 * timer and handles the win and game-over screens. Start spawns the first enemy (the enemy1
 * prefab). Update then starts EnemySpawn while fewer than four enemies are counted and the boss's
 * life is under 23. OnGUI copies the boss's hit points into rest each GUI pass and switches to the
 * loss or win screen. End, Retry and Menu each set endFlag and then load another scene after a
 * delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelControl5B : MonoBehaviour
{
  /// <summary>
  /// Every spawn position is sampled around this transform's current position.
  /// </summary>
  public Transform player;
  /// <summary>
  /// Holds a boxed float written by EnemyInstant; the (float) casts there unbox it, so it must only
  /// ever hold a float.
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
  /// <summary>
  /// Selects the prefab in EnemyInstant: Start uses 1, and EnemySpawn picks from 2 to 11.
  /// </summary>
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
  /// <summary>
  /// Boxed float delay in seconds, from 6 to 13, that EnemySpawn waits before the next spawn can
  /// start.
  /// </summary>
  public object random;
  public AudioClip kansei;
  public AudioClip go;
  public AudioClip back;
  public AudioClip win;
  public AudioClip lose;
  public AudioClip bgm;
  public AudioClip thank;
  /// <summary>
  /// Makes the loss or win sound switch happen once, because OnGUI runs many times.
  /// </summary>
  private bool bgmFlag;
  /// <summary>
  /// Set first by End, Retry or Menu, so key presses and the clear branch start no second
  /// scene-leaving coroutine.
  /// </summary>
  private bool endFlag;
  /// <summary>
  /// Boss life shown on the HUD; Update's spawn test reads the copy that OnGUI last wrote.
  /// </summary>
  private object rest;
  /// <summary>
  /// Turns on the retry and menu keys two seconds after game over.
  /// </summary>
  private bool retryFlag;
  private int helpFlag;
  public AudioClip missTake;
  public AudioClip warp;
  public AudioClip damage;
  /// <summary>
  /// Cleared while EnemySpawn waits, so Update starts at most one spawn timer at a time.
  /// </summary>
  private bool enemySpawnFlag = true;
  /// <summary>
  /// Switches the clear banner to the thank-you text partway through End.
  /// </summary>
  private bool thankyouFlag;

  public virtual void Start()
  {
    ((AudioSource) GetComponent(typeof(AudioSource))).Stop();
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(bgm);
    cameraControl = (CameraControl) FindObjectOfType(typeof(CameraControl));
    rest = LastBossbehavier.hitPoints;
    nextEnemy = 1;
    // With nextEnemy at 1, this puts enemy1 into the stage before any timed spawn; Update adds no
    // enemies until the boss's life drops below 23.
    EnemyInstant();
  }

  public virtual void OnGUI()
  {
    GUI.skin = guiSkin;
    GUI.Box(new Rect(0, 0, Screen.width, 30), string.Empty);
    rest = LastBossbehavier.hitPoints;
    // Clamps overshooting damage to 0, so the win branch's equality test below still matches.
    if (System.Convert.ToDouble(rest) < 0) rest = 0;
    GUI.Label(new Rect(5, -8, 200, 50), (("LIFE: ") + ((PlayerDamage.playerHitPoints).ToString())));
    GUI.Label(new Rect(170, -8, 200, 50), (("BEAM: ") + ((PlayerActionLeg.ammo0).ToString())));
    GUI.Label(new Rect(340, -8, 250, 50), (("MISSILE: ") + ((PlayerActionLeg.ammo1).ToString())));
    GUI.Label(new Rect(560, -8, 250, 50), (("BOSSLIFE: ") + ((rest).ToString())));

    // Player death is tested first, so if both lives run out together the game-over screen wins.
    if ((PlayerDamage.playerHitPoints <= 0))
    {
      if ((! bgmFlag))
      {
        bgmFlag = true;
        ((AudioSource) GetComponent(typeof(AudioSource))).Stop();
        ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(lose);
        StartCoroutine_Auto(RetryWait());
      }

      GUI.skin = guiSkinSS;
      GUI.Box(new Rect(0, 200, Screen.width, 240), string.Empty);
      GUI.Label(new Rect(255, 210, 350, 150), "GAMEOVER");
      GUI.Label(new Rect(230, 300, 350, 150), "Retry : Z Key");
      GUI.Label(new Rect(230, 350, 350, 150), "Menu : X Key");

      if (retryFlag)
      {
        // Both keys require endFlag to be false, so only the first key pressed leaves the scene.
        if ((Input.GetButtonDown("Fire") && (! endFlag)))
        {
          StartCoroutine_Auto(this.Retry());
        }
        if ((Input.GetButtonDown("Reload") && (! endFlag)))
        {
          StartCoroutine_Auto(Menu());
        }
      }
    }
    else if (System.Convert.ToDouble(rest) == 0)
    {
      if ((! bgmFlag))
      {
        bgmFlag = true;
        ((AudioSource) GetComponent(typeof(AudioSource))).Stop();
        ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(win);
        PlayerDamage.gameSetFlag = true;
      }

      GUI.skin = guiSkinSS;
      GUI.Box(new Rect(0, 250, 800, 100), string.Empty);
      if (thankyouFlag)
        GUI.Label(new Rect(100, 270, 610, 70), "Thank You For Playing !!");
      else
        GUI.Label(new Rect(200, 270, 400, 70), "STAGE CLEAR !!");

      if ((! endFlag))
      {
        // Raises StageSelect.clearFlag to buttonOnFlag + 1 and never lowers it; checked arithmetic
        // throws on int overflow.
        int clearFlag = StageSelect.clearFlag;
        int buttonOnFlag = checked(StageSelect.buttonOnFlag + 1);

        if ((clearFlag < buttonOnFlag))
        {
          StageSelect.clearFlag = checked(StageSelect.buttonOnFlag + 1);
        }
        // End sets endFlag before its first wait, so this block runs only once.
        StartCoroutine_Auto(End());
      }
    }
  }

  public virtual void Update()
  {
    // Boss life must fall below 23 before timed spawns begin, and spawning stops once gameSetFlag
    // is set on a win.
    if (CameraControl.enemyNumber < 4 && System.Convert.ToDouble(rest) < 23 && enemySpawnFlag && ! PlayerDamage.gameSetFlag)
      StartCoroutine_Auto(EnemySpawn());
  }

  public virtual IEnumerator EnemySpawn()
  {
    // Random.value lies in [0, 1], so the truncated value lies in 2..11, and 11 occurs only at
    // exactly 1; for example 0.5 gives 6.5, which truncates to 6.
    nextEnemy = (checked((int) (Random.value * 9 + 2)));
    if (CameraControl.enemyNumber < 4)
      EnemyInstant();
    random = (Random.value * 7 + 6);
    enemySpawnFlag = false;
    // enemySpawnFlag was cleared before this first yield, so Update cannot start a second timer in
    // the same frame.
    yield return new WaitForSeconds(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(random));
    enemySpawnFlag = true;
  }

  public virtual void EnemyInstant()
  {
    float distance;

    // Picks points in a 30 by 30 square centred on the player until one lies more than 12 units
    // away; the loop repeats until that happens.
    while (true)
    {
      x = Random.value * 30 - 15 + player.position.x;
      z = Random.value * 30 - 15 + player.position.z;
      // The candidate uses height 1 against the player's real height, so vertical offset counts
      // toward the distance.
      distance = Vector3.Distance(new Vector3((float) x, 1, (float) z), player.position);
      if (distance > 12)
      {
        break;
      }
    }

    switch (nextEnemy)
    {
      case 1:
        enemyBoss = Instantiate(enemy1, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 2:
        enemyIns = Instantiate(enemy2, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 3:
        // When CatcherBehavier.catcherFlag is set, cases 3 and 7 spawn enemy5 instead; enemy5 is
        // always placed at height 50.
        if (CatcherBehavier.catcherFlag)
          enemyIns = Instantiate(enemy5, new Vector3((float) x, 50, (float) z), transform.rotation);
        else
          enemyIns = Instantiate(enemy3, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 4:
        enemyIns = Instantiate(enemy4, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 5:
        enemyIns = Instantiate(enemy5, new Vector3((float) x, 50, (float) z), transform.rotation);
        break;
      case 6:
        enemyIns = Instantiate(enemy6, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 7:
        if (CatcherBehavier.catcherFlag)
          enemyIns = Instantiate(enemy5, new Vector3((float) x, 50, (float) z), transform.rotation);
        else
          enemyIns = Instantiate(enemy7, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 8:
        enemyIns = Instantiate(enemy8, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 9:
        enemyIns = Instantiate(enemy9, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 10:
        enemyIns = Instantiate(enemy10, new Vector3((float) x, 1, (float) z), transform.rotation);
        break;
      case 11:
        enemyIns = Instantiate(enemy5, new Vector3((float) x, 50, (float) z), transform.rotation);
        break;
    }
    // The enemy count goes up once per call, after the switch.
    CameraControl.enemyNumber = (checked(CameraControl.enemyNumber + 1));
  }

  public virtual IEnumerator RetryWait()
  {
    yield return new WaitForSeconds(2);
    retryFlag = true;
  }

  public virtual IEnumerator End()
  {
    endFlag = true;
    // Timeline: 3 s, kansei sound; 3 s more, thank-you text and win sound; then the thank sound at
    // 9, 10 and 11 s; the menu loads at 16 s.
    yield return new WaitForSeconds(3);
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(kansei);
    yield return new WaitForSeconds(3);
    thankyouFlag = true;
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(win);
    yield return new WaitForSeconds(3);
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(thank);
    yield return new WaitForSeconds(1);
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(thank);
    yield return new WaitForSeconds(1);
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(thank);
    yield return new WaitForSeconds(5);
    Application.LoadLevel("GameMenu");
  }

  public virtual IEnumerator Retry()
  {
    // Blocks the other key before the 0.4 s wait that lets the sound start.
    endFlag = true;
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(go);
    yield return new WaitForSeconds(0.4f);
    // Sets StageSelect.retryFlag before loading the "GMRetry" scene.
    StageSelect.retryFlag = true;
    Application.LoadLevel("GMRetry");
  }

  public virtual IEnumerator Menu()
  {
    endFlag = true;
    ((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(back);
    yield return new WaitForSeconds(0.4f);
    Application.LoadLevel("GameMenu");
  }
}
