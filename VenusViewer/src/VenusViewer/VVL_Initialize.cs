/*
 * Controls library-wide startup, reset and shutdown through globals in Module1: the active flag,
 * main window handle, log and message switches, and the condition code. PreInit and Reset both
 * begin with InitEngine and return -1 if it fails. TermProc and Shutdown both clear the active
 * flag. Instances hold no native state, so Dispose frees nothing.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Initialize : IDisposable
	{
		private VVL_Initialize()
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
		/// <summary>
		/// Copies the active flag that PreInit sets to 1 and TermProc or Shutdown set to 0. A null
		/// pointer is ignored, and the method always returns 0.
		/// </summary>
		public static unsafe int GetLibraryActiveState(int* pState)
		{
			if (pState != null)
			{
				*pState = Module1.g_bLibraryActive;
			}
			return 0;
		}
		public unsafe static int SetMainWindowHandle(void* hWnd)
		{
			Module1.g_hMainWnd = hWnd;
			return 0;
		}
		/// <summary>
		/// Fails with -1 if InitEngine reports nonzero. Otherwise the view is set up with redraw off
		/// before the environment file loads, and only then is the library marked active.
		/// </summary>
		public static int PreInit()
		{
			if (Module1.InitEngine() != 0)
			{
				return -1;
			}
			VVL_ViewManage.ViewInit();
			VVL_ViewManage.RedrawOFF();
			VVL_EnvFile.SystemEnvLoad();
			Module1.g_bLibraryActive = 1;
			return 0;
		}
		/// <summary>
		/// With bPreProc equal to 1, the existing view and plan data are torn down first. Any
		/// failing step returns -1 at once and leaves the later steps undone.
		/// </summary>
		public static int Reset(int bPreProc)
		{
			if (Module1.InitEngine() != 0)
			{
				return -1;
			}
			if (bPreProc == 1)
			{
				if (VVL_ViewManage.ViewDelete() != 0)
				{
					return -1;
				}
				VVL_PlanData.Delete();
			}
			if (VVL_PlanData.PlanInit() != 0)
			{
				return -1;
			}
			if (VVL_ViewManage.UpdateRendAreaId() != 0)
			{
				return -1;
			}
			if (VVL_ViewManage.ViewCreate() != 0)
			{
				return -1;
			}
			// ~(-1) is 0, so the method returns 0 only when LayerInit returns 0.
			int result = -1;
			if (VVL_Layer.LayerInit() == 0)
			{
				result = ~result;
			}
			return result;
		}
		public static int DirectXDeviceReset()
		{
			Module1.VG_D3D_DeviceReset();
			return 0;
		}
		public static int DirectXDeviceQuery()
		{
			return Module1.VG_D3D_Query();
		}
		/// <summary>
		/// Shuts down messaging, the octree map and the engine before the active flag is cleared.
		/// </summary>
		public static int TermProc()
		{
			VVL_Message.MessageTerm();
			VVL_Map.ClearOctreeMap();
			Module1.VI_Term();
			Module1.g_bLibraryActive = 0;
			return 0;
		}
		public static int Shutdown()
		{
			Module1.g_bLibraryActive = 0;
			// The return below is reached only if this call comes back.
			Module1.exit(1);
			return 0;
		}
		public static int SetLogFileOut(int bLogOut)
		{
			Module1.g_bLogFileOut = bLogOut;
			return 0;
		}
		public static int SetMessageShow(int nShow)
		{
			Module1.g_nMessageShow = nShow;
			return 0;
		}
		public static unsafe int GetVenusConditionCode(int* pCC)
		{
			if (pCC != null)
			{
				*pCC = Module1.g_nConditionCode;
			}
			return 0;
		}
		/// <summary>
		/// Writes the condition code into the first int of the VVL_CC struct.
		/// </summary>
		public static unsafe int GetVenusConditionCode(VVL_CC* vCC)
		{
			if (vCC != null)
			{
				*(int*)vCC = Module1.g_nConditionCode;
			}
			return 0;
		}
		private static int Venus_Term()
		{
			// Maps a VI_Term result of 0 to 0 and any other result to -1.
			int result = -1;
			if (Module1.VI_Term() == 0)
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
