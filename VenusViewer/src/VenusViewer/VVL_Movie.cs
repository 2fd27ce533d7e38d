/*
 * Lets managed callers query the compression list through a VVL_TStringList wrapper. A null
 * wrapper is rejected with -1. Otherwise the wrapper's native string-list pointer is passed to the
 * pointer overload, and that overload's result is returned unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Movie : IDisposable
	{
		private VVL_Movie()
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

		public unsafe static int GetCompress(VVL_TStringList vCompList)
		{
			int result;
			if (vCompList == null)
			{
				result = -1;
			}
			else
			{
				result = GetCompress(vCompList.pStringList);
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
