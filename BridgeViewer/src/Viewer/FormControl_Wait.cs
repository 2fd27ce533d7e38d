/*
 * Controls the wait window used during long operations such as movie creation. Show places it over
 * the main frame and keeps it on top; SetMainText, SetSubText and SetProgress update it; and Hide
 * resets it and shows the main frame. The sub label and progress bar stay hidden until their first
 * update. The setters run on the window's thread through Invoke and drop any call made while the
 * window is hidden, so they only take effect after Show.
 */
using System.Drawing;

namespace Viewer
{
    class FormControl_Wait
    {
        private static Form_Wait sx_clForm;

        // フォーム登録
        public static void SetForm(Form_Wait clForm)
        {
            sx_clForm = clForm;
        }

        //====================================================================================
        // 初期化
        //====================================================================================
        public static void Init()
        {
            if (sx_clForm == null) return;

            // Progress is a percentage from 0 to 100.
            sx_clForm.progressBar1.Minimum = 0;
            sx_clForm.progressBar1.Maximum = 100;
            sx_clForm.progressBar1.Value = 0;

            sx_clForm.label_sub.Visible = false;
            sx_clForm.progressBar1.Visible = false;
        }

        //====================================================================================
        // 表示
        //====================================================================================
        public static void Show()
        {
            if (sx_clForm == null) return;

            // The position comes from the main frame, based on the wait window's size.
            sx_clForm.Left = FormControl_MainFrame.GetPosLeft(sx_clForm.Width);
            sx_clForm.Top = FormControl_MainFrame.GetPosTop(sx_clForm.Height);

            if (sx_clForm.Visible == false)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());	// Ownerを設定
            }
            else
            {
                sx_clForm.Focus();
            }

            sx_clForm.Refresh();    // これをしないと、待ち受けウィンドウの下に待ち受けコントロールボタン君が隠れてしまった
            // Keeps the window above others until Hide clears the setting.
            sx_clForm.TopMost = true;
        }

        //====================================================================================
        // 非表示
        //====================================================================================
        public static void Hide()
        {
            if (sx_clForm == null) return;

            sx_clForm.label_sub.Visible = false;
            sx_clForm.progressBar1.Visible = false;
            // The bar is reset so the next Show starts from zero with both sub parts hidden.
            sx_clForm.progressBar1.Value = sx_clForm.progressBar1.Minimum;

            sx_clForm.TopMost = false;
            if (sx_clForm.Visible == true)
            {
                System.Windows.Forms.Application.DoEvents();
                sx_clForm.Hide();
            }

            // The main frame is shown on every call.
            FormControl_MainFrame.Show();
        }

        //====================================================================================
        // 表示中かいな？
        //====================================================================================
        public static bool IsShow()
        {
            if (sx_clForm == null)
            {
                return false;
            }
            return sx_clForm.Visible;
        }

        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null) return;

            sx_clForm.BackColor = tColor2;
        }


        private delegate void D_SetMainText(string sText);

        public static void SetMainText(string sText)
        {
            if (sx_clForm == null) return;
            if (sx_clForm.Visible == false) { return; }

            // Invoke runs the update on the thread that owns the form and waits for it to finish,
            // so progress callbacks from other threads can call this.
            sx_clForm.Invoke(new D_SetMainText(SetMainText_Proc), new object[] { sText });
        }

        private static void SetMainText_Proc(string sText)
        {
            sx_clForm.label_main.Text = sText;
            sx_clForm.Update();
        }


        private delegate void D_SetSubText(string sText);

        public static void SetSubText(string sText)
        {
            if (sx_clForm == null) return;
            if (sx_clForm.Visible == false) { return; }

            sx_clForm.Invoke(new D_SetSubText(SetSubText_Proc), new object[] { sText });
        }

        private static void SetSubText_Proc(string sText)
        {
            sx_clForm.label_sub.Text = sText;
            if (sx_clForm.label_sub.Visible == false)
            {
                sx_clForm.label_sub.Visible = true;
            }
            sx_clForm.Update();
        }


        private delegate void D_SetProgress(int iVal);

        public static void SetProgress(int iVal)
        {
            if (sx_clForm == null) return;
            if (sx_clForm.Visible == false) { return; }

            sx_clForm.Invoke(new D_SetProgress(SetProgress_Proc), new object[] { iVal });
        }

        private static void SetProgress_Proc(int iVal)
        {
            // Out-of-range values are clamped: 130 becomes 100, and -5 becomes 0.
            if (iVal > sx_clForm.progressBar1.Maximum)
            {
                iVal = sx_clForm.progressBar1.Maximum;
            }
            if (iVal < sx_clForm.progressBar1.Minimum)
            {
                iVal = sx_clForm.progressBar1.Minimum;
            }

            // An unchanged value returns early, without showing the bar or repainting.
            if (sx_clForm.progressBar1.Value == iVal) { 
                return; 
            }

            sx_clForm.progressBar1.Value = iVal;
            if (sx_clForm.progressBar1.Visible == false)
            {
                sx_clForm.progressBar1.Visible = true;
            }
            sx_clForm.Update();
        }
    }
}
