[System.Serializable]
public class LevelControlFirst : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform player;
    public object x;
    public object z;
    object cameraIns;
    object enemyIns;
    CameraControl cameraControl;

    float kihonTime;
    float keikaTime;

    public UnityScript.Lang.Array nextTime = new UnityScript.Lang.Array(10);
    public UnityScript.Lang.Array nextEnemy = new UnityScript.Lang.Array(10);
    int enemyNo;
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

    public LevelControlFirst () {}

    public virtual void Start()
    {
        cameraControl = (CameraControl) UnityEngine.Object.FindObjectOfType(typeof(CameraControl));

        kihonTime = UnityEngine.Time.time;
        nextTime = (UnityScript.Lang.Array) new int[] { 1, 50, 1, 50, 1, 2, 50, 1, 3, 5};
        nextEnemy = (UnityScript.Lang.Array) new int[] { 1, 1, 1, 1, 1, 2, 1, 2, 1, 1};
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.guiSkin;
        UnityEngine.GUI.Box(new UnityEngine.Rect(0f, 0f, (float) UnityEngine.Screen.width, (float) 30), string.Empty);

        int num = 10 - CameraControl.score;
        UnityEngine.GUI.Label(new UnityEngine.Rect(10f, -6f, (float) 200, (float) 50), "LIFE : " + PlayerDamage.playerHitPoints);
        UnityEngine.GUI.Label(new UnityEngine.Rect(200f, -6f, (float) 200, (float) 50), "BEAM : " + PlayerAction.ammo0);
        UnityEngine.GUI.Label(new UnityEngine.Rect(410f, -6f, (float) 200, (float) 50), "MISSILE : " + PlayerAction.ammo1);
        UnityEngine.GUI.Label(new UnityEngine.Rect(630f, -6f, (float) 200, (float) 50), "REST : " + num);

        if (PlayerDamage.playerHitPoints <= 0)
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(250f, 350f, (float) 350, (float) 50), "GameOver");
            if (this.endFlag == false) StartCoroutine(End());
        }
        else if (num == 0)
        {
            UnityEngine.GUI.Label(new UnityEngine.Rect(250f, 250f, (float) 350, (float) 50), "You Did It !!");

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
        if (CameraControl.enemyNumber == 0 && enemy0KihonTime == 0) enemy0KihonTime = (int) UnityEngine.Time.time;
        if (enemy0KihonTime != 0) enemy0KeikaTime = (int) UnityEngine.Time.time;

        if (enemyNo < nextTime.length && (keikaTime-kihonTime > (int) nextTime[enemyNo] || enemy0KeikaTime-enemy0KihonTime > 0.1))
        {
            EnemyInstant();
            enemyNo += 1;
            kihonTime = UnityEngine.Time.time;

            enemy0KihonTime = 0;
            enemy0KeikaTime = 0;
        }
    }

    public virtual void EnemyInstant()
    {
        int place = enemyNo;
        do
        {
            x = UnityEngine.Random.value * (float) 30 - (float) 15;
            z = UnityEngine.Random.value * (float) 30 - (float) 15;

            switch (place)
            {
                case 0:
                    x = (float) 8;
                    z = (float) (-8);
                    break;
                case 1:
                    x = (float) (-8);
                    z = (float) (-8);
                    break;
                case 2:
                    x = (float) 0;
                    z = (float) 11;
                    break;
                case 3:
                    x = (float) (-10);
                    z = (float) (-8);
                    break;
                case 4:
                    x = (float) 10;
                    z = (float) (-10);
                    break;
                case 5:
                    x = (float) 12;
                    z = (float) 9;
                    break;
            }

            float limit = UnityEngine.Vector3.Distance(new UnityEngine.Vector3(System.Convert.ToSingle(x),(float) 1,System.Convert.ToSingle(z)), player.position);

            if (limit > (int) 10)
            {
                break;
            }
            place = -1;
        }
        while (true);

        int typeOf = (int) nextEnemy[enemyNo];

        if (typeOf == 0)
        {}
        else if (typeOf == 1)
            enemyIns = UnityEngine.Object.Instantiate(enemy1,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);
        else if (typeOf == 2)
            enemyIns = UnityEngine.Object.Instantiate(enemy2,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);
        else if (typeOf == 3)
            enemyIns = UnityEngine.Object.Instantiate(enemy3,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);
        else if (typeOf == 4)
            enemyIns = UnityEngine.Object.Instantiate(enemy4,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)),transform.rotation);
        else if (typeOf == 5)
            enemyIns = UnityEngine.Object.Instantiate(enemy5,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)),transform.rotation);
        else if (typeOf == 6)
            enemyIns = UnityEngine.Object.Instantiate(enemy6,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)3,System.Convert.ToSingle(z)),transform.rotation);
        else if (typeOf == 7)
            enemyIns = UnityEngine.Object.Instantiate(enemy7,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)80,System.Convert.ToSingle(z)),transform.rotation);
        else if (typeOf == 8)
            enemyIns = UnityEngine.Object.Instantiate(enemy8,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);
        else if (typeOf == 9)
            enemyIns = UnityEngine.Object.Instantiate(enemy9,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);
        else if (typeOf == 10)
            enemyIns = UnityEngine.Object.Instantiate(enemy10,new UnityEngine.Vector3(System.Convert.ToSingle(x),(float)1,System.Convert.ToSingle(z)), transform.rotation);

        CameraControl.enemyNumber += 1;
    }

    public virtual System.Collections.IEnumerator End()
    {
        this.endFlag = true;
        yield return new UnityEngine.WaitForSeconds((float) 3);
        UnityEngine.Application.LoadLevel("GameMenu");
    }

    public virtual void Main() {}
}
