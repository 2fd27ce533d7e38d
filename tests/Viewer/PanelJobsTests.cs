/*
 * Checks the Viewer's side panels against one bridge model. Each test opens a fresh copy through
 * Panels.Open, drives the layer, hit, bookmark, box-clip, plan-view and route panels through their
 * controls, and reads the resulting state back through library and engine calls. Panels holds the
 * shared helpers: tree and tool lookups, reflection that raises tool clicks and scroll events, and
 * a timer-driven queue that answers the modal dialogs a click opens. Answer has to be set up
 * before the click, because the click does not return until its dialog closes. PanelTest's Dispose
 * reloads the reserved plan after each test, so every test starts from the same Viewer state.
 */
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
    /// <summary>After each test the Viewer reads its reserved plan again, as the start left it.</summary>
    public abstract class PanelTest : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance of the test class per test and disposes it when the test ends,
        /// so this reload runs after every test in the derived classes. It drops the model, hit
        /// flags, bookmarks and clipping that the test left behind.
        /// </summary>
        public void Dispose()
        {
            FormControl_MainFrame.FileRead(ViewerApp.ReservedPlan);
        }
    }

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
            // The test reads a copy in its own temp folder. File.Copy throws if a Bridge.vns
            // already exists there, so the folder must not hold one from an earlier run.
            string vns = Path.Combine(ViewerApp.TempDir("Panels"), "Bridge.vns");
            System.IO.File.Copy(Path.Combine("Data", "Viewer", "Panels", "Bridge.vns"), vns);
            // FileRead returns a VVL_RC result. Anything other than OK fails the test here, before
            // any panel is checked.
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            ViewerApp.Pump();
            return vns;
        }

        /// <summary>
        /// Turns a full member path such as "主桁\\G1\\ウェブ" into the member id. A nonzero return from
        /// Serch_Equal fails the test. When several ids come back, the first one is taken.
        /// </summary>
        internal static int Id(string sName)
        {
            using (VVL_AnsiString name = new VVL_AnsiString { sString = sName })
            using (VVL_LONGs ids = new VVL_LONGs())
            {
                Assert.Equal(0, Bridge_Library.Apli_SerchTable.Serch_Equal(name, ids));
                return ids.Get(0);
            }
        }

        /// <summary>
        /// Walks the path one level at a time, going down into the chosen node's children each
        /// time. Single throws when no child or more than one child has that text, so a missing or
        /// duplicated name fails the lookup. An empty path returns null.
        /// </summary>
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

        /// <summary>
        /// Returns the texts in tree order, so the assertions that use it check the order of the
        /// children as well as their names.
        /// </summary>
        internal static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        internal static ToolStripItem Tool(string key)
        {
            // Searches every strip of the main frame, flattened by Ui.Items. Single requires
            // exactly one item with that name across all of them.
            return Ui.Strips(ViewerApp.MainFrame).SelectMany(s => Ui.Items(s.Items)).Single(i => i.Name == key);
        }

        /// <summary>Raises the ribbon's tool click for a tool that no ribbon group shows, as the stand-in raises it.</summary>
        internal static void Raise(string key)
        {
            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager = ViewerApp.MainFrame.ultraToolbarsManager1;
            // The event args have no public constructor, so they are built through the non-public
            // one with the tool. The private ToolClick delegate is then read and invoked directly,
            // which calls each handler attached to it, just as a real click would.
            object args = Activator.CreateInstance(typeof(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { manager.Tools[key] }, null);
            ((Delegate)manager.GetType().GetField("ToolClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager)).DynamicInvoke(manager, args);
        }

        /// <summary>
        /// Answers the modal dialogs that the next action opens, in order, as a user would: each reply
        /// gets the shown dialog and returns false while it is not the one it expects.
        /// </summary>
        internal static void Answer(params Func<Form, bool>[] replies)
        {
            // The replies are kept in order. Only the one at the head is tried on each tick, so a
            // later reply never acts on a dialog meant for an earlier one.
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(replies);
            // This is a Windows Forms timer, so it ticks on the UI thread. That thread keeps
            // pumping messages inside a modal dialog's loop, which lets the replies act while the
            // click that opened the dialog is still waiting to return.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last open modal, visible form is the most recently shown dialog. When a
                // message box appears on top of a file dialog, the message box is the one chosen.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                // A reply that returns false stays at the head and is tried again on the next
                // tick, 50 ms later. With no dialog open, nothing is done.
                if (dialog != null && queue.Count > 0 && queue.Peek()(dialog)) queue.Dequeue();
                // The timer stops and is disposed only once every reply has acted.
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
                // A button matches either by its DialogResult or by its text with the & mnemonic
                // removed, compared with the enum name. For example, a button labelled "&OK"
                // matches DialogResult.OK.
                Button button = Buttons(f).FirstOrDefault(b => b.DialogResult == result || b.Text.Replace("&", "") == result.ToString());
                // Returning false when there is no such button makes Answer retry on a later tick,
                // for example while the dialog is still building its controls.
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
                // Any other dialog is left alone, so this reply waits until the text-input form is
                // the one on top.
                if (!(f is Form_EditText)) return false;
                ((Form_EditText)f).textBox1.Text = text;
                // Once the text is set, the same button search as Press is used to close the form
                // with OK.
                return Press(DialogResult.OK)(f);
            };
        }

        /// <summary>A reply that enters a file name in Mono's file dialog and presses its open/save button.</summary>
        internal static Func<Form, bool> FileName(FileDialog dialog, string path)
        {
            return f =>
            {
                // FileDialog keeps its window in a private field. Comparing it with the shown form
                // by reference makes sure the name goes into this dialog and not into some other
                // modal form.
                FieldInfo form = typeof(FileDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance);
                if (form.GetValue(dialog) != f) return false;
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                return true;
            };
        }

        /// <summary>
        /// Depth-first search: each button is yielded before the buttons found inside its own child
        /// controls, and siblings come in their Controls order.
        /// </summary>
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
            // Setting Value does not raise Scroll, so the protected OnScroll is invoked with
            // ThumbPosition to run the panel's Scroll handlers. A value outside Minimum..Maximum
            // throws when it is assigned.
            bar.Value = value;
            typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, value) });
        }

        /// <summary>
        /// Returns six numbers, the eye's x, y, z followed by the target's x, y, z. Callers take
        /// the target with Skip(3) and the eye with Take(3).
        /// </summary>
        internal static double[] Eye()
        {
            using (VVL_DPOINT3 eye = new VVL_DPOINT3())
            using (VVL_DPOINT3 target = new VVL_DPOINT3())
            {
                Bridge_Library.Apli_MainView.GetViewpoint(4, eye, target, null);
                return new[] { eye.x, eye.y, eye.z, target.x, target.y, target.z };
            }
        }

        /// <summary>
        /// The array is pinned so that GetClipping can write the plane's four coefficients straight
        /// into it. A nonzero return gives null, which the box-clip test expects once the clipping
        /// is deleted.
        /// </summary>
        internal static unsafe double[] ClipPlane(int no)
        {
            double[] plane = new double[4];
            fixed (double* p = plane)
            {
                return VVL_ViewManage.GetClipping(4, no, p) == 0 ? plane : null;
            }
        }
    }

    public class LayerPanelTests : PanelTest
    {
        [Fact]
        public void TheTreesShowTheMembersOfTheOpenedFileByPathAndByProperty()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();

            // The first root of the structure tree is the job's name, and the member folders sit
            // below it.
            TreeNode top = layer.treeView_Struct.Nodes[0];
            Assert.Equal("テスト橋", top.Text);
            Assert.Equal(new[] { "主桁", "床版", "横桁" }, Panels.Texts(top.Nodes));
            Assert.Equal(new[] { "G1", "G2" }, Panels.Texts(Panels.Node(top.Nodes, "主桁").Nodes));
            // Image index 0 marks a shown member. The popup test shows 1 once a member is hidden
            // and 2 once it is see-through.
            Assert.Equal(0, Panels.Node(top.Nodes, "主桁", "G1", "ウェブ").ImageIndex);

            // A member shows its properties in the memo panel; a folder shows the job's data.
            layer.treeView_Struct.SelectedNode = Panels.Node(top.Nodes, "主桁", "G1", "ウェブ");
            // The memo lists the member's properties, including 内部番号. The sub-type combo checked
            // below leaves that one out.
            Assert.Equal("＜個別部材プロパティ情報＞\n材質=SM400\n重量=1200.5\n内部番号=101", FormControl_Memo.GetText());
            layer.treeView_Struct.SelectedNode = Panels.Node(top.Nodes, "主桁");
            Assert.Equal("＜全体情報＞\n工事名　＝テスト橋\n会社名　＝第一工場\n工事符号＝T-01", FormControl_Memo.GetText());

            // The property tree: the file's hidden property (内部番号) is not offered.
            Assert.Equal(new object[] { "材質", "重量" }, layer.comboBox_SubType.Items.Cast<object>().ToArray());
            // Index 1 of the type combo switches the layer panel to the property tree. The reset
            // to index 0 at the end brings back the structure tree.
            layer.comboBox_Type.SelectedIndex = 1;
            layer.comboBox_SubType.SelectedItem = "材質";
            TreeNode material = layer.treeView_Property.Nodes[0];
            Assert.Equal("材質", material.Text);
            Assert.Equal(new[] { "SM400", "コンクリート", "SS400" }, Panels.Texts(material.Nodes));
            // Under a property value, members are grouped again by their path folders: both girder
            // webs are SM400, so both G1 and G2 appear here.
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
            // Each popup item below acts on the members under the selected node. Here those are
            // the two girder webs, g1 and g2, while the slab stays outside.
            layer.treeView_Struct.SelectedNode = girders;
            int g1 = Panels.Id("主桁\\G1\\ウェブ"), g2 = Panels.Id("主桁\\G2\\ウェブ"), slab = Panels.Id("床版\\床版1");
            int show, clear;

            layer.Popup_NoShow.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g1, &show, &clear);
            Assert.Equal(0, show);
            Bridge_Library.Apli_Data.GetColMatInfo(slab, &show, &clear);
            Assert.Equal(1, show);
            // After NoShow the hidden G2 web shows image 1, while the slab outside the node keeps
            // show = 1.
            Assert.Equal(1, Panels.Node(girders.Nodes, "G2", "ウェブ").ImageIndex);

            layer.Popup_Clear.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g2, &show, &clear);
            // Making members see-through also leaves them shown, so both flags read 1.
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });
            Assert.Equal(2, Panels.Node(girders.Nodes, "G2", "ウェブ").ImageIndex);
            // NotClear clears only the see-through flag. show is not checked again here.
            layer.Popup_NotClear.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(g2, &show, &clear);
            Assert.Equal(0, clear);

            // The weight of the members under the node, from their 重量 property.
            layer.Popup_Weight.PerformClick();
            // The total is the sum of the two webs' 重量. G1 holds 1200.5 according to its memo, so
            // G2 must hold 2000.5 - 1200.5 = 800.
            Assert.Equal("＜重量計算情報＞\n総重量 = 2000.5\n計算部材数 = 2", FormControl_Memo.GetText());

            // Pick takes the members under the node; zoom looks at the middle of their extent.
            layer.Popup_Pick.PerformClick();
            using (VVL_LONGs picks = new VVL_LONGs())
            {
                Bridge_Library.Apli_Data.GetPickInfo(picks);
                // The picks come back in the order g1, g2, and only members under the node are
                // picked.
                Assert.Equal(new[] { g1, g2 }, Enumerable.Range(0, (int)picks.nCount).Select(i => picks.Get(i)).ToArray());
            }
            layer.Popup_Zoom.PerformClick();
            // Only the target is checked, through Skip(3). It is the middle of the two webs'
            // extent.
            Assert.Equal(new[] { 5.0, 3.5, 0.5 }, Panels.Eye().Skip(3).ToArray());

            // Colour: the colour dialog's choice is given to the members under the node, and reset.
            Panels.Answer(Panels.Press(DialogResult.OK));
            layer.Popup_Color.PerformClick();
            Assert.True(VenusEngine.Vns.Member(g1).Color >= 0);
            layer.Popup_ColorReset.PerformClick();
            // Resetting sets the member's colour back to -1, while a chosen colour is zero or
            // more.
            Assert.Equal(-1, VenusEngine.Vns.Member(g1).Color);
        }

        [Fact]
        public void TheSearchFindsMembersByAWildcardAndF3StepsThroughThem()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            // With no node selected, the search runs over the whole model.
            layer.treeView_Struct.SelectedNode = null;

            // Two replies: the wildcard typed into the text dialog, then OK on the dialog that
            // follows it.
            Panels.Answer(Panels.Type("*ウェブ"), Panels.Press(DialogResult.OK));
            layer.Popup_Serch.PerformClick();

            Assert.Equal("<\"*ウェブ\"で検索した結果>\n2件ヒットしました\n\n主桁\\G1\\ウェブ\n主桁\\G2\\ウェブ", FormControl_Memo.GetText());
            FormControl_Layer.KeyDown(Keys.F3);
            // F3 selects the hits in the order the memo lists them.
            Assert.Equal("主桁\\G1\\ウェブ", FormControl_Layer.GetSelectedNodePath());
            FormControl_Layer.KeyDown(Keys.F3);
            Assert.Equal("主桁\\G2\\ウェブ", FormControl_Layer.GetSelectedNodePath());

            // An empty search keeps the earlier hits, and F3 goes round them.
            Panels.Answer(Panels.Type(""));
            // Only the text dialog is answered here. After an empty search the stored hits stay,
            // and F3 moves from the last hit back to the first.
            layer.Popup_Serch.PerformClick();
            FormControl_Layer.KeyDown(Keys.F3);
            Assert.Equal("主桁\\G1\\ウェブ", FormControl_Layer.GetSelectedNodePath());
        }
    }

    public class HitTabTests : PanelTest
    {
        [Fact]
        public unsafe void TheHitTabListsTheFilesClashesAndKeepsTheirCheckedFlags()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            Form_Hit hit = ViewerApp.Form<Form_Hit>();
            TreeView partners = ViewerApp.Form<Form_Model>().treeView_BeHit;
            int g1 = Panels.Id("主桁\\G1\\ウェブ"), g2 = Panels.Id("主桁\\G2\\ウェブ"), c1 = Panels.Id("横桁\\C1");

            // Opening the hit menu switches the layer panel's type combo to index 2, the hit tree.
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            Assert.Equal(2, layer.comboBox_Type.SelectedIndex);
            TreeNode top = layer.treeView_Hit.Nodes[0];
            Assert.Equal("干渉部材", top.Text);
            // The bracket holds the counts of clashes and near hits. G1 has the clash M1-M3 and
            // the near hit M1-M2, giving (1：1). G2 has no clash and the near hits M1-M2 and M2-M3,
            // giving (0：2).
            TreeNode member = Panels.Node(top.Nodes, "主桁", "G1", "ウェブ(1：1)");
            Assert.Equal(new[] { "ウェブ(0：2)" }, Panels.Texts(Panels.Node(top.Nodes, "主桁", "G2").Nodes));
            Assert.Equal(new[] { "床版1(1：1)" }, Panels.Texts(Panels.Node(top.Nodes, "床版").Nodes));

            // The depth lists: clashes longest first; near hits (近傍) and near hits of concrete (被り) shortest first.
            Form_MainFrame frame = ViewerApp.MainFrame;
            // Each list entry begins with its depth and member, and the first seven characters,
            // such as "12mm,M1", are compared. The single clash M1-M3 gives one entry for each of
            // its two members.
            Assert.Equal(new[] { "12mm,M1", "12mm,M3" }, frame.listBox1.Items.Cast<string>().Select(s => s.Substring(0, 7)).ToArray());
            frame.comboBox1.SelectedItem = "被り";
            // The 被り list holds near hits of concrete members only. The slab M3 is the only
            // concrete member, so it has one entry.
            Assert.Equal(new[] { "25mm,M3" }, frame.listBox1.Items.Cast<string>().Select(s => s.Substring(0, 7)).ToArray());
            frame.comboBox1.SelectedItem = "干渉";

            // A hit given without coordinates (±0) gets its point where the two members meet.
            using (VVL_DPOINT3s pnts = new VVL_DPOINT3s())
            using (VVL_DPOINT3 p = new VVL_DPOINT3())
            {
                // Reads hit 0 of the G2 web, whose point list is filled in. The second point is
                // the place found where the two members meet.
                Assert.Equal(0, VVL_ReadData_XML_Bridge.GetMemberHitData(g2, 0, null, null, null, null, null, null, pnts, null));
                pnts.Get(1, p);
                Assert.Equal(new[] { 5.0, 6, 1 }, new[] { p.x, p.y, p.z });
            }

            // The chosen member's partners; the next button steps to each hit and shows where it is.
            layer.treeView_Hit.SelectedNode = member;
            Assert.Equal("「ウェブ(1：1)」と干渉している部材", partners.Nodes[0].Text);
            // The next button moves the partners' selection to the first partner and puts its name
            // in the ribbon's text box. It also moves the target to the hit at 5, 1, 0.5.
            Panels.Tool("Ribbon_Hit_State2").PerformClick();
            Assert.Equal("床版1", partners.SelectedNode.Text);
            Assert.Equal("床版1", ((Infragistics.Win.UltraWinToolbars.TextBoxTool)frame.ultraToolbarsManager1.Tools["Ribbon_Hit_Item2"]).Text);
            Assert.Equal(new[] { 5.0, 1, 0.5 }, Panels.Eye().Skip(3).ToArray());
            // The mark at the hit, with its depth: hidden and shown by the ribbon's two checks.
            List<double[]> marks = (List<double[]>)VenusEngine.VenusStore.Recall("sprites");
            // The single mark holds seven numbers. Elements 1 to 3 repeat the hit point 5, 1, 0.5,
            // elements 4 and 5 are the show flags of the mark and its depth, and the last value is
            // the 12 mm depth.
            Assert.Equal(new[] { 1.0, 5, 1, 0.5, 1, 1, 12 }, marks.Single());
            Panels.Tool("Ribbon_Hit_ShowHit").PerformClick();
            Panels.Tool("Ribbon_Hit_ShowDepth").PerformClick();
            // One click on each ribbon check sets both flags to 0, and the second pair of clicks
            // sets them back to 1.
            Assert.Equal(new[] { 0.0, 0 }, marks.Single().Skip(4).Take(2).ToArray());
            Panels.Tool("Ribbon_Hit_ShowHit").PerformClick();
            Panels.Tool("Ribbon_Hit_ShowDepth").PerformClick();
            Assert.Equal(new[] { 1.0, 1 }, marks.Single().Skip(4).Take(2).ToArray());
            int show, clear;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            // The cross girder takes part in no hit, and it is hidden while the hit is shown.
            Assert.Equal(0, show);

            // Checking a hit keeps its flag with the plan; the member is marked when all its hits are.
            Bridge_Library.Apli_Plan.SavePlan(new VVL_AnsiString { sString = Path.Combine(ViewerApp.TempDir("PanelsPlan"), "p.vnp") });
            Panels.Tool("Ribbon_Hit_Check").PerformClick();
            int check;
            VVL_ReadData_XML_Bridge.GetMemberHitCheckData(g1, 0, &check, (VVL_LONGs)null);
            Assert.Equal(1, check);
            Assert.Equal(1, Module1.VI_InqPlanSave());
            // A checked partner shows image 5. The G1 web shows 4 while only one of its two hits
            // is checked, and 7 once both are checked.
            Assert.Equal(5, partners.SelectedNode.ImageIndex);
            Assert.Equal(4, member.ImageIndex);
            Panels.Tool("Ribbon_Hit_State2").PerformClick();
            Assert.Equal("ウェブ", partners.SelectedNode.Text);
            Panels.Tool("Ribbon_Hit_Check").PerformClick();
            Assert.Equal(7, member.ImageIndex);

            // Copy hands the chosen member to the copy tool, which shows it see-through behind the copy.
            layer.Popup_Copy.PerformClick();
            // After Copy the chosen G1 web is shown see-through, with both flags at 1.
            Bridge_Library.Apli_Data.GetColMatInfo(g1, &show, &clear);
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });

            // Leaving out clashes lists near hits only.
            Panels.Tool("Ribbon_Hit_OpHit").PerformClick();
            // With clashes left out, the G1 web keeps only its near hit M1-M2, so its counts
            // become (0：1). The second click brings clashes back, and Form_Hit's check box follows
            // the option.
            Assert.Equal(new[] { "ウェブ(0：1)" }, Panels.Texts(Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "主桁", "G1").Nodes));
            Panels.Tool("Ribbon_Hit_OpHit").PerformClick();
            Assert.True(hit.checkBox1.Checked);

            // The checked flags are saved with the plan and read back with it (behind the save and open dialogs).
            string vnp = Path.Combine(ViewerApp.TempDir("PanelsPlan"), "橋.vnp");
            // FileWrite and FileRead are called directly, without the save and open dialogs. The
            // write must succeed before reading the plan back.
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileWrite(vnp));
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vnp));
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            // The icons come back from the plan. G1 keeps 7 because both its hits were checked.
            // 床版1 shows 4 because only its clash with G1 was checked, not its near hit with G2.
            Assert.Equal(7, Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "主桁", "G1", "ウェブ(1：1)").ImageIndex);
            Assert.Equal(4, Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "床版", "床版1(1：1)").ImageIndex);

            // Leaving the hit tree rebuilds the depth lists, which a later choice of list still shows.
            layer.comboBox_Type.SelectedIndex = 0;
            frame.comboBox1.SelectedItem = "被り";
            Assert.Equal(new[] { "25mm,M3" }, frame.listBox1.Items.Cast<string>().Select(s => s.Substring(0, 7)).ToArray());
            frame.comboBox1.SelectedItem = "干渉";
        }

        [Fact]
        public unsafe void OtherMembersAreHiddenOrSeeThroughAsTheRibbonSays()
        {
            Panels.Open();
            Form_Layer layer = ViewerApp.Form<Form_Layer>();
            int c1 = Panels.Id("横桁\\C1"), show, clear;
            Panels.Tool("Ribbon_Hit_Menu").PerformClick();
            TreeNode member = Panels.Node(layer.treeView_Hit.Nodes[0].Nodes, "床版", "床版1(1：1)");

            // With Hit_All set, selecting a hit member makes the others, such as the cross girder,
            // shown and see-through.
            Panels.Tool("Ribbon_Hit_All").PerformClick();
            layer.treeView_Hit.SelectedNode = member;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });

            // These options are raised directly. Clearing and reselecting the node makes the
            // tree's selection handler run again with the new option, which setting the same node
            // again would not.
            Panels.Raise("Ribbon_Hit_AllNoShow");
            layer.treeView_Hit.SelectedNode = null;
            layer.treeView_Hit.SelectedNode = member;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(0, show);

            Panels.Raise("Ribbon_Hit_NoHit");
            layer.treeView_Hit.SelectedNode = null;
            layer.treeView_Hit.SelectedNode = member;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            Assert.Equal(new[] { 1, 1 }, new[] { show, clear });
            // Hit_All is set again so the ribbon is left in the state the test began with.
            Panels.Tool("Ribbon_Hit_All").PerformClick();
        }

        [Fact]
        public void TheHitReportWritesOneImageForEachHitNamedByTheTwoMembers()
        {
            Panels.Open();
            string dir = ViewerApp.TempDir("HitReport");
            Directory.CreateDirectory(Path.Combine(dir, "HitReportImage"));
            // An old image is left in the output folder beforehand. Parsing "old" as the number
            // prefix would throw, so the listing below proves the folder is cleared before
            // writing.
            File.WriteAllText(Path.Combine(dir, "HitReportImage", "old.jpg"), "");

            // Behind the folder dialog of Ribbon_Menu_OutHitReport.
            FormControl_Hit.OutPutHitReportImage(0, VVL_FLAG.VVL_ON, dir);

            // The files are sorted by their numeric prefix rather than by name, so a file "10_"
            // would come after "9_".
            string[] files = Directory.GetFiles(Path.Combine(dir, "HitReportImage")).Select(Path.GetFileName).OrderBy(f => int.Parse(f.Split('_')[0])).ToArray();
            // Three pairs meet (the clash M1-M3 and the near hits M1-M2 and M2-M3), and each pair
            // gets an image from each side, six in all.
            Assert.Equal(new[] { "1_M1-M3.jpg", "2_M1-M2.jpg", "3_M2-M1.jpg", "4_M2-M3.jpg", "5_M3-M1.jpg", "6_M3-M2.jpg" }, files);
            using (Image image = Image.FromFile(Path.Combine(dir, "HitReportImage", files[0])))
            {
                // The image format is checked by the decoder's format GUID, not only by the .jpg
                // extension.
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
            }
        }
    }

    public class BookmarkTests : PanelTest
    {
        /// <summary>
        /// Every bookmark view here looks at 5, 3.5, 0.5, the middle of the girders. Only the eye
        /// changes.
        /// </summary>
        static void View(double x, double y, double z)
        {
            using (VVL_DPOINT3 eye = new VVL_DPOINT3 { x = x, y = y, z = z })
            using (VVL_DPOINT3 target = new VVL_DPOINT3 { x = 5, y = 3.5, z = 0.5 })
            using (VVL_DVECT3 up = new VVL_DVECT3 { n = 1 })
                Bridge_Library.Apli_MainView.SetViewpoint(4, eye, target, up);
        }

        /// <summary>A bookmark: created, named, given a memo, show state, measurement, position and box, replayed.</summary>
        static ListViewItem Create(Form_BookMark form, string name)
        {
            // The eye is set to -10, -20, 15 before Add, so the replay check can find it again.
            View(-10, -20, 15);
            form.Popup_Add.PerformClick();
            // The new bookmark is the last item. It is selected so that the rename popup acts on
            // it.
            ListViewItem item = form.listView1.Items[form.listView1.Items.Count - 1];
            item.Selected = true;
            Panels.Answer(Panels.Type(name));
            form.Popup_Mod_Name.PerformClick();
            return item;
        }

        [Fact]
        public unsafe void ABookmarkKeepsItsViewAndAttachmentsAndIsReplayedSavedAndLoaded()
        {
            Panels.Open();
            Form_BookMark form = ViewerApp.Form<Form_BookMark>();
            ListViewItem item = Create(form, "支点部");
            int id = (int)item.Tag, c1 = Panels.Id("横桁\\C1");
            Assert.Equal("支点部", item.Text);
            // Adding a bookmark also writes its picture, named by the bookmark's id.
            Assert.True(File.Exists(Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.CurBookMark), "Image" + id + ".jpg")));

            Panels.Answer(Panels.Type("支承を確認\n2段目"));
            form.Popup_Mod_Memo.PerformClick();
            // The tooltip lists the measurement, show state and position as not yet registered
            // until each one is set.
            Assert.Equal("寸法：未登録\n表示：未登録\n位置：未登録\nメモ：支承を確認\n2段目", item.ToolTipText);

            // The cross girder is hidden only while Mod_Show records the show state (OK answers
            // its dialog) and is shown again right after. This way the replay below has to restore
            // the hidden state itself.
            VVL_Entity.NoShow(c1, 1);
            Panels.Answer(Panels.Press(DialogResult.OK));
            form.Popup_Mod_Show.PerformClick();
            VVL_Entity.Show(c1, 1);

            // The measurement and the position come from picks in the view (the engine's); they are handed over as a pick gives them.
            using (VVL_LONGs picks = new VVL_LONGs())
            using (VVL_DPOINT3s pnts = new VVL_DPOINT3s())
            using (VVL_DLINE3s lines = new VVL_DLINE3s())
            using (VVL_DVECT3s vecs = new VVL_DVECT3s())
            using (VVL_DOUBLEs diss = new VVL_DOUBLEs())
            using (VVL_DPOINT3 pos = new VVL_DPOINT3 { x = 5, y = 3.5, z = 0.5 })
            using (VVL_DVECT3 vec = new VVL_DVECT3 { n = 1 })
            {
                // Each of the three entries gets different values, so a field read back into the
                // wrong slot changes the record. The ids are g1, g1+1 and g1+2.
                for (int i = 0; i < 3; i++)
                {
                    picks.Add(Panels.Id("主桁\\G1\\ウェブ") + i);
                    pnts.Add(new VVL_DPOINT3 { x = i, y = 2.5 * i, z = -i });
                    lines.Add(new VVL_DLINE3 { x1 = i, y1 = 1, z1 = 2, x2 = 3, y2 = 4, z2 = 5.25 });
                    vecs.Add(new VVL_DVECT3 { u = 0.5, v = i, n = 1 });
                    diss.Add(12.5 * i);
                }
                Assert.Equal(0, Bridge_Library.Apli_LogData.SetMeasureData(id, 1, 2, 3, picks, pnts, lines, vecs, diss, 0, 1.5, 2.5));
                int show = 1;
                Assert.Equal(0, Bridge_Library.Apli_LogData.ModPosData(id, ref show, pos, vec));
            }
            // Switching the box on stores a box with the bookmark. Hiding the box-clip form then
            // closes it and keeps that size.
            form.Popup_Mod_BoxClipOn.PerformClick();
            FormControl_BoxClip.Hide();

            // Replay: the view comes back, and so does the show state.
            View(30, 30, 30);
            VVL_Entity.Show(c1, 1);
            form.Popup_Do.PerformClick();
            Assert.Equal(new[] { -10.0, -20, 15, 5, 3.5, 0.5 }, Panels.Eye());
            int shown, clear;
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &shown, &clear);
            Assert.Equal(0, shown);
            VVL_Entity.Show(c1, 1);

            // Saved as .vnm (UTF-8 XML) and loaded back, field by field.
            string vnm = Path.Combine(ViewerApp.TempDir("Bookmarks"), "しおり.vnm");
            // The file name goes into the save dialog, then OK closes the dialog that follows the
            // save.
            Panels.Answer(Panels.FileName(form.saveFileDialog1, vnm), Panels.Press(DialogResult.OK));
            form.Popup_Save.PerformClick();
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(vnm);
            Assert.NotNull(doc.SelectSingleNode("/BookMark/Header/Info/@version"));
            System.Xml.XmlNode data = doc.SelectSingleNode("/BookMark/Body/Data[@name='支点部']");
            // The child elements are checked in order, one for each part the bookmark holds.
            Assert.Equal(new[] { "ViewPoint", "Show", "Measure", "Memo", "Pos", "BoxClip" }, data.ChildNodes.Cast<System.Xml.XmlNode>().Select(n => n.Name).ToArray());

            string saved = Record(id);
            Panels.Answer(Panels.FileName(form.openFileDialog1, vnm), Panels.Press(DialogResult.OK));
            form.Popup_Load.PerformClick();
            // Single requires exactly one item with that name, so loading leaves just one 支点部
            // rather than adding a second one.
            ListViewItem loaded = form.listView1.Items.Cast<ListViewItem>().Single(i => i.Text == "支点部");
            Assert.Equal(saved, Record((int)loaded.Tag));
            // The girder's show state is recorded as 0, the hidden state taken by Mod_Show.
            Assert.Contains("\"横桁\\C1\":0", saved);
        }

        [Fact]
        public void ABookmarkWithAnEmptyMemoIsSavedAndLoadedBesideTheNextOne()
        {
            Panels.Open();
            Form_BookMark form = ViewerApp.Form<Form_BookMark>();
            ListViewItem first = Create(form, "空メモ");
            Panels.Answer(Panels.Type(""));
            form.Popup_Mod_Memo.PerformClick();
            // The first item is deselected so that the second bookmark's rename acts on the new
            // item alone.
            first.Selected = false;
            ListViewItem second = Create(form, "次");
            Panels.Answer(Panels.Type("次のメモ"));
            form.Popup_Mod_Memo.PerformClick();
            string[] saved = { Record((int)first.Tag), Record((int)second.Tag) };

            string vnm = Path.Combine(ViewerApp.TempDir("Bookmarks"), "空メモ.vnm");
            Panels.Answer(Panels.FileName(form.saveFileDialog1, vnm), Panels.Press(DialogResult.OK));
            form.Popup_Save.PerformClick();
            string message = null;
            Panels.Answer(Panels.FileName(form.openFileDialog1, vnm), f =>
            {
                // The message box's text is read from its private field before OK closes it.
                message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                return Panels.Press(DialogResult.OK)(f);
            });
            form.Popup_Load.PerformClick();

            Assert.Equal("ブックマークを読み込みました。", message);
            // Both records must match after the load, so the empty memo must not shift or swallow
            // the next bookmark's data.
            Assert.Equal(saved, new[] { "空メモ", "次" }.Select(n => Record((int)form.listView1.Items.Cast<ListViewItem>().Single(i => i.Text == n).Tag)).ToArray());
        }

        /// <summary>Everything a bookmark holds, as text (the show states by member name).</summary>
        static unsafe string Record(int id)
        {
            List<string> s = new List<string>();
            int n, a, b;
            double r, r1, r2;
            using (VVL_AnsiString text = new VVL_AnsiString())
            using (VVL_DPOINT3 p1 = new VVL_DPOINT3())
            using (VVL_DPOINT3 p2 = new VVL_DPOINT3())
            using (VVL_DVECT3 v = new VVL_DVECT3())
            using (VVL_LONGs ids = new VVL_LONGs())
            using (VVL_LONGs shows = new VVL_LONGs())
            using (VVL_LONGs mats = new VVL_LONGs())
            using (VVL_LONGs cols = new VVL_LONGs())
            using (VVL_LONGs picks = new VVL_LONGs())
            using (VVL_DPOINT3s pnts = new VVL_DPOINT3s())
            using (VVL_DLINE3s lines = new VVL_DLINE3s())
            using (VVL_DVECT3s vecs = new VVL_DVECT3s())
            using (VVL_DOUBLEs diss = new VVL_DOUBLEs())
            {
                Bridge_Library.Apli_LogData.GetLogData(id, text, out n);
                s.Add(text.sString + " " + n);
                Bridge_Library.Apli_LogData.GetViewPointData(id, p1, p2, v, out n);
                s.Add(string.Join(",", p1.x, p1.y, p1.z, p2.x, p2.y, p2.z, v.u, v.v, v.n, n));
                Bridge_Library.Apli_LogData.GetEditData(id, out n, ids, shows, mats, cols);
                for (uint i = 0; i < ids.nCount; i++)
                {
                    if (Bridge_Library.Apli_SerchTable.SerchNameFromMemberId(ids.Get(i), text) == 0)
                        s.Add("\"" + text.sString + "\":" + shows.Get(i) + "/" + mats.Get(i) + "/" + cols.Get(i));
                }
                // One line for each measured point follows the summary line, built from the pick,
                // point, line, vector and distance at the same index.
                Bridge_Library.Apli_LogData.GetMeasureData(id, out n, out a, out b, picks, pnts, lines, vecs, diss, out r, out r1, out r2);
                s.Add(string.Join(",", n, a, b, r, r1, r2));
                for (uint i = 0; i < pnts.nCount; i++)
                {
                    VVL_DLINE3 l = new VVL_DLINE3();
                    pnts.Get(i, p1);
                    lines.Get(i, l);
                    vecs.Get(i, v);
                    s.Add(string.Join(",", picks.Get(i), p1.x, p1.y, p1.z, l.x1, l.y1, l.z1, l.x2, l.y2, l.z2, v.u, v.v, v.n, diss.Get(i)));
                }
                Bridge_Library.Apli_LogData.GetMemoData(id, text);
                s.Add(text.sString);
                Bridge_Library.Apli_LogData.GetPosData(id, out n, p1, v);
                s.Add(string.Join(",", n, p1.x, p1.y, p1.z, v.u, v.v, v.n));
                // The box clip appears as the vector's u, v, n followed by the point's x, y, z.
                Bridge_Library.Apli_LogData.GetBoxClipInfo(id, v, p1);
                s.Add(string.Join(",", v.u, v.v, v.n, p1.x, p1.y, p1.z));
            }
            return string.Join("\n", s);
        }

        [Fact]
        public unsafe void ABookmarkFileNamingMembersThisModelLacksLoadsWithAWarning()
        {
            Panels.Open();
            Form_BookMark form = ViewerApp.Form<Form_BookMark>();
            string vnm = Path.Combine(ViewerApp.TempDir("Bookmarks"), "他橋.vnm");
            // The file names two members. The G9 web does not exist in this model, while the cross
            // girder does.
            File.WriteAllText(vnm, "<BookMark><Header><Info version=\"1.0.0.0\" /></Header><Body><Data name=\"他橋\">" +
                "<ViewPoint inversion=\"0\" vx=\"1\" vy=\"2\" vz=\"3\" rx=\"0\" ry=\"0\" rz=\"0\" uu=\"0\" uv=\"0\" un=\"1\" /><Show>" +
                "<Item member=\"1\" route=\"主桁\\G9\\ウェブ\" show=\"0\" mat=\"-1\" col=\"-1\" />" +
                "<Item member=\"2\" route=\"横桁\\C1\" show=\"0\" mat=\"-1\" col=\"-1\" /></Show><Memo>別の橋</Memo></Data></Body></BookMark>");
            string message = null;
            Panels.Answer(Panels.FileName(form.openFileDialog1, vnm), f =>
            {
                message = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                return Panels.Press(DialogResult.OK)(f);
            });
            form.Popup_Load.PerformClick();

            // The message names the missing member's path after the load notice.
            Assert.Equal("ブックマークを読み込みました。\n主桁\\G9\\ウェブ 対象の部材が見つかりませんでした。", message);
            ListViewItem item = form.listView1.Items.Cast<ListViewItem>().Single();
            Assert.Equal("他橋", item.Text);
            int c1 = Panels.Id("横桁\\C1"), show, clear;
            item.Selected = true;
            form.Popup_Do.PerformClick();
            Bridge_Library.Apli_Data.GetColMatInfo(c1, &show, &clear);
            // The member that was found is still applied: replaying the bookmark hides the cross
            // girder.
            Assert.Equal(0, show);
            VVL_Entity.Show(c1, 1);
        }

        [Fact]
        public void TheBoxClipCutsAroundTheBookmarksPositionAndKeepsItsSize()
        {
            Panels.Open();
            Form_BookMark form = ViewerApp.Form<Form_BookMark>();
            ListViewItem item = Create(form, "ボックス");
            // The bookmark's position is the middle of the girders, at 5, 3.5, 0.5.
            int show = 1;
            using (VVL_DPOINT3 pos = new VVL_DPOINT3 { x = 5, y = 3.5, z = 0.5 })
            using (VVL_DVECT3 vec = new VVL_DVECT3 { n = 1 })
                Bridge_Library.Apli_LogData.ModPosData((int)item.Tag, ref show, pos, vec);

            // A new box is 5 on each side around the position; each bar is the size against the model's longest side (12).
            form.Popup_Mod_BoxClipOn.PerformClick();
            Form_BoxClip box = ViewerApp.Form<Form_BoxClip>();
            Assert.True(box.Visible);
            // Each bar's value is in thousandths of the model's longest side, 12. A value of 416
            // gives 12 × 0.416 = 4.992, half of which is 2.496 on each side of x = 5, so plane 0
            // is -x + 7.496.
            Assert.Equal(416, box.hScrollBar_x1.Value);
            Assert.Equal(new[] { -1, 0, 0, 5 + 2.496 }, Panels.ClipPlane(0).Select(d => Math.Round(d, 6)).ToArray());
            // Plane 5 cuts from above at z = 0.5 + 2.496.
            Assert.Equal(new[] { 0, 0, 1, -(0.5 - 2.496) }, Panels.ClipPlane(5).Select(d => Math.Round(d, 6)).ToArray());

            Panels.Scroll(box.hScrollBar_x1, 500);
            // Moving the bar to 500 gives 12 × 0.5 = 6, that is 3 on each side of x = 5. Plane 1
            // is therefore x - 2.
            Assert.Equal(new[] { 1, 0, 0, -(5 - 3.0) }, Panels.ClipPlane(1).Select(d => Math.Round(d, 6)).ToArray());
            Assert.True(FormControl_BoxClip.IsClipping());

            // Closing the box keeps its size with the bookmark.
            FormControl_BoxClip.Hide();
            using (VVL_DPOINT3 size = new VVL_DPOINT3())
            {
                Bridge_Library.Apli_LogData.GetBoxClipInfo((int)item.Tag, null, size);
                // Only the x size changed, to 6. The y and z sizes keep 4.992.
                Assert.Equal(new[] { 6.0, 4.992, 4.992 }, new[] { size.x, size.y, size.z }.Select(d => Math.Round(d, 6)).ToArray());
            }
            FormControl_Log.Popup_Del_Boxclip_Click();
            // Deleting the bookmark's box clip removes the plane, so GetClipping gives a nonzero
            // return and ClipPlane returns null.
            Assert.Null(Panels.ClipPlane(0));
        }
    }

    public class ViewPanelTests : PanelTest
    {
        [Fact]
        public void ThePlanViewDrawsTheEyeMarkerWhereTheViewpointIs()
        {
            Panels.Open();
            Form_MainFrame frame = ViewerApp.MainFrame;
            PictureBox picture = ViewerApp.Form<Form_2DView>().pictureBox1;
            Assert.NotNull(picture.BackgroundImage);
            // The plan view's base picture is written as BaseImage.jpg in the plan's 2D view
            // folder.
            Assert.True(File.Exists(Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Cur2DView), "BaseImage.jpg")));

            // The frame is wider than the test screen: moved so that the plan view is on the screen.
            Point home = frame.Location;
            Rectangle r = picture.RectangleToScreen(picture.ClientRectangle);
            // The frame moves left and up by as much as the picture overhangs the screen, so
            // CopyFromScreen reads real pixels. The finally block puts it back.
            frame.Location = new Point(home.X - Math.Max(0, r.Right - Screen.PrimaryScreen.Bounds.Width), home.Y - Math.Max(0, r.Bottom - Screen.PrimaryScreen.Bounds.Height));
            try
            {
                ViewerApp.Pump();
                // An eye at a quarter of the model's x extent (-1..11) and three quarters of its z extent (0..1.3),
                // which lies a quarter of the picture up from its foot.
                using (VVL_DPOINT3 eye = new VVL_DPOINT3 { x = 2, y = -20, z = 0.975 })
                using (VVL_DPOINT3 target = new VVL_DPOINT3 { x = 2, y = 0, z = 0.975 })
                using (VVL_DVECT3 up = new VVL_DVECT3 { n = 1 })
                    Bridge_Library.Apli_MainView.SetViewpoint(4, eye, target, up);
                // Called so that the plan view redraws for the new viewpoint before the screen is
                // captured.
                FormControl_MainView.Timer();

                r = picture.RectangleToScreen(picture.ClientRectangle);
                using (Bitmap shot = new Bitmap(r.Width, r.Height))
                {
                    using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                    // The marker's box is 8 pixels wide around the eye: x from the left, z from the picture's foot.
                    int x = r.Width / 4, y = r.Height - (int)(r.Height * 0.25);
                    // Red at the box's left edge and at its upper right corner shows the marker is
                    // drawn there. The picture's middle must not be red.
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(x - 4, y).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(x + 4, y - 4).ToArgb());
                    Assert.NotEqual(Color.Red.ToArgb(), shot.GetPixel(r.Width / 2, r.Height / 2).ToArgb());
                }
            }
            finally
            {
                frame.Location = home;
            }
        }

        [Fact]
        public void TheRouteLineIsListedAndTheViewMovesAndCutsAlongIt()
        {
            Panels.Open();
            Form_View form = ViewerApp.Form<Form_View>();
            // The model holds exactly one route line, and Single fails otherwise.
            ListViewItem route = form.listView1.Items.Cast<ListViewItem>().Single();
            Assert.Equal("ルート1", route.Text);

            // Moving: the bar's share of the route's 25 units from the start, looking ahead.
            route.Selected = true;
            Assert.True(form.hScrollBar3.Enabled);
            int id;
            unsafe { Bridge_Library.Apli_RouteLine.GetCurInfo(&id); }
            // Selecting the route enables the moving bar and writes the route's picture, named by
            // its id.
            Assert.True(File.Exists(Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.CurRouteLine), "Image" + id + ".jpg")));
            form.comboBox1.SelectedIndex = 0;
            // Three fifths of the bar is 15 of the route's 25 units. The eye and target are
            // rounded to six places.
            Panels.Scroll(form.hScrollBar3, form.hScrollBar3.Maximum * 3 / 5);
            Assert.Equal(new[] { 10.0, 0, 2, 10, 2.5, 2 }, Panels.Eye().Select(d => Math.Round(d, 6)).ToArray());

            // Cutting: the left bar cuts off the route's first part across the route.
            form.comboBox1.SelectedIndex = 3;
            // A fifth of the bar is 5 units, which shows as the -5 in plane 0. Plane 1 bounds the
            // view across the route.
            Panels.Scroll(form.hScrollBar1, form.hScrollBar1.Maximum / 5);
            Assert.Equal(new[] { 1.0, 0, 0, -5 }, Panels.ClipPlane(0).Select(d => Math.Round(d, 6)).ToArray());
            Assert.Equal(new[] { 0.0, -1, 0, 10 }, Panels.ClipPlane(1).Select(d => Math.Round(d, 6)).ToArray());

            // Auto play runs the moving bar to the end of the route.
            form.comboBox1.SelectedIndex = 0;
            form.Popup_Auto.PerformClick();
            // Only the eye is checked after auto play. It ends at the route's end.
            Assert.Equal(new[] { 10.0, 10, 2 }, Panels.Eye().Take(3).Select(d => Math.Round(d, 6)).ToArray());

            // The line's popup hides and shows it.
            form.Popup_NoShowLine.PerformClick();
            // Hiding the line changes the Show flag of the engine object stored under the route's
            // id.
            Assert.False(VenusEngine.VenusStore.Get(id).Show);
            form.Popup_ShowLine.PerformClick();
            Assert.True(VenusEngine.VenusStore.Get(id).Show);
        }
    }
}
