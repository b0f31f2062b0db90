/*
 * Plays level three: the stage entered with 18, the bird king boss stage entered with 23, and the
 * enemies spawned through LevelControl3. TurnInOneSecond measures turn speed from the player's yaw
 * before and after a fixed spell of right input, and the slime's slowing is checked that way. The
 * other tests follow one enemy's height, roll, position or hit points over scripted waits. They
 * raise or set hit points to reach the state under test quickly.
 */
using UnityEngine;
using Xunit;

public class LevelThreeTests
{
	/// <summary>
	/// Holds full right input for 0.96 s and returns the yaw gained, wrapped into 0 to 360. For
	/// example, going from 300 to 90 degrees gives (90 - 300 + 360) % 360 = 150.
	/// </summary>
	static float TurnInOneSecond()
	{
		float before = Stage.Player().eulerAngles.y;
		Play.Do("axis Horizontal 1", "wait 0.96", "axis Horizontal 0");
		return (Stage.Player().eulerAngles.y - before + 360) % 360;
	}

	[Fact]
	public void LevelThreeStageKeepsThePlayerInASmallerFieldAndIsClearedByShooting()
	{
		Stage.Enter(18, 18);
		Assert.Equal(new[] { "3" }, Play.asked);
		Assert.Equal("25", Stage.Hud("REST"));
		// Raised to 100 so that forty seconds among the enemies cannot end the game. Walking
		// forward that long must end at z 15, to one decimal.
		PlayerDamage.playerHitPoints = 100;
		Play.Do("axis Vertical 1", "wait 40", "axis Vertical 0");
		Assert.Equal(15, Stage.Player().position.z, 1);
		// Passes the REST count shown after the walk rather than a fixed number.
		Stage.ClearByShooting(Stage.Hud("REST"), 19);
	}

	[Fact]
	public void ZombieFakesDeathOnceAndThenDiesForGood()
	{
		Stage.Enter(18, 18);
		GameObject zombie = Stage.Spawn<LevelControl3>(14, new Vector3(0, 1, 9));
		ZombieBehavier z = zombie.GetComponent<ZombieBehavier>();
		Play.Do("wait 0.1");
		// A y of 0.53 at two decimals means the zombie starts low. After 7 s it stands at 1 with
		// fakeDieFlag 1.
		Assert.Equal(0.53f, zombie.transform.position.y, 2);
		Play.Do("wait 7");
		Assert.Equal(1, zombie.transform.position.y, 2);
		Assert.Equal(1, z.fakeDieFlag);
		Vector3 standing = zombie.transform.position;
		Play.Do("wait 0.5");
		// slowStep is the distance covered in half a second while fakeDieFlag is 1. After the
		// first missile fails to kill it and the flag drops to 0, the same half second must cover
		// more than twice that.
		float slowStep = Vector3.Distance(standing, zombie.transform.position);
		Stage.Aim(zombie.transform.position, 3);
		Play.Do("press X", "wait 3");
		Assert.True(zombie);
		Play.Do("wait 5");
		Assert.Equal(0, z.fakeDieFlag);
		Assert.Equal(1, zombie.transform.position.y, 2);
		standing = zombie.transform.position;
		Play.Do("wait 0.5");
		Assert.True(Vector3.Distance(standing, zombie.transform.position) > 2 * slowStep);
		Stage.Aim(zombie.transform.position, 3);
		Play.Do("press X", "wait 3");
		Assert.False(zombie);
	}

	[Fact]
	public void SlowDownLeavesSlimeThatSlowsThePlayerFor20Seconds()
	{
		Stage.Enter(18, 18);
		// The turn is 150 degrees normally and 50 while a Betobeto object is parented to the
		// player. It is back to 150 after 20 s more.
		Assert.Equal(150, TurnInOneSecond(), 0);
		// Raised to 100 so that the slime enemy's contact cannot end the game.
		PlayerDamage.playerHitPoints = 100;
		Stage.Spawn<LevelControl3>(15, new Vector3(0, 1, 3));
		Play.Do("wait 2");
		Assert.Contains(Engine.SceneObjects(), o => o.name == "Betobeto(Clone)" && o.transform.parent == Stage.Player());
		Assert.Equal(50, TurnInOneSecond(), 0);
		Play.Do("wait 20");
		Assert.Equal(150, TurnInOneSecond(), 0);
	}

	[Fact]
	public void SpinRollsAsItFlies()
	{
		Stage.Enter(18, 18);
		GameObject spin = Stage.Spawn<LevelControl3>(16, new Vector3(0, 1, 15));
		Play.Do("wait 0.1");
		float roll = spin.transform.eulerAngles.z;
		Play.Do("wait 0.5");
		// Over 0.5 s the roll gains 90 degrees; the + 360 and % 360 make a pass through 0 still
		// read 90. z must round to 14, so about 13.5 to 14.5 passes.
		Assert.Equal(90, (spin.transform.eulerAngles.z - roll + 360) % 360, 0);
		Assert.Equal(13.8f, spin.transform.position.z, 0);
	}

