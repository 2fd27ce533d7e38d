/*
 * Exposes one static interference check between two entities' 3D polygons. Every argument goes to
 * VI_Interference_Check, which reports through pIntBox, pHit, pOn and pIntPnts. Instances hold
 * nothing native, so Dispose only follows the standard pattern.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Interference : IDisposable
	{
		private VVL_Interference()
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
		public unsafe static int Check(int nBaseEntyId, ViPolygon3* pvBasePolg3, int nCheckEntyId, ViPolygon3* pvCheckPolg3, DBOX3* pIntBox, int* pHit, int* pOn, Point3Array* pIntPnts)
		{
			return Module1.VI_Interference_Check(nBaseEntyId, pvBasePolg3, nCheckEntyId, pvCheckPolg3, pIntBox, pHit, pOn, pIntPnts);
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
