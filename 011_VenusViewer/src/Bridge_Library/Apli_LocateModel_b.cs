using System;

namespace Bridge_Library
{
    partial class Apli_LocateModel
    {
        public static unsafe int GetInfo_Names(TStringList* pNames)
        {
            return -1;
        }

        public static unsafe int ModModelInfo_ByEntyId(int nEntyId, int bDelete, sbyte nModFlg, DPOINT3 a3, DVECT3 a4, DVECT3 a5)
        {
            return 0;
        }

        public static unsafe int ModModelNaviLine(DPOINT3 a0, DVECT3 a1, DVECT3 a2, DBOX3 a3, int bText)
        {
            return 0;
        }

        private void InitDefault()
        {
        }
    }
}
