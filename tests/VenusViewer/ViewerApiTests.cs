/*
 * Calls the bridge library's static API directly, without the Viewer's forms, and checks each
 * call's return code: 0 for success and -1 (or non-zero) for a refusal. The calls cover plan
 * folders and files, opening and saving plans, bookmark (log) data, batch files, the security key
 * and version comparison. Each test gets its own temporary folder, made in the constructor and
 * deleted in Dispose. The plan path and data file list are static state shared by every test in
 * the process, so Dispose also reopens the plan that a started Viewer read. The Text helper wraps
 * a string in a VVL_AnsiString for calls that take one.
 */
using System;
using System.IO;
using Bridge_Library;
using VenusViewer;
using Xunit;

namespace Tests.VenusViewer
{
    /// <summary>The VenusViewer members the Viewer (BridgeViewer) calls, run through the engine stand-in.</summary>
    public unsafe class ViewerApiTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each fact, so every test gets a folder of its own; the
        /// "N" format gives the GUID as 32 hex digits with no hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vv-api-" + Guid.NewGuid().ToString("N"));

        public ViewerApiTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Recursive, so the .vdh and .pln that SavePlan writes beside a .vnp go too. The
            // reopen only runs when a Viewer was started; otherwise there is no plan to restore.
            Directory.Delete(dir, true);
            // A Viewer started by another test keeps the plan that its start read.
            if (Tests.Viewer.ViewerApp.ReservedPlan != null) Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWDATA, Text(Tests.Viewer.ViewerApp.ReservedPlan));
        }

        /// <summary>
        /// Wraps a string for the API; these wrappers are handed straight to a call and are not
        /// disposed, unlike the ones in the using blocks.
        /// </summary>
        private static VVL_AnsiString Text(string s)
        {
            VVL_AnsiString v = new VVL_AnsiString();
            v.sString = s;
            return v;
        }

        [Fact]
        public void PlanPathsResolveUnderTheProgramFolder()
        {
            // Both sides lose their trailing separator so the check does not depend on how
            // BaseDirectory ends; the next assert then requires the returned path to end with one,
            // which lets SystemEnv be joined to it directly.
            string exe = Bridge_Library.Apli_Plan.GetPlanPath(Bridge_Library.Apli_Plan.PATH_TYPE.Exe);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar), exe.TrimEnd(Path.DirectorySeparatorChar));
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), exe);
            string env = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.SystemEnv);
            Assert.Equal(Path.Combine(exe, "SystemEnv"), env);
            string temp = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.CurBookMark);
            // The bookmark folder lies under SystemEnv and already exists once its path has been
            // asked for.
            Assert.StartsWith(env + Path.DirectorySeparatorChar, temp);
            Assert.True(Directory.Exists(temp));
            File.WriteAllText(Path.Combine(temp, "Image1.jpg"), "x");
            // Clearing the bookmark folder deletes its files and returns 0; SystemEnv cannot be
            // cleared and gives -1.
            Assert.Equal(0, Apli_Plan.ClearPlanPath(Apli_Plan.PATH_TYPE.CurBookMark));
            Assert.Empty(Directory.GetFiles(temp));
            Assert.Equal(-1, Apli_Plan.ClearPlanPath(Apli_Plan.PATH_TYPE.SystemEnv));
            Assert.StartsWith(env + Path.DirectorySeparatorChar, Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.ErrorImage));
            // Below the program folder, the VersionInfo file's path uses no backslash as a
            // separator.
            Assert.DoesNotContain("\\", Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.VersionInfo).Replace(exe, ""));
        }

        [Fact]
        public void FileOpenHandsTheFileToTheEngineAndKeepsThePlanPath()
        {
            // A non-ASCII name checks that the path passes through VVL_AnsiString and back
            // unchanged.
            string vns = Path.Combine(dir, "橋梁.vns");
            File.WriteAllText(vns, "<Bridge/>");
            using (VVL_AnsiString path = new VVL_AnsiString())
            using (VVL_AnsiString got = new VVL_AnsiString())
            {
                Apli_Plan.Init();
                // A NEWDATA open makes the file both the plan path and the only entry of the data
                // file list.
                Assert.Equal(0, Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWDATA, Text(vns)));
                Apli_Plan.GetFilePath(got);
                Assert.Equal(vns, got.sString);
                Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());

                // A missing file is refused and the plan path stays.
                Assert.Equal(-1, Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWDATA, Text(Path.Combine(dir, "none.vns"))));
                // The refused open at the line above left the earlier path in place.
                Apli_Plan.GetFilePath(got);
                Assert.Equal(vns, got.sString);

                // Saved as a plan (.vdh and .pln beside it), then opened as one: the engine reads its data file again.
                string vnp = Path.Combine(dir, "plan.vnp");
                Assert.Equal(0, Apli_Plan.SavePlan(Text(vnp)));
                Assert.True(File.Exists(Path.ChangeExtension(vnp, ".vdh")));
                // Emptied so that the assert after the NEWPLAN open proves that this open filled
                // the list again.
                Module1.PlanDataFiles().Clear();
                // The .vnp is made an existing empty file, so the open cannot take the data file
                // from its content.
                File.WriteAllText(vnp, "");
                Assert.Equal(0, Apli_Plan.FileOpen((int)VVL_FILEOPEN.NEWPLAN, Text(vnp)));
                Assert.Equal(new[] { vns }, Module1.PlanDataFiles().ToArray());
                Apli_Plan.GetFilePath(got);
                // After a plan open, the plan path is the .vnp, not the data file it names.
                Assert.Equal(vnp, got.sString);
            }
        }

        [Fact]
        public void LogDataKeepsAndReturnsABookmarksData()
        {
            int id;
            // The id that comes out is the handle that every later bookmark call takes.
            Assert.Equal(0, Apli_LogData.CreateLogGroup(2, Text("ブックマーク0"), -1, out id));
            Assert.Equal(0, Apli_LogData.SetLogData(id, Text("支点部"), 8));
            using (VVL_AnsiString name = new VVL_AnsiString())
            using (VVL_DPOINT3 eye = new VVL_DPOINT3 { x = 1, y = 2, z = 3 })
            using (VVL_DPOINT3 target = new VVL_DPOINT3 { x = 4, y = 5, z = 6 })
            using (VVL_DVECT3 up = new VVL_DVECT3 { n = 1 })
            using (VVL_DPOINT3 eye2 = new VVL_DPOINT3())
            using (VVL_DVECT3 up2 = new VVL_DVECT3())
            using (VVL_LONGs picks = new VVL_LONGs())
            using (VVL_DPOINT3s pnts = new VVL_DPOINT3s())
            using (VVL_DLINE3s lines = new VVL_DLINE3s())
            using (VVL_DVECT3s vecs = new VVL_DVECT3s())
            using (VVL_DOUBLEs diss = new VVL_DOUBLEs())
            {
                int type;
                Assert.Equal(0, Apli_LogData.GetLogData(id, name, out type));
                Assert.Equal("支点部", name.sString);
                Assert.Equal(8, type);

                Assert.Equal(0, Apli_LogData.SetViewPointData(id, eye, target, up, 1));
                int inversion;
                // A null target is accepted; only the eye, the up vector and the inversion flag
                // are read back.
                Assert.Equal(0, Apli_LogData.GetViewPointData(id, eye2, null, up2, out inversion));
                Assert.Equal(new[] { 1.0, 2, 3, 1 }, new[] { eye2.x, eye2.y, eye2.z, up2.n });
                Assert.Equal(1, inversion);

                // A bookmark has no memo until ModMemoData sets one, so the first read gives -1.
                Assert.Equal(-1, Apli_LogData.GetMemoData(id, name));
                Assert.Equal(0, Apli_LogData.ModMemoData(id, Text("リンク=図面.pdf")));
                Assert.Equal(0, Apli_LogData.GetMemoData(id, name));
                Assert.Equal("リンク=図面.pdf", name.sString);

                picks.Add(7);
                pnts.Add(eye);
                pnts.Add(target);
                diss.Add(5.196);
                // Measure type 1 with snaps 2 and 4, then the pick, point, line, vector and
                // distance lists, then zeros for the angle and two radii. 5.196 is the
                // eye-to-target distance: √(3²+3²+3²) = √27 ≈ 5.196. Only the stored value is
                // checked.
                Assert.Equal(0, Apli_LogData.SetMeasureData(id, 1, 2, 4, picks, pnts, lines, vecs, diss, 0, 0, 0));
                // The lists are emptied so that what follows proves the getter filled them.
                picks.Clear();
                pnts.Clear();
                diss.Clear();
                int snap1, snap2;
                double angle, r1, r2;
                Assert.Equal(0, Apli_LogData.GetMeasureData(id, out type, out snap1, out snap2, picks, pnts, lines, vecs, diss, out angle, out r1, out r2));
                Assert.Equal(new[] { 1, 2, 4 }, new[] { type, snap1, snap2 });
                Assert.Equal(7, picks.Get(0));
                Assert.Equal(2u, pnts.nCount);
                // Point 1 is the target (4,5,6), so its z is 6.
                pnts.Get(1, eye2);
                Assert.Equal(6, eye2.z);
                Assert.Equal(5.196, diss.Get(0));

                int parent, isLog;
                // Takes pointers, which is why the class is unsafe; for this bookmark the flag
                // comes back ON and the parent is its own id.
                Assert.Equal(0, Apli_LogData.CheckBookmarkData(id, &isLog, &parent));
                Assert.Equal((int)VVL_FLAG.ON, isLog);
                Assert.Equal(id, parent);

                Apli_LogData.Clear();
                // Clear drops every bookmark, so the id is no longer known.
                Assert.Equal(-1, Apli_LogData.GetLogData(id, name, out type));
            }
        }

        [Fact]
        public void BatchIsSavedCheckedAndRun()
        {
            string vnb = Path.Combine(dir, "動画.vnb");
            using (VVL_TStringList commands = new VVL_TStringList())
            {
                commands.Add("SETVIEW            VIEW,10,20,30,REF,0,0,0");
                commands.Add("REM                コメント");
                Assert.Equal(0, Bridge_Library.Apli_Read_Batch.Save(Text(vnb), commands));
            }
            // Save writes one line per command in Module1.AnsiEncoding, so the lines read back
            // identical.
            Assert.Equal(new[] { "SETVIEW            VIEW,10,20,30,REF,0,0,0", "REM                コメント" },
                File.ReadAllLines(vnb, Module1.AnsiEncoding));

            VVL_IS error, stop;
            // Load2 checks one line, given its line number, and sets the error and stop flags. A
            // SETVIEW with only two view coordinates is an error.
            Bridge_Library.Apli_Read_Batch.Load2(Text("SETVIEW            VIEW,1,2,REF,0,0,0"), 1, &error, &stop, null);
            Assert.Equal(VVL_IS.TRUE, error);
            // A FLY line is refused as well.
            Bridge_Library.Apli_Read_Batch.Load2(Text("FLY                1"), 2, &error, &stop, null);
            Assert.Equal(VVL_IS.TRUE, error);

            // Load runs the file; its SETVIEW moves the viewpoint that the 7VIEW list entry
            // reports to (10,20,30).
            Assert.Equal(0, Bridge_Library.Apli_Read_Batch.Load(Text(vnb)));
            using (VVL_DPOINT3 eye = new VVL_DPOINT3())
            {
                Assert.Equal(0, VVL_ViewManage.GetViewpoint((uint)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, eye, null, null));
                Assert.Equal(new[] { 10.0, 20, 30 }, new[] { eye.x, eye.y, eye.z });
            }
            File.AppendAllText(vnb, "ZOOMIN             1\r\n", Module1.AnsiEncoding);
            // One bad line (ZOOMIN) makes Load refuse the whole file with -1.
            Assert.Equal(-1, Bridge_Library.Apli_Read_Batch.Load(Text(vnb)));
        }

        [Fact]
        public void TheEngineRefusesTheSecurityKeyAndVersionsCompare()
        {
            // Any key gives a non-zero result.
            Assert.NotEqual(0, VVL_Initialize.SetSecurityKey(Text("any key")));
            // Starts at -1 so that each call's write to lt is visible.
            int lt = -1;
            // Versions compare number by number after the "Ver." prefix: 2 = 2, then 2 < 10, so lt
            // is 1. A text comparison would put "2.2" after "2.10".
            Assert.Equal(0, Apli_Init.CompareVersionLT(Text("Ver.2.2.0"), Text("2.10"), &lt));
            Assert.Equal(1, lt);
            // 3 > 2 decides at the first number, so lt is 0.
            Assert.Equal(0, Apli_Init.CompareVersionLT(Text("Ver.3"), Text("2.10"), &lt));
            Assert.Equal(0, lt);
            // A version without numbers cannot be compared and gives -1.
            Assert.Equal(-1, Apli_Init.CompareVersionLT(Text("Ver.x"), Text("2.10"), &lt));
        }
    }
}
