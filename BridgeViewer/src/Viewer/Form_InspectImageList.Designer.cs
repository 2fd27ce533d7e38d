namespace Viewer
{
	partial class Form_InspectImageList
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.IndividualListView = new System.Windows.Forms.ListView();
			this.AllImageList = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.IndividualTabPage = new System.Windows.Forms.TabPage();
			this.AllTabPage = new System.Windows.Forms.TabPage();
			this.AllListView = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuItem_ShowImage = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.IndividualTabPage.SuspendLayout();
			this.AllTabPage.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.Silver;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.ForeColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 24);
			this.panel1.TabIndex = 3;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "点検画像情報";
			//
			// IndividualListView
			//
			this.IndividualListView.ContextMenuStrip = this.contextMenuStrip1;
			this.IndividualListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.IndividualListView.LargeImageList = this.AllImageList;
			this.IndividualListView.Location = new System.Drawing.Point(3, 3);
			this.IndividualListView.MultiSelect = false;
			this.IndividualListView.Name = "IndividualListView";
			this.IndividualListView.Size = new System.Drawing.Size(270, 206);
			this.IndividualListView.TabIndex = 4;
			this.IndividualListView.UseCompatibleStateImageBehavior = false;
			this.IndividualListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.IndividualListView_MouseDoubleClick);
			//
			// AllImageList
			//
			this.AllImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.AllImageList.ImageSize = new System.Drawing.Size(100, 100);
			this.AllImageList.TransparentColor = System.Drawing.Color.Transparent;
			//
			// tabControl1
			//
			this.tabControl1.Controls.Add(this.IndividualTabPage);
			this.tabControl1.Controls.Add(this.AllTabPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 24);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(284, 238);
			this.tabControl1.TabIndex = 5;
			//
			// IndividualTabPage
			//
			this.IndividualTabPage.Controls.Add(this.IndividualListView);
			this.IndividualTabPage.Location = new System.Drawing.Point(4, 22);
			this.IndividualTabPage.Name = "IndividualTabPage";
			this.IndividualTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.IndividualTabPage.Size = new System.Drawing.Size(276, 212);
			this.IndividualTabPage.TabIndex = 0;
			this.IndividualTabPage.Text = "個別写真";
			this.IndividualTabPage.UseVisualStyleBackColor = true;
			//
			// AllTabPage
			//
			this.AllTabPage.Controls.Add(this.AllListView);
			this.AllTabPage.Location = new System.Drawing.Point(4, 22);
			this.AllTabPage.Name = "AllTabPage";
			this.AllTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.AllTabPage.Size = new System.Drawing.Size(276, 212);
			this.AllTabPage.TabIndex = 1;
			this.AllTabPage.Text = "すべての写真";
			this.AllTabPage.UseVisualStyleBackColor = true;
			//
			// AllListView
			//
			this.AllListView.ContextMenuStrip = this.contextMenuStrip1;
			this.AllListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AllListView.HideSelection = false;
			this.AllListView.LargeImageList = this.AllImageList;
			this.AllListView.Location = new System.Drawing.Point(3, 3);
			this.AllListView.MultiSelect = false;
			this.AllListView.Name = "AllListView";
			this.AllListView.Size = new System.Drawing.Size(270, 206);
			this.AllListView.TabIndex = 5;
			this.AllListView.UseCompatibleStateImageBehavior = false;
			this.AllListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.AllListView_ItemSelectionChanged);
			this.AllListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AllListView_MouseDoubleClick);
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.MenuItem_ShowImage});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(125, 26);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			//
			// MenuItem_ShowImage
			//
			this.MenuItem_ShowImage.Name = "MenuItem_ShowImage";
			this.MenuItem_ShowImage.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ShowImage.Text = "画像表示";
			this.MenuItem_ShowImage.Click += new System.EventHandler(this.MenuItem_ShowImage_Click);
			//
			// Form_InspectImageList
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Form_InspectImageList";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Form_InspectImageList";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_InspectImageList_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.IndividualTabPage.ResumeLayout(false);
			this.AllTabPage.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.ListView IndividualListView;
		private System.Windows.Forms.TabPage IndividualTabPage;
		private System.Windows.Forms.TabPage AllTabPage;
		internal System.Windows.Forms.ListView AllListView;
		internal System.Windows.Forms.ImageList AllImageList;
		internal System.Windows.Forms.TabControl tabControl1;
		internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem MenuItem_ShowImage;
	}
}
