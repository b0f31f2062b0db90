// Drives the game through the host as a player would: start a scene, type commands, read what is drawn.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// These statics and the single prefs file are shared, which is why the assembly turns off parallel
/// tests.
/// </summary>
static class Play
{
	public static StringWriter output;
	public static List<string> asked;

	public static void Start(string scene, string prefs = "", string menu = "StageSelect")
	{
		// The same temp file is overwritten on every start, so no run sees an earlier run's prefs.
		string file = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		File.WriteAllText(file, prefs);
		PlayerPrefs.Open(file);
		StageSelect.dataLoadFlag = false;
		StageSelect.stageSelectFlag = false;
		StageSelect.buttonOnFlag = -1;
		StageSelect.clearFlag = 0;
		StageSelect.tutorialFlag = 0;
		Scenes.menu = menu;
		// A new run of the game starts with the statics as they are declared.
		PlayerDamage.playerHitPoints = 3;
		PlayerDamage.gameSetFlag = false;
		CameraControl.score = 0;
		CameraControl.enemyNumber = 0;
		CameraControl.cameraTotal = 0;
		TextureChange.aseFlag = false;
		TextureChange.laughFlag = false;
		CatcherBehavier.catcherFlag = false;
		LevelControl4B.turnEndFlag = false;
		LevelControl4B.missShotFlag = false;
		LevelControl4B.turnNumber = 0;
		LevelControl4B.numbersLife = 10;
		LastBossbehavier.hitPoints = 40;
		LastBossbehavier.shot1No = 0;
		LastBossbehavier.shot2No = 0;
		// A fixed seed and frame count make spawn positions and timings repeat across runs, so
		// exact asserts hold.
		UnityEngine.Random.Seed(1);
		Engine.frameCount = 0;
		output = new StringWriter();
		asked = new List<string>();
		Assert.True(Host.Start(scene, output));
		System.Func<string, System.Action> builder = Application.sceneBuilder;
		// The wrapper is installed after Host.Start, so asked never records the starting scene,
		// only those requested later.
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

static class Stage
{
	// Starts stage N from the stage select, as a player does: START, hover its button, Go.
	public static void Enter(int stage, int clearFlag, string menu = "StageSelect")
	{
		Play.Start("GameMenu", "clearFlag\t" + clearFlag + "\n", menu);
		// This is the grid of six columns used by the menu; for example, stage 9 is at (320, 160).
		int x = 80 + 75 * (stage % 6) + 10;
		int y = 90 + 60 * (stage / 6) + 10;
		Play.Do("click 400 500", "mouse " + x + " " + y, "click " + x + " " + y, "wait 0.4");
	}

	public static List<GameObject> Enemies()
	{
		List<GameObject> list = new List<GameObject>();
		foreach (GameObject go in Engine.SceneObjects())
			if (go.GetComponentInChildren(typeof(CameraRect)) && go.transform.parent == null)
				list.Add(go);
		return list;
	}

	// Brings in enemy N of the level's control T, as its timetable would.
	public static GameObject Spawn<T>(int number, Vector3 position) where T : MonoBehaviour
	{
		Object control = Object.FindObjectOfType(typeof(T));
		// This throws if T has no public field with that name, because GetField returns null.
		Transform prefab = (Transform)typeof(T).GetField("enemy" + number).GetValue(control);
		CameraControl.enemyNumber++;
		return ((Transform)Object.Instantiate(prefab, position, Quaternion.identity)).gameObject;
	}

	public static Transform Player()
	{
		return GameObject.FindWithTag("Player").transform;
	}

	// Turns the player toward a point with the Horizontal axis, as a player holding the arrow key would.
	public static void Aim(Vector3 point, float degreesPerFrame)
	{
		Transform player = Player();
		Vector3 d = point - player.position;
		float want = (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI);
		float diff = want - player.eulerAngles.y;
		while (diff > 180) diff -= 360;
		while (diff < -180) diff += 360;
		string sign = diff < 0 ? "-" : "";
		int frames = (int)(System.Math.Abs(diff) / degreesPerFrame);
		// For example, diff 100 at 3 per frame gives 33 frames and rest 1, so a 0.62 s wait and
		// then an axis value of about 0.167.
		float rest = System.Math.Abs(diff) - frames * degreesPerFrame;
		if (frames >= 2)
			Play.Do("axis Horizontal " + sign + "1", "wait " + ((frames - 2) * 0.02f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		else
			rest = System.Math.Abs(diff);
		Play.Do("axis Horizontal " + sign + (rest / degreesPerFrame / 2).ToString(System.Globalization.CultureInfo.InvariantCulture), "axis Horizontal 0");
	}

	public static GameObject Nearest()
	{
		GameObject best = null;
		foreach (GameObject go in Enemies())
			if (best == null || Vector3.Distance(go.transform.position, Player().position) < Vector3.Distance(best.transform.position, Player().position))
				best = go;
		return best;
	}

	public static string Hud(string name)
	{
		foreach (string t in Play.Gui())
			if (t.StartsWith("Label " + name))
				return t.Substring(t.IndexOf(':') + 1).Trim();
		return null;
	}

	// Aims at the nearest enemy and fires: a missile while there are any, else a beam.
	public static void FightUntil(System.Func<bool> done, float seconds)
	{
		// t counts passes at 0.3 each, not game time, so 900 allows 3000 passes. A MISSILE label
		// must be drawn, or the parse throws.
		for (float t = 0; t < seconds && !done(); t += 0.3f)
		{
			GameObject enemy = Nearest();
			if (enemy != null)
			{
				Aim(enemy.transform.position, 3);
				Play.Do(int.Parse(Hud("MISSILE")) > 0 ? "press X" : "press Z");
			}
			Play.Do("wait 0.2");
		}
	}

	// Shoots the stage's whole timetable down, lives topped up, and sees the clear raise clearFlag.
	public static void ClearByShooting(string rest, int clearFlag)
	{
		Assert.Equal(rest, Hud("REST"));
		PlayerDamage.playerHitPoints = 100;
		// The budget of 900 gives 3000 aim-and-fire passes.
		FightUntil(() => Hud("REST") == "0", 900);
		Assert.Contains("Label STAGE CLEAR !!", Play.Gui());
		Assert.Equal(clearFlag, StageSelect.clearFlag);
	}
}
