/*
 * Holds a file path and an integer BarOutputType for this output kind. Null paths are stored as
 * "". ValueEquals compares both values exactly. Clone copies both into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 出力情報クラス
    /// </summary>
    [Serializable]
    public class M3SizeOutputData : ICloneable
    {

        /// <summary>
        /// 出力ファイルパス・名前
        /// </summary>
        private string outputFilePathName;

        /// <summary>
        /// 棒部材分類出力タイプ
        /// </summary>
        private Int32 barOutputType;

        /// <summary>
        /// M3SizeOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3SizeOutputData()
        {
            outputFilePathName = string.Empty;
            // BarOutputType starts at 1 rather than the int default of 0. The setter accepts any
            // Int32 with no range check.
            barOutputType = 1;
        }

        /// <summary>
        /// 出力ファイルパス・名前を取得・設定する
        /// </summary>
        public string OutputFilePathName
        {
            get
            {
                return outputFilePathName;
            }
            set
            {
                // Turning null into "" keeps the path non-null, so ValueEquals can call Equals on
                // it directly.
                if (value == null) outputFilePathName = string.Empty;
                else outputFilePathName = value;
            }
        }

        /// <summary>
        /// 棒部材分類出力タイプを取得・設定する
        /// </summary>
        public Int32 BarOutputType
        {
            get
            {
                return barOutputType;
            }
            set
            {
                barOutputType = value;
            }
        }

        /// <summary>
        /// 指定されたM3SizeOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3SizeOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3SizeOutputData data)
        {
            // A null argument returns false before any of its properties are read.
            if (data == null) return false;

            //出力ファイルパス
            if (this.OutputFilePathName.Equals(data.OutputFilePathName) == false) return false;

            //棒部材分類出力タイプ
            if (this.BarOutputType.Equals(data.BarOutputType) == false) return false;

            // Reached only when the path and BarOutputType both match exactly; there is no
            // tolerance for either value.
            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3SizeOutputDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済のオブジェクト</returns>
        public object Clone()
        {
            // The new instance briefly holds the constructor's default of 1, which the copy below
            // then overwrites.
            M3SizeOutputData cloneData = new M3SizeOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.BarOutputType = this.BarOutputType;
            return cloneData;
        }
        #endregion


    }
}
