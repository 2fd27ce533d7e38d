using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Memo panel, docked into the main frame. A click on a "リンク=path" line opens that file
	/// through FormControl_Memo.
	/// </summary>
	public class Form_Memo : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.RichTextBox richTextBox_Memo;

		public Form_Memo()
		{
			InitializeComponent();

			// The form is registered before Init, since Init works on the registered form.
			FormControl_Memo.SetForm(this);
			FormControl_Memo.Init();
		}

		private void Form_Memo_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_Memo.Hide();
			// Closing only hides the panel, so the same instance stays registered.
			e.Cancel = true;
		}

		private void Form_Memo_Shown(object sender, EventArgs e)
		{
			FormControl_Memo.FormShow();
		}

		private void richTextBox_Memo_SelectionChanged(object sender, EventArgs e)
		{
			// Only a click (left button down, nothing dragged) is a click on a link; selections
			// set by SetText or by dragging open nothing.
			if (Control.MouseButtons == MouseButtons.Left && richTextBox_Memo.SelectionLength == 0)
			{
				FormControl_Memo.richTextBox_Memo_SelectionChanged();
			}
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
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.richTextBox_Memo = new System.Windows.Forms.RichTextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 24);
			this.panel1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "メモ";
			// 
			// richTextBox_Memo
			// 
			this.richTextBox_Memo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBox_Memo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox_Memo.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBox_Memo.Location = new System.Drawing.Point(0, 24);
			this.richTextBox_Memo.Name = "richTextBox_Memo";
			this.richTextBox_Memo.Size = new System.Drawing.Size(284, 238);
			this.richTextBox_Memo.TabIndex = 1;
			this.richTextBox_Memo.Text = "";
			this.richTextBox_Memo.SelectionChanged += new System.EventHandler(this.richTextBox_Memo_SelectionChanged);
			// 
			// Form_Memo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.richTextBox_Memo);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_Memo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_Memo";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Memo_FormClosing);
			this.Shown += new System.EventHandler(this.Form_Memo_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
