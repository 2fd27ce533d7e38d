/*
 * Runs an interference-check window through static state: one form, its two tree views, combo box
 * and list box, plus parallel lists holding the hit points of the current selection. Form_Init
 * rebuilds tree 1 from each member's hit data, filtered by three check boxes, and builds the
 * sorted distance rows for the list box. Clicking a tree-1 leaf fills tree 2 with the members it
 * touches. Clicking a tree-2 node loads their hit points, draws sprites and moves the view, and
 * Button1Click steps through those points. OutPutHitReportImage replays these clicks with the
 * batch flag set and saves one JPEG per point.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using VenusViewer;
using Bridge_Library;


namespace Viewer
{
    /// <summary>
    /// Every field and method is static, so the class serves one Form_Hit at a time. The trees, the
    /// stored selections and the current-point lists persist across calls until ClearCurHitPoint,
    /// Form_Init or a tree rebuild resets them.
    /// </summary>
    internal class FormControl_Hit
    {
        /// <summary>
        /// このフォームのインスタンス
        /// </summary>
        private static Form_Hit sx_clForm = null;

        /// <summary>
        /// TreeView１
        /// </summary>
        private static TreeView sx_clTreeView1 = null;

        /// <summary>
        /// TreeView２
        /// </summary>
        private static TreeView sx_clTreeView2 = null;

        /// <summary>
        /// ComboBox
        /// </summary>
        private static ComboBox sx_clComboBox = null;

        /// <summary>
        /// ListBox
        /// </summary>
        private static ListBox sx_clListBox = null;

        /// <summary>
        /// 干渉判定ポイント種別
        /// </summary>
        private static ArrayList sx_clHitTypes = new ArrayList();

        /// <summary>
        /// 干渉長さ・被り長さ
        /// </summary>
        private static ArrayList sx_clLengths = new ArrayList();

        /// <summary>
        /// 干渉判定部材１エンティティＩＤ
        /// </summary>
        private static VVL_LONGs sx_vEntyIds1 = new VVL_LONGs();

        /// <summary>
        /// 干渉判定部材２エンティティＩＤ
        /// </summary>
        private static VVL_LONGs sx_vEntyIds2 = new VVL_LONGs();

        /// <summary>
        /// 干渉判定結果（手前側）
        /// </summary>
        private static VVL_DPOINT3s sx_vTotalPnts = new VVL_DPOINT3s();

        /// <summary>
        /// カウンタ（次の干渉点へジャンプする為のカウンタ）
        /// </summary>
        private static int sx_iCnt = 0;

        /// <summary>
        /// 干渉検索件数（干渉していると判定された件数）
        /// </summary>
        private static int sx_iHitIdCnt = 0;

        /// <summary>
        /// ツリー１で選択中のノード
        /// </summary>
        private static TreeNode sx_pSelect1;

        /// <summary>
        /// ツリー２で選択中のノード
        /// </summary>
        private static TreeNode sx_pSelect2;
        
        /// <summary>
        /// バッチ処理中
        /// </summary>
        private static bool sx_bBatchProc = false;

        /// <summary>
        /// オプションをチェックボックスで、ONにしている最中
        /// </summary>
        private static bool sx_bSetOptionProc = false;

        /// <summary>
        /// スプライトを表示するか
        /// </summary>
        private static bool sx_bShowSprite = true;

        /// <summary>
        /// 文字を表示するか
        /// </summary>
        private static bool sx_bShowText = true;

        /// <summary>
        /// 他のモデル表示を行っている
        /// </summary>
        private static bool sx_bOtherShowState = false;
        
        /// <summary>
        /// 干渉距離リスト
        /// </summary>
        private static ArrayList sx_clHitLengthList = new ArrayList();

        /// <summary>
        /// 近傍距離リスト
        /// </summary>
        private static ArrayList sx_clNearLengthList = new ArrayList();

        /// <summary>
        /// 近傍距離リスト（近傍（被りを含まない））
        /// </summary>
        private static ArrayList sx_clNearLengthNearList = new ArrayList();

        /// <summary>
        /// 近傍距離リスト（かぶり）
        /// </summary>
        private static ArrayList sx_clNearLengthOverList = new ArrayList();

        /// <summary>
        /// TreeView1を設定します。
        /// </summary>
        public static void SetTreeView1(TreeView clTreeView)
        {
            // Initialize later rebinds this field to the form's own treeView1, so a view set here
            // only holds until Initialize runs.
            sx_clTreeView1 = clTreeView;
        }

        /// <summary>
        /// TreeView2を設定します。
        /// </summary>
        public static void SetTreeView2(TreeView clTreeView)
        {
            sx_clTreeView2 = clTreeView;
        }

        /// <summary>
        /// ComboBoxを設定します。
        /// </summary>
        public static void SetComboBox(ComboBox clComboBox)
        {
            sx_clComboBox = clComboBox;
        }
        
        /// <summary>
        /// ListBoxを設定します。
        /// </summary>
        public static void SetListBox(ListBox clListBox)
        {
            sx_clListBox = clListBox;
        }

        /// <summary>
        /// スプライトを表示するフラグをセットします。
        /// </summary>
        public static void SetShowSprite(bool bSet)
        {
            sx_bShowSprite = bSet;
            // The parameterless CheckBox3Click applies the new flag at once by switching sprite
            // visibility and redrawing. The CheckBox3Click(bool) overload is a different method
            // that toggles filter option 2.
            CheckBox3Click();
        }

        /// <summary>
        /// 文字を表示するフラグをセットします。
        /// </summary>
        public static void SetShowText(bool bSet)
        {
            sx_bShowText = bSet;
            // CheckBox4Click applies the text flag in the same way, using the text channel of
            // Apli_Sprite.ShowControl.
            CheckBox4Click();
        }

        /// <summary>
        /// 他のモデル表示を行っているフラグをセットします。
        /// </summary>
        public static void SetOtherShowState(bool bSet)
        {
            // Form_ResetShow and TreeView1DblClick read this flag to choose between their two
            // display-restoring branches.
            sx_bOtherShowState = bSet;
        }

        /// <summary>
        /// 現在のカレント干渉情報をクリアします。
        /// </summary>
        private static void ClearCurHitPoint()
        {
            // The jump counter and the five parallel lists are reset together. Button1Click
            // indexes sx_clHitTypes and sx_clLengths with the same sx_iCnt it uses for
            // sx_vTotalPnts, so the lists must stay the same length.
            sx_iCnt = 0;
            sx_clHitTypes.Clear();
            sx_clLengths.Clear();
            sx_vEntyIds1.Clear();
            sx_vEntyIds2.Clear();
            sx_vTotalPnts.Clear();
        }

        /// <summary>
        /// 現在のカレント干渉情報を設定します。
        /// </summary>
        private static void SetCurHitPoint(int iType,
                                           double dLen,
                                           int iEntyId1,
                                           int iEntyId2,
                                           ref VVL_DPOINT3 vPnt)
        {
            // Appends one entry to each parallel list, so index i in every list describes the same
            // point. TreeView2DblClick_V2 passes type 1 for check flag 0 and type 2 for flags 1
            // and 2, and Button1Click later hands that type to Apli_Sprite.Create as the sprite
            // kind.
            sx_clHitTypes.Add(iType);
            sx_clLengths.Add(dLen);
            sx_vEntyIds1.Add(iEntyId1);
            sx_vEntyIds2.Add(iEntyId2);
            sx_vTotalPnts.Add(vPnt);
        }

        /// <summary>
        /// 現在のカレント干渉情報を取得します。
        /// </summary>
        private static void GetCurHitPoint(uint iIndex,
                                            ref VVL_DPOINT3 vPnt)
        {
            if (iIndex < 0)
            {
                return;
            }
            // When the index is out of range the method returns without writing vPnt, so the
            // caller keeps whatever the point already held.
            if (iIndex >= sx_vTotalPnts.nCount)
            {
                return;
            }
            sx_vTotalPnts.Get(iIndex, vPnt);
        }

        /// <summary>
        /// 現在のカレント干渉情報の件数を取得します。
        /// </summary>
        private static uint GetCurHitPointCnt()
        {
            // The point count stands for the whole set of parallel lists. Button1Click and the
            // batch export loop both use it as their bound.
            return sx_vTotalPnts.nCount;
        }

        /// <summary>
        /// エンティティＩＤ取得用モードを返します。
        /// </summary>
        private static int GetSerchMode()
        {
            // Derives the search mode from the three check boxes. Box 1 with box 2 or 3 gives 0,
            // box 1 alone gives 1, and box 2 or 3 without box 1 gives 2. No box gives -1, which
            // makes the tree builder and TreeView1DblClick stop. Example: box 1 off and box 3 on
            // gives 2.
            if (sx_clForm.checkBox1.Checked)
            {
                if (sx_clForm.checkBox2.Checked ||
                    sx_clForm.checkBox3.Checked)
                {
                    return 0;
                }
            }
            if (sx_clForm.checkBox1.Checked &&
                !sx_clForm.checkBox2.Checked &&
                !sx_clForm.checkBox3.Checked)
            {
                return 1;
            }
            if (!sx_clForm.checkBox1.Checked)
            {
                if (sx_clForm.checkBox2.Checked ||
                    sx_clForm.checkBox3.Checked)
                {
                    return 2;
                }
            }
            return -1;
        }

        /// <summary>
        /// 選択されているアイテムを設定します（サイド１）
        /// </summary>
        public static void SetSelectedItem1(string sText)
        {
            // TreeView1Click passes the node text here, including any "(a：b)" suffix that tree 1
            // appends to member leaves.
            sx_clForm.textBox1.Text = sText;
        }

        /// <summary>
        /// 選択されているアイテムを設定します（サイド２）
        /// </summary>
        public static void SetSelectedItem2(string sText)
        {
            sx_clForm.textBox2.Text = sText;
        }

        /// <summary>
        /// 選択されているアイテムを取得します（サイド１）
        /// </summary>
        public static string GetSelectedItem1()
        {
            return sx_clForm.textBox1.Text;
        }

        /// <summary>
        /// 選択されているアイテムを取得します（サイド２）
        /// </summary>
        public static string GetSelectedItem2()
        {
            return sx_clForm.textBox2.Text;
        }

        /// <summary>
        /// このフォームのインスタンスを設定します。
        /// </summary>
        public static void SetForm(Form_Hit clForm)
        {
            // Must run before the other methods. Most of them return early while sx_clForm is
            // null, and Initialize and GetSerchMode dereference it directly.
            sx_clForm = clForm;
        }

        /// <summary>
        /// フォームを初期化します。
        /// </summary>
        public static void Init()
        {
            // Only checks for a form and performs no further setup.
            if (sx_clForm == null)
            {
                return;
            }
        }

        /// <summary>
        /// フォームを表示します。
        /// </summary>
        public static void Show()
        {
            // Centers the form on the primary screen's working area. Example: a 1920-wide area and
            // an 800-wide form give Left = 960 - 400 = 560. The main frame's tabs are turned off,
            // then the form is shown owned by the main form, or just focused if it is already
            // visible.
            if (sx_clForm == null)
            {
                return;
            }
            //モニタの中央へフォーム表示
            sx_clForm.Left = Screen.PrimaryScreen.WorkingArea.Width / 2 - sx_clForm.Width / 2;
            sx_clForm.Top = Screen.PrimaryScreen.WorkingArea.Height / 2 - sx_clForm.Height / 2;

            FormControl_MainFrame.TabOff();
            if (!sx_clForm.Visible)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        /// <summary>
        /// フォームを非表示にします。
        /// </summary>
        public static void Hide()
        {
            if (sx_clForm == null)
            {
                return;
            }
            if (sx_clForm.Visible)
            {
                // Pending window messages are processed before hiding. The main frame is shown
                // again even when this form was already hidden.
                Application.DoEvents();
                sx_clForm.Hide();
            }
            FormControl_MainFrame.Show();
        }

        /// <summary>
        /// 配色を変更します。
        /// </summary>
        /// <param name="tColor1"></param>
        /// <param name="tColor2"></param>
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Only the second color is applied, to panels 1 and 2 and group boxes 2 and 3.
            sx_clForm.panel1.BackColor = tColor2;
            sx_clForm.panel2.BackColor = tColor2;
            sx_clForm.groupBox2.BackColor = tColor2;
            sx_clForm.groupBox3.BackColor = tColor2;
        }

        /// <summary>
        /// 全コントロールを初期化します。
        /// フォーム初期化時にのみ使用します。
        /// </summary>
        public static void Initialize()
        {
            // Binds the static control fields to the form's own controls, so SetForm must already
            // have run; sx_clForm is dereferenced here without a null check. The four distance
            // lists are emptied so that a reopened form starts without old rows.
            sx_clTreeView1 = sx_clForm.treeView1;
            sx_clTreeView2 = sx_clForm.treeView2;
            sx_clComboBox = sx_clForm.comboBox1;
            sx_clListBox = sx_clForm.listBox1;

            sx_clHitLengthList.Clear();
            sx_clNearLengthList.Clear();
            sx_clNearLengthNearList.Clear();
            sx_clNearLengthOverList.Clear();
        }

        /// <summary>
        /// フォームを終了（Destroy）したタイミングで呼ばれるメソッド
        /// </summary>
        public static void FormDestroy()
        {
        }

        /// <summary>
        /// フォームが表示（Show）したタイミングで呼ばれるメソッド
        /// </summary>
        public static void FormShow()
        {
        }

        /// <summary>
        /// フォームを終了（Close）したタイミングで呼ばれるメソッド
        /// </summary>
        public static void FormClose()
        {
            // スプライトを削除
            Apli_Sprite.Clear();
        }

        /// <summary>
        /// フォームを初期化します。
        /// </summary>
        public static void Form_Init()
        {
            // The order matters. All three boxes are checked first, so GetSerchMode returns 0
            // while tree 1 is rebuilt. Next, SetHitInfo fills the distance lists, and only then
            // does SelectListSortItem copy one of them into the list box.
            if (sx_clForm == null)
            {
                return;
            }
            sx_clListBox.Items.Clear();
            sx_clTreeView1.Nodes.Clear();
            sx_clTreeView2.Nodes.Clear();

            // With every box checked, Reset_Tree_Member1 also lets both concrete and non-concrete
            // members pass its material filter.
            sx_clForm.checkBox1.Checked = true;
            sx_clForm.checkBox2.Checked = true;
            sx_clForm.checkBox3.Checked = true;

            SetSelectedItem1("");
            SetSelectedItem2("");

            FormControl_Hit_Reset_Tree_Member1();
            FormControl_Hit_Form_SetHitInfo();

            // SelectListSortItem reads the combo's text, so the label at index 0 decides which
            // distance list fills the list box. Text matching none of the three labels falls back
            // to the hit-distance list.
            sx_clComboBox.SelectedIndex = 0;
            SelectListSortItem();
        }

        /// <summary>
        /// チェック条件が変更されたら干渉判定リストをクリア
        /// </summary>
        public static void Form_Init_SelectedChanged()
        {
            // Does the same as Form_Init but keeps the current check-box states, so the rebuilt
            // tree and lists honor the filter the user has just changed.
            if (sx_clForm == null)
            {
                return;
            }
            sx_clListBox.Items.Clear();
            sx_clTreeView1.Nodes.Clear();
            sx_clTreeView2.Nodes.Clear();

            SetSelectedItem1("");
            SetSelectedItem2("");

            //  近傍距離リストをクリア
            sx_clHitLengthList.Clear();
            sx_clNearLengthList.Clear();
            sx_clNearLengthNearList.Clear();
            sx_clNearLengthOverList.Clear();

            FormControl_Hit_Reset_Tree_Member1();
            FormControl_Hit_Form_SetHitInfo();

            sx_clComboBox.SelectedIndex = 0;
            SelectListSortItem();
        }

        /// <summary>
        /// 他画面から戻ってきた際に、図形の表示を復帰します。
        /// </summary>
        public static void Form_ResetShow()
        {
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sCondition = new VVL_AnsiString();

            // When another model display is active, only MaterialControl runs, with empty column
            // and condition strings. Otherwise every item is shown through ShowControl with mode 1
            // and ShowControl2 for both second-argument values. Either way the main view is reset
            // and redrawn.
            if (sx_bOtherShowState)
            {
                Apli_Data.MaterialControl(244, sColumnName, sCondition);
            }
            else
            {
                sColumnName.sString = "";
                sCondition.sString = "";
                Apli_Data.ShowControl(1, sColumnName, sCondition);
                Apli_Data.ShowControl2(1, 0, -1);
                Apli_Data.ShowControl2(1, 1, -1);
            }
            FormControl_MainView.Mod_View_ResetMainView();
            Apli_View.Redraw();
        }

        /// <summary>
        /// 全部材の干渉情報から干渉距離リスト・近傍距離リストを作成し、干渉点を求めます。
        /// </summary>
        private static unsafe void FormControl_Hit_Form_SetHitInfo()
        {
            // Works in two passes over every member. The first pass records each member's type and
            // key at the member's index. The second pass reads each member's hit records, finds
            // the partner whose key matches, and files a text row into the sorted hit or near
            // list. It also computes and stores the hit point whenever the record lacks one.
            // Finally the near rows are split by material.
            int iFlag;
            bool bNear, bInsert;
            int iRet;
            uint i, j, k, l;
            int iStart, iLength, iLength2, iType, iType1, iType2, iKoukaze;
            uint iCnt;
            int iIndex, iNum, iEntyId1, iEntyId2, iPrm;
            string sText, sKey;
            string[] sValues;
            ArrayList clTypeList = new ArrayList();
            ArrayList clKeyList = new ArrayList();
            ArrayList clHitLengths = new ArrayList();
            ArrayList clNearLengths = new ArrayList();
            ArrayList clNearEntyIds = new ArrayList();
            VVL_LONGs vEntyIds = new VVL_LONGs();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sKeyName = new VVL_AnsiString();
            VVL_AnsiString sMemberKey = new VVL_AnsiString();
            VVL_AnsiString sMemberName = new VVL_AnsiString();
            VVL_AnsiString sMemberType = new VVL_AnsiString();
            VVL_LONGs vLengths = new VVL_LONGs();
            VVL_LONGs vHitTypes = new VVL_LONGs();
            VVL_LONGs vEntyIds1 = new VVL_LONGs();
            VVL_LONGs vEntyIds2 = new VVL_LONGs();
            VVL_DPOINT3 vHitPnt = new VVL_DPOINT3();
            VVL_DPOINT3 vPnt = new VVL_DPOINT3();
            VVL_DPOINT3s vHitPnts = new VVL_DPOINT3s();
            VVL_DPOINT3s vOutPnts = new VVL_DPOINT3s();
            VVL_TStringList sKeys = new VVL_TStringList();

            //  各リスト変数初期化
            sx_clHitLengthList.Clear();
            sx_clNearLengthList.Clear();
            sx_clNearLengthNearList.Clear();
            sx_clNearLengthOverList.Clear();

            //  全部材を取得
            sColumnName.sString = "";
            // An empty column name fetches every member. A nonzero return ends the method with all
            // four lists left empty.
            iRet = Apli_SerchTable.GetAll(sColumnName, vEntyIds);
            if (iRet != 0)
            {
                return;
            }
            iCnt = vEntyIds.nCount;

            //  各部材の種別とキーを取得
            for (i = 0; i < iCnt; i++)
            {
                // A member whose data can't be read gets type -1 and an empty key, so clTypeList
                // and clKeyList stay aligned with vEntyIds. Type -1 is later excluded from partner
                // matching.
                iRet = VVL_ReadData_XML_Bridge.GetMemberData(vEntyIds.Get(i), &iType, null, sKeyName, null, null, null, null, null);
                if (iRet == 0)
                {
                    clTypeList.Add(iType);
                    clKeyList.Add(sKeyName.sString);
                }
                else
                {
                    clTypeList.Add(-1);
                    clKeyList.Add("");
                }
            }

            for (i = 0; i < iCnt; i++)
            {
                // The buffers are reused for each member and must be cleared, or records from the
                // previous member would be mixed in.
                vLengths.Clear();
                vHitTypes.Clear();
                vHitPnts.Clear();
                vEntyIds1.Clear();
                vEntyIds2.Clear();
                sKeys.Clear();
                iEntyId1 = vEntyIds.Get(i);
                // HIT_BOTH asks for both near and hit records. Entry j of vEntyIds1, vEntyIds2,
                // vHitTypes, vLengths, vHitPnts and sKeys together describe one record.
                iRet = VVL_ReadData_XML_Bridge.GetMemberHitData(iEntyId1, (int)BL_HIT_TYPE.HIT_BOTH, null, null, vEntyIds1, vEntyIds2, vHitTypes, vLengths, vHitPnts, sKeys);
                if (iRet != 0)
                {
                    continue;
                }
                // The member's own key and name label every row it produces, and iType1 feeds the
                // iKoukaze choice below.
                iRet = VVL_ReadData_XML_Bridge.GetMemberData(iEntyId1, &iType1, null, sMemberKey, sMemberName, null, null, null, null);
                for (j = 0; j < sKeys.nCount; j++)
                {
                    sKey = sKeys.Get(j);
                    iNum = 0;
                    //  キーの番号から検索開始位置を決める
                    sValues = sKey.Split(new char[] { 'M' });
                    if (sValues == null || sValues.Length != 2 || !int.TryParse(sValues[1], out iNum))
                    {
                        iNum = 0;
                    }
                    else
                    {
                        iNum--;
                    }
                    for (l = 0; l < iCnt; l++)
                    {
                        // The modulo wraps the scan so that each member is visited once. Example:
                        // with 20 members and a start of 18, the indices run 18, 19, 0, 1 and so
                        // on up to 17.
                        iIndex = (iNum + (int)l) % (int)iCnt;
                        iEntyId2 = vEntyIds.Get((uint)iIndex);
                        iType2 = (int)clTypeList[iIndex];
                        // A partner must have readable data and a key equal to the record's key.
                        // Every branch after a match ends in break, so each record yields at most
                        // one row.
                        if (iType2 == -1 || sKey != (string)clKeyList[iIndex])
                        {
                            continue;
                        }
                        bNear = false;
                        bInsert = false;
                        iLength = vLengths.Get(j);
                        // The row holds the length in mm, a comma, the member's key, a block of
                        // padding and the member's name. ComboBox1Change later takes the text
                        // after the last ASCII space in this row as the member name.
                        sText = String.Format("{0}mm,{1}   　　　　　　　              {2}", vLengths.Get(j), sMemberKey.sString, sMemberName.sString);
                        // Near rows are kept in ascending length. clNearLengths mirrors them with
                        // the integer lengths used for comparison, and clNearEntyIds with the
                        // owning member ID used for the material split at the end.
                        if (vHitTypes.Get(j) == (int)BL_HIT_TYPE.HIT_NEAR)
                        {
                            //  近傍距離は短い順に並べる
                            if (sx_clNearLengthList.Count == 0)
                            {
                                sx_clNearLengthList.Add(sText);
                                clNearLengths.Add(iLength);
                                clNearEntyIds.Add(iEntyId1);
                            }
                            else
                            {
                                iStart = 0;
                                // Because the list is ascending, a length greater than the middle
                                // value can only be inserted from the middle onward, which halves
                                // the scan. Example: for [2,5,9,14] and a new length of 10, the
                                // middle value is 9, so the scan starts at index 2 and the new row
                                // goes in before 14. Equal lengths go after existing ones because
                                // the test is strict.
                                if (iLength > (int)clNearLengths[clNearLengths.Count / 2])
                                {
                                    iStart = clNearLengths.Count / 2;
                                }
                                for (k = (uint)iStart; k < sx_clNearLengthList.Count; k++)
                                {
                                    iLength2 = (int)clNearLengths[(int)k];
                                    if (iLength < iLength2)
                                    {
                                        sx_clNearLengthList.Insert((int)k, sText);
                                        clNearLengths.Insert((int)k, iLength);
                                        clNearEntyIds.Insert((int)k, iEntyId1);
                                        bInsert = true;
                                        break;
                                    }
                                }
                                if (!bInsert)
                                {
                                    sx_clNearLengthList.Add(sText);
                                    clNearLengths.Add(iLength);
                                    clNearEntyIds.Add(iEntyId1);
                                }
                            }
                            bNear = true;
                        }
                        else if (vHitTypes.Get(j) == (int)BL_HIT_TYPE.HIT_HIT)
                        {
                            //  干渉距離は長い順に並べる
                            if (sx_clHitLengthList.Count == 0)
                            {
                                sx_clHitLengthList.Add(sText);
                                clHitLengths.Add(iLength);
                            }
                            else
                            {
                                // Hit rows are kept in descending order, with the mirrored
                                // half-scan. Example: for [30,20,12,4] and a new length of 15, 15
                                // is not below the middle value 12, so the scan starts at 0 and
                                // the row goes in at index 2, giving [30,20,15,12,4].
                                iStart = 0;
                                if (iLength < (int)clHitLengths[clHitLengths.Count / 2])
                                {
                                    iStart = clHitLengths.Count / 2;
                                }
                                for (k = (uint)iStart; k < sx_clHitLengthList.Count; k++)
                                {
                                    iLength2 = (int)clHitLengths[(int)k];
                                    if (iLength > iLength2)
                                    {
                                        sx_clHitLengthList.Insert((int)k, sText);
                                        clHitLengths.Insert((int)k, iLength);
                                        bInsert = true;
                                        break;
                                    }
                                }
                                if (!bInsert)
                                {
                                    sx_clHitLengthList.Add(sText);
                                    clHitLengths.Add(iLength);
                                }
                            }
                        }
                        //  干渉点が求まっていれば何もしない
                        vHitPnts.Get(j, vPnt);
                        // A point counts as already computed when none of its coordinates equals
                        // double.MaxValue. In that case the search for this record ends with its
                        // row filed and no new point.
                        if (VVL_VV.EQ(vPnt.x, double.MaxValue) != VVL_IS.VVL_TRUE &&
                            VVL_VV.EQ(vPnt.y, double.MaxValue) != VVL_IS.VVL_TRUE &&
                            VVL_VV.EQ(vPnt.z, double.MaxValue) != VVL_IS.VVL_TRUE)
                        {
                            break;
                        }
                        // iKoukaze is 0 when both member types are 0, 1 when both are 1, and 2 for
                        // any other pair. Example: types 0 and 1 give 2.
                        if (iType1 == 0 && iType2 == 0)
                        {
                            iKoukaze = 0;
                        }
                        else if (iType1 == 1 && iType2 == 1)
                        {
                            iKoukaze = 1;
                        }
                        else
                        {
                            iKoukaze = 2;
                        }
                        // Near records request the point with flag 1 and hit records with flag 0.
                        if (bNear)
                        {
                            iFlag = 1;
                        }
                        else
                        {
                            iFlag = 0;
                        }
                        Apli_HitCheck.GetHitPnt(iEntyId1, iEntyId2, vEntyIds1.Get(j), vEntyIds2.Get(j),
                                                iType1, iType2, iKoukaze, iFlag, &iPrm, vOutPnts);
                        // For a hit record whose first request reports iPrm 0, the request is
                        // repeated with flag 1. Unless iPrm ends as 1, nothing is stored for the
                        // record.
                        if (iPrm == 0 && !bNear)
                        {
                            Apli_HitCheck.GetHitPnt(iEntyId1, iEntyId2, vEntyIds1.Get(j), vEntyIds2.Get(j),
                                                    iType1, iType2, iKoukaze, 1, &iPrm, vOutPnts);
                        }
                        if (iPrm != 1)
                        {
                            break;
                        }
                        // The first output point is written back into record j of the member, so
                        // later reads of the hit data return a computed point and skip this step.
                        vOutPnts.Get(0u, vHitPnt);
                        VVL_ReadData_XML_Bridge.ModMemberHitData(iEntyId1, (int)j, vHitPnt);
                        break;
                    }
                }
            }

            //  近傍距離リストを近傍とかぶりに振り分ける
            for (i = 0; i < clNearEntyIds.Count; i++)
            {
                // clNearEntyIds stays index-aligned with sx_clNearLengthList, so each row's owning
                // member decides its bucket. Members whose type string contains the concrete
                // material entry go to the cover list, and the rest go to the near-only list. Both
                // keep the ascending order.
                VVL_ReadData_XML_Bridge.GetMemberData((int)clNearEntyIds[(int)i], null, null, null, null, sMemberType, null, null, null);
                if (sMemberType.sString.IndexOf("材質=コンクリート") >= 0)
                {
                    sx_clNearLengthOverList.Add(sx_clNearLengthList[(int)i]);
                }
                else
                {
                    sx_clNearLengthNearList.Add(sx_clNearLengthList[(int)i]);
                }
            }
        }

        /// <summary>
        /// Rebuilds tree 1 under a single top node tagged -1. For each member with hit data that
        /// passes the mode and check-box filters, a node path is built from its backslash-separated
        /// name. The last node on that path gets a "(type1：type2)" suffix, its entity ID as Tag,
        /// and an image chosen by the two types.
        /// </summary>
        public static unsafe void FormControl_Hit_Reset_Tree_Member1()
        {
            if (sx_clForm == null)
            {
                return;
            }
            bool bLast;
            int iRet;
            uint i, j;
            int iEntyId, iType1, iType2;
            int iSerchMode = 0;
            string sText1, sText2;
            string[] sDivNames = null;
            VVL_LONGs vEntyIds = new VVL_LONGs();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sMemberName = new VVL_AnsiString();
            VVL_AnsiString sMemberType = new VVL_AnsiString();
            TreeNode clEachNode = null;
            TreeNode clHitCheckNode = null;
            TreeNode clParentNode = null;

            // The wait cursor is reset at the end of the method; the early returns below leave it
            // as set here.
            FormControl_MainView.SetCursor_Wait();
            sx_clTreeView1.Nodes.Clear();
            sx_clTreeView2.Nodes.Clear();
            // Both trees are already cleared at this point, so mode -1 (no box checked) leaves
            // them empty.
            iSerchMode = GetSerchMode();
            if (iSerchMode == -1)
            {
                return;
            }

            sColumnName.sString = "";
            iRet = Apli_SerchTable.GetAll(sColumnName, vEntyIds);
            if (iRet != 0)
            {
                return;
            }

            clHitCheckNode = sx_clTreeView1.Nodes.Add("干渉部材");
            clHitCheckNode.ImageIndex = 0;
            clHitCheckNode.SelectedImageIndex = 0;
            clHitCheckNode.Tag = -1;

            for (i = 0; i < vEntyIds.nCount; i++)
            {
                iEntyId = vEntyIds.Get(i);
                // The method treats 0 in either returned type as "none". A member is skipped when
                // both are 0, when iType1 is 0 in mode 1, or when iType2 is 0 in mode 2.
                iRet = VVL_ReadData_XML_Bridge.GetMemberHitData(iEntyId,
                                                          iSerchMode,
                                                          &iType1,
                                                          &iType2,
                                                          null, null, null, null, null, null);
                if (iRet != 0)
                {
                    continue;
                }
                if (iType1 == 0 && iType2 == 0)
                {
                    continue;
                }
                if (iType1 == 0 && iSerchMode == 1)
                {
                    continue;
                }
                if (iType2 == 0 && iSerchMode == 2)
                {
                    continue;
                }
                iRet = VVL_ReadData_XML_Bridge.GetMemberData(iEntyId,
                                                        null, null, null, sMemberName, sMemberType, null, null, null);
                if (iRet != 0)
                {
                    continue;
                }
                // When iType2 is positive, the material decides which box must be on: box 3 for
                // concrete members and box 2 for the rest. Example: with box 2 off, a non-concrete
                // member with a positive iType2 is dropped even if its iType1 is positive.
                if (iType2 > 0)
                {
                    if (sMemberType.sString.IndexOf("材質=コンクリート") >= 0)
                    {
                        if (!sx_clForm.checkBox3.Checked)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (!sx_clForm.checkBox2.Checked)
                        {
                            continue;
                        }
                    }
                }
                FormControl_Hit_Form_DivNames(sMemberName.sString, out sDivNames);
                if (sDivNames == null || sDivNames.Length == 0)
                {
                    continue;
                }
                clParentNode = clHitCheckNode;
                sText1 = "";
                // Walks or creates the path one level at a time. Example: the name "A\B\C" reuses
                // or adds "A" under the top node, then "B", then "C"; new nodes get image 1 and
                // Tag -1. The last node reached becomes the member's leaf.
                for (j = 0; j < sDivNames.Length; j++)
                {
                    sText1 = sDivNames[j];
                    clEachNode = clParentNode.FirstNode;
                    bLast = false;
                    while (clEachNode != null)
                    {
                        if (clEachNode.Text == sText1)
                        {
                            bLast = true;
                            break;
                        }
                        clEachNode = clEachNode.NextNode;
                    }
                    if (bLast)
                    {
                        clParentNode = clEachNode;
                    }
                    else
                    {
                        clParentNode = clParentNode.Nodes.Add(sText1);
                        clParentNode.ImageIndex = 1;
                        clParentNode.SelectedImageIndex = 1;
                        clParentNode.Tag = -1;
                    }
                }
                // The suffix starts with "(". SerchTreeItem and TreeView1DblClick cut node text at
                // the first "(" to recover the bare name.
                sText2 = String.Format("({0}：{1})", iType1, iType2);
                clParentNode.Text = sText1 + sText2;
                clParentNode.Tag = iEntyId;
                // Leaf images: 3 when iType1 is 0, 2 when iType2 is 0, and 4 otherwise.
                // SetImageIndexCheckedHit may then move the leaf to 5, 6 or 7 if every enabled
                // check kind reports the member as checked.
                if (iType1 == 0)
                {
                    clParentNode.ImageIndex = 3;
                    clParentNode.SelectedImageIndex = 3;
                }
                else if (iType2 == 0)
                {
                    clParentNode.ImageIndex = 2;
                    clParentNode.SelectedImageIndex = 2;
                }
                else
                {
                    clParentNode.ImageIndex = 4;
                    clParentNode.SelectedImageIndex = 4;
                }
                SetImageIndexCheckedHit(true,
                                        iEntyId,
                                        ref clParentNode);
            }
            clHitCheckNode.Expand();
            // The stored selections pointed to nodes that have just been removed, so they are
            // reset.
            sx_pSelect1 = null;
            sx_pSelect2 = null;
            FormControl_MainView.ResetCursor();
        }

        /// <summary>
        /// Builds tree 2 from the parallel lists that TreeView1DblClick fills, where index i is one
        /// hit record. Every node's Tag is a "parent,childIdx,child" string; TreeView2DblClick_V2
        /// and HitCheckedProc parse it back. Header and group nodes carry "-1,-1,-1".
        /// </summary>
        private static void FormControl_Hit_Reset_Tree_Member2(TreeView clTreeView,
                                                              ArrayList clHitList,
                                                              ArrayList clHitTypes,
                                                              ArrayList clHitChecks,
                                                              ArrayList clHitParent,
                                                              ArrayList clHitChild,
                                                              ArrayList clHitChildIdx)
        {
            if (sx_clForm == null)
            {
                return;
            }
            bool bLast;
            int i, j;
            int iType, iCheck, iParent, iChild, iChildIdx;

            string sText, sText2;
            string[] sDivNames = null;
            TreeNode clEachNode = null;
            TreeNode clTopNode = null;
            TreeNode clParentNode = null;

            // sx_clTreeView2 is cleared whichever view is passed in; clTreeView only supplies the
            // selected text for the header.
            sx_clTreeView2.Nodes.Clear();
            if (clTreeView.SelectedNode == null)
            {
                sText = "未選択";
            }
            else
            {
                sText = String.Format("「{0}」と干渉している部材", clTreeView.SelectedNode.Text);
            }
            clTopNode = sx_clTreeView2.Nodes.Add(sText);
            clTopNode.ImageIndex = 0;
            clTopNode.SelectedImageIndex = 0;
            clTopNode.Tag = String.Format("{0},{1},{2}", -1, -1, -1); ;

            for (i = 0; i < clHitList.Count; i++)
            {
                sText = (string)clHitList[i];
                iParent = (int)clHitParent[i];
                iChild = (int)clHitChild[i];
                iChildIdx = (int)clHitChildIdx[i];
                iType = (int)clHitTypes[i];
                iCheck = (int)clHitChecks[i];
                FormControl_Hit_Form_DivNames(sText, out sDivNames);
                if (sDivNames == null || sDivNames.Length == 0)
                {
                    continue;
                }
                clParentNode = clTopNode;
                for (j = 0; j < sDivNames.Length; j++)
                {
                    sText2 = sDivNames[j];
                    clEachNode = clParentNode.FirstNode;
                    bLast = false;
                    while (clEachNode != null)
                    {
                        if (clEachNode.Text == sText2)
                        {
                            bLast = true;
                            break;
                        }
                        clEachNode = clEachNode.NextNode;
                    }
                    // Unlike tree 1, the last path segment always gets a new node, so each record
                    // has its own leaf. Example: two records for "X\Y" produce one "X" with two
                    // "Y" leaves.
                    if (bLast && j < sDivNames.Length - 1)
                    {
                        clParentNode = clEachNode;
                    }
                    else
                    {
                        clParentNode = clParentNode.Nodes.Add(sText2);
                        clParentNode.ImageIndex = 1;
                        clParentNode.SelectedImageIndex = 1;
                        clParentNode.Tag = String.Format("{0},{1},{2}", -1, -1, -1); ;
                    }
                }
                clParentNode.Tag = String.Format("{0},{1},{2}", iParent, iChildIdx, iChild);
                // Leaf images: near records get 3, or 6 when the check flag is 1; hit records get
                // 2, or 5; any other type gets 4, or 7. GetAllItem_TreeView collects exactly these
                // six indices as leaves.
                if (iType == (int)BL_HIT_TYPE.HIT_NEAR)
                {
                    clParentNode.ImageIndex = 3;
                    clParentNode.SelectedImageIndex = 3;
                    if (iCheck == 1)
                    {
                        clParentNode.ImageIndex = 6;
                        clParentNode.SelectedImageIndex = 6;
                    }
                }
                else if (iType == (int)BL_HIT_TYPE.HIT_HIT)
                {
                    clParentNode.ImageIndex = 2;
                    clParentNode.SelectedImageIndex = 2;
                    if (iCheck == 1)
                    {
                        clParentNode.ImageIndex = 5;
                        clParentNode.SelectedImageIndex = 5;
                    }
                }
                else
                {
                    clParentNode.ImageIndex = 4;
                    clParentNode.SelectedImageIndex = 4;
                    if (iCheck == 1)
                    {
                        clParentNode.ImageIndex = 7;
                        clParentNode.SelectedImageIndex = 7;
                    }
                }
            }
            clTopNode.Expand();
        }

        /// <summary>
        /// 指定したＩＤを持つツリーへジャンプします。
        /// </summary>
        private static void FormControl_Hit_Form_SerchTreeItem(int iGrpEntyId)
        {
            // Jumping means selecting the node and running TreeView1Click, which rebuilds tree 2
            // for it.
            FormControl_Hit_Form_SerchTreeItem(iGrpEntyId, true);
        }

        /// <summary>
        /// 指定したＩＤを持つツリーを返します。
        /// </summary>
        private static TreeNode FormControl_Hit_Form_GetTreeItem(int iGrpEntyId)
        {
            return FormControl_Hit_Form_SerchTreeItem(iGrpEntyId, false);
        }

        /// <summary>
        /// 指定したＩＤを持つツリーへジャンプします。
        /// または
        /// 指定したＩＤを持つツリーを返します。
        /// </summary>
        private static unsafe TreeNode FormControl_Hit_Form_SerchTreeItem(int iGrpEntyId, bool bSelect)
        {
            if (sx_clForm == null)
            {
                return null;
            }
            int iRet;
            int i;
            bool bLast;
            string sName1, sName2;
            string[] sDivNames = null;
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            TreeNode clTopNode = null;
            TreeNode clParentNode = null;
            TreeNode clEachNode = null;

            // The fifth output slot holds the member name, the same slot Reset_Tree_Member1 splits
            // to build the path.
            iRet = VVL_ReadData_XML_Bridge.GetMemberData(iGrpEntyId,
                                                    null, null, null, sColumnName, null, null, null, null);
            if (iRet != 0)
            {
                return null;
            }
            clTopNode = GetTopNode_TreeView1();
            if (clTopNode == null)
            {
                return null;
            }
            FormControl_Hit_Form_DivNames(sColumnName.sString, out sDivNames);
            if (sDivNames == null)
            {
                return null;
            }
            clParentNode = clTopNode;
            // Descends tree 1 one segment at a time, comparing each segment with node text cut at
            // the first "(" and expanding every level it enters. When a segment is missing the
            // walk stops, and the deepest node reached is returned, which may be the top node
            // itself.
            for (i = 0; i < sDivNames.Length; i++)
            {
                sName1 = sDivNames[i];
                clEachNode = clParentNode.FirstNode;
                bLast = false;
                while (clEachNode != null)
                {
                    sName2 = clEachNode.Text;
                    int pos = sName2.IndexOf("(");
                    if (pos >= 0)
                    {
                        sName2 = sName2.Substring(0, pos);
                    }
                    if (sName2 == sName1)
                    {
                        bLast = true;
                        break;
                    }
                    clEachNode = clEachNode.NextNode;
                }
                if (!bLast)
                {
                    break;
                }
                clParentNode = clEachNode;
                clParentNode.Expand();
            }
            // With bSelect true the node is also selected and TreeView1Click runs, so tree 2 is
            // rebuilt. With false the tree selection is left untouched.
            if (bSelect)
            {
                sx_clTreeView1.SelectedNode = clParentNode;
                TreeView1Click();
                if (sx_clForm.Visible)
                {
                    sx_clTreeView1.Focus();
                }
            }
            return clParentNode;
        }

        /// <summary>
        /// 階層別に名前を分割して返します。
        /// </summary>
        private static void FormControl_Hit_Form_DivNames(string sText, out string[] sDivNames)
        {
            // An empty name yields a one-element array holding "", so the Length == 0 checks in
            // the callers don't catch it.
            sDivNames = sText.Split(new char[] { '\\' });
        }

        /// <summary>
        /// 現在のツリーの名前を返します。
        /// 例）(A/B/CならばCを選択しても"A/B"が返る)                        
        /// </summary>
        /// <param name="iTreeNum">1=サイド１ 2=サイド２</param>
        /// <param name="sOutName">上々位までの階層名</param>
        /// <param name="sOutText">現在見えているツリー名</param>
        /// <param name="iOutImageIdx">レイヤの画像インデックス</param>
        /// <returns></returns>
        private static void FormControl_Hit_Form_GetCurTreeName_UpperPath(int iTreeNum, out string sOutName, out string sOutText, out int iOutImageIdx)
        {
            // Joins the selected node's text with its ancestors' texts, using backslashes and
            // stopping below the top node. Example: with top, A, B and "C(1：2)" selected, sOutName
            // is "A\B\C(1：2)" and sOutText is "C(1：2)". A selected top node yields an empty name,
            // and the image index tells the caller which kind of node it was.
            sOutName = sOutText = "";
            iOutImageIdx = 0;
            if (sx_clForm == null)
            {
                return;
            }
            string sName = "";
            string sText = "";
            TreeNode clSelected = null;
            TreeNode clParent = null;
            TreeNode clTopNode = null;

            if (iTreeNum == 1)
            {
                clTopNode = GetTopNode_TreeView1();
                clSelected = sx_pSelect1;
                if (clSelected == null)
                {
                    return;
                }
                iOutImageIdx = clSelected.ImageIndex;
            }
            else if (iTreeNum == 2)
            {
                clTopNode = GetTopNode_TreeView2();
                clSelected = sx_pSelect2;
                if (clSelected == null)
                {
                    return;
                }
                iOutImageIdx = clSelected.ImageIndex;
            }
            else
            {
                return;
            }
            sText = "";
            sName = "";
            if (clSelected != null)
            {
                clParent = clSelected.Parent;
                sText = clSelected.Text;
                if (clParent != null)
                {
                    sName += clSelected.Text;
                    while (clParent != clTopNode)
                    {
                        if (clParent == null)
                        {
                            break;
                        }
                        if (clParent.Parent == null)
                        {
                            break;
                        }
                        sName = sName.Insert(0, "\\");
                        sName = sName.Insert(0, clParent.Text);
                        clParent = clParent.Parent;
                    }
                }
            }
            sOutName = sName;
            sOutText = sText;
        }

        /// <summary>
        /// TreeView1のトップとなるノードを返します。
        /// </summary>
        public static TreeNode GetTopNode_TreeView1()
        {
            if (sx_clForm == null)
            {
                return null;
            }
            // Each tree holds a single top node at index 0; an empty tree returns null.
            if (sx_clTreeView1.Nodes.Count == 0)
            {
                return null;
            }
            return sx_clTreeView1.Nodes[0];
        }

        /// <summary>
        /// TreeView2のトップとなるノードを返します。
        /// </summary>
        public static TreeNode GetTopNode_TreeView2()
        {
            if (sx_clForm == null)
            {
                return null;
            }
            if (sx_clTreeView2.Nodes.Count == 0)
            {
                return null;
            }
            return sx_clTreeView2.Nodes[0];
        }

        /// <summary>
        /// TreeView1上の全ての要素を返します。
        /// </summary>
        public static void GetAllItem_TreeView1(ref System.Collections.ArrayList clList)
        {
            if (sx_clForm == null)
            {
                return;
            }
            GetAllItem_TreeView(GetTopNode_TreeView1(), ref clList);
        }

        /// <summary>
        /// TreeView2上の全ての要素を返します。
        /// </summary>
        public static void GetAllItem_TreeView2(ref System.Collections.ArrayList clList)
        {
            if (sx_clForm == null)
            {
                return;
            }
            GetAllItem_TreeView(GetTopNode_TreeView2(), ref clList);
        }

        /// <summary>
        /// ツリーを走査し、最下層のノードを返します
        /// </summary>
        private static void GetAllItem_TreeView(TreeNode clNode, ref System.Collections.ArrayList clList)
        {
            // Walks depth-first, parent before children and siblings in order. Only nodes with
            // images 2 to 7 (the leaf kinds) are added; the top node (0) and group nodes (1) are
            // walked through but not added. Starting from a group node therefore returns every
            // leaf under it.
            if (clNode == null)
            {
                return;
            }
            if (clNode.ImageIndex == 3 || clNode.ImageIndex == 6)
            {
                clList.Add(clNode);
            }
            else if (clNode.ImageIndex == 2 || clNode.ImageIndex == 5)
            {
                clList.Add(clNode);
            }
            else if (clNode.ImageIndex == 4 || clNode.ImageIndex == 7)
            {
                clList.Add(clNode);
            }
            foreach (TreeNode clEachNode in clNode.Nodes)
            {
                GetAllItem_TreeView(clEachNode, ref clList);
            }
        }

        /// <summary>
        /// ツリー１がクリックされたタイミング
        /// </summary>
        /// 
        public static void TreeView1Click()
        {
            // sx_pSelect1 must be set before TreeView1DblClick runs, because UpperPath and
            // TreeView2DblClick_V2 read it rather than the tree's SelectedNode. The previously
            // highlighted node gets the tree's default colors back before the new one is painted.
            TreeNode clSelect = null;
            clSelect = sx_clTreeView1.SelectedNode;
            if (clSelect == null)
            {
                SetSelectedItem1("");
                return;
            }
            string sText = clSelect.Text;
            if (sText != "" && sText != null)
            {
                SetSelectedItem1(sText);
            }
            //ツリー選択時の色変更処理
            if (sx_pSelect1 != null)
            {
                sx_pSelect1.BackColor = sx_clTreeView1.BackColor;
                sx_pSelect1.ForeColor = sx_clTreeView1.ForeColor;
            }
            sx_pSelect1 = clSelect;
            sx_pSelect1.EnsureVisible();
            sx_pSelect1.BackColor = SystemColors.Highlight;
            sx_pSelect1.ForeColor = SystemColors.HighlightText;

            TreeView1DblClick();
        }

        /// <summary>
        /// ツリー１がダブルクリックされたタイミング
        /// </summary>
        /// 
        private static unsafe void TreeView1DblClick()
        {
            // Requires a selected node, a valid search mode, and a selection other than the
            // header. It then looks up members by the selected path, keeps their hit records that
            // pass the kind and check-box filters, shows and highlights the partners, builds tree
            // 2, fits the view, and writes the memo and status text.
            if (sx_clForm == null)
            {
                return;
            }
            bool bHit, bConcrete;
            int iRet;
            uint i, j;
            int iNoOut, iFlg, iSerchMode, iKind, pos1, pos2, iEntyId, iEntyId2;
            string sCurSide1, sText, sStatus;
            VVL_LONGs vEntyIds = new VVL_LONGs();
            VVL_LONGs vHitTypes = new VVL_LONGs();
            VVL_LONGs vCheckFlgs = new VVL_LONGs();
            VVL_LONGs vKinds = new VVL_LONGs();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sCondition = new VVL_AnsiString();
            VVL_AnsiString sHitName = new VVL_AnsiString();
            VVL_TStringList sKeys = new VVL_TStringList();
            ArrayList clHitList = new ArrayList();
            ArrayList clHitIds = new ArrayList();
            ArrayList clHitTypes = new ArrayList();
            ArrayList clHitChecks = new ArrayList();
            ArrayList clHitParent = new ArrayList();
            ArrayList clHitChild = new ArrayList();
            ArrayList clHitChildIdx = new ArrayList();
            VVL_AnsiString sMemberName = new VVL_AnsiString();
            VVL_AnsiString sMemberType = new VVL_AnsiString();

            if (sx_clTreeView1.SelectedNode == null)
            {
                Apli_View.Redraw();
                FormControl_MainFrame.SetStatusText("");
                FormControl_MainFrame.ResetCursor();
                ClearCurHitPoint();
                return;
            }
            sx_clTreeView2.Nodes.Clear();
            ClearCurHitPoint();
            Apli_Sprite.Clear();
            // iNoOut is passed to MaterialControl in the other-display branch below.
            VVL_ClearMaterial.GetNo(&iNoOut);
            sx_iHitIdCnt = 0;
            bConcrete = false;
            iSerchMode = GetSerchMode();
            if (iSerchMode == -1)
            {
                Apli_View.Redraw();
                FormControl_MainFrame.SetStatusText("");
                FormControl_MainFrame.ResetCursor();
                ClearCurHitPoint();
                return;
            }

            FormControl_Hit_Form_GetCurTreeName_UpperPath(1, out sCurSide1, out sText, out iFlg);
            // iFlg holds the selected node's image index; 0 marks the header, so selecting it only
            // clears the current points.
            if (sCurSide1 == "" || iFlg == 0)
            {
                Apli_View.Redraw();
                FormControl_MainFrame.SetStatusText("");
                FormControl_MainFrame.ResetCursor();
                ClearCurHitPoint();
                return;
            }
            // Cuts the "(type1：type2)" suffix from both strings. Example: "A\B(1：2)" becomes
            // "A\B".
            pos1 = sCurSide1.IndexOf("(");
            pos2 = sText.IndexOf("(");
            if (pos1 >= 0)
            {
                sCurSide1 = sCurSide1.Substring(0, pos1);
            }
            if (pos2 >= 0)
            {
                sText = sText.Substring(0, pos2);
            }
            // Batch export controls visibility itself, so the display switching is skipped while
            // sx_bBatchProc is set.
            if (!sx_bBatchProc)
            {
                if (sx_bOtherShowState)
                {
                    FormControl_MainFrame.SetCursor_Wait();
                    FormControl_MainFrame.SetStatusText("被干渉部材を検索中です...");
                    sColumnName.sString = "";
                    sCondition.sString = "";
                    Apli_Data.ShowControl(1, sColumnName, sCondition);
                    Apli_Data.ShowControl2(1, 0, -1);
                    Apli_Data.ShowControl2(1, 1, -1);
                    Apli_Data.MaterialControl(iNoOut, sColumnName, sCondition);
                }
                else
                {
                    FormControl_MainFrame.SetCursor_Wait();
                    FormControl_MainFrame.SetStatusText("被干渉部材を検索中です...");
                    sColumnName.sString = "";
                    sCondition.sString = "";
                    Apli_Data.ShowControl(0, sColumnName, sCondition);
                    Apli_Data.ShowControl2(0, 0, -1);
                    Apli_Data.ShowControl2(0, 1, -1);
                    Apli_Data.MaterialControl(244, sColumnName, sCondition);
                }
            }

            //  選択中の部材と干渉している部材を検索
            sColumnName.sString = sCurSide1;
            sCondition.sString = "";
            // Every member matching the path comes back. The loop below keeps one record list per
            // member.
            Apli_SerchTable.Serch(sColumnName, sCondition, vEntyIds);
            for (i = 0; i < vEntyIds.nCount; i++)
            {
                iEntyId = vEntyIds.Get(i);
                sKeys.Clear();
                vHitTypes.Clear();
                vCheckFlgs.Clear();
                vKinds.Clear();
                // bConcrete tracks whether the selected member itself is concrete, and it is reset
                // for each member.
                bConcrete = false;
                iRet = VVL_ReadData_XML_Bridge.GetMemberData(iEntyId, null, null, null, sMemberName, sMemberType, null, null, null);
                if (iRet != 0)
                {
                    continue;
                }
                if (sMemberType.sString.IndexOf("材質=コンクリート") >= 0)
                {
                    bConcrete = true;
                }
                iRet = VVL_ReadData_XML_Bridge.GetMemberHitData(iEntyId, (int)BL_HIT_TYPE.HIT_BOTH, null, null, null, null, vHitTypes, null, null, sKeys);
                if (iRet != 0)
                {
                    continue;
                }
                iRet = VVL_ReadData_XML_Bridge.GetMemberHitCheckData(iEntyId, -1, null, null, vCheckFlgs, vKinds);
                // j indexes hit types, keys, check flags and kinds together, so a member is
                // skipped unless all four are non-empty and of equal length.
                if (iRet != 0 ||
                    vHitTypes.nCount == 0 ||
                    vHitTypes.nCount != sKeys.nCount ||
                    vHitTypes.nCount != vCheckFlgs.nCount ||
                    vHitTypes.nCount != vKinds.nCount)
                {
                    continue;
                }
                bHit = false;
                for (j = 0; j < sKeys.nCount; j++)
                {
                    iKind = vKinds.Get(j);
                    sColumnName.sString = sKeys.Get(j);
                    iRet = Apli_SerchTable.Serch_byKey(sColumnName, &iEntyId2, sHitName);
                    if (iRet != 0)
                    {
                        continue;
                    }
                    // HITSUB_HIT records need box 1. For HITSUB_NEAR, a concrete partner needs box
                    // 3, and a non-concrete partner needs box 2 unless the selected member is
                    // concrete. Any other kind is skipped. Example: with box 2 off, a concrete
                    // member and a steel partner, the record is kept.
                    if (iKind == (int)BL_HIT_SUBTYPE.HITSUB_HIT)
                    {
                        if (!sx_clForm.checkBox1.Checked)
                        {
                            continue;
                        }
                    }
                    else if (iKind == (int)BL_HIT_SUBTYPE.HITSUB_NEAR)
                    {
                        iRet = VVL_ReadData_XML_Bridge.GetMemberData(iEntyId2, null, null, null, sMemberName, sMemberType, null, null, null);
                        if (iRet != 0)
                        {
                            continue;
                        }
                        if (sMemberType.sString.IndexOf("材質=コンクリート") >= 0)
                        {
                            if (!sx_clForm.checkBox3.Checked)
                            {
                                continue;
                            }
                        }
                        else if (!sx_clForm.checkBox2.Checked && !bConcrete)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                    sCondition.sString = "";
                    // The partner is shown and given a material, and the record is appended to all
                    // six lists at the same index so tree 2 can rebuild it.
                    Apli_Data.ShowControl(1, sHitName, sCondition);
                    Apli_Data.MaterialControl(244, sHitName, sCondition);
                    clHitList.Add(sHitName.sString);
                    clHitTypes.Add(vHitTypes.Get(j));
                    clHitChecks.Add(vCheckFlgs.Get(j));
                    clHitParent.Add(iEntyId);
                    clHitChild.Add(iEntyId2);
                    clHitChildIdx.Add((int)j);
                    bHit = true;
                }
                if (bHit)
                {
                    clHitIds.Add(iEntyId);
                }
            }
            // Tree 2 was cleared earlier, so it stays empty when no record passed the filters.
            if (clHitIds.Count == 0)
            {
                Apli_View.Redraw();
                Bridge_Library.FormControl_Main.SetFocus();
                FormControl_MainFrame.ResetCursor();
                return;
            }
            // sx_iHitIdCnt counts the selected members with at least one kept record, not the
            // partners; the memo shows this number.
            sx_iHitIdCnt = clHitIds.Count;
            FormControl_Hit_Reset_Tree_Member2(sx_clTreeView1, clHitList, clHitTypes, clHitChecks, clHitParent, clHitChild, clHitChildIdx);
            for (i = 0; i < clHitIds.Count; i++)
            {
                Apli_Highlight.Set((int)clHitIds[(int)i]);
            }
            sColumnName.sString = sCurSide1;
            sCondition.sString = "";
            // ViewFitControl fits the view to the members found by the selected path.
            Apli_Data.ViewFitControl(sColumnName, sCondition, -1, null, null, 0, null);
            SetInfo_Memo(sx_clTreeView1.SelectedNode.Text, sx_iHitIdCnt, "", 0, 0);
            sStatus = String.Format("選択中の干渉部材＝「{0}」　干渉部材数＝「{1}」",
                                    sx_clTreeView1.SelectedNode.Text,
                                    clHitIds.Count);
            FormControl_MainFrame.SetStatusText(sStatus);
            Apli_Data.UpdateData();
            Apli_View.Redraw();
            Bridge_Library.FormControl_Main.SetFocus();
            FormControl_MainFrame.ResetCursor();
            // No tree-2 node is selected yet, so the current-point lists start empty.
            ClearCurHitPoint();
        }

        /// <summary>
        /// ツリー２がクリックされたタイミング
        /// </summary>
        public static void TreeView2Click()
        {
            if (sx_clForm == null)
            {
                return;
            }
            string sText;
            TreeNode clSelect = null;

            // Points and sprites are cleared first, so an empty selection leaves nothing from the
            // previous node.
            ClearCurHitPoint();
            Apli_Sprite.Clear();

            clSelect = sx_clTreeView2.SelectedNode;
            if (clSelect == null)
            {
                SetSelectedItem2("");
                return;
            }
            sText = clSelect.Text;
            if (sText != "" && sText != null)
            {
                SetSelectedItem2(sText);
            }
            //ツリー選択時の色変更処理
            if (sx_pSelect2 != null)
            {
                // The stored node is reset to the default colors before the new selection is
                // painted.
                sx_pSelect2.BackColor = sx_clTreeView1.BackColor;
                sx_pSelect2.ForeColor = sx_clTreeView1.ForeColor;
            }
            sx_pSelect2 = clSelect;
            sx_pSelect2.EnsureVisible();
            sx_pSelect2.BackColor = SystemColors.Highlight;
            sx_pSelect2.ForeColor = SystemColors.HighlightText;

            TreeView2DblClick();
        }

        /// <summary>
        /// ツリー２がダブルクリックされたタイミング
        /// </summary>
        private static void TreeView2DblClick()
        {
            TreeView2DblClick_V2();
        }

        // バージョン２
        private static unsafe void TreeView2DblClick_V2()
        {
            // Collects the selected tree-2 node's leaves, or the node itself if it is a leaf, and
            // parses each Tag. It loads the parent member's hit lengths, points and check flags,
            // and sorts the record's point by check flag into two groups. Those groups become
            // sprites and current points, and the view then moves to them.
            if (sx_clForm == null)
            {
                return;
            }

            int iRet, iCheck, iEntyId2;
            uint k;
            int iFlg, iHitNum, iNearNum, iShowSprite, iShowText;
            int iIndex, iDivIndex, iLen;
            string sText;
            TreeNode clSelect1 = null;
            TreeNode clSelect2 = null;
            VVL_DPOINT3s clHitPnt1s = new VVL_DPOINT3s();
            VVL_LONGs vLengths = new VVL_LONGs();
            VVL_LONGs vCheckFlgs = new VVL_LONGs();
            VVL_DPOINT3 vPnt = new VVL_DPOINT3();
            VVL_DPOINT3s vHitPnt1Tip1s = new VVL_DPOINT3s();
            VVL_DPOINT3s vHitPnt2Tip1s = new VVL_DPOINT3s();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sCondition = new VVL_AnsiString();
            ArrayList clWork1List = new ArrayList();
            ArrayList clWork2List = new ArrayList();
            ArrayList clTreeViewList = new ArrayList();
            iHitNum = iNearNum = 0;
            iIndex = -1;
            iFlg = -1;
            clSelect1 = sx_pSelect1;
            clSelect2 = sx_pSelect2;
            if (sx_clTreeView2.Nodes.Count <= 0)
            {
                return;
            }
            if (clSelect1 == null)
            {
                return;
            }
            if (clSelect2 == null)
            {
                return;
            }
            // Image 0 marks the tree-2 header, which carries no record.
            if (clSelect2.ImageIndex == 0)
            {
                return;
            }
            GetAllItem_TreeView(clSelect2, ref clTreeViewList);
            foreach (TreeNode clEachNode2 in clTreeViewList)
            {
                if (clEachNode2.Tag == null)
                {
                    continue;
                }
                sText = (string)clEachNode2.Tag;
                string[] sValues = sText.Split(new char[] { ',' });
                if (sValues == null || sValues.Length != 3)
                {
                    continue;
                }
                if (!Int32.TryParse(sValues[0], out iIndex))
                {
                    continue;
                }
                if (!Int32.TryParse(sValues[1], out iDivIndex))
                {
                    continue;
                }
                if (!Int32.TryParse(sValues[2], out iEntyId2))
                {
                    continue;
                }
                // iFlg caches the last parent that loaded successfully, so consecutive leaves of
                // the same parent reuse its arrays. Example: tags "7,0,12", "7,2,15" and "9,1,12"
                // load member 7 once, then member 9.
                if (iIndex != iFlg)
                {
                    clHitPnt1s.Clear();
                    vLengths.Clear();
                    vCheckFlgs.Clear();
                    iRet = VVL_ReadData_XML_Bridge.GetMemberHitData(iIndex,
                                                             0,
                                                             null,
                                                             null,
                                                            null, null, null, vLengths, clHitPnt1s, null);
                    if (iRet != 0)
                    {
                        continue;
                    }
                    iRet = VVL_ReadData_XML_Bridge.GetMemberHitCheckData(iIndex,
                                                                   -1,
                                                                   null,
                                                                   null,
                                                                   null, vCheckFlgs);
                    if (iRet != 0)
                    {
                        continue;
                    }
                    // iDivIndex indexes points, check flags and lengths together, so all three
                    // must be non-empty and of equal length.
                    if (clHitPnt1s.nCount == 0 ||
                        clHitPnt1s.nCount != vCheckFlgs.nCount ||
                        clHitPnt1s.nCount != vLengths.nCount)
                    {
                        continue;
                    }
                }
                // iDivIndex comes from the Tag text, so it is range-checked before any Get.
                if (iDivIndex < 0 || iDivIndex >= clHitPnt1s.nCount)
                {
                    continue;
                }
                iCheck = vCheckFlgs.Get((uint)iDivIndex);
                iLen = vLengths.Get((uint)iDivIndex);
                clHitPnt1s.Get((uint)iDivIndex, vPnt);
                // Check flag 0 puts the point in the kind-1 group, counted by iHitNum. Flags 1 and
                // 2 put it in the kind-2 group, counted by iNearNum. Other flags are skipped and
                // do not update iFlg.
                if (iCheck == 0)
                {
                    vHitPnt2Tip1s.Add(vPnt);
                    clWork2List.Add(iLen);
                    SetCurHitPoint(1, iLen, iIndex, iEntyId2, ref vPnt);
                }
                else if (iCheck == 1)
                {
                    vHitPnt1Tip1s.Add(vPnt);
                    clWork1List.Add(iLen);
                    SetCurHitPoint(2, iLen, iIndex, iEntyId2, ref vPnt);
                }
                else if (iCheck == 2)
                {
                    vHitPnt1Tip1s.Add(vPnt);
                    clWork1List.Add(iLen);
                    SetCurHitPoint(2, iLen, iIndex, iEntyId2, ref vPnt);
                }
                else
                {
                    continue;
                }
                iFlg = iIndex;
            }
            if (sx_bShowSprite)
            {
                iShowSprite = 1;
            }
            else
            {
                iShowSprite = 0;
            }

            if (sx_bShowText)
            {
                iShowText = 1;
            }
            else
            {
                iShowText = 0;
            }

            // Each point gets a sprite of its group's kind, labeled with its length.
            for (k = 0; k < vHitPnt2Tip1s.nCount; k++)
            {
                vHitPnt2Tip1s.Get(k, vPnt);
                Apli_Sprite.Create(1,
                                   vPnt,
                                   iShowSprite,
                                   iShowText,
                                   (int)clWork2List[(int)k]);
                iHitNum++;
            }
            for (k = 0; k < vHitPnt1Tip1s.nCount; k++)
            {
                vHitPnt1Tip1s.Get(k, vPnt);
                Apli_Sprite.Create(2,
                                   vPnt,
                                   iShowSprite,
                                   iShowText,
                                   (int)clWork1List[(int)k]);
                iNearNum++;
            }
            // Resetting the counter makes the next Button1Click start from the first current
            // point.
            sx_iCnt = 0;
            if (GetCurHitPointCnt() == 1)
            {
                // A single point gets the animated jump and becomes the view center. Otherwise,
                // including no points, the view is fitted to the last parsed parent (-1 if none)
                // together with the partner IDs in sx_vEntyIds2.
                GetCurHitPoint(0, ref vPnt);
                FormControl_Hit_Form_ViewJump(ref vPnt);
                Apli_MainView.ModCenterRef((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vPnt);
            }
            else
            {
                sColumnName.sString = "";
                sCondition.sString = "";
                Apli_Data.ViewFitControl(sColumnName,
                                         sCondition,
                                         iIndex,
                                         sx_vEntyIds2,
                                         null,
                                         0,
                                         null);
            }
            SetInfo_Memo(sx_clTreeView1.SelectedNode.Text,
                              sx_iHitIdCnt,
                              sx_clTreeView2.SelectedNode.Text,
                              iHitNum,
                              iNearNum);
            // The status line reports the two group counts, labeled as hit and near (cover).
            sText = String.Format("選択中の被干渉部材＝「{0}」　判定結果　干渉：{1}/近傍(被り)：{2}",
                                                          sx_clTreeView2.SelectedNode.Text,
                                                          iHitNum,
                                                          iNearNum);
            FormControl_MainFrame.SetStatusText(sText);
            // The cursor is reset only outside batch export.
            if (!sx_bBatchProc)
            {
                Bridge_Library.FormControl_Main.ResetCursor();
            }
            Apli_View.Redraw();
            Bridge_Library.FormControl_Main.SetFocus();
        }

        /// <summary>
        /// テキストボックスに表示情報を設定します。
        /// </summary>
        private static void SetInfo_Memo(string sTreeView1Item,
                                         int iHiIdCnt,
                                         string sTreeView2Item,
                                         int iHitCnt,
                                         int iNearCnt)
        {
            string sMemo;
            // An empty second item selects the template with the tree-1 lines only. Otherwise the
            // result lines are added. Example: 2 and 1 give "干渉：2" and "近傍(被り)：1" on two lines.
            if (sTreeView2Item == "")
            {
                sMemo = String.Format("＜干渉情報＞\n" +
                                    "[選択中の干渉部材]\n{0}\n" +
                                                  "[干渉部材数]\n{1}\n" +
                                                  "\n" +
                                    "[選択中の被干渉部材]\n" +
                                    "\n" +
                                    "[判定結果]\n",
                                                  sTreeView1Item,
                                                  iHiIdCnt);
            }
            else
            {
                string sInfo = String.Format("干渉：{0}\n近傍(被り)：{1}",
                                                              iHitCnt,
                                                              iNearCnt);
                sMemo = String.Format(
                                   "＜干渉情報＞\n" +
                                       "[選択中の干渉部材]\n" +
                                       "{0}\n" +
                                       "[干渉部材数]\n" +
                                       "{1}\n" +
                                       "\n" +
                                       "[選択中の被干渉部材]\n" +
                                       "{2}\n" +
                                       "[判定結果]\n" +
                                       "{3}",
                                                        sTreeView1Item,
                                                        iHiIdCnt,
                                                        sTreeView2Item,
                                                        sInfo);
            }
            FormControl_Memo.SetText(sMemo);
        }

        /// <summary>
        /// ツリー２の前ノードへジャンプします。
        /// </summary>
        public static void TreeView_SelectPreviousItem()
        {
            // Both entry points share one scan that differs only in direction.
            TreeView_SelectNextPrevItem(false);
        }

        /// <summary>
        /// ツリー２の次ノードへジャンプします。
        /// </summary>
        public static void TreeView_SelectNextItem()
        {
            TreeView_SelectNextPrevItem(true);
        }

        /// <summary>
        /// ツリー２の次・前ノードへジャンプします。
        /// </summary>
        private static void TreeView_SelectNextPrevItem(bool bNext)
        {
            if (sx_clForm == null)
            {
                return;
            }
            bool bNext2 = false;
            int i, iMax;
            TreeNode clSelect = null;
            TreeNode clEach = null;
            TreeNode clNextLower = null;
            ArrayList clList = new ArrayList();

            // Scans the tree-2 leaves in tree order, or in reverse for previous, and selects the
            // first leaf after the current one. The outer loop runs the scan twice so that it
            // wraps. Example: with leaves L0, L1 and L2 and L2 selected, "next" finds no leaf
            // after L2 on the first pass and picks L0 on the second.
            clSelect = sx_clTreeView2.SelectedNode;
            GetAllItem_TreeView2(ref clList);
            iMax = clList.Count;
            for (i = 0; i < 2; i++)
            {
                for (int j = 0; j < iMax; j++)
                {
                    if (bNext)
                    {
                        clEach = (TreeNode)clList[j];
                    }
                    else
                    {
                        clEach = (TreeNode)clList[iMax - 1 - j];
                    }
                    if (clSelect == clEach)
                    {
                        bNext2 = true;
                    }
                    else if (clEach.ImageIndex == 3 || clEach.ImageIndex == 6 ||
                                clEach.ImageIndex == 2 || clEach.ImageIndex == 5 ||
                                clEach.ImageIndex == 4 || clEach.ImageIndex == 7)
                    {
                        // With no selection the first leaf met is chosen. clNextLower is used only
                        // when the current node is never found, and a lone selected leaf leaves
                        // the selection unchanged.
                        if (bNext2 || clSelect == null)
                        {
                            sx_clTreeView2.SelectedNode = clEach;
                            TreeView2Click();
                            return;
                        }
                        if (clNextLower == null)
                        {
                            clNextLower = clEach;
                        }
                    }
                }
            }
            if (clNextLower != null)
            {
                sx_clTreeView2.SelectedNode = clNextLower;
                TreeView2Click();
            }
        }

        /// <summary>
        /// 現在選択中の部材にチェックをＯＮします。
        /// </summary>
        public static void HitChecked()
        {
            HitCheckedProc(true);
        }

        /// <summary>
        /// 現在選択中の部材にチェックをＯＦＦにします。
        /// </summary>
        public static void HitCheckedOff()
        {
            HitCheckedProc(false);
        }

        /// <summary>
        /// 現在選択中の部材にチェックＯＮ・ＯＦＦを行います。
        /// </summary>
        private static void HitCheckedProc(bool bCheck)
        {
            // Parses the selected tree-2 Tag ("parent,childIdx,child") and stores check flag 1 or
            // 0 for that record of the parent member. On success it updates both the tree-1 icon
            // and the tree-2 icon. Any parse failure or nonzero return stops before the icons
            // change.
            if (sx_clForm == null)
            {
                return;
            }
            int iRet, iIndex, iDivIndex, iEntyId,iCheck;
            string sText;
            string[] sValues = null;
            TreeNode clSelect;
            if (bCheck)
            {
                iCheck = 1;
            }
            else
            {
                iCheck = 0;
            }
            clSelect = sx_clTreeView2.SelectedNode;
            if (clSelect == null)
            {
                return;
            }
            if (clSelect.Tag == null)
            {
                return;
            }
            sText = (string)clSelect.Tag;
            sValues = sText.Split(new char[] { ',' });
            if (sValues == null)
            {
                return;
            }
            if (sValues.Length != 3)
            {
                return;
            }
            if (!Int32.TryParse(sValues[0], out iIndex))
            {
                return;
            }
            if (!Int32.TryParse(sValues[1], out iDivIndex))
            {
                return;
            }
            if (!Int32.TryParse(sValues[2], out iEntyId))
            {
                return;
            }
            iRet = VVL_ReadData_XML_Bridge.ModMemberHitCheckData(iIndex, iDivIndex, iCheck);
            if (iRet != 0)
            {
                return;
            }
            SetImageIndexCheckedHit(bCheck, iIndex);
            SetImageIndexCheckedBeHit(bCheck, clSelect);
        }

        private static void SetImageIndexCheckedHit(bool bCheck, int iEntyId)
        {
            TreeNode clNode = null;
            // Looks the node up without selecting it. A partial path match returns an ancestor
            // with image 0 or 1, which SetImageIndexCheckedBeHit leaves unchanged.
            clNode = FormControl_Hit_Form_GetTreeItem(iEntyId);
            if (clNode == null)
            {
                return;
            }
            SetImageIndexCheckedHit(bCheck, iEntyId, ref clNode);
        }

        /// <summary>
        /// ツリー１の現在選択中の部材のチェック設定に応じて
        /// 画像インデックスを元に戻す or 警告形にする
        /// </summary>
        private static void SetImageIndexCheckedHit(bool bCheck,
                                                    int iEntyId,
                                                    ref TreeNode clNode)
        {
            // Turning the check on changes the icon only when each enabled box's subtype reports
            // the member as checked; any zero return keeps the plain icon. Example: with boxes 1
            // and 2 on, HIT reporting 1 and NEAR reporting 0, the icon stays plain. Turning the
            // check off always reverts the icon.
            if (bCheck)
            {
                if(sx_clForm.checkBox1.Checked)
                {
                    int iRet = VVL_ReadData_XML_Bridge.IsMemberHitChecked(iEntyId, (int)BL_HIT_SUBTYPE.HITSUB_HIT);
                    if (iRet == 0)
                    {
                        return;
                    }
                }
                if (sx_clForm.checkBox2.Checked)
                {
                    int iRet = VVL_ReadData_XML_Bridge.IsMemberHitChecked(iEntyId, (int)BL_HIT_SUBTYPE.HITSUB_NEAR);
                    if (iRet == 0)
                    {
                        return;
                    }
                }
                if (sx_clForm.checkBox3.Checked)
                {
                    int iRet = VVL_ReadData_XML_Bridge.IsMemberHitChecked(iEntyId, (int)BL_HIT_SUBTYPE.HITSUB_COVERING);
                    if (iRet == 0)
                    {
                        return;
                    }
                }
                SetImageIndexCheckedBeHit(bCheck, clNode);
            }
            else
            {
                SetImageIndexCheckedBeHit(bCheck, clNode);
            }
        }

        private static void SetImageIndexCheckedBeHit(bool bCheck, TreeNode clNode)
        {
            // Maps 2 to 5, 3 to 6 and 4 to 7 when checking, and the reverse when unchecking. Other
            // indices are left alone, so repeated calls change nothing further.
            if (bCheck)
            {
                if (clNode.ImageIndex == 2)
                {
                    clNode.ImageIndex = 5;
                    clNode.SelectedImageIndex = 5;
                }
                else if (clNode.ImageIndex == 3)
                {
                    clNode.ImageIndex = 6;
                    clNode.SelectedImageIndex = 6;
                }
                else if (clNode.ImageIndex == 4)
                {
                    clNode.ImageIndex = 7;
                    clNode.SelectedImageIndex = 7;
                }
            }
            else
            {
                if (clNode.ImageIndex == 5)
                {
                    clNode.ImageIndex = 2;
                    clNode.SelectedImageIndex = 2;
                }
                else if (clNode.ImageIndex == 6)
                {
                    clNode.ImageIndex = 3;
                    clNode.SelectedImageIndex = 3;
                }
                else if (clNode.ImageIndex == 7)
                {
                    clNode.ImageIndex = 4;
                    clNode.SelectedImageIndex = 4;
                }
            }
        }

        /// <summary>
        /// コンボボックスで現在選択中の種別によってリスト内容を変更します。
        /// </summary>
        public static void SelectListSortItem()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // "干渉" and any unmatched text show the hit list, "近傍" the non-concrete near rows, and
            // "被り" the concrete near rows.
            if (sx_clComboBox.Text == "干渉")
            {
                ListBox_Sort(BL_HIT_TYPE.sc_iTypeHitDistance);
            }
            else if (sx_clComboBox.Text == "近傍")
            {
                ListBox_Sort(sx_clNearLengthNearList);
            }
            else if (sx_clComboBox.Text == "被り")
            {
                ListBox_Sort(sx_clNearLengthOverList);
            }
            else
            {
                ListBox_Sort(BL_HIT_TYPE.sc_iTypeHitDistance);
            }
        }

        public static void RadioButton1Click()
        {
            ListBox_Sort(BL_HIT_TYPE.sc_iTypeHitDistance);
        }

        public static void RadioButton2Click()
        {
            // Radio button 2 shows the whole near list, before the material split.
            ListBox_Sort(BL_HIT_TYPE.sc_iTypeNearDistance);
        }

        private static void ListBox_Sort(BL_HIT_TYPE eType)
        {
            if (sx_clForm == null)
            {
                return;
            }
            System.Collections.ArrayList clTmpList = null;
            // Only the two distance types map to a list; any other value leaves the list box as it
            // is.
            if (eType == BL_HIT_TYPE.sc_iTypeHitDistance)
            {
                clTmpList = sx_clHitLengthList;
            }
            else if (eType == BL_HIT_TYPE.sc_iTypeNearDistance)
            {
                clTmpList = sx_clNearLengthList;
            }
            else
            {
                return;
            }
            ListBox_Sort(clTmpList);
        }

        private static void ListBox_Sort(System.Collections.ArrayList clList)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Rows appear in their stored order: hit rows longest first, near rows shortest first.
            sx_clListBox.Items.Clear();
            for (int i = 0; i < clList.Count; i++)
            {
                sx_clListBox.Items.Add((string)clList[i]);
            }
        }

        /// <summary>
        /// リストで選択した部材のツリーへジャンプします。
        /// </summary>
        public static void ComboBox1Change()
        {
            if (sx_clForm == null)
            {
                return;
            }
            int i,j;
            VVL_LONGs vEntyIds = new VVL_LONGs();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            string sCondition = "";
            // Takes the member name from the selected row and jumps to the first member with that
            // exact name. The loop keeps cutting after the next ASCII space until none is left.
            // Example: "12mm,K1 … G1" ends as "G1". A row without "mm," starts from the whole
            // text.
            j = sx_clListBox.SelectedIndex;
            if (j < 0)
            {
                return;
            }
            sCondition = sx_clListBox.Items[j].ToString();
            i = sCondition.IndexOf("mm,");
            sCondition = sCondition.Substring(i + 1);
            while (i >= 0)
            {
                i = sCondition.IndexOf(" ");
                sCondition = sCondition.Substring(i + 1);
            }
            sColumnName.sString = sCondition;
            Apli_SerchTable.Serch_Equal(sColumnName, vEntyIds);
            FormControl_Hit_Form_SerchTreeItem(vEntyIds.Get(0));
        }

        public static void CheckBox1Click(bool bCheck)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Option indices 0, 1 and 2 stand for check boxes 1, 2 and 3.
            FormControl_Hit_Form_SetOption(0, bCheck);
        }

        public static void CheckBox2Click(bool bCheck)
        {
            if (sx_clForm == null)
            {
                return;
            }
            FormControl_Hit_Form_SetOption(1, bCheck);
        }

        public static void CheckBox3Click(bool bCheck)
        {
            if (sx_clForm == null)
            {
                return;
            }
            FormControl_Hit_Form_SetOption(2, bCheck);
        }

        private static void FormControl_Hit_Form_SetOption(int iIndex, bool bCheck)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Nested calls made while the flag is set, such as from a handler reacting to the
            // Checked change, return at once. The flag is cleared after the layer tree has been
            // refreshed, so only the outermost call clears sprites and resets the layers. Neither
            // hit tree is rebuilt here.
            if (sx_bSetOptionProc)
            {
                return;
            }
            sx_bSetOptionProc = true;
            if (bCheck)
            {
                if (iIndex == 0)
                {
                    sx_clForm.checkBox1.Checked = true;
                }
                else if (iIndex == 1)
                {
                    sx_clForm.checkBox2.Checked = true;
                }
                else if (iIndex == 2)
                {
                    sx_clForm.checkBox3.Checked = true;
                }
            }
            else
            {
                if (iIndex == 0)
                {
                    sx_clForm.checkBox1.Checked = false;
                }
                else if (iIndex == 1)
                {
                    sx_clForm.checkBox2.Checked = false;
                }
                else if (iIndex == 2)
                {
                    sx_clForm.checkBox3.Checked = false;
                }
            }
            Apli_Sprite.Clear();
            FormControl_Layer.LayerTree_Mod(2);
            FormControl_Layer.Form_ResetTree();
            sx_bSetOptionProc = false;
            Apli_View.Redraw();
        }

        /// <summary>
        /// スプライトの表示設定
        /// </summary>
        public static void CheckBox3Click()
        {
            // The first argument shows (1) or hides (0). The second selects sprites (1) here and
            // text (0) in CheckBox4Click.
            if (sx_bShowSprite)
            {
                Apli_Sprite.ShowControl(1, 1);
            }
            else
            {
                Apli_Sprite.ShowControl(0, 1);
            }
            Apli_View.Redraw();
        }

        /// <summary>
        /// スプライトの表示設定（文字列）
        /// </summary>
        public static void CheckBox4Click()
        {
            if (sx_bShowText)
            {
                Apli_Sprite.ShowControl(1, 0);
            }
            else
            {
                Apli_Sprite.ShowControl(0, 0);
            }
            Apli_View.Redraw();
        }

        /// <summary>
        /// 入力した点の座標へジャンプします。
        /// </summary>
        private static unsafe void FormControl_Hit_Form_ViewJump(ref VVL_DPOINT3 vIn)
        {
            int i, iCnt, iRet;
            double axisDist, curDist;
            double viewDist, viewHeight, viewRate, viewAngle;

            VVL_DPOINT3 pEye = new VVL_DPOINT3();
            VVL_DPOINT3 pRef = new VVL_DPOINT3();

            VVL_DPOINT3 eyeMiddle = new VVL_DPOINT3();
            VVL_DPOINT3 refMiddle = new VVL_DPOINT3();
            VVL_DPOINT3 vpCenter = new VVL_DPOINT3();
            VVL_DVECT3 up = new VVL_DVECT3();

            VVL_DVECT3 vAxis = new VVL_DVECT3();
            // Pans the camera in steps: vAxis runs from the current reference point to the target,
            // and the eye moves by the same vector, so the viewing direction is kept. The step
            // count is the distance divided by viewHeight × viewRate. Example: a distance of 5000
            // with height 1000 and rate 0.5 gives 10 steps of 500.
            vpCenter.x = vIn.x;
            vpCenter.y = vIn.y;
            vpCenter.z = vIn.z;
            Apli_MainView.GetViewpoint((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, pEye, pRef, up);
            vAxis.u = vpCenter.x - pRef.x;
            vAxis.v = vpCenter.y - pRef.y;
            vAxis.n = vpCenter.z - pRef.z;
            VVL_Math.CalcScaleVec3(vAxis, &axisDist);
            Apli_MainView.GetViewpoint_Param(&viewDist, &viewHeight);
            Apli_MainView.GetViewpoint_ParamRate(&viewAngle, &viewRate);
            curDist = viewHeight * viewRate;
            iCnt = (int)(axisDist / curDist);
            // Batch export skips the animation and sets only the final position.
            if (sx_bBatchProc)
            {
                iCnt = 0;
            }
            for (i = 1; i <= iCnt; i++)
            {
                eyeMiddle.x = pEye.x + vAxis.u * ((double)i / (double)iCnt);
                eyeMiddle.y = pEye.y + vAxis.v * ((double)i / (double)iCnt);
                eyeMiddle.z = pEye.z + vAxis.n * ((double)i / (double)iCnt);
                refMiddle.x = pRef.x + vAxis.u * ((double)i / (double)iCnt);
                refMiddle.y = pRef.y + vAxis.v * ((double)i / (double)iCnt);
                refMiddle.z = pRef.z + vAxis.n * ((double)i / (double)iCnt);
                iRet = VVL_Viewing.GetUpDir(eyeMiddle, refMiddle, up);
                // If the up direction can't be computed the animation stops, but the final
                // placement below still runs.
                if (iRet != 0)
                {
                    break;
                }
                Apli_MainView.SetViewpoint((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, eyeMiddle, refMiddle, up);
                Apli_View.Redraw();
            }
            // The final placement applies the full vector, so the reference point ends exactly on
            // the target whatever the step count.
            eyeMiddle.x = pEye.x + vAxis.u ;
            eyeMiddle.y = pEye.y + vAxis.v ;
            eyeMiddle.z = pEye.z + vAxis.n ;
            refMiddle.x = pRef.x + vAxis.u;
            refMiddle.y = pRef.y + vAxis.v ;
            refMiddle.z = pRef.z + vAxis.n ;
            VVL_Viewing.GetUpDir(eyeMiddle, refMiddle, up);
            Apli_MainView.SetViewpoint((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, eyeMiddle, refMiddle, up);
            Apli_View.Redraw();
        }

    
        /// <summary>
        /// 次の干渉点へジャンプします。
        /// </summary>
        public static void Button1Click()
        {
            int iLength, iHitType;
            int iShowSprite, iShowText;
            VVL_DPOINT3 vPnt = new VVL_DPOINT3();
            if (GetCurHitPointCnt() == 0)
            {
                return;
            }
            // Wraps the counter, so with 3 points successive presses show points 0, 1, 2, then 0
            // again.
            if (sx_iCnt >= GetCurHitPointCnt())
            {
                sx_iCnt = 0;
            }
            Apli_Sprite.Clear();
            GetCurHitPoint((uint)sx_iCnt, ref vPnt);
            FormControl_Hit_Form_ViewJump(ref vPnt);
            if (sx_bShowSprite)
            {
                iShowSprite = 1;
            }
            else
            {
                iShowSprite = 0;
            }
            if (sx_bShowText)
            {
                iShowText = 1;
            }
            else
            {
                iShowText = 0;
            }
            iHitType = (int)sx_clHitTypes[sx_iCnt];
            // SetCurHitPoint stores lengths boxed as double, so they must be unboxed as double
            // before the int cast; a direct unbox to int would throw InvalidCastException.
            iLength = (int)(double)sx_clLengths[sx_iCnt];
            Apli_Sprite.Create(iHitType, vPnt, iShowSprite, iShowText, iLength);
            Apli_MainView.ModCenterRef((int)VVL_LISTDATA.VVC_VIEWLIST_7VIEW, vPnt);
            // The counter advances after the point is shown. The batch loop relies on this to keep
            // its own n in step with sx_iCnt.
            sx_iCnt++;
            Apli_View.Redraw();
        }

        /// <summary>
        /// （ポップアップメニュー）サイド1を移動先サイドにセット
        /// </summary>
        public static void Popup_Move1Click()
        {
            // Side 1 takes its path from tree 1 and side 2 from tree 2.
            FormControl_Hit_Form_MoveMember(1);
        }

        /// <summary>
        /// （ポップアップメニュー）サイド2を移動先サイドにセット
        /// </summary>
        public static void Popup_Move2Click()
        {
            FormControl_Hit_Form_MoveMember(2);
        }

        /// <summary>
        /// （ポップアップメニュー）サイド１orサイド２を移動先サイドにセット
        /// </summary>
        private static unsafe void FormControl_Hit_Form_MoveMember(int iSerchNum)
        {
            string sName1, sName2;
            int iRet, i, pos1, pos2;
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sColumnName2 = new VVL_AnsiString();
            VVL_LONGs vEntyIds = new VVL_LONGs();
            // Strips the type suffix from both the path and the leaf text, then searches for the
            // exact path. Only a single match opens the copy-model form, with that member's ID,
            // key, path and leaf text, on its copy tab.
            FormControl_Hit_Form_GetCurTreeName_UpperPath(iSerchNum, out sName1, out sName2, out i);
            pos1 = sName1.IndexOf("(");
            pos2 = sName2.IndexOf("(");
            if (pos1 >= 0)
            {
                sName1 = sName1.Substring(0, pos1);
            }
            if (pos2 >= 0)
            {
                sName2 = sName2.Substring(0, pos2);
            }
            sColumnName.sString = sName1;
            Apli_SerchTable.Serch_Equal(sColumnName,
                                        vEntyIds);

            if( vEntyIds.nCount == 1)
            {
                // The fourth slot holds the key, the same slot SetHitInfo reads as sKeyName.
                iRet = VVL_ReadData_XML_Bridge.GetMemberData(vEntyIds.Get(0), null, null, sColumnName2, null, null, null, null, null);
                if (iRet != 0)
                {
                    return;
                }
                FormControl_CopyModel.Form_CreateCopyMember(vEntyIds.Get(0), sColumnName2.sString, sName1, sName2);
                FormControl_CopyModel.FormShow();
                FormControl_CopyModel.Set_Tab_Copy();

                Apli_Sprite.Clear();
            }
            Apli_View.Redraw();
        }

        /// <summary>
        /// 干渉状態の画像ファイルを出力する
        /// </summary>
        public static void OutPutHitReportImage()
        {
            int iAAImage = 0;
            VVL_FLAG vWaitForm = VVL_FLAG.VVL_ON;

            // フォルダ参照ダイアログでファイル出力先を選択する
            string sInF;
            // The dialog opens at the last-used path and saves the chosen folder back for next
            // time. Cancelling exports nothing.
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.SelectedPath = Apli_Plan.GetCurDialogPath();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Apli_Plan.SetCurDialogPath(dlg.SelectedPath);
                    sInF = dlg.SelectedPath;
                }
                else
                {
                    return;	// キャンセルされた。
                }
            }

            // 干渉結果サムネイル出力
            OutPutHitReportImage( iAAImage, vWaitForm, sInF );
        }

        /// <summary>
        /// 干渉状態の画像ファイルを出力する
        /// </summary>
        public static unsafe void OutPutHitReportImage(int iAAImage, VVL_FLAG vWaitForm, string sInFolder)
        {
            // Checks all three boxes, then for each tree-1 leaf and each tree-2 leaf replays the
            // clicks, steps through every current point, isolates the member pair and writes one
            // JPEG per point. The batch flag suppresses display switching in TreeView1DblClick,
            // animation in ViewJump and the cursor reset in TreeView2DblClick_V2.
            if (sx_clForm == null)
            {
                return;
            }

            int i,j,k,iSpaceId;
            uint n;
            int iCnt=0,iCnt1=0,ic2 = 1;
            int iOldProgress=-1;
            TreeNode clSelect1 = null,clSelect2 = null;
            int iNoOut;
            ArrayList clBuildTreeViewList = new ArrayList();
            ArrayList clTreeViewList = new ArrayList();
            string sPath;
            VVL_AnsiString sMemName = new VVL_AnsiString();
            VVL_AnsiString sColumnName = new VVL_AnsiString();
            VVL_AnsiString sCondition = new VVL_AnsiString();
            VVL_AnsiString sBaseName = new VVL_AnsiString();
            VVL_AnsiString sMemName1 = new VVL_AnsiString();
            VVL_AnsiString sMemName2 = new VVL_AnsiString();

            if( !Directory.Exists( sInFolder ) )
            {
                return;
            }
            sx_bBatchProc = true;

            // Output goes to a HitReportImage subfolder of the chosen folder, which is deleted
            // first so that only this run's images remain.
            sBaseName.sString += Path.Combine(sInFolder, "HitReportImage");
            VVL_Folder.Delete(sBaseName);
            if (!Directory.Exists(sBaseName.sString))
            {
                Directory.CreateDirectory(sBaseName.sString);
            }

            if (vWaitForm == VVL_FLAG.VVL_ON)
            {
                Bridge_Library.FormControl_Main.SetCursor_Wait();
                FormControl_Wait.SetSubText("画像出力中…");
            }
            
            // 親空間のＩＤ
            Apli_Data.GetParentSpaceId(&iSpaceId);

            // 非表示用の番号
            VVL_ClearMaterial.GetNo(&iNoOut);

            // チェックを近傍かぶり干渉に設定
            sx_clForm.checkBox1.Checked = true;
            sx_clForm.checkBox2.Checked = true;
            sx_clForm.checkBox3.Checked = true;
            // The boxes are already set; these calls clear sprites and refresh the layer tree.
            // Tree 1 is not rebuilt, so the node list taken next comes from the existing tree.
            FormControl_Hit_Form_SetOption(0, sx_clForm.checkBox1.Checked);
            FormControl_Hit_Form_SetOption(1, sx_clForm.checkBox2.Checked);
            FormControl_Hit_Form_SetOption(2, sx_clForm.checkBox3.Checked);

            GetAllItem_TreeView1(ref clTreeViewList);
            iCnt = clTreeViewList.Count;
            for (i = 0; i < iCnt; i++)
            {
                clSelect1 = (TreeNode)clTreeViewList[i];
                if (clSelect1.ImageIndex == 3 || clSelect1.ImageIndex == 6 ||
                    clSelect1.ImageIndex == 2 || clSelect1.ImageIndex == 5 ||
                    clSelect1.ImageIndex == 4 || clSelect1.ImageIndex == 7)
                {
                    sx_clTreeView1.SelectedNode = clSelect1;
                    // TreeView1Click rebuilds only tree 2, so the tree-1 nodes in clTreeViewList
                    // stay valid through the loop.
                    TreeView1Click();

                    // Progress is a whole percent sent only when it changes. Example: i = 3 of 8
                    // gives 37.5, stored as 37.
                    k = (int)(100.0 * i / iCnt);
                    if (k != iOldProgress)
                    {
                        iOldProgress = k;
    
                        if (vWaitForm == VVL_FLAG.VVL_ON)
                        {
                            FormControl_Wait.SetProgress(k);
                        }
                    }
                    clBuildTreeViewList.Clear();
                    GetAllItem_TreeView2(ref clBuildTreeViewList);
                    iCnt1 = clBuildTreeViewList.Count;
                    for (j = 0; j < iCnt1; j++)
                    {
                        clSelect2 = (TreeNode)clBuildTreeViewList[j];
                        if (clSelect2.ImageIndex == 3 || clSelect2.ImageIndex == 6 ||
                            clSelect2.ImageIndex == 2 || clSelect2.ImageIndex == 5 ||
                            clSelect2.ImageIndex == 4 || clSelect2.ImageIndex == 7)
                        {
                            sx_clTreeView2.SelectedNode = clSelect2;
                            TreeView2Click();

                            // TreeView2Click set sx_iCnt to 0, and each Button1Click advances it
                            // by one, so index n names the pair of the point just shown.
                            for (n = 0; n < GetCurHitPointCnt(); n++)
                            {
                                // 次の干渉点にジャンプする
                                Button1Click();

                                // 干渉部材の名前を取得
                                VVL_ReadData_XML_Bridge.GetMemberData(sx_vEntyIds1.Get(n), null, null, sMemName1, null, null, null, null, null);
                                // Member names come from the key slot of GetMemberData and go into
                                // the file name.
                                VVL_ReadData_XML_Bridge.GetMemberData(sx_vEntyIds2.Get(n), null, null, sMemName2, null, null, null, null, null);

                                // 干渉部材以外を非表示にする
                                sColumnName.sString = "";
                                sCondition.sString = "";
                                // Picking is cleared and the parent space is hidden, then both
                                // members' materials are reset so only the pair appears in the
                                // image.
                                Apli_Data.PickControl((int)PICK_TYPE.NONE, sColumnName, sCondition, -1, null);

                                Apli_Data.ParamControl(iSpaceId, (int)BL_PARAMCONTROL.BL_PARAMCONTROL_SETCLEAR_MODE, iNoOut, null, null, null, null, null);	// 親空間　表示なし
                                Apli_Data.ParamControl(sx_vEntyIds1.Get(n), (int)BL_PARAMCONTROL.RESET_MAT, -1, null, null, null, null, null );	// 当部材　表示
                                Apli_Data.ParamControl(sx_vEntyIds2.Get(n), (int)BL_PARAMCONTROL.RESET_MAT, -1, null, null, null, null, null );	// 当部材　表示

                                // The file name is "{sequence}_{name1}-{name2}.jpg", and the
                                // sequence runs from 1 across the whole export. Example: the third
                                // image for K1 and K2 is "3_K1-K2.jpg".
                                sPath = System.IO.Path.Combine(sBaseName.sString, String.Format("{0}_{1}-{2}.jpg", ic2, sMemName1.sString, sMemName2.sString));
                                ic2++;

                                // 画像出力
                                if (iAAImage == 1)
                                {
                                    sMemName.sString = sPath;
                                    Apli_MainView.OutputImage((int)VVL_IMAGE_TYPE.Jpeg, sMemName);      // 現在ビュー
                                }
                                else
                                {
                                    sMemName.sString = sPath;
                                    Apli_MainView.OutputThumbnailImage((int)VVL_IMAGE_TYPE.Jpeg,sMemName);  // サムネイル
                                }
                            }
                        }
                    }
                }
            }

            if (vWaitForm == VVL_FLAG.VVL_ON)
            {
                Bridge_Library.FormControl_Main.ResetCursor();
            }
            // Clearing the flag restores the normal display switching, animation and cursor
            // handling.
            sx_bBatchProc = false;
        }
    }
}
