/*
 * Form that shows one image file in a picture box filling the whole client area. The parameterless
 * constructor builds the form with no image. The path constructor chains to it, then loads the
 * file. A missing or unreadable file is reported in a message box instead of throwing, so
 * construction still completes and the form simply stays empty.
 */
using ImageViewer.ProgressLib;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace ImageViewer
{
    public class ImageViewLight : System.Windows.Forms.Form
    {
        #region decraration
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
        #endregion

        #region constructor
        #region destruct
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageViewLight));
            this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.SuspendLayout();
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPictureBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.Size = new System.Drawing.Size(636, 455);
            this.ultraPictureBox1.TabIndex = 0;
            // 
            // ImageViewLight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 455);
            this.Controls.Add(this.ultraPictureBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImageViewLight";
            this.Text = "画像ビューア";
            this.ResumeLayout(false);

        }
        #endregion
        #region resources(without system settings)
        /// <summary>
        /// constructor(not read image)
        /// </summary>
        public ImageViewLight()
        {
            InitializeComponent();
            this.ultraPictureBox1.Image = null;
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so ultraPictureBox1 exists before the
        /// image is assigned.
        /// </summary>
        public ImageViewLight(string imagePath) : this()
        {
            try
            {
                // File.Exists returns false for a null, empty or inaccessible path, so those cases
                // get the not-found message rather than an exception.
                if (System.IO.File.Exists(imagePath))
                {
                    this.ultraPictureBox1.Image = System.Drawing.Image.FromFile(imagePath);
                }
                else
                {
                    MessageBox.Show("画像ファイルが見つかりません。"
                                            , this.Text
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Error);
                }
            }
            catch
            {
                // Any exception while loading ends up here and is reported instead of rethrown,
                // for example an unsupported image format from Image.FromFile.
                MessageBox.Show("ファイルが読み込めませんでした。"
                                       , this.Text
                                       , MessageBoxButtons.OK
                                       , MessageBoxIcon.Error);
            }
        }
        #endregion
        #endregion
    }
}
