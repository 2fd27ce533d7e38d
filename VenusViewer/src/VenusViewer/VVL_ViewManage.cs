/*
 * Static facade over the native viewer engine that works on one rendering area at a time: most
 * methods read the shared id Module1.g_nCurRendAreaId, set by EnableToUseWithoutInit, and pass it
 * with their arguments to VVL_Rendering, VVL_Viewing, VVL_Pick, VVL_Clipping, VVL_Map or Module1.
 * Overloads taking VVL_ holder objects unwrap their native pointers, or copy their first element,
 * and call the same engine functions as the pointer or value overloads. Redraw suspension nests
 * through the shared counter Module1.g_nRedrawOffCount, which RedrawOFF, RedrawON, RedrawON_Force
 * and IsRedrawON read or change. Most view setters follow one order: change the view, run
 * CorrectViewDepth against Module1.g_tModelBox, then CorrectView_Fullscreen.
 */
namespace VenusViewer;

using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// View管理ｸﾗｽ
/// </summary>
public partial class VVL_ViewManage : IDisposable {
    /// <summary>
    /// The constructor is private, so instances cannot be made from outside, and every public
    /// operation besides Dispose is static; it runs Init, which forwards to Init_a.
    /// </summary>
    private VVL_ViewManage() {
        this.Init();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
        // OnDisposing runs only when disposing is true, which is what the public Dispose passes;
        // the U1 attribute marshals the flag as a single byte.
        if (disposing) {
            this.OnDisposing();
        }
    }

    private void Init() {
        this.Init_a();
    }

    private void Term_a() {
    }

    public static int EnableToUseWithoutInit(int nRendId) {
        // Only stores nRendId as the current area for later calls that take no explicit id; the
        // value is not checked, 0 is always returned, and later calls act on whatever id was
        // stored last.
        Module1.g_nCurRendAreaId = nRendId;
        return 0;
    }

    public static int RendAreaDelete() {
        // A nonzero result from VI_DelRendArea returns -1 before Module1.dup is called; on success
        // dup runs and 0 is returned. Module1.g_nCurRendAreaId keeps the deleted id in both cases.
        if (Module1.VI_DelRendArea(Module1.g_nCurRendAreaId) != 0) {
            return -1;
        }
        Module1.dup();
        return 0;
    }

    public static int ViewCreate() {
        int result = -1;
        // Passes the constant 1, the current area and Module1.cqi to CreateRendAreaView; only a 0
        // from it counts as success.
        if (Module1.CreateRendAreaView(1, Module1.g_nCurRendAreaId, Module1.cqi) == 0) {
            // ~(-1) is 0, so result becomes 0 only when the native call returned 0 and stays -1
            // for any other code; the same idiom maps native status to 0 or -1 throughout this
            // class.
            result = ~result;
        }
        return result;
    }

    public static unsafe int GetRendId(int* pRendId) {
        // A null pRendId is allowed: nothing is written and 0 is still returned.
        if (pRendId != null) {
            *pRendId = Module1.g_nCurRendAreaId;
        }
        return 0;
    }

    public static unsafe int GetAllRendAreaNames(VVL_TStringList vNames) {
        // A null holder returns -1; otherwise the holder's native list pointer goes to the
        // overload taking the raw list.
        if (vNames == null) {
            return -1;
        }
        return GetAllRendAreaNames(vNames.pStringList);
    }

    public static unsafe int SetRendInfo(
        void* hHandle,
        int* pWid,
        int* pHgt,
        int nVport,
        int* pBackColor,
        VVL_AnsiString vViewName
    ) {
        // A null vViewName becomes a null AnsiString pointer rather than an error; hHandle is cast
        // to the Win32 window handle type HWND__* for the native overload.
        AnsiString* pViewName = null;
        if (vViewName != null) {
            pViewName = vViewName.pString;
        }
        return SetRendInfo((HWND__*)hHandle, pWid, pHgt, nVport, pBackColor, pViewName);
    }

    public static unsafe int GetRendInfoEx(VVL_LONGs vMdlEntys) {
        // A null holder returns -1; otherwise its native list is handed to the raw-pointer
        // overload.
        if (vMdlEntys == null) {
            return -1;
        }
        return GetRendInfoEx(vMdlEntys.pList);
    }

    public static int RedrawON_Force() {
        // Drops every pending RedrawOFF at once: the do-while decrements at least once before
        // testing, so from 3 it goes 2, 1, 0 and stops, while from 0 it goes straight to -1.
        do {
            Module1.g_nRedrawOffCount--;
        } while (Module1.g_nRedrawOffCount > 0);
        // Resets to 0 so a starting count of 0 or less, which the loop pushes below zero, cannot
        // stay negative; drawing is then re-enabled on the current area with 0 or -1 returned.
        Module1.g_nRedrawOffCount = 0;
        int result = -1;
        if (VVL_Rendering.RedrawON(Module1.g_nCurRendAreaId) == 0) {
            result = ~result;
        }
        return result;
    }

