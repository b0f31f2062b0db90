/*
 * Checks the prototype LevelStart scene and the First, Normal and Hard levels reached through the
 * GameMenuEGW menu. Tests click the menus' fixed button points, then fight with Stage.FightUntil
 * or spawn enemies straight from a level control's prefab fields. Results are read from HUD labels
 * such as REST and BEAM, from the scene names asked for, and from Unity's destroyed-object test,
 * where a destroyed GameObject converts to false.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class OlderBuildTests
{
	[Fact]
	public void PrototypeButtonsStartItsLevelAtEachDifficulty()
	{
		Play.Start("LevelStart");
		LevelControl control = (LevelControl)Object.FindObjectOfType(typeof(LevelControl));
		// LevelControl stays disabled until a difficulty is picked, and within 1 s a Player Score
		// key is written to prefs. 400 280 picks difficulty 1, which raises the wall to y 1.25 and
		// sets REST to 25.
		Assert.False(control.enabled);
		Play.Do("wait 1");
		Assert.Contains("Player Score\t", File.ReadAllText(PlayerPrefs.path));
		Play.Do("click 400 280");
		Assert.True(control.enabled);
		Assert.Equal(1, LevelControl.difficulty);
		Assert.Equal(1.25f, control.wall.position.y);
		Assert.Equal("25", Stage.Hud("REST"));
		// Each other button restarts the scene. 400 450 gives difficulty 2 and 100 540 gives 0,
		// both lower the wall to -1.25, and the LevelStart object is gone after the choice.
		foreach (string button in new[] { "400 450", "100 540" })
		{
			Play.Start("LevelStart");
			Play.Do("click " + button);
			control = (LevelControl)Object.FindObjectOfType(typeof(LevelControl));
			Assert.Equal(button == "400 450" ? 2 : 0, LevelControl.difficulty);
			Assert.Equal(-1.25f, control.wall.position.y);
			Assert.Null(Object.FindObjectOfType(typeof(LevelStart)));
		}
	}

	[Fact]
	public void PrototypeIsWonByDefeating25EnemiesAndLostAtLifeZero()
	{
		Play.Start("LevelStart");
		Play.Do("click 400 280");
		// With one hit point the level is lost within 30 s. The next run captures standard error
		// so that an OutOfRange error logged during a full win shows up in the last check.
		PlayerDamage.playerHitPoints = 1;
		Play.Do("wait 30");
		Assert.Contains("Label GameOver", Play.Gui());
		TextWriter stderr = System.Console.Error;
		StringWriter errors = new StringWriter();
		System.Console.SetError(errors);
		Play.Start("LevelStart");
		Play.Do("click 400 280", "wait 1.5");
		// 1.5 s in there is one enemy, and the EnemyRespawn button adds a second.
		Assert.Single(Stage.Enemies());
		Play.Do("press EnemyRespawn");
		Assert.Equal(2, Stage.Enemies().Count);
		PlayerDamage.playerHitPoints = 100;
		Stage.FightUntil(() => Stage.Hud("REST") == "0", 900);
		Assert.Contains("Label YOU DID IT !!", Play.Gui());
		Play.Do("wait 1");
		System.Console.SetError(stderr);
		Assert.DoesNotContain("OutOfRange", errors.ToString());
	}

	[Fact]
	public void TheWallStopsBeamsAndObstaclesBreakUnderShots()
	{
		Play.Start("LevelStart");
		// At difficulty 1 the wall is up, so turning right for 1.16 s and firing leaves no beam
		// 0.3 s later. A beam aimed at an obstacle takes it to 2 hit points, and a missile
		// destroys it.
		Play.Do("click 400 280", "axis Horizontal 1", "wait 1.16", "axis Horizontal 0", "press Z", "wait 0.3");
		Assert.Null(GameObject.FindWithTag("Shoot0"));
		Obstacle obstacle = (Obstacle)Object.FindObjectOfType(typeof(Obstacle));
		Stage.Aim(obstacle.transform.position, 3);
		Play.Do("press Z", "wait 0.5");
		Assert.Equal(2, obstacle.hitPoints);
		Play.Do("press X", "wait 1.5");
		Assert.False(obstacle);
	}

	[Fact]
	public void TheFirstNormalAndHardMenuPlaysItsLevelsAndComesBack()
	{
		// The third argument makes GameMenuEGW the menu. 600 340 plays First with 10 enemies, and
		// winning returns to GameMenu after 3 s with GameMenuEGW running again.
		Play.Start("GameMenu", "", "GameMenuEGW");
		Assert.Equal(new[] { "Button FIRST", "Button NORMAL", "Button HARD" }, Play.Gui());
		Play.Do("click 600 340");
		Assert.Equal(new[] { "First" }, Play.asked);
		Assert.Equal("10", Stage.Hud("REST"));
		PlayerDamage.playerHitPoints = 100;
		Stage.FightUntil(() => Stage.Hud("REST") == "0", 600);
		Assert.Contains("Label You Did It !!", Play.Gui());
		Play.Do("wait 3");
		Assert.Equal(new[] { "First", "GameMenu" }, Play.asked);
		Assert.NotNull(Object.FindObjectOfType(typeof(GameMenuEGW)));
		// Normal at 600 440 starts with REST 25. With the default 3 hit points and no shooting,
		// the loop waits one second per check, up to 120 s, for GameOver; Hard at 600 540 also
		// starts with 25.
		Play.Do("click 600 440");
		Assert.Equal("25", Stage.Hud("REST"));
		for (int i = 0; i < 120 && !Play.Gui().Contains("Label GameOver"); i++)
			Play.Do("wait 1");
		Assert.Contains("Label GameOver", Play.Gui());
		Play.Do("wait 3", "click 600 540");
		Assert.Equal(new[] { "First", "GameMenu", "Normal", "GameMenu", "Hard" }, Play.asked);
		Assert.Equal("25", Stage.Hud("REST"));
	}

	[Fact]
	public void NormalAndHardDropTheirHighEnemyOntoTheStageWhereItIsShot()
	{
		foreach (string button in new[] { "600 440", "600 540" })
		{
			Play.Start("GameMenu", "", "GameMenuEGW");
			Play.Do("click " + button);
			// Enemy 4 of Normal and of Hard is dropped from y 51. It must land below y 2 within 4
			// s and then die to a missile fired straight ahead.
			Vector3 high = new Vector3(0, 51, 12);
			GameObject enemy = button == "600 440" ? Stage.Spawn<LevelControlNormal>(4, high) : Stage.Spawn<LevelControlHard>(4, high);
			Play.Do("wait 4");
			Assert.True(enemy.transform.position.y < 2);
			Play.Do("press X", "wait 3");
			Assert.False(enemy);
		}
	}

	[Fact]
	public void AfterALostLevelTheNextLevelsTurretFires()
	{
		Play.Start("GameMenu", "", "GameMenuEGW");
		Play.Do("click 600 340");
		PlayerDamage.playerHitPoints = 1;
		// Enemy 2 of First, 3 units ahead of a player with one hit point, ends the level within 3
		// s. In the next level, Normal, pressing Z at once must still fire, leaving BEAM at 5.
		Stage.Spawn<LevelControlFirst>(2, new Vector3(0, 1, 3));
		Play.Do("wait 3");
		Assert.Contains("Label GameOver", Play.Gui());
		Play.Do("wait 3", "click 600 440", "press Z");
		Assert.Equal("5", Stage.Hud("BEAM"));
		Assert.NotNull(GameObject.FindWithTag("Shoot0"));
	}

	[Fact]
	public void OlderEnemiesWalkHurtDieAndColourAsTheyNear()
	{
		Play.Start("GameMenu", "", "GameMenuEGW");
		Play.Do("click 600 440");
		PlayerDamage.playerHitPoints = 100;
		// Kinds 1 to 3 each die to one missile within 3.5 s and add exactly one point to the
		// score.
		foreach (int kind in new[] { 1, 2, 3 })
		{
			int score = CameraControl.score;
			GameObject enemy = Stage.Spawn<LevelControlNormal>(kind, new Vector3(0, 1, 8));
			Play.Do("press X", "wait 3.5");
			Assert.False(enemy);
			Assert.Equal(score + 1, CameraControl.score);
		}
		// Enemy 1 spawned 14 units behind has more green than red in its sphere at first and more
		// red after 8 s. It is gone 5 s later, having cost the player hit points.
		GameObject near = Stage.Spawn<LevelControlNormal>(1, new Vector3(0, 1, -14));
		Play.Do("wait 0.1");
		Renderer sphere = ((SphereColor)near.GetComponentInChildren(typeof(SphereColor))).renderer;
		Assert.True(sphere.material.color.g > sphere.material.color.r);
		int life = PlayerDamage.playerHitPoints;
		Play.Do("wait 8");
		Assert.True(sphere.material.color.r > sphere.material.color.g);
		Play.Do("wait 5");
		Assert.False(near);
		Assert.True(PlayerDamage.playerHitPoints < life);
	}
}
