/*
 * Tests the OBDENOR base window classes: a parent window that shows the child form of a selected
 * tree node, a category selector whose change can be cancelled, a tool menu rebuilt from the
 * add-in tool dialog, and a message box with detail text. The dialog tests answer modal windows
 * with a 200 ms timer. Its Tick runs inside the modal loop, finds the dialog among the open forms,
 * fills it and closes it, so the blocking call can return.
 */
using System.Linq;
using System.Windows.Forms;
using OBDENOR.Common.Boundary.Extra;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.Common.WinControl.Extra;
using Xunit;

namespace Tests.WinControls
{
    public class BaseFormTests
    {
        /// <summary>
        /// Opens protected members to the tests: it passes its two data types to the base
        /// constructor, adds panels to categorySelector, and exposes PreProcessJobStart and
        /// menuTool.
        /// </summary>
        private class ParentForm : OBDENORParentForm
        {
            public ParentForm() : base(typeof(EnvironmentData), typeof(InputData)) { }
            public CategoryPanel AddPanel()
            {
                CategoryPanel panel = new CategoryPanel();
                categorySelector.Panels.Add(panel);
                return panel;
            }
            public void StartJob() { PreProcessJobStart(); }
            public ToolStripMenuItem ToolMenu { get { return menuTool; } }
        }

        private class ChildForm : OBDENORChildForm { }

        [Fact]
        public void ParentWindowShowsTheChildFormOfAnEnterableTreeNode()
        {
            using (ParentForm parent = new ParentForm())
            {
                FormTreeView tree = parent.AddPanel().FormTreeView;
                ChildForm first = new ChildForm { MdiParent = parent, Text = "first" };
                ChildForm locked = new ChildForm { MdiParent = parent, Text = "locked" };
                tree.Nodes.Add(new FormTreeNode(first, first.Text, 0, 0));
                FormTreeNode lockedNode = new FormTreeNode(locked, locked.Text, 0, 0);
                lockedNode.Status = new FormTreeNodeStatus(FormTreeNodeSelectType.CanNotSelect, "locked");
                tree.Nodes.Add(lockedNode);
                parent.Show();
                Application.DoEvents();

                // The test expects starting the job to select the first enterable node and show
                // its child form, so it checks both the visibility and the selection.
                parent.StartJob();
                Assert.True(first.Visible);
                Assert.Same(first, tree.SelectedNode.Form);

                // 進入禁止のノードは選択されず、子フォームも表示されない
                tree.SelectedNode = lockedNode;
                Assert.Same(first, tree.SelectedNode.Form);
                Assert.False(locked.Visible);
                parent.Close();
            }
        }

        [Fact]
        public void CategorySelectorKeepsThePanelWhenTheChangeIsCancelled()
        {
            using (Form form = new Form())
            {
                CategorySelector selector = new CategorySelector { Dock = DockStyle.Fill };
                CategoryPanel first = new CategoryPanel(), second = new CategoryPanel();
                selector.Panels.Add(first);
                selector.Panels.Add(second);
                selector.BeforeSelectPanelChange += (sender, e) => e.Cancel = true;
                form.Controls.Add(selector);
                form.Show();
                Application.DoEvents();

                // The change is tried by index and then by panel, because the cancelling handler
                // must block both routes.
                selector.SelectedIndex = 1;
                Assert.Equal(0, selector.SelectedIndex);
                selector.SelectedPanel = second;
                Assert.Same(first, selector.SelectedPanel);
                form.Close();
            }
        }

        [Fact]
        public void AddInToolSettingsRebuildTheToolMenu()
        {
            using (ParentForm parent = new ParentForm())
            {
                parent.Show();
                // The Tick handler runs on the UI thread while the menu click below blocks in the
                // dialog's modal loop; stopping the timer once the dialog is found makes the
                // handler act only once.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    AddInToolDialog dialog = Application.OpenForms.OfType<AddInToolDialog>().FirstOrDefault();
                    if (dialog == null) return;
                    timer.Stop();
                    dialog.Controls.OfType<Button>().First(b => b.Text == "追加(&A)").PerformClick();
                    // The boxes are taken in Controls order; the final assert shows that texts[0]
                    // becomes the caption of the new menu item.
                    TextBox[] texts = dialog.Controls.OfType<TextBox>().ToArray();
                    texts[0].Text = "メモ帳";
                    texts[1].Text = "notepad.exe";
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                timer.Start();

                // Item 0 opens the add-in dialog, and this call returns only after the timer
                // accepts it. The rebuilt menu is then expected to hold item 0, a separator and
                // the new tool: 3 items.
                parent.ToolMenu.DropDownItems[0].PerformClick();

                timer.Dispose();
                ToolStripItemCollection items = parent.ToolMenu.DropDownItems;
                Assert.Equal(3, items.Count);
                Assert.IsType<ToolStripSeparator>(items[1]);
                Assert.Equal("メモ帳", items[2].Text);
                parent.Close();
            }
        }

        [Fact]
        public void DetailMessageBoxShowsTheDetailText()
        {
            string shownMessage = null, shownDetail = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    // The view is found by type name, and its boxes and button are found by
                    // control name through a recursive search.
                    if (form.GetType().Name != "DetailMessageView") continue;
                    timer.Stop();
                    shownMessage = form.Controls.Find("textMessage", true)[0].Text;
                    shownDetail = form.Controls.Find("textDetail", true)[0].Text;
                    ((Button)form.Controls.Find("button1", true)[0]).PerformClick();
                    break;
                }
            };
            timer.Start();

            DialogResult result = DetailMessageBox.Show("読み込みエラー", "at Line 12", "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Error);

            timer.Dispose();
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("読み込みエラー", shownMessage);
            Assert.Equal("at Line 12", shownDetail);
        }
    }
}
