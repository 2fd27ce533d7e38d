using System;

namespace VenusViewer
{
    partial class VVL_Rendering
    {
        public static unsafe int FirstRedraw(int a0, void* pCallBack)
        {
            return 0;
        }

        public static unsafe int GetRedrawTime(int a0, uint* pTime)
        {
            return -1;
        }

        public static unsafe int ModDrawMode_AllViewPort(int a0, int a1)
        {
            return 0;
        }

        public static unsafe int ModViewLayout(int a0, int nMode)
        {
            return 0;
        }

        private void Init_a()
        {
        }
    }
}
