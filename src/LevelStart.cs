/*
 * Start menu: each button enables LevelControl with a difficulty and removes this menu, and a
 * frame counter is shown and saved to PlayerPrefs.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class LevelStart : MonoBehaviour
{
	public LevelControl levelC;
	public GUISkin guiSkin;
	public int playTime;

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		if (GUI.Button(new Rect(300, 230, 200, 100), "NORMAL"))
		{
			// NORMAL only disables this component, while HARD and TEST destroy it; in each case
			// OnGUI and Update stop, so playTime stops counting.
			levelC.enabled = true;
			LevelControl.difficulty = 1;
			this.enabled = false;
		}
		if (GUI.Button(new Rect(300, 400, 200, 100), "HARD"))
		{
			levelC.enabled = true;
			LevelControl.difficulty = 2;
			Destroy(this);
		}
		if (GUI.Button(new Rect(30, 500, 200, 80), "TEST"))
		{
			levelC.enabled = true;
			LevelControl.difficulty = 0;
			Destroy(this);
		}
		GUILayout.Label("Arrow Key : Rotation");
		GUILayout.Label("Z Key : Beam");
		GUILayout.Label("X Key : Missile");
		GUILayout.Label("Defeat 25 Enemies !");
		GUILayout.Label(" " + playTime);
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Counts frames, not seconds, and writes the count every frame under the "Player Score"
		// key.
		playTime++;
		PlayerPrefs.SetInt("Player Score", playTime);
	}
}
