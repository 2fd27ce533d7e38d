using System;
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
    /// The Viewer's side panels on a model opened from a .vns (tests/Data/Viewer/Panels/Bridge.vns, the
    /// VnModel XML as MM3D writes it): four members (主桁\G1\ウェブ M1, 主桁\G2\ウェブ M2, 床版\床版1 M3 of
    /// concrete, 横桁\C1 M4), their clashes M1-M3 and near hits M1-M2, M2-M3, one route line.
    /// </summary>
    internal static class Panels
    {
        /// <summary>Opens a fresh copy of the model as the Viewer reads a dropped or chosen file.</summary>
        internal static string Open()
        {
            Form_MainFrame frame = ViewerApp.MainFrame;
            string vns = Path.Combine(ViewerApp.TempDir("Panels"), "Bridge.vns");
            System.IO.File.Copy(Path.Combine("Data", "Viewer", "Panels", "Bridge.vns"), vns);
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            ViewerApp.Pump();
            return vns;
        }

        internal static int Id(string sName)
        {
            using (VVL_AnsiString name = new VVL_AnsiString { sString = sName })
            using (VVL_LONGs ids = new VVL_LONGs())
            {
                Assert.Equal(0, Bridge_Library.Apli_SerchTable.Serch_Equal(name, ids));
                return ids.Get(0);
            }
        }

        internal static TreeNode Node(TreeNodeCollection nodes, params string[] path)
        {
            TreeNode node = null;
            foreach (string s in path)
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == s);
                nodes = node.Nodes;
            }
            return node;
        }

        internal static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        internal static ToolStripItem Tool(string key)
        {
            return Items(ViewerApp.MainFrame).Single(i => i.Name == key);
        }

        static IEnumerable<ToolStripItem> Items(Control control)
        {
            if (control is ToolStrip)
                foreach (ToolStripItem item in All(((ToolStrip)control).Items)) yield return item;
            foreach (Control child in control.Controls)
                foreach (ToolStripItem item in Items(child)) yield return item;
        }

        static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                if (item is ToolStripDropDownItem)
                    foreach (ToolStripItem sub in All(((ToolStripDropDownItem)item).DropDownItems)) yield return sub;
            }
        }

        /// <summary>
        /// Answers the modal dialogs that the next action opens, in order, as a user would: each reply
        /// gets the shown dialog and returns false while it is not the one it expects.
        /// </summary>
        internal static void Answer(params Func<Form, bool>[] replies)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(replies);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null && queue.Count > 0 && queue.Peek()(dialog)) queue.Dequeue();
                if (queue.Count == 0)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }

        /// <summary>A reply that presses the dialog's button with that result (Mono's message box names its buttons by it).</summary>
        internal static Func<Form, bool> Press(DialogResult result)
        {
            return f =>
            {
                Button button = Buttons(f).FirstOrDefault(b => b.DialogResult == result || b.Text.Replace("&", "") == result.ToString());
                if (button == null) return false;
                button.PerformClick();
                return true;
            };
        }

        /// <summary>A reply that types into the Viewer's text-input dialog and presses OK.</summary>
        internal static Func<Form, bool> Type(string text)
        {
            return f =>
            {
                if (!(f is Form_EditText)) return false;
                ((Form_EditText)f).textBox1.Text = text;
                return Press(DialogResult.OK)(f);
            };
        }

        /// <summary>A reply that enters a file name in Mono's file dialog and presses its open/save button.</summary>
        internal static Func<Form, bool> FileName(FileDialog dialog, string path)
        {
            return f =>
            {
                FieldInfo form = typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance);
                if (form.GetValue(dialog) != f) return false;
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                return true;
            };
        }

        static IEnumerable<Button> Buttons(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c is Button) yield return (Button)c;
                foreach (Button b in Buttons(c)) yield return b;
            }
        }

        /// <summary>Scrolls a scroll bar to a value as the user's drag does (Value, then the Scroll event).</summary>
        internal static void Scroll(ScrollBar bar, int value)
        {
            bar.Value = value;
            typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, value) });
        }

        internal static double[] Eye()
        {
            using (VVL_DPOINT3 eye = new VVL_DPOINT3())
            using (VVL_DPOINT3 target = new VVL_DPOINT3())
            {
                Bridge_Library.Apli_MainView.GetViewpoint(4, eye, target, null);
                return new[] { eye.x, eye.y, eye.z, target.x, target.y, target.z };
            }
        }

        internal static unsafe double[] ClipPlane(int no)
        {
            double[] plane = new double[4];
            fixed (double* p = plane)
            {
                return VVL_ViewManage.GetClipping(4, no, p) == 0 ? plane : null;
            }
        }
    }

    public class LayerPanelTests
    {
        [Fact]
        public void TheTreesShowTheMembersOfTheOpenedFileByPathAndByProperty()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();

            TreeNode top = layer.treeView_Struct.Nodes[0];
            Assert.Equal("テスト橋", top.Text);
            Assert.Equal(new[] { "主桁", "床版", "横桁" }, Panels.Texts(top.Nodes));
            Assert.Equal(new[] { "G1", "G2" }, Panels.Texts(Panels.Node(top.Nodes, "主桁").Nodes));
            Assert.Equal(0, Panels.Node(top.Nodes, "主桁", "G1", "ウェブ").ImageIndex);

            // A member shows its properties in the memo panel; a folder shows the job's data.
            layer.treeView_Struct.SelectedNode = Panels.Node(top.Nodes, "主桁", "G1", "ウェブ");
            Assert.Equal("＜個別部材プロパティ情報＞\n材質=SM400\n重量=1200.5\n内部番号=101", FormControl_Memo.GetText());
            layer.treeView_Struct.SelectedNode = Panels.Node(top.Nodes, "主桁");
            Assert.Equal("＜全体情報＞\n工事名　＝テスト橋\n会社名　＝第一工場\n工事符号＝T-01", FormControl_Memo.GetText());

            // The property tree: the file's hidden property (内部番号) is not offered.
            Assert.Equal(new object[] { "材質", "重量" }, layer.comboBox_SubType.Items.Cast<object>().ToArray());
            layer.comboBox_Type.SelectedIndex = 1;
            layer.comboBox_SubType.SelectedItem = "材質";
            TreeNode material = layer.treeView_Property.Nodes[0];
            Assert.Equal("材質", material.Text);
            Assert.Equal(new[] { "SM400", "コンクリート", "SS400" }, Panels.Texts(material.Nodes));
            Assert.Equal(new[] { "G1", "G2" }, Panels.Texts(Panels.Node(material.Nodes, "SM400", "主桁").Nodes));
            Assert.Equal(new[] { "床版" }, Panels.Texts(Panels.Node(material.Nodes, "コンクリート").Nodes));
            layer.comboBox_Type.SelectedIndex = 0;
        }

        [Fact]
        public unsafe void ThePopupMenuActsOnTheMembersUnderTheChosenNode()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            TreeNode girders = Panels.Node(layer.treeView_Struct.Nodes[0].Nodes, "主桁");
            layer.treeView_Struct.SelectedNode = girders;
            int g1 = Panels.Id("主桁\\G1\\ウェブ"), g2 = Panels.Id("主桁\\G2\\ウェブ"), slab = Panels.Id("床版\\床版1");
            int show, clear;

            layer.Popup_NoShow.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g1, &show, &clear);
            Assert.Equal(0, show);
            Bridge_Library.Apli_Data.GetColMatInfo(slab, &show, &clear);
            Assert.Equal(1, show);
            Assert.Equal(1, Panels.Node(girders.Nodes, "G2", "ウェブ").ImageIndex);

            layer.Popup_Clear.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g2, &show, &clear);
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });
            Assert.Equal(2, Panels.Node(girders.Nodes, "G2", "ウェブ").ImageIndex);
            layer.Popup_NotClear.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g2, &show, &clear);
            Assert.Equal(0, clear);

            // The weight of the members under the node, from their 重量 property.
            layer.Popup_Weight.PerformClick();
            Assert.Equal("＜重量計算情報＞\n総重量 = 2000.5\n計算部材数 = 2", FormControl_Memo.GetText());

            // Pick takes the members under the node; zoom looks at the middle of their extent.
            layer.Popup_Pick.PerformClick();
            using (VVL_LONGs picks = new VVL_LONGs())
            {
                Bridge_Library.Apli_Data.GetPickInfo(picks);
                Assert.Equal(new[] { g1, g2 }, Enumerable.Range(0, (int)picks.nCount).Select(i => picks.Get(i)).ToArray());
            }
            layer.Popup_Zoom.PerformClick();
            Assert.Equal(new[] { 5.0, 3.5, 0.5 }, Panels.Eye().Skip(3).ToArray());

            // Colour: the colour dialog's choice is given to the members under the node, and reset.
            Panels.Answer(Panels.Press(DialogResult.OK));
            layer.Popup_Color.PerformClick();
            Assert.True(VenusEngine.Vns.Member(g1).Color >= 0);
            layer.Popup_ColorReset.PerformClick();
            Assert.Equal(-1, VenusEngine.Vns.Member(g1).Color);
        }

        [Fact]
        public void TheSearchFindsMembersByAWildcardAndF3StepsThroughThem()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            layer.treeView_Struct.SelectedNode = null;

            Panels.Answer(Panels.Type("*ウェブ"), Panels.Press(DialogResult.OK));
            layer.Popup_Serch.PerformClick();

            Assert.Equal("<\"*ウェブ\"で検索した結果>\n2件ヒットしました\n\n主桁\\G1\\ウェブ\n主桁\\G2\\ウェブ", FormControl_Memo.GetText());
            FormControl_Layer.KeyDown(Keys.F3);
            Assert.Equal("主桁\\G1\\ウェブ", FormControl_Layer.GetSelectedNodePath());
            FormControl_Layer.KeyDown(Keys.F3);
            Assert.Equal("主桁\\G2\\ウェブ", FormControl_Layer.GetSelectedNodePath());
        }
    }
}

