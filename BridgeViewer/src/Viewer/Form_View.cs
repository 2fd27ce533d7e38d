/*
 * Hosts the route list and its scroll controls, with no logic of its own. The mode combo box, list
 * selection, the four bars, the context menu's opening and its four items each forward to a single
 * static call on FormControl_View. The constructor registers the instance before Init, Shown calls
 * FormShow, and closing is cancelled and turned into a hide. The first two bars start hidden and
 * the last two start visible. The second and fourth bars start at Value 100, the default Maximum
 * of an HScrollBar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Route-line panel ("view 360"), docked into the main frame: route thumbnails, the scroll
	/// mode and the four scroll bars that move the view along the route or cut it. Its state and
	/// logic live in FormControl_View.
	/// </summary>
	public class Form_View : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.Panel panel3;
		internal System.Windows.Forms.ComboBox comboBox1;
		/// <summary>
		/// All four bars set LargeChange to 1, so the highest Value the user can reach is Maximum -
		/// LargeChange + 1. With the default Maximum of 100 that is 100, which makes the full range
		/// reachable.
		/// </summary>
		internal System.Windows.Forms.HScrollBar hScrollBar1;
		internal System.Windows.Forms.HScrollBar hScrollBar2;
		internal System.Windows.Forms.HScrollBar hScrollBar3;
		internal System.Windows.Forms.HScrollBar hScrollBar4;
		/// <summary>
		/// MultiSelect is false, so the selection event forwarded to ListBox3Click concerns at most
		/// one item. HideSelection is false, so the chosen item stays highlighted while the panel
		/// lacks focus.
		/// </summary>
		internal System.Windows.Forms.ListView listView1;
		/// <summary>
		/// Attached only to listView1, so it opens on a right-click over the list, and
		/// PopupMenu1Popup runs before its items appear.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Auto;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Auto_Stop;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_ShowLine;
		internal System.Windows.Forms.ToolStripMenuItem Popup_NoShowLine;

		public Form_View()
		{
			InitializeComponent();

			// The form is registered before Init, since Init fills the registered form's mode list.
			FormControl_View.SetForm(this);
			FormControl_View.Init();
		}

		private void Form_View_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_View.Hide();
			// Closing only hides the panel, so the same instance stays registered.
			e.Cancel = true;
		}

		private void Form_View_Shown(object sender, EventArgs e)
		{
			FormControl_View.FormShow();
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_View.SetScrollMode();
		}

		private void listView1_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_View.ListBox3Click();
		}

		/// <summary>
		/// Only a user's scroll reaches the handlers; the values the handlers set on the other bars
		/// raise no Scroll event, so they do not call back.
		/// </summary>
		private void hScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_View.ScrollBar1Change();
		}

		private void hScrollBar2_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_View.ScrollBar2Change();
		}

		private void hScrollBar3_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_View.ScrollBar3Change();
		}

		private void hScrollBar4_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_View.ScrollBar4Change();
		}

		#region 右クリック操作
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			FormControl_View.PopupMenu1Popup();
		}

		private void Popup_Auto_Click(object sender, EventArgs e)
		{
			FormControl_View.Button3Click();
		}

		private void Popup_Auto_Stop_Click(object sender, EventArgs e)
		{
			FormControl_View.Button2Click();
		}

		/// <summary>
		/// The show and hide items call the same setter with opposite flags.
		/// </summary>
		private void Popup_ShowLine_Click(object sender, EventArgs e)
		{
			FormControl_View.Set_ShowState(true);
		}

		private void Popup_NoShowLine_Click(object sender, EventArgs e)
		{
			FormControl_View.Set_ShowState(false);
		}
		#endregion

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
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar2 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar3 = new System.Windows.Forms.HScrollBar();
			this.hScrollBar4 = new System.Windows.Forms.HScrollBar();
			this.listView1 = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Popup_Auto = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Auto_Stop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.Popup_ShowLine = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_NoShowLine = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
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
			this.label1.Text = "経路";
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.SystemColors.Control;
			this.panel3.Controls.Add(this.hScrollBar4);
			this.panel3.Controls.Add(this.hScrollBar3);
			this.panel3.Controls.Add(this.hScrollBar2);
			this.panel3.Controls.Add(this.hScrollBar1);
			this.panel3.Controls.Add(this.comboBox1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 176);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(284, 106);
			this.panel3.TabIndex = 2;
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(6, 6);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(272, 20);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// hScrollBar1
			// 
			// Cut from the start of the route (ratio Value / Maximum).
			this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar1.LargeChange = 1;
			this.hScrollBar1.Location = new System.Drawing.Point(6, 32);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(272, 17);
			this.hScrollBar1.TabIndex = 1;
			this.hScrollBar1.Visible = false;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
			// 
			// hScrollBar2
			// 
			// Cut from the end of the route ((Maximum - Value) / Maximum), so it starts at Maximum.
			this.hScrollBar2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar2.LargeChange = 1;
			this.hScrollBar2.Location = new System.Drawing.Point(6, 50);
			this.hScrollBar2.Name = "hScrollBar2";
			this.hScrollBar2.Size = new System.Drawing.Size(272, 17);
			this.hScrollBar2.TabIndex = 2;
			this.hScrollBar2.Value = 100;
			this.hScrollBar2.Visible = false;
			this.hScrollBar2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar2_Scroll);
			// 
			// hScrollBar3
			// 
			// Moves the view forward along the route (ratio Value / Maximum).
			this.hScrollBar3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar3.LargeChange = 1;
			this.hScrollBar3.Location = new System.Drawing.Point(6, 68);
			this.hScrollBar3.Name = "hScrollBar3";
			this.hScrollBar3.Size = new System.Drawing.Size(272, 17);
			this.hScrollBar3.TabIndex = 3;
			this.hScrollBar3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar3_Scroll);
			// 
			// hScrollBar4
			// 
			// Moves the view backward from the end of the route, so it starts at Maximum.
			this.hScrollBar4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBar4.LargeChange = 1;
			this.hScrollBar4.Location = new System.Drawing.Point(6, 86);
			this.hScrollBar4.Name = "hScrollBar4";
			this.hScrollBar4.Size = new System.Drawing.Size(272, 17);
			this.hScrollBar4.TabIndex = 4;
			this.hScrollBar4.Value = 100;
			this.hScrollBar4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar4_Scroll);
			// 
			// listView1
			// 
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.HideSelection = false;
			this.listView1.Location = new System.Drawing.Point(0, 24);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.ShowItemToolTips = true;
			this.listView1.Size = new System.Drawing.Size(284, 152);
			this.listView1.TabIndex = 1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Popup_Auto,
			this.Popup_Auto_Stop,
			this.toolStripSeparator1,
			this.Popup_ShowLine,
			this.Popup_NoShowLine});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(149, 98);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// Popup_Auto
			// 
			this.Popup_Auto.Name = "Popup_Auto";
			this.Popup_Auto.Size = new System.Drawing.Size(148, 22);
			this.Popup_Auto.Text = "自動再生";
			this.Popup_Auto.Click += new System.EventHandler(this.Popup_Auto_Click);
			// 
			// Popup_Auto_Stop
			// 
			this.Popup_Auto_Stop.Name = "Popup_Auto_Stop";
			this.Popup_Auto_Stop.Size = new System.Drawing.Size(148, 22);
			this.Popup_Auto_Stop.Text = "自動再生停止";
			this.Popup_Auto_Stop.Click += new System.EventHandler(this.Popup_Auto_Stop_Click);
			// 
			// Popup_ShowLine
			// 
			this.Popup_ShowLine.Name = "Popup_ShowLine";
			this.Popup_ShowLine.Size = new System.Drawing.Size(148, 22);
			this.Popup_ShowLine.Text = "経路表示";
			this.Popup_ShowLine.Click += new System.EventHandler(this.Popup_ShowLine_Click);
			// 
			// Popup_NoShowLine
			// 
			this.Popup_NoShowLine.Name = "Popup_NoShowLine";
			this.Popup_NoShowLine.Size = new System.Drawing.Size(148, 22);
			this.Popup_NoShowLine.Text = "経路非表示";
			this.Popup_NoShowLine.Click += new System.EventHandler(this.Popup_NoShowLine_Click);
			// 
			// Form_View
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 282);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_View";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_View";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_View_FormClosing);
			this.Shown += new System.EventHandler(this.Form_View_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
