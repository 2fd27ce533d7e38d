/*
 * Bridges engine calls for placed models and moved copies to the in-process store.
 * Initialize_Model must fill the static library before name lookups succeed. Apli_LocateModel then
 * places part objects on the ground under a view pixel and moves, scales or rotates them, calling
 * VI_PlanEdit after most edits. Apli_CopyModel creates group entities under a shared space and
 * keeps a CopyRecord for each under "copy/" plus the new id. Apli_Data reads those records back
 * and shifts the source member's box for view fitting. Most methods return 0 on success and -1
 * when an entity, record or ground point is missing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using VenusEngine;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 配置モデルのライブラリ1件（名称・サムネイル画像のファイル名・基本サイズ（m））
    /// </summary>
    internal sealed class LocateModelInfo
    {
        /// <summary>
        /// Filled only from a line that parsed fully. Width, Height and Depth are the base sizes
        /// that requested sizes are divided by.
        /// </summary>
        internal string Name, File;
        internal double Width, Height, Depth;
    }

    partial class Apli_LocateModel
    {
        /// <summary>
        /// Shared by all calls and rebuilt on each Initialize_Model; file order is kept, and
        /// GetInfo_Names reports names in that order.
        /// </summary>
        private static readonly List<LocateModelInfo> sx_clModels = new List<LocateModelInfo>();

        /// <summary>
        /// 配置モデルのライブラリを読む：SystemEnv/Mdl/LocateModel.txt（UTF-8）、1行に
        /// 「名称,サムネイル画像,幅,高さ,奥行」（サイズは m。画像は同じフォルダ）
        /// </summary>
        public static int Initialize_Model()
        {
            // Cleared first, so a missing file leaves the library empty as well as returning -1.
            sx_clModels.Clear();
            string sPath = Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.SystemEnv), "Mdl", "LocateModel.txt");
            if (!System.IO.File.Exists(sPath)) return -1;
            foreach (string sLine in System.IO.File.ReadAllLines(sPath))
            {
                string[] s = sLine.Split(',');
                double dW, dH, dD;
                // A line with other than five comma fields, or with a size that fails to parse, is
                // skipped silently. Sizes use the invariant culture, so the decimal mark is '.'.
                // Duplicate names are kept, but lookups find the first.
                if (s.Length == 5 && double.TryParse(s[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dW)
                                  && double.TryParse(s[3], NumberStyles.Float, CultureInfo.InvariantCulture, out dH)
                                  && double.TryParse(s[4], NumberStyles.Float, CultureInfo.InvariantCulture, out dD))
                {
                    sx_clModels.Add(new LocateModelInfo { Name = s[0].Trim(), File = s[1].Trim(), Width = dW, Height = dH, Depth = dD });
                }
            }
            return 0;
        }

        private static LocateModelInfo Find(VVL_AnsiString vName)
        {
            // Exact, case-sensitive match against the trimmed name; a null name finds nothing.
            return vName == null ? null : sx_clModels.Find(m => m.Name == vName.sString);
        }

        public static unsafe int GetInfo_Names(TStringList* pNames)
        {
            if (pNames == null) return -1;
            foreach (LocateModelInfo m in sx_clModels) Module1.StringListAdd(pNames, m.Name);
            return 0;
        }

        /// <summary> ライブラリのモデルの表題・画像ファイル名・基本サイズ（m） </summary>
        public static unsafe int GetInfo_ByName(VVL_AnsiString vName, VVL_AnsiString vTitle, VVL_AnsiString vFile, double* pWidth, double* pHeight, double* pDepth)
        {
            LocateModelInfo m = Find(vName);
            if (m == null) return -1;
            if (vTitle != null) vTitle.sString = m.Name;
            if (vFile != null) vFile.sString = m.File;
            if (pWidth != null) *pWidth = m.Width;
            if (pHeight != null) *pHeight = m.Height;
            if (pDepth != null) *pDepth = m.Depth;
            return 0;
        }

        /// <summary> ビューの画素の先の地面（Y=0）の点 </summary>
        private static unsafe int GroundPos(int nX, int nY, DPOINT3* pPos)
        {
            // A nonzero return means no ground point was found at that pixel; callers turn this
            // into -1.
            return Module1.VI_GetGroundPos(Module1.g_nRendId, 4, nX, nY, Module1.g_nFormWidth, Module1.g_nFormHeight, 0, pPos);
        }

        /// <summary>
        /// ビューの画素の先の地面にモデルを配置する。サイズ（m）は基本サイズに対する拡大率で持つ。
        /// 地面が見えない位置では -1
        /// </summary>
        public static unsafe int Create(VVL_AnsiString vName, int nX, int nY, float fWidth, float fHeight, float fDepth)
        {
            LocateModelInfo m = Find(vName);
            DPOINT3 tPos;
            if (m == null || GroundPos(nX, nY, &tPos) != 0) return -1;
            // The model is created at its base size. The parent space id is passed by reference
            // and shared with GetCount and GetLocateData.
            int nEntyId = Module1.VI_CreatePartsObj(VenusStore.Space(ref Module1.g_nLocateModelParentSpaceId, "LocateModel"), m.Name, m.Width, m.Height, m.Depth, tPos);
            // Requested sizes become ratios to the base size; for example, base width 2 m and
            // requested 3 m give u = 1.5.
            Module1.VI_GetPartsObj(nEntyId).Scale = new DVECT3 { u = Rate(fWidth, m.Width), v = Rate(fHeight, m.Height), n = Rate(fDepth, m.Depth) };
            Module1.VI_PlanEdit();
            return 0;
        }

        private static double Rate(double dSize, double dBase)
        {
            // A zero base size gives ratio 1 instead of dividing by zero.
            return dBase == 0 ? 1 : dSize / dBase;
        }

        public static int Delete(int nEntyId)
        {
            // Passes on DelEntity's result unchanged and, unlike the edits around it, does not
            // call VI_PlanEdit.
            return VVL_Entity.DelEntity(nEntyId);
        }

        /// <summary> 配置モデルの数 </summary>
        public static unsafe int GetCount(int* pCount)
        {
            int n = 0;
            // Counts the direct children of the LocateModel space by walking siblings until -1.
            for (int c = VenusStore.FirstChild(Module1.g_nLocateModelParentSpaceId); c != -1; c = VenusStore.NextBrother(c)) n++;
            *pCount = n;
            return 0;
        }

        /// <summary>
        /// カーソルキー（VVL_MOUSE：上・下・左・右）で配置モデルを動かす：そのままは地面の上で画面の奥・手前・左・右へ
        /// dMove（m）、Shift の上・下は高さ、Ctrl の左・右は Y 軸回りに dAngle（度）回す。*pRotate は回転角（度、整数）
        /// </summary>
        public static unsafe int MoveModel(int nShift, int nCtrl, int nKey, double dMove, double dAngle, double dAngleLocate, int nEntyId, int* pRotate)
        {
            PartsObject clParts = Module1.VI_GetPartsObj(nEntyId);
            if (clParts == null) return -1;
            // UP and RIGHT give +1, DOWN and LEFT give -1, for moving and turning alike.
            double dSign = (nKey == (int)VVL_MOUSE.UP || nKey == (int)VVL_MOUSE.RIGHT) ? 1 : -1;
            // Ctrl is checked before Shift. A key that does not apply to the chosen mode changes
            // nothing, but the angle is still reported and VI_PlanEdit still runs.
            if (nCtrl != 0)
            {
                // Turning subtracts; with Rot.v at 90 and dAngle 15, Ctrl+Right leaves 75.
                if (nKey == (int)VVL_MOUSE.LEFT || nKey == (int)VVL_MOUSE.RIGHT) clParts.Rot.v -= dAngle * dSign;
            }
            else if (nShift != 0)
            {
                if (nKey == (int)VVL_MOUSE.UP || nKey == (int)VVL_MOUSE.DOWN) clParts.Pos.y += dMove * dSign;
            }
            else
            {
                // 画面の奥：視線を地面に写した向き（真上から見ているときは画面の上方向）
                DPOINT3 tEye, tRef;
                DVECT3 tUp;
                if (Apli_MainView.GetViewpoint(4, &tEye, &tRef, &tUp) != 0) return -1;
                // The viewing direction is projected onto the X-Z ground plane by dropping y.
                double dX = tRef.x - tEye.x, dZ = tRef.z - tEye.z;
                // When looking straight down, eye and reference share x and z, so the up vector's
                // u and n stand in for the screen's upward direction.
                if (Math.Abs(dX) + Math.Abs(dZ) < 1e-9) { dX = tUp.u; dZ = tUp.n; }
                double dLen = Math.Sqrt(dX * dX + dZ * dZ);
                // A zero-length direction leaves the model unmoved and returns -1.
                if (dLen < 1e-9) return -1;
                dX /= dLen;
                dZ /= dLen;
                if (nKey == (int)VVL_MOUSE.UP || nKey == (int)VVL_MOUSE.DOWN)
                {
                    clParts.Pos.x += dX * dMove * dSign;
                    clParts.Pos.z += dZ * dMove * dSign;
                }
                else
                {
                    // Sideways uses the perpendicular (-dZ, dX). With forward (0, 1), Right lowers
                    // x by dMove and leaves z unchanged.
                    clParts.Pos.x -= dZ * dMove * dSign;
                    clParts.Pos.z += dX * dMove * dSign;
                }
            }
            // Math.Round rounds halves to even, so 74.6 gives 75 and 74.5 gives 74.
            if (pRotate != null) *pRotate = (int)Math.Round(clParts.Rot.v);
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 配置モデルを画素の先の地面へ置き直す </summary>
        public static unsafe int RePutModel(int nX, int nY, int nEntyId)
        {
            PartsObject clParts = Module1.VI_GetPartsObj(nEntyId);
            DPOINT3 tPos;
            if (clParts == null || GroundPos(nX, nY, &tPos) != 0) return -1;
            // Only the position changes; scale and rotation are kept.
            clParts.Pos = tPos;
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 配置モデルの基準点・拡大率・回転角の変更（nModFlg：VVL_VI_MOD の組合せ） </summary>
        public static unsafe int ModModelInfo_ByEntyId(int nEntyId, int bDelete, sbyte nModFlg, DPOINT3 tPos, DVECT3 tScale, DVECT3 tRot)
        {
            PartsObject clParts = Module1.VI_GetPartsObj(nEntyId);
            if (clParts == null) return -1;
            // Each set bit in nModFlg replaces one of Pos, Scale or Rot. With no bits set nothing
            // changes, but VI_PlanEdit still runs.
            if ((nModFlg & (int)VVL_VI_MOD.POS_R) != 0) clParts.Pos = tPos;
            if ((nModFlg & (int)VVL_VI_MOD.SCALE) != 0) clParts.Scale = tScale;
            if ((nModFlg & (int)VVL_VI_MOD.ANGLE) != 0) clParts.Rot = tRot;
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 移動・再配置のナビ（枠）の描画はエンジン </summary>
        public static unsafe int ModModelNaviLine(DPOINT3 tPos, DVECT3 tScale, DVECT3 tRot, DBOX3 tBox, int bText)
        {
            // Returns 0 without drawing anything.
            return 0;
        }

        private void InitDefault()
        {
        }
    }

    /// <summary> 移動物1件：コピー元の部材（エンティティ）・地物キーと名称・移動量（m） </summary>
    internal sealed class CopyRecord
    {
        /// <summary>
        /// Former is the source member's entity id, and Move is the offset, zero until Move sets
        /// it.
        /// </summary>
        internal int Former;
        internal string FormerKey, FormerName;
        internal DPOINT3 Move;
    }

    partial class Apli_CopyModel
    {
        internal static CopyRecord Record(int nEntyId)
        {
            // A record is returned only while the entity still exists and the stored value is a
            // CopyRecord; otherwise the result is null.
            return VenusStore.Get(nEntyId) == null ? null : VenusStore.Recall("copy/" + nEntyId) as CopyRecord;
        }

        /// <summary> 部材の移動物を作る（移動物の空間は初回に作る） </summary>
        public static unsafe int Create(int nEntyId, VVL_AnsiString vKey, VVL_AnsiString vName, int* pCopyId)
        {
            if (VenusStore.Get(nEntyId) == null) return -1;
            string sName = vName == null ? "" : vName.sString;
            // The new group entity takes vName as its name. Its record is keyed by the new id, not
            // the source id, and FormerName receives that same name.
            int nCopyId = VenusStore.Create(VenusStore.Space(ref Module1.g_nCopyModelParentSpaceId, "CopyModel"), (int)VVL_ENTYTYPE.GROUP, (int)VVL_ENTYTYPE_MJR.GROUP, 0, sName);
            VenusStore.Keep("copy/" + nCopyId, new CopyRecord { Former = nEntyId, FormerKey = vKey == null ? "" : vKey.sString, FormerName = sName });
            // pCopyId is optional; the new id is only reported when it is supplied.
            if (pCopyId != null) *pCopyId = nCopyId;
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 移動物の移動量（m） </summary>
        public static unsafe int GetInfo(int nEntyId, double* pX, double* pY, double* pZ)
        {
            // nEntyId here is the copy's id, not the source member's.
            CopyRecord r = Record(nEntyId);
            if (r == null) return -1;
            *pX = r.Move.x;
            *pY = r.Move.y;
            *pZ = r.Move.z;
            return 0;
        }

        public static int Move(int nFromId, int nEntyId, double dX, double dY, double dZ)
        {
            CopyRecord r = Record(nEntyId);
            if (r == null) return -1;
            // The offset is replaced outright: two calls with dX = 1 leave x at 1, not 2.
            r.Move = new DPOINT3 { x = dX, y = dY, z = dZ };
            Module1.VI_PlanEdit();
            return 0;
        }

        /// <summary> 移動物を全て非表示 </summary>
        public static int AllNoShow()
        {
            // Hides every direct child of the CopyModel space, walking siblings until -1.
            for (int c = VenusStore.FirstChild(Module1.g_nCopyModelParentSpaceId); c != -1; c = VenusStore.NextBrother(c)) VVL_Entity.NoShow(c, 1);
            return 0;
        }
    }

    partial class Apli_Data
    {
        /// <summary> 移動物のコピー元の地物キー・名称、移動物の名称、移動量 </summary>
        internal static unsafe int GetCopyData(int nEntyId, AnsiString* pFormerKey, AnsiString* pFormerName, AnsiString* pName, DPOINT3* pPnt)
        {
            CopyRecord r = VenusStore.Get(nEntyId) == null ? null : VenusStore.Recall("copy/" + nEntyId) as CopyRecord;
            if (r == null) return -1;
            Module1.SetAnsiText(pFormerKey, r.FormerKey);
            Module1.SetAnsiText(pFormerName, r.FormerName);
            // Create stored the copy's own name as FormerName, so pFormerName and pName receive
            // the same text.
            Module1.SetAnsiText(pName, r.FormerName);
            if (pPnt != null) *pPnt = r.Move;
            return 0;
        }

        /// <summary> 視点を合わせる範囲：部材の範囲、配置モデルの箱、移動物はコピー元の部材の範囲を移動量だけ動かしたもの（無ければ null） </summary>
        internal static double[] FitBox(int nEntyId)
        {
            // A part object's box takes priority. Then a copy record shifts its source member's
            // box, and otherwise the member's own box is used.
            double[] b = Module1.VI_GetPartsObjBox(nEntyId);
            if (b != null) return b;
            CopyRecord r = Apli_CopyModel.Record(nEntyId);
            VnsMember m = Vns.Member(r != null ? r.Former : nEntyId);
            if (m == null || m.Box == null) return null;
            DPOINT3 d = r != null ? r.Move : new DPOINT3();
            // For example, a source box spanning x 0..2 with Move x = 5 gives 5..7.
            return new[] { m.Box[0] + d.x, m.Box[1] + d.y, m.Box[2] + d.z, m.Box[3] + d.x, m.Box[4] + d.y, m.Box[5] + d.z };
        }

        /// <summary> 配置モデルのモデル名（*pLocateId はそのエンティティ） </summary>
        internal static unsafe int GetLocateData(int nEntyId, AnsiString* pName, int* pLocateId)
        {
            PartsObject clParts = Module1.VI_GetPartsObj(nEntyId);
            // Succeeds only for a part object for which IsParent reports 1 against the LocateModel
            // space.
            if (clParts == null || VVL_Entity.IsParent(nEntyId, Module1.g_nLocateModelParentSpaceId) != 1) return -1;
            Module1.SetAnsiText(pName, clParts.Model);
            if (pLocateId != null) *pLocateId = nEntyId;
            return 0;
        }
    }
}
