using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using OBDENOR.Common.Basic;
using OBDENOR.Common.Boundary.Extra;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Boundary;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model.Entity;
using Xunit;

namespace Tests.MM3D
{
    /// <summary>
    /// The jobs of the main window, run from its menus and child forms as a user runs them.
    /// </summary>
    public class MainWindowJobsTests
    {
        private static string Girder
        {
            get { return Path.GetFullPath(Path.Combine("Data", "MM3D", "girder.m3d")); }
        }

        private static string JobData(string name)
        {
            return Path.GetFullPath(Path.Combine("Data", "MM3D", "Jobs", name));
        }

        private static string UserFile(string name)
        {
            return Path.Combine(OBDENORBasic.GetUserApplicationDataDirName(), name);
        }

        /// <summary>
        /// A user who has not run the program yet: no saved settings.
        /// </summary>
        private static void FreshUser()
        {
            foreach (string name in new[] { "Environment.config", "AddInTool.config", "FormState.config" })
            {
                File.Delete(UserFile(name));
            }
        }

        /// <summary>
        /// The model the window holds.
        /// </summary>
        private static M3InputData Model(M3ParentForm parent)
        {
            return (M3InputData)Call(parent, typeof(OBDENORParentForm), "GetInputData");
        }

        private static object Call(object target, Type type, string method, params object[] args)
        {
            return type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>
        /// Clicks the main menu item of this name, or of this text (without access keys).
        /// </summary>
        private static void Click(M3ParentForm parent, string item)
        {
            Find(parent.Controls.OfType<MenuStrip>().Single().Items, item).PerformClick();
            Application.DoEvents();
        }

        private static ToolStripItem Find(ToolStripItemCollection items, string item)
        {
            foreach (ToolStripItem child in items)
            {
                if (child.Name == item || child.Text.Replace("&", string.Empty).StartsWith(item)) return child;
                ToolStripMenuItem menu = child as ToolStripMenuItem;
                ToolStripItem found = menu == null ? null : Find(menu.DropDownItems, item);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Answers the window of this title: a file dialog with the file name typed into its name
        /// box, a message box with the button of this text.
        /// </summary>
        private static bool Answer(Form form, string title, string text)
        {
            if (form.Text != title) return false;
            ComboBox fileName = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (fileName != null)
            {
                fileName.Text = text;
                ((Button)form.AcceptButton).PerformClick();
            }
            else
            {
                form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
            }
            return true;
        }

        /// <summary>
        /// Drops a file from the file manager onto the window: the drop follows when the window
        /// accepts the drag.
        /// </summary>
        private static void Drop(M3ParentForm parent, string file)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, 0, 0,
                DragDropEffects.Copy, DragDropEffects.None);
            Call(parent, typeof(System.Windows.Forms.Control), "OnDragEnter", e);
            if (e.Effect == DragDropEffects.Copy) Call(parent, typeof(System.Windows.Forms.Control), "OnDragDrop", e);
            Application.DoEvents();
        }

        /// <summary>
        /// A stand-in program that notes its name, working folder and each argument in the log
        /// (one line, "|" between them): what the window starts is seen there.
        /// </summary>
        private static string Recorder(string path, string log)
        {
            File.WriteAllText(path, "#!/bin/sh\n{ printf '%s|%s' \"$(basename \"$0\")\" \"$(pwd)\"; for a in \"$@\"; do printf '|%s' \"$a\"; done; echo; } >> '"
                + log + "'\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        private static string[] ReadLog(string log, int count)
        {
            for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllLines(log).Length < count); i++) Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllLines(log).OrderBy(l => l, StringComparer.Ordinal).ToArray() : new string[0];
        }

        /// <summary>
        /// The member tree the output range form shows (in front of the others).
        /// </summary>
        private static TreeView FrontTree(M3OutputAreaForm area)
        {
            return ((SplitContainer)area.Controls.Find("panelMain", true)[0]).Panel1.Controls.OfType<TreeView>().First();
        }

        private static string[] Names(IEnumerable<MdMemberBase> members)
        {
            return members.Select(m => m.FullName).ToArray();
        }

