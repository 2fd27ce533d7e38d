/*
 * Answers member, hit, bolt and job queries for the .vns data held by Vns and writes the results
 * into caller-owned strings, int arrays, point arrays and string lists. Space-scoped calls use the
 * model only when nSpaceId equals g_nDataParentSpaceId. Entity-scoped calls look up a member or
 * its bolt holes by entity ID and return -1 when none is found. Without a model, job names go
 * through VenusStore: ModData keeps them with Keep under "plan-data-names", the key that GetData
 * recalls. ModMemberHitData changes a hit point in place, and GetMemberHitData reports that point
 * afterwards.
 */
using System;
using System.Collections.Generic;
using VenusEngine;

namespace VenusViewer
{
    // 部材データ（.vns）の読み取り：エンジン（スタンドイン）が読み込んだ部材・干渉・工事情報を返す
    partial class VVL_ReadData_XML_Bridge
    {
        /// <summary> ボルト径の一覧（読んだ .vns のボルト孔の径、mm の文字列で一つずつ）。モデルが無ければ -1 </summary>
        public static unsafe int GetBoltLens(int nSpaceId, TStringList* pBoltList)
        {
            // Both a matching space and a loaded model are required; otherwise -1 comes back
            // before the list is touched.
            if (nSpaceId != Module1.g_nDataParentSpaceId || Vns.Model == null) return -1;
            List<string> lens = new List<string>();
            // Vns.Bolts(-1) supplies the bolt IDs whose holes are scanned; sizes are appended to
            // pBoltList, which is not emptied first.
            foreach (int n in Vns.Bolts(-1))
            {
                foreach (VnsBoltHole h in Vns.BoltHoles(n))
                {
                    // The diameter is scaled by 1000 and rounded to 6 decimals before formatting;
                    // for example 0.022 becomes "22". Diameters equal after rounding therefore
                    // share one string.
                    string s = Math.Round(h.Diameter * 1000, 6).ToString();
                    // Duplicates are skipped by string comparison, so each size appears once, in
                    // first-seen order.
                    if (lens.Contains(s)) continue;
                    lens.Add(s);
                    Module1.StringListAdd(pBoltList, s);
                }
            }
            return 0;
        }

        /// <summary> 工事情報と全部材の範囲（読んだ .vns のもの、ModData で書かれたものはそちら。無ければ -1） </summary>
        internal static unsafe int GetData(int nSpaceId, AnsiString* pJobName, AnsiString* pFabName, AnsiString* pJobMark, DBOX3* pBox)
        {
            // The model is used only for the parent space; any other space falls back to the names
            // kept in VenusStore.
            VnsModel model = nSpaceId == Module1.g_nDataParentSpaceId ? Vns.Model : null;
            string[] sNames = model != null ? new[] { model.JobName, model.FabName, model.JobMark } : VenusEngine.VenusStore.Recall("plan-data-names") as string[];
            // With neither a model nor stored names, -1 is returned and nothing is written.
            if (sNames == null) return -1;
            if (pJobName != null) Module1.SetAnsiText(pJobName, sNames[0]);
            if (pFabName != null) Module1.SetAnsiText(pFabName, sNames[1]);
            if (pJobMark != null) Module1.SetAnsiText(pJobMark, sNames[2]);
            // The box is written only from a model whose Box is present, read as min X, Y, Z then
            // max X, Y, Z. The stored-names path leaves pBox as it was.
            if (pBox != null && model != null && model.Box != null)
                *pBox = new DBOX3 { dMinX = model.Box[0], dMinY = model.Box[1], dMinZ = model.Box[2], dMaxX = model.Box[3], dMaxY = model.Box[4], dMaxZ = model.Box[5] };
            return 0;
        }

        /// <summary>点検リストの設定（エンジンが "inspect/…" に預けた文字列）。無ければ -1。</summary>
        private static unsafe int GetInspectSetting(string sKey, AnsiString* pText)
        {
            // The setting is looked up under "inspect/" plus the key, e.g.
            // "inspect/list-property"; a missing or non-string entry gives -1.
            string sText = VenusEngine.VenusStore.Recall("inspect/" + sKey) as string;
            if (sText == null) return -1;
            Module1.SetAnsiText(pText, sText);
            return 0;
        }

        /// <summary>写真のファイル名を持つ属性の名前</summary>
        public static unsafe int GetInspectImagePropertyData(AnsiString* pText)
        {
            return GetInspectSetting("image-property", pText);
        }

        /// <summary>点検リストの列（"属性#Right" などの配置付き、カンマ区切り）</summary>
        public static unsafe int GetInspectListPropertyAlignmentData(AnsiString* pText)
        {
            return GetInspectSetting("list-alignment", pText);
        }

