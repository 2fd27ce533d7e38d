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

        /// <summary> 10：部材のプロパティ一覧（名称=値）。ほかの操作はエンジンが受け付ける </summary>
        internal static unsafe int ParamControl(int nTopEntyId, int nModType, int nSet, int* pGet, hg* hMem, DBOX3* pBox, TStringList* pList, void* pData)
        {
            return Module1.dbv(nTopEntyId, nModType, nSet, 0, 0, hMem, pList, pData);
        }

        /// <summary> 視点を、名称（pSerch）とプロパティ（pFilter）の組ごとの部材の範囲に合わせる </summary>
        public static unsafe int ViewFitControl_Ex(TStringList* pSerch, TStringList* pFilter, int nGrpId, hg* hMem, DBOX3* pSetBox, int bViewBox, DBOX3* pOutBox)
        {
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            for (uint i = 0; i < Module1.StringListCount(pSerch); i++)
            {
                string sFilter = i < Module1.StringListCount(pFilter) ? Module1.AnsiText(Module1.StringListAt(pFilter, i)) : "";
                ids.AddRange(VenusEngine.Vns.Find(Module1.AnsiText(Module1.StringListAt(pSerch, i)), sFilter));
            }
            return FitView(ids);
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
