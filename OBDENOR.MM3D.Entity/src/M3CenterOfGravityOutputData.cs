/*
 * Holds a single output file path for this output kind. Every write turns null into an empty
 * string, so the field is never null once constructed. ValueEquals compares the path with an
 * ordinal, case-sensitive string Equals. Clone copies the path into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 出力情報クラス
    /// </summary>
    [Serializable]
    public class M3CenterOfGravityOutputData : ICloneable
    {

        /// <summary>
        /// 出力ファイルパス・名前
        /// </summary>
        private string outputFilePathName;

        /// <summary>
        /// M3CenterOfGravityOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3CenterOfGravityOutputData()
        {
            outputFilePathName = string.Empty;
        }

        /// <summary>
        /// 出力ファイルパス・名前を取得・設定する
        /// </summary>
        public string OutputFilePathName
        {
            get { return outputFilePathName; }
            set
            {
                // Turning null into empty lets ValueEquals and callers use the path without a null
                // check. For example, setting null and then reading gives "", which equals a fresh
                // instance's path.
                if (value == null) outputFilePathName = string.Empty;
                else outputFilePathName = value;
            }
        }

        /// <summary>
        /// 指定されたM3CenterOfGravityOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3CenterOfGravityOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3CenterOfGravityOutputData data)
        {
            // A null argument counts as unequal rather than throwing, so comparing against a
            // missing setting simply reports a difference.
            if (data == null) return false;

            //出力ファイルパス
            if (this.OutputFilePathName.Equals(data.OutputFilePathName) == false) return false;

            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3CenterOfGravityOutputDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済のオブジェクト</returns>
        public object Clone()
        {
            M3CenterOfGravityOutputData cloneData = new M3CenterOfGravityOutputData();

            // Strings are immutable, so sharing the same path string between the original and the
            // copy cannot tie their later changes together.
            cloneData.OutputFilePathName = this.OutputFilePathName;
            return cloneData;
        }
        #endregion


    }
}
