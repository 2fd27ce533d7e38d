/*
 * Holds the output file path for property output. The path is never null, because the constructor
 * starts it empty and the setter turns null into an empty string, so ValueEquals and Clone can
 * call methods on it freely.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// プロパティ出力情報クラス
    /// </summary>
    [Serializable]
    public class M3PropertyOutData : System.ICloneable
    {
        #region フィールド

        string outputFilePathName; //出力ファイルパス

        #endregion


        #region コンストラクタ


        public M3PropertyOutData()
        {
            outputFilePathName = string.Empty;
        }

        #endregion


        #region プロパティ


         

        /// <summary>
        /// 出力ファイルパス
        /// </summary>
        public string OutputFilePathName
        {
            get { return outputFilePathName; }
            set
            {
                if (value == null )
                    outputFilePathName = string.Empty;

                else
                    outputFilePathName = value;

            }
        }

        #endregion //プロパティ


        #region メソッド

        /// <summary>
        /// 指定したIDの値と等しいか調べます
        /// </summary>
        /// <param name="data">比較対象となる別のオブジェクト</param>
        /// <returns>値が同じならtrue、違えばfalse</returns>
        public bool ValueEquals(M3PropertyOutData data)
        {
            if (data == null)
                return false;

            // Paths compare ordinal and case-sensitive, so Out.csv and out.csv count as different
            // even where the file system treats them as one file.
            if (!OutputFilePathName.Equals(data.OutputFilePathName))  //出力ファイルパス
                return false;


            // 全て一致した場合は
            return true;
        }


        #endregion //メソッド


        #region <<< ICloneable メンバ >>>

        /// <summary>
        /// このインスタンスと等しい値を持つ新しいオブジェクトを生成します。
        /// </summary>
        /// <returns>このインスタンスと等しい値を持つ新しいオブジェクト</returns>
        public object Clone()
        {
            // クローンを生成し
            M3PropertyOutData newData = new M3PropertyOutData();
            // Copying through the property keeps the null-to-empty rule; strings cannot change, so
            // sharing the reference still gives an independent clone.
            newData.OutputFilePathName = OutputFilePathName;   //出力ファイルパス

            return newData;
        }

        #endregion


    }
}
