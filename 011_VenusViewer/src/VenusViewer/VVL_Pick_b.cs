using System;

namespace VenusViewer
{
    partial class VVL_Pick
    {
        public static unsafe int AreaPick_End(hg* pEntyIds)
        {
            return -1;
        }

        public static unsafe int AreaPick_Set(int nEntyId, DBOX3* pBox, DPOINT3* pVtx, int nVtxCnt)
        {
            return -1;
        }

        public static unsafe int AreaPick_Start(int nRendId, int nVport, NPOINT2* pStart, NPOINT2* pEnd, double* pPickdepth)
        {
            return -1;
        }

        public static unsafe int GetGroundPos(int nRendId, int nVport, int nX, int nY, double dGroundPos, DPOINT3* pPos)
        {
            return -1;
        }

        public static unsafe int GetPixelInfo(int nRendId, int nVport, int nX, int nY, int* pEntyId, DPOINT3* pPos, DPOINT3* p1st, DPOINT3* p2nd, DPOINT3* p3rd)
        {
            return -1;
        }

        public static unsafe int GetPixelPos(int nRendId, int nVport, DPOINT3 pos, int* pX, int* pY)
        {
            return -1;
        }

        public static unsafe int GetPixelPos(int nRendId, int nVport, int nX, int nY, DPOINT3* pPos)
        {
            return -1;
        }

        public static unsafe int Pick(int nRendId, int nX, int nY, int* pEntyId, int* pAddInfo)
        {
            return -1;
        }

        public static unsafe int GetIntersectPnt(int nTopEntyId, DPOINT3 tIntPos, DVECT3 tIntDir, int bY, int* pHit, DPOINT3* pIntPnt, int* pHitId)
        {
            return -1;
        }

        private void Init_a()
        {
        }
    }
}