    public static int RedrawON() {
        // Undoes one RedrawOFF. Drawing is re-enabled only when the count falls to 0 or below,
        // returning 0 or -1; while outer RedrawOFF calls remain it returns 1 and leaves drawing
        // off. After two RedrawOFF calls, the first RedrawON takes the count from 2 to 1 and
        // returns 1, the second takes it to 0 and calls VVL_Rendering.RedrawON.
        Module1.g_nRedrawOffCount--;
        if (Module1.g_nRedrawOffCount <= 0) {
            // Clamping keeps an unmatched RedrawON from leaving a negative count, which would let
            // the next RedrawOFF bring it only to 0 so IsRedrawON would report 0.
            Module1.g_nRedrawOffCount = 0;
            int result = -1;
            if (VVL_Rendering.RedrawON(Module1.g_nCurRendAreaId) == 0) {
                result = ~result;
            }
            return result;
        }
        return 1;
    }

    public static int RedrawOFF() {
        // The count is raised before, and regardless of, the native call, and native RedrawOFF is
        // called on every nested call, not only the first.
        Module1.g_nRedrawOffCount++;
        int result = -1;
        if (VVL_Rendering.RedrawOFF(Module1.g_nCurRendAreaId) == 0) {
            result = ~result;
        }
        return result;
    }

    public static int IsRedrawON() {
        // Returns -1, the complement of 0, while the count is above 0, that is while at least one
        // RedrawOFF is unmatched, and 0 otherwise.
        int result = 0;
        if (Module1.g_nRedrawOffCount > 0) {
            result = ~result;
        }
        return result;
    }

    public static int Redraw() {
        return Module1.RedrawRendArea(Module1.g_nCurRendAreaId);
    }

    public static int RedrawSub(int nRendId) {
        // Redraws the given area without changing Module1.g_nCurRendAreaId.
        return Module1.RedrawRendArea(nRendId);
    }

    public static unsafe int FirstRedraw(void* pCallBack) {
        // The raw callback pointer is passed through unchanged, null included.
        return VVL_Rendering.FirstRedraw(Module1.g_nCurRendAreaId, pCallBack);
    }

    public static unsafe int FirstRedraw(VVL_Delegate_CallBack_Log vCallBack) {
        // With a delegate, it is stored through VVL_Log_CallBack.SetCallBack and the pointer held
        // in Module1.g_pLogCallBack is passed as the native callback; with null, a null callback
        // is passed. Registration is cleared with SetCallBack(null) after the redraw in both
        // cases, so the delegate stays registered for this one call only.
        void* pCallBack = null;
        if (vCallBack != null) {
            pCallBack = (void*)Module1.g_pLogCallBack;
            VVL_Log_CallBack.SetCallBack(vCallBack);
        }
        int result = VVL_Rendering.FirstRedraw(Module1.g_nCurRendAreaId, pCallBack);
        VVL_Log_CallBack.SetCallBack(null);
        return result;
    }

    public static int AntiAlias_Redraw() {
        return VVL_Rendering.AntiAlias_Redraw(Module1.g_nCurRendAreaId);
    }

    public static int SetAntiAliasRedraw(int nOnOff) {
        return VVL_Rendering.SetAntiAliasRedraw(Module1.g_nCurRendAreaId, nOnOff);
    }

    public static unsafe int GetRedrawLog(
        int* pDrwEntyErrCnt,
        int* pCreDispDataErrCnt_Total,
        int* pCreDispDataErrCnt_RunOutOfMem,
        int* pNoShowDispDataCnt_Total,
        int* pNoShowDispDataCnt_Pixel
    ) {
        // Reads the counters from Module1.VG_GetLog_DrawInfo; unlike most members here, no area id
        // is passed.
        return Module1.VG_GetLog_DrawInfo(
            pDrwEntyErrCnt,
            pCreDispDataErrCnt_Total,
            pCreDispDataErrCnt_RunOutOfMem,
            pNoShowDispDataCnt_Total,
            pNoShowDispDataCnt_Pixel
        );
    }

    /// <summary>
    ///再描画所要時間取得
    /// </summary>
    /// <param name="pTime">(O)所要時間(ミリ秒)</param>
    public static unsafe int GetRedrawTime(uint* pTime) {
        return VVL_Rendering.GetRedrawTime(Module1.g_nCurRendAreaId, pTime);
    }

    public static int RedrawNoShow() {
        // Turns the sprite flag on only around one VG_DrwRendArea call on the current area with
        // the fixed flag value 524288U, then turns it off again; the draw result is discarded and
        // 0 is always returned.
        Module1.VG_D3D_SetDrawSpriteWithoutDrawModeFlag(1);
        Module1.VG_DrwRendArea(Module1.g_nCurRendAreaId, 0, 524288U);
        Module1.VG_D3D_SetDrawSpriteWithoutDrawModeFlag(0);
        return 0;
    }

    public static int ClearDisplayData() {
        return Module1.VG_ClearDspLstByRend(Module1.g_nCurRendAreaId);
    }

    public static unsafe int GetTotalPlgnCnt(
        int nVport,
        uint* pTotal
    ) {
        return VVL_Viewing.GetTotalPlgnCnt(Module1.g_nCurRendAreaId, nVport, pTotal);
    }

    public static unsafe int GetViewBox(int nVport, DBOX3* pBox) {
        return VVL_Viewing.GetViewBox(Module1.g_nCurRendAreaId, nVport, pBox);
    }

