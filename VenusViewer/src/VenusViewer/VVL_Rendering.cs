/*
 * Static pass-through from managed callers to Module1's native rendering routines, plus an empty
 * disposable lifetime. Most redraw-style entry points refuse a rendering id of -1 before any
 * native call. They turn a native status of 0 into 0 and any other status into -1. Several methods
 * wrap a native draw with a flag that is set just before it and cleared right after, so the flag
 * covers only that one draw.
 */
using System;
using System.Runtime.InteropServices;

namespace VenusViewer
{
	public partial class VVL_Rendering : IDisposable
	{
		/// <summary>
		/// Construction hands setup to Init_a, just as Init does.
		/// </summary>
		private VVL_Rendering()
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

		public static int SetSoftwareVertexProcessing(int bSet)
		{
			// Starts at -1 and becomes 0 by bitwise complement when the native call returns 0,
			// since ~(-1) = 0; any nonzero native status leaves -1.
			int result = -1;
			if (Module1.VI_D3D_SetSoftwareVertexProcessing(bSet) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static unsafe int ModDisplayMode(int bWindowMode, uint* pHeight, uint* pWidth, uint* pRefreshRate)
		{
			return Module1.VG_D3D_ModDisplayMode(bWindowMode, pHeight, pWidth, pRefreshRate);
		}

		public static int ModShaderMode(int nFlg)
		{
			return Module1.VG_D3D_Shader_SetFlag(nFlg);
		}

		public static int ModShaderOption(int nType, int nFlg)
		{
			// Types 0, 1 and 2 choose the deferred, occlusion and shadow flag. Any other type
			// changes nothing and still returns 0.
			switch (nType)
			{
			case 0:
				Module1.VG_D3D_Shader_SetDeferredFlag(nFlg);
				break;
			case 1:
				Module1.VG_D3D_Shader_SetOcclusionFlag(nFlg);
				break;
			case 2:
				Module1.VG_D3D_Shader_SetShadowFlag(nFlg);
				break;
			}
			return 0;
		}

		public static int ProcShaderDepthBuffer(int nRendId)
		{
			// The depth-buffer flag is raised only for this one area draw and is cleared straight
			// after, so it is not left set for later calls.
			Module1.VG_D3D_Shader_SetDepthBufFlag(1);
			Module1.VG_DrwRendArea(nRendId, 0, 524288u);
			Module1.VG_D3D_Shader_SetDepthBufFlag(0);
			return 0;
		}

		public static int SetDrawStopCheckFlg(int nFlg)
		{
			Module1.VG_SetDrawStopCheckFlg(nFlg);
			return 0;
		}

		public static int SetLineSizeFlg(int nFlg)
		{
			Module1.VG_D3D_SetLineSizeFlag((sbyte)nFlg);
			return 0;
		}

		public static int SetFontSize(int nSmall, int nBasic, int nMidium, int nLarge)
		{
			return Module1.VG_D3D_SetFontSize(nSmall, nBasic, nMidium, nLarge);
		}

		public static int SetIsDrawMeshFlg(int nFlg)
		{
			return Module1.VG_D3D_SetIsDrawMeshFlg(nFlg);
		}

		public static int Redraw(int nRendId)
		{
			// A rendering id of -1 is refused with -1 and never reaches native code.
			if (nRendId == -1)
			{
				return -1;
			}
			// The shader pre-pass runs before the redraw, but only the redraw status decides the
			// result.
			Module1.VG_D3D_Shader_ShaderProcPreBefore(nRendId);
			int result = -1;
			if (Module1.VI_Redraw(nRendId) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static int Redraw_Ex(int nRendId, int nVportId)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			int result = -1;
			if (Module1.VI_Redraw_Ex(nRendId, nVportId) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static int AntiAlias_Redraw(int nRendId)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			// Resets the anti-alias state and draws the area once, ignoring that draw's status,
			// before the anti-alias passes begin.
			Module1.VI_D3D_AntiAlias_Reset();
			Module1.VI_Redraw(nRendId);
			int nPass = 0;
			// Runs exactly 11 passes: after the eleventh successful call nPass reaches 11 and the
			// method returns 0. The first nonzero pass status stops the loop with -1.
			while (true)
			{
				if (Module1.VI_D3D_AntiAlias_Redraw(nRendId, 0) != 0)
				{
					return -1;
				}
				nPass++;
				if (nPass >= 11)
				{
					return 0;
				}
			}
		}

		public static int Redraw_AllowStop(int nRendId)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			// Stop checking is switched on only around this redraw and switched off again before
			// the status is converted.
			Module1.VG_SetDrawStopCheckFlg(1);
			int redraw = Module1.VI_Redraw(nRendId);
			Module1.VG_SetDrawStopCheckFlg(0);
			int result = -1;
			if (redraw == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static int RedrawON(int nRendId)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			int result = -1;
			if (Module1.VI_RedrawON(nRendId) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static int RedrawOFF(int nRendId)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			int result = -1;
			if (Module1.VI_RedrawOFF(nRendId) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static unsafe int ChkRedrawFlag(int nRendId, int* pRedrawFlag)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			int result = -1;
			if (Module1.VI_ChkRedrawFlag(nRendId, pRedrawFlag) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static int FormResize(int nRendId, int nWid, int nHgt)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			int result = -1;
			if (Module1.VI_ResizeRendArea(nRendId, nWid, nHgt) == 0)
			{
				result = ~result;
			}
			return result;
		}

		public static unsafe int ModViewLayoutNo(int nRendId, int nNo)
		{
			// Accepts layout numbers 1 to 4 only. For nNo=0 the cast gives (uint)(-1), far above
			// 3, and nNo=5 gives 4, so both return -1.
			if ((uint)(nNo - 1) <= 3u)
			{
				int result = -1;
				if (Module1.VI_SetViewLayout(nRendId, nNo, 0) == 0)
				{
					result = ~result;
				}
				return result;
			}
			return -1;
		}

		public static int SetSmooth(int nRendId, int nFlg, float fAngle)
		{
			// Both branches store the angle first. A flag other than 0 or 1 skips smoothing, yet
			// every display entity is still refreshed below.
			if (nFlg == 1)
			{
				Module1.VI_SetSmoothInfo(fAngle);
				Module1.VI_SmoothAll();
			}
			else if (nFlg == 0)
			{
				Module1.VI_SetSmoothInfo(fAngle);
				Module1.VI_NosmoothAll();
			}
			VVL_Entity.UpdateAllDispEnty();
			return 0;
		}

		public static int ModDrawMode(int nRendId, int nMode)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			// The mode is set for viewport 4 only (ModDrawMode_AllViewPort sets all four), and the native
			// result is returned unchanged.
			return Module1.VI_SetDrawMode(nRendId, 4, nMode);
		}

		public static int SetBackImageOption(int nR, int nG, int nB)
		{
			return Module1.VG_D3D_SetDrawPixelsOption(nR, nG, nB);
		}

		public static unsafe int SetBackImageOption(int* pStrech, DVECT2* pScale, NPOINT2* pOffset)
		{
			return Module1.VG_D3D_SetDrawPixelsOption(pStrech, pScale, pOffset);
		}

		public static unsafe int SetBackImageOption(int* pStrech, VVL_DVECT2 vScale, VVL_NPOINT2 vOffset)
		{
			NPOINT2* offset;
			DVECT2* scale;
			// A null wrapper is passed on as a null pointer instead of being rejected.
			if (vScale != null)
			{
				scale = vScale.pDir;
			}
			else
			{
				scale = null;
			}
			if (vOffset != null)
			{
				offset = vOffset.pPnt;
			}
			else
			{
				offset = null;
			}
			return Module1.VG_D3D_SetDrawPixelsOption(pStrech, scale, offset);
		}

		public static int SetBackObject(int nRendId, int nOnOff)
		{
			// Any value other than 1 turns the back object off.
			if (nOnOff == 1)
			{
				Module1.VI_SetFlag_BackObject(1);
			}
			else
			{
				Module1.VI_SetFlag_BackObject(0);
			}
			return 0;
		}

		public static int SetAntiAliasRedraw(int nRendId, int nOnOff)
		{
			if (nRendId == -1)
			{
				return -1;
			}
			if (nOnOff == 1)
			{
				Module1.VI_AntiAlias_SetUseFlag(1);
				Module1.VI_AntiAlias_SetRendArea(nRendId, 1);
			}
			else
			{
				// Turning off ends anti-aliasing first, then clears the use flag and the area
				// setting, which is the reverse of the on path.
				Module1.VG_AntiAlias_End();
				Module1.VI_AntiAlias_SetUseFlag(0);
				Module1.VI_AntiAlias_SetRendArea(nRendId, 0);
			}
			return 0;
		}

		public static int SetPartialZoomSetting(int nFlag, double dLeft, double dRight, double dTop, double dBottom)
		{
			return Module1.VG_D3D_ModVwvol_PartialZoom_Frustum(nFlag, dLeft, dRight, dTop, dBottom);
		}

		/// <summary>
		/// Release runs only on the disposing path; a call with false does nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Suppresses finalization once disposal has run.
			GC.SuppressFinalize(this);
		}
	}
}
