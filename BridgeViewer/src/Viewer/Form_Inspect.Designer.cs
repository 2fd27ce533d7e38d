namespace Viewer
{
    partial class Form_Inspect
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.InspectDataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.旗上げ表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_NoShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InspectDataGridView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(284, 24);
            this.panel2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "点検情報";
            // 
            // InspectDataGridView
            // 
            this.InspectDataGridView.AllowUserToAddRows = false;
            this.InspectDataGridView.AllowUserToDeleteRows = false;
            this.InspectDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.InspectDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.InspectDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InspectDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.InspectDataGridView.ContextMenuStrip = this.contextMenuStrip1;
            this.InspectDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InspectDataGridView.Location = new System.Drawing.Point(0, 24);
            this.InspectDataGridView.MultiSelect = false;
            this.InspectDataGridView.Name = "InspectDataGridView";
            this.InspectDataGridView.RowTemplate.Height = 21;
            this.InspectDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.InspectDataGridView.Size = new System.Drawing.Size(284, 238);
            this.InspectDataGridView.TabIndex = 5;
            this.InspectDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.InspectDataGridView_CellClick);
            this.InspectDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.InspectDataGridView_CellValueChanged);
            this.InspectDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.InspectDataGridView_CurrentCellDirtyStateChanged);
            this.InspectDataGridView.SelectionChanged += new System.EventHandler(this.InspectDataGridView_SelectionChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.旗上げ表示ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 26);
            // 
            // 旗上げ表示ToolStripMenuItem
            // 
            this.旗上げ表示ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_ShowAll,
            this.MenuItem_NoShowAll});
            this.旗上げ表示ToolStripMenuItem.Name = "旗上げ表示ToolStripMenuItem";
            this.旗上げ表示ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.旗上げ表示ToolStripMenuItem.Text = "旗上げ表示";
            // 
            // MenuItem_ShowAll
            // 
            this.MenuItem_ShowAll.Name = "MenuItem_ShowAll";
            this.MenuItem_ShowAll.Size = new System.Drawing.Size(152, 22);
            this.MenuItem_ShowAll.Text = "全て表示";
            this.MenuItem_ShowAll.Click += new System.EventHandler(this.MenuItem_ShowAll_Click);
            // 
            // MenuItem_NoShowAll
            // 
            this.MenuItem_NoShowAll.Name = "MenuItem_NoShowAll";
            this.MenuItem_NoShowAll.Size = new System.Drawing.Size(152, 22);
            this.MenuItem_NoShowAll.Text = "全て非表示";
            this.MenuItem_NoShowAll.Click += new System.EventHandler(this.MenuItem_NoShowAll_Click);
            // 
            // Form_Inspect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.InspectDataGridView);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_Inspect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form_Inspect";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Inspect_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InspectDataGridView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.DataGridView InspectDataGridView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 旗上げ表示ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ShowAll;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_NoShowAll;
    }
}