	[Fact]
	public void MissilesVanishInTheBlackHole()
	{
		Stage.Enter(18, 18);
		GameObject hole = Stage.Spawn<LevelControl3>(17, new Vector3(0, 1, 14));
		Play.Do("wait 0.1");
		// catcherFlag is a static, so it is read from the class and not from this hole.
		Assert.True(CatcherBehavier.catcherFlag);
		Transform point = ((CatchPoint)hole.GetComponentInChildren(typeof(CatchPoint))).transform;
		Play.Do("press X");
		GameObject missile = GameObject.FindWithTag("Shoot1");
		float nearest = 100;
		float smallest = missile.transform.localScale.x;
		// Samples every 0.04 s for up to 4 s and stops once the missile is destroyed. The missile
		// must pass within 0.5 of the CatchPoint and shrink to a scale of 0.8, and the hole's hit
		// points must stay at 3.
		for (int i = 0; i < 100 && missile; i++)
		{
			nearest = System.Math.Min(nearest, Vector3.Distance(missile.transform.position, point.position));
			smallest = System.Math.Min(smallest, missile.transform.localScale.x);
			Play.Do("wait 0.04");
		}
		Assert.False(missile);
		Assert.True(nearest < 0.5f);
		Assert.Equal(0.8f, smallest, 2);
		Assert.Equal(3, hole.GetComponent<CatcherBehavier>().hitPoints);
	}

	[Fact]
	public void ABlackHoleThatRamsThePlayerLetsMissilesFlyOn()
	{
		Stage.Enter(18, 18);
		GameObject hole = Stage.Spawn<LevelControl3>(17, new Vector3(0, 1, 3));
		Play.Do("wait 3");
		// Once the hole has rammed the player, leaving LIFE at 2, and is gone, a missile fired at
		// a new target 10 ahead must destroy that target.
		Assert.False(hole);
		Assert.Equal("2", Stage.Hud("LIFE"));
		GameObject target = Stage.Spawn<LevelControl3>(1, new Vector3(0, 1, 10));
		Play.Do("press X", "wait 3.5");
		Assert.False(target);
	}

	[Fact]
	public void BirdKingCirclesDivesStrikesAndClimbsAway()
	{
		Stage.Enter(23, 23);
		Assert.True(((LevelControl3B)Object.FindObjectOfType(typeof(LevelControl3B))).enabled);
		Play.Do("wait 0.1");
		Assert.Equal("15", Stage.Hud("BOSSLIFE:"));
		GameObject king = GameObject.Find("BirdKing(Clone)");
		// radius is taken at 0.1 s. After 5 s the king must fly at height 60 at that same
		// distance, to the nearest unit.
		float radius = Vector3.Distance(king.transform.position, Stage.Player().position);
		Play.Do("wait 5");
		Assert.Equal(60, king.transform.position.y, 1);
		Assert.Equal(radius, Vector3.Distance(king.transform.position, Stage.Player().position), 0);
		// Waits in 0.1 s steps, up to 30 s, for the first hit. Four seconds later the king must be
		// above 30 again.
		for (int i = 0; i < 300 && Stage.Hud("LIFE:") == "3"; i++)
			Play.Do("wait 0.1");
		Assert.Equal("2", Stage.Hud("LIFE:"));
		Play.Do("wait 4");
		Assert.True(king.transform.position.y > 30);
		// Setting zero hit points directly ends the stage: the clear label shows and clearFlag
		// becomes 24.
		FlyKingBehavier.hitPoints = 0;
		Play.Do("wait 0.1");
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Assert.Equal(24, StageSelect.clearFlag);
	}

	[Fact]
	public void BirdKingShotAgainAsItFallsDiesOnce()
	{
		Stage.Enter(23, 23);
		PlayerDamage.playerHitPoints = 100;
		Play.Do("wait 0.1");
		GameObject king = GameObject.Find("BirdKing(Clone)");
		// Waits up to 30 s until the king is at most 3 high and within 10 of the player. One hit
		// point left then lets a single beam fell it.
		for (int i = 0; i < 300 && (king.transform.position.y > 3 || Vector3.Distance(king.transform.position, Stage.Player().position) > 10); i++)
			Play.Do("wait 0.1");
		FlyKingBehavier.hitPoints = 1;
		Stage.Aim(king.transform.position, 3);
		Play.Do("press Z", "wait 0.2");
		Vector3 felled = king.transform.position;
		Stage.Aim(king.transform.position, 3);
		// The missile that follows must not move the felled king: x and z stay put to one decimal.
		// It is gone 3 s later, and the score counts it only once.
		Play.Do("press X", "wait 1");
		Assert.Equal(felled.x, king.transform.position.x, 1);
		Assert.Equal(felled.z, king.transform.position.z, 1);
		Play.Do("wait 3");
		Assert.False(king);
		Assert.Equal(1, CameraControl.score);
	}
}
