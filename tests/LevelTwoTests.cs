/*
 * Plays stage 12 of the stage select, which loads scene "2", through the Play and Stage helpers.
 * Each test enters the stage from the menu, drives input with timed commands, then checks
 * positions, HUD labels, component fields and the scene names asked for. Enemies come straight
 * from LevelControl2's prefab fields, and the boss stage 17 checks that LevelControl2B runs in
 * place of LevelControl2. Assert.Equal with a precision argument rounds both values to that many
 * decimals, which leaves room for frame-step drift.
 */
using UnityEngine;
using Xunit;

public class LevelTwoTests
{
	[Fact]
	public void ThePlayerWalksSlowlyInsideTheField()
	{
		// Enter hovers and clicks x 90, y 220 (column 0, row 2, so stage 12) with clearFlag 12,
		// and afterwards the scene log holds only this stage's scene.
		Stage.Enter(12, 12);
		Assert.Equal(new[] { "2" }, Play.asked);
		Animation legs = Stage.Player().GetComponent<Animation>();
		// Holding forward for about two seconds moves the player only about one unit, the slow
		// pace the test checks. The walk animation must play while the axis is held and switch to
		// idle as soon as it is released.
		Play.Do("axis Vertical 1", "wait 1.96");
		Assert.Equal(1, Stage.Player().position.z, 1);
		Assert.Equal("walk", legs.playing);
		Play.Do("axis Vertical 0");
		Assert.Equal("idle", legs.playing);
		Play.Do("axis Vertical -1", "wait 1.96", "axis Vertical 0");
		Assert.Equal(0, Stage.Player().position.z, 1);
		// 0.56 s of full Horizontal input turns the player to a yaw of 90 degrees, so the next
		// forward walk runs along +x.
		Play.Do("axis Horizontal 1", "wait 0.56", "axis Horizontal 0");
		Assert.Equal(90, Stage.Player().eulerAngles.y, 0);
		// The raised hit points keep the 60-second walk going. At about half a unit per second the
		// walk would pass x 25, so the check expects the player to stop there.
		PlayerDamage.playerHitPoints = 1000;
		Play.Do("axis Vertical 1", "wait 60");
		Assert.Equal(25, Stage.Player().position.x, 1);
		Assert.Equal("6", Stage.Hud("BEAM"));
	}

	[Fact]
	public void LevelTwoStageIsClearedByShootingItsTimetable()
	{
		Stage.Enter(12, 12);
		// The stage starts with 20 on the REST label, and clearing it raises clearFlag from 12 to
		// 13.
		Stage.ClearByShooting("20", 13);
	}

	[Fact]
	public void ABeamBouncesOffTheShieldUntilItDrops()
	{
		Stage.Enter(12, 12);
		// Enemy 8 is placed 20 units along +z, the way the player faces at the start, so a beam
		// fired without aiming reaches it.
		GameObject shielded = Stage.Spawn<LevelControl2>(8, new Vector3(0, 1, 20));
		ShieldAction body = shielded.GetComponent<ShieldAction>();
		Transform shield = ((shieldbehavier)shielded.GetComponentInChildren(typeof(shieldbehavier))).transform;
		// After 0.6 s the beam still exists but its yaw is no longer 0, so the shield has turned
		// it, and the enemy keeps all 3 hit points.
		Play.Do("press Z", "wait 0.6");
		GameObject beam = GameObject.FindWithTag("Shoot0");
		Assert.NotNull(beam);
		Assert.NotEqual(0, beam.transform.eulerAngles.y, 0);
		Assert.Equal(3, body.hitPoints);
		// The shield stays up for at least 8 s. The loop then steps 0.1 s at a time until it
		// drops, so the test does not rest on the exact period.
		Play.Do("wait 8");
		Assert.False(body.shieldDown);
		while (!body.shieldDown)
			Play.Do("wait 0.1");
		Assert.True(shield.position.y < -400);
		// With the shield down a second beam hits. The enemy stays within 0.2 units of where it
		// stood and loses one hit point, and 3 s later the shield is back at local z 1.
		Vector3 still = shielded.transform.position;
		Play.Do("press Z", "wait 1");
		Assert.Equal(still, shielded.transform.position, new VectorNear(0.2f));
		Assert.Equal(2, body.hitPoints);
		Play.Do("wait 3");
		Assert.False(body.shieldDown);
		Assert.Equal(1, shield.localPosition.z, 3);
	}

