/*
 * Holds a file path, a scale, a shell thickness and an integer StlType for this output kind. Null
 * paths are stored as "". ValueEquals compares the path and type exactly and the two doubles
 * within 0.01. Clone copies all four values into a new instance.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// 出力情報クラス
    /// </summary>
    [Serializable]
    public class M3StlOutputData : ICloneable
    {

        /// <summary>
        /// 出力ファイルパス・名前
        /// </summary>
        private string outputFilePathName;

        /// <summary>
        /// スケール
        /// </summary>
        private double rStlScale;

        /// <summary>
        /// シェル厚
        /// </summary>
        private double rStlThick;

        /// <summary>
        /// STL出力形式
        /// </summary>
        private int iStlType;

        /// <summary>
        /// M3StlOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3StlOutputData()
        {
            outputFilePathName = string.Empty; // 出力ファイルパス・名前
            // Scale starts at 1.0. Thickness and type are not set here, so they start at 0.0 and
            // 0.
            rStlScale = 1.0;                   // スケール
        }

        /// <summary>
        /// 出力ファイルパス・名前を取得・設定する
        /// </summary>
        public string OutputFilePathName
        {
            get { return outputFilePathName; }
            set
            {
                if (value == null) outputFilePathName = string.Empty;
                else outputFilePathName = value;
            }
        }

        /// <summary>
        /// シェル厚を取得
        /// </summary>
        public double StlThick
        {
            // Any double is accepted, including zero and negative values, with no check.
            get { return rStlThick; }
            set { rStlThick = value; }
        }

        /// <summary>
        /// スケールを取得・設定する
        /// </summary>
        public double StlScale
        {
            get { return rStlScale; }
            set { rStlScale = value; }
        }

        /// <summary>
        /// STL出力形式を取得
        /// </summary>
        public int StlType
        {
            get { return iStlType; }
            set { iStlType = value; }
        }

        /// <summary>
        /// 指定されたM3StlOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3StlOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3StlOutputData data)
        {
            // A null argument returns false. The scale and thickness pass within 0.01: 1.005 and
            // 1.0 match, but 1.02 and 1.0 do not.
            if (data == null) return false;

            //出力ファイルパス
            if (this.OutputFilePathName.Equals(data.OutputFilePathName) == false) return false;

            //スケール
            if (Math.Abs(this.StlScale - data.StlScale) > 0.01) return false;

            //シェル厚
            if (Math.Abs(this.StlThick - data.StlThick) > 0.01) return false;

            //STL出力形式
            if (this.iStlType != data.iStlType) return false;

            // Reached only when the path and type match exactly and both doubles are within
            // tolerance.
            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3StlOutputDataのコピーを作成する
        /// </summary>
        /// <returns> コピー済のオブジェクト</returns>
        public object Clone()
        {
            // The new instance starts with a scale of 1.0, which the assignments below then
            // overwrite.
            M3StlOutputData cloneData = new M3StlOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.StlScale = this.StlScale;
            // Reading the fields directly gives the same values as StlType and StlThick, since
            // those getters return the fields unchanged.
            cloneData.StlType = this.iStlType;
            cloneData.StlThick = this.rStlThick;
            return cloneData;
        }
        #endregion


    }
}
