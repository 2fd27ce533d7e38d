/*
 * Bridges callers to viewer state through static methods on several partial classes, each with one
 * job. Some methods write or read flags in shared static data such as VI_MEASURING_2DIST_DATA,
 * VI_RouteLine and Module1. Others check VVL_ wrapper objects for null and pass their native
 * pointers, or the values behind them, to other overloads of the same name. Apart from
 * GetXYOption, which returns the flag itself, methods return 0 on success and -1 when a required
 * wrapper is null or a view step fails. Each class has a non-public constructor that leads to
 * Init_a, and a Dispose pattern whose managed path runs Term.
 */
using System;
using VenusV;

using System.Security;
using System.Security.Permissions;

using VenusViewer;

namespace Bridge_Library
{
    /// <summary>         操作マネージャ クラス     </summary>
	public partial class Apli_Manager : IDisposable
	{
        /// <summary>  コンストラクタ    </summary>
        private Apli_Manager() { Init(); }

        /// <summary>
        /// Init only forwards to Init_a. Because the constructor is private, it runs only when an
        /// instance is made from inside this class.
        /// </summary>
        private void Init() { Init_a(); }

        /// <summary>
        /// Term is empty, and it runs only from Dispose(true). Any cleanup added here will not run
        /// from a finalizer path.
        /// </summary>
        private void Term()
        {
            
        }
        
        /// <summary>
        /// Only disposing == true does any work. The false branch is left empty on purpose, so
        /// nothing is released on that path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

		public void Dispose()
		{
            // Term has to run before SuppressFinalize. Once SuppressFinalize is called, the object
            // is taken off the finalization queue, so explicit disposal is the only cleanup path.
            Dispose(true);
			// マネージ リソースとアンマネージ リソースの両方を解放する場合
			// GC.SuppressFinalizeは取り消す
			GC.SuppressFinalize(this);
		}
	}


    /// <summary>
    /// ２点距離計測画面情報
    /// </summary>
    public partial class Apli_Measuring_2Dis : IDisposable
    {
        #region メソッド
        /// <summary> コンストラクタ </summary>
        private Apli_Measuring_2Dis() { Init(); }

        /// <summary>
        /// Same pattern as Apli_Manager: the private constructor calls Init, which calls Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }
        #endregion


        #region 静的なメソッド

        /// <summary> 並列色の設定(RGB)  </summary>
        /// <param name="nParallel"> 並列色  </param>
        public static int SetParallelMode(Int32 nParallel)
        {
            // Unlike SetShow, this stores the caller's value with no 0/1 filter. Any integer
            // reaches nParallelMode, and 0 is always returned.
            VI_MEASURING_2DIST_DATA.nParallelMode = nParallel;
            return 0;
        }


        /// <summary> 表示設定 </summary>
        /// <param name="nDis">      距離表示 </param>
        /// <param name="nVer">      垂直表示 </param>
        /// <param name="n3rd">      ３点目   </param>
        /// <param name="nAgl1">     初点線分角度 </param>
        /// <param name="nAgl2">     後点線分角度 </param>
        public static Int32 SetShow(
            Int32 nDis, 
            Int32 nVer, 
            Int32 n3rd,  
            Int32 nAgl1, 
            Int32 nAgl2)

        {
            // Each of the five flags changes only when its argument is exactly 0 or 1. Any other
            // value, such as -1, leaves that flag as it is, so a caller can change some flags and
            // keep the rest. For example, SetShow(1, -1, 0, 5, 1) sets bShowDis=1, bShowExtDis=0
            // and bShowAgl2=1, and leaves bShowVer and bShowAgl1 untouched.
            if (nDis == 0) {
                VI_MEASURING_2DIST_DATA.bShowDis = 0; 
            }
            else if (nDis == 1) {
                VI_MEASURING_2DIST_DATA.bShowDis = 1; 
            }

            if (nVer == 0){
                VI_MEASURING_2DIST_DATA.bShowVer = 0; 
            }
            else if (nVer == 1){
                VI_MEASURING_2DIST_DATA.bShowVer = 1; 
            }

            if (n3rd == 0){
                VI_MEASURING_2DIST_DATA.bShowExtDis = 0; 
            }
            else if (n3rd == 1){
                VI_MEASURING_2DIST_DATA.bShowExtDis = 1; 
            }

            if (nAgl1 == 0){
                VI_MEASURING_2DIST_DATA.bShowAgl1 = 0;  
            }
            else if (nAgl1 == 1){
                VI_MEASURING_2DIST_DATA.bShowAgl1 = 1; 
            }

            if (nAgl2 == 0){
                VI_MEASURING_2DIST_DATA.bShowAgl2 = 0; 
            }
            else if (nAgl2 == 1){
                VI_MEASURING_2DIST_DATA.bShowAgl2 = 1; 
            }

            // Show is called only after all five flags are written, so it sees the complete new
            // setting. It is called even when no flag changed.
            Show();

            // The status is 0 whatever the arguments held, including values that were ignored.
            return 0;
        }


