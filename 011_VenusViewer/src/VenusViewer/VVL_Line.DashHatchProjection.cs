using System;

namespace VenusViewer
{
    partial class VVL_Line
    {
        private void Init_a()
        {
        }

        public static unsafe int GetDashLine(DPOINT3 tV1st, DPOINT3 tV2nd, bb* pPitches, bc* pLines)
        {
            return -1;
        }

        public static unsafe int GetHatchLine(bc* pRegion, double dPitch, double a2, bc* pLines)
        {
            return -1;
        }

        public static unsafe int ProjectionTo2D(int bInXY, int bInYZ, bc* pPoints)
        {
            return 0;
        }

        public static unsafe int ProjectionToPlane(DPOINT3 tPlanePnt, DVECT3 tPlaneDir, bc* pPoints)
        {
            return 0;
        }
    }
}
