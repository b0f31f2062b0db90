/*
 * Saves the two high scores, resets static game state held by many classes to fixed starting
 * values, and then loads the stage chosen by StageSelect.buttonOnFlag. It clears
 * StageSelect.retryFlag before loading.
 */
using UnityEngine;

[System.Serializable]
public class Retry : MonoBehaviour
{
  public virtual void Start()
  {
    PlayerPrefs.SetInt("highScore1", StageSelect.highScore1);
    PlayerPrefs.SetInt("highScore2", StageSelect.highScore2);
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
    // Restores the final boss's life to 40, which sits above the spawn threshold of 23 used in
    // LevelControl5B.
    LastBossbehavier.hitPoints = 40;
    LastBossbehavier.shot1No = 0;
    LastBossbehavier.shot2No = 0;
    LevelControl0.targetNo = 0;
    int buttonOnFlag = StageSelect.buttonOnFlag;
    // Integer division maps button numbers to scenes; for example, 14 / 6 gives scene "2".
    int i = buttonOnFlag / 6;
    StageSelect.retryFlag = false;
    // Button 2 and buttons 26 and 27 have fixed scenes; every other button uses the division
    // above.
    if (StageSelect.buttonOnFlag == 2)
      Application.LoadLevel("5");
    else if (StageSelect.buttonOnFlag == 26 || StageSelect.buttonOnFlag == 27)
      Application.LoadLevel("4night");
    else
      Application.LoadLevel(i.ToString());
  }
}
