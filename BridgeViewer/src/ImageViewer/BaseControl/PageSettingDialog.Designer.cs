using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

namespace ImageViewer.BaseControl
{
    partial class PageSettingDialog
    {
        private System.ComponentModel.IContainer components;
        private UltraGroupBox ultraGroupBox1;
        private UltraLabel ultraLabel11;
        private UltraLabel ultraLabel10;
        private UltraLabel ultraLabel9;
        private UltraLabel ultraLabel8;
        private UltraComboEditor LeftHeaderCombo;
        private UltraTextEditor InputTextEditor;
        private UltraLabel ultraLabel1;
        private UltraGroupBox ultraGroupBox2;
        private UltraLabel ultraLabel7;
        private UltraLabel ultraLabel6;
        private UltraComboEditor PaperSourceCombo;
        private UltraComboEditor PaperSizeCombo;
        private UltraGroupBox ultraGroupBox3;
        private UltraLabel ultraLabel5;
        private UltraLabel ultraLabel4;
        private UltraLabel ultraLabel3;
        private UltraLabel ultraLabel2;
        private UltraGroupBox ultraGroupBox4;
        private UltraOptionSet PaperDirectionOp;
        private UltraButton OkButton;
        private UltraButton CloseButton;
        private UltraComboEditor RightFooterCombo;
        private UltraComboEditor LeftFooterCombo;
        private UltraComboEditor RightHeaderCombo;
        private UltraComboEditor FontSizeCombo;
        private UltraLabel ultraLabel12;
        private UltraComboEditor FontNameCombo;
        private UltraNumericEditor MargineBottomEditor;
        private UltraNumericEditor MargineTopEditor;
        private UltraNumericEditor MargineRightEditor;
        private UltraNumericEditor MargineLeftEditor;

        /// <summary>
        /// リソースのクリーンアップを行います。
        /// </summary>
        /// <param name="disposing">
        /// マネージド リソースが破棄される場合 true、破棄されない場合は false です。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード


