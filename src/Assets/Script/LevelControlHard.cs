/// <summary>
/// Runs the hard level: 25 enemies spawned from two tables, with at most four alive at once. Start
/// notes the start time and fills the wait and type tables. Update advances enemyNo only when the
/// wait for the current entry has passed, or the count has stayed at zero, and fewer than four
/// enemies are counted. EnemyInstant places each enemy at a random point more than 10 units from
/// the player and raises the static CameraControl.enemyNumber. OnGUI shows the static life, ammo
/// and remaining count and starts End on loss or when score reaches 25.
/// </summary>
[System.Serializable]
public class LevelControlHard : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player;
    public object x;
    public object z;
    object cameraIns;
    object enemyIns;
    CameraControl cameraControl;
    /// <summary>
    /// Time.time of the last spawn, or of Start, from which each entry's wait is measured.
    /// </summary>
    float kihonTime;
    float keikaTime;
    public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
    public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
    int enemyNo;
    /// <summary>
    /// Whole second at which the count was first seen at zero, with 0 meaning not timing.
    /// enemy0KeikaTime follows it once timing has begun.
    /// </summary>
    int enemy0KihonTime;
    int enemy0KeikaTime;

    public UnityEngine.AudioClip kansei;
    public UnityEngine.GUISkin guiSkin;

    public UnityEngine.Transform enemy1;
    public UnityEngine.Transform enemy2;
    public UnityEngine.Transform enemy3;
    public UnityEngine.Transform enemy4;
    public UnityEngine.Transform enemy5;
    public UnityEngine.Transform enemy6;
    public UnityEngine.Transform enemy7;
    public UnityEngine.Transform enemy8;
    public UnityEngine.Transform enemy9;
    public UnityEngine.Transform enemy10;

    bool endFlag;

    public LevelControlHard () {}

    public virtual void Start()
    {
        cameraControl = (CameraControl) UnityEngine.Object.FindObjectOfType(typeof(CameraControl));

        kihonTime = UnityEngine.Time.time;
        // Entry i is the wait before spawn i, and nextEnemy[i] is its type. Both tables hold 25
        // entries, matching the target in OnGUI.
        nextTime = new int[] { 1, 2, 5, 8, 3, 6, 3, 8, 2, 2, 3, 9, 4, 6, 3, 5, 5, 6, 9, 3, 5, 9, 4, 5, 3 };
        nextEnemy = new int[] { 2, 2, 6, 7, 6, 2, 6, 3, 7, 6, 4, 8, 4, 3, 6, 2, 8, 2, 9, 6, 7, 4, 6, 3, 9 };
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.guiSkin;
        UnityEngine.GUI.Box(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, 30), string.Empty);

        // rest reaches 0 when score is 25, which triggers the win branch below.
        int rest = 25 - CameraControl.score;
        UnityEngine.GUI.Label(new UnityEngine.Rect(10f, -6f, 200, 50), "LIFE : " + PlayerDamage.playerHitPoints);
        UnityEngine.GUI.Label(new UnityEngine.Rect(200f, -6f, 200, 50), "BEAM : " + PlayerAction.ammo0);
        UnityEngine.GUI.Label(new UnityEngine.Rect(410f, -6f, 200, 50), "MISSILE : " + PlayerAction.ammo1);
        UnityEngine.GUI.Label(new UnityEngine.Rect(630f, -6f, 200, 50), "REST : " + rest);

        if (PlayerDamage.playerHitPoints <= 0)
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(250f, 350f, 350, 50), "GameOver");
            // A loss is checked before the count, so zero life ends the level as a loss even if
            // rest is also 0.
            if (this.endFlag == false) StartCoroutine(End());
        }
        else if (rest == 0)
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(250f, 250f, 350, 50), "You Did It !!");

            if (this.endFlag == false)
            {
                audio.PlayOneShot(this.kansei);
                StartCoroutine(End());
            }
        }
    }

    public virtual void Update()
    {
        keikaTime = UnityEngine.Time.time;
        // The int cast keeps this at 0 until Time.time passes 1, so timing can only begin after
        // the first second.
        if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0) enemy0KihonTime = (int) UnityEngine.Time.time;
        if (enemy0KihonTime != 0) enemy0KeikaTime = (int) UnityEngine.Time.time;

        // Because the timers are ints, the 0.01 threshold is met after one whole-second tick at
        // zero enemies.
        if (enemyNo < nextTime.length && (keikaTime-kihonTime > (int) nextTime[enemyNo] || enemy0KeikaTime-enemy0KihonTime > 0.01))
        {
            // With four or more enemies counted, nothing advances and kihonTime is not reset. The
            // spawn then happens on the first frame the count drops below four.
            if (CameraControl.enemyNumber < 4)
            {
                EnemyInstant();
                enemyNo += 1;
                kihonTime = UnityEngine.Time.time;

                enemy0KihonTime = 0;
                enemy0KeikaTime = 0;
            }
        }
    }

    public virtual void EnemyInstant()
    {
        do
        {
            // x and z are drawn from -15 to 15 on each pass.
            x = UnityEngine.Random.value * 30 - 15;
            z = UnityEngine.Random.value * 30 - 15;

            float limit = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), player.position);

            // The loop repeats until the point, at height 1, is more than 10 units from the
            // player's current position.
            if (limit > 10)
            {
                break;
            }
        }
        while (true);

        int enemyType = (int) nextEnemy[enemyNo];

        // Type 0 creates nothing but still raises the count. Type 4 spawns at height 51 and type 9
        // at height 3, while all other types spawn at height 1.
        if (enemyType == 0)
        {}
        else if (enemyType == 1)
            enemyIns = UnityEngine.Object.Instantiate(enemy1,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), transform.rotation);
        else if (enemyType == 2)
            enemyIns = UnityEngine.Object.Instantiate(enemy2,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), transform.rotation);
        else if (enemyType == 3)
            enemyIns = UnityEngine.Object.Instantiate(enemy3,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), transform.rotation);
        else if (enemyType == 4)
            enemyIns = UnityEngine.Object.Instantiate(enemy4,new UnityEngine.Vector3(System.Convert.ToSingle(x),51,System.Convert.ToSingle(z)),transform.rotation);
        else if (enemyType == 5)
            enemyIns = UnityEngine.Object.Instantiate(enemy5,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
        else if (enemyType == 6)
            enemyIns = UnityEngine.Object.Instantiate(enemy6,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
        else if (enemyType == 7)
            enemyIns = UnityEngine.Object.Instantiate(enemy7,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)),transform.rotation);
        else if (enemyType == 8)
            enemyIns = UnityEngine.Object.Instantiate(enemy8,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), transform.rotation);
        else if (enemyType == 9)
            enemyIns = UnityEngine.Object.Instantiate(enemy9,new UnityEngine.Vector3(System.Convert.ToSingle(x),3,System.Convert.ToSingle(z)), transform.rotation);
        else if (enemyType == 10)
            enemyIns = UnityEngine.Object.Instantiate(enemy10,new UnityEngine.Vector3(System.Convert.ToSingle(x),1,System.Convert.ToSingle(z)), transform.rotation);

        // This increment is what the cap of four and the zero-enemy check in Update read.
        CameraControl.enemyNumber += 1;
    }

    public virtual System.Collections.IEnumerator End()
    {
        // Set before the 3-second wait because OnGUI calls during the wait would otherwise start
        // End again.
        this.endFlag = true;
        yield return new UnityEngine.WaitForSeconds(3);
        UnityEngine.Application.LoadLevel("GameMenu");
    }

    public virtual void Main() {}
}
