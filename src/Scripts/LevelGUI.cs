/*
 * Draws a 30-pixel bar across the top of the screen showing the static player life and the two
 * PlayerAction ammo counts. It adds a GameOver label once life is zero or below.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable]
public	class LevelGUI : MonoBehaviour {
	public	GUISkin	guiSkin;
	
	public	virtual	void Start() {
}
	
	public	virtual	void OnGUI() {
		GUI	.	skin = guiSkin;
		GUI	.	Box(new Rect(0, 0, Screen.width, 30), string	.	Empty);
		GUI	.	Label(new Rect( 10, -6f, 200, 50), 	("LIFE : ")+	(Convert.ToString(PlayerDamage.playerHitPoints)));
		GUI	.	Label(new Rect(200, -6f, 200, 50), 	("BEAM : ")+	(Convert.ToString(PlayerAction.ammo0)));
		GUI	.	Label(new Rect(410, -6f, 200, 50), 	("MISSILE : ")+	(Convert.ToString(PlayerAction.ammo1)));
		if (PlayerDamage.playerHitPoints <= 0) GUI.Label(new Rect(200, 250, 350.0f, 50), "GameOver");
	}
}
