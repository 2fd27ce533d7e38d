using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Message : IDisposable
	{
		private VVL_Message()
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

		/// <summary>
		/// Returns -1 when the message queue cannot be opened; the message file path and the flag
		/// in g_bMessageInit are then left untouched.
		/// </summary>
		public unsafe static int MessageInit(sbyte* pOwnName, sbyte* pMsgFilePath)
		{
			int result;
			if (Module1.VC_OpenMsgQ(pOwnName, 0, 0, 0) != 0)
			{
				result = -1;
			}
			else
			{
				Module1.VC_Message_SetFilePath(pMsgFilePath);
				// g_bMessageInit is set only after the queue opened and the file path was stored, so it never
				// marks a half-done setup.
				Module1.g_bMessageInit = 1;
				result = 0;
			}
			return result;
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
