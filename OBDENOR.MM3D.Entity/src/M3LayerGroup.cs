/*
 * Forms the middle level of the layer tree. It holds a group name, the name of its active layer
 * set and an ordered list of M3LayerSet. As in M3LayerData, the active name has a code-facing
 * property that never yields null and an XML property that yields null when the name is empty, so
 * the attribute is left out. ValueEquals compares the group name, the active name, the set count
 * and then each set by index. Clone copies the names and clones every set.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.ComponentModel;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// レイヤグループクラス
    /// </summary>
    [Serializable]
    public class M3LayerGroup : ICloneable
    {
        /// <summary>
        /// レイヤグループ名
        /// </summary>
        private string groupName;

        /// <summary>
        /// アクティブなレイヤ集合名
        /// </summary>
        private string activeSetName;

        /// <summary>
        /// レイヤ集合リスト
        /// </summary>
        private List<M3LayerSet> layerSetList;

        #region コンストラクタ

        /// <summary>
        /// M3LayerGroupクラスの新しいインスタンスを初 期化する
        /// </summary>
        public M3LayerGroup()
            :this(string.Empty)
        {
        }

        /// <summary>
        /// 指定した値で、M3LayerGroupクラスの新しい インスタンスを初期化する
        /// </summary>
        /// <param name="groupName">レイヤグループ名</param>
        public M3LayerGroup(string groupName)
        {
            // A null name becomes "", so GroupName is never null and Equals can be called on it
            // without a check.
            if (groupName == null) this.groupName = string.Empty;
            else this.groupName = groupName;

            activeSetName = string.Empty;
            // The set list is created once and has no setter. Callers and XmlSerializer fill this
            // same list, and Clone adds its cloned sets to it.
            layerSetList = new List<M3LayerSet>();
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// レイヤグループ名を取得する
        /// </summary>
        [XmlAttribute("Name")]
        public string GroupName
        {
            // Serialised as the Name attribute. The constructor and this setter both turn null
            // into "", so the name is non-null however the instance is built.
            get
            {
                return groupName;
            }
            set
            {
                if (value == null) groupName = string.Empty;
                else groupName = value;
            }
        }

        /// <summary>
        /// アクティブなレイヤ集合名を取得・設定する
        /// </summary>
        [XmlIgnore]
        public string ActiveLayerSetName
        {
            get { return activeSetName; }
            set 
            {
                // The active set name is plain text: nothing here checks that it matches the
                // LayerSetName of an entry in LayerSets.
                if (value == null) activeSetName = string.Empty;
                else activeSetName = value;
            }
        }

        /// <summary>
        /// XMLシリアライズ用：アクティブなレイヤ集合名を取得・設定する
        /// </summary>
        [XmlAttribute("ActiveLayerSetName")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ActiveName
        {
            get
            {
                // An empty name is returned as null so that XmlSerializer leaves the
                // ActiveLayerSetName attribute out. On reading, a missing attribute leaves the
                // field at "".
                if (this.activeSetName.Equals(String.Empty)) return null;
                return activeSetName;
            }
            set
            {
                if (value == null) activeSetName = string.Empty;
                else activeSetName = value;
            }
        }

        /// <summary>
        /// レイヤ集合リストを取得する
        /// </summary>
        [XmlArray]
        [XmlArrayItem("LayerSet")]
        public List<M3LayerSet> LayerSets
        {
            get
            {
                return layerSetList;
            }
        }
        #endregion
        /// <summary>
        /// 指定されたM3LayerGroupと値が等しいかどうか を調べる
        /// </summary>
        /// <param name="data">比較対象のM3LayerGroup</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3LayerGroup data)
        {
            int count;
            int i;
            
            if (data == null) return false;

            //レイヤグループ名を確認
            if (this.GroupName.Equals(data.GroupName) == false) return false;

            //アクティブなレイヤ集合名を確認
            if (this.ActiveLayerSetName.Equals(data.ActiveLayerSetName) == false) return false;

            //レイヤ集合数を確認
            count = this.LayerSets.Count;
            // Checking the counts first means the loop can index data.LayerSets safely up to count
            // - 1.
            if (count.Equals(data.LayerSets.Count) == false) return false;

            //レイヤ集合を比較
            for (i = 0; i < count; i++)
            {
                // Sets are compared by position, so the order of LayerSets is part of a group's
                // value.
                if (this.LayerSets[i].ValueEquals(data.LayerSets[i]) == false) return false;
            }

            return true;
        }

        #region ICloneable メンバ
        /// <summary>
        /// M3LayerGroupのコピーを作成する
        /// </summary>
        /// <returns>コピー済みのオブジェクト</returns>
        public object Clone()
        {
            // Passing the name to the constructor also creates the empty set list that the loop
            // below fills.
            M3LayerGroup cloneData = new M3LayerGroup(this.GroupName);

            //アクティブなレイヤ集合名
            cloneData.ActiveLayerSetName = this.ActiveLayerSetName;

            //レイヤ集合
            foreach (M3LayerSet setData in this.LayerSets)
            {
                // Each set is deep-copied through its own Clone, so the copy owns separate
                // M3LayerSet and M3Layer objects.
                cloneData.LayerSets.Add((M3LayerSet)setData.Clone());
            }

            return cloneData;
        }
        #endregion
    }
}
