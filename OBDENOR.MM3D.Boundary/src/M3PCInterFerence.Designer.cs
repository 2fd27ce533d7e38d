namespace OBDENOR.MM3D.Boundary
{
    partial class M3PCInterFerence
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonExecute = new System.Windows.Forms.Button();
            this.checkCoveringDepth = new System.Windows.Forms.CheckBox();
            this.checkPcSteel = new System.Windows.Forms.CheckBox();
            this.textCoveringDepth = new System.Windows.Forms.TextBox();
            this.textPcSteelLimit = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkGirderSlab = new System.Windows.Forms.CheckBox();
            this.checkGirderCb = new System.Windows.Forms.CheckBox();
            this.checkFreeAll = new System.Windows.Forms.CheckBox();
            this.checkCbSlab = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textGirderSlabLimit = new System.Windows.Forms.TextBox();
            this.textGirderCbLimit = new System.Windows.Forms.TextBox();
            this.textFreeAllLimit = new System.Windows.Forms.TextBox();
            this.textCbSlabLimit = new System.Windows.Forms.TextBox();
            this.checkGirderGirder = new System.Windows.Forms.CheckBox();
            this.textGirderGirderLimit = new System.Windows.Forms.TextBox();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pcGrid = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textDeckCoveringDepth = new System.Windows.Forms.TextBox();
            this.button_PcClear = new System.Windows.Forms.Button();
            this.button_BarClear = new System.Windows.Forms.Button();
            this.checkBarMain = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBarMainLimit = new System.Windows.Forms.TextBox();
            this.checkBarFree = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBarFreeLimit = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonExecute
            // 
            this.buttonExecute.Location = new System.Drawing.Point(435, 19);
            this.buttonExecute.Name = "buttonExecute";
            this.buttonExecute.Size = new System.Drawing.Size(148, 33);
            this.buttonExecute.TabIndex = 0;
            this.buttonExecute.Text = "干渉チェック実行";
            this.buttonExecute.UseVisualStyleBackColor = true;
            this.buttonExecute.Click += new System.EventHandler(this.buttonExecute_Click);
            // 
            // checkCoveringDepth
            // 
            this.checkCoveringDepth.AutoSize = true;
            this.checkCoveringDepth.Location = new System.Drawing.Point(46, 22);
            this.checkCoveringDepth.Name = "checkCoveringDepth";
            this.checkCoveringDepth.Size = new System.Drawing.Size(145, 16);
            this.checkCoveringDepth.TabIndex = 1;
            this.checkCoveringDepth.Text = "鉄筋のかぶりチェックを行う";
            this.checkCoveringDepth.UseVisualStyleBackColor = true;
            // 
            // checkPcSteel
            // 
            this.checkPcSteel.AutoSize = true;
            this.checkPcSteel.Location = new System.Drawing.Point(47, 81);
            this.checkPcSteel.Name = "checkPcSteel";
            this.checkPcSteel.Size = new System.Drawing.Size(188, 16);
            this.checkPcSteel.TabIndex = 2;
            this.checkPcSteel.Text = "PC鋼材と鉄筋の干渉チェックを行う";
            this.checkPcSteel.UseVisualStyleBackColor = true;
            // 
            // textCoveringDepth
            // 
            this.textCoveringDepth.Location = new System.Drawing.Point(326, 19);
            this.textCoveringDepth.Name = "textCoveringDepth";
            this.textCoveringDepth.Size = new System.Drawing.Size(88, 19);
            this.textCoveringDepth.TabIndex = 3;
            this.textCoveringDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textPcSteelLimit
            // 
            this.textPcSteelLimit.Location = new System.Drawing.Point(324, 79);
            this.textPcSteelLimit.Name = "textPcSteelLimit";
            this.textPcSteelLimit.Size = new System.Drawing.Size(90, 19);
            this.textPcSteelLimit.TabIndex = 4;
            this.textPcSteelLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(236, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "ウェブ判定値(mm)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(250, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "許容値(mm)";
            // 
            // checkGirderSlab
            // 
            this.checkGirderSlab.AutoSize = true;
            this.checkGirderSlab.Location = new System.Drawing.Point(46, 510);
            this.checkGirderSlab.Name = "checkGirderSlab";
            this.checkGirderSlab.Size = new System.Drawing.Size(221, 16);
            this.checkGirderSlab.TabIndex = 7;
            this.checkGirderSlab.Text = "主桁鉄筋と床版鉄筋の干渉チェックを行う";
            this.checkGirderSlab.UseVisualStyleBackColor = true;
            this.checkGirderSlab.Visible = false;
            // 
            // checkGirderCb
            // 
            this.checkGirderCb.AutoSize = true;
            this.checkGirderCb.Location = new System.Drawing.Point(46, 532);
            this.checkGirderCb.Name = "checkGirderCb";
            this.checkGirderCb.Size = new System.Drawing.Size(221, 16);
            this.checkGirderCb.TabIndex = 8;
            this.checkGirderCb.Text = "主桁鉄筋と横桁鉄筋の干渉チェックを行う";
            this.checkGirderCb.UseVisualStyleBackColor = true;
            this.checkGirderCb.Visible = false;
            // 
            // checkFreeAll
            // 
            this.checkFreeAll.AutoSize = true;
            this.checkFreeAll.Location = new System.Drawing.Point(46, 573);
            this.checkFreeAll.Name = "checkFreeAll";
            this.checkFreeAll.Size = new System.Drawing.Size(259, 16);
            this.checkFreeAll.TabIndex = 9;
            this.checkFreeAll.Text = "任意鉄筋とそれ以外の鉄筋との干渉チェックを行う";
            this.checkFreeAll.UseVisualStyleBackColor = true;
            this.checkFreeAll.Visible = false;
            // 
            // checkCbSlab
            // 
            this.checkCbSlab.AutoSize = true;
            this.checkCbSlab.Location = new System.Drawing.Point(47, 551);
            this.checkCbSlab.Name = "checkCbSlab";
            this.checkCbSlab.Size = new System.Drawing.Size(221, 16);
            this.checkCbSlab.TabIndex = 10;
            this.checkCbSlab.Text = "横桁鉄筋と床版鉄筋の干渉チェックを行う";
            this.checkCbSlab.UseVisualStyleBackColor = true;
            this.checkCbSlab.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(45, 114);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(134, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "PC鋼材どうしの干渉チェック";
            // 
            // textGirderSlabLimit
            // 
            this.textGirderSlabLimit.Location = new System.Drawing.Point(324, 510);
            this.textGirderSlabLimit.Name = "textGirderSlabLimit";
            this.textGirderSlabLimit.Size = new System.Drawing.Size(88, 19);
            this.textGirderSlabLimit.TabIndex = 12;
            this.textGirderSlabLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textGirderSlabLimit.Visible = false;
            // 
            // textGirderCbLimit
            // 
            this.textGirderCbLimit.Location = new System.Drawing.Point(326, 529);
            this.textGirderCbLimit.Name = "textGirderCbLimit";
            this.textGirderCbLimit.Size = new System.Drawing.Size(88, 19);
            this.textGirderCbLimit.TabIndex = 13;
            this.textGirderCbLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textGirderCbLimit.Visible = false;
            // 
            // textFreeAllLimit
            // 
            this.textFreeAllLimit.Location = new System.Drawing.Point(326, 573);
            this.textFreeAllLimit.Name = "textFreeAllLimit";
            this.textFreeAllLimit.Size = new System.Drawing.Size(88, 19);
            this.textFreeAllLimit.TabIndex = 14;
            this.textFreeAllLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textFreeAllLimit.Visible = false;
            // 
            // textCbSlabLimit
            // 
            this.textCbSlabLimit.Location = new System.Drawing.Point(326, 551);
            this.textCbSlabLimit.Name = "textCbSlabLimit";
            this.textCbSlabLimit.Size = new System.Drawing.Size(88, 19);
            this.textCbSlabLimit.TabIndex = 15;
            this.textCbSlabLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textCbSlabLimit.Visible = false;
            // 
            // checkGirderGirder
            // 
            this.checkGirderGirder.AutoSize = true;
            this.checkGirderGirder.Location = new System.Drawing.Point(46, 489);
            this.checkGirderGirder.Name = "checkGirderGirder";
            this.checkGirderGirder.Size = new System.Drawing.Size(221, 16);
            this.checkGirderGirder.TabIndex = 16;
            this.checkGirderGirder.Text = "主桁軸筋と主桁横筋の干渉チェックを行う";
            this.checkGirderGirder.UseVisualStyleBackColor = true;
            this.checkGirderGirder.Visible = false;
            // 
            // textGirderGirderLimit
            // 
            this.textGirderGirderLimit.Location = new System.Drawing.Point(324, 489);
            this.textGirderGirderLimit.Name = "textGirderGirderLimit";
            this.textGirderGirderLimit.Size = new System.Drawing.Size(88, 19);
            this.textGirderGirderLimit.TabIndex = 17;
            this.textGirderGirderLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textGirderGirderLimit.Visible = false;
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.Grid.Location = new System.Drawing.Point(63, 268);
            this.Grid.Name = "Grid";
            this.Grid.RowTemplate.Height = 21;
            this.Grid.Size = new System.Drawing.Size(349, 157);
            this.Grid.TabIndex = 18;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "鉄筋タイプ１";
            this.Column1.Name = "Column1";
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "鉄筋タイプ２";
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "許容値";
            this.Column3.Name = "Column3";
            // 
            // pcGrid
            // 
            this.pcGrid.AllowUserToAddRows = false;
            this.pcGrid.AllowUserToDeleteRows = false;
            this.pcGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pcGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column5,
            this.Column6});
            this.pcGrid.Location = new System.Drawing.Point(66, 130);
            this.pcGrid.Name = "pcGrid";
            this.pcGrid.RowTemplate.Height = 21;
            this.pcGrid.Size = new System.Drawing.Size(348, 107);
            this.pcGrid.TabIndex = 19;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "PCタイプ１";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.HeaderText = "PCタイプ２";
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.HeaderText = "許容値";
            this.Column6.Name = "Column6";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(224, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 12);
            this.label4.TabIndex = 20;
            this.label4.Text = "上床版判定値(mm)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(44, 253);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 12);
            this.label5.TabIndex = 21;
            this.label5.Text = "鉄筋どうしの干渉チェック";
            // 
            // textDeckCoveringDepth
            // 
            this.textDeckCoveringDepth.Location = new System.Drawing.Point(324, 46);
            this.textDeckCoveringDepth.Name = "textDeckCoveringDepth";
            this.textDeckCoveringDepth.Size = new System.Drawing.Size(90, 19);
            this.textDeckCoveringDepth.TabIndex = 22;
            this.textDeckCoveringDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // button_PcClear
            // 
            this.button_PcClear.Location = new System.Drawing.Point(323, 104);
            this.button_PcClear.Name = "button_PcClear";
            this.button_PcClear.Size = new System.Drawing.Size(88, 25);
            this.button_PcClear.TabIndex = 23;
            this.button_PcClear.Text = "クリアー";
            this.button_PcClear.UseVisualStyleBackColor = true;
            this.button_PcClear.Click += new System.EventHandler(this.button_PcClear_Click);
            // 
            // button_BarClear
            // 
            this.button_BarClear.Location = new System.Drawing.Point(325, 243);
            this.button_BarClear.Name = "button_BarClear";
            this.button_BarClear.Size = new System.Drawing.Size(86, 25);
            this.button_BarClear.TabIndex = 24;
            this.button_BarClear.Text = "クリアー";
            this.button_BarClear.UseVisualStyleBackColor = true;
            this.button_BarClear.Click += new System.EventHandler(this.button_BarClear_Click);
            // 
            // checkBarMain
            // 
            this.checkBarMain.AutoSize = true;
            this.checkBarMain.Location = new System.Drawing.Point(47, 431);
            this.checkBarMain.Name = "checkBarMain";
            this.checkBarMain.Size = new System.Drawing.Size(192, 16);
            this.checkBarMain.TabIndex = 25;
            this.checkBarMain.Text = "鋼板と鉄筋、PC鋼材の干渉チェック";
            this.checkBarMain.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(250, 432);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 12);
            this.label6.TabIndex = 26;
            this.label6.Text = "許容値(mm)";
            // 
            // textBarMainLimit
            // 
            this.textBarMainLimit.Location = new System.Drawing.Point(325, 429);
            this.textBarMainLimit.Name = "textBarMainLimit";
            this.textBarMainLimit.Size = new System.Drawing.Size(85, 19);
            this.textBarMainLimit.TabIndex = 27;
            this.textBarMainLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // checkBarFree
            // 
            this.checkBarFree.AutoSize = true;
            this.checkBarFree.Location = new System.Drawing.Point(49, 454);
            this.checkBarFree.Name = "checkBarFree";
            this.checkBarFree.Size = new System.Drawing.Size(174, 16);
            this.checkBarFree.TabIndex = 28;
            this.checkBarFree.Text = "任意モデルと鉄筋の干渉チェック";
            this.checkBarFree.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(250, 456);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 12);
            this.label7.TabIndex = 29;
            this.label7.Text = "許容値(mm)";
            // 
            // textBarFreeLimit
            // 
            this.textBarFreeLimit.Location = new System.Drawing.Point(326, 453);
            this.textBarFreeLimit.Name = "textBarFreeLimit";
            this.textBarFreeLimit.Size = new System.Drawing.Size(85, 19);
            this.textBarFreeLimit.TabIndex = 30;
            this.textBarFreeLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // M3PCInterFerence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 596);
            this.Controls.Add(this.textBarFreeLimit);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.checkBarFree);
            this.Controls.Add(this.textBarMainLimit);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBarMain);
            this.Controls.Add(this.button_BarClear);
            this.Controls.Add(this.button_PcClear);
            this.Controls.Add(this.textDeckCoveringDepth);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pcGrid);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.textGirderGirderLimit);
            this.Controls.Add(this.checkGirderGirder);
            this.Controls.Add(this.textCbSlabLimit);
            this.Controls.Add(this.textFreeAllLimit);
            this.Controls.Add(this.textGirderCbLimit);
            this.Controls.Add(this.textGirderSlabLimit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkCbSlab);
            this.Controls.Add(this.checkFreeAll);
            this.Controls.Add(this.checkGirderCb);
            this.Controls.Add(this.checkGirderSlab);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textPcSteelLimit);
            this.Controls.Add(this.textCoveringDepth);
            this.Controls.Add(this.checkPcSteel);
            this.Controls.Add(this.checkCoveringDepth);
            this.Controls.Add(this.buttonExecute);
            this.Name = "M3PCInterFerence";
            this.Text = "PC橋干渉チェック";
            this.Load += new System.EventHandler(this.M3PCInterFerence_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonExecute;
        private System.Windows.Forms.CheckBox checkCoveringDepth;
        private System.Windows.Forms.CheckBox checkPcSteel;
        private System.Windows.Forms.TextBox textCoveringDepth;
        private System.Windows.Forms.TextBox textPcSteelLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkGirderSlab;
        private System.Windows.Forms.CheckBox checkGirderCb;
        private System.Windows.Forms.CheckBox checkFreeAll;
        private System.Windows.Forms.CheckBox checkCbSlab;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textGirderSlabLimit;
        private System.Windows.Forms.TextBox textGirderCbLimit;
        private System.Windows.Forms.TextBox textFreeAllLimit;
        private System.Windows.Forms.TextBox textCbSlabLimit;
        private System.Windows.Forms.CheckBox checkGirderGirder;
        private System.Windows.Forms.TextBox textGirderGirderLimit;
        private System.Windows.Forms.DataGridView Grid;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridView pcGrid;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column4;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textDeckCoveringDepth;
        private System.Windows.Forms.Button button_PcClear;
        private System.Windows.Forms.Button button_BarClear;
        private System.Windows.Forms.CheckBox checkBarMain;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBarMainLimit;
        private System.Windows.Forms.CheckBox checkBarFree;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBarFreeLimit;
    }
}
