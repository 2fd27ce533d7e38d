/*
 * Records message box settings in shared Module1 globals: a display mode and whether a Win32 API
 * message box is used, along with its owner window handle. No box is shown here. Each setter
 * always returns 0 and only stores values for whatever later reads those globals.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_MessageBox : IDisposable
	{
		private VVL_MessageBox()
		{
			Init_a();
		}

		private void ReleaseManaged()
		{
		}

		private void Init()
		{
			Init_a();
		}

		private void Terminate()
		{
		}

		public static int SetMode(int nMode)
		{
			// Any mode other than 1 is stored as 0, so g_nMessageBoxMode only ever holds 0 or 1.
			Module1.g_nMessageBoxMode = ((nMode == 1) ? 1 : 0);
			return 0;
		}

		/// <summary>
		/// The flag and the owner handle are overwritten together, so passing a null handle clears
		/// any owner stored by an earlier call.
		/// </summary>
		public unsafe static int SetWin32Api(int bWin32Api, HWND__* hHandle)
		{
			Module1.g_bWin32ApiMessageBox = bWin32Api;
			Module1.g_hMessageBoxOwner = hHandle;
			return 0;
		}

		/// <summary>
		/// The enum is stored as its integer value, and the untyped handle is cast to a window
		/// handle before it is stored.
		/// </summary>
		public unsafe static int SetWin32Api(VVL_IS vWin32Api, void* hHandle)
		{
			Module1.g_bWin32ApiMessageBox = (int)vWin32Api;
			Module1.g_hMessageBoxOwner = (HWND__*)hHandle;
			return 0;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
