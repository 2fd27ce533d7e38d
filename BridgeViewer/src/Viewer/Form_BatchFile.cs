/*
 * Provides a borderless, tool-style window that lists batch commands in a ListView and lets the
 * user load, run, stop and save them through bottom buttons, or edit them through a right-click
 * menu. Nearly every event handler forwards directly to a static method on FormControl_Batch. The
 * add and modify menu items differ only in the command keyword string they pass to Pop_AddClick or
 * Pop_ModClick. The constructor registers this instance with FormControl_Batch before calling its
 * Init. Closing the window hides it instead. The only state handled here is the paired wait and
 * no-wait check marks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Viewer
{
    /// <summary>
    /// Form_BatchFile の概要の説明です。
    /// </summary>
    public class Form_BatchFile : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Owns the context menu and the image list, which are created with this container so that
	    /// Dispose releases them together.
	    /// </summary>
	    private System.ComponentModel.IContainer components;
		
        /// <summary>
        /// The controls are internal rather than private, so other types in the assembly can read
        /// and change them directly.
        /// </summary>
        internal ListView listView1;
        private Button button_Load;
        internal ToolStripMenuItem Popup_Add;
        internal ToolStripMenuItem Popup_Mod;
        internal ToolStripMenuItem Popup_Del;
        internal ToolStripMenuItem Popup_Fore;
        internal ToolStripMenuItem Popup_Back;
        internal ToolStripMenuItem Popup_Add_View;
        internal ToolStripMenuItem Popup_Add_Move;
        internal ToolStripMenuItem Popup_Add_Show;
        internal ToolStripMenuItem Popup_Add_Image;
        internal ToolStripMenuItem Popup_Add_File;
        internal ToolStripMenuItem Popup_Add_Option;
        /// <summary>
        /// Starts checked, while its partner Popup_Add_Option_NoWait starts unchecked; the two
        /// click handlers below keep exactly one of the pair checked.
        /// </summary>
        internal ToolStripMenuItem Popup_Add_Option_Wait;
        internal ToolStripMenuItem Popup_Add_Option_NoWait;
        internal ToolStripMenuItem Popup_Mod_View;
        internal ToolStripMenuItem Popup_Mod_View1;
        internal ToolStripMenuItem Popup_Mod_View2;
        internal ToolStripMenuItem Popup_Mod_ViewRef;
        internal ToolStripMenuItem Popup_Mod_Image;
        internal ToolStripMenuItem Popup_Mod_File;
        internal ToolStripMenuItem Popup_Mod_ShowCommand;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_Show;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_NoShow;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_Clear;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_NotClear;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_ModCol;
        internal ToolStripMenuItem Popup_Do;
        internal Panel panel1;
        internal Panel panel2;
        internal Label label1;
        private ImageList imageList1;


        internal ToolStripMenuItem Popup_Mod_Wait;
        internal ToolStripMenuItem Popup_Add_Move1;
        internal Label label_time;
        internal ToolStripMenuItem Popup_AllDel;
        internal ToolStripMenuItem Popup_Add_Option_EdtWaitTime;
        internal Button button_Stop;
        internal Button button_Check;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_All;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_Show_All;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_NoShow_All;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_Clear_All;
        internal ToolStripMenuItem Popup_Mod_ShowCommand_NoClear_All;
        internal ToolStripMenuItem Popup_Add_Show_All;
        internal Button button_Save;
        internal ContextMenuStrip contextMenuStrip1;
        internal ToolStripSeparator toolStripSeparator1;
        internal ToolStripSeparator toolStripSeparator2;
        internal ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem Popup_Mod_ShowCommand_ResetCol;


        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call, not finalization, so the
			// managed components are released only on that path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form dispose runs in both cases to release the window handle.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BatchFile));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button_Stop = new System.Windows.Forms.Button();
            this.label_time = new System.Windows.Forms.Label();
            this.button_Check = new System.Windows.Forms.Button();
            this.button_Load = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Popup_Add = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_View = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Move = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Move1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Show = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Show_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Image = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Option = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Option_Wait = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Option_NoWait = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Add_Option_EdtWaitTime = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Del = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_AllDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Mod = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_View = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_View1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_View2 = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ViewRef = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_Image = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_Show_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_NoShow_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_Clear_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_NoClear_All = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_Show = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_NoShow = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_NotClear = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_ShowCommand_ModCol = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Mod_Wait = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Fore = new System.Windows.Forms.ToolStripMenuItem();
            this.Popup_Back = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Popup_Do = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Popup_Mod_ShowCommand_ResetCol = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button_Stop);
            this.panel1.Controls.Add(this.label_time);
            this.panel1.Controls.Add(this.button_Check);
            this.panel1.Controls.Add(this.button_Load);
            this.panel1.Controls.Add(this.button_Save);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 154);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(621, 44);
            this.panel1.TabIndex = 0;
            // 
            // button_Stop
            // 
            this.button_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Stop.Location = new System.Drawing.Point(471, 7);
            this.button_Stop.Name = "button_Stop";
            this.button_Stop.Size = new System.Drawing.Size(66, 29);
            this.button_Stop.TabIndex = 7;
            this.button_Stop.Text = "中断";
            this.button_Stop.UseVisualStyleBackColor = true;
            this.button_Stop.Click += new System.EventHandler(this.button_Stop_Click);
            // 
            // label_time
            // 
            this.label_time.AutoSize = true;
            this.label_time.Location = new System.Drawing.Point(12, 15);
            this.label_time.Name = "label_time";
            this.label_time.Size = new System.Drawing.Size(93, 12);
            this.label_time.TabIndex = 6;
            this.label_time.Text = "只今の実行時間：";
            // 
            // button_Check
            // 
            this.button_Check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Check.Location = new System.Drawing.Point(471, 7);
            this.button_Check.Name = "button_Check";
            this.button_Check.Size = new System.Drawing.Size(66, 29);
            this.button_Check.TabIndex = 5;
            this.button_Check.Text = "実行";
            this.button_Check.UseVisualStyleBackColor = true;
            this.button_Check.Click += new System.EventHandler(this.button_Check_Click);
            // 
            // button_Load
            // 
            this.button_Load.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Load.Location = new System.Drawing.Point(399, 7);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(66, 29);
            this.button_Load.TabIndex = 5;
            this.button_Load.Text = "読込み";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // button_Save
            // 
            this.button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Save.Location = new System.Drawing.Point(543, 7);
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size(66, 29);
            this.button_Save.TabIndex = 5;
            this.button_Save.Text = "保存";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // listView1
            // 
            this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Location = new System.Drawing.Point(0, 24);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(621, 130);
            this.listView1.TabIndex = 1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Add,
            this.Popup_Add_Option,
            this.Popup_Del,
            this.Popup_AllDel,
            this.toolStripSeparator2,
            this.Popup_Mod,
            this.toolStripSeparator1,
            this.Popup_Fore,
            this.Popup_Back,
            this.toolStripSeparator3,
            this.Popup_Do});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(209, 220);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // Popup_Add
            // 
            this.Popup_Add.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Add_View,
            this.Popup_Add_Move,
            this.Popup_Add_Move1,
            this.Popup_Add_Show,
            this.Popup_Add_Show_All,
            this.Popup_Add_Image,
            this.Popup_Add_File});
            this.Popup_Add.Name = "Popup_Add";
            this.Popup_Add.Size = new System.Drawing.Size(208, 22);
            this.Popup_Add.Text = "コマンド追加";
            // 
            // Popup_Add_View
            // 
            this.Popup_Add_View.Name = "Popup_Add_View";
            this.Popup_Add_View.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_View.Text = "視点設定";
            this.Popup_Add_View.Click += new System.EventHandler(this.Popup_Add_View_Click);
            // 
            // Popup_Add_Move
            // 
            this.Popup_Add_Move.Name = "Popup_Add_Move";
            this.Popup_Add_Move.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_Move.Text = "視点移動";
            this.Popup_Add_Move.Click += new System.EventHandler(this.Popup_Add_Move_Click);
            // 
            // Popup_Add_Move1
            // 
            this.Popup_Add_Move1.Name = "Popup_Add_Move1";
            this.Popup_Add_Move1.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_Move1.Text = "視点移動(参照点固定)";
            this.Popup_Add_Move1.Click += new System.EventHandler(this.Popup_Add_Move1_Click);
            // 
            // Popup_Add_Show
            // 
            this.Popup_Add_Show.Name = "Popup_Add_Show";
            this.Popup_Add_Show.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_Show.Text = "部材表示(単体)";
            this.Popup_Add_Show.Click += new System.EventHandler(this.Popup_Add_Show_Click);
            // 
            // Popup_Add_Show_All
            // 
            this.Popup_Add_Show_All.Name = "Popup_Add_Show_All";
            this.Popup_Add_Show_All.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_Show_All.Text = "部材表示(全部材)";
            this.Popup_Add_Show_All.Click += new System.EventHandler(this.Popup_Add_Show_All_Click);
            // 
            // Popup_Add_Image
            // 
            this.Popup_Add_Image.Name = "Popup_Add_Image";
            this.Popup_Add_Image.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_Image.Text = "画像出力";
            this.Popup_Add_Image.Click += new System.EventHandler(this.Popup_Add_Image_Click);
            // 
            // Popup_Add_File
            // 
            this.Popup_Add_File.Name = "Popup_Add_File";
            this.Popup_Add_File.Size = new System.Drawing.Size(194, 22);
            this.Popup_Add_File.Text = "ファイル照合";
            this.Popup_Add_File.Click += new System.EventHandler(this.Popup_Add_File_Click);
            // 
            // Popup_Add_Option
            // 
            this.Popup_Add_Option.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Add_Option_Wait,
            this.Popup_Add_Option_NoWait,
            this.Popup_Add_Option_EdtWaitTime});
            this.Popup_Add_Option.Name = "Popup_Add_Option";
            this.Popup_Add_Option.Size = new System.Drawing.Size(208, 22);
            this.Popup_Add_Option.Text = "コマンド追加オプション";
            // 
            // Popup_Add_Option_Wait
            // 
            this.Popup_Add_Option_Wait.Checked = true;
            this.Popup_Add_Option_Wait.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Popup_Add_Option_Wait.Name = "Popup_Add_Option_Wait";
            this.Popup_Add_Option_Wait.Size = new System.Drawing.Size(172, 22);
            this.Popup_Add_Option_Wait.Text = "待ち時間を含める";
            this.Popup_Add_Option_Wait.Click += new System.EventHandler(this.Popup_Add_Option_Wait_Click);
            // 
            // Popup_Add_Option_NoWait
            // 
            this.Popup_Add_Option_NoWait.Name = "Popup_Add_Option_NoWait";
            this.Popup_Add_Option_NoWait.Size = new System.Drawing.Size(172, 22);
            this.Popup_Add_Option_NoWait.Text = "待ち時間なし";
            this.Popup_Add_Option_NoWait.Click += new System.EventHandler(this.Popup_Add_Option_NoWait_Click);
            // 
            // Popup_Add_Option_EdtWaitTime
            // 
            this.Popup_Add_Option_EdtWaitTime.Name = "Popup_Add_Option_EdtWaitTime";
            this.Popup_Add_Option_EdtWaitTime.Size = new System.Drawing.Size(172, 22);
            this.Popup_Add_Option_EdtWaitTime.Text = "待ち時間変更";
            this.Popup_Add_Option_EdtWaitTime.Click += new System.EventHandler(this.Popup_Add_Option_EdtWaitTime_Click);
            // 
            // Popup_Del
            // 
            this.Popup_Del.Name = "Popup_Del";
            this.Popup_Del.Size = new System.Drawing.Size(208, 22);
            this.Popup_Del.Text = "コマンド削除";
            this.Popup_Del.Click += new System.EventHandler(this.Popup_Del_Click);
            // 
            // Popup_AllDel
            // 
            this.Popup_AllDel.Name = "Popup_AllDel";
            this.Popup_AllDel.Size = new System.Drawing.Size(208, 22);
            this.Popup_AllDel.Text = "コマンド全削除";
            this.Popup_AllDel.Click += new System.EventHandler(this.Popup_AllDel_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(205, 6);
            // 
            // Popup_Mod
            // 
            this.Popup_Mod.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Mod_View,
            this.Popup_Mod_View1,
            this.Popup_Mod_View2,
            this.Popup_Mod_ViewRef,
            this.Popup_Mod_Image,
            this.Popup_Mod_File,
            this.Popup_Mod_ShowCommand_All,
            this.Popup_Mod_ShowCommand,
            this.Popup_Mod_Wait});
            this.Popup_Mod.Name = "Popup_Mod";
            this.Popup_Mod.Size = new System.Drawing.Size(208, 22);
            this.Popup_Mod.Text = "コマンド編集";
            // 
            // Popup_Mod_View
            // 
            this.Popup_Mod_View.Name = "Popup_Mod_View";
            this.Popup_Mod_View.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_View.Text = "視点更新";
            this.Popup_Mod_View.Click += new System.EventHandler(this.Popup_Mod_View_Click);
            // 
            // Popup_Mod_View1
            // 
            this.Popup_Mod_View1.Name = "Popup_Mod_View1";
            this.Popup_Mod_View1.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_View1.Text = "移動前の視点更新";
            this.Popup_Mod_View1.Click += new System.EventHandler(this.Popup_Mod_View1_Click);
            // 
            // Popup_Mod_View2
            // 
            this.Popup_Mod_View2.Name = "Popup_Mod_View2";
            this.Popup_Mod_View2.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_View2.Text = "移動後の視点更新";
            this.Popup_Mod_View2.Click += new System.EventHandler(this.Popup_Mod_View2_Click);
            // 
            // Popup_Mod_ViewRef
            // 
            this.Popup_Mod_ViewRef.Name = "Popup_Mod_ViewRef";
            this.Popup_Mod_ViewRef.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_ViewRef.Text = "移動時の参照点更新";
            this.Popup_Mod_ViewRef.Click += new System.EventHandler(this.Popup_Mod_ViewRef_Click);
            // 
            // Popup_Mod_Image
            // 
            this.Popup_Mod_Image.Name = "Popup_Mod_Image";
            this.Popup_Mod_Image.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_Image.Text = "画像出力パス設定";
            this.Popup_Mod_Image.Click += new System.EventHandler(this.Popup_Mod_Image_Click);
            // 
            // Popup_Mod_File
            // 
            this.Popup_Mod_File.Name = "Popup_Mod_File";
            this.Popup_Mod_File.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_File.Text = "照合ファイルパス設定";
            this.Popup_Mod_File.Click += new System.EventHandler(this.Popup_Mod_File_Click);
            // 
            // Popup_Mod_ShowCommand_All
            // 
            this.Popup_Mod_ShowCommand_All.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Mod_ShowCommand_Show_All,
            this.Popup_Mod_ShowCommand_NoShow_All,
            this.Popup_Mod_ShowCommand_Clear_All,
            this.Popup_Mod_ShowCommand_NoClear_All});
            this.Popup_Mod_ShowCommand_All.Name = "Popup_Mod_ShowCommand_All";
            this.Popup_Mod_ShowCommand_All.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_ShowCommand_All.Text = "表示コマンド選択(全部材)";
            // 
            // Popup_Mod_ShowCommand_Show_All
            // 
            this.Popup_Mod_ShowCommand_Show_All.Checked = true;
            this.Popup_Mod_ShowCommand_Show_All.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Popup_Mod_ShowCommand_Show_All.Name = "Popup_Mod_ShowCommand_Show_All";
            this.Popup_Mod_ShowCommand_Show_All.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_Show_All.Text = "表示";
            this.Popup_Mod_ShowCommand_Show_All.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_Show_All_Click);
            // 
            // Popup_Mod_ShowCommand_NoShow_All
            // 
            this.Popup_Mod_ShowCommand_NoShow_All.Name = "Popup_Mod_ShowCommand_NoShow_All";
            this.Popup_Mod_ShowCommand_NoShow_All.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_NoShow_All.Text = "非表示";
            this.Popup_Mod_ShowCommand_NoShow_All.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_NoShow_All_Click);
            // 
            // Popup_Mod_ShowCommand_Clear_All
            // 
            this.Popup_Mod_ShowCommand_Clear_All.Name = "Popup_Mod_ShowCommand_Clear_All";
            this.Popup_Mod_ShowCommand_Clear_All.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_Clear_All.Text = "透過";
            this.Popup_Mod_ShowCommand_Clear_All.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_Clear_All_Click);
            // 
            // Popup_Mod_ShowCommand_NoClear_All
            // 
            this.Popup_Mod_ShowCommand_NoClear_All.Name = "Popup_Mod_ShowCommand_NoClear_All";
            this.Popup_Mod_ShowCommand_NoClear_All.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_NoClear_All.Text = "非透過";
            this.Popup_Mod_ShowCommand_NoClear_All.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_NoClear_All_Click);
            // 
            // Popup_Mod_ShowCommand
            // 
            this.Popup_Mod_ShowCommand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Mod_ShowCommand_Show,
            this.Popup_Mod_ShowCommand_NoShow,
            this.Popup_Mod_ShowCommand_Clear,
            this.Popup_Mod_ShowCommand_NotClear,
            this.Popup_Mod_ShowCommand_ModCol,
            this.Popup_Mod_ShowCommand_ResetCol});
            this.Popup_Mod_ShowCommand.Name = "Popup_Mod_ShowCommand";
            this.Popup_Mod_ShowCommand.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_ShowCommand.Text = "表示コマンド選択(単体)";
            // 
            // Popup_Mod_ShowCommand_Show
            // 
            this.Popup_Mod_ShowCommand_Show.Checked = true;
            this.Popup_Mod_ShowCommand_Show.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Popup_Mod_ShowCommand_Show.Name = "Popup_Mod_ShowCommand_Show";
            this.Popup_Mod_ShowCommand_Show.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_Show.Text = "表示";
            this.Popup_Mod_ShowCommand_Show.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_Show_Click);
            // 
            // Popup_Mod_ShowCommand_NoShow
            // 
            this.Popup_Mod_ShowCommand_NoShow.Name = "Popup_Mod_ShowCommand_NoShow";
            this.Popup_Mod_ShowCommand_NoShow.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_NoShow.Text = "非表示";
            this.Popup_Mod_ShowCommand_NoShow.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_NoShow_Click);
            // 
            // Popup_Mod_ShowCommand_Clear
            // 
            this.Popup_Mod_ShowCommand_Clear.Name = "Popup_Mod_ShowCommand_Clear";
            this.Popup_Mod_ShowCommand_Clear.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_Clear.Text = "透過";
            this.Popup_Mod_ShowCommand_Clear.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_Clear_Click);
            // 
            // Popup_Mod_ShowCommand_NotClear
            // 
            this.Popup_Mod_ShowCommand_NotClear.Name = "Popup_Mod_ShowCommand_NotClear";
            this.Popup_Mod_ShowCommand_NotClear.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_NotClear.Text = "非透過";
            this.Popup_Mod_ShowCommand_NotClear.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_NotClear_Click);
            // 
            // Popup_Mod_ShowCommand_ModCol
            // 
            this.Popup_Mod_ShowCommand_ModCol.Name = "Popup_Mod_ShowCommand_ModCol";
            this.Popup_Mod_ShowCommand_ModCol.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_ModCol.Text = "色変更";
            this.Popup_Mod_ShowCommand_ModCol.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_ModCol_Click);
            // 
            // Popup_Mod_Wait
            // 
            this.Popup_Mod_Wait.Name = "Popup_Mod_Wait";
            this.Popup_Mod_Wait.Size = new System.Drawing.Size(218, 22);
            this.Popup_Mod_Wait.Text = "待ち時間設定";
            this.Popup_Mod_Wait.Click += new System.EventHandler(this.Popup_Mod_Wait_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // Popup_Fore
            // 
            this.Popup_Fore.Name = "Popup_Fore";
            this.Popup_Fore.Size = new System.Drawing.Size(208, 22);
            this.Popup_Fore.Text = "コマンド前へ";
            this.Popup_Fore.Click += new System.EventHandler(this.Popup_Fore_Click);
            // 
            // Popup_Back
            // 
            this.Popup_Back.Name = "Popup_Back";
            this.Popup_Back.Size = new System.Drawing.Size(208, 22);
            this.Popup_Back.Text = "コマンド後へ";
            this.Popup_Back.Click += new System.EventHandler(this.Popup_Back_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(205, 6);
            // 
            // Popup_Do
            // 
            this.Popup_Do.Name = "Popup_Do";
            this.Popup_Do.Size = new System.Drawing.Size(208, 22);
            this.Popup_Do.Text = "コマンド確認";
            this.Popup_Do.Click += new System.EventHandler(this.Popup_Do_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "時計.png");
            this.imageList1.Images.SetKeyName(1, "視点セット.png");
            this.imageList1.Images.SetKeyName(2, "視点移動.png");
            this.imageList1.Images.SetKeyName(3, "表示切替.png");
            this.imageList1.Images.SetKeyName(4, "画像保存.png");
            this.imageList1.Images.SetKeyName(5, "ファイル比較.png");
            this.imageList1.Images.SetKeyName(6, "その他.png");
            this.imageList1.Images.SetKeyName(7, "Batch_time.png");
            this.imageList1.Images.SetKeyName(8, "Batch_View.png");
            this.imageList1.Images.SetKeyName(9, "Batch_Move.png");
            this.imageList1.Images.SetKeyName(10, "Batch_Show.png");
            this.imageList1.Images.SetKeyName(11, "Batch_Image.png");
            this.imageList1.Images.SetKeyName(12, "Batch_File.png");
            this.imageList1.Images.SetKeyName(13, "Batch_Other.png");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "アニメーション";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(621, 24);
            this.panel2.TabIndex = 3;
            // 
            // Popup_Mod_ShowCommand_ResetCol
            // 
            this.Popup_Mod_ShowCommand_ResetCol.Name = "Popup_Mod_ShowCommand_ResetCol";
            this.Popup_Mod_ShowCommand_ResetCol.Size = new System.Drawing.Size(152, 22);
            this.Popup_Mod_ShowCommand_ResetCol.Text = "色復元";
            this.Popup_Mod_ShowCommand_ResetCol.Click += new System.EventHandler(this.Popup_Mod_ShowCommand_ResetCol_Click);
            // 
            // Form_BatchFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 198);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_BatchFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "バッチファイル";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_BatchFile_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        public Form_BatchFile()
		{
		//
		// Windows フォーム デザイナ サポートに必要です。
		//
            InitializeComponent();

			// SetForm comes before Init, so Init runs with this form already registered on
			// FormControl_Batch.
			FormControl_Batch.SetForm(this);
            FormControl_Batch.Init();
        }
        #region 





        private void Form_BatchFile_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form is hidden and the close is cancelled, so this instance and its list
            // contents survive the user closing the window and can be shown again.
            FormControl_Batch.Hide();

            e.Cancel = true;
        }

        #endregion


        #region イベント

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handlers in this region hold no logic of their own; each one delegates to the
            // matching FormControl_Batch method.
            FormControl_Batch.listView1_SelectedIndexChanged();
        }

        private void button_Load_Click(object sender, EventArgs e)
        {
            FormControl_Batch.BitBtn_FileLoadClick();
        }

        private void button_Check_Click(object sender, EventArgs e)
        {
            // The run button and the save button call FormControl_Batch methods named BitBtn3Click
            // and BitBtn5Click, not names that match the buttons.
            FormControl_Batch.BitBtn3Click();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            FormControl_Batch.button_Stop_Click();
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            FormControl_Batch.BitBtn5Click();
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Fires each time the menu is about to open, before it appears, so PopupControl can
            // adjust the items; e.Cancel is left untouched, so the menu always opens.
            FormControl_Batch.PopupControl();
        }

        private void Popup_Do_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Check_One();
        }

        private void Popup_Del_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_DelClick();
        }

        private void Popup_AllDel_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_AllDelClick();
        }

        private void Popup_Add_View_Click(object sender, EventArgs e)
        {
            // The keyword selects the command type to add. MOVEVIEW_2 backs the plain view move,
            // while MOVEVIEW_1 backs the move with the reference point fixed.
            FormControl_Batch.Pop_AddClick("SETVIEW");
        }

        private void Popup_Add_Move_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_AddClick("MOVEVIEW_2");
        }

        private void Popup_Add_Move1_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_AddClick("MOVEVIEW_1");
        }



        private void Popup_Add_File_Click(object sender, EventArgs e)
        {
            // The keyword is spelled BATHCHECK, and Popup_Mod_File_Click passes the identical
            // string, so any change must be made in both places.
            FormControl_Batch.Pop_AddClick("BATHCHECK");
        }

        private void Popup_Add_Image_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_AddClick("IMAGEOUTPUT");
        }

        private void Popup_Add_Show_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_AddClick("SHOW");
        }

        private void Popup_Add_Show_All_Click(object sender, EventArgs e)
        {
            // ALLSHOW is also the keyword Popup_Mod_ShowCommand_Show_All_Click passes to
            // Pop_ModClick, so add and modify share this string.
            FormControl_Batch.Pop_AddClick("ALLSHOW");
        }

        private void Popup_Add_Option_Wait_Click(object sender, EventArgs e)
        {
            // Setting both flags keeps the pair exclusive. Clicking the item that is already
            // checked leaves the state as it was.
            Popup_Add_Option_Wait.Checked = true;
            Popup_Add_Option_NoWait.Checked = false;
        }


        private void Popup_Add_Option_NoWait_Click(object sender, EventArgs e)
        {
            Popup_Add_Option_Wait.Checked = false;
            Popup_Add_Option_NoWait.Checked = true;
        }

        private void Popup_Add_Option_EdtWaitTime_Click(object sender, EventArgs e)
        {
            // The wait-time editor is handled entirely by FormControl_Batch; this form keeps no
            // wait value of its own.
            FormControl_Batch.Popup_Add_Option_EdtWaitTime_Click();
        }

        private void Popup_Mod_View_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("SETVIEW");
        }

        private void Popup_Mod_View1_Click(object sender, EventArgs e)
        {
            // These three literals differ only in their trailing spaces: one here, two for the
            // after-move view, three for the reference point. Trimming or retyping them would make
            // the three menu items pass indistinguishable arguments.
            FormControl_Batch.Pop_ModClick("MOVEVIEW_1 ");
        }

        private void Popup_Mod_View2_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("MOVEVIEW_1  ");
        }

        private void Popup_Mod_ViewRef_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("MOVEVIEW_1   ");
        }

        private void Popup_Mod_ShowCommand_Show_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("SHOW");
        }

        private void Popup_Mod_ShowCommand_NoShow_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("NOSHOW");
        }

        private void Popup_Mod_ShowCommand_Clear_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("CLEAR");
        }

        private void Popup_Mod_ShowCommand_NotClear_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("NOCLEAR");
        }

        private void Popup_Mod_ShowCommand_ModCol_Click(object sender, EventArgs e)
        {
            // COLOR and RESET_COLOR are used only on the single-member modify path; the
            // all-members submenu has no color entries.
            FormControl_Batch.Pop_ModClick("COLOR");
        }
        private void Popup_Mod_ShowCommand_ResetCol_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("RESET_COLOR");
        }
        private void Popup_Mod_ShowCommand_Show_All_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("ALLSHOW");
        }

        private void Popup_Mod_ShowCommand_NoShow_All_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("ALLNOSHOW");
        }

        private void Popup_Mod_ShowCommand_Clear_All_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("ALLCLEAR");
        }

        private void Popup_Mod_ShowCommand_NoClear_All_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("ALLNOCLEAR");
        }

        private void Popup_Mod_File_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("BATHCHECK");
        }

        private void Popup_Mod_Image_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_ModClick("IMAGEOUTPUT");
        }

        private void Popup_Mod_Wait_Click(object sender, EventArgs e)
        {
            // The keyword carries a trailing space, so it differs from a bare WAIT string.
            FormControl_Batch.Pop_ModClick("WAIT ");
        }

        private void Popup_Fore_Click(object sender, EventArgs e)
        {
            // Fore and Back move the selected command one position earlier or later, as the menu
            // texts say; the reordering itself happens in Pop_Item_Prev and Pop_Item_Next.
            FormControl_Batch.Pop_Item_Prev();
        }

        private void Popup_Back_Click(object sender, EventArgs e)
        {
            FormControl_Batch.Pop_Item_Next();
        }



        #endregion

    }
}
