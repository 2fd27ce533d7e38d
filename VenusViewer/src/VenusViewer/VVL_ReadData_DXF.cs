using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_ReadData_DXF : IDisposable
	{
		private VVL_ReadData_DXF()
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
		/// Each axis setting is optional: a null pointer leaves the stored value in g_nReadDxfAxisXY, g_nReadDxfAxisYZ or g_nReadDxfAxisZX
		/// as it was.
		/// </summary>
		public unsafe static int SetParam_Axis(int* pAxisXY, int* pAxisYZ, int* pAxisZX)
		{
			if (pAxisXY != null)
			{
				Module1.g_nReadDxfAxisXY = *pAxisXY;
			}
			if (pAxisYZ != null)
			{
				Module1.g_nReadDxfAxisYZ = *pAxisYZ;
			}
			if (pAxisZX != null)
			{
				Module1.g_nReadDxfAxisZX = *pAxisZX;
			}
			return 0;
		}

		/// <summary>
		/// A null pointer leaves the stored g_nReadDxfSepText or g_nReadDxfOffsetStartPoint setting unchanged.
		/// </summary>
		public unsafe static int SetParam_SepText(int* pSepText, int* pOffsetStartPnt)
		{
			if (pSepText != null)
			{
				Module1.g_nReadDxfSepText = *pSepText;
			}
			if (pOffsetStartPnt != null)
			{
				Module1.g_nReadDxfOffsetStartPoint = *pOffsetStartPnt;
			}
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