        private static string Properties(MdMemberBase member)
        {
            return string.Join(",", member.Properties.Cast<MdProperty>().Select(p => p.Name + "=" + p.Value));
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mm3d-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// ファイル「3次元モデルデータを開く」, a dropped .m3d and 最近使ったファイル each open the model.
        /// </summary>
        [Fact]
        public void ModelOpensFromTheMenuADropAndTheRecentFiles()
        {
            MainWindowTests.SetPassedCheck();
            FreshUser();
            string deck = JobData("deck1.m3d");
            List<string> opened = new List<string>();
            string title = null;
            List<string> windows = MainWindowTests.RunMainWindow(null, parent =>
            {
                Click(parent, "menuFileOpen");
                opened.Add(Model(parent).FilePathName);
                Drop(parent, deck);
                opened.Add(Model(parent).FilePathName);
                Click(parent, "2 " + Girder);
                opened.Add(Model(parent).FilePathName);
                title = parent.Text;
            }, form => Answer(form, "開く", Girder));

            Assert.Equal(new[] { "開く" }, windows);
            Assert.Equal(new[] { Girder, deck, Girder }, opened);
            Assert.Equal("AXEL3D ～3次元表示システム～ - [" + Girder + "]", title);
        }

        /// <summary>
        /// A model whose member keys or names repeat is refused with the list of the repeats; the
        /// open model stays.
        /// </summary>
        [Fact]
        public void ModelWithRepeatedKeysIsRefused()
        {
            MainWindowTests.SetPassedCheck();
            string message = null, detail = null, held = null;
            List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
            {
                Click(parent, "menuFileOpen");
                held = Model(parent).FilePathName;
            }, form =>
            {
                if (Answer(form, "開く", JobData("twice.m3d"))) return true;
                if (form.Text != "エラー") return false;
                message = form.Controls.Find("textMessage", true)[0].Text;
                detail = form.Controls.Find("textDetail", true)[0].Text;
                return false;
            });

            Assert.Equal(new[] { "開く", "エラー" }, windows);
            Assert.Contains("部材識別キー文字列が重複しています。", message);
            Assert.Contains("部材絶対階層名が重複しています。", message);
            Assert.Contains("■重複部材識別キー文字列\n　　K1", detail.Replace("\r", ""));
            Assert.Contains("■重複部材絶対階層名\n　　Bridge\\Girder\\Web", detail.Replace("\r", ""));
            Assert.Equal(Girder, held);
        }

        /// <summary>
        /// ファイル「3次元モデルデータ追加読込み」: the chosen models' members join the open model; a route
        /// line whose name is taken gets the next free "-N".
        /// </summary>
        [Fact]
        public void ChosenModelsAreMergedIntoTheOpenOne()
        {
            MainWindowTests.SetPassedCheck();
            string[] members = null, lines = null, listed = null;
            List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
            {
                Click(parent, "3次元モデルデータ追加読込み");
                members = Names(Model(parent).Members);
                lines = Model(parent).RouteLines.Select(l => l.LineName).ToArray();
                M3OutputAreaForm area = MainWindowTests.ShowChildForm<M3OutputAreaForm>(parent);
                TreeView tree = FrontTree(area);
                listed = tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
            }, form => Answer(form, "確認", "Yes")
                || Answer(form, "開く", "\"" + JobData("deck1.m3d") + "\" \"" + JobData("deck2.m3d") + "\""));

            Assert.Equal(new[] { "確認", "開く", "完了" }, windows);
            Assert.Equal(new[] { @"Bridge\Girder\Web", @"Bridge\Girder\Flange", @"Bridge\Deck\Slab1", @"Bridge\Deck\Slab2" }, members);
            Assert.Equal(new[] { "L1", "L1-2" }, lines);
            Assert.Equal(new[] { "Girder", "Deck" }, listed);
        }

        /// <summary>
        /// A second model given at the start is merged only when none of its keys and names is
        /// in the first.
        /// </summary>
        [Fact]
        public void SecondArgumentWithTheSameMembersIsNotMerged()
        {
            MainWindowTests.SetPassedCheck();
            string message = null;
            string[] members = null;
            List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
            {
                members = Names(Model(parent).Members);
            }, form =>
            {
                if (form.Text != "エラー") return false;
                message = form.Controls.Find("textMessage", true)[0].Text;
                return false;
            }, Girder);

