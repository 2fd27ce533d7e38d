/*
 * Static controller for the settings menu form: it loads the viewer engine's current settings into
 * the form's controls and sends each control change back through the bridge. SetForm stores the
 * form. Show centres it, calls InitState to refresh every tab, then shows or focuses it, and Hide
 * hides it and brings the main frame back. InitState raises sx_iInitializing while it fills the
 * controls, and the pipe handlers check that flag so filling their combo boxes sends nothing to
 * the engine. Most edit handlers write a value, refresh the highlight or status bar, and redraw
 * the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VenusViewer;
using Bridge_Library;


namespace Viewer
{
    class FormControl_Menu
    {
        /// <summary>
        /// Form that every member acts on, set only by SetForm. Most members return when it is
        /// null, but Shown, MouseHelpIsChecked and Edit_PixelCutMode read it without that check, so
        /// SetForm must run before them.
        /// </summary>
        static Form_Menu sx_clForm;
        /// <summary>
        /// Holds 1 while InitState runs and 0 otherwise. Only the three pipe handlers test it;
        /// other handlers still run when InitState changes their controls.
        /// </summary>
        static int sx_iInitializing = 0;

        //# フォーム指定
        public static void SetForm(Form_Menu clForm)
        {
            sx_clForm = clForm;
        }

        //# 初期化処理
        public static void Init()
        {
            if (sx_clForm == null) return;

            // Init only clears the pixel-cut checkbox and touches no other control.
            sx_clForm.checkBox_PixelCut.Checked = false;
        }

        //# 表示
        public static void Show()
        {
            if (sx_clForm == null) return;

            // Centres the form in the primary working area using integer division, e.g. working
            // width 1920 and form width 400 give Left = 960 - 200 = 760.
            sx_clForm.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - sx_clForm.Width / 2;	//# 画面表示位置調整
            sx_clForm.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - sx_clForm.Height / 2;

            FormControl_MainFrame.TabOff();

            //# 表示前に状態セット
            InitState();

            // InitState has already refreshed the controls, so an open form is refreshed and
            // focused instead of being shown a second time; a first showing gets the main frame
            // form as its owner.
            if (sx_clForm.Visible == false)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        //# 表示後イベント
        public static void Shown()
        {
            
            // Runs after the form appears and puts keyboard focus on the tree; it has no null
            // check and relies on SetForm.
            sx_clForm.ActiveControl = sx_clForm.treeView1;
        }

        //# 非表示
        public static void Hide()
        {
            if (sx_clForm == null) return;

            if (sx_clForm.Visible == true)
            {
                // Pending window messages are processed before the form hides. The main frame is
                // shown even when the menu was already hidden.
                Application.DoEvents();
                sx_clForm.Hide();
            }
            FormControl_MainFrame.Show();
        }

        //# 選択項目
        public static void SelectItem(TreeNode clNode)
        {
            if (sx_clForm == null) return;
            if (clNode == null) return;
            if (clNode.Text == null) return;

            // The node's text picks the tab: the seven labels map in order to tab pages 0 through
            // 6, so node labels and tab order must change together. Any other text leaves the tab
            // unchanged.
            switch (clNode.Text)
            {
                case "マウス":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[0];
                    break;

                case "画面設定":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[1];
                    break;

                case "透過表示":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[2];
                    break;

                case "選択モデル":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[3];
                    break;

                case "サイズ":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[4];
                    break;

                case "ボルト孔":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[5];
                    break;

                case "表示精度":
                    sx_clForm.tabControl1.SelectedTab = sx_clForm.tabControl1.TabPages[6];
                    break;

                default:
                    //## 未対応
                    break;
            }
        }

        //# マウス速度：スクロールバー変更
        public static void Edit_Mouse_Scroll()
        {
            if (sx_clForm == null) return;

            // The drag and scroll rates both come from the same bar value divided by 100, e.g.
            // value 150 sends 1.5 for each.
            double dScroll = sx_clForm.hScrollBar_Mouse.Value / 100.0;
            double dDrag = sx_clForm.hScrollBar_Mouse.Value / 100.0;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_MainView.ModViewpoint_ParamRate(dDrag, dScroll);		//# double dDragRate, double dScrollRate
            // <-------------------------------------------- C# via Bridge(bridge.dll)

            FormControl_MainFrame.SetStatusText("マウス速度", "■", "□", "遅", "速", sx_clForm.hScrollBar_Mouse.Maximum, sx_clForm.hScrollBar_Mouse.Minimum, sx_clForm.hScrollBar_Mouse.Value);
        }

        //# マウス速度：－／＋ボタン
        public static void Edit_Mouse_Scroll(int iGain)
        {
            if (sx_clForm == null) return;

            // Clamps the step to the bar's range, e.g. value 195 with gain 10 and maximum 200
            // gives 200, and value 5 with gain -10 and minimum 0 gives 0.
            if (sx_clForm.hScrollBar_Mouse.Value + iGain > sx_clForm.hScrollBar_Mouse.Maximum)
            {
                sx_clForm.hScrollBar_Mouse.Value = sx_clForm.hScrollBar_Mouse.Maximum;
            }
            else if (sx_clForm.hScrollBar_Mouse.Value + iGain < sx_clForm.hScrollBar_Mouse.Minimum)
            {
                sx_clForm.hScrollBar_Mouse.Value = sx_clForm.hScrollBar_Mouse.Minimum;
            }
            else
            {
                sx_clForm.hScrollBar_Mouse.Value += iGain;
            }

            // After the clamp, the rates and status text are sent the same way as in the
            // parameterless overload.
            double dScroll = sx_clForm.hScrollBar_Mouse.Value / 100.0;
            double dDrag = sx_clForm.hScrollBar_Mouse.Value / 100.0;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_MainView.ModViewpoint_ParamRate(dDrag, dScroll);
            // <-------------------------------------------- C# via Bridge(bridge.dll)

            FormControl_MainFrame.SetStatusText("マウス速度", "■", "□", "遅", "速", sx_clForm.hScrollBar_Mouse.Maximum, sx_clForm.hScrollBar_Mouse.Minimum, sx_clForm.hScrollBar_Mouse.Value);
        }

        //# マウス速度：ヒント表示
        public static void Edit_Mouse_Help()
        {
            if (sx_clForm == null) return;

            // Only the second argument changes with the checkbox; InitState_Mouse reads the same
            // position back from GetUserSetting to set this checkbox.
            if (sx_clForm.checkBox_Mouse.Checked == true)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Reference_Env.SetUserSetting(-1, 1, -1, -1, -1, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            else
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Reference_Env.SetUserSetting(-1, 0, -1, -1, -1, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
        }

        //# マウス速度：ヒント表示
        public static bool MouseHelpIsChecked()
        {
            // No null check: call only after SetForm.
            return(sx_clForm.checkBox_Mouse.Checked);
        }

        //# 画面色
        public static unsafe void Edit_BackColor()
        {
            if ( sx_clForm == null) return;

            //# ダイアログ表示
            ColorDialog  dlgColor = new ColorDialog();
            try
            {
                //# 標準の色をカスタムカラーに設定
                System.Drawing.Color defColor = System.Drawing.Color.FromArgb(50, 50, 50);
                // The dialog opens on the current swatch colour and offers the dark grey default
                // and that current colour as its two custom colours.
                dlgColor.Color = sx_clForm.pictureBox_BackColor.BackColor;

                dlgColor.CustomColors = new int[] { System.Drawing.ColorTranslator.ToWin32(defColor), System.Drawing.ColorTranslator.ToWin32(dlgColor.Color) };

                //# 「OK」ボタン
                if (dlgColor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    sx_clForm.pictureBox_BackColor.BackColor = dlgColor.Color;
                    //# 画面色設定
                    int iBackColor;
                    // The engine takes a colour index rather than RGB. The picked colour is
                    // converted with GetIndexfromRGB, that index goes to SetBackColor, then the
                    // grid colours are updated and the view redrawn. InitState_View converts the
                    // index back with GetRGBfromIndex.
                    // C# via Bridge(bridge.dll) -------------------------------------------->
                    VenusViewer.VVL_Color.GetIndexfromRGB((uint)dlgColor.Color.R, (uint)dlgColor.Color.G, (uint)dlgColor.Color.B, &iBackColor);
                    // <-------------------------------------------- C# via Bridge(bridge.dll)
                    // C# via Bridge(bridge.dll) -------------------------------------------->
                    Bridge_Library.Apli_MainView.SetBackColor(iBackColor);
                    // <-------------------------------------------- C# via Bridge(bridge.dll)
                    // C# via Bridge(bridge.dll) -------------------------------------------->
                    Bridge_Library.Apli_Grid.Mod_Color();
                    // <-------------------------------------------- C# via Bridge(bridge.dll)
                    VenusViewer.VVL_ViewManage.Redraw();
                }
                else
                {
                    //# 値が変更されていない場合は、何もしない。
                }
            }
            finally
            {
                // Disposal is in finally so the dialog is released whether ShowDialog returns OK,
                // is cancelled or throws.
                if (dlgColor != null)
                {
                    ((IDisposable)dlgColor).Dispose();
                }
            }
        }

        //# バー：ヘッドライト明るさ
        public static void Edit_Light_Scroll()
        {
            if ( sx_clForm == null) return;

            // The bar value is scaled by 0.01, e.g. 75 gives brightness 0.75; InitState_View does
            // the reverse by multiplying by 100.
            float iBright = sx_clForm.hScrollBar_Light.Value * 0.01f;
            VenusViewer.VVL_Light.SetPlanViewLight_Bright_ViewPntLight(iBright);
            VenusViewer.VVL_ViewManage.Redraw();

            // The status bar gets the value mirrored within the bar's range as min + max - value,
            // e.g. min 0, max 100 and value 30 show 70.
            int mirror = sx_clForm.hScrollBar_Light.Minimum + sx_clForm.hScrollBar_Light.Maximum - sx_clForm.hScrollBar_Light.Value;
            FormControl_MainFrame.SetStatusText("明るさ", "●", "○", "暗", "明", sx_clForm.hScrollBar_Light.Maximum, sx_clForm.hScrollBar_Light.Minimum, mirror);
        }

        //# 画面設定：使用しない
        public static void Edit_PixelCutMode()
        {
            int iPixelCut;
            // No null check here, and InitState_View hides the group that holds this checkbox. A
            // checked box sends 1 and an unchecked box sends 0, then the view is redrawn.
            if (sx_clForm.checkBox_PixelCut.Checked == true)
            {
                iPixelCut = 1;          //# チェック(On)
            }
            else
            {
                iPixelCut = 0;          //# チェック解除(Off)
            }

            // C# via Bridge(bridge.dll) -------------------------------------------->
            VenusViewer.VVL_Rendering.SetDrawMode_PixelCut(iPixelCut);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            VenusViewer.VVL_ViewManage.Redraw();
        }

        //# 透過設定：保存していた透過率を設定する。
        public static void Edit_Clear_Scroll()
        {
            if (sx_clForm == null) return;

            // The bar value maps to 0.5 - value/100, e.g. 20 gives 0.3. A value of 0 gives 0.5,
            // which the GE test caps at 0.495. InitState_Clear applies the inverse, (0.5 - saved)
            // * 100, so 0.495 reads back as 0.
            double dVal = 0.5 - (double)(sx_clForm.hScrollBar_Clear.Value)*0.01;
            if (VenusViewer.VVL_VV.GE(dVal, 0.495) == VVL_IS.enumTRUE) { dVal = 0.495; }
            VenusViewer.VVL_ClearMaterial.SetValue(dVal);

            // The new value is stored first, then ResetClearMaterial is called and the view
            // redrawn.
            Bridge_Library.Apli_Data.ResetClearMaterial();

            VenusViewer.VVL_ViewManage.Redraw();

            FormControl_MainFrame.SetStatusText("透過率", "▲", "△", "小", "大", sx_clForm.hScrollBar_Clear.Maximum, sx_clForm.hScrollBar_Clear.Minimum, sx_clForm.hScrollBar_Clear.Value);
        }

        //# 透過設定：保存していた透過率を再設定する。
        public static void Edit_Clear_Reset()
        {
            VVL_AnsiString sMaterial = new VVL_AnsiString();
            VVL_LONGs List = new VVL_LONGs();
            // GetAll fills the material string and the number list; the reset runs when it returns
            // 0 or when the list has any entries.
            int iRet = Apli_SerchTable.GetAll(sMaterial, List);

            if (iRet == 0 || List.nCount > 0)
            {
                Bridge_Library.Apli_Data.ResetClearMaterial();
            }
        }

        //# 選択モデル：色表示
        public static unsafe void Edit_Select_Color()
        {
            if (sx_clForm == null) return;

            // The second SetInfo argument is the colour flag. This handler passes -1 for texture
            // and null colour pointers, and Edit_Select_Texture does the mirror image with the
            // first argument.
            if (sx_clForm.checkBox_Select_Color.Checked == true)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.SetInfo(-1, 1, null, null, null); // int iTexture, int iColor, uint* iR, uint* iG, uint* iB
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            else
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.SetInfo(-1, 0, null, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                if (sx_clForm.checkBox_Select_Texture.Checked == false)
                {
                    sx_clForm.checkBox_Select_Texture.Checked = true;   //# テクスチャ表示・カラー表示は、どちらも非表示にはならない。
                }
            }

            //# ピック箇所表示
            int iPickNum;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Apli_Data.GetPickInfo(&iPickNum);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            if (iPickNum != -1)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.Clear();
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.Set(iPickNum);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            // Unless GetPickInfo returned -1, the picked item was cleared and highlighted again
            // above with the settings just stored; the redraw then shows it.
            Apli_View.Redraw();
            }

        //# 選択モデル：テクスチャ表示
        public static unsafe void Edit_Select_Texture()
        {
            if (sx_clForm == null) return;

            // Mirror of Edit_Select_Color: the first SetInfo argument is the texture flag, and -1
            // is passed for colour.
            if (sx_clForm.checkBox_Select_Texture.Checked == true)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.SetInfo(1, -1, null, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            else
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.SetInfo(0, -1, null, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                if (sx_clForm.checkBox_Select_Color.Checked == false)
                {
                    sx_clForm.checkBox_Select_Color.Checked = true; //# テクスチャ表示・カラー表示は、どちらも非表示にはならない。
                }
            }

            //# ピック箇所表示
            int iPickNum;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Apli_Data.GetPickInfo(&iPickNum);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            if (iPickNum != -1)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.Clear();
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.Set(iPickNum);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            // Same re-highlight and redraw as in Edit_Select_Color.
            Apli_View.Redraw();
        }

        //# 選択モデル：色表示色
        public static unsafe void Edit_Select_ColorMod()
        {
            if (sx_clForm == null) return;

            //# ダイアログ表示
            ColorDialog dlgColor = new ColorDialog();
            try
            {
                //# 標準の色をカスタムカラーに設定
                System.Drawing.Color defColor = System.Drawing.Color.FromArgb(255, 0, 0);
                // Opens on the current highlight swatch and offers red and that colour as custom
                // colours.
                dlgColor.Color = sx_clForm.pictureBox_Select_Color.BackColor;
                dlgColor.CustomColors = new int[] {System.Drawing.ColorTranslator.ToWin32(defColor),
                                                   System.Drawing.ColorTranslator.ToWin32(dlgColor.Color)};

                //# 「OK」ボタン
                if (dlgColor.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The chosen R, G and B go to SetInfo by address with -1 in both flag
                    // positions; InitState_Select reads them back as a colour index and converts
                    // it with GetRGBfromIndex.
                    sx_clForm.pictureBox_Select_Color.BackColor = dlgColor.Color;
                    //# 選択モデルの表示色色・テクスチャ設定
                    uint iR = dlgColor.Color.R, iG = dlgColor.Color.G, iB = dlgColor.Color.B;
                    // C# via Bridge(bridge.dll) -------------------------------------------->
                    Bridge_Library.Apli_Highlight.SetInfo(-1, -1, &iR, &iG, &iB);
                    // <-------------------------------------------- C# via Bridge(bridge.dll)

                    //# ピック箇所表示
                    int iPickNum;
                    // C# via Bridge(bridge.dll) -------------------------------------------->
                    Apli_Data.GetPickInfo(&iPickNum);
                    // <-------------------------------------------- C# via Bridge(bridge.dll)
                    if(iPickNum != -1)
                    {
                        // C# via Bridge(bridge.dll) -------------------------------------------->
                        Bridge_Library.Apli_Highlight.Clear();
                        // <-------------------------------------------- C# via Bridge(bridge.dll)
                        // C# via Bridge(bridge.dll) -------------------------------------------->
                        Bridge_Library.Apli_Highlight.Set(iPickNum);
                        // <-------------------------------------------- C# via Bridge(bridge.dll)
                    }
                    VenusViewer.VVL_ViewManage.Redraw();
                }
                else
                {
                    //# 値が変更されていない場合は、何もしない。
                }
            }
            finally
            {
                if (dlgColor != null)
                {
                    ((IDisposable)dlgColor).Dispose();
                }
            }
        }

        //# サイズ：文字サイズ
        public static void Edit_Size_Text()
        {
            // Text and line edits share Edit_Size; the flag pair picks which combo box is read and
            // which setters are called.
            Edit_Size(true, false);
        }

        //# サイズ：線の太さ
        public static void Edit_Size_Line()
        {
            Edit_Size(false, true);
        }

        //# サイズ
        private static void Edit_Size(bool bText, bool bLine)
        {
            if (sx_clForm == null) return;

            int iComboBox;

            //# 判定
            if (bText == true)
            {
                iComboBox = sx_clForm.comboBox_TextSize.SelectedIndex;
            }
            else if (bLine == true)
            {
                iComboBox = sx_clForm.comboBox_LineSize.SelectedIndex;
            }
            else
            {
                // With both flags false, nothing is read or sent.
                return;
            }

            int iSize;
            // Combo index 0 to 3 maps to size 1 to 4, e.g. index 2 gives size 3. Any other index,
            // including -1 for no selection, falls back to size 2 and stores index 1 in the user
            // setting, while the combo keeps its own selection.
            switch (iComboBox)
            {
                case 0:
                    iSize = 1;      //# 小
                    break;
                case 1:
                    iSize = 2;      //# 標準
                    break;
                case 2:
                    iSize = 3;      //# 大
                    break;
                case 3:
                    iSize = 4;      //# 特大
                    break;
                default:
                    iSize = 2;
                    iComboBox = 1;
                    break;
            }

            // Text size goes to both distance and angle measuring and to the third user-setting
            // position, which InitState_Size reads back into the text combo; line size uses the
            // fourth position the same way.
            if (bText == true)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Apli_Measuring_2Dis.SetTextSize(iSize);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Apli_Measuring_Angle.SetTextSize(iSize);
                // <-------------------------------------------- C# via Bridge(bridge.dll)

                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Reference_Env.SetUserSetting(-1, -1, iComboBox, -1, -1, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            else if(bLine == true)
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Measuring_2Dis.SetLineSize(iSize);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Measuring_Angle.SetLineSize(iSize);
                // <-------------------------------------------- C# via Bridge(bridge.dll)

                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Reference_Env.SetUserSetting(-1, -1, -1, iComboBox, -1, null, null);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }

            Apli_View.Redraw();
        }

        //# ボルト形状
        public static unsafe void Edit_Bolt(int iFigNum)
        {
            // iFigNum selects the bolt shape: 3 and 4 get their own list marks and any other value
            // gets ●.
            if (sx_clForm == null) return;

            uint i;
            int sel;
            VVL_LONGs List = new VVL_LONGs();
            double dDiameter;
            string str;

            //----- ボルトが選択されていない場合は処理をしない -----
            if (sx_clForm.listBox_Bolt.SelectedIndex < 0) return;

            //----- カーソル -----
            Bridge_Library.FormControl_Main.SetCursor_Wait();

            //----- 処理中 -----
            FormControl_Wait.Show();
            // The wait cursor and wait form stay up until the end of the method, where the form is
            // hidden, the cursor restored and focus set through FormControl_Main.
            FormControl_Wait.SetMainText("形状変更中です...");

            //----- ボルトの直径 -----
            sel = sx_clForm.listBox_Bolt.SelectedIndex;
            // List entries have the form "mark,diameter", as built by InitState_Bolt_Sub, so the
            // diameter is the second field, e.g. "●,16" gives 16.
            str = (string)sx_clForm.listBox_Bolt.Items[sel];
            string[] split = str.Split(',');
            if (split == null) return;
            if (split.Length != 2) return;
            double.TryParse(split[1], out dDiameter);

            //----- ボルト番号 リスト化 -----
            Apli_Data.ParamControl(-1, (int)BL_PARAMCONTROL.GET_BOLT_ENTY, iFigNum, null, List, null, null, null);

            //----- 形状変更 -----
            for (i = 0; i < List.nCount; i++)
            {
                // Each bolt number that ParamControl put in List is recreated with iFigNum and the
                // parsed diameter.
                Apli_Data.RecreateBolt(List.Get(i), iFigNum, dDiameter);
            }

            //----- リスト更新 -----
            if (iFigNum == 3)   //----- 四角 -----
            {
                // Only the mark changes and the diameter text is kept, e.g. "●,16" with iFigNum 4
                // becomes "◆,16". These are the same marks InitState_Bolt_Sub assigns from a
                // point's z value.
                sx_clForm.listBox_Bolt.Items[sel] = "▲," + split[1];
            }
            else if (iFigNum == 4)   //----- ダイヤ -----
            {
                sx_clForm.listBox_Bolt.Items[sel] = "◆," + split[1];
            }
            else    //----- ＃３形状 -----
            {
                sx_clForm.listBox_Bolt.Items[sel] = "●," + split[1];
            }
            //----- 再描画 -----
            Apli_View.Redraw();

            //----- 処理終了 -----
            FormControl_Wait.Hide();

            //----- カーソル戻し -----
            Bridge_Library.FormControl_Main.ResetCursor();

            //----- フォーカス -----
            Bridge_Library.FormControl_Main.SetFocus();
        }

        //# 配管分割ﾚﾍﾞﾙ：配管分割ﾚﾍﾞﾙ選択
        public static void Edit_Pipe_DivLevel()
        {
            if (sx_clForm == null) return;
            // Skipped while InitState fills the combo, so adding items and selecting index 0 does
            // not send a mode.
            if (sx_iInitializing == 1) return;

            int iDivLevel = sx_clForm.comboBox_Pipe_DivLevel.SelectedIndex;
            int iMode;
            // Indexes 0 to 2 pass through as modes 0 to 2; anything else, such as -1 for no
            // selection, becomes 0.
            switch (iDivLevel)
            {
                case 0:
                    iMode = 0;      //# 詳細
                    break;
                case 1:
                    iMode = 1;      //# 普通
                    break;
                case 2:
                    iMode = 2;      //# 概略
                    break;
                default:
                    iMode = 0;      //# 詳細
                    break;
            }

            //----- カーソル -----
            FormControl_MainView.SetCursor_Wait();

            // The wait cursor is set before the engine call and restored after it returns.
            Apli_Data.ModPipeDivLevel(iMode);

            //----- カーソル戻し -----
            FormControl_MainView.ResetCursor();
        }

        //# 配管分割ﾚﾍﾞﾙ：配管表示方法選択
        public static void Edit_Pipe_FigType()
        {
            if (sx_clForm == null) return;
            // Same initialization guard as in Edit_Pipe_DivLevel.
            if (sx_iInitializing == 1) return;

            int iFigType = sx_clForm.comboBox_Pipe_FigType.SelectedIndex;
            int iType;
            // Index 1 gives type 1; 0 and every other index give 0.
            switch (iFigType)
            {
                case 0:
                    iType = 0;      //# 通常
                    break;
                case 1:
                    iType = 1;      //# 表示量軽減
                    break;
                default:
                    iType = 0;      //# 通常
                    break;
            }

            //----- カーソル -----
            FormControl_MainView.SetCursor_Wait();

            Apli_Data.ModPipeFigType(iType);

            //----- カーソル戻し -----
            FormControl_MainView.ResetCursor();
        }

        //# 配管分割ﾚﾍﾞﾙ：配管呼び設定
        public static void Edit_Pipe_OneSideFlag()
        {
            if (sx_clForm == null) return;
            if (sx_iInitializing == 1) return;

            int iOneSidFlag = sx_clForm.comboBox_Pipe_OneSideFlag.SelectedIndex;
            int iType;
            // Index 1 gives 1 and all other indexes give 0, then ModPipeOneSideFlag runs under the
            // wait cursor.
            switch (iOneSidFlag)
            {
                case 0:
                    iType = 0;      //# 外径
                    break;
                case 1:
                    iType = 1;      //# 公称直径
                    break;
                default:
                    iType = 0;      //# 外径
                    break;
            }

            //----- カーソル -----
            FormControl_MainView.SetCursor_Wait();

            Apli_Data.ModPipeOneSideFlag(iType);

            //----- カーソル戻し -----
            FormControl_MainView.ResetCursor();
        }

        //#------------------
        //# 表示前状態設定関数
        //#------------------
        public static void InitState()
        {
            if (sx_clForm == null) return;

            //# 初期化中は、他のイベント動かさないようにする。
            sx_iInitializing = 1;

            //# マウス
            InitState_Mouse();

            //# 画面設定
            InitState_View();

            //# 透過表示
            InitState_Clear();

            //# 選択モデル
            InitState_Select();

            //# サイズ
            InitState_Size();

            //# ボルト孔
            InitState_Bolt();

            //# 表示精度
            InitState_Show();


            // Each time the menu is refreshed, the tree goes back to its first node and takes
            // focus.
            if (sx_clForm.treeView1.Nodes.Count > 0)
            {
                sx_clForm.treeView1.SelectedNode = sx_clForm.treeView1.Nodes[0];
                sx_clForm.treeView1.Select();
            }

            // The flag is cleared only after every tab is filled, so the pipe handlers ignore all
            // the changes made above.
            sx_iInitializing = 0;
        }

        // マウス
        private static unsafe void InitState_Mouse()
        {
            if (sx_clForm == null) return;

            int iIndex, iModal;
            double dDragRate, dScrollRate;

            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_MainView.GetViewpoint_ParamRate(&dDragRate, &dScrollRate);	//# double *dDragRate, double *dScrollRate
            // <-------------------------------------------- C# via Bridge(bridge.dll)

            iIndex = (int)(dScrollRate * 100);   //# C++のdoubleのままのキャスト

            // The scroll rate times 100 is cast to int, which truncates, and is then clamped to
            // the bar, e.g. 1.257 gives 125.
            if (iIndex < sx_clForm.hScrollBar_Mouse.Minimum) iIndex = sx_clForm.hScrollBar_Mouse.Minimum;
            if (iIndex > sx_clForm.hScrollBar_Mouse.Maximum) iIndex = sx_clForm.hScrollBar_Mouse.Maximum;

            sx_clForm.hScrollBar_Mouse.Value = iIndex;

            // Edit_Mouse_Scroll sends the bar value divided by 100 back as both rates, so the drag
            // rate read above is replaced by the clamped scroll rate, and the status text is
            // refreshed.
            Edit_Mouse_Scroll();

            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_Reference_Env.GetUserSetting(null, &iModal, null, null, null, null, null, null, null);
            // <-------------------------------------------- C# via Bridge(bridge.dll)

            if (iModal == 1)
            {
                // The second user-setting position drives the hint checkbox: 1 checks it and any
                // other value clears it.
                sx_clForm.checkBox_Mouse.Checked = true;
            }
            else
            {
                sx_clForm.checkBox_Mouse.Checked = false;
            }
        }

        // 画面設定
        private static unsafe void InitState_View()
        {
            if (sx_clForm == null) return;

            // The engine's background colour index is turned into RGB for the swatch, the reverse
            // of Edit_BackColor.
            int iIndex, iBackColor;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_MainView.GetBackColor(&iBackColor);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            uint iR, iG, iB;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            VenusViewer.VVL_Color.GetRGBfromIndex(iBackColor, &iR, &iG, &iB);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            sx_clForm.pictureBox_BackColor.BackColor = System.Drawing.Color.FromArgb((int)iR, (int)iG, (int)iB);

            // Brightness times 100, truncated and clamped, sets the light bar, e.g. 0.5 gives 50;
            // this reverses Edit_Light_Scroll.
            float dBright;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            VenusViewer.VVL_Light.GetPlanViewLight_Bright_ViewPntLight(&dBright);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            iIndex = (int)(dBright * 100f);
            if (iIndex < sx_clForm.hScrollBar_Light.Minimum) iIndex = sx_clForm.hScrollBar_Light.Minimum;
            if (iIndex > sx_clForm.hScrollBar_Light.Maximum) iIndex = sx_clForm.hScrollBar_Light.Maximum;

            sx_clForm.hScrollBar_Light.Value = iIndex;

            //# 使用しない
            sx_clForm.groupBox11.Visible = false;
        }

        // 透過表示
        private static unsafe void InitState_Clear()
        {
            if (sx_clForm == null) return;

            int iIndex;
            double dVal;
            VenusViewer.VVL_ClearMaterial.GetSaveVal(&dVal);
            // Inverse of Edit_Clear_Scroll using the saved value, e.g. 0.3 gives 20, which is then
            // clamped to the bar range.
            iIndex = (int)((0.5 - dVal) * 100);
            if (iIndex < sx_clForm.hScrollBar_Clear.Minimum) iIndex = sx_clForm.hScrollBar_Clear.Minimum;
            if (iIndex > sx_clForm.hScrollBar_Clear.Maximum) iIndex = sx_clForm.hScrollBar_Clear.Maximum;

            sx_clForm.hScrollBar_Clear.Value = iIndex;
        }

        //# 選択モデル
        private static unsafe void InitState_Select()
        {
            if (sx_clForm == null) return;

            int iTexture, iColor, iColIndex;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Bridge_Library.Apli_Highlight.GetInfo(&iTexture, &iColor, &iColIndex);
            // <-------------------------------------------- C# via Bridge(bridge.dll)
            uint iR, iG, iB;
            // When texture and colour highlighting are both off, red is stored as the highlight
            // colour and the local iColor is set to 1 so the colour checkbox shows as checked; -1
            // is sent for both flag arguments.
            if ((iTexture == 0) && (iColor == 0))
            {
                iColor = 1;

                iR = 0xff;
                iG = 0x00;
                iB = 0x00;
                // C# via Bridge(bridge.dll) -------------------------------------------->
                Bridge_Library.Apli_Highlight.SetInfo(-1, -1, &iR, &iG, &iB);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }
            else
            {
                // C# via Bridge(bridge.dll) -------------------------------------------->
                VenusViewer.VVL_Color.GetRGBfromIndex(iColIndex, &iR, &iG, &iB);
                // <-------------------------------------------- C# via Bridge(bridge.dll)
            }

            // The swatch shows either that red or the colour converted from the stored index.
            sx_clForm.pictureBox_Select_Color.BackColor = System.Drawing.Color.FromArgb((int)iR, (int)iG, (int)iB);

            // A flag equal to 1 checks its box, and any other value clears it.
            if (iTexture == 1)
            {
                sx_clForm.checkBox_Select_Texture.Checked = true;
            }
            else
            {
                sx_clForm.checkBox_Select_Texture.Checked = false;
            }


            if (iColor == 1)
            {
                sx_clForm.checkBox_Select_Color.Checked = true;
            }
            else
            {
                sx_clForm.checkBox_Select_Color.Checked = false;
            }
        }

        //# サイズ
        private static unsafe void InitState_Size()
        {
            if (sx_clForm == null) return;

            // Reads the text and line combo indexes from the same positions Edit_Size writes, 0 to
            // 3; a value outside the combo's items would make the SelectedIndex setter throw.
            int iText, iLine, iCenterFlag;
            // C# via Bridge(bridge.dll) -------------------------------------------->
            Apli_Reference_Env.GetUserSetting(null, null, &iText, &iLine, &iCenterFlag, null, null, null, null);
            // <-------------------------------------------- C# via Bridge(bridge.dll)

            sx_clForm.comboBox_TextSize.SelectedIndex = iText;          //# コンボのﾌｫｰｶｽを変えると Edit_Size()が実行される
            sx_clForm.comboBox_LineSize.SelectedIndex = iLine;          //# コンボのﾌｫｰｶｽを変えると Edit_Size()が実行される
        }

        //# ボルト孔
        private static void InitState_Bolt()
        {
            if (sx_clForm == null) return;

            uint i;
            string str;
            VVL_TStringList List = new VVL_TStringList();
            
            // The list is cleared first so repeated calls to Show do not duplicate entries.
            sx_clForm.listBox_Bolt.Items.Clear();	//# ﾘｽｽﾄﾎﾞｯｸｽクリア

            //----- ボルト直径リスト -----
            Apli_Data.GetBoltLens(List);
            // GetBoltLens gives diameter strings. Each one becomes a "mark,diameter" entry, and
            // diameters with no match are skipped. The list and the three buttons are enabled
            // whenever any diameter exists, even if every entry was skipped.
            if (List.nCount > 0)
            {
                for (i = 0; i < List.nCount; i++)
                {
                    // InitState_Bolt_Sub always assigns str, and an empty string marks a diameter
                    // with no matching bolt point.
                    InitState_Bolt_Sub(List.Get(i), out str);
                    if (str != "")
                        sx_clForm.listBox_Bolt.Items.Add(str);
                }

                //----- 設定 -----
                sx_clForm.listBox_Bolt.Enabled = true;
                sx_clForm.button_Bolt1.Enabled = true;
                sx_clForm.button_Bolt2.Enabled = true;
                sx_clForm.button_Bolt3.Enabled = true;
            }
            else
            {
                sx_clForm.listBox_Bolt.Enabled = false;
                sx_clForm.button_Bolt1.Enabled = false;
                sx_clForm.button_Bolt2.Enabled = false;
                sx_clForm.button_Bolt3.Enabled = false;
            }
        }

        //# InitState_Bolt() の サブ
        private static unsafe void InitState_Bolt_Sub(string sBoltLen, out string sOutText)
        {
            int ret, point_cnt;
            uint i, j;
            bool bBolt;
            double dBoltLen, dPointX, dPointZ;
            VVL_LONGs List = new VVL_LONGs();
            VVL_DPOINT3 Point = new VVL_DPOINT3();
            VVL_DPOINT3s Points = new VVL_DPOINT3s();

            // Empty output tells the caller to skip this diameter; it stays empty when the text is
            // not a number or no bolt matches.
            sOutText = "";
            bBolt = false;
            if (double.TryParse(sBoltLen, out dBoltLen) == false)
            {
                return;
            }

            //----- ボルト番号 リスト化 -----
            Apli_Data.ParamControl(-1, (int)BL_PARAMCONTROL.GET_BOLT_ENTY, -1, null, List, null, null, null);
            // All bolt numbers are searched, with -1 as the shape argument, and the first bolt
            // with a matching point decides the mark.
            for (i = 0; i < List.nCount; i++)
            {
                //----- ボルトの直径読み込み -----
                ret = VenusViewer.VVL_ReadData_XML_Bridge.GetBoltData(List.Get(i), &point_cnt, Points, null, null);
                // Bolts whose data read returns non-zero are skipped.
                if (ret == 0)
                {
                    //----- 形状は四角、中間、円の取った方法３種可能性あり。→ 直径が一致するまで取得 -----
                    for (j = 0; j < (uint)point_cnt; j++)
                    {
                        Points.Get(j, Point);
                        // Point x times 1000 is compared with the diameter using the tolerant EQ
                        // test, e.g. x 0.016 matches "16".
                        dPointX = Point.x * 1000;
                        if (VenusViewer.VVL_VV.EQ(dPointX, dBoltLen) == VVL_IS.enumTRUE)
                        {
                            // The point's z picks the mark: 3 gives ▲, 4 gives ◆, and any other
                            // value gives ●, the same marks Edit_Bolt writes.
                            dPointZ = Point.z;
                            if (VenusViewer.VVL_VV.EQ(dPointZ, 3) == VVL_IS.enumTRUE)
                            {
                                sBoltLen = "▲," + sBoltLen;
                                bBolt = true;
                                break;
                            }
                            else if (VenusViewer.VVL_VV.EQ(dPointZ, 4) == VVL_IS.enumTRUE)
                            {
                                sBoltLen = "◆," + sBoltLen;
                                bBolt = true;
                                break;
                            }
                            else
                            {
                                sBoltLen = "●," + sBoltLen;
                                bBolt = true;
                                break;
                            }
                        }
                    }
                    if (bBolt == true)
                    {
                        // The first match ends the whole search and returns the diameter with its
                        // mark prefixed.
                        sOutText = sBoltLen;
                        return;
                    }
                    else
                    {
                        // A bolt with no match clears the output, and the search moves on to the
                        // next bolt.
                        sOutText = "";
                    }
                }
            }
        }

        //# 表示精度
        private static void InitState_Show()
        {
            if (sx_clForm == null) return;

            //----- クリア -----
            sx_clForm.comboBox_Pipe_DivLevel.Items.Clear();
            // Items are rebuilt on each call so they never accumulate.
            sx_clForm.comboBox_Pipe_FigType.Items.Clear();
            sx_clForm.comboBox_Pipe_OneSideFlag.Items.Clear();

            //----- 文字追加 -----
            sx_clForm.comboBox_Pipe_DivLevel.Items.Add("詳細");
            sx_clForm.comboBox_Pipe_DivLevel.Items.Add("普通");
            sx_clForm.comboBox_Pipe_DivLevel.Items.Add("概略");

            sx_clForm.comboBox_Pipe_FigType.Items.Add("通常");
            sx_clForm.comboBox_Pipe_FigType.Items.Add("表示量軽減");

            sx_clForm.comboBox_Pipe_OneSideFlag.Items.Add("外径");
            sx_clForm.comboBox_Pipe_OneSideFlag.Items.Add("公称直径");

            // Index 0 is selected while sx_iInitializing is 1, so the pipe handlers return,
            // nothing is sent, and the combos always start on their first item.
            sx_clForm.comboBox_Pipe_DivLevel.SelectedIndex = 0;
            sx_clForm.comboBox_Pipe_FigType.SelectedIndex = 0;
            sx_clForm.comboBox_Pipe_OneSideFlag.SelectedIndex = 0;
        }

        //# メニュー内のDB処理
        public static void InitMenu()
        {
        }
    }
}
