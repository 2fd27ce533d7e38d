using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VenusViewer;
using Viewer;

namespace Tests.Viewer
{
    /// <summary>
    /// The Viewer as BridgeViewer Program.Main starts it, behind the engine's key check: InitRun1 hands the
    /// engine its key, which the engine stand-in refuses, so this begins with what InitRun1 does
    /// after a passed check. The Viewer's control classes keep their forms in static fields, so one
    /// start serves every test of the process.
    /// </summary>
    internal static class ViewerApp
    {
        private static readonly List<Form> forms = new List<Form>();
        private static Form_MainFrame mainFrame;
        private static Form_MainView mainView;

        /// <summary>Starts the Viewer once (InitRun2..InitRun6, the forms in Main's order) and shows the main frame.</summary>
        internal static Form_MainFrame MainFrame
        {
            get
            {
                if (mainFrame == null)
                {
                    ReservedPlan = Path.Combine(TempDir("Start"), "Bridge.vns");
                    File.WriteAllText(ReservedPlan, "");
                    Start(ReservedPlan);
                }
                return mainFrame;
            }
        }

        internal static Form_MainView MainView
        {
            get { return MainFrame == null ? null : mainView; }
        }

        /// <summary>The form of type T that the start created.</summary>
        internal static T Form<T>() where T : Form
        {
            return MainFrame == null ? null : (T)forms.Find(f => f is T);
        }

        /// <summary>The .vns that the start reserves, as InitRun6 reserves one named on the command line.</summary>
        internal static string ReservedPlan { get; private set; }

        private static void Start(string planPath)
        {
            Bridge_Library.Apli_MainView.RedrawOFF();
            Apli_CallBack.Init();
            Apli_Manager.InitRun2();

            forms.Add(new Form_Hit());
            forms.Add(mainView = new Form_MainView());
            forms.Add(new Form_Layer());
            forms.Add(new Form_BookMark());
            forms.Add(new Form_View());
            forms.Add(new Form_2DView());
            forms.Add(new Form_BatchFile());
            forms.Add(new Form_BoxClip());
            forms.Add(new Form_Model());
            forms.Add(new Form_Memo());
            forms.Add(new Form_Inspect());
            forms.Add(new Form_InspectImageList());
            forms.Add(new Form_InspectInfo());
            forms.Add(new Form_Menu());
            forms.Add(mainFrame = new Form_MainFrame());
            forms.Add(new Form_Splash());
            forms.Add(new Form_Version());
            forms.Add(new Form_EditText());
            forms.Add(new Form_Wait());
            forms.Add(new Form_Guid());
            forms.Add(new Form_Debug());
            forms.Add(new Form_SecurityKey());
            forms.Add(new Form_OutputLightViewer());
            // MM3D's tests end MM3D with Application.Exit, which in this process, shared by both
            // programs, would close the Viewer's forms too; the Viewer in its own process never
            // meets another program's exit, so the forms refuse it here.
            foreach (Form form in forms)
            {
                form.FormClosing += (sender, e) => e.Cancel |= e.CloseReason == CloseReason.ApplicationExitCall;
            }

            Apli_Manager.InitRun3(mainView.ClientSize.Width, mainView.ClientSize.Height, mainView.Handle);
            if (Apli_Manager.InitRun4() == VVL_RC.ERROR)
            {
                throw new System.InvalidOperationException("InitRun4");
            }
            Apli_Manager.InitRun5();
            if (Apli_Manager.InitRun6() == VVL_RC.ERROR)
            {
                throw new System.InvalidOperationException("InitRun6");
            }
            // InitRun6 reserves a plan named on the command line (the test runner's names none);
            // the main frame's Shown event reads it in InitRun7.
            typeof(Apli_Manager).GetField("sx_sLoadPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, planPath);
            mainFrame.Show();
            // The Shown event reads the reserved plan; other tests open other files later.
            VVL_AnsiString vPath = new VVL_AnsiString();
            for (int i = 0; i < 100 && vPath.sString != planPath; i++)
            {
                Pump();
                Bridge_Library.Apli_Plan.GetFilePath(vPath);
            }
            StartedPlan = vPath.sString;
        }

        /// <summary>The plan open once the start was over.</summary>
        internal static string StartedPlan { get; private set; }

        /// <summary>Lets the message loop run, as Application.Run would between user actions.</summary>
        internal static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>A fresh folder under the temp folder for one test's files.</summary>
        internal static string TempDir(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "ViewerTests", name);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