namespace Tests.Viewer
{
    public class HitTabTests
    {
        [Fact]
        public unsafe void TheHitTabListsTheFilesClashesAndKeepsTheirCheckedFlags()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            Form_Hit hit = ViewerApp.Form<Form_Hit>();
            TreeView partners = ViewerApp.Form<Form_Model>().treeView_BeHit;
            int g1 = Panels.Id("主桁\\G1\\ウェブ"), g2 = Panels.Id("主桁\\G2\\ウェブ"), c1 = Panels.Id("横桁\\C1");

            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            Assert.Equal(2, layer.comboBox_Type.SelectedIndex);
            TreeNode top = layer.treeView_Hit.Nodes[0];
            Assert.Equal("干渉部材", top.Text);
            TreeNode member = Panels.Node(top.Nodes, "主桁", "G1", "ウェブ(1：1)");
            Assert.Equal(new[] { "ウェブ(0：2)" }, Panels.Texts(Panels.Node(top.Nodes, "主桁", "G2").Nodes));
            Assert.Equal(new[] { "床版1(1：1)" }, Panels.Texts(Panels.Node(top.Nodes, "床版").Nodes));

            // The depth lists: clashes longest first; near hits (近傍) and near hits of concrete (被り) shortest first.
            Form_MainFrame frame = ViewerApp.MainFrame;
            Assert.Equal(new[] { "12mm,M1", "12mm,M3" }, frame.listBox1.Items.Cast<string>().Select(s => s.Substring(0, 7)).ToArray());
            frame.comboBox1.SelectedItem = "被り";
            Assert.Equal(new[] { "25mm,M3" }, frame.listBox1.Items.Cast<string>().Select(s => s.Substring(0, 7)).ToArray());
            frame.comboBox1.SelectedItem = "干渉";

