/*
 * Passes fitting and viewpoint requests for a viewport to the engine using the global render id
 * Module1.g_nRendId. The other methods have empty bodies or return fixed values: GetRendArea
 * returns -1, and PlanViewCreate and RendAreaCreate return 0.
 */
using System;

namespace Bridge_Library
{
    partial class Apli_MainView
    {
        public static unsafe void CorrectView_Fullscreen()
        {
        }

        public static unsafe int SetFittingView_Ex(int nVport, int nMode, double dMargin, DBOX3 tMinMax)
        {
            return Module1.VI_FitView(Module1.g_nRendId, nVport, nMode, dMargin, tMinMax);
        }

        public static unsafe int SetViewpoint(int nVport, DPOINT3 tV, DPOINT3 tRef, DVECT3 tUp)
        {
            return VenusViewer.VVL_Viewing.SetViewEyes(Module1.g_nRendId, nVport, tV, tRef, tUp);
        }

        private void InitDefault()
        {
        }

        public static unsafe int GetRendArea()
        {
            return -1;
        }

        public static unsafe int PlanViewCreate(int nPlanId)
        {
            return 0;
        }

        public static unsafe int RendAreaCreate()
        {
            return 0;
        }
    }
}
