using System;
using VenusV;

using System.Security;
using System.Security.Permissions;

using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// Callback shapes the native side calls back into the form layer; each returns an Int32 result
    /// code.
    /// </summary>
    public delegate Int32 BL_Delegate_CallBack_FormControl_Wait_Show();

    

    public delegate Int32 BL_Delegate_CallBack_FormControl_Wait_Hide();

    public delegate Int32 BL_Delegate_CallBack_FormControl_Wait_Set_Message(VVL_AnsiString vText);

    public delegate Int32 BL_Delegate_CallBack_FormControl_Wait_Set_SubMessage(VVL_AnsiString vText);

    /// <summary>
    /// nPos carries the progress position to show on the wait form.
    /// </summary>
    public delegate Int32 BL_Delegate_CallBack_FormControl_Wait_Set_Progress(Int32 nPos);

    public delegate Int32 BL_Delegate_CallBack_FormControl_MainFrame_SetStatusText(VVL_AnsiString vText);


    /***************************************************************************/
	/***************************************************************************/


    /// <summary> サーチ種類 </summary>
    public enum BL_SERCH  {

        FULLMATCH = 1,  /// 完全一致検索
        PREASTE   = 2,  /// 前方一致検索
        POSTASTE  = 3,  /// 後方一致検索
        /// <summary>
        /// Fourth search kind, value 4, with no comment of its own.
        /// </summary>
        AMBIASTE  = 4 		
    }

    /// <summary> ログの種類 </summary>
    public enum BL_LOG  { 

        /// <summary>
        /// Values are not in declaration order: ROOT is 5 and sits between MEASURE 4 and EDIT 6, so
        /// code must rely on the numbers, not the order.
        /// </summary>
        ROOT     = 5,         /// ルート
        DATA     = 1,         /// データログ
        VIEWPOINT= 2,         /// ビューポイント
        MEMO     = 3,         /// メモ
        MEASURE  = 4,         /// 計測
        EDIT     = 6,         /// 編集
        POS      = 7,         /// 座標?
        BOOKMARK = 8,         /// ブックマーク
        EDIT_L   = 9          /// 孔の編集
    }

    /// <summary> 孔用編集ログの種類  </summary>
    public enum BL_LOG_EDIT_MEMBER
    {
        NOEDIT = 0,     /// 編集していないもの
        EDIT   = 1      /// 編集を行った物
    }

    /// <summary> 計測する種類 </summary>
    public enum BL_MEASURE  {

        _2DIST    = 1,   /// 2点距離
        _ANGLE    = 2    /// 2点角度
    }

    /// <summary> 計測して挿入するスナップ設定 </summary>
    public enum BL_MEASURE_SNAP {

        POINT    = 1,     /// 点             
        LINE     = 2,     /// 線             
        PIPE     = 3,     /// 様状物部材     
        NOSNAP   = 4,     /// 何かにスナップ 
        InValid  = 0,     /// 指定しない

        // 呼び出し側（ビューワ）の別名
        Point    = POINT,
        Line     = LINE,
        Surface  = NOSNAP
    }


    /// <summary> 部材の種類 </summary>
    public enum BL_MEMBER_TYPE 
    {
        MEMBER       = 0,     /// ダミー部材含む部材
        PIPEMEMBER   = 1,     /// 様状物部材
        DAMAGEMEMBER = 2      /// 形状
    }


    /// <summary> ヒットタイプ </summary>
    public enum BL_HIT_TYPE
    {
        HIT_BOTH  = 0,        /// ヒットタイプ
        HIT_HIT   = 1,        /// ヒット
        HIT_NEAR  = 2,        /// 近接

        // 呼び出し側（ビューワ）の別名
        sc_iTypeHitDistance  = HIT_HIT,
        sc_iTypeNearDistance = HIT_NEAR
    }

    /// <summary> ヒットサブタイプ </summary>
    public enum BL_HIT_SUBTYPE
    {
        HITSUB_HIT   = 0,           /// ヒット
        HITSUB_NEAR  = 1,           /// 近接
        HITSUB_COVERING = 2         /// 奥にあるものを指定
    }

    /// <summary>    パラメータ制御 設定 </summary>
    public enum BL_PARAMCONTROL
    {
        SAVE_COLMAT     = 0,        /// 色マテリアル再生成
        MOD_MAT         = 1,        /// マテリアル変更
        RESET_MAT       = 2,        /// マテリアルリセット
        RESET_CLEARMAT  = 3,        /// 透過マテリアルリセット
        MOD_COL         = 4,        /// 色変更
        RESET_COL       = 5,        /// 色リセット
        SHOW            = 6,        /// 表示
        NOSHOW          = 7,        /// 非表示
        BBOX            = 8,        /// BBOX表示
        GET_COL         = 9,        /// 色の取得
        PROPERTY        = 10,       /// プロパティ表示
        BOXCLIPLAYER    = 11,       /// 面シェーディング変更
        /// <summary>
        /// RESET_COL_H is 13 and SET_COL_H 12; the numbers, not the listed order, identify each
        /// operation.
        /// </summary>
        RESET_COL_H     = 13,       /// ハイライト用に値変更
        SET_COL_H       = 12,       /// ハイライト用に値変更(赤)
        SET_TEX         = 14,       /// テクスチャ適用(タペストリー用)
        /// <summary>
        /// The孔 edit operations come in two triples, 15 to 17 and 18 to 20, the second matching the
        /// EDIT_L log kind.
        /// </summary>
        COUNT_EDIT      = 15,       /// 孔の編集情報の数を数える
        SET_EDIT        = 16, 		/// 孔の編集情報を設定
        RECREATE_EDIT   = 17,       /// 孔の編集情報を復元
        COUNT_EDIT_L    = 18,       /// 孔の編集情報の数を数える
        SET_EDIT_L      = 19,       /// 孔の編集情報を設定
        RECREATE_EDIT_L = 20,       /// 孔の編集情報を復元
        GET_BOLT_ENTY   = 21,       /// ボルトのエンティティを取得
        SET_BRIDGE_NOTE = 22,       /// ブリッジノートのエンティティ設定
        PARAM_CONTROL_LOCATE_TYPE0 = 23,    /// 配置モデル：建込み芯
        PARAM_CONTROL_LOCATE_TYPE1 = 24,    /// 配置モデル：削孔芯

        // 呼び出し側（ビューワ）の別名：透過マテリアルの設定/解除
        BL_PARAMCONTROL_SETCLEAR_MODE = MOD_MAT,
        BL_PARAMCONTROL_SETCLEAR_OFF  = RESET_CLEARMAT
    }

    /// <summary> 表示モード（全画面/ウィンドウ）。ウィンドウが 1（VVL_Rendering.ModDisplayMode の bWindowMode） </summary>
    public enum FULL_WINDOW
    {
        FULL   = 0,     /// 全画面
        WINDOW = 1      /// ウィンドウ
    }

    /// <summary> バッチ再生の中断・中止フラグ </summary>
    public enum STOP_FLAG
    {
        OFF = 0,
        ON  = 1
    }

    /// <summary> ピックの種類 </summary>
    public enum PICK_TYPE
    {
        NONE      = 0,  /// ピックなし
        NORMAL    = 1,  /// 部材
        COMPONENT = 2   /// 配置モデルの構成要素
    }

    /// <summary> 範囲ズーム </summary>
    public static class AreaZoom
    {
        /// <summary> 範囲ズーム中フラグ </summary>
        public enum FLAG
        {
            OFF = 0,
            ON  = 1
        }
    }

}
