using System;

namespace VenusViewer
{
    partial class VVL_Viewing
    {
        public static unsafe int CorrectViewDepth(int nRendId, int nVport, DBOX3 minMax)
        {
            return 0;
        }

        public static unsafe int GetOrthoViewSize(int nRendId, int nVport, double* pWid, double* pHgt)
        {
            return -1;
        }

        public static unsafe int GetPixelSize(int nRendId, int nVport, double* pSize)
        {
            return -1;
        }

        public static unsafe int GetViewAngle(int nRendId, int nVport, double* pAngle)
        {
            return Module1.VI_GetViewAngle(nRendId, nVport, pAngle);
        }

        public static unsafe int GetViewBox(int nRendId, int nVport, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetViewDepth(int nRendId, int nVport, double* pNear, double* pDepth)
        {
            return -1;
        }

        public static unsafe int GetViewProject(int nRendId, int nVport, int* pMode)
        {
            return Module1.VI_GetViewProject(nRendId, nVport, pMode);
        }

        public static unsafe int GetViewVolumeVtx(int nRendId, int nVport, DPOINT3* pPnts)
        {
            return -1;
        }

        public static unsafe int GetWHRatio(int nRendId, int nVport, double* pWHRatio)
        {
            return -1;
        }

        public static unsafe int ModBackColor(int nRendId, int a1, int nBackColor)
        {
            return 0;
        }

        public static unsafe int ModOrthoViewSize(int nRendId, int nVport, double dSize)
        {
            return 0;
        }

        public static unsafe int ModViewAngle(int nRendId, int nVport, double dAngle)
        {
            return Module1.VI_SetViewAngle(nRendId, nVport, dAngle);
        }

        public static unsafe int ModViewAxis(int nRendId, int a1, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewBorder(int nRendId, int a1, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewProject(int nRendId, int nVport, int nMode)
        {
            return Module1.VI_SetViewProject(nRendId, nVport, nMode);
        }

        public static unsafe int SetOrthoViewSize(int nRendId, int nVport, double dWid, double dHgt)
        {
            return 0;
        }

        public static unsafe int SetViewDepth(int nRendId, int nVport, double* pNear, double* pDepth)
        {
            return 0;
        }

        public static unsafe int SetWHRatio(int nRendId, int nVport, double dWHRatio)
        {
            return 0;
        }

        public static unsafe int AreaZoom(int nRendId, int nVport, int nStartX, int nStartY, int nEndX, int nEndY, DPOINT3* a6)
        {
            return 0;
        }

        public static unsafe int GetUpDir(DPOINT3 tV, DPOINT3 tRef, DVECT3* pUp)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
