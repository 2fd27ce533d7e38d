using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_LocateModel : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_LocateModel()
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
        /// 配置３Ｄモデルの親空間ID取得
        /// </summary>
        /// <param name="pSpaceId">(O)親空間Id（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetParentSpaceId(int* pSpaceId)
        {
            (*pSpaceId) = Module1.g_nLocateModelParentSpaceId;

            return 0;
        }

        /// <summary>
        /// プル配下のエンティティリスト取得
        /// </summary>
        /// <param name="vNames">(I)プル名称リスト（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetInfo_Names(VenusViewer.VVL_TStringList vNames)
        {
            if (vNames == null)
                return -1;

            return GetInfo_Names(vNames.pStringList);
        }

        /// <summary>
        /// 配置３Ｄモデル情報取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pPos">(O)基点座標（出力）</param>
        /// <param name="pScale">(O)拡縮ベクトル（出力）</param>
        /// <param name="pRot">(O)回転角（出力）</param>
        /// <param name="pBox">(O)外包ボックス（座標系単位）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetModelInfo_ByEntyId(int nEntyId, DPOINT3* pPos, DVECT3* pScale, DVECT3* pRot, DBOX3* pBox)
        {
            // -1 means "no entity", so it fails before any geometry lookup.
            if (nEntyId == -1)
                return -1;

            // Null arguments skip the outputs that are not wanted. A failure of either
            // geometry call is returned as NG.
            if (VVL_GeometryData.GetPartsObj_Info(nEntyId, pPos, null, pScale, pRot, null, null, null) != 0)
                return -1;

            if (VVL_GeometryData.GetPartsObj_CurBBOX(nEntyId, pBox) != 0)
                return -1;

            return 0;
        }


        /// <summary>
        /// 配置３Ｄモデル情報取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vPos">(O)基点座標（レファレンスで渡される）（出力）</param>
        /// <param name="vScale">(O)拡縮ベクトル（レファレンスで渡される）（出力）</param>
        /// <param name="vRot">(O)回転角（レファレンスで渡される）（出力）</param>
        /// <param name="vBox">(O)外包ボックス（座標系単位）（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetModelInfo_ByEntyId(int nEntyId, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vScale, VenusViewer.VVL_DVECT3 vRot, VenusViewer.VVL_DBOX3 vBox)
        {
            // All four wrappers must exist because the pointer overload writes into each of them.
            if (vPos == null)
                return -1;

            if (vScale == null)
                return -1;

            if (vRot == null)
                return -1;

            if (vBox == null)
                return -1;

            return GetModelInfo_ByEntyId(nEntyId, vPos.pPnt, vScale.pDir, vRot.pDir, vBox.pBox);
        }

        /// <summary>
        /// 配置３Ｄモデル情報変更
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="bDelete">(I)削除（入力）
        /// bDelete = 0 ： 移動量の修正
        /// bDelete = 1 ： 情報の削除
        /// <param name="vModFlg">(I)変更軸（入力）</param>
        /// vModFlg = 0 ： 全変更
        /// vModFlg = 1 ： Ｘ軸のみ変更
        /// vModFlg = 2 ： Ｙ軸のみ変更
        /// vModFlg = 3 ： Ｚ軸のみ変更
        /// <param name="vPos">(I)基点座標（レファレンスで渡される）（入力）</param>
        /// <param name="vScale">(I)拡縮（レファレンスで渡される）（入力）</param>
        /// <param name="vRot">(I)回転（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int ModModelInfo_ByEntyId(int nEntyId, int bDelete, VenusViewer.VVL_VI_MOD vModFlg, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vScale, VenusViewer.VVL_DVECT3 vRot)
        {
            // The position, scale and rotation are copied by value into the call, so each wrapper
            // must be non-null to dereference it.
            if (vPos == null)
                return -1;

            if (vScale == null)
                return -1;

            if (vRot == null)
                return -1;

            // The enum is narrowed to sbyte for the pointer-level overload; valid values are 0 to
            // 3, which fit.
            return ModModelInfo_ByEntyId(nEntyId, bDelete, (sbyte)vModFlg, *vPos.pPnt, *vScale.pDir, *vRot.pDir);
        }
        
        /// <summary>
        /// 配置３Ｄモデルに基づく線路線形/横断位置表示
        /// </summary>
        /// <param name="vPos">(I)基点座標（レファレンスで渡される）（入力）</param>
        /// <param name="vScale">(I)拡縮（レファレンスで渡される）（入力）</param>
        /// <param name="vRot">(I)回転（レファレンスで渡される）（入力）</param>
        /// <param name="vBox">(I)外包（レファレンスで渡される）（入力）</param>
        /// <param name="bText">(I)文字表示切り替え（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int ModModelNaviLine(VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vScale, VenusViewer.VVL_DVECT3 vRot, VenusViewer.VVL_DBOX3 vBox, int bText)
        {
            // All inputs are dereferenced by value below, so any null wrapper is refused first.
            if (vPos == null)
                return -1;

            if (vScale == null)
                return -1;

            if (vRot == null)
                return -1;

            if (vBox == null)
                return -1;

            return ModModelNaviLine(*vPos.pPnt, *vScale.pDir, *vRot.pDir, *vBox.pBox, bText);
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
