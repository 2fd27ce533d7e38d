/*
 * Builds a fixed dialog with a bold title label and a read-only text area, and hands the instance
 * to FormControl_Version at construction. The OK button is both the AcceptButton and the
 * CancelButton and carries DialogResult.OK, so Enter, Escape or a click all end a modal showing
 * with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Version dialog, shown modally by FormControl_Version.Show; its labels are filled by
	/// FormControl_Version.SetInfo.
	/// </summary>
	public class Form_Version : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Label label_Application;
		internal System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button button_OK;

		public Form_Version()
		{
			InitializeComponent();

			// The form is registered before Init, since Init fills the registered form.
			FormControl_Version.SetForm(this);
			FormControl_Version.Init();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes only what the designer container holds, then the form itself.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.label_Application = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Application
			// 
			this.label_Application.AutoSize = true;
			this.label_Application.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label_Application.Location = new System.Drawing.Point(12, 12);
			this.label_Application.Name = "label_Application";
			this.label_Application.Size = new System.Drawing.Size(0, 14);
			this.label_Application.TabIndex = 0;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(12, 36);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(360, 180);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(297, 226);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = true;
			// 
			// Form_Version
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(384, 261);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.label_Application);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Version";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
