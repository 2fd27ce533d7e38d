using System;

namespace Bridge_Library
{
    partial class Apli_LogData
    {
        public static unsafe int Create_PosModel(int nEntyId, DPOINT3 tPos, DVECT3 tVec, hg* pEntyIds)
        {
            return 0;
        }

        public static unsafe int Get_PosParentId(int nEntyId, hg* pPosIds)
        {
            return -1;
        }

        public static unsafe int GetEditData(int nEntyId, int* pTotalCnt, hg* pMemberId, hg* pShow, hg* pMat, hg* pCol)
        {
            return -1;
        }

        public static unsafe int GetLocateEditData(int nEntyId, int* pTotalCnt, hg* pLocateId, hg* pShow, hg* pMat, hg* pCol)
        {
            return -1;
        }

        public static unsafe int GetLogData(int nEntyId, AnsiString* pString, int* pType)
        {
            return -1;
        }

        public static unsafe int GetMeasureData(int nEntyId, int* pType, int* pSnap1, int* pSnap2, hg* pPicks, bc* pPnts, bg* pLines, bd* pVecs, bb* pDiss, double* pAngle, double* pRadius1, double* pRadius2)
        {
            return -1;
        }

        public static unsafe int GetMemoData(int nEntyId, AnsiString* pString)
        {
            return -1;
        }

        public static unsafe int GetPosData(int nEntyId, int* pShow, DPOINT3* pPos, DVECT3* pVec)
        {
            return -1;
        }

        public static unsafe int GetViewPointData(int nEntyId, DPOINT3* pV, DPOINT3* pRef, DVECT3* pUp, int* pInversion)
        {
            return -1;
        }

        public static unsafe int ModBoxClipInfo(int nEntyId, DVECT3* pVec, DPOINT3* pSize)
        {
            return 0;
        }

        public static unsafe int ModPosData(int nEntyId, int* pShow, DPOINT3* pPos, DVECT3* pVec)
        {
            return 0;
        }

        public static unsafe int SetBoxClipInfo(int nEntyId, DVECT3 tVec, DPOINT3 tBoxSize)
        {
            return 0;
        }

        public static unsafe int SetEditData(int nEntyId, hg* pMemberId, hg* pShow, hg* pMat, hg* pCol)
        {
            return 0;
        }

        public static unsafe int SetMeasureData(int nEntyId, int nType, int nSnap1, int nSnap2, int* pPicks, DPOINT3* pPnts, DLINE3* pLines, DVECT3* pVecs, double* pDiss, double dAngle, double dRadius1, double dRadius2)
        {
            return 0;
        }

        public static unsafe int SetViewPointData(int nEntyId, DPOINT3 tV, DPOINT3 tRef, DVECT3 tUp, int nInversion)
        {
            return 0;
        }

        private void InitDefault()
        {
        }
    }
}