        /// <summary>   再作成   </summary>
         unsafe public static Int32 ReCreate(
            Int32          nParentId, 
            VVL_DPOINT3    v1st, 
            VVL_DPOINT3    v2nd, 
            VVL_DPOINT3    v3rd, 
            VVL_DLINE3     v1stLine, 
            VVL_DLINE3     v2ndLine, 
            Int32 nPick1st, 
            Int32 nPick2nd, 
            Int32 nSnapMode_1st, 
            Int32 nSnapMode_2nd, 
            Double dRadius1, 
            Double dRadius2)
        {
            // All five wrappers are required. The method returns -1 before any pointer is
            // dereferenced, so nothing is forwarded when even one is missing. Only the wrappers
            // are tested, not the pPnt or pLine pointers inside them.
            if (v1st == null) return -1;
            if (v2nd == null) return -1;
            if (v3rd == null) return -1;
            if (v1stLine == null) return -1;
            if (v2ndLine == null) return -1;

            // Dereferences each wrapper's native pointer and passes the point and line values, not
            // the pointers, to the other ReCreate overload. The ids, pick, snap and radius
            // arguments go through unchanged, and that overload's result is returned as is.
            return ReCreate(
                nParentId, 
                *v1st.pPnt, 
                *v2nd.pPnt, 
                *v3rd.pPnt, 
                *v1stLine.pLine, 
                *v2ndLine.pLine, 
                nPick1st, nPick2nd, 
                nSnapMode_1st, nSnapMode_2nd, 
                dRadius1, dRadius2);
        }
        #endregion


        #region Dispose(dispose 機能) パターン

        /// <summary>
        /// Same dispose logic as Apli_Manager: Term is called only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            // Term runs through Dispose(true) before finalization is suppressed.
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }





    /// <summary>   2点角度計測（ブリッジ・ライブラリ）  </summary>
    public partial class Apli_Measuring_Angle : IDisposable
    {
        #region メソッド

        /// <summary> コンストラクタ </summary>
        private Apli_Measuring_Angle() { Init(); }

        /// <summary>
        /// Init_a does the setup here as well.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }
        #endregion



        #region 静的なメソッド

        /// <summary>   表示設定    </summary>
        /// <param name="nAgl1">     角度１ </param>
        /// <param name="nAgl2">     角度２ </param>
        public static Int32 SetShow(
            Int32 nAgl1, 
            Int32 nAgl2)

        {
            // Uses the same rule as the two-point SetShow: only 0 or 1 changes a flag, and any
            // other value keeps the current bShowAgl1 or bShowAgl2.
            if (nAgl1 == 0){
                VI_MEASURING_ANGLE_DATA.bShowAgl1 = 0; 
            }
            else if (nAgl1 == 1){
                VI_MEASURING_ANGLE_DATA.bShowAgl1 = 1; 
            }

            if (nAgl2 == 0){
                VI_MEASURING_ANGLE_DATA.bShowAgl2 = 0; 
            }
            else if (nAgl2 == 1){
                VI_MEASURING_ANGLE_DATA.bShowAgl2 = 1; 
            }

            // Show runs after both angle flags are set, and its outcome does not affect the 0
            // returned below.
            Show();

            return 0;
        }

