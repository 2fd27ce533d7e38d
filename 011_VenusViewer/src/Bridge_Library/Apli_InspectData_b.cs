using System;

namespace Bridge_Library
{
    partial class Apli_InspectData
    {
        public static unsafe int GetAllData(hg* pEntyIds)
        {
            return -1;
        }

        internal static unsafe int GetData(int nEntyId, AnsiString* pString)
        {
            return -1;
        }

        private void InitDefault()
        {
        }
    }
}
