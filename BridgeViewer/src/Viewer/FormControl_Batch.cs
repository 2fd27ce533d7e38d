/*
 * Runs a batch animation editor as static state around one Form_BatchFile. SetForm must come
 * first: most methods return early when no form is set, and some use it without checking. Commands
 * are built by FormControl_Batch_Form_CreCommand from the current view, the part tree or a dialog.
 * FormControl_Batch_ResetTreeImage shows each command in listView1 and keeps the full text in the
 * item's Tag. Saving, reordering and test runs read those Tags back in list order and hand them to
 * Bridge_Library. A .vnb file can also be run in one blocking call, and ModWindowMode can move the
 * main view between docked and full-screen while that run is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using VenusViewer;
using Bridge_Library;

namespace Viewer
{
    class FormControl_Batch
    {
        /// <summary>
        /// The single form every method works on. It is set only by SetForm. Until then, the
        /// methods that check it do nothing.
        /// </summary>
        private static Form_BatchFile sx_clForm = null;
        /// <summary>
        /// True while the main view is docked inside the main frame and false while it is full
        /// screen. Only ModWindowMode changes it, and GetWindowMode reads it.
        /// </summary>
        private static bool sx_bWindowMode=true;
        /// <summary>
        /// Set to true at the start of Load_Main and back to false at its end. GetDoAnimationState
        /// exposes it to other code.
        /// </summary>
        private static bool sx_bDoAnimation=false;              //アニメーション中かどうか
        /// <summary>
        /// Cleared at the start of each BitBtn3Click run and set by button_Stop_Click. The run loop
        /// checks it before each command.
        /// </summary>
        private static bool sx_bStop=false;                     //バッチチェック中断ボタンを押されたかどうか
        /// <summary>
        /// Default seconds for new WAIT commands. It is written with one decimal, so 1.0 becomes
        /// "1.0". Only Popup_Add_Option_EdtWaitTime_Click changes it. The WAIT edit uses it as a
        /// fallback.
        /// </summary>
        private static double sx_dWaitTime=1.0;                 //待ち時間コマンドの時間
        /// <summary>
        /// Paths queued by Set_BatchFilePath. Initialize empties it.
        /// </summary>
        private static System.Collections.ArrayList sx_clBatchList = new System.Collections.ArrayList(); //2.3.0.0・メニューバーから右クリックで開く場合のバッチ情報
        /// <summary>
        /// Must run before the other methods. They all reach the form through the stored reference.
        /// </summary>
        public static void SetForm(Form_BatchFile clForm)
        {
            sx_clForm = clForm;
        }
        public static Form_BatchFile GetForm()
        {
            return sx_clForm;
        }
        //初期化
        public static void Init()
        {
            // Puts the buttons back in the idle state: the check button is shown and the stop
            // button is hidden.
            if (sx_clForm == null) return;
            sx_clForm.button_Check.Visible = true;
            sx_clForm.button_Stop.Visible = false;
        }

        //表示
        public static void Show()
        {
            if (sx_clForm == null) return;
            // Centres the form on the primary screen's working area.
            sx_clForm.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - sx_clForm.Width / 2;
            sx_clForm.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - sx_clForm.Height / 2;

            // Called before the form appears. The same call starts ModWindowMode.
            FormControl_MainFrame.TabOff();

            sx_clForm.button_Check.Visible = true;
            sx_clForm.button_Stop.Visible = false;
            // The main frame is passed as owner when the form is first shown. If the form is
            // already visible, it only gets focus, so its position is recalculated but it is not
            // shown twice.
            if(sx_clForm.Visible==false)sx_clForm.Show( FormControl_MainFrame.GetForm());
            else sx_clForm.Focus();

        }
        //非表示
        public static void Hide()
        {
            if (sx_clForm == null) return;
            if (sx_clForm.Visible == true)
            {
                // Pending messages are processed before hiding.
                Application.DoEvents();
                sx_clForm.Hide();
            }
            // The main frame is shown even when the batch form was already hidden.
            FormControl_MainFrame.Show();
        }

        //カラー変更
        public static void ModStyling(System.Drawing.Color tColor1 , System.Drawing.Color tColor2)
        {
            if (sx_clForm == null) return;

            // panel2 takes the first colour and panel1 the second. The order of the arguments is
            // reversed relative to the panel numbers.
            sx_clForm.panel2.BackColor = tColor1;
            sx_clForm.panel1.BackColor = tColor2;
        }

        //フォームの初期化
        public static void Initialize()
        {
            // Empties the items, the queued paths, and then the whole list view. Form_Init uses
            // the form without a null check, so SetForm must have been called first.
            ClearList();
            sx_clBatchList.Clear();      //2.3.0.0・メニューバーから右クリックで開く場合のバッチ情報
            Form_Init();                                            //2.4.0.0・制御フレーム画面を前回値に戻す           
        }
        //2.4.0.0・制御フレームの画面クリア
        public static void Form_Init()
        {
            FormControl_Batch_Form_EditFormInit();
            // ListView.Clear removes columns as well as items. ClearList, by contrast, removes
            // only the items.
            sx_clForm.listView1.Clear();
        }

        //2.4.0.0.制御フレームの画面クリア
        static void FormControl_Batch_Form_EditFormInit()
        {
        }

        //表示
        public static void FormShow()
        {
        }
        //非表示
        public static void FormClose()
        {
        }
        static void ClearList()
        {
            // Only the items are removed. Columns, the image list and label1 keep their current
            // state.
            if (sx_clForm == null) return;
            sx_clForm.listView1.Items.Clear();
        }

        /// <summary>
        /// Both public loaders pass false for bLoadOnly. The only difference between them is
        /// whether the view goes full screen for the run.
        /// </summary>
        public static void Load()
        {
            Load(false, false);
        }
        public static void Load_FullScreen()
        {
            Load(false, true);
        }
        //2.3.0.0・メニューバーから右クリックで開く場合のバッチ情報
        public static void Set_BatchFilePath(string sPath)
        {
            // Paths are appended in call order, and duplicates are kept.
            sx_clBatchList.Add(sPath);
        }
        public static void BitBtn_FileLoadClick()
        {
            FileLoad();
        }

        //2.4.1.0
        static void FileLoad()
        {
            string sTmp;
            string sPath;
            //すでに表示されていたら警告する
            if (sx_clForm.listView1.Items.Count != 0)
            {
                sTmp = "ファイルを読み込むと現在のアニメーションはクリアされます。\n現在のアニメーションを保存しますか？";
                // Yes saves through BitBtn5Click and then goes on loading, whether or not that
                // save went through. No discards the list. Cancel keeps the list and stops here.
                DialogResult ret = MessageBox.Show(sTmp, "確認", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (ret == DialogResult.Yes)
                {
                    BitBtn5Click();
                }
                else if (ret == DialogResult.Cancel)
                {
                    return;
                }
            }
            sPath = "";
            using (OpenFileDialog clDialog = new OpenFileDialog())
            {
                clDialog.FileName = "";     //開くファイルの名前

                // The dialog opens in the folder remembered by Apli_Plan. After a successful pick,
                // SetCurDialogPath stores the new choice for the next dialog.
                clDialog.InitialDirectory = Apli_Plan.GetCurDialogPath();//"C:\\";
                clDialog.Filter = "ファイル(*.vnb)|*.vnb";
                clDialog.FilterIndex = 1;   //ファイルフィルタのインデックス。
                clDialog.Title = "ファイルを開く";

                clDialog.RestoreDirectory = true;   //フォルダを変更する前のフォルダを復元するかどうかを指定
                clDialog.CheckFileExists = true;    //指定したパスが実際に有効かどうか
                clDialog.CheckPathExists = true;    //指定したパスが実際に有効かどうか 
                clDialog.Multiselect = false;       //複数ファイルを指定可能にするか

                // Cancelling the dialog leaves the current list untouched, because the clearing
                // happens only after this point.
                if (clDialog.ShowDialog() != DialogResult.OK) return;

                Apli_Plan.SetCurDialogPath(clDialog.FileName);
                sPath = clDialog.FileName;
            }
            if (sPath == "") return;

            // The list is cleared before the existence check, so a vanished file leaves the list
            // empty.
            sx_clForm.listView1.Items.Clear();      //2.4.2.0

            if (!File.Exists(sPath))
            {
                MessageBox.Show("ファイルが存在しません");
                return;
            }
            // The file is decoded as Shift_JIS. Commands saved by FormControl_Batch_Form_SaveBatch
            // are expected in that encoding.
            using (StreamReader sr = new StreamReader(sPath, Encoding.GetEncoding("Shift_JIS")))
            {
                while ((sTmp = sr.ReadLine()) != null)
                {
                    // Blank lines and lines starting with '#' are skipped. Every other line
                    // becomes one list item, with its text kept unchanged in the Tag.
                    if (sTmp == "") continue;
                    if (sTmp.StartsWith("#") == true) continue;
                    // Passing null appends the line as a new item at the end, so the file order
                    // becomes the list order.
                    FormControl_Batch_ResetTreeImage(sTmp, null);
                }
            }
        }

        //読込
        static void Load(bool bLoadOnly, bool bFullScreen)
        {
            string sPath;

            sPath = "";
            //ファイル名
            using (OpenFileDialog clDialog = new OpenFileDialog())
            {
                clDialog.FileName = "";     //開くファイルの名前

                clDialog.InitialDirectory = Apli_Plan.GetCurDialogPath();//"C:\\";
                clDialog.Filter = "ファイル(*.vnb)|*.vnb";
                clDialog.FilterIndex = 1;   //ファイルフィルタのインデックス。
                clDialog.Title = "ファイルを開く";

                clDialog.RestoreDirectory = true;   //フォルダを変更する前のフォルダを復元するかどうかを指定
                clDialog.CheckFileExists = true;    //指定したパスが実際に有効かどうか
                clDialog.CheckPathExists = true;    //指定したパスが実際に有効かどうか 
                clDialog.Multiselect = false;       //複数ファイルを指定可能にするか

                if (clDialog.ShowDialog() != DialogResult.OK) return;

                //読込みディレクトリのカレントディレクトリへの設定
                Apli_Plan.SetCurDialogPath( clDialog.FileName );
                sPath = clDialog.FileName;
            }
            if (sPath == "") return;

            // Unlike FileLoad, this path does not fill the list. It hands the file straight to
            // Load_Main, which runs it.
            Load_Main(sPath, bLoadOnly, bFullScreen);

        }
        /// <summary>
        /// sx_bDoAnimation is true for the whole blocking run. When bFullScreen is set, the view
        /// goes full screen before the run and returns to windowed afterwards. A result code of 0
        /// from Load means success.
        /// </summary>
        static void Load_Main(string sPath, bool bLoadOnly, bool bFullScreen)
        {
            int eResult;
            VVL_AnsiString sFileName = new VVL_AnsiString();
            VVL_AnsiString sMsg = new VVL_AnsiString();
            VVL_TStringList vCommandList = new VVL_TStringList();

            // The flag and the hidden file menu mark a run in progress for the rest of the program
            // until the end of this method.
            sx_bDoAnimation = true;
            FormControl_MainFrame.SetStatusText("アニメーション実行中。");
            // In the branch that both public entry points use, the file menu is shown again after
            // the run.
            FormControl_MainFrame.ShowFileMenu(false);
            //2.2.0.2
            if (bFullScreen) ModWindowMode(false);

            sFileName.sString = sPath;
            if (bLoadOnly)
            {
                // Apli_Read_Batch.Load blocks until the file has been processed. The message boxes
                // below appear only after it returns.
                eResult = Bridge_Library.Apli_Read_Batch.Load(sFileName);
                if (eResult == 0)
                {
                    // DefaultDesktopOnly shows the box on the default desktop. This lets it appear
                    // while the view is top-most full screen.
                    MessageBox.Show("アニメーションを終了します。", "アニメーション", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    FormControl_MainFrame.SetStatusText("アニメーション実行完了。");
                }
                else
                {
                    MessageBox.Show("ファイルの読込みに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    FormControl_MainFrame.SetStatusText("ファイルの読込みに失敗しました。");
                }
                //コントロール初期化
                FormControl_Batch_Form_EditFormInit();
            }
            else
            {
                // This branch makes the same library call as the bLoadOnly branch. What differs is
                // the clean-up that follows.
                eResult = Bridge_Library.Apli_Read_Batch.Load(sFileName);
                if (eResult != 0)
                {
                    MessageBox.Show("ファイルの読込みに失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    FormControl_MainFrame.SetStatusText("ファイルの読込みに失敗しました。");
                }
                else
                {
                    MessageBox.Show("アニメーションを終了します。", "アニメーション", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    FormControl_MainFrame.SetStatusText("アニメーション実行完了。");
                }
                // The layer tree is rebuilt after the run, because the commands may have changed
                // which parts are shown.
                FormControl_Layer.Form_ResetTree();
                FormControl_MainFrame.ShowFileMenu(true);
            }
            //2.2.0.2
            if (bFullScreen) ModWindowMode(true);

            // Cleared last, after the window mode has been restored, so other code sees the run as
            // active until the view is docked again.
            sx_bDoAnimation = false;
        }
        static void FormControl_Batch_Form_ResetList(string sFileName, ref VenusViewer.VVL_TStringList vCommndList)
        {
            uint i;
            if (sx_clForm == null) return;


            // The old items are removed before the input is checked, so a null or empty command
            // list leaves the list empty.
            ClearList();


            if (vCommndList == null) return;
            if (vCommndList.nCount == 0) return;

            // The label shows the file name only when there is at least one command. With an empty
            // list the earlier text stays.
            sx_clForm.label1.Text = string.Format("アニメーション [{0}]", sFileName);

            // nCount is unsigned, and i matches it, so the loop stops cleanly when the count is
            // zero.
            for (i = 0; i < vCommndList.nCount; i++)
            {
                FormControl_Batch_ResetTreeImage(vCommndList.Get(i), null);
            }
        }
        static void FormControl_Batch_Form_ResetList(ref ArrayList clCommndList)
        {
            int i;
            if (sx_clForm == null) return;


            ClearList();


            if (clCommndList == null) return;
            if (clCommndList.Count == 0) return;


            // Each entry is cast to string. The list must therefore hold only command strings,
            // such as the Tags that Pop_Item_Order copies.
            for (i = 0; i < clCommndList.Count; i++)
            {
                FormControl_Batch_ResetTreeImage((string )clCommndList[i], null);
            }
        }
        /// <summary>
        /// Maps a command line to a list caption and icon index by its prefix. With clItem null a
        /// new item is appended, otherwise that item is relabelled. The full command text is kept
        /// in Tag, which is what is saved and run; the caption is only for display.
        /// </summary>
        static void FormControl_Batch_ResetTreeImage(string sName, ListViewItem clItem)
        {
            int iImagePos = 0;
            string sCaption = "";

            // Tests are prefix matches on the raw command text. Any padding or data after the
            // keyword does not affect the category chosen.
            if (sName.StartsWith("BATHCHECK") == true)
            {
                iImagePos = 5;
                sCaption = "チェック";
            }
            else if (sName.StartsWith("MOVEVIEW_1") == true || sName.StartsWith("MOVEVIEW_2") == true)
            {
                // Both move-view commands share image 2. The caption tells them apart, and only
                // MOVEVIEW_1 gets the two-line caption.
                iImagePos = 2;
                if (sName.StartsWith("MOVEVIEW_1") == true)
                {
                    sCaption = "視点移動\n(参照点固定)";    //2.4.3.0
                }
                else if (sName.StartsWith("MOVEVIEW_2") == true)
                {
                    sCaption = "視点移動";
                }
            }
            else if (sName.StartsWith("SHOW") == true 
                  || sName.StartsWith("NOSHOW") == true
                  || sName.StartsWith("CLEAR") == true
                  || sName.StartsWith("NOCLEAR") == true
                  || sName.StartsWith("COLOR") == true
                  || sName.StartsWith("RESET_COLOR") == true)
            {
                // Per-part display commands and the all-parts variants both use image 3. The
                // captions starting with "全部材" tell the two groups apart.
                iImagePos = 3;
                if (sName.StartsWith("SHOW") == true)
                {
                    sCaption = "表示";
                }
                else if (sName.StartsWith("NOSHOW") == true)
                {
                    sCaption = "非表示";
                }
                else if (sName.StartsWith("CLEAR") == true)
                {
                    sCaption = "透過";
                }
                else if (sName.StartsWith("NOCLEAR") == true)
                {
                    sCaption = "非透過";
                }
                else if (sName.StartsWith("COLOR") == true)
                {
                    sCaption = "色設定";
                }
                else if (sName.StartsWith("RESET_COLOR") == true)
                {
                    sCaption = "色復元";
                }
                else
                {
                    sCaption = "表示設定";
                }
            }
            else if (sName.StartsWith("ALLSHOW") == true 
                  || sName.StartsWith("ALLNOSHOW") ==true
                  || sName.StartsWith("ALLCLEAR") == true
                  || sName.StartsWith("ALLNOCLEAR") == true)
            {
                iImagePos = 3;
                if (sName.StartsWith("ALLSHOW") == true)
                {
                    sCaption = "全部材表示";
                }
                else if (sName.StartsWith("ALLNOSHOW") == true)
                {
                    sCaption = "全部材非表示";
                }
                else if (sName.StartsWith("ALLCLEAR") == true)
                {
                    sCaption = "全部材透過";
                }
                else if (sName.StartsWith("ALLNOCLEAR") == true)
                {
                    sCaption = "全部材非透過";
                }
                else
                {
                    sCaption = "表示設定(全部材)";
                }
            }
            else if (sName.StartsWith("WAIT") == true)
            {
                // The WAIT caption swaps the keyword for its label and strips every space. For
                // example, "WAIT" plus padding plus "1.5" shows as the label followed by "1.5".
                iImagePos = 0;
                // Replace acts on every occurrence of the keyword text in the line, not only on
                // the leading one.
                sCaption = sName.Replace("WAIT", "待ち時間");
                sCaption = sCaption.Replace(" ", "");
            }
            else if (sName.StartsWith("SETVIEW") == true)
            {
                iImagePos = 1;
                sCaption = "視点設定";
            }
            else if (sName.StartsWith("IMAGEOUTPUT") == true)
            {
                iImagePos = 4;
                sCaption = "画像出力";
            }
            else
            {
                iImagePos = 6;
                sCaption = "その他";
            }

            // Relabelling an existing item keeps its position and selection, which lets
            // Pop_ModClick edit a command in place.
            if (clItem == null)
            {
                clItem = sx_clForm.listView1.Items.Add(sCaption, iImagePos);
            }
            else
            {
                clItem.Text = sCaption;
            }
            // The Tag is the only copy of the full command. Saving, running, reordering and
            // editing all read the Tag rather than the caption.
            clItem.Tag = sName;
            clItem.ToolTipText = sName;
        }
        public static bool GetDoAnimationState(){return sx_bDoAnimation;}
        public static void BitBtn5Click()
        {
            VVL_RC eResult;
            // An empty list is refused before any dialog opens, so an empty batch file is never
            // written from here.
            if (sx_clForm.listView1.Items.Count == 0) 
            {
                MessageBox.Show("アニメーションコマンドがありません。");
                return;
            }
            SaveFileDialog clDlg = new SaveFileDialog();

            clDlg.FileName = "";

            clDlg.InitialDirectory = Apli_Plan.GetCurDialogPath();//"C:\\";
            clDlg.Filter = "バッチファイル(*.vnb)|*.vnb";
            clDlg.FilterIndex = 1;
            clDlg.Title = "名前を付けて保存";

            clDlg.RestoreDirectory = true;
            // CheckFileExists is false, so a new file name can be entered.
            clDlg.CheckFileExists = false;
            clDlg.CheckPathExists = true;

            // The chosen path is remembered for the next dialog before saving, even if the save
            // then fails.
            if (clDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                //読込みディレクトリのカレントディレクトリへの設定
                Apli_Plan.SetCurDialogPath( clDlg.FileName);
                eResult = FormControl_Batch_Form_SaveBatch(clDlg.FileName);
                if (eResult == VVL_RC.VVL_OK)
                {
                    MessageBox.Show("保存しました。", "アニメーション", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    FormControl_MainFrame.SetStatusText("保存しました。");
                }
                else
                {
                    MessageBox.Show("保存に失敗しました。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            clDlg.Dispose();

            // The view is redrawn whether the user saved, failed or cancelled.
            Bridge_Library.Apli_View.Redraw();
        }
        /// <summary>
        /// Saves the Tag of every item in list order. A nonzero return from Save maps to VVL_ERR.
        /// </summary>
        public static VVL_RC FormControl_Batch_Form_SaveBatch(string sPath)
        {
            if (sx_clForm == null) return VVL_RC.VVL_ERR;

            int i, j;
            int iCnt = 0;
            VVL_AnsiString sFileName = new VVL_AnsiString();
            VVL_TStringList vCommndList = new VVL_TStringList();

            // The count is read once, and items are read by index, so the file keeps the list
            // order exactly.
            iCnt = sx_clForm.listView1.Items.Count;
            for (j = 0; j < iCnt; j++)
            {
                vCommndList.Add((string)sx_clForm.listView1.Items[j].Tag);
            }
            sFileName.sString = sPath;
            // The Bridge_Library call receives all Tags at once and writes the file.
            i = Bridge_Library.Apli_Read_Batch.Save(sFileName, vCommndList);
            if (i != 0) return VVL_RC.VVL_ERR;
            return VVL_RC.VVL_OK;
        }

        //選択項目の変更
        public static void listView1_SelectedIndexChanged()
        {
            // With nothing selected, the label goes back to its bare heading.
            if (sx_clForm.listView1.SelectedItems.Count == 0)
            {
                sx_clForm.label_time.Text = "只今の実行時間：";
                return;
            }
            // The decision below is made on the displayed caption, not on the Tag. Changing a
            // caption in FormControl_Batch_ResetTreeImage therefore changes which format is used
            // here.
            string sHead=sx_clForm.listView1.Items[sx_clForm.listView1.SelectedItems[0].Index].Text;
            string sCaption;
            string sTmp = "";
            // Only the per-part captions show a target part. RESET_COLOR, the all-parts commands
            // and every other caption fall to the shorter format.
            if (sHead.StartsWith("表示") == true
              || sHead.StartsWith("非表示") == true
              || sHead.StartsWith("透過") == true
              || sHead.StartsWith("非透過") == true
              || sHead.StartsWith("色設定") == true)
            {
                sCaption = GetSelectedItemPath();
                if (sCaption == "")
                {
                    sx_clForm.label_time.Text = "只今の実行時間：";
                    return;
                }
                // The target is the last space-separated token of the Tag. For a COLOR command
                // that token also carries the trailing R,G,B values, for example "path,255,0,0".
                sTmp = string.Format("{0}{1}{2}{3}", "選択中のコマンド：",sHead, "\u3000対象部材：", sCaption);
            }
            else
            {
                // The short format puts a comma between the heading and the caption. The part
                // format uses no comma at all.
                sTmp = string.Format("{0},{1}", "選択中のコマンド：", sHead);
            }
            sx_clForm.label_time.Text = sTmp;
        }
        /// <summary>
        /// Returns the last space-separated token of the selected command, or "" when it has no
        /// space. It assumes one item is selected.
        /// </summary>
        static string GetSelectedItemPath()
        {
            string sCaption;
            // The full command is read from the Tag, because the caption does not contain the
            // data.
            string sTmp = sx_clForm.listView1.Items[sx_clForm.listView1.SelectedItems[0].Index].Tag.ToString();
            // The padding spaces produce empty tokens, but the last token is still the data, as
            // long as the data itself has no spaces.
            string[] sList=sTmp.Split(' ');
            if (sList.Length < 2)
            {
                sCaption = "";
            }
            else
            {
                sCaption = sList[sList.Length - 1];
            }
            return sCaption;
        }


        //フォーム
        public static void PopupControl()
        {
            if (sx_clForm == null) return;

            // Every entry starts disabled and unticked, and the selection then decides which ones
            // come back.
            sx_clForm.Popup_Add.Enabled = false;
            sx_clForm.Popup_Add_Option.Enabled = false;
            sx_clForm.Popup_Del.Enabled = false;
            sx_clForm.Popup_Mod.Enabled = false;
            sx_clForm.Popup_Fore.Enabled = false;
            sx_clForm.Popup_Back.Enabled = false;
            sx_clForm.Popup_Do.Enabled = false;
            sx_clForm.Popup_Mod_ShowCommand_Show.Checked = false;
            sx_clForm.Popup_Mod_ShowCommand_NoShow.Checked = false;
            sx_clForm.Popup_Mod_ShowCommand_Clear.Checked = false;
            sx_clForm.Popup_Mod_ShowCommand_NotClear.Checked = false;
            sx_clForm.Popup_Mod_ShowCommand_ModCol.Checked = false;
            // With nothing or several items selected, only the add entries are enabled. With
            // exactly one, the edit entry matching its command prefix is enabled.
            if (sx_clForm.listView1.SelectedIndices.Count != 1)
            {
                sx_clForm.Popup_Add.Enabled = true;
                sx_clForm.Popup_Add_Option.Enabled = true;
            }
            else
            {
                // One selected item enables the edit entries. The add entries stay disabled in
                // this case.
                sx_clForm.Popup_Del.Enabled = true;
                sx_clForm.Popup_Mod.Enabled = true;
                sx_clForm.Popup_Fore.Enabled = true;
                sx_clForm.Popup_Back.Enabled = true;
                sx_clForm.Popup_Do.Enabled = true;
                // All command-specific edit entries are switched off first. Only the one matching
                // the prefix below is switched back on.
                sx_clForm.Popup_Mod_File.Enabled = false;
                sx_clForm.Popup_Mod_View.Enabled = false;
                sx_clForm.Popup_Mod_View1.Enabled = false;
                sx_clForm.Popup_Mod_View2.Enabled = false;
                sx_clForm.Popup_Mod_ViewRef.Enabled = false;
                sx_clForm.Popup_Mod_Image.Enabled = false;
                sx_clForm.Popup_Mod_ShowCommand.Enabled = false;
                sx_clForm.Popup_Mod_ShowCommand_All.Enabled = false;
                sx_clForm.Popup_Mod_Wait.Enabled = false;
                // The prefix tests use the Tag, so the menu follows the stored command text and
                // not the caption.
                string sTmp = (string)sx_clForm.listView1.SelectedItems[0].Tag;
                if (sTmp.StartsWith("BATHCHECK") == true)
                {
                    sx_clForm.Popup_Mod_File.Enabled = true;
                }
                else if (sTmp.StartsWith("MOVEVIEW_1") == true || sTmp.StartsWith("MOVEVIEW_2") == true)
                {
                    sx_clForm.Popup_Mod_View1.Enabled = true;
                    sx_clForm.Popup_Mod_View2.Enabled = true;
                    // The reference-point edit is offered only for MOVEVIEW_1. MOVEVIEW_2 gets the
                    // two view edits, which Pop_ModClick remaps.
                    if (sTmp.StartsWith("MOVEVIEW_1") == true) sx_clForm.Popup_Mod_ViewRef.Enabled = true;
                }
                else if (sTmp.StartsWith("SHOW") == true
                      || sTmp.StartsWith("NOSHOW") == true
                      || sTmp.StartsWith("CLEAR") == true
                      || sTmp.StartsWith("NOCLEAR") == true
                      || sTmp.StartsWith("COLOR") == true)
                {
                    sx_clForm.Popup_Mod_ShowCommand.Enabled = true;
                    if (sTmp.StartsWith("SHOW") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Show.Checked = true;
                    }
                    else if (sTmp.StartsWith("NOSHOW") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_NoShow.Checked = true;
                    }
                    else if (sTmp.StartsWith("CLEAR") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Clear.Checked = true;
                    }
                    else if (sTmp.StartsWith("NOCLEAR") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_NotClear.Checked = true;
                    }
                    else if (sTmp.StartsWith("COLOR") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_ModCol.Checked = true;
                    }
                }
                else if (sTmp.StartsWith("ALLSHOW") == true
                      || sTmp.StartsWith("ALLNOSHOW") == true
                      || sTmp.StartsWith("ALLCLEAR") == true
                      || sTmp.StartsWith("ALLNOCLEAR") == true)
                {
                    sx_clForm.Popup_Mod_ShowCommand_All.Enabled = true;
                    // All four all-parts prefixes tick the same Show_All entry.
                    if (sTmp.StartsWith("ALLSHOW") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Show_All.Checked = true;
                    }
                    else if (sTmp.StartsWith("ALLNOSHOW") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Show_All.Checked = true;
                    }
                    else if (sTmp.StartsWith("ALLCLEAR") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Show_All.Checked = true;
                    }
                    else if (sTmp.StartsWith("ALLNOCLEAR") == true)
                    {
                        sx_clForm.Popup_Mod_ShowCommand_Show_All.Checked = true;
                    }
                }
                else if (sTmp.StartsWith("WAIT") == true)
                {
                    // WAIT enables its own edit entry, which leads to the "WAIT " case in
                    // FormControl_Batch_Form_CreCommand.
                    sx_clForm.Popup_Mod_Wait.Enabled = true;
                }
                else if (sTmp.StartsWith("SETVIEW") == true)
                {
                    sx_clForm.Popup_Mod_View.Enabled = true;
                }
                else if (sTmp.StartsWith("IMAGEOUTPUT") == true)
                {
                    sx_clForm.Popup_Mod_Image.Enabled = true;
                }
            }
        }

        //削除
        public static void Pop_DelClick()
        {
            if (sx_clForm == null) return;

            ListViewItem clTarget = null;
            if (sx_clForm.listView1.SelectedIndices.Count==0) return;
            // Only the first selected item is removed, even when several are selected.
            clTarget = sx_clForm.listView1.SelectedItems[0];// ノードを取得
            int iIndex = sx_clForm.listView1.SelectedIndices[0];
            if (clTarget == null) return;
            sx_clForm.listView1.Items.Remove(clTarget);
        }
        public static void Pop_AllDelClick()
        {
            if (sx_clForm == null) return;

            // Closing with No keeps the list. Yes clears the items but leaves label1 unchanged.
            if (MessageBox.Show("コマンドを全て削除しますか？", "全削除", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
            {
                return;
            }
            ClearList();
        }

        /// <summary>
        /// Adding SHOW without a selected part is refused. When the wait option is checked, a WAIT
        /// with the current default time is appended right after the command.
        /// </summary>
        public static void Pop_AddClick(string sItem)
        {
            if (sx_clForm == null) return;

            string sCommand = "";

            // Only SHOW checks the part tree before building. The other part commands take
            // whatever path GetSelectedNodePath returns, even if it is empty.
            if (sItem == "SHOW" && FormControl_Layer.GetSelectedNodePath() == "")
            {
                System.Windows.Forms.MessageBox.Show("対象部材を部材ツリーから選択してください。");
                return;
            }
            // Passing an empty existing command is enough, because only the edit variants read it.
            FormControl_Batch_Form_CreCommand(sItem, out sCommand);
            if (sCommand == "") return;
            FormControl_Batch_ResetTreeImage(sCommand, null);
            // The extra WAIT comes straight after the new command, so the pair stays together at
            // the end of the list.
            if (sx_clForm.Popup_Add_Option_Wait.Checked == true)
            {
                FormControl_Batch_Form_CreCommand("WAIT", out sCommand);
                if (sCommand == "") return;
                FormControl_Batch_ResetTreeImage(sCommand, null);
            }
        }

        static void FormControl_Batch_Form_CreCommand(String sItem, out string sOutCommand)
        {
            // Used for new commands: there is no existing line, so the edit variants must not be
            // reached through this overload.
            FormControl_Batch_Form_CreCommand(sItem, "", out sOutCommand);
        }
        /// <summary>
        /// Builds one command line as a padded keyword plus data. sOutCommand stays "" when the
        /// keyword is not handled, a dialog is cancelled, or BATHCHECK has no file name; callers
        /// treat "" as "add nothing".
        /// </summary>
        static void FormControl_Batch_Form_CreCommand(String sItem, string sInCommand, out string sOutCommand)
        {
            // Freshly created points are filled by the view calls below. CutOffDecimal then writes
            // back into the same objects.
            VVL_DPOINT3 vTo = new VVL_DPOINT3();
            VVL_DPOINT3 vRef = new VVL_DPOINT3();
            VVL_AnsiString sTmpPath = new VVL_AnsiString();

            double dTime;
            string sTmpCommand;
            string sData;
            string sTmp;
            string[] asTmp;

            sTmpCommand = sInCommand;
            // Cleared up front, so every early return below leaves the caller with "".
            sOutCommand = "";
            sData = "";
            string sCommand = sItem;
            // Pads the command keyword with spaces until it is 19 characters long, so the data
            // always starts at column 19. For example, "WAIT" becomes "WAIT" plus 15 spaces, then
            // "1.0". Commands built with more than 18 characters of keyword get one extra space
            // instead.
            while (sCommand.Length <= 18)
            {
                sCommand += " ";
            }
            // The switch uses the unpadded sItem. The trailing spaces in labels such as "WAIT " or
            // "MOVEVIEW_1  " select the edit variants, and the padding loop turns each of them
            // into the same 19-character prefix as its plain keyword.
            switch (sItem)
            {
                //バッチチェック
                case "BATHCHECK":
                    // The library fills sTmpPath. An empty result leaves no command.
                    Bridge_Library.Apli_Read_Batch.GetFileName(sTmpPath);
                    if (sTmpPath.sString != "")
                    {
                        sData = sTmpPath.sString;
                    }
                    else return;
                    break;

                //部材非表示
                case "NOSHOW":      
                    // The part commands all take the path of the node currently selected in the
                    // part tree as their data.
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;

                //部材表示
                case "SHOW":        
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;

                //拡大
                case "ZOOM":       
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;

                //透過
                case "CLEAR":       
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;

                //非透過
                case "NOCLEAR":     
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;
                //2.3.0.0
                case "COLOR":
                    Color Col;
                    using (ColorDialog cDialog = new ColorDialog())
                    {
                        if (cDialog.ShowDialog() == DialogResult.OK)
                        {
                            Col =cDialog.Color;
                            // The data is the part path followed by R,G,B in decimal. If the
                            // colour dialog is cancelled, no command is emitted.
                            sData = string.Format("{0},{1},{2},{3}",FormControl_Layer.GetSelectedNodePath(),Col.R,Col.G,Col.B);
                        }
                        else return;
                    }
                    break;
                case "RESET_COLOR":
                    sData = FormControl_Layer.GetSelectedNodePath();
                    break;

                //画像出力
                
                case "IMAGEOUTPUT":
                    // The image output file is chosen here, when the command is built.
                    using (SaveFileDialog clDlg = new SaveFileDialog())
                    {
                        clDlg.FileName = "";

                        clDlg.InitialDirectory = Apli_Plan.GetCurDialogPath();//"C:\\";
                        clDlg.Filter = "イメージファイル(*.jpg)|*.jpg";
                        clDlg.FilterIndex = 1;
                        clDlg.Title = "名前を付けて保存";

                        clDlg.RestoreDirectory = true;
                        clDlg.CheckFileExists = false;
                        clDlg.CheckPathExists = true;

                        if (clDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            Apli_Plan.SetCurDialogPath(clDlg.FileName);
                            // The image output data is the prefix "OVERWRITE_ON," followed by the
                            // chosen path. Cancelling the dialog emits no command.
                            sData = "OVERWRITE_ON,";
                            sData += clDlg.FileName;
                        }
                        else return;
                    }
                    break;

                //モデル表示
                case "MODEL_WIRE":
                case "MODEL_SMOOTH":
                case "MODEL_FLAT":
                    // These display-mode keywords produce no command.
                    return;

                //視点指定
                case "MOVEVIEW_1":
                    // GetViewpoint fills both points, and GetCenterRef then replaces the
                    // reference. A new MOVEVIEW_1 therefore uses the centre reference rather than
                    // the viewpoint's own one.
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    Bridge_Library.Apli_MainView.GetCenterRef( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vRef );
                    // Coordinates are cut to a fixed number of decimals before formatting, which
                    // keeps the numbers short in the saved line.
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    // Each block ends with a comma except the last. The edit variants rely on this
                    // when they splice old blocks back in.
                    sData=string.Format("FROM,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    // Example: a FROM point of (10, 2, 5) gives "TO,13,2,5,".
                    sData += string.Format("TO,{0},{1},{2},", vTo.x + 3.0, vTo.y, vTo.z);
                    sData += string.Format("REF,{0},{1},{2}", vRef.x, vRef.y, vRef.z);
                    break;
                // Replaces only the FROM point. Everything from "TO" onward is copied from the
                // existing command, so sTmpCommand must contain "TO" or Substring throws on index
                // -1.
                case "MOVEVIEW_1 ":
                    // Only the FROM point comes from the current view here. vRef is filled but not
                    // used.
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整

                    sData=string.Format("FROM,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    // Everything from "TO" onward is copied as it was, including the trailing REF
                    // block.
                    sData += sTmpCommand.Substring( sTmpCommand.IndexOf("TO") );
                    break;

                // Replaces only the TO point. FROM is copied up to "TO" and REF onward is kept, so
                // the existing command must contain FROM, TO and REF in that order.
                case "MOVEVIEW_1  ":
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整

                    // Example: for "...FROM,1,2,3,TO,4,2,3,REF,0,0,0", the kept text is
                    // "FROM,1,2,3,", then a new TO block is added, then "REF,0,0,0".
                    sData = sTmpCommand.Substring( sTmpCommand.IndexOf("FROM"), sTmpCommand.IndexOf("TO")-sTmpCommand.IndexOf("FROM") );
                    sData += string.Format("TO,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    sData += sTmpCommand.Substring( sTmpCommand.IndexOf("REF") );
                    break;

                // Replaces only the REF point. The text from FROM up to REF is kept unchanged.
                case "MOVEVIEW_1   ":
                    Bridge_Library.Apli_MainView.GetCenterRef( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vRef );
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    // The kept text ends with the comma that followed TO, so the new REF block
                    // joins it directly.
                    sData = sTmpCommand.Substring(sTmpCommand.IndexOf("FROM"), sTmpCommand.IndexOf("REF") - sTmpCommand.IndexOf("FROM"));
                    sData += string.Format("REF,{0},{1},{2}",vRef.x,vRef.y,vRef.z);
                    break;

                // A new MOVEVIEW_2 uses the current view for both ends. The second end is offset
                // by +3.0 in x for the view and +1 in x for the reference.
                case "MOVEVIEW_2":
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    sData=string.Format("VIEW1,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    sData += string.Format("REF1,{0},{1},{2},",vRef.x,vRef.y,vRef.z);
                    // Example: a view of (10, 2, 5) with reference (0, 0, 0) gives VIEW2 at (13,
                    // 2, 5) and REF2 at (1, 0, 0).
                    sData += string.Format("VIEW2,{0},{1},{2},",vTo.x+3.0,vTo.y,vTo.z);
                    sData += string.Format("REF2,{0},{1},{2}",vRef.x+1,vRef.y,vRef.z);
                    break;
                // Replaces VIEW1 and REF1 and keeps the existing VIEW2/REF2 text, so the command
                // must contain "VIEW2".
                case "MOVEVIEW_2 ":
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    sData=string.Format("VIEW1,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    sData += string.Format("REF1,{0},{1},{2},",vRef.x,vRef.y,vRef.z);
                    // The copied text starts at "VIEW2" and runs to the end, so REF2 is kept with
                    // it.
                    sData += sTmpCommand.Substring(sTmpCommand.IndexOf("VIEW2"));
                    break;
                // Replaces VIEW2 and REF2 and keeps the existing VIEW1/REF1 block. It needs both
                // "VIEW1" and "VIEW2" in the existing command.
                case "MOVEVIEW_2  ":
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    // The kept span runs from VIEW1 up to VIEW2, so the old REF1 block and its
                    // trailing comma stay.
                    sData = sTmpCommand.Substring(sTmpCommand.IndexOf("VIEW1"),sTmpCommand.IndexOf("VIEW2") - sTmpCommand.IndexOf("VIEW1") );
                    sData += string.Format("VIEW2,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    sData += string.Format("REF2,{0},{1},{2}",vRef.x,vRef.y,vRef.z);
                    break;


                //設定視点
                case "SETVIEW":     

                    // SETVIEW stores the current viewpoint and its reference as they are, with no
                    // offset.
                    Bridge_Library.Apli_MainView.GetViewpoint( (int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vTo, vRef, null);
                    FormControl_Batch_Form_CutOffDecimal(vTo, 3, ref vTo);      //有効数字調整
                    FormControl_Batch_Form_CutOffDecimal(vRef, 3, ref vRef);    //有効数字調整

                    sData=string.Format("VIEW,{0},{1},{2},",vTo.x,vTo.y,vTo.z);
                    sData += string.Format("REF,{0},{1},{2}",vRef.x,vRef.y,vRef.z);
                    break;

                //ポップアップ
                case "MSGBOX":
                    return;

                //待ち
                case "WAIT":
                    // The default time is always written with one decimal here, so 2 becomes
                    // "2.0".
                    sData=sx_dWaitTime.ToString("F1");
                    break;
                // Edits an existing WAIT. The last space-separated token of the old command is the
                // default time, falling back to sx_dWaitTime if it does not parse. Input that
                // cannot be parsed is replaced by sx_dWaitTime and not rejected.
                case "WAIT ":
                    // The whole existing line is split on single spaces. Its last token is taken
                    // as the current time.
                    asTmp = sInCommand.Split(' ');
                    if (!double.TryParse(asTmp[asTmp.Length - 1], out dTime))
                    {
                        dTime = sx_dWaitTime;
                    }
                    // If the dialog is not confirmed, nothing is returned and the item is left as
                    // it was.
                    if (FormControl_EditText.Show("時間(秒)を入力してください。", dTime.ToString("F1"), false, FormControl_EditText.FORM_POS.MouseAbove) != System.Windows.Forms.DialogResult.OK) return;

                    // A valid entry is kept exactly as typed, so "2.50" stays "2.50" and is not
                    // reformatted.
                    sData= FormControl_EditText.GetTextBox();
                    if (!double.TryParse(sData,out dTime))
                    {
                        // This fallback uses plain ToString and not "F1", so a default of 2 is
                        // written as "2".
                        sData=sx_dWaitTime.ToString();
                    }
                    break;

                //一時停止
                case "HOLD":    
                    return;

                //オーバーレイモード設定
                case "REVERSE_ON":
                    return;

                //オーバーレイモード解除
                case "REVERSE_OFF":
                    return;

                    //リマーク文
                case "REM":
                    return;

                    //リマーク文テキスト開始
                case "REM_START":
                    return;

                    //リマーク文テキスト終了
                    case "REM_END":
                    return;

                //全部材表示
                case "ALLSHOW":
                    // The all-parts commands carry no data. The line is just the padded keyword.
                    sData="";
                    break;
                //全部材非表示
                case "ALLNOSHOW":
                    sData="";
                    break;
                //全部材透過
                case "ALLCLEAR":
                    sData="";
                    break;
                //全部材非透過
                case "ALLNOCLEAR":
                    sData="";
                    break;

                //視点原点設定
                case "EYESIGHT_MAX":
                    
                    return;
                //視点原点全体設定
                case "EYESIGHT_MIN":
                    
                    return;


                //部材選択
                case "PICK":
                    return;
                //グリッド表示
                case "GRID_ON":
                    // Clearing sData has no effect here, because the return leaves sOutCommand as
                    // "".
                    sData = "";
                    return;
                //グリッド非表示
                case "GRID_OFF":
                    sData = "";
                    return;
                // Any keyword not listed yields "", which the callers treat as "add nothing".
                default:
                    return;
            }
            // The padded keyword and the data are joined with no separator. The padding alone
            // separates them.
            sTmp = sCommand + sData;
            sOutCommand = sTmp;
        }

        /// <summary>
        /// Truncates each coordinate toward negative infinity, keeping iNumofDec decimals. With
        /// iNumofDec = 3 the scale is 10^4 and the unit is 10^-4, so x = 1.23456 gives
        /// floor(12345.6) * 0.0001 = 1.2345. Negative values round down, for example -1.23456 gives
        /// -1.2346.
        /// </summary>
        static void FormControl_Batch_Form_CutOffDecimal(VVL_DPOINT3 vInPnt, int iNumofDec, ref VVL_DPOINT3 vOutPnt)
        {
            int i;
            int j = 10;
            double dData;
            double dDataUnit = 0.1;
            //10の乗数算出
            for(i = 0; i < iNumofDec; i++)
            {
                // With iNumofDec = 0 the loop does not run. One decimal is then kept, with j = 10
                // and a unit of 0.1.
                j *= 10;
                dDataUnit /= 10.0;
            }
            //データ切捨て
            //X
            dData = vInPnt.x;
            // The multiplier is an int. iNumofDec = 8 is the largest value before 10^(iNumofDec+1)
            // no longer fits.
            dData *= (double)j;
            dData = Math.Floor( dData );
            // Each coordinate is read before it is written. Passing the same point as input and
            // output, as every caller does, therefore works.
            vOutPnt.x = dData * dDataUnit;
            //Y
            dData = vInPnt.y;
            dData *= (double)j;
            dData = Math.Floor( dData );
            vOutPnt.y = dData * dDataUnit;
            //Z
            dData = vInPnt.z;
            dData *= (double)j;
            dData = Math.Floor( dData );
            vOutPnt.z = dData * dDataUnit;
        }

        //待ち時間コマンド作成オプション変更
        public static void Popup_Add_Option_EdtWaitTime_Click()
        {
            double dTime;
            if (FormControl_EditText.Show("時間(秒)を入力してください。", sx_dWaitTime.ToString("F1"), false, FormControl_EditText.FORM_POS.MouseAbove) != System.Windows.Forms.DialogResult.OK) return;
            string sData = FormControl_EditText.GetTextBox();
            // Unlike the WAIT edit, an entry that cannot be parsed is rejected here and the
            // default stays unchanged.
            if (!double.TryParse(sData, out dTime))
            {
                MessageBox.Show("不正な値です。");
                return;
            }
            // The new default affects only WAIT commands built later. Existing list items keep
            // their text.
            sx_dWaitTime = dTime;
        }

        //修正
        public static void Pop_ModClick(string sItem)
        {
            if (sx_clForm == null) return;

            string sCommand;
            string sPopItem = "";
            VVL_AnsiString sTmpStr = new VVL_AnsiString();
            VVL_AnsiString sTmpStr2 = new VVL_AnsiString();
            //修正
            if (sx_clForm.listView1.SelectedIndices.Count != 1)
            {
                // Edits need exactly one selected item. Several or none do nothing.
                return;
            }
            //SHOW/NOSHOWの場合は、部材ツリーを参照する
            sPopItem = (string)sx_clForm.listView1.SelectedItems[0].Tag;
            // A MOVEVIEW_2 item reuses the MOVEVIEW_1 menu entries, so the single-part edit
            // keywords are remapped to their MOVEVIEW_2 variants before building.
            if(sPopItem.StartsWith("MOVEVIEW_2")==true)
            {
                // Only the FROM and TO edit labels are remapped. The reference-point label
                // "MOVEVIEW_1   " has no MOVEVIEW_2 counterpart.
                if(sItem=="MOVEVIEW_1 ")sItem="MOVEVIEW_2 ";
                else if(sItem=="MOVEVIEW_1  ")sItem="MOVEVIEW_2  ";
            }

            // For part commands, the tree selection replaces the stored part path. The user must
            // have a node selected and confirm when it differs from the path taken from the
            // command's last space-separated token.
            if (sPopItem.StartsWith("SHOW") == true 
             || sPopItem.StartsWith("NOSHOW") == true
             || sPopItem.StartsWith("CLEAR") == true
             || sPopItem.StartsWith("NOCLEAR") == true
             || sPopItem.StartsWith("COLOR") == true)
            {
                string sPath2;
                // sPath1 is the tree selection and sPath2 is the path stored in the command. Only
                // sPath1 ends up in the rebuilt command.
                string sPath1=FormControl_Layer.GetSelectedNodePath();
                sPath2=GetSelectedItemPath();
                if (sPath1 == "")
                {
                    System.Windows.Forms.MessageBox.Show("対象部材を部材ツリーから選択してください。");
                    return;
                }
                // The comparison is plain string equality. A COLOR command's stored token includes
                // its colour values, for example "path,255,0,0", so it is not equal to the bare
                // tree path.
                if (sPath1 != sPath2)
                {
                    sTmpStr.sString = "部材ツリーで選択中の部材が登録されている部材と異なります。\n部材ツリーで選択中の部材に更新しますが、よろしいですか？";
                    if (System.Windows.Forms.MessageBox.Show(sTmpStr.sString, "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // The selected item's full command is passed so the edit variants can keep its
            // unchanged parts. The item is relabelled in place, keeping its position.
            FormControl_Batch_Form_CreCommand(sItem, sPopItem, out sCommand);
            // An empty result, from a cancelled dialog or an unsupported keyword, leaves the item
            // unchanged.
            if (sCommand == "") return;
            // The selection has not changed since the check above, so this is the same item whose
            // Tag was read.
            FormControl_Batch_ResetTreeImage(sCommand, sx_clForm.listView1.SelectedItems[0] );

            // Refreshes the status label so that it shows the edited caption and the new target
            // part.
            listView1_SelectedIndexChanged();
        }

        //入れ替え1
        public static void Pop_Item_Next()
        {
            // Moves the selected command one place towards the end of the list.
            Pop_Item_Order(true);
        }
        //入れ替え2
        public static void Pop_Item_Prev()
        {
            Pop_Item_Order(false);
        }

        /// <summary>
        /// Moves the selected command one step down (bNext) or up by rebuilding the whole list from
        /// the Tags. Moves past either end are ignored. Only the first selected item moves, and the
        /// selection is lost on rebuild.
        /// </summary>
        static void Pop_Item_Order(bool bNext)
        {
            if (sx_clForm == null) return;

            int j = 0;
            ArrayList clCommndList = new ArrayList();
            ListViewItem clTarget = null;
            if (sx_clForm.listView1.SelectedIndices.Count == 0) return;
            // Only the first selected item is moved, even when several are selected.
            clTarget = sx_clForm.listView1.SelectedItems[0];//ノードを取得

            int iIndex = sx_clForm.listView1.SelectedIndices[0];// ノードを取得
            if (clTarget == null) return;
            if (bNext == true)
            {
                j = iIndex + 1;
            }
            else 
            {
                j = iIndex - 1;
            }
            // A move past either end leaves the list and its selection as they were.
            if (j < 0) return;
            if (j >= sx_clForm.listView1.Items.Count) return;
            // Tags are copied in display order, so the rebuilt list matches the current one except
            // for the moved item.
            foreach (ListViewItem item in sx_clForm.listView1.Items)
            {
                clCommndList.Add(item.Tag);
            }
            clCommndList.RemoveAt(iIndex);
            // Example: with A, B, C and B selected, a move down removes B at 1, leaving A, C, and
            // inserts it at 2, giving A, C, B. A move up gives B, A, C.
            clCommndList.Insert(j, clTarget.Tag);
            // The rebuild creates new items through FormControl_Batch_ResetTreeImage, so captions
            // are recomputed from the Tags.
            FormControl_Batch_Form_ResetList(ref clCommndList);
        }
        /// <summary>
        /// Runs only the selected command as line 1. The error and stop flags it returns are
        /// ignored here.
        /// </summary>
        public static unsafe void Check_One()
        {
            if (sx_clForm == null) return;

            int i;
            VVL_IS eError;
            VVL_IS eStop;
            VVL_AnsiString cmd = new VVL_AnsiString();
            VVL_AnsiString path = new VVL_AnsiString();
            if (sx_clForm.listView1.SelectedIndices.Count != 1)
            {
                return;
            }
            // The step number passed is always 1, whatever the item's position in the list.
            i = 1;
            cmd.sString = (string)sx_clForm.listView1.SelectedItems[0].Tag;
            // Focus goes to the main view before the command runs there.
            FormControl_MainView.SetFocus();
            // The addresses of the two locals are passed in, which is why the method is unsafe.
            // The library writes the flags and may write a log path into path.
            Bridge_Library.Apli_Read_Batch.Load2(cmd, i, &eError, &eStop, path);
        }

        //テスト実行（FrmBatchメニューから）
        public static unsafe void BitBtn3Click()
        {
            if (sx_clForm == null) return;

            int i, j;
            int cnt=0;
            VVL_IS iStop;
            VVL_IS iError;
            bool bShowLog = false;
            string sCommand;
            string sMsg;
            string sLog;
            VVL_AnsiString cmd = new VVL_AnsiString();
            VVL_AnsiString path = new VVL_AnsiString();
            VVL_TStringList cmdlist = new VVL_TStringList();
            Stopwatch sw = new Stopwatch();


            // The check button is swapped for the stop button for the length of the run, and
            // swapped back at the end.
            sx_clForm.button_Check.Visible = false;
            sx_clForm.button_Stop.Visible = true;

            // Both flags start false, so an empty list reaches the final message with the
            // information icon.
            iStop = iError = VVL_IS.VVL_IS_FALSE;
            bShowLog=false;
            sLog = "ログファイルなし";
            
            FormControl_MainFrame.SetStatusText( "テスト実行中" );
            Bridge_Library.FormControl_Main.SetFocus();
            sw.Start();
            sx_clForm.label_time.Text ="只今の実行時間：";

            // The run time is measured by the stopwatch started just before this call.
            FormControl_Batch_Form_SetFormEnabled(false);

            // The count is taken once, before the loop. Items added or removed during the run are
            // not seen by it.
            cnt = sx_clForm.listView1.Items.Count;
            // Must be reset before each run; otherwise a stop pressed in an earlier run would end
            // this one at once.
            sx_bStop = false;
            for (i = 0; i < cnt; i++)
            {
                if (sx_bStop == true) break;
                // Steps are numbered from 1, so the first item is sent as step 1.
                j = i + 1;
                cmd.sString = (string)sx_clForm.listView1.Items[i].Tag;
                Bridge_Library.Apli_Read_Batch.Load2(cmd, j, &iError, &iStop, path);
                // Each step that sets the stop flag adds its log path to cmdlist, and the run then
                // continues. An error flag ends the run after that step's log path has been
                // recorded.
                if (iStop == VVL_IS.VVL_IS_TRUE)
                {
                    cmdlist.Add(path.sString);
                    bShowLog = true;
                }
                if (iError == VVL_IS.VVL_IS_TRUE) break;
            }

            // Re-enabled before the result is reported, whether the run finished, was stopped or
            // ended on an error.
            FormControl_Batch_Form_SetFormEnabled(true);

            if (bShowLog == true)
            {
                // The collected log paths are shown together after the loop, and only if at least
                // one step set the stop flag.
                Bridge_Library.Apli_Read_Batch.ShowErrorList(cmdlist);
                sLog= "ログファイルあり";
            }
            sw.Stop();
            // Elapsed time in seconds, for example 2500 ms shows as 2.5.
            sx_clForm.label_time.Text = string.Format("只今の実行時間：{0}秒", sw.ElapsedMilliseconds * 0.001 );
            sCommand = string.Format("テスト実行を終了しました。：{0}", sLog);
            FormControl_MainFrame.SetStatusText( sCommand );
            sMsg=string.Format("テスト実行を終了しました。\n{0}", sLog);
            {
                // The warning icon depends only on the last step's stop flag and not on whether
                // any step logged.
                if (iStop == VVL_IS.VVL_IS_TRUE)
                {
                    MessageBox.Show(sMsg, "読込終了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(sMsg, "読込終了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }

            // The buttons return to the idle state here, even if button_Stop_Click already did so
            // during the run.
            sx_clForm.button_Check.Visible = true;
            sx_clForm.button_Stop.Visible = false;

            // The part tree is rebuilt because the commands may have changed what is shown.
            FormControl_Layer.Form_ResetTree();
        }
        //中止ボタンじゃくて、スタートボタンに押し替わります。
        public static void button_Stop_Click()
        {
            // The flag takes effect before the next command of BitBtn3Click. A command already
            // running is not interrupted by it.
            sx_bStop = true;
            sx_clForm.button_Check.Visible = true;
            sx_clForm.button_Stop.Visible = false;
        }

        //バッチ処理中の入力可否
        static void FormControl_Batch_Form_SetFormEnabled(bool bON)
        {
        }

        public static void BitBtn_ReStartClick()
        {
            // Passes a fixed value of 1 to the library's hold flag.
            Bridge_Library.Apli_Read_Batch.SetHoldFlg( 1);
        }
        public static void BitBtn_AbortClick()
        {
            // Sets the library's stop flag to STOP_FLAG.ON. Apli_Read_Batch acts on the flag.
            Bridge_Library.Apli_Read_Batch.SetStopFlg( (int)STOP_FLAG.ON);
        }

        /// <summary>
        /// True means docked in the main frame. The initial value is true.
        /// </summary>
        public static bool GetWindowMode(){return sx_bWindowMode;}
        /// <summary>
        /// Switches the main view between docked in the main frame (true) and a top-most
        /// borderless-size window covering the primary screen (false). Repeated calls with the
        /// current mode do nothing. Drawing is turned off during the switch and turned back on even
        /// after a failure.
        /// </summary>
        public static void ModWindowMode(bool bWindow)
        {
            //フォーム表示判定用
            FormControl_MainFrame.TabOff();

            //同じは処理しない
            if (sx_bWindowMode == bWindow) return; sx_bWindowMode = bWindow;
            // Drawing is turned off before the parent change and turned back on after the try,
            // whether the switch succeeded or failed.
            Bridge_Library.Apli_MainView.RedrawOFF();
            try
            {
                //切り換えは「本フォームの非表示」→「親の変更」→「本フォームの表示」

                if (bWindow == true)
                {
                    //表示毎に親を設定しないとおかしくなる。
                    FormControl_MainView.GetForm().Hide();
                    // Layout is suspended while the form changes parent and dock style. It is
                    // resumed before the form is shown again.
                    FormControl_MainView.GetForm().SuspendLayout();
                    FormControl_MainView.GetForm().TopMost = false;
                    // TopLevel must be false before the form can be added as a child control.
                    FormControl_MainView.GetForm().TopLevel = false;
                    // Adding the view to panel_Center makes the main frame its parent. Dock Fill
                    // then sizes it to the panel.
                    FormControl_MainFrame.GetForm().panel_Center.Controls.Add(FormControl_MainView.GetForm());
                    FormControl_MainView.GetForm().Dock = System.Windows.Forms.DockStyle.Fill;
                    FormControl_MainView.GetForm().ResumeLayout();
                    FormControl_MainView.GetForm().Show();
                }
                //全画面にする
                else
                {
                    // Docking is removed first, so the form keeps no fill size once it is out of
                    // the panel.
                    FormControl_MainView.GetForm().SuspendLayout();
                    FormControl_MainView.GetForm().Dock = System.Windows.Forms.DockStyle.None;
                    // The form must be removed from the panel before TopLevel is set to true.
                    FormControl_MainFrame.GetForm().panel_Center.Controls.Remove(FormControl_MainView.GetForm());
                    FormControl_MainView.GetForm().ResumeLayout();
                    // TopMost keeps the full-screen view above the main frame and the batch form.
                    FormControl_MainView.GetForm().TopLevel = true;
                    FormControl_MainView.GetForm().TopMost = true;
                    // WindowState is set to Normal so that the explicit position and size below
                    // take effect.
                    FormControl_MainView.GetForm().WindowState = FormWindowState.Normal;
                    FormControl_MainView.GetForm().Top = 0;
                    FormControl_MainView.GetForm().Left = 0;
                    // The form covers the full primary screen bounds, including the taskbar area,
                    // unlike the working area used in Show.
                    FormControl_MainView.GetForm().Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                    FormControl_MainView.GetForm().Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

                    // Pending window messages are processed so that the new size is applied before
                    // drawing resumes.
                    Application.DoEvents();
                }
            }
            catch
            {
                // After a failure the DirectX device is reset. The mode flag has already changed
                // and keeps the requested value.
                VVL_Initialize.DirectXDeviceReset();
                MessageBox.Show("全画面表示に失敗しました。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Bridge_Library.Apli_MainView.RedrawON();
            // A full redraw follows, so the view repaints in its new position.
            Apli_View.Redraw();
        }

        //2.3.0.0
        public static void FormControl_Batch_InvisibleMenu()
        {
            // Hides the save button and the context menu. Nothing in the code shown turns them
            // back on.
            sx_clForm.button_Save.Visible = false;
            sx_clForm.contextMenuStrip1.Visible = false;
        }

        //2.3.0.0・フォーム表示判定
        public static int GetCommandCount()
        {
            // Reads the form without a null check, so SetForm must have been called first.
            return sx_clForm.listView1.Items.Count;
        }
    }
}
