/*
 * GetPlanViewLightNo returns -1 and leaves pLightNos unwritten, and Init_a runs no code.
 */
using System;

namespace VenusViewer
{
    partial class VVL_Light
    {
        private void Init_a()
        {
        }

        public static unsafe int GetPlanViewLightNo(IntArray* pLightNos)
        {
            return -1;
        }
    }
}
