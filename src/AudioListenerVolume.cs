/*
 * Lowers all game audio to 0.4 of full volume once, when the object starts.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioListenerVolume : MonoBehaviour
{
	public virtual void Start()
	{
		AudioListener.volume = 0.4f;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}

	public AudioListenerVolume()
	{
	}
}
