// Stand-in for the Unity engine: game time, input that the host holds, the random generator, the screen,
// level loading through the host's scene table, and PlayerPrefs kept in a small text file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal const float fixedDeltaTime = 0.02f;

		/// <summary>
		/// Time advances a fixed 0.02 seconds per frame, so deltaTime is always 0.02 and time is
		/// frame count times 0.02; Unity's deltaTime is the measured length of the last frame.
		/// </summary>
		public static float time { get { return (float)(Engine.frameCount * (double)fixedDeltaTime); } }
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();

		internal static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		internal static void Press(string button)
		{
			switch (button.ToUpperInvariant())
			{
				case "Z": button = "Fire"; break;
				case "X": button = "Reload"; break;
				case "Q": button = "Quit"; break;
			}
			pressed.Add(button);
		}

		internal static void BeginFrame()
		{
			down = pressed;
			pressed = new HashSet<string>();
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}
	}

	public static class Random
	{
		static System.Random generator = NewGenerator(Environment.GetEnvironmentVariable("GAME_SEED"));

		internal static System.Random NewGenerator(string seed)
		{
			int n;
			return int.TryParse(seed, out n) ? new System.Random(n) : new System.Random();
		}

		internal static void Seed(int seed)
		{
			generator = new System.Random(seed);
		}

		public static float value { get { return (float)generator.NextDouble(); } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 800 by 600 here; Unity reports the real window size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
	}

	public static class Application
	{
		internal static Func<string, Action> sceneBuilder;
		internal static string pendingLevel;

		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}
	}

	public static class PlayerPrefs
	{
		internal static string path = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		// Takes the prefs from another file, as a new run of the game does.
		internal static void Open(string file)
		{
			path = file;
			values = null;
		}

		static Dictionary<string, int> Values()
		{
			if (values != null)
				return values;
			values = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.LastIndexOf('\t');
					int n;
					if (tab > 0 && int.TryParse(line.Substring(tab + 1), out n))
						values[line.Substring(0, tab)] = n;
				}
			return values;
		}

		public static int GetInt(string key)
		{
			int n;
			return Values().TryGetValue(key, out n) ? n : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
