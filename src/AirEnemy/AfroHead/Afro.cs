/*
 * Detaches this object from its parent and adds a Rigidbody so it falls on its own; 0.3 s later it
 * zeroes its collider centre's y.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Afro : MonoBehaviour
{
	public BoxCollider boxC;

	public virtual IEnumerator Die()
	{
		base.transform.parent = null;
		base.gameObject.AddComponent(typeof(Rigidbody));
		yield return new WaitForSeconds(0.3f);
		boxC.center = new Vector3(boxC.center.x, 0, boxC.center.z);
	}

	public virtual void Main()
	{
	}
}
