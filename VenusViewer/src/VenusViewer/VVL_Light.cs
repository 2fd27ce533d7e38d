/*
 * Static wrappers over native plan-view light calls: removing a light by number, setting a gain
 * through ModPlanViewLight, listing light numbers and reading one light's data. Each overload that
 * takes a wrapper returns -1 when the wrapper is null, and otherwise uses the native pointer the
 * wrapper holds. The instance constructor only runs Init_a, and disposing calls a Destroy that
 * does nothing.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Light : IDisposable
	{
		private VVL_Light()
		{
			this.Init_a();
		}
		private void Destroy()
		{
		}
		private void Init()
		{
			this.Init_a();
		}
		private void Term_a()
		{
		}
		public static int DelPlanViewLight(int nLightNo)
		{
			return Module1.VI_UndefGlbLgt_PV(nLightNo);
		}
		/// <summary>
		/// All other ModPlanViewLight arguments are fixed here; only the gain varies.
		/// </summary>
		public unsafe static int ModPlanViewLight_Bright_ViewPntLight(float fGain)
		{
			return Module1.ModPlanViewLight(0, 1, 0, fGain, 0);
		}
		public unsafe static int GetPlanViewLightNo(VVL_LONGs vLightNos)
		{
			if (vLightNos == null)
			{
				return -1;
			}
			return VVL_Light.GetPlanViewLightNo(vLightNos.pList);
		}
		/// <summary>
		/// Maps a native 0 to 0 and anything else to -1.
		/// </summary>
		public unsafe static int GetPlanViewLight(int nLgtNo, VD_LIGHT_NOTE_V2* pLight)
		{
			int result = -1;
			if (Module1.VI_GetGlbLgt_PV(nLgtNo, pLight) == 0)
			{
				result = ~result;
			}
			return result;
		}
		/// <summary>
		/// Returns -1 for a null wrapper. Otherwise it makes the same native call as the pointer
		/// overload, using the wrapper's pLight, and maps the result the same way.
		/// </summary>
		public unsafe static int GetPlanViewLight(int nLgtNo, VVL_LIGHT_INFO vLight)
		{
			if (vLight == null)
			{
				return -1;
			}
			VD_LIGHT_NOTE_V2* pLight = vLight.pLight;
			int result = -1;
			if (Module1.VI_GetGlbLgt_PV(nLgtNo, pLight) == 0)
			{
				result = ~result;
			}
			return result;
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.Destroy();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
