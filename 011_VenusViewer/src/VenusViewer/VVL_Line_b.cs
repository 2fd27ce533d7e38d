using System;

namespace VenusViewer
{
    partial class VVL_Line
    {
        private void Init_a()
        {
        }

        public static unsafe int GetDashLine(DPOINT3 a0, DPOINT3 a1, bb* pPitches, bc* pLines)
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

        public static unsafe int ProjectionToPlane(DPOINT3 a0, DVECT3 a1, bc* pPoints)
        {
            return 0;
        }
    }
}
