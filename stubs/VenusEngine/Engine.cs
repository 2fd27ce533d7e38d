// Stand-in for the rest of the native Venus engine that VenusViewer calls: drawing, Direct3D, display
// lists, images, messages, search modes, maps and the geometry routines not done in VMath.cs.
// The stand-in draws nothing: setters and drawing calls are accepted (0); queries it cannot answer
// (it has no device, no image and no display lists) return the engine's error -1 and write nothing.
internal partial class Module1
{
    internal static unsafe int HitCheck_Init() { return 0; }
    internal static unsafe int TM_Init() { return 0; }
    internal static unsafe int VB_CombineBmp(sbyte* pTmpPath, int a1, int nWid, int nHgt, int nDivC, int nDivR, sbyte* pSavePath) { return 0; }
    internal static unsafe int VB_ImageProc_Blend(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nRefWid, int nRefHgt, int nRefPixelLen, int nRefPitch, sbyte* pRefImage, int nPercent, int nType) { return 0; }
    internal static unsafe int VB_ImageProc_Bright(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain) { return 0; }
    internal static unsafe int VB_ImageProc_Burning(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nLevel) { return 0; }
    internal static unsafe int VB_ImageProc_Edge(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain, int nEdge_Only) { return 0; }
    internal static unsafe int VB_ImageProc_EdgeGaussian(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nBuf1, int nBuf2, int nEdge_Only) { return 0; }
    internal static unsafe int VB_ImageProc_FadeInOut(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, sbyte* pDefImage, int nFade, int nSpeed, int nPos) { return 0; }
    internal static unsafe int VB_ImageProc_GaussianBlur(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nBuf, double dSigma) { return 0; }
    internal static unsafe int VB_ImageProc_Grayscale(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage) { return 0; }
    internal static unsafe int VB_ImageProc_Highlight(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, int nGain) { return 0; }
    internal static unsafe int VB_ImageProc_Reverse(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage) { return 0; }
    internal static unsafe int VB_ImageProc_Sepia(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage) { return 0; }
    internal static unsafe int VB_ImageProc_ShadeOff(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage, sbyte* pDefImage, int nRefWid, int nRefHgt, int nRefPixelLen, int nRefPitch, sbyte* pRefImage, int nLevel, int nTexture, int nShadType) { return 0; }
    internal static unsafe int VB_ImageProc_Washout(int nWid, int nHgt, int nPixelLen, int nPitch, sbyte* pImage) { return 0; }
    internal static unsafe int VB_ImageResize(int nWid, int nHgt, sbyte* pImage, int nWidNew, int nHgtNew, sbyte* pImageNew) { return 0; }
    internal static unsafe int VB_ResetSerchSectAddr() { return 0; }
    internal static unsafe int VB_SetHighlightMaterial(int a0, int a1, VB_RGBA* a2, VB_RGBA* a3, VB_RGBA* a4, double* a5, VB_RGBA* a6) { return 0; }
    internal static unsafe int VB_SetSerchSectAddrContinueMode(int nMode) { return 0; }
    internal static unsafe int VB_WriteBmp(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile) { return 0; }
    internal static unsafe int VB_WriteImageOnImage(int a0, int nWidBase, int nHgtBase, sbyte* pImageBase, int nOffsetW, int nOffsetH, int nWidSet, int nHgtSet, sbyte* pImageSet, int a9) { return 0; }
    internal static unsafe int VB_WriteJpg(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile) { return 0; }
    internal static unsafe int VB_WritePng(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile) { return 0; }
    internal static unsafe int VC_Message_SetFilePath(sbyte* pMsgFilePath) { return 0; }
    internal static unsafe int VC_OpenMsgQ(sbyte* pOwnName, int a1, int a2, int a3) { return 0; }
    internal static unsafe int VD_ResetSerchENo() { return 0; }
    internal static unsafe int VD_SetSerchENoContinueMode(int nMode) { return 0; }
    internal static unsafe int VG_AntiAlias_End() { return 0; }
    internal static unsafe int VG_ClearDspLstByRend(int nRendId) { return 0; }
    internal static unsafe int VG_ClrAllUpdDspLst() { return 0; }
    internal static unsafe int VG_D3D_Buffer_ImageDataToBmp(int nWid, int nHgt, sbyte* pImage, sbyte* pSaveFile) { return 0; }
    internal static unsafe int VG_D3D_DeviceReset() { return 0; }
    internal static unsafe int VG_D3D_GetGraphicsEnv_MaxTextureSize(int* pMaxWidth, int* pMaxHeight) { return -1; }
    internal static unsafe int VG_D3D_ModDisplayMode(int bWindowMode, uint* pHeight, uint* pWidth, uint* pRefreshRate) { return 0; }
    internal static unsafe int VG_D3D_ModVwvol_PartialZoom_Frustum(int nFlag, double dLeft, double dRight, double dTop, double dBottom) { return 0; }
    internal static unsafe int VG_D3D_Query() { return -1; }
    internal static unsafe int VG_D3D_SetDrawPixelsOption(int nR, int nG, int nB) { return 0; }
    internal static unsafe int VG_D3D_SetDrawPixelsOption(int* pStrech, DVECT2* pScale, NPOINT2* pOffset) { return 0; }
    internal static unsafe int VG_D3D_SetDrawSpriteWithoutDrawModeFlag(int nFlag) { return 0; }
    internal static unsafe int VG_D3D_SetFontSize(int nSmall, int nBasic, int nMidium, int nLarge) { return 0; }
    internal static unsafe int VG_D3D_SetIsDrawMeshFlg(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_SetLineSizeFlag(sbyte cFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetDeferredFlag(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetDepthBufFlag(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetFlag(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetOcclusionFlag(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetShadowFlag(int nFlg) { return 0; }
    internal static unsafe int VG_D3D_Shader_ShaderProcPreBefore(int nRendId) { return 0; }
    internal static unsafe int VG_DrwRendArea(int nRendId, int a1, uint a2) { return 0; }
    internal static unsafe int VG_GetLog_DrawInfo(int* pDrwEntyErrCnt, int* pCreDispDataErrCnt_Total, int* pCreDispDataErrCnt_RunOutOfMem, int* pNoShowDispDataCnt_Total, int* pNoShowDispDataCnt_Pixel) { return -1; }
    internal static unsafe int VG_SetDrawStopCheckFlg(int nFlg) { return 0; }
    internal static unsafe int VI_AntiAlias_SetRendArea(int nRendId, int a1) { return 0; }
    internal static unsafe int VI_AntiAlias_SetUseFlag(int nFlag) { return 0; }
    internal static unsafe int VI_ChkRedrawFlag(int nRendId, int* pRedrawFlag) { return -1; }
    internal static unsafe int VI_ClipAll() { return 0; }
    internal static unsafe int VI_CorrectVwDirection(int nRendId, int nVport, int a2) { return 0; }
    internal static unsafe int VI_D3D_AntiAlias_Redraw(int nRendId, int a1) { return 0; }
    internal static unsafe int VI_D3D_AntiAlias_Reset() { return 0; }
    internal static unsafe int VI_D3D_SetSoftwareVertexProcessing(int bSet) { return 0; }
    internal static unsafe int VI_DelLink(int nFromId, int nToId) { return 0; }
    internal static unsafe int VI_DelPlan(int nPlanId) { return 0; }
    internal static unsafe int VI_DelRendArea(int nRendId) { return 0; }
    internal static unsafe int VI_GetAnchorTableUnusedCnt(uint* pUnusedEntyCnt) { return -1; }
    /// <summary>The number of triangles shown: those of the shown members' meshes (VnsData.cs).</summary>
    internal static unsafe int VI_GetNumOfDispTri(int nRendId, int nVport, uint* pTotal)
    {
        *pTotal = 0;
        foreach (int n in VenusEngine.Vns.Members()) if (Shown(n)) *pTotal += (uint)VenusEngine.Vns.Member(n).Triangles;
        return 0;
    }
    internal static unsafe int VI_GetPartsObj(int nPartsObjectId, int a1, int a2, int a3) { return -1; }
    internal static unsafe int VI_GetPlan(int nPlanId, int a1, void* pPlanInfo) { return -1; }
    internal static unsafe int VI_Interference_Check(int nBaseEntyId, ViPolygon3* pvBasePolg3, int nCheckEntyId, ViPolygon3* pvCheckPolg3, DBOX3* pIntBox, int* pHit, int* pOn, Point3Array* pIntPnts) { return -1; }
    internal static unsafe int VI_ModCombInfo(int nCombGroupId, int a1, int a2, void* pApplAttr) { return 0; }
    internal static unsafe int VI_Move3DVwCurEyes(int nRendId, int nVport, int nMode, double dAmount) { return 0; }
    internal static unsafe int VI_NoclipAll() { return 0; }
    internal static unsafe int VI_Object_TransC(DPOINT3* pPosR, DVECT3* pScale, sbyte* pRotAxisReuseObjAxis, double* pRotAngle, DVECT3* pRotAxis, DPOINT3* pVtx) { return 0; }
    internal static unsafe int VI_Object_TransC_Reset(DPOINT3* pPosR, DVECT3* pScale, sbyte* pRotAxisReuseObjAxis, double* pRotAngle, DVECT3* pRotAxis, DPOINT3* pVtx) { return 0; }
    internal static unsafe int VI_PartsObj_Noshow(int nPartsObjID, int nUnitID) { return 0; }
    internal static unsafe int VI_PartsObj_Show(int nPartsObjID, int nUnitID) { return 0; }
    internal static unsafe int VI_Redraw(int nRendId) { return 0; }
    internal static unsafe int VI_RedrawOFF(int nRendId) { return 0; }
    internal static unsafe int VI_RedrawON(int nRendId) { return 0; }
    internal static unsafe int VI_Redraw_Ex(int nRendId, int nVportId) { return 0; }
    internal static unsafe int VI_ResizeRendArea(int nRendId, int nWid, int nHgt) { return 0; }
    internal static unsafe int VI_SetEditDataMode(int nMode) { return 0; }
    internal static unsafe int VI_SetEyeDefBalance(int nRendId, int nVport) { return 0; }
    internal static unsafe int VI_SetFlag_BackObject(int nFlag) { return 0; }
    internal static unsafe int VI_SetSmoothInfo(float fAngle) { return 0; }
    internal static unsafe int VI_SetViewLayout(int nRendId, int nNo, int a2) { return 0; }
    internal static unsafe int VI_UndefPlanView() { return 0; }
    internal static unsafe int VI_UpdDspLstFlag(int nEntyId, int nFlag) { return 0; }
    internal static unsafe int VI_UpdDspLstFlag(int nEntyId, sbyte cSelect) { return 0; }
    internal static unsafe int VI_ZoomScrn(int nRendId, int nVportID, double dZoomUnit) { return 0; }
    internal static unsafe int EntityParamControl(int nTopEntyId, int nModType, int nSet, int a3, int a4, int hMem, int pList, int pData) { return 0; }
    internal static unsafe int dgx(int nEntyId, int a1) { return 0; }
    internal static unsafe int dix(int a0, int nImageH, int nImageW, int nImagesS, byte* pImage, byte** ppImages, int nIndex) { return 0; }
    internal static unsafe int InitEngine() { return 0; }
    internal static unsafe int ModPlanViewLight(int a0, int a1, int a2, float fGain, int a4) { return 0; }
    internal static unsafe int ReadPolygonBlock(_iobuf* pFp, int a1, ViPolygon3* pOutPnts, int nBlockIdx) { return 0; }
    internal static unsafe int dsg(int bEndTag, sbyte* pTag) { return 0; }
    internal static unsafe int CreateRendAreaView(int a0, int nRendId, int a2) { return 0; }
    internal static unsafe int dup() { return 0; }
    internal static unsafe int RedrawRendArea(int nRendId) { return 0; }
    internal static unsafe int tc_online(DPOINT2* pPnt) { return 0; }
    internal static unsafe int VG_ChkDspLstNo(int nRendId, int nSize, int* a2) { return -1; }
    internal static unsafe int VG_DelTextureObj(int a0, int nTextureId, int* a2) { return 0; }
    /// <summary>The parameter control: mode 10 (PROPERTY) lists the members' properties (VnsData.cs); other modes are accepted.</summary>
    internal static unsafe int EntityParamControl(int nTopEntyId, int nModType, int nSet, int a3, int a4, IntArray* hMem, TStringList* pList, void* pData) { return nModType == (int)Bridge_Library.BL_PARAMCONTROL.PROPERTY ? VenusEngine.Vns.PropertyList(pList) : 0; }
    internal static unsafe int GetViewportMap(int nMode, int nRendId, int nVport, int* pWid, int* pHgt, Point3Array* pMap, DoubleArray* pAmbientOcclusionMap) { return -1; }

    // ---- geometry routines with no plain meaning here: the engine's error ----
    internal static unsafe int VM_AdjPolyLoop(int nFaceVtx, double dAdjust, DPOINT3* pFaceVtx) { return -1; }
    internal static unsafe int VM_BrokenLoopArray(VM_LOOP* pLoop, uint nLoopNum) { return -1; }
    internal static unsafe int VM_CheckCross2D(DLINE2 dl2Line1, DLINE2 dl2Line2, DPOINT2* dp2Cross) { return -1; }
    internal static unsafe int VM_CheckLineOverlaped2D(DLINE2 dl2Line1, DLINE2 dl2Line2) { return -1; }
    internal static unsafe int VM_CheckPara2D(DLINE2 tLin1, DLINE2 tLin2, int* pRet1, int* pRet2, int* pOnSameLine) { return -1; }
    internal static unsafe int VM_CheckPositionInArea2D(DPOINT2* dp2Poly, ushort nPolyNum, DPOINT2 dp2Target) { return -1; }
    internal static unsafe int VM_CheckPositionOnLine2D(DLINE2 dl2Line, DPOINT2 dp2Point) { return -1; }
    internal static unsafe int VM_CheckPositionPntLin2D(DLINE2 dLine, DPOINT2 dPoint, int* nLocDir) { return -1; }
    internal static unsafe int VM_ClipLnPolyG(DPOINT2* pVtx, int nVtx, DLINE2* pLineIn, int nMode, DLINE2* pLineOut, int* pN, int* pAct) { return -1; }
    internal static unsafe int VM_CpntToVpnt(DPOINT3* pCentPnt, DVECT3* pViwDir, double dHgt, double dAngle, DPOINT3* pViwPnt, DPOINT3* pRefPnt, double* pNear) { return -1; }
    internal static unsafe int VM_Cut2DFigbyArea(int nFaceVtx, DPOINT3* pFaceVtx, int* pVtxQty, DPOINT3* pVtx) { return -1; }
    internal static unsafe int VM_CutTriPol3byArea(int nFaceVtx, DPOINT3* pFaceVtx, int* pVtxQty, DPOINT3* pPolVtx) { return -1; }
    internal static unsafe int VM_DivideCompare(DPOINT2* pPnt1, DPOINT2* pPnt2) { return -1; }
    internal static unsafe int VM_EntryLine(DLINE2** ppLine, int* pLineNum, DLINE2 tLine) { return -1; }
    internal static unsafe int VM_EntryLine3D(DLINE3** ppLine, int* pLineNum, DLINE3 tLine) { return -1; }
    internal static unsafe int VM_EntryPoint(DPOINT2** ppPnt, uint* pPntNum, DPOINT2 tPnt) { return -1; }
    internal static unsafe int VM_EntryPoint3D(DPOINT3** ppPnt, uint* pPntNum, DPOINT3 tPnt) { return -1; }
    internal static unsafe int VM_FreeAllSepPlg() { return 0; }
    internal static unsafe int VM_FreeAllSepPlg_V2() { return 0; }
    internal static unsafe int VM_GetAngle(DPOINT2* pPnt, double* pAngle) { return -1; }
    internal static unsafe int VM_GetAngle2(DPOINT2* pPnt, double* pAngle) { return -1; }
    internal static unsafe int VM_GetArcPoint_D2(int nType, DPOINT2* pInPnt1, DPOINT2* pInPnt2, DPOINT2* pInPnt3, int nDivNum, int* pArcPntNum, DPOINT2** pArcPntList) { return -1; }
    internal static unsafe int VM_GetArcPoint_N2(int nType, NPOINT2* pInPnt1, NPOINT2* pInPnt2, NPOINT2* pInPnt3, int nDivNum, int* pArcPntNum, NPOINT2** pArcPntList) { return -1; }
    internal static unsafe int VM_GetCandidateLine(DLINE2** ppLine, uint* pLineNum) { return -1; }
    internal static unsafe int VM_GetCirclePoint_D2(int nType, DPOINT2* pPnt1, DPOINT2* pPnt2, DPOINT2* pPnt3, int nDivNum, int* pPointNum, DPOINT2** pPointList) { return -1; }
    internal static unsafe int VM_GetCirclePoint_N2(int nType, NPOINT2* pPnt1, NPOINT2* pPnt2, NPOINT2* pPnt3, int nDivNum, int* pPointNum, NPOINT2** pPointList) { return -1; }
    internal static unsafe int VM_GetCrossPnt3D(double dA, double dB, double dC, double dD, DVECT3* pLineDir, DPOINT3* pPntOnLine, DPOINT3* pCrossP) { return -1; }
    internal static unsafe int VM_GetCrossPoint2D(DLINE2 dl2Line1, DLINE2 dl2Line2, int nLineType, DPOINT2* dp2Cross) { return -1; }
    internal static unsafe int VM_GetCrossPointArray(DLINE2* pLine, uint nLineNum, DPOINT2** ppCross, uint* pCrossNum) { return -1; }
    internal static unsafe int VM_GetDivideLine(DLINE2* pLine, uint nLineNum, DLINE2** a2, uint** a3, uint* a4) { return -1; }
    internal static unsafe int VM_GetHoleArea2D(int nFaceA, DPOINT2* pFaceA, int nFaceB, DPOINT2* pFaceB, int* nFaceC, DPOINT2** pFaceC) { return -1; }
    internal static unsafe int VM_GetIntLnPolG(DPOINT2* pVtx, int nVtx, DLINE2* pLine, DPOINT2* pIntP, int* pN) { return -1; }
    internal static unsafe int VM_GetLoopDirection(DPOINT2* pPnt, uint nPntNum, uint* pDirection) { return -1; }
    internal static unsafe int VM_GetLoopLineIndex(DLINE2* pLine, uint nLineNum, VM_LOOP* pLoop, uint** ppIndex, uint* pIndexNum) { return -1; }
    internal static unsafe int VM_GetOnline(DLINE2 tLine, DPOINT2 tPnt) { return -1; }
    internal static unsafe int VM_GetOverlapedPoint2D(DLINE2 tLine1, DLINE2 tLine2, int* nPoint, DPOINT2* pPoint) { return -1; }
    internal static unsafe int VM_GetSTparam3D(int nNumOfVtx, DPOINT3* pVtx3, double dActW, double dActH, double dScaleW, double dScaleH, double dAngle, double dOffsetU, double dOffsetV, double* pSparam, double* pTparam) { return -1; }
    internal static unsafe int VM_GetSTparam3D(int nPolygonUnit, int nNumV, DPOINT3* pV, int nNumPlgV, uint* pPlgV, double dActW, double dActH, double dScaleW, double dScaleH, double dAngle, double dOffsetU, double dOffsetV, double* pSparam, double* pTparam) { return -1; }
    internal static unsafe int VM_GetSunrayDir(double dAngleXZ, double dAngleYZ, DVECT3* pSunrayDir) { return -1; }
    internal static unsafe int VM_GetSunrayUpdir(DVECT3* pVdir, DVECT3* pUp) { return -1; }
    internal static unsafe int VM_GetUniteArea2D(int nFaceA, DPOINT2* pFaceA, int nFaceB, DPOINT2* pFaceB, int* nFaceC, DPOINT2** pFaceC) { return -1; }
    internal static unsafe int VM_GetVtxListByBoundBox(DBOX3* pBox, DPOINT3* pVtxList, double dMargin) { return -1; }
    internal static unsafe int VM_IntSect2Vec3(DLINE3 tLine1, DLINE3 tLine2, int nLimit1, int nLimit2, DPOINT3* pPnt) { return -1; }
    internal static unsafe int VM_PntInArea3(DPOINT3 tPnt, int nVtxQty, DPOINT3* pPolygon, int* pResult) { return -1; }
    internal static unsafe int VM_PolyFaceFB(sbyte cChkOpt, int nVtxQty, DPOINT3* pVtx, int* pVtxQtyR) { return -1; }
    internal static unsafe int VM_PolyVtx3Chk(int nVtx3Num, DPOINT3* pVtx3, int* pOutNum) { return -1; }
    internal static unsafe int VM_ReductPolygonVtx3(int nInNum, DPOINT3* pVtx, int* pOutNum) { return -1; }
    internal static unsafe int VM_ResetPolyLoopStart(int nFaceVtx, int bLeftUnder, DPOINT3* pFaceVtx) { return -1; }
    internal static unsafe int VM_RotationLoopLine(DPOINT2** ppPnt, uint* pPntNum) { return -1; }
    internal static unsafe int VM_SepPlgToTri(DPOINT3* pPlgVtx3, int nNumOfVtx, int nDivLevel, double dUnitLen, DPOINT3** pTriVtx3, int* pNumOfTri) { return -1; }
    internal static unsafe int VM_SepPlgToTri(int nVtx3Num, DPOINT3* pVtx3, int nIdxNum, int* pIdx, int nDivLevel, double dUnitLen, int* pTriVtx3Num, DPOINT3** pTriVtx3, int* pTriIdxNum, int** pTriIdx) { return -1; }
    internal static unsafe int VM_SepPlgToTri_V2(int nVtx3Num, DPOINT3* pVtx3, int nIdxNum, int* pIdx, int nDivLevel, double dUnitLen, int* pTriVtx3Num, DPOINT3** pTriVtx3, int* pTriIdxNum, int** pTriIdx) { return -1; }
    internal static unsafe int VM_SepPntAreaToTri(int nInnerBoundCnt, int nOuterIdxCnts, int* pInnerIdxCnts, int* pInIdx, DPOINT2* pInVtx2, int nInTotalPntCnt, int nInTotalOuterPntCnt, int nInTotalInnerPntCnt, int* pOutTotalPntCnt, int* pOutTotalElemCnt, int** ppOutElem_Pnt, int** ppOutElem_Dom) { return -1; }
    internal static unsafe int VM_SepPntAreaToTri_SetLogFlg(int bLogOpt) { return 0; }
    internal static unsafe int VM_TrackingLoopArray(DLINE2* pLine, uint nLineNum, uint a2, VM_LOOP** ppLoop, uint* pLoopNum) { return -1; }
    internal static unsafe int VM_TrackingLoopLine(DLINE2* pLine, uint nLineNum, DLINE2 a2, DPOINT2** ppPnt, uint* pPntNum) { return -1; }
    internal static unsafe int VM_VpntToCpnt(DPOINT3* pViwPnt, DVECT3* pViwDir, double dAngle, double dNear, DPOINT3* pCentPnt, double* pWidHgt) { return -1; }
}
