namespace OBDENOR.MM3D.Boundary
{
	partial class M3OutputAreaForm
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M3OutputAreaForm));
			this.labelTreeType = new System.Windows.Forms.Label();
			this.comboTreeType = new System.Windows.Forms.ComboBox();
			this.panelMain = new System.Windows.Forms.SplitContainer();
			this.listOutputSet = new System.Windows.Forms.ListView();
			this.imageMain = new System.Windows.Forms.ImageList(this.components);
			this.menuListViewItem = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuListViewItemOn = new System.Windows.Forms.ToolStripMenuItem();
			this.menuListViewItemOff = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTreeNode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuTreeNodeOn = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTreeNodeOff = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTreeNodeBar1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuTreeNodeExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTreeNodeExpandAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuTreeNodeBar2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuTreeNodeCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.labelMes = new System.Windows.Forms.Label();
			this.panelMain.Panel2.SuspendLayout();
			this.panelMain.SuspendLayout();
			this.menuListViewItem.SuspendLayout();
			this.menuTreeNode.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTreeType
			// 
			this.labelTreeType.AutoSize = true;
			this.labelTreeType.Location = new System.Drawing.Point(4, 8);
			this.labelTreeType.Name = "labelTreeType";
			this.labelTreeType.Size = new System.Drawing.Size(93, 12);
			this.labelTreeType.TabIndex = 0;
			this.labelTreeType.Text = "■ツリー表示タイプ";
			// 
			// comboTreeType
			// 
			this.comboTreeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboTreeType.FormattingEnabled = true;
			this.comboTreeType.Location = new System.Drawing.Point(100, 4);
			this.comboTreeType.Name = "comboTreeType";
			this.comboTreeType.Size = new System.Drawing.Size(184, 20);
			this.comboTreeType.TabIndex = 1;
			this.comboTreeType.SelectedIndexChanged += new System.EventHandler(this.OnComboTreeTypeSelectedIndexChanged);
			// 
			// panelMain
			// 
			this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelMain.Location = new System.Drawing.Point(4, 32);
			this.panelMain.Name = "panelMain";
			// 
			// panelMain.Panel2
			// 
			this.panelMain.Panel2.Controls.Add(this.listOutputSet);
			this.panelMain.Size = new System.Drawing.Size(508, 352);
			this.panelMain.SplitterDistance = 196;
			this.panelMain.TabIndex = 2;
			// 
			// listOutputSet
			// 
			this.listOutputSet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listOutputSet.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listOutputSet.HideSelection = false;
			this.listOutputSet.Location = new System.Drawing.Point(0, 0);
			this.listOutputSet.Name = "listOutputSet";
			this.listOutputSet.Size = new System.Drawing.Size(304, 348);
			this.listOutputSet.SmallImageList = this.imageMain;
			this.listOutputSet.TabIndex = 0;
			this.listOutputSet.UseCompatibleStateImageBehavior = false;
			this.listOutputSet.View = System.Windows.Forms.View.Details;
			this.listOutputSet.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnListOutputSetMouseDoubleClick);
			this.listOutputSet.SelectedIndexChanged += new System.EventHandler(this.OnListOutputSetSelectedIndexChanged);
			this.listOutputSet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnListOutputSetKeyPress);
			// 
			// imageMain
			// 
			this.imageMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageMain.ImageStream")));
			this.imageMain.TransparentColor = System.Drawing.Color.Transparent;
			this.imageMain.Images.SetKeyName(0, "BRIDGEH.ico");
			this.imageMain.Images.SetKeyName(1, "BRIDGEH.ico");
			this.imageMain.Images.SetKeyName(2, "BRIDGEH.ico");
			this.imageMain.Images.SetKeyName(3, "folderclose0.ico");
			this.imageMain.Images.SetKeyName(4, "folderclose1.ico");
			this.imageMain.Images.SetKeyName(5, "folderclose2.ico");
			this.imageMain.Images.SetKeyName(6, "Plate0.ico");
			this.imageMain.Images.SetKeyName(7, "Plate2.ico");
			// 
			// menuListViewItem
			// 
			this.menuListViewItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuListViewItemOn,
            this.menuListViewItemOff});
			this.menuListViewItem.Name = "menuListViewItem";
			this.menuListViewItem.Size = new System.Drawing.Size(137, 48);
			// 
			// menuListViewItemOn
			// 
			this.menuListViewItemOn.Name = "menuListViewItemOn";
			this.menuListViewItemOn.Size = new System.Drawing.Size(136, 22);
			this.menuListViewItemOn.Text = "出力ON (&O)";
			this.menuListViewItemOn.Click += new System.EventHandler(this.OnMenuListViewItemOnClick);
			// 
			// menuListViewItemOff
			// 
			this.menuListViewItemOff.Name = "menuListViewItemOff";
			this.menuListViewItemOff.Size = new System.Drawing.Size(136, 22);
			this.menuListViewItemOff.Text = "出力OFF (&N)";
			this.menuListViewItemOff.Click += new System.EventHandler(this.OnMenuListViewItemOffClick);
			// 
			// menuTreeNode
			// 
			this.menuTreeNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuTreeNodeOn,
            this.menuTreeNodeOff,
            this.menuTreeNodeBar1,
            this.menuTreeNodeExpand,
            this.menuTreeNodeExpandAll,
            this.menuTreeNodeBar2,
            this.menuTreeNodeCollapse});
			this.menuTreeNode.Name = "menuTreeNode";
			this.menuTreeNode.Size = new System.Drawing.Size(172, 126);
			// 
			// menuTreeNodeOn
			// 
			this.menuTreeNodeOn.Name = "menuTreeNodeOn";
			this.menuTreeNodeOn.Size = new System.Drawing.Size(171, 22);
			this.menuTreeNodeOn.Text = "出力ON (&O)";
			this.menuTreeNodeOn.Click += new System.EventHandler(this.OnMenuTreeNodeOnClick);
			// 
			// menuTreeNodeOff
			// 
			this.menuTreeNodeOff.Name = "menuTreeNodeOff";
			this.menuTreeNodeOff.Size = new System.Drawing.Size(171, 22);
			this.menuTreeNodeOff.Text = "出力OFF (&N)";
			this.menuTreeNodeOff.Click += new System.EventHandler(this.OnMenuTreeNodeOffClick);
			// 
			// menuTreeNodeBar1
			// 
			this.menuTreeNodeBar1.Name = "menuTreeNodeBar1";
			this.menuTreeNodeBar1.Size = new System.Drawing.Size(168, 6);
			// 
			// menuTreeNodeExpand
			// 
			this.menuTreeNodeExpand.Name = "menuTreeNodeExpand";
			this.menuTreeNodeExpand.Size = new System.Drawing.Size(171, 22);
			this.menuTreeNodeExpand.Text = "下位層展開 (&E)";
			this.menuTreeNodeExpand.Click += new System.EventHandler(this.OnMenuTreeNodeExpandClick);
			// 
			// menuTreeNodeExpandAll
			// 
			this.menuTreeNodeExpandAll.Name = "menuTreeNodeExpandAll";
			this.menuTreeNodeExpandAll.Size = new System.Drawing.Size(171, 22);
			this.menuTreeNodeExpandAll.Text = "下位層全て展開 (&A)";
			this.menuTreeNodeExpandAll.Click += new System.EventHandler(this.OnMenuTreeNodeExpandAllClick);
			// 
			// menuTreeNodeBar2
			// 
			this.menuTreeNodeBar2.Name = "menuTreeNodeBar2";
			this.menuTreeNodeBar2.Size = new System.Drawing.Size(168, 6);
			// 
			// menuTreeNodeCollapse
			// 
			this.menuTreeNodeCollapse.Name = "menuTreeNodeCollapse";
			this.menuTreeNodeCollapse.Size = new System.Drawing.Size(171, 22);
			this.menuTreeNodeCollapse.Text = "下位層折り畳み (&C)";
			this.menuTreeNodeCollapse.Click += new System.EventHandler(this.OnMenuTreeNodeCollapseClick);
			// 
			// labelMes
			// 
			this.labelMes.AutoSize = true;
			this.labelMes.ForeColor = System.Drawing.Color.Red;
			this.labelMes.Location = new System.Drawing.Point(288, 8);
			this.labelMes.Name = "labelMes";
			this.labelMes.Size = new System.Drawing.Size(217, 12);
			this.labelMes.TabIndex = 3;
			this.labelMes.Text = "※出力のON/OFFは右クリックで操作します。";
			// 
			// M3OutputAreaForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(518, 389);
			this.Controls.Add(this.labelMes);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.comboTreeType);
			this.Controls.Add(this.labelTreeType);
			this.Name = "M3OutputAreaForm";
			this.Text = "出力範囲設定";
			this.panelMain.Panel2.ResumeLayout(false);
			this.panelMain.ResumeLayout(false);
			this.menuListViewItem.ResumeLayout(false);
			this.menuTreeNode.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelTreeType;
		private System.Windows.Forms.ComboBox comboTreeType;
		private System.Windows.Forms.SplitContainer panelMain;
		private System.Windows.Forms.ListView listOutputSet;
		private System.Windows.Forms.ImageList imageMain;
		private System.Windows.Forms.ContextMenuStrip menuListViewItem;
		private System.Windows.Forms.ToolStripMenuItem menuListViewItemOn;
		private System.Windows.Forms.ToolStripMenuItem menuListViewItemOff;
		private System.Windows.Forms.ContextMenuStrip menuTreeNode;
		private System.Windows.Forms.ToolStripMenuItem menuTreeNodeOn;
		private System.Windows.Forms.ToolStripMenuItem menuTreeNodeOff;
		private System.Windows.Forms.ToolStripSeparator menuTreeNodeBar1;
		private System.Windows.Forms.ToolStripMenuItem menuTreeNodeExpand;
		private System.Windows.Forms.ToolStripMenuItem menuTreeNodeExpandAll;
		private System.Windows.Forms.ToolStripSeparator menuTreeNodeBar2;
		private System.Windows.Forms.ToolStripMenuItem menuTreeNodeCollapse;
		private System.Windows.Forms.Label labelMes;
	}
}
