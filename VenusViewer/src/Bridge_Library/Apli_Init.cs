using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_Init : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_Init()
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
        /// 初期化
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int Initialize()
        {
            //組み込みライブラリ初期化
            if (Module1.TM_Init() != 0)
                return -1;

            // The interference check library is set up right after the base library and before the
            // plan setup; a failure in either stops initialization before the later steps run.
            if (Module1.HitCheck_Init() != 0)
                return -1;

            // The result starts at -1 and is flipped with bitwise NOT, so ~(-1) gives 0 on
            // success; any other outcome leaves -1.
            int nResult = -1;

            //ＶｉＳＭａｒｔＰＬＡＮ初期化
            if (Apli_Plan.Initialize() == 0)
                nResult = ~nResult;

            // Returns 0 only if every step succeeded.
            return nResult;
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        /// <param name="bVenusTerm">VENUS終了スイッチ(0:OFF、1:ON)</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int Term(int bVenusTerm)
        {
            //終了時のレジュメ状態保存 周辺データ
            Apli_Reference_Env.UserEnv_Save();

            //線路データ終了処理
            Apli_RouteLine.Term();

            //データ終了処理
            Apli_Data.Term();

            //メッセージ終了処理
            VenusViewer.VVL_Message.MessageTerm();

            // The engine is shut down only when the caller asks, so the engine can be kept alive
            // across a data-only shutdown. This comes last, after environment save, data teardown
            // and message teardown, so those steps still run while the engine is up.
            if (bVenusTerm == 1)
                //エンジン終了処理
                Module1.VI_Term();

            // Always reports success; failures in the shutdown steps are not reflected here.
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