	[Fact]
	public void OddSightWarpBirdBigAndBlindGoTheirOwnWays()
	{
		// Five enemy kinds are spawned at separate corners so their movements do not mix. The
		// blind one starts at y 0 with its camera off, turns it on within 0.5 s and stands at y 1
		// by 1.1 s.
		Stage.Enter(12, 12);
		GameObject odd = Stage.Spawn<LevelControl2>(9, new Vector3(10, 1, 10));
		GameObject warp = Stage.Spawn<LevelControl2>(11, new Vector3(12, 1, 5));
		GameObject bird = Stage.Spawn<LevelControl2>(13, new Vector3(-10, 50, 10));
		GameObject big = Stage.Spawn<LevelControl2>(10, new Vector3(-12, 3, -12));
		GameObject blind = Stage.Spawn<LevelControl2>(12, new Vector3(10, 0, -12));
		Camera blindEye = (Camera)blind.GetComponentInChildren(typeof(Camera));
		Assert.False(blindEye.enabled);
		Play.Do("wait 0.5");
		Assert.True(blindEye.enabled);
		Play.Do("wait 0.6");
		Assert.Equal(1, blind.transform.position.y, 3);
		// The odd one's camera is rolled by a quarter, half or three-quarter turn, the big one is
		// scaled 3, and the bird still hovers at y 50.
		float roll = ((Camera)odd.GetComponentInChildren(typeof(Camera))).transform.eulerAngles.z;
		Assert.Contains(System.Math.Round(roll), new double[] { 90, 180, 270 });
		Assert.Equal(3, big.transform.localScale.x);
		Assert.Equal(50, bird.transform.position.y, 1);
		// The warp one, spawned at positive x and z, is found on a negative side 7 s later. The
		// bird is below y 2 or destroyed after 15 s; !bird is true for a destroyed object through
		// Unity's bool conversion.
		Vector3 before = warp.transform.position;
		Play.Do("wait 7");
		Assert.True(warp.transform.position.x < 0 || warp.transform.position.z < 0);
		Assert.True(Vector3.Distance(big.transform.position, new Vector3(-12, 3, -12)) > 4);
		Play.Do("wait 8");
		Assert.True(!bird || bird.transform.position.y < 2);
	}

	[Fact]
	public void TowerKingStandsOnItsPartsAndComesDownAStoreyForEachOne()
	{
		// 1.5 s in, the HEIGHT label and the boss's y both read 30.
		Stage.Enter(17, 17);
		Assert.False(((LevelControl2)Object.FindObjectOfType(typeof(LevelControl2))).enabled);
		Assert.True(((LevelControl2B)Object.FindObjectOfType(typeof(LevelControl2B))).enabled);
		Play.Do("wait 1.5");
		Assert.Equal("30", Stage.Hud("HEIGHT"));
		GameObject boss = GameObject.Find("Boss1(Clone)");
		Assert.Equal(30, boss.transform.position.y, 1);
		// Aiming at the boss's point at player height changes only the yaw. Each missile from X
		// lowers HEIGHT and the boss by one storey.
		Stage.Aim(new Vector3(boss.transform.position.x, 1, boss.transform.position.z), 3);
		Play.Do("press X", "wait 1.5");
		Assert.Equal("29", Stage.Hud("HEIGHT"));
		Assert.Equal(29, boss.transform.position.y, 1);
		Stage.Aim(new Vector3(boss.transform.position.x, 1, boss.transform.position.z), 3);
		Play.Do("press X", "wait 1.5");
		Assert.Equal("28", Stage.Hud("HEIGHT"));
		// Fighting on with 100 hit points until HEIGHT is 0 shows STAGE CLEAR and raises clearFlag
		// from 17 to 18, and within 5 s the menu scene is asked for.
		PlayerDamage.playerHitPoints = 100;
		Stage.FightUntil(() => Stage.Hud("HEIGHT") == "0", 300);
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Assert.Equal(18, StageSelect.clearFlag);
		Play.Do("wait 5");
		Assert.Equal(new[] { "2", "GameMenu" }, Play.asked);
	}

	[Fact]
	public void HelpersArriveAsTowerKingsHeightFalls()
	{
		Stage.Enter(17, 17);
		Play.Do("wait 1.5");
		// underLife is set directly instead of by shooting. Dropping it to 19 brings a Slow enemy
		// and dropping it to 9 brings a Tower, listed after the boss in the order they arrive.
		Boss1Behavier.underLife = 19;
		Play.Do("wait 0.1");
		Assert.Equal(new[] { "Boss1(Clone)", "Slow(Clone)" }, Stage.Enemies().ConvertAll(e => e.name));
		Boss1Behavier.underLife = 9;
		Play.Do("wait 0.1");
		Assert.Equal(new[] { "Boss1(Clone)", "Slow(Clone)", "Tower(Clone)" }, Stage.Enemies().ConvertAll(e => e.name));
	}
}
