/*
 * Lets an intersection query be made with managed point and vector wrappers by unwrapping them for
 * the native-typed overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Pick : IDisposable
	{
		private VVL_Pick()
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
		/// All three wrappers are required, and a null one gives -1 before any native work. The
		/// position and direction are dereferenced and passed by value. The result point goes by
		/// pointer so the overload can fill it, while pHit and pHitId are passed through unchecked.
		/// </summary>
		public unsafe static int GetIntersectPnt(int nTopEntyId, VVL_DPOINT3 vIntPos, VVL_DVECT3 vIntDir, int bY, int* pHit, VVL_DPOINT3 vIntPnt, int* pHitId)
		{
			int result;
			if (vIntPos == null)
			{
				result = -1;
			}
			else if (vIntDir == null)
			{
				result = -1;
			}
			else if (vIntPnt == null)
			{
				result = -1;
			}
			else
			{
				result = GetIntersectPnt(nTopEntyId, *vIntPos.pPnt, *vIntDir.pDir, bY, pHit, vIntPnt.pPnt, pHitId);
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
