/*
 * Builds a small fixed-size wait window with no control box or taskbar entry, holding a bold
 * heading, a sub-line and a progress bar, and registers it with FormControl_Wait once its controls
 * exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Wait window shown during long tasks; FormControl_Wait sets its texts and progress, also from
	/// the engine's callbacks.
	/// </summary>
	public class Form_Wait : Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// These controls are internal so that other code in the assembly can set the texts and
		/// progress directly.
		/// </summary>
		internal System.Windows.Forms.Label label_main;
		internal System.Windows.Forms.Label label_sub;
		internal System.Windows.Forms.ProgressBar progressBar1;

		public Form_Wait()
		{
			InitializeComponent();

			// The form is registered before Init, since Init resets the registered form.
			FormControl_Wait.SetForm(this);
			FormControl_Wait.Init();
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
			this.label_main = new System.Windows.Forms.Label();
			this.label_sub = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// label_main
			// 
			this.label_main.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label_main.Location = new System.Drawing.Point(12, 14);
			this.label_main.Name = "label_main";
			this.label_main.Size = new System.Drawing.Size(326, 18);
			this.label_main.TabIndex = 0;
			this.label_main.Text = "処理中です。しばらくお待ちください。";
			// 
			// label_sub
			// 
			this.label_sub.Location = new System.Drawing.Point(12, 40);
			this.label_sub.Name = "label_sub";
			this.label_sub.Size = new System.Drawing.Size(326, 16);
			this.label_sub.TabIndex = 1;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 62);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(326, 18);
			this.progressBar1.TabIndex = 2;
			// 
			// Form_Wait
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(350, 94);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label_sub);
			this.Controls.Add(this.label_main);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Wait";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ResumeLayout(false);
		}
	}
}
