/*
 * Drives the running Viewer the way a user would, through ribbon clicks, mouse and key events,
 * settings controls and file, colour or input dialogs, and then reads the result back from the
 * engine to check it. The engine state checked includes the viewpoint, grid, draw mode,
 * projection, measurements, bookmarks and placed models. User gathers the input helpers: ribbon
 * lookups, reflection-based event raising and private-field reads. Eyes takes one snapshot of the
 * engine's viewpoint, and Placed wraps model placement and the model trees. Every test shares one
 * ViewerApp, its forms and its engine. Several tests therefore put modes back at their end
 * (perspective, upright view, distance measuring, hint display), so that later tests start from
 * the usual state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bridge_Library;
using Infragistics.Win.UltraWinToolbars;
using VenusViewer;
using Viewer;
using Xunit;
using FormControl_Measure = Viewer.FormControl_Measure;
using FormControl_PutModel = Viewer.FormControl_PutModel;
using FormControl_CopyModel = Viewer.FormControl_CopyModel;
using FormControl_Layer = Viewer.FormControl_Layer;
using FormControl_Log = Viewer.FormControl_Log;

namespace Tests.Viewer
{
    /// <summary>More of the user's actions on the Viewer (beside Ui and Dialogs).</summary>
    internal static class User
    {
        /// <summary>Clicks the ribbon tool of that key and lets the messages run.</summary>
        internal static void Click(string sKey)
        {
            // Ui.Tool only fires the tool. The pump lets any messages its handlers posted run
            // before the caller reads state.
            Ui.Tool(sKey);
            ViewerApp.Pump();
        }

        /// <summary>The ribbon's item of a tool key (the first the ribbon shows).</summary>
        internal static ToolStripItem Item(string sKey)
        {
            // A key can appear in more than one strip, so only an item whose Available is true is
            // taken. First throws when nothing matches, so a missing or hidden tool fails the test
            // right here.
            return Ui.Strips(ViewerApp.MainFrame).SelectMany(s => Ui.Items(s.Items)).First(i => i.Name == sKey && i.Available);
        }

        /// <summary>Opens a gallery and clicks its item.</summary>
        internal static void Gallery(string sKey, string sItem)
        {
            // The cast throws if the key's item is not a drop-down, for example if the key names a
            // plain button.
            ToolStripDropDownItem clList = (ToolStripDropDownItem)Item(sKey);
            // The drop-down is opened before its item is clicked, in the same order as a user's
            // click.
            clList.ShowDropDown();
            clList.DropDownItems.Cast<ToolStripItem>().First(i => i.Name == sItem).PerformClick();
            // It is closed again, so that it does not stay open into the next step.
            clList.HideDropDown();
            ViewerApp.Pump();
        }

        /// <summary>
        /// Looks up the Infragistics tool by its key in the main frame's toolbars manager. The cast
        /// throws if the tool is of another kind, for example a ComboBoxTool asked for as a
        /// ButtonTool.
        /// </summary>
        internal static T Ribbon<T>(string sKey) where T : ToolBase
        {
            return (T)ViewerApp.MainFrame.ultraToolbarsManager1.Tools[sKey];
        }

        /// <summary>Raises a control's event the way Windows Forms does for the user's action (OnXxx).</summary>
        internal static void Raise(Control clControl, string sOn, EventArgs e)
        {
            // NonPublic | Instance finds the protected OnXxx method, including one declared on a
            // Windows Forms base class. The parameter type is taken from e, so a MouseEventArgs
            // selects OnMouseDown(MouseEventArgs). Calling OnXxx runs the control's own handling
            // and raises its event to the subscribed handlers, with no window message involved.
            clControl.GetType().GetMethod(sOn, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(clControl, new object[] { e });
            // Pumped so that work the handlers posted finishes before the test asserts.
            ViewerApp.Pump();
        }

        /// <summary>
        /// Sends a mouse event to the main view. iClicks is 2 for a double-click. iDelta is the
        /// wheel amount, so 240 is two notches of the standard 120.
        /// </summary>
        internal static void Mouse(string sOn, MouseButtons eButton, int iX, int iY, int iClicks = 1, int iDelta = 0)
        {
            Raise(ViewerApp.MainView, sOn, new MouseEventArgs(eButton, iClicks, iX, iY, iDelta));
        }

        /// <summary>
        /// Runs an action that opens a file dialog, the dialog starting in an empty folder (Mono's file
        /// view makes thumbnails of the images in the folder it shows, and can hang closing on them).
        /// </summary>
        internal static List<string> FileDialog(Action clAction, params Action<Form>[] clAnswers)
        {
            // Points the next file dialog at a fresh temporary folder before the action opens it.
            Apli_Plan.SetCurDialogPath(ViewerApp.TempDir("Dialog"));
            // Dialogs.Answer gives back the list the tests read as the messages that were shown.
            // For example, clSaid[1] after saving an image is the information message.
            return Dialogs.Answer(clAction, clAnswers);
        }

        internal static string Status
        {
            // The first status label is where the Viewer writes its pick, placement and error
            // messages.
            get { return ViewerApp.MainFrame.toolStripStatusLabel1.Text; }
        }

        /// <summary>Picks the colour in a colour dialog and presses OK.</summary>
        internal static Action<Form> Colour(Color clColor)
        {
            // The returned answer receives the colour dialog's form. It reaches the ColorDialog
            // through the form's private "owner" field and finds the OK button by its text, so it
            // depends on both of these.
            return clForm =>
            {
                ((ColorDialog)Field(clForm, "owner")).Color = clColor;
                clForm.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
        }

        internal static object Field(object o, string sName)
        {
            // Walks up from the runtime type, because GetField with NonPublic does not return
            // private fields declared on base classes.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance);
                // The first class in the chain that declares the name wins.
                if (f != null) return f.GetValue(o);
            }
            // When no class in the chain has the field, the result is null, and a caller's cast
            // then fails.
            return null;
        }
    }

    /// <summary>The main view's eye as the engine keeps it (VenusViewer Apli_MainView.GetViewpoint).</summary>
    internal sealed class Eyes
    {
        /// <summary>
        /// Filled once by the constructor, so an Eyes is a snapshot; to see a later change, make a
        /// new Eyes.
        /// </summary>
        internal readonly VVL_DPOINT3 Eye = new VVL_DPOINT3(), Ref = new VVL_DPOINT3();
        internal readonly VVL_DVECT3 Up = new VVL_DVECT3();

        internal Eyes()
        {
            // Reads eye, reference point and up vector into the three objects.
            Apli_MainView.GetViewpoint((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, Eye, Ref, Up);
        }

        /// <summary>The unit direction from the reference point to the eye.</summary>
        internal double[] Back
        {
            get
            {
                // The vector from the reference point to the eye.
                double[] d = { Eye.x - Ref.x, Eye.y - Ref.y, Eye.z - Ref.z };
                // Its length. If the eye and the reference point coincide, this is 0 and every
                // component becomes NaN.
                double l = Math.Sqrt(d[0] * d[0] + d[1] * d[1] + d[2] * d[2]);
                // Rounded to 6 decimals so that exact comparisons with arrays such as {1, 0, 0}
                // survive floating error. Example: eye (20, 0, 0) and reference (5, 0, 0) give d =
                // (15, 0, 0), l = 15, and the result {1, 0, 0}.
                return d.Select(x => Math.Round(x / l, 6)).ToArray();
            }
        }
    }

    /// <summary>
    /// Checks ribbon view tools against the engine's view state. Each switch is tested both ways,
    /// so a switch ends in its usual state.
    /// </summary>
    public class ViewControlTests
    {
        [Fact]
        public unsafe void RibbonViewToolsSetTheMainViewInTheEngine()
        {
            // Top puts the eye on +Y of the reference point, Side on +X and Front on +Z, as the
            // three Back assertions show.
            User.Click("Ribbon_View_ViewPoint_Top");
            Assert.Equal(new double[] { 0, 1, 0 }, new Eyes().Back);
            User.Click("Ribbon_View_ViewPoint_Side");
            Assert.Equal(new double[] { 1, 0, 0 }, new Eyes().Back);
            User.Click("Ribbon_View_ViewPoint_Front");
            Assert.Equal(new double[] { 0, 0, 1 }, new Eyes().Back);

            User.Click("Ribbon_View_Mouse_Pick");
            // Pick mode is the main view's Edit operation mode. Its ribbon button is highlighted
            // DarkOrange and the status label names the mode.
            Assert.Equal(FormControl_MainView.OPERATION_MODE.Edit, FormControl_MainView.GetOperationMode());
            Assert.Equal("マウス操作：選択", ViewerApp.MainFrame.toolStripStatusLabel2.Text);
            Assert.Equal(Color.DarkOrange, User.Ribbon<ButtonTool>("Ribbon_View_Mouse_Pick").SharedProps.AppearancesSmall.Appearance.BackColor);
            User.Click("Ribbon_View_Mouse_View");
            Assert.Equal(FormControl_MainView.OPERATION_MODE.View, FormControl_MainView.GetOperationMode());

            int iGrid, iProject, iInversion;
            double dAngle;
            User.Click("Ribbon_View_Show_Grid_On");
            // GetShow writes through the pointer: 1 when the grid is shown, 0 when it is not.
            Apli_Grid.GetShow(&iGrid);
            Assert.Equal(1, iGrid);
            User.Click("Ribbon_View_Show_Grid_Off");
            Apli_Grid.GetShow(&iGrid);
            Assert.Equal(0, iGrid);

            User.Click("Ribbon_View_Show_Model_Wire");
            // The engine store keeps the draw mode under this key. Wire and Flat write WIREFRAME
            // and SOLID there.
            Assert.Equal((int)VVL_MODE.WIREFRAME, VenusEngine.VenusStore.Recall("draw-mode/-1/4"));
            User.Click("Ribbon_View_Show_Model_Flat");
            Assert.Equal((int)VVL_MODE.SOLID, VenusEngine.VenusStore.Recall("draw-mode/-1/4"));
            // Flat leaves smoothing at 0, and Smooth sets it to 1.
            Assert.Equal(0, VenusEngine.VenusStore.Recall("smooth"));
            User.Click("Ribbon_View_Show_Model_Smooth");
            Assert.Equal(1, VenusEngine.VenusStore.Recall("smooth"));

            // Para switches the projection to ORTHO and Pers switches it back to PERSPECTIVE.
            User.Click("Ribbon_View_Show_ViewMode_Para");
            Apli_MainView.GetViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProject);
            Assert.Equal((int)VVL_VIEWPROJECT.ORTHO, iProject);
            User.Click("Ribbon_View_Show_ViewMode_Pers");
            Apli_MainView.GetViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProject);
            Assert.Equal((int)VVL_VIEWPROJECT.PERSPECTIVE, iProject);

            // The L and S tools set the view angle to 80 and 45 degrees.
            User.Click("Ribbon_View_Show_ViewPoint_L");
            VVL_ViewManage.GetViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &dAngle);
            Assert.Equal(80, dAngle);
            User.Click("Ribbon_View_Show_ViewPoint_S");
            VVL_ViewManage.GetViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &dAngle);
            Assert.Equal(45, dAngle);

            // The up-down switch writes 1 or 0 into the inversion flag.
            User.Click("Ribbon_View_Show_UpDown_On");
            Apli_MainView.GetInversionInfo(&iInversion);
            Assert.Equal(1, iInversion);
            User.Click("Ribbon_View_Show_UpDown_Off");
            Apli_MainView.GetInversionInfo(&iInversion);
            Assert.Equal(0, iInversion);

            // 初期表示に戻す：配置・計測の指定待ちが解ける
            User.Click("Ribbon_Model_Put");
            // Model Put leaves the view waiting for the position to be clicked.
            Assert.True(FormControl_PutModel.IsDragSourceTarget());
            User.Click("Ribbon_Show_Reset");
            // Reset ends that wait.
            Assert.False(FormControl_PutModel.IsDragSourceTarget());
        }

        /// <summary>
        /// Checks that the side viewpoint keeps both the parallel projection and the upside-down
        /// view that were set before it.
        /// </summary>
        [Fact]
        public unsafe void FittingKeepsTheParallelProjectionAndTheUpsideDownView()
        {
            int iProject, iInversion;
            User.Click("Ribbon_View_Show_ViewMode_Para");
            User.Click("Ribbon_View_Show_UpDown_On");
            User.Click("Ribbon_View_ViewPoint_Side");

            Apli_MainView.GetViewProject((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, &iProject);
            Apli_MainView.GetInversionInfo(&iInversion);
            // Both settings survive the viewpoint change, and the eye still lies on +X.
            Assert.Equal((int)VVL_VIEWPROJECT.ORTHO, iProject);
            Assert.Equal(1, iInversion);
            Assert.Equal(new double[] { 1, 0, 0 }, new Eyes().Back);

            // Upright and perspective are restored because the app is shared with later tests.
            User.Click("Ribbon_View_Show_UpDown_Off");
            User.Click("Ribbon_View_Show_ViewMode_Pers");
        }
    }

    public class ViewNavigationTests
    {
        [Fact]
        public unsafe void KeysWalkAndTurnTheEyeAndThePickModeFindsNothingWhereNothingIsDrawn()
        {
            User.Click("Ribbon_View_Mouse_View");
            User.Click("Ribbon_View_ViewPoint_Side");
            Eyes clBefore = new Eyes();
            // In the side view the eye and the reference point differ only in x, so this is their
            // distance.
            double dDist = clBefore.Eye.x - clBefore.Ref.x;

            // ↑：視線の方向へ（注視点も）進む
            Ui.Key(Keys.Up);
            Eyes clWalk = new Eyes();
            // One Up step moves both the eye and the reference point by a twentieth of that
            // distance toward -X. Example: dDist 20 moves both by 1. The comparison is to 9
            // decimals.
            Assert.Equal(clBefore.Eye.x - dDist / 20, clWalk.Eye.x, 9);
            Assert.Equal(clBefore.Ref.x - dDist / 20, clWalk.Ref.x, 9);
            // →：視点を中心に右（-X を見て右は -Z）へ向く
            Ui.Key(Keys.Right);
            Eyes clTurn = new Eyes();
            // Turning keeps the eye where it is.
            Assert.Equal(clWalk.Eye.x, clTurn.Eye.x, 9);
            Assert.True(clTurn.Ref.z < 0);
            // The reference point swings around the eye in the XZ plane, and its distance from the
            // eye stays dDist.
            Assert.Equal(dDist, Math.Sqrt(Math.Pow(clTurn.Eye.x - clTurn.Ref.x, 2) + Math.Pow(clTurn.Ref.z, 2)), 9);

            // F2：マウス速度を上げる（設定画面と同じ値）
            double dDrag, dScroll, dDrag2, dScroll2;
            // Reads the drag and scroll rates, the same values the settings dialog's mouse bar
            // sets.
            Apli_MainView.GetViewpoint_ParamRate(&dDrag, &dScroll);
            Ui.Key(Keys.F2);
            Apli_MainView.GetViewpoint_ParamRate(&dDrag2, &dScroll2);
            // F2 raises the scroll rate by 0.05.
            Assert.Equal(dScroll + 0.05, dScroll2, 9);
            Ui.Key(Keys.F1);

            // ドラッグとホイール：視点操作はエンジンへ渡る
            User.Mouse("OnMouseDown", MouseButtons.Left, 40, 40);
            User.Mouse("OnMouseMove", MouseButtons.Left, 50, 40);
            User.Mouse("OnMouseMove", MouseButtons.Left, 60, 45);
            User.Mouse("OnMouseUp", MouseButtons.Left, 60, 45);
            User.Mouse("OnMouseWheel", MouseButtons.None, 60, 45, 0, 240);

            // 選択モード：何も描かれていない所のピック
            User.Click("Ribbon_View_Mouse_Pick");
            // A pick where nothing is drawn reports this status message.
            User.Mouse("OnMouseDown", MouseButtons.Left, 40, 40);
            User.Mouse("OnMouseUp", MouseButtons.Left, 40, 40);
            Assert.Equal("選択位置に何もありません。", User.Status);
            User.Click("Ribbon_View_Mouse_View");
            // In View mode a right double-click also picks, and reports the same message on empty
            // space.
            User.Mouse("OnMouseDoubleClick", MouseButtons.Right, 40, 40, 2);
            Assert.Equal("選択位置に何もありません。", User.Status);
        }
    }

    public class ViewImageTests
    {
        [Fact]
        public unsafe void TheViewImageGoesToAFileOfTheChosenSizeAndToTheClipboard()
        {
            string sDir = ViewerApp.TempDir("ViewImage");
            string sPng = Path.Combine(sDir, "view.png");
            int iWid, iHgt;
            // the view back, where an earlier test has closed (hidden) it
            ViewerApp.MainView.Visible = true;
            Apli_MainView.GetFormSize(&iWid, &iHgt);
            Assert.Equal(ViewerApp.MainView.ClientSize, new Size(iWid, iHgt));

            // Size3 is the 800 × 600 file size, as the image assertion below shows. Choosing it
            // highlights its button.
            User.Click("Ribbon_View_Image_File_Size3");
            Assert.Equal(Color.FromArgb(255, 192, 128), User.Ribbon<ButtonTool>("Ribbon_View_Image_File_Size3").SharedProps.AppearancesSmall.Appearance.BackColor);
            // The save dialog is answered with the file name and OK.
            List<string> clSaid = User.FileDialog(() => User.Click("Ribbon_View_Image_File"), Dialogs.File(sPng), Dialogs.Press(DialogResult.OK));

            Assert.Equal("情報:画像を保存しました。", clSaid[1]);
            using (Image clImage = Image.FromFile(sPng))
            {
                // The .png name gives a PNG file of the chosen size.
                Assert.Equal(ImageFormat.Png, clImage.RawFormat);
                Assert.Equal(new Size(800, 600), clImage.Size);
            }
            // 出力後はビューの大きさに戻り、保存先フォルダはユーザ設定に残る
            int iWid2, iHgt2;
            // After the export the engine's form size is the view size again.
            Apli_MainView.GetFormSize(&iWid2, &iHgt2);
            Assert.Equal(new Size(iWid, iHgt), new Size(iWid2, iHgt2));
            VVL_AnsiString sFolder = new VVL_AnsiString();
            // Only the last argument is given, so only the saved image folder is read. It is the
            // folder the dialog was given.
            Apli_Reference_Env.GetUserSetting(null, null, null, null, null, null, null, null, sFolder);
            Assert.Equal(sDir, sFolder.sString);

            // 大きさ「画面」：ビューの大きさ。大文字小文字の混じった拡張子は JPEG
            User.Click("Ribbon_View_Image_File_Size0");
            // With the mixed-case ".Png" the file is written as JPEG, at the view's size because
            // Size0 was chosen.
            string sMixed = Path.Combine(sDir, "view.Png");
            User.FileDialog(() => User.Click("Ribbon_View_Image_File"), Dialogs.File(sMixed), Dialogs.Press(DialogResult.OK));
            using (Image clImage = Image.FromFile(sMixed))
            {
                Assert.Equal(ImageFormat.Jpeg, clImage.RawFormat);
                Assert.Equal(new Size(iWid, iHgt), clImage.Size);
            }

            // Cleared first, so that ContainsImage proves this copy put an image on the clipboard.
            Clipboard.Clear();
            User.Click("Ribbon_View_Image_Clip_Size1");
            // The copy shows an information message, and the dialog is answered with OK.
            clSaid = Dialogs.Answer(() => User.Click("Ribbon_View_Image_Clip"), Dialogs.Press(DialogResult.OK));
            Assert.Equal("情報:クリップボードへ貼り付けました。", clSaid[0]);
            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void TheBackgroundImageIsSetAtItsOwnSizeAndTakenOff()
        {
            string sDir = ViewerApp.TempDir("BackImage");
            string sJpg = Path.Combine(sDir, "back.jpg"), sPng = Path.Combine(sDir, "back.png");
            // A blank 40 × 30 bitmap, saved once as JPEG and once as PNG.
            using (Bitmap clImage = new Bitmap(40, 30))
            {
                clImage.Save(sJpg, ImageFormat.Jpeg);
                clImage.Save(sPng, ImageFormat.Png);
            }

            // The engine store keeps the background image as its width, its height and its path.
            User.FileDialog(() => User.Click("Ribbon_Menu_BackImageOn"), Dialogs.File(sJpg));
            Assert.Equal(new object[] { 40, 30, sJpg }, VenusEngine.VenusStore.Recall("back-image/-1"));

            // jpeg・bmp 以外は設定しない
            User.FileDialog(() => User.Click("Ribbon_Menu_BackImageOn"), Dialogs.File(sPng));
            Assert.Equal("bmpまたはjpeg以外の画像は設定できません。", User.Status);
            Assert.Equal(new object[] { 40, 30, sJpg }, VenusEngine.VenusStore.Recall("back-image/-1"));

            // Off removes the entry, so Recall gives null.
            User.Click("Ribbon_Menu_BackImageOff");
            Assert.Null(VenusEngine.VenusStore.Recall("back-image/-1"));
        }
    }

    public class ViewSettingsTests
    {
        /// <summary>
        /// Setting Value alone does not raise Scroll. OnScroll is raised with the thumb position so
        /// that the form's Scroll handler takes the value.
        /// </summary>
        static void Scroll(ScrollBar clBar, int iValue)
        {
            clBar.Value = iValue;
            User.Raise(clBar, "OnScroll", new ScrollEventArgs(ScrollEventType.ThumbPosition, iValue));
        }

        [Fact]
        public unsafe void WhatIsSetIsKeptAndShownWhenTheSettingsOpenAgain()
        {
            // The settings command shows the Form_Menu.
            User.Click("Ribbon_Menu_Setting");
            Form_Menu clMenu = ViewerApp.Form<Form_Menu>();
            Assert.True(clMenu.Visible);

            // 150 on the mouse bar becomes a scroll rate of 1.5, as checked below, so the rate is
            // the bar value divided by 100.
            Scroll(clMenu.hScrollBar_Mouse, 150);
            User.Raise(clMenu.checkBox_Mouse, "OnClick", EventArgs.Empty);
            // Whatever state the click leaves is what the reopened dialog must show.
            bool bHelp = clMenu.checkBox_Mouse.Checked;
            // The picture box click opens a colour dialog, which is answered with this colour.
            Dialogs.Answer(() => User.Raise(clMenu.pictureBox_BackColor, "OnClick", EventArgs.Empty), User.Colour(Color.FromArgb(10, 20, 30)));
            Scroll(clMenu.hScrollBar_Light, 75);
            Scroll(clMenu.hScrollBar_Clear, 25);
            // Unchecked first if needed, so that the single click after it leaves texture checked
            // whatever the starting state was.
            if (clMenu.checkBox_Select_Texture.Checked) User.Raise(clMenu.checkBox_Select_Texture, "OnClick", EventArgs.Empty);
            User.Raise(clMenu.checkBox_Select_Texture, "OnClick", EventArgs.Empty);
            Dialogs.Answer(() => User.Raise(clMenu.pictureBox_Select_Color, "OnClick", EventArgs.Empty), User.Colour(Color.FromArgb(0, 128, 255)));
            clMenu.comboBox_TextSize.SelectedIndex = 2;
            clMenu.comboBox_LineSize.SelectedIndex = 3;
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();
            // Close hides the form and does not dispose of it, so the same instance is reopened
            // below.
            Assert.False(clMenu.Visible);

            double dDrag, dScroll;
            Apli_MainView.GetViewpoint_ParamRate(&dDrag, &dScroll);
            Assert.Equal(1.5, dScroll);

            // 開き直すと設定した値が出る
            clMenu.hScrollBar_Mouse.Value = 100;
            // These controls are changed on the form directly, without raising events. The
            // reopened dialog must show the kept values again, not these ones.
            clMenu.checkBox_Mouse.Checked = !bHelp;
            clMenu.pictureBox_BackColor.BackColor = Color.White;
            User.Click("Ribbon_Menu_Setting");
            Assert.Equal(150, clMenu.hScrollBar_Mouse.Value);
            Assert.Equal(bHelp, clMenu.checkBox_Mouse.Checked);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), clMenu.pictureBox_BackColor.BackColor.ToArgb());
            Assert.Equal(75, clMenu.hScrollBar_Light.Value);
            Assert.Equal(25, clMenu.hScrollBar_Clear.Value);
            Assert.True(clMenu.checkBox_Select_Texture.Checked);
            // With texture selected, the colour flag reads unchecked.
            Assert.False(clMenu.checkBox_Select_Color.Checked);
            Assert.Equal(Color.FromArgb(0, 128, 255).ToArgb(), clMenu.pictureBox_Select_Color.BackColor.ToArgb());
            Assert.Equal(2, clMenu.comboBox_TextSize.SelectedIndex);
            Assert.Equal(3, clMenu.comboBox_LineSize.SelectedIndex);
            // ボルト孔はデータに無い：選べない。表示精度は毎回「詳細」から
            Assert.False(clMenu.listBox_Bolt.Enabled);
            // The pipe division level reads 0 on every opening.
            Assert.Equal(0, clMenu.comboBox_Pipe_DivLevel.SelectedIndex);
            // ヒント表示は元に戻す（出したままだと、後のテストの間に案内が出て消える）
            User.Raise(clMenu.checkBox_Mouse, "OnClick", EventArgs.Empty);
            ((Button)User.Field(clMenu, "button_Close")).PerformClick();
        }
    }

    public class MeasureTabTests
    {
        [Fact]
        public void TheMeasureTabSwitchesModesAndOptionsAndAsksTheEngineForThePickedPoint()
        {
            // The measure gallery offers two items, distance and angle, each with an image.
            PopupGalleryTool clList = User.Ribbon<PopupGalleryTool>("Ribbon_Measure_List");
            Assert.Equal(new[] { "2点間距離", "角度" }, clList.Items.Cast<GalleryToolItem>().Select(i => i.Title));
            Assert.All(clList.Items.Cast<GalleryToolItem>(), i => Assert.NotNull(i.Settings.Appearance.Image));

            // Item1 is angle mode. It enables the angle option and disables the distance snap.
            User.Gallery("Ribbon_Measure_List", "MeasureForm_Item1");
            Assert.Equal(FormControl_Measure.MEASURE_MODE.Angle, FormControl_Measure.GetCurMode());
            Assert.True(User.Ribbon<ComboBoxTool>("Ribbon_Measure_Angle_Opt1").SharedProps.Enabled);
            Assert.False(User.Ribbon<ComboBoxTool>("Ribbon_Measure_Dis_Snap").SharedProps.Enabled);
            User.Gallery("Ribbon_Measure_List", "MeasureForm_Item0");
            Assert.Equal(FormControl_Measure.MEASURE_MODE.Distance, FormControl_Measure.GetCurMode());

            // スナップを指定すると垂線の指定は使えない
            ToolStripComboBox clSnap = (ToolStripComboBox)User.Item("Ribbon_Measure_Dis_Snap");
            // Snap index 1 disables the perpendicular option Opt2, and index 0 enables it again.
            clSnap.SelectedIndex = 1;
            Assert.False(User.Ribbon<ComboBoxTool>("Ribbon_Measure_Dis_Opt2").SharedProps.Enabled);
            clSnap.SelectedIndex = 0;
            Assert.True(User.Ribbon<ComboBoxTool>("Ribbon_Measure_Dis_Opt2").SharedProps.Enabled);

            // 1点目：何も描かれていない所にはエンジンが点を見つけない。2点目へは進まない
            User.Click("Ribbon_Measure_Step1");
            Assert.True(FormControl_Measure.IsDragSourceTarget1st());
            // A click on empty space makes the pick fail, ends the wait and leaves the second step
            // unavailable.
            User.Mouse("OnMouseDown", MouseButtons.Left, 30, 30);
            User.Mouse("OnMouseUp", MouseButtons.Left, 30, 30);
            Assert.Equal("選択に失敗しました。", User.Status);
            Assert.False(FormControl_Measure.IsDragSourceTarget1st());
            User.Click("Ribbon_Measure_Step2");
            Assert.False(FormControl_Measure.IsDragSourceTarget2nd());

            User.Click("Ribbon_Measure_Show1");
            // Show1 toggles the engine's distance-display flag: 1 to 0, then back to 1.
            Assert.Equal(0, VenusV.VI_MEASURING_2DIST_DATA.bShowDis);
            User.Click("Ribbon_Measure_Show1");
            Assert.Equal(1, VenusV.VI_MEASURING_2DIST_DATA.bShowDis);
            // Clear also ends any wait for a first point.
            User.Click("Ribbon_Measure_Clear");
            Assert.False(FormControl_Measure.IsDragSourceTarget1st());
        }
    }

    /// <summary>
    /// Clicks on the members of Bridge.vns (Panels) in the side view (the eye on +X): the faces at x = 10 of
    /// 主桁\G1\ウェブ (y 0..2, z 0..1) and 主桁\G2\ウェブ (y 5..7), and between them 横桁\C1 (x 5..5.2).
    /// </summary>
    public class ViewPickTests : PanelTest
    {
        /// <summary>The view's pixel at which the engine shows a point (its projection at the view's size).</summary>
        internal static Point Pixel(double x, double y, double z)
        {
            // Projects the world point with the engine at the view's current size. The assertion
            // fails if the engine cannot project it.
            double dX, dY;
            Size clSize = ViewerApp.MainView.ClientSize;
            Assert.True(Module1.VI_GetPixelOfPos(Module1.g_nRendId, 4, new DPOINT3 { x = x, y = y, z = z }, clSize.Width, clSize.Height, out dX, out dY));
            // Math.Round rounds halves to even, so 123.5 becomes 124 and 122.5 becomes 122.
            return new Point((int)Math.Round(dX), (int)Math.Round(dY));
        }

        internal static void Click(Point p)
        {
            // A press and a release at the same pixel, which is how the view reads a pick.
            User.Mouse("OnMouseDown", MouseButtons.Left, p.X, p.Y);
            User.Mouse("OnMouseUp", MouseButtons.Left, p.X, p.Y);
        }

        static void Open()
        {
            // Loads the panel model. The view is shown because an earlier test may have hidden it,
            // and the side view makes the pixels follow y and z.
            Panels.Open();
            ViewerApp.MainView.Visible = true;
            User.Click("Ribbon_View_ViewPoint_Side");
        }

        [Fact]
        public void AClickSelectsTheMemberSeenThereAndADoubleClickZoomsOrCentresTheViewOnIt()
        {
            Open();
            User.Click("Ribbon_View_Mouse_Pick");
            // The pixel of a point in the middle of G1's web face.
            Click(Pixel(10, 1, 0.5));
            Assert.Equal("主桁\\G1\\ウェブ", FormControl_Layer.GetSelectedNodePath());
            // The memo shows the picked member's property text.
            Assert.StartsWith("＜個別部材プロパティ情報＞\n材質=SM400\n重量=1200.5", FormControl_Memo.GetText());
            // 主桁の間の奥の横桁。何も無い所（z の外）
            Click(Pixel(5.2, 3.5, 0.5));
            // Between the webs the ray reaches C1's face at x 5.2.
            Assert.Equal("横桁\\C1", FormControl_Layer.GetSelectedNodePath());
            Assert.Equal("選択位置を認識しました。", User.Status);
            // z = -3 lies below every member.
            Click(Pixel(10, 3.5, -3));
            Assert.Equal("選択位置に何もありません。", User.Status);
            User.Click("Ribbon_View_Mouse_View");

            // 左ダブルクリック：その部材（x 0..10）にズーム
            Point p = Pixel(10, 1, 0.5);
            // A left double-click zooms to the member: the reference point goes to its centre (5,
            // 1, 0.5), because the member runs over x 0..10.
            User.Mouse("OnMouseDoubleClick", MouseButtons.Left, p.X, p.Y, 2);
            Eyes clEyes = new Eyes();
            Assert.Equal(new[] { 5.0, 1, 0.5 }, new[] { clEyes.Ref.x, clEyes.Ref.y, clEyes.Ref.z });
            Assert.Equal("選択位置を認識しました。", User.Status);

            p = Pixel(10, 6, 0.5);
            // A right double-click centres on the hit point on the face at x 10, near y 6, and
            // keeps the direction of view.
            User.Mouse("OnMouseDoubleClick", MouseButtons.Right, p.X, p.Y, 2);
            clEyes = new Eyes();
            Assert.Equal(10, clEyes.Ref.x, 9);
            Assert.InRange(clEyes.Ref.y, 5.9, 6.1);
            Assert.InRange(clEyes.Ref.z, 0.4, 0.6);
            Assert.Equal(new double[] { 1, 0, 0 }, clEyes.Back);
        }

        [Fact]
        public void TheMeasureTabMeasuresTheDistanceAndTheAngleBetweenTwoPickedMembers()
        {
            Open();
            // Distance mode, with no snap and Opt2 at index 0.
            User.Gallery("Ribbon_Measure_List", "MeasureForm_Item0");
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Dis_Snap")).SelectedIndex = 0;
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Dis_Opt2")).SelectedIndex = 0;
            // The two points lie on the G1 and G2 webs, 5 m apart in y.
            Point p1 = Pixel(10, 1, 0.5), p2 = Pixel(10, 6, 0.5);
            User.Click("Ribbon_Measure_Step1");
            Click(p1);
            // After the first hit the view waits for the second point.
            Assert.True(FormControl_Measure.IsDragSourceTarget2nd());
            Click(p2);
            // 2点間は二つの当たった点（面 x = 10 の上、5m と画素の丸めの 1 画素まで）、垂線は 2 点目の面へ、
            // 距離は二つの部材の間（y 2..5）
            string[] clLines = FormControl_Memo.GetText().Split('\n');
            Assert.Equal("＜寸法計測結果＞", clLines[0]);
            // dPixel is millimetres per pixel between the two clicks. Example: 250 px apart gives
            // 20 mm, so the range is 4980..5020.
            double dPixel = 5000.0 / Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
            // The label and unit are stripped off and the rest is parsed as whole millimetres.
            Assert.InRange(int.Parse(clLines[1].Replace("2点間距離=", "").Replace("mm", "")), 5000 - dPixel, 5000 + dPixel);
            // The perpendicular is 0 and the distance is 3000 mm, the gap between the webs from y
            // 2 to y 5.
            Assert.Equal(new[] { "垂線距離 =0mm", "距離\u3000\u3000 =3000mm" }, clLines.Skip(2));

            // 頂点スナップ：部材の角（10,2,1）と（10,5,1）の間
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Dis_Snap")).SelectedIndex = 1;
            // With vertex snap, clicks near the corners snap to (10, 2, 1) and (10, 5, 1), which
            // are 3000 mm apart. The other two lines show "-".
            User.Click("Ribbon_Measure_Step1");
            Click(Pixel(10, 1.8, 0.8));
            Click(Pixel(10, 5.2, 0.8));
            Assert.Equal("＜寸法計測結果＞\n2点間距離=3000mm\n垂線距離 = -\n距離\u3000\u3000 = -", FormControl_Memo.GetText());
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Dis_Snap")).SelectedIndex = 0;

            // 角度：二つの面は平行。辺（配管中央線）を選ぶと G1 の上の辺（z 向き）と G2 の横の辺（y 向き）
            User.Gallery("Ribbon_Measure_List", "MeasureForm_Item1");
            User.Click("Ribbon_Measure_Step1");
            Click(Pixel(10, 1, 0.5));
            // Picking two parallel faces raises a warning dialog, which is answered with OK. Its
            // text comes back in clSaid[0].
            List<string> clSaid = Dialogs.Answer(() => Click(Pixel(10, 6, 0.5)), Dialogs.Press(DialogResult.OK));
            Assert.Equal("寸法計測：警告:選択した２平面は平行です。", clSaid[0]);
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Angle_Opt1")).SelectedIndex = 1;
            // With option index 1 (edges), a z-direction edge and a y-direction edge give 90
            // degrees.
            User.Click("Ribbon_Measure_Step1");
            Click(Pixel(10, 1.8, 0.5));
            Click(Pixel(10, 6, 0.9));
            Assert.Equal("＜寸法計測結果＞\n角度=90度", FormControl_Memo.GetText());
            ((ToolStripComboBox)User.Item("Ribbon_Measure_Angle_Opt1")).SelectedIndex = 0;
            // Distance mode and a cleared measurement are restored for later tests.
            User.Gallery("Ribbon_Measure_List", "MeasureForm_Item0");
            User.Click("Ribbon_Measure_Clear");
        }

        [Fact]
        public void APositionMarkIsPutOnTheMemberClickedAndTheBoxClipThenOpens()
        {
            Open();
            // A new mark is added and the last row, the new one, is selected.
            Form_BookMark clForm = ViewerApp.Form<Form_BookMark>();
            clForm.Popup_Add.PerformClick();
            ListViewItem clItem = clForm.listView1.Items[clForm.listView1.Items.Count - 1];
            clItem.Selected = true;

            // Mod_Pos waits for a click. The click sets the mark's position and ends that mode.
            clForm.Popup_Mod_Pos.PerformClick();
            Click(Pixel(10, 6, 0.5));
            Assert.False(FormControl_Log.IsPossetMode());
            using (VVL_DPOINT3 clPos = new VVL_DPOINT3())
            {
                int iShow;
                // The row's Tag is the mark's id. A return of 0 means the position was read.
                Assert.Equal(0, Apli_LogData.GetPosData((int)clItem.Tag, out iShow, clPos, null));
                Assert.Equal(10, clPos.x, 9);
                Assert.InRange(clPos.y, 5.9, 6.1);
            }
            // The box clip window opened from the mark is hidden again and its box clip is
            // removed.
            clForm.Popup_Mod_BoxClipOn.PerformClick();
            Assert.True(ViewerApp.Form<Form_BoxClip>().Visible);
            FormControl_BoxClip.Hide();
            FormControl_Log.Popup_Del_Boxclip_Click();
        }
    }

    /// <summary>Placed models (Form_Model's trees) as the engine keeps them.</summary>
    internal static class Placed
    {
        internal static Form_Model Form
        {
            get { return ViewerApp.Form<Form_Model>(); }
        }

        /// <summary>Places the model chosen in the gallery at the middle of a plan view, as the user does; the pixel clicked.</summary>
        internal static Point Put(string sItem, string sWidth, string sHeight = null, string sDepth = null)
        {
            // Placement uses the plan view from the top.
            User.Click("Ribbon_View_ViewPoint_Top");
            User.Gallery("Ribbon_Model_List", sItem);
            User.Item("Ribbon_Model_Wid").Text = sWidth;
            // A null height or depth leaves the value the gallery item filled in.
            if (sHeight != null) User.Item("Ribbon_Model_Hgt").Text = sHeight;
            if (sDepth != null) User.Item("Ribbon_Model_Dep").Text = sDepth;
            User.Click("Ribbon_Model_Put");
            // The view's middle, by integer division. Example: 801 × 600 gives (400, 300).
            Point clAt = new Point(ViewerApp.MainView.ClientSize.Width / 2, ViewerApp.MainView.ClientSize.Height / 2);
            User.Mouse("OnMouseDown", MouseButtons.Left, clAt.X, clAt.Y);
            User.Mouse("OnMouseUp", MouseButtons.Left, 0, 0);
            return clAt;
        }

        /// <summary>The models under the placed-model tree's root.</summary>
        internal static TreeNodeCollection Nodes
        {
            // The models under the root node. This throws if the tree has no root.
            get { return Form.treeView_Put.Nodes[0].Nodes; }
        }

        internal static unsafe VVL_DPOINT3 Info(int iEntyId, VVL_DVECT3 clScale, VVL_DVECT3 clRot)
        {
            VVL_DPOINT3 clPos = new VVL_DPOINT3();
            // Fills the scale and rotation, discards the box, and asserts a return of 0.
            Assert.Equal(0, Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPos, clScale, clRot, new VVL_DBOX3()));
            return clPos;
        }

        /// <summary>Opens a tree's menu (its Opening event) and clicks the item.</summary>
        internal static void Menu(ContextMenuStrip clMenu, ToolStripItem clItem)
        {
            Ui.Menu(clMenu);
            clItem.PerformClick();
            ViewerApp.Pump();
        }
    }

    public class ModelPlacementTests : PanelTest
    {
        /// <summary>On Bridge.vns (in mm, x -1000..11000, z 0..1300): the plan view's middle is inside the members in m.</summary>
        [Fact]
        public unsafe void TheChosenModelIsPlacedWhereThePlanViewIsClickedAtTheSizeInTheBoxes()
        {
            // The placement gallery offers two items, a person and a cone, each with an image.
            PopupGalleryTool clList = User.Ribbon<PopupGalleryTool>("Ribbon_Model_List");
            Assert.Equal(new[] { "人", "カラーコーン" }, clList.Items.Cast<GalleryToolItem>().Select(i => i.Title));
            Assert.All(clList.Items.Cast<GalleryToolItem>(), i => Assert.NotNull(i.Settings.Appearance.Image));
            User.Gallery("Ribbon_Model_List", "PutForm_Item1");
            // Choosing Item1 fills the boxes with its sizes: 400, 700, 400.
            Assert.Equal(new[] { "400", "700", "400" }, new[] { "Ribbon_Model_Wid", "Ribbon_Model_Hgt", "Ribbon_Model_Dep" }.Select(k => User.Ribbon<TextBoxTool>(k).Text));

            Panels.Open();
            // The count is taken before placing, so the new model's node is at index iCount.
            int iCount = Placed.Nodes.Count;
            Point clAt = Placed.Put("PutForm_Item0", "900", "1800", "450");

            Assert.Equal("モデルを配置しました。", User.Status);
            Assert.False(FormControl_PutModel.IsDragSourceTarget());
            TreeNode clNode = Placed.Nodes[iCount];
            Assert.Equal("人", clNode.Text);
            VVL_DVECT3 clScale = new VVL_DVECT3();
            VVL_DBOX3 clBox = new VVL_DBOX3();
            VVL_DPOINT3 clPos = new VVL_DPOINT3();
            Assert.Equal(0, Apli_LocateModel.GetModelInfo_ByEntyId((int)clNode.Tag, clPos, clScale, new VVL_DVECT3(), clBox));
            // The bridge runs over x -1000..11000 and z 0..1300 in mm, so the position in m lies
            // within -1..11 and 0..1.3.
            Assert.InRange(clPos.x, -1, 11);
            Assert.InRange(clPos.z, 0, 1.3);
            // The 900, 1800 and 450 mm entries give a box of 0.9 × 1.8 × 0.45 m.
            Assert.Equal(new[] { 0.9, 1.8, 0.45 }, new[] { clBox.pBox->dMaxX - clBox.pBox->dMinX, clBox.pBox->dMaxY - clBox.pBox->dMinY, clBox.pBox->dMaxZ - clBox.pBox->dMinZ }.Select(d => Math.Round(d, 6)));
            // the ground point under the clicked pixel, for the view's size (the middle of the view, which lies on a pixel's edge only for an even size)
            DPOINT3 tGround;
            Size clView = ViewerApp.MainView.ClientSize;
            // The engine's ground point for the clicked pixel must equal the model's position.
            Assert.Equal(0, Module1.VI_GetGroundPos(Module1.g_nRendId, 4, clAt.X, clAt.Y, clView.Width, clView.Height, 0, &tGround));
            Assert.Equal(new[] { tGround.x, tGround.y, tGround.z }.Select(d => Math.Round(d, 6)), new[] { clPos.x, clPos.y, clPos.z }.Select(d => Math.Round(d, 6)));
            // The u and n components of the scale read 1.5.
            Assert.Equal(new double[] { 1.5, 1.5 }, new[] { clScale.u, clScale.n }.Select(d => Math.Round(d, 6)));

            Placed.Form.treeView_Put.SelectedNode = clNode;
            // Deleting the node brings the count back.
            Placed.Menu(Placed.Form.contextMenuStrip1, Placed.Form.Popup_Del);
            Assert.Equal(iCount, Placed.Nodes.Count);
        }

        [Fact]
        public void ASizeLeftEmptyOrUnderOneMillimetrePlacesNothing()
        {
            int iCount = Placed.Nodes.Count;
            // An empty width brings up a warning dialog, which is answered with OK.
            List<string> clSaid = Dialogs.Answer(() => Placed.Put("PutForm_Item0", ""), Dialogs.Press(DialogResult.OK));
            Assert.Equal("モデル配置：警告:サイズが設定されていません。", clSaid[0]);
            clSaid = Dialogs.Answer(() => Placed.Put("PutForm_Item0", "0.5"), Dialogs.Press(DialogResult.OK));
            // A width of 0.5 is reported in the status label instead of a dialog.
            Assert.Equal("1mm未満のサイズを設定しています。設定し直してください。", User.Status);
            // Neither attempt adds a node.
            Assert.Equal(iCount, Placed.Nodes.Count);
        }
    }

    public class ModelTreeTests
    {
        [Fact]
        public unsafe void APlacedModelIsShownHiddenClearedResizedMovedTurnedRePutAndDeletedFromItsTree()
        {
            // Only the width is given, so the memo shows the item's own height and depth.
            Placed.Put("PutForm_Item0", "600");
            Form_Model clForm = Placed.Form;
            TreeNode clNode = Placed.Nodes[Placed.Nodes.Count - 1];
            int iId = (int)clNode.Tag, iShow, iClear;
            clForm.treeView_Put.SelectedNode = clNode;
            ViewerApp.Pump();
            Assert.Contains("人\nサイズ(mm) = 幅=600, 高さ=1700, 奥行=300", FormControl_Memo.GetText());

            // The node's image and the engine's show and clear flags follow the menu: hidden is
            // image 8 and show 0, clear is image 9 with 1 and 1.
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_NoShow);
            Apli_Data.GetColMatInfo(iId, &iShow, &iClear);
            Assert.Equal(new[] { 8, 0 }, new[] { clNode.ImageIndex, iShow });
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Show);
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Clear);
            Apli_Data.GetColMatInfo(iId, &iShow, &iClear);
            Assert.Equal(new[] { 9, 1, 1 }, new[] { clNode.ImageIndex, iShow, iClear });
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_NotClear);
            Apli_Data.GetColMatInfo(iId, &iShow, &iClear);
            // Not clear gives image 7, show 1 and clear 0.
            Assert.Equal(new[] { 7, 1, 0 }, new[] { clNode.ImageIndex, iShow, iClear });
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Pick);
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Zoom);

            // 幅を打ち込む
            Dialogs.Answer(() => Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Size_Wid), Dialogs.Type("1200"));
            Assert.Contains("幅=1200, 高さ=1700", FormControl_Memo.GetText());

            // 移動：カーソルキーで画面の奥（平面図の上は -Z）へ 10mm、Ctrl+→ で右へ 5 度、配置角度を打ち込む
            VVL_DVECT3 clScale = new VVL_DVECT3(), clRot = new VVL_DVECT3();
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Move);
            double dZ = Placed.Info(iId, clScale, clRot).z;
            // One Up step moves the model by 10 mm, 0.01 m, toward -Z.
            Ui.Key(Keys.Up);
            Assert.Equal(dZ - 0.01, Placed.Info(iId, clScale, clRot).z, 9);
            // 押し続けると加速するが、一回の移動量は 1m 以下
            for (int i = 0; i < 20; i++)
            {
                dZ = Placed.Info(iId, clScale, clRot).z;
                Ui.Key(Keys.Up);
                // Each later step moves it by 0 to 1 m, with a small tolerance.
                Assert.InRange(dZ - Placed.Info(iId, clScale, clRot).z, 0, 1 + 1e-9);
            }
            // Releasing the key ends the held-key run.
            User.Raise(ViewerApp.MainView, "OnKeyUp", new KeyEventArgs(Keys.Up));
            // Ctrl+Right turns the model -5 degrees in v.
            Ui.Key(Keys.Right | Keys.Control);
            Placed.Info(iId, clScale, clRot);
            Assert.Equal(-5, clRot.v);
            // The typed angle replaces v outright, giving 30.
            Dialogs.Answer(() => Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_MoveOpt_AngleLocate), Dialogs.Type("30"));
            Placed.Info(iId, clScale, clRot);
            Assert.Equal(30, clRot.v);
            // Escape ends move mode.
            Ui.Key(Keys.Escape);
            Assert.False(FormControl_CopyModel.IsEditMoveMode());

            // 置き直し：ビューの右寄り（平面図の右は +X）をクリック
            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Reput);
            // Three quarters of the width lies right of the middle, which is +X in the plan view.
            // Example: width 800 gives x 600.
            User.Mouse("OnMouseDown", MouseButtons.Left, ViewerApp.MainView.ClientSize.Width * 3 / 4, ViewerApp.MainView.ClientSize.Height / 2);
            User.Mouse("OnMouseUp", MouseButtons.Left, 0, 0);
            Assert.True(Placed.Info(iId, clScale, clRot).x > 0);
            Assert.False(FormControl_CopyModel.IsEditReputMode());

            Placed.Menu(clForm.contextMenuStrip1, clForm.Popup_Del);
            // Delete removes the node that carried the model's id.
            Assert.DoesNotContain(Placed.Nodes.Cast<TreeNode>(), n => (int)n.Tag == iId);
        }

        [Fact]
        public void ACopiedMemberIsListedAndDeletedInTheCopyTree()
        {
            Form_Model clForm = Placed.Form;
            // 干渉の一覧から移動物を作る部材（エンジンのスタンドインはモデルを読まない：部材を一つ置く）
            int iMember = VenusEngine.VenusStore.Create(-1, (int)VVL_ENTYTYPE.GROUP, 0, 0, "主桁G1");
            FormControl_CopyModel.Form_CreateCopyMember(iMember, "G1", "主桁G1", "");
            TreeNodeCollection clCopies = clForm.treeView_Copy.Nodes[0].Nodes;
            int iCount = clCopies.Count;
            // The new copy is selected and is the last node of the copy tree.
            TreeNode clCopy = clForm.treeView_Copy.SelectedNode;
            Assert.Equal("主桁G1", clCopy.Text);
            Assert.Same(clCopies[iCount - 1], clCopy);

            Ui.Menu(clForm.contextMenuStrip2);
            // Opening the menu writes the copy's x offset, 0 mm, into the item.
            Assert.Equal("x:0mm", clForm.Popup_MoveCopy_X.Text);
            Placed.Menu(clForm.contextMenuStrip2, clForm.Popup_DelCopy);
            Assert.Equal(iCount - 1, clForm.treeView_Copy.Nodes[0].Nodes.Count);
            Assert.DoesNotContain(clForm.treeView_Copy.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "主桁G1");
            // The entity is deleted again so that the store is as before.
            VenusEngine.VenusStore.Delete(iMember);
        }
    }

    public class ViewStyleTests
    {
        [Fact]
        public void TheRibbonIsSilverAndThePanelsTakeItsColours()
        {
            Form_MainFrame clFrame = ViewerApp.MainFrame;

            // The ribbon uses the Silver scheme, and the splitter and layer panel take its colour.
            Assert.Equal(Infragistics.Win.Office2007ColorScheme.Silver, Infragistics.Win.Office2007ColorTable.ColorScheme);
            Assert.Equal(Color.FromArgb(186, 193, 202), clFrame.ultraSplitter1.ButtonAppearance.BackColor);
            Assert.Equal(Color.FromArgb(186, 193, 202), ViewerApp.Form<Form_Layer>().panel1.BackColor);
            // 最後に塗られるパネル（途中で失敗すれば塗られない）
            Assert.Equal(Color.FromArgb(229, 238, 243), ViewerApp.Form<Form_InspectInfo>().panel2.BackColor);
        }
    }
}
