/*
 * Runs batch files of viewer commands line by line and saves command lists back out as lines, in
 * the encoding from Module1.AnsiEncoding. Load skips blank and # lines, waits while paused and
 * hands each line to Load2. Load2 checks the line through Parse against the keyword table, handles
 * REM blocks and BATHCHECK logging itself, and passes everything else to Play. Play handles view,
 * timing and display-mode commands, sends member commands to PlayMember, and then redraws. The
 * REM-block flag and the global cancel, pause and hold flags are shared across these calls, so
 * Load resets them before each run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using VenusV;
using VenusViewer;

namespace Bridge_Library
{
    /// <summary>
    /// バッチ（.vnb：Shift_JIS のテキスト、1行1コマンド、# で始まる行はコメント）。
    /// コマンドはキーワード（19桁まで空白で詰める）とデータ（カンマ区切り）。
    /// </summary>
    partial class Apli_Read_Batch
    {
        /// <summary> キーワードとデータの数値の個数（-1：数値でないデータ、0：データなし） </summary>
        private static readonly Dictionary<string, int> sx_clKeywords = new Dictionary<string, int>
        {
            { "SHOW", -1 }, { "NOSHOW", -1 }, { "ALLSHOW", 0 }, { "ALLNOSHOW", 0 },
            { "CLEAR", -1 }, { "NOCLEAR", -1 }, { "ALLCLEAR", 0 }, { "ALLNOCLEAR", 0 },
            { "COLOR", -1 }, { "RESET_COLOR", -1 }, { "IMAGEOUTPUT", -1 },
            { "SETVIEW", 6 }, { "MOVEVIEW_1", 9 }, { "MOVEVIEW_2", 12 },
            { "WAIT", 1 }, { "HOLD", 0 }, { "BATHCHECK", -1 }, { "REVERSE_ON", 0 }, { "REVERSE_OFF", 0 },
            { "PICK", -1 }, { "ZOOM", -1 }, { "MODEL_SMOOTH", 0 }, { "MODEL_FLAT", 0 }, { "MODEL_WIRE", 0 },
            { "EYESIGHT_MIN", 0 }, { "EYESIGHT_MAX", 0 }, { "GRID_ON", 0 }, { "GRID_OFF", 0 },
            { "MSGBOX", -1 }, { "REM", -1 }, { "REM_START", -1 }, { "REM_END", -1 },
        };

        /// <summary>
        /// Set by REM_START and cleared by REM_END in Load2. While it is set, every line that
        /// passes Parse is skipped. A line with an unknown keyword still fails Parse first, so it
        /// is still an error inside a block.
        /// </summary>
        private static bool sx_bRemBlock;       // REM_START～REM_END の間

        private static Encoding ShiftJis
        {
            get { return Module1.AnsiEncoding; }
        }

        /// <summary>
        /// バッチの実行：1行ずつ Load2。中止フラグ、または実行できない行で止まる。
        /// </summary>
        /// <returns>int (=0: 最後まで実行; =-1: ファイルなし・エラー・中止) </returns>
        public unsafe static int Load(VVL_AnsiString vFilePath)
        {
            // Returns -1 before touching any state when the path is null or the file does not
            // exist.
            if (vFilePath == null || !File.Exists(vFilePath.sString)) return -1;

            // Clears the cancel, pause and REM-block state so that flags left by an earlier run
            // cannot stop or skip this one.
            VI_InqCancel.faFlg = 0;
            VI_InqPause.faFlg = 0;
            sx_bRemBlock = false;
            string[] sLines = File.ReadAllLines(vFilePath.sString, ShiftJis);
            // The two ANSI strings are reused for every line and disposed of when the loop ends or
            // returns early.
            using (VVL_AnsiString vCmd = new VVL_AnsiString())
            using (VVL_AnsiString vLog = new VVL_AnsiString())
            {
                for (int i = 0; i < sLines.Length; i++)
                {
                    // A line is a comment only when # is its first character. An indented # line
                    // has a space before its key, so it reaches Parse with an empty key and is
                    // rejected as an unknown keyword.
                    if (sLines[i].Trim().Length == 0 || sLines[i].StartsWith("#")) continue;
                    // 一時停止（Space）の間は再開（Enter）・中止（Esc）を待つ
                    while (VI_InqPause.faFlg == 1 && VI_InqCancel.faFlg == 0) { Application.DoEvents(); Thread.Sleep(50); }
                    VVL_IS eError, eStop;
                    vCmd.sString = sLines[i];
                    // The line number is 1-based and is used only in the BATHCHECK log entry.
                    Load2(vCmd, i + 1, &eError, &eStop, vLog);
                    // A line rejected by Parse, or a cancel raised during a wait in Play, ends the
                    // run with -1. Commands already executed stay in effect.
                    if (eError == VVL_IS._TRUE || VI_InqCancel.faFlg == 1) return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 1コマンドの確認と実行
        /// </summary>
        /// <param name="vCommand">(I)コマンド</param>
        /// <param name="nLine">(I)行番号</param>
        /// <param name="pError">(O)実行できないコマンド（TRUE）</param>
        /// <param name="pStop">(O)チェックのログあり（TRUE：vLogPath に書いた）</param>
        /// <param name="vLogPath">(O)チェックのログファイル</param>
        public unsafe static int Load2(VVL_AnsiString vCommand, int nLine, VVL_IS* pError, VVL_IS* pStop, VVL_AnsiString vLogPath)
        {
            *pError = VVL_IS._FALSE;
            *pStop = VVL_IS._FALSE;

            string sKey, sData;
            double[] dNums;
            // A null command or one that Parse rejects sets pError and returns -1; pStop stays
            // FALSE.
            if (vCommand == null || !Parse(vCommand.sString, out sKey, out sData, out dNums))
            {
                *pError = VVL_IS._TRUE;
                return -1;
            }
            // REM_START and REM_END switch the flag before the skip check, so the marker lines
            // themselves are skipped by the StartsWith("REM") test.
            if (sKey == "REM_START") sx_bRemBlock = true;
            if (sKey == "REM_END") sx_bRemBlock = false;
            if (sx_bRemBlock || sKey.StartsWith("REM")) return 0;

            // The data is used as a log file path. Each check appends "<line>行目：<command>" with
            // CRLF, so repeated checks collect in one file, and pStop tells the caller that a log
            // was written.
            if (sKey == "BATHCHECK")
            {
                // チェックのログ：指定ファイルに行番号を書く
                File.AppendAllText(sData, string.Format("{0}行目：{1}\r\n", nLine, vCommand.sString), ShiftJis);
                if (vLogPath != null) vLogPath.sString = sData;
                *pStop = VVL_IS._TRUE;
                return 0;
            }
            return Play(sKey, sData, dNums);
        }

        /// <summary> キーワードとデータに分け、数値を読む。知らないキーワード・数値の誤りは false </summary>
        private static bool Parse(string sCommand, out string sKey, out string sData, out double[] dNums)
        {
            // dNums stays null for keywords with a count of 0 or -1. Play reads it only for
            // SETVIEW, MOVEVIEW_1, MOVEVIEW_2 and WAIT, which all have positive counts.
            dNums = null;
            sCommand = sCommand ?? "";
            // The key ends at the first space, and everything after it, trimmed, is the data. For
            // example, "WAIT" padded with spaces and then "2.5" gives key WAIT and data "2.5".
            int n = sCommand.IndexOf(' ');
            sKey = (n < 0 ? sCommand : sCommand.Substring(0, n)).Trim();
            sData = n < 0 ? "" : sCommand.Substring(n).Trim();
            int nNums;
            // Unknown keywords fail here, including the empty key produced by a line that starts
            // with a space.
            if (!sx_clKeywords.TryGetValue(sKey, out nNums)) return false;
            if (nNums == 0) return true;
            // For keywords with a count of -1, any non-empty data passes. The REM keywords and
            // MSGBOX may also have empty data.
            if (nNums == -1) return sKey.StartsWith("REM") || sKey == "MSGBOX" || sData.Length > 0;

            // 数値以外の項目（VIEW, REF ...）は名前
            List<double> clNums = new List<double>();
            // Fields that do not parse as numbers are dropped, so only the count of numeric fields
            // is checked. InvariantCulture makes "." the decimal point on every locale. For
            // example, SETVIEW needs exactly 6, so "VIEW,1,2,3,REF,4,5,6" passes with
            // {1,2,3,4,5,6}.
            foreach (string s in sData.Split(','))
            {
                double d;
                if (double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) clNums.Add(d);
            }
            dNums = clNums.ToArray();
            return dNums.Length == nNums;
        }

        /// <summary> 実行（描画はエンジン） </summary>
        private unsafe static int Play(string sKey, string sData, double[] dNums)
        {
            // Every view change from a batch is sent to viewport VVC_VIEWLIST_7VIEW.
            int nVport = (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW;
            switch (sKey)
            {
                case "SETVIEW":
                case "MOVEVIEW_1":
                case "MOVEVIEW_2":
                    // 最後の視点・注視点に移る（途中の動きはエンジン）
                    int n = dNums.Length - 6;
                    if (sKey == "MOVEVIEW_1") n = 3;
                    DPOINT3 tV = new DPOINT3 { x = dNums[n], y = dNums[n + 1], z = dNums[n + 2] };
                    DPOINT3 tRef = new DPOINT3 { x = dNums[dNums.Length - 3], y = dNums[dNums.Length - 2], z = dNums[dNums.Length - 1] };
                    DVECT3 tUp = new DVECT3 { u = 0, v = 0, n = 1 };
                    VVL_ViewManage.SetViewpoint(nVport, tV, tRef, tUp);
                    break;
                case "WAIT":
                    // 待つ間もキー（一時停止・中止）を受ける
                    for (int i = 0; i < dNums[0] * 10 && VI_InqCancel.faFlg == 0; i++) { Application.DoEvents(); Thread.Sleep(100); }
                    break;
                case "HOLD":
                    // Raises the hold flag and blocks, pumping messages, until the flag is cleared
                    // elsewhere or a cancel is set.
                    VI_InqHold.faFlg = 1;
                    while (VI_InqHold.faFlg == 1 && VI_InqCancel.faFlg == 0) { Application.DoEvents(); Thread.Sleep(50); }
                    break;
                case "ALLSHOW": Module1.VI_ShowAll(); break;
                case "ALLNOSHOW": Module1.VI_NoshowAll(); break;
                case "MODEL_SMOOTH": Apli_MainView.SetSmooth(1, 30.0f); break;
                case "MODEL_FLAT": Apli_MainView.SetSmooth(0, 30.0f); break;
                case "MODEL_WIRE": Apli_MainView.ModDrawMode((int)VVL_MODE.WIREFRAME); break;
                case "MSGBOX": MessageBox.Show(sData, "バッチ"); break;
                // リボンの表示と同じ：グリッド、上下反転、視野角（小 45・大 80）
                case "GRID_ON": Apli_Grid.SetShow((int)VVL_FLAG.ON); break;
                case "GRID_OFF": Apli_Grid.SetShow((int)VVL_FLAG.OFF); break;
                case "REVERSE_ON": Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.ON, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON); break;
                case "REVERSE_OFF": Apli_MainView.UpsideDownViewpoint((int)VVL_FLAG.OFF, (int)VVL_PERSPECTIVE.PERSPECTIVE_ON); break;
                case "EYESIGHT_MIN": Apli_MainView.ModViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, 45); break;
                case "EYESIGHT_MAX": Apli_MainView.ModViewAngle((int)VVL_PERSPECTIVE.PERSPECTIVE_ON, 80); break;
                case "IMAGEOUTPUT":
                    // データは「OVERWRITE_ON,ファイル」：ビューの画像出力と同じく、拡張子の形式（bmp・png、ほかは JPEG）で書く
                    using (VVL_AnsiString vPath = new VVL_AnsiString())
                    {
                        // Takes everything after the first comma as the path. With no comma,
                        // IndexOf returns -1, so the whole data string is used.
                        vPath.sString = sData.Substring(sData.IndexOf(',') + 1);
                        string sExt = Path.GetExtension(vPath.sString);
                        // Only all-lowercase or all-uppercase .bmp and .png are recognised; mixed
                        // case such as .Png, and every other extension, is written as JPEG.
                        VVL_IMAGE_TYPE eType = sExt == ".bmp" || sExt == ".BMP" ? VVL_IMAGE_TYPE.BITMAP : sExt == ".png" || sExt == ".PNG" ? VVL_IMAGE_TYPE.PNG : VVL_IMAGE_TYPE.JPEG;
                        Apli_MainView.OutputImage((int)eType, vPath);
                    }
                    break;
                default:
                    // The remaining keywords (SHOW, NOSHOW, the CLEAR family, COLOR, RESET_COLOR,
                    // PICK, ZOOM) go to PlayMember.
                    PlayMember(sKey, sData);
                    break;
            }
            // Redraws after every command, including WAIT and HOLD, and always returns 0.
            Apli_View.Redraw();
            return 0;
        }

        /// <summary> 部材のコマンド（データは部材ツリーの名称、ALL は全部材）：部材ツリーの操作と同じ呼び出し </summary>
        private unsafe static void PlayMember(string sKey, string sData)
        {
            using (VVL_AnsiString vName = new VVL_AnsiString())
            using (VVL_AnsiString vNone = new VVL_AnsiString())
            {
                // The ALL keywords pass an empty name, which selects every member; the other
                // keywords use the data as the member name.
                vName.sString = sKey.StartsWith("ALL") ? "" : sData;
                vNone.sString = "";
                switch (sKey)
                {
                    case "SHOW":
                    case "NOSHOW":
                        Apli_Data.ShowControl(sKey == "SHOW" ? 1 : 0, vName, vNone);
                        break;
                    case "CLEAR":
                    case "ALLCLEAR":
                    case "NOCLEAR":
                    case "ALLNOCLEAR":
                        // 透過は表示もする。透過の解除は 244
                        int nClear;
                        // nClear receives the number used for transparent material. The members
                        // are shown first so that the new material is visible.
                        VVL_ClearMaterial.GetNo(&nClear);
                        Apli_Data.ShowControl(1, vName, vNone);
                        // Keys ending in NOCLEAR (NOCLEAR and ALLNOCLEAR) set 244 instead of the
                        // transparent number.
                        Apli_Data.MaterialControl(sKey.EndsWith("NOCLEAR") ? 244 : nClear, vName, vNone);
                        break;
                    case "COLOR":
                        // 「名称,R,G,B」の色をパレット番号にして
                        string[] s = sData.Split(',');
                        uint nR, nG, nB;
                        int nIdx;
                        // R, G and B are the last three fields, and the fields before them are
                        // rejoined as the name, so "A,B,255,0,0" gives the name "A,B" and the
                        // colour 255,0,0. Fewer than four fields or a non-numeric component skips
                        // the command without an error.
                        if (s.Length < 4 || !uint.TryParse(s[s.Length - 3], out nR) || !uint.TryParse(s[s.Length - 2], out nG) || !uint.TryParse(s[s.Length - 1], out nB)) break;
                        vName.sString = string.Join(",", s, 0, s.Length - 3);
                        VVL_Color.GetIndexfromRGB(nR, nG, nB, &nIdx);
                        Apli_Data.ColorControl(nIdx, vName, vNone);
                        break;
                    case "RESET_COLOR":
                        int nOld;
                        // The previous colour index written to nOld is not passed on.
                        Apli_Data.ColorReset(vName, vNone, &nOld);
                        break;
                    case "PICK":
                        // 選択を解いてから選ぶ
                        Apli_Data.PickControl_Main(0, vNone, vNone, null, 0, 0);
                        Apli_Data.PickControl_Main(1, vName, vNone, null, 1, 0);
                        break;
                    case "ZOOM":
                        // With no ID list and entity -1, ViewFitControl falls back to fitting the
                        // named members.
                        Apli_Data.ViewFitControl(vName, vNone, -1, null, null, 0, null);
                        break;
                }
            }
        }

        /// <summary> バッチの保存（Shift_JIS、1行1コマンド） </summary>
        public static int Save(VVL_AnsiString vFilePath, VVL_TStringList vCommandList)
        {
            // Returns -1 for null arguments. A failed write is caught below and also returns -1.
            if (vFilePath == null || vCommandList == null) return -1;
            string[] sLines = new string[vCommandList.nCount];
            // Lines are copied in list order, one command per line.
            for (uint i = 0; i < vCommandList.nCount; i++) sLines[i] = vCommandList.Get(i);
            try
            {
                File.WriteAllLines(vFilePath.sString, sLines, ShiftJis);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary> バッチチェックのログファイル名を選ぶ（取り消しは空） </summary>
        public static int GetFileName(VVL_AnsiString vFilePath)
        {
            // The dialog opens in Apli_Plan's current dialog folder, and cancelling writes an
            // empty path. vFilePath is written without a null check.
            using (SaveFileDialog clDlg = new SaveFileDialog())
            {
                clDlg.Filter = "ログファイル(*.txt)|*.txt";
                clDlg.InitialDirectory = Apli_Plan.GetCurDialogPath();
                vFilePath.sString = clDlg.ShowDialog() == DialogResult.OK ? clDlg.FileName : "";
            }
            return 0;
        }

        /// <summary> チェックのログ一覧の表示 </summary>
        unsafe public static Int32 ShowErrorList(TStringList* pErrorList)
        {
            StringBuilder sb = new StringBuilder();
            // Joins all entries of the native string list into a single message box, one per line.
            for (uint i = 0; i < Module1.StringListCount(pErrorList); i++)
                sb.AppendLine(Module1.AnsiText((void*)Module1.StringListAt(pErrorList, i)));
            MessageBox.Show(sb.ToString(), "バッチチェック");
            return 0;
        }
    }
}
