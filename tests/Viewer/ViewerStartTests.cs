using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// The Viewer's start-up (006 Program.Main) behind the engine's key check: InitRun1 hands the
    /// engine its key, which the engine stand-in refuses, so the test begins with what InitRun1
    /// does after a passed check.
    /// </summary>
    public class ViewerStartTests
    {
        [Fact]
        public void StartUpOpensTheMainFrameWithItsPanelsAndReadsTheReservedPlan()
        {
            string sDir = Path.Combine(Path.GetTempPath(), "ViewerStartTests");
            Directory.CreateDirectory(sDir);
            string sPlan = Path.Combine(sDir, "Bridge.vns");
            File.WriteAllText(sPlan, "");

            // InitRun1 after the key: redraw off and the engine's callbacks.
            Bridge_Library.Apli_MainView.RedrawOFF();
            Apli_CallBack.Init();
            Apli_Manager.InitRun2();

            // The forms in Program.Main's order.
            using (Form_Hit p1 = new Form_Hit())
            using (Form_MainView p = new Form_MainView())
            using (Form_Layer p2 = new Form_Layer())
            using (Form_BookMark p3 = new Form_BookMark())
            using (Form_View p4 = new Form_View())
            using (Form_2DView p5 = new Form_2DView())
            using (Form_BatchFile p6 = new Form_BatchFile())
            using (Form_BoxClip p7 = new Form_BoxClip())
            using (Form_Model p8 = new Form_Model())
            using (Form_Memo p9 = new Form_Memo())
            using (Form_Inspect p10 = new Form_Inspect())
            using (Form_InspectImageList p11 = new Form_InspectImageList())
            using (Form_InspectInfo p12 = new Form_InspectInfo())
            using (Form_Menu p13 = new Form_Menu())
            using (Form_MainFrame pFrm = new Form_MainFrame())
            using (Form_Splash p15 = new Form_Splash())
            using (Form_Version p16 = new Form_Version())
            using (Form_EditText p17 = new Form_EditText())
            using (Form_Wait p18 = new Form_Wait())
            using (Form_Guid p20 = new Form_Guid())
            using (Form_Debug p21 = new Form_Debug())
            using (Form_SecurityKey p22 = new Form_SecurityKey())
            using (Form_OutputLightViewer p23 = new Form_OutputLightViewer())
            {
                Apli_Manager.InitRun3(p.ClientSize.Width, p.ClientSize.Height, p.Handle);
                Assert.NotEqual(VVL_RC.ERROR, Apli_Manager.InitRun4());
                Apli_Manager.InitRun5();
                Assert.NotEqual(VVL_RC.ERROR, Apli_Manager.InitRun6());

                // InitRun6 reserves a plan named on the command line (the runner's names none);
                // the main frame's Shown event reads it in InitRun7.
                typeof(Apli_Manager).GetField("sx_sLoadPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, sPlan);
                pFrm.Show();
                VVL_AnsiString vPath = new VVL_AnsiString();
                for (int i = 0; i < 100 && vPath.sString != sPlan; i++)
                {
                    Application.DoEvents();
                    Bridge_Library.Apli_Plan.GetFilePath(vPath);
                }

                Assert.True(pFrm.Visible);
                Assert.Same(pFrm.panel_Center, p.Parent);
                Assert.Same(pFrm.panel_Left_Up, p2.Parent);
                Assert.Same(pFrm.panel_Left_Center, p8.Parent);
                Assert.Same(pFrm.panel_Left_Down, p9.Parent);
                Assert.Same(pFrm.panel_Right_Up, p3.Parent);
                Assert.Same(pFrm.panel_Right_Center, p4.Parent);
                Assert.Same(pFrm.panel_Right_Down, p5.Parent);
                Assert.Same(pFrm.panel_Down, p6.Parent);
                Assert.Equal(sPlan, vPath.sString);
                pFrm.Hide();
            }
            Apli_Manager.Term2(1);
        }
    }
}
