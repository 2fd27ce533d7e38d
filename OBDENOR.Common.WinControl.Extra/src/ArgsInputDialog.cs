/*
 * Shows a modal dialog where the user edits the argument string for a fixed command, with a
 * read-only preview of the full command line that updates as they type. The constructor keeps the
 * command and fills both boxes. Every change to the argument box rebuilds the preview as the
 * command, a space, then the arguments. Dropping one existing file or folder onto the argument box
 * replaces the arguments with that path. The caller reads Args or CommandLine once the modal call
 * returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// ArgsInputDialog のクラス
    /// </summary>
    public class ArgsInputDialog : Form
    {
        /// <summary>
        /// ArgsInputDialog の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="command">コマンド名</param>
        /// <param name="args">引数文字列</param>
        public ArgsInputDialog(string command, string args)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            this.command = command;
            // Starts the preview as the bare command. When args differs from the box's current
            // text, the next line raises OnTextArgsTextChanged, which overwrites this with the
            // command plus a space plus the arguments.
            this.textCommandLine.Text = command;
            this.textArgs.Text = args;
        }

        #region Public プロパティ
        /// <summary>
        /// コマンド名
        /// </summary>
        [Browsable(false)]
        public string Command
        {
            // Returns the value given to the constructor, not the preview box text.
            get { return this.command; }
        }

        /// <summary>
        /// 引数文字列
        /// </summary>
        [Browsable(false)]
        public string Args
        {
            // Returns the argument text as typed, without trimming.
            get { return this.textArgs.Text; }
        }

        /// <summary>
        /// コマンドライン
        /// </summary>
        [Browsable(false)]
        public string CommandLine
        {
            get
            {
                string text = this.textCommandLine.Text;
                // Trailing spaces are trimmed because the preview always puts a space after the
                // command; e.g. command "tool" with empty arguments gives "tool " in the box and
                // "tool" here.
                return text.TrimEnd(' ');
            }
        }
        #endregion

        #region イベント処理
        private void OnTextArgsTextChanged(object sender, EventArgs e)
        {
            textCommandLine.Text = command + " " + textArgs.Text;
        }

        /// <summary>
        /// Leaves Effect at its default, which refuses the drop, unless the data holds exactly one
        /// path that exists as a file or a directory.
        /// </summary>
        private void OnTextArgsDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (paths.Length != 1)
                {
                    return;
                }
                string path = paths[0];
                if (!(System.IO.File.Exists(path) || System.IO.Directory.Exists(path)))
                {
                    return;
                }

                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Repeats the DragEnter checks on the dropped data before using it.
        /// </summary>
        private void OnTextArgsDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (paths.Length != 1)
                {
                    return;
                }
                string path = paths[0];
                if (!(System.IO.File.Exists(path) || System.IO.Directory.Exists(path)))
                {
                    return;
                }

                // Activates the dialog and focuses the argument box, so the dropped path is ready
                // to edit.
                Select();
                textArgs.Select();
                // Replaces any existing arguments with the path, quoted when it contains a space,
                // e.g. C:\My Files\a.txt becomes "C:\My Files\a.txt". Setting Text raises
                // TextChanged, which updates the preview.
                textArgs.Text = path.IndexOf(' ') >= 0 ? "\"" + path + "\"" : path;
            }
        }
        #endregion


        #region オーバーライド処理
        /// <summary>
        /// <see cref="Form.Show()" />を隠蔽し、モーダルで表示します。
        /// </summary>
        public new void Show()
        {
            // Because this method hides Form.Show with new rather than overriding it, the modal
            // path runs only when the call goes through an ArgsInputDialog-typed reference.
            ShowDialog();
        }

        /// <summary>
        /// <see cref="Form.Show(IWin32Window)" />を隠蔽し、モーダルで表示します。
        /// </summary>
        /// <param name="owner">所有者のウィンドウ</param>
        public new void Show(IWin32Window owner)
        {
            ShowDialog(owner);
        }
        #endregion


        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Disposes the components container, which owns the tooltip, before the base form cleanup.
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
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArgsInputDialog));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textCommandLine = new System.Windows.Forms.TextBox();
            this.textArgs = new System.Windows.Forms.TextBox();
            this.labelCommandLine = new System.Windows.Forms.Label();
            this.labelArgs = new System.Windows.Forms.Label();
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            // 
            // textCommandLine
            // 
            resources.ApplyResources(this.textCommandLine, "textCommandLine");
            this.textCommandLine.Name = "textCommandLine";
            this.textCommandLine.ReadOnly = true;
            this.textCommandLine.TabStop = false;
            // 
            // textArgs
            // 
            this.textArgs.AllowDrop = true;
            resources.ApplyResources(this.textArgs, "textArgs");
            this.textArgs.Name = "textArgs";
            this.toolTipMain.SetToolTip(this.textArgs, resources.GetString("textArgs.ToolTip"));
            this.textArgs.TextChanged += new System.EventHandler(this.OnTextArgsTextChanged);
            this.textArgs.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnTextArgsDragDrop);
            this.textArgs.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnTextArgsDragEnter);
            // 
            // labelCommandLine
            // 
            resources.ApplyResources(this.labelCommandLine, "labelCommandLine");
            this.labelCommandLine.Name = "labelCommandLine";
            // 
            // labelArgs
            // 
            resources.ApplyResources(this.labelArgs, "labelArgs");
            this.labelArgs.Name = "labelArgs";
            // 
            // ArgsInputDialog
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textCommandLine);
            this.Controls.Add(this.textArgs);
            this.Controls.Add(this.labelCommandLine);
            this.Controls.Add(this.labelArgs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArgsInputDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textCommandLine;
        private System.Windows.Forms.TextBox textArgs;
        private System.Windows.Forms.Label labelCommandLine;
        private System.Windows.Forms.Label labelArgs;
        private System.Windows.Forms.ToolTip toolTipMain;
        
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コマンド名
        /// </summary>
        private string command;
    }
}
