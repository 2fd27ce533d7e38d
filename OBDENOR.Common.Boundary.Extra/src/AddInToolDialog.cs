/*
 * Edits a list of external tools in a dialog: a list box shows the titles, four buttons add,
 * delete and reorder, and text boxes plus a check box edit the selected tool. The constructor
 * fills a private list with clones, and each handler keeps that list and the list box in the same
 * order so one index addresses both. ShowSelectedTool copies the selected tool into the inputs and
 * OnToolValueChanged copies the inputs back, with isToolShowing stopping the two paths from
 * triggering each other. Callers read the edited list with GetNewTools.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OBDENOR.Common.Entity.Extra;

namespace OBDENOR.Common.Boundary.Extra {
  /// <summary>
  /// 外部連携ツールの設定ダイアログです。メニュー[外部連携ツール]に並べるツールの追加、削除、並べ替え、内容の編集を行います。
  /// </summary>
  public class AddInToolDialog : Form {
    /// <summary>
    /// 追加したツールの既定の名称
    /// </summary>
    private const string newToolTitle = "新しいツール";

    /// <summary>
    /// 編集中のツール（呼出し元のツールの複製）
    /// </summary>
    private List<AddInTool> tools;

    /// <summary>
    /// 選択ツールを画面へ設定中かどうか（設定中は入力欄の変更をツールへ反映しない）
    /// </summary>
    private bool isToolShowing;

    private ListBox listTools;
    private Button buttonAdd;
    private Button buttonDelete;
    private Button buttonUp;
    private Button buttonDown;
    private Label labelTitle;
    private TextBox textTitle;
    private Label labelCommand;
    private TextBox textCommand;
    private Label labelArgs;
    private TextBox textArgs;
    private Label labelInitialDir;
    private TextBox textInitialDir;
    private CheckBox checkArgsInput;
    private Button buttonOK;
    private Button buttonCancel;

    /// <summary>
    /// AddInToolDialog の新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="tools">現在の外部連携ツール（ダイアログでは複製を編集します）</param>
    public AddInToolDialog(AddInTool[] tools) {
      this.InitializeComponent();

      // キャンセル時に呼出し元のツールが変わらないように複製を編集する
      this.tools = new List<AddInTool>();
      foreach (AddInTool tool in tools) {
        this.tools.Add((AddInTool)tool.Clone());
        // The list box holds only titles; the tool at the same index in tools is the data behind
        // each entry.
        this.listTools.Items.Add(tool.Title);
      }
      // Selecting index 0 raises SelectedIndexChanged, which already shows the tool; the next call
      // still covers an empty list, where no event fires.
      if (this.tools.Count > 0) this.listTools.SelectedIndex = 0;
      this.ShowSelectedTool();
    }

    /// <summary>
    /// 編集後の外部連携ツールを返します。
    /// </summary>
    /// <returns>編集後の外部連携ツール（一覧の順）</returns>
    public AddInTool[] GetNewTools() {
      return this.tools.ToArray();
    }

    /// <summary>
    /// 選択ツールを入力欄に表示し、ボタンの活性を設定します。
    /// </summary>
    private void ShowSelectedTool() {
      int index = this.listTools.SelectedIndex;
      // With no selection an empty AddInTool only fills the inputs; it is never added to the list.
      AddInTool tool = (index >= 0) ? this.tools[index] : new AddInTool();

      // Each Text or Checked change raises OnToolValueChanged, so without the flag setting the
      // title first would copy the previous tool's command and arguments into the newly selected
      // tool.
      this.isToolShowing = true;
      this.textTitle.Text = tool.Title;
      this.textCommand.Text = tool.Command;
      this.textArgs.Text = tool.Args;
      this.textInitialDir.Text = tool.InitialDirPath;
      this.checkArgsInput.Checked = tool.IsArgsInput;
      this.isToolShowing = false;

      bool isSelected = index >= 0;
      this.textTitle.Enabled = isSelected;
      this.textCommand.Enabled = isSelected;
      this.textArgs.Enabled = isSelected;
      this.textInitialDir.Enabled = isSelected;
      this.checkArgsInput.Enabled = isSelected;
      this.buttonDelete.Enabled = isSelected;
      // Up needs an item above and Down an item below; with three tools and index 2, Up is enabled
      // and Down disabled.
      this.buttonUp.Enabled = index > 0;
      this.buttonDown.Enabled = isSelected && index < this.tools.Count - 1;
    }

    /// <summary>
    /// 入力欄の内容を選択ツールへ反映します。
    /// </summary>
    private void OnToolValueChanged(object sender, EventArgs e) {
      int index = this.listTools.SelectedIndex;
      if (this.isToolShowing || index < 0) return;

      AddInTool tool = this.tools[index];
      tool.Title = this.textTitle.Text;
      tool.Command = this.textCommand.Text;
      tool.Args = this.textArgs.Text;
      tool.InitialDirPath = this.textInitialDir.Text;
      tool.IsArgsInput = this.checkArgsInput.Checked;
      // The list box item is rewritten only when the title differs, then reselected; the flag
      // keeps that reselection from reloading the inputs while the user types.
      if (!this.listTools.Items[index].Equals(tool.Title)) {
        this.isToolShowing = true;
        this.listTools.Items[index] = tool.Title;
        this.listTools.SelectedIndex = index;
        this.isToolShowing = false;
      }
    }

    /// <summary>
    /// 一覧の選択が変わった時の処理です。
    /// </summary>
    private void OnListToolsSelectedIndexChanged(object sender, EventArgs e) {
      if (this.isToolShowing) return;
      this.ShowSelectedTool();
    }

    /// <summary>
    /// [追加]の処理です。一覧の最後に新しいツールを追加して選択します。
    /// </summary>
    private void OnButtonAddClick(object sender, EventArgs e) {
      // Selecting the new last index loads the tool into the inputs through the selection event
      // before focus moves to the title.
      AddInTool tool = new AddInTool(newToolTitle, string.Empty, string.Empty, string.Empty, false);
      this.tools.Add(tool);
      this.listTools.Items.Add(tool.Title);
      this.listTools.SelectedIndex = this.tools.Count - 1;
      this.textTitle.Focus();
      this.textTitle.SelectAll();
    }

    /// <summary>
    /// [削除]の処理です。選択ツールを削除し、次のツール（最後の場合は前のツール）を選択します。
    /// </summary>
    private void OnButtonDeleteClick(object sender, EventArgs e) {
      int index = this.listTools.SelectedIndex;
      if (index < 0) return;
      this.tools.RemoveAt(index);
      // List box events during removal are ignored, and the tool is shown once at the end after
      // both lists agree.
      this.isToolShowing = true;
      this.listTools.Items.RemoveAt(index);
      // Removing the only tool gives Math.Min(0, -1) = -1, so nothing stays selected and
      // ShowSelectedTool disables the inputs.
      this.listTools.SelectedIndex = Math.Min(index, this.tools.Count - 1);
      this.isToolShowing = false;
      this.ShowSelectedTool();
    }

    /// <summary>
    /// [上へ]の処理です。
    /// </summary>
    private void OnButtonUpClick(object sender, EventArgs e) {
      this.MoveSelectedTool(-1);
    }

    /// <summary>
    /// [下へ]の処理です。
    /// </summary>
    private void OnButtonDownClick(object sender, EventArgs e) {
      this.MoveSelectedTool(1);
    }

    /// <summary>
    /// 選択ツールを指定した数だけ移動します。
    /// </summary>
    /// <param name="offset">移動量（上へ:-1、下へ:1）</param>
    private void MoveSelectedTool(int offset) {
      int index = this.listTools.SelectedIndex;
      int newIndex = index + offset;
      // Moves past either end do nothing, such as Up at index 0, which gives newIndex -1.
      if (index < 0 || newIndex < 0 || newIndex >= this.tools.Count) return;

      AddInTool tool = this.tools[index];
      // The tool is taken out and inserted at newIndex in both tools and the list box, keeping the
      // indexes aligned.
      this.tools.RemoveAt(index);
      this.tools.Insert(newIndex, tool);
      this.isToolShowing = true;
      this.listTools.Items.RemoveAt(index);
      this.listTools.Items.Insert(newIndex, tool.Title);
      this.listTools.SelectedIndex = newIndex;
      this.isToolShowing = false;
      this.ShowSelectedTool();
    }

    /// <summary>
    /// 画面を構築します。
    /// </summary>
    private void InitializeComponent() {
      this.listTools = new ListBox();
      this.buttonAdd = new Button();
      this.buttonDelete = new Button();
      this.buttonUp = new Button();
      this.buttonDown = new Button();
      this.labelTitle = new Label();
      this.textTitle = new TextBox();
      this.labelCommand = new Label();
      this.textCommand = new TextBox();
      this.labelArgs = new Label();
      this.textArgs = new TextBox();
      this.labelInitialDir = new Label();
      this.textInitialDir = new TextBox();
      this.checkArgsInput = new CheckBox();
      this.buttonOK = new Button();
      this.buttonCancel = new Button();
      this.SuspendLayout();

      this.listTools.IntegralHeight = false;
      this.listTools.Location = new Point(12, 12);
      this.listTools.Size = new Size(180, 190);
      this.listTools.SelectedIndexChanged += new EventHandler(this.OnListToolsSelectedIndexChanged);

      Button[] listButtons = { this.buttonAdd, this.buttonDelete, this.buttonUp, this.buttonDown };
      string[] listButtonTexts = { "追加(&A)", "削除(&D)", "上へ(&U)", "下へ(&N)" };
      EventHandler[] listButtonHandlers = { this.OnButtonAddClick, this.OnButtonDeleteClick,
                                            this.OnButtonUpClick, this.OnButtonDownClick };
      for (int i = 0; i < listButtons.Length; i++) {
        listButtons[i].Location = new Point(12 + i * 46, 208);
        listButtons[i].Size = new Size(42, 23);
        listButtons[i].Text = listButtonTexts[i];
        listButtons[i].Click += listButtonHandlers[i];
      }

      Label[] labels = { this.labelTitle, this.labelCommand, this.labelArgs, this.labelInitialDir };
      string[] labelTexts = { "名称(&T):", "コマンド(&C):", "引数(&R):", "作業フォルダ(&F):" };
      TextBox[] texts = { this.textTitle, this.textCommand, this.textArgs, this.textInitialDir };
      for (int i = 0; i < labels.Length; i++) {
        labels[i].AutoSize = true;
        labels[i].Location = new Point(208, 12 + i * 44);
        labels[i].Text = labelTexts[i];
        texts[i].Location = new Point(208, 28 + i * 44);
        texts[i].Size = new Size(300, 19);
        texts[i].TextChanged += new EventHandler(this.OnToolValueChanged);
      }

      this.checkArgsInput.AutoSize = true;
      this.checkArgsInput.Location = new Point(208, 188);
      this.checkArgsInput.Text = "実行時に引数を入力する(&I)";
      this.checkArgsInput.CheckedChanged += new EventHandler(this.OnToolValueChanged);

      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Location = new Point(352, 244);
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.Text = "OK";

      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(433, 244);
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.Text = "キャンセル";

      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(520, 279);
      this.Controls.Add(this.listTools);
      this.Controls.AddRange(listButtons);
      this.Controls.AddRange(labels);
      this.Controls.AddRange(texts);
      this.Controls.Add(this.checkArgsInput);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "外部連携ツールの設定";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
