/*
 * Dialog for entering a layer set name. Before showing it, callers set LayerSetName, which also
 * records the original name, and call SetExistNames. OK has no DialogResult, so the dialog closes
 * only after OnButtonOKClick accepts the trimmed name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// レイヤー設定名の入力ダイアログ
	/// </summary>
	public class M3LayerSetNameDialog : Form
	{
		#region インスタンス変数

		private const string errTitle = "エラー";

		private Label labelName;
		private TextBox textName;
		private Button buttonOK;
		private Button buttonCancel;

		/// <summary>既に使われている設定名</summary>
		private List<string> existNames;

		/// <summary>ダイアログに渡された元の設定名（変更しないままなら重複扱いしない）</summary>
		private string originalName;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// レイヤー設定名の入力ダイアログを生成します。
		/// </summary>
		public M3LayerSetNameDialog()
		{
			InitializeComponent();
			this.existNames = new List<string>();
			this.originalName = string.Empty;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// レイヤー設定名を取得・設定します。
		/// </summary>
		public string LayerSetName
		{
			// Trimmed, so a name of only spaces reads as empty and is rejected.
			get { return this.textName.Text.Trim(); }
			set
			{
				// Null becomes empty, so the Equals call at the duplicate check never sees null.
				this.originalName = (value == null) ? string.Empty : value;
				this.textName.Text = this.originalName;
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 既に使われている設定名を設定します（重複チェック用）。
		/// </summary>
		/// <param name="names">設定名</param>
		public void SetExistNames(string[] names)
		{
			// The array is copied into a new list, and a null array makes the List constructor
			// throw.
			this.existNames = new List<string>(names);
		}

		#endregion

		#region イベント処理

		/// <summary>
		/// OKボタンクリック時に、空の名前と重複した名前を受け付けません。
		/// </summary>
		private void OnButtonOKClick(object sender, EventArgs e)
		{
			string name = this.LayerSetName;
			if (name.Equals(string.Empty))
			{
				MessageBox.Show(this, "レイヤー設定名を入力してください。", errTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.textName.Focus();
				return;
			}
			// Example: with original "A" and existing names "A" and "B", entering "A" is accepted
			// and "B" is rejected. The comparison is case-sensitive.
			if (!name.Equals(this.originalName) && this.existNames.Contains(name))
			{
				MessageBox.Show(this, "同じ名前のレイヤー設定が既に存在します。", errTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.textName.SelectAll();
				this.textName.Focus();
				return;
			}
			// Setting DialogResult closes the modal dialog with OK.
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region コンポーネント

		/// <summary>
		/// 画面を構築します。
		/// </summary>
		private void InitializeComponent()
		{
			this.labelName = new Label();
			this.textName = new TextBox();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();

			this.labelName.AutoSize = true;
			this.labelName.Location = new Point(12, 15);
			this.labelName.Text = "レイヤー設定名(&N):";

			this.textName.Location = new Point(120, 12);
			this.textName.Size = new Size(200, 19);
			this.textName.MaxLength = 64;

			this.buttonOK.Location = new Point(164, 46);
			this.buttonOK.Size = new Size(75, 23);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(this.OnButtonOKClick);

			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(245, 46);
			this.buttonCancel.Size = new Size(75, 23);
			this.buttonCancel.Text = "キャンセル";

			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(334, 82);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "レイヤー設定名";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
