/*
 * Shows progress held by the singleton progress bar controller and registers itself with that
 * controller when the form loads. UpdateProgress, the IJTSProgressBar member, copies the
 * controller's maximum, three messages and current value into the controls. It then pumps the
 * message queue so the window repaints and its button can be clicked while work continues. The
 * single button acts as cancel and as OK: it asks the controller to cancel until the run has
 * ended, and after that it closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using OBDENOR.Common.Basic;

namespace OBDENOR.Common.WinControl.Extra
{
	/// <summary>
	/// ProgressBarDialog の概要の説明です。
	/// </summary>
	public class ProgressBarDialog : System.Windows.Forms.Form, IJTSProgressBar
	{
		private System.Windows.Forms.Label labelCurrent;
		private System.Windows.Forms.Label labelSub;
		private System.Windows.Forms.Label labelMain;
		private System.Windows.Forms.Button buttonCanel;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Window title shown once a cancel has been requested.
		/// </summary>
		private static readonly string cancelMes = ProgressBarDialogSub.CancelMes;

		public ProgressBarDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarDialog));
			this.labelCurrent = new System.Windows.Forms.Label();
			this.labelSub = new System.Windows.Forms.Label();
			this.labelMain = new System.Windows.Forms.Label();
			this.buttonCanel = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// labelCurrent
			// 
			resources.ApplyResources(this.labelCurrent, "labelCurrent");
			this.labelCurrent.Name = "labelCurrent";
			// 
			// labelSub
			// 
			resources.ApplyResources(this.labelSub, "labelSub");
			this.labelSub.Name = "labelSub";
			// 
			// labelMain
			// 
			resources.ApplyResources(this.labelMain, "labelMain");
			this.labelMain.Name = "labelMain";
			// 
			// buttonCanel
			// 
			resources.ApplyResources(this.buttonCanel, "buttonCanel");
			this.buttonCanel.Name = "buttonCanel";
			this.buttonCanel.UseVisualStyleBackColor = true;
			this.buttonCanel.Click += new System.EventHandler(this.ButtonCanelClick);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// ProgressBarDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.labelCurrent);
			this.Controls.Add(this.labelSub);
			this.Controls.Add(this.labelMain);
			this.Controls.Add(this.buttonCanel);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ProgressBarDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ProgressBarDialogLoad);
			this.ResumeLayout(false);

		}
		#endregion

		public bool CancelButtonEanbled
		{
			get
			{
				return buttonCanel.Enabled;
			}
			set
			{
				buttonCanel.Enabled = value;
			}
		}

		private void ProgressBarDialogLoad(object sender, System.EventArgs e)
		{
			//コントローラー取得
			OBDENORProgressBarController protocol = OBDENORProgressBarController.GetInstance();
			protocol.AddIJTSProgressBar(this);

			//表示値初期化
			progressBar.Maximum = protocol.MaximumLength;
			// Minimum and Value are reset to 0 only after Maximum has been taken from the
			// controller.
			progressBar.Minimum = 0;
			progressBar.Value = 0;

			this.Update();
		}

		/// <summary>
		/// The form has no control box, so this button is its only built-in way to close.
		/// </summary>
		private void ButtonCanelClick(object sender, System.EventArgs e)
		{
			//コントローラー取得
			OBDENORProgressBarController protocol = OBDENORProgressBarController.GetInstance();

			if(protocol.IsEnd()){
				this.DialogResult = DialogResult.OK;
				this.Close();
			}else{
				// While work is still running, this branch does not call Close. It records Cancel,
				// retitles the window and leaves stopping the work to the controller.
				this.DialogResult = DialogResult.Cancel;
				this.Text = cancelMes;
				protocol.CancelProgress();
			}
		}

		#region IJTSProgressBar メンバ

		public void UpdateProgress()
		{
			//コントローラー取得
			OBDENORProgressBarController protocol = OBDENORProgressBarController.GetInstance();

			//プログレスバー表示
			progressBar.Maximum = protocol.MaximumLength;
			labelMain.Text = protocol.MainMessage;
			labelSub.Text = protocol.SubMessage;
			labelCurrent.Text = protocol.CurrentMessage;
			// Value is assigned after Maximum so that it is checked against the updated range.
			// ProgressBar throws if Value lies outside Minimum..Maximum.
			progressBar.Value = protocol.CurrentValue;

			// Once the run has ended, the button is re-enabled and relabelled OK, so the next
			// click takes the closing branch of ButtonCanelClick.
			if(protocol.IsEnd()){
				CancelButtonEanbled = true;
				buttonCanel.Text = "OK";
			}

			this.Update();

			// Processes pending window messages so that repaints and a cancel click can run. As a
			// result, ButtonCanelClick can execute inside this call.
			Application.DoEvents();
		}

		#endregion
	}
}
