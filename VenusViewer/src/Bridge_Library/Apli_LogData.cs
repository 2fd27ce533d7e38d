using System;
using System.Runtime.CompilerServices;

using Framework;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// 属性管理クラス
    /// </summary>
    public partial class Apli_LogData : System.IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Apli_LogData()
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
        /// ログデータの空間ID設定
        /// </summary>
        /// <param name="nSpaceId">(I)空間Id（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public static int Init_SubData(int nSpaceId)
        {
            // The id is stored without any check; -1 is not rejected here.
            Module1.g_nLogSubSpaceId = nSpaceId;

            return 0;
        }

        /// <summary>
        /// ログデータの親空間ＩＤ取得
        /// </summary>
        /// <param name="pId">(O)ダミーデータの親ＩＤ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetParentSpaceId(int* pId)
        {
            (*pId) = Module1.g_nLogParentSpaceId;

            return 0;
        }

        /// <summary>
        /// 全ログ配下のＩＤ取得
        /// </summary>
        /// <param name="pEntyIds">(O)ＩＤリスト（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetAllLogData(LONGs* pEntyIds)
        {
            // A parent id of -1 means there is no log space, so there is nothing to list.
            if (Module1.g_nLogParentSpaceId == -1)
                return -1;

            // The return code of GetChildren is ignored; success means only that a log space
            // exists.
            VVL_Entity.GetChildren(Module1.g_nLogParentSpaceId, pEntyIds);

            return 0;
        }

        /// <summary>
        /// 全ログ配下のＩＤ取得
        /// </summary>
        /// <param name="vEntyIds">(O)ＩＤリスト（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetAllLogData(VenusViewer.VVL_LONGs vEntyIds)
        {
            // Unlike the pointer overload this does not test vEntyIds for null before using pList.
            int nResult = -1;

            if (Module1.g_nLogParentSpaceId == -1)
                return nResult;

            VVL_Entity.GetChildren(Module1.g_nLogParentSpaceId, vEntyIds.pList);

            nResult = 0;

            return nResult;
        }

        /// <summary>
        /// ログデータの取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vName">(O)ログ名称（レファレンスで渡される）（出力）</param>
        /// <param name="pType">(O)ログタイプ（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetLogData(int nEntyId, VenusViewer.VVL_AnsiString vName, int* pType)
        {
            // A null name wrapper becomes a null pointer, leaving it to the callee to skip that
            // output.
            AnsiString* pString = null;
            
            if (vName != null)
                pString = vName.pString;

            return GetLogData(nEntyId, pString, pType);
        }

        /// <summary>
        /// メモデータの取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vMemo">(O)コメント（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetMemoData(int nEntyId, VenusViewer.VVL_AnsiString vMemo)
        {
            AnsiString* pString = null;

            if (vMemo != null)
                pString = vMemo.pString;

            return GetMemoData(nEntyId, pString);
        }
        
        /// <summary>
        /// 編集記録ログの構成エンティティIDを取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pTotalCnt">(O)全処理個数（出力）</param>
        /// <param name="vMemberId">(O)構成エンティティＩＤ（レファレンスで渡される）（出力）</param>
        /// <param name="vShow">(O)表示状態（レファレンスで渡される）（出力）</param>
        /// <param name="vMat">(O)マテリアルＩＤ（レファレンスで渡される）（出力）</param>
        /// <param name="vCol">(O)色（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetEditData(int nEntyId, int* pTotalCnt, VenusViewer.VVL_LONGs vMemberId, VenusViewer.VVL_LONGs vShow, VenusViewer.VVL_LONGs vMat, VenusViewer.VVL_LONGs vCol)
        {
            // All four lists are required and written in parallel, one entry per member.
            if (vMemberId == null)
                return -1;

            if (vShow == null)
                return -1;

            if (vMat == null)
                return -1;

            if (vCol == null)
                return -1;

            return GetEditData(nEntyId, pTotalCnt, vMemberId.pList, vShow.pList, vMat.pList, vCol.pList);
        }

        /// <summary>
        /// 位置確認ログの構成エンティティIDを取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pTotalCnt">(O)全処理個数（出力）</param>
        /// <param name="vLocateId">(O)構成エンティティＩＤ（レファレンスで渡される）（出力）</param>
        /// <param name="vShow">(O)表示状態（レファレンスで渡される）（出力）</param>
        /// <param name="vMat">(O)マテリアルＩＤ（レファレンスで渡される）（出力）</param>
        /// <param name="vCol">(O)色（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetLocateEditData(int nEntyId, int* pTotalCnt, VenusViewer.VVL_LONGs vLocateId, VenusViewer.VVL_LONGs vShow, VenusViewer.VVL_LONGs vMat, VenusViewer.VVL_LONGs vCol)
        {
            // All four output lists must be present; this is the same rule as GetEditData, applied
            // to location members.
            if (vLocateId == null)
                return -1;

            if (vShow == null)
                return -1;

            if (vMat == null)
                return -1;

            if (vCol == null)
                return -1;

            return GetLocateEditData(nEntyId, pTotalCnt, vLocateId.pList, vShow.pList, vMat.pList, vCol.pList);
        }


        /// <summary>
        /// 編集記録ログの構成エンティティIDを設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vMemberId">(I)編集構成ＩＤ（レファレンスで渡される）（入力）</param>
        /// <param name="vShow">(I)表示状態（レファレンスで渡される）（入力）</param>
        /// <param name="vMat">(I)マテリアルＩＤ（レファレンスで渡される）（入力）</param>
        /// <param name="vCol">(I)色（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetEditData(int nEntyId, VenusViewer.VVL_LONGs vMemberId, VenusViewer.VVL_LONGs vShow, VenusViewer.VVL_LONGs vMat, VenusViewer.VVL_LONGs vCol)
        {
            // The four lists are inputs here but must still all be present, since their native
            // lists are forwarded.
            if (vMemberId == null)
                return -1;

            if (vShow == null)
                return -1;

            if (vMat == null)
                return -1;

            if (vCol == null)
                return -1;

            return SetEditData(nEntyId, vMemberId.pList, vShow.pList, vMat.pList, vCol.pList);
        }

        /// <summary>
        ///  編集ログ内部で使用するグループのIDを返す
        /// </summary>
        /// <returns>int (=0: OK; =-1: NG, エンティティＩＤ) </returns>
        public static int GetTempEditGroupId()
        {
            // This returns the stored id itself rather than a status code.
            return Module1.g_nLogTempEditGroupId;
        }

        /// <summary>
        /// 位置確認ログの構成エンティティIDを設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vPos">(I)位置（レファレンスで渡される）（入力）</param>
        /// <param name="vVec">(I)方向（レファレンスで渡される）（入力）</param>
        /// <param name="vEntyIds">(I)モデルＩＤリスト（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int Create_PosModel(int nEntyId, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vVec, VenusViewer.VVL_LONGs vEntyIds)
        {
            // The position and direction are passed by value, so their wrappers cannot be null.
            if (vPos == null)
                return -1;

            if (vVec == null)
                return -1;

            if (vEntyIds == null)
                return -1;

            return Create_PosModel(nEntyId, *vPos.pPnt, *vVec.pDir, vEntyIds.pList);
        }

        /// <summary>
        /// 位置確認ログの構成エンティティIDを取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vPosIds">(O)ＩＤリスト（レファレンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int Get_PosParentId(int nEntyId, VenusViewer.VVL_LONGs vPosIds)
        {
            if (vPosIds == null)
                return -1;

            return Get_PosParentId(nEntyId, vPosIds.pList);
        }
        
        /// <summary>
        /// 視点位置情報を取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pShow">(O)表示状態（出力）</param>
        /// <param name="vPos">(O)モデル視点座標（レファレンンスで渡される）（出力）</param>
        /// <param name="vVec">(O)向き（レファレンンスで渡される）（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetPosData(int nEntyId, int* pShow, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vVec)
        {
            // Missing wrappers become null pointers, so the caller can request only some of the
            // outputs.
            DPOINT3* pPos = null;
            DVECT3* pVec = null;

            if (vPos != null)
                pPos = vPos.pPnt;

            if (vVec != null)
                pVec = vVec.pDir;

            return GetPosData(nEntyId, pShow, pPos, pVec);
        }

        /// <summary>
        /// 視点位置情報を設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pShow">(I)表示状態（入力）</param>
        /// <param name="vPos">(I)モデル視点座標（レファレンンスで渡される）（入力）</param>
        /// <param name="vVec">(I)向き（レファレンンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int ModPosData(int nEntyId, int* pShow, VenusViewer.VVL_DPOINT3 vPos, VenusViewer.VVL_DVECT3 vVec)
        {
            // Null wrappers pass null pointers, so presumably only the given parts are changed.
            DPOINT3* pPos = null;
            DVECT3* pVec = null;

            if (vPos != null)
                pPos = vPos.pPnt;

            if (vVec != null)
                pVec = vVec.pDir;

            return ModPosData(nEntyId, pShow, pPos, pVec);
        }

        /// <summary>
        /// 視点位置情報を取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vV">(O)視点座標（レファレンンスで渡される）（出力）</param>
        /// <param name="vRef">(O)注視点座標（レファレンンスで渡される）（出力）</param>
        /// <param name="vUp">(O)上方向ベクトル（レファレンンスで渡される）（出力）</param>
        /// <param name="pInversion">(O)鉛直上方向反転情報（出力） == 0 :反転しない、 == 1: 反転する
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetViewPointData(int nEntyId, VenusViewer.VVL_DPOINT3 vV, VenusViewer.VVL_DPOINT3 vRef, VenusViewer.VVL_DVECT3 vUp, int* pInversion)
        {
            // Each output is optional; a null wrapper skips that value.
            DPOINT3* pV = null;
            DPOINT3* pRef = null;
            DVECT3* pUp = null;

            if (vV != null)
                pV = vV.pPnt;

            if (vRef != null)
                pRef = vRef.pPnt;

            if (vUp != null)
                pUp = vUp.pDir;

            return GetViewPointData(nEntyId, pV, pRef, pUp, pInversion);
        }

        /// <summary>
        /// 視点位置情報を設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vV">(I)視点座標（レファレンンスで渡される）（入力）</param>
        /// <param name="vRef">(I)注視点座標（レファレンンスで渡される）（入力）</param>
        /// <param name="vUp">(I)上方向ベクトル（レファレンンスで渡される）（入力）</param>
        /// <param name="nInversion">(I)鉛直上方向反転情報（入力） == 0 :反転しない、 == 1: 反転する
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetViewPointData(int nEntyId, VenusViewer.VVL_DPOINT3 vV, VenusViewer.VVL_DPOINT3 vRef, VenusViewer.VVL_DVECT3 vUp, int nInversion)
        {
            // All three vectors are dereferenced by value and are required.
            if (vV == null)
                return -1;

            if (vRef == null)
                return -1;

            if (vUp == null)
                return -1;

            return SetViewPointData(nEntyId, *vV.pPnt, *vRef.pPnt, *vUp.pDir, nInversion);
        }

        /// <summary>
        /// 計測情報を取得
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="pType">(O)計測モード（出力）</param>
        /// <param name="pSnap1">(O)１点目引力情報（出力）</param>
        /// <param name="pSnap2">(O)２点目引力情報（出力）</param>
        /// <param name="vPicks">(O)ピック情報（レファレンンスで渡される）（出力）</param>
        /// <param name="vPnts">(O)検出点（レファレンンスで渡される）（出力）</param>
        /// <param name="vLines">(O)線分（レファレンンスで渡される）（出力）</param>
        /// <param name="vVecs">(O)ベクトル（レファレンンスで渡される）（出力）</param>
        /// <param name="vDiss">(O)間隔（レファレンンスで渡される）（出力）</param>
        /// <param name="pAngle">(O)角度（出力）</param>
        /// <param name="pRadius1">(O)半径１（出力）</param>
        /// <param name="pRadius2">(O)半径２（出力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int GetMeasureData(int nEntyId, int* pType, int* pSnap1, int* pSnap2, VenusViewer.VVL_LONGs vPicks, VenusViewer.VVL_DPOINT3s vPnts, VenusViewer.VVL_DLINE3s vLines, 
                                                VenusViewer.VVL_DVECT3s vVecs, VenusViewer.VVL_DOUBLEs vDiss, double* pAngle, double* pRadius1, double* pRadius2)
        {
            // Each list output is optional; a null wrapper sends a null pointer.
            LONGs* pPicks = null;
            DPOINT3s* pPnts = null;
            DLINE3s* pLines = null;
            DVECT3s* pVecs = null;
            DOUBLEs* pDiss = null;

            if (vPicks != null)
                pPicks = vPicks.pList;

            if (vPnts != null)
                pPnts = vPnts.pList;

            if (vLines != null)
                pLines = vLines.pList;

            if (vVecs != null)
                pVecs = vVecs.pList;

            if (vDiss != null)
                pDiss = vDiss.pList;

            return GetMeasureData(nEntyId, pType, pSnap1, pSnap2, pPicks, pPnts, pLines, pVecs, pDiss, pAngle, pRadius1, pRadius2); 
        }

        /// <summary>
        /// 計測情報を設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="nType">(I)計測モード（入力）</param>
        /// <param name="nSnap1">(I)１点目引力情報（入力）</param>
        /// <param name="nSnap2">(I)２点目引力情報（入力）</param>
        /// <param name="vPicks">(I)ピック情報（レファレンンスで渡される）（入力）</param>
        /// <param name="vPnts">(I)検出点（レファレンンスで渡される）（入力）</param>
        /// <param name="vLines">(I)線分（レファレンンスで渡される）（入力）</param>
        /// <param name="vVecs">(I)ベクトル（レファレンンスで渡される）（入力）</param>
        /// <param name="vDiss">(I)間隔（レファレンンスで渡される）（入力）</param>
        /// <param name="dAngle">(I)角度（入力）</param>
        /// <param name="dRadius1">(I)半径１（入力）</param>
        /// <param name="dRadius2">(I)半径２（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetMeasureData(int nEntyId, int nType, int nSnap1, int nSnap2, VenusViewer.VVL_LONGs vPicks, VenusViewer.VVL_DPOINT3s vPnts, VenusViewer.VVL_DLINE3s vLines,
                                                VenusViewer.VVL_DVECT3s vVecs, VenusViewer.VVL_DOUBLEs vDiss, double dAngle, double dRadius1, double dRadius2)
        {
            // All five lists must be present.
            if (vPicks == null)
                return -1;

            if (vPnts == null)
                return -1;

            if (vLines == null)
                return -1;

            if (vVecs == null)
                return -1;

            if (vDiss == null)
                return -1;

            // The lists go with their counts, so every element is kept.
            return SetMeasureData(nEntyId, nType, nSnap1, nSnap2, vPicks.pList, vPnts.pList, vLines.pList, vVecs.pList, vDiss.pList, dAngle, dRadius1, dRadius2);
        }

        /// <summary>
        /// ボックスクリッピング情報を設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vVec">(I)ボックス方向（レファレンスで渡される）（入力）</param>
        /// <param name="vBoxSize">(I)ボックスサイズ（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int SetBoxClipInfo(int nEntyId, VenusViewer.VVL_DVECT3 vVec, VenusViewer.VVL_DPOINT3 vBoxSize)
        {
            // Both values are copied by value and must be present.
            if (vVec == null)
                return -1;

            if (vBoxSize == null)
                return -1;

            return SetBoxClipInfo(nEntyId, *vVec.pDir, *vBoxSize.pPnt);
        }

        /// <summary>
        /// ボックスクリッピング情報を設定
        /// </summary>
        /// <param name="nEntyId">(I)エンティティＩＤ（入力）</param>
        /// <param name="vVec">(I)ボックス方向（レファレンスで渡される）（入力）</param>
        /// <param name="vBoxSize">(I)ボックスサイズ（レファレンスで渡される）（入力）</param>
        /// <returns>int (=0: OK; =-1: NG) </returns>
        public unsafe static int ModBoxClipInfo(int nEntyId, VenusViewer.VVL_DVECT3 vVec, VenusViewer.VVL_DPOINT3 vBoxSize)
        {
            // Either value may be omitted; a null wrapper passes a null pointer.
            DVECT3* pVec = null;
            DPOINT3* pSize = null;

            if (vVec != null)
                pVec = vVec.pDir;

            if (vBoxSize != null)
                pSize = vBoxSize.pPnt;

            return ModBoxClipInfo(nEntyId, pVec, pSize);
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
