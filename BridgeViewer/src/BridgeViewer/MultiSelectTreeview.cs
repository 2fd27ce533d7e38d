using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BridgeViewer
{
    /// <summary>
    /// 複数選択ができるツリービュー。
    /// A click selects one node, Ctrl+click adds or removes a node and Shift+click selects the
    /// visible nodes from the last clicked node to the clicked one. The TreeView's own
    /// SelectedNode stays the last clicked node, so AfterSelect and SelectedNode still serve the
    /// callers that work on one node; SelectedNodes holds the whole selection.
    /// </summary>
    public class MultiSelectTreeview : TreeView
    {
        /// <summary>
        /// 選択中のノード
        /// </summary>
        private List<TreeNode> m_SelectedNodes = new List<TreeNode>();

        /// <summary>
        /// Shift+クリックの範囲の起点
        /// </summary>
        private TreeNode m_AnchorNode = null;

        /// <summary>
        /// 選択中のノード（設定すると選択し直す）
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            get { return m_SelectedNodes; }
            set
            {
                SetHighlight(false);
                m_SelectedNodes = (value != null) ? new List<TreeNode>(value) : new List<TreeNode>();
                SetHighlight(true);
            }
        }

        /// <summary>
        /// 選択ノード。設定すると、そのノードだけを選択する。
        /// </summary>
        public new TreeNode SelectedNode
        {
            get { return base.SelectedNode; }
            set
            {
                base.SelectedNode = value;
                SelectNode(value, Keys.None);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Only a mouse click uses the modifier keys; keyboard and code select one node.
            SelectNode(e.Node, (e.Action == TreeViewAction.ByMouse) ? Control.ModifierKeys : Keys.None);
            base.OnAfterSelect(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A click on the node that is already the TreeView's selection raises no AfterSelect,
            // so the selection is updated here for that node.
            TreeNode clNode = GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Left && clNode != null && clNode == base.SelectedNode)
            {
                SelectNode(clNode, Control.ModifierKeys);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 修飾キーに応じて選択を更新する
        /// </summary>
        private void SelectNode(TreeNode clNode, Keys eModifier)
        {
            SetHighlight(false);
            if (clNode == null)
            {
                m_SelectedNodes.Clear();
                m_AnchorNode = null;
            }
            else if ((eModifier & Keys.Control) == Keys.Control)
            {
                if (!m_SelectedNodes.Remove(clNode))
                {
                    m_SelectedNodes.Add(clNode);
                }
                m_AnchorNode = clNode;
            }
            else if ((eModifier & Keys.Shift) == Keys.Shift && m_AnchorNode != null && m_AnchorNode.TreeView == this)
            {
                m_SelectedNodes = GetVisibleRange(m_AnchorNode, clNode);
            }
            else
            {
                m_SelectedNodes.Clear();
                m_SelectedNodes.Add(clNode);
                m_AnchorNode = clNode;
            }
            SetHighlight(true);
        }

        /// <summary>
        /// 表示中のノードのうち、２つのノードの間（両端を含む）を上から順に返す
        /// </summary>
        private List<TreeNode> GetVisibleRange(TreeNode clNode1, TreeNode clNode2)
        {
            List<TreeNode> clList = new List<TreeNode>();
            bool bIn = false;
            for (TreeNode clNode = (Nodes.Count > 0) ? Nodes[0] : null; clNode != null; clNode = clNode.NextVisibleNode)
            {
                bool bEnd = (clNode == clNode1 || clNode == clNode2);
                if (bEnd || bIn)
                {
                    clList.Add(clNode);
                }
                if (bEnd)
                {
                    // The range closes at the second end; when both ends are one node it is one node.
                    if (bIn || clNode1 == clNode2)
                    {
                        break;
                    }
                    bIn = true;
                }
            }
            return clList;
        }

        /// <summary>
        /// 選択中のノードを選択色で表示する（false なら元の色に戻す）
        /// </summary>
        private void SetHighlight(bool bOn)
        {
            foreach (TreeNode clNode in m_SelectedNodes)
            {
                clNode.BackColor = bOn ? SystemColors.Highlight : Color.Empty;
                clNode.ForeColor = bOn ? SystemColors.HighlightText : Color.Empty;
            }
        }
    }
}
