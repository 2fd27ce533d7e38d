using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_MainView : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_MainView()
        {
            // システム変数初期化
            this.InitDefault();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        private void Destruct()
        {
        }

        /// <summary>
        /// システム変数初期化
        /// </summary>
        private void Init()
        {
            //デフォルト処理
            this.InitDefault();
        }

        /// <summary>
        /// システム変数解除
        /// </summary>
        private void TermSystem()
        {
        }

        #endregion

        #region 制御

        /// <summary>
        /// プラン画面のビューを削除
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int PlanViewDelete()
        {
            // ~(-1) is 0, so success is returned only when the plan view is removed.
            int nResult = -1;

            if (Module1.VI_UndefPlanView() == 0)
                nResult = ~nResult;

            return nResult;
        }
        
        /// <summary>
        /// ビューのウィンドウハンドル取得
        /// </summary>
        /// <param name="pHandle">(O)ウィンドウ用ハンドル（HWND型）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetWindowHandle(HWND__** pHandle)
        {
            (*pHandle) = Module1.g_hViewWnd;
            return 0;
        }

        /// <summary>
        /// ビューのウィンドウハンドル設定
        /// </summary>
        /// <param name="hHandle">(I)ウィンドウ用ハンドル（HWND型）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetWindowHandle(HWND__* hHandle)
        {
            Module1.g_hViewWnd = hHandle;

            return 0;
        }
        /// <summary>
        /// Overload for callers holding an untyped handle; it is cast and stored exactly like the
        /// typed one.
        /// </summary>
        public unsafe static int SetWindowHandle(void* hHandle)
        {
            Module1.g_hViewWnd = (HWND__*)hHandle;
            return 0;
        }

        /// <summary>
        /// ビューのレンダリングID取得
        /// </summary>
        /// <param name="pRendId">(O)VENUS内部で使用する描画制御のためのＩＤ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetRendId(int* pRendId)
        {
            (*pRendId) = Module1.g_nRendId;
            return 0;
        }

        /// <summary>
        /// ビューのレンダリングID設定
        /// </summary>
        /// <param name="nRendId">(I)VENUS内部で使用する描画制御のためのＩＤ（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetRendId(int nRendId)
        {
            Module1.g_nRendId = nRendId;

            return 0;
        }

        /// <summary>
        /// ビュー画面サイズ変更
        /// </summary>
        /// <param name="nWid">(I)ビューの幅（入力）</param>
        /// <param name="nHgt">(I)ビューの高さ（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetFormSize(int nWid, int nHgt)
        {
            // The engine is resized before the cached size is updated, so GetFormSize returns what
            // was last sent.
            VVL_Rendering.FormResize(Module1.g_nRendId, nWid, nHgt);

            Module1.g_nFormWidth = nWid;
            Module1.g_nFormHeight = nHgt;
            return 0;
        }

        /// <summary>
        /// ビュー画面サイズ取得
        /// </summary>
        /// <param name="pWid">(O)ビューの幅（出力）</param>
        /// <param name="pHgt">(O)ビューの高さ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetFormSize(int* pWid, int* pHgt)
        {
            (*pWid) = Module1.g_nFormWidth;
            (*pHgt) = Module1.g_nFormHeight;
            return 0;
        }

        /// <summary>
        /// ビュー背景色変更
        /// </summary>
        /// <param name="nBackColor">(I)背景色（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetBackColor(int nBackColor)
        {
            // The color is cached even when there is no render id yet, so it can be read back with
            // GetBackColor.
            Module1.g_nBackColor = nBackColor;

            // -1 means no render target has been set, so the engine is not called.
            if (Module1.g_nRendId == -1)
                return -1;

            // The color is applied to viewports 1 through 4 one by one; a layout with more
            // viewports would need more calls.
            VVL_Viewing.ModBackColor(Module1.g_nRendId, 1, nBackColor);
            VVL_Viewing.ModBackColor(Module1.g_nRendId, 2, nBackColor);
            VVL_Viewing.ModBackColor(Module1.g_nRendId, 3, nBackColor);
            VVL_Viewing.ModBackColor(Module1.g_nRendId, 4, nBackColor);
            return 0;
        }

        /// <summary>
        /// ビュー背景色取得
        /// </summary>
        /// <param name="pBackColor">(O)背景色（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetBackColor(int* pBackColor)
        {
            (*pBackColor) = Module1.g_nBackColor;

            return 0;
        }


        /// <summary>
        /// モデルサイズと移動量の比率を設定
        /// </summary>
        /// <param name="dUnitAngle">(I)角度のパラメータ（入力）</param>
        /// <param name="dUnit">(I)移動量のパラメータ（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewpoint_Param(double dUnitAngle, double dUnit)
        {
            // These values are only stored; nothing in this class applies them to the view.
            Module1.g_dViewUnit = dUnit;
            Module1.g_dViewUnitAngle = dUnitAngle;

            return 0;
        }

        /// <summary>
        /// モデルサイズと移動量の比率を取得
        /// </summary>
        /// <param name="pUnitAngle">(O)角度のパラメータ（出力）</param>
        /// <param name="pUnit">(O)移動量のパラメータ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewpoint_Param(double* pUnitAngle, double* pUnit)
        {
            (*pUnit) = Module1.g_dViewUnit;
            (*pUnitAngle) = Module1.g_dViewUnitAngle;

            return 0;
        }

        /// <summary>
        /// モデルサイズと移動量の比率を設定
        /// </summary>
        /// <param name="dUnitAngleRate">(I)角度のパラメータ（入力）</param>
        /// <param name="dUnitRate">(I)移動量のパラメータ（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewpoint_ParamRate(double dUnitAngleRate, double dUnitRate)
        {
            Module1.g_dViewUnitRate = dUnitRate;
            Module1.g_dViewUnitAngleRate = dUnitAngleRate;

            return 0;
        }

        /// <summary>
        /// モデルサイズと移動量の比率を取得
        /// </summary>
        /// <param name="pUnitAngleRate">(O)角度のパラメータ（出力）</param>
        /// <param name="pUnitRate">(O)移動量のパラメータ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewpoint_ParamRate(double* pUnitAngleRate, double* pUnitRate)
        {
            (*pUnitRate) = Module1.g_dViewUnitRate;
            (*pUnitAngleRate) = Module1.g_dViewUnitAngleRate;

            return 0;
        }
              
        /// <summary>
        /// 3D Only表示、2D＆3D表示の切り替え (平面図で使用)
        /// </summary>
        /// <param name="bSet">(I)3D Only表示ならTrue、2D＆3D表示ならFalse（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetDispMode( int bSet ) //必須
        {
            // Stored for the plan view and read back on close by GetDispMode.
            Module1.g_bDispMode = bSet;

            return 0;
        }

        /// <summary>
        /// 3D Only表示、2D＆3D表示の切り替え (平面図で使用)
        /// </summary>
        /// <returns>int == 1: 3D表示（アプリクローズ時、2D＆3Dモードから3Dのみのモードのまま終了した場合に必要） == 0: 2D＆3D表示</returns>
        public static int GetDispMode() //必須
        {
            return Module1.g_bDispMode;
        }

        /// <summary>
        /// ビューの強制再描画
        /// </summary>
        /// <param name="nVportId">(I)操作を行うビューポートのID（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int Redraw_Ex(int nVportId) //必須
        {
            // Every rendering call here uses the cached render id, so SetRendId must be called
            // first.
            VVL_Rendering.Redraw_Ex(Module1.g_nRendId, nVportId);
            return 0;
        }

        /// <summary>
        /// AntiAlias用再描画
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int AntiAlias_Redraw() //対象外
        {
            VVL_Rendering.AntiAlias_Redraw(Module1.g_nRendId);
            return 0;
        }

        /// <summary>
        /// 設定した描画モードで描画（ビューが更新される）
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int RedrawON()
        {
            int nResult = -1;

            // Returns 0 only when the engine accepts the call, mapped with ~(-1).
            if (VVL_Rendering.RedrawON(Module1.g_nRendId) == 0)
                nResult = ~nResult;
    

            return nResult;
        }

        /// <summary>
        /// 描画モードを描画しない設定
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int RedrawOFF()
        {
            int nResult = -1;

            if (VVL_Rendering.RedrawOFF(Module1.g_nRendId) == 0)
                nResult = ~nResult;
    

            return nResult;
        }

        /// <summary>
        /// ビューポートレイアウト方法の設定
        /// </summary>
        /// <param name="nMode">(I)ビューポートレイアウト方法（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewLayout(int nMode)  //対象外
        {
            VVL_Rendering.ModViewLayout(Module1.g_nRendId, nMode);

            // The layout is cached after the call so GetViewLayout can return it without asking
            // the engine.
            Module1.g_nViewLayout = nMode;

            return 0;
        }

        /// <summary>
        /// ビューポートレイアウト方法の取得
        /// </summary>
        /// <param name="pMode">(O)ビューポートレイアウト方法（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewLayout(int* pMode)  //対象外
        {
            // A null pointer is allowed and simply gets nothing.
            if (pMode != null)
                *pMode = Module1.g_nViewLayout;

            return 0;
        }

        /// <summary>
        /// ビューポートの枠の表示設定
        /// </summary>
        /// <param name="nMode">(I)表示モード（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewBorder(int nMode) //対象外
        {
            // The border and axis settings go to viewports 1 through 4, the same fixed set as the
            // background color.
            VVL_Viewing.ModViewBorder(Module1.g_nRendId, 1, nMode);
            VVL_Viewing.ModViewBorder(Module1.g_nRendId, 2, nMode);
            VVL_Viewing.ModViewBorder(Module1.g_nRendId, 3, nMode);
            VVL_Viewing.ModViewBorder(Module1.g_nRendId, 4, nMode);
            return 0;
        }

        /// <summary>
        /// 座標軸の表示設定
        /// </summary>
        /// <param name="nShow">(I)座標軸表示切替(表示：１、非表示：０)（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewAxis(int nShow) //対象外
        {
            VVL_Viewing.ModViewAxis(Module1.g_nRendId, 1, nShow);
            VVL_Viewing.ModViewAxis(Module1.g_nRendId, 2, nShow);
            VVL_Viewing.ModViewAxis(Module1.g_nRendId, 3, nShow);
            VVL_Viewing.ModViewAxis(Module1.g_nRendId, 4, nShow);
            return 0;
        }

        /// <summary>
        /// アンチエイリアス設定変更（必須：常に１を設定する）
        /// </summary>
        /// <param name="nMode">(I)１：アンチエイリアス機能ON、０：アンチエイリアス機能OFF（必須：常に１を設定する）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModDrawMode(int nMode) //必須
        {
            // Callers pass a VVL_MODE draw mode (SOLID or WIREFRAME); it is set on all four viewports.
            VVL_Rendering.ModDrawMode_AllViewPort(Module1.g_nRendId, nMode);
            return 0;
        }

        /// <summary>
        /// スムーズ表示の有無を指定する
        /// </summary>
        /// <param name="nFlg">(I)描画をスムーズ表示するかどうかを指定する</param>
        /// <param name="fAngle">(I)角度を指定する</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetSmooth(int nFlg, float fAngle)
        {
            VVL_Rendering.SetSmooth(Module1.g_nRendId, nFlg, fAngle);
            return 0;
        }

        /// <summary>
        /// 投影法取得
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pMode">(O)正投影か斜投影が取得できる（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewProject(int nVport, int* pMode)
        {
            VVL_Viewing.GetViewProject(Module1.g_nRendId, nVport, pMode);

            return 0;
        }

        /// <summary>
        /// 視点設定
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="vV">(I)視点座標（レファレンスで渡される）（入力）</param>
        /// <param name="vRef">(I)注視点座標（レファレンスで渡される）（入力）</param>
        /// <param name="vUp">(I)上方向ベクトル（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetViewpoint(int nVport, VenusViewer.VVL_DPOINT3 vV, VenusViewer.VVL_DPOINT3 vRef, VenusViewer.VVL_DVECT3 vUp)
        {
            if (vV == null)
                return -1;

            if (vRef == null)
                return -1;

            if (vUp == null)
                return -1;

            return SetViewpoint(nVport, *vV.pPnt, *vRef.pPnt, *vUp.pDir);
        }

        /// <summary>
        /// 視点取得
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pV">(0)視点を取得する（出力）</param>
        /// <param name="pRef">(0)注視点を取得する（出力）</param>
        /// <param name="pUp">(0)上方向ベクトルを取得する（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewpoint(int nVport, DPOINT3* pV, DPOINT3* pRef, DVECT3* pUp)
        {
            // Returns 0 without checking the engine call; nulls are passed through as given.
            Module1.VI_Get3DVwCurEyes(Module1.g_nRendId, nVport, pV, pRef, pUp);
            return 0;
        }
        /// <summary>
        /// Overload that takes wrappers; a null wrapper skips that output.
        /// </summary>
        public unsafe static int GetViewpoint(int nVport, VenusViewer.VVL_DPOINT3 vV, VenusViewer.VVL_DPOINT3 vRef, VenusViewer.VVL_DVECT3 vUp)
        {
            DPOINT3* pV = null;
            DPOINT3* pRef = null;
            DVECT3* pUp = null;

            if (vV != null)
                pV = vV.pPnt;

            if (vRef != null)
                pRef = vRef.pPnt;

            if (vUp != null)
                pUp = vUp.pDir;

            Module1.VI_Get3DVwCurEyes(Module1.g_nRendId, nVport, pV, pRef, pUp);
            return 0;
        }

        /// <summary>
        /// 画角を変更
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="dAngle">(I)角度値（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModViewAngle(int nVport, double dAngle)
        {
            VVL_Viewing.ModViewAngle(Module1.g_nRendId, nVport, dAngle);
            return 0;
        }

        /// <summary>
        /// ビューのフィッティングを行う
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="nMode">(I)処理モード（ビューポートに対する処理）（入力）</param>
        /// <param name="dMargin">(I)マージン（境界の余裕分となるディスタンス）（入力）</param>
        /// <param name="vMinMax">(I)最小値・最大値（3次元）（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetFittingView_Ex(int nVport, int nMode, double dMargin, VenusViewer.VVL_DBOX3 vMinMax)
        {
            if (vMinMax == null)
                return -1;

            // The box is copied by value into the core overload.
            return SetFittingView_Ex(nVport, nMode, dMargin, *vMinMax.pBox);
        }

        /// <summary>
        /// 視点をDBOX3で指定された領域に補正する
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="tMinMax">(I)最小値・最大値（3次元）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int CorrectViewDepth(int nVport, DBOX3 tMinMax)
        {
            // After fitting the depth, the view is also corrected to full screen.
            VVL_Viewing.CorrectViewDepth(Module1.g_nRendId, nVport, tMinMax);
            CorrectView_Fullscreen();
            return 0;
        }

        /// <summary>
        /// ビューポートの最近点・最遠点を設定する
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pNear">(0)最近点（アスペクト比を考慮した値で、それをdNearとした時の視線ベクトルに沿った、視点からのディスタンス）（入力）</param>
        /// <param name="pDepth">(0)最遠点（視点から見たdDepthの持ち方がdNearと異なる。ただし、アスペクト比を考慮した値で、それをdDepthとした時の視線ベクトルに沿った、視点からのディスタンス）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetViewDepth(int nVport, double *pNear, double *pDepth)
        {
            VVL_Viewing.SetViewDepth(Module1.g_nRendId, nVport, pNear, pDepth);

            return 0;
        }

        /// <summary>
        /// ビューポートの最近点・最遠点を取得する
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pNear">(O)最近点（アスペクト比を考慮した値で、それをdNearとした時の視線ベクトルに沿った、視点からのディスタンス）（出力）</param>
        /// <param name="pDepth">(O)最遠点（視点から見たdDepthの持ち方がdNearと異なる。ただし、アスペクト比を考慮した値で、それをdDepthとした時の視線ベクトルに沿った、視点からのディスタンス）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewDepth(int nVport, double *pNear, double *pDepth)
        {
            VVL_Viewing.GetViewDepth(Module1.g_nRendId, nVport, pNear, pDepth);

            return 0;
        }

        /// <summary>
        /// ビューポートに映し出されている領域を計算で取得する
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pBox">(O)映し出されている領域が返却される（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewBox(int nVport, DBOX3* pBox)
        {
            int nResult = -1;

            // The box is valid only when this returns 0.
            if (VVL_Viewing.GetViewBox(Module1.g_nRendId, nVport, pBox) == 0)
                nResult = ~nResult;


      
            return nResult;
        }
         
        /// <summary>
        /// 座標位置からピック対象となるモードによってピックリストを作成する
        /// </summary>
        /// <param name="nX">(I)X座標値（ピクセル分解能X座標値）（入力）</param>
        /// <param name="nY">(I)Y座標値（ピクセル分解能Y座標値）（入力）</param>
        /// <param name="pEntyId">(O)最も近場のＩＤを表示（出力）</param>
        /// <param name="pAddInfo">(O)ピックモードによりその内容が異なる（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int Pick_GetId(int nX, int nY, int* pEntyId, int* pAddInfo)
        {
            // On a failed pick the entity id is set to -1, so callers can test the id alone; the
            // extra info output is left untouched.
            if (VVL_Pick.Pick(Module1.g_nRendId, nX, nY, pEntyId, pAddInfo) != 0 )
            {
                *pEntyId = -1;
                return -1;          
            }

            return 0;
        }
        

        /// <summary>
        /// 二次元座標からピックした位置情報を含む３次元的な座標を取得
        /// </summary>
        /// <param name="nX">(I)X座標値（ピクセル分解能X座標値）（入力）</param>
        /// <param name="nY">(I)Y座標値（ピクセル分解能Y座標値）（入力）</param>
        /// <param name="pEntyId">(O)最も近場のＩＤを表示（出力）</param>
        /// <param name="pPos">(O)ピック点データ（出力）</param>
        /// <param name="p1st">(O)プリムティブを形成する１番目の点（出力）</param>
        /// <param name="p2nd">(O)プリムティブを形成する２番目の点（出力）</param>
        /// <param name="p3rd">(O)プリムティブを形成する３番目の点（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int Pick_GetPos_Ex(int nX, int nY, int* pEntyId, DPOINT3* pPos, DPOINT3* p1st, DPOINT3* p2nd, DPOINT3* p3rd)
        {
            int nResult = -1;
            // Viewport 4 is fixed here and in GetPixelPos.
            if (VVL_Pick.GetPixelInfo(Module1.g_nRendId, 4, nX, nY, pEntyId, pPos, p1st, p2nd, p3rd) == 0)
                nResult = ~nResult;

            return nResult;
        }
        /// <summary>
        /// Optional outputs: a null wrapper becomes a null pointer.
        /// </summary>
        public unsafe static int Pick_GetPos_Ex(int nX, int nY, int* pEntyId, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DPOINT3 v1st, VenusViewer.VVL_DPOINT3 v2nd, VenusViewer.VVL_DPOINT3 v3rd)
        {
            DPOINT3* pPos = null;
            DPOINT3* p1st = null;
            DPOINT3* p2nd = null;
            DPOINT3* p3rd = null;

            if (vPos != null)
                pPos = vPos.pPnt;

            if (v1st != null)
                p1st = v1st.pPnt;

            if (v2nd != null)
                p2nd = v2nd.pPnt;

            if (v3rd != null)
                p3rd = v3rd.pPnt;

            return Pick_GetPos_Ex(nX, nY, pEntyId, pPos, p1st, p2nd, p3rd);
        }

        /// <summary>
        /// 二次元座標から投影面上の３次元的な座標に変換
        /// </summary>
        /// <param name="nX">(I)X座標値（ピクセル分解能X座標値）（入力）</param>
        /// <param name="nY">(I)Y座標値（ピクセル分解能Y座標値）（入力）</param>
        /// <param name="pPos">(O)ピック点データ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetPixelPos(int nX, int nY, DPOINT3* pPos)
        {
            int nResult = -1;

            if (VVL_Pick.GetPixelPos(Module1.g_nRendId, 4, nX, nY, pPos) == 0)
                nResult = ~nResult;

            return nResult;
        }

        /// <summary>
        /// 指定のクリッピングを解除
        /// </summary>
        /// <param name="nVport">(I)クリッピングを解除するビューポートのID（入力）。-1で全解除できる</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ClippingOff(int nVport)
        {
            // Passing -1 as the viewport clears clipping on all viewports.
            VVL_Clipping.Off(Module1.g_nRendId, nVport);

            return 0;
        }

        /// <summary>
        /// 矩形ボックスによるクリッピングの行う
        /// </summary>
        /// <param name="nVport">(I)クリッピングを設定するビューポートのID（入力）</param>
        /// <param name="nClipNo">(I)クリッピング面を識別する0～5までの番号を指定する（入力）</param>
        /// <param name="tDir">(I)クリッピング面を作る際に法線として使用する（入力）</param>
        /// <param name="tPos">(I)基点座標（クリッピング面を生成する）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetClipping(int nVport, int nClipNo, DVECT3 tDir, DPOINT3 tPos)
        {
            // Up to six planes, numbered 0 to 5, together can bound a box.
            VVL_Clipping.Set(Module1.g_nRendId, nVport, nClipNo, tDir, tPos);

            return 0;
        }

        /// <summary>
        /// 視点をモデルの領域に補正する
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int CorrectView(int nVport)
        {
            VVL_Viewing.CorrectView(Module1.g_nRendId, nVport);
            return 0;
        }

        /// <summary>
        /// ビューポート内に含まれる全ポリゴン数の取得
        /// </summary>
        /// <param name="nVport">(I)ビューポートの番号（入力）</param>
        /// <param name="pTotal">(O)全ポリゴン数（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetTotalPlgnCnt(int nVport, uint *pTotal)
        {
            return VVL_Viewing.GetTotalPlgnCnt(Module1.g_nRendId, nVport, pTotal);
        }


        /// <summary>
        /// ビュー描画後、画像を自動出力するスイッチをセットする。
        /// 画像名は 名称_001.jpg 名称_002.jpg と連番で自動的に出力される。
        /// </summary>
        /// <param name="nSwitch">(I)スイッチ（入力） == 0 :自動出力しない、 == 1: 自動出力する
        /// <param name="nImageType">(I)画像の出力タイプを指定（入力） == 0 :画像を出力しない、 == 1: jpegファイルへ出力、 == 2: bmpファイルへ出力、 == 3: pngファイルへ出力
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetAutoImageOutput(int nSwitch, int nImageType)
        {
            // These are stored only; image output happens elsewhere, after a redraw.
            Module1.g_nAutoImageSwitch = nSwitch;
            Module1.g_nAutoImageType = nImageType;

            return 0;
        }

        /// <summary>
        /// ディスプレイ上の全エンティティを消去する
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        /// <remarks>ＤＬＬ内部で保持しているリソースをクリアする</remarks>
        public static int ClearDisplayData()
        {
            VVL_ViewManage.ClearDisplayData();

            return 0;
        }

        /// <summary>
        /// pixel値を取得
        /// </summary>
        /// <param name="nVport">(0)ビューポートの番号（入力）</param>
        /// <param name="pSize">(0)ピクセル値（１ピクセル＝？モデル座標系単位）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetPixelSize(int nVport, double* pSize)
        {
            return VVL_Viewing.GetPixelSize(Module1.g_nRendId, nVport, pSize);
        }

        /// <summary>
        /// 鉛直上方向反転情報を設定
        /// </summary>
        /// <param name="nInversion">(I)鉛直上方向反転情報（入力） == 0 :反転しない、 == 1: 反転する
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int SetInversionInfo(int nInversion)
        {
            // Stored only; this does not redraw the view.
            Module1.g_nInversion = nInversion;

            return 0;
        }

        /// <summary>
        /// 鉛直上方向反転情報を取得
        /// </summary>
        /// <param name="pInversion">(O)鉛直上方向反転情報（出力） == 0 :反転しない、 == 1: 反転する
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetInversionInfo(int* pInversion)
        {
            (*pInversion) = Module1.g_nInversion;
            return 0;
        }

        #endregion

        #region デストラクタ
        /// <summary>
        /// 開放処理
        /// </summary>
        /// <param name="disposing">True: フィールドの開放 false: 開放済み</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit path calls Destruct; no finalizer exists.
            if (disposing)
            {
                // Dispose
                Destruct();
            }
        }

        /// <summary>
        /// 開放処理
        /// </summary>
        public void Dispose()
        {
            this.Dispose( true );
            System.GC.SuppressFinalize( this );
        }

        #endregion
    }
}
