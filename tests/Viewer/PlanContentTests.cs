using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// What a read gives the Viewer: the first view of data opened (Bridge.vns, see Panels), and a
    /// saved plan's view, placed model, copy and bookmarks.
    /// </summary>
    public class PlanContentTests : PanelTest
    {
        static Form_BookMark Marks
        {
            get { return ViewerApp.Form<Form_BookMark>(); }
        }

        /// <summary>A left click on the middle of the view.</summary>
        static void ClickMiddle()
        {
            Size clView = ViewerApp.MainView.ClientSize;
            User.Mouse("OnMouseDown", MouseButtons.Left, clView.Width / 2, clView.Height / 2);
            User.Mouse("OnMouseUp", MouseButtons.Left, clView.Width / 2, clView.Height / 2);
        }

        [Fact]
        public void DataOpenedFromTheCommandLineIsSeenAsTheInitialViewShowsItAndItsFirstBookmarkKeepsIt()
        {
            Assert.NotNull(ViewerApp.MainFrame);
            string sVns = Path.Combine(ViewerApp.TempDir("FirstView"), "Bridge.vns");
            File.Copy(Path.Combine("Data", "Viewer", "Panels", "Bridge.vns"), sVns);
            // The eye before looks away from where the model lies; the file is read as InitRun7 reads one named on the command line.
            Ui.SetViewPoint(100, 100, 100, 200, 200, 200);
            FieldInfo clLoad = typeof(Apli_Manager).GetField("sx_sLoadPath", BindingFlags.NonPublic | BindingFlags.Static);
            object oReserved = clLoad.GetValue(null);
            clLoad.SetValue(null, sVns);
            Apli_Manager.InitRun7();
            clLoad.SetValue(null, oReserved);
            ViewerApp.Pump();
            double[] dEye = Ui.ViewPoint();

            // 選択: the middle of the view shows the deck slab.
            User.Click("Ribbon_View_Mouse_Pick");
            ClickMiddle();
            Assert.Equal("選択位置を認識しました。", User.Status);
            Assert.Equal("床版\\床版1", FormControl_Layer.GetSelectedNodePath());
            User.Click("Ribbon_View_Mouse_View");

            Ui.SetViewPoint(100, 100, 100, 200, 200, 200);
            Assert.Equal(new[] { "ブックマーク1" }, Marks.listView1.Items.Cast<ListViewItem>().Select(i => i.Text));
            Marks.listView1.Items[0].Selected = true;
            Marks.Popup_Do.PerformClick();
            Assert.Equal(dEye, Ui.ViewPoint());

            Ui.SetViewPoint(100, 100, 100, 200, 200, 200);
            User.Click("Ribbon_View_ViewPoint_Init");
            Assert.Equal(dEye, Ui.ViewPoint());
        }

        /// <summary>The view, the placed models (position, scale, turn), the copies (move) and the bookmarks (view, position mark), as the panels show them.</summary>
        static List<string> Kept()
        {
            List<string> clKept = new List<string> { string.Join(",", Ui.ViewPoint()) };
            VVL_DPOINT3 clEye = new VVL_DPOINT3(), clRef = new VVL_DPOINT3();
            VVL_DVECT3 clScale = new VVL_DVECT3(), clRot = new VVL_DVECT3();
            foreach (TreeNode clNode in Placed.Nodes)
            {
                VVL_DPOINT3 clPos = Placed.Info((int)clNode.Tag, clScale, clRot);
                clKept.Add(clNode.Text + ":" + string.Join(",", clPos.x, clPos.y, clPos.z, clScale.u, clScale.v, clScale.n, clRot.v));
            }
            foreach (TreeNode clNode in Placed.Form.treeView_Copy.Nodes[0].Nodes)
            {
                Placed.Form.treeView_Copy.SelectedNode = clNode;
                Ui.Menu(Placed.Form.contextMenuStrip2);
                clKept.Add(clNode.Text + ":" + Placed.Form.Popup_MoveCopy_X.Text);
            }
            foreach (ListViewItem clItem in Marks.listView1.Items)
            {
                int iInversion, iShow;
                Bridge_Library.Apli_LogData.GetViewPointData((int)clItem.Tag, clEye, clRef, clScale, out iInversion);
                string sView = string.Join(",", clEye.x, clEye.y, clEye.z, clRef.x, clRef.y, clRef.z);
                bool bPos = Bridge_Library.Apli_LogData.GetPosData((int)clItem.Tag, out iShow, clEye, clRot) == 0;
                clKept.Add(clItem.Text + ":" + sView + (bPos ? " 位置:" + string.Join(",", iShow, clEye.x, clEye.y, clEye.z) : ""));
            }
            return clKept;
        }

        [Fact]
        public void ASavedPlanOpensInANewStartWithItsViewPlacedModelCopyAndBookmarks()
        {
            Panels.Open();
            Form_Layer clLayer = ViewerApp.Form<Form_Layer>();

            // A second bookmark from the side, its position mark on the member in the middle of the view (横桁\C1, x 5.2).
            User.Click("Ribbon_View_ViewPoint_Side");
            Marks.Popup_Add.PerformClick();
            Marks.listView1.Items[1].Selected = true;
            Marks.Popup_Mod_Pos.PerformClick();
            ClickMiddle();
            Placed.Put("PutForm_Item0", "900", "1800", "450");
            // A copy of a clashing member, moved 1.5 m along X.
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            clLayer.treeView_Hit.SelectedNode = Panels.Node(clLayer.treeView_Hit.Nodes[0].Nodes, "主桁", "G1", "ウェブ(1：1)");
            clLayer.Popup_Copy.PerformClick();
            Dialogs.Answer(() => Placed.Menu(Placed.Form.contextMenuStrip2, Placed.Form.Popup_MoveCopy_X), Dialogs.Type("1500"));
            List<string> clSaved = Kept();
            Assert.Equal(5, clSaved.Count);
            Assert.StartsWith("人:", clSaved[1]);
            Assert.EndsWith(":x:1500mm", clSaved[2]);
            Assert.Equal(new[] { "ブックマーク1:", "ブックマーク2:" }, clSaved.Skip(3).Select(s => s.Substring(0, s.IndexOf(':') + 1)));
            Assert.Contains(" 位置:1,5.2,", clSaved[4]);

            string sVnp = Path.Combine(ViewerApp.TempDir("PlanContent"), "計画.vnp");
            User.FileDialog(() => Ui.Tool("Ribbon_Menu_SaveFile"), Dialogs.File(sVnp));
            Assert.Equal("ファイルを書込みました。", User.Status);

            // A new start reads its reserved data: none of the plan's things are there.
            FormControl_MainFrame.FileRead(ViewerApp.ReservedPlan);
            Assert.Equal(2, Kept().Count);
            User.FileDialog(() => Ui.Tool("Ribbon_Menu_ReadPlan"), Dialogs.File(sVnp));

            Assert.Equal("ファイルを読込みました。", User.Status);
            Assert.Equal(clSaved, Kept());
            User.Click("Ribbon_View_ViewPoint_Init");
            TreeNode clCopy = Placed.Form.treeView_Copy.SelectedNode;
            Placed.Form.treeView_Copy.SelectedNode = null;
            Placed.Form.treeView_Copy.SelectedNode = clCopy;
            // The copy chosen fits the view to its source member (x 0..10, y 0..2, z 0..1) moved 1.5 m.
            Assert.Equal(new[] { 6.5, 1, 0.5 }, Ui.ViewPoint().Skip(3).Select(d => System.Math.Round(d, 9)));
        }
    }
}
