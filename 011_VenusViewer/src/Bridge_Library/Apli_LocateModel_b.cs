using System;

namespace Bridge_Library
{
    partial class Apli_LocateModel
    {
        public static unsafe int GetInfo_Names(TStringList* pNames)
        {
            return -1;
        }

        public static unsafe int ModModelInfo_ByEntyId(int nEntyId, int bDelete, sbyte nModFlg, DPOINT3 tPos, DVECT3 tScale, DVECT3 tRot)
        {
            return 0;
        }

        public static unsafe int ModModelNaviLine(DPOINT3 tPos, DVECT3 tScale, DVECT3 tRot, DBOX3 tBox, int bText)
        {
            return 0;
        }

        private void InitDefault()
        {
        }
    }
}
