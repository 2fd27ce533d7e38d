using System;
using System.Collections.Generic;
using System.Reflection;

using VenusEngine;
using VenusViewer;

// ビューワ（006）が呼ぶブリッジ・ライブラリの操作。描画・ピック・表示制御はエンジンの仕事で、
// エンジン（スタンドイン）へ渡して成功を返す。エンジンが答えを持たない取得は -1（出力は書かない）。
namespace Bridge_Library
{
    partial class Apli_AreaZoom
    {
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
            if (nX == sx_nX1 || nY == sx_nY1) return -1;
            return 0;
        }
    }

    partial class Apli_Data
    {
        public static int ShowControl(int nMode, VVL_AnsiString vName, VVL_AnsiString vProperty) { return 0; }
        public static int ShowControl2(int nMode, int nShow, int nEntyId) { return 0; }
        public static int MaterialControl(int nNo, VVL_AnsiString vName, VVL_AnsiString vProperty) { return 0; }
        public static int ColorControl(int nIdx, VVL_AnsiString vName, VVL_AnsiString vProperty) { return 0; }
        public static unsafe int ColorReset(VVL_AnsiString vName, VVL_AnsiString vProperty, int* pOldColorIdx) { return 0; }
        public static unsafe int CalcWeight(VVL_AnsiString vName, VVL_AnsiString vProperty, int* pCalcMats, double* pWeight) { return -1; }
        public static int PickControl(int nType, VVL_AnsiString vKey, VVL_AnsiString vName, int nEntyId, VVL_LONGs vIds) { return 0; }
        public static int PickControl_Main(int nMode, VVL_AnsiString vName, VVL_AnsiString vProperty, VVL_LONGs vIds, int nParam1, int nParam2) { return 0; }
        public static int ViewFitControl(VVL_AnsiString vName, VVL_AnsiString vProperty, int nMode, VVL_LONGs vIds, VVL_DBOX3 vBox, int nMargin, VVL_DPOINT3 vCenter) { return 0; }
        public static int GetPickInfo(VVL_LONGs vIds) { return -1; }
        public static unsafe int Serch_Index(int nEntyId, int* pIndex) { return -1; }
        public static int RecreateBolt(int nEntyId, int nFigNum, double dDiameter) { return 0; }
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
            if (nTextureFlg != -1) Module1.ayc = nTextureFlg;
            if (nColorFlg != -1) Module1.ayb = nColorFlg;
            if (pR != null && pG != null && pB != null)
            {
                int nColor;
                VVL_Color.GetIndexfromRGB(*pR, *pG, *pB, &nColor);
                Module1.aya = nColor;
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
            if (pLT != null) *pLT = a < b ? 1 : 0;
            return 0;
        }

        private static Version ParseVersion(string s)
        {
            if (s == null) return null;
            s = s.Trim();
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
            Module1.g_nInversion = nFlg;
            return 0;
        }

        /// <summary> 注視点の移動（視点は注視点との位置関係を保つ） </summary>
        public static unsafe int ModCenterRef(int nVport, VVL_DPOINT3 vRef)
        {
            if (vRef == null) return -1;
            return Module1.VI_MoveEyes_Ref(Module1.g_nRendId, nVport, *vRef.pPnt);
        }
        public static int GetCenterRef(int nVport, VVL_DPOINT3 vRef)
        {
            return GetViewpoint(nVport, null, vRef, null);
        }
        public static int ModOrthoViewSize(int nVport, int nMouse, int nX, int nY) { return 0; }
        /// <summary> キーによる視点移動（単位が 0 ならエンジンの既定） </summary>
        public static int ModViewpoint_Key(int nVport, int nKey, int nShift, int nCtrl, int nAlt, int nShiftScroll, double dUnit, double dUnitAngle)
        {
            return Module1.VI_MoveEyes_Key(Module1.g_nRendId, nVport, nKey, nShift, dUnit, dUnitAngle);
        }
        public static int ModViewpoint_Mouse(int nVport, int nMouse, int nButton, int nVptFix, int nUnitSet, double dUnit, double dUnitAngle) { return 0; }
        public static int ModViewpoint_MouseWheel(int nVport, int nMouse, int nX, int nY) { return 0; }
        /// <summary> ビューの画像をファイル（形式は nType）またはクリップボードへ、ビューのサイズで出力 </summary>
        public static int OutputImage(int nType, VVL_AnsiString vPath)
        {
            return Module1.VI_OutputImage(nType, vPath == null ? "" : vPath.sString, Module1.g_nFormWidth, Module1.g_nFormHeight);
        }
        public static int OutputThumbnailImage(int nType, VVL_AnsiString vPath) { return 0; }
        public static unsafe int Pick_GetPos(int nX, int nY, int* pEntyId, VVL_DPOINT3 vPos) { return -1; }
        public static int SetBackImage(int nFlg, int nWidth, int nHeight, VVL_AnsiString vPath)
        {
            return Module1.VI_SetBackImage(Module1.g_nRendId, nFlg, nWidth, nHeight, vPath == null ? "" : vPath.sString);
        }
    }

    partial class Apli_Manager
    {
        /// <summary> 実行環境の初期化（環境ファイル：空ならシステム既定） </summary>
        public static int InitRuntime(VVL_AnsiString vEnvFilePath)
        {
            return 0;
        }
    }

    partial class Apli_Measuring_2Dis
    {
        public static unsafe int Set1stPoint(int nX, int nY, int nSnap, int* pPickId) { return -1; }
        public static unsafe int Set2ndPoint(int nX, int nY, int nSnap, int nVertical, int* pPickId) { return -1; }
        public static int SnapPoint(int nX, int nY) { return -1; }
        public static int SnapLine(int nX, int nY) { return -1; }
        public static int DelSnap() { return 0; }
        public static int Clear() { return 0; }
        public static int Clear2nd() { return 0; }
        public static int SetLineSize(int nSize) { return 0; }
        public static int SetTextSize(int nSize) { return 0; }
        public static unsafe int GetData(VVL_DPOINT3 vP1, VVL_DPOINT3 vP2, VVL_DPOINT3 vP3, VVL_DLINE3 vLine1, VVL_DLINE3 vLine2, double* pDis1, double* pDis2, double* pDis3,
                                         VVL_DVECT3 vVec1, VVL_DVECT3 vVec2, int* pHit1, int* pHit2, int* pResult, int* pNum, double* pAngle1, double* pAngle2) { return -1; }
    }

    partial class Apli_Measuring_Angle
    {
        public static unsafe int Set1stPoint(int nX, int nY, int nSnap, int* pPickId) { return -1; }
        public static unsafe int Set2ndPoint(int nX, int nY, int nSnap, int* pPickId) { return -1; }
        public static int SnapLine(int nX, int nY) { return -1; }
        public static int DelSnap() { return 0; }
        public static int Clear() { return 0; }
        public static int Clear2nd() { return 0; }
        public static int SetLineSize(int nSize) { return 0; }
        public static int SetTextSize(int nSize) { return 0; }
        public static unsafe int GetData(VVL_DPOINT3 vP1, VVL_DPOINT3 vP2, VVL_DPOINT3 vP3, VVL_DLINE3 vLine, VVL_DVECT3 vVec, double* pAngle, int* pHit1, int* pHit2, int* pResult) { return -1; }
    }

    partial class Apli_Reference_Env
    {
        private static int[] sx_nUserSetting = { 0, 0, 0, 0, 0 };
        private static string sx_sFilePath = "", sx_sImagePath = "";

        /// <summary> ユーザ設定の変更（-1・null・空の項目は変えない） </summary>
        public static int SetUserSetting(int nEnvSave, int nMouseHelp, int nTextSize, int nLineSize, int nSnapColor, VVL_AnsiString vFilePath, VVL_AnsiString vImagePath)
        {
            int[] n = { nEnvSave, nMouseHelp, nTextSize, nLineSize, nSnapColor };
            for (int i = 0; i < n.Length; i++)
                if (n[i] != -1) sx_nUserSetting[i] = n[i];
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
            Apli_MainView.GetFormSize(&nWidth, &nHeight);
            if (pHeight != null) *pHeight = nHeight;
            if (pWidth != null) *pWidth = nWidth;
            Module1.SetAnsiText(pFilePath, sx_sFilePath);
            Module1.SetAnsiText(pImagePath, sx_sImagePath);
            return 0;
        }
    }

    partial class Apli_RouteLine
    {
        public static int Set(VVL_AnsiString vRouteLine) { return -1; }
        public static int GetCurInfo(int nType, VVL_DPOINT3 vPos) { return -1; }
        public static int ClipOn(int nMode, double dLeftCut, double dRightCut) { return 0; }
        public static int MoveView(int nMode, double dPos, double dHeight, int nFlg1, int nFlg2) { return 0; }
        public static int SetViewLine() { return 0; }
        public static int ShowControl(int nShow) { return 0; }
    }

    partial class Apli_SerchTable
    {
        public static int GetAll(VVL_AnsiString vName, VVL_LONGs vIds) { return -1; }
        public static int Serch(VVL_AnsiString vColumn, VVL_AnsiString vCondition, VVL_LONGs vIds) { return -1; }
        public static int Serch_Equal(VVL_AnsiString vName, VVL_LONGs vIds) { return -1; }
        public static unsafe int Serch_byKey(VVL_AnsiString vColumn, int* pEntyId, VVL_AnsiString vKey) { return -1; }
        public static int SerchMemberIdFromName(VVL_AnsiString vName, out int nMemberId)
        {
            nMemberId = -1;
            return -1;
        }
    }

    partial class Apli_Sprite
    {
        public static int Clear() { return 0; }
        public static int ShowControl(int nShowSprite, int nShowText) { return 0; }
    }
}
