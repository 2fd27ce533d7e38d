/*
 * Exposes viewing operations to callers, mostly as static wrappers that either forward to Module1
 * native routines or write Module1 globals that tune view movement. Several methods translate
 * between external move ids, internal move items and their opposites using fixed switch tables.
 * The private key and mouse helpers pick a move item from per-modifier and per-button globals held
 * in Module1, so their result depends on whatever those globals hold when they are called.
 * Instances are created only inside the class, and Dispose follows the usual pattern.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
	public partial class VVL_Viewing : IDisposable
	{
		/// <summary>
		/// Only code inside this class can create an instance; all setup runs in Init_a.
		/// </summary>
		private VVL_Viewing()
		{
			Init_a();
		}

		private void Release()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Term_a()
		{
		}

		/// <summary>
		/// Calls the eye-move routine with mode 1 and a zero amount.
		/// </summary>
		public static int MoveViewEyesDummy(int nRendId, int nVport)
		{
			// The result starts at -1, and its bitwise complement gives 0 when the native call
			// returns 0; any nonzero native status leaves -1.
			int result = -1;
			if (Module1.VI_Move3DVwCurEyes(nRendId, nVport, 1, 0.0) == 0)
			{
				result = ~result;
			}
			return result;
		}

		/// <summary>
		/// Translates an external id into an internal move item. Ids 1 to 10 are remapped, while
		/// 21–24, 31–34, 41–42 and 51–52 pass through unchanged. Unknown ids give -1, and the
		/// function always returns 0.
		/// </summary>
		public static unsafe int Get_MoveItem(int nId, int* pItem)
		{
			// *pItem is written on every path with no null check, so pItem must point to writable
			// memory; for example, id 3 gives item 11 and id 7 gives item 3.
			switch (nId)
			{
			case 1:
				*pItem = 1;
				break;
			case 2:
				*pItem = 2;
				break;
			case 3:
				*pItem = 11;
				break;
			case 4:
				*pItem = 12;
				break;
			case 5:
				*pItem = 9;
				break;
			case 6:
				*pItem = 10;
				break;
			case 7:
				*pItem = 3;
				break;
			case 8:
				*pItem = 4;
				break;
			case 9:
				*pItem = 5;
				break;
			case 10:
				*pItem = 6;
				break;
			case 21:
				*pItem = 21;
				break;
			case 22:
				*pItem = 22;
				break;
			case 23:
				*pItem = 23;
				break;
			case 24:
				*pItem = 24;
				break;
			case 31:
				*pItem = 31;
				break;
			case 32:
				*pItem = 32;
				break;
			case 33:
				*pItem = 33;
				break;
			case 34:
				*pItem = 34;
				break;
			case 41:
				*pItem = 41;
				break;
			case 42:
				*pItem = 42;
				break;
			case 51:
				*pItem = 51;
				break;
			case 52:
				*pItem = 52;
				break;
			default:
				*pItem = -1;
				break;
			}
			// The return value is 0 even for an unknown id, so callers can spot an unknown id only
			// by *pItem being -1.
			return 0;
		}

		/// <summary>
		/// Returns the opposite item of each pair, for example 1↔2, 9↔10, 11↔12 and 21↔22; 0 maps
		/// to itself. Unknown items give -1, whereas Get_ReverseItem gives 0.
		/// </summary>
		public static unsafe int Get_ReverseMoveItem(int nItem, int* pItem)
		{
			// Like Get_MoveItem, this writes *pItem on every path without a null check; for
			// example, item 31 gives 32 and item 52 gives 51.
			switch (nItem)
			{
			case 0:
				*pItem = 0;
				break;
			case 1:
				*pItem = 2;
				break;
			case 2:
				*pItem = 1;
				break;
			case 3:
				*pItem = 4;
				break;
			case 4:
				*pItem = 3;
				break;
			case 5:
				*pItem = 6;
				break;
			case 6:
				*pItem = 5;
				break;
			case 9:
				*pItem = 10;
				break;
			case 10:
				*pItem = 9;
				break;
			case 11:
				*pItem = 12;
				break;
			case 12:
				*pItem = 11;
				break;
			case 21:
				*pItem = 22;
				break;
			case 22:
				*pItem = 21;
				break;
			case 23:
				*pItem = 24;
				break;
			case 24:
				*pItem = 23;
				break;
			case 31:
				*pItem = 32;
				break;
			case 32:
				*pItem = 31;
				break;
			case 33:
				*pItem = 34;
				break;
			case 34:
				*pItem = 33;
				break;
			case 41:
				*pItem = 42;
				break;
			case 42:
				*pItem = 41;
				break;
			case 51:
				*pItem = 52;
				break;
			case 52:
				*pItem = 51;
				break;
			default:
				*pItem = -1;
				break;
			}
			return 0;
		}

		/// <summary>
		/// Like Get_ReverseMoveItem, but it also pairs 7↔8 and drops 11↔12. Unknown items give 0,
		/// not -1.
		/// </summary>
		public static unsafe int Get_ReverseItem(int nItem, int* pItem)
		{
			switch (nItem)
			{
			case 0:
				*pItem = 0;
				break;
			case 1:
				*pItem = 2;
				break;
			case 2:
				*pItem = 1;
				break;
			case 3:
				*pItem = 4;
				break;
			case 4:
				*pItem = 3;
				break;
			case 5:
				*pItem = 6;
				break;
			case 6:
				*pItem = 5;
				break;
			case 7:
				*pItem = 8;
				break;
			case 8:
				*pItem = 7;
				break;
			case 9:
				*pItem = 10;
				break;
			case 10:
				*pItem = 9;
				break;
			case 21:
				*pItem = 22;
				break;
			case 22:
				*pItem = 21;
				break;
			case 23:
				*pItem = 24;
				break;
			case 24:
				*pItem = 23;
				break;
			case 31:
				*pItem = 32;
				break;
			case 32:
				*pItem = 31;
				break;
			case 33:
				*pItem = 34;
				break;
			case 34:
				*pItem = 33;
				break;
			case 41:
				*pItem = 42;
				break;
			case 42:
				*pItem = 41;
				break;
			case 51:
				*pItem = 52;
				break;
			case 52:
				*pItem = 51;
				break;
			// Because item 0 also maps to 0, a result of 0 alone does not show whether nItem was
			// known.
			default:
				*pItem = 0;
				break;
			}
			return 0;
		}

		/// <summary>
		/// The value is stored in a shared Module1 global without any range check, so it affects
		/// every later reader of that global.
		/// </summary>
		public static int SetUpsideDownMode(int bUpsideDown)
		{
			Module1.g_bUpsideDownMode = bUpsideDown;
			return 0;
		}

		public static int SetKeepCurHeightMode(int bKeepCurHeight)
		{
			Module1.g_bKeepCurHeightMode = bKeepCurHeight;
			return 0;
		}

		/// <summary>
		/// A null pointer is skipped, and the function still returns 0.
		/// </summary>
		public static unsafe int GetHitCheckMode(int* pHitCheck)
		{
			if (pHitCheck != null)
			{
				*pHitCheck = Module1.g_nHitCheckMode;
			}
			return 0;
		}

		/// <summary>
		/// The gain is stored exactly as given and is read elsewhere through the Module1 global.
		/// </summary>
		public static int SetViewDirModeGain(double dVDIR_Gain)
		{
			Module1.g_dViewDirGain = dVDIR_Gain;
			return 0;
		}

		/// <summary>
		/// The flag and the gain are set together, so a caller who changes only one must pass the
		/// current value of the other.
		/// </summary>
		public static int SetViewAngleGain(int bVAGL_Gain, double dVAGL_Gain)
		{
			Module1.g_bUseViewAngleGain = bVAGL_Gain;
			Module1.g_dViewAngleGain = dVAGL_Gain;
			return 0;
		}

		/// <summary>
		/// A null wrapper becomes a null center pointer, which goes to the pointer overload, the
		/// same path the six-argument overload takes.
		/// </summary>
		public static unsafe int AreaZoom(int nRendId, int nVport, int nStartX, int nStartY, int nEndX, int nEndY, VVL_DPOINT3 vCenter)
		{
			DPOINT3* center;
			if (vCenter != null)
			{
				center = vCenter.pPnt;
			}
			else
			{
				center = null;
			}
			return AreaZoom(nRendId, nVport, nStartX, nStartY, nEndX, nEndY, center);
		}

		public static unsafe int AreaZoom(int nRendId, int nVport, int nStartX, int nStartY, int nEndX, int nEndY)
		{
			// The cast to DPOINT3* picks the pointer overload and avoids calling this overload
			// again.
			return AreaZoom(nRendId, nVport, nStartX, nStartY, nEndX, nEndY, (DPOINT3*)null);
		}

		/// <summary>
		/// Both bounds are stored exactly as given, and no ordering between dMin and dMax is
		/// enforced here.
		/// </summary>
		public static int ModViewAngleMinMax(double dMin, double dMax)
		{
			Module1.g_dViewAngleMin = dMin;
			Module1.g_dViewAngleMax = dMax;
			return 0;
		}

		/// <summary>
		/// The three output pointers go straight to the native getter, and its status is returned
		/// unchanged rather than mapped to 0 or -1.
		/// </summary>
		public static unsafe int GetViewVisibleArea(double* pCenterU, double* pCenterV, double* pScale)
		{
			return Module1.VI_GetVisibleAreaOfView(pCenterU, pCenterV, pScale);
		}

		/// <summary>
		/// This is the setter that matches GetViewVisibleArea, and it also returns the native
		/// status unchanged.
		/// </summary>
		public static int ModViewVisibleArea(double dCenterU, double dCenterV, double dScale)
		{
			return Module1.VI_SetVisibleAreaOfView(dCenterU, dCenterV, dScale);
		}

		/// <summary>
		/// Any null wrapper gives -1 before native data is read. The two points are then
		/// dereferenced and passed by value, while the up vector goes by pointer.
		/// </summary>
		public static unsafe int GetUpDir(VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp)
		{
			if (vV == null)
			{
				return -1;
			}
			if (vRef == null)
			{
				return -1;
			}
			if (vUp == null)
			{
				return -1;
			}
			return GetUpDir(*vV.pPnt, *vRef.pPnt, vUp.pDir);
		}

		/// <summary>
		/// The direction is corrected before the eye balance is reset.
		/// </summary>
		public static int CorrectView(int nRendId, int nVport)
		{
			Module1.VI_CorrectVwDirection(nRendId, nVport, Module1.coy);
			Module1.VI_SetEyeDefBalance(nRendId, nVport);
			return 0;
		}

		/// <summary>
		/// pTotal is forwarded as given, and the native status is returned without the 0/-1 mapping
		/// used by MoveViewEyesDummy.
		/// </summary>
		public static unsafe int GetTotalPlgnCnt(int nRendId, int nVport, uint* pTotal)
		{
			return Module1.VI_GetNumOfDispTri(nRendId, nVport, pTotal);
		}

		/// <summary>
		/// A null wrapper passes a null box pointer to the pointer overload.
		/// </summary>
		public static unsafe int GetViewBox(int nRendId, int nVport, VVL_DBOX3 vBox)
		{
			DBOX3* box;
			if (vBox != null)
			{
				box = vBox.pBox;
			}
			else
			{
				box = null;
			}
			return GetViewBox(nRendId, nVport, box);
		}

		/// <summary>
		/// Shift is checked before Ctrl, and Ctrl before Alt, so when several are held the first
		/// match wins. Keys outside 0 to 3 leave *pItem unwritten.
		/// </summary>
		private static unsafe int Get_CurMoveItem_Key(int nKey, int bShift, int bCtrl, int bAlt, int* pItem)
		{
			// Each modifier counts as held only when it is exactly 1. For example, UP with bShift
			// 0, bCtrl 1 and bAlt 1 gives g_nCtrlUpKeyMoveItem, and bShift 2 counts as not held.
			switch (nKey)
			{
			case (int)VVL_KEY.UP:
				if (bShift == 1)
				{
					*pItem = Module1.g_nShiftUpKeyMoveItem;
				}
				else if (bCtrl == 1)
				{
					*pItem = Module1.g_nCtrlUpKeyMoveItem;
				}
				else if (bAlt == 1)
				{
					*pItem = Module1.g_nAltUpKeyMoveItem;
				}
				else
				{
					*pItem = Module1.g_nUpKeyMoveItem;
				}
				break;
			case (int)VVL_KEY.DOWN:
				if (bShift == 1)
				{
					*pItem = Module1.g_nShiftDownKeyMoveItem;
				}
				else if (bCtrl == 1)
				{
					*pItem = Module1.g_nCtrlDownKeyMoveItem;
				}
				else if (bAlt == 1)
				{
					*pItem = Module1.g_nAltDownKeyMoveItem;
				}
				else
				{
					*pItem = Module1.g_nDownKeyMoveItem;
				}
				break;
			case (int)VVL_KEY.LEFT:
				if (bShift == 1)
				{
					*pItem = Module1.g_nShiftLeftKeyMoveItem;
				}
				else if (bCtrl == 1)
				{
					*pItem = Module1.g_nCtrlLeftKeyMoveItem;
				}
				else if (bAlt == 1)
				{
					*pItem = Module1.g_nAltLeftKeyMoveItem;
				}
				else
				{
					*pItem = Module1.g_nLeftKeyMoveItem;
				}
				break;
			case (int)VVL_KEY.RIGHT:
				if (bShift == 1)
				{
					*pItem = Module1.g_nShiftRightKeyMoveItem;
				}
				else if (bCtrl == 1)
				{
					*pItem = Module1.g_nCtrlRightKeyMoveItem;
				}
				else if (bAlt == 1)
				{
					*pItem = Module1.g_nAltRightKeyMoveItem;
				}
				else
				{
					*pItem = Module1.g_nRightKeyMoveItem;
				}
				break;
			}
			// The return value is 0 whether or not *pItem was written, so callers should set
			// *pItem before calling if an unmatched key must be detected.
			return 0;
		}

		private static unsafe int Get_CurMoveItem_Mouse(int nMouse, int nButton, int bVptFix, int* pItem)
		{
			// With the viewport fixed, the mouse mapping is constant and the button is ignored.
			// Mouse values outside 0 to 3 leave *pItem unwritten in either branch.
			if (bVptFix == 1)
			{
				// The fixed table gives reverse pairs in twos: mouse 0 and 1 give items 6 and 5,
				// and mouse 2 and 3 give items 3 and 4, matching the pairs in Get_ReverseMoveItem.
				switch (nMouse)
				{
				case 0:
					*pItem = 6;
					break;
				case 1:
					*pItem = 5;
					break;
				case 2:
					*pItem = 3;
					break;
				case 3:
					*pItem = 4;
					break;
				}
				return 0;
			}
			// Without a fixed viewport, the button picks a stored item; for example, mouse 1 with
			// the right button gives g_nRightDragDownMoveItem.
			switch (nMouse)
			{
			case 0:
				if (nButton == (int)VVL_BUTTON.LEFT)
				{
					*pItem = Module1.g_nLeftDragUpMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.RIGHT)
				{
					*pItem = Module1.g_nRightDragUpMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.CENTER)
				{
					*pItem = Module1.g_nCenterDragUpMoveItem;
				}
				else
				{
					*pItem = Module1.g_nOtherDragUpMoveItem;
				}
				break;
			case 1:
				if (nButton == (int)VVL_BUTTON.LEFT)
				{
					*pItem = Module1.g_nLeftDragDownMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.RIGHT)
				{
					*pItem = Module1.g_nRightDragDownMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.CENTER)
				{
					*pItem = Module1.g_nCenterDragDownMoveItem;
				}
				else
				{
					*pItem = Module1.g_nOtherDragDownMoveItem;
				}
				break;
			// Mouse values 2 and 3 have no entry for an unknown button and give -1, while 0 and 1
			// fall back to a stored item.
			case 2:
				if (nButton == (int)VVL_BUTTON.LEFT)
				{
					*pItem = Module1.g_nLeftDragLeftMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.RIGHT)
				{
					*pItem = Module1.g_nRightDragLeftMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.CENTER)
				{
					*pItem = Module1.g_nCenterDragLeftMoveItem;
				}
				else
				{
					*pItem = -1;
				}
				break;
			case 3:
				if (nButton == (int)VVL_BUTTON.LEFT)
				{
					*pItem = Module1.g_nLeftDragRightMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.RIGHT)
				{
					*pItem = Module1.g_nRightDragRightMoveItem;
				}
				else if (nButton == (int)VVL_BUTTON.CENTER)
				{
					*pItem = Module1.g_nCenterDragRightMoveItem;
				}
				else
				{
					*pItem = -1;
				}
				break;
			}
			return 0;
		}

		/// <summary>
		/// Release runs only when disposing is true, that is, when called from the public Dispose
		/// and not during finalization.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
			}
		}

		/// <summary>
		/// SuppressFinalize runs after cleanup, so the garbage collector does not call the
		/// finalizer for this object later.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
