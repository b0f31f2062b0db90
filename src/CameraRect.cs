/*
 * Keeps this object's camera viewport in step with a target rectangle held in CameraControl's
 * shared static arrays, indexed by a slot number that CameraControl hands out. Start claims the
 * slot, asks CameraControl to spawn it, and copies the targets as starting values. Each physics
 * step, FixedUpdate moves every current value a fixed step toward its target and writes the result
 * to the camera's rect, so changes to the targets show as a slide rather than a jump.
 * DestroyReport gives the slot back.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class CameraRect : MonoBehaviour
{
	/// <summary>
	/// Slot index used for every lookup into CameraControl's static arrays; set in Start from
	/// CameraNumbering.
	/// </summary>
	public int cameraNumber;
	/// <summary>
	/// Current viewport values, kept boxed and compared and stepped through RuntimeServices
	/// operator calls; they trail the targets in CameraControl.cameraXpoint, cameraYpoint,
	/// cameraXlength and cameraYlength.
	/// </summary>
	private object cameraXpointNow;
	private object cameraXlengthNow;
	private object cameraYpointNow;
	private object cameraYlengthNow;
	private CameraControl cameraControl;

	public virtual void Start()
	{
		// Start throws if no CameraControl exists in the scene, because the cast result is used
		// right away.
		cameraControl = (CameraControl)FindObjectOfType(typeof(CameraControl));
		cameraNumber = cameraControl.CameraNumbering();
		cameraControl.CameraSpawn(cameraNumber);
		// The targets are copied after CameraSpawn, so the viewport starts exactly on them and
		// only moves once CameraControl changes the arrays.
		cameraXpointNow = CameraControl.cameraXpoint[cameraNumber];
		cameraYpointNow = CameraControl.cameraYpoint[cameraNumber];
		cameraXlengthNow = CameraControl.cameraXlength[cameraNumber];
		cameraYlengthNow = CameraControl.cameraYlength[cameraNumber];
	}

	public virtual void FixedUpdate()
	{
		// Each axis moves at most one step per fixed update and only in one direction; when
		// current equals target, neither branch runs and the value stays put.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraXpointNow, CameraControl.cameraXpoint[cameraNumber])))
		{
			// After stepping, an overshoot snaps to the target, e.g. current 0.495 and target 0.5
			// gives 0.505, which is clamped to 0.5, so the value never oscillates around the
			// target.
			cameraXpointNow = RuntimeServices.InvokeBinaryOperator("op_Addition", cameraXpointNow, 0.01f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraXpointNow, CameraControl.cameraXpoint[cameraNumber]))) cameraXpointNow = CameraControl.cameraXpoint[cameraNumber];
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraXpointNow, CameraControl.cameraXpoint[cameraNumber])))
		{
			cameraXpointNow = RuntimeServices.InvokeBinaryOperator("op_Subtraction", cameraXpointNow, 0.01f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraXpointNow, CameraControl.cameraXpoint[cameraNumber]))) cameraXpointNow = CameraControl.cameraXpoint[cameraNumber];
		}
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraYpointNow, CameraControl.cameraYpoint[cameraNumber])))
		{
			cameraYpointNow = RuntimeServices.InvokeBinaryOperator("op_Addition", cameraYpointNow, 0.01f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraYpointNow, CameraControl.cameraYpoint[cameraNumber]))) cameraYpointNow = CameraControl.cameraYpoint[cameraNumber];
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraYpointNow, CameraControl.cameraYpoint[cameraNumber])))
		{
			cameraYpointNow = RuntimeServices.InvokeBinaryOperator("op_Subtraction", cameraYpointNow, 0.01f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraYpointNow, CameraControl.cameraYpoint[cameraNumber]))) cameraYpointNow = CameraControl.cameraYpoint[cameraNumber];
		}
		// Width and height move at 0.02 per step, twice the position rate, with the same overshoot
		// clamp.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraXlengthNow, CameraControl.cameraXlength[cameraNumber])))
		{
			cameraXlengthNow = RuntimeServices.InvokeBinaryOperator("op_Addition", cameraXlengthNow, 0.02f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraXlengthNow, CameraControl.cameraXlength[cameraNumber]))) cameraXlengthNow = CameraControl.cameraXlength[cameraNumber];
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraXlengthNow, CameraControl.cameraXlength[cameraNumber])))
		{
			cameraXlengthNow = RuntimeServices.InvokeBinaryOperator("op_Subtraction", cameraXlengthNow, 0.02f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraXlengthNow, CameraControl.cameraXlength[cameraNumber]))) cameraXlengthNow = CameraControl.cameraXlength[cameraNumber];
		}
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraYlengthNow, CameraControl.cameraYlength[cameraNumber])))
		{
			cameraYlengthNow = RuntimeServices.InvokeBinaryOperator("op_Addition", cameraYlengthNow, 0.02f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraYlengthNow, CameraControl.cameraYlength[cameraNumber]))) cameraYlengthNow = CameraControl.cameraYlength[cameraNumber];
		}
		else if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", cameraYlengthNow, CameraControl.cameraYlength[cameraNumber])))
		{
			cameraYlengthNow = RuntimeServices.InvokeBinaryOperator("op_Subtraction", cameraYlengthNow, 0.02f);
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", cameraYlengthNow, CameraControl.cameraYlength[cameraNumber]))) cameraYlengthNow = CameraControl.cameraYlength[cameraNumber];
		}
		// The boxed values are unboxed as floats here, so they must hold singles by this point.
		camera.rect = new Rect(RuntimeServices.UnboxSingle(cameraXpointNow), RuntimeServices.UnboxSingle(cameraYpointNow), RuntimeServices.UnboxSingle(cameraXlengthNow), RuntimeServices.UnboxSingle(cameraYlengthNow));
	}

	/// <summary>
	/// Releases the slot so CameraControl can reuse it.
	/// </summary>
	public virtual void DestroyReport()
	{
		// The flag is cleared before CameraDestroy runs, so that call already sees the slot marked
		// free.
		CameraControl.cameraFlag[cameraNumber] = 0;
		cameraControl.CameraDestroy(cameraNumber);
	}
}
