/*
 * Builds a borderless view panel with a dark header strip labelled 2D view over a picture box that
 * fills the rest of the form and stretches its background image. The picture box and header panel
 * are internal, so other classes in the assembly can reach them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// 2D plan view panel, docked into the main frame. It shows the top-down capture taken by
	/// FormControl_2DView and the eye marker drawn over it.
	/// </summary>
	public class Form_2DView : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.PictureBox pictureBox1;

		public Form_2DView()
		{
			InitializeComponent();

			// The form is registered before Init, since Init works on the registered form.
			FormControl_2DView.SetForm(this);
			FormControl_2DView.Init();
		}

		/// <summary>
		/// The close is cancelled for every close reason, not only a user close.
		/// </summary>
		private void Form_2DView_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_2DView.Hide();
			// Closing only hides the panel, so the same instance stays registered.
			e.Cancel = true;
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
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
			this.label1.Size = new System.Drawing.Size(54, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "2Dビュー";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(284, 238);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// Form_2DView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_2DView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_2DView";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_2DView_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