        /// <summary>   再作成 </summary>
        unsafe public static Int32 ReCreate(
            Int32          nParentId,
            VVL_DPOINT3    vIntPos1,
            VVL_DPOINT3    vFaceVtx1,
            VVL_DPOINT3    vFaceVtx2,
            VVL_DPOINT3    vFaceVtx3,
            VVL_DLINE3     vpLine,
            VVL_DPOINT3    v1st, 
            VVL_DPOINT3    v2nd, 
            VVL_DPOINT3    v3rd,
            VVL_DLINE3     vLine,
            VVL_DVECT3     vIntVec,
            Double        dAngle,
            Int32 nPick1st, 
            Int32 nPick2nd, 
            Int32 nSnap)
        {
            // These pointers start as null so that each optional input stays null when its wrapper
            // is not supplied.
            DPOINT3 *pIntPos1   = null;
            DPOINT3 *pFaceVtx1  = null;
            DPOINT3 *pFaceVtx2  = null;
            DPOINT3 *pFaceVtx3  = null;
            DLINE3  *pLinePos = null;

            // Five wrappers are required: the three points, the line and the intersection vector.
            // If any is null, the method returns -1 before anything is forwarded.
            if (v1st == null) return -1;
            if (v2nd == null) return -1;
            if (v3rd == null) return -1;
            if (vLine == null) return -1;
            if (vIntVec == null) return -1;

            // These five inputs are optional: the intersection position, three face vertices and
            // vpLine. Each is forwarded as a pointer that may be null. For example, if vFaceVtx2
            // is null, pFaceVtx2 stays null and the overload receives null in that slot.
            if (vIntPos1 != null) pIntPos1 = vIntPos1.pPnt;
            if (vFaceVtx1 != null) pFaceVtx1 = vFaceVtx1.pPnt;
            if (vFaceVtx2 != null) pFaceVtx2 = vFaceVtx2.pPnt;
            if (vFaceVtx3 != null) pFaceVtx3 = vFaceVtx3.pPnt;
            if (vpLine != null) pLinePos = vpLine.pLine;

            // Optional inputs go to the overload as pointers, and required ones are dereferenced
            // to values. vIntVec is read through pDir, not pPnt. The overload's return value
            // becomes this method's result.
            return ReCreate(
                nParentId, 
                pIntPos1, 
                pFaceVtx1,
                pFaceVtx2,
                pFaceVtx3,
                pLinePos,
                *v1st.pPnt, 
                *v2nd.pPnt, 
                *v3rd.pPnt,
                *vLine.pLine,
                *vIntVec.pDir,
                dAngle,
                nPick1st, 
                nPick2nd, 
                nSnap);
        }


        /// <summary>   設定：ＸＹテキスト表示    </summary>
        public static Int32 SetXYOption(Int32 bON)
        {
            // Only 1 switches the XY text on. Every other value stores 0, so 2 or -1 turns it off.
            // This differs from SetShow, where other values leave the flag unchanged.
            VI_MEASURING_ANGLE_DATA.bDispTextXY = bON == 1 ? 1 : 0;

            return 0;
        }

        /// <summary>   取得：ＸＹテキスト表示    </summary>
        public static Int32 GetXYOption()
        {
            // Returns the stored flag (0 or 1, as written by SetXYOption) rather than a status
            // code.
            return VI_MEASURING_ANGLE_DATA.bDispTextXY;
        }
        #endregion


        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }



	public partial class Apli_Plan : IDisposable
    {
        #region メソッド

        /// <summary>
        /// This constructor is protected and calls Init_a directly, without a separate Init step.
        /// </summary>
        protected Apli_Plan() { Init_a(); }

        /// <summary>
        /// Empty, and reached only from Dispose(true).
        /// </summary>
        private void Term() 
        {
        }

        #endregion


        #region 静的なメソッド

        #region 計画

        /// <summary>   確認：保存     </summary>
        unsafe public static Int32 InqPlanSave(Int32* pSave)
        {
            *pSave = Module1.VI_InqPlanSave() == 1 ? 1 : 0;
            // pSave is dereferenced without a null check, so the caller must supply valid storage.
            // It receives 1 only when VI_InqPlanSave returns exactly 1, and 0 otherwise. The
            // method itself always returns 0.
            return 0;
        }

        /// <summary>   オン：保存     </summary>
        public static Int32 SavedFlgOn()
        {
            // Calls VI_PlanSaveLast and returns 0 without looking at any result from it.
            Module1.VI_PlanSaveLast();
            return 0;
        }        
        #endregion

        #endregion
        #region Dispose(dispose 機能) パターン

        /// <summary>
        /// Term is called only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            // Term runs through Dispose(true) before finalization is suppressed.
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }




    /// <summary>   注釈句(ブリッジ・ライブラリ)　   </summary>
    public partial class Apli_PropertyText : IDisposable
    {
        #region メソッド

