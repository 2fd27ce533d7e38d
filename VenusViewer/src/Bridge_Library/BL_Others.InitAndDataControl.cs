/*
 * Holds empty initializers for several partial classes, plus the Apli_Data and Apli_Highlight
 * members that route entity requests. ParamControl handles some operation codes here (highlight
 * reset, show/hide, material set/reset, bolt collection) and then always forwards the same request
 * to Module1.EntityParamControl. ViewFitControl_Ex collects entity IDs from paired name and filter
 * lists and passes them to FitView. The highlighted entity is shared through
 * Module1.g_nHighlightEntyId.
 */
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
        /// 10：部材のプロパティ一覧（名称=値）。21：ボルトエンティティ（nTopEntyId の部材の、-1 なら全部材の）を hMem に。
        /// 表示・非表示はエンティティ（配下も）に、マテリアル（透過など）の変更・リセットは
        /// 部材に（部材でないもの、配置モデルなどはエンジンに）預ける。ほかの操作はエンジンが受け付ける
        /// </summary>
        internal static unsafe int ParamControl(int nTopEntyId, int nModType, int nSet, int* pGet, IntArray* hMem, DBOX3* pBox, TStringList* pList, void* pData)
        {
            // The member lookup can return null. In that case the material codes fall back to
            // VenusStore, keyed as "material/" plus the entity ID.
            VenusEngine.VnsMember m = VenusEngine.Vns.Member(nTopEntyId);
            switch (nModType)
            {
                case (int)BL_PARAMCONTROL.RESET_COL_H: Module1.g_nHighlightEntyId = -1; break;
                case (int)BL_PARAMCONTROL.SHOW: VenusViewer.VVL_Entity.Show(nTopEntyId, 1); break;
                case (int)BL_PARAMCONTROL.NOSHOW: VenusViewer.VVL_Entity.NoShow(nTopEntyId, 1); break;
                case (int)BL_PARAMCONTROL.MOD_MAT:
                    if (m != null) m.Material = nSet;
                    else VenusEngine.VenusStore.Keep("material/" + nTopEntyId, nSet);
                    break;
                case (int)BL_PARAMCONTROL.RESET_MAT:
                // Both reset codes take the same path: -1 is set on the member, or null is stored
                // in VenusStore.
                case (int)BL_PARAMCONTROL.RESET_CLEARMAT:
                    if (m != null) m.Material = -1;
                    else VenusEngine.VenusStore.Keep("material/" + nTopEntyId, null);
                    break;
                case (int)BL_PARAMCONTROL.GET_BOLT_ENTY:
                    foreach (int n in VenusEngine.Vns.Bolts(nTopEntyId))
                    {
                        // The loop variable is copied to a local because C# does not allow taking
                        // the address of a foreach variable. With hMem null, the loop still runs
                        // but adds nothing.
                        int nBolt = n;
                        if (hMem != null) Module1.IntArrayAddRange(hMem, 1u, &nBolt);
                    }
                    break;
            }
            // This runs after the switch for every code, so the engine sees each request,
            // including those already handled above. pGet and pBox are not forwarded.
            return Module1.EntityParamControl(nTopEntyId, nModType, nSet, 0, 0, hMem, pList, pData);
        }

        /// <summary> 視点を、名称（pSerch）とプロパティ（pFilter）の組ごとの部材の範囲に合わせる </summary>
        public static unsafe int ViewFitControl_Ex(TStringList* pSerch, TStringList* pFilter, int nGrpId, IntArray* hMem, DBOX3* pSetBox, int bViewBox, DBOX3* pOutBox)
        {
            System.Collections.Generic.List<int> ids = new System.Collections.Generic.List<int>();
            for (uint i = 0; i < Module1.StringListCount(pSerch); i++)
            {
                // Filters pair with names by index. For example, with 3 names and 1 filter, names
                // 2 and 3 are searched with "".
                string sFilter = i < Module1.StringListCount(pFilter) ? Module1.AnsiText(Module1.StringListAt(pFilter, i)) : "";
                ids.AddRange(VenusEngine.Vns.Find(Module1.AnsiText(Module1.StringListAt(pSerch, i)), sFilter));
            }
            // IDs from all pairs are concatenated with duplicates kept. nGrpId, hMem and both
            // boxes are unused.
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

        /// <summary> エンティティ nAxm をハイライト（GetPickInfo で読み返す。Clear の ParamControl 13 で -1 に戻る） </summary>
        public static unsafe int Set(int nAxm)
        {
            Module1.g_nHighlightEntyId = nAxm;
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