    public static unsafe int GetViewBox(int nVport, VVL_DBOX3 vBox) {
        // A null holder is not rejected: a null box pointer is passed to VVL_Viewing.GetViewBox.
        DBOX3* pBox = null;
        if (vBox != null) {
            pBox = vBox.pBox;
        }
        return VVL_Viewing.GetViewBox(Module1.g_nCurRendAreaId, nVport, pBox);
    }

    public static unsafe int SetDispLstTblSize(int nSize) {
        // An area id of -1 returns -1 without calling the engine; otherwise nSize goes to
        // VG_ChkDspLstNo with a null third argument.
        if (Module1.g_nCurRendAreaId == -1) {
            return -1;
        }
        return Module1.VG_ChkDspLstNo(Module1.g_nCurRendAreaId, nSize, null);
    }

    public static unsafe int GetViewVolumeVtx(int nVport, DPOINT3* pPnts) {
        return VVL_Viewing.GetViewVolumeVtx(Module1.g_nCurRendAreaId, nVport, pPnts);
    }

    //View
    public static int ModViewLayout(int nMode) {
        return VVL_Rendering.ModViewLayout(Module1.g_nCurRendAreaId, nMode);
    }

    public static int ModViewLayoutNo(int nNo) {
        return VVL_Rendering.ModViewLayoutNo(Module1.g_nCurRendAreaId, nNo);
    }

