/*
 * Keeps one shared split-screen layout for camera slots 1 to 6 in static arrays. For each slot it
 * stores a used flag, an x/y position and a width/height, as multiples of the full screen (1, 0.5
 * or 0.333). CameraNumbering claims a free slot, CameraSpawn counts the new camera into
 * cameraTotal and rewrites the rects it affects, and CameraDestroy reflows the other slots when
 * one leaves. Slots pair into rows: 1 and 3 sit at y 0, 2 and 4 sit above them, and 5 and 6 are
 * highest. Every instance shares this state, along with enemyNumber and score.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CameraControl : MonoBehaviour
{
	/// <summary>
	/// Size units: x1 and y1 are the full width and height, x2 and y2 are halves, and x3 and y3 are
	/// about a third.
	/// </summary>
	public int x1 = 1;
	public float x2 = 0.5f;
	public float x3 = 0.333f;
	public int y1 = 1;
	public float y2 = 0.5f;
	public float y3 = 0.333f;
	/// <summary>
	/// Indexed by slot number. In cameraFlag, 0 marks a free slot and 1 a used one.
	/// </summary>
	public static UnityScript.Lang.Array cameraFlag = new UnityScript.Lang.Array(10);
	public static UnityScript.Lang.Array cameraDestroyFlag = new UnityScript.Lang.Array(10);
	public static UnityScript.Lang.Array cameraXpoint = new UnityScript.Lang.Array(10);
	public static UnityScript.Lang.Array cameraYpoint = new UnityScript.Lang.Array(10);
	public static UnityScript.Lang.Array cameraXlength = new UnityScript.Lang.Array(10);
	public static UnityScript.Lang.Array cameraYlength = new UnityScript.Lang.Array(10);
	/// <summary>
	/// Used-slot counts per row: sum for slots 1 and 3, sumMid for 2 and 4, sumUp for 5 and 6. They
	/// are recomputed at the start of every spawn and destroy call.
	/// </summary>
	private int sum;
	private int sumMid;
	private int sumUp;
	private int n;
	/// <summary>
	/// Number of live cameras. CameraSpawn adds one before it picks a layout, and CameraDestroy
	/// subtracts one after it reflows.
	/// </summary>
	public static int cameraTotal;
	public static int enemyNumber;
	public static int score;

	//point(width*n, height*n),         width(1 * n),    height(1 * n)

	public virtual void Start()
	{
		// Each instance's Start zeroes the shared arrays at indices 0 to 9. cameraTotal,
		// enemyNumber and score are not reset here.
		for (n = 0; n < 10; n++)
		{
			cameraFlag[n] = 0;
		}
		for (n = 0; n < 10; n++)
		{
			cameraDestroyFlag[n] = 0;
		}
		for (n = 0; n < 10; n++)
		{
			cameraXpoint[n] = 0;
		}
		for (n = 0; n < 10; n++)
		{
			cameraYpoint[n] = 0;
		}
		for (n = 0; n < 10; n++)
		{
			cameraXlength[n] = 0;
		}
		for (n = 0; n < 10; n++)
		{
			cameraYlength[n] = 0;
		}
	}

	/// <summary>
	/// Returns the lowest free slot from 1 to 9 and marks it used, or returns 0 when all are taken.
	/// If slot 3 is the only camera, slot 2 is handed out instead, so the second camera goes into
	/// the row above rather than beside it.
	/// </summary>
	public virtual int CameraNumbering()
	{
		int cameraNumber = 0;
		if (RuntimeServices.EqualityOperator(cameraFlag[3], 1) && cameraTotal == 1)
		{
			cameraFlag[2] = 1;
			cameraNumber = 2;
		}
		else
		{
			for (n = 1; n < 10; n++)
			{
				if (RuntimeServices.EqualityOperator(cameraFlag[n], 0))
				{
					cameraFlag[n] = 1;
					cameraNumber = n;
					return cameraNumber;
				}
			}
			cameraNumber = 0;
		}
		return cameraNumber;
	}

	public virtual void CameraSpawn(int no)
	{
		// The count is incremented first, so the switches below see the total including the new
		// camera, and the first spawn is case 1.
		cameraTotal = cameraTotal + 1;
		// The sums read the flags as they stand, so a slot already claimed through CameraNumbering
		// counts toward its row.
		sum = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[1], cameraFlag[3]));
		sumMid = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[2], cameraFlag[4]));
		sumUp = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[5], cameraFlag[6]));
		// Slots 1 and 3 form the lowest row. Its y is pinned to 0 and slot 3's height to a half
		// before the layout for the current count is chosen.
		if (no == 1 || no == 3)
		{
			cameraXpoint[1] = 0;
			cameraYpoint[1] = 0;
			cameraYpoint[3] = 0;
			cameraYlength[3] = y2;
			switch (cameraTotal)
			{
				case 1:
					cameraXlength[1] = x1;
					cameraYlength[1] = y1;
					break;
				// Two cameras: slot 1 keeps the full width but only the lower half (height 0.5).
				// All slots of the two upper rows are set to y 0.5 and height 0.5, ready for
				// whichever of them is in use.
				case 2:
					cameraXlength[1] = x1;
					cameraYlength[1] = y2;
					cameraYpoint[2] = y2;
					cameraYlength[2] = y2;
					cameraYpoint[4] = y2;
					cameraYlength[4] = y2;
					cameraYpoint[5] = y2;
					cameraYlength[5] = y2;
					cameraYpoint[6] = y2;
					cameraYlength[6] = y2;
					break;
				// Three cameras. If 1 and 3 are both used, they split the lower half side by side
				// at 0.5 width. If the middle and top rows hold one camera each, the screen
				// becomes three rows of thirds. Otherwise it becomes two rows of halves.
				case 3:
					// 自分以外片側に寄る、片側に二人
					if (sum == 2)
					{
						cameraXlength[1] = x2;
						cameraYlength[1] = y2;
						cameraXpoint[3] = x2;
						cameraXlength[3] = x2;
					}
					else if (sumMid == 1 && sumUp == 1)
					{
						cameraXlength[1] = x1;
						cameraYlength[1] = y3;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[4] = y3;
						cameraYlength[4] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					else
					{
						cameraXlength[1] = x1;
						cameraYlength[1] = y2;
						cameraYpoint[2] = y2;
						cameraYlength[2] = y2;
						cameraYpoint[4] = y2;
						cameraYlength[4] = y2;
						cameraYpoint[5] = y2;
						cameraYlength[5] = y2;
						cameraYpoint[6] = y2;
						cameraYlength[6] = y2;
					}
					break;
				// Four cameras. If 1 and 3 are both used, they share the lowest row at half width,
				// and that row shrinks to a third when the middle and top rows hold one each.
				// Otherwise slot 1 alone spans the lowest third.
				case 4:
					// 自分以外片側に寄る、片側に一人です。
					if (sum == 2)
					{
						if (sumMid == 1 && sumUp == 1)
						{
							cameraXlength[1] = x2;
							cameraYlength[1] = y3;
							cameraXpoint[3] = x2;
							cameraXlength[3] = x2;
							cameraYlength[3] = y3;
						}
						else
						{
							cameraXlength[1] = x2;
							cameraYlength[1] = y2;
							cameraXpoint[3] = x2;
							cameraXlength[3] = x2;
						}
					}
					else
					{
						cameraXlength[1] = x1;
						cameraYlength[1] = y3;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[4] = y3;
						cameraYlength[4] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					break;
				// Five cameras: the same split as four, except the lowest row is always a third
				// high.
				case 5:
					//　自分以外片側に寄る、片側に一人です。
					if (sum == 2)
					{
						cameraXlength[1] = x2;
						cameraYlength[1] = y3;
						cameraXpoint[3] = x2;
						cameraXlength[3] = x2;
						cameraYlength[3] = y3;
					}
					else
					{
						cameraXlength[1] = x1;
						cameraYlength[1] = y3;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[4] = y3;
						cameraYlength[4] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					break;
				// Six cameras: slots 1 and 3 each take half the width of the lowest third, giving
				// three rows of two.
				case 6:
					// 自分以外片側に寄る、片側に二人です。3ｘ2
					cameraXlength[1] = x2;
					cameraYlength[1] = y3;
					cameraXpoint[3] = x2;
					cameraXlength[3] = x2;
					cameraYlength[3] = y3;
					break;
			}
		}
		else if (no == 2 || no == 4)
		{
			// Slots 2 and 4 form the middle row, set by default to y 0.5 and height 0.5. The cases
			// below narrow it to a third or to half width.
			cameraXpoint[2] = 0;
			cameraYpoint[2] = y2;
			cameraYlength[2] = y2;
			cameraYpoint[4] = y2;
			cameraYlength[4] = y2;
			switch (cameraTotal)
			{
				// Two cameras, for example slots 1 and 2: slot 2 spans the full width from y 0.5
				// to 1, and slots 1 and 3 drop to y 0 with height 0.5.
				case 2:
					cameraXlength[2] = x1;
					cameraYpoint[1] = 0;
					cameraYlength[1] = y2;
					cameraYpoint[3] = 0;
					cameraYlength[3] = y2;
					break;
				// Three cameras. With 1 and 3 both used, slot 2 takes the whole upper half. With
				// one camera in each of the middle and top rows, slot 2 takes the middle third.
				// Otherwise 2 and 4 split the upper half at x 0 and x 0.5.
				case 3:
					// 自分以外片側に寄る、片側に二人
					if (sum == 2)
					{
						cameraXlength[2] = x1;
						cameraYlength[1] = y2;
						cameraYlength[3] = y2;
					}
					else if (sumMid == 1 && sumUp == 1)
					{
						cameraYlength[1] = y3;
						cameraXlength[2] = x1;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					else
					{
						cameraXlength[2] = x2;
						cameraYpoint[2] = y2;
						cameraYlength[2] = y2;
						cameraXpoint[4] = x2;
						cameraXlength[4] = x2;
						cameraYpoint[4] = y2;
						cameraYlength[4] = y2;
					}
					break;
				// Four cameras. With no top row (sumUp 0), 2 and 4 split the upper half. With both
				// middle slots used, they split a middle third. Otherwise slot 2 spans the middle
				// third alone, and the other rows become thirds at y 0 and y 0.666.
				case 4:
					// 自分以外片側に寄る、片側に一人です。
					if (sumUp == 0)
					{
						cameraXlength[2] = x2;
						cameraYpoint[2] = y2;
						cameraYlength[2] = y2;
						cameraXpoint[4] = x2;
						cameraXlength[4] = x2;
						cameraYpoint[4] = y2;
						cameraYlength[4] = y2;
					}
					else if (sumMid == 2)
					{
						cameraXlength[2] = x2;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraXpoint[4] = x2;
						cameraXlength[4] = x2;
						cameraYpoint[4] = y3;
						cameraYlength[4] = y3;
					}
					else
					{
						cameraXlength[2] = x1;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[1] = 0;
						cameraYlength[1] = y3;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					break;
				// Five cameras: like four, but the middle row is always a third high.
				case 5:
					//　自分以外片側に寄る、片側に一人です。
					if (sumMid == 2)
					{
						cameraXlength[2] = x2;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraXpoint[4] = x2;
						cameraXlength[4] = x2;
						cameraYpoint[4] = y3;
						cameraYlength[4] = y3;
					}
					else
					{
						cameraXlength[2] = x1;
						cameraYpoint[2] = y3;
						cameraYlength[2] = y3;
						cameraYpoint[1] = 0;
						cameraYlength[1] = y3;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y3;
						cameraYpoint[5] = y3 * 2;
						cameraYlength[5] = y3;
						cameraYpoint[6] = y3 * 2;
						cameraYlength[6] = y3;
					}
					break;
				case 6:
					// 自分以外片側に寄る、片側に二人です。3ｘ2
					cameraXlength[2] = x2;
					cameraYpoint[2] = y3;
					cameraYlength[2] = y3;
					cameraXpoint[4] = x2;
					cameraXlength[4] = x2;
					cameraYpoint[4] = y3;
					cameraYlength[4] = y3;
					break;
			}
		}
		else
		{
			// Any other slot number lands here, 5 and 6 included. Slot 5 sits at x 0 and slot 6 at
			// x 0.5 with half width, both in the top third (y about 0.666). Only totals 5 and 6
			// adjust anything further.
			cameraXpoint[5] = 0;
			cameraYpoint[5] = y3 * 2;
			cameraYlength[5] = y3;
			cameraXpoint[6] = x2;
			cameraXlength[6] = x2;
			cameraYpoint[6] = y3 * 2;
			cameraYlength[6] = y3;
			switch (cameraTotal)
			{
				// Five cameras: slot 5 spans the full top width, and the rows below are reset to
				// thirds.
				case 5:
					//　自分以外片側に寄る、片側に一人です。
					cameraXlength[5] = x1;
					cameraYlength[1] = y3;
					cameraYpoint[2] = y3;
					cameraYlength[2] = y3;
					cameraYpoint[3] = 0;
					cameraYlength[3] = y3;
					cameraYpoint[4] = y3;
					cameraYlength[4] = y3;
					break;
				// Six cameras: slot 5 narrows to half width beside slot 6.
				case 6:
					// 自分以外片側に寄る、片側に二人です。３ｘ２
					cameraXlength[5] = x2;
					break;
			}
		}
	}

	/// <summary>
	/// Reflows the surviving slots when slot no leaves. The row sums are read from the flags at
	/// call time: a sum of 0 for the leaving slot's row means neither slot in it is flagged, and 1
	/// means one still is. This method does not clear any flag itself.
	/// </summary>
	public virtual void CameraDestroy(int no)
	{
		sum = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[1], cameraFlag[3]));
		sumMid = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[2], cameraFlag[4]));
		sumUp = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", cameraFlag[5], cameraFlag[6]));
		// 死んだときに呼ばれる,座標をずらす
		if (no == 1 || no == 3)
		{
			// A row sum of 2 matches no case and leaves the layout unchanged.
			switch (sum)
			{
				case 0:
					// If both other rows are still used, they split the screen into halves, with
					// the middle row at y 0 and the top row at 0.5. Otherwise every other slot
					// gets the full height from y 0.
					if (sumMid > 0 && sumUp > 0)
					{
						// その他のflagが3枚セットのとき
						cameraYpoint[2] = 0;
						cameraYlength[2] = y2;
						cameraYpoint[4] = 0;
						cameraYlength[4] = y2;
						cameraYpoint[5] = y2;
						cameraYlength[5] = y2;
						cameraYpoint[6] = y2;
						cameraYlength[6] = y2;
					}
					else
					{
						// その他のflagが３枚。
						cameraYpoint[2] = 0;
						cameraYlength[2] = y1;
						cameraYpoint[4] = 0;
						cameraYlength[4] = y1;
						cameraYpoint[5] = 0;
						cameraYlength[5] = y1;
						cameraYpoint[6] = 0;
						cameraYlength[6] = y1;
					}
					break;
				// One camera remains in the row. Both slots 1 and 3 are widened to full width at x
				// 0, which covers the survivor whichever slot it is.
				case 1:
					// 自分以外片側に寄った、片側に一人だけのとき
					cameraXpoint[1] = 0;
					cameraXlength[1] = x1;
					cameraXpoint[3] = 0;
					cameraXlength[3] = x1;
					break;
			}
		}
		else if (no == 2 || no == 4)
		{
			// Same rule for the middle row: if it empties, the other rows refill the height, and
			// if one camera remains, it is widened to full width.
			switch (sumMid)
			{
				case 0:
					if (sum > 0 && sumUp > 0)
					{
						cameraYpoint[1] = 0;
						cameraYlength[1] = y2;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y2;
						cameraYpoint[5] = y2;
						cameraYlength[5] = y2;
						cameraYpoint[6] = y2;
						cameraYlength[6] = y2;
					}
					else
					{
						cameraYpoint[1] = 0;
						cameraYlength[1] = y1;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y1;
						cameraYpoint[5] = 0;
						cameraYlength[5] = y1;
						cameraYpoint[6] = 0;
						cameraYlength[6] = y1;
					}
					break;
				case 1:
					cameraXpoint[2] = 0;
					cameraXlength[2] = x1;
					cameraXpoint[4] = 0;
					cameraXlength[4] = x1;
					break;
			}
		}
		else if (no == 5 || no == 6)
		{
			switch (sumUp)
			{
				case 0:
					// If both lower rows are still used, slots 1 and 3 take the lower half and
					// slots 2 and 4 the upper half.
					if (sum > 0 && sumMid > 0)
					{
						cameraYpoint[1] = 0;
						cameraYlength[1] = y2;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y2;
						cameraYpoint[2] = y2;
						cameraYlength[2] = y2;
						cameraYpoint[4] = y2;
						cameraYlength[4] = y2;
					}
					else
					{
						cameraYpoint[2] = 0;
						cameraYlength[2] = y1;
						cameraYpoint[4] = 0;
						cameraYlength[4] = y1;
						cameraYpoint[1] = 0;
						cameraYlength[1] = y1;
						cameraYpoint[3] = 0;
						cameraYlength[3] = y1;
					}
					break;
				case 1:
					cameraXpoint[5] = 0;
					cameraXlength[5] = x1;
					cameraXpoint[6] = 0;
					cameraXlength[6] = x1;
					break;
			}
		}
		// The count drops by one after the reflow, whatever the row sums were.
		cameraTotal = (int)(cameraTotal - 1);
	}

	public virtual void Main()
	{
	}

	/// <summary>
	/// Sets the same values as the field initializers. Unity may overwrite these serialized fields
	/// with inspector values after construction.
	/// </summary>
	public CameraControl()
	{
		x1 = 1;
		x2 = 0.5f;
		x3 = 0.333f;
		y1 = 1;
		y2 = 0.5f;
		y3 = 0.333f;
	}
}
