/*
 * Shows a small fixed-border box with a caption label above an animated marquee bar; Title reads
 * and writes the label text, and OwnerForm exposes the owner the dialog was shown over.
 */
using System.Windows.Forms;

namespace ImageViewer.ProgressLib
{
    /// <summary>
    /// 進捗ダイアログ（処理中の表示）
    /// </summary>
    public class ProgressDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label labelTitle;
        private ProgressBar progressBar;

        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// タイトル（ダイアログに表示する文言）
        /// </summary>
        public string Title
        {
            get { return labelTitle.Text; }
            set { labelTitle.Text = value; }
        }

        /// <summary>
        /// オーナーフォーム（Show に渡したフォーム）
        /// </summary>
        public Form OwnerForm
        {
            // Null when the dialog was shown with no owner.
            get { return this.Owner; }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Marquee style needs no progress value, and with ControlBox off the title bar has no
        /// close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(296, 18);
            this.labelTitle.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 36);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(296, 18);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 1;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 66);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "画像ビューア";
            this.ResumeLayout(false);
        }
    }
}
