/*
 * Lets the user choose whether a splash is shown and, if so, for how many milliseconds. The
 * constructor builds the controls first and then applies the initial check state and time. The
 * checkbox enables or disables the time spinner, and the time read back is 0 whenever the box is
 * unchecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBDENOR.Common.Boundary.Extra {
  /// <summary>
  /// スプラッシュの設定ダイアログです。起動時にスプラッシュを表示するかどうかと、その表示時間を設定します。
  /// </summary>
  public class SplashSetDialog : Form {
    /// <summary>
    /// 表示時間の最大値（ミリ秒）
    /// </summary>
    private const int maxShowTime = 60000;

    private CheckBox checkShowSplash;
    private Label labelShowTime;
    private NumericUpDown numericShowTime;
    private Label labelUnit;
    private Button buttonOK;
    private Button buttonCancel;

    /// <summary>
    /// SplashSetDialog の新しいインスタンスを初期化します。
    /// </summary>
    /// <param name="isShowSplash">スプラッシュを表示する場合はtrue</param>
    /// <param name="splashShowTime">スプラッシュの表示時間（ミリ秒）</param>
    public SplashSetDialog(bool isShowSplash, int splashShowTime) {
      // Must come first, because both property setters below use controls that are created here.
      this.InitializeComponent();
      this.IsShowSplash = isShowSplash;
      this.SplashShowTime = splashShowTime;
    }

    /// <summary>
    /// スプラッシュを表示するかどうかを取得又は設定します。
    /// </summary>
    public bool IsShowSplash {
      get { return this.checkShowSplash.Checked; }
      set {
        this.checkShowSplash.Checked = value;
        // Assigning an unchanged Checked value raises no CheckedChanged, so enablement is synced
        // explicitly here.
        this.SetShowTimeEnabled();
      }
    }

    /// <summary>
    /// スプラッシュの表示時間（ミリ秒）を取得又は設定します。
    /// スプラッシュを表示しない場合は0を返します（環境設定では表示時間0が非表示を表すため）。
    /// </summary>
    public int SplashShowTime {
      get {
        // An unchecked box reports 0 whatever the spinner holds.
        if (!this.checkShowSplash.Checked) return 0;
        return (int)this.numericShowTime.Value;
      }
      // Clamped because NumericUpDown throws outside its range of 0 to 60000; for example, 90000
      // becomes 60000 and -5 becomes 0.
      set { this.numericShowTime.Value = Math.Max(0, Math.Min(maxShowTime, value)); }
    }

    /// <summary>
    /// [スプラッシュを表示する]の切り替え時の処理です。
    /// </summary>
    private void OnCheckShowSplashCheckedChanged(object sender, EventArgs e) {
      this.SetShowTimeEnabled();
    }

    /// <summary>
    /// 表示時間はスプラッシュを表示する場合だけ入力できるようにします。
    /// </summary>
    private void SetShowTimeEnabled() {
      this.numericShowTime.Enabled = this.checkShowSplash.Checked;
    }

    /// <summary>
    /// 画面を構築します。
    /// </summary>
    private void InitializeComponent() {
      this.checkShowSplash = new CheckBox();
      this.labelShowTime = new Label();
      this.numericShowTime = new NumericUpDown();
      this.labelUnit = new Label();
      this.buttonOK = new Button();
      this.buttonCancel = new Button();
      ((System.ComponentModel.ISupportInitialize)(this.numericShowTime)).BeginInit();
      this.SuspendLayout();

      this.checkShowSplash.AutoSize = true;
      this.checkShowSplash.Location = new Point(16, 16);
      this.checkShowSplash.Text = "起動時にスプラッシュを表示する(&S)";
      this.checkShowSplash.CheckedChanged += new EventHandler(this.OnCheckShowSplashCheckedChanged);

      this.labelShowTime.AutoSize = true;
      this.labelShowTime.Location = new Point(32, 48);
      this.labelShowTime.Text = "表示時間(&T):";

      this.numericShowTime.Location = new Point(120, 45);
      this.numericShowTime.Size = new Size(80, 19);
      this.numericShowTime.Maximum = maxShowTime;
      this.numericShowTime.Increment = 500;
      this.numericShowTime.TextAlign = HorizontalAlignment.Right;

      this.labelUnit.AutoSize = true;
      this.labelUnit.Location = new Point(206, 48);
      this.labelUnit.Text = "ミリ秒";

      this.buttonOK.DialogResult = DialogResult.OK;
      this.buttonOK.Location = new Point(112, 84);
      this.buttonOK.Size = new Size(75, 23);
      this.buttonOK.Text = "OK";

      this.buttonCancel.DialogResult = DialogResult.Cancel;
      this.buttonCancel.Location = new Point(193, 84);
      this.buttonCancel.Size = new Size(75, 23);
      this.buttonCancel.Text = "キャンセル";

      this.AcceptButton = this.buttonOK;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new Size(284, 120);
      this.Controls.Add(this.checkShowSplash);
      this.Controls.Add(this.labelShowTime);
      this.Controls.Add(this.numericShowTime);
      this.Controls.Add(this.labelUnit);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.buttonCancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "スプラッシュの設定";
      ((System.ComponentModel.ISupportInitialize)(this.numericShowTime)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
