// The scene table: one builder for each scene name that the game loads, making the GameObjects that the
// Unity scene would hold, with the project's components and their inspector values.
using System;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public static string menu = "StageSelect";

	public static Action Builder(string name, TextWriter output)
	{
		Action build = null;
		switch (name)
		{
			case "GameMenu": build = GameMenu; break;
			case "GMRetry": build = GMRetry; break;
		}
		if (build == null)
			return null;
		return () =>
		{
			output.WriteLine("scene " + name);
			build();
		};
	}

	static T Blank<T>(string name) where T : UnityEngine.Object, new()
	{
		T o = new T();
		o.name = name;
		return o;
	}

	static void GameMenu()
	{
		GameObject menuObject = new GameObject("Menu");
		menuObject.AddComponent<AudioSource>();
		menuObject.AddComponent<AudioListenerVolume>();
		StageSelect s = menuObject.AddComponent<StageSelect>();
		s.guiSkinRe = Blank<GUISkin>("Re");
		s.guiSkin = Blank<GUISkin>("Skin");
		s.guiSkinEL = Blank<GUISkin>("EL");
		s.guiSkinSS = Blank<GUISkin>("SS");
		s.guiSkinNew = Blank<GUISkin>("New");
		s.buttonSizeX = 50;
		s.buttonSizeY = 40;
		s.buttonPositionX = 80;
		s.buttonPositionY = 90;
		s.eListSizeX = 250;
		s.eListSizeY = 40;
		s.eListPositionX = 540;
		s.eListPositionY = 50;
		s.eListHabaY = 28;
		s.choice = Blank<AudioClip>("choice");
		s.go = Blank<AudioClip>("go");
		s.title = Blank<Texture2D>("title");
		s.stageSelect = Blank<Texture2D>("stageSelect");
	}

	static void GMRetry()
	{
		new GameObject("Retry").AddComponent<Retry>();
	}
}
