/*
 * Wires the settings dialog's controls to static FormControl_Menu calls, so each edit is forwarded
 * as it happens. The tree on the left and the page control are kept in the same order, and the
 * page headers are shrunk to almost nothing, so the tree is the way to change pages. The
 * constructor registers the form before initialising it, and a user close hides the same instance
 * rather than disposing of it. Scroll bars and check boxes report only user actions, while combo
 * boxes also report changes made from code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Settings dialog: the tree on the left picks one of seven pages (mouse, screen,
	/// transparency, selected model, sizes, bolt holes, display accuracy). FormControl_Menu loads
	/// the pages from the engine before each show and sends every change back.
	/// </summary>
	public class Form_Menu : Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Its seven nodes are in the same order as tabPage1 to tabPage7, and HideSelection is off
		/// so the chosen node stays highlighted while focus is on the page.
		/// </summary>
		internal System.Windows.Forms.TreeView treeView1;
		/// <summary>
		/// ItemSize 0 by 1 with Fixed sizing and flat buttons leaves the page headers about one
		/// pixel high, so the user cannot switch pages by clicking tabs.
		/// </summary>
		internal System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.TabPage tabPage7;
		private System.Windows.Forms.Button button_Close;
		private System.Windows.Forms.Label label_Mouse;
		/// <summary>
		/// Range 10 to 200, starting at 100; LargeChange 1 lets the thumb reach Maximum, which a
		/// larger LargeChange would put out of reach.
		/// </summary>
		internal System.Windows.Forms.HScrollBar hScrollBar_Mouse;
		internal System.Windows.Forms.CheckBox checkBox_Mouse;
		internal System.Windows.Forms.PictureBox pictureBox_BackColor;
		private System.Windows.Forms.Label label_BackColor;
		private System.Windows.Forms.Label label_Light;
		/// <summary>
		/// Range 0 to 100, starting at 100.
		/// </summary>
		internal System.Windows.Forms.HScrollBar hScrollBar_Light;
		internal System.Windows.Forms.GroupBox groupBox11;
		internal System.Windows.Forms.CheckBox checkBox_PixelCut;
		private System.Windows.Forms.Label label_Clear;
		/// <summary>
		/// Range 0 to 50, starting at 20; LargeChange 1 keeps 50 reachable, as with the other two
		/// bars.
		/// </summary>
		internal System.Windows.Forms.HScrollBar hScrollBar_Clear;
		private System.Windows.Forms.Button button_Clear_Reset;
		internal System.Windows.Forms.CheckBox checkBox_Select_Color;
		internal System.Windows.Forms.CheckBox checkBox_Select_Texture;
		internal System.Windows.Forms.PictureBox pictureBox_Select_Color;
		private System.Windows.Forms.Label label_Select_Color;
		private System.Windows.Forms.Label label_TextSize;
		/// <summary>
		/// DropDownList limits it to the four fixed entries, so SelectedIndex is 0 to 3, or -1
		/// until something sets it.
		/// </summary>
		internal System.Windows.Forms.ComboBox comboBox_TextSize;
		private System.Windows.Forms.Label label_LineSize;
		internal System.Windows.Forms.ComboBox comboBox_LineSize;
		/// <summary>
		/// No event is wired to this list; the three buttons beside it send the shape.
		/// </summary>
		internal System.Windows.Forms.ListBox listBox_Bolt;
		internal System.Windows.Forms.Button button_Bolt1;
		internal System.Windows.Forms.Button button_Bolt2;
		internal System.Windows.Forms.Button button_Bolt3;
		private System.Windows.Forms.Label label_Pipe_DivLevel;
		internal System.Windows.Forms.ComboBox comboBox_Pipe_DivLevel;
		private System.Windows.Forms.Label label_Pipe_FigType;
		internal System.Windows.Forms.ComboBox comboBox_Pipe_FigType;
		private System.Windows.Forms.Label label_Pipe_OneSideFlag;
		internal System.Windows.Forms.ComboBox comboBox_Pipe_OneSideFlag;

		public Form_Menu()
		{
			InitializeComponent();

			// The form is registered before Init, since Init works on the registered form.
			FormControl_Menu.SetForm(this);
			FormControl_Menu.Init();
		}

		/// <summary>
		/// Hide runs for every close reason, but only a user close is cancelled; any other reason,
		/// such as the application exiting, lets the form close for real.
		/// </summary>
		private void Form_Menu_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_Menu.Hide();
			// A user close only hides the settings, so the same instance stays registered.
			if (e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
		}

		private void Form_Menu_Shown(object sender, EventArgs e)
		{
			FormControl_Menu.Shown();
		}

		private void button_Close_Click(object sender, EventArgs e)
		{
			// The close button makes the same hide call as a user close of the window.
			FormControl_Menu.Hide();
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The node text picks the settings page.
			FormControl_Menu.SelectItem(e.Node);
		}

		#region マウス
		private void hScrollBar_Mouse_Scroll(object sender, ScrollEventArgs e)
		{
			// Scroll is raised only when the user moves the bar, so setting Value from code sends
			// nothing back.
			FormControl_Menu.Edit_Mouse_Scroll();
		}

		/// <summary>
		/// The check boxes use Click, which only the user raises; InitState sets them without
		/// sending the setting back.
		/// </summary>
		private void checkBox_Mouse_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Mouse_Help();
		}
		#endregion

		#region 画面設定
		private void pictureBox_BackColor_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_BackColor();
		}

		private void hScrollBar_Light_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_Menu.Edit_Light_Scroll();
		}

		private void checkBox_PixelCut_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_PixelCutMode();
		}
		#endregion

		#region 透過表示
		private void hScrollBar_Clear_Scroll(object sender, ScrollEventArgs e)
		{
			FormControl_Menu.Edit_Clear_Scroll();
		}

		private void button_Clear_Reset_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Clear_Reset();
		}
		#endregion

		#region 選択モデル
		private void checkBox_Select_Color_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Select_Color();
		}

		private void checkBox_Select_Texture_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Select_Texture();
		}

		private void pictureBox_Select_Color_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Select_ColorMod();
		}
		#endregion

		#region サイズ
		private void comboBox_TextSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Unlike Scroll and Click, SelectedIndexChanged also fires when code sets
			// SelectedIndex, so filling this page can reach this call too.
			FormControl_Menu.Edit_Size_Text();
		}

		private void comboBox_LineSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Size_Line();
		}
		#endregion

		#region ボルト孔
		/// <summary>
		/// The shape numbers are the ones the bolt list reads back: 3 square (▲), 4 diamond (◆),
		/// any other number a circle (●).
		/// </summary>
		private void button_Bolt1_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Bolt(3);
		}

		private void button_Bolt2_Click(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Bolt(4);
		}

		private void button_Bolt3_Click(object sender, EventArgs e)
		{
			// 5 is neither 3 nor 4, so it is read back as a circle (●).
			FormControl_Menu.Edit_Bolt(5);
		}
		#endregion

		#region 表示精度
		private void comboBox_Pipe_DivLevel_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Like the size boxes, this also fires when code sets SelectedIndex.
			FormControl_Menu.Edit_Pipe_DivLevel();
		}

		private void comboBox_Pipe_FigType_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Pipe_FigType();
		}

		private void comboBox_Pipe_OneSideFlag_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_Menu.Edit_Pipe_OneSideFlag();
		}
		#endregion

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is created at the start of InitializeComponent, so it is null only if
			// disposal comes before that call.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.tabPage7 = new System.Windows.Forms.TabPage();
			this.button_Close = new System.Windows.Forms.Button();
			this.label_Mouse = new System.Windows.Forms.Label();
			this.hScrollBar_Mouse = new System.Windows.Forms.HScrollBar();
			this.checkBox_Mouse = new System.Windows.Forms.CheckBox();
			this.pictureBox_BackColor = new System.Windows.Forms.PictureBox();
			this.label_BackColor = new System.Windows.Forms.Label();
			this.label_Light = new System.Windows.Forms.Label();
			this.hScrollBar_Light = new System.Windows.Forms.HScrollBar();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.checkBox_PixelCut = new System.Windows.Forms.CheckBox();
			this.label_Clear = new System.Windows.Forms.Label();
			this.hScrollBar_Clear = new System.Windows.Forms.HScrollBar();
			this.button_Clear_Reset = new System.Windows.Forms.Button();
			this.checkBox_Select_Color = new System.Windows.Forms.CheckBox();
			this.checkBox_Select_Texture = new System.Windows.Forms.CheckBox();
			this.pictureBox_Select_Color = new System.Windows.Forms.PictureBox();
			this.label_Select_Color = new System.Windows.Forms.Label();
			this.label_TextSize = new System.Windows.Forms.Label();
			this.comboBox_TextSize = new System.Windows.Forms.ComboBox();
			this.label_LineSize = new System.Windows.Forms.Label();
			this.comboBox_LineSize = new System.Windows.Forms.ComboBox();
			this.listBox_Bolt = new System.Windows.Forms.ListBox();
			this.button_Bolt1 = new System.Windows.Forms.Button();
			this.button_Bolt2 = new System.Windows.Forms.Button();
			this.button_Bolt3 = new System.Windows.Forms.Button();
			this.label_Pipe_DivLevel = new System.Windows.Forms.Label();
			this.comboBox_Pipe_DivLevel = new System.Windows.Forms.ComboBox();
			this.label_Pipe_FigType = new System.Windows.Forms.Label();
			this.comboBox_Pipe_FigType = new System.Windows.Forms.ComboBox();
			this.label_Pipe_OneSideFlag = new System.Windows.Forms.Label();
			this.comboBox_Pipe_OneSideFlag = new System.Windows.Forms.ComboBox();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.tabPage7.SuspendLayout();
			this.groupBox11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_BackColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Select_Color)).BeginInit();
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			new System.Windows.Forms.TreeNode("マウス"),
			new System.Windows.Forms.TreeNode("画面設定"),
			new System.Windows.Forms.TreeNode("透過表示"),
			new System.Windows.Forms.TreeNode("選択モデル"),
			new System.Windows.Forms.TreeNode("サイズ"),
			new System.Windows.Forms.TreeNode("ボルト孔"),
			new System.Windows.Forms.TreeNode("表示精度")});
			this.treeView1.Size = new System.Drawing.Size(110, 260);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage7);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
			this.tabControl1.Location = new System.Drawing.Point(116, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(318, 226);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBox_Mouse);
			this.tabPage1.Controls.Add(this.hScrollBar_Mouse);
			this.tabPage1.Controls.Add(this.label_Mouse);
			this.tabPage1.Location = new System.Drawing.Point(4, 5);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(310, 217);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "マウス";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox11);
			this.tabPage2.Controls.Add(this.hScrollBar_Light);
			this.tabPage2.Controls.Add(this.label_Light);
			this.tabPage2.Controls.Add(this.label_BackColor);
			this.tabPage2.Controls.Add(this.pictureBox_BackColor);
			this.tabPage2.Location = new System.Drawing.Point(4, 5);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(310, 217);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "画面設定";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.button_Clear_Reset);
			this.tabPage3.Controls.Add(this.hScrollBar_Clear);
			this.tabPage3.Controls.Add(this.label_Clear);
			this.tabPage3.Location = new System.Drawing.Point(4, 5);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(310, 217);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "透過表示";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.label_Select_Color);
			this.tabPage4.Controls.Add(this.pictureBox_Select_Color);
			this.tabPage4.Controls.Add(this.checkBox_Select_Texture);
			this.tabPage4.Controls.Add(this.checkBox_Select_Color);
			this.tabPage4.Location = new System.Drawing.Point(4, 5);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(310, 217);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "選択モデル";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.comboBox_LineSize);
			this.tabPage5.Controls.Add(this.label_LineSize);
			this.tabPage5.Controls.Add(this.comboBox_TextSize);
			this.tabPage5.Controls.Add(this.label_TextSize);
			this.tabPage5.Location = new System.Drawing.Point(4, 5);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(310, 217);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "サイズ";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.button_Bolt3);
			this.tabPage6.Controls.Add(this.button_Bolt2);
			this.tabPage6.Controls.Add(this.button_Bolt1);
			this.tabPage6.Controls.Add(this.listBox_Bolt);
			this.tabPage6.Location = new System.Drawing.Point(4, 5);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(310, 217);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "ボルト孔";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// tabPage7
			// 
			this.tabPage7.Controls.Add(this.comboBox_Pipe_OneSideFlag);
			this.tabPage7.Controls.Add(this.label_Pipe_OneSideFlag);
			this.tabPage7.Controls.Add(this.comboBox_Pipe_FigType);
			this.tabPage7.Controls.Add(this.label_Pipe_FigType);
			this.tabPage7.Controls.Add(this.comboBox_Pipe_DivLevel);
			this.tabPage7.Controls.Add(this.label_Pipe_DivLevel);
			this.tabPage7.Location = new System.Drawing.Point(4, 5);
			this.tabPage7.Name = "tabPage7";
			this.tabPage7.Size = new System.Drawing.Size(310, 217);
			this.tabPage7.TabIndex = 6;
			this.tabPage7.Text = "表示精度";
			this.tabPage7.UseVisualStyleBackColor = true;
			// 
			// label_Mouse
			// 
			this.label_Mouse.AutoSize = true;
			this.label_Mouse.Location = new System.Drawing.Point(12, 12);
			this.label_Mouse.Name = "label_Mouse";
			this.label_Mouse.Size = new System.Drawing.Size(60, 12);
			this.label_Mouse.TabIndex = 0;
			this.label_Mouse.Text = "マウス速度";
			// 
			// hScrollBar_Mouse
			// 
			this.hScrollBar_Mouse.LargeChange = 1;
			this.hScrollBar_Mouse.Location = new System.Drawing.Point(12, 32);
			this.hScrollBar_Mouse.Maximum = 200;
			this.hScrollBar_Mouse.Minimum = 10;
			this.hScrollBar_Mouse.Name = "hScrollBar_Mouse";
			this.hScrollBar_Mouse.Size = new System.Drawing.Size(280, 17);
			this.hScrollBar_Mouse.TabIndex = 1;
			this.hScrollBar_Mouse.Value = 100;
			this.hScrollBar_Mouse.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Mouse_Scroll);
			// 
			// checkBox_Mouse
			// 
			this.checkBox_Mouse.AutoSize = true;
			this.checkBox_Mouse.Location = new System.Drawing.Point(12, 62);
			this.checkBox_Mouse.Name = "checkBox_Mouse";
			this.checkBox_Mouse.Size = new System.Drawing.Size(188, 16);
			this.checkBox_Mouse.TabIndex = 2;
			this.checkBox_Mouse.Text = "マウス操作のヒントを表示する";
			this.checkBox_Mouse.UseVisualStyleBackColor = true;
			this.checkBox_Mouse.Click += new System.EventHandler(this.checkBox_Mouse_Click);
			// 
			// label_BackColor
			// 
			this.label_BackColor.AutoSize = true;
			this.label_BackColor.Location = new System.Drawing.Point(12, 15);
			this.label_BackColor.Name = "label_BackColor";
			this.label_BackColor.Size = new System.Drawing.Size(36, 12);
			this.label_BackColor.TabIndex = 0;
			this.label_BackColor.Text = "背景色";
			// 
			// pictureBox_BackColor
			// 
			this.pictureBox_BackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_BackColor.Location = new System.Drawing.Point(80, 12);
			this.pictureBox_BackColor.Name = "pictureBox_BackColor";
			this.pictureBox_BackColor.Size = new System.Drawing.Size(40, 20);
			this.pictureBox_BackColor.TabIndex = 1;
			this.pictureBox_BackColor.TabStop = false;
			this.pictureBox_BackColor.Click += new System.EventHandler(this.pictureBox_BackColor_Click);
			// 
			// label_Light
			// 
			this.label_Light.AutoSize = true;
			this.label_Light.Location = new System.Drawing.Point(12, 45);
			this.label_Light.Name = "label_Light";
			this.label_Light.Size = new System.Drawing.Size(36, 12);
			this.label_Light.TabIndex = 2;
			this.label_Light.Text = "明るさ";
			// 
			// hScrollBar_Light
			// 
			this.hScrollBar_Light.LargeChange = 1;
			this.hScrollBar_Light.Location = new System.Drawing.Point(12, 65);
			this.hScrollBar_Light.Maximum = 100;
			this.hScrollBar_Light.Minimum = 0;
			this.hScrollBar_Light.Name = "hScrollBar_Light";
			this.hScrollBar_Light.Size = new System.Drawing.Size(280, 17);
			this.hScrollBar_Light.TabIndex = 3;
			this.hScrollBar_Light.Value = 100;
			this.hScrollBar_Light.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Light_Scroll);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.checkBox_PixelCut);
			this.groupBox11.Location = new System.Drawing.Point(12, 95);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(280, 48);
			this.groupBox11.TabIndex = 4;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "描画";
			// 
			// checkBox_PixelCut
			// 
			this.checkBox_PixelCut.AutoSize = true;
			this.checkBox_PixelCut.Location = new System.Drawing.Point(12, 20);
			this.checkBox_PixelCut.Name = "checkBox_PixelCut";
			this.checkBox_PixelCut.Size = new System.Drawing.Size(104, 16);
			this.checkBox_PixelCut.TabIndex = 0;
			this.checkBox_PixelCut.Text = "ピクセルカット";
			this.checkBox_PixelCut.UseVisualStyleBackColor = true;
			this.checkBox_PixelCut.Click += new System.EventHandler(this.checkBox_PixelCut_Click);
			// 
			// label_Clear
			// 
			this.label_Clear.AutoSize = true;
			this.label_Clear.Location = new System.Drawing.Point(12, 12);
			this.label_Clear.Name = "label_Clear";
			this.label_Clear.Size = new System.Drawing.Size(36, 12);
			this.label_Clear.TabIndex = 0;
			this.label_Clear.Text = "透過率";
			// 
			// hScrollBar_Clear
			// 
			this.hScrollBar_Clear.LargeChange = 1;
			this.hScrollBar_Clear.Location = new System.Drawing.Point(12, 32);
			this.hScrollBar_Clear.Maximum = 50;
			this.hScrollBar_Clear.Minimum = 0;
			this.hScrollBar_Clear.Name = "hScrollBar_Clear";
			this.hScrollBar_Clear.Size = new System.Drawing.Size(280, 17);
			this.hScrollBar_Clear.TabIndex = 1;
			this.hScrollBar_Clear.Value = 20;
			this.hScrollBar_Clear.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Clear_Scroll);
			// 
			// button_Clear_Reset
			// 
			this.button_Clear_Reset.Location = new System.Drawing.Point(12, 62);
			this.button_Clear_Reset.Name = "button_Clear_Reset";
			this.button_Clear_Reset.Size = new System.Drawing.Size(120, 23);
			this.button_Clear_Reset.TabIndex = 2;
			this.button_Clear_Reset.Text = "透過率を再設定";
			this.button_Clear_Reset.UseVisualStyleBackColor = true;
			this.button_Clear_Reset.Click += new System.EventHandler(this.button_Clear_Reset_Click);
			// 
			// checkBox_Select_Color
			// 
			this.checkBox_Select_Color.AutoSize = true;
			this.checkBox_Select_Color.Location = new System.Drawing.Point(12, 12);
			this.checkBox_Select_Color.Name = "checkBox_Select_Color";
			this.checkBox_Select_Color.Size = new System.Drawing.Size(92, 16);
			this.checkBox_Select_Color.TabIndex = 0;
			this.checkBox_Select_Color.Text = "色で表示する";
			this.checkBox_Select_Color.UseVisualStyleBackColor = true;
			this.checkBox_Select_Color.Click += new System.EventHandler(this.checkBox_Select_Color_Click);
			// 
			// checkBox_Select_Texture
			// 
			this.checkBox_Select_Texture.AutoSize = true;
			this.checkBox_Select_Texture.Location = new System.Drawing.Point(12, 36);
			this.checkBox_Select_Texture.Name = "checkBox_Select_Texture";
			this.checkBox_Select_Texture.Size = new System.Drawing.Size(140, 16);
			this.checkBox_Select_Texture.TabIndex = 1;
			this.checkBox_Select_Texture.Text = "テクスチャで表示する";
			this.checkBox_Select_Texture.UseVisualStyleBackColor = true;
			this.checkBox_Select_Texture.Click += new System.EventHandler(this.checkBox_Select_Texture_Click);
			// 
			// label_Select_Color
			// 
			this.label_Select_Color.AutoSize = true;
			this.label_Select_Color.Location = new System.Drawing.Point(12, 67);
			this.label_Select_Color.Name = "label_Select_Color";
			this.label_Select_Color.Size = new System.Drawing.Size(36, 12);
			this.label_Select_Color.TabIndex = 2;
			this.label_Select_Color.Text = "表示色";
			// 
			// pictureBox_Select_Color
			// 
			this.pictureBox_Select_Color.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox_Select_Color.Location = new System.Drawing.Point(80, 64);
			this.pictureBox_Select_Color.Name = "pictureBox_Select_Color";
			this.pictureBox_Select_Color.Size = new System.Drawing.Size(40, 20);
			this.pictureBox_Select_Color.TabIndex = 3;
			this.pictureBox_Select_Color.TabStop = false;
			this.pictureBox_Select_Color.Click += new System.EventHandler(this.pictureBox_Select_Color_Click);
			// 
			// label_TextSize
			// 
			this.label_TextSize.AutoSize = true;
			this.label_TextSize.Location = new System.Drawing.Point(12, 15);
			this.label_TextSize.Name = "label_TextSize";
			this.label_TextSize.Size = new System.Drawing.Size(60, 12);
			this.label_TextSize.TabIndex = 0;
			this.label_TextSize.Text = "文字サイズ";
			// 
			// comboBox_TextSize
			// 
			this.comboBox_TextSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_TextSize.FormattingEnabled = true;
			this.comboBox_TextSize.Items.AddRange(new object[] {
			"小",
			"標準",
			"大",
			"特大"});
			this.comboBox_TextSize.Location = new System.Drawing.Point(100, 12);
			this.comboBox_TextSize.Name = "comboBox_TextSize";
			this.comboBox_TextSize.Size = new System.Drawing.Size(150, 20);
			this.comboBox_TextSize.TabIndex = 1;
			this.comboBox_TextSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_TextSize_SelectedIndexChanged);
			// 
			// label_LineSize
			// 
			this.label_LineSize.AutoSize = true;
			this.label_LineSize.Location = new System.Drawing.Point(12, 45);
			this.label_LineSize.Name = "label_LineSize";
			this.label_LineSize.Size = new System.Drawing.Size(48, 12);
			this.label_LineSize.TabIndex = 2;
			this.label_LineSize.Text = "線の太さ";
			// 
			// comboBox_LineSize
			// 
			this.comboBox_LineSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_LineSize.FormattingEnabled = true;
			this.comboBox_LineSize.Items.AddRange(new object[] {
			"小",
			"標準",
			"大",
			"特大"});
			this.comboBox_LineSize.Location = new System.Drawing.Point(100, 42);
			this.comboBox_LineSize.Name = "comboBox_LineSize";
			this.comboBox_LineSize.Size = new System.Drawing.Size(150, 20);
			this.comboBox_LineSize.TabIndex = 3;
			this.comboBox_LineSize.SelectedIndexChanged += new System.EventHandler(this.comboBox_LineSize_SelectedIndexChanged);
			// 
			// listBox_Bolt
			// 
			this.listBox_Bolt.FormattingEnabled = true;
			this.listBox_Bolt.ItemHeight = 12;
			this.listBox_Bolt.Location = new System.Drawing.Point(12, 12);
			this.listBox_Bolt.Name = "listBox_Bolt";
			this.listBox_Bolt.Size = new System.Drawing.Size(150, 184);
			this.listBox_Bolt.TabIndex = 0;
			// 
			// button_Bolt1
			// 
			this.button_Bolt1.Location = new System.Drawing.Point(176, 12);
			this.button_Bolt1.Name = "button_Bolt1";
			this.button_Bolt1.Size = new System.Drawing.Size(110, 23);
			this.button_Bolt1.TabIndex = 1;
			this.button_Bolt1.Text = "▲ 四角";
			this.button_Bolt1.UseVisualStyleBackColor = true;
			this.button_Bolt1.Click += new System.EventHandler(this.button_Bolt1_Click);
			// 
			// button_Bolt2
			// 
			this.button_Bolt2.Location = new System.Drawing.Point(176, 41);
			this.button_Bolt2.Name = "button_Bolt2";
			this.button_Bolt2.Size = new System.Drawing.Size(110, 23);
			this.button_Bolt2.TabIndex = 2;
			this.button_Bolt2.Text = "◆ ダイヤ";
			this.button_Bolt2.UseVisualStyleBackColor = true;
			this.button_Bolt2.Click += new System.EventHandler(this.button_Bolt2_Click);
			// 
			// button_Bolt3
			// 
			this.button_Bolt3.Location = new System.Drawing.Point(176, 70);
			this.button_Bolt3.Name = "button_Bolt3";
			this.button_Bolt3.Size = new System.Drawing.Size(110, 23);
			this.button_Bolt3.TabIndex = 3;
			this.button_Bolt3.Text = "● 円";
			this.button_Bolt3.UseVisualStyleBackColor = true;
			this.button_Bolt3.Click += new System.EventHandler(this.button_Bolt3_Click);
			// 
			// label_Pipe_DivLevel
			// 
			this.label_Pipe_DivLevel.AutoSize = true;
			this.label_Pipe_DivLevel.Location = new System.Drawing.Point(12, 15);
			this.label_Pipe_DivLevel.Name = "label_Pipe_DivLevel";
			this.label_Pipe_DivLevel.Size = new System.Drawing.Size(84, 12);
			this.label_Pipe_DivLevel.TabIndex = 0;
			this.label_Pipe_DivLevel.Text = "配管分割レベル";
			// 
			// comboBox_Pipe_DivLevel
			// 
			this.comboBox_Pipe_DivLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Pipe_DivLevel.FormattingEnabled = true;
			this.comboBox_Pipe_DivLevel.Location = new System.Drawing.Point(120, 12);
			this.comboBox_Pipe_DivLevel.Name = "comboBox_Pipe_DivLevel";
			this.comboBox_Pipe_DivLevel.Size = new System.Drawing.Size(150, 20);
			this.comboBox_Pipe_DivLevel.TabIndex = 1;
			this.comboBox_Pipe_DivLevel.SelectedIndexChanged += new System.EventHandler(this.comboBox_Pipe_DivLevel_SelectedIndexChanged);
			// 
			// label_Pipe_FigType
			// 
			this.label_Pipe_FigType.AutoSize = true;
			this.label_Pipe_FigType.Location = new System.Drawing.Point(12, 45);
			this.label_Pipe_FigType.Name = "label_Pipe_FigType";
			this.label_Pipe_FigType.Size = new System.Drawing.Size(72, 12);
			this.label_Pipe_FigType.TabIndex = 2;
			this.label_Pipe_FigType.Text = "配管表示方法";
			// 
			// comboBox_Pipe_FigType
			// 
			this.comboBox_Pipe_FigType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Pipe_FigType.FormattingEnabled = true;
			this.comboBox_Pipe_FigType.Location = new System.Drawing.Point(120, 42);
			this.comboBox_Pipe_FigType.Name = "comboBox_Pipe_FigType";
			this.comboBox_Pipe_FigType.Size = new System.Drawing.Size(150, 20);
			this.comboBox_Pipe_FigType.TabIndex = 3;
			this.comboBox_Pipe_FigType.SelectedIndexChanged += new System.EventHandler(this.comboBox_Pipe_FigType_SelectedIndexChanged);
			// 
			// label_Pipe_OneSideFlag
			// 
			this.label_Pipe_OneSideFlag.AutoSize = true;
			this.label_Pipe_OneSideFlag.Location = new System.Drawing.Point(12, 75);
			this.label_Pipe_OneSideFlag.Name = "label_Pipe_OneSideFlag";
			this.label_Pipe_OneSideFlag.Size = new System.Drawing.Size(48, 12);
			this.label_Pipe_OneSideFlag.TabIndex = 4;
			this.label_Pipe_OneSideFlag.Text = "配管呼び";
			// 
			// comboBox_Pipe_OneSideFlag
			// 
			this.comboBox_Pipe_OneSideFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Pipe_OneSideFlag.FormattingEnabled = true;
			this.comboBox_Pipe_OneSideFlag.Location = new System.Drawing.Point(120, 72);
			this.comboBox_Pipe_OneSideFlag.Name = "comboBox_Pipe_OneSideFlag";
			this.comboBox_Pipe_OneSideFlag.Size = new System.Drawing.Size(150, 20);
			this.comboBox_Pipe_OneSideFlag.TabIndex = 5;
			this.comboBox_Pipe_OneSideFlag.SelectedIndexChanged += new System.EventHandler(this.comboBox_Pipe_OneSideFlag_SelectedIndexChanged);
			// 
			// button_Close
			// 
			this.button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_Close.Location = new System.Drawing.Point(355, 232);
			this.button_Close.Name = "button_Close";
			this.button_Close.Size = new System.Drawing.Size(75, 23);
			this.button_Close.TabIndex = 2;
			this.button_Close.Text = "閉じる";
			this.button_Close.UseVisualStyleBackColor = true;
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// Form_Menu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 262);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.treeView1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Menu";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "設定";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Menu_FormClosing);
			this.Shown += new System.EventHandler(this.Form_Menu_Shown);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage7.ResumeLayout(false);
			this.tabPage7.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_BackColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Select_Color)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
