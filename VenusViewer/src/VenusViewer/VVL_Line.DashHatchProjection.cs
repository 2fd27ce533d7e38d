/*
 * GetDashLine and GetHatchLine return -1 and leave pLines unwritten. Both projection calls return
 * 0 and leave pPoints unchanged, so no geometry is produced or altered.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Line
    {
        private void Init_a()
        {
        }

        public static unsafe int GetDashLine(DPOINT3 tV1st, DPOINT3 tV2nd, DoubleArray* pPitches, Point3Array* pLines)
        {
            return -1;
        }

        public static unsafe int GetHatchLine(Point3Array* pRegion, double dPitch, double dAngle, Point3Array* pLines)
        {
            return -1;
        }

        /// <summary>
        /// The bInXY and bInYZ flags are not read, so every combination gives the same result.
        /// </summary>
        public static unsafe int ProjectionTo2D(int bInXY, int bInYZ, Point3Array* pPoints)
        {
            return 0;
        }

        public static unsafe int ProjectionToPlane(DPOINT3 tPlanePnt, DVECT3 tPlaneDir, Point3Array* pPoints)
        {
            return 0;
        }
    }
}
