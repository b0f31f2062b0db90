/*
 * Gives the object a random roll in quarter turns once, at start.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Vector90Camera : MonoBehaviour
{
	public int random;

	public virtual void Start()
	{
		// Example: value 0.5 gives 2.5, truncated to 2, so a 180 degree roll.
		random = checked((int)(UnityEngine.Random.value * 3 + 1));
		transform.Rotate(Vector3.forward * 90 * random);
	}

	public virtual void Main()
	{
	}
}
