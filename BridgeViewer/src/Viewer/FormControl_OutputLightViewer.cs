/*
 * Drives the dialog that exports a packaged light viewer. button_Output_Click saves the job name
 * and calls ExportViewerLight, which asks for an output folder and runs ExportViewerLight_Pre to
 * write the settings file and an optional batch file into a staging Data folder under
 * SystemEnv\AXELLightModule\ReleaseSet. ExportViewerLightData then zips the whole ReleaseSet tree,
 * with relative folders, into Data.dat in the chosen folder, and ExportViewerLightModule copies
 * the viewer executable and the Ionic.Zip library beside it. After a successful export,
 * ExportViewerLight_Post deletes the staging folder. Check_DisuseFile and Reposit_MoveFiles share
 * two parallel lists that record files moved to a temporary folder and move them back.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;
using System.IO;


namespace Viewer
{
    class FormControl_OutputLightViewer
    {
        /// <summary>
        /// Must be set by SetForm before Show or the export methods are used; the export paths read
        /// the form without checking for null.
        /// </summary>
        static Form_OutputLightViewer sx_clForm = null;//保持するform
        static string sx_sTempFolder = @"C:\AXL_Temp";
        /// <summary>
        /// Source paths of files moved by Check_DisuseFile; index i matches index i in
        /// sx_clToFiles.
        /// </summary>
        static ArrayList sx_clFromFiles = new ArrayList();
        /// <summary>
        /// Temporary-folder destinations, kept parallel to sx_clFromFiles so Reposit_MoveFiles can
        /// reverse each move.
        /// </summary>
        static ArrayList sx_clToFiles = new ArrayList();

        /// <summary>
        /// 使用formの設定
        /// </summary>
        /// <param name="clForm"></param>
        public static void SetForm(Form_OutputLightViewer clForm)
        {
            sx_clForm = clForm;
        }

        /// <summary>
        /// 所有するformのインスタンスを取得
        /// </summary>
        /// <returns></returns>
        public static Form_OutputLightViewer GetForm()
        {
            return sx_clForm;
        }

        /// <summary>
        /// Opens the form owned by the main frame, or focuses it if already open, then refreshes
        /// its fields from the current data.
        /// </summary>
        public static void Show()
        {
            VVL_AnsiString clName = new VVL_AnsiString();

            if (sx_clForm == null)
                return;

            if (!sx_clForm.Visible)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }

            // The job name is reloaded each time the form is shown, and the batch-file option is
            // reset to unchecked.
            Bridge_Library.Apli_Data.GetData(clName, null, null, null);

            sx_clForm.textBox_JobName.Text = clName.sString;
            sx_clForm.checkBox_SetBatchFile.Checked = false;
        }

        /// <summary>
        /// 呼び出しFormファイルの初期処理
        /// </summary>
        public static void Init()
        {
            if (sx_clForm == null) return;
        }

        /// <summary>
        /// 呼び出しFormファイルを隠す
        /// </summary>
        public static void Hide()
        {
            if (sx_clForm == null) return;

            if (sx_clForm.Visible)
            {
                sx_clForm.Hide();
            }
        }

        /// <summary>
        /// 出力ボタン
        /// </summary>
        public static void button_Output_Click()
        {
            VVL_AnsiString clJobName = new VVL_AnsiString();

            clJobName.sString = sx_clForm.textBox_JobName.Text;
                        
            // The edited job name is stored before export, so the written settings file carries
            // it.
            Bridge_Library.Apli_Data.ModData(clJobName, null, null, null);
                        
            FormControl_Wait.Show();
            FormControl_Wait.SetSubText("AXELビューワLightを出力中です。");

            VVL_RC eResult;

            // Clears the moved-file records before a new export.
            sx_clFromFiles.Clear();
            sx_clToFiles.Clear();

            // CANCEL means the folder dialog was dismissed; ERROR means ExportViewerLight_Pre
            // failed to write the settings file.
            eResult = ExportViewerLight();

            if (eResult == VVL_RC.OK)
            {
                FormControl_Wait.Hide();
                MessageBox.Show("出力しました。");

                FormControl_MainFrame.SetStatusText("保存しました。");

                //▼ 出力後のバッチ処理 初期化
                FormControl_Batch.Form_Init();
                // The staging Data folder is removed only after a successful export; on cancel or
                // error it stays in place.
                ExportViewerLight_Post();

                return;
            }
            else if (eResult == VVL_RC.CANCEL)
            {
                FormControl_Wait.Hide();
                return;
            }
                        
            FormControl_Wait.Hide();


            // Reached only for results other than OK and CANCEL.
            MessageBox.Show("保存に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 出力前の仮準備
        /// </summary>
        public static int ExportViewerLight_Pre()
        {
            string sPath;
            string sFolder;            
            VVL_RC r = VVL_RC.OK;

            sPath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe);

            // The staging folder sits inside the ReleaseSet tree that ExportViewerLightData later
            // zips, so files written here end up in Data.dat.
            sFolder = System.IO.Path.Combine(sPath, "SystemEnv", "AXELLightModule", "ReleaseSet", "Data");

            if (!Directory.Exists(sFolder))
                Directory.CreateDirectory(sFolder);

            //▼ 設定情報(Data.vnp)のエクスポート
            string sFilePath = System.IO.Path.Combine(sFolder, "Data.vnp");
            // A failed settings write stops the export with -1, which ExportViewerLight turns into
            // ERROR.
            r = FormControl_MainFrame.FileWrite(sFilePath);

            if (r != VVL_RC.OK)
                return -1;

            // When the box is checked, a chosen .vnb file is copied in under its own name;
            // cancelling that dialog just skips the copy.
            if (sx_clForm.checkBox_SetBatchFile.Checked)
            {
                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    openFileDialog1.FileName = "";
                    openFileDialog1.InitialDirectory = Apli_Plan.GetCurDialogPath();
                    openFileDialog1.Filter = "バッチファイルファイル(*.vnb)|*.vnb";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.CheckPathExists = true;

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        Apli_Plan.SetCurDialogPath(openFileDialog1.FileName);

                        string sPathTo;
                        string sPathFrom = openFileDialog1.FileName;
                        string sFile = System.IO.Path.GetFileName(sPathFrom);
                        sPathTo = System.IO.Path.Combine(sFolder, sFile);

                        File.Copy(sPathFrom, sPathTo);
                    }
                }
            }
            else if (FormControl_Batch.GetCommandCount() > 0)
            {
                string sSavePath;
                sSavePath = System.IO.Path.Combine(sFolder, "Data.vnb");

                // Without a chosen file, the current batch commands are saved as Data.vnb, but
                // only if there is at least one command.
                FormControl_Batch.FormControl_Batch_Form_SaveBatch(sSavePath);
            }
            
            return 0;
        }

        /// <summary>
        /// AXELビューワLightの出力
        /// </summary>
        public static VVL_RC ExportViewerLight()
        {
            int iResult;
            //ファイル選択
            VVL_AnsiString sPath = new VVL_AnsiString();

            using (FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
            {
                // Reads the current plan file path; the dialog's start folder is then set to the
                // last dialog folder.
                Bridge_Library.Apli_Plan.GetFilePath(sPath);

                folderBrowserDialog1.Description = "出力先を選択してください。";
                folderBrowserDialog1.ShowNewFolderButton = true;

                if (sPath.sString != "")
                    folderBrowserDialog1.SelectedPath = Path.GetDirectoryName(sPath.sString);

                folderBrowserDialog1.SelectedPath = Apli_Plan.GetCurDialogPath();

                //出力先選択ダイアログを表示
                if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    Apli_Plan.SetCurDialogPath(folderBrowserDialog1.SelectedPath);

                    // Staging runs only after a folder is chosen, so cancelling the dialog writes
                    // nothing.
                    iResult = ExportViewerLight_Pre();

                    if (iResult != 0)
                        return VVL_RC.ERROR;

                    FormControl_Wait.SetSubText("ビューワを出力中です...");

                    // The archive is always named Data.dat inside the chosen folder.
                    string sPathFrom = System.IO.Path.Combine(folderBrowserDialog1.SelectedPath, "Data.dat");

                    return ExportViewerLightData(sPathFrom);
                }

                // Returned when the user closes the folder dialog without choosing.
                return VVL_RC.CANCEL;
            }
        }

        /// <summary>
        /// ビューワ出力後処理
        /// </summary>
        public static void ExportViewerLight_Post()
        {
            string sPath;
            string sFolder;
            string[] sFiles;
            
            sPath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe);

            sFolder = System.IO.Path.Combine(sPath, "SystemEnv", "AXELLightModule", "ReleaseSet", "Data");

            // Files in all subfolders are deleted before the folder itself is removed.
            sFiles = Directory.GetFiles(sFolder, "*", System.IO.SearchOption.AllDirectories);

            foreach (string sFile in sFiles)
                File.Delete(sFile);

            Directory.Delete(sFolder);
        }
        
        public static VVL_RC ExportViewerLightData(string sSavePath)
        {
            string sPath;
            ArrayList clFolderList = new ArrayList();
            ArrayList clPathList = new ArrayList();            

            sPath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe);

            sPath = System.IO.Path.Combine(sPath, "SystemEnv", "AXELLightModule", "ReleaseSet");

            // Collects every file under ReleaseSet together with its folder relative to
            // ReleaseSet, in two parallel lists.
            ExportViewerLightData_SetPath(sPath, sPath, ref clFolderList, ref clPathList);

            string[] sFolders;
            string[] sPathes;
            
            sFolders = (string[])clFolderList.ToArray(typeof(string));
            sPathes = (string[])clPathList.ToArray(typeof(string));

            // The archive is written with a fixed password, and its folder layout follows the
            // relative paths collected above.
            Apli_Zip.Zip(sSavePath, "AXEL3DLightPass", sFolders, sPathes);

            // The executable and library are copied next to Data.dat, in the folder chosen by the
            // user.
            ExportViewerLightModule(sSavePath);

            return VVL_RC.OK;
        }

        public static void ExportViewerLightData_SetPath(string sTopPath, string sCurPath, ref ArrayList clFolders, ref ArrayList clPathes)
        {
            string[] sFiles;
            string[] sFolders;

            string sFolder;

            // Handles the files of the current folder first, then recurses into each subfolder, so
            // the walk is depth-first.
            sFiles = System.IO.Directory.GetFiles(sCurPath, "*.*", System.IO.SearchOption.TopDirectoryOnly);

            foreach (string sfile in sFiles)
            {
                // With top "...\ReleaseSet" and current "...\ReleaseSet\Data" this gives "\Data";
                // files directly in ReleaseSet get "", which places them at the archive root.
                sFolder = sCurPath.Substring(sTopPath.Length);

                clFolders.Add(sFolder);
                clPathes.Add(sfile);
            }

            sFolders = System.IO.Directory.GetDirectories(sCurPath, "*", System.IO.SearchOption.TopDirectoryOnly);

            foreach(string sfolder in sFolders)
            {
                ExportViewerLightData_SetPath(sTopPath, sfolder, ref clFolders, ref clPathes);
            } 
        }

        public static VVL_RC ExportViewerLightModule(string sSavePath)
        {
            string sPath;
            string sSaveFolder;
            string sPathFrom;
            string sPathTo;

            sPath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe);
            sPath = System.IO.Path.Combine(sPath, "SystemEnv", "AXELLightModule");

            // The target folder is taken from the archive path, so both files land beside
            // Data.dat.
            sSaveFolder = System.IO.Path.GetDirectoryName(sSavePath);
            
            // AXEL3DLight.exe
            sPathFrom = System.IO.Path.Combine(sPath, "AXEL3DLight.exe");
            sPathTo = System.IO.Path.Combine(sSaveFolder, "AXEL3DLight.exe");

            // An existing copy in the target folder is left as it is, and no overwrite is
            // attempted.
            if (!File.Exists(sPathTo))
                File.Copy(sPathFrom, sPathTo);
            
            // Ionic.Zip.dll
            sPathFrom = System.IO.Path.Combine(sPath, "Ionic.Zip.dll");
            sPathTo = System.IO.Path.Combine(sSaveFolder, "Ionic.Zip.dll");

            if (!File.Exists(sPathTo))
                File.Copy(sPathFrom, sPathTo);

            return VVL_RC.OK;
        }

        /// <summary>
        /// Returns true for a path that no longer exists, or for one of three program files, which
        /// it moves aside; false otherwise.
        /// </summary>
        public static bool Check_DisuseFile(string sPath)
        {
            bool bResult = false;

            if(!File.Exists(sPath))
            {
                bResult = true;
                return bResult;
            }

            // Matches when the path text contains, past its first character, the help PDF, the
            // light viewer executable or the Ionic.Zip library under SystemEnv.
            if(sPath.IndexOf(Path.Combine("SystemEnv", "Help", "操作説明書.pdf")) > 0 ||
                sPath.IndexOf(Path.Combine("SystemEnv", "AXELLightModule", "AXEL3DLight.exe")) > 0 ||
                sPath.IndexOf(Path.Combine("SystemEnv", "AXELLightModule", "Ionic.Zip.dll")) > 0)
            {
                string sTo;

                // Only the file name is kept, so two matched files with the same name would map to
                // the same temporary path.
                sTo = Path.Combine(sx_sTempFolder, Path.GetFileName(sPath));

                sx_clFromFiles.Add(sPath);
                sx_clToFiles.Add(sTo);

                // Records the pair before moving, so Reposit_MoveFiles can move the file back by
                // index.
                File.Move(sPath, sTo);
                bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Moves each recorded file from the temporary folder back to its original path, in the
        /// order recorded.
        /// </summary>
        public static void Reposit_MoveFiles()
        {
            for (int i = 0; i < sx_clFromFiles.Count; i++)
            {
                File.Move(sx_clToFiles[i].ToString(), sx_clFromFiles[i].ToString());
            }
        }
    }
}
