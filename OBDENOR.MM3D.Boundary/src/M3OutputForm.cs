/*
 * Drives the export window that writes the members listed in the bound input data to DXF, Venus or
 * Bcos files. SetInputDataToWindow binds an M3InputData and fills the controls and default paths.
 * UpdateInputDataFromWindow copies the controls back into the three per-format output data objects
 * before each export. The radio handlers and SetControlsEnable keep the DXF bolt options
 * consistent and move the bolt shift value between its text box and the data. An output click
 * refreshes permissions, validates the target path, runs CheckError then Output on a
 * format-specific M3OutputControl, and can then open the result in a viewer.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using OBDENOR.MM3D.Entity;
using OBDENOR.MM3D.Control;
using OBDENOR.MM3D.Boundary.Properties;
using OBDENOR.Common.WinControl.Extra;


namespace OBDENOR.MM3D.Boundary
{
    /// <summary>
    /// 出力フォームクラス
    /// </summary>
    public class M3OutputForm : M3ChildForm
    {
        #region デフォルトメンバ
        /// <summary>入出力データ</summary>
        private M3InputData inputData;

        /// <summary>デフォルトdxfファイルパス</summary>
        private string defDxfFilePath;
        /// <summary>デフォルトvenusファイルパス</summary>
        private string defVenusFilePath;
        /// <summary>デフォルトbcosファイルパス</summary>
        private string defBcosFilePath;

        /// <summary>DXFセキュリティメッセージ</summary>
        private string mesDxfOut;
        /// <summary>Venusセキュリティメッセージ</summary>
        private string mesVnsOut;
        /// <summary>Bcosセキュリティメッセージ</summary>
        private string mesBcosOut;
        /// <summary>ビューワ利用セキュリティメッセージ</summary>
        private string mesViewerUse;
        /// <summary>干渉チェックセキュリティメッセージ</summary>
		private string mesInterference;
        /// <summary>PC橋干渉チェック結果出力メッセージ</summary>
		private string mesPcBridge;

        /// <summary>ビューワのバージョン情報</summary>
		private string viewerVersion;

        #endregion

        /// <summary>
        /// コンストラクタメソッド
        /// </summary>
        public M3OutputForm(string viewerVersion)
        {
            // Creates the designer controls; every statement below reads or changes them, so this
            // call has to come first.
            InitializeComponent();

            // Stays null until SetInputDataToWindow receives an M3InputData. The radio and output
            // handlers read this.inputData.DxfOutputData, so they depend on that call having run.
            this.inputData = null;
            // The three default paths stay empty until SetInputDataToWindow runs with a null
            // causeForm, which builds them from the input file's folder and name.
            this.defDxfFilePath = string.Empty;
            this.defVenusFilePath = string.Empty;
            this.defBcosFilePath = string.Empty;

			// Used only as a command-line argument when OpenVnsFile or OpenVnsFileBeCIM launches
			// the viewer.
			this.viewerVersion = viewerVersion;

            // セキュリティチェック
            M3SecurityInfo security = M3SecurityInfo.GetInstance();
            // Each message is empty when its function is permitted and otherwise holds the refusal
            // text. The DXF, Venus, Bcos and viewer messages are fetched again on every output
            // click.
            this.mesDxfOut = security.GetSecurityMessage(FunctionTypes.DxfOutput);
            this.mesVnsOut = security.GetSecurityMessage(FunctionTypes.VnsOutput);
            this.mesBcosOut = security.GetSecurityMessage(FunctionTypes.BcosOutput);
            this.mesViewerUse = security.GetSecurityMessage(FunctionTypes.ViewerUse);
            // The interference and PC bridge messages are read only here and are not refreshed
            // later. The interference message is also consulted by SetInputDataToWindow.
            this.mesInterference = security.GetSecurityMessage(FunctionTypes.InterferenceCheck);
            this.mesPcBridge = security.GetSecurityMessage(FunctionTypes.PcBridge);

            // ボタンを非表示
            if (this.mesBcosOut.Equals(string.Empty)) {
                // The designer starts groupBcos hidden, so its reference and output buttons can be
                // reached only when Bcos output is permitted at construction.
                this.groupBcos.Visible = true;
            }
            else {
                this.groupBcos.Visible = false;
            }
            if (this.mesInterference.Equals(string.Empty)) {
                // Hiding this box does not change its checked state; SetInputDataToWindow clears
                // it when interference checking is refused.
                this.checkInterference.Visible = true;
            }
            else {
                this.checkInterference.Visible = false;
            }
            if (this.mesPcBridge.Equals(string.Empty)) {
                // This check box sits in the DXF group but is governed by the PC bridge
                // permission, not by DXF output.
                this.checkXOut.Visible = true;
            }
            else {
                this.checkXOut.Visible = false;
            }
            // The PC bridge interference option needs both interference checking and PC bridge
            // output to be permitted.
            if ( this.mesPcBridge.Equals(string.Empty) && this.mesInterference.Equals(string.Empty) ) {
                this.checkPcInterference.Visible = true;
            }
            else {
                this.checkPcInterference.Visible = false;
            }

            // BECIMであれば一部を非表示に
            bool isBecim = security.GetBecimFlag();
            // Under BECIM the bolt, slotted-hole and layer-name options are hidden. The DXF group
            // is then shrunk and the Venus group moved up to close the gap.
            if ( isBecim == true ) {
                // Hiding the bolt group does not change its radios. UpdateInputDataFromWindow
                // still copies their checked state into the DXF data, for example the designer
                // default of cross-line bolts.
                this.groupDXFBoltOption.Visible = false;
                this.groupDXFRectHoleOption.Visible = false;
                this.groupVenusRectHoleOption.Visible = false;
                // The layer-name box is only hidden, so its checked state is still written to
                // IsLayerNameCheck on every update.
                this.checkLayerName.Visible = false;

                // Places the output button 10 px below the output-type group, then sizes the DXF
                // group to end 20 px below the button.
                this.buttonOutputDXF.Top = this.groupDXFOutputType.Bottom + 10;
                // At designer sizes: the output-type group ends at 112, so the button moves to 122
                // and ends at 145. groupDXF, whose top is 8, gets height 145 - 8 + 20 = 157 and
                // ends at 165. The Venus group then moves to 175.
                this.groupDXF.Height = this.buttonOutputDXF.Bottom - this.groupDXF.Top + 20;
                this.buttonOutputDXF.Top = this.groupDXFOutputType.Bottom + 10;
                // Keeps the Venus group 10 px below the resized DXF group.
                this.groupVenus.Top = this.groupDXF.Bottom + 10;
            }

        }

        /// <summary>
        /// Venusビューワを起動しVenusファイルを開く
        /// </summary>
        /// <param name="filePathName">Venusファイルパス</param>
        public void OpenVnsFile(string filePathName)
        {
            // Stays empty until the current directory is read, so the catch block can tell whether
            // there is a directory to put back.
            string currentPath = string.Empty;

            try
            {
                currentPath = System.Environment.CurrentDirectory;
                // The viewer executable name from resources is not a full path. Switching the
                // current directory to the Viewer folder under the startup path lets Process.Start
                // find it there. The previous directory is restored afterwards, whether the launch
                // succeeds or fails.
                System.Environment.CurrentDirectory = 
                        Path.Combine(Application.StartupPath, "Viewer") ;

                //Venusビューワを新規起動する。
                string fileName = Resources.VenusExeName;
                // The file path is wrapped in quotes so a path containing spaces reaches the
                // viewer as one argument. For example: "C:\my dir\a.vns" obdenor followed by the
                // viewer version.
                string argments = "\"" + filePathName + "\"" +
                        " obdenor " + this.viewerVersion;
                System.Diagnostics.ProcessStartInfo procStrInfo = new System.Diagnostics.ProcessStartInfo(fileName, argments);

                // Process.Start returns once the viewer is launched. This method neither waits for
                // the viewer to exit nor inspects its result.
                System.Diagnostics.Process.Start(procStrInfo);

                // The current directory is process-wide, and any later relative path would
                // otherwise resolve under the Viewer folder.
                System.Environment.CurrentDirectory = currentPath;
            }
            catch (Exception ex)
            {
                // The directory is restored only if it was captured before the failure.
                if (currentPath.Equals(string.Empty) == false)
                {
                    System.Environment.CurrentDirectory = currentPath;
                }
                // Rethrown after the directory is restored so the caller reports it;
                // OnButtonOutputAnyClick shows the message in an error box.
                throw ex;
            }
        }

        /// <summary>
        /// Venusビューワを起動しVenusファイルを開く
        /// </summary>
        /// <param name="filePathName">Venusファイルパス</param>
        public void OpenVnsFileBeCIM(string filePathName) {
            string currentPath = string.Empty;
            try {
                currentPath = System.Environment.CurrentDirectory;
                // Same directory switch as OpenVnsFile; the launch must resolve the viewer from
                // the Viewer folder.
                System.Environment.CurrentDirectory =
                        Path.Combine( Application.StartupPath, "Viewer" );

                //Venusビューワを新規起動する。
                string fileName = Resources.VenusExeName;
                // Identical to OpenVnsFile except for the trailing BeCIM argument passed to the
                // viewer.
                string argments = "\"" + filePathName + "\"" +
                        " obdenor " + this.viewerVersion + " BeCIM";
                System.Diagnostics.ProcessStartInfo procStrInfo = new System.Diagnostics.ProcessStartInfo( fileName, argments );

                // As in OpenVnsFile, the viewer is only started and not waited for.
                System.Diagnostics.Process.Start( procStrInfo );

                System.Environment.CurrentDirectory = currentPath;
            }
            catch (Exception ex) {
                if ( currentPath.Equals( string.Empty ) == false ) {
                    System.Environment.CurrentDirectory = currentPath;
                }
                // Rethrown for the caller after restoring the directory, exactly as OpenVnsFile
                // does.
                throw ex;
            }
        }

        #region コールバックメソッド

        /// <summary>
        /// 参照ボタンクリック時の処理
        /// －保存ダイアログ開く
        /// </summary>
        private void OnButtonRefAnyClick(Object sender, System.EventArgs e)
        {
            // One handler serves the three reference buttons. The sender picks the matching
            // dialog, path text box and default path, and these three must stay paired.
            SaveFileDialog dialog = null;
            TextBox textNeedFile = null;
            string defFile = string.Empty;

            if (sender.Equals(this.buttonRefDXF))
            {
                dialog = this.dialogOutputDXF;
                textNeedFile = this.textDXFFile;
                defFile = this.defDxfFilePath;
            }
            else if (sender.Equals(this.buttonRefVenus))
            {
                dialog = this.dialogOutputVenus;
                textNeedFile = this.textVenusFile;
                defFile = this.defVenusFilePath;
            }
            else if (sender.Equals(this.buttonRefBcos)) {
                dialog = this.dialogOutputBcos;
                textNeedFile = this.textBcosFile;
                defFile = this.defBcosFilePath;
            }
            else
            {
                // Any other sender returns before any dialog state is touched.
                return;
            }

            //----------------------------
            //ダイアログ設定
            //----------------------------
            string outputPathName = defFile;
            // A blank box keeps the default path, so the dialog opens on the default name and
            // folder.
            string textFilePathName = textNeedFile.Text.Trim();
            if (textFilePathName.Equals( string.Empty ) == false)
            {
                // Only the file name part is taken from the text box here. The folder comes from
                // the default path unless the typed text is itself rooted.
                outputPathName = Path.Combine(Path.GetDirectoryName(outputPathName), textFilePathName);
            }

            // Example: with default C:\w\a.dxf and typed b.dxf, Combine gives C:\w\b.dxf; a typed
            // D:\x\c.dxf is rooted and replaces the folder. FullName then resolves any relative
            // part against the current directory.
            try
            {
                DirectoryInfo info = new DirectoryInfo(outputPathName);
                outputPathName = info.FullName;
            }
            catch
            {
                // Falls back to the default path when the combined path has invalid characters, so
                // the dialog still opens.
                outputPathName = defFile;
            }

            // Name and folder are given to the dialog separately. RestoreDirectory, set in the
            // designer, puts the process current directory back after the dialog closes.
            dialog.FileName = Path.GetFileName(outputPathName);
            dialog.InitialDirectory = Path.GetDirectoryName(outputPathName);

            // Cancel leaves the text box unchanged.
            if (dialog.ShowDialog(this).Equals(DialogResult.OK))
            {
                // The dialog returns a full path, so the text box holds an absolute path after a
                // pick.
                textNeedFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// DXF出力Radioボタンのチェックが変更時の処理
        /// </summary>
        private void OnRadioDXFOutputTypeAnyCheckedChanged(Object sender, System.EventArgs e)
        {
            // CheckedChanged fires both on the radio that loses the check and on the one that
            // gains it. Ignoring the unchecked side makes the update run once per change.
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked == false)
            {
                return;
            }
            // Taken before SetControlsEnable changes it. Only a change from enabled to disabled
            // should save the typed value into the data.
            bool wasShiftEnabled = this.textBoltShift.Enabled;
            // Recomputes the enabled state of the hole radio and the shift box from the radios as
            // they now stand.
            SetControlsEnable();
            // Hole output for bolts is allowed only with face output. When a line type is chosen
            // while hole is selected, the selection moves to cross-line so no disabled option
            // stays checked.
            if (this.radioDXFBoltHole.Enabled == false &&
                    this.radioDXFBoltHole.Checked == true)
            {
                // Checking this radio raises OnRadioDXFBoltAnyCheckedChanged, which runs
                // SetControlsEnable again with the new bolt choice.
                this.radioDXFBoltLine.Checked = true;
            }

            //bolt離れ量の値表示
            if (this.textBoltShift.Enabled == true)
            {
                // Re-enabling shows the stored shift, not the 0.0 that was displayed while
                // disabled.
                this.textBoltShift.Text = this.inputData.DxfOutputData.BoltLineShiftLength.ToString("F2");
            }
            else
            {
                // When the shift box becomes disabled, the value typed so far is saved into the
                // data before the box shows 0.0, so switching back restores it. Text that does not
                // parse saves 0.
                if (wasShiftEnabled == true)
                {
                    double writeValue = 0;
                    // double.TryParse uses the current culture here, so the decimal separator
                    // typed has to match it.
                    double.TryParse(this.textBoltShift.Text.Trim(), out writeValue);
                    this.inputData.DxfOutputData.BoltLineShiftLength = writeValue;
                }

                this.textBoltShift.Text = "0.0";
            }

        }
        /// <summary>
        /// DXF出力Radioボタンのチェックが変更時の処理
        /// </summary>
        private void OnRadioDXFBoltAnyCheckedChanged(Object sender, System.EventArgs e)
        {
            // Uses the same unchecked-side filter as the output-type handler. Here the bolt choice
            // alone can flip the shift box, for example from cross-line to hole under face output.
            RadioButton radio = (RadioButton)sender;
            if (radio.Checked == false)
            {
                return;
            }
            bool wasShiftEnabled = this.textBoltShift.Enabled;
            SetControlsEnable();

            //bolt離れ量の値表示
            if (this.textBoltShift.Enabled == true)
            {
                // F2 shows two decimals, so a stored 1.5 appears as 1.50.
                this.textBoltShift.Text = this.inputData.DxfOutputData.BoltLineShiftLength.ToString("F2");
            }
            else
            {
                // Same save-then-blank rule as for the output-type radios; choosing hole output
                // disables the shift.
                if (wasShiftEnabled == true)
                {
                    double writeValue = 0;
                    double.TryParse(this.textBoltShift.Text.Trim(), out writeValue);
                    this.inputData.DxfOutputData.BoltLineShiftLength = writeValue;
                }

                this.textBoltShift.Text = "0.0";
            }

        }

        /// <summary>
        /// DXF・Venus出力ボタンクリック時の処理
        /// －出力を実行する
        /// </summary>
        private void OnButtonOutputAnyClick(Object sender, System.EventArgs e)
        {
            // Messages are fetched again on every click rather than trusted from the constructor,
            // because permission state can change while the form stays open.
            M3OutputControl.CheckSecurity();

            // セキュリティチェック
            M3SecurityInfo security = M3SecurityInfo.GetInstance();
            // The refreshed values replace those read in the constructor. mesInterference and
            // mesPcBridge are not fetched again.
            this.mesDxfOut = security.GetSecurityMessage(FunctionTypes.DxfOutput);
            this.mesVnsOut = security.GetSecurityMessage(FunctionTypes.VnsOutput);
            this.mesBcosOut = security.GetSecurityMessage(FunctionTypes.BcosOutput);
            this.mesViewerUse = security.GetSecurityMessage(FunctionTypes.ViewerUse);

            //BECIM対応
            bool isBecim = security.GetBecimFlag();
            // With the BECIM flag set, DXF, Venus and viewer use are treated as permitted whatever
            // the security messages say; Bcos keeps its own check.
            if ( isBecim == true ) {
                this.mesDxfOut = string.Empty;
                this.mesVnsOut = string.Empty;
                this.mesViewerUse = string.Empty;
            }

            //ウィンドウに入力されている内容を入力データに格納する。
            this.UpdateInputDataFromWindow(this.inputData);

            // When the shift box was enabled, its text is now rewritten from the value just
            // stored. A typed 2 becomes 2.00, and text that did not parse becomes 0.00.
            if (sender.Equals(this.buttonOutputDXF))
            {
                //BOLT離れ量の計算
                this.textBoltShift.Text = this.inputData.DxfOutputData.BoltLineShiftLength.ToString("F2");
            }

            //出力部材ありなし
            if (this.inputData.OutputAreaData.OutputMemberFullNames.Count.Equals(0))
            {
                // The member list is shared by all three formats, so an empty selection stops
                // every output before any path checks.
                ShowErrorMessageBox("出力する部材がありません。", "エラー");
                return;
            }

            //出力種類
            M3OutputData outputData = null;
            string defaultFile = string.Empty;
            string fileTypeName = string.Empty;
            // Each branch below sets, for one format, the data object, default path, status name,
            // writer and permission message. Only the three output buttons get past the final
            // else.
            M3OutputControl control = null;
            string secuMessage = string.Empty;
            if (sender.Equals(this.buttonOutputDXF))
            {
                outputData = this.inputData.DxfOutputData;
                defaultFile = this.defDxfFilePath;
                fileTypeName = "DXF";
                // An empty file name falls back to the default path both on screen and in the
                // data. The path combined below is then the default one.
                if (outputData.OutputFilePathName.Equals(string.Empty))
                {
                    this.textDXFFile.Text = defaultFile;
                    outputData.OutputFilePathName = defaultFile;
                }
                // A new control is created for each click; CheckError and Output below are called
                // through the M3OutputControl base type.
                control = new M3DxfOutputControl();
                secuMessage = this.mesDxfOut;
            }
            else if (sender.Equals(this.buttonOutputVenus))
            {
                outputData = this.inputData.VenusOutputData;
                defaultFile = this.defVenusFilePath;
                fileTypeName = "Venus";

                if (outputData.OutputFilePathName.Equals(string.Empty))
                {
                    this.textVenusFile.Text = defaultFile;
                    outputData.OutputFilePathName = defaultFile;
                }
                control = new M3VenusOutputControl();
                secuMessage = this.mesVnsOut;
            }
            else if (sender.Equals(this.buttonOutputBcos)) {
                outputData = this.inputData.BcosOutputData;
                defaultFile = this.defBcosFilePath;
                // This name appears only in status messages and in the progress text.
                fileTypeName = "BcosViewer";

                if (outputData.OutputFilePathName.Equals(string.Empty)) {
                    this.textBcosFile.Text = defaultFile;
                    outputData.OutputFilePathName = defaultFile;
                }
                control = new M3BcosOutputControl();
                secuMessage = this.mesBcosOut;
            }
            else {
                return;
            }
            // Progress events raised by the control during Output update the status display
            // through OnOutputProcessProgressed.
            control.ProcessProgressed += new OBDENOR.Common.Entity.Extra.ProcessProgressEventHandler(this.OnOutputProcessProgressed);

            // An empty security message means the function is permitted; any other text is the
            // reason it is refused and is shown as is.
            if (secuMessage.Equals(string.Empty) == false) {
                ShowErrorMessageBox(secuMessage, "エラー");
                // Calls that pass true as the second argument are the error outcomes; the cancel
                // and completion statuses use the one-argument form.
                this.SetStatusMessage(fileTypeName + "ファイル出力 エラー", true);
                return;
            }

            //保存ダイアログを開く
            string outputPathName = Path.Combine(Path.GetDirectoryName(defaultFile), outputData.OutputFilePathName);

            // A rooted file name, as the reference dialog returns, replaces the default folder in
            // Combine. A bare name lands in the default folder: for example b.vns with default
            // C:\w\a.vns gives C:\w\b.vns.
            try
            {
                // DirectoryInfo is used only to normalise the path into a full path. Its
                // constructor throws on illegal path characters, and that exception is what
                // triggers the invalid-character error below.
                DirectoryInfo info = new DirectoryInfo(outputPathName);
                outputPathName = info.FullName;
            }
            catch
            {
                ShowErrorMessageBox("出力ファイルに無効な文字が含まれています。", "エラー");
                SetStatusMessage(fileTypeName + "ファイル出力 エラー", true);
                return;
            }

            // GetPathRoot yields the drive or share, for example C:\ for C:\w\b.dxf. Only the root
            // is checked here; missing folders below it are created further on.
            string directry = Path.GetPathRoot(outputPathName);
            if (Directory.Exists(directry) == false)
            {
                string detail = "指定のドライブ \"" + directry + "\" は存在しません。";
                ShowErrorMessageBox(detail, "エラー");
                SetStatusMessage(fileTypeName + "ファイル出力 エラー", true);
                return;
            }

            // All three save dialogs set OverwritePrompt to false, so this is the only overwrite
            // confirmation the user sees, whether the path was typed or picked.
            if (File.Exists(outputPathName))
            {
                // The normalised full path is quoted in the prompt so the user sees exactly which
                // file would be replaced.
                string mes = "\"" + outputPathName + "\"" + Environment.NewLine +
                                "は既に存在します。上書きしますか？";
                DialogResult result = MessageBox.Show(this,
                                                    mes,
                                                    "確認",
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question);
                if (result.Equals(DialogResult.No))
                {
                    // Answering No leaves the existing file untouched and reports a cancel, not an
                    // error.
                    SetStatusMessage(fileTypeName + "ファイル出力 キャンセル");
                    return;
                }
            }

            // Creates any missing folders in the target path. Without this, output to a new
            // subfolder would fail inside the writer.
            Directory.CreateDirectory(Path.GetDirectoryName(outputPathName));

            try
            {
                //出力前チェック
                string[] messages = control.CheckError(this.inputData);
                // CheckError returns two strings. Index 0 is the main message and index 1 is
                // optional detail. A non-empty main message blocks output.
                string eMessage = messages[0];
                string dMessage = messages[1];
                //エラー
                if (eMessage.Equals(string.Empty) == false)
                {
                    // Without detail text a plain error box is used; with detail, DetailMessageBox
                    // shows both parts.
                    if (dMessage.Equals(string.Empty))
                    {
                        ShowErrorMessageBox(eMessage, "エラー");
                    }
                    else
                    {
                        DetailMessageBox.Show(this,
                            eMessage, dMessage, "エラー",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetStatusMessage(fileTypeName + "ファイル出力 エラー", true);
                    return;
                }

                // The form and the MDI parent are disabled so nothing can be changed while Output
                // runs. The finally block always re-enables both, including on the early return
                // after a check error.
                this.Enabled = false;
                this.MdiParent.Enabled = false;

                // The wait cursor is reset right after Output returns and again in the catch block
                // if Output throws.
                Cursor.Current = Cursors.WaitCursor;
                // Output runs synchronously on the UI thread. The status display changes during
                // the call only through the progress events attached above.
                messages = control.Output(this.inputData);
                eMessage = messages[0];
                dMessage = messages[1];

                Cursor.Current = Cursors.Default;

                // After Output, non-empty detail text means it finished with warnings. These are
                // shown in a warning box instead of the plain completion message.
                if (dMessage.Equals(string.Empty))
                {
                    ShowInformationMessageBox("出力が完了しました。",
                                                    "出力完了");
                }
                else
                {
                    DetailMessageBox.Show(this,
                            eMessage, dMessage, "出力完了",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                //出力ファイルを開くか質問
                if (sender.Equals(this.buttonOutputBcos) == false) {
                    // Bcos output skips this prompt; DXF and Venus ask whether to open the written
                    // file.
                    DialogResult result =
                       MessageBox.Show(
                                this,
                                "出力を開きますか？",
                                "確認",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                    if (result.Equals(DialogResult.Yes)) {
                        string currentPath = string.Empty;
                        try {
                            if (sender.Equals(this.buttonOutputDXF)) {
                                // The DXF is opened through the shell file association, so
                                // whichever program is registered for .dxf starts.
                                System.Diagnostics.ProcessStartInfo procStrInfo =
                                    new System.Diagnostics.ProcessStartInfo(outputData.OutputFilePathName);
                                // The file is opened by the name stored in the output data, not by
                                // the normalised path checked above.
                                System.Diagnostics.Process.Start(procStrInfo);
                            }
                            else if (sender.Equals(this.buttonOutputVenus)) {
                                // Opening a Venus file needs viewer-use permission in addition to
                                // Venus output permission.
                                if ( this.mesViewerUse.Equals( string.Empty) == false ) {
                                    this.ShowErrorMessageBox( "出力を開くためのアプリケーションの実行権限がありません。" , "エラー" );
                                }
                                else {
                                    // The flag read at the start of this click picks the launcher;
                                    // the two differ only by the extra argument given to the
                                    // viewer.
                                    if ( isBecim == false ) {
                                        OpenVnsFile( outputData.OutputFilePathName );
                                    }
                                    else {
                                        OpenVnsFileBeCIM( outputData.OutputFilePathName );
                                    }
                                }
                            }
                        }
                        catch (Exception ex) {
                            if (currentPath.Equals(string.Empty) == false) {
                                System.Environment.CurrentDirectory = currentPath;
                            }
                            // Failures while opening are shown here and stop at this catch, so the
                            // status below still reports completion.
                            this.ShowErrorMessageBox(ex.Message, "エラー");
                        }
                    }
                }

                this.SetStatusMessage(fileTypeName + "ファイル出力 完了");
            }
            catch (Exception ex)
            {
                // Exceptions from CheckError, Output or the completion boxes end up here. The
                // cursor is reset because Output may throw while the wait cursor is showing.
                Cursor.Current = Cursors.Default;
                ShowErrorMessageBox(ex.Message, "エラー");
                SetStatusMessage(fileTypeName + "ファイル出力 エラー", true);
            }
            finally
            {
                //画面利用不可解除
                this.Enabled = true;
                // The parent is re-enabled together with this form because both were disabled
                // before Output.
                this.MdiParent.Enabled = true;

                // Releases the output control and forces a collection once the export has
                // finished.
                control = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// 出力処理進捗通知コールバックメソッド
        /// </summary>
        /// <param name="sender">出力コントロールクラス</param>
        /// <param name="e">出力処理進捗通知イベント変数</param>
        private void OnOutputProcessProgressed(Object sender, OBDENOR.Common.Entity.Extra.ProcessProgressEventArgs e)
        {
            // SimpleMessage notifications carry no progress and do not change the status.
            if (e.ProcessProgressType.Equals(OBDENOR.Common.Entity.Extra.ProcessProgressType.SimpleMessage))
            {
                // Other progress types fall through and update the status display.
                return;
            }

            // A sender that matches none of the three controls leaves the name empty, so the
            // status text has no format prefix.
            string fileTypeName = string.Empty;
            if (sender is M3DxfOutputControl)
            {
                fileTypeName = "DXF";
            }
            else if (sender is M3VenusOutputControl)
            {
                fileTypeName = "Venus";
            }
            else if (sender is M3BcosOutputControl) {
                fileTypeName = "BcosViewer";
            }

            string formMes = fileTypeName + "ファイル 出力中．．．";
            // End replaces the in-progress text. Every other type shows the in-progress text
            // with the current step count.
            if (e.ProcessProgressType.Equals(OBDENOR.Common.Entity.Extra.ProcessProgressType.End))
            {
                formMes = fileTypeName + "ファイル出力 完了";
            }
            // The step number, step count and progress type are passed on unchanged, so the status
            // display follows the control's own counting.
            this.SetProcessProgress(string.Empty, formMes, e.ProcessNo, e.ProcessCount, e.ProcessProgressType);
        }
        #endregion

        #region inheritメソッド

        /// <summary>
        /// ウィンドウから入力データに値を設定する。
        /// </summary>
        /// <param name="inputDataBase">入力データ</param>
        public override void UpdateInputDataFromWindow(Common.Entity.Extra.InputData inputDataBase)
        {
            // Data that is null or not M3InputData is ignored silently and the window values are
            // not stored.
            if (inputDataBase == null)
            {
                // Neither null nor foreign data raises an error; the window values are simply
                // dropped.
                return;
            }

            if (!(inputDataBase is M3InputData))
            {
                return;
            }

            M3InputData currentIn = (M3InputData)inputDataBase;
            // Missing sub-objects are created so the copies below always have a target. After this
            // call all three output data objects are non-null.
            if (currentIn.DxfOutputData == null)
            {
                currentIn.DxfOutputData = new M3DxfOutputData();
            }
            // outData refers to the object stored in currentIn, so every assignment below changes
            // the bound data itself.
            M3DxfOutputData outData = currentIn.DxfOutputData;

            if (currentIn.VenusOutputData == null)
            {
                currentIn.VenusOutputData = new M3VenusOutputData();
            }
            M3VenusOutputData outVenusData = currentIn.VenusOutputData;

            if ( currentIn.BcosOutputData == null ) {
                currentIn.BcosOutputData = new M3BcosOutputData();
            }
            M3BcosOutputData outBcosData = currentIn.BcosOutputData;

            //-----------------------
            //DXF出力データ
            //-----------------------
            outData.OutputFilePathName = this.textDXFFile.Text.Trim();
            // If no output-type radio is checked, the previous OutputType is kept; the same
            // applies to the bolt and slotted-hole choices below.
            if (this.radioDXFLineMold.Checked == true)
            {
                outData.OutputType = M3OutputType.MoldLine;
            }
            else if (this.radioDXFLineFB.Checked == true)
            {
                outData.OutputType = M3OutputType.FrontBackLine;
            }
            else if (this.radioDXFLineAll.Checked == true)
            {
                outData.OutputType = M3OutputType.AllLine;
            }
            else if (this.radioDXFFaceMold.Checked == true)
            {
                outData.OutputType = M3OutputType.MoldFace;
            }
            else if (this.radioDXFFaceFB.Checked == true)
            {
                outData.OutputType = M3OutputType.FrontBackFace;
            }
            else if (this.radioDXFFaceAll.Checked == true)
            {
                outData.OutputType = M3OutputType.AllFace;
            }

            if (this.radioDXFBoltLine.Checked == true)
            {
                // The bolt radios are read even when the hole radio is disabled. The handlers have
                // already moved a disabled hole choice to cross-line.
                outData.BoltOutputType = M3BoltOutputType.Cross;
            }
            else if (this.radioDXFBoltCircle.Checked == true)
            {
                outData.BoltOutputType = M3BoltOutputType.Circle;
            }
            else if (this.radioDXFBoltLineCircle.Checked == true)
            {
                outData.BoltOutputType = M3BoltOutputType.CrossCircle;
            }
            else if (this.radioDXFBoltHole.Checked == true)
            {
                outData.BoltOutputType = M3BoltOutputType.Hole;
            }

            // The shift is read only while the box is enabled. When it is disabled, the box shows
            // 0.0, and reading it would overwrite the saved value.
            if (this.textBoltShift.Enabled == true)
            {
                double writeValue = 0;
                double.TryParse(this.textBoltShift.Text.Trim(), out writeValue);
                // Writes through currentIn.DxfOutputData, which is the same object as outData.
                currentIn.DxfOutputData.BoltLineShiftLength = writeValue;
            }

            if (this.radioDXFRectHoleRect.Checked == true)
            {
                outData.RectHoleOutputType = M3RectHoleOutputType.RectHole;
            }
            else if (this.radioDXFRectHoleBolt.Checked == true)
            {
                outData.RectHoleOutputType = M3RectHoleOutputType.BoltHole;
            }

            // Both boxes are copied even while hidden by permission or by the BECIM layout, so a
            // hidden box still passes its checked state to the data.
            outData.IsLayerNameCheck = this.checkLayerName.Checked;
            outData.IsXOutCheck = this.checkXOut.Checked;

            //-----------------------
            //Venus出力データ
            //-----------------------
            outVenusData.OutputFilePathName = this.textVenusFile.Text.Trim();
            // Venus output has no bolt or type options on screen, so they are set to fixed values
            // on every update.
            outVenusData.OutputType = M3OutputType.FrontBackFace;	//出力種類は３D面に固定
            outVenusData.BoltOutputType = M3BoltOutputType.Empty;

            // With neither Venus slotted-hole radio checked, the stored choice is kept.
            if (this.radioVenusRectHoleRect.Checked == true)
            {
                outVenusData.RectHoleOutputType = M3RectHoleOutputType.RectHole;
            }
            else if (this.radioVenusRectHoleBolt.Checked == true)
            {
                outVenusData.RectHoleOutputType = M3RectHoleOutputType.BoltHole;
            }

            // Copied whatever the visibility. SetInputDataToWindow clears checkInterference when
            // interference is refused, but checkPcInterference is restored from the data as it is.
            outVenusData.IsInterferenceCheck = this.checkInterference.Checked;
            outVenusData.IsPcInterferenceCheck = this.checkPcInterference.Checked;

            //-----------------------
            //Bcos出力データ
            //-----------------------
            outBcosData.OutputFilePathName = this.textBcosFile.Text.Trim();
            // Bcos has no options on screen at all; type, bolt and slotted-hole output are always
            // fixed.
            outBcosData.OutputType = M3OutputType.FrontBackFace;	//出力種類は３D面に固定
            outBcosData.BoltOutputType = M3BoltOutputType.Empty;
            outBcosData.RectHoleOutputType = M3RectHoleOutputType.RectHole;
        }

        /// <summary>
        /// 入力データから画面に値をセットする
        /// </summary>
        /// <param name="inputDataBase">入力データ</param>
        /// <param name="causeForm">遷移元フォーム</param>
        public override void SetInputDataToWindow(Common.Entity.Extra.InputData inputDataBase, Form causeForm)
        {
            // Null or foreign data leaves both the bound data and the controls unchanged.
            if (inputDataBase == null)
            {
                return;
            }

            if (!(inputDataBase is M3InputData))
            {
                return;
            }

            // The data reference is stored even when the controls are not refreshed, so the output
            // handlers always work on the latest data.
            this.inputData = (M3InputData)inputDataBase;

            // Coming from another form only rebinds the data. The controls and default paths keep
            // their current values, and the defaults are filled only when causeForm is null.
            if (causeForm != null)
            {
                return;
            }

            // The radio assignments below raise the CheckedChanged handlers, which read
            // this.inputData.DxfOutputData. The data therefore has to be bound above first.
            M3DxfOutputData outData = this.inputData.DxfOutputData;
            M3VenusOutputData outVenusData = this.inputData.VenusOutputData;

            // 初期値設定
            string inputDir = Path.GetDirectoryName(this.inputData.FilePathName);
            // Example: for an input file C:\w\a.ext, the defaults become C:\w\a.dxf, C:\w\a.vns
            // and C:\w\a.bcs.
            string inputName = Path.GetFileNameWithoutExtension(this.inputData.FilePathName);
            this.defDxfFilePath = inputDir + System.IO.Path.DirectorySeparatorChar + 
									inputName + ".dxf";
            this.defVenusFilePath = inputDir + System.IO.Path.DirectorySeparatorChar + 
									inputName + ".vns";
            this.defBcosFilePath = inputDir + System.IO.Path.DirectorySeparatorChar + 
									inputName + ".bcs";
            // The text boxes always start at the defaults here, not at the file names stored in
            // the output data.
            this.textDXFFile.Text = this.defDxfFilePath;
            this.textVenusFile.Text = this.defVenusFilePath;
            this.textBcosFile.Text = this.defBcosFilePath;

            //DXFデータ
            if (outData == null)
            {
                // Without DXF data the window shows mold-line output with cross-line bolts.
                this.radioDXFLineMold.Checked = true;
                this.radioDXFBoltLine.Checked = true;
            }
            else
            {
                M3OutputType outputType = outData.OutputType;

                // Records whether a face type was restored, because hole bolt output is accepted
                // only together with a face type.
                bool isFace = false;
                if (outputType.Equals(M3OutputType.FrontBackLine))
                {
                    this.radioDXFLineFB.Checked = true;
                }
                else if (outputType.Equals(M3OutputType.AllLine))
                {
                    this.radioDXFLineAll.Checked = true;
                }
                else if (outputType.Equals(M3OutputType.MoldFace))
                {
                    this.radioDXFFaceMold.Checked = true;
                    isFace = true;
                }
                else if (outputType.Equals(M3OutputType.FrontBackFace))
                {
                    this.radioDXFFaceFB.Checked = true;
                    isFace = true;
                }
                else if (outputType.Equals(M3OutputType.AllFace))
                {
                    this.radioDXFFaceAll.Checked = true;
                    isFace = true;
                }
                else
                {
                    // Unknown types, and MoldLine, fall back to mold-line output.
                    this.radioDXFLineMold.Checked = true;
                }

                M3BoltOutputType boltOutputType = outData.BoltOutputType;

                if (boltOutputType.Equals(M3BoltOutputType.Circle))
                {
                    this.radioDXFBoltCircle.Checked = true;
                }
                else if (boltOutputType.Equals(M3BoltOutputType.CrossCircle))
                {
                    this.radioDXFBoltLineCircle.Checked = true;
                }
                else if (boltOutputType.Equals(M3BoltOutputType.Hole) && isFace == true)
                {
                    // A stored hole choice under a line type falls to cross-line. This matches
                    // SetControlsEnable, which disables the hole radio for line types.
                    this.radioDXFBoltHole.Checked = true;
                }
                else
                {
                    this.radioDXFBoltLine.Checked = true;
                }
            }
            // Must run after the radios are set, because the shift box below is filled or blanked
            // depending on the enabled state computed here.
            this.SetControlsEnable();

            //bolt離れ量の値表示
            if (outData == null)
            {
                // With no saved DXF data, or with the shift disabled, the box shows 0.0 instead of
                // a stored value.
                this.textBoltShift.Text = "0.0";
            }
            else if (this.textBoltShift.Enabled == true)
            {
                this.textBoltShift.Text = outData.BoltLineShiftLength.ToString("F2");
            }
            else
            {
                this.textBoltShift.Text = "0.0";
            }


            //長孔出力オプション
            if (outData == null)
            {
                this.radioDXFRectHoleRect.Checked = true;
            }
            else if (outData.RectHoleOutputType.Equals(M3RectHoleOutputType.Empty) ||
                     outData.RectHoleOutputType.Equals(M3RectHoleOutputType.RectHole))
            {
                // Empty and RectHole both show as slotted-hole output. Any other value leaves the
                // radios as they were, which is the designer default unless they were changed
                // earlier.
                this.radioDXFRectHoleRect.Checked = true;
            }
            else if (outData.RectHoleOutputType.Equals(M3RectHoleOutputType.BoltHole))
            {
                this.radioDXFRectHoleBolt.Checked = true;
            }

            //長孔出力オプション
            if (outVenusData == null)
            {
                this.radioVenusRectHoleRect.Checked = true;
            }
            else if (outVenusData.RectHoleOutputType.Equals(M3RectHoleOutputType.Empty) ||
                     outVenusData.RectHoleOutputType.Equals(M3RectHoleOutputType.RectHole))
            {
                this.radioVenusRectHoleRect.Checked = true;
            }
            else if (outVenusData.RectHoleOutputType.Equals(M3RectHoleOutputType.BoltHole))
            {
                this.radioVenusRectHoleBolt.Checked = true;
            }

            // Without DXF data the layer-name and XOut boxes keep whatever state they had.
            if (outData != null)
            {
                this.checkLayerName.Checked = outData.IsLayerNameCheck;
                this.checkXOut.Checked = outData.IsXOutCheck;
            }


            //干渉チェック
            if ( this.mesInterference.Equals(string.Empty) && outVenusData != null ) {
                // The saved interference choice is restored only while that check is permitted.
                // Otherwise the box is cleared, so the next UpdateInputDataFromWindow writes
                // false.
                this.checkInterference.Checked = outVenusData.IsInterferenceCheck;
            }
            else {
                this.checkInterference.Checked = false;
            }
            if (outVenusData != null)
            {
                // Restored whether or not the box is visible; UpdateInputDataFromWindow copies it
                // back unchanged.
                this.checkPcInterference.Checked = outVenusData.IsPcInterferenceCheck;
            }
        }

        /// <summary>
        /// 画面コントロールの有効化・無効化
        /// </summary>
        private void SetControlsEnable()
        {
            // Hole bolt output is possible only with a face output type.
            if (this.radioDXFLineMold.Checked == true ||
                this.radioDXFLineFB.Checked == true ||
                this.radioDXFLineAll.Checked == true)
            {
                // Disabling does not uncheck the radio. Callers move a checked hole option to
                // cross-line themselves, or avoid restoring it under a line type.
                this.radioDXFBoltHole.Enabled = false;
            }
            else
            {
                this.radioDXFBoltHole.Enabled = true;
            }

            // The shift from the face applies only to face output whose bolts are drawn as lines,
            // not holes. For every other combination the box is disabled.
            if (this.radioDXFFaceMold.Checked == true ||
                this.radioDXFFaceFB.Checked == true ||
                this.radioDXFFaceAll.Checked == true)
            {
                if (this.radioDXFBoltHole.Checked == false)
                {
                    // The radio handlers and SetInputDataToWindow read textBoltShift.Enabled right
                    // after this call to decide whether to show the stored shift or 0.0.
                    this.textBoltShift.Enabled = true;
                }
                else
                {
                    this.textBoltShift.Enabled = false;
                }
            }
            else
            {
                this.textBoltShift.Enabled = false;
            }

        }

        #endregion

        #region 自動生成

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and only base.Dispose
            // does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.dialogOutputDXF = new System.Windows.Forms.SaveFileDialog();
            this.dialogOutputVenus = new System.Windows.Forms.SaveFileDialog();
            this.groupDXF = new System.Windows.Forms.GroupBox();
            this.checkXOut = new System.Windows.Forms.CheckBox();
            this.checkLayerName = new System.Windows.Forms.CheckBox();
            this.groupDXFRectHoleOption = new System.Windows.Forms.GroupBox();
            this.radioDXFRectHoleBolt = new System.Windows.Forms.RadioButton();
            this.radioDXFRectHoleRect = new System.Windows.Forms.RadioButton();
            this.groupDXFBoltOption = new System.Windows.Forms.GroupBox();
            this.labelDXFMes = new System.Windows.Forms.Label();
            this.labelBoltShiftMes = new System.Windows.Forms.Label();
            this.textBoltShift = new System.Windows.Forms.TextBox();
            this.labelBoltShift = new System.Windows.Forms.Label();
            this.radioDXFBoltHole = new System.Windows.Forms.RadioButton();
            this.radioDXFBoltLineCircle = new System.Windows.Forms.RadioButton();
            this.radioDXFBoltCircle = new System.Windows.Forms.RadioButton();
            this.radioDXFBoltLine = new System.Windows.Forms.RadioButton();
            this.buttonOutputDXF = new System.Windows.Forms.Button();
            this.groupDXFOutputType = new System.Windows.Forms.GroupBox();
            this.radioDXFFaceAll = new System.Windows.Forms.RadioButton();
            this.radioDXFFaceFB = new System.Windows.Forms.RadioButton();
            this.radioDXFFaceMold = new System.Windows.Forms.RadioButton();
            this.radioDXFLineAll = new System.Windows.Forms.RadioButton();
            this.radioDXFLineFB = new System.Windows.Forms.RadioButton();
            this.radioDXFLineMold = new System.Windows.Forms.RadioButton();
            this.buttonRefDXF = new System.Windows.Forms.Button();
            this.textDXFFile = new System.Windows.Forms.TextBox();
            this.labelDXFFile = new System.Windows.Forms.Label();
            this.groupVenus = new System.Windows.Forms.GroupBox();
            this.checkPcInterference = new System.Windows.Forms.CheckBox();
            this.checkInterference = new System.Windows.Forms.CheckBox();
            this.groupVenusRectHoleOption = new System.Windows.Forms.GroupBox();
            this.radioVenusRectHoleBolt = new System.Windows.Forms.RadioButton();
            this.radioVenusRectHoleRect = new System.Windows.Forms.RadioButton();
            this.buttonOutputVenus = new System.Windows.Forms.Button();
            this.buttonRefVenus = new System.Windows.Forms.Button();
            this.textVenusFile = new System.Windows.Forms.TextBox();
            this.labelVenusFile = new System.Windows.Forms.Label();
            this.groupBcos = new System.Windows.Forms.GroupBox();
            this.labelBcosMes = new System.Windows.Forms.Label();
            this.buttonOutputBcos = new System.Windows.Forms.Button();
            this.buttonRefBcos = new System.Windows.Forms.Button();
            this.textBcosFile = new System.Windows.Forms.TextBox();
            this.labelBcosFile = new System.Windows.Forms.Label();
            this.dialogOutputBcos = new System.Windows.Forms.SaveFileDialog();
            this.groupDXF.SuspendLayout();
            this.groupDXFRectHoleOption.SuspendLayout();
            this.groupDXFBoltOption.SuspendLayout();
            this.groupDXFOutputType.SuspendLayout();
            this.groupVenus.SuspendLayout();
            this.groupVenusRectHoleOption.SuspendLayout();
            this.groupBcos.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogOutputDXF
            // 
            this.dialogOutputDXF.DefaultExt = "dxf";
            this.dialogOutputDXF.Filter = "DXFファイル (*.dxf)|*.dxf";
            this.dialogOutputDXF.OverwritePrompt = false;
            this.dialogOutputDXF.RestoreDirectory = true;
            this.dialogOutputDXF.Title = "出力ファイルの指定";
            // 
            // dialogOutputVenus
            // 
            this.dialogOutputVenus.DefaultExt = "vns";
            this.dialogOutputVenus.Filter = "Venusファイル (*.vns)|*.vns";
            this.dialogOutputVenus.OverwritePrompt = false;
            this.dialogOutputVenus.RestoreDirectory = true;
            this.dialogOutputVenus.Title = "出力ファイルの指定";
            // 
            // groupDXF
            // 
            this.groupDXF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDXF.Controls.Add(this.checkXOut);
            this.groupDXF.Controls.Add(this.checkLayerName);
            this.groupDXF.Controls.Add(this.groupDXFRectHoleOption);
            this.groupDXF.Controls.Add(this.groupDXFBoltOption);
            this.groupDXF.Controls.Add(this.buttonOutputDXF);
            this.groupDXF.Controls.Add(this.groupDXFOutputType);
            this.groupDXF.Controls.Add(this.buttonRefDXF);
            this.groupDXF.Controls.Add(this.textDXFFile);
            this.groupDXF.Controls.Add(this.labelDXFFile);
            this.groupDXF.Location = new System.Drawing.Point(8, 8);
            this.groupDXF.Name = "groupDXF";
            this.groupDXF.Size = new System.Drawing.Size(537, 278);
            this.groupDXF.TabIndex = 0;
            this.groupDXF.TabStop = false;
            this.groupDXF.Text = "■DXFファイル出力";
            // 
            // checkXOut
            // 
            this.checkXOut.AutoSize = true;
            this.checkXOut.Location = new System.Drawing.Point(191, 258);
            this.checkXOut.Name = "checkXOut";
            this.checkXOut.Size = new System.Drawing.Size(101, 16);
            this.checkXOut.TabIndex = 8;
            this.checkXOut.Text = "Xファイル連動用";
            this.checkXOut.UseVisualStyleBackColor = true;
            // 
            // checkLayerName
            // 
            this.checkLayerName.AutoSize = true;
            this.checkLayerName.Location = new System.Drawing.Point(24, 258);
            this.checkLayerName.Name = "checkLayerName";
            this.checkLayerName.Size = new System.Drawing.Size(148, 16);
            this.checkLayerName.TabIndex = 7;
            this.checkLayerName.Text = "レイヤ名を部材種類とする";
            this.checkLayerName.UseVisualStyleBackColor = true;
            // 
            // groupDXFRectHoleOption
            // 
            this.groupDXFRectHoleOption.Controls.Add(this.radioDXFRectHoleBolt);
            this.groupDXFRectHoleOption.Controls.Add(this.radioDXFRectHoleRect);
            this.groupDXFRectHoleOption.Location = new System.Drawing.Point(12, 212);
            this.groupDXFRectHoleOption.Name = "groupDXFRectHoleOption";
            this.groupDXFRectHoleOption.Size = new System.Drawing.Size(412, 40);
            this.groupDXFRectHoleOption.TabIndex = 5;
            this.groupDXFRectHoleOption.TabStop = false;
            this.groupDXFRectHoleOption.Text = "長孔出力オプション";
            // 
            // radioDXFRectHoleBolt
            // 
            this.radioDXFRectHoleBolt.AutoSize = true;
            this.radioDXFRectHoleBolt.Location = new System.Drawing.Point(120, 20);
            this.radioDXFRectHoleBolt.Name = "radioDXFRectHoleBolt";
            this.radioDXFRectHoleBolt.Size = new System.Drawing.Size(282, 16);
            this.radioDXFRectHoleBolt.TabIndex = 1;
            this.radioDXFRectHoleBolt.Text = "2つのBOLT孔として出力(BOLT出力オプションに準じる)";
            this.radioDXFRectHoleBolt.UseVisualStyleBackColor = true;
            // 
            // radioDXFRectHoleRect
            // 
            this.radioDXFRectHoleRect.AutoSize = true;
            this.radioDXFRectHoleRect.Checked = true;
            this.radioDXFRectHoleRect.Location = new System.Drawing.Point(12, 20);
            this.radioDXFRectHoleRect.Name = "radioDXFRectHoleRect";
            this.radioDXFRectHoleRect.Size = new System.Drawing.Size(97, 16);
            this.radioDXFRectHoleRect.TabIndex = 0;
            this.radioDXFRectHoleRect.TabStop = true;
            this.radioDXFRectHoleRect.Text = "長孔として出力";
            this.radioDXFRectHoleRect.UseVisualStyleBackColor = true;
            // 
            // groupDXFBoltOption
            // 
            this.groupDXFBoltOption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDXFBoltOption.Controls.Add(this.labelDXFMes);
            this.groupDXFBoltOption.Controls.Add(this.labelBoltShiftMes);
            this.groupDXFBoltOption.Controls.Add(this.textBoltShift);
            this.groupDXFBoltOption.Controls.Add(this.labelBoltShift);
            this.groupDXFBoltOption.Controls.Add(this.radioDXFBoltHole);
            this.groupDXFBoltOption.Controls.Add(this.radioDXFBoltLineCircle);
            this.groupDXFBoltOption.Controls.Add(this.radioDXFBoltCircle);
            this.groupDXFBoltOption.Controls.Add(this.radioDXFBoltLine);
            this.groupDXFBoltOption.Location = new System.Drawing.Point(12, 120);
            this.groupDXFBoltOption.Name = "groupDXFBoltOption";
            this.groupDXFBoltOption.Size = new System.Drawing.Size(518, 84);
            this.groupDXFBoltOption.TabIndex = 4;
            this.groupDXFBoltOption.TabStop = false;
            this.groupDXFBoltOption.Text = "BOLT出力オプション";
            // 
            // labelDXFMes
            // 
            this.labelDXFMes.AutoSize = true;
            this.labelDXFMes.ForeColor = System.Drawing.Color.Red;
            this.labelDXFMes.Location = new System.Drawing.Point(8, 64);
            this.labelDXFMes.Name = "labelDXFMes";
            this.labelDXFMes.Size = new System.Drawing.Size(397, 12);
            this.labelDXFMes.TabIndex = 7;
            this.labelDXFMes.Text = "※BOLT出力を孔として出力すると、処理時間及びファイルサイズが膨大になります。";
            // 
            // labelBoltShiftMes
            // 
            this.labelBoltShiftMes.AutoSize = true;
            this.labelBoltShiftMes.ForeColor = System.Drawing.Color.Red;
            this.labelBoltShiftMes.Location = new System.Drawing.Point(232, 44);
            this.labelBoltShiftMes.Name = "labelBoltShiftMes";
            this.labelBoltShiftMes.Size = new System.Drawing.Size(249, 12);
            this.labelBoltShiftMes.TabIndex = 6;
            this.labelBoltShiftMes.Text = "※離れ量を0にすると、面に隠れるおそれがあります。";
            // 
            // textBoltShift
            // 
            this.textBoltShift.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoltShift.Location = new System.Drawing.Point(116, 40);
            this.textBoltShift.Name = "textBoltShift";
            this.textBoltShift.Size = new System.Drawing.Size(76, 19);
            this.textBoltShift.TabIndex = 5;
            this.textBoltShift.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelBoltShift
            // 
            this.labelBoltShift.AutoSize = true;
            this.labelBoltShift.Location = new System.Drawing.Point(32, 44);
            this.labelBoltShift.Name = "labelBoltShift";
            this.labelBoltShift.Size = new System.Drawing.Size(194, 12);
            this.labelBoltShift.TabIndex = 4;
            this.labelBoltShift.Text = "面からの離れ量                      (mm)";
            // 
            // radioDXFBoltHole
            // 
            this.radioDXFBoltHole.AutoSize = true;
            this.radioDXFBoltHole.Location = new System.Drawing.Point(396, 20);
            this.radioDXFBoltHole.Name = "radioDXFBoltHole";
            this.radioDXFBoltHole.Size = new System.Drawing.Size(85, 16);
            this.radioDXFBoltHole.TabIndex = 3;
            this.radioDXFBoltHole.Text = "孔として出力";
            this.radioDXFBoltHole.UseVisualStyleBackColor = true;
            this.radioDXFBoltHole.CheckedChanged += new System.EventHandler(this.OnRadioDXFBoltAnyCheckedChanged);
            // 
            // radioDXFBoltLineCircle
            // 
            this.radioDXFBoltLineCircle.AutoSize = true;
            this.radioDXFBoltLineCircle.Location = new System.Drawing.Point(232, 20);
            this.radioDXFBoltLineCircle.Name = "radioDXFBoltLineCircle";
            this.radioDXFBoltLineCircle.Size = new System.Drawing.Size(153, 16);
            this.radioDXFBoltLineCircle.TabIndex = 2;
            this.radioDXFBoltLineCircle.Text = "十字及び擬似円LINE出力";
            this.radioDXFBoltLineCircle.UseVisualStyleBackColor = true;
            this.radioDXFBoltLineCircle.CheckedChanged += new System.EventHandler(this.OnRadioDXFBoltAnyCheckedChanged);
            // 
            // radioDXFBoltCircle
            // 
            this.radioDXFBoltCircle.AutoSize = true;
            this.radioDXFBoltCircle.Location = new System.Drawing.Point(116, 20);
            this.radioDXFBoltCircle.Name = "radioDXFBoltCircle";
            this.radioDXFBoltCircle.Size = new System.Drawing.Size(107, 16);
            this.radioDXFBoltCircle.TabIndex = 1;
            this.radioDXFBoltCircle.Text = "擬似円LINE出力";
            this.radioDXFBoltCircle.UseVisualStyleBackColor = true;
            this.radioDXFBoltCircle.CheckedChanged += new System.EventHandler(this.OnRadioDXFBoltAnyCheckedChanged);
            // 
            // radioDXFBoltLine
            // 
            this.radioDXFBoltLine.AutoSize = true;
            this.radioDXFBoltLine.Checked = true;
            this.radioDXFBoltLine.Location = new System.Drawing.Point(12, 20);
            this.radioDXFBoltLine.Name = "radioDXFBoltLine";
            this.radioDXFBoltLine.Size = new System.Drawing.Size(95, 16);
            this.radioDXFBoltLine.TabIndex = 0;
            this.radioDXFBoltLine.TabStop = true;
            this.radioDXFBoltLine.Text = "十字LINE出力";
            this.radioDXFBoltLine.UseVisualStyleBackColor = true;
            this.radioDXFBoltLine.CheckedChanged += new System.EventHandler(this.OnRadioDXFBoltAnyCheckedChanged);
            // 
            // buttonOutputDXF
            // 
            this.buttonOutputDXF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputDXF.Location = new System.Drawing.Point(454, 246);
            this.buttonOutputDXF.Name = "buttonOutputDXF";
            this.buttonOutputDXF.Size = new System.Drawing.Size(75, 23);
            this.buttonOutputDXF.TabIndex = 6;
            this.buttonOutputDXF.Text = "出力";
            this.buttonOutputDXF.UseVisualStyleBackColor = true;
            this.buttonOutputDXF.Click += new System.EventHandler(this.OnButtonOutputAnyClick);
            // 
            // groupDXFOutputType
            // 
            this.groupDXFOutputType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupDXFOutputType.Controls.Add(this.radioDXFFaceAll);
            this.groupDXFOutputType.Controls.Add(this.radioDXFFaceFB);
            this.groupDXFOutputType.Controls.Add(this.radioDXFFaceMold);
            this.groupDXFOutputType.Controls.Add(this.radioDXFLineAll);
            this.groupDXFOutputType.Controls.Add(this.radioDXFLineFB);
            this.groupDXFOutputType.Controls.Add(this.radioDXFLineMold);
            this.groupDXFOutputType.Location = new System.Drawing.Point(12, 44);
            this.groupDXFOutputType.Name = "groupDXFOutputType";
            this.groupDXFOutputType.Size = new System.Drawing.Size(517, 68);
            this.groupDXFOutputType.TabIndex = 3;
            this.groupDXFOutputType.TabStop = false;
            this.groupDXFOutputType.Text = "出力種類";
            // 
            // radioDXFFaceAll
            // 
            this.radioDXFFaceAll.AutoSize = true;
            this.radioDXFFaceAll.Location = new System.Drawing.Point(328, 44);
            this.radioDXFFaceAll.Name = "radioDXFFaceAll";
            this.radioDXFFaceAll.Size = new System.Drawing.Size(177, 16);
            this.radioDXFFaceAll.TabIndex = 5;
            this.radioDXFFaceAll.Text = "表・裏・モールド面3DFACE出力";
            this.radioDXFFaceAll.UseVisualStyleBackColor = true;
            this.radioDXFFaceAll.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // radioDXFFaceFB
            // 
            this.radioDXFFaceFB.AutoSize = true;
            this.radioDXFFaceFB.Location = new System.Drawing.Point(184, 44);
            this.radioDXFFaceFB.Name = "radioDXFFaceFB";
            this.radioDXFFaceFB.Size = new System.Drawing.Size(133, 16);
            this.radioDXFFaceFB.TabIndex = 4;
            this.radioDXFFaceFB.Text = "表・裏面3DFACE出力";
            this.radioDXFFaceFB.UseVisualStyleBackColor = true;
            this.radioDXFFaceFB.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // radioDXFFaceMold
            // 
            this.radioDXFFaceMold.AutoSize = true;
            this.radioDXFFaceMold.Location = new System.Drawing.Point(12, 44);
            this.radioDXFFaceMold.Name = "radioDXFFaceMold";
            this.radioDXFFaceMold.Size = new System.Drawing.Size(162, 16);
            this.radioDXFFaceMold.TabIndex = 3;
            this.radioDXFFaceMold.Text = "モールド面のみ3DFACE出力";
            this.radioDXFFaceMold.UseVisualStyleBackColor = true;
            this.radioDXFFaceMold.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // radioDXFLineAll
            // 
            this.radioDXFLineAll.AutoSize = true;
            this.radioDXFLineAll.Location = new System.Drawing.Point(328, 20);
            this.radioDXFLineAll.Name = "radioDXFLineAll";
            this.radioDXFLineAll.Size = new System.Drawing.Size(157, 16);
            this.radioDXFLineAll.TabIndex = 2;
            this.radioDXFLineAll.Text = "表・裏・モールド面LINE出力";
            this.radioDXFLineAll.UseVisualStyleBackColor = true;
            this.radioDXFLineAll.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // radioDXFLineFB
            // 
            this.radioDXFLineFB.AutoSize = true;
            this.radioDXFLineFB.Location = new System.Drawing.Point(184, 20);
            this.radioDXFLineFB.Name = "radioDXFLineFB";
            this.radioDXFLineFB.Size = new System.Drawing.Size(113, 16);
            this.radioDXFLineFB.TabIndex = 1;
            this.radioDXFLineFB.Text = "表・裏面LINE出力";
            this.radioDXFLineFB.UseVisualStyleBackColor = true;
            this.radioDXFLineFB.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // radioDXFLineMold
            // 
            this.radioDXFLineMold.AutoSize = true;
            this.radioDXFLineMold.Checked = true;
            this.radioDXFLineMold.Location = new System.Drawing.Point(12, 20);
            this.radioDXFLineMold.Name = "radioDXFLineMold";
            this.radioDXFLineMold.Size = new System.Drawing.Size(142, 16);
            this.radioDXFLineMold.TabIndex = 0;
            this.radioDXFLineMold.TabStop = true;
            this.radioDXFLineMold.Text = "モールド面のみLINE出力";
            this.radioDXFLineMold.UseVisualStyleBackColor = true;
            this.radioDXFLineMold.CheckedChanged += new System.EventHandler(this.OnRadioDXFOutputTypeAnyCheckedChanged);
            // 
            // buttonRefDXF
            // 
            this.buttonRefDXF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefDXF.Location = new System.Drawing.Point(485, 16);
            this.buttonRefDXF.Name = "buttonRefDXF";
            this.buttonRefDXF.Size = new System.Drawing.Size(44, 20);
            this.buttonRefDXF.TabIndex = 2;
            this.buttonRefDXF.Text = "参照...";
            this.buttonRefDXF.UseVisualStyleBackColor = true;
            this.buttonRefDXF.Click += new System.EventHandler(this.OnButtonRefAnyClick);
            // 
            // textDXFFile
            // 
            this.textDXFFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textDXFFile.Location = new System.Drawing.Point(80, 16);
            this.textDXFFile.Name = "textDXFFile";
            this.textDXFFile.Size = new System.Drawing.Size(401, 19);
            this.textDXFFile.TabIndex = 1;
            // 
            // labelDXFFile
            // 
            this.labelDXFFile.AutoSize = true;
            this.labelDXFFile.Location = new System.Drawing.Point(12, 20);
            this.labelDXFFile.Name = "labelDXFFile";
            this.labelDXFFile.Size = new System.Drawing.Size(63, 12);
            this.labelDXFFile.TabIndex = 0;
            this.labelDXFFile.Text = "出力ファイル";
            // 
            // groupVenus
            // 
            this.groupVenus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupVenus.Controls.Add(this.checkPcInterference);
            this.groupVenus.Controls.Add(this.checkInterference);
            this.groupVenus.Controls.Add(this.groupVenusRectHoleOption);
            this.groupVenus.Controls.Add(this.buttonOutputVenus);
            this.groupVenus.Controls.Add(this.buttonRefVenus);
            this.groupVenus.Controls.Add(this.textVenusFile);
            this.groupVenus.Controls.Add(this.labelVenusFile);
            this.groupVenus.Location = new System.Drawing.Point(8, 292);
            this.groupVenus.Name = "groupVenus";
            this.groupVenus.Size = new System.Drawing.Size(537, 88);
            this.groupVenus.TabIndex = 1;
            this.groupVenus.TabStop = false;
            this.groupVenus.Text = "■AXELビューワーファイル出力";
            // 
            // checkPcInterference
            // 
            this.checkPcInterference.AutoSize = true;
            this.checkPcInterference.Location = new System.Drawing.Point(291, 65);
            this.checkPcInterference.Name = "checkPcInterference";
            this.checkPcInterference.Size = new System.Drawing.Size(132, 16);
            this.checkPcInterference.TabIndex = 6;
            this.checkPcInterference.Text = "PC橋干渉結果を出力";
            this.checkPcInterference.UseVisualStyleBackColor = true;
            this.checkPcInterference.Visible = false;
            // 
            // checkInterference
            // 
            this.checkInterference.AutoSize = true;
            this.checkInterference.Location = new System.Drawing.Point(290, 44);
            this.checkInterference.Name = "checkInterference";
            this.checkInterference.Size = new System.Drawing.Size(136, 16);
            this.checkInterference.TabIndex = 4;
            this.checkInterference.Text = "干渉チェック結果を出力";
            this.checkInterference.UseVisualStyleBackColor = true;
            // 
            // groupVenusRectHoleOption
            // 
            this.groupVenusRectHoleOption.Controls.Add(this.radioVenusRectHoleBolt);
            this.groupVenusRectHoleOption.Controls.Add(this.radioVenusRectHoleRect);
            this.groupVenusRectHoleOption.Location = new System.Drawing.Point(12, 44);
            this.groupVenusRectHoleOption.Name = "groupVenusRectHoleOption";
            this.groupVenusRectHoleOption.Size = new System.Drawing.Size(272, 40);
            this.groupVenusRectHoleOption.TabIndex = 3;
            this.groupVenusRectHoleOption.TabStop = false;
            this.groupVenusRectHoleOption.Text = "長孔出力オプション";
            // 
            // radioVenusRectHoleBolt
            // 
            this.radioVenusRectHoleBolt.AutoSize = true;
            this.radioVenusRectHoleBolt.Location = new System.Drawing.Point(120, 20);
            this.radioVenusRectHoleBolt.Name = "radioVenusRectHoleBolt";
            this.radioVenusRectHoleBolt.Size = new System.Drawing.Size(139, 16);
            this.radioVenusRectHoleBolt.TabIndex = 1;
            this.radioVenusRectHoleBolt.Text = "2つのBOLT孔として出力";
            this.radioVenusRectHoleBolt.UseVisualStyleBackColor = true;
            // 
            // radioVenusRectHoleRect
            // 
            this.radioVenusRectHoleRect.AutoSize = true;
            this.radioVenusRectHoleRect.Checked = true;
            this.radioVenusRectHoleRect.Location = new System.Drawing.Point(12, 20);
            this.radioVenusRectHoleRect.Name = "radioVenusRectHoleRect";
            this.radioVenusRectHoleRect.Size = new System.Drawing.Size(97, 16);
            this.radioVenusRectHoleRect.TabIndex = 0;
            this.radioVenusRectHoleRect.TabStop = true;
            this.radioVenusRectHoleRect.Text = "長孔として出力";
            this.radioVenusRectHoleRect.UseVisualStyleBackColor = true;
            // 
            // buttonOutputVenus
            // 
            this.buttonOutputVenus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputVenus.Location = new System.Drawing.Point(452, 56);
            this.buttonOutputVenus.Name = "buttonOutputVenus";
            this.buttonOutputVenus.Size = new System.Drawing.Size(75, 23);
            this.buttonOutputVenus.TabIndex = 5;
            this.buttonOutputVenus.Text = "出力";
            this.buttonOutputVenus.UseVisualStyleBackColor = true;
            this.buttonOutputVenus.Click += new System.EventHandler(this.OnButtonOutputAnyClick);
            // 
            // buttonRefVenus
            // 
            this.buttonRefVenus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefVenus.Location = new System.Drawing.Point(483, 16);
            this.buttonRefVenus.Name = "buttonRefVenus";
            this.buttonRefVenus.Size = new System.Drawing.Size(44, 20);
            this.buttonRefVenus.TabIndex = 2;
            this.buttonRefVenus.Text = "参照...";
            this.buttonRefVenus.UseVisualStyleBackColor = true;
            this.buttonRefVenus.Click += new System.EventHandler(this.OnButtonRefAnyClick);
            // 
            // textVenusFile
            // 
            this.textVenusFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textVenusFile.Location = new System.Drawing.Point(78, 16);
            this.textVenusFile.Name = "textVenusFile";
            this.textVenusFile.Size = new System.Drawing.Size(401, 19);
            this.textVenusFile.TabIndex = 1;
            // 
            // labelVenusFile
            // 
            this.labelVenusFile.AutoSize = true;
            this.labelVenusFile.Location = new System.Drawing.Point(10, 20);
            this.labelVenusFile.Name = "labelVenusFile";
            this.labelVenusFile.Size = new System.Drawing.Size(63, 12);
            this.labelVenusFile.TabIndex = 0;
            this.labelVenusFile.Text = "出力ファイル";
            // 
            // groupBcos
            // 
            this.groupBcos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBcos.Controls.Add(this.labelBcosMes);
            this.groupBcos.Controls.Add(this.buttonOutputBcos);
            this.groupBcos.Controls.Add(this.buttonRefBcos);
            this.groupBcos.Controls.Add(this.textBcosFile);
            this.groupBcos.Controls.Add(this.labelBcosFile);
            this.groupBcos.Location = new System.Drawing.Point(8, 388);
            this.groupBcos.Name = "groupBcos";
            this.groupBcos.Size = new System.Drawing.Size(537, 76);
            this.groupBcos.TabIndex = 2;
            this.groupBcos.TabStop = false;
            this.groupBcos.Text = "■BcosViewerファイル出力";
            this.groupBcos.Visible = false;
            // 
            // labelBcosMes
            // 
            this.labelBcosMes.AutoSize = true;
            this.labelBcosMes.ForeColor = System.Drawing.Color.Red;
            this.labelBcosMes.Location = new System.Drawing.Point(16, 44);
            this.labelBcosMes.Name = "labelBcosMes";
            this.labelBcosMes.Size = new System.Drawing.Size(277, 24);
            this.labelBcosMes.TabIndex = 4;
            this.labelBcosMes.Text = "※BcosViewer の ”setup.txt” ファイルの色番号設定を、\r\n\u3000本システムに一致させる必要があります。";
            // 
            // buttonOutputBcos
            // 
            this.buttonOutputBcos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOutputBcos.Location = new System.Drawing.Point(452, 44);
            this.buttonOutputBcos.Name = "buttonOutputBcos";
            this.buttonOutputBcos.Size = new System.Drawing.Size(75, 23);
            this.buttonOutputBcos.TabIndex = 3;
            this.buttonOutputBcos.Text = "出力";
            this.buttonOutputBcos.UseVisualStyleBackColor = true;
            this.buttonOutputBcos.Click += new System.EventHandler(this.OnButtonOutputAnyClick);
            // 
            // buttonRefBcos
            // 
            this.buttonRefBcos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefBcos.Location = new System.Drawing.Point(483, 16);
            this.buttonRefBcos.Name = "buttonRefBcos";
            this.buttonRefBcos.Size = new System.Drawing.Size(44, 20);
            this.buttonRefBcos.TabIndex = 2;
            this.buttonRefBcos.Text = "参照...";
            this.buttonRefBcos.UseVisualStyleBackColor = true;
            this.buttonRefBcos.Click += new System.EventHandler(this.OnButtonRefAnyClick);
            // 
            // textBcosFile
            // 
            this.textBcosFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBcosFile.Location = new System.Drawing.Point(78, 16);
            this.textBcosFile.Name = "textBcosFile";
            this.textBcosFile.Size = new System.Drawing.Size(401, 19);
            this.textBcosFile.TabIndex = 1;
            // 
            // labelBcosFile
            // 
            this.labelBcosFile.AutoSize = true;
            this.labelBcosFile.Location = new System.Drawing.Point(10, 20);
            this.labelBcosFile.Name = "labelBcosFile";
            this.labelBcosFile.Size = new System.Drawing.Size(63, 12);
            this.labelBcosFile.TabIndex = 0;
            this.labelBcosFile.Text = "出力ファイル";
            // 
            // dialogOutputBcos
            // 
            this.dialogOutputBcos.DefaultExt = "bcs";
            this.dialogOutputBcos.Filter = "BcosViewerファイル (*.bcs)|*.bcs";
            this.dialogOutputBcos.OverwritePrompt = false;
            this.dialogOutputBcos.RestoreDirectory = true;
            this.dialogOutputBcos.Title = "出力ファイルの指定";
            // 
            // M3OutputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 482);
            this.Controls.Add(this.groupBcos);
            this.Controls.Add(this.groupDXF);
            this.Controls.Add(this.groupVenus);
            this.Name = "M3OutputForm";
            this.Text = "3D出力";
            this.groupDXF.ResumeLayout(false);
            this.groupDXF.PerformLayout();
            this.groupDXFRectHoleOption.ResumeLayout(false);
            this.groupDXFRectHoleOption.PerformLayout();
            this.groupDXFBoltOption.ResumeLayout(false);
            this.groupDXFBoltOption.PerformLayout();
            this.groupDXFOutputType.ResumeLayout(false);
            this.groupDXFOutputType.PerformLayout();
            this.groupVenus.ResumeLayout(false);
            this.groupVenus.PerformLayout();
            this.groupVenusRectHoleOption.ResumeLayout(false);
            this.groupVenusRectHoleOption.PerformLayout();
            this.groupBcos.ResumeLayout(false);
            this.groupBcos.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The handlers pick their behaviour by comparing sender with these fields. Replacing or
        /// renaming one means updating those comparisons and the designer wiring together.
        /// </summary>
        private GroupBox groupVenus;
        private System.Windows.Forms.GroupBox groupDXF;
        private System.Windows.Forms.Button buttonRefDXF;
        private System.Windows.Forms.TextBox textDXFFile;
        private System.Windows.Forms.Label labelDXFFile;
        private System.Windows.Forms.GroupBox groupDXFOutputType;
        private System.Windows.Forms.RadioButton radioDXFLineAll;
        private System.Windows.Forms.RadioButton radioDXFLineFB;
        private System.Windows.Forms.RadioButton radioDXFLineMold;
        private System.Windows.Forms.RadioButton radioDXFFaceMold;
        private System.Windows.Forms.RadioButton radioDXFFaceAll;
        private System.Windows.Forms.RadioButton radioDXFFaceFB;
        private System.Windows.Forms.Button buttonOutputDXF;
        private System.Windows.Forms.Button buttonRefVenus;
        private System.Windows.Forms.TextBox textVenusFile;
        private System.Windows.Forms.Label labelVenusFile;
        private System.Windows.Forms.Button buttonOutputVenus;
        private System.Windows.Forms.GroupBox groupDXFBoltOption;
        private System.Windows.Forms.RadioButton radioDXFBoltLine;
        private System.Windows.Forms.RadioButton radioDXFBoltCircle;
        /// <summary>
        /// This is the only bolt option that SetControlsEnable ever disables.
        /// </summary>
        private System.Windows.Forms.RadioButton radioDXFBoltHole;
        private System.Windows.Forms.RadioButton radioDXFBoltLineCircle;
        private System.Windows.Forms.Label labelDXFMes;
        private System.Windows.Forms.SaveFileDialog dialogOutputDXF;
        private System.Windows.Forms.SaveFileDialog dialogOutputVenus;
        /// <summary>
        /// Its Enabled state also tells whether the shown text is a real shift value or the
        /// placeholder 0.0.
        /// </summary>
        private System.Windows.Forms.TextBox textBoltShift;
        private System.Windows.Forms.Label labelBoltShift;
        private System.Windows.Forms.Label labelBoltShiftMes;
        private System.Windows.Forms.GroupBox groupBcos;
        private System.Windows.Forms.Button buttonOutputBcos;
        private System.Windows.Forms.Button buttonRefBcos;
        private System.Windows.Forms.TextBox textBcosFile;
        private System.Windows.Forms.Label labelBcosFile;
        private System.Windows.Forms.SaveFileDialog dialogOutputBcos;
        private System.Windows.Forms.Label labelBcosMes;
        private System.Windows.Forms.GroupBox groupDXFRectHoleOption;
        private System.Windows.Forms.RadioButton radioDXFRectHoleBolt;
        private System.Windows.Forms.RadioButton radioDXFRectHoleRect;
        private System.Windows.Forms.GroupBox groupVenusRectHoleOption;
        private System.Windows.Forms.RadioButton radioVenusRectHoleBolt;
        private System.Windows.Forms.RadioButton radioVenusRectHoleRect;
        private System.Windows.Forms.CheckBox checkInterference;
        private System.Windows.Forms.CheckBox checkPcInterference;
        private System.Windows.Forms.CheckBox checkLayerName;
        private System.Windows.Forms.CheckBox checkXOut;

        #endregion

    }
}