            Assert.Equal(new[] { "エラー" }, windows);
            Assert.Contains("部材識別キー文字列が重複します。", message);
            Assert.Contains("部材絶対階層名が重複します。", message);
            Assert.Equal(new[] { @"Bridge\Girder\Web", @"Bridge\Girder\Flange" }, members);
        }

        /// <summary>
        /// ファイル「プロパティファイル読込み」: the Shift_JIS CSV's 鋼板属性 and 鉄筋属性 rows set the
        /// properties of the members named in their 階層 columns (an empty cell keeps the value), a
        /// ブロック属性 row with no block adds one. The open dialog takes one file, the one read.
        /// </summary>
        [Fact]
        public void PropertyFileSetsThePropertiesOfTheNamedMembers()
        {
            MainWindowTests.SetPassedCheck();
            string[] properties = null;
            M3ParentForm main = null;
            bool multiselect = true;
            List<string> windows = MainWindowTests.RunMainWindow(JobData("members.m3d"), parent =>
            {
                main = parent;
                Click(parent, "プロパティファイル読込み");
                properties = Model(parent).Members.Select(m => m.GetType().Name + " " + m.FullName + " " + Properties(m)).ToArray();
            }, form =>
            {
                if (form.Text == "開く") multiselect = ((OpenFileDialog)typeof(OBDENORParentForm)
                    .GetField("dialogDataOpen", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main)).Multiselect;
                return Answer(form, "確認", "Yes") || Answer(form, "開く", JobData("properties.csv"));
            });

            Assert.Equal(new[] { "確認", "開く", "完了" }, windows);
            Assert.False(multiselect);
            Assert.Equal(new[]
            {
                @"MdMember Bridge\Girder\Web 部材種類=Web,材質=SM490",
                @"MdMember Bridge\Girder\Flange 部材種類=FlangeU,材質=SM400",
                @"MdBarMember Bridge\Bar\D13 径=D16,長さ=1200",
                @"MdBlockMember B1\1 重量=120",
            }, properties);
        }

