/*
 * Queries and removes links between entities. GetLinkFrom returns -1 for a null list and otherwise
 * passes the list's native pointer to the raw overload. Delete forwards a from/to id pair to
 * VI_DelLink. Dispose releases nothing.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Link : IDisposable
	{
		private VVL_Link()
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
		public static unsafe int GetLinkFrom(int nLinkToId, VVL_LONGs vLinkFromIds)
		{
			if (vLinkFromIds == null)
			{
				return -1;
			}
			return VVL_Link.GetLinkFrom(nLinkToId, vLinkFromIds.pList);
		}
		public static int Delete(int nFromId, int nToId)
		{
			return Module1.VI_DelLink(nFromId, nToId);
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
