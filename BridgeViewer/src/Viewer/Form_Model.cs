/*
 * A borderless WinForms panel that holds four tree views (placed members, hit members and copied
 * members on three tabs, plus an inspection tree), three context menus and a category combo box.
 * Tree selections, menu openings and most menu clicks are forwarded to static methods of
 * FormControl_CopyModel; one menu click goes to FormControl_Hit. The constructor registers the
 * form with FormControl_CopyModel before calling its Init. Closing the form is cancelled, so the
 * same instance stays alive and is only hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
    public class Form_Model : Form
    {
        /// <summary>
        /// Owns the three context menus and two image lists created with it, and Dispose releases
        /// them through this container.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Controls are internal rather than private, so other classes in the assembly can read and
        /// change them directly.
        /// </summary>
        internal Panel panel1;
        private Label label1;
        internal TabControl tabControl1;
        internal TabPage tabPage1;
        internal TabPage tabPage2;
        internal TabPage tabPage3;
        private ImageList imageList1;
        private ImageList imageList2;
        internal ContextMenuStrip contextMenuStrip1;
        internal ToolStripMenuItem Popup_Show;
        internal ToolStripMenuItem Popup_NoShow;
        internal ToolStripMenuItem Popup_Clear;
        internal ToolStripMenuItem Popup_NotClear;
        private ToolStripSeparator toolStripSeparator1;
        internal ToolStripMenuItem Popup_Pick;
        internal ToolStripMenuItem Popup_Zoom;
        internal ContextMenuStrip contextMenuStrip2;
        internal ToolStripMenuItem Popup_Size;
        internal ToolStripMenuItem Popup_MoveOpt;
        internal ToolStripMenuItem Popup_Reput;
        internal ToolStripMenuItem Popup_Del;
        internal ToolStripMenuItem Popup_Size_Wid;
        internal ToolStripMenuItem Popup_Size_Hgt;
        internal ToolStripMenuItem Popup_Size_Dpt;
        internal ToolStripMenuItem Popup_MoveCopy;
        internal ToolStripMenuItem Popup_DelCopy;
        internal ToolStripMenuItem Popup_ShowOpt;
        internal ToolStripMenuItem Popup_ShowOpt_NoShow;
        internal ToolStripMenuItem Popup_MoveCopy_X;
        internal ToolStripMenuItem Popup_MoveCopy_Y;
        internal ToolStripMenuItem Popup_MoveCopy_Z;
        internal ToolStripMenuItem Popup_ShowOpt_Clear;
        internal ToolStripMenuItem Popup_MoveOpt_Move;
        internal ToolStripMenuItem Popup_MoveOpt_Angle;
        internal ToolStripMenuItem Popup_MoveOpt_AngleLocate;
        internal ToolStripMenuItem Popup_MoveOpt_InitDir;
        internal ToolStripMenuItem Popup_MoveOpt_Help;
        internal ContextMenuStrip contextMenuStrip3;
        internal ToolStripMenuItem Popup_Copy;
        internal ToolStripMenuItem Popup_Move;
        internal ToolStripSeparator toolStripSeparator3;
        internal BridgeViewer.MultiSelectTreeview treeView_Put;
        internal TreeView treeView_BeHit;
        internal TreeView treeView_Copy;
        internal BridgeViewer.MultiSelectTreeview treeView_Inspect;
        internal Panel panel_Inspect;
        private Label label3;
        internal ComboBox comboBox_Type;

        public Form_Model()
        {
            // SetForm gets the form only after InitializeComponent has built every control, and
            // Init runs only after that registration.
            InitializeComponent();
            FormControl_CopyModel.SetForm(this);
            FormControl_CopyModel.Init();
        }

        private void Form_Model_FormClosing(object sender, FormClosingEventArgs e)
        {
            FormControl_CopyModel.Hide();
            // Cancelling the close stops the form from being disposed, so it can be shown again
            // later with its trees intact.
            e.Cancel = true;
        }

        private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo entry picks a grouping order for the inspection tree, so the tree is
            // rebuilt on every change of selection.
            FormControl_CopyModel.FormControl_CopyModel_Form_Reset_Tree_Inspect();
        }
        private void treeView_Put_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // All four trees share this single click routine, and each passes its own field by
            // reference.
            FormControl_CopyModel.TreeView1Click(ref treeView_Put);
        }

        private void treeView_BeHit_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FormControl_CopyModel.TreeView1Click(ref treeView_BeHit);
        }

        private void treeView_Copy_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FormControl_CopyModel.TreeView1Click(ref treeView_Copy);
        }

        private void treeView_InspectRank_AfterSelect(object sender, TreeViewEventArgs e)
        {
            FormControl_CopyModel.TreeView1Click(ref treeView_Inspect);
        }

        /// <summary>
        /// These empty handlers are still wired up in InitializeComponent, so removing one means
        /// removing that subscription too.
        /// </summary>
        private void treeView_Put_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeView_BeHit_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeView_Copy_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void treeView_InspectRank_MouseDown(object sender, MouseEventArgs e)
        {
        }


        private void treeView_InspectType_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #region 選択部分の右クリック操作
        /// <summary>
        /// Raised just before contextMenuStrip1 opens, on either treeView_Put or treeView_Inspect,
        /// because both trees use this menu.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FormControl_CopyModel.PopupMenuOpening();
        }

        private void Popup_Show_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N5Click();
        }


        private void Popup_NoShow_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N7Click();
        }


        private void Popup_Clear_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N8Click();
        }


        private void Popup_NotClear_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N10Click();
        }



        private void Popup_Pick_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N3D1Click();
        }

        private void Popup_Zoom_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N3D2Click();
        }

        private void Popup_Size_Wid_Click(object sender, EventArgs e)
        {
            // The argument selects the dimension, matching the menu text: 0 is width, 1 is height
            // and 2 is depth.
            FormControl_CopyModel.PopUpModSize(0);
        }

        private void Popup_Size_Hgt_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.PopUpModSize(1);
        }

        private void Popup_Size_Dpt_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.PopUpModSize(2);
        }

        private void Popup_Reput_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.SetEditReputMode();
        }

        private void Popup_Del_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.Popup_Delete();
        }
        private void Popup_Move_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.SetEditMoveMode();
        }
        private void Popup_MoveOpt_Move_Click(object sender, EventArgs e)
        {
            // The argument matches the submenu order: 0 sets the move step, 1 sets the rotation
            // step and 2 sets the placement angle.
            FormControl_CopyModel.PopupSet(0);
        }

        private void Popup_MoveOpt_Angle_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.PopupSet(1);
        }

        private void Popup_MoveOpt_AngleLocate_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.PopupSet(2);
        }

        private void Popup_MoveOpt_InitDir_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.PopupInitAngle();
        }

        private void Popup_MoveOpt_Help_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region 配置部分の右クリック操作
        /// <summary>
        /// contextMenuStrip2 is attached to both tabControl1 and treeView_Copy, so this runs when
        /// either one is right-clicked.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FormControl_CopyModel.PopupMenu1Popup();
        }

        private void Popup_DelCopy_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.N1Click();
        }

        private void Popup_MoveCopy_X_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.MoveCopyX();
        }

        private void Popup_MoveCopy_Y_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.MoveCopyZ(); //Y,Zを間違っている為、とりあえず宣言をMoveCopyY逆にする
        }

        private void Popup_MoveCopy_Z_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.MoveCopyY(); //Y,Zを間違っている為、とりあえず宣言をMoveCopyZ逆にする
        }

        private void Popup_ShowOpt_Clear_Click(object sender, EventArgs e)
        {
            // true asks for the base member to be shown translucent, and false asks for it to be
            // hidden.
            FormControl_CopyModel.ModShowStateCopyBaseModel(true);
        }

        private void Popup_ShowOpt_NoShow_Click(object sender, EventArgs e)
        {
            FormControl_CopyModel.ModShowStateCopyBaseModel(false);
        }
        #endregion

        #region 被干渉部材の右クリック操作
        private void contextMenuStrip3_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FormControl_CopyModel.PopupMenu2Popup();
        }

        private void Popup_Copy_Click(object sender, EventArgs e)
        {
            // This is the only handler in the form that calls FormControl_Hit rather than
            // FormControl_CopyModel.
            FormControl_Hit.Popup_Move2Click();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent did not run, so the null check
            // protects disposal of a partly built form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the whole layout. The put and inspection trees use imageList2 and
        /// contextMenuStrip1. The hit-member tree uses imageList1 and contextMenuStrip3, and the
        /// copy tree uses imageList1 with contextMenuStrip2. Each tree starts at image index 0. The
        /// step and angle values shown in the move-settings menu texts are only initial labels, and
        /// the trees' SelectedNodes lists are loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Model));
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.Popup_Show = new ToolStripMenuItem();
            this.Popup_NoShow = new ToolStripMenuItem();
            this.Popup_Clear = new ToolStripMenuItem();
            this.Popup_NotClear = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.Popup_Pick = new ToolStripMenuItem();
            this.Popup_Zoom = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.Popup_Size = new ToolStripMenuItem();
            this.Popup_Size_Wid = new ToolStripMenuItem();
            this.Popup_Size_Hgt = new ToolStripMenuItem();
            this.Popup_Size_Dpt = new ToolStripMenuItem();
            this.Popup_Move = new ToolStripMenuItem();
            this.Popup_MoveOpt = new ToolStripMenuItem();
            this.Popup_MoveOpt_Move = new ToolStripMenuItem();
            this.Popup_MoveOpt_Angle = new ToolStripMenuItem();
            this.Popup_MoveOpt_AngleLocate = new ToolStripMenuItem();
            this.Popup_MoveOpt_InitDir = new ToolStripMenuItem();
            this.Popup_MoveOpt_Help = new ToolStripMenuItem();
            this.Popup_Reput = new ToolStripMenuItem();
            this.Popup_Del = new ToolStripMenuItem();
            this.imageList2 = new ImageList(this.components);
            this.tabControl1 = new TabControl();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.Popup_MoveCopy = new ToolStripMenuItem();
            this.Popup_MoveCopy_X = new ToolStripMenuItem();
            this.Popup_MoveCopy_Y = new ToolStripMenuItem();
            this.Popup_MoveCopy_Z = new ToolStripMenuItem();
            this.Popup_DelCopy = new ToolStripMenuItem();
            this.Popup_ShowOpt = new ToolStripMenuItem();
            this.Popup_ShowOpt_Clear = new ToolStripMenuItem();
            this.Popup_ShowOpt_NoShow = new ToolStripMenuItem();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.treeView_BeHit = new TreeView();
            this.contextMenuStrip3 = new ContextMenuStrip(this.components);
            this.Popup_Copy = new ToolStripMenuItem();
            this.imageList1 = new ImageList(this.components);
            this.tabPage3 = new TabPage();
            this.treeView_Copy = new TreeView();
            this.panel_Inspect = new Panel();
            this.label3 = new Label();
            this.comboBox_Type = new ComboBox();
            this.treeView_Put = new BridgeViewer.MultiSelectTreeview();
            this.treeView_Inspect = new BridgeViewer.MultiSelectTreeview();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panel_Inspect.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.ControlDark;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(263, 24);
            this.panel1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(68, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "サブレイヤー";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.Popup_Show,
            this.Popup_NoShow,
            this.Popup_Clear,
            this.Popup_NotClear,
            this.toolStripSeparator1,
            this.Popup_Pick,
            this.Popup_Zoom,
            this.toolStripSeparator3,
            this.Popup_Size,
            this.Popup_Move,
            this.Popup_MoveOpt,
            this.Popup_Reput,
            this.Popup_Del});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 258);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // Popup_Show
            // 
            this.Popup_Show.Name = "Popup_Show";
            this.Popup_Show.Size = new Size(152, 22);
            this.Popup_Show.Text = "表示";
            this.Popup_Show.Click += new EventHandler(this.Popup_Show_Click);
            // 
            // Popup_NoShow
            // 
            this.Popup_NoShow.Name = "Popup_NoShow";
            this.Popup_NoShow.Size = new Size(152, 22);
            this.Popup_NoShow.Text = "非表示";
            this.Popup_NoShow.Click += new EventHandler(this.Popup_NoShow_Click);
            // 
            // Popup_Clear
            // 
            this.Popup_Clear.Name = "Popup_Clear";
            this.Popup_Clear.Size = new Size(152, 22);
            this.Popup_Clear.Text = "透過";
            this.Popup_Clear.Click += new EventHandler(this.Popup_Clear_Click);
            // 
            // Popup_NotClear
            // 
            this.Popup_NotClear.Name = "Popup_NotClear";
            this.Popup_NotClear.Size = new Size(152, 22);
            this.Popup_NotClear.Text = "非透過";
            this.Popup_NotClear.Click += new EventHandler(this.Popup_NotClear_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(149, 6);
            // 
            // Popup_Pick
            // 
            this.Popup_Pick.Name = "Popup_Pick";
            this.Popup_Pick.Size = new Size(152, 22);
            this.Popup_Pick.Text = "3D上で特定";
            this.Popup_Pick.Click += new EventHandler(this.Popup_Pick_Click);
            // 
            // Popup_Zoom
            // 
            this.Popup_Zoom.Name = "Popup_Zoom";
            this.Popup_Zoom.Size = new Size(152, 22);
            this.Popup_Zoom.Text = "3D上でズーム";
            this.Popup_Zoom.Click += new EventHandler(this.Popup_Zoom_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(149, 6);
            // 
            // Popup_Size
            // 
            this.Popup_Size.DropDownItems.AddRange(new ToolStripItem[] {
            this.Popup_Size_Wid,
            this.Popup_Size_Hgt,
            this.Popup_Size_Dpt});
            this.Popup_Size.Name = "Popup_Size";
            this.Popup_Size.Size = new Size(152, 22);
            this.Popup_Size.Text = "サイズ変更";
            // 
            // Popup_Size_Wid
            // 
            this.Popup_Size_Wid.Name = "Popup_Size_Wid";
            this.Popup_Size_Wid.Size = new Size(100, 22);
            this.Popup_Size_Wid.Text = "幅";
            this.Popup_Size_Wid.Click += new EventHandler(this.Popup_Size_Wid_Click);
            // 
            // Popup_Size_Hgt
            // 
            this.Popup_Size_Hgt.Name = "Popup_Size_Hgt";
            this.Popup_Size_Hgt.Size = new Size(100, 22);
            this.Popup_Size_Hgt.Text = "高さ";
            this.Popup_Size_Hgt.Click += new EventHandler(this.Popup_Size_Hgt_Click);
            // 
            // Popup_Size_Dpt
            // 
            this.Popup_Size_Dpt.Name = "Popup_Size_Dpt";
            this.Popup_Size_Dpt.Size = new Size(100, 22);
            this.Popup_Size_Dpt.Text = "奥行";
            this.Popup_Size_Dpt.Click += new EventHandler(this.Popup_Size_Dpt_Click);
            // 
            // Popup_Move
            // 
            this.Popup_Move.Name = "Popup_Move";
            this.Popup_Move.Size = new Size(152, 22);
            this.Popup_Move.Text = "移動";
            this.Popup_Move.Click += new EventHandler(this.Popup_Move_Click);
            // 
            // Popup_MoveOpt
            // 
            this.Popup_MoveOpt.DropDownItems.AddRange(new ToolStripItem[] {
            this.Popup_MoveOpt_Move,
            this.Popup_MoveOpt_Angle,
            this.Popup_MoveOpt_AngleLocate,
            this.Popup_MoveOpt_InitDir,
            this.Popup_MoveOpt_Help});
            this.Popup_MoveOpt.Name = "Popup_MoveOpt";
            this.Popup_MoveOpt.Size = new Size(152, 22);
            this.Popup_MoveOpt.Text = "移動設定";
            // 
            // Popup_MoveOpt_Move
            // 
            this.Popup_MoveOpt_Move.Name = "Popup_MoveOpt_Move";
            this.Popup_MoveOpt_Move.Size = new Size(220, 22);
            this.Popup_MoveOpt_Move.Text = "移動量を設定(現在10mm)";
            this.Popup_MoveOpt_Move.Click += new EventHandler(this.Popup_MoveOpt_Move_Click);
            // 
            // Popup_MoveOpt_Angle
            // 
            this.Popup_MoveOpt_Angle.Name = "Popup_MoveOpt_Angle";
            this.Popup_MoveOpt_Angle.Size = new Size(220, 22);
            this.Popup_MoveOpt_Angle.Text = "回転量を設定(現在5度)";
            this.Popup_MoveOpt_Angle.Click += new EventHandler(this.Popup_MoveOpt_Angle_Click);
            // 
            // Popup_MoveOpt_AngleLocate
            // 
            this.Popup_MoveOpt_AngleLocate.Name = "Popup_MoveOpt_AngleLocate";
            this.Popup_MoveOpt_AngleLocate.Size = new Size(220, 22);
            this.Popup_MoveOpt_AngleLocate.Text = "配置角度変更(現在0度)";
            this.Popup_MoveOpt_AngleLocate.Click += new EventHandler(this.Popup_MoveOpt_AngleLocate_Click);
            // 
            // Popup_MoveOpt_InitDir
            // 
            this.Popup_MoveOpt_InitDir.Name = "Popup_MoveOpt_InitDir";
            this.Popup_MoveOpt_InitDir.Size = new Size(220, 22);
            this.Popup_MoveOpt_InitDir.Text = "回転の初期化";
            this.Popup_MoveOpt_InitDir.Click += new EventHandler(this.Popup_MoveOpt_InitDir_Click);
            // 
            // Popup_MoveOpt_Help
            // 
            this.Popup_MoveOpt_Help.Name = "Popup_MoveOpt_Help";
            this.Popup_MoveOpt_Help.Size = new Size(220, 22);
            this.Popup_MoveOpt_Help.Text = "ヘルプ";
            this.Popup_MoveOpt_Help.Visible = false;
            this.Popup_MoveOpt_Help.Click += new EventHandler(this.Popup_MoveOpt_Help_Click);
            // 
            // Popup_Reput
            // 
            this.Popup_Reput.Name = "Popup_Reput";
            this.Popup_Reput.Size = new Size(152, 22);
            this.Popup_Reput.Text = "再配置";
            this.Popup_Reput.Click += new EventHandler(this.Popup_Reput_Click);
            // 
            // Popup_Del
            // 
            this.Popup_Del.Name = "Popup_Del";
            this.Popup_Del.Size = new Size(152, 22);
            this.Popup_Del.Text = "削除";
            this.Popup_Del.Click += new EventHandler(this.Popup_Del_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(1, "非表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(2, "表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(3, "非表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(4, "ルート16_24.bmp");
            this.imageList2.Images.SetKeyName(5, "データ16_24.bmp");
            this.imageList2.Images.SetKeyName(6, "アイテム16_24.bmp");
            this.imageList2.Images.SetKeyName(7, "配置物_表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(8, "配置物_非表示非透過16_24.bmp");
            this.imageList2.Images.SetKeyName(9, "配置物_表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(10, "配置物_非表示透過16_24.bmp");
            this.imageList2.Images.SetKeyName(11, "データ16_24.bmp");
            // 
            // tabControl1
            // 
            this.tabControl1.ContextMenuStrip = this.contextMenuStrip2;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(14, 84);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(222, 96);
            this.tabControl1.TabIndex = 4;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] {
            this.Popup_MoveCopy,
            this.Popup_DelCopy,
            this.Popup_ShowOpt});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new Size(137, 70);
            this.contextMenuStrip2.Opening += new CancelEventHandler(this.contextMenuStrip2_Opening);
            // 
            // Popup_MoveCopy
            // 
            this.Popup_MoveCopy.DropDownItems.AddRange(new ToolStripItem[] {
            this.Popup_MoveCopy_X,
            this.Popup_MoveCopy_Y,
            this.Popup_MoveCopy_Z});
            this.Popup_MoveCopy.Name = "Popup_MoveCopy";
            this.Popup_MoveCopy.Size = new Size(136, 22);
            this.Popup_MoveCopy.Text = "移動";
            // 
            // Popup_MoveCopy_X
            // 
            this.Popup_MoveCopy_X.Name = "Popup_MoveCopy_X";
            this.Popup_MoveCopy_X.Size = new Size(119, 22);
            this.Popup_MoveCopy_X.Text = "x:0mm";
            this.Popup_MoveCopy_X.Click += new EventHandler(this.Popup_MoveCopy_X_Click);
            // 
            // Popup_MoveCopy_Y
            // 
            this.Popup_MoveCopy_Y.Name = "Popup_MoveCopy_Y";
            this.Popup_MoveCopy_Y.Size = new Size(119, 22);
            this.Popup_MoveCopy_Y.Text = "y:0mm";
            this.Popup_MoveCopy_Y.Click += new EventHandler(this.Popup_MoveCopy_Y_Click);
            // 
            // Popup_MoveCopy_Z
            // 
            this.Popup_MoveCopy_Z.Name = "Popup_MoveCopy_Z";
            this.Popup_MoveCopy_Z.Size = new Size(119, 22);
            this.Popup_MoveCopy_Z.Text = "z:0mm";
            this.Popup_MoveCopy_Z.Click += new EventHandler(this.Popup_MoveCopy_Z_Click);
            // 
            // Popup_DelCopy
            // 
            this.Popup_DelCopy.Name = "Popup_DelCopy";
            this.Popup_DelCopy.Size = new Size(136, 22);
            this.Popup_DelCopy.Text = "削除";
            this.Popup_DelCopy.Click += new EventHandler(this.Popup_DelCopy_Click);
            // 
            // Popup_ShowOpt
            // 
            this.Popup_ShowOpt.DropDownItems.AddRange(new ToolStripItem[] {
            this.Popup_ShowOpt_Clear,
            this.Popup_ShowOpt_NoShow});
            this.Popup_ShowOpt.Name = "Popup_ShowOpt";
            this.Popup_ShowOpt.Size = new Size(136, 22);
            this.Popup_ShowOpt.Text = "元部材表示";
            // 
            // Popup_ShowOpt_Clear
            // 
            this.Popup_ShowOpt_Clear.Name = "Popup_ShowOpt_Clear";
            this.Popup_ShowOpt_Clear.Size = new Size(124, 22);
            this.Popup_ShowOpt_Clear.Text = "透過表示";
            this.Popup_ShowOpt_Clear.Click += new EventHandler(this.Popup_ShowOpt_Clear_Click);
            // 
            // Popup_ShowOpt_NoShow
            // 
            this.Popup_ShowOpt_NoShow.Name = "Popup_ShowOpt_NoShow";
            this.Popup_ShowOpt_NoShow.Size = new Size(124, 22);
            this.Popup_ShowOpt_NoShow.Text = "非表示";
            this.Popup_ShowOpt_NoShow.Click += new EventHandler(this.Popup_ShowOpt_NoShow_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.treeView_Put);
            this.tabPage1.Location = new Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(214, 70);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "配置部材";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.treeView_BeHit);
            this.tabPage2.Location = new Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(214, 70);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "被干渉部材";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // treeView_BeHit
            // 
            this.treeView_BeHit.ContextMenuStrip = this.contextMenuStrip3;
            this.treeView_BeHit.Dock = DockStyle.Fill;
            this.treeView_BeHit.ImageIndex = 0;
            this.treeView_BeHit.ImageList = this.imageList1;
            this.treeView_BeHit.Location = new Point(3, 3);
            this.treeView_BeHit.Name = "treeView_BeHit";
            this.treeView_BeHit.SelectedImageIndex = 0;
            this.treeView_BeHit.Size = new Size(208, 64);
            this.treeView_BeHit.TabIndex = 0;
            this.treeView_BeHit.AfterSelect += new TreeViewEventHandler(this.treeView_BeHit_AfterSelect);
            this.treeView_BeHit.MouseDown += new MouseEventHandler(this.treeView_BeHit_MouseDown);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new ToolStripItem[] {
            this.Popup_Copy});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Size = new Size(101, 26);
            this.contextMenuStrip3.Opening += new CancelEventHandler(this.contextMenuStrip3_Opening);
            // 
            // Popup_Copy
            // 
            this.Popup_Copy.Name = "Popup_Copy";
            this.Popup_Copy.Size = new Size(100, 22);
            this.Popup_Copy.Text = "移動";
            this.Popup_Copy.Click += new EventHandler(this.Popup_Copy_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "データ16_24.bmp");
            this.imageList1.Images.SetKeyName(1, "ルート16_24.bmp");
            this.imageList1.Images.SetKeyName(2, "干渉.bmp");
            this.imageList1.Images.SetKeyName(3, "近傍.bmp");
            this.imageList1.Images.SetKeyName(4, "両方.bmp");
            this.imageList1.Images.SetKeyName(5, "干渉済み.bmp");
            this.imageList1.Images.SetKeyName(6, "近傍済み.bmp");
            this.imageList1.Images.SetKeyName(7, "両方済み.bmp");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.treeView_Copy);
            this.tabPage3.Location = new Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(214, 70);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "移動部材";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // treeView_Copy
            // 
            this.treeView_Copy.ContextMenuStrip = this.contextMenuStrip2;
            this.treeView_Copy.Dock = DockStyle.Fill;
            this.treeView_Copy.ImageIndex = 0;
            this.treeView_Copy.ImageList = this.imageList1;
            this.treeView_Copy.Location = new Point(3, 3);
            this.treeView_Copy.Name = "treeView_Copy";
            this.treeView_Copy.SelectedImageIndex = 0;
            this.treeView_Copy.Size = new Size(208, 64);
            this.treeView_Copy.TabIndex = 0;
            this.treeView_Copy.AfterSelect += new TreeViewEventHandler(this.treeView_Copy_AfterSelect);
            this.treeView_Copy.MouseDown += new MouseEventHandler(this.treeView_Copy_MouseDown);
            // 
            // panel_Inspect
            // 
            this.panel_Inspect.BackColor = SystemColors.Control;
            this.panel_Inspect.Controls.Add(this.label3);
            this.panel_Inspect.Controls.Add(this.comboBox_Type);
            this.panel_Inspect.Dock = DockStyle.Top;
            this.panel_Inspect.Location = new Point(0, 24);
            this.panel_Inspect.Name = "panel_Inspect";
            this.panel_Inspect.Size = new Size(263, 32);
            this.panel_Inspect.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(61, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "カテゴリ分け";
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Items.AddRange(new object[] {
            "判定ランク",
            "判定ランク＋変状種別",
            "変状種別",
            "変状種別＋判定ランク"});
            this.comboBox_Type.Location = new Point(79, 6);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.Size = new Size(177, 20);
            this.comboBox_Type.TabIndex = 0;
            this.comboBox_Type.SelectedIndexChanged += new EventHandler(this.comboBox_Type_SelectedIndexChanged);
            // 
            // treeView_Put
            // 
            this.treeView_Put.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.treeView_Put.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView_Put.ImageIndex = 0;
            this.treeView_Put.ImageList = this.imageList2;
            this.treeView_Put.Location = new Point(3, 3);
            this.treeView_Put.Name = "treeView_Put";
            this.treeView_Put.SelectedImageIndex = 0;
            this.treeView_Put.SelectedNodes = ((List<TreeNode>)(resources.GetObject("treeView_Put.SelectedNodes")));
            this.treeView_Put.Size = new Size(208, 64);
            this.treeView_Put.TabIndex = 0;
            this.treeView_Put.AfterSelect += new TreeViewEventHandler(this.treeView_Put_AfterSelect);
            this.treeView_Put.MouseDown += new MouseEventHandler(this.treeView_Put_MouseDown);
            // 
            // treeView_Inspect
            // 
            this.treeView_Inspect.ContextMenuStrip = this.contextMenuStrip1;
            this.treeView_Inspect.HideSelection = false;
            this.treeView_Inspect.ImageIndex = 0;
            this.treeView_Inspect.ImageList = this.imageList2;
            this.treeView_Inspect.Location = new Point(14, 186);
            this.treeView_Inspect.Name = "treeView_Inspect";
            this.treeView_Inspect.SelectedImageIndex = 0;
            this.treeView_Inspect.SelectedNodes = ((List<TreeNode>)(resources.GetObject("treeView_Inspect.SelectedNodes")));
            this.treeView_Inspect.Size = new Size(133, 64);
            this.treeView_Inspect.TabIndex = 0;
            this.treeView_Inspect.AfterSelect += new TreeViewEventHandler(this.treeView_InspectRank_AfterSelect);
            this.treeView_Inspect.MouseDown += new MouseEventHandler(this.treeView_InspectRank_MouseDown);
            // 
            // Form_Model
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(263, 262);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.treeView_Inspect);
            this.Controls.Add(this.panel_Inspect);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Form_Model";
            this.Text = "Form_Model";
            this.FormClosing += new FormClosingEventHandler(this.Form_Model_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panel_Inspect.ResumeLayout(false);
            this.panel_Inspect.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
