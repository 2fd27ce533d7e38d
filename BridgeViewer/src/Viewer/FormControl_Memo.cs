/*
 * Holds one shared memo window and drives it through static calls, so SetForm must run before
 * anything else; the show, hide, styling and text methods do nothing while no form is set. Text
 * loaded through SetText is scanned for lines containing "リンク", and the path after the first '='
 * on each is drawn blue and underlined. When the caret moves inside the memo,
 * richTextBox_Memo_SelectionChanged reads the caret's line with the same rule and opens that path
 * through the shell. Relative paths are resolved against the folder of the current plan file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using VenusViewer;
using Bridge_Library;

namespace Viewer
{
    class FormControl_Memo
    {
        /// <summary>
        /// The one form shared by every method here; it is null until SetForm is called.
        /// </summary>
        static Form_Memo sx_clForm;
        static bool sx_bMouseDown;

        /// <summary>
        /// Form_Memoを関連付ける
        /// </summary>
        /// <param name="clForm">Form_Memo</param>
        public static void SetForm(Form_Memo clForm)
        {
            sx_clForm = clForm;
        }
        public static Form_Memo GetForm()
        {
            return sx_clForm;
        }
        public static void Show()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // A hidden form is shown owned by the main frame, so it stays above that window; a
            // visible form is only focused.
            if (!sx_clForm.Visible)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }
        public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }
            return;
        }

        public static void Hide()
        {
            if (sx_clForm == null) return;
            if (sx_clForm.Visible)
            {
                sx_clForm.Hide();
            }
        }

        /// <summary>
        /// tColor1 colours the panel behind the memo and tColor2 colours the memo box itself.
        /// </summary>
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null) return;
            // コントロールカラーを設定
            sx_clForm.panel1.BackColor = tColor1;
            sx_clForm.richTextBox_Memo.BackColor = tColor2;
        }

        public static void Initialize()
        {

        }

        public static void FormShow()
        {
        }

        public static void Form_Init()
        {
        }

        public static void SetText(string sText)
        {
            if (sx_clForm == null) return;
            // Assigning Text replaces all earlier formatting, so the link styling is applied again
            // after each load.
            sx_clForm.richTextBox_Memo.Text = sText;

            //リンクテキストのスタイル設定
            richTextBox_Memo_SetLinkTextStyle();
        }
        public static string GetText()
        {
            if (sx_clForm == null) return "";
            return sx_clForm.richTextBox_Memo.Text;
        }

        /// <summary>
        /// Memoファイル内の文字列中にあるリンクパスの文字列に対して、
        /// 文字のスタイルをリンク用に変更する
        /// </summary>
        public static void richTextBox_Memo_SetLinkTextStyle()
        {
            // Starting at -1 makes the first search begin at position 0. Each later search begins
            // just past the previous match, so the same path repeated on later lines marks later
            // occurrences.
            int iFind = -1;
            string strLinkPath;

            foreach (string strLine in sx_clForm.richTextBox_Memo.Lines)
            {
                if (strLine.IndexOf("リンク") >= 0)
                {
                    // Everything after the first '=' is the path, so "リンク=a.txt" yields "a.txt". A
                    // line without '=' gives IndexOf -1, and the start becomes 0, so the whole
                    // line is taken as the path.
                    System.Globalization.StringInfo strInfo = new System.Globalization.StringInfo( strLine);
                    // An empty link path has no text to mark.
                    if (strLine.IndexOf("=") + 1 >= strInfo.LengthInTextElements) continue;
                    //パス文字列取得
                    strLinkPath = strInfo.SubstringByTextElements(strLine.IndexOf("=") + 1);
                    //スタイル変更箇所を検索
                    iFind = sx_clForm.richTextBox_Memo.Find(strLinkPath, iFind + 1, RichTextBoxFinds.MatchCase);
                    //スタイル変更範囲を明示
                    sx_clForm.richTextBox_Memo.SelectionStart = iFind;
                    // The highlighted range covers the path's length in chars, starting where Find
                    // matched it.
                    sx_clForm.richTextBox_Memo.SelectionLength = strLinkPath.Length;
                    //スタイル変更
                    sx_clForm.richTextBox_Memo.SelectionColor = Color.Blue;
                    // Links always get this fixed font, underlined, whatever font the rest of the
                    // memo uses.
                    sx_clForm.richTextBox_Memo.SelectionFont = new Font("MS UI Gothic", 10, System.Drawing.FontStyle.Underline);
                }
            }
        }

        /// <summary>
        /// RichTextBox_MemoのSelectionChtangedイベントで処理を
        /// リンクテキスト上をクリックしたかの判定と処理
        /// </summary>
        public static void richTextBox_Memo_SelectionChanged()
        {

            int iSelectedIndex;
            string strLine;
            string strLinkPath;
            string strFilePath = "";
            string strabsPath;
            // Receives the current plan file's path from Apli_Plan.GetFilePath when a relative
            // link must be resolved.
            VVL_AnsiString vTemp = new VVL_AnsiString();
            
            iSelectedIndex = Apli_Manager.GetSelectedRow_FromTextBox(sx_clForm.richTextBox_Memo.SelectionStart
                                                                            , sx_clForm.richTextBox_Memo.Text);
            //選択行の文字列を取得
            string[] strLines = sx_clForm.richTextBox_Memo.Lines;
            // The row from the helper is treated as 1-based, so a row past the last line is
            // ignored.
            if (iSelectedIndex > strLines.Length) return;
            strLine = strLines[iSelectedIndex - 1];

            if (strLine.IndexOf("リンク") >= 0)
            {
                System.Globalization.StringInfo strInfo = new System.Globalization.StringInfo(strLine);
                // An empty link path opens nothing.
                if (strLine.IndexOf("=") + 1 >= strInfo.LengthInTextElements) return;
                //リンクパス取得
                strLinkPath = strInfo.SubstringByTextElements(strLine.IndexOf("=") + 1);

                //パスが絶対パスかどうか
                if (Path.IsPathRooted(strLinkPath))
                {
                    //絶対パスの場合は、現在のディレクトリを変更しない
                    strabsPath = strLinkPath;
                }
                else
                {
                    //プランファイルのパスが存在するフォルダに変更
                    Apli_Plan.GetFilePath(vTemp);

                    // This changes the process-wide current directory, not just this lookup, so
                    // GetFullPath resolves against the plan folder. For example, a plan at
                    // C:\plans\p.pln with the link "docs\a.txt" gives C:\plans\docs\a.txt.
                    strFilePath = Path.GetDirectoryName(vTemp.sString);
                    Environment.CurrentDirectory = strFilePath;

                    //絶対パスに変更
                    strabsPath = Path.GetFullPath(strLinkPath);
                    
                }

                //ファイルの存在チェック
                if (!File.Exists(strabsPath))
                {
                    //見つからない場合はメッセージ
                    System.Windows.Forms.MessageBox.Show(string.Format("ファイルが存在しません。\n{0}", strabsPath), 
                                                                "警告",
                                                                MessageBoxButtons.OK,
                                                                MessageBoxIcon.Warning);
                    // A missing file only shows the warning. An existing file is opened with its
                    // associated program, and the Process handle is disposed straight away without
                    // waiting for that program.
                    return;

                }
                else
                {
                    //プロセス関連付け
                    using (Process.Start(strabsPath))
                    {

                    }
                }
            }
        }

    }
}
