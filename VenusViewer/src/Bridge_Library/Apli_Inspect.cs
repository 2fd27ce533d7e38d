using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_Inspect : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_Inspect()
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
        /// 検査出来形の親空間ID取得
        /// </summary>
        /// <param name="pSpaceId">(O)親空間Id（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetParentSpaceId(int* pSpaceId)
        {
            (*pSpaceId) = Module1.g_nInspectParentSpaceId;

            return 0;
        }

        /// <summary>
        /// 帳票デザイナー起動位置のエンティティＩＤを設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetCurEntyId(int nEntyId)
        {
            // -1 is the "no entity" value used elsewhere in this class, so it is rejected up
            // front.
            if (nEntyId == -1)
                return -1;

            //ダミープロパティ取得
            AnsiString* pDummy = null;
            // The id is stored only if inspection data can be read for it. A null output string is
            // passed because only the success of the lookup matters here.
            if (Apli_InspectData.GetData(nEntyId, pDummy) != 0)
                return -1;

            // The id is only updated after validation, so a rejected id leaves the previous value
            // in place.
            Module1.g_nInspectCurEntyId = nEntyId;

            return 0;
        }
        
        /// <summary>
        /// 帳票デザイナー起動位置のエンティティＩＤを取得
        /// </summary>
        /// <param name="pEntyId">(O)エンティティＩＤ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetCurEntyId(int* pEntyId)
        {
            (*pEntyId) = Module1.g_nInspectCurEntyId;

            return 0;
        }        

        /// <summary>
        /// 帳票デザイナー起動位置の存在を0にする
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int ClearCurEntyId()
        {
            // -1 is the same "not set" value that SetCurEntyId refuses to store.
            Module1.g_nInspectCurEntyId = -1;

            return 0;
        }

        /// <summary>
        /// 登録出来形取得
        /// </summary>
        /// <param name="vText">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetInspectListPropertyData(VenusViewer.VVL_AnsiString vText)
        {
            // Each of these wrappers needs the native string behind the wrapper for output, so a
            // null wrapper fails with -1 instead of being passed through.
            if (vText == null)
                return -1;

            return VVL_ReadData_XML_Bridge.GetInspectListPropertyData(vText.pString);
        }

        /// <summary>
        /// 登録出来形（座標系）取得
        /// </summary>
        /// <param name="vText">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetInspectListPropertyAlignmentData(VenusViewer.VVL_AnsiString vText)
        {
            if (vText == null)
                return -1;

            return VVL_ReadData_XML_Bridge.GetInspectListPropertyAlignmentData(vText.pString);
        }

        /// <summary>
        /// 登録出来形画像取得
        /// </summary>
        /// <param name="vText">(O)出力文字列（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetInspectImagePropertyData(VenusViewer.VVL_AnsiString vText)
        {
            if (vText == null)
                return -1;

            return VVL_ReadData_XML_Bridge.GetInspectImagePropertyData(vText.pString);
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
