/*
 * Static line-geometry helpers that unwrap point, direction and list wrappers and hand their
 * native pointers or values to pointer overloads for 2D projection, plane projection, dash lines
 * and hatch lines. Each wrapper overload checks its arguments in order and returns -1 at the first
 * null one. MergeLineData only validates the input list and may reserve capacity on it.
 * Dispose(bool) is empty here, so disposing does no cleanup.
 */
using System.Runtime.InteropServices;
using System;

namespace VenusViewer
{
	public partial class VVL_Line : IDisposable
	{
		private VVL_Line()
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
		public static unsafe int ProjectionTo2D(int bInXY, int bInYZ, VVL_DPOINT3s vPoints)
		{
			if (vPoints == null)
			{
				return -1;
			}
			return VVL_Line.ProjectionTo2D(bInXY, bInYZ, vPoints.pList);
		}
		public static unsafe int ProjectionToPlane(VVL_DPOINT3 vPlanePnt, VVL_DVECT3 vPlaneDir, VVL_DPOINT3s vPoints)
		{
			if (vPlanePnt == null)
			{
				return -1;
			}
			if (vPlaneDir == null)
			{
				return -1;
			}
			if (vPoints == null)
			{
				return -1;
			}
			// The point and the direction are dereferenced into values, while the point list stays
			// a pointer.
			return VVL_Line.ProjectionToPlane(*vPlanePnt.pPnt, *vPlaneDir.pDir, vPoints.pList);
		}
		/// <summary>
		/// Needs both pointers. Fails with -1 when the value at byte offset 4 is below 2. When the
		/// value at offset 0 is below 1, ReservePoint3Array is called with 1. pOut is never written here.
		/// </summary>
		public unsafe static int MergeLineData(Point3Array* pLines, Point3Array* pOut)
		{
			if (pLines != null && pOut != null)
			{
				if (*(uint*)((byte*)pLines + 4) < 2u)
				{
					return -1;
				}
				if (1u > *(uint*)pLines)
				{
					Module1.ReservePoint3Array(pLines, 1u);
				}
				return 0;
			}
			return -1;
		}
		/// <summary>
		/// Repeats the pointer overload's checks inline rather than calling it. vOut.pList must be
		/// non-null, but it is never written.
		/// </summary>
		public unsafe static int MergeLineData(VVL_DPOINT3s vLines, VVL_DPOINT3s vOut)
		{
			if (vLines == null)
			{
				return -1;
			}
			if (vOut == null)
			{
				return -1;
			}
			Point3Array* pLines = vLines.pList;
			int result;
			if (pLines != null && vOut.pList != null)
			{
				// A value of 0 or 1 at offset 4 fails here, and 2 or more goes on to the capacity
				// check.
				if (*(uint*)((byte*)pLines + 4) < 2u)
				{
					result = -1;
				}
				else
				{
					if (1u > *(uint*)pLines)
					{
						Module1.ReservePoint3Array(pLines, 1u);
					}
					result = 0;
				}
			}
			else
			{
				result = -1;
			}
			return result;
		}
		public unsafe static int GetDashLine(VVL_DPOINT3 v1st, VVL_DPOINT3 v2nd, VVL_DOUBLEs vPitches, VVL_DPOINT3s vLines)
		{
			if (v1st == null)
			{
				return -1;
			}
			if (v2nd == null)
			{
				return -1;
			}
			if (vPitches == null)
			{
				return -1;
			}
			if (vLines == null)
			{
				return -1;
			}
			return VVL_Line.GetDashLine(*v1st.pPnt, *v2nd.pPnt, vPitches.pList, vLines.pList);
		}
		/// <summary>
		/// Uses a fixed hatch angle of 45.0.
		/// </summary>
		public unsafe static int GetHatchLine(Point3Array* pRegion, double dPitch, Point3Array* pLines)
		{
			return VVL_Line.GetHatchLine(pRegion, dPitch, 45.0, pLines);
		}
		/// <summary>
		/// Unlike the other wrappers, this ignores the disposing flag and never calls Destroy,
		/// which is empty anyway.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
