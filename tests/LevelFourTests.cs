/*
 * Plays level four: the night and day stages entered with 26 and 24, the number boss stage entered
 * with 29, and the enemies spawned through LevelControl4. Shoot turns the turret onto a target and
 * presses a fire key. Sorting puts the enemy names in a fixed order so they can be compared as a
 * list. The tests check lighting and fog values, which shots each enemy ignores or takes, and how
 * the HUD and statics change as boss turns go right or wrong.
 */
using UnityEngine;
using Xunit;

public class LevelFourTests
{
	/// <summary>
	/// Aims and presses at once with no wait in between, so each caller adds its own wait for the
	/// shot to land.
	/// </summary>
	static void Shoot(GameObject enemy, string button)
	{
		Stage.Aim(enemy.transform.position, 3);
		Play.Do("press " + button);
	}

	[Fact]
	public void NightStagesAreDarkAndLevelFourIsClearedByShooting()
	{
		Stage.Enter(26, 26);
		Assert.Equal(new[] { "4night" }, Play.asked);
		Assert.Equal(0, RenderSettings.ambientLight.r);
		Stage.Enter(24, 24);
		Assert.Equal(new[] { "4" }, Play.asked);
		Assert.Equal(0.2f, RenderSettings.ambientLight.r);
		Stage.ClearByShooting("25", 25);
	}

	[Fact]
	public void BeamWallStopsBeamsAndOnlyMissilesHurtIt()
	{
		Stage.Enter(24, 24);
		GameObject wall = Stage.Spawn<LevelControl4>(18, new Vector3(0, 1, 12));
		Ifieldbehavier body = wall.GetComponent<Ifieldbehavier>();
		// A beam fired without aiming leaves no Shoot0-tagged object after 0.6 s and leaves the
		// wall's hit points at 3. One missile then takes them to 0.
		Play.Do("press Z", "wait 0.6");
		Assert.Null(GameObject.FindWithTag("Shoot0"));
		Assert.Equal(3, body.hitPoints);
		Play.Do("press X", "wait 0.6");
		Assert.Equal(0, body.hitPoints);
	}

	[Fact]
	public void ABeamWallAtADiagonalBearingIsKilledByAMissile()
	{
		Stage.Enter(24, 24);
		GameObject wall = Stage.Spawn<LevelControl4>(18, new Vector3(8, 1, 8));
		Shoot(wall, "X");
		Play.Do("wait 0.6");
		Assert.Equal(0, wall.GetComponent<Ifieldbehavier>().hitPoints);
	}

	[Fact]
	public void SideStepJumpsAsideInTurns()
	{
		Stage.Enter(24, 24);
		GameObject step = Stage.Spawn<LevelControl4>(19, new Vector3(0, 1, 20));
		float aside = 0;
		// Samples |x| every 0.1 s for 8 s and keeps the largest value. That value must exceed 4,
		// and the final |x| must be at least 3 below it, so the enemy has come back toward the
		// centre line.
		for (int i = 0; i < 80; i++)
		{
			Play.Do("wait 0.1");
			aside = System.Math.Max(aside, System.Math.Abs(step.transform.position.x));
		}
		Assert.True(aside > 4);
		Assert.True(System.Math.Abs(step.transform.position.x) < aside - 3);
	}

	[Fact]
	public void LightDiesWhenItsCoreIsShotAndBlowsUpNearThePlayer()
	{
		Stage.Enter(24, 24);
		GameObject light = Stage.Spawn<LevelControl4>(20, new Vector3(0, 1, 15));
		Play.Do("wait 0.1");
		// The core is the child found by its CoreChildbehavier component and is aimed at directly.
		// The second light, spawned 4 away, must vanish within 4 s and lower the player's hit
		// points.
		Transform core = ((CoreChildbehavier)light.GetComponentInChildren(typeof(CoreChildbehavier))).transform;
		Shoot(core.gameObject, "X");
		Play.Do("wait 1");
		Assert.False(light);
		int life = PlayerDamage.playerHitPoints;
		GameObject second = Stage.Spawn<LevelControl4>(20, new Vector3(0, 1, 4));
		Play.Do("wait 4");
		Assert.False(second);
		Assert.True(PlayerDamage.playerHitPoints < life);
	}

	[Fact]
	public void NumbersMustBeShotInOrderAndAMissCostsALife()
	{
		Stage.Enter(29, 29);
		Assert.True(((LevelControl4B)Object.FindObjectOfType(typeof(LevelControl4B))).enabled);
		Play.Do("wait 0.1");
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Play.Do("wait 1");
		Assert.Equal("10", Stage.Hud("BOSSLIFE:"));
		Assert.Equal(new[] { "Number1(Clone)", "Number2(Clone)", "Number3(Clone)" }, Stage.Enemies().ConvertAll(e => e.name).ToArray().OrderBy());
		// Shooting Number1 and then Number2 sets turnNumber to 1 and then 2. Number3 completes the
		// turn: BOSSLIFE goes from 10 to 9 and every enemy is cleared.
		for (int i = 1; i <= 2; i++)
		{
			Shoot(GameObject.Find("Number" + i + "(Clone)"), "Z");
			Play.Do("wait 0.6");
			Assert.Equal(i, LevelControl4B.turnNumber);
		}
		Shoot(GameObject.Find("Number3(Clone)"), "Z");
		Play.Do("wait 1.6");
		Assert.Equal("9", Stage.Hud("BOSSLIFE:"));
		Assert.Empty(Stage.Enemies());
		Play.Do("wait 1.5");
		Assert.Equal(0.06f, RenderSettings.fogDensity);
		Assert.Equal(4, Stage.Enemies().Count);
		Assert.Equal(3, Stage.Enemies().FindAll(e => e.name.StartsWith("Number")).Count);
		// In the next turn Number3 is shot first, out of order. LIFE drops to 2 and BOSSLIFE stays
		// at 9.
		Shoot(GameObject.Find("Number3(Clone)"), "Z");
		Play.Do("wait 2");
		Assert.Equal("2", Stage.Hud("LIFE:"));
		Assert.Equal("9", Stage.Hud("BOSSLIFE:"));
		// Setting numbersLife to 0 skips the remaining turns and goes straight to the clear.
		LevelControl4B.numbersLife = 0;
		Play.Do("wait 0.1");
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Assert.Equal(30, StageSelect.clearFlag);
	}

	[Fact]
	public void ANumberThatTakesTheLastLifeEndsTheTurnAndTheGameOnce()
	{
		Stage.Enter(29, 29);
		Play.Do("wait 1.1");
		// With one hit point, the first number that reaches the player ends the game. The loop
		// polls in 0.1 s steps for up to 60 s.
		PlayerDamage.playerHitPoints = 1;
		for (int i = 0; i < 600 && Stage.Hud("LIFE:") != "0"; i++)
			Play.Do("wait 0.1");
		Play.Do("wait 0.1");
		Assert.Contains("Label GAMEOVER", Play.Gui());
		Assert.Empty(Stage.Enemies());
		// The ending must be counted once: score 3, enemyNumber back at 0, and no enemy left.
		Assert.Equal(3, CameraControl.score);
		Assert.Equal(0, CameraControl.enemyNumber);
	}
}

/// <summary>
/// Sorts the array in place with Array.Sort, using the default culture-aware string order, and
/// returns that same array. The caller's array is therefore changed; in the numbers test that is
/// only the copy made by ToArray.
/// </summary>
static class Sorting
{
	public static string[] OrderBy(this string[] names)
	{
		System.Array.Sort(names);
		return names;
	}
}