        /// <summary>点検リストの属性（カンマ区切り）</summary>
        public static unsafe int GetInspectListPropertyData(AnsiString* pText)
        {
            return GetInspectSetting("list-property", pText);
        }

        /// <summary> 工事名・会社名・工事符号の変更（null は変えない） </summary>
        public static unsafe int ModData(int nSpaceId, AnsiString* pJobName, AnsiString* pFabName, AnsiString* pJobMark, DBOX3* pBox)
        {
            VnsModel model = nSpaceId == Module1.g_nDataParentSpaceId ? Vns.Model : null;
            // Without a model, the edit starts from the stored names, or from three empty strings
            // if none were kept. Fields passed as null therefore keep their earlier values.
            string[] sNames = model != null ? new[] { model.JobName, model.FabName, model.JobMark }
                : VenusEngine.VenusStore.Recall("plan-data-names") as string[] ?? new[] { "", "", "" };
            if (pJobName != null) sNames[0] = Module1.AnsiText(pJobName);
            if (pFabName != null) sNames[1] = Module1.AnsiText(pFabName);
            if (pJobMark != null) sNames[2] = Module1.AnsiText(pJobMark);
            // The names go to the model's properties when a model applies; otherwise they go back
            // into VenusStore, where GetData finds them.
            if (model != null)
            {
                model.JobName = sNames[0];
                model.FabName = sNames[1];
                model.JobMark = sNames[2];
            }
            else
            {
                VenusEngine.VenusStore.Keep("plan-data-names", sNames);
            }
            return 0;
        }

        /// <summary>
        /// This path overload, which the VVL_AnsiString FileRead wrappers call, returns -1 without
        /// reading path.
        /// </summary>
        public static unsafe int FileRead(int nSpaceId, int nRouteLineSpaceId, int nInspectSpaceId, sbyte* path)
        {
            return -1;
        }

        /// <summary>
        /// ボルトエンティティの孔：*pBoltCnt に孔の数、リストをその孔で置き換える（boltLen は x:径(m) z:形状 3:▲ 4:◆ ほか:●、
        /// boltPnt1・boltPnt2 は表・裏の中心）。ボルトエンティティでなければ -1
        /// </summary>
        public static unsafe int GetBoltData(int nEntyId, int* pBoltCnt, Point3Array* boltLen, Point3Array* boltPnt1, Point3Array* boltPnt2)
        {
            // A null from Vns.BoltHoles gives -1; an empty list is still success, with a count of
            // 0.
            List<VnsBoltHole> holes = Vns.BoltHoles(nEntyId);
            if (holes == null) return -1;
            if (pBoltCnt != null) *pBoltCnt = holes.Count;
            // Setting nCount to 0 resets each requested list before the holes are appended; null
            // lists are skipped throughout.
            if (boltLen != null) boltLen->nCount = 0;
            if (boltPnt1 != null) boltPnt1->nCount = 0;
            if (boltPnt2 != null) boltPnt2->nCount = 0;
            foreach (VnsBoltHole h in holes)
            {
                // The diameter goes in x and the shape code in z, with y left at 0; front and back
                // centres are converted by PickHit.Point.
                DPOINT3 tLen = new DPOINT3 { x = h.Diameter, z = h.Shape }, tFront = PickHit.Point(h.Front), tBack = PickHit.Point(h.Back);
                if (boltLen != null) Module1.Point3ArrayAdd(boltLen, &tLen);
                if (boltPnt1 != null) Module1.Point3ArrayAdd(boltPnt1, &tFront);
                if (boltPnt2 != null) Module1.Point3ArrayAdd(boltPnt2, &tBack);
            }
            return 0;
        }

        /// <summary> 部材の種類（0:一般 1:管 2:線材）・部材ID（エンティティID）・キー・名称（階層を \ で区切る）・プロパティ（名称=値 をカンマ区切り）・色 </summary>
        internal static unsafe int GetMemberData(int nEntyId, int* pType, int* pMemberId, AnsiString* key, AnsiString* name, AnsiString* properties, uint* pR, uint* pG, uint* pB)
        {
            // A missing member returns -1 before any output is written.
            VnsMember m = Vns.Member(nEntyId);
            if (m == null) return -1;
            if (pType != null) *pType = m.Kind;
            // The member ID output simply echoes nEntyId.
            if (pMemberId != null) *pMemberId = nEntyId;
            Module1.SetAnsiText(key, m.Key);
            Module1.SetAnsiText(name, m.Name);
            Module1.SetAnsiText(properties, m.PropertyText);
            if (pR != null) *pR = m.R;
            if (pG != null) *pG = m.G;
            if (pB != null) *pB = m.B;
            return 0;
        }