        private void InitializeComponent()
        {
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.FontSizeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.FontNameCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.RightFooterCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.LeftFooterCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.RightHeaderCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.LeftHeaderCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.InputTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.PaperSourceCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.PaperSizeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.MargineBottomEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.MargineTopEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.MargineRightEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.MargineLeftEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.PaperDirectionOp = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.OkButton = new Infragistics.Win.Misc.UltraButton();
            this.CloseButton = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSizeCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontNameCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightFooterCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftFooterCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightHeaderCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftHeaderCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaperSourceCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaperSizeCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MargineBottomEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineTopEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineRightEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineLeftEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaperDirectionOp)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.FontSizeCombo);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel12);
            this.ultraGroupBox1.Controls.Add(this.FontNameCombo);
            this.ultraGroupBox1.Controls.Add(this.RightFooterCombo);
            this.ultraGroupBox1.Controls.Add(this.LeftFooterCombo);
            this.ultraGroupBox1.Controls.Add(this.RightHeaderCombo);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel11);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel10);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel9);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox1.Controls.Add(this.LeftHeaderCombo);
            this.ultraGroupBox1.Controls.Add(this.InputTextEditor);
            this.ultraGroupBox1.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(386, 146);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "ヘッダー・フッター";
            // 
            // FontSizeCombo
            // 
            this.FontSizeCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.FontSizeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.FontSizeCombo.Location = new System.Drawing.Point(234, 48);
            this.FontSizeCombo.Name = "FontSizeCombo";
            this.FontSizeCombo.Size = new System.Drawing.Size(58, 21);
            this.FontSizeCombo.TabIndex = 4;
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.AutoSize = true;
            this.ultraLabel12.Location = new System.Drawing.Point(10, 52);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(39, 14);
            this.ultraLabel12.TabIndex = 2;
            this.ultraLabel12.Text = "フォント";
            // 
            // FontNameCombo
            // 
            this.FontNameCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.FontNameCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.FontNameCombo.Location = new System.Drawing.Point(55, 48);
            this.FontNameCombo.Name = "FontNameCombo";
            this.FontNameCombo.Size = new System.Drawing.Size(173, 21);
            this.FontNameCombo.TabIndex = 3;
            // 
            // RightFooterCombo
            // 
            this.RightFooterCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.RightFooterCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.RightFooterCombo.Location = new System.Drawing.Point(234, 112);
            this.RightFooterCombo.Name = "RightFooterCombo";
            this.RightFooterCombo.Size = new System.Drawing.Size(136, 21);
            this.RightFooterCombo.TabIndex = 12;
            // 
            // LeftFooterCombo
            // 
            this.LeftFooterCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.LeftFooterCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.LeftFooterCombo.Location = new System.Drawing.Point(45, 112);
            this.LeftFooterCombo.Name = "LeftFooterCombo";
            this.LeftFooterCombo.Size = new System.Drawing.Size(136, 21);
            this.LeftFooterCombo.TabIndex = 10;
            // 
            // RightHeaderCombo
            // 
            this.RightHeaderCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.RightHeaderCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.RightHeaderCombo.Location = new System.Drawing.Point(234, 85);
            this.RightHeaderCombo.Name = "RightHeaderCombo";
            this.RightHeaderCombo.Size = new System.Drawing.Size(136, 21);
            this.RightHeaderCombo.TabIndex = 8;
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.AutoSize = true;
            this.ultraLabel11.Location = new System.Drawing.Point(199, 116);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(29, 14);
            this.ultraLabel11.TabIndex = 11;
            this.ultraLabel11.Text = "右下";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.AutoSize = true;
            this.ultraLabel10.Location = new System.Drawing.Point(10, 116);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(29, 14);
            this.ultraLabel10.TabIndex = 9;
            this.ultraLabel10.Text = "左下";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.AutoSize = true;
            this.ultraLabel9.Location = new System.Drawing.Point(199, 89);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(29, 14);
            this.ultraLabel9.TabIndex = 7;
            this.ultraLabel9.Text = "右上";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.AutoSize = true;
            this.ultraLabel8.Location = new System.Drawing.Point(10, 89);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(29, 14);
            this.ultraLabel8.TabIndex = 5;
            this.ultraLabel8.Text = "左上";
            // 
            // LeftHeaderCombo
            // 
            this.LeftHeaderCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.LeftHeaderCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.LeftHeaderCombo.Location = new System.Drawing.Point(45, 85);
            this.LeftHeaderCombo.Name = "LeftHeaderCombo";
            this.LeftHeaderCombo.Size = new System.Drawing.Size(136, 21);
            this.LeftHeaderCombo.TabIndex = 6;
            // 
            // InputTextEditor
            // 
            this.InputTextEditor.Location = new System.Drawing.Point(78, 15);
            this.InputTextEditor.Name = "InputTextEditor";
            this.InputTextEditor.Size = new System.Drawing.Size(288, 21);
            this.InputTextEditor.TabIndex = 1;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(6, 19);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(100, 23);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "入力文字列";
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox2.Controls.Add(this.PaperSourceCombo);
            this.ultraGroupBox2.Controls.Add(this.PaperSizeCombo);
            this.ultraGroupBox2.Location = new System.Drawing.Point(12, 164);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(386, 71);
            this.ultraGroupBox2.TabIndex = 1;
            this.ultraGroupBox2.Text = "用紙";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.AutoSize = true;
            this.ultraLabel7.Location = new System.Drawing.Point(6, 50);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(54, 14);
            this.ultraLabel7.TabIndex = 2;
            this.ultraLabel7.Text = "給紙方法";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.AutoSize = true;
            this.ultraLabel6.Location = new System.Drawing.Point(6, 23);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(34, 14);
            this.ultraLabel6.TabIndex = 0;
            this.ultraLabel6.Text = "サイズ";
            // 
            // PaperSourceCombo
            // 
            this.PaperSourceCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.PaperSourceCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.PaperSourceCombo.Location = new System.Drawing.Point(78, 43);
            this.PaperSourceCombo.Name = "PaperSourceCombo";
            this.PaperSourceCombo.Size = new System.Drawing.Size(288, 21);
            this.PaperSourceCombo.TabIndex = 3;
            // 
            // PaperSizeCombo
            // 
            this.PaperSizeCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.PaperSizeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.PaperSizeCombo.Location = new System.Drawing.Point(78, 19);
            this.PaperSizeCombo.Name = "PaperSizeCombo";
            this.PaperSizeCombo.Size = new System.Drawing.Size(288, 21);
            this.PaperSizeCombo.TabIndex = 1;
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraGroupBox3.Controls.Add(this.MargineBottomEditor);
            this.ultraGroupBox3.Controls.Add(this.MargineTopEditor);
            this.ultraGroupBox3.Controls.Add(this.MargineRightEditor);
            this.ultraGroupBox3.Controls.Add(this.MargineLeftEditor);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox3.Location = new System.Drawing.Point(135, 241);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(263, 77);
            this.ultraGroupBox3.TabIndex = 3;
            this.ultraGroupBox3.Text = "余白(ミリ)";
            // 
            // MargineBottomEditor
            // 
            this.MargineBottomEditor.Location = new System.Drawing.Point(163, 51);
            this.MargineBottomEditor.MinValue = 0;
            this.MargineBottomEditor.Name = "MargineBottomEditor";
            this.MargineBottomEditor.Size = new System.Drawing.Size(72, 21);
            this.MargineBottomEditor.TabIndex = 7;
            // 
            // MargineTopEditor
            // 
            this.MargineTopEditor.Location = new System.Drawing.Point(29, 51);
            this.MargineTopEditor.MinValue = 0;
            this.MargineTopEditor.Name = "MargineTopEditor";
            this.MargineTopEditor.Size = new System.Drawing.Size(72, 21);
            this.MargineTopEditor.TabIndex = 5;
            // 
            // MargineRightEditor
            // 
            this.MargineRightEditor.Location = new System.Drawing.Point(163, 22);
            this.MargineRightEditor.MinValue = 0;
            this.MargineRightEditor.Name = "MargineRightEditor";
            this.MargineRightEditor.Size = new System.Drawing.Size(72, 21);
            this.MargineRightEditor.TabIndex = 3;
            // 
            // MargineLeftEditor
            // 
            this.MargineLeftEditor.Location = new System.Drawing.Point(29, 22);
            this.MargineLeftEditor.MinValue = 0;
            this.MargineLeftEditor.Name = "MargineLeftEditor";
            this.MargineLeftEditor.Size = new System.Drawing.Size(72, 21);
            this.MargineLeftEditor.TabIndex = 1;
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AutoSize = true;
            this.ultraLabel5.Location = new System.Drawing.Point(140, 54);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(17, 14);
            this.ultraLabel5.TabIndex = 6;
            this.ultraLabel5.Text = "下";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.AutoSize = true;
            this.ultraLabel4.Location = new System.Drawing.Point(6, 55);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(17, 14);
            this.ultraLabel4.TabIndex = 4;
            this.ultraLabel4.Text = "上";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AutoSize = true;
            this.ultraLabel3.Location = new System.Drawing.Point(140, 26);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(17, 14);
            this.ultraLabel3.TabIndex = 2;
            this.ultraLabel3.Text = "右";
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AutoSize = true;
            this.ultraLabel2.Location = new System.Drawing.Point(6, 26);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(17, 14);
            this.ultraLabel2.TabIndex = 0;
            this.ultraLabel2.Text = "左";
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ultraGroupBox4.Controls.Add(this.PaperDirectionOp);
            this.ultraGroupBox4.Location = new System.Drawing.Point(12, 241);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(117, 77);
            this.ultraGroupBox4.TabIndex = 2;
            this.ultraGroupBox4.Text = "印刷の向き";
            // 
            // PaperDirectionOp
            // 
            this.PaperDirectionOp.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.PaperDirectionOp.ItemSpacingVertical = 10;
            this.PaperDirectionOp.Location = new System.Drawing.Point(22, 21);
            this.PaperDirectionOp.Name = "PaperDirectionOp";
            this.PaperDirectionOp.Size = new System.Drawing.Size(57, 50);
            this.PaperDirectionOp.TabIndex = 0;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OkButton.Location = new System.Drawing.Point(225, 324);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(82, 25);
            this.OkButton.TabIndex = 4;
            this.OkButton.Text = "OK";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.CloseButton.Location = new System.Drawing.Point(313, 324);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(82, 25);
            this.CloseButton.TabIndex = 5;
            this.CloseButton.Text = "キャンセル";
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // PageSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(407, 355);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ultraGroupBox4);
            this.Controls.Add(this.ultraGroupBox3);
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ultraGroupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PageSetting";
            this.Text = "ページ設定";
            this.Load += new System.EventHandler(this.PageSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FontSizeCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FontNameCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightFooterCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftFooterCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightHeaderCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftHeaderCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InputTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PaperSourceCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PaperSizeCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ultraGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MargineBottomEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineTopEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineRightEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MargineLeftEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PaperDirectionOp)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