            // A hit given without coordinates (±0) gets its point where the two members meet.
            using (VVL_DPOINT3s pnts = new VVL_DPOINT3s())
            using (VVL_DPOINT3 p = new VVL_DPOINT3())
            {
                Assert.Equal(0, VVL_ReadData_XML_Bridge.GetMemberHitData(g2, 0, null, null, null, null, null, null, pnts, null));
                pnts.Get(1, p);
                Assert.Equal(new[] { 5.0, 6, 1 }, new[] { p.x, p.y, p.z });
            }

            // The chosen member's partners; the next button steps to each hit and shows where it is.
            layer.treeView_Hit.SelectedNode = member;
            Assert.Equal("「ウェブ(1：1)」と干渉している部材", partners.Nodes[0].Text);
            Panels.Tool("Ribbon_Hit_State2").PerformClick();
            Assert.Equal("床版1", partners.SelectedNode.Text);
            Assert.Equal("床版1", ((Infragistics.Win.UltraWinToolbars.TextBoxTool)frame.ultraToolbarsManager1.Tools["Ribbon_Hit_Item2"]).Text);
            Assert.Equal(new[] { 5.0, 1, 0.5 }, Panels.Eye().Skip(3).ToArray());
            int show, clear;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(0, show);

            // Checking a hit keeps its flag with the plan; the member is marked when all its hits are.
            Bridge_Library.Apli_Plan.SavePlan(new VVL_AnsiString { sString = Path.Combine(ViewerApp.TempDir("PanelsPlan"), "p.vnp") });
            Panels.Tool("Ribbon_Hit_Check").PerformClick();
            int check;
            VVL_ReadData_XML_Bridge.GetMemberHitCheckData(g1, 0, &check, (VVL_LONGs)null);
            Assert.Equal(1, check);
            Assert.Equal(1, Module1.VI_InqPlanSave());
            Assert.Equal(5, partners.SelectedNode.ImageIndex);
            Assert.Equal(4, member.ImageIndex);
            Panels.Tool("Ribbon_Hit_State2").PerformClick();
            Assert.Equal("ウェブ", partners.SelectedNode.Text);
            Panels.Tool("Ribbon_Hit_Check").PerformClick();
            Assert.Equal(7, member.ImageIndex);

