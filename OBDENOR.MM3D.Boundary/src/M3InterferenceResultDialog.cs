/*
 * Shows the result of an interference check in a dialog, with one read-only text report for each
 * pair of member categories that had hits, plus the member creation log and the check log. The
 * caller must call SetInterferenceResult before the dialog is shown; it fills the report boxes,
 * the category combo box, the total-hit label and the red error label. SetDefaultOutputFilePath is
 * optional. The report boxes all sit in the same spot, and the combo box selection decides which
 * one is visible, looked up through textBoxTable by the same display strings that go into the
 * combo. The save button writes every listed report to a text file and then opens it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using OBDENOR.MM3D.Entity;
using System.Diagnostics;

namespace OBDENOR.MM3D.Boundary
{
    public partial class M3InterferenceResultDialog : Form
    {
        /// <summary>
        /// Each category name is used both as a combo box item and as a textBoxTable key, so the
        /// names must stay unique and match in both places; defPos stands for the case with no hits
        /// at all.
        /// </summary>
        private const string defPos = "全体";
        private const string mainAndMainPos = "主構造同士";
        private const string drainAndMainPos = "排水装置と主構造";
        private const string wayAndMainPos = "検査路と主構造";
        private const string freeShapeAndMainPos = "任意形状と主構造";
        private const string drainAndWayPos = "排水装置と検査路";
        private const string drainAndFreeShapePos = "排水装置と任意形状";
        private const string wayAndFreeShapePos = "検査路と任意形状";
        private const string concAndBarPos = "躯体と鉄筋";
        private const string pcAndBarPos = "PC鋼材と鉄筋";
        private const string barAndBarPos = "鉄筋同士";
        private const string pcAndPcPos = "PC鋼材同士";
        private const string mainAndBarPos = "鋼板と鉄筋";
        private const string mainAndPcPos = "鋼板とPC鋼材";
        private const string freeAndBarPos = "任意モデルと鉄筋";

        /// <summary>
        /// Holds the label's design-time prefix, so each SetInterferenceResult call rebuilds the
        /// count text from it instead of appending to an earlier count.
        /// </summary>
        private readonly string defAllCountMes;

        /// <summary>
        /// Maps each category name to its report box. OnComboCheckPosSelectedIndexChanged and
        /// OnButtonOutputClick look boxes up by the combo's item strings, so an item with no entry
        /// here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, RichTextBox> textBoxTable;

        /// <summary>
        /// The last used save path. SetDefaultOutputFilePath seeds it, and it is replaced when a
        /// save goes ahead. When it is empty, no folder or file name is proposed.
        /// </summary>
        private string defFilePath;

        public M3InterferenceResultDialog()
        {
            this.InitializeComponent();

            // Read after InitializeComponent, because the label text is only set by the designer
            // code.
            this.defAllCountMes = this.labelAllCount.Text;

            // Adding a category needs four things: a constant, a box in the designer, an entry
            // here and a block in SetInterferenceResult. Add throws on a duplicate key.
            this.textBoxTable = new Dictionary<string, RichTextBox>();
            this.textBoxTable.Add(defPos, this.textResultDef);
            this.textBoxTable.Add(mainAndMainPos, this.textResultMainAndMain);
            this.textBoxTable.Add(drainAndMainPos, this.textResultDrainAndMain);
            this.textBoxTable.Add(wayAndMainPos, this.textResultWayAndMain);
            this.textBoxTable.Add(freeShapeAndMainPos, this.textResultFreeShapeAndMain);
            this.textBoxTable.Add(drainAndWayPos, this.textResultDrainAndWay);
            this.textBoxTable.Add(drainAndFreeShapePos, this.textResultDrainAndFreeShape);
            this.textBoxTable.Add(wayAndFreeShapePos, this.textResultWayAndFreeShape);
            this.textBoxTable.Add(concAndBarPos, this.textResultConcAndBar);
            this.textBoxTable.Add(pcAndBarPos, this.textResultPcAndBar);
            this.textBoxTable.Add(barAndBarPos, this.textResultBarAndBar);
            this.textBoxTable.Add(pcAndPcPos, this.textResultPcAndPc);
            this.textBoxTable.Add(mainAndBarPos, this.textResultMainAndBar);
            this.textBoxTable.Add(mainAndPcPos, this.textResultMainAndPc);
            this.textBoxTable.Add(freeAndBarPos, this.textResultFreeAndBar);

            this.defFilePath = string.Empty;
        }

        /// <summary>
        /// Fills the dialog from one check result. The logs come first: each log box gets a success
        /// line when its list is empty, otherwise a red header and one line per entry, and any
        /// entry in either list sets the error label. Then each non-empty category list adds its
        /// name to the combo box and writes its report into the matching box. The fixed order of
        /// the blocks below is also the combo order and the export order.
        /// </summary>
        public void SetInterferenceResult(M3InterferenceResultData checkResultData)
        {
            bool isErrorExist = false;

            this.textErrorFig.Clear();

            int count = checkResultData.ErrorMemberFullNames.Count;
            if (count.Equals(0))
            {
                this.textErrorFig.AppendText(@"■全て正常に作成されました。");
            }
            else
            {
                // The color is set before appending, so the appended error text is shown in red.
                this.textErrorFig.SelectionColor = Color.Red;
                this.textErrorFig.AppendText(@"■以下の箇所でエラーが発生しました。");
                foreach (string memberFullName in checkResultData.ErrorMemberFullNames)
                {
                    this.textErrorFig.AppendText(Environment.NewLine);
                    this.textErrorFig.AppendText("  ・");
                    this.textErrorFig.AppendText(memberFullName);
                }
                isErrorExist = true;
            }
            // Focuses the box, puts the caret at the start and scrolls to it, so the box opens at
            // its first line rather than at the end left by the appends.
            this.textErrorFig.Select();
            this.textErrorFig.Select(0, 0);
            this.textErrorFig.ScrollToCaret();

            this.textErrorInterference.Clear();

            count = checkResultData.InterferenceCheckErrorMessages.Count;
            if (count.Equals(0))
            {
                this.textErrorInterference.AppendText(@"■干渉チェックは正常に完了しました。");
            }
            else
            {
                this.textErrorInterference.SelectionColor = Color.Red;
                this.textErrorInterference.AppendText(@"■干渉チェックでエラーが発生しました。");
                foreach (string message in checkResultData.InterferenceCheckErrorMessages)
                {
                    this.textErrorInterference.AppendText(Environment.NewLine);
                    this.textErrorInterference.AppendText("    ");
                    this.textErrorInterference.AppendText(message);
                }
                isErrorExist = true;
            }
            this.textErrorInterference.Select();
            this.textErrorInterference.Select(0, 0);
            this.textErrorInterference.ScrollToCaret();

            // The label sits outside the tabs, so it also warns while the result tab is open and
            // the details are only on the log tab.
            if (isErrorExist)
            {
                this.labelError.Text = @"!!!!! エラーが発生しています。詳細は「実行ログ」で確認してください。";
            }
            else
            {
                this.labelError.Text = string.Empty;
            }

            // Cleared so that a repeated call doesn't keep categories from an earlier result.
            this.comboCheckPos.Items.Clear();

            // Summed over all categories. For example, 3 main-to-main hits and 2 drain-to-main
            // hits give two combo entries and a label reading the prefix followed by "5箇所".
            int allCount = 0;
            if (!checkResultData.MainAndMainInterferences.Count.Equals(0))
            {
                string name = mainAndMainPos;
                List<M3InterferenceResult> results = checkResultData.MainAndMainInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.DrainAndMainInterferences.Count.Equals(0))
            {
                string name = drainAndMainPos;
                List<M3InterferenceResult> results = checkResultData.DrainAndMainInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.WayAndMainInterferences.Count.Equals(0))
            {
                string name = wayAndMainPos;
                List<M3InterferenceResult> results = checkResultData.WayAndMainInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.FreeShapeAndMainInterferences.Count.Equals(0))
            {
                string name = freeShapeAndMainPos;
                List<M3InterferenceResult> results = checkResultData.FreeShapeAndMainInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.DrainAndWayInterferences.Count.Equals(0))
            {
                string name = drainAndWayPos;
                List<M3InterferenceResult> results = checkResultData.DrainAndWayInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.DrainAndFreeShapeInterferences.Count.Equals(0))
            {
                string name = drainAndFreeShapePos;
                List<M3InterferenceResult> results = checkResultData.DrainAndFreeShapeInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.WayAndFreeShapeInterferences.Count.Equals(0))
            {
                string name = wayAndFreeShapePos;
                List<M3InterferenceResult> results = checkResultData.WayAndFreeShapeInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.ConcAndBarInterferences.Count.Equals(0))
            {
                string name = concAndBarPos;
                List<M3InterferenceResult> results = checkResultData.ConcAndBarInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.PcAndBarInterferences.Count.Equals(0))
            {
                string name = pcAndBarPos;
                List<M3InterferenceResult> results = checkResultData.PcAndBarInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.BarAndBarInterferences.Count.Equals(0))
            {
                string name = barAndBarPos;
                List<M3InterferenceResult> results = checkResultData.BarAndBarInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.PcAndPcInterferences.Count.Equals(0))
            {
                string name = pcAndPcPos;
                List<M3InterferenceResult> results = checkResultData.PcAndPcInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.MainAndBarInterferences.Count.Equals(0))
            {
                string name = mainAndBarPos;
                List<M3InterferenceResult> results = checkResultData.MainAndBarInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.MainAndPcInterferences.Count.Equals(0))
            {
                string name = mainAndPcPos;
                List<M3InterferenceResult> results = checkResultData.MainAndPcInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            if (!checkResultData.FreeAndBarInterferences.Count.Equals(0))
            {
                string name = freeAndBarPos;
                List<M3InterferenceResult> results = checkResultData.FreeAndBarInterferences;
                this.comboCheckPos.Items.Add(name);
                allCount += results.Count;
                this.SetInterferenceResultToTextBox(results.ToArray(),
                                                    this.textBoxTable[name]);
            }
            this.labelAllCount.Text = this.defAllCountMes + allCount + "箇所";

            // With no hits the combo holds only defPos, whose box shows the design-time no-hit
            // text. So the combo is never left empty, and OnLoad can select index 0.
            if (allCount.Equals(0))
            {
                this.comboCheckPos.Items.Add(defPos);
            }
        }

        /// <summary>
        /// Writes one category's report: a count header in the normal text color, then four lines
        /// per hit. These are a colored summary, the amount, and the two member full names.
        /// </summary>
        private void SetInterferenceResultToTextBox(M3InterferenceResult[] results, RichTextBox textBox)
        {
            textBox.Clear();

            // The count comes from the array length; for example, 4 hits give "■このエリアでは、4
            // 箇所ヒットしました。".
            string messageAllCount = @"■このエリアでは、" + results.Length + @" 箇所ヒットしました。";
            textBox.SelectionColor = SystemColors.ControlText;
            textBox.AppendText(messageAllCount);
            textBox.AppendText(Environment.NewLine);

            foreach (M3InterferenceResult result in results)
            {
                // Red marks a real interference, and green marks a proximity hit flagged by
                // IsNear.
                string kindName = @"干渉";
                Color col = Color.Red;
                if (result.IsNear)
                {
                    kindName = @"近傍";
                    col = Color.Green;
                }

                // メインメッセージ
                string mes = "  ・" + result.MemberTypeName1 + "と" + result.MemberTypeName2 + "が" + kindName + "チェックにヒットしました。";
                textBox.SelectionColor = col;
                textBox.AppendText(mes);
                textBox.AppendText(Environment.NewLine);

                // 状況メッセージ
                string mes2 = string.Empty;
                // Length is printed with one decimal, so 12.34 gives "12.3". It is labeled as the
                // near distance or the interference depth depending on IsNear.
                if (result.IsNear)
                {
                    mes2 = @"        (近傍距離=" + result.Length.ToString("F1") + @"mm)";
                }
                else
                {
                    mes2 = @"        (干渉量=" + result.Length.ToString("F1") + @"mm)";
                }
                textBox.AppendText(mes2);
                textBox.AppendText(Environment.NewLine);

                // 部材名１
                string mes3 = @"      " + result.MemberFullName1;
                textBox.AppendText(mes3);
                textBox.AppendText(Environment.NewLine);

                // 部材名２
                string mes4 = @"      " + result.MemberFullName2;
                textBox.AppendText(mes4);
                textBox.AppendText(Environment.NewLine);
            }

            textBox.Select();
            textBox.Select(0, 0);
            textBox.ScrollToCaret();
        }

        /// <summary>
        /// Selecting the first entry on load runs the selection handler, which leaves exactly one
        /// report box visible.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            this.comboCheckPos.SelectedIndex = 0;
        }

        private void OnComboCheckPosSelectedIndexChanged(object sender, EventArgs e)
        {
            // Guard for when nothing is selected, since the cast and the lookup below need an
            // item.
            if (this.comboCheckPos.SelectedItem == null)
            {
                return;
            }

            RichTextBox selectedTextBox = this.textBoxTable[(string)this.comboCheckPos.SelectedItem];
            // All report boxes share one position, so every box except the selected one is hidden.
            foreach (KeyValuePair<string, RichTextBox> pair in this.textBoxTable)
            {
                RichTextBox textBox = pair.Value;
                if (textBox.Equals(selectedTextBox))
                {
                    textBox.Visible = true;
                }
                else
                {
                    textBox.Visible = false;
                }
            }
        }

        /// <summary>
        /// Only stores the path; it takes effect the next time the save button is used.
        /// </summary>
        public void SetDefaultOutputFilePath(string defFilePath)
        {
            this.defFilePath = defFilePath;
        }

        /// <summary>
        /// Asks for a file, then gathers the reports of the listed categories. Each report goes
        /// under a line with its name in brackets, and every report line is indented two spaces.
        /// The lines are written to the file, which is then opened.
        /// </summary>
        private void OnButtonOutputClick(object sender, EventArgs e)
        {
            // When the path is empty, no folder is set, and the dialog then uses its
            // own default folder.
            this.dialogResult.InitialDirectory = string.IsNullOrEmpty(this.defFilePath) ? string.Empty : Path.GetDirectoryName(this.defFilePath);
            this.dialogResult.FileName = this.defFilePath;
            DialogResult res = this.dialogResult.ShowDialog((IWin32Window)this);
            if (res.Equals(DialogResult.OK))
            {
                List<string> textLines = new List<string>();
                // The defPos box is skipped, so with no hits nothing is gathered and the error
                // below is shown instead of writing an empty file.
                foreach (string posName in this.comboCheckPos.Items)
                {
                    RichTextBox textBox = this.textBoxTable[posName];
                    if (!textBox.Equals(this.textResultDef))
                    {
                        textLines.Add(@"[" + posName + @"]");
                        foreach (string line in textBox.Lines)
                        {
                            textLines.Add(@"  " + line);
                        }
                    }
                }

                if (textLines.Count.Equals(0))
                {
                    string mes = @"出力するデータがありません。";
                    MessageBox.Show(this, mes, @"エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                // Stored only when there is data to write, so the next save proposes this file.
                this.defFilePath = this.dialogResult.FileName;

                StreamWriter writer = null;
                try
                {
                    // The file is created or overwritten and encoded with code page 932.
                    writer = new StreamWriter(new FileStream(this.defFilePath, FileMode.Create), Encoding.GetEncoding(932));
                    foreach (string line in textLines)
                    {
                        writer.WriteLine(line);
                    }
                    writer.Flush();
                    // Runs after Flush, so the file is complete before it is opened with the
                    // program the system links to it. Failures here or in writing go to the
                    // message box below.
                    Process.Start(this.defFilePath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, @"エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // Closing the writer also closes the file stream, and it happens after both
                    // success and failure.
                    if (writer != null)
                    {
                        writer.Close();
                        writer = null;
                        GC.Collect();
                    }
                }
            }
        }
    }
}
