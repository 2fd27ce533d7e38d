using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	/// <summary>
	/// Interference window: the check options, the distance list and the two member trees (side 1
	/// and side 2). Its logic lives in FormControl_Hit, which in the main frame works on the
	/// ribbon's list controls and the layer and model panels' trees instead.
	/// </summary>
	public class Form_Hit : Form
	{
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.GroupBox groupBox2;
		internal System.Windows.Forms.CheckBox checkBox1;
		internal System.Windows.Forms.CheckBox checkBox2;
		internal System.Windows.Forms.CheckBox checkBox3;
		internal System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		internal System.Windows.Forms.ComboBox comboBox1;
		internal System.Windows.Forms.ListBox listBox1;
		internal System.Windows.Forms.Panel panel2;
		internal System.Windows.Forms.TextBox textBox1;
		internal System.Windows.Forms.TreeView treeView1;
		internal System.Windows.Forms.TextBox textBox2;
		internal System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;

		public Form_Hit()
		{
			InitializeComponent();

			// The form is registered before Init. The main frame later hands FormControl_Hit its
			// own list controls and the layer and model panels' trees.
			FormControl_Hit.SetForm(this);
			FormControl_Hit.Init();
		}

		private void Form_Hit_FormClosing(object sender, FormClosingEventArgs e)
		{
			FormControl_Hit.FormClose();
			FormControl_Hit.Hide();
			// Closing only hides the window, so the same instance stays registered.
			e.Cancel = true;
		}

		private void Form_Hit_Shown(object sender, EventArgs e)
		{
			FormControl_Hit.FormShow();
		}

		private void Form_Hit_HandleDestroyed(object sender, EventArgs e)
		{
			FormControl_Hit.FormDestroy();
		}

		#region 検査対象
		/// <summary>
		/// FormControl_Hit also sets these boxes when the ribbon changes the options; its own flag
		/// stops the nested call that this raises.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			FormControl_Hit.CheckBox1Click(checkBox1.Checked);
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			FormControl_Hit.CheckBox2Click(checkBox2.Checked);
		}

		private void checkBox3_CheckedChanged(object sender, EventArgs e)
		{
			FormControl_Hit.CheckBox3Click(checkBox3.Checked);
		}
		#endregion

		#region 距離一覧
		private void radioButton1_Click(object sender, EventArgs e)
		{
			FormControl_Hit.RadioButton1Click();
		}

		private void radioButton2_Click(object sender, EventArgs e)
		{
			FormControl_Hit.RadioButton2Click();
		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			FormControl_Hit.SelectListSortItem();
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The chosen distance entry selects its member in the tree.
			FormControl_Hit.ComboBox1Change();
		}
		#endregion

		#region 干渉部材
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FormControl_Hit.TreeView1Click();
		}

		private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
		{
			FormControl_Hit.TreeView2Click();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			FormControl_Hit.Button1Click();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			FormControl_Hit.HitChecked();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			FormControl_Hit.HitCheckedOff();
		}
		#endregion

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.treeView2 = new System.Windows.Forms.TreeView();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox3);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 130);
			this.panel1.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.checkBox3);
			this.groupBox2.Controls.Add(this.checkBox2);
			this.groupBox2.Controls.Add(this.checkBox1);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(120, 118);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "検査対象";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Location = new System.Drawing.Point(12, 22);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(48, 16);
			this.checkBox1.TabIndex = 0;
			this.checkBox1.Text = "干渉";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(12, 46);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(48, 16);
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "近傍";
			this.checkBox2.UseVisualStyleBackColor = true;
			this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Checked = true;
			this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox3.Location = new System.Drawing.Point(12, 70);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(48, 16);
			this.checkBox3.TabIndex = 2;
			this.checkBox3.Text = "被り";
			this.checkBox3.UseVisualStyleBackColor = true;
			this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.listBox1);
			this.groupBox3.Controls.Add(this.comboBox1);
			this.groupBox3.Controls.Add(this.radioButton2);
			this.groupBox3.Controls.Add(this.radioButton1);
			this.groupBox3.Location = new System.Drawing.Point(132, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(302, 118);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "距離一覧";
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Location = new System.Drawing.Point(8, 20);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(47, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "干渉";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.Click += new System.EventHandler(this.radioButton1_Click);
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(8, 42);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(47, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "近傍";
			this.radioButton2.UseVisualStyleBackColor = true;
			this.radioButton2.Click += new System.EventHandler(this.radioButton2_Click);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"干渉",
			"近傍",
			"被り"});
			this.comboBox1.Location = new System.Drawing.Point(8, 66);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(76, 20);
			this.comboBox1.TabIndex = 2;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(90, 18);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(204, 88);
			this.listBox1.TabIndex = 3;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.button3);
			this.panel2.Controls.Add(this.button2);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.treeView2);
			this.panel2.Controls.Add(this.textBox2);
			this.panel2.Controls.Add(this.treeView1);
			this.panel2.Controls.Add(this.textBox1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 130);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(440, 290);
			this.panel2.TabIndex = 1;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(6, 6);
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(208, 19);
			this.textBox1.TabIndex = 0;
			// 
			// treeView1
			// 
			this.treeView1.HideSelection = false;
			this.treeView1.Location = new System.Drawing.Point(6, 31);
			this.treeView1.Name = "treeView1";
			this.treeView1.Size = new System.Drawing.Size(208, 220);
			this.treeView1.TabIndex = 1;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(226, 6);
			this.textBox2.Name = "textBox2";
			this.textBox2.ReadOnly = true;
			this.textBox2.Size = new System.Drawing.Size(208, 19);
			this.textBox2.TabIndex = 2;
			// 
			// treeView2
			// 
			this.treeView2.HideSelection = false;
			this.treeView2.Location = new System.Drawing.Point(226, 31);
			this.treeView2.Name = "treeView2";
			this.treeView2.Size = new System.Drawing.Size(208, 220);
			this.treeView2.TabIndex = 3;
			this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(6, 258);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "次の干渉点へ";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(226, 258);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(100, 23);
			this.button2.TabIndex = 5;
			this.button2.Text = "チェック";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(334, 258);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(100, 23);
			this.button3.TabIndex = 6;
			this.button3.Text = "チェック解除";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// Form_Hit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 420);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Hit";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "干渉チェック";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Hit_FormClosing);
			this.Shown += new System.EventHandler(this.Form_Hit_Shown);
			this.HandleDestroyed += new System.EventHandler(this.Form_Hit_HandleDestroyed);
			this.panel1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
