/*
 * Holds the player's hit points and game-over state as statics that the action scripts check
 * before firing. ApplyDamage plays a sound and subtracts the damage. The first time hit points
 * drop to zero or below, it calls Die, which tips the player over, disables whichever action
 * script is assigned and sets gameSetFlag. The Quit button plays a sound and loads "GameMenu" 0.4
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class PlayerDamage: MonoBehaviour {
	public static int playerHitPoints=3;
	public static bool gameSetFlag=false;
	private bool dead;
	public PlayerAction pAct;
	public PlayerActionLeg pActLeg;

	public AudioClip damageSound;
	public AudioClip back;

	// 開始時処理
	void Start () {
		object i = GetComponentInChildren(typeof(TextureChange));
	}
	
	// Update is called once per frame
	void Update () {
		// Quit処理
		if(Input.GetButtonDown("Quit")) StartCoroutine(Quit());
		}	

	// ダメージ処理
	public void ApplyDamage (int damage) {
		audio.PlayOneShot(damageSound);
		// The damage sound plays even after death, but the hit points no longer change. For
		// example, 3 hit points and a damage of 3 reach 0 and trigger Die.
		if(playerHitPoints <= 0) return;
		playerHitPoints -= damage;
		if (!dead && playerHitPoints <= 0) {
			Die ();
			dead=true;
		}
	}
	
	// Quit処理	-> Menu
	IEnumerator Quit(){
		audio.PlayOneShot(back);
		// Lets the back sound play for 0.4 s before the scene changes.
		yield return new WaitForSeconds (0.4f);
		Application.LoadLevel("GameMenu");
	}
	
	// 機体破壊(視覚要素)
	void Die () {
		// 機体倒れる　操縦停止
		transform.Rotate(270,0,0);
		transform.Translate(0,0,0);
		// If pAct is unassigned, this assumes the legged controller is present.
		if(pAct) pAct.enabled=false;
		else pActLeg.enabled=false;
		gameSetFlag=true;
	}
	}
