/*
 * Drives the running Viewer as a user would and checks the results through the bridge library and
 * the engine. Ui finds ribbon items by name across every ToolStrip under the main frame. For a
 * tool that is not shown, it raises the toolbar manager's ToolClick through reflection. It also
 * raises the view's protected drag and key handlers. Dialogs.Answer runs an action while a 50 ms
 * timer takes each newly shown modal form, records "caption:text" and applies the next queued
 * answer. Every test shares the one Viewer and its static plan state, so Dispose reopens the
 * reserved plan and finally blocks restore forms, flags and view settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// The Viewer's file jobs, driven from the ribbon, the view and the panels as the user drives
    /// them: open .vns/.dxf and .vnp, save .vnp, the animation batch (.vnb) and its editor, the
    /// light viewer export, the debug form, the memo links, help, version, splash and popups.
    /// </summary>
    public class FileJobsTests : IDisposable
    {
        /// <summary>
        /// Sample files, such as Animation.vnb, kept beside the test binaries.
        /// </summary>
        static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Viewer", "Files");

        /// <summary>The Viewer is left with the plan it started with.</summary>
        public void Dispose()
        {
            // Runs after every test, so each test starts from the same plan, whatever it opened.
            FormControl_MainFrame.FileRead(ViewerApp.ReservedPlan);
        }

        [Fact]
        public void OpenDataFromTheMenuHandsTheFileToTheEngine()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            string dxf = Path.Combine(ViewerApp.TempDir("OpenData"), "橋梁.dxf");
            // The shortest DXF: a single group with code 0 and the value EOF.
            File.WriteAllText(dxf, "0\nEOF\n");

            // The tool opens a file dialog; Dialogs.File types the path into it and presses Open.
            Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_ReadFile"), Dialogs.File(dxf));

            Assert.Equal(dxf, PlanPath());
            Assert.Equal(new[] { dxf }, Module1.PlanDataFiles().ToArray());
            Assert.Equal("ファイルを読込みました。", frm.toolStripStatusLabel1.Text);
            // The window title ends with the opened file's name and a closing bracket.
            Assert.EndsWith("橋梁.dxf]", frm.Text);
        }

        [Fact]
        public void FilesDroppedOnTheViewOpenByTheirType()
        {
            Assert.NotNull(ViewerApp.MainFrame);
            string dir = ViewerApp.TempDir("Drop");
            string vns = Path.Combine(dir, "drop.vns"), jpg = Path.Combine(dir, "photo.jpg");
            File.WriteAllText(vns, "<Bridge/>");

            // Images, several files at once and other types are not taken.
            Assert.Equal(DragDropEffects.None, Ui.DragEnter(jpg));
            Assert.Equal(DragDropEffects.None, Ui.DragEnter(vns, vns));
            Assert.Equal(DragDropEffects.None, Ui.DragEnter(Path.Combine(dir, "a.txt")));
            Assert.Equal(DragDropEffects.All, Ui.DragEnter(vns));
            Ui.Drop(vns);

            Assert.Equal(vns, PlanPath());
            Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());

            // A dropped batch runs.
            Assert.Equal(DragDropEffects.All, Ui.DragEnter(Path.Combine(DataDir, "Animation.vnb")));
            Ui.Drop(Path.Combine(DataDir, "Animation.vnb"));
            // Animation.vnb ends with a MOVEVIEW_2 whose second view is eye (300,-100,80) and
            // target (30,20,5), so the view stops there.
            Assert.Equal(new[] { 300.0, -100, 80, 30, 20, 5 }, Ui.ViewPoint());
        }

        [Fact]
        public void SavedPlanOpensAgainWithItsDataFile()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            string dir = ViewerApp.TempDir("Plan");
            string vns = Path.Combine(dir, "桁.vns"), other = Path.Combine(dir, "other.vns"), vnp = Path.Combine(dir, "計画.vnp");
            File.WriteAllText(vns, "<Bridge/>");
            File.WriteAllText(other, "<Bridge/>");
            // The Viewer is given data to save before the save tool runs.
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));

            Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_SaveFile"), Dialogs.File(vnp));

            Assert.Equal("ファイルを書込みました。", frm.toolStripStatusLabel1.Text);
            // Only these three files are left in the folder; nothing else the save writes stays
            // beside the .vnp.
            Assert.Equal(new[] { "計画.vnp", "桁.vns", "other.vns" }.OrderBy(n => n), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));

            // Another data file is opened first, so reading the plan must switch back to 桁.vns.
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(other));
            Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_ReadPlan"), Dialogs.File(vnp));

            Assert.Equal(vnp, PlanPath());
            Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());
            Assert.EndsWith("計画.vnp]", frm.Text);
        }

        [Fact]
        public void RenamedPlanOpensFromItsOwnFolder()
        {
            Assert.NotNull(ViewerApp.MainFrame);
            string dir = ViewerApp.TempDir("PlanRenamed");
            string vns = Path.Combine(dir, "data.vns"), saved = Path.Combine(dir, "a.vnp");
            File.WriteAllText(vns, "<Bridge/>");
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileWrite(saved));
            // The saved plan moves to a subfolder under another name; the list is cleared so that
            // the open below has to find the data file again.
            string copy = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "copy")).FullName, "b.vnp");
            File.Move(saved, copy);
            Module1.PlanDataFiles().Clear();

            // The archive still holds a.vdh and a.pln: they are unpacked beside it and copied to b's name.
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(copy));

            Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());
            Assert.Equal(copy, PlanPath());
        }

        [Fact]
        public void LoadedBatchRunsToItsEnd()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            // A start that differs from the batch's end, so the final assert proves that the batch
            // moved the view.
            Ui.SetViewPoint(0, 0, 0, 1, 1, 1);

            // said[0] is the file dialog and said[1] is the closing message, answered with OK.
            List<string> said = Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_LoadBatch"), Dialogs.File(Path.Combine(DataDir, "Animation.vnb")), Dialogs.Press(DialogResult.OK));

            Assert.Equal("アニメーション:アニメーションを終了します。", said[1]);
            Assert.Equal("アニメーション実行完了。", frm.toolStripStatusLabel1.Text);
            Assert.Equal(new[] { 300.0, -100, 80, 30, 20, 5 }, Ui.ViewPoint());
        }

        [Fact]
        public void FullScreenBatchRunsInItsOwnWindowAndComesBack()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            Form_MainView view = ViewerApp.MainView;
            bool topLevelDuringRun = false;

            // The run starts from the file dialog. The second answer records, while the end
            // message is open, that the view was detached and made top level, then closes the
            // message.
            Dialogs.Answer(() => Ui.Tool("Ribbon_Batch_DoFull"), Dialogs.File(Path.Combine(DataDir, "Animation.vnb")),
                f => { topLevelDuringRun = view.TopLevel && view.Parent == null; f.DialogResult = DialogResult.OK; });

            Assert.True(topLevelDuringRun);
            // After the run, the view is docked back into the frame's centre panel, filling it.
            Assert.Same(frm.panel_Center, view.Parent);
            Assert.Equal(DockStyle.Fill, view.Dock);
        }

        [Fact]
        public void KeysOnTheViewPauseResumeAndStopABatch()
        {
            Assert.NotNull(ViewerApp.MainFrame);
            string vnb = Path.Combine(ViewerApp.TempDir("BatchKeys"), "keys.vnb");
            // Code page 932 is Shift_JIS, the encoding the batch files are read in.
            File.WriteAllLines(vnb, new[]
            {
                "WAIT               1.0",
                "SETVIEW            VIEW,1,2,3,REF,4,5,6",
                "WAIT               5.0",
                "SETVIEW            VIEW,7,8,9,REF,1,1,1",
            }, Encoding.GetEncoding(932));
            Ui.SetViewPoint(0, 0, 0, 0, 0, 1);
            DateTime start = DateTime.Now;
            double[] whilePaused = null;
            int step = 0;
            // Ticks every 50 ms on the UI thread while the batch runs inside DropOnView. Step 0
            // presses Space at once, during the first 1 s wait. Step 1 waits until over 2 s have
            // passed, records the unchanged view and presses Return. Step 2 presses Escape once
            // the first SETVIEW has set eye x to 1, during the 5 s wait, so the second SETVIEW
            // never runs.
            Timer keys = new Timer { Interval = 50 };
            keys.Tick += (s, e) =>
            {
                if (step == 0) { Ui.Key(Keys.Space); step = 1; }
                else if (step == 1 && (DateTime.Now - start).TotalSeconds > 2.0) { whilePaused = Ui.ViewPoint(); Ui.Key(Keys.Return); step = 2; }
                else if (step == 2 && Ui.ViewPoint()[0] == 1) { Ui.Key(Keys.Escape); step = 3; }
            };
            keys.Start();
            List<string> said;
            try
            {
                said = Dialogs.Answer(() => DropOnView(vnb), Dialogs.Press(DialogResult.OK));
            }
            finally
            {
                // Disposed even if Answer fails, so it stops sending keys into later tests.
                keys.Dispose();
            }

            Assert.Equal(new[] { 0.0, 0, 0, 0, 0, 1 }, whilePaused);
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6 }, Ui.ViewPoint());
            // The batch stopped by Escape ends with this error box, which the Press(OK) answer
            // closes.
            Assert.Equal("エラー:ファイルの読込みに失敗しました。", said[0]);
            // Esc cut the last wait short.
            Assert.True((DateTime.Now - start).TotalSeconds < 6.5);
        }

        [Fact]
        public void BatchEditorBuildsChecksAndSavesCommands()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            Form_BatchFile batch = ViewerApp.Form<Form_BatchFile>();
            string vnb = Path.Combine(ViewerApp.TempDir("BatchEdit"), "編集.vnb");
            // The batch editor pane is shown by expanding this splitter; the finally collapses it
            // again.
            Ui.Tool("Ribbon_Batch_Menu");
            Assert.False(frm.ultraSplitter3.Collapsed);
            try
            {
                Dialogs.Answer(() => Ui.Click(batch, "button_Load"), Dialogs.File(Path.Combine(DataDir, "Animation.vnb")));
                // The list shows a text for each command; the command line itself is the item's
                // Tag.
                Assert.Equal(new[] { "視点設定", "待ち時間0.1", "視点移動" }, batch.listView1.Items.Cast<ListViewItem>().Select(i => i.Text));

                // The current view becomes a SETVIEW, followed by the default wait.
                Ui.SetViewPoint(10, 20, 30, 1, 2, 3);
                batch.Popup_Add_View.PerformClick();
                // The selected wait gets the time typed into the input box; the first command goes.
                Ui.Select(batch.listView1, 1);
                // Raising Opening lets the menu set up its items for the selection before one is
                // clicked.
                Ui.Menu(batch.contextMenuStrip1);
                Dialogs.Answer(() => batch.Popup_Mod_Wait.PerformClick(), Dialogs.Type("0.5"));
                Ui.Select(batch.listView1, 0);
                Ui.Menu(batch.contextMenuStrip1);
                batch.Popup_Del.PerformClick();
                // Trace: loading gave SETVIEW, WAIT 0.1 and MOVEVIEW_2, and the add appended
                // SETVIEW 10,20,30 and WAIT 1.0. Item 1 then became WAIT 0.5, and item 0, the
                // loaded SETVIEW, was deleted, which leaves these four lines.
                string[] commands =
                {
                    "WAIT               0.5",
                    "MOVEVIEW_2         VIEW1,100,-200,50,REF1,10,20,0,VIEW2,300,-100,80,REF2,30,20,5",
                    "SETVIEW            VIEW,10,20,30,REF,1,2,3",
                    "WAIT               1.0",
                };
                Assert.Equal(commands, batch.listView1.Items.Cast<ListViewItem>().Select(i => (string)i.Tag));

                // Check runs the list as a test run, which ends at the last SETVIEW (10,20,30
                // looking at 1,2,3).
                List<string> said = Dialogs.Answer(() => batch.button_Check.PerformClick(), Dialogs.Press(DialogResult.OK));
                Assert.Equal("読込終了:テスト実行を終了しました。\nログファイルなし", said[0]);
                Assert.Equal(new[] { 10.0, 20, 30, 1, 2, 3 }, Ui.ViewPoint());

                // The file dialog comes first, so said[1] is the confirmation; the file holds the
                // Tags line for line in Shift_JIS.
                said = Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_SaveBatch"), Dialogs.File(vnb), Dialogs.Press(DialogResult.OK));
                Assert.Equal("アニメーション:保存しました。", said[1]);
                Assert.Equal(commands, File.ReadAllLines(vnb, Encoding.GetEncoding(932)));
            }
            finally
            {
                // Empties the editor so that later tests start with no commands.
                FormControl_Batch.Form_Init();
                frm.ultraSplitter3.Collapsed = true;
            }
        }

        [Fact]
        public unsafe void BatchRunCarriesOutTheEditorsMemberViewAndImageCommands()
        {
            Panels.Open();
            string dir = ViewerApp.TempDir("BatchAll"), vnb = Path.Combine(dir, "all.vnb"), png = Path.Combine(dir, "画像.png");
            // Member paths in batch commands separate their levels with a backslash.
            string g1 = "主桁\\G1\\ウェブ", g2 = "主桁\\G2\\ウェブ", c1 = "横桁\\C1";
            // The editor's line: the keyword padded to 19 columns, then the data.
            Func<string, string, string> line = (key, data) => key.PadRight(19) + data;
            // G2 is coloured and reset, and cleared and uncleared; C1 is picked; the view zooms on
            // G1. Grid, reverse and the wide angle stay on until the MSGBOX pauses the run, then
            // are turned off.
            File.WriteAllLines(vnb, new[]
            {
                line("COLOR", g1 + ",0,0,255"), line("COLOR", g2 + ",0,0,255"), line("RESET_COLOR", g2),
                line("CLEAR", g1), line("CLEAR", g2), line("NOCLEAR", g2), line("PICK", c1), line("ZOOM", g1),
                line("GRID_ON", ""), line("REVERSE_ON", ""), line("EYESIGHT_MAX", ""), line("IMAGEOUTPUT", "OVERWRITE_ON," + png),
                line("MSGBOX", "途中"), line("GRID_OFF", ""), line("REVERSE_OFF", ""), line("EYESIGHT_MIN", ""),
            }, Encoding.GetEncoding(932));
            // Saved so that the finally can put the grid, inversion and angle back.
            double[] before = ViewState(), midway = null;
            try
            {
                // Three dialogs: the file dialog, the MSGBOX (where the view state is taken) and
                // the closing message, which is why said[2] is the end text.
                List<string> said = Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_LoadBatch"), Dialogs.File(vnb),
                    f => { midway = ViewState(); f.DialogResult = DialogResult.OK; }, Dialogs.Press(DialogResult.OK));

                Assert.Equal("アニメーション:アニメーションを終了します。", said[2]);
                // Grid, upside-down view and the wide eye-sight until the message box, then back.
                Assert.Equal(new double[] { 1, 1, 80 }, midway);
                Assert.Equal(new double[] { 0, 0, 45 }, ViewState());
                using (Image image = Image.FromFile(png))
                {
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
                    // The image output is a PNG the size of the view's client area.
                    Assert.Equal(ViewerApp.MainView.ClientSize, image.Size);
                }
                int blue, show, clear;
                VVL_Color.GetIndexfromRGB(0, 0, 255, &blue);
                // G1 keeps the blue colour index; RESET_COLOR leaves G2 at -1.
                Assert.Equal(new[] { blue, -1 }, new[] { VenusEngine.Vns.Member(Panels.Id(g1)).Color, VenusEngine.Vns.Member(Panels.Id(g2)).Color });
                Bridge_Library.Apli_Data.GetColMatInfo(Panels.Id(g1), &show, &clear);
                // G1 was cleared, so both its show and clear flags read 1; G2's NOCLEAR after
                // CLEAR leaves clear at 0.
                Assert.Equal(new[] { 1, 1 }, new[] { show, clear });
                Bridge_Library.Apli_Data.GetColMatInfo(Panels.Id(g2), &show, &clear);
                Assert.Equal(0, clear);
                using (VVL_LONGs picks = new VVL_LONGs())
                {
                    Bridge_Library.Apli_Data.GetPickInfo(picks);
                    // The pick list holds C1 alone.
                    Assert.Equal(new[] { Panels.Id(c1) }, Enumerable.Range(0, (int)picks.nCount).Select(i => picks.Get(i)).ToArray());
                }
                // Zoom looks at the middle of the member's extent.
                Assert.Equal(new[] { 5.0, 1, 0.5 }, Panels.Eye().Skip(3).ToArray());
            }
            finally
            {
                // Drops the picks and restores grid, inversion and angle, so later tests see the
                // view as it was.
                Bridge_Library.Apli_Data.PickControl_Main(0, null, null, null, 0, 0);
                Bridge_Library.Apli_Grid.SetShow((int)before[0]);
                Bridge_Library.Apli_MainView.UpsideDownViewpoint((int)before[1], (int)VVL_PERSPECTIVE.PERSPECTIVE_ON);
                Bridge_Library.Apli_MainView.ModViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, before[2]);
            }
        }

        /// <summary>The grid's show flag, the upside-down flag and the main view's eye-sight angle.</summary>
        static unsafe double[] ViewState()
        {
            int grid, inversion;
            double angle = 45;  // the view's angle until one is set
            Bridge_Library.Apli_Grid.GetShow(&grid);
            Bridge_Library.Apli_MainView.GetInversionInfo(&inversion);
            // A call that sets no angle leaves the 45 in place.
            VVL_ViewManage.GetViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &angle);
            return new double[] { grid, inversion, angle };
        }

        [Fact]
        public void LightViewerExportZipsThePlanAndBatchWithThePassword()
        {
            Form_OutputLightViewer form = ViewerApp.Form<Form_OutputLightViewer>();
            string dir = ViewerApp.TempDir("Light");
            string vns = Path.Combine(dir, "橋.vns");
            File.WriteAllText(vns, "<Bridge/>");
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            Form_BatchFile batch = ViewerApp.Form<Form_BatchFile>();
            // The release set folder under SystemEnv; the export must leave no Data folder in it.
            string releaseSet = Path.Combine(Bridge_Library.Apli_Plan.GetPlanPath(Bridge_Library.Apli_Plan.PATH_TYPE.SystemEnv), "AXELLightModule", "ReleaseSet");
            try
            {
                // Adds a view command so that the exported batch is not empty; the commands are
                // kept first because the export empties the editor.
                batch.Popup_Add_View.PerformClick();
                string[] commands = batch.listView1.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).ToArray();
                Ui.Tool("Ribbon_Menu_OutputViewer");
                Assert.True(form.Visible);
                form.textBox_JobName.Text = "工事Ａ";

                // The folder dialog opens on the plan's folder.
                List<string> said = Dialogs.Answer(() => Ui.Click(form, "button_Output"), Dialogs.Folder(), Dialogs.Press(DialogResult.OK));

                Assert.Equal(":出力しました。", said[1]);
                // The output folder gets the program, its zip library and the Data.dat archive
                // beside the existing data file; the order is ordinal, so it does not depend on
                // culture.
                Assert.Equal(new[] { "AXEL3DLight.exe", "Data.dat", "Ionic.Zip.dll", "橋.vns" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.False(Directory.Exists(Path.Combine(releaseSet, "Data")));
                VVL_AnsiString job = new VVL_AnsiString();
                // The job name typed on the form is stored with the plan data.
                Bridge_Library.Apli_Data.GetData(job, null, null, null);
                Assert.Equal("工事Ａ", job.sString);

                string got = ViewerApp.TempDir("LightOpened");
                // Entry names are read in Shift_JIS; the entries are encrypted, so extracting
                // without the password throws.
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(Path.Combine(dir, "Data.dat"), new Ionic.Zip.ReadOptions { Encoding = Encoding.GetEncoding(932) }))
                {
                    Assert.Equal(new[] { "Data/Data.vnb", "Data/Data.vnp" }, zip.Entries.Select(e => e.FileName).OrderBy(n => n));
                    Assert.Throws<Ionic.Zip.BadPasswordException>(() => zip["Data/Data.vnp"].Extract(Stream.Null));
                    foreach (Ionic.Zip.ZipEntry e in zip) e.ExtractWithPassword(got, "AXEL3DLightPass");
                }
                // The batch editor is emptied once its commands went out.
                Assert.Empty(batch.listView1.Items);
                Assert.Equal(commands, File.ReadAllLines(Path.Combine(got, "Data", "Data.vnb"), Encoding.GetEncoding(932)));
                Module1.PlanDataFiles().Clear();
                // Opening the extracted plan lists the original data file again.
                Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(Path.Combine(got, "Data", "Data.vnp")));
                Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());
            }
            finally
            {
                // Hides the form and empties the batch editor whether or not the test passed.
                FormControl_OutputLightViewer.Hide();
                FormControl_Batch.Form_Init();
            }
        }

        [Fact]
        public void DebugFormCreatesShowsAndHidesEntitiesAndRecords()
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            Form_Debug debug = ViewerApp.Form<Form_Debug>();
            // Ctrl+Shift+left double-click on the view opens it in debug mode.
            FormControl_Debug.Show();
            try
            {
                Assert.True(debug.Visible);
                // Tab 2 creates a vertex from a coordinate text and an RGB colour.
                debug.tabControl1.SelectedIndex = 2;
                debug.text_Vertex.Text = "1.5,0,-2";
                debug.text_VertexColR.Text = "255";
                debug.text_VertexColG.Text = "0";
                debug.text_VertexColB.Text = "0";
                Ui.Click(debug, "btn_CreatePoint");
                debug.tabControl1.SelectedIndex = 0;
                Ui.Click(debug, "btn_ResetTree");

                // The tree's root is "Set"; its first child holds the entities, and the new point
                // is the last of them. Its Tag is the engine id.
                TreeNode space = debug.treeView1.Nodes[0].Nodes[0];
                Assert.Equal("Set", debug.treeView1.Nodes[0].Text);
                TreeNode point = space.Nodes.Cast<TreeNode>().Last();
                Assert.Contains(" Point ", point.Text);
                int id = (int)point.Tag;
                Assert.Equal(new[] { 1.5, 0, -2 }, (double[])VenusEngine.VenusStore.Get(id).Props["point"]);
                Assert.Equal(new[] { 255, 0, 0 }, (int[])VenusEngine.VenusStore.Get(id).Props["color"]);
                debug.treeView1.SelectedNode = point;
                // The context menu items switch the selected entity's Show flag off and on.
                Ui.Click(debug, "Popup_NoShow");
                Assert.False(VenusEngine.VenusStore.Get(id).Show);
                Ui.Click(debug, "Popup_Show");
                Assert.True(VenusEngine.VenusStore.Get(id).Show);

                // Recording locks the frame's size; creating a movie without frames says so.
                debug.tabControl1.SelectedIndex = 1;
                // Recording fixes the frame's border and swaps which of the two buttons is
                // enabled; stopping undoes both.
                debug.btn_MovieOn.PerformClick();
                Assert.Equal(FormBorderStyle.FixedSingle, frm.FormBorderStyle);
                Assert.True(debug.btn_MovieOff.Enabled && !debug.btn_MovieOn.Enabled);
                debug.btn_MovieOff.PerformClick();
                Assert.Equal(FormBorderStyle.Sizable, frm.FormBorderStyle);
                Assert.True(debug.btn_MovieOn.Enabled && !debug.btn_MovieOff.Enabled);
                List<string> said = Dialogs.Answer(() => Ui.Click(debug, "btn_CreateMovie"), Dialogs.Press(DialogResult.OK));
                Assert.Equal(":録画されていません。", said[0]);
            }
            finally
            {
                FormControl_Debug.Hide();
            }
        }

        [Fact]
        public void DebugExportZipsTheProgramFolderWithItsData()
        {
            Assert.NotNull(ViewerApp.MainFrame);
            string exe = Bridge_Library.Apli_Plan.GetPlanPath(Bridge_Library.Apli_Plan.PATH_TYPE.Exe);
            string vns = Path.Combine(exe, "Data", "Data.vns");
            string dat = Path.Combine(ViewerApp.TempDir("DebugExport"), "Data.dat");

            // Without Data/Data.vns (or .vnp) beside the program it only warns.
            List<string> said = Dialogs.Answer(FormControl_Debug.ExportViewerLight, Dialogs.Press(DialogResult.OK));
            Assert.StartsWith("警告:Exeと同階層に「Data」フォルダ", said[0]);
            // The data file is created beside the program and removed in the finally, so other
            // tests don't find it.
            File.WriteAllText(vns, "<Bridge/>");
            try
            {
                // File dialog for Data.dat, then the confirmation message as said[1].
                said = Dialogs.Answer(FormControl_Debug.ExportViewerLight, Dialogs.File(dat), Dialogs.Press(DialogResult.OK));

                Assert.Equal(":出力しました。", said[1]);
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(dat))
                {
                    // The archive carries the program itself, and its data entry is password
                    // protected; the extracted content matches what was written.
                    Assert.Contains("BridgeViewer.exe", zip.EntryFileNames);
                    MemoryStream data = new MemoryStream();
                    zip["Data/Data.vns"].ExtractWithPassword(data, "ZIP_PASSWORD_PLACEHOLDER");
                    Assert.Equal("<Bridge/>", Encoding.UTF8.GetString(data.ToArray()));
                }
            }
            finally
            {
                File.Delete(vns);
            }
        }

        [Fact]
        public void MemoLinkOpensTheFileBesideThePlan()
        {
            Form_Memo memo = ViewerApp.Form<Form_Memo>();
            string dir = ViewerApp.TempDir("Memo");
            string vns = Path.Combine(dir, "plan.vns"), script = Path.Combine(dir, "図面", "open.sh"), marker = Path.Combine(dir, "opened");
            File.WriteAllText(vns, "<Bridge/>");
            Directory.CreateDirectory(Path.GetDirectoryName(script));
            // The linked file stands for a document: it notes the path it was started as.
            File.WriteAllText(script, "#!/bin/sh\necho \"$0\" > \"" + marker + "\"\n");
            // Made executable so that starting it by path runs it.
            System.Diagnostics.Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(vns));
            // The finally puts the current directory back, whatever opening a link did to it.
            string cwd = Environment.CurrentDirectory;
            try
            {
                // Lines starting with リンク= become links shown in blue; their paths are taken
                // relative to the plan's folder.
                FormControl_Memo.SetText("工事メモ\nリンク=図面/open.sh\nリンク=none.pdf");
                Assert.Equal(Color.Blue, Ui.ColorAt(memo.richTextBox_Memo, "図面/open.sh"));

                // A click on a link line (the panel passes on plain left clicks).
                memo.richTextBox_Memo.Select(memo.richTextBox_Memo.Text.IndexOf("open.sh"), 0);
                // The handler is called directly once the caret is on the link line.
                FormControl_Memo.richTextBox_Memo_SelectionChanged();
                // Polls up to 100 × 50 ms = 5 s for the started script to write the marker.
                for (int i = 0; i < 100 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(50);
                Assert.Equal(script, File.ReadAllText(marker).Trim());

                memo.richTextBox_Memo.Select(memo.richTextBox_Memo.Text.IndexOf("none"), 0);
                List<string> said = Dialogs.Answer(FormControl_Memo.richTextBox_Memo_SelectionChanged, Dialogs.Press(DialogResult.OK));
                // A link to a missing file warns with its full path under the plan's folder.
                Assert.Equal("警告:ファイルが存在しません。\n" + Path.Combine(dir, "none.pdf"), said[0]);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                FormControl_Memo.SetText("");
            }
        }

        [Fact]
        public void AMemoLinkWithoutAPathAndAnEmptyMemoTakeAClick()
        {
            Form_Memo memo = ViewerApp.Form<Form_Memo>();
            try
            {
                // A link line with no path loads as plain text, and a click on it opens nothing.
                FormControl_Memo.SetText("工事メモ\nリンク=");
                // The caret at the end of the text is on the link line that has no path.
                memo.richTextBox_Memo.Select(memo.richTextBox_Memo.TextLength, 0);
                FormControl_Memo.richTextBox_Memo_SelectionChanged();
                Assert.Equal("工事メモ\nリンク=", FormControl_Memo.GetText());

                // Nor does a click on an empty memo.
                FormControl_Memo.SetText("");
                // Called with an empty memo, where there is no line to find; it must return
                // quietly.
                FormControl_Memo.richTextBox_Memo_SelectionChanged();
            }
            finally
            {
                FormControl_Memo.SetText("");
            }
        }

        [Fact]
        public void HelpVersionAndSplashShowTheProgramsFiles()
        {
            Form_Version version = ViewerApp.Form<Form_Version>();
            Form_Splash splash = ViewerApp.Form<Form_Splash>();

            // Help opens this PDF with the program associated to it.
            string help = Bridge_Library.Apli_Plan.GetPlanFile(Bridge_Library.Apli_Plan.FILE_TYPE.Help);
            // The help file is read as ASCII only to check the PDF header and end-of-file trailer;
            // the tool call then just has to run.
            string pdf = File.ReadAllText(help, Encoding.ASCII);
            Assert.StartsWith("%PDF-", pdf);
            Assert.EndsWith("%%EOF\n", pdf);
            Ui.Tool("Ribbon_Menu_Help_Open");

            string[] shown = null;
            // The texts are captured while the modal version box is open, before the answer closes
            // it.
            Dialogs.Answer(() => Ui.Tool("Ribbon_Menu_Help_Version"), f => { shown = new[] { version.label_Application.Text, version.richTextBox1.Text }; f.DialogResult = DialogResult.OK; });
            Assert.Matches(@"^AXEL ビューワ \(Ver \d+\.\d+\.\d+\)$", shown[0]);
            Assert.Equal("3D描画エンジン：スタンドイン（描画なし）\n", shown[1]);

            // The splash form is exactly the size of its 480×300 picture.
            Assert.Equal(new Size(480, 300), splash.pictureBox1.Image.Size);
            Assert.Equal(new Size(480, 300), splash.Size);
        }

        [Fact]
        public void WaitAndGuidePopupsFollowTheirCallers()
        {
            Form_Wait wait = ViewerApp.Form<Form_Wait>();
            Form_Guid guid = ViewerApp.Form<Form_Guid>();
            Form_Menu menu = ViewerApp.Form<Form_Menu>();

            // The engine drives the wait window through the bridge's callbacks.
            Bridge_Library.FormControl_Wait.Show();
            // Show, then a progress of 40, makes both the window and its bar visible; Hide resets
            // the bar to 0.
            Bridge_Library.FormControl_Wait.Set_Progress(40);
            Assert.True(wait.Visible && wait.progressBar1.Visible);
            Assert.Equal(40, wait.progressBar1.Value);
            Bridge_Library.FormControl_Wait.Hide();
            Assert.False(wait.Visible);
            Assert.Equal(0, wait.progressBar1.Value);

            // The mouse-help setting is saved and put back in the finally.
            bool help = menu.checkBox_Mouse.Checked;
            try
            {
                menu.checkBox_Mouse.Checked = false;
                // With help off, the measure step shows no guide; Clear ends the measure before
                // the next step.
                Ui.Tool("Ribbon_Measure_Step1");
                Assert.False(guid.Visible);
                Ui.Tool("Ribbon_Measure_Clear");

                // With mouse help on, the hint shows for 1.5 s.
                menu.checkBox_Mouse.Checked = true;
                Ui.Tool("Ribbon_Measure_Step1");
                Assert.True(guid.Visible);
                Assert.Equal("１点目を指定してください。", guid.label1.Text);
                DateTime shownAt = DateTime.Now;
                while (guid.Visible && (DateTime.Now - shownAt).TotalSeconds < 5) ViewerApp.Pump();
                Assert.False(guid.Visible);
                Assert.InRange((DateTime.Now - shownAt).TotalSeconds, 1.2, 5);
            }
            finally
            {
                Ui.Tool("Ribbon_Measure_Clear");
                menu.checkBox_Mouse.Checked = help;
            }
        }

        /// <summary>
        /// The batch runs inside Drop, so Dialogs.Answer's timer answers its dialogs while the call
        /// is still running.
        /// </summary>
        static void DropOnView(string path)
        {
            Ui.DragEnter(path);
            Ui.Drop(path);
        }

        /// <summary>
        /// The bridge's current plan path, either the data file or the .vnp.
        /// </summary>
        static string PlanPath()
        {
            VVL_AnsiString path = new VVL_AnsiString();
            Bridge_Library.Apli_Plan.GetFilePath(path);
            return path.sString;
        }
    }

    /// <summary>What the user does on the Viewer's window: ribbon tools, drops and keys on the view.</summary>
    internal static class Ui
    {
        /// <summary>Clicks a ribbon tool; a tool the ribbon does not show raises the manager's ToolClick as its item would.</summary>
        internal static void Tool(string key)
        {
            Form_MainFrame frm = ViewerApp.MainFrame;
            // Searches every ToolStrip, including items in drop-downs at any depth; only items
            // that are Available count.
            ToolStripItem item = Strips(frm).SelectMany(s => Items(s.Items)).FirstOrDefault(i => i.Name == key && i.Available);
            if (item != null)
            {
                // For a split button, PerformButtonClick raises ButtonClick, the event its main
                // part answers to.
                if (item is ToolStripSplitButton) ((ToolStripSplitButton)item).PerformButtonClick();
                else item.PerformClick();
                return;
            }
            UltraToolbarsManager manager = frm.ultraToolbarsManager1;
            // The event args are built through their non-public constructor with the tool taken
            // from manager.Tools by key. The manager's private ToolClick delegate is then invoked,
            // so the handlers run without the tool being shown.
            ToolClickEventArgs args = (ToolClickEventArgs)Activator.CreateInstance(typeof(ToolClickEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { manager.Tools[key] }, null);
            ((ToolClickEventHandler)typeof(UltraToolbarsManager).GetField("ToolClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager))(manager, args);
        }

        internal static IEnumerable<ToolStrip> Strips(Control control)
        {
            // Depth first: the control itself, then the strips under each child in order.
            if (control is ToolStrip) yield return (ToolStrip)control;
            foreach (Control child in control.Controls)
                foreach (ToolStrip strip in Strips(child)) yield return strip;
        }

        internal static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                // Each item is followed by its drop-down's items, to any depth.
                if (item is ToolStripDropDownItem)
                    foreach (ToolStripItem sub in Items(((ToolStripDropDownItem)item).DropDownItems)) yield return sub;
            }
        }

        /// <summary>Drags files over the view; the effect the view allows.</summary>
        internal static DragDropEffects DragEnter(params string[] files)
        {
            DragEventArgs e = DragArgs(files);
            Raise(ViewerApp.MainView, "OnDragEnter", e);
            // The effect is None unless the view's handler sets it.
            return e.Effect;
        }

        internal static void Drop(params string[] files)
        {
            Raise(ViewerApp.MainView, "OnDragDrop", DragArgs(files));
        }

        static DragEventArgs DragArgs(string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            // No keys held, the point (10,10), all effects allowed and None as the starting
            // effect.
            return new DragEventArgs(data, 0, 10, 10, DragDropEffects.All, DragDropEffects.None);
        }

        /// <summary>A key pressed on the view.</summary>
        internal static void Key(Keys key)
        {
            // The view's PreviewKeyDown handler is the one raised, not KeyDown.
            Raise(ViewerApp.MainView, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(key));
        }

        /// <summary>Selects one item of a list, as a click does.</summary>
        internal static void Select(ListView list, int index)
        {
            // Other selections are dropped first, so only the given item is selected.
            list.SelectedItems.Clear();
            list.Items[index].Selected = true;
        }

        /// <summary>Opens a context menu's items (its Opening event) as a right click does; false when the menu stays shut.</summary>
        internal static bool Menu(ContextMenuStrip menu)
        {
            System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs();
            // ToolStripDropDown.OnOpening is protected, so it is invoked through reflection; a
            // handler that cancels keeps the menu shut.
            typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, new object[] { e });
            return !e.Cancel;
        }

        /// <summary>The colour a rich text shows the first occurrence of a text in.</summary>
        internal static Color ColorAt(RichTextBox box, string text)
        {
            // Moves the box's selection to the text; the colour read is the selection's.
            box.Select(box.Text.IndexOf(text), text.Length);
            return box.SelectionColor;
        }

        /// <summary>Clicks a button or menu item of a form.</summary>
        internal static void Click(Form form, string name)
        {
            // The control is the form's private field of that name; anything that is not a Button
            // is taken as a ToolStripItem.
            object control = form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            if (control is Button) ((Button)control).PerformClick();
            else ((ToolStripItem)control).PerformClick();
        }

        static void Raise(Control control, string onEvent, EventArgs e)
        {
            // The protected OnX method is found on Control and invoked on the instance, so a
            // form's override still runs.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>The main view's eye and target (x, y, z each).</summary>
        internal static double[] ViewPoint()
        {
            VVL_DPOINT3 eye = new VVL_DPOINT3(), target = new VVL_DPOINT3();
            // View index 4, the same one SetViewPoint writes.
            Bridge_Library.Apli_MainView.GetViewpoint(4, eye, target, null);
            return new[] { eye.x, eye.y, eye.z, target.x, target.y, target.z };
        }

        internal static void SetViewPoint(double x, double y, double z, double tx, double ty, double tz)
        {
            // The up vector is passed with n = 1.
            VVL_ViewManage.SetViewpoint(4, new VVL_DPOINT3 { x = x, y = y, z = z }, new VVL_DPOINT3 { x = tx, y = ty, z = tz }, new VVL_DVECT3 { n = 1 });
        }
    }

    /// <summary>Answers the modal dialogs that an action opens, in order, as the user would.</summary>
    internal static class Dialogs
    {
        /// <summary>Runs the action; returns "caption:text" of each dialog answered.</summary>
        internal static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            // Forms already answered are skipped, so a dialog that is still closing is not
            // answered twice.
            HashSet<Form> done = new HashSet<Form>();
            List<string> said = new List<string>();
            // The timer only ticks while a message loop runs, so the action has to pump messages,
            // as a modal dialog does.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (queue.Count == 0) return;
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && !done.Contains(x));
                if (f == null) return;
                done.Add(f);
                // The Viewer's own message forms keep their text in msgbox_text; any other form
                // records only its caption.
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                said.Add(f.Text + ":" + (text == null ? "" : text.GetValue(f)));
                queue.Dequeue()(f);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            // Fails when fewer dialogs opened than answers were given, listing what was answered.
            Assert.True(queue.Count == 0, "dialogs not opened: " + queue.Count + "; answered: " + string.Join(" | ", said));
            return said;
        }

        /// <summary>Closes a dialog (message box or the Viewer's own) with the given result.</summary>
        internal static Action<Form> Press(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it.
            return f => f.DialogResult = result;
        }

        /// <summary>Types into the Viewer's input box and presses OK.</summary>
        internal static Action<Form> Type(string text)
        {
            return f =>
            {
                ((Form_EditText)f).textBox1.Text = text;
                f.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>Types the path into a file dialog and presses its open/save button.</summary>
        internal static Action<Form> File(string path)
        {
            return f =>
            {
                // The modal form's private owner field gives the FileDialog; its private file name
                // box and open/save button take the path and the press.
                object dialog = Owner(f);
                ((ComboBox)Field(typeof(FileDialog), "fileNameComboBox").GetValue(dialog)).Text = path;
                ((Button)Field(typeof(FileDialog), "openSaveButton").GetValue(dialog)).PerformClick();
            };
        }

        /// <summary>Presses OK on a folder dialog, taking the folder it shows.</summary>
        internal static Action<Form> Folder()
        {
            // Presses OK without changing the folder shown, which the dialog then returns.
            return f => ((Button)Field(typeof(FolderBrowserDialog), "okButton").GetValue(Owner(f))).PerformClick();
        }

        static object Owner(Form f)
        {
            return f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static FieldInfo Field(Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