        private Apli_PropertyText() { Init(); }

        /// <summary>
        /// Init only forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }

        #endregion



        #region Dispose(dispose 機能) パターン

        /// <summary>
        /// The same dispose shape is used here. Term is empty, so disposing has no visible effect
        /// yet.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }







	public partial class Apli_Read_Batch : IDisposable
	{
        #region メソッド

        private Apli_Read_Batch() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }

        #endregion


        #region 静的なメソッド

        /// <summary> エラーリスト表示 </summary>
        unsafe public static Int32 ShowErrorList(VVL_TStringList vErrorList)
        {
            // A null list returns -1. Otherwise its pStringList pointer goes to the pointer-based
            // ShowErrorList, and that overload's result is returned.
            if (vErrorList == null) return -1;
            return ShowErrorList(vErrorList.pStringList);
        }


        /// <summary> 中断フラグ設定 </summary>
        public static Int32 SetPauseFlg(int bFlg)
        {
            // Only 1 sets the pause flag. Any other value stores 0, so STOP_FLAG.ON (1) and
            // STOP_FLAG.OFF (0) map straight onto faFlg.
            VI_InqPause.faFlg = (bFlg == 1 ? 1 : 0);
            return 0;
        }


        /// <summary> 中止フラグ設定 </summary>
        public static Int32 SetStopFlg(int bFlg)
        {
            // Same mapping for the cancel flag: exactly 1 stores 1, and anything else clears it.
            VI_InqCancel.faFlg = (bFlg == 1 ? 1 : 0);
            return 0;
        }


        /// <summary> 保留フラグ設定 </summary>
        public static Int32 SetHoldFlg(int bFlg)
        {
            // Same mapping for the hold flag.
            VI_InqHold.faFlg = (bFlg == 1 ? 1 : 0);
            return 0;
        }


        /// <summary> 単位用レート更新フラグ設定 </summary>
        public static Int32 SetUpdateUnitRateFlg(int bFlg)
        {
            // Same mapping for the unit-rate update flag. The return value is 0 for any input.
            VI_InqUpdateUnitRate.faFlg = (bFlg == 1 ? 1 : 0);
            return 0;
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }




    /// <summary>   ユーザ設定関連（ブリッジ・ライブラリ）  </summary>
    public partial class Apli_Reference_Env : IDisposable
    {
        #region メソッド

        private Apli_Reference_Env() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }
        #endregion


        #region 静的なメソッド

        /// <summary>   ユーザー環境の取得    </summary>
         unsafe public static Int32 GetUserSetting(
            Int32* pEnvSave, 
            Int32* pMouseHelp, 
            Int32* pTextSize, 
            Int32* pLineSize, 
            Int32* pSnapColor, 
            Int32* pHeight, 
            Int32* pWidth, 
            VVL_AnsiString vFilePath, 
            VVL_AnsiString vImagePath)
        {
            // The two string outputs are optional, and each pointer stays null when its wrapper is
            // missing. The seven Int32 pointers are passed through without checks.
            AnsiString *pImagePath = null;
            AnsiString *pFilePath  = null; 

            if (vFilePath  != null) pFilePath  = vFilePath.pString;
            if (vImagePath != null) pImagePath = vImagePath.pString;

            // The pointer-based GetUserSetting receives a mix of caller pointers and possibly-null
            // string pointers, and its result is returned.
            return GetUserSetting(pEnvSave, pMouseHelp, pTextSize, pLineSize, pSnapColor, pHeight, pWidth, pFilePath, pImagePath);
        }


        /// <summary>   フォルダパスの取得 </summary>
        unsafe public static Int32 GetFolderPath(VVL_AnsiString vFolderPath)
        {
            // The folder path is required, so a null wrapper returns -1 before anything is
            // forwarded.
            if (vFolderPath  == null) return -1;

            return GetFolderPath(vFolderPath.pString);
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }





    /// <summary>   ルート選択（ライブラリ・ブリッジ）   </summary>
    public partial class Apli_RouteLine : IDisposable
    {
        #region メソッド

        private Apli_RouteLine() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }


        /// <summary>
        /// Unlike the other classes, Term here is public and static, so it can be called without an
        /// instance. Dispose(true) still reaches it the same way.
        /// </summary>
        public static void Term()
        {
        }
        #endregion

        #region 静的なメソッド

