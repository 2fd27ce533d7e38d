/*
 * Drives one static Form_Guid as a timed help popup. SetForm registers the form, and every other
 * method returns quietly while none is registered. Show places the popup through
 * FormControl_MainFrame and shows it owned by the main frame, but only when the menu's mouse-help
 * option is checked. It then starts timer1 with the given interval. Timer stops timer1 and calls
 * Hide, which hides the popup if visible and then always shows the main frame.
 */
using System.Windows.Forms;

namespace Viewer
{
	internal class FormControl_Guid
	{
		/// <summary>
		/// The only form this class acts on; it stays null until SetForm, and each method tests it
		/// first.
		/// </summary>
		static private Form_Guid sx_clForm = null;		//フォーム

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームをセットする
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		///	<remarks>
		///	  フォームを設定する前に確保してください
		///	</remarks>
		//[]----------------------------------------------------------[]
		static public void SetForm(Form_Guid clForm)
		{
			sx_clForm = clForm;
		}
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  画面に依存した設定の初期化
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void Init()
		{
			//--------------------------------------------------------------
			//	変数初期設定
			//--------------------------------------------------------------
			if (sx_clForm == null)
			{
				return;
			}

			// Init only stops timer1; Show is the one place that gives it an interval and starts
			// it.
			sx_clForm.timer1.Enabled = false;
		}

		//--------------------------------------------------------------
		//	表示・非表示
		//--------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームを表示する
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Show(int iTime)
		{
			// Any one of these conditions cancels the whole call. For example, Show(0) does
			// nothing: it neither moves nor refocuses a popup that is already visible, and it does
			// not restart its timer.
			if (sx_clForm == null
			 || iTime <= 0
			 || FormControl_Menu.MouseHelpIsChecked() == false)
			{
				return;
			}

			// The popup's own width and height are passed so FormControl_MainFrame can work out
			// the corner; the position is recomputed on every Show, even when already visible.
			sx_clForm.Left = FormControl_MainFrame.GetPosLeft  (sx_clForm.Width);
			sx_clForm.Top  = FormControl_MainFrame.GetPosTop   (sx_clForm.Height);

			if (!sx_clForm.Visible)
			{
				// When the popup is hidden it is shown modeless with the main frame as owner; when
				// it is already visible it only gets focus.
				sx_clForm.Show(FormControl_MainFrame.GetForm());
			}
			else
			{
				sx_clForm.Focus();
			}
			sx_clForm.Refresh();

			// iTime is in milliseconds, as Timer.Interval expects, and goes straight into the
			// interval.
			sx_clForm.timer1.Interval = iTime;
			sx_clForm.timer1.Start();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームを隠す
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Hide()
		{
			if (sx_clForm == null)
			{
				return;
			}

			if (sx_clForm.Visible)
			{
				Application.DoEvents();
				sx_clForm.Hide();
			}

			// The main frame is shown here even when the popup was not visible, so every Hide call
			// ends with that call.
			FormControl_MainFrame.Show();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  表示しているかどうか
		///	</summary>
		///	<returns>処理結果 true:表示している false:表示していない</returns>
		//[]----------------------------------------------------------[]
		static public bool IsShow()
		{
			if (sx_clForm == null)
			{
				return false;
			}

			return sx_clForm.Visible;
		}

		//--------------------------------------------------------------
		//	色変更
		//--------------------------------------------------------------
		//[]----------------------------------------------------------[]
		///	<summary>
		///	  配色を変更する
		///	</summary>
		///	<param name="void">		(I/ )	なし
		///	</param>
		///	<returns>
		///	  なし
		///	</returns>
		//[]----------------------------------------------------------[]
		static public void ModStyling(System.Drawing.Color tColor1, System.Drawing.Color tColor2)
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.BackColor = tColor2;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  文言設定
		///	</summary>
		///	<param name="sText">	(I/ )	表示文言</param>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void SetText(string sText)
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.label1.Text = sText;
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  タイマー
		///	</summary>
		///	<param name="void">		(I/ )	なし</param>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Timer()
		{
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// The timer is disabled here because Hide itself never stops it.
			sx_clForm.timer1.Enabled = false;
			Hide();
		}
	}
}
