using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// TreeNode のコレクションを表します。
    /// </summary>
    public class FormTreeNodeCollection
    {
        /// <summary>
        /// Every member passes straight through to this collection, so ordering, index ranges and
        /// duplicate handling follow TreeNodeCollection.
        /// </summary>
        private TreeNodeCollection nodes;

        /// <summary>
        /// TreeNodeCollection クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="nodes">TreeNodeCollection。</param>
        protected internal FormTreeNodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }
        /// <summary>
        /// 指定したTreeNodeを追加します。
        /// </summary>
        /// <param name="node">追加するTreeNodeオブジェクト。</param>
        /// <returns>コレクション内での新しいFormTreeNodeのゼロまたはインデックス。</returns>
        public Int32 Add(FormTreeNode node)
        {
            return this.nodes.Add( node);

        }
        /// <summary>
        ///  コレクションに、指定したFormTreeNode配列の内容を追加します。
        /// </summary>
        public void AddRange(FormTreeNode[] nodes)
        {
            // 変換リスト生成
            List<TreeNode> list = new List<TreeNode>();

            // 変換リストへ追加
            foreach( FormTreeNode node in nodes){
                // Each node is copied into a TreeNode array because the base AddRange does not
                // take a FormTreeNode array; a null array throws at the foreach.
                list.Add( node);
            }
            this.nodes.AddRange( list.ToArray());
        }
        /// <summary>
        /// コレクションからすべての要素を削除します。
        /// </summary>
        public void Clear(){
            this.nodes.Clear();
        }
        /// <summary>
        /// 指定したFormTreeNodeがコレクションに含まれている場合は trueを返し、それ以外の場合は falseを返します。
        /// </summary>
        public Boolean Contains( FormTreeNode node){
            return this.nodes.Contains( node);
        }
        /// <summary>
        ///  IEnumerator型列挙子の取得を行います
        /// </summary>
        public IEnumerator GetEnumerator(){
            return this.nodes.GetEnumerator();
        }
        /// <summary>
        ///  指定した FormTreeNode の インデックスを返します。
        /// </summary>
        public Int32 IndexOf( FormTreeNode node){
            return this.nodes.IndexOf( node);
        }

        /// <summary>
        /// FormTreeNode をコレクション内の特定のインデックスに挿入します。
        /// </summary>
        public void Insert(Int32 index, FormTreeNode node){
            this.nodes.Insert( index, node);
        }
        /// <summary>
        /// コレクションから、指定した FormTreeNode を削除します。
        /// </summary>
        public void Remove( FormTreeNode node){
            this.nodes.Remove( node);
        }
        /// <summary>
        /// 指定したインデックスにあるコレクション要素を削除します。
        /// </summary>
        public void RemoveAt( Int32 index){
            this.nodes.RemoveAt( index);
        }
        /// <summary>
        /// コレクションに格納されているFormTreeNodeの数を取得します。
        /// </summary>
        public Int32 Count{
            get { return this.nodes.Count;}
        }
        /// <summary>
        /// コレクション内のFormTreeNode を取得します。
        /// </summary>
        public FormTreeNode this[Int32 index]{
            // The cast fails for any entry that is not a FormTreeNode.
            get{ return (FormTreeNode)this.nodes[index];}
            set{ this.nodes[index] = value;}
        }
    }
}