        /// <summary>   パース取得    </summary>
        unsafe public static Int32 GetParentSpaceId(Int32* pSpaceId)
        {
            *pSpaceId = VI_RouteLine.vaSpaceId;
            // pSpaceId is written from VI_RouteLine.vaSpaceId without a null check, and the status
            // is always 0.
            return 0;
        }

        /// <summary>
        /// A null list returns -1. Otherwise the native string list pointer goes to the
        /// pointer-based Get.
        /// </summary>
        unsafe public static Int32 Get(VVL_TStringList vList)
        {
            if (vList == null) return -1;

            return Get(vList.pStringList);
        }



        /// <summary> 線形情報を取得     </summary>
        unsafe public static Int32 GetCurInfo(Int32 *pId)
        {
            // A null pId is tolerated: nothing is written and 0 is still returned. The Double
            // overload below has no such guard.
            if (pId != null) *pId = VI_RouteLine.vaLineId;

            return 0;
        }
        /// <summary> 線形情報を取得     </summary>
        unsafe public static Int32 GetCurInfo(Double *pTotalLen)
        {
            // vaLineId == -1 means no current line, so the length reported is 0.0 instead of the
            // stored vaTotalLength. For example, with vaLineId -1 and vaTotalLength 125.5, the
            // result is 0.0. pTotalLen must not be null.
            if (VI_RouteLine.vaLineId == -1) *pTotalLen = 0.0;
            else *pTotalLen = VI_RouteLine.vaTotalLength;

            return 0;

        }



        /// <summary>    ルート線と線形断面位置の表示オフ </summary>
        public static Int32 ClipOff()
        {
            // Viewport 4 is the main view, as VVL_LISTDATA.VVC_VIEWLIST_7VIEW = 4 states, so
            // clipping is turned off there.
            Apli_MainView.ClippingOff(4);
            return 0;
        }


        /// <summary>    形状の削除　    </summary>
        public static Int32 DelViewLine()
        {
            // nyViewLine holds the entity id of the displayed shape, and -1 means there is none.
            Int32 id = VI_RouteLine.nyViewLine;

            if (id != -1)
            {
                /*** ３次元形状を削除 ***/
                VVL_Entity.DelEntity(id);
                // Resetting to -1 after deletion means a second call skips DelEntity instead of
                // deleting the same id again.
                VI_RouteLine.nyViewLine = -1;
            }

            /*** 線形断面表示フラグを落とす ***/
            VI_RouteLine.ViewLine = 0;

            // The display flag is cleared even when no shape existed, and 0 is always returned.
            return 0;
        }


        /// <summary>    描画中フラグの取得          </summary>
        unsafe public static Int32 GetViewLineInfo(Int32* pViewLine)
        {
            *pViewLine = VI_RouteLine.ViewLine;
            // pViewLine is written without a null check and receives the current ViewLine value.
            return 0;
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }





    /// <summary>   確認マークライブラリ   </summary>
    public partial class Apli_Sprite : IDisposable
    {
        #region メソッド

        /// <summary> コンストラクタ    </summary>
        private Apli_Sprite() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term(){ }
        #endregion


        #region 静的なメソッド

        /// <summary>   確認マークの作成    </summary>
        unsafe public static int Create(int nType, VVL_DPOINT3 vWrdPos, int bShowSprite, int bShowText, int nLength)
        {
            // A null position returns -1. Otherwise its point value is dereferenced and passed,
            // along with the other arguments, to the value-based Create.
            if (vWrdPos == null) return -1;
            return Create(nType, *vWrdPos.pPnt, bShowSprite, bShowText, nLength);
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }









    public partial class Apli_SerchTable : IDisposable
    {
        #region メソッド

        private Apli_SerchTable() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term() { }

        #endregion


        #region 静的なメソッド

        /// <summary>   構成名を配置名から    </summary>
        unsafe public static int SerchNameFromMemberId(int nMemberId, VVL_AnsiString vName)
        {
            // A null output string returns -1. Otherwise its native string pointer receives the
            // name found for nMemberId.
            if (vName == null) return -1;
            return SerchNameFromMemberId(nMemberId, vName.pString);
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }









    /// <summary>   システム情報作成用ライブラリ   </summary>
    public partial class Apli_SystemData : IDisposable
    {
        #region メソッド

        /// <summary> コンストラクタ    </summary>
        private Apli_SystemData() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term(){}
        #endregion


        #region 静的なメソッド

