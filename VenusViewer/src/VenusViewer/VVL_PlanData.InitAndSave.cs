/*
 * PlanInit and SavePre return 0 with no further work; the enum SavePre overload casts and forwards
 * here.
 */
using System;

namespace VenusViewer
{
    partial class VVL_PlanData
    {
        public static unsafe int PlanInit()
        {
            return 0;
        }

        public static unsafe int SavePre(int nIsClearTempData, int nIsSaveBackup)
        {
            return 0;
        }

        private void Init_a()
        {
        }
    }
}
