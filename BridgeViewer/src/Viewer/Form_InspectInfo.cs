/*
 * Shows inspection information in a split window: a read-only property grid on the left, and on
 * the right a photo with Back and Next buttons and a count label. Every event handler passes
 * straight to static methods of FormControl_InspectInfo. The form holds no viewing state of its
 * own; its controls are internal so that controller can fill and update them. The constructor
 * registers the instance with the controller before calling Init. A user close only hides the
 * form, so one instance is reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Viewer
{
    //--------------------------------------------------------------------------------------
    /// <summary>
    /// 点検情報フォームクラス
    /// </summary>
    //--------------------------------------------------------------------------------------
    public class Form_InspectInfo : Form
    {       
        /// <summary>
        /// Designer container that owns contextMenuStrip1; Dispose releases it along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only grid with single, full-row selection; users cannot add or delete rows, so its
        /// contents come only from code.
        /// </summary>
        internal System.Windows.Forms.DataGridView DetailDataGridView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Fills the space between the panel5 header and the panel1 button bar. Right-click opens
        /// contextMenuStrip1, and resizing or double-clicking is passed to the controller.
        /// </summary>
        internal System.Windows.Forms.PictureBox InspectPictureBox;
        internal System.Windows.Forms.Panel panel5;
        internal System.Windows.Forms.Label PicLabel;
        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Label label1;
        /// <summary>
        /// Docked left in panel1, with button_Next docked right and label_Count filling the space
        /// between them.
        /// </summary>
        internal System.Windows.Forms.Button button_Back;
        internal System.Windows.Forms.Button button_Next;
        /// <summary>
        /// Starts as "0/0" until the controller sets it.
        /// </summary>
        internal System.Windows.Forms.Label label_Count;
        /// <summary>
        /// Holds the single item MenuItem_ShowImage, and is attached only to InspectPictureBox.
        /// </summary>
        internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem MenuItem_ShowImage;

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //--------------------------------------------------------------------------------------
        public Form_InspectInfo()
        {
            // SetForm is called before Init, so this instance is already registered with the
            // controller when Init runs.
            InitializeComponent();
            FormControl_InspectInfo.SetForm(this);
            FormControl_InspectInfo.Init() ;
        }


        //--------------------------------------------------------------------------------------
        /// <summary>
        /// FormClosingイベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        //--------------------------------------------------------------------------------------
        private void Form_InspectInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close is cancelled and the form is only hidden. The same instance, and its
            // controls, stay alive for the next time it is shown.
            FormControl_InspectInfo.Hide();
            // Hide runs whatever the close reason is, but only a user close is cancelled; other
            // reasons let the close go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
                e.Cancel = true ; 
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 写真表示領域のサイズ変更イベント
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        //--------------------------------------------------------------------------------------
        private void InspectPictureBox_SizeChanged(object sender, EventArgs e)
        {
            // The photo area reports every resize to the controller, so the displayed picture can
            // be redrawn for the new size.
            FormControl_InspectInfo.InspectPictureBox_SizeChanged();
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 【前へ】ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        //--------------------------------------------------------------------------------------
        private void button_Back_Click(object sender, EventArgs e)
        {
            // The form keeps no photo list or index of its own, so moving between photos is left
            // entirely to the controller.
            FormControl_InspectInfo.ModImageBack();
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// 【次へ】ボタン押下
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        //--------------------------------------------------------------------------------------
        private void button_Next_Click(object sender, EventArgs e)
        {
            FormControl_InspectInfo.ModImageNext();
        }
        /// <summary>
        /// Double-clicking the photo area is passed to the controller with no arguments.
        /// </summary>
        private void InspectPictureBox_DoubleClick(object sender, EventArgs e)
        {
            FormControl_InspectInfo.InspectPictureBox_DoubleClick();
        }
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // The controller's return value decides whether the menu opens: true cancels it, so no
            // menu appears.
            e.Cancel = FormControl_InspectInfo.Popup_Opening();
        }
        private void MenuItem_ShowImage_Click(object sender, EventArgs e)
        {
            // Runs only when the menu was allowed to open, that is, when Popup_Opening returned
            // false.
            FormControl_InspectInfo.Popup_ShowImage();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, which owns contextMenuStrip1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs even when disposing is false, so the base form always gets to release its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// フォーム構成の初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DetailDataGridView = new System.Windows.Forms.DataGridView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.InspectPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Count = new System.Windows.Forms.Label();
            this.button_Back = new System.Windows.Forms.Button();
            this.button_Next = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.PicLabel = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItem_ShowImage = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.DetailDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InspectPictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DetailDataGridView
            // 
            this.DetailDataGridView.AllowUserToAddRows = false;
            this.DetailDataGridView.AllowUserToDeleteRows = false;
            this.DetailDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DetailDataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DetailDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DetailDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailDataGridView.Location = new System.Drawing.Point(0, 32);
            this.DetailDataGridView.MultiSelect = false;
            this.DetailDataGridView.Name = "DetailDataGridView";
            this.DetailDataGridView.ReadOnly = true;
            this.DetailDataGridView.RowTemplate.Height = 21;
            this.DetailDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DetailDataGridView.Size = new System.Drawing.Size(227, 303);
            this.DetailDataGridView.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.DetailDataGridView);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.InspectPictureBox);
            this.splitContainer1.Panel2.Controls.Add(this.panel1);
            this.splitContainer1.Panel2.Controls.Add(this.panel5);
            this.splitContainer1.Size = new System.Drawing.Size(468, 335);
            this.splitContainer1.SplitterDistance = 227;
            this.splitContainer1.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227, 32);
            this.panel2.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "プロパティ";
            // 
            // InspectPictureBox
            // 
            this.InspectPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.InspectPictureBox.ContextMenuStrip = this.contextMenuStrip1;
            this.InspectPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InspectPictureBox.Location = new System.Drawing.Point(0, 32);
            this.InspectPictureBox.Name = "InspectPictureBox";
            this.InspectPictureBox.Size = new System.Drawing.Size(237, 265);
            this.InspectPictureBox.TabIndex = 2;
            this.InspectPictureBox.TabStop = false;
            this.InspectPictureBox.SizeChanged += new System.EventHandler(this.InspectPictureBox_SizeChanged);
            this.InspectPictureBox.DoubleClick += new System.EventHandler(this.InspectPictureBox_DoubleClick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.label_Count);
            this.panel1.Controls.Add(this.button_Back);
            this.panel1.Controls.Add(this.button_Next);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 297);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 38);
            this.panel1.TabIndex = 5;
            // 
            // label_Count
            // 
            this.label_Count.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Count.Location = new System.Drawing.Point(43, 0);
            this.label_Count.Name = "label_Count";
            this.label_Count.Size = new System.Drawing.Size(151, 38);
            this.label_Count.TabIndex = 3;
            this.label_Count.Text = "0/0";
            this.label_Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_Back
            // 
            this.button_Back.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_Back.Location = new System.Drawing.Point(0, 0);
            this.button_Back.Name = "button_Back";
            this.button_Back.Size = new System.Drawing.Size(43, 38);
            this.button_Back.TabIndex = 2;
            this.button_Back.Text = "前へ";
            this.button_Back.UseVisualStyleBackColor = true;
            this.button_Back.Click += new System.EventHandler(this.button_Back_Click);
            // 
            // button_Next
            // 
            this.button_Next.Dock = System.Windows.Forms.DockStyle.Right;
            this.button_Next.Location = new System.Drawing.Point(194, 0);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(43, 38);
            this.button_Next.TabIndex = 2;
            this.button_Next.Text = "次へ";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.Control;
            this.panel5.Controls.Add(this.PicLabel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(237, 32);
            this.panel5.TabIndex = 4;
            // 
            // PicLabel
            // 
            this.PicLabel.AutoSize = true;
            this.PicLabel.Location = new System.Drawing.Point(12, 9);
            this.PicLabel.Name = "PicLabel";
            this.PicLabel.Size = new System.Drawing.Size(53, 12);
            this.PicLabel.TabIndex = 1;
            this.PicLabel.Text = "変状写真";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_ShowImage});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // MenuItem_ShowImage
            // 
            this.MenuItem_ShowImage.Name = "MenuItem_ShowImage";
            this.MenuItem_ShowImage.Size = new System.Drawing.Size(152, 22);
            this.MenuItem_ShowImage.Text = "画像表示";
            this.MenuItem_ShowImage.Click += new System.EventHandler(this.MenuItem_ShowImage_Click);
            // 
            // Form_InspectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 335);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_InspectInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "点検情報";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_InspectInfo_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.DetailDataGridView)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InspectPictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
