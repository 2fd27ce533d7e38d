/*
 * Quaternion helpers working on raw buffers of four doubles laid out x, y, z, w, with the scalar
 * at index 3. FromDirection checks and unwraps managed wrappers before handing a direction and an
 * output buffer to its pointer overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
namespace VenusViewer
{
	public partial class VVL_Quaternion : IDisposable
	{
		private VVL_Quaternion()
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

		public unsafe static int FromDirection(VVL_DVECT3 vDir, VVL_DOUBLEs vQuat)
		{
			int result;
			if (vDir == null)
			{
				result = -1;
			}
			else if (vQuat == null)
			{
				result = -1;
			}
			else if (vQuat.nCount != 4u)
			{
				result = -1;
			}
			else
			{
				// Once the count is confirmed as exactly 4, the element buffer is taken from a
				// 32-bit pointer stored at byte offset 8 of the list.
				double* quat = (double*)(*(int*)((byte*)vQuat.pList + 8));
				result = FromDirection(*vDir.pDir, quat);
			}
			return result;
		}

		/// <summary>
		/// Computes the Hamilton product left times right. pOut must not share storage with either
		/// input, because pOut[3] is written before the other components read index 3 of both
		/// inputs.
		/// </summary>
		public unsafe static int Multiply(double* pLeft, double* pRight, double* pOut)
		{
			pOut[3] = -*pLeft * *pRight + pRight[3] * pLeft[3] - pLeft[1] * pRight[1] - pLeft[2] * pRight[2];
			*pOut = pRight[3] * *pLeft + *pRight * pLeft[3] + pRight[2] * pLeft[1] - pLeft[2] * pRight[1];
			pOut[1] = pRight[3] * pLeft[1] + pLeft[3] * pRight[1] + pLeft[2] * *pRight - *pLeft * pRight[2];
			pOut[2] = pRight[3] * pLeft[2] + pRight[2] * pLeft[3] + *pLeft * pRight[1] - pLeft[1] * *pRight;
			return 0;
		}

		/// <summary>
		/// Negates x, y and z and keeps w. For a unit quaternion this gives its inverse rotation.
		/// </summary>
		private unsafe static int Conjugate(double* pIn, double* pOut)
		{
			*pOut = *pIn * -1.0;
			pOut[1] = pIn[1] * -1.0;
			pOut[2] = pIn[2] * -1.0;
			pOut[3] = pIn[3];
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
