/*
 * Plays level five: the stages entered with 30, 31 and 35, the endless stage entered with 2, 36,
 * and the enemies spawned through LevelControl5. A test either spawns one enemy and watches it
 * over scripted waits, or writes the game's static counters (player and boss hit points) directly
 * to reach a phase quickly. It then reads the HUD, the drawn labels, scene objects and Play.asked.
 * Several of the values read are statics, so a test that depends on one sets it first.
 */
using UnityEngine;
using Xunit;

public class LevelFiveTests
{
	[Fact]
	public void LevelFiveStageIsClearedByShooting()
	{
		Stage.Enter(30, 30);
		Assert.Equal(new[] { "5" }, Play.asked);
		Stage.ClearByShooting("25", 31);
	}

	[Fact]
	public void PhantomWalksAtThePlayerAndHurtsOnContact()
	{
		Stage.Enter(30, 30);
		GameObject phantom = Stage.Spawn<LevelControl5>(21, new Vector3(0, 1, 4));
		Play.Do("wait 1");
		// Precision 0 rounds to whole units, so after one second the phantom's z must lie between
		// about 2.5 and 3.5, one unit closer than its start at 4.
		Assert.Equal(3, phantom.transform.position.z, 0);
		Play.Do("wait 2");
		Assert.False(phantom);
		Assert.Equal("2", Stage.Hud("LIFE"));
	}

	[Fact]
	public void EveryPhantomIsShotDown()
	{
		Stage.Enter(30, 30);
		for (int i = 0; i < 2; i++)
		{
			// Score is read at the start of each round, so the check is relative to whatever the
			// previous round left.
			int score = CameraControl.score;
			GameObject phantom = Stage.Spawn<LevelControl5>(21, new Vector3(0, 1, 10));
			Play.Do("press X", "wait 3.5");
			Assert.False(phantom);
			Assert.Equal(score + 1, CameraControl.score);
		}
		// Both phantoms were shot before they could touch the player, so LIFE is still 3.
		Assert.Equal("3", Stage.Hud("LIFE"));
	}

	[Fact]
	public void TheGirlThanksThePlayerAndShootingHerEndsTheGame()
	{
		Stage.Enter(31, 31);
		GameObject girl = Stage.Spawn<LevelControl5>(22, new Vector3(0, 1, 4));
		Play.Do("wait 4.5");
		// Left alone, the girl goes away by herself without costing a life. Only shooting her,
		// below, drops LIFE to 0.
		Assert.False(girl);
		Assert.Equal("3", Stage.Hud("LIFE"));
		girl = Stage.Spawn<LevelControl5>(22, new Vector3(0, 1, 8));
		Play.Do("press X", "wait 3");
		Assert.Equal("0", Stage.Hud("LIFE"));
		Assert.Contains("Label GAMEOVER", Play.Gui());
	}

	[Fact]
	public void TheLastBossKeepsItsDistanceShootsAndPutsUpItsGuard()
	{
		Stage.Enter(35, 35);
		Assert.True(((LevelControl5B)Object.FindObjectOfType(typeof(LevelControl5B))).enabled);
		Play.Do("wait 0.1");
		Assert.Equal("40", Stage.Hud("BOSSLIFE:"));
		GameObject boss = GameObject.Find("LastBoss(Clone)");
		// Samples the boss's distance forty times, 0.25 s apart, ten seconds in all. It must stay
		// between 6.5 and 30 the whole time.
		for (int i = 0; i < 40; i++)
		{
			Play.Do("wait 0.25");
			Assert.InRange(Vector3.Distance(boss.transform.position, Stage.Player().position), 6.5f, 30);
		}
		Assert.Contains(Engine.SceneObjects(), o => o.name == "LBShot1(Clone)");
		Assert.Contains(Engine.SceneObjects(), o => o.name == "LBShot2Ready(Clone)" && o.transform.parent == boss.transform);
		// Polls in 0.1 s steps for up to 5 s, stopping at the first frame in which the charged
		// shot exists.
		for (int i = 0; i < 50 && !GameObject.Find("LBShot2(Clone)"); i++)
			Play.Do("wait 0.1");
		Assert.NotNull(GameObject.Find("LBShot2(Clone)"));
		// Raised to 100 so that the boss's shots cannot end the game while the loop below fires
		// back.
		PlayerDamage.playerHitPoints = 100;
		for (int i = 0; i < 40 && LastBossbehavier.hitPoints == 40; i++)
		{
			Stage.Aim(boss.transform.position, 3);
			// Fires a missile while the MISSILE counter is above 0 and a beam otherwise. The loop
			// ends once the boss takes any damage, or after 40 tries.
			Play.Do(int.Parse(Stage.Hud("MISSILE:")) > 0 ? "press X" : "press Z", "wait 0.5");
		}
		Assert.True(LastBossbehavier.hitPoints < 40);
		// Setting 11 directly skips ahead to the phase in which an object tagged Mfield hangs
		// under the boss.
		LastBossbehavier.hitPoints = 11;
		Play.Do("wait 0.1");
		Assert.Contains(Engine.SceneObjects(), o => o.tag == "Mfield" && o.transform.parent == boss.transform);
		Play.Do("wait 10");
		Assert.Contains(Stage.Enemies(), e => e != boss && e.name != "LBShot2(Clone)");
		LastBossbehavier.hitPoints = 0;
		Play.Do("wait 0.1");
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Play.Do("wait 6.1");
		Assert.Contains("Label Thank You For Playing !!", Play.Gui());
		// Play.asked still holds only "5" after the thank-you label appears. "GameMenu" is added
		// only after ten more seconds.
		Assert.Equal(new[] { "5" }, Play.asked);
		Play.Do("wait 10");
		Assert.Equal(new[] { "5", "GameMenu" }, Play.asked);
	}

