/*
 * Exercises two bookmark and model-panel features on the opened sample data. A bookmark's stored
 * show state is replayed after the layer panel has undone it: first from the live list, then from
 * a bookmark read back from a saved .vnm file. Zoom on a placed model, and choosing a moved copy,
 * are checked through the eye's target point. Both tests drive the real menus and read the engine
 * state straight afterwards.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;
using Viewer;
using Xunit;
using FormControl_CopyModel = Viewer.FormControl_CopyModel;

namespace Tests.Viewer
{
    public class BookmarkShowStateTests : PanelTest
    {
        /// <summary>The layer panel's menu on the members under a node of the structure tree.</summary>
        static void Layer(string sNode, params ToolStripItem[] clItems)
        {
            // The layer panel's menus act on the structure tree's selection, so a node is selected
            // before any item is clicked.
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();
            TreeNode clTop = clLayer.treeView_Struct.Nodes[0];
            // A null name selects the top node, so the items act on every member. Otherwise the
            // child of the top node named sNode is chosen.
            clLayer.treeView_Struct.SelectedNode = sNode == null ? clTop : Panels.Node(clTop.Nodes, sNode);
            foreach (ToolStripItem clItem in clItems) clItem.PerformClick();
        }

        /// <summary>主桁\G1\ウェブ shown, 床版\床版1 see-through, 床版\床版1's colour.</summary>
        static unsafe int[] State()
        {
            // The returned values are the web's show flag, the slab's clear flag and the slab's
            // colour. After a colour reset the colour is -1.
            int iShow, iClear, iSlabShow, iSlabClear, iSlab = Panels.Id("床版\\床版1");
            Apli_Data.GetColMatInfo(Panels.Id("主桁\\G1\\ウェブ"), &iShow, &iClear);
            Apli_Data.GetColMatInfo(iSlab, &iSlabShow, &iSlabClear);
            return new[] { iShow, iSlabClear, VenusEngine.Vns.Member(iSlab).Color };
        }

        /// <summary>Everything shown, opaque and uncoloured from the layer panel, then the bookmark replayed.</summary>
        static int[] ResetAndReplay(Form_BookMark clForm, ListViewItem clItem)
        {
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();
            // Show, not-clear and colour reset on the top node undo all three settings, giving 1,
            // 0, -1. The replay below passes only if the bookmark restores them.
            Layer(null, clLayer.Popup_Show, clLayer.Popup_NotClear, clLayer.Popup_ColorReset);
            Assert.Equal(new[] { 1, 0, -1 }, State());
            clItem.Selected = true;
            clForm.Popup_Do.PerformClick();
            return State();
        }

        [Fact]
        public void ABookmarksShowStateBringsBackHiddenSeeThroughAndColouredMembersAlsoFromItsFile()
        {
            Panels.Open();
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();
            Form_BookMark clForm = ViewerApp.Form<Form_BookMark>();
            // Hiding 主桁 also hides G1's web beneath it, and 床版 is then made see-through.
            Layer("主桁", clLayer.Popup_NoShow);
            Layer("床版", clLayer.Popup_Clear);
            // The colour dialog is answered with OK, so whatever colour it offers is accepted. The
            // test only requires a colour of 0 or more.
            Dialogs.Answer(() => clLayer.Popup_Color.PerformClick(), f => Panels.Press(DialogResult.OK)(f));
            int[] iTaken = State();
            Assert.Equal(new[] { 0, 1 }, iTaken.Take(2));
            Assert.True(iTaken[2] >= 0);

            clForm.Popup_Add.PerformClick();
            ListViewItem clItem = clForm.listView1.Items[clForm.listView1.Items.Count - 1];
            clItem.Selected = true;
            // Mod_Show stores the current show state in the selected bookmark. That stored state
            // is what the replay is compared with.
            Dialogs.Answer(() => clForm.Popup_Mod_Show.PerformClick(), Dialogs.Press(DialogResult.OK));
            Assert.Equal(iTaken, ResetAndReplay(clForm, clItem));

            // Saved as .vnm and read back: the member's mat= and col= are the see-through material and the colour.
            string sVnm = Path.Combine(ViewerApp.TempDir("BookmarkShowState"), "表示.vnm");
            Dialogs.Answer(() => clForm.Popup_Save.PerformClick(), Dialogs.File(sVnm), Dialogs.Press(DialogResult.OK));
            System.Xml.XmlDocument clDoc = new System.Xml.XmlDocument();
            clDoc.Load(sVnm);
            System.Xml.XmlElement clSlab = (System.Xml.XmlElement)clDoc.SelectSingleNode("//Show/Item[@route='床版\\床版1']");
            // In the saved file, the slab's Item under Show is found by its route. Its mat equals
            // the member's current Material and its col equals the colour taken.
            Assert.Equal(new[] { VenusEngine.Vns.Member(Panels.Id("床版\\床版1")).Material, iTaken[2] }, new[] { int.Parse(clSlab.GetAttribute("mat")), int.Parse(clSlab.GetAttribute("col")) });
            Dialogs.Answer(() => clForm.Popup_Load.PerformClick(), Dialogs.File(sVnm), Dialogs.Press(DialogResult.OK));
            // After loading, the last bookmark in the list is replayed. It must give the same
            // state as before saving.
            Assert.Equal(iTaken, ResetAndReplay(clForm, clForm.listView1.Items.Cast<ListViewItem>().Last()));
        }
    }

    public class PlacedAndCopyZoomTests : PanelTest
    {
        /// <summary>On Bridge.vns: 横桁\C1 takes x 5..5.2, y 0..7, z 0.2..0.8 (m).</summary>
        [Fact]
        public void ZoomOnAPlacedModelLooksAtItsMiddleAndChoosingACopyLooksAtTheMovedCopy()
        {
            Panels.Open();
            Form_Model clForm = Placed.Form;
            Placed.Put("PutForm_Item0", "900", "1800", "450");
            TreeNode clNode = Placed.Nodes[Placed.Nodes.Count - 1];
            VVL_DPOINT3 clPos = Placed.Info((int)clNode.Tag, new VVL_DVECT3(), new VVL_DVECT3());
            clForm.treeView_Put.SelectedNode = clNode;
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Zoom);
            // The target is the model's position plus 0.9 on y, which is half of the 1800 passed
            // to Put. Both sides are rounded to 6 places so that floating-point error does not
            // fail the comparison.
            Assert.Equal(new[] { clPos.x, clPos.y + 0.9, clPos.z }.Select(d => System.Math.Round(d, 6)), Panels.Eye().Skip(3).Select(d => System.Math.Round(d, 6)));

            // A copy of 横桁\C1 (made from the hit list), moved 2000 mm along X, then chosen in the copy tree.
            FormControl_CopyModel.Form_CreateCopyMember(Panels.Id("横桁\\C1"), "M4", "横桁\\C1", "");
            // Creating the copy leaves it selected in the copy tree, so its node is taken from the
            // selection.
            TreeNode clCopy = clForm.treeView_Copy.SelectedNode;
            Dialogs.Answer(() => Placed.Menu(clForm.contextMenuStrip2, clForm.Popup_MoveCopy_X), Dialogs.Type("2000"));
            // The root is selected first so that choosing the copy again is a real selection
            // change, which makes the tree raise its after-select event.
            clForm.treeView_Copy.SelectedNode = clForm.treeView_Copy.Nodes[0];
            clForm.treeView_Copy.SelectedNode = clCopy;
            // C1's middle is (5.1, 3.5, 0.5), and moving it 2000 mm along X gives 7.1, 3.5, 0.5.
            Assert.Equal(new[] { 7.1, 3.5, 0.5 }, Panels.Eye().Skip(3).Select(d => System.Math.Round(d, 6)));
        }
    }
}
