/*
 * Tilts this camera's aim toward the Player according to how far the camera has dropped below its
 * starting height.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraLookAt : MonoBehaviour
{
	private Transform target;
	public float firstPosi;
	public float aida;

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		firstPosi = transform.position.y;
		// With the target still, the aim starts 1 below the target and ends at y 1 when the camera
		// reaches y 1.
		aida = (1 - (target.position.y - 1)) / (firstPosi - 1);
	}

	public virtual void Update()
	{
		float syusei = aida * (firstPosi - transform.position.y);
		transform.LookAt(new Vector3(target.position.x, (target.position.y - 1) + syusei, target.position.z));
	}

	public virtual void LookAtOff()
	{
		transform.LookAt(new Vector3(target.position.x, transform.position.y, target.position.z));
		// Levels the aim, then removes this component so that Update stops re-aiming.
		DestroyObject(this);
	}

	public virtual void Main()
	{
	}
}
