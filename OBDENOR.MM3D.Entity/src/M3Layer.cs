/*
 * Describes one output layer by name, value and colour number, which XmlSerializer writes as the
 * attributes Name, Value and ColorNumber. The constructor and each setter turn a null string into
 * an empty string, so neither string is ever null. ValueEquals and Clone can therefore call
 * methods on them without a null test.
 */
using System;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// レイヤクラス
    /// </summary>
    [Serializable]
    public class M3Layer : System.ICloneable
    {
        #region フィールド

        private string layerName;
        private string layerValue;
        private int colorNumber;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// Chains to the three-argument constructor with two empty strings and colour 0, the state
        /// XmlSerializer starts from before it sets attributes.
        /// </summary>
        public M3Layer() : this(string.Empty, string.Empty, 0)
        {
        }

        /// <summary>
        /// Null arguments become empty strings; colorNumber is stored as given with no range check,
        /// so negative or large numbers pass through.
        /// </summary>
        public M3Layer(string layerName, string layerValue, int colorNumber)
        {
            if (layerName == null)
                this.layerName = string.Empty;
            else
                this.layerName = layerName;

            if (layerValue == null)
                this.layerValue = string.Empty;
            else
                this.layerValue = layerValue;

            this.colorNumber = colorNumber;

        }

        #endregion


        #region プロパティ

        /// <summary>
        /// レイヤ名
        /// </summary>
        [XmlAttribute("Name")]
        public string LayerName
        {
            get { return layerName; }
            set
            {
                if (value == null)
                    layerName = string.Empty;
                else
                    layerName = value;
            }
        }

        /// <summary>
        /// レイヤ値
        /// </summary>
        [XmlAttribute("Value")]
        public string LayerValue
        {
            get { return layerValue; }
            set
            {
                if (value == null)
                    layerValue = string.Empty;
                else
                    layerValue = value;
            }
        }

        /// <summary>
        /// 色番号
        /// </summary>
        [XmlAttribute]
        public int ColorNumber
        {
            get { return colorNumber; }
            set { colorNumber = value; }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// 指定したIDの値と等しいか調べます
        /// </summary>
        /// <param name="data">比較対象となる別のオブジェクト</param>
        /// <returns>値が同じならtrue、違えばfalse</returns>
        public bool ValueEquals(M3Layer data)
        {
            // Comparison is ordinal and case-sensitive through string.Equals. Layers (Main, 1, 7)
            // and (main, 1, 7) differ at the name, while (Main, 1, 7) against (Main, 1, 8) fails
            // only at the colour.
            if (data == null)
                return false;

            // レイヤ名
            if (!LayerName.Equals(data.LayerName))
                return false;

            // レイヤ値
            if (!layerValue.Equals(data.layerValue))
                return false;

            // 色番号
            if (!ColorNumber.Equals(data.ColorNumber))
                return false;

            // 全て一致した場合は
            return true;
        }


        #endregion


        #region <<< ICloneable メンバ >>>

        /// <summary>
        /// このインスタンスと等しい値を持つ新しいオブジェクトを生成します。
        /// </summary>
        /// <returns>このインスタンスと等しい値を持つ新しいオブジェクト</returns>
        public object Clone()
        {
            // クローンを生成して返す
            return new M3Layer(LayerName, layerValue, ColorNumber);
        }

        #endregion
    }

}
