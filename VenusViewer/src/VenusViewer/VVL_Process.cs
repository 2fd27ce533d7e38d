/*
 * Moves and resizes a window, given as an untyped handle, through the Win32 MoveWindow call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Process : IDisposable
	{
		private VVL_Process()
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

		public unsafe static int MoveWindow(void* pWnd, int nX, int nY, int nWid, int nHgt)
		{
			// The 1 asks for a repaint. MoveWindow's result is ignored, so 0 is always returned.
			Module1.MoveWindow((HWND__*)pWnd, nX, nY, nWid, nHgt, 1);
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
