using System;

namespace Bridge_Library
{
    partial class Apli_HitCheck
    {
        public static unsafe int GetHitPnt(int nEntyId1, int nEntyId2, int nSelfId, int nTargetId, int nSelfType, int nTargetType, int nCheckMode, int bNearCheck, int* pHit, bc* pOutPnts)
        {
            return -1;
        }

        private void InitDefault()
        {
        }
    }
}
