using System;
using System.Collections.Generic;
using OBDENOR.MM3D.Entity;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// セキュリティ情報のクラス
    /// </summary>
    public class M3SecurityInfo
    {
        #region フィールド

        /// <summary>
        /// Holds one entry per FunctionTypes value, Empty included. The constructor fills every
        /// key, so the indexer lookups below never miss.
        /// </summary>
        private Dictionary<FunctionTypes, string> messageTable;

        /// <summary>
        /// Created lazily by GetInstance and shared for the life of the process.
        /// </summary>
        private static M3SecurityInfo instance = null;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// Every function starts with the "not registered" text. An empty string is what later
        /// marks a function as registered.
        /// </summary>
        private M3SecurityInfo()
        {
            messageTable = new Dictionary<FunctionTypes, string>();
            //messageテーブルの作成 すべて未登録
            foreach (FunctionTypes funcType in Enum.GetValues(typeof(FunctionTypes)))
                messageTable.Add(funcType, "ユーザー登録されていません。");
        }

        #endregion


        #region メソッド
        /// <summary>
        /// インスタンス取得(初回使用時に作成する)
        /// </summary>
        /// <returns></returns>
        public static M3SecurityInfo GetInstance()
        {
            // The instance is created on first call and reused after that, so messages set earlier
            // remain visible to later callers.
            if (instance == null)
                instance = new M3SecurityInfo();

            return instance;
        }

        /// <summary>
        /// セキュリティのメッセージの登録
        /// </summary>
        /// <param name="funcType">機能種類</param>
        /// <param name="message">メッセージ</param>
        public void SetSecurityMessage(FunctionTypes funcType, string message)
        {
            // A null message is stored as an empty string, so null also counts as registered in
            // GetBecimFlag.
            if (message == null)
                message = string.Empty;
            //辞書にメッセージの登録
            messageTable[funcType] = message;
        }

        /// <summary>
        /// BECIMチェックの有無の取得
        /// </summary>
        /// <returns></returns>
        public bool GetBecimFlag()
        {
            // Returns true only when no function other than Empty has an empty message. For
            // example, if DxfOutput's message is "" and all others keep the default text, the
            // count is 1 and the result is false.
            bool ret = false;

            int nRegistCount = 0;

            //Empty以外の機能について調べる
            FunctionTypes[] funcTypes = (FunctionTypes[])Enum.GetValues(typeof(FunctionTypes));
            // Starting at index 1 skips Empty. Enum.GetValues returns values sorted by value, and
            // Empty is 0, so it is at index 0.
            for (int i = 1; i < funcTypes.Length; i++)
            {
                if (messageTable[funcTypes[i]] == string.Empty)
                    nRegistCount++;
            }
            if (nRegistCount == 0)
                ret = true;
            return ret;
        }

        /// <summary>
        /// セキュリティのメッセージの取得
        /// </summary>
        /// <param name="funcType">機能</param>
        /// <returns>メッセージ</returns>
        public string GetSecurityMessage(FunctionTypes funcType)
        {
            // Every enum value has a key, so this lookup does not throw for declared values. An
            // undeclared cast value would throw KeyNotFoundException.
            return messageTable[funcType];
        }

        #endregion
    }

    /// <summary>
    /// 後処理機能種別
    /// </summary>
    [Flags]
    public enum FunctionTypes : byte
    {
        /// <summary> 指定なし </summary>
        Empty     = 0x00,
        /// <summary> DXF出力 </summary>
        DxfOutput = 0x01,
        /// <summary> Vns出力 </summary>
        VnsOutput = 0x02,
        /// <summary> Bcos出力 </summary>
        BcosOutput = 0x04,
        /// <summary> 描画表示 </summary> 
        ViewerUse = 0x08,
        /// <summary> 干渉チェック </summary>
        InterferenceCheck = 0x10,
        /// <summary> 干渉チェック(Acc) </summary>
        AccInterferenceCheck = 0x20,
        /// <summary> 計測 </summary>
        Measure = 0x40,
        /// <summary> PCけた橋支援 </summary>
        PcBridge = 0x80
    }

}
