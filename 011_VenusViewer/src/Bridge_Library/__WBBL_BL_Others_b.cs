using System;

namespace Bridge_Library
{
    partial class Apli_AreaZoom
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_CopyModel
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_Data
    {
        internal static unsafe int GetCopyData(int nEntyId, AnsiString* pFormerKey, AnsiString* pFormerName, AnsiString* pName, DPOINT3* pPnt)
        {
            return -1;
        }

        internal static unsafe int GetLocateData(int nEntyId, AnsiString* pName, int* pLocateId)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        internal static unsafe int ParamControl(int nTopEntyId, int nModType, int nSet, int* pGet, hg* hMem, DBOX3* pBox, TStringList* pList, void* pData)
        {
            return 0;
        }

        public static unsafe int ViewFitControl_Ex(TStringList* pSerch, TStringList* pFilter, int nGrpId, hg* hMem, DBOX3* pSetBox, int bViewBox, DBOX3* pOutBox)
        {
            return 0;
        }

        public static unsafe void UpdateData_Main()
        {
        }
    }
    partial class Apli_Debug
    {
        private void Init_a()
        {
        }
    }
    partial class Apli_Grid
    {
        private void Init_a()
        {
        }

        public static unsafe int Reset()
        {
            return 0;
        }
    }
    partial class Apli_Highlight
    {
        private void Init_a()
        {
        }

        public static unsafe int Set(int nAxm)
        {
            return 0;
        }
    }
    partial class BL_CallBack
    {
        private void Init_a()
        {
        }
    }
}
