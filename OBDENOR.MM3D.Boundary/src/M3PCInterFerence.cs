/*
 * A settings window for interference checks on a PC bridge model. It holds check boxes, tolerance
 * text boxes, a 3-row grid of PC type pairs and a 10-row grid of bar type pairs, each pair with
 * its own tolerance. SetInputDataToWindow copies the M3PcInterferenceData held by the input data
 * into the controls. UpdateInputDataFromWindow writes the controls back, falls back to the
 * constants below for unparsable numbers, and builds the type name lists from the model members.
 * The execute button saves the controls, runs M3PcInterFerenceControl on the input data and shows
 * the result dialog. Each grid selection is stored as an index into htBar or htPc, so those lists
 * must keep their order once filled.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OBDENOR.Common.Entity.Extra;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Model;
using OBDENOR.MM3D.Model.Entity;

namespace OBDENOR.MM3D.Boundary
{
    /// <summary>
    /// PC橋干渉チェック
    /// </summary>
    public partial class M3PCInterFerence :M3ChildForm
    {
        #region constant

        /// <summary>
        /// Prefix shared by every status message this form sets, both in the execute handler and in
        /// the progress handler.
        /// </summary>
        private const string executeName = "干渉チェック";

        /// <summary>
        /// 初期かぶり量
        /// </summary>
        private const double defCoveringDepth = 35.0;

        /// <summary>
        /// 初期上床版かぶり量
        /// </summary>
        private const double defDeckCoveringDepth = 30.0;

        /// <summary>
        /// ＰＣ鋼材判定値の初期値
        /// </summary>
        private const double defPCSteelLimit = 2.0;

        /// <summary>
        /// 主桁と主桁の初期判定値
        /// </summary>
        private const double defGirderGirder = 2.0;

        /// <summary>
        /// 主桁と床板鉄筋
        /// </summary>
        private const double defGirderSLab = 2.0;

        /// <summary>
        /// 主桁と横桁初期判定値
        /// </summary>
        private const double defGirderCb = 2.0;

        /// <summary>
        /// すべ鉄筋と鉄筋の初期判定値
        /// </summary>
        private const double defFreeAll = 2.0;

        /// <summary>
        /// 横桁と床板鉄筋の初期判定値
        /// </summary>
        private const double defCbSlab = 2.0;

        /// <summary>
        /// 鋼板と鉄筋の初期判定値
        /// </summary>
        private const double defBarMain = 2.0;

        /// <summary>
        /// 任意モデルと鉄筋の初期判定値
        /// </summary>
        private const double defBarFree = 2.0;

        #endregion

        #region private member data


        /// <summary>
        /// データパラメータ
        /// </summary>
        private M3InputData inputData;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// The form has no data until SetInputDataToWindow stores an M3InputData; the execute
        /// handler and both clear buttons read inputData.
        /// </summary>
        public M3PCInterFerence()
        {
            InitializeComponent();
            // Stays null until SetInputDataToWindow runs with an M3InputData.
            inputData = null;
        }

        #endregion

        #region public method

        public void gridDefSet()
        {

        }

        #endregion

        #region events

        #region buttonExecute_Click

        /// <summary>
        /// Copies the controls into inputData first, so the run uses what is on screen, including
        /// unsaved grid edits. It then runs the check with this form and its MDI parent disabled,
        /// and shows the result dialog with a suggested output file path.
        /// </summary>
        private void buttonExecute_Click(object sender,EventArgs e)
        {
            // 依存フォームの入力データの更新
           UpdateInputDataFromWindow(inputData);

            // 実行処理
            try
            {
                // 制御
                this.Enabled = false;
                // Execute runs on the calling thread, so both this form and the parent are
                // disabled for the duration. This stops input to other child windows while the
                // check runs.
                this.MdiParent.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;

                // 出力オブジェクトの生成
                var outputControl = new M3PcInterFerenceControl();
                // Progress events from the run go to OnExecuteProcessProgressed, which turns them
                // into status-bar updates.
                outputControl.ProcessProgressed += new ProcessProgressEventHandler(OnExecuteProcessProgressed);

                // 出力結果データの作成
                var outputResultData = outputControl.Execute(inputData);

                // The form and parent are re-enabled before the modal result dialog opens. The
                // catch block repeats these three steps so an exception never leaves them
                // disabled.
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
                this.MdiParent.Enabled = true;


                // 完了ステータスメッセージの表示
                this.SetStatusMessage(executeName + "実行 完了");

                // デフォルトのファイルパス作成
                string outputFileFolder = Path.GetDirectoryName(inputData.FilePathName);
                // The result file goes beside the input file, with the same base name plus a
                // suffix. For example, D:\work\model.dat gives D:\work\model_干渉.txt.
                string outputFileName = Path.GetFileNameWithoutExtension(inputData.FilePathName) + "_干渉.txt";
                string outputFilePath = Path.Combine(outputFileFolder, outputFileName);

                // 結果情報の表示
                M3InterferenceResultDialog dialog = new M3InterferenceResultDialog();
                // The dialog receives the result data and the suggested path, then opens modally
                // over this form.
                dialog.SetInterferenceResult(outputResultData);
                dialog.SetDefaultOutputFilePath(outputFilePath);
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // Any exception from Execute, from building the path or from the dialog lands
                // here. The UI is restored before the error box appears.
                Cursor.Current = Cursors.Default;
                this.Enabled = true;
                this.MdiParent.Enabled = true;

                // エラーのメッセージボックスの表示
                this.ShowErrorMessageBox(ex.Message, "実行 エラー");

                // エラーのステータスメッセージの表示
                this.SetStatusMessage(executeName + "実行 エラー", true);
            }
        }

        #endregion

        #region OnExecuteProcessProgressed

        /// <summary>
        /// 実行の処理状況発生イベント処理
        /// </summary>
        /// <param name="sender">イベント通知者</param>
        /// <param name="e">イベント情報</param>
        private void OnExecuteProcessProgressed(object sender, ProcessProgressEventArgs e)
        {
            // Events of type SimpleMessage are dropped so they do not overwrite the status text.
            if (e.ProcessProgressType.Equals(ProcessProgressType.SimpleMessage))
            {
                // Returning here leaves the status text unchanged for this event.
                return;
            }

            // ステータスメッセージ
            string processName = executeName + " 実行中．．．";
            // End shows the completed message; every other type shows the running message.
            if (e.ProcessProgressType.Equals(ProcessProgressType.End))
            {
                // For example, an End event shows "干渉チェック実行 完了", and any other non-SimpleMessage
                // type shows "干渉チェック 実行中．．．".
                processName = executeName + "実行 完了";
            }

            // 進行状況メッセージの表示
            this.SetProcessProgress(string.Empty, processName, e.ProcessNo, e.ProcessCount, e.ProcessProgressType);
        }

        #endregion

        #endregion        
        #region UpdateInputDataFromWindow

        /// <summary>
        /// ウィンドウから入力データを更新
        /// </summary>
        public override void UpdateInputDataFromWindow(InputData inputDataBase)
        {
            // Only M3InputData is accepted; anything else, including null, returns without
            // changing any data.
            if (inputDataBase == null || inputDataBase is M3InputData == false)
            {
                return;
            }

            // The whole write-back is wrapped in a catch that discards every exception. A failure
            // part way leaves the fields assigned before it updated and the rest unchanged.
            try
            {
                var data = (M3InputData)inputDataBase;

                gridDefSet();

                // Creates the settings object on first use, so later reads of PcInterferenceData
                // find an instance.
                if (data.PcInterferenceData == null)
                {
                    data.PcInterferenceData = new M3PcInterferenceData();
                }
                M3PcInterferenceData pcdata = data.PcInterferenceData;
                pcdata.IsCheckCoveringDepth = checkCoveringDepth.Checked;
                pcdata.IsCheckPCSteelHit = checkPcSteel.Checked;
                pcdata.IsCheckGirderGirder = checkGirderGirder.Checked;
                pcdata.IsCheckGirderSlab = checkGirderSlab.Checked;
                pcdata.IsCheckGirderCb = checkGirderCb.Checked;
                pcdata.IsCheckFreeAll = checkFreeAll.Checked;
                pcdata.IsCheckCbSlab = checkCbSlab.Checked;
                pcdata.IsCheckBarMain = checkBarMain.Checked;
                pcdata.IsCheckBarFree = checkBarFree.Checked;
                // One buffer is reused for every parse below. Each TryParse overwrites it, and the
                // fallback constant replaces it on failure.
                double dValue;
                // Empty or non-numeric text stores the default rather than failing. For example,
                // "abc" stores 35.0, and "40" stores 40.0.
                if (!double.TryParse(textCoveringDepth.Text, out dValue))
                {
                    dValue = defCoveringDepth;
                }
                pcdata.CoveringDepth = dValue;

                if (!double.TryParse(textDeckCoveringDepth.Text, out dValue))
                {
                    dValue = defDeckCoveringDepth;
                }
                pcdata.DeckCoveringDepth = dValue;
                
                if (!double.TryParse(textPcSteelLimit.Text, out dValue))
                {
                    dValue = defPCSteelLimit;
                }
                pcdata.PCSteelLimit = dValue;
                // The hidden girder, slab, cross-beam and free-bar boxes are read the same way as
                // the visible ones. They still hold whatever SetInputDataToWindow put in them.
                if (!double.TryParse(textGirderGirderLimit.Text, out dValue))
                {
                    dValue = defGirderGirder;
                }
                pcdata.RGirderGirder = dValue;
                if (!double.TryParse(textGirderSlabLimit.Text, out dValue))
                {
                    dValue = defGirderSLab;
                }
                pcdata.RGirderSlab = dValue;
                if (!double.TryParse(textGirderCbLimit.Text, out dValue))
                {
                    dValue = defGirderCb;
                }
                pcdata.RGirderCb = dValue;
                if (!double.TryParse(textFreeAllLimit.Text, out dValue))
                {
                    dValue = defFreeAll;
                }
                pcdata.RFreeAll = dValue;
                if (!double.TryParse(textCbSlabLimit.Text, out dValue))
                {
                    dValue = defCbSlab;
                }
                pcdata.RCbSlab = dValue;

                if (!double.TryParse(textBarMainLimit.Text, out dValue))
                {
                    dValue = defBarMain;
                }
                pcdata.RBarMain = dValue;

                if (!double.TryParse(textBarFreeLimit.Text, out dValue))
                {
                    dValue = defBarFree;
                }
                pcdata.RBarFree = dValue;

                {
                    // The bar grid is read only once htBar has names, because selections are saved
                    // as positions in that list.
                    if (pcdata.htBar.Count > 0)
                    {
                        // Reads exactly 10 rows. iBarType1, iBarType2 and rBarLimit are indexed 0
                        // to 9 and must have at least that many entries.
                        for (int i = 0; i < 10; i++)
                        {
                            DataGridViewRow dr = Grid.Rows[i];
                            DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[0];
                            // EditedFormattedValue returns the text currently shown in the cell,
                            // including an edit not yet committed.
                            string type1Text = cb1.EditedFormattedValue.ToString();
                            {
                                // Starts at -1, meaning no type. A cell text that matches no name
                                // in htBar, such as an empty one, keeps -1.
                                pcdata.iBarType1[i] = -1;
                                for (int j2 = 0; j2 < pcdata.htBar.Count; j2++)
                                {
                                    // Names in htBar are unique when built below, so at most one
                                    // index matches. For example, with htBar = [A, B] and the cell
                                    // showing B, the stored index is 1.
                                    if (type1Text.Equals(pcdata.htBar[j2]))
                                    {
                                        pcdata.iBarType1[i] = j2;
                                    }
                                }
                            }

                            DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)dr.Cells[1];
                            string type2Text = cb2.EditedFormattedValue.ToString();
                            {
                                pcdata.iBarType2[i] = -1;
                                for (int j2 = 0; j2 < pcdata.htBar.Count; j2++)
                                {
                                    if (type2Text.Equals(pcdata.htBar[j2]))
                                    {
                                        pcdata.iBarType2[i] = j2;
                                    }
                                }
                            }

                            // A limit cell that fails to parse leaves the previous rBarLimit entry
                            // unchanged; no default is applied.
                            string limitText = dr.Cells[2].Value.ToString();
                            if (double.TryParse(limitText, out dValue))
                            {
                                pcdata.rBarLimit[i] = dValue;
                            }
                        }
                    }
                }
                // Reads exactly 3 rows. iPcType1, iPcType2 and rPcLimit are indexed 0 to 2 and
                // need at least 3 entries.
                if (pcdata.htPc.Count > 0 && pcGrid.RowCount > 0)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        DataGridViewRow dr = pcGrid.Rows[i];
                        DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[0];
                        string type1Text = cb1.EditedFormattedValue.ToString();
                        {
                            // Matching works as in the bar grid: -1 for no match, otherwise the
                            // position of the shown name in htPc.
                            pcdata.iPcType1[i] = -1;
                            for (int j2 = 0; j2 < pcdata.htPc.Count; j2++)
                            {
                                if (type1Text.Equals(pcdata.htPc[j2]))
                                {
                                    pcdata.iPcType1[i] = j2;
                                }
                            }
                        }

                        DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)dr.Cells[1];
                        string type2Text = cb2.EditedFormattedValue.ToString();
                        {
                            pcdata.iPcType2[i] = -1;
                            for (int j2 = 0; j2 < pcdata.htPc.Count; j2++)
                            {
                                if (type2Text.Equals(pcdata.htPc[j2]))
                                {
                                    pcdata.iPcType2[i] = j2;
                                }
                            }
                        }

                        // As with the bar grid, an unparsable limit keeps the stored rPcLimit
                        // value.
                        string limitText = dr.Cells[2].Value.ToString();
                        if (double.TryParse(limitText, out dValue))
                        {
                            pcdata.rPcLimit[i] = dValue;
                        }
                    }
                }

                // The type list is built only while it is empty. Once filled it is never rebuilt
                // here, which keeps stored indices pointing at the same names.
                if (pcdata.htBar.Count == 0)
                {
                    // Each key is the count of distinct names seen so far. ContainsValue skips
                    // repeats, so each name is stored once.
                    System.Collections.Hashtable typeNames = new System.Collections.Hashtable();
                    int typeCount = 0;
                    // Only bar members count, and only through their property named 部材種類; members
                    // without it add nothing.
                    foreach (MdMemberBase m in data.Members)
                    {
                        if (m is MdBarMember)
                        {
                            foreach (MdProperty pt in m.Properties.ToArray())
                            {
                                if (pt.Name == "部材種類")
                                {
                                    string memberTypeName = pt.Value;
                                    string typeKey = typeCount.ToString();
                                    if (typeNames.ContainsValue(memberTypeName) == false)
                                    {
                                        typeNames[typeKey] = memberTypeName;
                                        typeCount++;
                                    }
                                    
                                }
                            }
                            
                        }
                    }
                    // Hashtable enumeration order is not defined. The order of names added to
                    // htBar therefore need not follow the order they were found in the members.
                    foreach (string typeName in typeNames.Values)
                    {
                        pcdata.htBar.Add(typeName);
                    }
                }

                // Builds the PC type list the same way, from PC members' 部材種類 property, and again
                // only while the list is empty.
                if (pcdata.htPc.Count == 0)
                {
                    System.Collections.Hashtable typeNames = new System.Collections.Hashtable();
                    int typeCount = 0;
                    foreach (MdMemberBase m in data.Members)
                    {
                        if (m is MdPcMember)
                        {
                            foreach (MdProperty pt in m.Properties.ToArray())
                            {
                                if (pt.Name == "部材種類")
                                {
                                    string memberTypeName = pt.Value;
                                    string typeKey = typeCount.ToString();
                                    if (typeNames.ContainsValue(memberTypeName) == false)
                                    {
                                        typeNames[typeKey] = memberTypeName;
                                        typeCount++;
                                    }

                                }
                            }

                        }
                    }
                    foreach (string typeName in typeNames.Values)
                    {
                        pcdata.htPc.Add(typeName);
                    }
                }
                
            }
            catch (Exception)
            {
            }
        }

        #endregion        
        #region SetInputDataToWindow


        /// <summary>
        /// 入力データからウィンドウを更新
        /// </summary>
        public override void SetInputDataToWindow(InputData inputDataBase, Form causeForm)
        {
            // Non-M3InputData input is ignored, and inputData keeps its previous value.
            if (inputDataBase == null || inputDataBase is M3InputData ==false)
            {
                return;
            }

            // 入力データ取得
            inputData = (M3InputData)inputDataBase;

            // A missing settings object means the defaults are shown. Every check box is ticked,
            // every text box gets its default constant, and both grids are left untouched.
            M3PcInterferenceData data= inputData.PcInterferenceData;
            if (data == null)
            {
                checkPcSteel.Checked = true;
                checkCoveringDepth.Checked = true;
                // F1 formatting shows one decimal place, so 2.0 becomes "2.0". It uses the current
                // culture, the same one TryParse uses when the text is read back.
                textPcSteelLimit.Text = defPCSteelLimit.ToString("F1");
                textCoveringDepth.Text = defCoveringDepth.ToString("F1");
                textDeckCoveringDepth.Text = defDeckCoveringDepth.ToString("F1");
                checkGirderGirder.Checked = true;
                checkGirderSlab.Checked = true;
                checkGirderCb.Checked = true;
                checkFreeAll.Checked = true;
                checkCbSlab.Checked = true;
                checkBarMain.Checked = true;
                checkBarFree.Checked = true;
                textGirderGirderLimit.Text = defGirderGirder.ToString("F1");
                textGirderSlabLimit.Text = defGirderSLab.ToString("F1");
                textGirderCbLimit.Text = defGirderCb.ToString("F1");
                textFreeAllLimit.Text = defFreeAll.ToString("F1");
                textCbSlabLimit.Text = defCbSlab.ToString("F1");
                textBarMainLimit.Text = defBarMain.ToString("F1");
                textBarFreeLimit.Text = defBarFree.ToString("F1");

                // Early return: the grids are neither cleared nor filled when no settings exist
                // yet.
                return;
            }
            checkPcSteel.Checked = data.IsCheckPCSteelHit;
            checkCoveringDepth.Checked = data.IsCheckCoveringDepth;
            textPcSteelLimit.Text = data.PCSteelLimit.ToString("F1");
            textCoveringDepth.Text = data.CoveringDepth.ToString("F1");
            textDeckCoveringDepth.Text = data.DeckCoveringDepth.ToString("F1");
            checkGirderGirder.Checked = data.IsCheckGirderGirder;
            checkGirderSlab.Checked = data.IsCheckGirderSlab;
            checkGirderCb.Checked = data.IsCheckGirderCb;
            checkFreeAll.Checked = data.IsCheckFreeAll;
            checkCbSlab.Checked = data.IsCheckCbSlab;
            checkBarMain.Checked = data.IsCheckBarMain;
            checkBarFree.Checked = data.IsCheckBarFree;
            textGirderGirderLimit.Text = data.RGirderGirder.ToString("F1");
            textGirderSlabLimit.Text = data.RGirderSlab.ToString("F1");
            textGirderCbLimit.Text = data.RGirderCb.ToString("F1");
            textFreeAllLimit.Text = data.RFreeAll.ToString("F1");
            textCbSlabLimit.Text = data.RCbSlab.ToString("F1");
            textBarMainLimit.Text = data.RBarMain.ToString("F1");
            textBarFreeLimit.Text = data.RBarFree.ToString("F1");
            

            // Both grids are emptied before rebuilding, so repeated calls do not add rows.
            Grid.Rows.Clear();
            pcGrid.Rows.Clear();


            // The bar grid gets rows only when htBar has names. UpdateInputDataFromWindow fills
            // that list, so the grid stays empty until it has run and this method is called again.
            if (data.htBar.Count > 0)
            {
                for (int i = 1; i <= 10; i++)
                {
                    // Header numbers run 1 to 10 while data arrays are read at i - 1.
                    int rownum = Grid.Rows.Add();
                    var dr = Grid.Rows[rownum];
                    dr.HeaderCell.Value = i.ToString();
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dr.Cells[0];
                    cb.Items.Clear();
                    // Every row's combo lists all names in htBar order, which is the order the
                    // stored indices refer to.
                    cb.Items.AddRange(data.htBar.ToArray());
                    int itype = data.iBarType1[i - 1];
                    // An index of -1 leaves the cell with no selection. A non-negative index
                    // selects the name at that position, for example 1 selects the second name.
                    if (itype >= 0)
                    {
                        cb.Value = data.htBar[itype];
                    }

                    DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[1];
                    cb1.Items.Clear();
                    cb1.Items.AddRange(data.htBar.ToArray());
                    itype = data.iBarType2[i - 1];
                    if (itype >=0)
                    {
                        cb1.Value = data.htBar[itype];
                    }
                    // Uses the default ToString, not F1, so a limit of 2 shows as "2" in this
                    // column.
                    dr.Cells[2].Value = data.rBarLimit[i-1].ToString();

                }
            }
            if (data.htPc.Count > 0)
            {
                // Fills exactly 3 PC rows, mirroring the 3 rows that UpdateInputDataFromWindow
                // reads back.
                for (int i = 1; i <=3; i++)
                {
                    int rownum = pcGrid.Rows.Add();
                    var dr = pcGrid.Rows[rownum];
                    dr.HeaderCell.Value = i.ToString();

                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dr.Cells[0];
                    cb.Items.Clear();
                    cb.Items.AddRange(data.htPc.ToArray());
                    int itype = data.iPcType1[i-1];
                    if (itype >= 0)
                    {
                        cb.Value = data.htPc[itype];
                    }

                    DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[1];
                    cb1.Items.Clear();
                    cb1.Items.AddRange(data.htPc.ToArray());
                    itype = data.iPcType2[i-1];
                    if (itype >=0)
                    {
                        cb1.Value = data.htPc[itype] ;
                    }
                    // The PC limit cell is written with the default ToString, the same as the bar
                    // grid.
                    dr.Cells[2].Value = data.rPcLimit[i-1].ToString();
                }
            }

        }

        #endregion        

        private void M3PCInterFerence_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the type selections of up to 3 PC rows, bounded by the rows present, in both the
        /// cells and the stored indices. The limit column keeps its values.
        /// </summary>
        private void button_PcClear_Click(object sender, EventArgs e)
        {
            var data = inputData.PcInterferenceData;

            for (int i = 1; i <= 3 && i <= pcGrid.RowCount; i++)
            {
                DataGridViewRow dr = pcGrid.Rows[i - 1];

                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dr.Cells[0];
                cb.Value = "";
                DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[1];
                cb1.Value = "";
                // The index is reset here as well as in the cell. Re-reading the now empty cells
                // gives -1 anyway.
                data.iPcType1[i-1] = -1;
                data.iPcType2[i-1] = -1;
            }

            // Writing back right away makes the stored data match the cleared grid.
            UpdateInputDataFromWindow(inputData);

        }

        /// <summary>
        /// Does the same for up to 10 bar rows: both type cells are blanked, both indices set to
        /// -1, and limits kept.
        /// </summary>
        private void button_BarClear_Click(object sender, EventArgs e)
        {
            var data = inputData.PcInterferenceData;

            for (int i = 1; i <= 10 && i <= Grid.RowCount; i++)
            {
                DataGridViewRow dr = Grid.Rows[i - 1];

                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dr.Cells[0];
                cb.Value="";
                DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)dr.Cells[1];
                cb1.Value = "";
                data.iBarType1[i - 1] = -1;
                data.iBarType2[i - 1] = -1;
            }

            // Saving the cleared grid back means a later SetInputDataToWindow shows these rows
            // with no selection.
            UpdateInputDataFromWindow(inputData);

        }
    }
}
