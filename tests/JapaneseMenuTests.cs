/*
 * Drives the Japanese stage menu from the title screen into play. Play.Start opens the first scene
 * with the given saved text and menu scene, clicks and mouse moves go through Play.Do, and
 * Play.Gui is read back for the labels drawn. The second test restarts from the file at
 * PlayerPrefs.path, to check that progress saved from the Japanese menu shows in the English one.
 */
using UnityEngine;
using Xunit;

public class JapaneseMenuTests
{
	[Fact]
	public void TheJapaneseMenuStartsTheChosenStagesTimetable()
	{
		Play.Start("GameMenu", "clearFlag\t6\n", "StageSelectJp");
		Assert.Equal(new[] { "Texture title", "Button START" }, Play.Gui());
		Play.Do("click 400 500", "mouse 100 470");
		Assert.Contains("Label 操作説明", Play.Gui());
		Play.Do("mouse 350 470");
		Assert.Contains("Label クレジット", Play.Gui());
		Play.Do("mouse 100 160");
		Assert.Contains("Label 1-1", Play.Gui());
		Assert.Contains("Label 敵リスト", Play.Gui());
		Play.Do("click 100 160", "wait 0.4");
		Assert.Equal(new[] { "1" }, Play.asked);
		Assert.Equal(6, StageSelect.buttonOnFlag);
		Assert.Equal("15", Stage.Hud("REST"));
		Play.Do("wait 1");
		Assert.Single(Stage.Enemies());
	}

	[Fact]
	public void ProgressFromTheJapaneseMenuUnlocksTheEnglishOne()
	{
		Stage.Enter(0, 0, "StageSelectJp");
		Stage.FightUntil(() => Stage.Hud("REST") == "0", 200);
		Play.Do("wait 5.2", "click 400 500");
		Assert.Equal(new[] { "0", "GameMenu" }, Play.asked);
		Assert.NotNull(Object.FindObjectOfType(typeof(StageSelectJp)));
		Assert.Contains("Label L1", Play.Gui());
		Play.Start("GameMenu", System.IO.File.ReadAllText(PlayerPrefs.path));
		Play.Do("click 400 500");
		Assert.Contains("Label L1", Play.Gui());
	}
}
