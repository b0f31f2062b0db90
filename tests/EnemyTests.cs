/*
 * Spawns single enemies through LevelControl1 on the stage entered with 6, 6, then checks how each
 * moves, falls, loses parts or dies after scripted waits and key presses. Every test follows the
 * same order: Stage.Enter, then Stage.Spawn with a number and a start position, then Play.Do to
 * advance time or press keys. It then reads transforms, components or the object's own truth
 * value, which turns false once the object is destroyed.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// Gives the distance to the player on the ground plane, because the y difference is zeroed: an
	/// enemy 3 above and 4 across reads 4, not 5.
	/// </summary>
	static float Distance(GameObject enemy)
	{
		Vector3 d = enemy.transform.position - Stage.Player().position;
		return new Vector3(d.x, 0, d.z).magnitude;
	}

	[Fact]
	public void WalkersComeAtThePlayerAtTheirOwnSpeeds()
	{
		Stage.Enter(6, 6);
		GameObject slow = Stage.Spawn<LevelControl1>(1, new Vector3(0, 1, -9));
		GameObject normal = Stage.Spawn<LevelControl1>(2, new Vector3(9, 1, 0));
		GameObject fast = Stage.Spawn<LevelControl1>(5, new Vector3(-9, 1, 0));
		Play.Do("wait 1");
		// With precision 1 both sides are rounded to one decimal, so about 7.95 up to 8.05 passes.
		// The three spawns start 9 out along different axes.
		Assert.Equal(8, Distance(slow), 1);
		Assert.Equal(7, Distance(normal), 1);
		Assert.Equal(6, Distance(fast), 1);
	}

	[Fact]
	public void DropFallsFromTheSkyAndLandsOnTheStage()
	{
		Stage.Enter(6, 6);
		GameObject drop = Stage.Spawn<LevelControl1>(3, new Vector3(9, 80, 0));
		Play.Do("wait 2");
		Assert.InRange(drop.transform.position.y, 40, 79);
		Play.Do("wait 3");
		Assert.Equal(1, drop.transform.position.y, 3);
		Assert.True(drop.GetComponent<Rigidbody>().isKinematic);
		Play.Do("wait 1");
		Assert.Equal(1, drop.transform.position.y, 3);
	}

	[Fact]
	public void CrabWalksSideways()
	{
		Stage.Enter(6, 6);
		GameObject crab = Stage.Spawn<LevelControl1>(4, new Vector3(0, 1, 9));
		Play.Do("wait 1");
		Assert.Equal(1, System.Math.Abs(crab.transform.position.x), 0);
		Assert.True(Distance(crab) < 8.5f);
	}

	[Fact]
	public void AfroLosesItsHairWhenItDies()
	{
		Stage.Enter(6, 6);
		GameObject afro = Stage.Spawn<LevelControl1>(6, new Vector3(0, 1, 6));
		Afro hair = (Afro)afro.GetComponentInChildren(typeof(Afro));
		Play.Do("press X", "wait 0.3");
		Assert.Null(hair.transform.parent);
		Play.Do("wait 1");
		Assert.True(hair.transform.position.y < 1);
	}

	[Fact]
	public void TowerLosesAStoreyForEachPartShotAway()
	{
		Stage.Enter(6, 6);
		GameObject tower = Stage.Spawn<LevelControl1>(7, new Vector3(0, 3, 8));
		// Three beams bring the tower down from y 3 to 2 and one missile brings it to 1. A second
		// missile then destroys it.
		Play.Do("press Z", "wait 0.3", "press Z", "wait 0.3", "press Z", "wait 1.5");
		Assert.Equal(2, tower.transform.position.y, 1);
		Play.Do("wait 1", "press X", "wait 1.5");
		Assert.Equal(1, tower.transform.position.y, 1);
		Play.Do("wait 4", "press X", "wait 3");
		Assert.False(tower);
	}
}
