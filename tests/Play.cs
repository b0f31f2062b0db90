// Drives the game through the host as a player would: start a scene, type commands, read what is drawn.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter output;
	public static List<string> asked;

	public static void Start(string scene, string prefs = "")
	{
		PlayerPrefs.path = Path.GetTempFileName();
		File.WriteAllText(PlayerPrefs.path, prefs);
		StageSelect.dataLoadFlag = false;
		StageSelect.stageSelectFlag = false;
		StageSelect.buttonOnFlag = -1;
		StageSelect.clearFlag = 0;
		StageSelect.tutorialFlag = 0;
		Scenes.menu = "StageSelect";
		UnityEngine.Random.Seed(1);
		output = new StringWriter();
		asked = new List<string>();
		Assert.True(Host.Start(scene, output));
		System.Func<string, System.Action> builder = Application.sceneBuilder;
		Application.sceneBuilder = name =>
		{
			asked.Add(name);
			return builder(name);
		};
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Do(line, output);
	}

	public static List<string> Gui()
	{
		List<string> texts = new List<string>();
		foreach (GUI.Entry e in GUI.lastFrame)
			texts.Add(e.kind + " " + e.text);
		return texts;
	}
}
