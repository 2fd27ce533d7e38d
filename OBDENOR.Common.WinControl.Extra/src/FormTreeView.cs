/*
 * Extends TreeView so its nodes are exposed as FormTreeNode through a wrapping collection and
 * casting accessors. It also remembers the last Location and Size assigned through this class.
 * CategoryPanel creates one and sets its position and size through these members, which records
 * them. GetSettingLocation and GetSettingSize then return those recorded values, even after
 * anchoring has moved or resized the control.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// TreeViewデザインタイムパッケージを割り当てるコントロールと、デフォルトのプロパティを読み取るのに使用される属性を提供します。
    /// </summary>
    [Designer("System.Windows.Forms.Design.TreeViewDesigner")]
    [System.Drawing.ToolboxBitmap(typeof(TreeView))]
    [DefaultProperty("Nodes")]
    public class FormTreeView : TreeView
    {
        /// <summary>
        ///  コントロールによって表示される展開可能なアイテムのコレクションを表します。
        /// </summary>
        private FormTreeNodeCollection nodes;

        /// <summary>
        /// Locationの初期値のバッファ
        /// </summary>
        private Point locationIni;

        /// <summary>
        /// Sizeの初期値のバッファ
        /// </summary>
        private Size sizeIni; 
        /// <summary>
        /// 現在のフォームで使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
      
        private System.ComponentModel.IContainer components = null;
        #endregion
        /// <summary> 
        /// FormTreeView クラスの新しいインスタンスを初期化します。
        /// </summary>
        public FormTreeView()
        {
            InitializeComponent();

            // Captures the base defaults at construction, so GetSettingLocation and GetSettingSize
            // return those values until a Location or Size is set through this class.
            this.locationIni = base.Location;
            this.sizeIni = base.Size;

            // One wrapper over base.Nodes is created here and reused, so Nodes always returns the
            // same object and its changes go straight into the underlying TreeView collection.
            this.nodes = new FormTreeNodeCollection(base.Nodes);
        }
        /// <summary>
        ///コントロールの左上隅の座標をフォーム上のその親コントロールの座標を基準にして設定または取得します
        /// </summary>
        new public Point Location{
            get{
                return base.Location;
            }
            set{
                // Recorded before forwarding. Assignments made through a Control or TreeView
                // reference, or changes from anchoring, bypass this hiding member and are not
                // recorded.
                this.locationIni = value;
                base.Location = value;
            }
        }
        /// <summary>
        /// コントロールのサイズをフォーム上のその親コントロールの座標を基準にして設定または取得します。
        /// </summary>
        new public Size Size{
            get{
                return base.Size;
            }
            set{
                this.sizeIni = value;
                base.Size = value;
            }
        }
        /// <summary>
        /// コントロールのフォーム上の位置の初期化値を取得します。
        /// </summary>
        internal Point GetSettingLocation()
        {
            return this.locationIni;
        }
        /// <summary>
        /// コントロールのサイズのフォーム上の初期化値を取得します。
        /// </summary>
        internal Size GetSettingSize()
        {
            return this.sizeIni;
        }
        /// <summary>
        /// コントロールによって表示される展開可能なアイテムのコレクションを表します。
        /// </summary>
        [Browsable(false)]
        public FormTreeNodeCollection Nodes
        {
            get { return this.nodes; }
        }
        
        /// <summary>
        /// 選択されているノードを取得または設定します。
        /// </summary> 
        [Browsable(false)]
        new public FormTreeNode SelectedNode
        {
            // The cast throws InvalidCastException if the selected node is a plain TreeNode, such
            // as one added through base.Nodes; a null selection returns null.
            get { return (FormTreeNode)base.SelectedNode; }
            set { base.SelectedNode = value;}
        }
        /// <summary>
        /// このTreeViewコントロールの上にドキュメントの既に見えている部分での最初の完全に見えているTreeNode。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        new public FormTreeNode TopNode
        {
            get{ return (FormTreeNode)base.TopNode;}
            set { base.TopNode = value;}
        }
        /// <summary>
        /// 指定した位置にあるノードを取得します
        /// </summary>
        new public FormTreeNode GetNodeAt( Int32 x, Int32 y){
            // Same cast rule as SelectedNode; returns null when no node lies at the point.
            return (FormTreeNode)base.GetNodeAt(x, y);
        }
        /// <summary>
        /// 指定した位置にあるノードを取得します
        /// </summary>
        new public FormTreeNode GetNodeAt( Point pt){
            return (FormTreeNode)base.GetNodeAt(pt);
        }
        
    }
}
