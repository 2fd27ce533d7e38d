using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OBDENOR.Common.Basic;
using OBDENOR.Common.WinControl.Extra;
using OBDENOR.MM3D.Boundary;
using OBDENOR.MM3D.Entity;
using Xunit;

namespace Tests.MM3D
{
    public class MainWindowTests
    {
        /// <summary>
        /// Sets the feature messages as Program.Main does after a passed check: every function
        /// first allowed (""), then the ones outside the key's level refused.
        /// </summary>
        internal static void SetPassedCheck(params FunctionTypes[] refused)
        {
            M3SecurityInfo info = M3SecurityInfo.GetInstance();
            foreach (FunctionTypes function in Enum.GetValues(typeof(FunctionTypes)))
            {
                info.SetSecurityMessage(function, string.Empty);
            }
            foreach (FunctionTypes function in refused)
            {
                info.SetSecurityMessage(function, "この機能の使用権限がありません。");
            }
        }

        /// <summary>
        /// Starts the main window as Program.Main does after a passed check, with a model as
        /// the first argument (and one to merge as the second) and a fresh user (no saved
        /// Initial.config). Each other window on top (a dialog, an error box) is noted once and
        /// offered to answer; unanswered, it is closed.
        /// </summary>
        internal static List<string> RunMainWindow(string modelPath, Action<M3ParentForm> check, Func<Form, bool> answer = null, string addModelPath = null)
        {
            File.Delete(Path.Combine(OBDENORBasic.GetUserApplicationDataDirName(), "Initial.config"));
            // Mono's file dialogs fall back to the user's desktop folder, which a fresh HOME lacks.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            List<string> otherWindows = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            HashSet<Form> pending = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (top == null || top is M3ParentForm || top.MdiParent != null || top is SplashDialog) return;
                if (seen.Add(top)) otherWindows.Add(top.Text);
                // Answered after the tick, so that a box the answer opens gets its own ticks.
                if (!pending.Add(top)) return;
                top.BeginInvoke(new Action(() =>
                {
                    if (answer == null || !answer(top)) top.Close();
                    pending.Remove(top);
                }));
            };
            timer.Start();
            // Program.Main shows unhandled exceptions of the window in a message box.
            ThreadExceptionEventHandler onException = (sender, e) => otherWindows.Add(e.Exception.ToString());
            Application.ThreadException += onException;
            using (M3ParentForm parent = new M3ParentForm(modelPath, addModelPath))
            {
                parent.Show();
                Application.DoEvents();
                check(parent);
                parent.IsShowExitDialog = false;
                parent.Close();
            }
            timer.Dispose();
            Application.ThreadException -= onException;
            return otherWindows;
        }

        internal static T FindControl<T>(System.Windows.Forms.Control owner, string name) where T : System.Windows.Forms.Control
        {
            return (T)owner.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Selects the child form's node in the form tree, as a click on it does.
        /// </summary>
        internal static T ShowChildForm<T>(M3ParentForm parent) where T : Form
        {
            T child = parent.MdiChildren.OfType<T>().Single();
            FormTreeView tree = FindTree(parent);
            tree.SelectedNode = ((TreeView)tree).Nodes.Cast<FormTreeNode>().Single(n => n.Form == child);
            Application.DoEvents();
            return child;
        }

        private static FormTreeView FindTree(System.Windows.Forms.Control control)
        {
            if (control is FormTreeView) return (FormTreeView)control;
            foreach (System.Windows.Forms.Control child in control.Controls)
            {
                FormTreeView tree = FindTree(child);
                if (tree != null) return tree;
            }
            return null;
        }

        private static string[] NodeTexts(M3ParentForm parent)
        {
            return ((TreeView)FindTree(parent)).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        [Fact]
        public void ModelOfTheFirstArgumentOpensWithAllChildForms()
        {
            SetPassedCheck();
            string model = Path.GetFullPath(Path.Combine("Data", "MM3D", "girder.m3d"));
            string[] nodes = null;
            string dxfPath = null;
            string areaItems = null;
            List<string> errors = RunMainWindow(model, parent =>
            {
                nodes = NodeTexts(parent);
                M3OutputForm output = parent.MdiChildren.OfType<M3OutputForm>().Single();
                dxfPath = output.Controls.Find("textDXFFile", true)[0].Text;
                M3OutputAreaForm area = parent.MdiChildren.OfType<M3OutputAreaForm>().Single();
                ListView list = (ListView)area.Controls.Find("listOutputSet", true)[0];
                areaItems = string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t))
                    + " | " + string.Join(",", list.Columns.Cast<ColumnHeader>().Skip(1).Select(c => c.Text));
            });

            Assert.Empty(errors);
            Assert.Equal(new[] { "出力範囲設定", "色、レイヤー設定", "干渉チェック", "PC橋干渉チェック", "3D出力", "その他出力" }, nodes);
            Assert.Equal(Path.ChangeExtension(model, ".dxf"), dxfPath);
            Assert.Equal("Bridge | 部材種類", areaItems);
        }

        [Fact]
        public void ClashCheckFormsFollowTheFeatureFlags()
        {
            string model = Path.GetFullPath(Path.Combine("Data", "MM3D", "girder.m3d"));
            string[] nodes = null;

            // 配筋干渉ツール (v1.2.0) なし: 干渉チェックもPC鋼材干渉も出ない
            SetPassedCheck(FunctionTypes.InterferenceCheck);
            Assert.Empty(RunMainWindow(model, parent => nodes = NodeTexts(parent)));
            Assert.Equal(new[] { "出力範囲設定", "色、レイヤー設定", "3D出力", "その他出力" }, nodes);

            // PC鋼材干渉ツールなし: 干渉チェックだけ
            SetPassedCheck(FunctionTypes.PcBridge);
            Assert.Empty(RunMainWindow(model, parent => nodes = NodeTexts(parent)));
            Assert.Equal(new[] { "出力範囲設定", "色、レイヤー設定", "干渉チェック", "3D出力", "その他出力" }, nodes);
            SetPassedCheck();
        }
    }
}
