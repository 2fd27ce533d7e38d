/*
 * Holds the ordered list of member full names chosen for output, serialized as a MemberNames
 * element with one MemberName child per entry. The list is created once in the constructor and has
 * no setter, so XmlSerializer fills the existing list and callers edit it in place. ValueEquals
 * and Clone both work on that list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OBDENOR.MM3D.Entity
{
    /// <summary>
    /// メンバ出力情報クラス
    /// </summary>
    [Serializable]
    public class M3OutputAreaData : ICloneable
    {
        #region フィールド

        private List<string> outputPathList;

        #endregion


        #region コンストラクタ

        public M3OutputAreaData()
        {
            // リストの生成
            outputPathList = new List<string>();
        }

        #endregion


        #region プロパティ


        /// <summary>
        /// 出力メンバのリスト（ ［リレーションラベル名］.［部材IDじゃないフルネーム］形式 ）
        /// </summary>
        [XmlArray("MemberNames")]
        [XmlArrayItem("MemberName")]
        public List<string> OutputMemberFullNames { get { return outputPathList; } }

        #endregion


        #region メソッド

        /// <summary>
        /// 指定したIDの値と等しいか調べます
        /// </summary>
        /// <param name="data">比較対象となる別のオブジェクト</param>
        /// <returns>値が同じならtrue、違えばfalse</returns>
        public bool ValueEquals(M3OutputAreaData data)
        {
            if (data == null)
                return false;

            // リストの内容数が違う場合
            int listCount = OutputMemberFullNames.Count;
            // A count mismatch ends the test before any element is read, so lists of different
            // lengths are never indexed past the shorter end.
            if (!listCount.Equals(data.OutputMemberFullNames.Count))
            {
                return false;
            }

            // リスト内の各要素の比較処理
            for (int i = 0; i < listCount; ++i)
            {
                // Order matters: [A, B] against [B, A] is unequal at index 0 even though both hold
                // the same names.
                if (!OutputMemberFullNames[i].Equals(data.OutputMemberFullNames[i]))
                {
                    return false;
                }
            }

            // 全て一致した場合は
            return true;
        }

        #endregion


        #region <<< ICloneable メンバ >>>

        /// <summary>
        /// このインスタンスと等しい値を持つ新しいオブジェクトを生成します。
        /// </summary>
        /// <returns>このインスタンスと等しい値を持つ新しいオブジェクト</returns>
        public Object Clone()
        {
            // 出力メンバパスリストのクローンを生成し
            M3OutputAreaData newData = new M3OutputAreaData();
            // Copying through ToArray gives the clone its own list; the strings themselves are
            // shared references, and strings cannot change.
            newData.OutputMemberFullNames.AddRange( OutputMemberFullNames.ToArray() );

            return newData;
        }

        #endregion
    }

}
