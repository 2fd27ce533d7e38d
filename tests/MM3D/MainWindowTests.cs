using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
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
        /// the first argument; any other window that shows up (an error box) is noted and closed.
        /// </summary>
        private static List<string> RunMainWindow(string modelPath, Action<M3ParentForm> check)
        {
            List<string> otherWindows = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is M3ParentForm || form.MdiParent != null || form is SplashDialog) continue;
                    otherWindows.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)));
                    form.Close();
                }
            };
            timer.Start();
            // Program.Main shows unhandled exceptions of the window in a message box.
            ThreadExceptionEventHandler onException = (sender, e) => otherWindows.Add(e.Exception.ToString());
            Application.ThreadException += onException;
            using (M3ParentForm parent = new M3ParentForm(modelPath, null))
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
                areaItems = string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            });

            Assert.Empty(errors);
            Assert.Equal(new[] { "出力範囲設定", "色、レイヤー設定", "干渉チェック", "PC橋干渉チェック", "3D出力", "その他出力" }, nodes);
            Assert.Equal(Path.ChangeExtension(model, ".dxf"), dxfPath);
            Assert.Equal(@"Bridge\Girder\Flange,Bridge\Girder\Web", areaItems);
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
