using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_InspectData : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_InspectData()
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
        /// ダミーデータの取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ</param>
        /// <param name="vString">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetData(int nEntyId, VenusViewer.VVL_AnsiString vString)
        {
            // A null wrapper turns into a null output pointer, so the lookup can be called just to
            // test that the entity exists, as SetCurEntyId does.
            AnsiString* pString = null;

            if (vString != null)
                pString = vString.pString;

            return GetData(nEntyId, pString);
        }

        /// <summary>
        /// 上部管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pString">(O)上部管理文字列（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetTextUpperData(int nEntyId, AnsiString* pString)
        {
            // Selector 0 picks the upper string; 1, 2 and 3 pick the lower, list and image strings
            // in the sibling methods.
            return Module1.VI_Inspect_GetData(0, nEntyId, pString);
        }

        /// <summary>
        /// 下部管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pString">(O)下部管理文字列（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetTextLowerData(int nEntyId, AnsiString* pString)
        {
            return Module1.VI_Inspect_GetData(1, nEntyId, pString);
        }
 
        /// <summary>
        /// リスト管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pString">(O)リスト管理文字列（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetListData(int nEntyId, AnsiString* pString)
        {
            return Module1.VI_Inspect_GetData(2, nEntyId, pString);
        }

        /// <summary>
        /// リスト管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vString">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetListData(int nEntyId, VenusViewer.VVL_AnsiString vString)
        {
            AnsiString* pString = null;

            if (vString != null)
                pString = vString.pString;

            // This repeats the pointer overload directly with the same selector 2 instead of
            // forwarding to it.
            return Module1.VI_Inspect_GetData(2, nEntyId, pString);
        }

        /// <summary>
        /// 出力管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pString">(O)出力文字列（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetImageData(int nEntyId, AnsiString* pString)
        {
            return Module1.VI_Inspect_GetData(3, nEntyId, pString);
        }

        /// <summary>
        /// 出力管理文字列取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vString">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetImageData(int nEntyId, VenusViewer.VVL_AnsiString vString)
        {
            AnsiString* pString = null;

            if (vString != null)
                pString = vString.pString;

            return Module1.VI_Inspect_GetData(3, nEntyId, pString);
        }

        /// <summary>
        /// 各管理文字列取得
        /// </summary>
        /// <param name="vEntyIds">(O)エンティティＩＤ（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetAllData(VenusViewer.VVL_LONGs vEntyIds)
        {
            // The list wrapper is required because the result is written into its native list.
            if (vEntyIds == null)
                return -1;

            return GetAllData(vEntyIds.pList);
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
