/*
 * Implements the bridge operations the viewer calls on top of the entity store (VenusStore), the
 * loaded .vns data (Vns) and native view functions in Module1. Member commands turn a name and
 * property filter into entity IDs through Vns.Find and then set visibility, material or colour on
 * each. The selection lives in VenusStore under "picks", and its first entry is highlighted. View
 * fitting and route-line movement compute an eye and a reference point and pass them to
 * SetViewpoint. Each measuring tool keeps its two picked points in static fields that Set1stPoint,
 * Set2ndPoint, Clear and GetData share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;

using VenusEngine;
using VenusViewer;

// ビューワ（BridgeViewer）が呼ぶブリッジ・ライブラリの操作。描画・表示制御はエンジンの仕事で、
// エンジン（スタンドイン）へ渡して成功を返す。エンジンが答えを持たない取得は -1（出力は書かない）。
namespace Bridge_Library
{
    partial class Apli_AreaZoom
    {
        /// <summary>
        /// Start point recorded by Set1stPos and compared against in End.
        /// </summary>
        private static int sx_nX1, sx_nY1;

        /// <summary> 範囲ズームの始点 </summary>
        public static int Set1stPos(int nX, int nY)
        {
            sx_nX1 = nX;
            sx_nY1 = nY;
            return 0;
        }

        /// <summary> 範囲ズームの枠の移動（描画はエンジン） </summary>
        public static int Move(int nX, int nY)
        {
            return 0;
        }

        /// <summary> 範囲ズームの終点：範囲を拡大して終了 </summary>
        public static int End(int nX, int nY)
        {
            SetFlag((int)AreaZoom.FLAG.OFF);
            // The area-zoom flag is switched off first in every case. A drag with no width or no
            // height (same X or same Y as the start) then returns -1.
            if (nX == sx_nX1 || nY == sx_nY1) return -1;
            return 0;
        }
    }

    partial class Apli_Data
    {
        // 部材の絞り込み：名称（その階層の下も。"" は全部材）とプロパティの条件（"名称=値" を含む。"" は問わない）
        private static List<int> Members(VVL_AnsiString vName, VVL_AnsiString vProperty)
        {
            // A null filter counts as empty, which matches all names or any properties.
            return Vns.Find(vName == null ? "" : vName.sString, vProperty == null ? "" : vProperty.sString);
        }

        /// <summary> 表示（nMode 1）・非表示（0） </summary>
        public static int ShowControl(int nMode, VVL_AnsiString vName, VVL_AnsiString vProperty)
        {
            // Any nMode other than 1 hides the members.
            foreach (int n in Members(vName, vProperty)) VenusStore.Get(n).Show = nMode == 1;
            return 0;
        }
        /// <summary> 配置モデル（nShow 0）・移動物（1）の表示（nMode 1）・非表示（0）：nEntyId のもの（-1 はその全て） </summary>
        public static int ShowControl2(int nMode, int nShow, int nEntyId)
        {
            // nShow 0 selects the placed-model parent space and any other value selects the
            // moved-object space. Children are walked with FirstChild and NextBrother until -1.
            int nSpace = nShow == 0 ? Module1.g_nLocateModelParentSpaceId : Module1.g_nCopyModelParentSpaceId;
            for (int c = VenusStore.FirstChild(nSpace); c != -1; c = VenusStore.NextBrother(c))
                if (nEntyId == -1 || c == nEntyId) VenusStore.Get(c).Show = nMode == 1;
            return 0;
        }

        /// <summary> マテリアル（透過用の番号 VVL_ClearMaterial なら透過） </summary>
        public static int MaterialControl(int nNo, VVL_AnsiString vName, VVL_AnsiString vProperty)
        {
            // GetColMatInfo later compares this stored number with the transparent number.
            foreach (int n in Members(vName, vProperty)) Vns.Member(n).Material = nNo;
            return 0;
        }

        /// <summary> 色（パレット番号） </summary>
        public static int ColorControl(int nIdx, VVL_AnsiString vName, VVL_AnsiString vProperty)
        {
            foreach (int n in Members(vName, vProperty)) Vns.Member(n).Color = nIdx;
            return 0;
        }

        /// <summary> ファイルの色に戻す（*pOldColorIdx：最後の部材の変更前の番号、-1 は元の色） </summary>
        public static unsafe int ColorReset(VVL_AnsiString vName, VVL_AnsiString vProperty, int* pOldColorIdx)
        {
            foreach (int n in Members(vName, vProperty))
            {
                // The output ends holding the colour that the last matched member had before the
                // reset. With no matches it is left unwritten.
                if (pOldColorIdx != null) *pOldColorIdx = Vns.Member(n).Color;
                Vns.Member(n).Color = -1;
            }
            return 0;
        }

        /// <summary> 重量（部材のプロパティ「重量」の合計と、それを持つ部材数） </summary>
        public static unsafe int CalcWeight(VVL_AnsiString vName, VVL_AnsiString vProperty, int* pCalcMats, double* pWeight)
        {
            // Both output pointers are written without a null check. An empty match gives 0
            // members and weight 0.
            int nMats = 0;
            double dWeight = 0;
            foreach (int n in Members(vName, vProperty))
            {
                double d;
                // Members whose 重量 property is missing or not a number are skipped and not
                // counted. For example, values "2.5", "" and "1" give 2 members and 3.5.
                if (double.TryParse(Vns.Member(n).Property("重量"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                {
                    nMats++;
                    dWeight += d;
                }
            }
            *pCalcMats = nMats;
            *pWeight = dWeight;
            return 0;
        }

        /// <summary> 表示（*pCol 1:表示 0:非表示）と透過（*pMat 1:透過 0:なし） </summary>
        public static unsafe int GetColMatInfo(int nEntyId, int* pCol, int* pMat)
        {
            Entity e = VenusStore.Get(nEntyId);
            if (e == null) return -1;
            int nClear;
            VVL_ClearMaterial.GetNo(&nClear);
            VnsMember m = Vns.Member(nEntyId);
            if (pCol != null) *pCol = e.Show ? 1 : 0;
            // When the entity is not a loaded member, its material comes from VenusStore key
            // "material/<id>", with -1 as the default. *pMat is 1 only when that value equals the
            // transparent number.
            if (pMat != null) *pMat = (m != null ? m.Material : VenusStore.Recall<int>("material/" + nEntyId, -1)) == nClear ? 1 : 0;
            return 0;
        }

        /// <summary> ピック（nType 0 または nEntyId -1：選択とハイライトの解除、1・2：エンティティ nEntyId だけを選択してハイライト） </summary>
        public static int PickControl(int nType, VVL_AnsiString vKey, VVL_AnsiString vName, int nEntyId, VVL_LONGs vIds)
        {
            // The selection is always cleared first, so at most the single entity nEntyId ends up
            // selected.
            PickControl_Main(0, null, null, null, 0, 0);
            if (nType == 0 || nEntyId == -1) return 0;
            using (VVL_LONGs vPick = new VVL_LONGs())
            {
                vPick.Add(nEntyId);
                return PickControl_Main(1, null, null, vPick, 0, 0);
            }
        }

        /// <summary> 選択（nMode 0：解除、1：名称・プロパティまたは ID リストの部材を選択に加える）。選択の先頭をハイライト </summary>
        public static unsafe int PickControl_Main(int nMode, VVL_AnsiString vName, VVL_AnsiString vProperty, VVL_LONGs vIds, int nParam1, int nParam2)
        {
            // A missing or non-list stored value starts a new list, which Keep then stores.
            List<int> picks = VenusStore.Recall("picks") as List<int> ?? new List<int>();
            if (nMode == 0) picks.Clear();
            else
            {
                List<int> ids = new List<int>();
                // A given ID list takes precedence over the name and property filter. IDs already
                // selected are not added again, so the order of first selection is kept.
                if (vIds != null) for (uint i = 0; i < vIds.nCount; i++) ids.Add(vIds.Get(i));
                else ids = Members(vName, vProperty);
                foreach (int n in ids) if (!picks.Contains(n)) picks.Add(n);
            }
            VenusStore.Keep("picks", picks);
            // The highlight follows only the first selected entity, and an empty selection clears
            // it.
            if (picks.Count == 0) Apli_Highlight.Clear();
            else Apli_Highlight.Set(picks[0]);
            return 0;
        }

        /// <summary> 視点を部材・配置モデル・移動物（ID リスト、なければ nEntyId、なければ名称・プロパティの部材）の範囲に合わせる </summary>
        public static int ViewFitControl(VVL_AnsiString vName, VVL_AnsiString vProperty, int nEntyId, VVL_LONGs vIds, VVL_DBOX3 vBox, int nMargin, VVL_DPOINT3 vCenter)
        {
            List<int> ids = new List<int>();
            // Precedence: a non-empty ID list first, then nEntyId if FitBox finds a box for it,
            // then the members matching the name and property filter.
            if (vIds != null && vIds.nCount > 0) for (uint i = 0; i < vIds.nCount; i++) ids.Add(vIds.Get(i));
            else if (FitBox(nEntyId) != null) ids.Add(nEntyId);
            else ids = Members(vName, vProperty);
            return FitView(ids);
        }

        /// <summary> 視線の向きはそのままに、注視点を範囲の中心へ、視点を範囲が収まる距離へ（範囲が無ければ -3） </summary>
        internal static unsafe int FitView(List<int> ids)
        {
            List<double[]> boxes = new List<double[]>();
            foreach (int n in ids) boxes.Add(FitBox(n));
            // Vns.Union merges the boxes, which are read below as minimum X, Y, Z followed by
            // maximum X, Y, Z. A null union means there is nothing to fit, so the view is left
            // unchanged and -3 is returned.
            double[] b = Vns.Union(boxes);
            if (b == null) return -3;
            DPOINT3 tEye, tRef;
            DVECT3 tUp;
            // If the current eye cannot be read, a default view from (1,-1,1) toward the origin
            // with +Z up is used.
            if (Module1.VI_Get3DVwCurEyes(Module1.g_nRendId, 4, &tEye, &tRef, &tUp) != 0)
            {
                tEye = new DPOINT3 { x = 1, y = -1, z = 1 };
                tRef = new DPOINT3();
                tUp = new DVECT3 { n = 1 };
            }
            double u = tEye.x - tRef.x, v = tEye.y - tRef.y, w = tEye.z - tRef.z, l = Math.Sqrt(u * u + v * v + w * w);
            // A zero-length view direction is replaced by (1,-1,1) with length √3, so the
            // normalisation below never divides by zero.
            if (l == 0) { u = 1; v = -1; w = 1; l = Math.Sqrt(3); }
            double dSize = Math.Sqrt((b[3] - b[0]) * (b[3] - b[0]) + (b[4] - b[1]) * (b[4] - b[1]) + (b[5] - b[2]) * (b[5] - b[2]));
            // The eye goes twice the box diagonal from the centre, and at least 2 units. For
            // example, a box of 0..3, 0..4, 0..0 has a diagonal of 5, so the eye is placed 10 back
            // along the old view direction from (1.5, 2, 0).
            double dDist = Math.Max(dSize, 1.0) * 2.0;
            tRef = new DPOINT3 { x = (b[0] + b[3]) / 2, y = (b[1] + b[4]) / 2, z = (b[2] + b[5]) / 2 };
            tEye = new DPOINT3 { x = tRef.x + u / l * dDist, y = tRef.y + v / l * dDist, z = tRef.z + w / l * dDist };
            return Apli_MainView.SetViewpoint(4, tEye, tRef, tUp);
        }

        /// <summary> 選択中の部材 </summary>
        public static int GetPickInfo(VVL_LONGs vIds)
        {
            List<int> picks = VenusStore.Recall("picks") as List<int>;
            // Returns -1 without writing when there is no stored selection. IDs are appended to
            // vIds, not written in place of its contents.
            if (vIds == null || picks == null) return -1;
            foreach (int n in picks) vIds.Add(n);
            return 0;
        }
        public static unsafe int Serch_Index(int nEntyId, int* pIndex) { return -1; }
        /// <summary> ボルトエンティティの、径 dDiameter(mm) の孔の形状を nFigNum（3:▲ 4:◆ ほか:●）にする（描画はしない） </summary>
        public static int RecreateBolt(int nEntyId, int nFigNum, double dDiameter)
        {
            List<VnsBoltHole> holes = Vns.BoltHoles(nEntyId);
            if (holes == null) return -1;
            foreach (VnsBoltHole h in holes)
                if (VVL_VV.EQ(h.Diameter * 1000, dDiameter) == VVL_IS.enumTRUE) h.Shape = nFigNum;
            return 0;
        }
        public static int ModPipeDivLevel(int nMode) { return 0; }
        public static int ModPipeFigType(int nType) { return 0; }
        public static int ModPipeOneSideFlag(int nType) { return 0; }
        public static int ShowProperty(int nX, int nY, int nWidth, int nHeight) { return 0; }
        public static int UpdateData() { return 0; }
    }

    partial class Apli_Debug
    {
        /// <summary> 点をモデル空間に作る（位置と色を持つ） </summary>
        public static int CreatePoint(VVL_DPOINT3 vPnt, int nR, int nG, int nB)
        {
            if (vPnt == null) return -1;
            // Creates the point under Module1.ModelSpace() and stores its position and colour as
            // the "point" and "color" properties. The new ID is not returned.
            int nEntyId = VenusStore.Create(Module1.ModelSpace(), (int)VVL_ENTYTYPE.GEOM, (int)VVL_ENTYTYPE_MJR.POINTS, (int)VVL_ENTYTYPE_MNR_POINTS.POINT, "Point");
            VenusStore.Get(nEntyId).Props["point"] = new[] { vPnt.x, vPnt.y, vPnt.z };
            VenusStore.Get(nEntyId).Props["color"] = new[] { nR, nG, nB };
            return 0;
        }
    }

    partial class Apli_Grid
    {
        public static int Mod_Color() { return 0; }
    }

    partial class Apli_Highlight
    {
        /// <summary> 選択表示のテクスチャ・色のフラグと色（-1・null は変えない）。GetInfo で読み返す </summary>
        public static unsafe int SetInfo(int nTextureFlg, int nColorFlg, uint* pR, uint* pG, uint* pB)
        {
            // -1 leaves a flag unchanged. The colour changes only when all three components are
            // given, and it is stored as a palette index.
            if (nTextureFlg != -1) Module1.g_nHighlightTextureFlag = nTextureFlg;
            if (nColorFlg != -1) Module1.g_nHighlightColorFlag = nColorFlg;
            if (pR != null && pG != null && pB != null)
            {
                int nColor;
                VVL_Color.GetIndexfromRGB(*pR, *pG, *pB, &nColor);
                Module1.g_nHighlightColor = nColor;
            }
            return 0;
        }
    }

    partial class Apli_Init
    {
        /// <summary> 初期化前処理 </summary>
        public static int InitPre(int nMode)
        {
            return Apli_Plan.Init();
        }

        /// <summary>
        /// バージョン比較："Ver.x.y.z" 形式の vVerCommand が vVerInputNum より小さければ *pLT=1、以上なら 0。
        /// 数字で読めない版は -1（*pLT は書かない）。
        /// </summary>
        public static unsafe int CompareVersionLT(VVL_AnsiString vVerCommand, VVL_AnsiString vVerInputNum, int* pLT)
        {
            Version a = ParseVersion(vVerCommand == null ? null : vVerCommand.sString);
            Version b = ParseVersion(vVerInputNum == null ? null : vVerInputNum.sString);
            if (a == null || b == null) return -1;
            // Compares as versions, not as text: "Ver.1.2" against "1.10" is 1.2 < 1.10, so *pLT
            // is 1.
            if (pLT != null) *pLT = a < b ? 1 : 0;
            return 0;
        }

        private static Version ParseVersion(string s)
        {
            if (s == null) return null;
            s = s.Trim();
            // The Ver. prefix is dropped in any letter case. A bare number such as "3" becomes
            // "3.0" because Version.TryParse needs at least two parts.
            if (s.StartsWith("Ver.", StringComparison.OrdinalIgnoreCase)) s = s.Substring(4);
            if (s.IndexOf('.') < 0) s += ".0";
            Version v;
            return Version.TryParse(s, out v) ? v : null;
        }
    }

    partial class Apli_Inspect
    {
        public static int ShowControl(int nMode, VVL_AnsiString vName, VVL_AnsiString vProperty) { return 0; }
        public static int ShowTextControl(int nEntyId, int nShow) { return 0; }
    }

    partial class Apli_LocateNaviLine
    {
        public static int Delete() { return 0; }
        public static int ShowControl(int nShow) { return 0; }
    }

    partial class Apli_MainView
    {
        public static int Redraw()
        {
            return Apli_View.Redraw();
        }

        public static int SetDispMode(FULL_WINDOW eMode)
        {
            return SetDispMode((int)eMode);
        }

        public static int ModViewProject(int nVport, int nMode)
        {
            return VVL_Viewing.ModViewProject(Module1.g_nRendId, nVport, nMode);
        }

        /// <summary> 視点の上下反転（記録して描画はエンジン） </summary>
        public static int UpsideDownViewpoint(int nFlg, int nVport)
        {
            // Only records the flag in Module1.g_nInversion.
            Module1.g_nInversion = nFlg;
            return 0;
        }

        /// <summary> 注視点の移動（視点は注視点との位置関係を保つ） </summary>
        public static unsafe int ModCenterRef(int nVport, VVL_DPOINT3 vRef)
        {
            if (vRef == null) return -1;
            // Returns -1 for a null point; otherwise it passes the point's value to the native
            // call.
            return Module1.VI_MoveEyes_Ref(Module1.g_nRendId, nVport, *vRef.pPnt);
        }
        public static int GetCenterRef(int nVport, VVL_DPOINT3 vRef)
        {
            // Reads only the reference point by passing null for the other outputs of
            // GetViewpoint.
            return GetViewpoint(nVport, null, vRef, null);
        }
        /// <summary>
        /// 平行投影のホイール（WHEEL_B で拡大）：スタンドインのビューは透視だけなので、透視のホイールと同じく
        /// カーソルの下の点へ視点を近づける・遠ざける
        /// </summary>
        public static int ModOrthoViewSize(int nVport, int nMouse, int nX, int nY)
        {
            // Swaps the wheel direction: WHEEL_B becomes WHEEL_F, which moves toward the cursor,
            // and any other value moves away.
            return ModViewpoint_MouseWheel(nVport, nMouse == (int)VVL_MOUSE.WHEEL_B ? (int)VVL_MOUSE.WHEEL_F : (int)VVL_MOUSE.WHEEL_B, nX, nY);
        }
        /// <summary> キーによる視点移動（単位が 0 ならエンジンの既定） </summary>
        public static int ModViewpoint_Key(int nVport, int nKey, int nShift, int nCtrl, int nAlt, int nShiftScroll, double dUnit, double dUnitAngle)
        {
            return Module1.VI_MoveEyes_Key(Module1.g_nRendId, nVport, nKey, nShift, dUnit, dUnitAngle);
        }
        /// <summary>
        /// ドラッグの1歩の視点移動（VVL_MOUSE の向き、VVL_BUTTON 左は注視点の周りに回す・右は視点と注視点を画面の面内で動かす）。
        /// 回転は 2 度、移動はモデルの大きさの 1/50 に、マウス速度の比率（ModViewpoint_ParamRate）を掛ける（指定の単位は使わない）
        /// </summary>
        public static int ModViewpoint_Mouse(int nVport, int nMouse, int nButton, int nVptFix, int nUnitSet, double dUnit, double dUnitAngle)
        {
            return Module1.VI_MoveEyes_Mouse(Module1.g_nRendId, nVport, nMouse, nButton, MouseStep(), 2 * Module1.g_dViewUnitAngleRate);
        }

        /// <summary> ホイール1目盛りの視点移動：前（WHEEL_F）はカーソルの画素の視線に沿ってその先の点へ近づけ、後ろは遠ざける（ドラッグと同じ歩幅） </summary>
        public static int ModViewpoint_MouseWheel(int nVport, int nMouse, int nX, int nY)
        {
            // Forward uses a positive step along the ray through pixel (nX, nY), and backward uses
            // the same step negated. The form size lets the native call map the pixel to a ray.
            double dStep = nMouse == (int)VVL_MOUSE.WHEEL_F ? MouseStep() : -MouseStep();
            return Module1.VI_MoveEyes_Ray(Module1.g_nRendId, nVport, nX, nY, Module1.g_nFormWidth, Module1.g_nFormHeight, dStep);
        }

        // マウスの移動の歩幅：全部材の範囲の対角の 1/50 にマウス速度の比率を掛けたもの（データが無ければ 0）
        private static unsafe double MouseStep()
        {
            // With no data the box stays zeroed, so the step is 0. For example, a 30 × 40 × 0 box
            // has a diagonal of 50, so each step is 1 unit when g_dViewUnitRate is 1.
            DBOX3 tBox = new DBOX3();
            Apli_Data.GetData(null, null, null, &tBox);
            double dX = tBox.dMaxX - tBox.dMinX, dY = tBox.dMaxY - tBox.dMinY, dZ = tBox.dMaxZ - tBox.dMinZ;
            return Math.Sqrt(dX * dX + dY * dY + dZ * dZ) / 50 * Module1.g_dViewUnitRate;
        }
        /// <summary>
        /// 画像出力：エンジンは描かないので、ビューの大きさの白紙（96dpi）を種類（VVL_IMAGE_TYPE：1 JPEG、2 BMP、4 PNG）で書く。
        /// 3 はクリップボードに置く。libgdiplus は JPEG に解像度を書かないので、JFIF の密度を 96dpi にする
        /// </summary>
        public static int OutputImage(int nType, VVL_AnsiString vPath)
        {
            // Width and height are raised to at least 1 in both branches, because Bitmap rejects a
            // zero size.
            if (nType == (int)VVL_IMAGE_TYPE.CLIPBOARD)
            {
                // クリップボードは画像を持ち続ける（貼り付けの時に渡す）
                Bitmap clip = new Bitmap(Math.Max(Module1.g_nFormWidth, 1), Math.Max(Module1.g_nFormHeight, 1));
                using (Graphics g = Graphics.FromImage(clip)) g.Clear(Color.White);
                System.Windows.Forms.Clipboard.SetImage(clip);
                return 0;
            }
            // A path is needed only for file output. A null or empty path returns -1 before
            // anything is drawn.
            if (vPath == null || vPath.sString == "") return -1;
            // Any type other than BITMAP or PNG is written as JPEG.
            ImageFormat eFormat = nType == (int)VVL_IMAGE_TYPE.BITMAP ? ImageFormat.Bmp : nType == (int)VVL_IMAGE_TYPE.PNG ? ImageFormat.Png : ImageFormat.Jpeg;
            try
            {
                // The image is encoded to memory first, so the JPEG header can be patched before
                // the file is written.
                using (MemoryStream ms = new MemoryStream())
                {
                    using (Bitmap bmp = new Bitmap(Math.Max(Module1.g_nFormWidth, 1), Math.Max(Module1.g_nFormHeight, 1)))
                    {
                        bmp.SetResolution(96, 96);
                        using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.White);
                        bmp.Save(ms, eFormat);
                    }
                    byte[] data = ms.ToArray();
                    // In the JFIF APP0 header, offset 13 is the density-units byte, and 0 means no
                    // units. Setting it to 1 (dots per inch) and both two-byte densities to 96
                    // records 96 dpi.
                    if (eFormat == ImageFormat.Jpeg && data.Length > 18 && data[3] == 0xE0 && data[13] == 0)
                    {
                        data[13] = 1;
                        data[14] = 0; data[15] = 96;
                        data[16] = 0; data[17] = 96;
                    }
                    File.WriteAllBytes(vPath.sString, data);
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary> サムネイル出力（ビューの大きさ、呼び出し側が縮めて設定する） </summary>
        public static int OutputThumbnailImage(int nType, VVL_AnsiString vPath)
        {
            return OutputImage(nType, vPath);
        }
        /// <summary> 画素に見える物の ID とピック点（何も無ければ -1） </summary>
        public static unsafe int Pick_GetPos(int nX, int nY, int* pEntyId, VVL_DPOINT3 vPos)
        {
            // Uses viewport 4. A null vPos means no pick point is written.
            return VVL_Pick.GetPixelInfo(Module1.g_nRendId, 4, nX, nY, pEntyId, vPos == null ? null : vPos.pPnt, null, null, null);
        }
        public static int SetBackImage(int nFlg, int nWidth, int nHeight, VVL_AnsiString vPath)
        {
            // A null path is passed to the native call as an empty string.
            return Module1.VI_SetBackImage(Module1.g_nRendId, nFlg, nWidth, nHeight, vPath == null ? "" : vPath.sString);
        }
    }

    partial class Apli_Manager
    {
        /// <summary> 実行環境の初期化（環境ファイル：空ならシステム既定）：前回のユーザ設定を読む </summary>
        public static int InitRuntime(VVL_AnsiString vEnvFilePath)
        {
            // Loads the saved user settings through Apli_Reference_Env and always returns 0.
            Apli_Reference_Env.UserEnv_Load();
            return 0;
        }
    }

    // 計測の点：メインビューの画素のピック点。スナップの指定（BL_MEASURE_SNAP）があれば、当たった形の範囲の
    // 最も近い頂点（POINT）、または当たった面の最も近い辺の上（LINE）へ寄せる
    internal sealed class MeasurePoint
    {
        /// <summary>
        /// Hit keeps the raw pick: entity ID, hit position, face normal, the shape's box and the
        /// normal axis. Pos is the possibly snapped point.
        /// </summary>
        internal PickHit Hit;
        internal DPOINT3 Pos;
        internal DVECT3 Dir;        // 辺へ寄せた時はその辺の向き、他は当たった面の法線

        /// <summary>
        /// Picks on viewport 4 using the form size. A miss returns null, which every caller turns
        /// into -1.
        /// </summary>
        internal static MeasurePoint Pick(int nX, int nY, int nSnap)
        {
            PickHit clHit = Module1.VI_PickPixel(Module1.g_nRendId, 4, nX, nY, Module1.g_nFormWidth, Module1.g_nFormHeight);
            if (clHit == null) return null;
            MeasurePoint clPnt = new MeasurePoint { Hit = clHit, Dir = clHit.Normal };
            double[] a = { clHit.Pos.x, clHit.Pos.y, clHit.Pos.z }, b = clHit.Box;
            if (nSnap == (int)BL_MEASURE_SNAP.POINT)
            {
                // Each coordinate moves to the nearer of its box minimum or maximum, and a tie
                // goes to the maximum. For example, x = 2 in 0..10 becomes 0, while x = 7 becomes
                // 10.
                for (int i = 0; i < 3; i++) a[i] = a[i] - b[i] < b[i + 3] - a[i] ? b[i] : b[i + 3];
            }
            else if (nSnap == (int)BL_MEASURE_SNAP.LINE)
            {
                // 面の他の 2 軸のうち端に近い方を端へ寄せる。辺はもう一方の軸の向き
                int j = (clHit.Axis + 1) % 3, k = (clHit.Axis + 2) % 3;
                // Axis is the face's normal axis, and j and k are the other two axes. The one
                // whose coordinate lies closer to either end is snapped. For example, with normal
                // Z (axis 2), j = 0 and k = 1, and a point 1 from an X end but 3 from a Y end
                // snaps X.
                int n = Math.Min(a[j] - b[j], b[j + 3] - a[j]) < Math.Min(a[k] - b[k], b[k + 3] - a[k]) ? j : k;
                a[n] = a[n] - b[n] < b[n + 3] - a[n] ? b[n] : b[n + 3];
                // j + k − n is the in-face axis that was not snapped, and it becomes the edge
                // direction. For example, j = 0, k = 1 and n = 0 give 1, so Dir is (0,1,0).
                clPnt.Dir = new DVECT3 { u = j + k - n == 0 ? 1 : 0, v = j + k - n == 1 ? 1 : 0, n = j + k - n == 2 ? 1 : 0 };
            }
            clPnt.Pos = PickHit.Point(a);
            return clPnt;
        }

        /// <summary> 1点目を取り直し、2点目を消す（*pPickId：当たった形）。何も無ければ -1 </summary>
        internal static unsafe int Set1st(ref MeasurePoint cl1st, ref MeasurePoint cl2nd, int nX, int nY, int nSnap, int* pPickId)
        {
            // The second point is cleared before the pick, so a new first point never pairs with
            // an old second one. A miss leaves cl1st null.
            cl2nd = null;
            cl1st = Pick(nX, nY, nSnap);
            if (cl1st == null) return -1;
            if (pPickId != null) *pPickId = cl1st.Hit.Id;
            return 0;
        }

        /// <summary> 点 p から、この点の当たった面の平面への垂線の足 </summary>
        internal DPOINT3 Foot(DPOINT3 p)
        {
            DVECT3 n = Hit.Normal;
            // d is the signed distance from p to the plane through Hit.Pos along Hit.Normal, and
            // subtracting d times the normal projects p onto that plane. This gives the exact foot
            // when the normal has length 1.
            double d = (p.x - Hit.Pos.x) * n.u + (p.y - Hit.Pos.y) * n.v + (p.z - Hit.Pos.z) * n.n;
            return new DPOINT3 { x = p.x - d * n.u, y = p.y - d * n.v, z = p.z - d * n.n };
        }

        /// <summary> 2つの範囲の最短距離（重なれば 0） </summary>
        internal static double BoxDist(double[] a, double[] b)
        {
            double d = 0;
            for (int i = 0; i < 3; i++)
            {
                // The gap on each axis is 0 where the intervals overlap. For example, x ranges
                // 0..1 and 3..4 give a gap of 2; if y and z overlap, the distance is 2.
                double g = Math.Max(0, Math.Max(b[i] - a[i + 3], a[i] - b[i + 3]));
                d += g * g;
            }
            return Math.Sqrt(d);
        }

        /// <summary> 2つの向き（面の法線・辺）のなす角（度、0～90） </summary>
        internal static double Angle(DVECT3 a, DVECT3 b)
        {
            // The absolute value of the dot product folds opposite directions together, so results
            // lie between 0 and 90. Min(1, …) keeps rounding just above 1 out of Acos. For
            // example, (0,0,1) and (0,1,0) give 90.
            return Math.Acos(Math.Min(1, Math.Abs(a.u * b.u + a.v * b.v + a.n * b.n))) * 180 / Math.PI;
        }
    }

    partial class Apli_Measuring_2Dis
    {
        /// <summary>
        /// The 2-point distance tool's state: Set1stPoint replaces the first point and clears the
        /// second, and Set2ndPoint sets the second.
        /// </summary>
        private static MeasurePoint sx_cl1st, sx_cl2nd;

        /// <summary> 1点目（*pPickId：当たった形）。何も無ければ -1 </summary>
        public static unsafe int Set1stPoint(int nX, int nY, int nSnap, int* pPickId)
        {
            return MeasurePoint.Set1st(ref sx_cl1st, ref sx_cl2nd, nX, nY, nSnap, pPickId);
        }

        /// <summary> 2点目（nVertical 1：1点目から2点目の面への垂線の足にする）。1点目が無い・何も無ければ -1 </summary>
        public static unsafe int Set2ndPoint(int nX, int nY, int nSnap, int nVertical, int* pPickId)
        {
            // No pick is made without a first point. A failed second pick returns before
            // assignment, so any earlier second point stays.
            MeasurePoint cl2nd = sx_cl1st == null ? null : MeasurePoint.Pick(nX, nY, nSnap);
            if (cl2nd == null) return -1;
            // With nVertical 1, the second point becomes the foot of the perpendicular from the
            // first point onto the second hit's face.
            if (nVertical == 1) cl2nd.Pos = cl2nd.Foot(sx_cl1st.Pos);
            sx_cl2nd = cl2nd;
            if (pPickId != null) *pPickId = cl2nd.Hit.Id;
            return 0;
        }

        /// <summary> スナップできる頂点・辺が画素の先にあれば 0（表示はエンジン） </summary>
        public static int SnapPoint(int nX, int nY) { return MeasurePoint.Pick(nX, nY, (int)BL_MEASURE_SNAP.POINT) == null ? -1 : 0; }
        public static int SnapLine(int nX, int nY) { return MeasurePoint.Pick(nX, nY, (int)BL_MEASURE_SNAP.LINE) == null ? -1 : 0; }
        public static int DelSnap() { return 0; }
        public static int Clear() { sx_cl1st = sx_cl2nd = null; return 0; }
        public static int Clear2nd() { sx_cl2nd = null; return 0; }
        public static int SetLineSize(int nSize) { return 0; }
        public static int SetTextSize(int nSize) { return 0; }

        /// <summary>
        /// 計測結果（長さはエンジンの単位）：1点目・2点目・1点目から2点目の面への垂線の足、2点間距離・垂線距離・
        /// 当たった2つの形の範囲の最短距離、当たった形。2点が揃っていなければ -1
        /// </summary>
        public static unsafe int GetData(VVL_DPOINT3 vP1, VVL_DPOINT3 vP2, VVL_DPOINT3 vP3, VVL_DLINE3 vLine1, VVL_DLINE3 vLine2, double* pDis1, double* pDis2, double* pDis3,
                                         VVL_DVECT3 vVec1, VVL_DVECT3 vVec2, int* pHit1, int* pHit2, int* pResult, int* pNum, double* pAngle1, double* pAngle2)
        {
            if (sx_cl1st == null || sx_cl2nd == null) return -1;
            // p3 is always recomputed from the second face, whether or not nVertical was used.
            // Only the non-null point, distance and hit outputs below are written.
            DPOINT3 p1 = sx_cl1st.Pos, p2 = sx_cl2nd.Pos, p3 = sx_cl2nd.Foot(p1);
            if (vP1 != null) *vP1.pPnt = p1;
            if (vP2 != null) *vP2.pPnt = p2;
            if (vP3 != null) *vP3.pPnt = p3;
            if (pDis1 != null) Module1.VM_GetDistance3D(p1, p2, pDis1);
            if (pDis2 != null) Module1.VM_GetDistance3D(p1, p3, pDis2);
            if (pDis3 != null) *pDis3 = MeasurePoint.BoxDist(sx_cl1st.Hit.Box, sx_cl2nd.Hit.Box);
            if (pHit1 != null) *pHit1 = sx_cl1st.Hit.Id;
            if (pHit2 != null) *pHit2 = sx_cl2nd.Hit.Id;
            return 0;
        }
    }

    partial class Apli_Measuring_Angle
    {
        private static MeasurePoint sx_cl1st, sx_cl2nd;

        /// <summary> 1点目（*pPickId：当たった形）。何も無ければ -1 </summary>
        public static unsafe int Set1stPoint(int nX, int nY, int nSnap, int* pPickId)
        {
            return MeasurePoint.Set1st(ref sx_cl1st, ref sx_cl2nd, nX, nY, nSnap, pPickId);
        }

        /// <summary> 2点目。1点目が無い・何も無ければ -1、1点目の面（辺）と平行なら 1 </summary>
        public static unsafe int Set2ndPoint(int nX, int nY, int nSnap, int* pPickId)
        {
            // As in the distance tool, there is no pick without a first point, and a miss keeps
            // any earlier second point.
            MeasurePoint cl2nd = sx_cl1st == null ? null : MeasurePoint.Pick(nX, nY, nSnap);
            if (cl2nd == null) return -1;
            if (pPickId != null) *pPickId = cl2nd.Hit.Id;
            // The pick ID is written before this test. An angle under 1e-6 degrees counts as
            // parallel, returns 1 and keeps the previous second point.
            if (MeasurePoint.Angle(sx_cl1st.Dir, cl2nd.Dir) < 1e-6) return 1;
            sx_cl2nd = cl2nd;
            return 0;
        }

        public static int SnapLine(int nX, int nY) { return MeasurePoint.Pick(nX, nY, (int)BL_MEASURE_SNAP.LINE) == null ? -1 : 0; }
        public static int DelSnap() { return 0; }
        public static int Clear() { sx_cl1st = sx_cl2nd = null; return 0; }
        public static int Clear2nd() { sx_cl2nd = null; return 0; }
        public static int SetLineSize(int nSize) { return 0; }
        public static int SetTextSize(int nSize) { return 0; }

        /// <summary> 計測結果：1点目・2点目、2つの面（辺）のなす角（度）、当たった形。2点が揃っていなければ -1 </summary>
        public static unsafe int GetData(VVL_DPOINT3 vP1, VVL_DPOINT3 vP2, VVL_DPOINT3 vP3, VVL_DLINE3 vLine, VVL_DVECT3 vVec, double* pAngle, int* pHit1, int* pHit2, int* pResult)
        {
            if (sx_cl1st == null || sx_cl2nd == null) return -1;
            if (vP1 != null) *vP1.pPnt = sx_cl1st.Pos;
            if (vP2 != null) *vP2.pPnt = sx_cl2nd.Pos;
            // The angle between the two Dir values, each a face normal or a snapped edge
            // direction, in degrees from 0 to 90.
            if (pAngle != null) *pAngle = MeasurePoint.Angle(sx_cl1st.Dir, sx_cl2nd.Dir);
            if (pHit1 != null) *pHit1 = sx_cl1st.Hit.Id;
            if (pHit2 != null) *pHit2 = sx_cl2nd.Hit.Id;
            return 0;
        }
    }

    partial class Apli_Reference_Env
    {
        /// <summary>
        /// Index order is environment save, mouse help, text size, line size, snap colour;
        /// SetUserSetting and GetUserSetting both use this order.
        /// </summary>
        private static int[] sx_nUserSetting = { 0, 0, 0, 0, 0 };
        private static string sx_sFilePath = "", sx_sImagePath = "";

        /// <summary> ユーザ設定の変更（-1・null・空の項目は変えない） </summary>
        public static int SetUserSetting(int nEnvSave, int nMouseHelp, int nTextSize, int nLineSize, int nSnapColor, VVL_AnsiString vFilePath, VVL_AnsiString vImagePath)
        {
            int[] n = { nEnvSave, nMouseHelp, nTextSize, nLineSize, nSnapColor };
            for (int i = 0; i < n.Length; i++)
                if (n[i] != -1) sx_nUserSetting[i] = n[i];
            // Null or empty paths keep the previous paths.
            if (vFilePath != null && vFilePath.sString != "") sx_sFilePath = vFilePath.sString;
            if (vImagePath != null && vImagePath.sString != "") sx_sImagePath = vImagePath.sString;
            return 0;
        }

        internal static unsafe int GetUserSetting(int* pEnvSave, int* pMouseHelp, int* pTextSize, int* pLineSize, int* pSnapColor, int* pHeight, int* pWidth, AnsiString* pFilePath, AnsiString* pImagePath)
        {
            int*[] p = { pEnvSave, pMouseHelp, pTextSize, pLineSize, pSnapColor };
            for (int i = 0; i < p.Length; i++)
                if (p[i] != null) *p[i] = sx_nUserSetting[i];
            int nHeight, nWidth;
            // Height and width come from the current form size rather than stored settings; note
            // that GetFormSize takes width first.
            Apli_MainView.GetFormSize(&nWidth, &nHeight);
            if (pHeight != null) *pHeight = nHeight;
            if (pWidth != null) *pWidth = nWidth;
            Module1.SetAnsiText(pFilePath, sx_sFilePath);
            Module1.SetAnsiText(pImagePath, sx_sImagePath);
            return 0;
        }
    }

    // ルート線（.vns の経路線）に沿った視点移動と断面カット
    partial class Apli_RouteLine
    {
        /// <summary>
        /// Reset to 0 by Set, changed by MoveView and read by GetCurInfo.
        /// </summary>
        private static double sx_dPos;      // 現在位置（始点からの長さ）

        private static VnsRoute CurRoute()
        {
            // Looks up the route stored in VI_RouteLine.vaLineId, which Set makes -1 when there is
            // none. Callers treat a null result as no current route.
            return Vns.Route(VenusV.VI_RouteLine.vaLineId);
        }

        private static double Length(VnsRoute r)
        {
            double d = 0;
            // The total length is the sum of the straight segment lengths between consecutive
            // points.
            for (int i = 1; i < r.Points.Count; i++) d += Dist(r.Points[i - 1], r.Points[i]);
            return d;
        }

        private static double Dist(double[] a, double[] b)
        {
            return Math.Sqrt((b[0] - a[0]) * (b[0] - a[0]) + (b[1] - a[1]) * (b[1] - a[1]) + (b[2] - a[2]) * (b[2] - a[2]));
        }

        /// <summary> 始点から長さ dPos の点と、その区間の進む向き（単位ベクトル） </summary>
        private static DPOINT3 PointAt(VnsRoute r, double dPos, out DVECT3 tDir)
        {
            int i = 1;
            // Walks the segments, subtracting each one's length while the remaining distance
            // exceeds it, and stops at the last segment. For example, points (0,0,0), (10,0,0),
            // (10,5,0) with dPos 12 reach the second segment with 2 left, so t is 0.4, the point
            // is (10,2,0) and the direction is (0,1,0).
            for (; i < r.Points.Count - 1 && dPos > Dist(r.Points[i - 1], r.Points[i]); i++) dPos -= Dist(r.Points[i - 1], r.Points[i]);
            double[] a = r.Points[i - 1], b = r.Points[i];
            // t is clamped to 0..1, so negative or too-long positions land on the segment ends. A
            // zero-length segment returns its start with direction +X.
            double l = Dist(a, b), t = l == 0 ? 0 : Math.Min(Math.Max(dPos / l, 0), 1);
            tDir = l == 0 ? new DVECT3 { u = 1 } : new DVECT3 { u = (b[0] - a[0]) / l, v = (b[1] - a[1]) / l, n = (b[2] - a[2]) / l };
            return new DPOINT3 { x = a[0] + (b[0] - a[0]) * t, y = a[1] + (b[1] - a[1]) * t, z = a[2] + (b[2] - a[2]) * t };
        }

        /// <summary> 現在のルート（"" は無し。名称のルートが無い、または 2 点に満たなければ -1） </summary>
        public static int Set(VVL_AnsiString vRouteLine)
        {
            string sName = vRouteLine == null ? "" : vRouteLine.sString;
            // The current route is cleared before the search, so a failed lookup leaves no route
            // selected.
            VenusV.VI_RouteLine.vaLineId = -1;
            VenusV.VI_RouteLine.vaTotalLength = 0;
            sx_dPos = 0;
            if (sName == "") return 0;
            foreach (int n in Vns.Routes())
            {
                // The first route with this name and at least two points is taken; shorter routes
                // with the same name are passed over.
                if (Vns.Route(n).Name == sName && Vns.Route(n).Points.Count >= 2)
                {
                    VenusV.VI_RouteLine.vaLineId = n;
                    VenusV.VI_RouteLine.vaTotalLength = Length(Vns.Route(n));
                    return 0;
                }
            }
            return -1;
        }

        /// <summary> 現在位置の視点（nType 0）と、進む向きに全長の 1 割先の視線位置（1） </summary>
        public static unsafe int GetCurInfo(int nType, VVL_DPOINT3 vPos)
        {
            VnsRoute r = CurRoute();
            if (r == null || vPos == null) return -1;
            DVECT3 tDir;
            DPOINT3 p = PointAt(r, sx_dPos, out tDir);
            // nType 1 moves the point ahead by 10% of the total length along the current segment's
            // direction, so a total of 50 gives 5. Any other nType returns the position itself.
            double d = nType == 1 ? VenusV.VI_RouteLine.vaTotalLength * 0.1 : 0;
            *vPos.pPnt = new DPOINT3 { x = p.x + tDir.u * d, y = p.y + tDir.v * d, z = p.z + tDir.n * d };
            return 0;
        }

        /// <summary> 断面カット：始点から dLeftCut、終点から dRightCut の割合の位置で、ルートに直交する面で切る </summary>
        public static int ClipOn(int nMode, double dLeftCut, double dRightCut)
        {
            VnsRoute r = CurRoute();
            if (r == null) return -1;
            double dLen = VenusV.VI_RouteLine.vaTotalLength;
            DVECT3 tDir1, tDir2;
            // Cut positions are fractions of the total length. With left 0.2, right 0.3 and length
            // 100, the cuts are at 20 and at 70 (100 × (1 − 0.3)).
            DPOINT3 p1 = PointAt(r, dLen * dLeftCut, out tDir1);
            DPOINT3 p2 = PointAt(r, dLen * (1 - dRightCut), out tDir2);
            // Clipping on viewport 4 is removed first. Plane 1 uses the reversed route direction,
            // so the two planes face each other.
            Apli_MainView.ClippingOff(4);
            Apli_MainView.SetClipping(4, 0, tDir1, p1);
            Apli_MainView.SetClipping(4, 1, new DVECT3 { u = -tDir2.u, v = -tDir2.v, n = -tDir2.n }, p2);
            return 0;
        }

        /// <summary>
        /// 視点移動：nMode 1 は始点から、0 は終点から dPos の割合の位置へ進む向きに見る。
        /// nFlg1（視線固定）は今の視線の向きのまま移る
        /// </summary>
        public static unsafe int MoveView(int nMode, double dPos, double dHeight, int nFlg1, int nFlg2)
        {
            VnsRoute r = CurRoute();
            if (r == null) return -1;
            double dLen = VenusV.VI_RouteLine.vaTotalLength;
            // dPos is a fraction of the length; for example, length 100 with nMode 0 and dPos 0.25
            // gives position 75. The position is kept for GetCurInfo.
            sx_dPos = nMode == 1 ? dLen * dPos : dLen * (1 - dPos);
            DVECT3 tDir, tUp;
            DPOINT3 tEye = PointAt(r, sx_dPos, out tDir), tOldEye, tOldRef;
            // From the end, the view looks backward along the route.
            if (nMode != 1) tDir = new DVECT3 { u = -tDir.u, v = -tDir.v, n = -tDir.n };
            double d = dLen * 0.1;
            // With nFlg1 1 and a readable current view, the old eye-to-reference vector is kept
            // unnormalised and applied with factor 1 from the new eye. Otherwise the reference
            // point is 10% of the length ahead along the route.
            if (nFlg1 == 1 && Module1.VI_Get3DVwCurEyes(Module1.g_nRendId, 4, &tOldEye, &tOldRef, null) == 0)
            {
                tDir = new DVECT3 { u = tOldRef.x - tOldEye.x, v = tOldRef.y - tOldEye.y, n = tOldRef.z - tOldEye.z };
                d = 1;
            }
            DPOINT3 tRef = new DPOINT3 { x = tEye.x + tDir.u * d, y = tEye.y + tDir.v * d, z = tEye.z + tDir.n * d };
            // If GetUpDir fails, +Z is used as the up vector.
            if (VVL_Viewing.GetUpDir(tEye, tRef, &tUp) != 0) tUp = new DVECT3 { n = 1 };
            return Apli_MainView.SetViewpoint(4, tEye, tRef, tUp);
        }

        /// <summary> 視線位置を示す線（エンティティ）を作る </summary>
        public static int SetViewLine()
        {
            // Any earlier view line is deleted first. Returns -1 when the route-line space entity
            // does not exist.
            DelViewLine();
            if (VenusStore.Get(VenusV.VI_RouteLine.vaSpaceId) == null) return -1;
            VenusV.VI_RouteLine.nyViewLine = VenusStore.Create(VenusV.VI_RouteLine.vaSpaceId, (int)VVL_ENTYTYPE.GEOM, (int)VVL_ENTYTYPE_MJR.LINES, 0, "ViewLine");
            VenusV.VI_RouteLine.ViewLine = 1;
            return 0;
        }

        /// <summary> ルート線の表示（1）・非表示（0） </summary>
        public static int ShowControl(int nShow)
        {
            // Applies to every route in the data, not only the current one.
            foreach (int n in Vns.Routes()) VenusStore.Get(n).Show = nShow == 1;
            return 0;
        }
    }

    // 部材の検索表：読み込んだ部材（.vns）の名称・キー・プロパティから引く
    partial class Apli_SerchTable
    {
        private static int Put(List<int> ids, VVL_LONGs vIds)
        {
            // vIds is cleared and refilled. The result is -1 when nothing matched, in which case
            // vIds is left empty.
            if (vIds == null) return -1;
            vIds.Clear();
            foreach (int n in ids) vIds.Add(n);
            return ids.Count > 0 ? 0 : -1;
        }

        /// <summary> 名称の階層の下の全部材（"" は全部材。読み込んだデータが無ければ -1） </summary>
        public static int GetAll(VVL_AnsiString vName, VVL_LONGs vIds)
        {
            if (Vns.Model == null || vIds == null) return -1;
            // GetAll returns 0 even when nothing matches, because Put's result is not used here.
            Put(Vns.Find(vName == null ? "" : vName.sString, ""), vIds);
            return 0;
        }

        /// <summary> 名称の階層の下で、プロパティに条件を含む部材（無ければ -1） </summary>
        public static int Serch(VVL_AnsiString vColumn, VVL_AnsiString vCondition, VVL_LONGs vIds)
        {
            return Put(Vns.Find(vColumn == null ? "" : vColumn.sString, vCondition == null ? "" : vCondition.sString), vIds);
        }

        /// <summary> 名称が一致する部材 </summary>
        public static int Serch_Equal(VVL_AnsiString vName, VVL_LONGs vIds)
        {
            List<int> ids = new List<int>();
            // Exact, case-sensitive name match; a null name matches nothing.
            foreach (int n in Vns.Members()) if (vName != null && Vns.Member(n).Name == vName.sString) ids.Add(n);
            return Put(ids, vIds);
        }

        /// <summary> キー（vColumn）の部材の ID と名称 </summary>
        public static unsafe int Serch_byKey(VVL_AnsiString vColumn, int* pEntyId, VVL_AnsiString vKey)
        {
            // A null column or a key that is not found returns -1 without writing any output.
            int n = vColumn == null ? -1 : Vns.FindByKey(vColumn.sString);
            if (n == -1) return -1;
            if (pEntyId != null) *pEntyId = n;
            if (vKey != null) vKey.sString = Vns.Member(n).Name;
            return 0;
        }

        /// <summary> 名称から部材 ID </summary>
        public static int SerchMemberIdFromName(VVL_AnsiString vName, out int nMemberId)
        {
            nMemberId = -1;
            // Returns the first member with this name in Vns.Members order.
            foreach (int n in Vns.Members())
            {
                if (vName != null && Vns.Member(n).Name == vName.sString)
                {
                    nMemberId = n;
                    return 0;
                }
            }
            return -1;
        }
    }

    partial class Apli_Sprite
    {
        public static int Clear()
        {
            Sprites().Clear();
            return 0;
        }

        /// <summary> 確認マークの表示（nShow 1）・非表示（0）。nTarget 1 はマーク、0 は長さの文字 </summary>
        public static int ShowControl(int nShow, int nTarget)
        {
            // Each sprite is an array of doubles: index 4 holds the mark's visibility and index 5
            // the length text's visibility, set to nShow as given.
            foreach (double[] a in Sprites()) a[nTarget == 1 ? 4 : 5] = nShow;
            return 0;
        }
    }
}
