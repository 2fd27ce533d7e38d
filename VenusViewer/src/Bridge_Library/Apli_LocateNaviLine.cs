using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_LocateNaviLine : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_LocateNaviLine()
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
        /// ナビゲーションラインの回転修正
        /// </summary>
        /// <param name="tCenter">(I)設置用モデルの中心点を始点座標系単位（入力）</param>
        /// <param name="tOffset">(I)モデルの移動オフセット値を始点座標系単位（入力）</param>
        /// <param name="tSize">(I)設置用モデルのサイズを始点座標系単位（入力）</param>
        /// <param name="tRot">(I)回転角度（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ModRotNavi(DPOINT3 tCenter, DPOINT3 tOffset, DPOINT3 tSize, DVECT3 tRot)
        {
            // This does nothing with its arguments and always returns success.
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
