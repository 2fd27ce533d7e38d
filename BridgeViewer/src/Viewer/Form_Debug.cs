/*
 * Builds a developer window of three tabs: an entity tree with a show and hide context menu and a
 * read-only text box, movie recording controls, and point creation inputs. Each event handler
 * forwards straight to a static FormControl_Debug method with no logic of its own, and the
 * controls marked internal stay reachable by other classes in the assembly. The default values set
 * in InitializeComponent are what a handler finds until the user edits them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Developer window (debug mode only): the engine's entity tree with show/hide, movie
	/// recording, and point creation. Its logic lives in FormControl_Debug.
	/// </summary>
	public class Form_Debug : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		/// <summary>
		/// HideSelection is off, so the selected node stays highlighted while focus is on the popup
		/// menu or another tab.
		/// </summary>
		internal System.Windows.Forms.TreeView treeView1;
		internal System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button btn_ResetTree;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem Popup_Show;
		private System.Windows.Forms.ToolStripMenuItem Popup_NoShow;
		internal System.Windows.Forms.Button btn_MovieOn;
		internal System.Windows.Forms.Button btn_MovieOff;
		internal System.Windows.Forms.Button btn_ImageClear;
		private System.Windows.Forms.Button btn_CreateMovie;
		internal System.Windows.Forms.CheckBox chk_Compress;
		private System.Windows.Forms.Label label_FramePerSec;
		/// <summary>
		/// Holds frames per second as text, starting at 30.
		/// </summary>
		internal System.Windows.Forms.TextBox text_FramePerSec;
		private System.Windows.Forms.Label label_SeishiTime;
		/// <summary>
		/// Starts at 1; its label gives seconds.
		/// </summary>
		internal System.Windows.Forms.TextBox text_SeishiTime;
		private System.Windows.Forms.Button btn_SeishiMovie;
		/// <summary>
		/// Internal with empty text, so it stays blank until other code writes to it.
		/// </summary>
		internal System.Windows.Forms.Label label_RecordingTime;
		private System.Windows.Forms.Label label_Vertex;
		/// <summary>
		/// Starts as 0,0,0, in the x, y, z order given by its label.
		/// </summary>
		internal System.Windows.Forms.TextBox text_Vertex;
		private System.Windows.Forms.Label label_VertexCol;
		internal System.Windows.Forms.TextBox text_VertexColR;
		internal System.Windows.Forms.TextBox text_VertexColG;
		internal System.Windows.Forms.TextBox text_VertexColB;
		private System.Windows.Forms.Button btn_CreatePoint;

		public Form_Debug()
		{
			InitializeComponent();

			// The form is registered before Init, since Init resets the registered form's
			// recording controls.
			FormControl_Debug.SetForm(this);
			FormControl_Debug.Init();
		}

		/// <summary>
		/// Non-user closes, such as application exit, still call Hide but are not cancelled.
		/// </summary>
		private void Form_Debug_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_Debug.Hide();
			// A user close only hides the window, so the same instance and its recording state stay.
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
		}

		#region 形状ツリー
		private void btn_ResetTree_Click(object sender, EventArgs e)
		{
			FormControl_Debug.Reset_EntyTree();
		}

		/// <summary>
		/// AfterSelect also fires for keyboard and programmatic selection, so the controller sees
		/// every change of the selected node.
		/// </summary>
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FormControl_Debug.treeView1_Click(e.Node);
		}

		private void Popup_Show_Click(object sender, EventArgs e)
		{
			FormControl_Debug.EntyTree_Popup_Show();
		}

		private void Popup_NoShow_Click(object sender, EventArgs e)
		{
			FormControl_Debug.EntyTree_Popup_NoShow();
		}
		#endregion

		#region 動画
		private void btn_MovieOn_Click(object sender, EventArgs e)
		{
			FormControl_Debug.Movie_On();
		}

		private void btn_MovieOff_Click(object sender, EventArgs e)
		{
			FormControl_Debug.Movie_Off();
		}

		private void btn_ImageClear_Click(object sender, EventArgs e)
		{
			FormControl_Debug.Movie_ClearImage();
		}

		private void btn_CreateMovie_Click(object sender, EventArgs e)
		{
			FormControl_Debug.Movie_Create();
		}

		private void btn_SeishiMovie_Click(object sender, EventArgs e)
		{
			FormControl_Debug.btn_SeishiMovie_Click();
		}
		#endregion

		private void btn_CreatePoint_Click(object sender, EventArgs e)
		{
			FormControl_Debug.btn_CreatePoint_Click();
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Movie_Term runs only on the disposing path, and before the components container and
			// the base controls are released.
			if (disposing)
			{
				// The form lives until the program ends, so the movie recorder ends with it.
				FormControl_Debug.Movie_Term();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.btn_ResetTree = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Popup_Show = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_NoShow = new System.Windows.Forms.ToolStripMenuItem();
			this.btn_MovieOn = new System.Windows.Forms.Button();
			this.btn_MovieOff = new System.Windows.Forms.Button();
			this.btn_ImageClear = new System.Windows.Forms.Button();
			this.btn_CreateMovie = new System.Windows.Forms.Button();
			this.chk_Compress = new System.Windows.Forms.CheckBox();
			this.label_FramePerSec = new System.Windows.Forms.Label();
			this.text_FramePerSec = new System.Windows.Forms.TextBox();
			this.label_SeishiTime = new System.Windows.Forms.Label();
			this.text_SeishiTime = new System.Windows.Forms.TextBox();
			this.btn_SeishiMovie = new System.Windows.Forms.Button();
			this.label_RecordingTime = new System.Windows.Forms.Label();
			this.label_Vertex = new System.Windows.Forms.Label();
			this.text_Vertex = new System.Windows.Forms.TextBox();
			this.label_VertexCol = new System.Windows.Forms.Label();
			this.text_VertexColR = new System.Windows.Forms.TextBox();
			this.text_VertexColG = new System.Windows.Forms.TextBox();
			this.text_VertexColB = new System.Windows.Forms.TextBox();
			this.btn_CreatePoint = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(384, 362);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btn_ResetTree);
			this.tabPage1.Controls.Add(this.richTextBox1);
			this.tabPage1.Controls.Add(this.treeView1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(376, 336);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "形状ツリー";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.label_RecordingTime);
			this.tabPage2.Controls.Add(this.btn_SeishiMovie);
			this.tabPage2.Controls.Add(this.text_SeishiTime);
			this.tabPage2.Controls.Add(this.label_SeishiTime);
			this.tabPage2.Controls.Add(this.text_FramePerSec);
			this.tabPage2.Controls.Add(this.label_FramePerSec);
			this.tabPage2.Controls.Add(this.chk_Compress);
			this.tabPage2.Controls.Add(this.btn_CreateMovie);
			this.tabPage2.Controls.Add(this.btn_ImageClear);
			this.tabPage2.Controls.Add(this.btn_MovieOff);
			this.tabPage2.Controls.Add(this.btn_MovieOn);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(376, 336);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "動画";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.btn_CreatePoint);
			this.tabPage3.Controls.Add(this.text_VertexColB);
			this.tabPage3.Controls.Add(this.text_VertexColG);
			this.tabPage3.Controls.Add(this.text_VertexColR);
			this.tabPage3.Controls.Add(this.label_VertexCol);
			this.tabPage3.Controls.Add(this.text_Vertex);
			this.tabPage3.Controls.Add(this.label_Vertex);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(376, 336);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "ポイント";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// treeView1
			// 
			this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.treeView1.ContextMenuStrip = this.contextMenuStrip1;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(6, 6);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(364, 200);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.Location = new System.Drawing.Point(6, 212);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(364, 89);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			// 
			// btn_ResetTree
			// 
			this.btn_ResetTree.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_ResetTree.Location = new System.Drawing.Point(295, 307);
			this.btn_ResetTree.Name = "btn_ResetTree";
			this.btn_ResetTree.Size = new System.Drawing.Size(75, 23);
			this.btn_ResetTree.TabIndex = 2;
			this.btn_ResetTree.Text = "更新";
			this.btn_ResetTree.UseVisualStyleBackColor = true;
			this.btn_ResetTree.Click += new System.EventHandler(this.btn_ResetTree_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.Popup_Show,
			this.Popup_NoShow});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(113, 48);
			// 
			// Popup_Show
			// 
			this.Popup_Show.Name = "Popup_Show";
			this.Popup_Show.Size = new System.Drawing.Size(112, 22);
			this.Popup_Show.Text = "表示";
			this.Popup_Show.Click += new System.EventHandler(this.Popup_Show_Click);
			// 
			// Popup_NoShow
			// 
			this.Popup_NoShow.Name = "Popup_NoShow";
			this.Popup_NoShow.Size = new System.Drawing.Size(112, 22);
			this.Popup_NoShow.Text = "非表示";
			this.Popup_NoShow.Click += new System.EventHandler(this.Popup_NoShow_Click);
			// 
			// btn_MovieOn
			// 
			this.btn_MovieOn.Location = new System.Drawing.Point(6, 6);
			this.btn_MovieOn.Name = "btn_MovieOn";
			this.btn_MovieOn.Size = new System.Drawing.Size(90, 23);
			this.btn_MovieOn.TabIndex = 0;
			this.btn_MovieOn.Text = "録画開始";
			this.btn_MovieOn.UseVisualStyleBackColor = true;
			this.btn_MovieOn.Click += new System.EventHandler(this.btn_MovieOn_Click);
			// 
			// btn_MovieOff
			// 
			this.btn_MovieOff.Location = new System.Drawing.Point(102, 6);
			this.btn_MovieOff.Name = "btn_MovieOff";
			this.btn_MovieOff.Size = new System.Drawing.Size(90, 23);
			this.btn_MovieOff.TabIndex = 1;
			this.btn_MovieOff.Text = "録画終了";
			this.btn_MovieOff.UseVisualStyleBackColor = true;
			this.btn_MovieOff.Click += new System.EventHandler(this.btn_MovieOff_Click);
			// 
			// btn_ImageClear
			// 
			this.btn_ImageClear.Location = new System.Drawing.Point(198, 6);
			this.btn_ImageClear.Name = "btn_ImageClear";
			this.btn_ImageClear.Size = new System.Drawing.Size(90, 23);
			this.btn_ImageClear.TabIndex = 2;
			this.btn_ImageClear.Text = "録画クリア";
			this.btn_ImageClear.UseVisualStyleBackColor = true;
			this.btn_ImageClear.Click += new System.EventHandler(this.btn_ImageClear_Click);
			// 
			// btn_CreateMovie
			// 
			this.btn_CreateMovie.Location = new System.Drawing.Point(6, 35);
			this.btn_CreateMovie.Name = "btn_CreateMovie";
			this.btn_CreateMovie.Size = new System.Drawing.Size(90, 23);
			this.btn_CreateMovie.TabIndex = 3;
			this.btn_CreateMovie.Text = "動画作成";
			this.btn_CreateMovie.UseVisualStyleBackColor = true;
			this.btn_CreateMovie.Click += new System.EventHandler(this.btn_CreateMovie_Click);
			// 
			// chk_Compress
			// 
			this.chk_Compress.AutoSize = true;
			this.chk_Compress.Checked = true;
			this.chk_Compress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk_Compress.Location = new System.Drawing.Point(102, 39);
			this.chk_Compress.Name = "chk_Compress";
			this.chk_Compress.Size = new System.Drawing.Size(48, 16);
			this.chk_Compress.TabIndex = 4;
			this.chk_Compress.Text = "圧縮";
			this.chk_Compress.UseVisualStyleBackColor = true;
			// 
			// label_FramePerSec
			// 
			this.label_FramePerSec.AutoSize = true;
			this.label_FramePerSec.Location = new System.Drawing.Point(6, 71);
			this.label_FramePerSec.Name = "label_FramePerSec";
			this.label_FramePerSec.Size = new System.Drawing.Size(72, 12);
			this.label_FramePerSec.TabIndex = 5;
			this.label_FramePerSec.Text = "フレーム/秒";
			// 
			// text_FramePerSec
			// 
			this.text_FramePerSec.Location = new System.Drawing.Point(102, 68);
			this.text_FramePerSec.Name = "text_FramePerSec";
			this.text_FramePerSec.Size = new System.Drawing.Size(60, 19);
			this.text_FramePerSec.TabIndex = 6;
			this.text_FramePerSec.Text = "30";
			// 
			// label_SeishiTime
			// 
			this.label_SeishiTime.AutoSize = true;
			this.label_SeishiTime.Location = new System.Drawing.Point(6, 97);
			this.label_SeishiTime.Name = "label_SeishiTime";
			this.label_SeishiTime.Size = new System.Drawing.Size(84, 12);
			this.label_SeishiTime.TabIndex = 7;
			this.label_SeishiTime.Text = "静止時間(秒)";
			// 
			// text_SeishiTime
			// 
			this.text_SeishiTime.Location = new System.Drawing.Point(102, 94);
			this.text_SeishiTime.Name = "text_SeishiTime";
			this.text_SeishiTime.Size = new System.Drawing.Size(60, 19);
			this.text_SeishiTime.TabIndex = 8;
			this.text_SeishiTime.Text = "1";
			// 
			// btn_SeishiMovie
			// 
			this.btn_SeishiMovie.Location = new System.Drawing.Point(168, 92);
			this.btn_SeishiMovie.Name = "btn_SeishiMovie";
			this.btn_SeishiMovie.Size = new System.Drawing.Size(90, 23);
			this.btn_SeishiMovie.TabIndex = 9;
			this.btn_SeishiMovie.Text = "静止録画";
			this.btn_SeishiMovie.UseVisualStyleBackColor = true;
			this.btn_SeishiMovie.Click += new System.EventHandler(this.btn_SeishiMovie_Click);
			// 
			// label_RecordingTime
			// 
			this.label_RecordingTime.AutoSize = true;
			this.label_RecordingTime.Location = new System.Drawing.Point(6, 125);
			this.label_RecordingTime.Name = "label_RecordingTime";
			this.label_RecordingTime.Size = new System.Drawing.Size(12, 12);
			this.label_RecordingTime.TabIndex = 10;
			this.label_RecordingTime.Text = "";
			// 
			// label_Vertex
			// 
			this.label_Vertex.AutoSize = true;
			this.label_Vertex.Location = new System.Drawing.Point(6, 9);
			this.label_Vertex.Name = "label_Vertex";
			this.label_Vertex.Size = new System.Drawing.Size(108, 12);
			this.label_Vertex.TabIndex = 0;
			this.label_Vertex.Text = "座標(x,y,z)";
			// 
			// text_Vertex
			// 
			this.text_Vertex.Location = new System.Drawing.Point(102, 6);
			this.text_Vertex.Name = "text_Vertex";
			this.text_Vertex.Size = new System.Drawing.Size(180, 19);
			this.text_Vertex.TabIndex = 1;
			this.text_Vertex.Text = "0,0,0";
			// 
			// label_VertexCol
			// 
			this.label_VertexCol.AutoSize = true;
			this.label_VertexCol.Location = new System.Drawing.Point(6, 35);
			this.label_VertexCol.Name = "label_VertexCol";
			this.label_VertexCol.Size = new System.Drawing.Size(96, 12);
			this.label_VertexCol.TabIndex = 2;
			this.label_VertexCol.Text = "色(R,G,B)";
			// 
			// text_VertexColR
			// 
			this.text_VertexColR.Location = new System.Drawing.Point(102, 32);
			this.text_VertexColR.Name = "text_VertexColR";
			this.text_VertexColR.Size = new System.Drawing.Size(40, 19);
			this.text_VertexColR.TabIndex = 3;
			this.text_VertexColR.Text = "255";
			// 
			// text_VertexColG
			// 
			this.text_VertexColG.Location = new System.Drawing.Point(148, 32);
			this.text_VertexColG.Name = "text_VertexColG";
			this.text_VertexColG.Size = new System.Drawing.Size(40, 19);
			this.text_VertexColG.TabIndex = 4;
			this.text_VertexColG.Text = "0";
			// 
			// text_VertexColB
			// 
			this.text_VertexColB.Location = new System.Drawing.Point(194, 32);
			this.text_VertexColB.Name = "text_VertexColB";
			this.text_VertexColB.Size = new System.Drawing.Size(40, 19);
			this.text_VertexColB.TabIndex = 5;
			this.text_VertexColB.Text = "0";
			// 
			// btn_CreatePoint
			// 
			this.btn_CreatePoint.Location = new System.Drawing.Point(102, 58);
			this.btn_CreatePoint.Name = "btn_CreatePoint";
			this.btn_CreatePoint.Size = new System.Drawing.Size(90, 23);
			this.btn_CreatePoint.TabIndex = 6;
			this.btn_CreatePoint.Text = "ポイント生成";
			this.btn_CreatePoint.UseVisualStyleBackColor = true;
			this.btn_CreatePoint.Click += new System.EventHandler(this.btn_CreatePoint_Click);
			// 
			// Form_Debug
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 362);
			this.Controls.Add(this.tabControl1);
			this.Name = "Form_Debug";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "開発者用メニュー";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Debug_FormClosing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