            // Leaving out clashes lists near hits only.
            Panels.Tool("Ribbon_Hit_OpHit").PerformClick();
            Assert.Equal(new[] { "ウェブ(0：1)" }, Panels.Texts(Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "主桁", "G1").Nodes));
            Panels.Tool("Ribbon_Hit_OpHit").PerformClick();
            Assert.True(hit.checkBox1.Checked);
        }

        [Fact]
        public unsafe void OtherMembersAreHiddenOrSeeThroughAsTheRibbonSays()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            int c1 = Panels.Id("横桁\\C1"), show, clear;
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            TreeNode member = Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "床版", "床版1(1：1)");

            Panels.Tool("Ribbon_Hit_All").PerformClick();
            layer.treeView_Hit.SelectedNode = member;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });

            Panels.Tool("Ribbon_Hit_All").PerformClick();
            layer.treeView_Hit.SelectedNode = null;
            layer.treeView_Hit.SelectedNode = member;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(0, show);
        }

        [Fact]
        public void TheHitReportWritesOneImageForEachHitNamedByTheTwoMembers()
        {
            Panels.Open();
            string dir = ViewerApp.TempDir("HitReport");
            Directory.CreateDirectory(Path.Combine(dir, "HitReportImage"));
            File.WriteAllText(Path.Combine(dir, "HitReportImage", "old.jpg"), "");

            // Behind the folder dialog of Ribbon_Menu_OutHitReport.
            FormControl_Hit.OutPutHitReportImage(0, VVL_FLAG.VVL_ON, dir);

            string[] files = Directory.GetFiles(Path.Combine(dir, "HitReportImage")).Select(Path.GetFileName).OrderBy(f => int.Parse(f.Split('_')[0])).ToArray();
            Assert.Equal(new[] { "1_M1-M3.jpg", "2_M1-M2.jpg", "3_M2-M1.jpg", "4_M2-M3.jpg", "5_M3-M1.jpg", "6_M3-M2.jpg" }, files);
            using (Image image = Image.FromFile(Path.Combine(dir, "HitReportImage", files[0])))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            }
        }
    }
}
