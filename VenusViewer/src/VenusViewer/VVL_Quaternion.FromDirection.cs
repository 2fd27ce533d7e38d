/*
 * FromDirection returns 0 and leaves quat unwritten; Init_a does nothing.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Quaternion
    {
        public static unsafe int FromDirection(DVECT3 tDir, double* quat)
        {
            return 0;
        }

        private void Init_a()
        {
        }
    }
}
