/*
 * Each frame picks the renderer's main texture from two shared static flags: ase wins over laugh,
 * and the laugh face reverts to normal after more than three seconds past laughTimeStart.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class TextureChange : MonoBehaviour
{
	public Texture2D heroNormal;

	public Texture2D heroLaugh;

	public Texture2D heroAse;

	public static bool aseFlag;

	public static bool laughFlag;

	public static object laughTimeStart;

	public object laughTimeNow;

	static TextureChange()
	{
	}

	public virtual void Update()
	{
		if (TextureChange.aseFlag)
		{
			this.renderer.material.mainTexture = heroAse;
		}
		else if (TextureChange.laughFlag)
		{
			this.renderer.material.mainTexture = heroLaugh;
			this.laughTimeNow = Time.time;
			// Both times are typed object, so subtraction and comparison use Boo runtime dispatch;
			// for example, start 10.0 and now 13.5 give 3.5, which exceeds 3.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", RuntimeServices.InvokeBinaryOperator("op_Subtraction", laughTimeNow, laughTimeStart), 3)))
			{
				TextureChange.laughFlag = false;
				this.renderer.material.mainTexture = heroNormal;
			}
		}
		else
		{
			this.renderer.material.mainTexture = heroNormal;
		}
	}

	public virtual void Ase()
	{
		this.renderer.material.mainTexture = heroAse;
	}

	public virtual void Main()
	{
	}
}
