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
        private void Init_a()
        {
        }

        /// <summary>
        /// 表示状態の操作（BL_PARAMCONTROL）：表示・非表示はエンティティ（配下も）に、マテリアル（透過など）の
        /// 変更・リセットはエンジンに預ける。描画だけの操作は受け付けるだけ
        /// </summary>
        internal static unsafe int ParamControl(int nTopEntyId, int nModType, int nSet, int* pGet, hg* hMem, DBOX3* pBox, TStringList* pList, void* pData)
        {
            switch (nModType)
            {
                case (int)BL_PARAMCONTROL.SHOW: VenusViewer.VVL_Entity.Show(nTopEntyId, 1); break;
                case (int)BL_PARAMCONTROL.NOSHOW: VenusViewer.VVL_Entity.NoShow(nTopEntyId, 1); break;
                case (int)BL_PARAMCONTROL.MOD_MAT: VenusEngine.VenusStore.Keep("material/" + nTopEntyId, nSet); break;
                case (int)BL_PARAMCONTROL.RESET_MAT:
                case (int)BL_PARAMCONTROL.RESET_CLEARMAT: VenusEngine.VenusStore.Keep("material/" + nTopEntyId, null); break;
            }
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
