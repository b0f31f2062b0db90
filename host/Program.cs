// The start: builds a scene from the project's classes, runs the frame loop and reads typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class Program
{
	/// <summary>
	/// Arguments are read left to right. "--menu X" picks the menu component that the GameMenu
	/// scene adds. Any other argument names the start scene, and the last one given wins.
	/// </summary>
	public static int Main(string[] args)
	{
		string scene = "GameMenu";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--menu" && i + 1 < args.Length)
				Scenes.menu = args[++i];
			else
				scene = args[i];
		}
		// The exit code is 1 when the start scene has no builder, and no command is read.
		if (!Host.Start(scene, Console.Out))
			return 1;
		string line;
		// End of input stops the loop and returns 0, the same as "quit".
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Host.Do(line, Console.Out))
					break;
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				// A command with too few words (for example "click 10") throws
				// IndexOutOfRangeException, and a word that is not a number throws
				// FormatException. Both are reported and the loop goes on. Any other exception
				// ends the program.
				Console.Out.WriteLine("bad command " + line.Trim() + ": " + e.Message);
			}
		}
		return 0;
	}
}

public static class Host
{
	public static bool Start(string scene, TextWriter output)
	{
		// This is installed before the first build, so every later lookup through
		// Application.sceneBuilder goes to the same scene table. An unknown name returns null and
		// leaves the current scene.
		Application.sceneBuilder = name =>
		{
			Action builder = Scenes.Builder(name, output);
			if (builder == null)
				output.WriteLine("scene " + name + " is not built here; the current scene stays");
			return builder;
		};
		Action build = Application.sceneBuilder(scene);
		if (build == null)
			return false;
		Engine.Clear();
		build();
		// One frame runs before the first command is read.
		Engine.Step();
		return true;
	}

	public static bool Do(string line, TextWriter output)
	{
		// A null separator splits on any white space, and RemoveEmptyEntries drops the gaps
		// between repeated spaces. A blank line does nothing and keeps the loop going.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		switch (w[0])
		{
			case "mouse":
				Event.current.mousePosition = new Vector2(Number(w[1]), Number(w[2]));
				Frames(2);
				break;
			case "click":
				Event.current.mousePosition = new Vector2(Number(w[1]), Number(w[2]));
				GUI.click = Event.current.mousePosition;
				Frames(2);
				break;
			case "press":
				Input.Press(w[1]);
				Frames(2);
				break;
			case "axis":
				Input.SetAxis(w[1], Number(w[2]));
				Frames(2);
				break;
			case "wait":
				// Seconds are turned into frames. For example, 1 s at a deltaTime of 0.02 gives 50
				// frames. A wait shorter than half a frame rounds to 0, and a negative wait runs
				// no frames.
				Frames((int)Math.Round(Number(w[1]) / Time.deltaTime));
				break;
			case "gui":
				foreach (GUI.Entry e in GUI.lastFrame)
					output.WriteLine(e);
				break;
			case "objects":
				foreach (GameObject go in Engine.SceneObjects())
					output.WriteLine(go.name + " [" + go.tag + "] " + go.transform.position);
				break;
			case "scene":
				Application.LoadLevel(w[1]);
				Frames(2);
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("unknown command " + w[0]);
				break;
		}
		return true;
	}

	static float Number(string s)
	{
		// The invariant culture makes "0.5" parse alike on every machine locale. "0,5" throws
		// FormatException.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Step();
	}
}
