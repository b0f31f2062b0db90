/*
 * Drives the GameMenu scene's title and stage select with mouse commands, and checks the drawn GUI
 * entries, the scene names asked for and what is written to the prefs file. Stage n's button is
 * hit at x = 90 + 75·(n mod 6), y = 100 + 60·(n div 6), the same grid Stage.Enter uses. The last
 * two tests give the host an unknown scene and bad commands, the second through Program.Main
 * reading standard input.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void TitleLeadsToStageSelect()
	{
		Play.Start("GameMenu");
		Assert.Equal(new[] { "Texture title", "Button START" }, Play.Gui());
		// START sits at 400 500. With empty prefs the stage select shows level L0, one NEW mark
		// and a single stage button.
		Play.Do("click 400 500");
		Assert.Equal(new[] { "Texture stageSelect", "Label Stage Select", "Label L0", "Label NEW", "Button 1", "Box INSTRUCTIONS", "Box CREDIT" }, Play.Gui());
	}

	[Fact]
	public void HoveringAStageShowsItsEnemiesAndGoLoadsItsScene()
	{
		Play.Start("GameMenu");
		// Hovering stage 0 shows its number label and its enemy kinds, each marked New. Clicking
		// shows the loading text, and the scene is asked for only after 0.3 s but by 0.4 s.
		Play.Do("click 400 500", "mouse 100 100");
		Assert.Contains("Label 0-1", Play.Gui());
		Assert.Contains("Label Slow(New)", Play.Gui());
		Assert.Contains("Label Normal(New)", Play.Gui());
		Play.Do("click 100 100");
		Assert.Contains("Label Now", Play.Gui());
		Assert.Contains("Label Loading...", Play.Gui());
		Play.Do("wait 0.3");
		Assert.Empty(Play.asked);
		Play.Do("wait 0.1");
		Assert.Equal(new[] { "0" }, Play.asked);
	}

	[Fact]
	public void InstructionsAndCreditHaveTheirPanels()
	{
		Play.Start("GameMenu");
		// The INSTRUCTIONS and CREDIT boxes open their panels on hover alone, with no Go button.
		Play.Do("click 400 500", "mouse 100 470");
		Assert.Contains("Label Instructions", Play.Gui());
		Assert.DoesNotContain("Button Go", Play.Gui());
		Play.Do("mouse 350 470");
		Assert.Contains("Label Credit", Play.Gui());
	}

	[Theory]
	[InlineData(2, "5")]
	[InlineData(26, "4night")]
	[InlineData(27, "4night")]
	[InlineData(20, "3")]
	public void GoAsksForTheStagesScene(int stage, string scene)
	{
		// clearFlag 36 opens each stage tried here. For stage 26 (column 2, row 4) the point is x
		// 240, y 340, and stages 26 and 27 share scene 4night.
		Play.Start("GameMenu", "clearFlag\t36\n");
		int x = 80 + 75 * (stage % 6) + 10;
		int y = 90 + 60 * (stage / 6) + 10;
		Play.Do("click 400 500", "mouse " + x + " " + y, "click " + x + " " + y, "wait 0.4");
		Assert.Equal(new[] { scene }, Play.asked);
	}

	[Fact]
	public void LockedStagesHaveNoButton()
	{
		// With clearFlag 7 three buttons show and there is no L2 label. The point 245 160 lies in
		// column 2, row 1, where stage 8 would be, and hovering it shows neither Go nor a 1-3
		// label.
		Play.Start("GameMenu", "clearFlag\t7\n");
		Play.Do("click 400 500");
		Assert.Equal(3, Play.Gui().FindAll(t => t.StartsWith("Button")).Count);
		Assert.DoesNotContain("Label L2", Play.Gui());
		Play.Do("mouse 245 160");
		Assert.DoesNotContain("Button Go", Play.Gui());
		Assert.DoesNotContain("Label 1-3", Play.Gui());
	}

	[Fact]
	public void ProgressIsLoadedFromPrefsAndSaved()
	{
		// The statics are cleared and the same prefs file is reopened before a fresh host start,
		// so the second L1 can only come from the file, which also holds the flag as written.
		Play.Start("GameMenu", "clearFlag\t6\n");
		Play.Do("click 400 500");
		Assert.Contains("Label L1", Play.Gui());
		Assert.Equal(2, Play.Gui().FindAll(t => t == "Button 1").Count);
		StageSelect.dataLoadFlag = false;
		StageSelect.clearFlag = 0;
		PlayerPrefs.Open(PlayerPrefs.path);
		Host.Start("GameMenu", Play.output);
		Assert.Contains("Label L1", Play.Gui());
		Assert.Contains("clearFlag\t6", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void APlayedStageLosesItsNewMark()
	{
		Play.Start("GameMenu");
		// Playing stage 0 and returning to the menu drops its NEW mark and writes playKaisuu0 as
		// 1.
		Play.Do("click 400 500", "mouse 100 100", "click 100 100", "wait 0.4", "scene GameMenu", "mouse 0 0");
		Assert.DoesNotContain("Label NEW", Play.Gui());
		Assert.Contains("playKaisuu0\t1", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void RetryResetsTheGameAndAsksForTheStage()
	{
		Play.Start("GameMenu");
		// Stage 13 is set as the chosen button and other statics are changed. Loading GMRetry must
		// reset them, keep highScore1 in prefs, and then ask for scene 2, stage 13's scene.
		StageSelect.buttonOnFlag = 13;
		StageSelect.highScore1 = 7;
		PlayerDamage.playerHitPoints = 0;
		CameraControl.score = 5;
		Boss1Behavier.underLife = 2;
		Play.Do("scene GMRetry");
		Assert.Equal(new[] { "GMRetry", "2" }, Play.asked);
		Assert.Equal(3, PlayerDamage.playerHitPoints);
		Assert.Equal(0, CameraControl.score);
		Assert.Equal(30, Boss1Behavier.underLife);
		Assert.Contains("highScore1\t7", File.ReadAllText(PlayerPrefs.path));
	}

	[Fact]
	public void AnUnbuiltSceneIsReportedAndTheSceneStays()
	{
		Play.Start("GameMenu");
		// An unknown scene name only prints a message, and the title stays drawn.
		Play.Do("scene Nowhere");
		Assert.Contains("scene Nowhere is not built here", Play.output.ToString());
		Assert.Equal(new[] { "Texture title", "Button START" }, Play.Gui());
	}

	[Fact]
	public void ABadCommandIsReportedAndThePlayGoesOn()
	{
		Play.Start("GameMenu");
		// The console streams are swapped for in-memory ones so Main reads these commands and its
		// output can be searched, and they are restored before the asserts run.
		TextWriter stdout = System.Console.Out;
		TextReader stdin = System.Console.In;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		System.Console.SetIn(new StringReader("wait\nwait soon\nclick 400 500\ngui\n"));
		int code = Program.Main(new[] { "GameMenu" });
		System.Console.SetOut(stdout);
		System.Console.SetIn(stdin);
		// A bare wait and wait soon are reported, yet Main returns 0 and the later click and gui
		// still run and print Stage Select.
		Assert.Equal(0, code);
		Assert.Contains("bad command wait:", output.ToString());
		Assert.Contains("bad command wait soon:", output.ToString());
		Assert.Contains("Stage Select", output.ToString());
	}
}