        /// <summary> 干渉の確認済みフラグ（nIndex：干渉の番号、-1 なら全干渉をリストに）。種類は 0:干渉 1:近傍 </summary>
        public static unsafe int GetMemberHitCheckData(int nEntyId, int nIndex, int* pCheck, int* pHitType, IntArray* checks, IntArray* hitTypes)
        {
            // An index at or past the hit count returns -1, and -1 selects every hit. Other
            // negative indexes match no hit and return 0 with nothing written.
            VnsMember m = Vns.Member(nEntyId);
            if (m == null || nIndex >= m.Hits.Count) return -1;
            for (int i = 0; i < m.Hits.Count; i++)
            {
                if (nIndex != -1 && i != nIndex) continue;
                int nCheck = m.Hits[i].Check, nType = m.Hits[i].IsNear ? 1 : 0;
                // With nIndex -1, pCheck and pHitType end up holding the last hit's values, while
                // the lists get one entry per hit.
                if (pCheck != null) *pCheck = nCheck;
                if (pHitType != null) *pHitType = nType;
                // Each IntArrayAddRange call passes a count of 1 and the local's address, so it
                // appends a single int.
                if (checks != null) Module1.IntArrayAddRange(checks, 1u, &nCheck);
                if (hitTypes != null) Module1.IntArrayAddRange(hitTypes, 1u, &nType);
            }
            return 0;
        }

        /// <summary>
        /// 部材の干渉：*pHit に干渉数、*pNear に近傍数、リストに自メッシュID・相手メッシュID・種類（1:干渉 2:近傍）・
        /// 長さ(mm)・干渉点（未計算は double.MaxValue）・相手部材キー。nSerchMode 0:全部 1:干渉のみ 2:近傍のみ
        /// </summary>
        internal static unsafe int GetMemberHitData(int nEntyId, int nSerchMode, int* pHit, int* pNear, IntArray* selfIds, IntArray* targetIds, IntArray* hitTypes, IntArray* lengths, Point3Array* hitPnts, TStringList* targetKeys)
        {
            // An unknown member gives -1; a member with no hits gives 0, with both counts set to
            // 0.
            VnsMember m = Vns.Member(nEntyId);
            if (m == null) return -1;
            int nHit = 0, nNear = 0;
            foreach (VnsHit h in m.Hits)
            {
                // Mode 1 skips near hits and mode 2 skips true hits; any other mode keeps all of
                // them.
                if ((nSerchMode == 1 && h.IsNear) || (nSerchMode == 2 && !h.IsNear)) continue;
                if (h.IsNear) nNear++; else nHit++;
                // Types here are 1 and 2, unlike the 0 and 1 of GetMemberHitCheckData. The length
                // rounds to even, so 12.5 becomes 12.
                int nSelf = h.SelfId, nTarget = h.TargetId, nType = h.IsNear ? 2 : 1, nLength = (int)Math.Round(h.Length);
                // Pnt is copied element by element, so it needs at least three values.
                DPOINT3 tPnt = new DPOINT3 { x = h.Pnt[0], y = h.Pnt[1], z = h.Pnt[2] };
                if (selfIds != null) Module1.IntArrayAddRange(selfIds, 1u, &nSelf);
                if (targetIds != null) Module1.IntArrayAddRange(targetIds, 1u, &nTarget);
                if (hitTypes != null) Module1.IntArrayAddRange(hitTypes, 1u, &nType);
                if (lengths != null) Module1.IntArrayAddRange(lengths, 1u, &nLength);
                if (hitPnts != null) Module1.Point3ArrayAdd(hitPnts, &tPnt);
                if (targetKeys != null) Module1.StringListAdd(targetKeys, h.TargetKey);
            }
            // Counts are written after the loop, so they cover only hits that passed the mode
            // filter.
            if (pHit != null) *pHit = nHit;
            if (pNear != null) *pNear = nNear;
            return 0;
        }

        /// <summary>
        /// Returns -1 without writing pName.
        /// </summary>
        public static unsafe int GetRouteLineData(int nEntyId, AnsiString* pName)
        {
            return -1;
        }

        private void Init_a()
        {
        }

        /// <summary> 干渉点の設定（nIndex：干渉の番号） </summary>
        public static unsafe int ModMemberHitData(int nEntyId, int nIndex, DPOINT3 tSetPnt)
        {
            // Both a negative index and one past the end are rejected here, unlike
            // GetMemberHitCheckData, where -1 means all hits.
            VnsMember m = Vns.Member(nEntyId);
            if (m == null || nIndex < 0 || nIndex >= m.Hits.Count) return -1;
            // A new three-element array replaces Pnt, and GetMemberHitData then reports that point
            // for this hit.
            m.Hits[nIndex].Pnt = new[] { tSetPnt.x, tSetPnt.y, tSetPnt.z };
            return 0;
        }
    }
}
