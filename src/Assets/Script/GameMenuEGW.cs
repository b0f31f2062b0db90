/// <summary>
/// Shows the start menu. OnGUI draws three skinned buttons that load the First, Normal or Hard
/// scene. Start sets the static score, enemy and camera counters back to zero, sets hit points to 3
/// and clears gameSetFlag, because static fields keep their values when a new scene loads.
/// </summary>
[System.Serializable]
public class GameMenuEGW : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin guiSkin;
    public UnityEngine.Texture2D titlePic;

    public GameMenuEGW () {}

    public virtual void OnGUI()
    {
        UnityEngine.GUI.skin = this.guiSkin;

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(500f, 300f, 200, 80), "FIRST")) UnityEngine.Application.LoadLevel("First");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(500f, 400f, 200, 80), "NORMAL")) UnityEngine.Application.LoadLevel("Normal");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(500f, 500f, 200, 80), "HARD")) UnityEngine.Application.LoadLevel("Hard");
    }

    public virtual void Start() {
        CameraControl.score = 0;
        PlayerDamage.playerHitPoints = 3;
        PlayerDamage.gameSetFlag = false;
        CameraControl.enemyNumber = 0;
        CameraControl.cameraTotal = 0;
    }

    public virtual void Main() {}
}
