/*
 * Checks that placed models and copies of clashing members follow the show state set from the
 * layer panel's hit tree and copy tree. Choosing a copy shows that copy and hides the other one.
 * Choosing a hit node hides the placed model and both copies. Switching the tree type away from
 * the hit tree shows them all again. The test ends by deleting both copies and the placed model it
 * made.
 */
using System.Linq;
using System.Windows.Forms;
using Bridge_Library;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>Placed models and copies (VenusViewer Apli_Data.ShowControl2) shown and hidden with the members.</summary>
    public class PlacedShowTests : PanelTest
    {
        private static unsafe int[] Shown(params int[] iEntyIds)
        {
            return iEntyIds.Select(i =>
            {
                int iShow;
                // The call must return 0 for each id. Only the show flag is asked for; null is
                // passed for the clear flag.
                Assert.Equal(0, Apli_Data.GetColMatInfo(i, &iShow, null));
                return iShow;
            }).ToArray();
        }

        /// <summary>
        /// On Bridge.vns a placed model and copies of the clashing 主桁\G1\ウェブ and 床版\床版1, made by the hit
        /// tree's copy menu; the members outside a hit are hidden (Ribbon_Hit_AllNoShow).
        /// </summary>
        [Fact]
        public void TheChosenCopyAloneIsShownAndAHitHidesPlacedModelsAndCopiesTillTheHitTreeIsLeft()
        {
            Panels.Open();
            Placed.Put("PutForm_Item0", "600");
            int iPut = (int)Placed.Nodes[Placed.Nodes.Count - 1].Tag;
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();
            // Members outside a hit are hidden before the hit tree is opened and copied from.
            Panels.Raise("Ribbon_Hit_AllNoShow");
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            TreeNode clG1 = Panels.Node(clLayer.treeView_Hit.Nodes[0].Nodes, "主桁", "G1", "ウェブ(1：1)");
            clLayer.treeView_Hit.SelectedNode = clG1;
            // Copying from the hit tree adds a node to the placed form's copy tree. The hit node's
            // "(1：1)" suffix is not part of the copy's text.
            clLayer.Popup_Copy.PerformClick();
            clLayer.treeView_Hit.SelectedNode = Panels.Node(clLayer.treeView_Hit.Nodes[0].Nodes, "床版", "床版1(1：1)");
            clLayer.Popup_Copy.PerformClick();
            TreeView clTree = Placed.Form.treeView_Copy;
            // The last two nodes under the copy tree's root are taken as the two copies just made.
            // The text check on the next line confirms this order.
            TreeNode[] clCopies = clTree.Nodes[0].Nodes.Cast<TreeNode>().Skip(clTree.Nodes[0].Nodes.Count - 2).ToArray();
            Assert.Equal(new[] { "主桁\\G1\\ウェブ", "床版\\床版1" }, clCopies.Select(n => n.Text));
            int iCopy1 = (int)clCopies[0].Tag, iCopy2 = (int)clCopies[1].Tag;

            clTree.SelectedNode = clCopies[0];
            // The UI is pumped before the flags are read, so the selection's effect is checked
            // after it has been handled.
            ViewerApp.Pump();
            Assert.Equal(new[] { 1, 0 }, Shown(iCopy1, iCopy2));

            clLayer.treeView_Hit.SelectedNode = clG1;
            // Selecting the hit node again hides the placed model and both copies, including the
            // copy that was just shown.
            Assert.Equal(new[] { 0, 0, 0 }, Shown(iPut, iCopy1, iCopy2));
            // Type index 0 leaves the hit tree. Once pumped, the placed model and both copies read
            // as shown.
            clLayer.comboBox_Type.SelectedIndex = 0;
            ViewerApp.Pump();
            Assert.Equal(new[] { 1, 1, 1 }, Shown(iPut, iCopy1, iCopy2));

            foreach (TreeNode clCopy in clCopies)
            {
                // Each copy is selected before its delete item is clicked, because the copy tree's
                // menu acts on the selected node.
                clTree.SelectedNode = clCopy;
                Placed.Menu(Placed.Form.contextMenuStrip2, Placed.Form.Popup_DelCopy);
            }
            // The placed model's node is found by its entity id rather than by position, since
            // other placed nodes may come before it.
            Placed.Form.treeView_Put.SelectedNode = Placed.Nodes.Cast<TreeNode>().Single(n => (int)n.Tag == iPut);
            Placed.Menu(Placed.Form.contextMenuStrip1, Placed.Form.Popup_Del);
        }
    }
}
