/*
 * Plays level one: the tutorial entered with 0, 0, target practice entered with 1, 8, and the
 * stages entered with 6, 9 and 10. Each test enters a stage and drives it with Play.Do through
 * waits, key presses and axis values. It then checks HUD counters, drawn labels, the player's face
 * texture, the enemy cameras' screen rectangles and Play.asked. VectorNear gives Vector3 an
 * equality that tolerates distance, for any comparison that takes a comparer.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelOneTests
{
	/// <summary>
	/// Reads a HUD counter as a number. int.Parse throws if the text is not a whole number.
	/// </summary>
	static int Number(string name)
	{
		return int.Parse(Stage.Hud(name));
	}

	[Fact]
	public void TutorialIsClearedByShootingEveryEnemy()
	{
		Stage.Enter(0, 0);
		Assert.Equal(new[] { "0" }, Play.asked);
		Assert.Contains("Label ARROW : ROTATE", Play.Gui());
		Play.Do("wait 1.2");
		// The first enemy seen after 1.2 s lies on the line x = -z, checked to one decimal, with x
		// between 6.5 and 8.
		Vector3 first = Stage.Nearest().transform.position;
		Assert.Equal(first.x, -first.z, 1);
		Assert.InRange(first.x, 6.5f, 8);
		Assert.Equal("10", Stage.Hud("REST"));
		// Once REST reaches 0 the clear label and clearFlag 6 are expected. Five seconds later the
		// last name in Play.asked must be GameMenu.
		Stage.FightUntil(() => Stage.Hud("REST") == "0", 200);
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Assert.Equal(6, StageSelect.clearFlag);
		Play.Do("wait 5");
		Assert.Equal("GameMenu", Play.asked[Play.asked.Count - 1]);
	}

	[Fact]
	public void BeamsRunOutAndRecharge()
	{
		Stage.Enter(0, 0);
		// The first beam takes the counter to 5, five more take it to 0, and a seventh shows
		// EMPTY!. After 3 s at least one beam has come back, and one missile leaves MISSILE at 2.
		Play.Do("press Z");
		Assert.Equal("5", Stage.Hud("BEAM"));
		Play.Do("press Z", "press Z", "press Z", "press Z", "press Z");
		Assert.Equal("0", Stage.Hud("BEAM"));
		Play.Do("press Z");
		Assert.Contains("Label EMPTY!", Play.Gui());
		Play.Do("wait 3");
		Assert.True(Number("BEAM") >= 1);
		Play.Do("press X");
		Assert.Equal("2", Stage.Hud("MISSILE"));
	}

	[Fact]
	public void TurningTheTurretAndAHitThatKills()
	{
		Stage.Enter(0, 0);
		// 0.96 s of full right input turns the player to 150 degrees, checked to the nearest whole
		// degree.
		Play.Do("axis Horizontal 1", "wait 0.96", "axis Horizontal 0");
		Assert.Equal(150, Stage.Player().eulerAngles.y, 0);
		Play.Do("wait 0.5");
		GameObject enemy = Stage.Nearest();
		Stage.Aim(enemy.transform.position, 3);
		// A beam alone leaves the enemy alive, and a missile then lifts it above y 1. Fire
		// particles show 1.9 s after the missile, and REST drops to 9, with the enemy gone, only
		// one second after that.
		Play.Do("press Z", "wait 0.3");
		Assert.True(enemy);
		Play.Do("press X", "wait 0.5");
		Assert.True(enemy.transform.position.y > 1);
		Play.Do("wait 1.4");
		Assert.Contains(Engine.SceneObjects(), o => o.name == "FireParticle(Clone)");
		Assert.Equal("10", Stage.Hud("REST"));
		Play.Do("wait 1");
		Assert.Equal("9", Stage.Hud("REST"));
		Assert.False(enemy);
	}

	[Fact]
	public void AnEnemyThatReachesThePlayerCostsALifeAndMakesTheFaceSweat()
	{
		Stage.Enter(0, 0);
		// With no input, the face texture is heroNormal at 6 s and heroAse at 8.5 s. By 12.5 s an
		// enemy has cost a life and REST has dropped to 9.
		Play.Do("wait 6");
		Assert.Equal("heroNormal", Stage.Player().GetComponentInChildren(typeof(TextureChange)).renderer.material.mainTexture.name);
		Play.Do("wait 2.5");
		Assert.Equal("heroAse", Stage.Player().GetComponentInChildren(typeof(TextureChange)).renderer.material.mainTexture.name);
		Play.Do("wait 4");
		Assert.Equal("2", Stage.Hud("LIFE"));
		Assert.Equal("9", Stage.Hud("REST"));
	}

	[Fact]
	public void AMissileKillNearbyMakesTheFaceLaugh()
	{
		Stage.Enter(0, 0);
		// A missile fired at the nearest enemy after 7 s switches the face to heroLaugh within 0.2
		// s.
		Play.Do("wait 7");
		Stage.Aim(Stage.Nearest().transform.position, 3);
		Play.Do("press X", "wait 0.2");
		Assert.Equal("heroLaugh", Stage.Player().GetComponentInChildren(typeof(TextureChange)).renderer.material.mainTexture.name);
	}

	[Fact]
	public void TargetPracticeEndsWhenTheMissilesAreGone()
	{
		// Reset first, so that the final check compares the high score with this run's score only.
		StageSelect.highScore1 = 0;
		Stage.Enter(1, 8);
		Assert.Equal("0", Stage.Hud("BEAM"));
		Assert.Equal("15", Stage.Hud("MISSILE"));
		Play.Do("wait 1");
		Stage.Aim(Stage.Nearest().transform.position, 3);
		Play.Do("press X", "wait 3");
		Assert.Equal(2, LevelControl0.targetNo);
		// Samples the last enemy in the list. Over one second it moves more than 1 unit while its
		// distance to the player stays the same to the nearest unit.
		GameObject target = Stage.Enemies()[Stage.Enemies().Count - 1];
		Vector3 start = target.transform.position;
		float distance = Vector3.Distance(start, Stage.Player().position);
		Play.Do("wait 1");
		Assert.True(Vector3.Distance(start, target.transform.position) > 1);
		Assert.Equal(distance, Vector3.Distance(target.transform.position, Stage.Player().position), 0);
		Stage.FightUntil(() => Stage.Hud("MISSILE") == "0", 120);
		Play.Do("wait 4.1");
		Assert.Contains("Label GAME SET !!", Play.Gui());
		// Substring(14) drops the 11 characters of "Label SCORE" plus three more before parsing. A
		// different separator in that label would make int.Parse throw.
		int score = int.Parse(Play.Gui().Find(t => t.StartsWith("Label SCORE")).Substring(14));
		Assert.True(score > 0);
		Assert.Equal(score, StageSelect.highScore1);
		Assert.Equal("0", Stage.Hud("BEAM"));
	}

	[Fact]
	public void LevelOneStageSpawnsItsTimetableAwayFromThePlayerAtMostFourAtOnce()
	{
		Stage.Enter(9, 9);
		Assert.Equal(new[] { "1" }, Play.asked);
		Assert.Equal("15", Stage.Hud("REST"));
		int most = 0;
		List<GameObject> seen = new List<GameObject>();
		// Checks every 0.5 s for 30 s. Each enemy's distance is tested only once, when it is first
		// seen, and must exceed 8.5; the most enemies seen at once must be exactly 4.
		for (int i = 0; i < 60; i++)
		{
			Play.Do("wait 0.5");
			most = System.Math.Max(most, Stage.Enemies().Count);
			foreach (GameObject enemy in Stage.Enemies())
				if (!seen.Contains(enemy))
				{
					seen.Add(enemy);
					Assert.True(Vector3.Distance(enemy.transform.position, Stage.Player().position) > 8.5f);
				}
		}
		Assert.Equal(4, most);
		// seen keeps the order in which enemies were first seen, so this pins down the first four
		// spawns of the timetable.
		Assert.Equal(new[] { "Normal(Clone)", "Normal(Clone)", "Slow(Clone)", "Slow(Clone)" }, seen.GetRange(0, 4).ConvertAll(e => e.name));
	}

	[Fact]
	public void ClearingTheLastStageOfLevelOneUnlocksLevelTwo()
	{
		Stage.Enter(10, 10);
		Stage.ClearByShooting("20", 12);
	}

	[Fact]
	public void GameOverOffersRetryAndMenu()
	{
		Stage.Enter(6, 6);
		// Forty seconds with no input end the game. A Z press right away adds nothing to
		// Play.asked, but one 1.5 s later leads to GMRetry and then the stage again, with LIFE
		// back at 3. After the next game over, X goes to GameMenu.
		Play.Do("wait 40");
		Assert.Equal("0", Stage.Hud("LIFE"));
		Assert.Contains("Label GAMEOVER", Play.Gui());
		Play.Do("press Z");
		Assert.Single(Play.asked);
		Play.Do("wait 1.5", "press Z", "wait 0.5");
		Assert.Equal(new[] { "1", "GMRetry", "1" }, Play.asked);
		Assert.Equal("3", Stage.Hud("LIFE"));
		Play.Do("wait 40", "wait 2", "press X", "wait 0.5");
		Assert.Equal("GameMenu", Play.asked[Play.asked.Count - 1]);
	}

	[Fact]
	public void QuitLeavesTheStage()
	{
		Stage.Enter(6, 6);
		Play.Do("press Q", "wait 0.4");
		Assert.Equal(new[] { "1", "GameMenu" }, Play.asked);
	}

	[Fact]
	public void EnemyCamerasShareTheScreen()
	{
		Stage.Enter(9, 9);
		Play.Do("wait 1");
		// Reads the Rect of the camera under enemy i as text. One enemy gets the whole screen,
		// four get quarters in the order listed, and two each get the full width and half the
		// height.
		System.Func<int, string> rect = i => ((Camera)Stage.Enemies()[i].GetComponentInChildren(typeof(Camera))).rect.ToString();
		Assert.Equal("(0, 0, 1, 1)", rect(0));
		Play.Do("wait 3.5");
		Assert.Equal(new[] { "(0, 0, 0.5, 0.5)", "(0, 0.5, 0.5, 0.5)", "(0.5, 0, 0.5, 0.5)", "(0.5, 0.5, 0.5, 0.5)" }, new[] { rect(0), rect(1), rect(2), rect(3) });
		Play.Do("wait 4.5");
		Assert.Equal(new[] { "(0, 0, 1, 0.5)", "(0, 0.5, 1, 0.5)" }, new[] { rect(0), rect(1) });
	}
}

/// <summary>
/// Treats two vectors as equal when the distance between them is at most the tolerance given to the
/// constructor.
/// </summary>
class VectorNear : IEqualityComparer<Vector3>
{
	float tolerance;

	public VectorNear(float tolerance)
	{
		this.tolerance = tolerance;
	}

	public bool Equals(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b) <= tolerance;
	}

	/// <summary>
	/// Every vector hashes to 0, because two near vectors can differ in every field; a fixed hash
	/// sends all comparison through Equals. Near-equality is not transitive: a near b and b near c
	/// does not make a near c.
	/// </summary>
	public int GetHashCode(Vector3 v)
	{
		return 0;
	}
}
