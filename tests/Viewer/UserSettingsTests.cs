using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VenusViewer;
using Viewer;
using Xunit;

namespace Tests.Viewer
{
    /// <summary>
    /// What the Viewer keeps of the user from one start to the next (VenusViewer Apli_Reference_Env's user
    /// settings file, written at the end and read at the start) and what its start shows.
    /// </summary>
    public class UserSettingsTests : PanelTest
    {
        /// <summary>
        /// Ends the Viewer as Program.Main ends it (Term2 after the run) and runs the start steps again
        /// on the same forms, as ViewerApp did (InitRun7 reads the reserved plan). In between, VenusViewer is
        /// set back to what a new process starts with: its user settings, and what the first 設定
        /// shows of the view's background (colour index) and of the selection (texture and colour flags).
        /// </summary>
        static void Restart()
        {
            Apli_Manager.Term2(1);
            typeof(Bridge_Library.Apli_Reference_Env).TypeInitializer.Invoke(null, null);
            Module1.g_nBackColor = Module1.g_nHighlightColorFlag = Module1.g_nHighlightTextureFlag = 0;

            Bridge_Library.Apli_MainView.RedrawOFF();
            Apli_CallBack.Init();
            Apli_Manager.InitRun2();
            Apli_Manager.InitRun3(ViewerApp.MainView.ClientSize.Width, ViewerApp.MainView.ClientSize.Height, ViewerApp.MainView.Handle);
            Assert.Equal(VVL_RC.OK, Apli_Manager.InitRun4());
            Apli_Manager.InitRun5();
            Assert.Equal(VVL_RC.OK, Apli_Manager.InitRun6());
            typeof(Apli_Manager).GetField("sx_sLoadPath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ViewerApp.ReservedPlan);
            Apli_Manager.InitRun7();
            ViewerApp.Pump();
        }

        static Form_Menu OpenSettings()
        {
            User.Click("Ribbon_Menu_Setting");
            return ViewerApp.Form<Form_Menu>();
        }

        static void Close(Form_Menu clMenu)
        {
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();
        }

        [Fact]
        public unsafe void MouseHelpSizesAndTheImageFolderAreThereAtTheNextStartWhichShowsFullLightOnBlack()
        {
            string sDir = ViewerApp.TempDir("UserSettings");
            Form_Menu clMenu = OpenSettings();
            bool bHelp = clMenu.checkBox_Mouse.Checked;
            int iText = clMenu.comboBox_TextSize.SelectedIndex, iLine = clMenu.comboBox_LineSize.SelectedIndex;
            if (clMenu.checkBox_Mouse.Checked) User.Raise(clMenu.checkBox_Mouse, "OnClick", EventArgs.Empty);
            User.Raise(clMenu.checkBox_Mouse, "OnClick", EventArgs.Empty);
            clMenu.comboBox_TextSize.SelectedIndex = 1;
            clMenu.comboBox_LineSize.SelectedIndex = 2;
            Close(clMenu);
            ViewerApp.MainView.Visible = true;
            User.FileDialog(() => User.Click("Ribbon_View_Image_File"), Dialogs.File(Path.Combine(sDir, "view.png")), Dialogs.Press(DialogResult.OK));

            Restart();
            try
            {
                clMenu = OpenSettings();
                Assert.True(clMenu.checkBox_Mouse.Checked);
                Assert.Equal(1, clMenu.comboBox_TextSize.SelectedIndex);
                Assert.Equal(2, clMenu.comboBox_LineSize.SelectedIndex);
                VVL_AnsiString sFolder = new VVL_AnsiString();
                Bridge_Library.Apli_Reference_Env.GetUserSetting(null, null, null, null, null, null, null, null, sFolder);
                Assert.Equal(sDir, sFolder.sString);
                // 画面設定：視点光源は最大の明るさ、背景は黒
                Assert.Equal(100, clMenu.hScrollBar_Light.Value);
                Assert.Equal(Color.Black.ToArgb(), clMenu.pictureBox_BackColor.BackColor.ToArgb());
            }
            finally
            {
                if (clMenu.checkBox_Mouse.Checked != bHelp) User.Raise(clMenu.checkBox_Mouse, "OnClick", EventArgs.Empty);
                clMenu.comboBox_TextSize.SelectedIndex = iText;
                clMenu.comboBox_LineSize.SelectedIndex = iLine;
                Close(clMenu);
                File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AXEL3D", "UserEnv.txt"));
            }
        }

        [Fact]
        public void TheStatusBarCountsThePolygonsOfTheOpenModel()
        {
            Form_MainFrame clFrame = ViewerApp.MainFrame;
            string sVns = Path.Combine(ViewerApp.TempDir("Polygons"), "Box.vns");
            File.Copy(Path.Combine("Data", "Viewer", "UserSettings", "Box.vns"), sVns);
            Assert.Equal(VVL_RC.OK, FormControl_MainFrame.FileRead(sVns));
            // 四角形の面 6 枚の箱：三角形 12
            Assert.Equal("ポリゴン数：12", clFrame.toolStripStatusLabel3.Text);
        }
    }
}
