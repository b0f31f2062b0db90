using UnityEngine;

public class CatchPoint : MonoBehaviour 
{
	/// <summary>
	/// Static so other scripts read the position without a reference.
	/// </summary>
	public static float catcherX;
	public static float catcherZ;
	// Update is called once per frame
	void Update () 
	{
		// Update catcherX and catcherZ to this object's horizontal position.
		catcherX = transform.position.x;
		catcherZ = transform.position.z;
	}
}
