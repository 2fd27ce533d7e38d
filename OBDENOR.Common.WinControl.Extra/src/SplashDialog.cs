using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// SplashDialog のクラス
    /// </summary>
    public class SplashDialog : Form
    {
        public SplashDialog()
        {
            InitializeComponent();

            // Only its properties are read here; the dialog is not shown.
            VersionInfoDialog vi = new VersionInfoDialog(true);

            labelCompany.Text = vi.CompanyName;
            labelProduct.Text = vi.ProductName;
            // For example, version 1.2 displays as "Version. 1.2".
            labelVersion.Text = stringVersion + vi.ProductVersion;
            labelCopyright.Text = vi.Copyright;
            pictureIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            // CenterImage centres the icon in the box without scaling it.
            pictureIcon.Image = vi.ProductIcon;

            List<Label> labels = new List<Label>();

            labels.Add(labelCompany);
            labels.Add(labelProduct);
            labels.Add(labelVersion);
            labels.Add(labelCopyright);

            // Finds the largest amount by which any label's right edge leaves less than margin (16
            // px) inside groupSplash. For example, group width 300 and a right edge of 290 give
            // diff 10, so the form grows by 6.
            int wid = 0;
            foreach (Label label in labels)
            {
                int labelRight = label.Left + label.Width;
                int diff = groupSplash.Width - labelRight;
                if (diff < margin)
                {
                    int widTmp = margin - diff;
                    if (widTmp > wid)
                    {
                        wid = widTmp;
                    }
                }
            }
            // wid stays 0 when every label already fits, which leaves the width unchanged.
            this.Width += wid;

            // This uses groupSplash.Width as it is after the form resize. For example, a width of
            // 300 and a label 100 px wide give Left = 184.
            labelVersion.Left = groupSplash.Width - margin - labelVersion.Width;
            labelCopyright.Left = groupSplash.Width - margin - labelCopyright.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashDialog));
            this.labelInitialize = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.groupSplash = new System.Windows.Forms.GroupBox();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelProduct = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.pictureIcon = new System.Windows.Forms.PictureBox();
            this.groupSplash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInitialize
            // 
            resources.ApplyResources(this.labelInitialize, "labelInitialize");
            this.labelInitialize.ForeColor = System.Drawing.Color.Red;
            this.labelInitialize.Name = "labelInitialize";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // groupSplash
            // 
            resources.ApplyResources(this.groupSplash, "groupSplash");
            this.groupSplash.Controls.Add(this.labelInitialize);
            this.groupSplash.Controls.Add(this.labelCopyright);
            this.groupSplash.Controls.Add(this.labelVersion);
            this.groupSplash.Controls.Add(this.labelProduct);
            this.groupSplash.Controls.Add(this.labelCompany);
            this.groupSplash.Controls.Add(this.pictureIcon);
            this.groupSplash.Name = "groupSplash";
            this.groupSplash.TabStop = false;
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelProduct
            // 
            this.labelProduct.ForeColor = System.Drawing.Color.DarkBlue;
            resources.ApplyResources(this.labelProduct, "labelProduct");
            this.labelProduct.Name = "labelProduct";
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.Name = "labelCompany";
            // 
            // pictureIcon
            // 
            this.pictureIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureIcon, "pictureIcon");
            this.pictureIcon.Name = "pictureIcon";
            this.pictureIcon.TabStop = false;
            // 
            // SplashDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.groupSplash);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SplashDialog";
            this.groupSplash.ResumeLayout(false);
            this.groupSplash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private System.Windows.Forms.Label labelInitialize;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.GroupBox groupSplash;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProduct;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.PictureBox pictureIcon;

        /// <summary>
        /// Prefix for the version label; margin is the right-hand gap kept inside groupSplash.
        /// </summary>
        private const string stringVersion = "Version. ";
        private const int margin = 16;
    }
}
