/*
 * Drives one shared text-entry dialog through static methods. All of them act on the form
 * registered with SetForm, and until one is set they do nothing, return Cancel or return an empty
 * string. Show fills the label and text box, switches single- or multi-line mode and resizes the
 * form to match. It then places the form relative to the cursor or the screen and opens it modally
 * over the main frame. The caller reads the entered text afterwards with GetTextBox.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Viewer
{
	class FormControl_EditText
	{
		// -----------------------------
		// 変数
		// -----------------------------
		static Form_EditText	sx_clForm	= null;	// 制御対象フォーム

		/// <summary>
		/// フォームをセットします。
		/// </summary>
		public static void SetForm(Form_EditText clForm)
		{
			sx_clForm = clForm;
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public static void Init()
		{
			if(sx_clForm == null) {
				return;
			}

			sx_clForm.label1.Text = "";
			sx_clForm.textBox1.Text = "";
		}

		/// <summary>
		/// 表示する。
		/// </summary>
		public static DialogResult Show()
		{
			// Uses a fixed prompt, an empty single-line box and the cursor position as the
			// top-left corner.
			return Show("入力してください。","",false,FORM_POS.MousePos);
		}
		public static DialogResult Show(string sLabel,string sBox, bool bMulti,FORM_POS ePos)
		{
			// Cancel is the result for a missing form, an unrecognized position value, and a form
			// that is already visible, which is only focused.
			DialogResult eResult = DialogResult.Cancel;
			if(sx_clForm == null) {
				return eResult;
			}

			// ラベルを表示する
			SetLabelText(sLabel);
			SetTextBox(sBox,bMulti);

			sx_clForm.textBox1.Focus();

			// 表示位置
			switch(ePos)
			{
			case FORM_POS.MousePos:
				sx_clForm.Left =  Cursor.Position.X;
				sx_clForm.Top = Cursor.Position.Y;
				break;
			case FORM_POS.MouseCenter:
				// Centers the form on the cursor: with the cursor at (500, 400) and a 347×146
				// form, Left = 500 - 173 = 327 and Top = 400 - 73 = 327.
				sx_clForm.Left =  Cursor.Position.X - sx_clForm.Width/2;
				sx_clForm.Top = Cursor.Position.Y - sx_clForm.Height/2;
				break;
			case FORM_POS.MouseAbove:
				sx_clForm.Left =  Cursor.Position.X - sx_clForm.Width/2;
				// Puts the form's bottom edge on the cursor row, horizontally centered on it.
				sx_clForm.Top = Cursor.Position.Y - sx_clForm.Height;
				break;
			case FORM_POS.ScreenCenter:
				sx_clForm.Left = Screen.PrimaryScreen.WorkingArea.Width/2 - sx_clForm.Width/2;
				sx_clForm.Top = Screen.PrimaryScreen.WorkingArea.Height/2 - sx_clForm.Height/2;
				break;
			default:
				return DialogResult.Cancel;
			}

			// 表示する
			FormControl_MainFrame.TabOff();
			// ShowDialog blocks until the dialog closes, so the text box holds the final input by
			// the time Show returns.
			if(!sx_clForm.Visible){
				eResult =sx_clForm.ShowDialog(FormControl_MainFrame.GetForm() );	
			} else {
				sx_clForm.Focus();
			}
			return eResult;
		}

		// スタイルを変更する
		public static void ModStyling(System.Drawing.Color tColor1,System.Drawing.Color tColor2)
		{
			if(sx_clForm == null) {
				return;
			}
			sx_clForm.BackColor = tColor2;
		}

		/// <summary>
		/// フォームのサイズを変更する
		/// </summary>
		private static void SetFormSizeMultiLine(bool bMulti)
		{
			// Width stays 347, and multi-line mode is 25 pixels taller (171 against 146); there is
			// no null check here, so it relies on SetTextBox having checked the form first.
			int nWidth = 347;
			int nHeight;
			if(bMulti){
				nHeight = 171;
			} else {
				nHeight = nHeight = 146;
			}
			sx_clForm.Width = nWidth;
			sx_clForm.Height = nHeight;
		}

		/// <summary>
		/// ラベル文字を更新します
		/// </summary>
		private static void SetLabelText(string sText)
		{
			if(sx_clForm == null) {
				return;
			}
			sx_clForm.label1.Text = sText;
		}

		/// <summary>
		/// テキストボックスの文字を更新します
		/// </summary>
		private static void SetTextBox(string sText,bool bMulti)
		{
			if(sx_clForm == null) {
				return;
			}
			sx_clForm.textBox1.Text = sText;
			sx_clForm.textBox1.Multiline = bMulti;
			SetFormSizeMultiLine(bMulti);
		}
		/// <summary>
		/// テキストボックスの文字を取得します
		/// </summary>
		public static string GetTextBox()
		{
			// Returns an empty string rather than null when no form is registered.
			if(sx_clForm == null) {
				return "";
			}
			return sx_clForm.textBox1.Text;
		}

		public enum FORM_POS : int
		{
			MousePos = 0,	// マウス位置
			MouseCenter,	// マウスセンター
			MouseAbove,		// マウス直上
			ScreenCenter	// 画面中央
		};
	}

	/// <summary>
	/// ログ機能クラス
	/// </summary>
	class Apli_Log
	{
		public static void SetLog(string sString)
		{
		}
	}
}
