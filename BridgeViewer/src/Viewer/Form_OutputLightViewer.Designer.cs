namespace Viewer
{
	partial class Form_OutputLightViewer
	{
		/// <summary>
		/// 必要なデザイナ変数
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップ
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッド
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form_OutputLightViewer ) );
			this.button_Output = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_JobName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox_SetBatchFile = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// button_Output
			// 
			this.button_Output.Location = new System.Drawing.Point( 215, 95 );
			this.button_Output.Name = "button_Output";
			this.button_Output.Size = new System.Drawing.Size( 90, 27 );
			this.button_Output.TabIndex = 0;
			this.button_Output.Text = "出力";
			this.button_Output.UseVisualStyleBackColor = true;
			this.button_Output.Click += new System.EventHandler( this.button_Output_Click );
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point( 12, 22 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 53, 12 );
			this.label1.TabIndex = 1;
			this.label1.Text = "工事名称";
			// 
			// textBox_JobName
			// 
			this.textBox_JobName.Location = new System.Drawing.Point( 88, 19 );
			this.textBox_JobName.Name = "textBox_JobName";
			this.textBox_JobName.Size = new System.Drawing.Size( 217, 19 );
			this.textBox_JobName.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point( 12, 50 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 226, 12 );
			this.label2.TabIndex = 3;
			this.label2.Text = "工事名称は部材ツリーの先頭に表示されます。";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point( 12, 62 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 183, 12 );
			this.label3.TabIndex = 3;
			this.label3.Text = "変更したい場合は書き換えてください。";
			// 
			// checkBox_SetBatchFile
			// 
			this.checkBox_SetBatchFile.AutoSize = true;
			this.checkBox_SetBatchFile.Location = new System.Drawing.Point( 12, 101 );
			this.checkBox_SetBatchFile.Name = "checkBox_SetBatchFile";
			this.checkBox_SetBatchFile.Size = new System.Drawing.Size( 166, 16 );
			this.checkBox_SetBatchFile.TabIndex = 4;
			this.checkBox_SetBatchFile.Text = "保存したバッチファイルを含める";
			this.checkBox_SetBatchFile.UseVisualStyleBackColor = true;
			this.checkBox_SetBatchFile.Visible = false;
			// 
			// Form_OutputLightViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 317, 130 );
			this.Controls.Add( this.checkBox_SetBatchFile );
			this.Controls.Add( this.label3 );
			this.Controls.Add( this.label2 );
			this.Controls.Add( this.textBox_JobName );
			this.Controls.Add( this.label1 );
			this.Controls.Add( this.button_Output );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "Form_OutputLightViewer";
			this.Text = "QUARODEXLight出力";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form_OutputLightViewer_FormClosing );
			this.Shown += new System.EventHandler( this.Form_OutputLightViewer_Shown );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button button_Output;
		private System.Windows.Forms.Label label1;
		internal System.Windows.Forms.TextBox textBox_JobName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.CheckBox checkBox_SetBatchFile;
	}
}