    public static int ModViewBorder(int nMode) {
        // Applies nMode to viewports 1 through 4 in turn; each result is ignored and 0 is always
        // returned.
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 1, nMode);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 2, nMode);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 3, nMode);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 4, nMode);
        return 0;
    }

    public static int ModViewBorder(VVL_FLAG vShow) {
        // Same four-viewport loop as the int overload, with the flag cast to int.
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 1, (int)vShow);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 2, (int)vShow);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 3, (int)vShow);
        VVL_Viewing.ModViewBorder(Module1.g_nCurRendAreaId, 4, (int)vShow);
        return 0;
    }

    public static int ModViewAxis(int nShow) {
        // Same viewports 1 to 4 and the same ignored results as ModViewBorder.
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 1, nShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 2, nShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 3, nShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 4, nShow);
        return 0;
    }

    public static int ModViewAxis(VVL_FLAG vShow) {
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 1, (int)vShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 2, (int)vShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 3, (int)vShow);
        VVL_Viewing.ModViewAxis(Module1.g_nCurRendAreaId, 4, (int)vShow);
        return 0;
    }

    public static int ModDrawMode(int nMode) {
        return VVL_Rendering.ModDrawMode(Module1.g_nCurRendAreaId, nMode);
    }

    public static int ModDrawMode(VVL_DRAWMODE_SURF vMode) {
        return VVL_Rendering.ModDrawMode(Module1.g_nCurRendAreaId, (int)vMode);
    }

    public static int ModDrawModeBlendOn() {
        // Passes mode 10 to ModDrawMode_AllViewPort for the current area; ModDrawModeBlendOff
        // passes 11 the same way.
        return VVL_Rendering.ModDrawMode_AllViewPort(Module1.g_nCurRendAreaId, 10);
    }

    public static int ModDrawModeBlendOff() {
        return VVL_Rendering.ModDrawMode_AllViewPort(Module1.g_nCurRendAreaId, 11);
    }

    public static int SetSmooth(int nFlg, float fAngle) {
        return VVL_Rendering.SetSmooth(Module1.g_nCurRendAreaId, nFlg, fAngle);
    }

    public static int SetSmooth(VVL_FLAG vFlg, float fAngle) {
        return VVL_Rendering.SetSmooth(Module1.g_nCurRendAreaId, (int)vFlg, fAngle);
    }

    public static int SetSoftwareVertexProcessing(int bSet) {
        // A global engine setting: no area id is passed.
        return VVL_Rendering.SetSoftwareVertexProcessing(bSet);
    }

    public static unsafe int ModDisplayMode(
        int bWindowMode,
        uint* pHeight,
        uint* pWidth,
        uint* pRefreshRate
    ) {
        // The mode is stored in Module1.g_bWindowMode before the native call, so it changes even
        // if that call fails.
        Module1.g_bWindowMode = bWindowMode;
        return VVL_Rendering.ModDisplayMode(bWindowMode, pHeight, pWidth, pRefreshRate);
    }

    public static int SetZoomScreen(
        int nVportID,
        double dZoomUnit
    ) {
        return Module1.VI_ZoomScrn(Module1.g_nCurRendAreaId, nVportID, dZoomUnit);
    }

    public static unsafe int GetScreenWHRatio(int nVport, double* pWHRatio) {
        return VVL_Viewing.GetWHRatio(Module1.g_nCurRendAreaId, nVport, pWHRatio);
    }

    public static int SetScreenWHRatio(int nVport, double dWHRatio) {
        return VVL_Viewing.SetWHRatio(Module1.g_nCurRendAreaId, nVport, dWHRatio);
    }

    public static unsafe int Pick_GetId(int nX, int nY, int* pEntyId, int* pAddInfo) {
        // On failure -1 is written to *pEntyId before -1 is returned, so pEntyId must not be null;
        // on success the id is whatever VVL_Pick.Pick wrote.
        if (VVL_Pick.Pick(Module1.g_nCurRendAreaId, nX, nY, pEntyId, pAddInfo) != 0) {
            *pEntyId = -1;
            return -1;
        }
        return 0;
    }

    /// <summary>
    ///複数円・箱指定Pick開始
    /// </summary>
    /// <param name="pPickdepth">(I)奥行きを考慮する際の、複数円・箱指定Pick開始位置からの距離[mm]で指定</param>
    /// <returns>(O)エラーコード(0成功：0以外失敗)</returns>
    public static unsafe int AreaPick_Init(int nVport, NPOINT2* pStart, NPOINT2* pEnd, double* pPickdepth) {
        // Area picks run in three steps: AreaPick_Init starts on the current area, AreaPick_SetId
        // sets a range, and AreaPick_GetId ends the pick and fills the id array; only this first
        // step passes the area id.
        int result = -1;
        if (VVL_Pick.AreaPick_Start(Module1.g_nCurRendAreaId, nVport, pStart, pEnd, pPickdepth) == 0) {
            result = ~result;
        }
        return result;
    }

    /// <summary>
    ///複数円・箱指定Pick範囲設定
    /// </summary>
    /// <param name="nEntyId">(I)ボックスIDまたはカーソル頂点IDを指定(指定していないIdの場合ボックス無しとして扱われる)</param>
    /// <param name="pBox">(I)ボックス情報（ボックス指定で呼び出された場合Idにあったボックスが使用され,このパラメータは使用されません）</param>
    /// <param name="pVtx">(I)複数カーソル位置(現在点はここに含める)(カーソル位置Idで呼び出された場合は無視されます)</param>
    /// <param name="nVtxCnt">(I)複数カーソル位置の数</param>
    /// <returns>(O)エラーコード(0成功：0以外失敗)</returns>
    public static unsafe int AreaPick_SetId(int nEntyId, DBOX3* pBox, DPOINT3* pVtx, int nVtxCnt) {
        int result = -1;
        if (VVL_Pick.AreaPick_Set(nEntyId, pBox, pVtx, nVtxCnt) == 0) {
            result = ~result;
        }
        return result;
    }

    /// <summary>
    ///複数円・箱指定Pick終了
    /// </summary>
    /// <returns>(O)エラーコード(0成功：0以外失敗)</returns>
    public static unsafe int AreaPick_GetId(IntArray* pEntyIds) {
        int result = -1;
        if (VVL_Pick.AreaPick_End(pEntyIds) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPos_Ex(
        int nX,
        int nY,
        int nVport,
        int* pEntyId,
        DPOINT3* pPos,
        DPOINT3* p1st,
        DPOINT3* p2nd,
        DPOINT3* p3rd
) {
        int result = -1;
        if (VVL_Pick.GetPixelInfo(Module1.g_nCurRendAreaId, nVport, nX, nY, pEntyId, pPos, p1st, p2nd, p3rd) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPos_Ex(
        int nX,
        int nY,
        int nVport,
        int* pEntyId,
        VVL_DPOINT3 vPos,
        VVL_DPOINT3 v1st,
        VVL_DPOINT3 v2nd,
        VVL_DPOINT3 v3rd
    ) {
        // Each holder may be null on its own; a null one becomes a null pointer for that output,
        // while pEntyId is passed as given.
        DPOINT3* pPos = null;
        DPOINT3* p1st = null;
        DPOINT3* p2nd = null;
        DPOINT3* p3rd = null;
        if (vPos != null) {
            pPos = vPos.pPnt;
        }
        if (v1st != null) {
            p1st = v1st.pPnt;
        }
        if (v2nd != null) {
            p2nd = v2nd.pPnt;
        }
        if (v3rd != null) {
            p3rd = v3rd.pPnt;
        }
        int result = -1;
        if (VVL_Pick.GetPixelInfo(Module1.g_nCurRendAreaId, nVport, nX, nY, pEntyId, pPos, p1st, p2nd, p3rd) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPixelPos(int nVport, DPOINT3 tPos, int* pX, int* pY) {
        // Two directions share this name: overloads taking a DPOINT3 fill the pixel position in pX
        // and pY, while those taking nX and nY fill a world point in pPos.
        int result = -1;
        if (VVL_Pick.GetPixelPos(Module1.g_nCurRendAreaId, nVport, tPos, pX, pY) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPixelPos(int nVport, VVL_DPOINT3 vPos, int* pX, int* pY) {
        // A null holder returns -1; otherwise its first point is copied by value and passed on.
        if (vPos == null) {
            return -1;
        }
        DPOINT3 pos = vPos.pPnt[0];
        int result = -1;
        if (VVL_Pick.GetPixelPos(Module1.g_nCurRendAreaId, nVport, pos, pX, pY) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPixelPos(int nVport, int nX, int nY, DPOINT3* pPos) {
        int result = -1;
        if (VVL_Pick.GetPixelPos(Module1.g_nCurRendAreaId, nVport, nX, nY, pPos) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetPixelPos(int nVport, int nX, int nY, VVL_DPOINT3 vPos) {
        // Unlike the pointer overload, a null holder is rejected with -1 instead of passing a null
        // pointer.
        if (vPos == null) {
            return -1;
        }
        DPOINT3* pPos = vPos.pPnt;
        int result = -1;
        if (VVL_Pick.GetPixelPos(Module1.g_nCurRendAreaId, nVport, nX, nY, pPos) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetGroundPos(
        int nVport,
        int nX,
        int nY,
        double dGroundPos,
        DPOINT3* pPos
    ) {
        int result = -1;
        if (VVL_Pick.GetGroundPos(Module1.g_nCurRendAreaId, nVport, nX, nY, dGroundPos, pPos) == 0) {
            result = ~result;
        }
        return result;
    }

    public static unsafe int Pick_GetGroundPos(
        int nVport,
        int nX,
        int nY,
        double dGroundPos,
        VVL_DPOINT3 vPos
) {
        // A null holder returns -1 before the engine is called.
        if (vPos == null) {
            return -1;
        }
        DPOINT3* pPos = vPos.pPnt;
        int result = -1;
        if (VVL_Pick.GetGroundPos(Module1.g_nCurRendAreaId, nVport, nX, nY, dGroundPos, pPos) == 0) {
            result = ~result;
        }
        return result;
    }

    //Clipping
    public static int ClippingOff(int nVport) {
        return VVL_Clipping.Off(Module1.g_nCurRendAreaId, nVport);
    }

    public static int SetClipping(int nVport, int nClipNo, DVECT3 tDir, DPOINT3 tPos) {
        return VVL_Clipping.Set(Module1.g_nCurRendAreaId, nVport, nClipNo, tDir, tPos);
    }

    public static unsafe int SetClipping(int nVport, int nClipNo, VVL_DVECT3 vDir, VVL_DPOINT3 vPos) {
        // Both holders are required, each null one returning -1; only the first direction and the
        // first point are copied and used.
        if (vDir == null) {
            return -1;
        }
        if (vPos == null) {
            return -1;
        }
        DVECT3 dir;
        DPOINT3 pos = vPos.pPnt[0];
        dir = vDir.pDir[0];
        return VVL_Clipping.Set(Module1.g_nCurRendAreaId, nVport, nClipNo, dir, pos);
    }

    public static unsafe int GetClipping(int nVport, int nClipNo, double* pEqn) {
        return VVL_Clipping.Get(Module1.g_nCurRendAreaId, nVport, nClipNo, pEqn);
    }

    public static int GetClipping(int nVport, int nClipNo, VVL_DOUBLEs vPlane) {
        // A null holder returns -1; the holder itself, not a raw pointer, is given to
        // VVL_Clipping.Get.
        if (vPlane == null) {
            return -1;
        }
        return VVL_Clipping.Get(Module1.g_nCurRendAreaId, nVport, nClipNo, vPlane);
    }

    //View
    public static int ModViewProject(int nVport, int nMode) {
        // The result of changing the projection is discarded; depth is then corrected against the
        // model box in Module1.g_tModelBox, CorrectView_Fullscreen runs, and 0 is always returned.
        VVL_Viewing.ModViewProject(Module1.g_nCurRendAreaId, nVport, nMode);
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    public static int ModViewProject(int nVport, VVL_VIEWPROJECT vMode) {
        VVL_Viewing.ModViewProject(Module1.g_nCurRendAreaId, nVport, (int)vMode);
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    public static unsafe int GetViewProject(int nVport, int* pMode) {
        VVL_Viewing.GetViewProject(Module1.g_nCurRendAreaId, nVport, pMode);
        return 0;
    }

    public static int SetViewpoint(int nVport, DPOINT3 tV, DPOINT3 tRef, DVECT3 tUp) {
        // Same order as ModViewProject: set the eye, reference point and up vector, correct depth
        // against Module1.g_tModelBox, then CorrectView_Fullscreen, returning 0.
        VVL_Viewing.SetViewEyes(Module1.g_nCurRendAreaId, nVport, tV, tRef, tUp);
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    public static unsafe int SetViewpoint(int nVport, VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp) {
        // All three holders are required; the first element of each is copied and the value
        // overload performs the depth correction.
        if (vV == null) {
            return -1;
        }
        if (vRef == null) {
            return -1;
        }
        if (vUp == null) {
            return -1;
        }
        return SetViewpoint(nVport, vV.pPnt[0], vRef.pPnt[0], vUp.pDir[0]);
    }

    public static unsafe int SetViewpointNotCorrectViewDepth(int nVport, VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp) {
        if (vV == null) {
            return -1;
        }
        if (vRef == null) {
            return -1;
        }
        if (vUp == null) {
            return -1;
        }
        // Skips CorrectViewDepth and CorrectView_Fullscreen, and unlike SetViewpoint returns the
        // result of SetViewEyes itself.
        return VVL_Viewing.SetViewEyes(Module1.g_nCurRendAreaId, nVport, vV.pPnt[0], vRef.pPnt[0], vUp.pDir[0]);
    }

    public static unsafe int GetViewpoint(int nVport, DPOINT3* pV, DPOINT3* pRef, DVECT3* pUp) {
        return Module1.VI_Get3DVwCurEyes(Module1.g_nCurRendAreaId, nVport, pV, pRef, pUp);
    }

    public static unsafe int GetViewpoint(int nVport, VVL_DPOINT3 vV, VVL_DPOINT3 vRef, VVL_DVECT3 vUp) {
        // Null holders pass through as null pointers rather than being rejected.
        DVECT3* pUp = null;
        DPOINT3* pRef = null;
        DPOINT3* pV = null;
        if (vV != null) {
            pV = vV.pPnt;
        }
        if (vRef != null) {
            pRef = vRef.pPnt;
        }
        if (vUp != null) {
            pUp = vUp.pDir;
        }
        return Module1.VI_Get3DVwCurEyes(Module1.g_nCurRendAreaId, nVport, pV, pRef, pUp);
    }

    public static int ModViewAngle(int nVport, double dAngle) {
        // Same order as the other view setters; the angle result is ignored and 0 is returned.
        VVL_Viewing.ModViewAngle(Module1.g_nCurRendAreaId, nVport, dAngle);
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    public static unsafe int GetViewAngle(int nVport, double* pAngle) {
        VVL_Viewing.GetViewAngle(Module1.g_nCurRendAreaId, nVport, pAngle);
        return 0;
    }

    public static unsafe int SetViewDepth(int nVport, double* pNear, double* pDepth) {
        // The native result is discarded and 0 returned; unlike ModViewAngle, no depth correction
        // against the model box or CorrectView_Fullscreen follows.
        VVL_Viewing.SetViewDepth(Module1.g_nCurRendAreaId, nVport, pNear, pDepth);
        return 0;
    }

    public static unsafe int GetViewDepth(int nVport, double* pNear, double* pDepth) {
        VVL_Viewing.GetViewDepth(Module1.g_nCurRendAreaId, nVport, pNear, pDepth);
        return 0;
    }

    public static int UpdateViewing(int nVport) {
        return VVL_Viewing.MoveViewEyesDummy(Module1.g_nCurRendAreaId, nVport);
    }

    public static int CorrectView(
        int nVport
    ) {
        return VVL_Viewing.CorrectView(Module1.g_nCurRendAreaId, nVport);
    }

    public static int CorrectViewDepth(int nVport, DBOX3 tMinMax) {
        // Uses the caller's box instead of Module1.g_tModelBox, then CorrectView_Fullscreen; 0 is
        // always returned.
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, tMinMax);
        CorrectView_Fullscreen();
        return 0;
    }

    public static unsafe int CorrectViewDepth(int nVport, VVL_DBOX3 vMinMax) {
        // vMinMax must be non-null here: its first box is read directly and copied.
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, vMinMax.pBox[0]);
        CorrectView_Fullscreen();
        return 0;
    }

    /// <summary>
    ///透視図扱い時の視点位置
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="vKey">(I)VK_で始まるキーコードを指定</param>
    /// <param name="vShift">(I)シフトキーが押されていれば1、押されていなければ0</param>
    /// <param name="vCtrl">(I)コントロールキーが押されていれば1、押されていなければ0</param>
    /// <param name="vAlt">(I)ＡＬＴキーが押されていれば1、押されていなければ0</param>
    /// <param name="vUnitSet">(I)0：指定Unitは無視する１：指定Unitを使用【推奨】</param>
    /// <param name="dUnit">(I)キーで移動する単位*1をmm単位で指定【推奨】*1移動量とは、
    /// 視軸方向、視軸法線方向、画面上下方向は飛ばすmmのことで、回転の場合は単位角のこと</param>
    /// <param name="dUnitAngle">(I)回転と拡大縮小の移動量（度単位）【推奨】</param>
    /// <returns>(O)０：キーに対応する変更を行った。１：キーに対応する操作はない。-1：パラメータエラー</returns>
    public static int ModViewpoint_Key(
        int nVport,
        VVL_KEY vKey,
        VVL_IS vShift,
        VVL_IS vCtrl,
        VVL_IS vAlt,
        VVL_IS vUnitSet,
        double dUnit,
        double dUnitAngle
    ) {
        // The enums are cast to int and the integer overload does the work, so each value keeps
        // its enum numbering.
        return ModViewpoint_Key(
            nVport,
            (int)vKey,
            (int)vShift,
            (int)vCtrl,
            (int)vAlt,
            (int)vUnitSet,
            dUnit,
            dUnitAngle
        );
    }

    /// <summary>
    ///透視図扱い時の視点位置変更
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="vMouse">(I)VMOUSE_で始まるマウスイベントを指定。（カレントは左ドラッグのみ対応）</param>
    /// <param name="vButton">(I)VMOUSE_LBDOWN等で始まるボタンを指定。</param>
    /// <param name="vVptFix">(I)0：視点は移動する１：視点は移動しない</param>
    /// <param name="vUnitSet">(I)0：指定Unitは無視する１：指定Unitを使用【推奨】</param>
    /// <param name="dUnit">(I)キーで移動する単位*1をmm単位で指定【推奨】*1移動量とは、
    /// 視軸方向、視軸法線方向、画面上下方向は飛ばすmmのことで、回転の場合は単位角のこと</param>
    /// <param name="dUnitAngle">(I)回転と拡大縮小の移動量（度単位）【推奨】</param>
    /// <param name="vCorrectViewDepth">(I)視点補正を行うかどうか(1：視点補正する 0：視点補正しない)</param>
    /// <returns>(O)０：キーに対応する変更を行った。１：キーに対応する操作はない。-1：パラメータエラー</returns>
    public static int ModViewpoint_Mouse(
        int nVport,
        VVL_MOUSE vMouse,
        VVL_BUTTON vButton,
        VVL_IS vVptFix,
        VVL_IS vUnitSet,
        double dUnit,
        double dUnitAngle,
        VVL_IS vCorrectViewDepth
) {
        // Same casting as ModViewpoint_Key, including the depth-correction flag, before the
        // integer overload runs.
        return ModViewpoint_Mouse(
            nVport,
            (int)vMouse,
            (int)vButton,
            (int)vVptFix,
            (int)vUnitSet,
            dUnit,
            dUnitAngle,
            (int)vCorrectViewDepth
        );
    }

    /// <summary>
    /// WHEEL_F (4) and WHEEL_B (5) are the two mouse codes handled: the first grows the ortho size by
    /// cqh*cqe and the second shrinks it by the same step. For example, 2.0*50.0 gives +100 or
    /// -100. Any other code returns -1 before the view is changed.
    /// </summary>
    public static int ModOrthoViewSize(int nVport, int nMouse) {
        double dSize;
        switch (nMouse) {
            case (int)VVL_MOUSE.WHEEL_F:
                dSize = Module1.cqh * Module1.cqe;
                break;

            case (int)VVL_MOUSE.WHEEL_B:
                dSize = (Module1.cqh * Module1.cqe) * -1.0;
                break;

            default:
                return -1;
        }
        // The native resize result is not checked; once a wheel code has matched, the depth
        // correction and CorrectView_Fullscreen always run and 0 is returned.
        VVL_Viewing.ModOrthoViewSize(Module1.g_nCurRendAreaId, nVport, dSize);
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    /// <summary>
    ///正射影図扱い時の視体積の変更
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="vMouse">(I)拡大縮小と同じ</param>
    /// <returns>(O)0：マウスに対応する変更を行った。-1：パラメータエラー</returns>
    public static int ModOrthoViewSize(int nVport, VVL_MOUSE vMouse) {
        return ModOrthoViewSize(nVport, (int)vMouse);
    }

    /// <summary>
    ///正射影図扱い時の視体積のサイズを指定
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="dWid">(I)指定するサイズ（画面の横）単位はｍｍ</param>
    /// <param name="dHgt">(I)指定するサイズ（画面の高さ）単位はｍｍ</param>
    /// <returns>(O)0：指定したサイズを設定 -1：パラメータエラー</returns>
    public static int SetOrthoViewSize(int nVport, double dWid, double dHgt) {
        // Here a failed resize returns -1 before CorrectViewDepth and CorrectView_Fullscreen, so
        // the view is re-corrected only after a successful change.
        if (VVL_Viewing.SetOrthoViewSize(Module1.g_nCurRendAreaId, nVport, dWid, dHgt) != 0) {
            return -1;
        }
        VVL_Viewing.CorrectViewDepth(Module1.g_nCurRendAreaId, nVport, Module1.g_tModelBox);
        CorrectView_Fullscreen();
        return 0;
    }

    public static unsafe int GetOrthoViewSize(int nVport, double* pWid, double* pHgt) {
        return VVL_Viewing.GetOrthoViewSize(Module1.g_nCurRendAreaId, nVport, pWid, pHgt);
    }

    public static int SetFittingView(int nVport, VVL_VIEWMODE vMode) {
        // The enum is cast to int and passed to the integer overload.
        return SetFittingView(nVport, (int)vMode);
    }

    /// <summary>
    ///画面に全体を表示する視点にセットする(投影モード(正射影、透視)は変更しない。)【詳細オプション】
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="vMode">(I)2D,3D,FRONT,BACK,LEFT,RIGHT,TOP,BOTTOMのいずれかの値のみ</param>
    /// <param name="dMargin">(I)マージンの％(1～99％の間)</param>
    /// <param name="vMinMax">(I)対象となる表示領域のボックス(指定されていない場合は全体のボックスを使用する)</param>
    /// <returns>(O)0以上：指定したViewPortにセットしました。-1：引数のエラー</returns>
    public static unsafe int SetFittingView_Ex(int nVport, VVL_VIEWMODE vMode, double dMargin, VVL_DBOX3 vMinMax) {
        // A null vMinMax falls back to the whole-model box Module1.g_tModelBox; otherwise the
        // holder's box is copied by value.
        if (vMinMax != null) {
            return SetFittingView_Ex(nVport, (int)vMode, dMargin, *vMinMax.pBox);
        }
        return SetFittingView_Ex(nVport, (int)vMode, dMargin, Module1.g_tModelBox);
    }

    /// <summary>
    ///エリアズーム
    /// </summary>
    /// <param name="nVport">(I)変更するviewportの番号(1～4までの値のみ)</param>
    /// <param name="nStartX">(I)エリアズームを行う矩形の始点X（画面座標）</param>
    /// <param name="nStartY">(I)エリアズームを行う矩形の始点Y（画面座標）</param>
    /// <param name="nEndX">(I)エリアズームを行う矩形の終点X（画面座標）</param>
    /// <param name="nEndY">(I)エリアズームを行う矩形の終点Y（画面座標）</param>
    /// <returns>(O)0：成功 -1：引数のエラー</returns>
    public static int AreaZoom(int nVport, int nStartX, int nStartY, int nEndX, int nEndY) {
        return VVL_Viewing.AreaZoom(Module1.g_nCurRendAreaId, nVport, nStartX, nStartY, nEndX, nEndY);
    }

    public static unsafe int GetEntyIdMap(
        int nVport,
        int* pWid,
        int* pHgt,
        IntArray* pEntyIdMap
    ) {
        // Map getters fill *pWid, *pHgt and the given array for one viewport of the current area;
        // the VVL_ holder overloads below return -1 for a null holder and otherwise pass its
        // native list.
        return VVL_Map.GetEntyIdMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pEntyIdMap);
    }

    public static unsafe int GetEntyIdMap(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_LONGs vEntyIdMap
    ) {
        if (vEntyIdMap == null) {
            return -1;
        }
        IntArray* pEntyIdMap = vEntyIdMap.pList;
        return VVL_Map.GetEntyIdMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pEntyIdMap);
    }

    public static unsafe int GetEntyIdMap_Ex(
        int nVport,
        int* pWid,
        int* pHgt,
        IntArray* pEntyIdMap
    ) {
        return VVL_Map.GetEntyIdMap_Ex(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pEntyIdMap);
    }

    public static unsafe int GetEntyIdMap_Ex(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_LONGs vEntyIdMap
    ) {
        if (vEntyIdMap == null) {
            return -1;
        }
        IntArray* pEntyIdMap = vEntyIdMap.pList;
        return VVL_Map.GetEntyIdMap_Ex(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pEntyIdMap);
    }

    public static unsafe int GetFaceIndexMap(
        int nVport,
        int* pWid,
        int* pHgt,
        UIntArray* pFaceIndexMap
    ) {
        return VVL_Map.GetFaceIndexMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pFaceIndexMap);
    }

    public static unsafe int GetFaceIndexMap(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_ULONGs vFaceIndexMap
    ) {
        if (vFaceIndexMap == null) {
            return -1;
        }
        UIntArray* pFaceIndexMap = vFaceIndexMap.pList;
        return VVL_Map.GetFaceIndexMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pFaceIndexMap);
    }

    public static unsafe int GetWorldMap(
        int nVport,
        int* pWid,
        int* pHgt,
        Point3Array* pWorldMap
    ) {
        return VVL_Map.GetWorldMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pWorldMap);
    }

    public static unsafe int GetWorldMap(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_DPOINT3s vWorldMap
) {
        if (vWorldMap == null) {
            return -1;
        }
        Point3Array* pWorldMap = vWorldMap.pList;
        return VVL_Map.GetWorldMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pWorldMap);
    }

    public static unsafe int GetNormalMap(
        int nVport,
        int* pWid,
        int* pHgt,
        Point3Array* pNormalMap
) {
        return VVL_Map.GetNormalMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pNormalMap);
    }

    public static unsafe int GetNormalMap(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_DPOINT3s vNormalMap
) {
        if (vNormalMap == null) {
            return -1;
        }
        Point3Array* pNormalMap = vNormalMap.pList;
        return VVL_Map.GetNormalMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pNormalMap);
    }

    public static unsafe int GetAmbientOcclusionMap(
        int nVport,
        int* pWid,
        int* pHgt,
        DoubleArray* pAmbientOcclusionMap
) {
        return VVL_Map.GetAmbientOcclusionMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pAmbientOcclusionMap);
    }

    public static unsafe int GetDepthMap(
        int nVport,
        int* pWid,
        int* pHgt,
        DoubleArray* pDepthMap
) {
        return VVL_Map.GetDepthMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pDepthMap);
    }

    public static unsafe int GetDepthMap(
        int nVport,
        int* pWid,
        int* pHgt,
        VVL_DOUBLEs vDepthMap
    ) {
        if (vDepthMap == null) {
            return -1;
        }
        DoubleArray* pDepthMap = vDepthMap.pList;
        return VVL_Map.GetDepthMap(Module1.g_nCurRendAreaId, nVport, pWid, pHgt, pDepthMap);
    }

    public static unsafe int GetNearPosDataFromEntyIdMap(
        int nWid,
        int nHgt,
        IntArray* pEntyIdMap,
        int nX,
        int nY,
        int* pEntyId,
        int* pX,
        int* pY
) {
        // Takes an entity id map with its width and height, such as the one GetEntyIdMap fills,
        // and a pixel position; no area id is used, so the current area plays no part.
        return VVL_Map.GetNearEntyFromPos(nWid, nHgt, pEntyIdMap, nX, nY, pEntyId, pX, pY);
    }

    public static unsafe int GetNearPosDataFromEntyIdMap(
        int nWid,
        int nHgt,
        VVL_LONGs vEntyIdMap,
        int nX,
        int nY,
        int* pEntyId,
        int* pX,
        int* pY
    ) {
        if (vEntyIdMap == null) {
            return -1;
        }
        IntArray* pEntyIdMap = vEntyIdMap.pList;
        return VVL_Map.GetNearEntyFromPos(nWid, nHgt, pEntyIdMap, nX, nY, pEntyId, pX, pY);
    }

    public void Dispose() {
        // Dispose(true) runs OnDisposing; SuppressFinalize then tells the runtime that no
        // finalizer needs to run for this object.
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void OnDisposing() {
    }
}
