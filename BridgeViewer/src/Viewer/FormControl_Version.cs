/*
 * Fills and shows a modal version dialog held in a static Form_Version. Init blanks
 * label_Application and richTextBox1, then calls SetInfo. SetInfo puts the application version
 * string in the label, and the non-comment lines of the plan's version-info file in the text box.
 * Show centres the dialog on the primary screen's working area, calls
 * FormControl_MainFrame.TabOff, and opens it with ShowDialog owned by the main frame. Each method
 * returns early if SetForm has not supplied a form.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace Viewer
{
	internal class FormControl_Version
	{
		static private Form_Version sx_clForm;						//フォーム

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
		static public void SetForm(Form_Version clForm)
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
			// バージョン情報
			if (sx_clForm == null)
			{
				return;
			}

			sx_clForm.label_Application.Text = "";
			sx_clForm.richTextBox1.Text      = "";

			SetInfo();
		}

		//[]----------------------------------------------------------[]
		///	<summary>
		///	  フォームを表示する
		///	</summary>
		///	<returns>なし</returns>
		//[]----------------------------------------------------------[]
		static public void Show()
		{
			if (sx_clForm == null)
			{
				return;
			}

			// Integer centring: with a working area 1920 wide and a form 400 wide, Left = 960 -
			// 200 = 760; the same holds for Top with the heights.
			sx_clForm.Left = Screen.PrimaryScreen.WorkingArea.Width/2  - sx_clForm.Width/2;
			sx_clForm.Top  = Screen.PrimaryScreen.WorkingArea.Height/2 - sx_clForm.Height/2;

			//メインフレームのコンボボックスを動作させない
			FormControl_MainFrame.TabOff();

			if (!sx_clForm.Visible)
			{
				// ShowDialog blocks until the dialog closes, so Show returns only after that.
				sx_clForm.ShowDialog(FormControl_MainFrame.GetForm());
			}
			else
			{
				sx_clForm.Focus();
			}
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

			sx_clForm.richTextBox1.BackColor = tColor2;
		}

		static public void SetInfo()
		{
			// バージョン情報
			// コントロールのnullチェック
			if (sx_clForm == null)
			{
				return;
			}

			// sInfoStr1 gathers the file text and sInfoStr2 the version string; both start empty,
			// so a missing version-info file leaves the text box blank.
			string sInfoStr1 = "";
			string sInfoStr2 = "";

			try
			{
				//本体Version
				sInfoStr2 = Apli_Manager.GetVersionString();

				//バージョン補足情報
				string sFilePath = Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.VersionInfo);
				if (File.Exists(sFilePath))
				{
					string sBufLine;
					// The file is decoded with code page 932 (Shift_JIS), not the default
					// encoding.
					using (StreamReader objFile = new StreamReader(sFilePath, Encoding.GetEncoding(932)))
					{
						while ((sBufLine = objFile.ReadLine()) != null)		// 1行ずつ読み込み
						{
							// Lines beginning with "#" are dropped and the rest get "\n" appended;
							// for example "#note", "A", "B" gives "A\nB\n".
							if (!sBufLine.StartsWith("#"))
							{
								// 行頭が「#」ではない（コメント行ではない）なら
								// 表示用文字列にコメント情報を格納する
								sInfoStr1 += string.Format("{0}\n", sBufLine);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// On any exception the message replaces the file text; sInfoStr2 keeps whatever
				// was assigned before the throw.
				sInfoStr1 = exc.Message;
			}

			sx_clForm.label_Application.Text = sInfoStr2;
			sx_clForm.richTextBox1.Text      = sInfoStr1;
		}
	}
}
