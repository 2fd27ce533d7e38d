/*
 * Forms the root of a three-level layer tree: it holds the name of the active group and an ordered
 * list of M3LayerGroup, each holding M3LayerSet entries, which in turn hold M3Layer entries.
 * ValueEquals walks the tree level by level, comparing names and counts and then each child at the
 * same index. Clone rebuilds the tree by cloning each child. Two properties share the active-name
 * field: one for code, which never yields null, and one for XML, which yields null when the name
 * is empty.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.ComponentModel;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// レイヤ情報クラス
    /// </summary>
    [Serializable]
    public class M3LayerData : ICloneable
    {
        /// <summary>
        /// アクティブなレイヤ集合名
        /// </summary>
        private string activeGroupName;

        /// <summary>
        /// レイヤグループリスト
        /// </summary>
        private List<M3LayerGroup> groupList;

        /// <summary>
        /// M3LayerDataクラスの新しいインスタンスを初期化する
        /// </summary>
        public M3LayerData()
        {
            activeGroupName = string.Empty;
            // The list is created once here and exposed without a setter, so callers and
            // XmlSerializer add to this same list in place rather than replacing it.
            groupList = new List<M3LayerGroup>();
        }
        #region プロパティ
        /// <summary>
        /// アクティブなレイヤ集合名を取得・設定する
        /// </summary>
        [XmlIgnore]
        public string ActiveLayerGroupName
        {
            get { return activeGroupName; }
            set 
            {
                // Null is stored as "", so ActiveLayerGroupName never returns null and ValueEquals
                // can call Equals on it directly.
                if (value == null) activeGroupName = string.Empty;
                else activeGroupName = value;
            }
        }
        /// <summary>
        /// XMLシリアライズ用：アクティブなレイヤ集合名を取得・設定する
        /// </summary>
        [XmlAttribute("ActiveLayerGroupName")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ActiveName
        {
            get 
            {
                // Returning null for an empty name makes XmlSerializer leave the
                // ActiveLayerGroupName attribute out. When that attribute is missing on reading,
                // the setter is not called and the field keeps the constructor's "".
                if (this.activeGroupName.Equals(String.Empty)) return null;
                return activeGroupName; 
            }
            set
            {
                if (value == null) activeGroupName = string.Empty;
                else activeGroupName = value;
            }
        }
        /// <summary>
        /// レイヤグループリストを取得する
        /// </summary>
        [XmlArray]
        [XmlArrayItem("LayerGroup")]
        public List<M3LayerGroup> LayerGroups
        {
            get { return groupList; }
        }

        #endregion

        /// <summary>
        /// 指定されたM3LayerDataと値が等しいか どうかを調べる
        /// </summary>
        /// <param name="data">比較対象のM3LayerData</param>
        /// <returns>同じ値であればtrue、そうでなけ ればfalse</returns>
        public bool ValueEquals(M3LayerData data)
        {
            int count;
            int i;

            if (data == null) return false;

            //アクティブな集合名称を確認
            if (this.ActiveLayerGroupName.Equals(data.ActiveLayerGroupName) == false) return false;

            //グループ数を確認
            count = this.LayerGroups.Count;
            // Unequal counts end the comparison before the loop, so the indexed reads below never
            // go past the end of the other list.
            if (count.Equals(data.LayerGroups.Count) == false) return false;

            //グループを比較
            for (i = 0; i < count; i++)
            {
                // Groups are matched by position. The same groups in a different order compare
                // unequal, and the first mismatching group stops the loop.
                if (this.LayerGroups[i].ValueEquals(data.LayerGroups[i]) == false) return false;
            }

            return true;
        }

        #region ICloneable メンバ

        /// <summary>
        /// 現在のインスタンスと同じ内容のインスタンスを生成する
        /// </summary>
        /// <returns>このインスタンスのコピー</returns>
        public object Clone()
        {
            M3LayerData cloneData = new M3LayerData();

            //アクティブなレイヤ集合名
            cloneData.ActiveLayerGroupName = this.ActiveLayerGroupName;

            //レイヤグループ
            foreach (M3LayerGroup groupData in this.LayerGroups)
            {
                // Each group is cloned rather than shared, so changing a group in the copy leaves
                // this instance unchanged, down to the individual layers.
                cloneData.LayerGroups.Add((M3LayerGroup)groupData.Clone());
            }

            return cloneData;
        }
        #endregion
        
    }
}
