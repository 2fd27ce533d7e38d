/*
 * Loads the splash image from the plan's splash path into the form's picture box and sizes the
 * form to match it. Show displays the form owned by the main frame and forces an immediate paint,
 * and Hide hides it. Every method returns early until SetForm has supplied the form.
 */
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;
using System.IO;
using System.Drawing;

namespace Viewer
{
    class FormControl_Splash
    {
        static Form_Splash sx_clForm = null;//保持するform

        /// <summary>
        /// 使用formの設定
        /// </summary>
        /// <param name="clForm"></param>
        public static void SetForm(Form_Splash clForm)
        {
            sx_clForm = clForm;
        }

        /// <summary>
        /// スプラッシュの設定
        /// </summary>
        public static void Init()
        {
            // If the splash file is missing, the form keeps its current image and size.
            if (sx_clForm == null) return;

            //スプラッシュの設定
            string sImgPath = Apli_Plan.GetSplashPath();

            if (File.Exists(sImgPath))
            {
                // The previous image is disposed first so it does not hold its file and memory
                // after being replaced.
                if (sx_clForm.pictureBox1.Image != null)
                    sx_clForm.pictureBox1.Image.Dispose();

                sx_clForm.pictureBox1.Image = null;
                // Image.FromFile keeps the file open while the image is in use.
                sx_clForm.pictureBox1.Image = Image.FromFile(sImgPath);
                // The form takes the image's pixel size, so the picture fills it exactly.
                sx_clForm.Width = sx_clForm.pictureBox1.Image.Width;
                sx_clForm.Height = sx_clForm.pictureBox1.Image.Height;
            }
        }
        
        public static void Show()
        {
            if (sx_clForm == null)
                return;

            if (!sx_clForm.Visible)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }

            // Paints the form at once, so the splash appears even while the caller keeps the UI
            // thread busy.
            sx_clForm.Refresh();

        }

        public static void Hide()
        {
            if (sx_clForm == null) return;

            if (sx_clForm.Visible)
            {
                sx_clForm.Hide();
            }
            
        }
    }
}
