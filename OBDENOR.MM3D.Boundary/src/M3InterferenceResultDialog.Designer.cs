namespace OBDENOR.MM3D.Boundary
{
    partial class M3InterferenceResultDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboCheckPos = new System.Windows.Forms.ComboBox();
            this.textResultMainAndMain = new System.Windows.Forms.RichTextBox();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelAllCount = new System.Windows.Forms.Label();
            this.textResultDrainAndMain = new System.Windows.Forms.RichTextBox();
            this.textResultWayAndMain = new System.Windows.Forms.RichTextBox();
            this.textResultFreeShapeAndMain = new System.Windows.Forms.RichTextBox();
            this.textResultDrainAndWay = new System.Windows.Forms.RichTextBox();
            this.textResultDrainAndFreeShape = new System.Windows.Forms.RichTextBox();
            this.textResultWayAndFreeShape = new System.Windows.Forms.RichTextBox();
            this.textResultDef = new System.Windows.Forms.RichTextBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageResult = new System.Windows.Forms.TabPage();
            this.textResultMainAndPc = new System.Windows.Forms.RichTextBox();
            this.textResultMainAndBar = new System.Windows.Forms.RichTextBox();
            this.textResultPcAndPc = new System.Windows.Forms.RichTextBox();
            this.textResultBarAndBar = new System.Windows.Forms.RichTextBox();
            this.textResultPcAndBar = new System.Windows.Forms.RichTextBox();
            this.textResultConcAndBar = new System.Windows.Forms.RichTextBox();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.textErrorInterference = new System.Windows.Forms.RichTextBox();
            this.labelErrorInterference = new System.Windows.Forms.Label();
            this.textErrorFig = new System.Windows.Forms.RichTextBox();
            this.labelErrorFig = new System.Windows.Forms.Label();
            this.dialogResult = new System.Windows.Forms.SaveFileDialog();
            this.labelError = new System.Windows.Forms.Label();
            this.textResultFreeAndBar = new System.Windows.Forms.RichTextBox();
            this.tabMain.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboCheckPos
            // 
            this.comboCheckPos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCheckPos.FormattingEnabled = true;
            this.comboCheckPos.Location = new System.Drawing.Point(8, 7);
            this.comboCheckPos.Name = "comboCheckPos";
            this.comboCheckPos.Size = new System.Drawing.Size(212, 20);
            this.comboCheckPos.TabIndex = 0;
            this.comboCheckPos.SelectedIndexChanged += new System.EventHandler(this.OnComboCheckPosSelectedIndexChanged);
            // 
            // textResultMainAndMain
            // 
            this.textResultMainAndMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultMainAndMain.Location = new System.Drawing.Point(8, 32);
            this.textResultMainAndMain.Name = "textResultMainAndMain";
            this.textResultMainAndMain.ReadOnly = true;
            this.textResultMainAndMain.Size = new System.Drawing.Size(514, 217);
            this.textResultMainAndMain.TabIndex = 1;
            this.textResultMainAndMain.Text = "";
            this.textResultMainAndMain.WordWrap = false;
            // 
            // buttonOutput
            // 
            this.buttonOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutput.Location = new System.Drawing.Point(366, 4);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(156, 23);
            this.buttonOutput.TabIndex = 2;
            this.buttonOutput.Text = "干渉結果をファイルに保存";
            this.buttonOutput.UseVisualStyleBackColor = true;
            this.buttonOutput.Click += new System.EventHandler(this.OnButtonOutputClick);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(465, 285);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // labelAllCount
            // 
            this.labelAllCount.AutoSize = true;
            this.labelAllCount.Location = new System.Drawing.Point(228, 11);
            this.labelAllCount.Name = "labelAllCount";
            this.labelAllCount.Size = new System.Drawing.Size(91, 12);
            this.labelAllCount.TabIndex = 4;
            this.labelAllCount.Text = "全干渉箇所数 ： ";
            // 
            // textResultDrainAndMain
            // 
            this.textResultDrainAndMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultDrainAndMain.Location = new System.Drawing.Point(8, 32);
            this.textResultDrainAndMain.Name = "textResultDrainAndMain";
            this.textResultDrainAndMain.ReadOnly = true;
            this.textResultDrainAndMain.Size = new System.Drawing.Size(514, 217);
            this.textResultDrainAndMain.TabIndex = 5;
            this.textResultDrainAndMain.Text = "";
            this.textResultDrainAndMain.WordWrap = false;
            // 
            // textResultWayAndMain
            // 
            this.textResultWayAndMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultWayAndMain.Location = new System.Drawing.Point(8, 32);
            this.textResultWayAndMain.Name = "textResultWayAndMain";
            this.textResultWayAndMain.ReadOnly = true;
            this.textResultWayAndMain.Size = new System.Drawing.Size(514, 217);
            this.textResultWayAndMain.TabIndex = 6;
            this.textResultWayAndMain.Text = "";
            this.textResultWayAndMain.WordWrap = false;
            // 
            // textResultFreeShapeAndMain
            // 
            this.textResultFreeShapeAndMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultFreeShapeAndMain.Location = new System.Drawing.Point(8, 32);
            this.textResultFreeShapeAndMain.Name = "textResultFreeShapeAndMain";
            this.textResultFreeShapeAndMain.ReadOnly = true;
            this.textResultFreeShapeAndMain.Size = new System.Drawing.Size(514, 217);
            this.textResultFreeShapeAndMain.TabIndex = 7;
            this.textResultFreeShapeAndMain.Text = "";
            this.textResultFreeShapeAndMain.WordWrap = false;
            // 
            // textResultDrainAndWay
            // 
            this.textResultDrainAndWay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultDrainAndWay.Location = new System.Drawing.Point(8, 32);
            this.textResultDrainAndWay.Name = "textResultDrainAndWay";
            this.textResultDrainAndWay.ReadOnly = true;
            this.textResultDrainAndWay.Size = new System.Drawing.Size(514, 217);
            this.textResultDrainAndWay.TabIndex = 8;
            this.textResultDrainAndWay.Text = "";
            this.textResultDrainAndWay.WordWrap = false;
            // 
            // textResultDrainAndFreeShape
            // 
            this.textResultDrainAndFreeShape.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultDrainAndFreeShape.Location = new System.Drawing.Point(8, 32);
            this.textResultDrainAndFreeShape.Name = "textResultDrainAndFreeShape";
            this.textResultDrainAndFreeShape.ReadOnly = true;
            this.textResultDrainAndFreeShape.Size = new System.Drawing.Size(514, 217);
            this.textResultDrainAndFreeShape.TabIndex = 9;
            this.textResultDrainAndFreeShape.Text = "";
            this.textResultDrainAndFreeShape.WordWrap = false;
            // 
            // textResultWayAndFreeShape
            // 
            this.textResultWayAndFreeShape.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultWayAndFreeShape.Location = new System.Drawing.Point(8, 32);
            this.textResultWayAndFreeShape.Name = "textResultWayAndFreeShape";
            this.textResultWayAndFreeShape.ReadOnly = true;
            this.textResultWayAndFreeShape.Size = new System.Drawing.Size(514, 217);
            this.textResultWayAndFreeShape.TabIndex = 10;
            this.textResultWayAndFreeShape.Text = "";
            this.textResultWayAndFreeShape.WordWrap = false;
            // 
            // textResultDef
            // 
            this.textResultDef.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultDef.Location = new System.Drawing.Point(8, 32);
            this.textResultDef.Name = "textResultDef";
            this.textResultDef.ReadOnly = true;
            this.textResultDef.Size = new System.Drawing.Size(514, 217);
            this.textResultDef.TabIndex = 11;
            this.textResultDef.Text = "■干渉箇所はありませんでした。";
            this.textResultDef.WordWrap = false;
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabPageResult);
            this.tabMain.Controls.Add(this.tabPageLog);
            this.tabMain.Location = new System.Drawing.Point(4, 4);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(538, 281);
            this.tabMain.TabIndex = 12;
            // 
            // tabPageResult
            // 
            this.tabPageResult.Controls.Add(this.textResultFreeAndBar);
            this.tabPageResult.Controls.Add(this.textResultMainAndPc);
            this.tabPageResult.Controls.Add(this.textResultMainAndBar);
            this.tabPageResult.Controls.Add(this.textResultPcAndPc);
            this.tabPageResult.Controls.Add(this.textResultBarAndBar);
            this.tabPageResult.Controls.Add(this.textResultPcAndBar);
            this.tabPageResult.Controls.Add(this.textResultConcAndBar);
            this.tabPageResult.Controls.Add(this.comboCheckPos);
            this.tabPageResult.Controls.Add(this.textResultDrainAndMain);
            this.tabPageResult.Controls.Add(this.buttonOutput);
            this.tabPageResult.Controls.Add(this.textResultWayAndMain);
            this.tabPageResult.Controls.Add(this.textResultMainAndMain);
            this.tabPageResult.Controls.Add(this.textResultFreeShapeAndMain);
            this.tabPageResult.Controls.Add(this.textResultDrainAndWay);
            this.tabPageResult.Controls.Add(this.textResultDrainAndFreeShape);
            this.tabPageResult.Controls.Add(this.textResultWayAndFreeShape);
            this.tabPageResult.Controls.Add(this.textResultDef);
            this.tabPageResult.Controls.Add(this.labelAllCount);
            this.tabPageResult.Location = new System.Drawing.Point(4, 22);
            this.tabPageResult.Name = "tabPageResult";
            this.tabPageResult.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResult.Size = new System.Drawing.Size(530, 255);
            this.tabPageResult.TabIndex = 0;
            this.tabPageResult.Text = "干渉チェック結果";
            this.tabPageResult.UseVisualStyleBackColor = true;
            // 
            // textResultMainAndPc
            // 
            this.textResultMainAndPc.Location = new System.Drawing.Point(8, 32);
            this.textResultMainAndPc.Name = "textResultMainAndPc";
            this.textResultMainAndPc.Size = new System.Drawing.Size(508, 212);
            this.textResultMainAndPc.TabIndex = 17;
            this.textResultMainAndPc.Text = "";
            this.textResultMainAndPc.WordWrap = false;
            // 
            // textResultMainAndBar
            // 
            this.textResultMainAndBar.Location = new System.Drawing.Point(8, 32);
            this.textResultMainAndBar.Name = "textResultMainAndBar";
            this.textResultMainAndBar.Size = new System.Drawing.Size(508, 212);
            this.textResultMainAndBar.TabIndex = 16;
            this.textResultMainAndBar.Text = "";
            this.textResultMainAndBar.WordWrap = false;
            // 
            // textResultPcAndPc
            // 
            this.textResultPcAndPc.Location = new System.Drawing.Point(8, 32);
            this.textResultPcAndPc.Name = "textResultPcAndPc";
            this.textResultPcAndPc.Size = new System.Drawing.Size(508, 212);
            this.textResultPcAndPc.TabIndex = 15;
            this.textResultPcAndPc.Text = "";
            this.textResultPcAndPc.WordWrap = false;
            // 
            // textResultBarAndBar
            // 
            this.textResultBarAndBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultBarAndBar.Location = new System.Drawing.Point(6, 33);
            this.textResultBarAndBar.Name = "textResultBarAndBar";
            this.textResultBarAndBar.ReadOnly = true;
            this.textResultBarAndBar.Size = new System.Drawing.Size(514, 217);
            this.textResultBarAndBar.TabIndex = 14;
            this.textResultBarAndBar.Text = "";
            this.textResultBarAndBar.WordWrap = false;
            // 
            // textResultPcAndBar
            // 
            this.textResultPcAndBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultPcAndBar.Location = new System.Drawing.Point(8, 32);
            this.textResultPcAndBar.Name = "textResultPcAndBar";
            this.textResultPcAndBar.ReadOnly = true;
            this.textResultPcAndBar.Size = new System.Drawing.Size(514, 217);
            this.textResultPcAndBar.TabIndex = 13;
            this.textResultPcAndBar.Text = "";
            this.textResultPcAndBar.WordWrap = false;
            // 
            // textResultConcAndBar
            // 
            this.textResultConcAndBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textResultConcAndBar.Location = new System.Drawing.Point(8, 32);
            this.textResultConcAndBar.Name = "textResultConcAndBar";
            this.textResultConcAndBar.ReadOnly = true;
            this.textResultConcAndBar.Size = new System.Drawing.Size(514, 217);
            this.textResultConcAndBar.TabIndex = 12;
            this.textResultConcAndBar.Text = "";
            this.textResultConcAndBar.WordWrap = false;
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.textErrorInterference);
            this.tabPageLog.Controls.Add(this.labelErrorInterference);
            this.tabPageLog.Controls.Add(this.textErrorFig);
            this.tabPageLog.Controls.Add(this.labelErrorFig);
            this.tabPageLog.Location = new System.Drawing.Point(4, 22);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(530, 255);
            this.tabPageLog.TabIndex = 1;
            this.tabPageLog.Text = "実行ログ";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // textErrorInterference
            // 
            this.textErrorInterference.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textErrorInterference.Location = new System.Drawing.Point(20, 189);
            this.textErrorInterference.Name = "textErrorInterference";
            this.textErrorInterference.ReadOnly = true;
            this.textErrorInterference.Size = new System.Drawing.Size(502, 60);
            this.textErrorInterference.TabIndex = 3;
            this.textErrorInterference.Text = "";
            this.textErrorInterference.WordWrap = false;
            // 
            // labelErrorInterference
            // 
            this.labelErrorInterference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelErrorInterference.AutoSize = true;
            this.labelErrorInterference.Location = new System.Drawing.Point(8, 173);
            this.labelErrorInterference.Name = "labelErrorInterference";
            this.labelErrorInterference.Size = new System.Drawing.Size(78, 12);
            this.labelErrorInterference.TabIndex = 2;
            this.labelErrorInterference.Text = "干渉チェックログ";
            // 
            // textErrorFig
            // 
            this.textErrorFig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textErrorFig.Location = new System.Drawing.Point(20, 24);
            this.textErrorFig.Name = "textErrorFig";
            this.textErrorFig.ReadOnly = true;
            this.textErrorFig.Size = new System.Drawing.Size(502, 145);
            this.textErrorFig.TabIndex = 1;
            this.textErrorFig.Text = "";
            this.textErrorFig.WordWrap = false;
            // 
            // labelErrorFig
            // 
            this.labelErrorFig.AutoSize = true;
            this.labelErrorFig.Location = new System.Drawing.Point(8, 8);
            this.labelErrorFig.Name = "labelErrorFig";
            this.labelErrorFig.Size = new System.Drawing.Size(71, 12);
            this.labelErrorFig.TabIndex = 0;
            this.labelErrorFig.Text = "部材作成ログ";
            // 
            // dialogResult
            // 
            this.dialogResult.DefaultExt = "txt";
            this.dialogResult.Filter = "干渉チェック結果ファイル (*.txt)|*.txt|Any files (*.*)|*.*";
            this.dialogResult.RestoreDirectory = true;
            this.dialogResult.Title = "干渉チェック結果の保存";
            // 
            // labelError
            // 
            this.labelError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelError.AutoSize = true;
            this.labelError.ForeColor = System.Drawing.Color.Red;
            this.labelError.Location = new System.Drawing.Point(8, 293);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(0, 12);
            this.labelError.TabIndex = 13;
            // 
            // textResultFreeAndBar
            // 
            this.textResultFreeAndBar.Location = new System.Drawing.Point(8, 32);
            this.textResultFreeAndBar.Name = "textResultFreeAndBar";
            this.textResultFreeAndBar.Size = new System.Drawing.Size(508, 212);
            this.textResultFreeAndBar.TabIndex = 18;
            this.textResultFreeAndBar.Text = "";
            this.textResultFreeAndBar.WordWrap = false;
            // 
            // M3InterferenceResultDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(547, 312);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.buttonOK);
            this.Name = "M3InterferenceResultDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "干渉チェック結果";
            this.Load += new System.EventHandler(this.OnLoad);
            this.tabMain.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageResult.PerformLayout();
            this.tabPageLog.ResumeLayout(false);
            this.tabPageLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboCheckPos;
        private System.Windows.Forms.RichTextBox textResultMainAndMain;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelAllCount;
        private System.Windows.Forms.RichTextBox textResultDrainAndMain;
        private System.Windows.Forms.RichTextBox textResultWayAndMain;
        private System.Windows.Forms.RichTextBox textResultFreeShapeAndMain;
        private System.Windows.Forms.RichTextBox textResultDrainAndWay;
        private System.Windows.Forms.RichTextBox textResultDrainAndFreeShape;
        private System.Windows.Forms.RichTextBox textResultWayAndFreeShape;
        private System.Windows.Forms.RichTextBox textResultDef;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPageResult;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.RichTextBox textErrorFig;
        private System.Windows.Forms.Label labelErrorFig;
        private System.Windows.Forms.Label labelErrorInterference;
        private System.Windows.Forms.RichTextBox textErrorInterference;
        private System.Windows.Forms.SaveFileDialog dialogResult;
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.RichTextBox textResultConcAndBar;
        private System.Windows.Forms.RichTextBox textResultBarAndBar;
        private System.Windows.Forms.RichTextBox textResultPcAndBar;
        private System.Windows.Forms.RichTextBox textResultPcAndPc;
        private System.Windows.Forms.RichTextBox textResultMainAndPc;
        private System.Windows.Forms.RichTextBox textResultMainAndBar;
        private System.Windows.Forms.RichTextBox textResultFreeAndBar;
    }
}