        /// <summary>   グリッドのＩＤ取得   </summary>
        unsafe public static Int32 GetId(Int32* pEntyId)
        {
            *pEntyId = VI_PlanSystemData.GridId;
            // Writes VI_PlanSystemData.GridId into pEntyId without a null check and returns 0.
            return 0;
        }

        /// <summary>   影響列表示フラグの設定     </summary>
        public static Int32 SetGridShowFlag(Int32 nFlag)
        {
            // Stores nFlag as given, with no 0/1 filtering.
            VI_PlanSystemData.dimFlag = nFlag;

            return 0;
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }









    /// <summary>   ビューポイント(ブリッジ・ライブラリ)   </summary>
    public partial class Apli_ViewPointMark : IDisposable
    {
        #region メソッド

        private Apli_ViewPointMark() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }


        private void Term()
        {}
        #endregion


        #region 静的なメソッド

        /// <summary>
        /// Sets the space id and resets the eye, center and group ids to -1. This matches the -1
        /// "none" value this file checks for vaLineId and nyViewLine. It always returns 0.
        /// </summary>
        public static Int32 Initialize(Int32 nSpaceId)
        {
            Module1.VI_SPACE_ID  = nSpaceId;
            Module1.VI_Eye_ID    = -1;
            Module1.VI_Center_ID = -1;
            Module1.VI_ViewPointMark_GroupId = -1;
            return 0;
        }
        #endregion
        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }

        #endregion
    }






	public partial class Apli_ViewManager : IDisposable
	{
        #region メソッド

        private Apli_ViewManager() { Init(); }

        /// <summary>
        /// Init forwards to Init_a.
        /// </summary>
        private void Init() { Init_a(); }

        private void Term(){ }

        #endregion


        #region 静的なメソッド

        public static Int32 CreateView(Int32 nPlanId)
        {
            // The steps run in order, and the first failure returns -1. Here a nonzero result from
            // RendAreaCreate stops the method before any plan view is built.
            if (Apli_MainView.RendAreaCreate() != 0) return -1;

            // The plan view is built only after the rendering area exists. If this step fails,
            // clipping and background are left untouched.
            if (Apli_MainView.PlanViewCreate(nPlanId) != 0) return -1;

            // Clipping on viewport 4 is turned off and the background object set on every successful
            // creation, the same as in ResetView.
            Apli_MainView.ClippingOff(4);

            // The background call uses the same arguments as in ResetView, so both paths leave the
            // same background state.
            VVL_Rendering.SetBackObject(1,0);
            

            return 0;
        }



        
        /// <summary>
        /// Unlike CreateView, this requires an existing rendering area: GetRendArea must return 0.
        /// The plan view is rebuilt only when bReCreate is exactly 1, and any other value keeps the
        /// current view.
        /// </summary>
        public static Int32 ResetView(Int32 nPlanId, Int32 bReCreate)
        {
            if (Apli_MainView.GetRendArea() != 0) return -1;

            if (bReCreate == 1)
            {
                if (Apli_MainView.PlanViewCreate( nPlanId ) != 0) return -1;
            }

            // Clipping on the main viewport is turned off whether or not the view was rebuilt.
            Apli_MainView.ClippingOff(4);

            // Reapplies the same background setting as CreateView.
            VVL_Rendering.SetBackObject(1,0);

            return 0;
        }


        
        public static Int32 DeleteView(Int32 nPlanId)
        {
            // retCode starts at -1 so that any failure of PlanViewDelete returns -1.
            Int32 retCode = -1;

            if( Apli_MainView.PlanViewDelete() == 0 )
            {
                // Bitwise complement of -1, whose bits are all set, gives 0. So a successful
                // delete returns 0.
                retCode = ~ retCode;
            }

            return retCode;
        }

        #endregion

        #region Dispose(dispose 機能) パターン

        protected virtual void Dispose(bool disposing)
        {
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            if (disposing)
            {
                // Term is called only when disposing is true. It is empty, so nothing is released
                // yet.
                Term();
            }
            else
            {
                // ファイナライザから開放処理がよばれた場合
                // このアプリケーションではアンマネージリソースは解放しない
            }
        }

        public void Dispose()
        {
            // Term runs through Dispose(true) before finalization is suppressed.
            Dispose(true);
            // マネージ リソースとアンマネージ リソースの両方を解放する場合
            // GC.SuppressFinalizeは取り消す
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
