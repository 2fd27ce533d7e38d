/*
 * Forms the lowest list level of the layer tree. It holds a set name and an ordered list of
 * M3Layer. Null names are stored as "", and the layer list is created once and filled in place,
 * including by XmlSerializer. ValueEquals compares the name, the layer count and then each layer
 * by index with M3Layer.ValueEquals. Clone copies the name and clones every layer.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// レイヤ集合クラス
    /// </summary>
    [Serializable]
    public class M3LayerSet : ICloneable
    {
        /// <summary>
        /// レイヤ集合名
        /// </summary>
        private string layerSetName;

        /// <summary>
        /// レイヤリスト
        /// </summary>
        private List<M3Layer> layerList;

        #region コンストラクタ
        /// <summary>
        /// M3LayerSetクラスの新しいインスタンスを
        /// 初期化する
        /// </summary>
        public M3LayerSet() : this(string.Empty)
        {
        }

        /// <summary>
        /// 指定した値で、M3LayerSetクラスの新しいイ ンスタンスを初期化する
        /// </summary>
        /// <param name="layerSetName">レイヤ集合名</param>
        public M3LayerSet(string layerSetName)
        {
            // A null name becomes "", so LayerSetName is never null and ValueEquals can call
            // Equals on it directly.
            if (layerSetName == null) this.layerSetName = string.Empty;
            else this.layerSetName = layerSetName;

            // The list has no setter. XML deserialisation and Clone both add layers to this
            // instance's own list.
            layerList = new List<M3Layer>();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// レイヤ集合名を取得する
        /// </summary>
        [XmlAttribute("Name")]
        public string LayerSetName
        {
            // Serialised as the Name attribute of each LayerSet element.
            get
            {
                return layerSetName;
            }
            set
            {
                if (value == null) layerSetName = string.Empty;
                else layerSetName = value;
            }
        }

        /// <summary>
        /// レイヤリストを取得する
        /// </summary>
        [XmlArray]
        [XmlArrayItem("Layer")]
        public List<M3Layer> Layers
        {
            get
            {
                return layerList;
            }
        }
        #endregion
        /// <summary>
        /// 指定されたM3LayerSetと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3LayerSet</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3LayerSet data)
        {
            int count;
            int i;

            if (data == null) return false;

            //レイヤ集合名を確認
            if (this.LayerSetName.Equals(data.LayerSetName) == false) return false;

            //レイヤ数を確認
            count = this.Layers.Count;
            // A count mismatch returns early, so the loop below never reads past the end of
            // data.Layers.
            if (count.Equals(data.Layers.Count) == false) return false;

            //レイヤを比較
            for (i = 0; i < count; i++)
            {
                // Layers are matched by position: the same layers in another order compare
                // unequal.
                if (this.Layers[i].ValueEquals(data.Layers[i]) == false) return false;
            }

            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3LayerSetのコピーを作成する
        /// </summary>
        /// <returns>コピー済みのオブジェクト</returns>
        public object Clone()
        {
            // The constructor sets the name and creates an empty list, and the loop below fills
            // that list with copies.
            M3LayerSet cloneData = new M3LayerSet(this.LayerSetName);

            foreach (M3Layer layerData in this.Layers)
            {
                // Each layer is cloned rather than shared, so editing a layer in the copy leaves
                // this set unchanged.
                cloneData.Layers.Add((M3Layer)layerData.Clone());
            }

            return cloneData;
        }
        #endregion
    }
}
