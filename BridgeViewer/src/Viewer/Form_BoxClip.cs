/*
 * Builds the box clip dialog: three visible sliders, one per axis, each ranging from 1 to 1000 and
 * starting at 20, plus three hidden second sliders. The constructor lays out the controls,
 * registers the form with FormControl_BoxClip and then initialises it. After that, every slider
 * move calls FormControl_BoxClip.Scroll, and closing calls FormControl_BoxClip.Hide.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Clip box dialog with one slider pair per axis; its state and logic live in
	/// FormControl_BoxClip, and this form only forwards events to it.
	/// </summary>
	public class Form_BoxClip : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Internal rather than private so FormControl_BoxClip, in the same assembly, can read the
		/// slider values.
		/// </summary>
		internal System.Windows.Forms.HScrollBar hScrollBar_x1;
		internal System.Windows.Forms.HScrollBar hScrollBar_x2;
		internal System.Windows.Forms.HScrollBar hScrollBar_z2;
		internal System.Windows.Forms.HScrollBar hScrollBar_y1;
		internal System.Windows.Forms.HScrollBar hScrollBar_y2;
		internal System.Windows.Forms.HScrollBar hScrollBar_z1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// LargeChange is 1 on every bar, so a click on the track moves one step; the hidden second
		/// bars keep the default 0 to 100 range.
		/// </summary>
		void InitializeComponent()
		{
			this.hScrollBar_x1 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar_x2 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar_z2 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar_y1 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar_y2 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar_z1 = new System.Windows.Forms.HScrollBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// hScrollBar_x1
			// 
			this.hScrollBar_x1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_x1.LargeChange = 1;
			this.hScrollBar_x1.Location = new System.Drawing.Point(3, 26);
			this.hScrollBar_x1.Maximum = 1000;
			this.hScrollBar_x1.Minimum = 1;
			this.hScrollBar_x1.Name = "hScrollBar_x1";
			this.hScrollBar_x1.Size = new System.Drawing.Size(344, 18);
			this.hScrollBar_x1.TabIndex = 0;
			this.hScrollBar_x1.Value = 20;
			this.hScrollBar_x1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_x1_Scroll);
			// 
			// hScrollBar_x2
			// 
			this.hScrollBar_x2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_x2.LargeChange = 1;
			this.hScrollBar_x2.Location = new System.Drawing.Point(3, 44);
			this.hScrollBar_x2.Name = "hScrollBar_x2";
			this.hScrollBar_x2.Size = new System.Drawing.Size(344, 18);
			this.hScrollBar_x2.TabIndex = 1;
			this.hScrollBar_x2.Value = 20;
			this.hScrollBar_x2.Visible = false;
			this.hScrollBar_x2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_x2_Scroll);
			// 
			// hScrollBar_z2
			// 
			this.hScrollBar_z2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_z2.LargeChange = 1;
			this.hScrollBar_z2.Location = new System.Drawing.Point(3, 141);
			this.hScrollBar_z2.Name = "hScrollBar_z2";
			this.hScrollBar_z2.Size = new System.Drawing.Size(344, 17);
			this.hScrollBar_z2.TabIndex = 2;
			this.hScrollBar_z2.Value = 20;
			this.hScrollBar_z2.Visible = false;
			this.hScrollBar_z2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_z2_Scroll);
			// 
			// hScrollBar_y1
			// 
			this.hScrollBar_y1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_y1.LargeChange = 1;
			this.hScrollBar_y1.Location = new System.Drawing.Point(3, 75);
			this.hScrollBar_y1.Maximum = 1000;
			this.hScrollBar_y1.Minimum = 1;
			this.hScrollBar_y1.Name = "hScrollBar_y1";
			this.hScrollBar_y1.Size = new System.Drawing.Size(344, 17);
			this.hScrollBar_y1.TabIndex = 3;
			this.hScrollBar_y1.Value = 20;
			this.hScrollBar_y1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_y1_Scroll);
			// 
			// hScrollBar_y2
			// 
			this.hScrollBar_y2.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_y2.LargeChange = 1;
			this.hScrollBar_y2.Location = new System.Drawing.Point(3, 95);
			this.hScrollBar_y2.Name = "hScrollBar_y2";
			this.hScrollBar_y2.Size = new System.Drawing.Size(344, 17);
			this.hScrollBar_y2.TabIndex = 4;
			this.hScrollBar_y2.Value = 20;
			this.hScrollBar_y2.Visible = false;
			this.hScrollBar_y2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_y2_Scroll);
			// 
			// hScrollBar_z1
			// 
			this.hScrollBar_z1.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar_z1.LargeChange = 1;
			this.hScrollBar_z1.Location = new System.Drawing.Point(3, 124);
			this.hScrollBar_z1.Maximum = 1000;
			this.hScrollBar_z1.Minimum = 1;
			this.hScrollBar_z1.Name = "hScrollBar_z1";
			this.hScrollBar_z1.Size = new System.Drawing.Size(344, 17);
			this.hScrollBar_z1.TabIndex = 5;
			this.hScrollBar_z1.Value = 20;
			this.hScrollBar_z1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_z1_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.ForeColor = System.Drawing.Color.Blue;
			this.label1.Location = new System.Drawing.Point(6, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(25, 12);
			this.label1.TabIndex = 8;
			this.label1.Text = "x軸";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label2.ForeColor = System.Drawing.Color.OrangeRed;
			this.label2.Location = new System.Drawing.Point(6, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "z軸";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label3.ForeColor = System.Drawing.Color.Gold;
			this.label3.Location = new System.Drawing.Point(6, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 12);
			this.label3.TabIndex = 10;
			this.label3.Text = "y軸";
			// 
			// Form_BoxClip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(351, 171);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.hScrollBar_z1);
			this.Controls.Add(this.hScrollBar_y2);
			this.Controls.Add(this.hScrollBar_y1);
			this.Controls.Add(this.hScrollBar_z2);
			this.Controls.Add(this.hScrollBar_x2);
			this.Controls.Add(this.hScrollBar_x1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_BoxClip";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "ボックスカット設定";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_BoxClip_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public Form_BoxClip()
		{
			InitializeComponent();

			// The form must be registered before Init, since Init works on the registered form.
			FormControl_BoxClip.SetForm(this);
			FormControl_BoxClip.Init();
		}

		private void Form_BoxClip_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Hide runs for every close reason, but only a user close is cancelled, so other
			// closes still let the form close.
			FormControl_BoxClip.Hide();
			// A user close only hides the dialog so the same instance and its slider values survive
			// for the next show.
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
		}

		/// <summary>
		/// Every slider forwards to the same Scroll handler, so the controller reads all six values
		/// on each change rather than the one that moved.
		/// </summary>
		private void hScrollBar_x1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}

		private void hScrollBar_x2_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}

		private void hScrollBar_y1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}

		private void hScrollBar_y2_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}

		private void hScrollBar_z1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}

		private void hScrollBar_z2_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			FormControl_BoxClip.Scroll();
		}
	}
}
