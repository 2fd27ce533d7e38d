/*
 * Borderless guide form with one message label and a one-second timer, whose behaviour lives in
 * FormControl_Guid. The constructor registers the instance there before calling Init, and each
 * timer tick and close request is forwarded to that class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    public class Form_Guid : Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label label1;
        /// <summary>
        /// Created disabled with a 1000 ms interval, so Tick fires only after something enables it.
        /// Each tick calls FormControl_Guid.Timer.
        /// </summary>
        internal System.Windows.Forms.Timer timer1;

        public Form_Guid()
        {
            this.InitializeComponent();

            // Registers this instance first, so FormControl_Guid already holds it when Init runs.
            FormControl_Guid.SetForm(this);

            //画面最初の表示更新
            FormControl_Guid.Init();
        }


        /******************************************************************
		*	フォームコントロールクラス	Form_Guid_FormClosing
        *	内容：閉じる
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe private void Form_Guid_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormControl_Guid.Hide();
            // A user close is cancelled and the window is only hidden, so the same instance is
            // reused until Main disposes it.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            FormControl_Guid.Timer();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(34, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "位置を指定してください。などのメッセージ";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form_Guid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 130);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Guid";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form_Guid";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Guid_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