        /// <summary>
        /// プロパティファイル読込み of a CSV whose row has a cell more than its header: the cell with no
        /// name is left out, the rest is set. The CSV held open by another program is refused with
        /// an error box.
        /// </summary>
        [Fact]
        public void PropertyFileWithAnExtraCellIsReadAndALockedOneRefused()
        {
            MainWindowTests.SetPassedCheck();
            string dir = TempDir();
            string csv = Path.Combine(dir, "properties.csv");
            System.Text.Encoding sjis = System.Text.Encoding.GetEncoding("Shift_JIS");
            File.WriteAllLines(csv, File.ReadAllLines(JobData("properties.csv"), sjis)
                .Select(l => l == "Bridge,Girder,Web,,SM490" ? l + ",X" : l), sjis);
            string[] properties = null;
            try
            {
                List<string> windows = MainWindowTests.RunMainWindow(JobData("members.m3d"), parent =>
                {
                    Click(parent, "プロパティファイル読込み");
                    properties = Model(parent).Members.Select(m => m.FullName + " " + Properties(m)).ToArray();
                    using (new FileStream(csv, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        Click(parent, "プロパティファイル読込み");
                    }
                }, form => Answer(form, "確認", "Yes") || Answer(form, "開く", csv));

                // The open dialog is the same window both times: it is noted once.
                Assert.Equal(new[] { "確認", "開く", "完了", "確認", "エラー" }, windows);
                Assert.Equal(new[]
                {
                    @"Bridge\Girder\Web 部材種類=Web,材質=SM490",
                    @"Bridge\Girder\Flange 部材種類=FlangeU,材質=SM400",
                    @"Bridge\Bar\D13 径=D16,長さ=1200",
                    @"B1\1 重量=120",
                }, properties);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// A .vns dropped on the window opens in the Viewer: StartupPath/Viewer/BridgeViewer.exe
        /// gets the file, "obdenor" and the version. (A stand-in there notes what it gets.)
        /// </summary>
        [Fact]
        public void DroppedVnsOpensInTheViewer()
        {
            MainWindowTests.SetPassedCheck();
            string dir = TempDir();
            string viewerDir = Path.Combine(Application.StartupPath, "Viewer");
            string log = Path.Combine(dir, "log.txt");
            string vns = Path.Combine(dir, "a model.vns");
            File.WriteAllText(vns, string.Empty);
            Directory.CreateDirectory(viewerDir);
            Recorder(Path.Combine(viewerDir, "BridgeViewer.exe"), log);
            try
            {
                List<string> windows = MainWindowTests.RunMainWindow(Girder, parent => Drop(parent, vns));

                Assert.Empty(windows);
                Assert.Equal(new[] { "BridgeViewer.exe|" + viewerDir + "|" + vns + "|obdenor|Ver.1.2.0" }, ReadLog(log, 1));
            }
            finally
            {
                Directory.Delete(viewerDir, true);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 出力範囲設定: in the tree by 部材種類, 出力OFF on a folder takes its members out of the output
        /// range (the plate shows OFF in the standard tree too); the expand menus open and fold
        /// the tree.
        /// </summary>
        [Fact]
        public void OutputRangeFollowsTheOnOffMenus()
        {
            MainWindowTests.SetPassedCheck();
            string[] range = null;
            bool expanded = false, folded = true;
            int flangeImage = -1;
            List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
            {
                M3OutputAreaForm area = MainWindowTests.ShowChildForm<M3OutputAreaForm>(parent);
                ComboBox type = MainWindowTests.FindControl<ComboBox>(area, "comboTreeType");
                type.SelectedIndex = type.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("部材種類別");
                TreeView tree = FrontTree(area);
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Flange");
                tree.ContextMenuStrip.Items["menuTreeNodeOff"].PerformClick();
                tree.SelectedNode = tree.Nodes[0];
                tree.ContextMenuStrip.Items["menuTreeNodeExpandAll"].PerformClick();
                expanded = tree.Nodes[0].Nodes[0].Nodes[0].Nodes[0].IsExpanded;
                tree.ContextMenuStrip.Items["menuTreeNodeCollapse"].PerformClick();
                folded = tree.Nodes[0].IsExpanded;

                type.SelectedIndex = 0;
                TreeView standard = FrontTree(area);
                flangeImage = standard.Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Flange").ImageIndex;
                // 次の画面へ: the range is taken from the form
                MainWindowTests.ShowChildForm<M3LayerForm>(parent);
                range = Model(parent).OutputAreaData.OutputMemberFullNames.ToArray();
            });

            Assert.Empty(windows);
            Assert.True(expanded);
            Assert.False(folded);
            Assert.Equal(6, flangeImage);
            Assert.Equal(new[] { @"Bridge\Girder\Web" }, range);
        }

        /// <summary>
        /// 色、レイヤー設定: a colour chosen in the DXF colour dialog, a layer moved up and a deleted
        /// set are what エクスポート writes to the .m3l.
        /// </summary>
        [Fact]
        public void EditedLayersAreExported()
        {
            MainWindowTests.SetPassedCheck();
            string dir = TempDir();
            string m3l = Path.Combine(dir, "layers.m3l");
            List<string> windows;
            try
            {
                windows = MainWindowTests.RunMainWindow(Girder, parent =>
                {
                    M3LayerForm layer = MainWindowTests.ShowChildForm<M3LayerForm>(parent);
                    DataGridView grid = MainWindowTests.FindControl<DataGridView>(layer, "dataGridLayer");
                    // 色変更 of the first layer (Web)
                    Call(grid, typeof(DataGridView), "OnCellClick", new DataGridViewCellEventArgs(3, 0));
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    MainWindowTests.FindControl<Button>(layer, "buttonUp").PerformClick();
                    MainWindowTests.FindControl<Button>(layer, "buttonCreate").PerformClick();
                    MainWindowTests.FindControl<Button>(layer, "buttonDelete").PerformClick();
                    MainWindowTests.FindControl<Button>(layer, "buttonExport").PerformClick();
                }, form =>
                {
                    if (form.Text == "色の選択")
                    {
                        form.Controls.Find("groupBaseColor", true)[0].Controls.OfType<RadioButton>().First().PerformClick();
                        ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                        return true;
                    }
                    if (form.Text == "新規レイヤー設定作成")
                    {
                        form.Controls.OfType<TextBox>().Single().Text = "設定2";
                        ((Button)form.AcceptButton).PerformClick();
                        return true;
                    }
                    return Answer(form, "確認", "OK") || Answer(form, "レイヤーデータのエクスポート", m3l);
                });

                Assert.Equal(new[] { "色の選択", "新規レイヤー設定作成", "確認", "レイヤーデータのエクスポート", "エクスポート完了" }, windows);
                M3LayerGroup group = new M3LayerFileControl().Load(m3l).LayerGroups.Cast<M3LayerGroup>().Single();
                Assert.Equal("部材種類", group.GroupName);
                Assert.Equal(new[] { "設定1" }, group.LayerSets.Cast<M3LayerSet>().Select(s => s.LayerSetName));
                Assert.Equal(new[] { "Flange Layer2 7", "Web Layer1 1" },
                    group.LayerSets.Cast<M3LayerSet>().Single().Layers.Cast<M3Layer>().Select(l => l.LayerValue + " " + l.LayerName + " " + l.ColorNumber));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The programs the window starts: the editor set in 環境設定 with the chosen file, a file
        /// through the shell (プログラムを開く), an add-in tool with the arguments typed into its
        /// dialog in its folder, and StartupPath/MM3DHelp.pdf through the shell.
        /// </summary>
        [Fact]
        public void EditorProgramsToolsAndHelpAreStarted()
        {
            MainWindowTests.SetPassedCheck();
            FreshUser();
            string dir = TempDir();
            string log = Path.Combine(dir, "log.txt");
            string editor = Recorder(Path.Combine(dir, "editor"), log);
            string program = Recorder(Path.Combine(dir, "program"), log);
            string help = Recorder(Path.Combine(Application.StartupPath, "MM3DHelp.pdf"), log);
            AddInToolData tools = new AddInToolData();
            tools.AddInTools.Add(new AddInTool("記録", Recorder(Path.Combine(dir, "tool"), log), "-a", dir, true));
            using (StreamWriter writer = new StreamWriter(UserFile("AddInTool.config")))
            {
                new XmlSerializer(typeof(AddInToolData)).Serialize(writer, tools);
            }
            try
            {
                List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
                {
                    Click(parent, "menuEnvSetEditor");
                    Click(parent, "menuFileOpenEditor");
                    Click(parent, "menuFileOpenApp");
                    Click(parent, "記録");
                    Click(parent, "menuHelpApp");
                }, form =>
                {
                    if (form is OBDENOR.Common.WinControl.Extra.ArgsInputDialog)
                    {
                        form.Controls.Find("textArgs", true)[0].Text = "-a " + Girder;
                        ((Button)form.AcceptButton).PerformClick();
                        return true;
                    }
                    return Answer(form, "エディタの選択", editor) || Answer(form, "編集ソフトで開くファイルの選択", Girder)
                        || Answer(form, "開くファイルの選択", program);
                });

                Assert.Equal(new[] { "エディタの選択", "編集ソフトで開くファイルの選択", "開くファイルの選択", "記録" }, windows);
                string here = Environment.CurrentDirectory;
                Assert.Equal(new[]
                {
                    "MM3DHelp.pdf|" + here,
                    "editor|" + here + "|" + Girder,
                    "program|" + here,
                    "tool|" + dir + "|-a|" + Girder,
                }, ReadLog(log, 4));
            }
            finally
            {
                FreshUser();
                File.Delete(help);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// 編集 follows the text box in use: cut, copy and delete once text is selected in it.
        /// ウィンドウ arranges the child windows (no error), ヘルプ「バージョン情報」 shows the program's
        /// name and version. (The edit commands themselves are keys sent to the active window, which
        /// Xvfb without a window manager never has: they are not seen here.)
        /// </summary>
        [Fact]
        public void EditWindowAndVersionMenus()
        {
            MainWindowTests.SetPassedCheck();
            bool[] before = null, selected = null;
            string product = null, version = null;
            List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
            {
                M3OutputForm output = MainWindowTests.ShowChildForm<M3OutputForm>(parent);
                TextBox text = MainWindowTests.FindControl<TextBox>(output, "textDXFFile");
                ToolStripItemCollection edit = ((ToolStripMenuItem)Find(parent.Controls.OfType<MenuStrip>().Single().Items, "menuEdit")).DropDownItems;
                Func<bool[]> states = () => new[] { "menuEditCut", "menuEditCopy", "menuEditDelete" }.Select(n => edit[n].Enabled).ToArray();
                text.Focus();
                text.Select(text.TextLength, 0);
                Call(text, typeof(System.Windows.Forms.Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                before = states();
                // the user drags over the file name
                text.Select(0, 5);
                Call(text, typeof(System.Windows.Forms.Control), "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                selected = states();

                Click(parent, "menuWindowCascade");
                Click(parent, "menuWindowTileHorizontal");
                Click(parent, "menuWindowTileVertical");
                Click(parent, "menuHelpAbout");
            }, form =>
            {
                if (form.Text != "バージョン情報") return false;
                Label[] labels = form.Controls.OfType<Label>().ToArray();
                product = labels[0].Text;
                version = labels[1].Text;
                return false;
            });

            Assert.Equal(new[] { "バージョン情報" }, windows);
            Assert.Equal(new[] { false, false, false }, before);
            Assert.Equal(new[] { true, true, true }, selected);
            // Under the test runner no program is the entry assembly: the dialog names the one that opens it.
            Assert.Equal(typeof(OBDENORParentForm).Assembly.GetName().Name, product);
            Assert.Equal("Version. " + typeof(OBDENORParentForm).Assembly
                .GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion, version);
        }

        /// <summary>
        /// ファイル「終了」 saves the settings: the splash settings and recent files in
        /// Environment.config, the model's layer settings in Initial.config. The next start reads
        /// them back: the splash dialog opens as it was left.
        /// </summary>
        [Fact]
        public void ExitSavesTheSettings()
        {
            MainWindowTests.SetPassedCheck();
            FreshUser();
            try
            {
                object[] shown = null;
                Func<bool, int, List<string>> setSplashAndExit = (isShow, time) => MainWindowTests.RunMainWindow(Girder, parent =>
                {
                    Click(parent, "menuEnvSetSplash");
                    Click(parent, "menuFileExit");
                }, form =>
                {
                    if (!(form is SplashSetDialog)) return false;
                    SplashSetDialog dialog = (SplashSetDialog)form;
                    shown = new object[] { dialog.IsShowSplash, dialog.SplashShowTime };
                    dialog.IsShowSplash = isShow;
                    dialog.SplashShowTime = time;
                    ((Button)form.AcceptButton).PerformClick();
                    return true;
                });
                Func<EnvironmentData> saved = () =>
                {
                    using (StreamReader reader = new StreamReader(UserFile("Environment.config")))
                    {
                        return (EnvironmentData)new XmlSerializer(typeof(EnvironmentData)).Deserialize(reader);
                    }
                };

                Assert.Equal(new[] { "スプラッシュの設定" }, setSplashAndExit(true, 500));
                Assert.Equal(new object[] { true, 500 }, new object[] { saved().IsShowSplash, saved().SplashShowTime });
                Assert.Equal(new[] { "スプラッシュの設定" }, setSplashAndExit(false, 0));
                Assert.Equal(new object[] { true, 500 }, shown);
                EnvironmentData environment = saved();
                Assert.False(environment.IsShowSplash);
                Assert.Equal(0, environment.SplashShowTime);
                Assert.Equal(new[] { Girder }, environment.RecentFiles.Select(r => r.FilePathName));
                M3InitialData initial = new M3InitialFileControl().Load();
                Assert.Equal(new[] { "部材種類" }, initial.LayerData.LayerGroups.Cast<M3LayerGroup>().Select(g => g.GroupName));
            }
            finally
            {
                FreshUser();
            }
        }

        /// <summary>
        /// Settings files that cannot be read are each reported in an error box, and the window
        /// starts with the default settings: no recent files, no add-in tools.
        /// </summary>
        [Fact]
        public void UnreadableSettingsStartWithTheDefaults()
        {
            MainWindowTests.SetPassedCheck();
            FreshUser();
            Directory.CreateDirectory(OBDENORBasic.GetUserApplicationDataDirName());
            File.WriteAllText(UserFile("Environment.config"), "broken");
            File.WriteAllText(UserFile("AddInTool.config"), "broken");
            try
            {
                int tools = -1;
                List<string> windows = MainWindowTests.RunMainWindow(Girder, parent =>
                    tools = ((ToolStripMenuItem)Find(parent.Controls.OfType<MenuStrip>().Single().Items, "menuTool")).DropDownItems.Count);

                Assert.Equal(new[] { "エラー", "エラー" }, windows);
                Assert.Equal(1, tools);
            }
            finally
            {
                FreshUser();
            }
        }
    }
}
