// Stand-in for the rest of the native Venus engine that VenusViewer calls: drawing, Direct3D, display
// lists, images, messages, search modes, maps and the geometry routines not done in VMath.cs.
// The stand-in draws nothing: setters and drawing calls are accepted (0); queries it cannot answer
// (it has no device, no image and no display lists) return the engine's error -1 and write nothing.
internal partial class Module1
{
    internal static unsafe int HitCheck_Init() { return 0; }
    internal static unsafe int TM_Init() { return 0; }
    internal static unsafe int VB_CombineBmp(sbyte* a0, int a1, int a2, int a3, int a4, int a5, sbyte* a6) { return 0; }
    internal static unsafe int VB_ImageProc_Blend(int a0, int a1, int a2, int a3, sbyte* a4, int a5, int a6, int a7, int a8, sbyte* a9, int a10, int a11) { return 0; }
    internal static unsafe int VB_ImageProc_Bright(int a0, int a1, int a2, int a3, sbyte* a4, int a5) { return 0; }
    internal static unsafe int VB_ImageProc_Burning(int a0, int a1, int a2, int a3, sbyte* a4, int a5) { return 0; }
    internal static unsafe int VB_ImageProc_Edge(int a0, int a1, int a2, int a3, sbyte* a4, int a5, int a6) { return 0; }
    internal static unsafe int VB_ImageProc_EdgeGaussian(int a0, int a1, int a2, int a3, sbyte* a4, int a5, int a6, int a7) { return 0; }
    internal static unsafe int VB_ImageProc_FadeInOut(int a0, int a1, int a2, int a3, sbyte* a4, sbyte* a5, int a6, int a7, int a8) { return 0; }
    internal static unsafe int VB_ImageProc_GaussianBlur(int a0, int a1, int a2, int a3, sbyte* a4, int a5, double a6) { return 0; }
    internal static unsafe int VB_ImageProc_Grayscale(int a0, int a1, int a2, int a3, sbyte* a4) { return 0; }
    internal static unsafe int VB_ImageProc_Highlight(int a0, int a1, int a2, int a3, sbyte* a4, int a5) { return 0; }
    internal static unsafe int VB_ImageProc_Reverse(int a0, int a1, int a2, int a3, sbyte* a4) { return 0; }
    internal static unsafe int VB_ImageProc_Sepia(int a0, int a1, int a2, int a3, sbyte* a4) { return 0; }
    internal static unsafe int VB_ImageProc_ShadeOff(int a0, int a1, int a2, int a3, sbyte* a4, sbyte* a5, int a6, int a7, int a8, int a9, sbyte* a10, int a11, int a12, int a13) { return 0; }
    internal static unsafe int VB_ImageProc_Washout(int a0, int a1, int a2, int a3, sbyte* a4) { return 0; }
    internal static unsafe int VB_ImageResize(int a0, int a1, sbyte* a2, int a3, int a4, sbyte* a5) { return 0; }
    internal static unsafe int VB_ResetSerchSectAddr() { return 0; }
    internal static unsafe int VB_SetHighlightMaterial(int a0, int a1, VB_RGBA* a2, VB_RGBA* a3, VB_RGBA* a4, double* a5, VB_RGBA* a6) { return 0; }
    internal static unsafe int VB_SetSerchSectAddrContinueMode(int a0) { return 0; }
    internal static unsafe int VB_WriteBmp(int a0, int a1, sbyte* a2, sbyte* a3) { return 0; }
    internal static unsafe int VB_WriteImageOnImage(int a0, int a1, int a2, sbyte* a3, int a4, int a5, int a6, int a7, sbyte* a8, int a9) { return 0; }
    internal static unsafe int VB_WriteJpg(int a0, int a1, sbyte* a2, sbyte* a3) { return 0; }
    internal static unsafe int VB_WritePng(int a0, int a1, sbyte* a2, sbyte* a3) { return 0; }
    internal static unsafe int VC_Message_SetFilePath(sbyte* a0) { return 0; }
    internal static unsafe int VC_OpenMsgQ(sbyte* a0, int a1, int a2, int a3) { return 0; }
    internal static unsafe int VD_ResetSerchENo() { return 0; }
    internal static unsafe int VD_SetSerchENoContinueMode(int a0) { return 0; }
    internal static unsafe int VG_AntiAlias_End() { return 0; }
    internal static unsafe int VG_ClearDspLstByRend(int a0) { return 0; }
    internal static unsafe int VG_ClrAllUpdDspLst() { return 0; }
    internal static unsafe int VG_D3D_Buffer_ImageDataToBmp(int a0, int a1, sbyte* a2, sbyte* a3) { return 0; }
    internal static unsafe int VG_D3D_DeviceReset() { return 0; }
    internal static unsafe int VG_D3D_GetGraphicsEnv_MaxTextureSize(int* a0, int* a1) { return -1; }
    internal static unsafe int VG_D3D_ModDisplayMode(int a0, uint* a1, uint* a2, uint* a3) { return 0; }
    internal static unsafe int VG_D3D_ModVwvol_PartialZoom_Frustum(int a0, double a1, double a2, double a3, double a4) { return 0; }
    internal static unsafe int VG_D3D_Query() { return -1; }
    internal static unsafe int VG_D3D_SetDrawPixelsOption(int a0, int a1, int a2) { return 0; }
    internal static unsafe int VG_D3D_SetDrawPixelsOption(int* a0, DVECT2* a1, NPOINT2* a2) { return 0; }
    internal static unsafe int VG_D3D_SetDrawSpriteWithoutDrawModeFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_SetFontSize(int a0, int a1, int a2, int a3) { return 0; }
    internal static unsafe int VG_D3D_SetIsDrawMeshFlg(int a0) { return 0; }
    internal static unsafe int VG_D3D_SetLineSizeFlag(sbyte a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetDeferredFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetDepthBufFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetOcclusionFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_SetShadowFlag(int a0) { return 0; }
    internal static unsafe int VG_D3D_Shader_ShaderProcPreBefore(int a0) { return 0; }
    internal static unsafe int VG_DrwRendArea(int a0, int a1, uint a2) { return 0; }
    internal static unsafe int VG_GetLog_DrawInfo(int* a0, int* a1, int* a2, int* a3, int* a4) { return -1; }
    internal static unsafe int VG_SetDrawStopCheckFlg(int a0) { return 0; }
    internal static unsafe int VI_AntiAlias_SetRendArea(int a0, int a1) { return 0; }
    internal static unsafe int VI_AntiAlias_SetUseFlag(int a0) { return 0; }
    internal static unsafe int VI_ChkRedrawFlag(int a0, int* a1) { return -1; }
    internal static unsafe int VI_ClipAll() { return 0; }
    internal static unsafe int VI_CorrectVwDirection(int a0, int a1, int a2) { return 0; }
    internal static unsafe int VI_D3D_AntiAlias_Redraw(int a0, int a1) { return 0; }
    internal static unsafe int VI_D3D_AntiAlias_Reset() { return 0; }
    internal static unsafe int VI_D3D_SetSoftwareVertexProcessing(int a0) { return 0; }
    internal static unsafe int VI_DelLink(int a0, int a1) { return 0; }
    internal static unsafe int VI_DelPlan(int a0) { return 0; }
    internal static unsafe int VI_DelRendArea(int a0) { return 0; }
    internal static unsafe int VI_GetAnchorTableUnusedCnt(uint* a0) { return -1; }
    /// <summary>The number of triangles shown: those of the shown members' meshes (VnsData.cs).</summary>
    internal static unsafe int VI_GetNumOfDispTri(int a0, int a1, uint* a2)
    {
        *a2 = 0;
        foreach (int n in VenusEngine.Vns.Members()) if (Shown(n)) *a2 += (uint)VenusEngine.Vns.Member(n).Triangles;
        return 0;
    }
    internal static unsafe int VI_GetPartsObj(int a0, int a1, int a2, int a3) { return -1; }
    internal static unsafe int VI_GetPlan(int a0, int a1, void* a2) { return -1; }
    internal static unsafe int VI_Interference_Check(int a0, ViPolygon3* a1, int a2, ViPolygon3* a3, DBOX3* a4, int* a5, int* a6, Point3Array* a7) { return -1; }
    internal static unsafe int VI_ModCombInfo(int a0, int a1, int a2, void* a3) { return 0; }
    internal static unsafe int VI_Move3DVwCurEyes(int a0, int a1, int a2, double a3) { return 0; }
    internal static unsafe int VI_NoclipAll() { return 0; }
    internal static unsafe int VI_Object_TransC(DPOINT3* a0, DVECT3* a1, sbyte* a2, double* a3, DVECT3* a4, DPOINT3* a5) { return 0; }
    internal static unsafe int VI_Object_TransC_Reset(DPOINT3* a0, DVECT3* a1, sbyte* a2, double* a3, DVECT3* a4, DPOINT3* a5) { return 0; }
    internal static unsafe int VI_PartsObj_Noshow(int a0, int a1) { return 0; }
    internal static unsafe int VI_PartsObj_Show(int a0, int a1) { return 0; }
    internal static unsafe int VI_Redraw(int a0) { return 0; }
    internal static unsafe int VI_RedrawOFF(int a0) { return 0; }
    internal static unsafe int VI_RedrawON(int a0) { return 0; }
    internal static unsafe int VI_Redraw_Ex(int a0, int a1) { return 0; }
    internal static unsafe int VI_ResizeRendArea(int a0, int a1, int a2) { return 0; }
    internal static unsafe int VI_SetEditDataMode(int a0) { return 0; }
    internal static unsafe int VI_SetEyeDefBalance(int a0, int a1) { return 0; }
    internal static unsafe int VI_SetFlag_BackObject(int a0) { return 0; }
    internal static unsafe int VI_SetSmoothInfo(float a0) { return 0; }
    internal static unsafe int VI_SetViewLayout(int a0, int a1, int a2) { return 0; }
    internal static unsafe int VI_UndefPlanView() { return 0; }
    internal static unsafe int VI_UpdDspLstFlag(int a0, int a1) { return 0; }
    internal static unsafe int VI_UpdDspLstFlag(int a0, sbyte a1) { return 0; }
    internal static unsafe int VI_ZoomScrn(int a0, int a1, double a2) { return 0; }
    internal static unsafe int EntityParamControl(int a0, int a1, int a2, int a3, int a4, int a5, int a6, int a7) { return 0; }
    internal static unsafe int dgx(int a0, int a1) { return 0; }
    internal static unsafe int dix(int a0, int a1, int a2, int a3, byte* a4, byte** a5, int a6) { return 0; }
    internal static unsafe int InitEngine() { return 0; }
    internal static unsafe int ModPlanViewLight(int a0, int a1, int a2, float a3, int a4) { return 0; }
    internal static unsafe int ReadPolygonBlock(_iobuf* a0, int a1, ViPolygon3* a2, int a3) { return 0; }
    internal static unsafe int dsg(int a0, sbyte* a1) { return 0; }
    internal static unsafe int CreateRendAreaView(int a0, int a1, int a2) { return 0; }
    internal static unsafe int dup() { return 0; }
    internal static unsafe int RedrawRendArea(int a0) { return 0; }
    internal static unsafe int tc_online(DPOINT2* a0) { return 0; }
    internal static unsafe int VG_ChkDspLstNo(int a0, int a1, int* a2) { return -1; }
    internal static unsafe int VG_DelTextureObj(int a0, int a1, int* a2) { return 0; }
    /// <summary>The parameter control: mode 10 lists the members' properties (VnsData.cs); other modes are accepted.</summary>
    internal static unsafe int EntityParamControl(int a0, int a1, int a2, int a3, int a4, IntArray* a5, TStringList* a6, void* a7) { return a1 == 10 ? VenusEngine.Vns.PropertyList(a6) : 0; }
    internal static unsafe int GetViewportMap(int a0, int a1, int a2, int* a3, int* a4, Point3Array* a5, DoubleArray* a6) { return -1; }

    // ---- geometry routines with no plain meaning here: the engine's error ----
    internal static unsafe int VM_AdjPolyLoop(int a0, double a1, DPOINT3* a2) { return -1; }
    internal static unsafe int VM_BrokenLoopArray(VM_LOOP* a0, uint a1) { return -1; }
    internal static unsafe int VM_CheckCross2D(DLINE2 a0, DLINE2 a1, DPOINT2* a2) { return -1; }
    internal static unsafe int VM_CheckLineOverlaped2D(DLINE2 a0, DLINE2 a1) { return -1; }
    internal static unsafe int VM_CheckPara2D(DLINE2 a0, DLINE2 a1, int* a2, int* a3, int* a4) { return -1; }
    internal static unsafe int VM_CheckPositionInArea2D(DPOINT2* a0, ushort a1, DPOINT2 a2) { return -1; }
    internal static unsafe int VM_CheckPositionOnLine2D(DLINE2 a0, DPOINT2 a1) { return -1; }
    internal static unsafe int VM_CheckPositionPntLin2D(DLINE2 a0, DPOINT2 a1, int* a2) { return -1; }
    internal static unsafe int VM_ClipLnPolyG(DPOINT2* a0, int a1, DLINE2* a2, int a3, DLINE2* a4, int* a5, int* a6) { return -1; }
    internal static unsafe int VM_CpntToVpnt(DPOINT3* a0, DVECT3* a1, double a2, double a3, DPOINT3* a4, DPOINT3* a5, double* a6) { return -1; }
    internal static unsafe int VM_Cut2DFigbyArea(int a0, DPOINT3* a1, int* a2, DPOINT3* a3) { return -1; }
    internal static unsafe int VM_CutTriPol3byArea(int a0, DPOINT3* a1, int* a2, DPOINT3* a3) { return -1; }
    internal static unsafe int VM_DivideCompare(DPOINT2* a0, DPOINT2* a1) { return -1; }
    internal static unsafe int VM_EntryLine(DLINE2** a0, int* a1, DLINE2 a2) { return -1; }
    internal static unsafe int VM_EntryLine3D(DLINE3** a0, int* a1, DLINE3 a2) { return -1; }
    internal static unsafe int VM_EntryPoint(DPOINT2** a0, uint* a1, DPOINT2 a2) { return -1; }
    internal static unsafe int VM_EntryPoint3D(DPOINT3** a0, uint* a1, DPOINT3 a2) { return -1; }
    internal static unsafe int VM_FreeAllSepPlg() { return 0; }
    internal static unsafe int VM_FreeAllSepPlg_V2() { return 0; }
    internal static unsafe int VM_GetAngle(DPOINT2* a0, double* a1) { return -1; }
    internal static unsafe int VM_GetAngle2(DPOINT2* a0, double* a1) { return -1; }
    internal static unsafe int VM_GetArcPoint_D2(int a0, DPOINT2* a1, DPOINT2* a2, DPOINT2* a3, int a4, int* a5, DPOINT2** a6) { return -1; }
    internal static unsafe int VM_GetArcPoint_N2(int a0, NPOINT2* a1, NPOINT2* a2, NPOINT2* a3, int a4, int* a5, NPOINT2** a6) { return -1; }
    internal static unsafe int VM_GetCandidateLine(DLINE2** a0, uint* a1) { return -1; }
    internal static unsafe int VM_GetCirclePoint_D2(int a0, DPOINT2* a1, DPOINT2* a2, DPOINT2* a3, int a4, int* a5, DPOINT2** a6) { return -1; }
    internal static unsafe int VM_GetCirclePoint_N2(int a0, NPOINT2* a1, NPOINT2* a2, NPOINT2* a3, int a4, int* a5, NPOINT2** a6) { return -1; }
    internal static unsafe int VM_GetCrossPnt3D(double a0, double a1, double a2, double a3, DVECT3* a4, DPOINT3* a5, DPOINT3* a6) { return -1; }
    internal static unsafe int VM_GetCrossPoint2D(DLINE2 a0, DLINE2 a1, int a2, DPOINT2* a3) { return -1; }
    internal static unsafe int VM_GetCrossPointArray(DLINE2* a0, uint a1, DPOINT2** a2, uint* a3) { return -1; }
    internal static unsafe int VM_GetDivideLine(DLINE2* a0, uint a1, DLINE2** a2, uint** a3, uint* a4) { return -1; }
    internal static unsafe int VM_GetHoleArea2D(int a0, DPOINT2* a1, int a2, DPOINT2* a3, int* a4, DPOINT2** a5) { return -1; }
    internal static unsafe int VM_GetIntLnPolG(DPOINT2* a0, int a1, DLINE2* a2, DPOINT2* a3, int* a4) { return -1; }
    internal static unsafe int VM_GetLoopDirection(DPOINT2* a0, uint a1, uint* a2) { return -1; }
    internal static unsafe int VM_GetLoopLineIndex(DLINE2* a0, uint a1, VM_LOOP* a2, uint** a3, uint* a4) { return -1; }
    internal static unsafe int VM_GetOnline(DLINE2 a0, DPOINT2 a1) { return -1; }
    internal static unsafe int VM_GetOverlapedPoint2D(DLINE2 a0, DLINE2 a1, int* a2, DPOINT2* a3) { return -1; }
    internal static unsafe int VM_GetSTparam3D(int a0, DPOINT3* a1, double a2, double a3, double a4, double a5, double a6, double a7, double a8, double* a9, double* a10) { return -1; }
    internal static unsafe int VM_GetSTparam3D(int a0, int a1, DPOINT3* a2, int a3, uint* a4, double a5, double a6, double a7, double a8, double a9, double a10, double a11, double* a12, double* a13) { return -1; }
    internal static unsafe int VM_GetSunrayDir(double a0, double a1, DVECT3* a2) { return -1; }
    internal static unsafe int VM_GetSunrayUpdir(DVECT3* a0, DVECT3* a1) { return -1; }
    internal static unsafe int VM_GetUniteArea2D(int a0, DPOINT2* a1, int a2, DPOINT2* a3, int* a4, DPOINT2** a5) { return -1; }
    internal static unsafe int VM_GetVtxListByBoundBox(DBOX3* a0, DPOINT3* a1, double a2) { return -1; }
    internal static unsafe int VM_IntSect2Vec3(DLINE3 a0, DLINE3 a1, int a2, int a3, DPOINT3* a4) { return -1; }
    internal static unsafe int VM_PntInArea3(DPOINT3 a0, int a1, DPOINT3* a2, int* a3) { return -1; }
    internal static unsafe int VM_PolyFaceFB(sbyte a0, int a1, DPOINT3* a2, int* a3) { return -1; }
    internal static unsafe int VM_PolyVtx3Chk(int a0, DPOINT3* a1, int* a2) { return -1; }
    internal static unsafe int VM_ReductPolygonVtx3(int a0, DPOINT3* a1, int* a2) { return -1; }
    internal static unsafe int VM_ResetPolyLoopStart(int a0, int a1, DPOINT3* a2) { return -1; }
    internal static unsafe int VM_RotationLoopLine(DPOINT2** a0, uint* a1) { return -1; }
    internal static unsafe int VM_SepPlgToTri(DPOINT3* a0, int a1, int a2, double a3, DPOINT3** a4, int* a5) { return -1; }
    internal static unsafe int VM_SepPlgToTri(int a0, DPOINT3* a1, int a2, int* a3, int a4, double a5, int* a6, DPOINT3** a7, int* a8, int** a9) { return -1; }
    internal static unsafe int VM_SepPlgToTri_V2(int a0, DPOINT3* a1, int a2, int* a3, int a4, double a5, int* a6, DPOINT3** a7, int* a8, int** a9) { return -1; }
    internal static unsafe int VM_SepPntAreaToTri(int a0, int a1, int* a2, int* a3, DPOINT2* a4, int a5, int a6, int a7, int* a8, int* a9, int** a10, int** a11) { return -1; }
    internal static unsafe int VM_SepPntAreaToTri_SetLogFlg(int a0) { return 0; }
    internal static unsafe int VM_TrackingLoopArray(DLINE2* a0, uint a1, uint a2, VM_LOOP** a3, uint* a4) { return -1; }
    internal static unsafe int VM_TrackingLoopLine(DLINE2* a0, uint a1, DLINE2 a2, DPOINT2** a3, uint* a4) { return -1; }
    internal static unsafe int VM_VpntToCpnt(DPOINT3* a0, DVECT3* a1, double a2, double a3, DPOINT3* a4, double* a5) { return -1; }
}
