/*
 * Drives a developer form through static methods that all act on one registered Form_Debug
 * instance. SetForm stores that instance. Show, Hide, Init and the tree popup return quietly while
 * it is unset, but most tree, movie and point methods use it without a check. Reset_EntyTree walks
 * the viewer's entity hierarchy into treeView1, and the click and popup handlers read the entity
 * id back from each node's Tag, where -1 marks the root. The other methods export the executable
 * folder into a zip through Apli_Zip, drive movie recording through Apli_Movie while keeping the
 * recording buttons consistent, and create test points.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    class FormControl_Debug
    {
        //############################################################################
        //	プロパティ
        //############################################################################
        private static Form_Debug sx_clForm = null;

        //////////////////////////////////////////////////////////////////////////
        // Public関数
        //////////////////////////////////////////////////////////////////////////

        /******************************************************************
        *	フォームコントロールクラス	SetForm
        *	内容：フォーム設定
        *   引数：Form_Debug clForm	フォーム
        *	返値：なし
        *******************************************************************/
        unsafe public static void SetForm(Form_Debug clForm)
        {
            //メンバへ設定
            sx_clForm = clForm;
        }
        /******************************************************************
		*	フォームコントロールクラス	GetForm
        *	内容：フォーム取得
        *   引数：なし
        *	返値：フォーム
        *******************************************************************/
        unsafe public static Form_Debug GetForm()
        {
            // Returns whatever SetForm last stored, which is null before the first call.
            return sx_clForm;
        }

        /******************************************************************
		*	フォームコントロールクラス	Show
        *	内容：表示
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void Show()
        {
            if (sx_clForm == null)
            {
                return;
            }

            //非表示なら表示する
            if (!sx_clForm.Visible)
            {
                // A hidden form is shown owned by the main frame form, so it stays above that
                // window. An already visible form only takes focus.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                //フォーカスを合わせる。
                sx_clForm.Focus();
            }
        }

        /******************************************************************
		*	フォームコントロールクラス	Init
        *	内容：初期化（コンストラクタで実施できない処理のみ）
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // Selects the first tab, then resets Apli_Movie and the movie controls through
            // Movie_Init.
            sx_clForm.tabControl1.SelectedIndex = 0;

            //動画関連
            FormControl_Debug.Movie_Init();
        }

        /******************************************************************
		*	フォームコントロールクラス	Hide
        *	内容：非表示
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void Hide()
        {
            if (sx_clForm == null)
            {
                return;
            }

            if (sx_clForm.Visible)
            {
                sx_clForm.Hide();
            }
        }

        /******************************************************************
		*	フォームコントロールクラス	Reset_EntyTree
        *	内容：形状ツリー再作成
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void Reset_EntyTree()
        {
            // Rebuilds the tree from scratch. SetForm must have run first, since sx_clForm is used
            // here without a null check.
            sx_clForm.treeView1.Nodes.Clear();

            //ルートを作る
            TreeNode clTreeNode = sx_clForm.treeView1.Nodes.Add("Set");
            // Tag -1 marks the Set root node, which treeView1_Click and the popup handlers ignore.
            clTreeNode.Tag = -1;
            clTreeNode.ImageIndex = 0;
            clTreeNode.SelectedImageIndex = 0;

            string sText;
            int iRootEnty;
            int iEnty;
            int iParentEnty;
            int iNextEnty;
            int iChildEnty;

            VVL_AnsiString clSpaceName = new VVL_AnsiString();
            VVL_AnsiString clEntyName = new VVL_AnsiString();
            VVL_AnsiString clGroupName = new VVL_AnsiString();
            VVL_AnsiString clEntyTypeName = new VVL_AnsiString();
            VVL_DATA_OBJECT_TYPE eDataObjType = default(VVL_DATA_OBJECT_TYPE);
            int iErr;

            //########################################################################
            //属性へ展開
            //########################################################################
            int iMdlEnty;
            int iPmiEnty;
            int iRcEnty;
            int iSymEnty;
            // Fetches the top entities of the four spaces through pointers. A space whose value is
            // -1 is skipped below.
            VenusViewer.VVL_ViewManage.GetRendInfoEx(&iMdlEnty, &iPmiEnty, &iRcEnty, &iSymEnty);
            // Each pass picks one space entity in a fixed order (model, PMI, R, exploded), so the
            // spaces appear under Set in that order. The default branch is never reached for ii 0
            // to 3.
            for (int ii = 0; ii < 4; ii++)
            {
                switch (ii)
                {
                    case 0:
                        //モデル空間を「Set」直下に表示する
                        iEnty = iMdlEnty;
                        break;
                    case 1:
                        //PMI空間を「Set」直下に表示する
                        iEnty = iPmiEnty;
                        break;
                    case 2:
                        //R利空間を「Set」直下に表示する
                        iEnty = iRcEnty;
                        break;
                    case 3:
                        //分解空間を「Set」直下に表示する
                        iEnty = iSymEnty;
                        break;
                    default:
                        continue;
                }
                if (iEnty == -1)
                {
                    continue;
                }

                // iRootEnty remembers the space entity so the upward climb below knows where to
                // stop.
                iRootEnty = iEnty;

                //ルートコンポーネントを追加する
                TreeNode clRootCompoNode = clTreeNode.Nodes.Add("MdlEnty");
                clRootCompoNode.Tag = iEnty;
                clRootCompoNode.ImageIndex = 0;
                clRootCompoNode.SelectedImageIndex = 0;

                //表示エンティティがあったら。
                VVL_Entity.GetFirstChild(iEnty, &iChildEnty);
                // A space with no children keeps only its MdlEnty node.
                if (iChildEnty != -1)
                {
                    //処理中以外のエンティティが見つかるまで繰り返す
                    bool bEnty = false;
                    // Pre-order walk without recursion: descend to the first child if there is
                    // one, else move to the next brother, else climb through parents until one has
                    // a next brother. The tree cursor moves in step with iEnty, so each node lands
                    // at the right depth. Example: a space S with children A (which has child A1)
                    // and B adds A, then A1. A1 has no child or brother, so the walk climbs to A
                    // and adds A's brother B beside A.
                    while (true)
                    {
                        VVL_Entity.GetFirstChild(iEnty, &iChildEnty);
                        if (iChildEnty == -1)
                        {
                            //同階層次があるか
                            while (true)
                            {
                                // A brother is added as a sibling of the current node, under its
                                // parent, and becomes the current node. The outer loop then tries
                                // to descend into it.
                                VVL_Entity.GetNextBrother(iEnty, &iNextEnty);
                                if (iNextEnty != -1)
                                {
                                    //追加する
                                    iEnty = iNextEnty;
                                    VVL_ENTYTYPE eEntyType2;
                                    VVL_ENTYTYPE_MJR eMajorType;
                                    VVL_ENTYTYPE_MNR eMinorType;
                                    VVL_Entity.GetType
                                    (
                                        iEnty,
                                        &eEntyType2,
                                        &eMajorType,
                                        &eMinorType
                                    );
                                    // The buffers are cleared before each lookup, so a lookup that
                                    // writes nothing does not carry the previous entity's text
                                    // into this label.
                                    clGroupName.sString = "";
                                    clSpaceName.sString = "";
                                    clEntyName.sString = "";
                                    clEntyTypeName.sString = "";
                                    VVL_Entity.GetGroupName		(iEnty, clGroupName);
                                    VVL_Entity.GetSpaceName		(iEnty, clSpaceName);
                                    VVL_Entity.GetEntyTypeName	(eEntyType2, clEntyTypeName);
                                    VVL_Entity.GetEntyName		(iEnty, clEntyName);
                                    // The label is type name, entity name, group name, Major and
                                    // Minor types, then the entity id after a colon.
                                    sText = string.Format("{0} {1} {2} Major={3} Minor={4} : {5}",
                                        clEntyTypeName.sString,
                                        clEntyName.sString,
                                        clGroupName.sString,
                                        eMajorType.ToString(),
                                        eMinorType.ToString(),
                                        iEnty.ToString());

                                    //Noteがあれば付け足す
                                    iErr = VVL_ReadData.GetNote(iEnty, &eDataObjType, clEntyName, null, null, null, null);
                                    if (iErr == (int)VVL_RC.SUCCESS)
                                    {
                                        sText += " ";
                                        sText += eDataObjType.ToString();
                                        sText += " ";
                                        sText += clEntyName.sString;
                                    }

                                    TreeNode clTreeNode2 = clRootCompoNode.Parent.Nodes.Add(sText);
                                    clTreeNode2.Tag = iEnty;

                                    clRootCompoNode = clTreeNode2;

                                    break;
                                }
                                else
                                {
                                    // With no brother, the walk climbs one level. Reaching the
                                    // space entity, either as the parent or as the entity itself,
                                    // means the whole space has been visited and the walk ends.
                                    VVL_Entity.GetParent(iEnty, &iParentEnty);
                                    if (iParentEnty == iRootEnty || iEnty == iRootEnty)
                                    {
                                        bEnty = true;
                                        break;
                                    }

                                    iEnty = iParentEnty;

                                    // The tree cursor climbs with the entity, so a brother found
                                    // higher up is added at the matching depth.
                                    clRootCompoNode = clRootCompoNode.Parent;
                                }
                            }

                            // bEnty carries the end of the walk out of the inner loop so the outer
                            // loop stops too.
                            if (bEnty)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // Descending: the first child becomes the current entity and gets a
                            // node under the current node, tagged with its id.
                            iEnty = iChildEnty;

                            //追加する
                            VVL_ENTYTYPE eEntyType2;
                            VVL_ENTYTYPE_MJR eMajorType;
                            VVL_ENTYTYPE_MNR eMinorType;
                            VVL_Entity.GetType
                            (
                                iEnty,
                                &eEntyType2,
                                &eMajorType,
                                &eMinorType
                            );
                            clGroupName.sString = "";
                            clSpaceName.sString = "";
                            clEntyName.sString = "";
                            clEntyTypeName.sString = "";
                            VVL_Entity.GetGroupName		(iEnty, clGroupName);
                            VVL_Entity.GetSpaceName		(iEnty, clSpaceName);
                            VVL_Entity.GetEntyTypeName	(eEntyType2, clEntyTypeName);
                            VVL_Entity.GetEntyName		(iEnty, clEntyName);
                            sText = string.Format("{0} {1} {2} Major={3} Minor={4} : {5}",
                                clEntyTypeName.sString,
                                clEntyName.sString,
                                clGroupName.sString,
                                eMajorType.ToString(),
                                eMinorType.ToString(),
                                iEnty.ToString());

                            //Noteがあれば付け足す
                            iErr = VVL_ReadData.GetNote(iEnty, &eDataObjType, clEntyName, null, null, null, null);
                            if (iErr == (int)VVL_RC.SUCCESS)
                            {
                                sText += " ";
                                sText += eDataObjType.ToString();
                                sText += " ";
                                sText += clEntyName.sString;
                            }

                            TreeNode clTreeNode2 = clRootCompoNode.Nodes.Add(sText);
                            clTreeNode2.Tag = iChildEnty;

                            clRootCompoNode = clTreeNode2;
                        }
                    }
                }
            }
        }

        /******************************************************************
		*	フォームコントロールクラス	treeView1_Click
        *	内容：ツリークリックイベント
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void treeView1_Click(TreeNode clSelect)
        {
            int iEnty;

            // The text box is cleared first, so selecting nothing or the Set root leaves it empty.
            sx_clForm.richTextBox1.Text = "";
            if (clSelect == null)
            {
                return;
            }
            // The Tag holds the entity id set by Reset_EntyTree. The value -1 is the Set root,
            // which has no entity data.
            iEnty = (int)clSelect.Tag;
            if (iEnty == -1)
            {
                return;
            }
            
            VVL_AnsiString	clEntyName	= new VVL_AnsiString();
            VVL_AnsiString	clFuncCode	= new VVL_AnsiString();
            VVL_AnsiString	clMemberName =new VVL_AnsiString();

            //Entityクラスデータを取得する  
            VVL_Entity.GetInfo(iEnty, clEntyName);

            string sData = clEntyName.sString;
            // GetInfo fills clEntyName with comma-separated fields. Each comma becomes a line
            // break so every field gets its own line; for example, "a,b" shows as a and b on two
            // lines.
            sData = sData.Replace(",", "\n");

            //メンバデータ
            int iErr = VVL_ReadData_XML_Bridge.GetMemberData
            (
                iEnty,
                null, null,
                null, clMemberName, null,
                null, null, null
            );
            // Member data and log data are appended only when their lookups return SUCCESS, so
            // entities without them show just the GetInfo fields.
            if (iErr == (int)VVL_RC.SUCCESS)
            {
                sData += string.Format("MemberData {0}\n", clMemberName.sString);
            }

            //ログデータ
            int iProductNo;
            // The product number is written into iProductNo through its address.
            iErr = Bridge_Library.Apli_LogData.GetLogData(iEnty, clFuncCode, &iProductNo);
            if (iErr == (int)VVL_RC.SUCCESS)
            {
                sData += string.Format("LogData {0} {1}\n", clFuncCode.sString, iProductNo);
            }

            sx_clForm.richTextBox1.Text = sData;
        }

        /******************************************************************
		*	フォームコントロールクラス	EntyTree_Popup_Show
        *	内容：ツリーポップアップ 表示クリックイベント
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void EntyTree_Popup_Show()
        {
            EntyTree_Popup_ShowControl(true);
        }

        /******************************************************************
		*	フォームコントロールクラス	EntyTree_Popup_NoShow
        *	内容：ツリーポップアップ 非表示クリックイベント
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void EntyTree_Popup_NoShow()
        {
            EntyTree_Popup_ShowControl(false);
        }

        /******************************************************************
		*	フォームコントロールクラス	EntyTree_Popup_ShowControl
        *	内容：ツリーポップアップ 表示制御
        *   引数：bool bShow	true:表示 false:非表示
        *	返値：なし
        *******************************************************************/
        unsafe private static void EntyTree_Popup_ShowControl(bool bShow)
        {
            // Each guard returns silently: no registered form, no selected node, a node without a
            // Tag, or the Set root tagged -1.
            if (sx_clForm == null)
            {
                return;
            }

            TreeNode clSelect = sx_clForm.treeView1.SelectedNode;
            if (clSelect == null)
            {
                return;
            }

            if (clSelect.Tag == null)
            {
                return;
            }

            int iEnty = (int)clSelect.Tag;
            if (iEnty == -1)
            {
                return;
            }

            // Switches the entity's visibility, then redraws the main view so the change appears
            // at once.
            if (bShow)
            {
                VVL_Entity.Show(iEnty, 1);
            }
            else
            {
                VVL_Entity.NoShow(iEnty, 1);
            }

            //再描画する
            Bridge_Library.Apli_MainView.Redraw();
        }

        /******************************************************************
		*	フォームコントロールクラス	ExportViewerLight
        *	内容：データ一体型ビューアデータ出力
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        static public void ExportViewerLight()
        {
            // Requires a Data folder next to the executable holding Data.vns or Data.vnp. If
            // either file exists the check passes; otherwise a warning is shown and nothing is
            // saved.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe), "Data")) ||
                 (!System.IO.File.Exists(System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe), "Data", "Data.vns")) &&
                  !System.IO.File.Exists(System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe), "Data", "Data.vnp"))))
            {
                MessageBox.Show("Exeと同階層に「Data」フォルダおよびその中に「Data.vns/Data.vnp/Data.vnb」ファイルをセットしてください。", "警告"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var sfd = new SaveFileDialog())
            {
                sfd.FileName = "Data.dat";
                sfd.InitialDirectory = Apli_Plan.GetCurDialogPath();

                sfd.Filter = "データ一体型ビューアデータファイル(*.dat)|*.dat";
                sfd.FilterIndex = 1;
                sfd.Title = "名前を付けて保存";
                // RestoreDirectory puts the current directory back after the dialog closes.
                // CheckFileExists false lets the user name a new file, while the folder must still
                // exist.
                sfd.RestoreDirectory = true;
                sfd.CheckFileExists = false;
                sfd.CheckPathExists = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Stores the chosen path through Apli_Plan, whose GetCurDialogPath supplies
                    // the initial folder of the save dialogs here.
                    Apli_Plan.SetCurDialogPath(sfd.FileName);

                    var iErr = ExportViewerLightData(sfd.FileName);

                    // On success the user is told, and the status bar and batch form are
                    // refreshed. Any other result shows a warning.
                    if (iErr == VVL_RC.SUCCESS)
                    {
                        MessageBox.Show("出力しました。");
                        FormControl_MainFrame.SetStatusText("保存しました。");
                        FormControl_Batch.Form_Init();
                    }
                    else
                    {
                        MessageBox.Show("保存に失敗しました。", "警告"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }
        /// <summary>
        /// Packs every file under the executable's folder into sSavePath.
        /// ExportViewerLightData_SetPath builds two parallel lists: index i of asFolders is the
        /// folder, relative to the executable folder, of the file at index i of asPathes. SUCCESS
        /// is returned whenever Zip returns; exceptions from the file walk or Zip reach the caller.
        /// </summary>
        static public VVL_RC ExportViewerLightData(string sSavePath)
        {
            var clFolders = new ArrayList();
            var clPathes = new ArrayList();

            var sExePath = Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.Exe);
            ExportViewerLightData_SetPath(sExePath, sExePath, ref clFolders, ref clPathes);

            var asFolders = (string[])clFolders.ToArray(typeof(string));
            var asPathes = (string[])clPathes.ToArray(typeof(string));

            Apli_Zip.Zip(sSavePath, "ZIP_PASSWORD_PLACEHOLDER", asFolders, asPathes);

            return VVL_RC.SUCCESS;
        }
        /// <summary>
        /// Recursive depth-first collection: first the files of sCurPath, then each subfolder in
        /// the order GetDirectories returns them. clFolders and clPathes grow in lockstep, one
        /// entry each per file.
        /// </summary>
        public static void ExportViewerLightData_SetPath(string sTopPath, string sCurPath, ref ArrayList clFolders, ref ArrayList clPathes)
        {
            //現フォルダ内のファイルを収集する。
            var asFiles = System.IO.Directory.GetFiles(sCurPath, "*.*", System.IO.SearchOption.TopDirectoryOnly);
            foreach (var sPath in asFiles)
            {
                // The folder name is sCurPath with the sTopPath prefix removed. The top folder
                // gives an empty string; with top C:\App, the folder C:\App\Data gives \Data,
                // keeping its leading separator.
                string sName = sCurPath.Substring(sTopPath.Length);
                clFolders.Add(sName);
                clPathes.Add(sPath);
            }

            //サブフォルダを特定する
            var asSubFolders = System.IO.Directory.GetDirectories(sCurPath, "*", System.IO.SearchOption.TopDirectoryOnly);
            foreach(var sFolder in asSubFolders)
            {
                //サブフォルダ内を収集する
                ExportViewerLightData_SetPath(sTopPath, sFolder, ref clFolders, ref clPathes);
            }
        }

        //動画クリア
        public static void Movie_Init()
        {
            // Resets Apli_Movie, then restores the defaults: compression on, 30 frames per second,
            // and the idle button state (start and clear enabled, stop disabled).
            Apli_Movie.Movie_Init();

            sx_clForm.chk_Compress.Checked = true;
            sx_clForm.text_FramePerSec.Text = "30";

            sx_clForm.btn_MovieOn.Enabled = true;
            sx_clForm.btn_MovieOff.Enabled = false;
            sx_clForm.btn_ImageClear.Enabled = true;
        }

        //動画終了(エンドループで実施)
        unsafe public static void Movie_Term()
        {
            Apli_Movie.Movie_Term();
        }

        //動画 録画開始
        public static void Movie_On()
        {
            // The buttons switch to the recording state only when MovieState(true) returns
            // SUCCESS, so a failed start leaves start and clear usable. Clear stays disabled while
            // recording.
            int rc = Apli_Movie.MovieState(true);
            if (rc == (int)VVL_RC.SUCCESS)
            {
                sx_clForm.btn_MovieOn.Enabled = false;
                sx_clForm.btn_MovieOff.Enabled = true;
                sx_clForm.btn_ImageClear.Enabled = false;
            }
        }

        //動画 録画終了
        unsafe public static void Movie_Off()
        {
            // Stopping restores the idle button state whatever MovieState returns.
            Apli_Movie.MovieState(false);

            sx_clForm.btn_MovieOn.Enabled = true;
            sx_clForm.btn_MovieOff.Enabled = false;
            sx_clForm.btn_ImageClear.Enabled = true;
        }

        //動画 録画済時間表示
        public static void Movie_SetRecordingime(string sString)
        {
            sx_clForm.label_RecordingTime.Text = sString;
        }

        //動画 動画画像クリア
        unsafe public static void Movie_ClearImage()
        {
            // Only a Yes answer clears the recorded images; No leaves them.
            if (MessageBox.Show("現在の録画内容をクリアしますか？", "警告"
                                    , MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Apli_Movie.Movie_ClearTempImage();
            }
        }

        //センサ操作動画待機
        public static void btn_SeishiMovie_Click()
        {
            // Both text boxes must hold integers, since int.Parse throws FormatException
            // otherwise.
            int iSeishiTime = int.Parse(sx_clForm.text_SeishiTime.Text);
            int iFramePerSec = int.Parse(sx_clForm.text_FramePerSec.Text);

            // The frame count is the still time times the frame rate; for example, 3 seconds at 30
            // fps gives 90 redraws.
            int iCnt = iSeishiTime * iFramePerSec;

            for (int ii = 0; ii < iCnt; ii++)
            {
                //静止時間分のフレームを描画する
                Apli_View.Redraw();
            }
        }

        //動画作成
        unsafe public static void Movie_Create()
        {
            int viFileCnt;
            // With no recorded files there is nothing to encode, so the user is told and no dialog
            // opens.
            Apli_Movie.Movie_GetFileCnt(out viFileCnt);
            if (viFileCnt == 0)
            {
                MessageBox.Show("録画されていません。");
                return;
            }

            using (var sfd = new SaveFileDialog())
            {
                sfd.FileName = "temp.avi";
                sfd.InitialDirectory = Apli_Plan.GetCurDialogPath();

                sfd.Filter = "動画ファイル(*.avi)|*.avi";
                sfd.FilterIndex = 1;
                sfd.Title = "名前を付けて保存";

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    Apli_Plan.SetCurDialogPath(sfd.FileName);

                    // The frame rate and compression setting are read after the user confirms the
                    // dialog, so their values at that moment are used.
                    int iFPS = int.Parse(sx_clForm.text_FramePerSec.Text);
                    bool bCompress = sx_clForm.chk_Compress.Checked;
                    string sPath = sfd.FileName;

                    Apli_Movie.CreateMovie(bCompress, iFPS, sPath);
                }
            }
        }
        public static int Movie_GetFPS()
        {
            // Parses the frame-rate text box on every call; non-integer text throws
            // FormatException.
            return int.Parse(sx_clForm.text_FramePerSec.Text);
        }




        
        /******************************************************************
		*	開発者用メニュー	btn_CreatePoint_Click
        *	内容：ポイント指定生成ボタン
        *   引数：なし
        *	返値：なし
        *******************************************************************/
        unsafe public static void btn_CreatePoint_Click()
        {
            int iR;
            int iG;
            int iB;
            string[] Temp;

            VVL_DPOINT3 clPoint = new VVL_DPOINT3();
            // text_Vertex must hold x,y,z separated by commas. Any other number of parts returns
            // without creating a point; for example, "1.5,2,0" gives x 1.5, y 2, z 0.
            Temp = sx_clForm.text_Vertex.Text.Split(',');

            //入力値チェック
            if (Temp.Length != 3)
            {
                return;
            }
            clPoint.x = double.Parse(Temp[0]);
            clPoint.y = double.Parse(Temp[1]);
            clPoint.z = double.Parse(Temp[2]);

            // The colour components are parsed as integers and passed to CreatePoint as they are.
            iR = int.Parse(sx_clForm.text_VertexColR.Text);
            iG = int.Parse(sx_clForm.text_VertexColG.Text);
            iB = int.Parse(sx_clForm.text_VertexColB.Text);

            Bridge_Library.Apli_Debug.CreatePoint(clPoint, iR, iG, iB);
            // Redraws so the new point appears at once.
            VenusViewer.VVL_ViewManage.Redraw();
        }
    }
}
