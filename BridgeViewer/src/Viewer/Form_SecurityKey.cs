/*
 * Collects a key typed into a fixed-size dialog and leaves the rest to the static
 * FormControl_SecurityKey. The constructor builds the controls, registers the instance and then
 * calls Init. The OK button, which is also the AcceptButton so Enter presses it, forwards to
 * FormControl_SecurityKey.button1_Click. Every close request is cancelled and turned into a hide.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Key entry window; its button runs FormControl_SecurityKey.button1_Click.
	/// </summary>
	public class Form_SecurityKey : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Internal rather than private, so code elsewhere in the assembly can reach the entered
		/// text.
		/// </summary>
		internal System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;

		public Form_SecurityKey()
		{
			InitializeComponent();

			// The form is registered before Init, since Init works on the registered form.
			FormControl_SecurityKey.SetForm(this);
			FormControl_SecurityKey.Init();
		}

		private void Form_SecurityKey_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_SecurityKey.Hide();
			// Closing only hides the window, so the same instance stays registered.
			e.Cancel = true;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			FormControl_SecurityKey.button1_Click();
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
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "キー";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(48, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(200, 19);
			this.textBox1.TabIndex = 1;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(254, 10);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Form_SecurityKey
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(341, 45);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_SecurityKey";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "セキュリティキー";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SecurityKey_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
