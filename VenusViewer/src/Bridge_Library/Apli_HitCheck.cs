using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_HitCheck : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_HitCheck()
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
        /// 干渉点取得（モデル間）
        /// </summary>
        /// <param name="nEntyId1">(I)干渉検査用モデル１のエンティティＩＤ（入力）
        /// Hitcheck_InitSelfModelで登録したモデル</param>
        /// <param name="nEntyId2">(I)干渉検査用モデル２のエンティティＩＤ（入力）
        /// Hitcheck_InitTargetModelで登録したモデル</param>
        /// <param name="nSelfId">(I)自モデルのエンティティＩＤ（入力）</param>
        /// <param name="nTargetId">(I)対モデルのエンティティＩＤ（入力）</param>
        /// <param name="nSelfType">(I)自モデルの検査モード（入力）</param>
        /// <param name="nTargetType">(I)対モデルの検査モード（入力）</param>
        /// <param name="nCheckMode">(I)干渉検査モード（入力）</param>
        /// nCheckMode=1：フルチェック
        /// nCheckMode=2：近づいたところで終了するチェック
        /// nCheckMode=3：点群からの近接チェック
        /// <param name="bNearCheck">(I)近接チェック</param>
        /// bNearCheck=0 ：近接チェック無
        /// bNearCheck=1 ：近接チェック有
        /// <param name="pHit">(O)干渉判定結果（出力）</param>
        /// <param name="vOutPnts">(O)点群（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetHitPnt(int nEntyId1, int nEntyId2, int nSelfId, int nTargetId, int nSelfType, int nTargetType, int nCheckMode,
                                             int bNearCheck, int* pHit, VenusViewer.VVL_DPOINT3s vOutPnts)
        {
            // A null wrapper is refused here because the pointer-level overload needs its point
            // list and cannot take a missing one.
            if (vOutPnts == null)
                return -1;
            // Forwards to the pointer overload, which fills the wrapped point list in place, so
            // the caller's object receives the points.
            return GetHitPnt(nEntyId1, nEntyId2, nSelfId, nTargetId, nSelfType, nTargetType, nCheckMode, bNearCheck, pHit, vOutPnts.pList);
        }
        
        #endregion

        #region デストラクタ
        /// <summary>
        /// 開放処理
        /// </summary>
        /// <param name="disposing">True: フィールドの開放 false: 開放済み</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path reaches Destruct; there is no finalizer, so the false
            // branch does nothing.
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
            // Nothing is left for a finalizer to do once Dispose has run.
            System.GC.SuppressFinalize( this );
        }

        #endregion
    }
}
