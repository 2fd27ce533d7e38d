/*
 * Extends the shared output settings with three further values: a layer-name flag, the IsXOutCheck
 * flag and a bolt line shift length. ValueEquals checks these three first, then passes to
 * M3OutputData.ValueEquals for the path and the three output types. Clone copies all seven values
 * into a new instance through the property setters.
 */
using System;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// AutoCAD出力情報クラス
    /// </summary>
    [Serializable]
    public class M3DxfOutputData : M3OutputData, ICloneable
    {

        /// <summary>
        /// レイヤ名出力判定
        /// </summary>
        private Boolean isLayerNameCheck;

        /// <summary>
        /// ボルト始終点間線分のX補正量
        /// </summary>
        private double boltLineShiftLength;

        /// <summary>
        /// 断面表示画層で組み合わせてXが出力されるか
        /// </summary>
        private Boolean isXOutCheck;

        /// <summary>
        /// M3DxfOutputDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3DxfOutputData()
        {
            // Only the layer-name flag is set explicitly. isXOutCheck starts false and
            // boltLineShiftLength starts at 0.0 as field defaults, so a fresh instance has both
            // flags off and no shift.
            isLayerNameCheck = false;
        }

        /// <summary>
        /// レイヤ名出力判定を取得・設定する
        /// </summary>
        public Boolean IsLayerNameCheck
        {
            get
            {
                return isLayerNameCheck;
            }
            set
            {
                isLayerNameCheck = value;
            }
        }

        /// <summary>
        /// 断面表示画層で組み合わせてXが出力されるか
        /// </summary>
        public Boolean IsXOutCheck
        {
            get
            {
                return isXOutCheck;
            }
            set
            {
                isXOutCheck = value;
            }
        }

        /// <summary>
        /// ボルト始終点間線分のX補正量
        /// </summary>
        public double BoltLineShiftLength
        {
            // The setter accepts any double, including negative values. ValueEquals treats two
            // shift lengths as equal when they differ by at most 0.001: for example, 1.0004 and
            // 1.0 match, but 1.002 and 1.0 do not.
            get { return boltLineShiftLength; }
            set { boltLineShiftLength = value; }
        }

        /// <summary>
        /// 指定されたM3DxfOutputDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3DxfOutputData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3DxfOutputData data)
        {
            // ボルト始終点間線分のX補正量
            if (Math.Abs(this.BoltLineShiftLength - data.BoltLineShiftLength) > 0.001) return false;

            // レイヤ名出力判定のチェック
            if (this.IsLayerNameCheck.Equals(data.IsLayerNameCheck) == false) return false;

            // 断面表示画層で組み合わせてXが出力されるか
            if (this.IsXOutCheck.Equals(data.IsXOutCheck) == false) return false;

            // 基本データのチェック
            return base.ValueEquals(data);
        }


        #region ICloneable メンバ

        /// <summary>
        /// Builds the copy field by field instead of copying the whole object. Every field of this
        /// class and of M3OutputData must appear below, or the clone silently falls back to the
        /// constructor default for that field.
        /// </summary>
        public override object Clone()
        {
            M3DxfOutputData cloneData = new M3DxfOutputData();

            cloneData.OutputFilePathName = this.OutputFilePathName;
            cloneData.OutputType = this.OutputType;
            cloneData.BoltOutputType = this.BoltOutputType;
            cloneData.BoltLineShiftLength = this.BoltLineShiftLength;
            cloneData.RectHoleOutputType = this.RectHoleOutputType;
            cloneData.IsLayerNameCheck = this.IsLayerNameCheck;
            cloneData.IsXOutCheck = this.IsXOutCheck;

            // All seven values are strings, enums, doubles or bools, so the copy can be changed
            // without affecting this instance.
            return cloneData;
        }

        #endregion

    }

}
