/*
 * Rendering entry points that mostly return fixed codes; ModDrawMode_AllViewPort is the one that
 * acts, sending a single draw mode to each viewport.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Rendering
    {
        public static unsafe int FirstRedraw(int nRendId, void* pCallBack)
        {
            return 0;
        }

        public static unsafe int GetRedrawTime(int nRendId, uint* pTime)
        {
            return -1;
        }

        public static unsafe int ModDrawMode_AllViewPort(int nRendId, int nMode)
        {
            // Viewports are numbered 1 to 4; each VI_SetDrawMode result is ignored, so 0 comes
            // back even if one of them fails.
            for (int nVport = 1; nVport <= 4; nVport++)
                Module1.VI_SetDrawMode(nRendId, nVport, nMode);
            return 0;
        }

        public static unsafe int ModViewLayout(int nRendId, int nMode)
        {
            return 0;
        }

        private void Init_a()
        {
        }
    }
}