	[Fact]
	public void ABeamAtTheLastBossPassesItsChargeMarker()
	{
		Stage.Enter(35, 35);
		// Waits in 0.1 s steps, up to 12 s, for the charge marker to appear before aiming.
		for (int i = 0; i < 120 && !GameObject.Find("LBShot2Ready(Clone)"); i++)
			Play.Do("wait 0.1");
		// A beam is first fired at the LBShot1 object. A beam aimed at the boss afterwards must
		// still cost exactly one hit point and leave shot2No at 1.
		Stage.Aim(GameObject.Find("LBShot1(Clone)").transform.position, 3);
		Play.Do("press Z", "wait 0.3");
		GameObject boss = GameObject.Find("LastBoss(Clone)");
		int life = LastBossbehavier.hitPoints;
		Stage.Aim(boss.transform.position, 3);
		Play.Do("press Z", "wait 0.5");
		Assert.Equal(life - 1, LastBossbehavier.hitPoints);
		Assert.Equal(1, LastBossbehavier.shot2No);
	}

	[Fact]
	public void TheLastBossGuardStopsBeamsButNotMissiles()
	{
		Stage.Enter(35, 35);
		// At 11 hit points the guard is up. A beam leaves the count at 11 and only makes a
		// HitParticle, while a missile takes it from 11 to 8.
		LastBossbehavier.hitPoints = 11;
		Play.Do("wait 0.1");
		GameObject boss = GameObject.Find("LastBoss(Clone)");
		Stage.Aim(boss.transform.position, 3);
		Play.Do("press Z", "wait 0.5");
		Assert.Equal(11, LastBossbehavier.hitPoints);
		Assert.Contains(Engine.SceneObjects(), o => o.name == "HitParticle(Clone)");
		Stage.Aim(boss.transform.position, 3);
		Play.Do("press X", "wait 1");
		Assert.Equal(8, LastBossbehavier.hitPoints);
	}

	[Fact]
	public void TheEndlessStageCountsItsScoreAndKeepsTheHighScore()
	{
		// Reset first, so that the final check compares the high score with this run's score
		// alone.
		StageSelect.highScore2 = 0;
		Stage.Enter(2, 36);
		Assert.Equal(new[] { "5" }, Play.asked);
		Assert.Equal("0", Stage.Hud("SCORE"));
		Stage.FightUntil(() => Stage.Hud("LIFE") == "0", 300);
		Assert.Contains("Label GAMEOVER", Play.Gui());
		int score = int.Parse(Stage.Hud("SCORE"));
		Assert.True(score > 3);
		Assert.Equal(score, StageSelect.highScore2);
	}

	[Fact]
	public void TheLastBossChargedShotThatEndsTheGameIsCountedOnce()
	{
		Stage.Enter(35, 35);
		GameObject shot = null;
		// Polls every 0.02 s, for up to 60 s, until the charged shot is found within 1.5 of the
		// player. The shot variable keeps the last object found, so it stays null until one
		// appears.
		for (int i = 0; i < 3000 && (!shot || Vector3.Distance(shot.transform.position, Stage.Player().position) > 1.5f); i++)
		{
			shot = GameObject.Find("LBShot2(Clone)");
			Play.Do("wait 0.02");
		}
		// With one hit point left, the charged shot ends the game. Afterwards the shot must be
		// gone and shot2No back at 0.
		PlayerDamage.playerHitPoints = 1;
		Play.Do("wait 0.5");
		Assert.False(shot);
		Assert.Equal("0", Stage.Hud("LIFE:"));
		Assert.Equal(0, LastBossbehavier.shot2No);
	}
}
