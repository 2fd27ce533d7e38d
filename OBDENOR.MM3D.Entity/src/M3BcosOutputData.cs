/*
 * Holds the settings for one output kind using only the shared fields of M3OutputData, adding none
 * of its own. ValueEquals defers entirely to the base comparison. Clone builds a new instance and
 * copies the four base properties through their setters.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// Bcos出力情報クラス
    /// </summary>
    [Serializable]
    public class M3BcosOutputData : M3OutputData, ICloneable
    {

        /// <summary>
        /// M3BcosOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3BcosOutputData()
        {
        }


        /// <summary>
        /// 指定されたM3BcosOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3BcosOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3BcosOutputData data)
        {
            // 基本データのチェック
            return base.ValueEquals(data);
        }


        #region ICloneable メンバ

        /// <summary>
        /// Overrides the abstract base Clone. A value added later to M3OutputData must also be
        /// copied here, or the copy keeps its constructor default.
        /// </summary>
        public override object Clone()
        {
            M3BcosOutputData cloneData = new M3BcosOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.OutputType = this.OutputType;
            cloneData.BoltOutputType = this.BoltOutputType;
            cloneData.RectHoleOutputType = this.RectHoleOutputType;

            return cloneData;
        }

        #endregion

    }

}
