using System;

namespace VenusViewer
{
    partial class VVL_Viewing
    {
        public static unsafe int CorrectViewDepth(int a0, int nVport, DBOX3 minMax)
        {
            return 0;
        }

        public static unsafe int GetOrthoViewSize(int a0, int nVport, double* pWid, double* pHgt)
        {
            return -1;
        }

        public static unsafe int GetPixelSize(int a0, int nVport, double* pSize)
        {
            return -1;
        }

        public static unsafe int GetViewAngle(int a0, int nVport, double* pAngle)
        {
            return -1;
        }

        public static unsafe int GetViewBox(int a0, int nVport, DBOX3* pBox)
        {
            return -1;
        }

        public static unsafe int GetViewDepth(int a0, int nVport, double* pNear, double* pDepth)
        {
            return -1;
        }

        public static unsafe int GetViewProject(int a0, int nVport, int* pMode)
        {
            return -1;
        }

        public static unsafe int GetViewVolumeVtx(int a0, int nVport, DPOINT3* pPnts)
        {
            return -1;
        }

        public static unsafe int GetWHRatio(int a0, int nVport, double* pWHRatio)
        {
            return -1;
        }

        public static unsafe int ModBackColor(int a0, int a1, int nBackColor)
        {
            return 0;
        }

        public static unsafe int ModOrthoViewSize(int a0, int nVport, double dSize)
        {
            return 0;
        }

        public static unsafe int ModViewAngle(int a0, int nVport, double dAngle)
        {
            return 0;
        }

        public static unsafe int ModViewAxis(int a0, int a1, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewBorder(int a0, int a1, int nShow)
        {
            return 0;
        }

        public static unsafe int ModViewProject(int a0, int nVport, int nMode)
        {
            return 0;
        }

        public static unsafe int SetOrthoViewSize(int a0, int nVport, double dWid, double dHgt)
        {
            return 0;
        }

        public static unsafe int SetViewDepth(int a0, int nVport, double* pNear, double* pDepth)
        {
            return 0;
        }

        public static unsafe int SetViewEyes(int a0, int nVport, DPOINT3 a2, DPOINT3 a3, DVECT3 a4)
        {
            return 0;
        }

        public static unsafe int SetWHRatio(int a0, int nVport, double dWHRatio)
        {
            return 0;
        }

        public static unsafe int AreaZoom(int nRendId, int nVport, int nStartX, int nStartY, int nEndX, int nEndY, DPOINT3* a6)
        {
            return 0;
        }

        public static unsafe int GetUpDir(DPOINT3 a0, DPOINT3 a1, DVECT3* pUp)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
