/*
 * Builds a borderless bookmark panel with a header strip and a list view that fills the rest. The
 * list view carries a context menu to run, add, update, delete, save and load bookmarks. The
 * constructor registers the form with the static FormControl_Log. The event handlers pass their
 * work to that class and keep no state of their own. Closing is turned into hiding, so the one
 * registered instance stays alive for reuse.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Viewer
{
	public class Form_BookMark : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Do;
		internal System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Add;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Del;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Log;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_Memo;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_ViewPoint;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_Show;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_Measure;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_BoxClipOn;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_Pos;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Memo;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Show;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Measure;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Pos;
		private System.Windows.Forms.ToolStripMenuItem Popup_Del_Boxclip;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Mod_Name;
		internal System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Save;
		internal System.Windows.Forms.ToolStripMenuItem Popup_Load;
		internal System.Windows.Forms.SaveFileDialog saveFileDialog1;
		internal System.Windows.Forms.OpenFileDialog openFileDialog1;

		/// <summary>
		/// The components container owns the context menu, which was created with it, so disposing
		/// the container releases the menu before the base form is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// panel1 is added to Controls after panel2, so it docks first and takes the top 24 pixels.
		/// The Fill panel then gets the remaining 274, which together make the 298-pixel client
		/// height.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listView1 = new System.Windows.Forms.ListView();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Popup_Do = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.Popup_Add = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_Name = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_Memo = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_ViewPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_Show = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_Measure = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_Pos = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Mod_BoxClipOn = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del_Log = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.Popup_Del_Memo = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del_Show = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del_Measure = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del_Pos = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Del_Boxclip = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.Popup_Save = new System.Windows.Forms.ToolStripMenuItem();
			this.Popup_Load = new System.Windows.Forms.ToolStripMenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.contextMenuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.ContextMenuStrip = this.contextMenuStrip1;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.ShowItemToolTips = true;
			this.listView1.Size = new System.Drawing.Size(284, 274);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Do,
            this.toolStripSeparator1,
            this.Popup_Add,
            this.Popup_Mod,
            this.Popup_Del,
            this.toolStripMenuItem2,
            this.Popup_Save,
            this.Popup_Load});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(173, 148);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// Popup_Do
			// 
			this.Popup_Do.Name = "Popup_Do";
			this.Popup_Do.Size = new System.Drawing.Size(172, 22);
			this.Popup_Do.Text = "ブックマーク実行";
			this.Popup_Do.Click += new System.EventHandler(this.Popup_Do_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(169, 6);
			// 
			// Popup_Add
			// 
			this.Popup_Add.Name = "Popup_Add";
			this.Popup_Add.Size = new System.Drawing.Size(172, 22);
			this.Popup_Add.Text = "ブックマーク追加";
			this.Popup_Add.Click += new System.EventHandler(this.Popup_Add_Click);
			// 
			// Popup_Mod
			// 
			this.Popup_Mod.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Mod_Name,
            this.Popup_Mod_Memo,
            this.Popup_Mod_ViewPoint,
            this.Popup_Mod_Show,
            this.Popup_Mod_Measure,
            this.Popup_Mod_Pos,
            this.Popup_Mod_BoxClipOn});
			this.Popup_Mod.Name = "Popup_Mod";
			this.Popup_Mod.Size = new System.Drawing.Size(172, 22);
			this.Popup_Mod.Text = "ブックマーク更新";
			// 
			// Popup_Mod_Name
			// 
			this.Popup_Mod_Name.Name = "Popup_Mod_Name";
			this.Popup_Mod_Name.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_Name.Text = "ブックッマーク名変更";
			this.Popup_Mod_Name.Click += new System.EventHandler(this.Popup_Mod_Name_Click);
			// 
			// Popup_Mod_Memo
			// 
			this.Popup_Mod_Memo.Name = "Popup_Mod_Memo";
			this.Popup_Mod_Memo.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_Memo.Text = "コメント修正";
			this.Popup_Mod_Memo.Click += new System.EventHandler(this.Popup_Mod_Memo_Click);
			// 
			// Popup_Mod_ViewPoint
			// 
			this.Popup_Mod_ViewPoint.Name = "Popup_Mod_ViewPoint";
			this.Popup_Mod_ViewPoint.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_ViewPoint.Text = "視点位置更新";
			this.Popup_Mod_ViewPoint.Click += new System.EventHandler(this.Popup_Mod_ViewPoint_Click);
			// 
			// Popup_Mod_Show
			// 
			this.Popup_Mod_Show.Name = "Popup_Mod_Show";
			this.Popup_Mod_Show.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_Show.Text = "表示状態更新";
			this.Popup_Mod_Show.Click += new System.EventHandler(this.Popup_Mod_Show_Click);
			// 
			// Popup_Mod_Measure
			// 
			this.Popup_Mod_Measure.Name = "Popup_Mod_Measure";
			this.Popup_Mod_Measure.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_Measure.Text = "寸法情報更新";
			this.Popup_Mod_Measure.Click += new System.EventHandler(this.Popup_Mod_Measure_Click);
			// 
			// Popup_Mod_Pos
			// 
			this.Popup_Mod_Pos.Name = "Popup_Mod_Pos";
			this.Popup_Mod_Pos.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_Pos.Text = "位置情報更新";
			this.Popup_Mod_Pos.Click += new System.EventHandler(this.Popup_Mod_Pos_Click);
			// 
			// Popup_Mod_BoxClipOn
			// 
			this.Popup_Mod_BoxClipOn.Name = "Popup_Mod_BoxClipOn";
			this.Popup_Mod_BoxClipOn.Size = new System.Drawing.Size(196, 22);
			this.Popup_Mod_BoxClipOn.Text = "ボックスカット設定";
			this.Popup_Mod_BoxClipOn.Click += new System.EventHandler(this.Popup_Mod_BoxClipOn_Click);
			// 
			// Popup_Del
			// 
			this.Popup_Del.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Popup_Del_Log,
            this.toolStripMenuItem1,
            this.Popup_Del_Memo,
            this.Popup_Del_Show,
            this.Popup_Del_Measure,
            this.Popup_Del_Pos,
            this.Popup_Del_Boxclip});
			this.Popup_Del.Name = "Popup_Del";
			this.Popup_Del.Size = new System.Drawing.Size(172, 22);
			this.Popup_Del.Text = "ブックマーク削除";
			this.Popup_Del.Click += new System.EventHandler(this.Popup_Del_Click);
			// 
			// Popup_Del_Log
			// 
			this.Popup_Del_Log.Name = "Popup_Del_Log";
			this.Popup_Del_Log.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Log.Text = "全削除";
			this.Popup_Del_Log.Click += new System.EventHandler(this.Popup_Del_Log_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
			// 
			// Popup_Del_Memo
			// 
			this.Popup_Del_Memo.Name = "Popup_Del_Memo";
			this.Popup_Del_Memo.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Memo.Text = "コメント削除";
			this.Popup_Del_Memo.Click += new System.EventHandler(this.Popup_Del_Memo_Click);
			// 
			// Popup_Del_Show
			// 
			this.Popup_Del_Show.Name = "Popup_Del_Show";
			this.Popup_Del_Show.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Show.Text = "表示状態削除";
			this.Popup_Del_Show.Click += new System.EventHandler(this.Popup_Del_Show_Click);
			// 
			// Popup_Del_Measure
			// 
			this.Popup_Del_Measure.Name = "Popup_Del_Measure";
			this.Popup_Del_Measure.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Measure.Text = "寸法情報削除";
			this.Popup_Del_Measure.Click += new System.EventHandler(this.Popup_Del_Measure_Click);
			// 
			// Popup_Del_Pos
			// 
			this.Popup_Del_Pos.Name = "Popup_Del_Pos";
			this.Popup_Del_Pos.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Pos.Text = "位置情報削除";
			this.Popup_Del_Pos.Click += new System.EventHandler(this.Popup_Del_Pos_Click);
			// 
			// Popup_Del_Boxclip
			// 
			this.Popup_Del_Boxclip.Name = "Popup_Del_Boxclip";
			this.Popup_Del_Boxclip.Size = new System.Drawing.Size(184, 22);
			this.Popup_Del_Boxclip.Text = "ボックスカット削除";
			this.Popup_Del_Boxclip.Click += new System.EventHandler(this.Popup_Del_Boxclip_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(169, 6);
			// 
			// Popup_Save
			// 
			this.Popup_Save.Name = "Popup_Save";
			this.Popup_Save.Size = new System.Drawing.Size(172, 22);
			this.Popup_Save.Text = "保存";
			this.Popup_Save.Click += new System.EventHandler(this.Popup_Save_Click);
			// 
			// Popup_Load
			// 
			this.Popup_Load.Name = "Popup_Load";
			this.Popup_Load.Size = new System.Drawing.Size(172, 22);
			this.Popup_Load.Text = "読込";
			this.Popup_Load.Click += new System.EventHandler(this.Popup_Load_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(62, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ブックマーク";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Silver;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.ForeColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 24);
			this.panel1.TabIndex = 2;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.listView1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 24);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(284, 274);
			this.panel2.TabIndex = 3;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// Form_BookMark
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 298);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_BookMark";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Form_BookMark";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_BookMark_FormClosing);
			this.contextMenuStrip1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public Form_BookMark()
		{
			// The controls must exist before this form is handed to FormControl_Log and Init runs.
			InitializeComponent();

			FormControl_Log.SetForm(this);
			FormControl_Log.Init();
		}

		private void Form_BookMark_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cancelling the close keeps the form from being disposed, so FormControl_Log can show
			// the same instance again after hiding it.
			FormControl_Log.Hide();
			e.Cancel = true;
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FormControl_Log.SelectItem();
		}

		private void listView1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click runs the same action as the Popup_Do menu item.
			FormControl_Log.Form_SelectTreeItem_Log();
		}

		private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs each time the menu is about to open, before it is drawn; the open is never
			// cancelled here.
			FormControl_Log.PopupMenu1Popup();
		}

		private void Popup_Do_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Form_SelectTreeItem_Log();
		}

		private void Popup_Add_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Button1Click();
		}

		private void Popup_Mod_Name_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Form_ModLogName();
		}

		private void Popup_Mod_Memo_Click(object sender, System.EventArgs e)
		{
			// The menu items map onto FormControl_Log methods with unrelated names: comment edit
			// goes to Buton4Click, view point to Button5Click, display state to Button9Click and
			// measurements to Button7Click.
			FormControl_Log.Buton4Click();
		}

		private void Popup_Mod_ViewPoint_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Button5Click();
		}

		private void Popup_Mod_Show_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Button9Click();
		}

		private void Popup_Mod_Measure_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Button7Click();
		}

		private void Popup_Mod_Pos_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Pos_Set();
		}

		private void Popup_Mod_BoxClipOn_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.BoxClip_On();
		}

		private void Popup_Mod_BoxClipOff_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.BoxClip_Off();
		}

		private void Popup_Del_Click(object sender, System.EventArgs e)
		{
		
		}

		private void Popup_Del_Log_Click(object sender, System.EventArgs e)
		{
			// This is the delete-all item at the top of the delete submenu, above the separator.
			FormControl_Log.Pop_DelClick();
		}

		private void Popup_Del_Memo_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Popup_Del_Memo_Click();
		}

		private void Popup_Del_Show_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Popup_Del_Show_Click();
		}

		private void Popup_Del_Measure_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Popup_Del_Measure_Click();
		}

		private void Popup_Del_Pos_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Popup_Del_Pos_Click();
		}

		private void Popup_Del_Boxclip_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.Popup_Del_Boxclip_Click();
		}

		private void Popup_Save_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.BookMark_Save();
		}

		private void Popup_Load_Click(object sender, System.EventArgs e)
		{
			FormControl_Log.BookMark_Load();
		}

	}
}
