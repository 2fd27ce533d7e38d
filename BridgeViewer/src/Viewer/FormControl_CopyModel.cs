/*
 * Drives the model side panel of a bridge viewer through static methods and shared static state;
 * no instances are created. A Form_Model registered by SetForm holds four trees: placed models,
 * copies, hit targets and inspection findings. The Reset_Tree methods rebuild these trees from
 * their parent-space entities, and TreeView1Click turns a selection into memo text, visibility
 * changes, node highlighting and zooming in the 3D view. Popup handlers read the selected entity
 * IDs, ask for sizes, offsets or angles in mm and degrees, convert them to metres or scale
 * factors, and write them back through Apli_LocateModel and Apli_CopyModel. Move mode and re-place
 * mode exclude each other, because entering one clears the other, and most changes end with
 * Apli_View.Redraw.
 */
using Bridge_Library;
using BridgeViewer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    /// <summary>
    /// Holds no instance data. SetForm must be called before any method that touches the form,
    /// because several of them (Initialize, Control_Tab, GetCurrentTreeView, the popup and menu
    /// handlers) use sx_clForm without a null check.
    /// </summary>
    class FormControl_CopyModel
    {
        /// <summary>
        /// Registered by SetForm and shared by every method; the methods that guard against null do
        /// nothing until it is set.
        /// </summary>
        private static Form_Model sx_clForm = null;   // メインフォーム

        /// <summary>
        /// Keyboard move step in millimetres. PopUpMove multiplies it by 0.001, so the default 10
        /// gives 0.01 m per press before acceleration.
        /// </summary>
        private static float sx_fMove = 10.0f;              // 初期移動量 = 1cm
        /// <summary>
        /// Rotation step in degrees, handed unchanged to Apli_LocateModel.MoveModel on each key
        /// press.
        /// </summary>
        private static float sx_fAngle = 5.0f;              // 初期回転量 = 5°

        /// <summary>
        /// Placement angle in degrees. PopupSet and PopupInitAngle write it, and so does PopUpMove
        /// with the rotation MoveModel reports; ShowMoveSetting puts it in a popup label.
        /// </summary>
        private static float sx_fAngleLocate = 0;           // モデルの回転角
        /// <summary>
        /// True from SetEditReputMode until RePutModel or ClearEditReputMode runs.
        /// </summary>
        private static bool sx_bReput = false;              // 再配置モードか？
        /// <summary>
        /// Copy-tree node that TreeView1Click last highlighted, kept so its colours can be restored
        /// when another node is chosen. Form_Init drops it because rebuilding the tree discards the
        /// old nodes.
        /// </summary>
        private static System.Windows.Forms.TreeNode sx_pSelect_CopyModel = null;

        /// <summary>
        /// True from SetEditMoveMode until ClearEditMoveMode runs; ReputPreProc calls
        /// ClearEditMoveMode, so the two modes are not on together.
        /// </summary>
        private static bool sx_bMoveModel = false;              // モデル移動モードか？

        /// <summary>
        /// モデル再配置モードを開始する
        /// </summary>
        public static void SetEditReputMode()
        {
            // The flag is set before ReputPreProc runs. The ClearEditMoveMode call inside it
            // touches only the move flag, so re-place mode stays on.
            sx_bReput = true;
            ReputPreProc();
            FormControl_MainView.SetFocus();                    // フォーカスの移動
            FormControl_MainView.ResetCursor();                 // カーソルを再配置モードに変更
            FormControl_MainFrame.SetStatusText("位置を指定してください。エスケープキーで操作のキャンセルできます。");
            FormControl_Guid.SetText("位置を指定してください。\nエスケープキーで操作のキャンセルできます。");
            FormControl_Guid.Show(1500);
        }

        /// <summary>
        /// モデル再配置モードを解除する
        /// </summary>
        public static void ClearEditReputMode()
        {
            // Only the flag and the cursor are reset here. The navigation line is removed by
            // RePutModel on success or by ClearEditMoveMode.
            sx_bReput = false;
            FormControl_MainView.ResetCursor();                 // カーソルを配置モデルに戻す
        }

        /// <summary>
        /// モデル再配置モードか？
        /// </summary>
        public static bool IsEditReputMode()
        {
            return sx_bReput;
        }

        /// <summary>
        /// モデル移動モードを開始する
        /// </summary>
        public static void SetEditMoveMode()
        {
            // The flag is set before MovePreProc, whose first step clears re-place mode, so move
            // mode is left as the only active mode.
            sx_bMoveModel = true;
            MovePreProc();
            FormControl_MainView.ResetCursor();                 // カーソルを再配置モードに変更
            FormControl_MainFrame.SetStatusText("カーソルキーで移動してください。エスケープキーで操作のキャンセルできます。");
            FormControl_Guid.SetText("カーソルキーで移動してください。\n※エスケープキーで操作のキャンセルできます。");
            FormControl_Guid.Show(1500);
            FormControl_MainView.SetFocus();                    // フォーカスの移動
            // The redraw shows the navigation line that MovePreProc turned on.
            Apli_View.Redraw();
        }

        /// <summary>
        /// モデル移動モードを解除する
        /// </summary>
        public static void ClearEditMoveMode()
        {
            sx_bMoveModel = false;
            FormControl_MainView.ResetCursor();                 // カーソルを配置モデルに戻す
            // Because the navigation line is deleted here, a caller that needs one afterwards must
            // rebuild it after this call, as ReputPreProc does.
            Apli_LocateNaviLine.Delete();
            FormControl_MainFrame.SetStatusText("移動モードを解除しました。");
            Apli_View.Redraw();
        }

        /// <summary>
        /// モデル移動モードか？
        /// </summary>
        public static bool IsEditMoveMode()
        {
            return sx_bMoveModel;
        }

        /// <summary>
        /// メインフォームのセット
        /// </summary>
        public static void SetForm(Form_Model clForm)
        {
            sx_clForm = clForm;
        }

        /// <summary>
        /// メインフォームの取得
        /// </summary>
        public static Form_Model GetForm()
        {
            return sx_clForm;
        }

        /// <summary>
        /// 表示
        /// </summary>
        public static void Show()
        {
            // Show, Hide, Init and ModStyling all do nothing until SetForm has registered the
            // form.
            if (sx_clForm == null)
            {
                return;
            }
            if (!sx_clForm.Visible)
            {
                // The first show makes the main frame the owner of this form; if the form is
                // already visible it is only given focus.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        /// <summary>
        /// フォーム設定の初期化
        /// </summary>
        public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Leaves the inspection panel and tree hidden and the tab control filling the form.
            // GetCurrentTreeView returns the inspection tree only when none of the three tab pages
            // is visible.
            sx_clForm.panel_Inspect.Visible = false;
            sx_clForm.tabControl1.Visible = true;
            sx_clForm.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            sx_clForm.treeView_Inspect.Visible = false;
        }

        /// <summary>
        /// 画面なしの表示
        /// </summary>
        public static void Hide()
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

        /// <summary>
        /// モードにより、スタイル調整
        /// </summary>
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // panel1 takes the first colour and the inspection panel takes the second.
            sx_clForm.panel1.BackColor = tColor1;
            sx_clForm.panel_Inspect.BackColor = tColor2;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public static void Initialize()
        {
            // This method has no null check, unlike the other setup methods, so SetForm must come
            // first. It hands the hit tree to FormControl_Hit.
            FormControl_Hit.SetTreeView2(sx_clForm.treeView_BeHit);     // 被判定：TreeView2の初期化
        }

        /// <summary>
        /// 表示処理
        /// </summary>
        public static void FormShow()
        {
        }

        /// <summary>
        /// フォーム側の処理
        /// </summary>
        public static void Form_Init()
        {
            // The remembered highlighted node is dropped before the rebuild, since clearing the
            // copy tree discards it.
            sx_pSelect_CopyModel = null;                // 移動物ツリーの選択対象を無し
            FormControl_CopyModel_Form_Reset_Tree();    // ツリーの初期化
        }

        /// <summary>
        /// ツリー選択に応じて、ツリーを変更する
        /// </summary>
        public static void Control_Tab()
        {
            // Struct and Property both select the first tab and Hit selects the second; any other
            // tree type leaves the selected tab unchanged.
            Apli_TreeView.TREE_TYPE tType = Apli_TreeView.GetMainTreeType();
            switch (tType)
            {
                case Apli_TreeView.TREE_TYPE.Struct:
                case Apli_TreeView.TREE_TYPE.Property:
                    sx_clForm.tabControl1.SelectedIndex = 0;
                    break;
                case Apli_TreeView.TREE_TYPE.Hit:
                    sx_clForm.tabControl1.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// タブ切り替え
        /// </summary>
        public static void Set_Tab_Copy()
        {
            if(null == sx_clForm)
            {
                return;
            }
            // Index 2 is the third tab page in the tab control's order.
            sx_clForm.tabControl1.SelectedIndex = 2;
        }

        /// <summary>
        /// カレントウィンドウ取得
        /// </summary>
        private static TreeView GetCurrentTreeView()
        {
            // The tab pages are tested in order and the first visible one decides. The inspection
            // tree counts only when no tab page is visible, and the placed-model tree is returned
            // when nothing is visible.
            if (sx_clForm.tabPage1.Visible)
            {
                return sx_clForm.treeView_Put;
            }else if (sx_clForm.tabPage2.Visible)
            {
                return sx_clForm.treeView_BeHit;
            }else if (sx_clForm.tabPage3.Visible)
            {
                return sx_clForm.treeView_Copy;
            }else if(sx_clForm.treeView_Inspect.Visible)
            {
                return sx_clForm.treeView_Inspect;
            }

            return sx_clForm.treeView_Put;
        }

        /// <summary>
        /// 指定したエンティティIDが対象ツリーに所属しているか判定
        /// </summary>
        /// <param name="iEntyId">エンティティID</param>
        /// <returns>TreeView [!=null;所属しているツリーのTreeView][==null;所属していない]</returns>
        private static unsafe TreeView GetTargetTreeView(int iEntyId)
        {
            int iTargetTreeId;
            // Stays null unless one of the three space checks below succeeds; the hit tree is
            // never returned.
            TreeView retTree = null;

            //配置モデルか？
            Apli_LocateModel.GetParentSpaceId(&iTargetTreeId);
            // VVL_Entity.IsParent returning 1 means the entity lies under that parent space. The
            // placed-model space is tried first, then the copy space, then the inspection space,
            // and the first match decides the tree.
            if (VVL_Entity.IsParent(iEntyId, iTargetTreeId) == 1)
            {
                retTree = sx_clForm.treeView_Put;
            }
            else
            {
                //移動物か？
                Apli_CopyModel.GetParentSpaceId(&iTargetTreeId);
                if (VVL_Entity.IsParent(iEntyId, iTargetTreeId) == 1)
                {
                    retTree = sx_clForm.treeView_Copy;
                }
                else
                {
                    //変状か？
                    Apli_Inspect.GetParentSpaceId(&iTargetTreeId);
                    if (VVL_Entity.IsParent(iEntyId, iTargetTreeId) == 1)
                    {
                        retTree = sx_clForm.treeView_Inspect;
                    }
                }
            }

            return retTree;
        }
        
        /// <summary>
        /// エンティティ取得
        /// </summary>
        public static void Form_GetTreeViewPutSelectItem(out int iOutEntyId)
        {
            System.Windows.Forms.TreeNode clSelectTreeNode = null;
            // Reports -1 when nothing is selected or the node has no tag.
            iOutEntyId = -1;
            clSelectTreeNode = sx_clForm.treeView_Put.SelectedNode;
            if (clSelectTreeNode == null)
            {
                return;
            }
            if (clSelectTreeNode.Tag == null)
            {
                return;
            }
            // If the tag text is not an integer, int.TryParse sets the result to 0 rather than
            // leaving -1.
            int.TryParse(clSelectTreeNode.Tag.ToString(), out iOutEntyId);
        }

        /// <summary>
        /// ツリー(配置モデル)内エンティティ取得
        /// </summary>
        public static void Form_GetSelectItem(ref List<int> clOutEntyIds)
        {
            // Reads only the inspection tree and the placed-model tree. With any other tree
            // current, the list comes back empty because it was cleared first.
            List<TreeNode> clListSelectTreeNode = new List<TreeNode>();
            clOutEntyIds.Clear();

            if (GetCurrentTreeView() == sx_clForm.treeView_Inspect)
            {
                // The inspection tree's selection comes through Apli_TreeView.GetSelectedNode,
                // while the placed-model tree is read through its own SelectedNodes collection.
                clListSelectTreeNode.AddRange(Apli_TreeView.GetSelectedNode(sx_clForm.treeView_Inspect));
            }
            else if (GetCurrentTreeView() == sx_clForm.treeView_Put)
            {
                clListSelectTreeNode.AddRange(sx_clForm.treeView_Put.SelectedNodes);
            }
            else
            {
                return;
            }


            foreach (System.Windows.Forms.TreeNode nodeTmp in clListSelectTreeNode)
            {
                //選択ノードを取得
                if (nodeTmp == null) continue;  //何も選択していない

                if (nodeTmp.Tag == null)
                {
                    continue;
                }

                // Nodes without a tag are skipped. int.Parse throws if a tag is not an integer
                // string, unlike the TryParse used for single selection.
                clOutEntyIds.Add(int.Parse(nodeTmp.Tag.ToString()));
            }
        }

        /// <summary>
        /// ツリービューを作り直す
        /// </summary>
        public static void Reset_Tree()
        {
            // Public entry point that rebuilds all four trees.
            FormControl_CopyModel_Form_Reset_Tree();
        }

        public static void FormControl_CopyModel_Form_Reset_Tree()
        {
            // Rebuild order: placed models, copies, hit targets (which are only cleared), then
            // inspection findings.
            FormControl_CopyModel_Form_Reset_Tree_Put();
            FormControl_CopyModel_Form_Reset_Tree_Copy();
            FormControl_CopyModel_Form_Reset_Tree_BeHit();
            FormControl_CopyModel_Form_Reset_Tree_Inspect();    // 変状情報
        }

        /// <summary>
        /// ツリー：配置モデルを初期化する
        /// </summary>
        private static unsafe void FormControl_CopyModel_Form_Reset_Tree_Put()
        {
            if (sx_clForm == null)
            {
                return;
            }

            TreeNode clTreeNode = null;
            int iCrossBridgeId;

            sx_clForm.treeView_Put.Nodes.Clear();
            clTreeNode = sx_clForm.treeView_Put.Nodes.Add("配置モデル");
            // The root starts with tag -1, so handlers treat it as having no entity. When a
            // placed-model space exists, the tag is replaced by that space's ID after its children
            // are filled in.
            clTreeNode.Tag = -1;
            clTreeNode.ImageIndex = 5;
            clTreeNode.SelectedImageIndex = 5;
            Apli_LocateModel.GetParentSpaceId(&iCrossBridgeId);	    // 部材ス配置モデルのエンティティＩＤを取得
            // A result of -1 from GetParentSpaceId means there is no placed-model space, which
            // leaves only the empty root.
            if (iCrossBridgeId != -1)
            {
                //部材検査図のエンティティIDから部材検査図の検査情報を作る
                Apli_TreeView.ResetTree(Apli_TreeView.TREE_TYPE.PutModel,
                    clTreeNode, iCrossBridgeId);

                clTreeNode.Tag = iCrossBridgeId;
            }
            clTreeNode.Expand();
        }

        /// <summary>
        /// ツリー：移動物を初期化する
        /// </summary>
        private static unsafe void FormControl_CopyModel_Form_Reset_Tree_Copy()
        {
            if (sx_clForm == null)
            {
                return;
            }

            TreeNode clTreeNode = null;
            int iCrossBridgeId;

            sx_clForm.treeView_Copy.Nodes.Clear();
            Apli_CopyModel.GetParentSpaceId(&iCrossBridgeId);      // 部材図を配置モデルのエンティティIDを取得
            clTreeNode = sx_clForm.treeView_Copy.Nodes.Add("移動物");
            // Unlike the placed-model root, this tag always holds the space ID, even when that ID
            // is -1.
            clTreeNode.Tag = iCrossBridgeId;	                        // Tag属性に配置モデルのエンティティIDを登録
            // Image index 0 marks the copy-tree root. PopupMenu1Popup, Button1Click and
            // ModShowStateCopyBaseModel refuse it, and N1Click treats it as a delete-all request.
            clTreeNode.ImageIndex = 0;
            clTreeNode.SelectedImageIndex = 0;
            if (iCrossBridgeId != -1)
            {
                Apli_TreeView.ResetTree(Apli_TreeView.TREE_TYPE.CopyModel,
                    clTreeNode, iCrossBridgeId);
            }
            clTreeNode.Expand();
        }

        /// <summary>
        /// ツリー：被判定選択を初期化する
        /// </summary>
        private static void FormControl_CopyModel_Form_Reset_Tree_BeHit()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // The tree is only emptied here; Initialize gives it to FormControl_Hit.
            sx_clForm.treeView_BeHit.Nodes.Clear();
        }

        /// <summary>
        /// ツリー：変状情報を初期化する
        /// </summary>
        public static unsafe void FormControl_CopyModel_Form_Reset_Tree_Inspect()
        {
            if (sx_clForm == null)
            {
                return;
            }

            int iInspectId;
            Apli_TreeView.TREE_INSPECT_SUBTYPE emType;
            VVL_LONGs clInspects = new VVL_LONGs();

            sx_clForm.treeView_Inspect.Nodes.Clear();

            // Combo index 0 to 3 chooses the grouping: Rank, RankType, Type or TypeRank. Any other
            // index, including -1 when nothing is chosen, leaves the tree empty and returns.
            switch (sx_clForm.comboBox_Type.SelectedIndex)
            {
                case 0: //損傷原因区分
                    emType = Apli_TreeView.TREE_INSPECT_SUBTYPE.Rank;
                    break;
                case 1: //損傷原因区分
                    emType = Apli_TreeView.TREE_INSPECT_SUBTYPE.RankType;
                    break;
                case 2: //損傷区分
                    emType = Apli_TreeView.TREE_INSPECT_SUBTYPE.Type;
                    break;
                case 3: //損傷区分
                    emType = Apli_TreeView.TREE_INSPECT_SUBTYPE.TypeRank;
                    break;
                default:
                    return;
            }

            // Every child of the inspection space is listed and passed to ResetTree_Inspect, which
            // fills the tree.
            Apli_Inspect.GetParentSpaceId(&iInspectId);
            VVL_Entity.GetChildren(iInspectId, clInspects);
            Apli_TreeView.ResetTree_Inspect(sx_clForm.treeView_Inspect,
                                            Apli_TreeView.TREE_TYPE.Inspect,
                                            emType,
                                            ref clInspects);//ツリーを反映
        }

        /// <summary>
        /// エンティティIDをもとに、木構造のノードを選択する
        /// </summary>
        public static void Form_SelectTreeItem(int iEntyId)
        {
            if (sx_clForm == null)
            {
                return;
            }

            ArrayList listAllNode = new ArrayList();
            TreeView foundTree = null;

            //ツリービュー検索
            foundTree = GetTargetTreeView(iEntyId);
            if (foundTree != null)
            {
                //選択対象検索
                Apli_TreeView.GetAllNode(foundTree, ref listAllNode);
                foreach (TreeNode node in listAllNode)
                {
                    if (node != null && node.Tag != null)
                    {
                        // Tags are unboxed as int here, which holds for the placed-model, copy and
                        // inspection trees. The first node whose tag matches is selected and the
                        // loop stops.
                        if ((int)node.Tag == iEntyId)
                        {
                            foundTree.SelectedNode = node;
                            // The assignment is repeated through the MultiSelectTreeview type, so
                            // that type's own SelectedNode receives the node as well.
                            if (foundTree is MultiSelectTreeview)
                            {
                                ((MultiSelectTreeview)foundTree).SelectedNode = node;
                            }
                            node.Expand();
                            node.EnsureVisible();
                            // The click handling runs only while the form is visible; if the form
                            // is hidden, the node is just selected and scrolled into view.
                            if (sx_clForm.Visible)
                            {
                                foundTree.Focus();
                                TreeView1Click(ref foundTree);
                                foundTree.Refresh();
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// モデル表示をクリックした時の処理
        /// </summary>
        public static void TreeView1Click()
        {
            // Acts on whichever tree GetCurrentTreeView reports, so a caller such as PopUpModSize
            // refreshes the current tree's display.
            TreeView clTreeView = GetCurrentTreeView();
            TreeView1Click(ref clTreeView);
        }

        /// <summary>
        /// ツリービューをクリックした時の処理  Overload
        /// </summary>
        public static void TreeView1Click(ref MultiSelectTreeview clMultiTreeView)
        {
            // The multi-select tree is copied into a TreeView local because a ref argument must
            // match the parameter type exactly.
            TreeView clTreeView = clMultiTreeView;
            TreeView1Click(ref clTreeView);
        }

        /// <summary>
        /// モデル表示をクリックした時の処理  Overload
        /// </summary>
        public static unsafe void TreeView1Click(ref TreeView clTreeView)
        {
            if (sx_clForm == null)
            {
                return;
            }
            if (clTreeView == null)
            {
                return;
            }

            // Each lookup result is tested against 0. A failure returns early, which skips both
            // the memo update and the final redraw.
            int iRc = 0;                              // VENUSからの返却用

            uint iLop;
            uint iLopElm;
            int iEntyId;
            int iResult = 0;
            int iDspState = 0;
            int iView = 0;
            int iMat;
            int iWidth;
            int iHeight;
            int iDepth;
            double fWidth;
            double fHeight;
            double fDepth;
            string strData;

            VVL_LONGs clSerchIds = new VVL_LONGs();
            VVL_LONGs clCrossIds = new VVL_LONGs();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DPOINT3 clPx = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();
            VVL_AnsiString clString = new VVL_AnsiString(),
                           clString2 = new VVL_AnsiString(),
                           clMemberKey = new VVL_AnsiString(),
                           clFlgSerch = new VVL_AnsiString(),
                           clTmp = new VVL_AnsiString(),
                           clFlgData = new VVL_AnsiString(),
                           clDataHit = new VVL_AnsiString();
            TreeNode clSelectTreeNode = null;
            VVL_TStringList clHitElement = new VVL_TStringList();

            //クリックしたのがモデル表示ツリー
            if (clTreeView == sx_clForm.treeView_Put)
            {
                // Placed-model branch: the node's integer tag is the entity. Its feature key leads
                // to the base size in metres, which the model's local vector then scales.
                clSelectTreeNode = sx_clForm.treeView_Put.SelectedNode;
                if (clSelectTreeNode == null)
                {
                    return;
                }
                if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
                {
                    return;
                }

                iEntyId = (int)clSelectTreeNode.Tag;

                //地物情報の取得
                iRc = Apli_Data.GetLocateData(iEntyId,
                                             clMemberKey, &iView);
                if (iRc != 0)
                {
                    return; //取得失敗
                }

                //地物情報の取得
                iRc = Apli_LocateModel.GetInfo_ByName(clMemberKey, clString, clString2, &fWidth, &fHeight, &fDepth);
                if (iRc != 0)
                {
                    return; //取得失敗
                }

                //配置モデルの印象点、ローカルベクトル、サイズボックスを取得
                iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
                if (iRc != 0)
                {
                    return; //取得失敗

                }

                //サイズの取得
                iWidth = (int)(fWidth * clVect3.u * 1000.0 + 0.5);
                iHeight = (int)(fHeight * clVect3.v * 1000.0 + 0.5);
                iDepth = (int)(fDepth * clVect3.n * 1000.0 + 0.5);

                //文字列を作成
                strData = string.Format("＜配置モデル情報＞\n{0}\nサイズ(mm) = 幅={1}, 高さ={2}, 奥行={3}", clMemberKey.sString, iWidth, iHeight, iDepth);

                FormControl_Memo.SetText(strData);
            }
            else if (clTreeView == sx_clForm.treeView_BeHit)
            {//被判定選択ツリー
                clSelectTreeNode = sx_clForm.treeView_BeHit.SelectedNode;
                if (clSelectTreeNode == null)
                {
                    return;
                }

                // Handling of a hit-tree selection is left entirely to FormControl_Hit.
                FormControl_Hit.TreeView2Click();
            }
            else if (clTreeView == sx_clForm.treeView_Copy)
            {//移動選択ツリー
                clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
                if (clSelectTreeNode == null)
                {
                    return;
                }

                if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
                {
                    return;
                }

                //値が正常かチェック
                iEntyId = (int)clSelectTreeNode.Tag;
                // A tag of -1 carries no entity, as on a copy root built without a copy space.
                if (iEntyId == -1)
                {
                    return;
                }


                //移動対象以外を消す
                Apli_CopyModel.AllNoShow();
                //移動対象を表示
                Apli_Data.ShowControl2(1, 1, iEntyId);

                //対象物を取得
                iRc = Apli_Data.GetCopyData(iEntyId, null, clFlgSerch, null, clPoint3);
                // GetCopyData supplies the copy's search key and a point. If it fails, the display
                // steps are skipped, but the node is still highlighted and the view is fitted.
                if (iRc == 0)
                {
                    if (iView == 0)
                    {
                        //マテリアルの取得
                        iResult = VVL_ClearMaterial.GetNo(&iMat);

                        //画面にセット
                        Apli_Data.ShowControl(1, clFlgSerch, clDataHit);
                        // The source object is shown with the material number from
                        // VVL_ClearMaterial.GetNo.
                        Apli_Data.MaterialControl(iMat, clFlgSerch, clDataHit);
                    }
                    else
                    {
                        //非表示
                        Apli_Data.ShowControl(0, clFlgSerch, clDataHit);
                    }

                    //被判断対象を取得
                    iRc = VVL_ReadData_XML_Bridge.GetMemberHitData(iEntyId, (int)BL_HIT_TYPE.HIT_BOTH,
                                                                null, null, null, null, null, null, null, clHitElement);
                    // Each member named in the copy's HIT_BOTH hit list is looked up by key in the
                    // search table and shown when found.
                    if (iRc == 0)
                    {
                        for (iLop = 0; iLop < (int)clHitElement.nCount; ++iLop)
                        {
                            clTmp.sString = clHitElement.Get(iLop);
                            //移動対象の検索子に絞込み
                            iResult = Apli_SerchTable.Serch_byKey(clTmp, null, clMemberKey);
                            // A result of 0 from Serch_byKey means the key was found, and
                            // clMemberKey is then used to show that member.
                            if (iResult == 0)
                            {
                                //画面に表示
                                Apli_Data.ShowControl(1, clMemberKey, clDataHit);
                            }
                        }
                    }

                    //移動可能の検索子リスト取得
                    iRc = Apli_SerchTable.GetAll(clDataHit, clSerchIds);
                    // If the search table cannot list its entries, the method returns here, before
                    // the highlight, zoom and redraw.
                    if (iRc != 0)
                    {
                        return;
                    }

                    //移動対象の検査子の検索子
                    Apli_SerchTable.Serch_Equal(clFlgSerch, clCrossIds);
                    //移動対象の被判定者を表示
                    iRc = VVL_ReadData_XML_Bridge.GetMemberData(clCrossIds.Get(0),
                        null, null, clFlgData,
                        null, null, null, null, null);

                    //まず検査者移動対象の被判定者を抜き出して表示
                    for (iLopElm = 0; iLopElm < (int)clSerchIds.nCount; ++iLopElm)
                    {
                        // The list is cleared for each member because it is reused across
                        // iterations.
                        clHitElement.Clear();
                        iRc = VVL_ReadData_XML_Bridge.GetMemberHitData(clSerchIds.Get(iLopElm), 0,
                            null, null, null, null, null, null, null, clHitElement);
                        if (iRc == 0)
                        {
                            for (iLop = 0; iLop < (int)clHitElement.nCount; ++iLop)
                            {
                                //被判定者の検索子と移動対象物の検査子をくらべる
                                if (clHitElement.Get(iLop) == clFlgData.sString)
                                {
                                    VVL_ReadData_XML_Bridge.GetMemberData(clSerchIds.Get(iLopElm),
                                        null, null, null,
                                        clMemberKey, null, null, null, null);
                                    //画面に反映
                                    Apli_Data.ShowControl(1, clMemberKey, clDataHit);
                                }
                            }
                        }
                    }
                }

                // The previous highlight is undone by copying the tree's own colours back. The new
                // node then gets the system highlight colours and is remembered for the next
                // click.
                if (sx_pSelect_CopyModel != null)
                {
                    //前に選択したニードの選択を解除
                    sx_pSelect_CopyModel.BackColor = sx_clForm.treeView_Copy.BackColor;
                    sx_pSelect_CopyModel.ForeColor = sx_clForm.treeView_Copy.ForeColor;
                }
                //選択状態を取得
                sx_pSelect_CopyModel = clSelectTreeNode;
                //ノードの選択状態をハイライトに変更
                sx_pSelect_CopyModel.BackColor = SystemColors.Highlight;	         // 選択色に設定
                sx_pSelect_CopyModel.ForeColor = SystemColors.HighlightText;		//文字色を選択文字色に設定

                //選択された移動対象物が見えるようにズーム
                Apli_Data.ViewFitControl(clTmp, clDataHit,
                                            iEntyId,
                                            null, null, 0,//背景要素は無し
                                            null);
            }
            else if (clTreeView == sx_clForm.treeView_Inspect)
            {
                //検査情報をクイック表示
                if (clTreeView == sx_clForm.treeView_Inspect)
                {
                    clSelectTreeNode = sx_clForm.treeView_Inspect.SelectedNode;
                }
                else
                {
                    clSelectTreeNode = null;
                }

                if (clSelectTreeNode == null)
                {
                    return;
                }

                if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
                {
                    return;
                }

                // Inspection node tags are integer entity IDs.
                iEntyId = (int)clSelectTreeNode.Tag;

                //変状情報の取得
                iRc = Apli_InspectData.GetData(iEntyId, clString);
                if (iRc != 0)
                {
                    return; //取得失敗
                }

                //改行でつなげる
                strData = clString.sString;
                // Fields arrive comma-separated and are put on separate lines, so "a,b" becomes
                // "a" and "b" on two lines under the heading.
                strData = strData.Replace(",", "\n"); //区切りを,から改行に
                strData = string.Format("＜変状情報＞\n{0}", strData);

                FormControl_Memo.SetText(strData);
            }

            // Reached when the chosen branch finishes without an early return, or when the tree is
            // none of the four.
            Apli_View.Redraw();                                             // 全体ビューの再描画
        }

        /// <summary>
        /// ポップアップメニューを開くときの処理
        /// </summary>
        public static void PopupMenuOpening()
        {
            // Every item starts from its default state each time the menu opens, so enabling from
            // an earlier opening does not carry over. Show and hide stay on, and model edits stay
            // off until a single model with a readable size is found.
            VVL_RC iRc = VVL_RC.NORMAL;
            int iX;
            int iY;
            int iZ;
            int iEntyId;
            List<int> clEntyIds = new List<int>();

            sx_clForm.Popup_Clear.Enabled = true;
            sx_clForm.Popup_NotClear.Enabled = true;
            sx_clForm.Popup_Size.Enabled = false;
            sx_clForm.Popup_Move.Enabled = false;
            sx_clForm.Popup_MoveOpt.Enabled = false;
            sx_clForm.Popup_Reput.Enabled = false;
            sx_clForm.Popup_Del.Enabled = false;

            // With the inspection tree current, the always-show items are turned off as well and
            // nothing else is enabled.
            if (GetCurrentTreeView() == sx_clForm.treeView_Inspect)
            {
                sx_clForm.Popup_Clear.Enabled = false;
                sx_clForm.Popup_NotClear.Enabled = false;
                return;
            }
            Form_GetSelectItem(ref clEntyIds);

            if (clEntyIds.Count == 0)
            {
                return;
            }

            // The edit items need exactly one selection whose size can be read, and that case also
            // refreshes the size and step labels. When several models are selected, only deletion
            // is allowed.
            if (clEntyIds.Count == 1)
            {
                iEntyId = clEntyIds[0];
                iRc = GetModelSize(iEntyId, out iX, out iY, out iZ);          // モデルのサイズを取得
                if (iRc == VVL_RC.NORMAL)
                {
                    sx_clForm.Popup_Size.Enabled = true;                        // モデルサイズ変更を有効化
                    sx_clForm.Popup_Move.Enabled = true;
                    sx_clForm.Popup_MoveOpt.Enabled = true;
                    sx_clForm.Popup_Reput.Enabled = true;
                    sx_clForm.Popup_Del.Enabled = true;
                    ShowModelSize(iX, iY, iZ);                                  // モデルサイズを表示
                    ShowMoveSetting();
                }
            }
            else
            {
                sx_clForm.Popup_Del.Enabled = true;
            }
        }

        /// <summary>
        /// 表示メニュークリック処理
        /// </summary>
        public static void N5Click()
        {
            // Applies to the inspection tree's selection when that tree is current and to the
            // placed-model tree otherwise. The inspection path also refreshes
            // FormControl_Inspect's checkbox column; N7Click follows the same split.
            if (GetCurrentTreeView() == sx_clForm.treeView_Inspect)
            {
                Apli_TreeView.Edit_Show(Apli_TreeView.GetSelectedNode(sx_clForm.treeView_Inspect));
                FormControl_Inspect.UpdateCheckBoxCol();
            }
            else
            {
                Apli_TreeView.Edit_Show(sx_clForm.treeView_Put.SelectedNodes);	// ノードを選択された状態にする
            }
        }

        /// <summary>
        /// 非表示メニュークリック処理
        /// </summary>
        public static void N7Click()
        {
            if (GetCurrentTreeView() == sx_clForm.treeView_Inspect)
            {
                Apli_TreeView.Edit_NoShow(Apli_TreeView.GetSelectedNode(sx_clForm.treeView_Inspect));
                FormControl_Inspect.UpdateCheckBoxCol();
            }
            else
            {
                Apli_TreeView.Edit_NoShow(sx_clForm.treeView_Put.SelectedNodes);	// ノードを非選択された状態にする
            }
        }

        /// <summary>
        /// 常に表示メニュークリック処理
        /// </summary>
        public static void N8Click()
        {
            // Always works on the placed-model tree's selection, whichever tree is current;
            // N10Click does the same.
            Apli_TreeView.Edit_Clear(sx_clForm.treeView_Put.SelectedNodes);	    // ノードを常に表示の状態にする
        }

        /// <summary>
        /// 常に表示を解除クリック処理
        /// </summary>
        public static void N10Click()
        {
            Apli_TreeView.Edit_NotClear(sx_clForm.treeView_Put.SelectedNodes);	// ノードを常に表示解除の状態にする
        }

        /// <summary>
        /// ズームメニュークリック処理
        /// </summary>
        public static void N3D1Click()
        {
            List<int> clEntyIds = new List<int>();

            Form_GetSelectItem(ref clEntyIds);
            // Passes the selected entity IDs to Edit_3D_Pick; an empty list is passed through
            // unchanged.
            Apli_TreeView.Edit_3D_Pick(ref clEntyIds);				            // 3D表示の移動を行う
        }

        /// <summary>
        /// ピックメニュークリック処理
        /// </summary>
        public static void N3D2Click()
        {
            List<int> clEntyIds = new List<int>();
            Form_GetSelectItem(ref clEntyIds);
            // Passes the same selection to Edit_3D_Zoom.
            Apli_TreeView.Edit_3D_Zoom(ref clEntyIds);				            // 3D表示のズームを行う
        }

        /// <summary>
        /// モデルサイズ取得
        /// </summary>
        /// <param name="iEntyId">対象エンティティ</param>
        /// <param name="iWid">幅</param>
        /// <param name="iHgt">高さ</param>
        /// <param name="iDpt">奥行</param>
        public static unsafe VVL_RC GetModelSize(int iEntyId, out int iWid, out int iHgt, out int iDpt)
        {
            int iRc = 0;                              // VENUSからの返却用
            double fWidth;                            // 入力元の幅
            double fHeight;                           // 入力元の高さ

            double fDepth;                            // 入力元の奥行
            VVL_AnsiString clMemberKey = new VVL_AnsiString();
            VVL_AnsiString clFlgSerch = new VVL_AnsiString();
            VVL_AnsiString clSerch = new VVL_AnsiString();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            // The outputs are zeroed first, so a failed lookup returns ERROR with a size of 0 × 0
            // × 0.
            iWid = 0;
            iHgt = 0;
            iDpt = 0;

            //地物情報の取得
            iRc = Apli_Data.GetLocateData(iEntyId, clMemberKey, null);
            if (iRc != 0)
            {
                return VVL_RC.ERROR;//取得失敗
            }

            //地物情報の取得
            Apli_LocateModel.GetInfo_ByName(clMemberKey, clFlgSerch, clSerch, &fWidth, &fHeight, &fDepth);

            //配置モデルの印象点、ローカルベクトル、サイズボックスを取得
            iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iRc != 0)
            {
                return VVL_RC.ERROR;//取得失敗
            }

            //サイズの取得
            iWid = (int)(fWidth * clVect3.u * 1000.0 + 0.5);
            iHgt = (int)(fHeight * clVect3.v * 1000.0 + 0.5);
            iDpt = (int)(fDepth * clVect3.n * 1000.0 + 0.5);

            return VVL_RC.NORMAL;
        }

        /// <summary>
        /// モデルサイズをポップアップメニューに反映
        /// </summary>
        /// <param name="iWid">幅</param>
        /// <param name="iHgt">高さ</param>
        /// <param name="iDpt">奥行</param>
        public static void ShowModelSize(int iWid, int iHgt, int iDpt)
        {
            sx_clForm.Popup_Size_Wid.Text = "幅[" + iWid.ToString() + "mm]";
            sx_clForm.Popup_Size_Hgt.Text = "高さ[" + iHgt.ToString() + "mm]";
            sx_clForm.Popup_Size_Dpt.Text = "奥行[" + iDpt.ToString() + "mm]";
        }

        /// <summary>
        /// モデルサイズ変更
        /// </summary>
        /// <param name="iDim">寸法区分 0:幅 / 1:高さ / 2:奥行</param>
        public unsafe static void PopUpModSize(int iDim)
        {
            int iRc = 0;                              // VENUSからの返却用
            int iEntyId;
            string strDim;                            // 入力対象の寸法名
            string strData;                           // 入力データ
            float fValue;                             // 入力値
            double fWidth = 0.0;                      // 配置元の幅
            double fHeight = 0.0;                     // 配置元の高さ
            double fDepth = 0.0;                      // 配置元の奥行
            double fModWidth;                         // ローカルベクトルを変更した幅
            double fModHeight;                        // ローカルベクトルを変更した高さ
            double fModDepth;                         // ローカルベクトルを変更した奥行
            VVL_AnsiString clMemberKey = new VVL_AnsiString();
            VVL_AnsiString clFlgSerch = new VVL_AnsiString();
            VVL_AnsiString clSerch = new VVL_AnsiString();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            //寸法チェック
            if (iDim == 0)
            {
                strDim = "幅";
            }
            else if (iDim == 1)
            {
                strDim = "高さ";
            }
            else if (iDim == 2)
            {
                strDim = "奥行";
            }
            else
            {
                return;
            }

            // Works on the placed-model tree's selection, not on the current tree. The entity's
            // local vector is read first so that only the chosen component changes.
            Form_GetTreeViewPutSelectItem(out iEntyId);
            iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iRc != 0)
            {
                return; //取得失敗
            }

            //地物情報の取得
            iRc = Apli_Data.GetLocateData(iEntyId, clMemberKey, null);
            Apli_LocateModel.GetInfo_ByName(clMemberKey, clFlgSerch, clSerch, &fWidth, &fHeight, &fDepth);

            //ダイアログボックス表示
            if (iDim == 0)
            {
                // The dialog starts at the current size: a 2.0 m base × u 0.75 × 1000 gives 1500,
                // rounded to two decimals away from zero.
                fModWidth = clVect3.u * fWidth;       // 元の幅 = 初期値をローカルベクトルで割り込んでいるので、戻してあげる
                fModWidth *= 1000.0;
            if (FormControl_EditText.Show(strDim + "(mm)を入力してください。",
                                          Math.Round(fModWidth, 2, MidpointRounding.AwayFromZero).ToString(),
                                          false,
                                          FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            else if ( iDim == 1 )
            {
                fModHeight = clVect3.v * fHeight;       // 元の高さ
                fModHeight *= 1000.0;
                if (FormControl_EditText.Show(strDim + "(mm)を入力してください。",
                                               Math.Round(fModHeight, 2, MidpointRounding.AwayFromZero).ToString(),
                                               false,
                                               FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            else if (iDim == 2)
            {
                fModDepth = clVect3.n * fDepth;       // 元の奥行
                fModDepth *= 1000.0;
                if (FormControl_EditText.Show(strDim + "(mm)を入力してください。",
                                               Math.Round(fModDepth, 2, MidpointRounding.AwayFromZero).ToString(),
                                               false,
                                               FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            strData = FormControl_EditText.GetTextBox();
            // Input that StringToFloat rejects reopens the same dialog by calling this method
            // again, until the user enters an accepted value or cancels.
            iRc = Apli_Manager.StringToFloat( strData, true, true, out fValue );      // 0mmも不可
            if ( iRc != 0 )
            {
                PopUpModSize( iDim );                 // 再度入力する
                return;
            }

            // Values below 1 mm are refused with a warning box and status text, and the model is
            // left unchanged.
            if( VVL_VV.LT( fValue, 1.0 ) == VVL_IS.YES)
            {
                MessageBox.Show("1mm未満のサイズを設定しています。\r\n設定し直してください。",
                                "モデルサイズ変更：警告",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);

                FormControl_MainFrame.SetStatusText( "1mm未満のサイズを設定しています。設定し直してください。" );
                return;
            }

            // The value is converted to metres before the scale is derived.
            fValue *= 0.001f;                         // mmからmに戻す

            if ( iDim == 0 )
            {
                if( fWidth == 0 )
                {
                    clVect3.u = 0;
                }
                else
                {
                    // The new scale is requested size ÷ base size: 1500 mm becomes 1.5 m, and over
                    // a 2.0 m base that gives u = 0.75. A base size of zero sets the component to
                    // 0 to avoid dividing by zero.
                    clVect3.u = fValue / fWidth;	    // 入力値をベクトルに反映させる
                }
            }
            if ( iDim == 1 )
            {
                if( fHeight == 0 )
                {
                    clVect3.v = 0;
                }
                else
                {
                    clVect3.v = fValue / fHeight;     // 入力値をベクトルに反映させる
                }
            }
            if ( iDim == 2 )
            {
                if( fDepth == 0 )
                {
                    clVect3.n = 0;
                }
                else
                {
                    clVect3.n = fValue / fDepth;      // 入力値をベクトルに反映させる
                }
            }

            // Only the local vector is written back (ENTY_LOCAL_VEC); the point and rotation are
            // passed on as they were read.
            iRc = Apli_LocateModel.ModModelInfo_ByEntyId(iEntyId, 0, VVL_VI_MOD.ENTY_LOCAL_VEC, clPoint3, clVect3, clRev3);
            // Re-running the click handler refreshes the memo with the new size when the
            // placed-model tree is current.
            TreeView1Click();                                                   // データの再表示

            Apli_View.Redraw();
        }

        /// <summary>
        /// 移動、回転量のポップアップ設定表示
        /// </summary>
        public static void ShowMoveSetting()
        {
            // Shows the three stored values as they are: the move step in mm, and the rotation
            // step and placement angle in degrees.
            sx_clForm.Popup_MoveOpt_Move.Text = "移動量を設定[現在" + sx_fMove.ToString() + "mm]";
            sx_clForm.Popup_MoveOpt_Angle.Text = "回転量を設定[現在" + sx_fAngle.ToString() + "度]";
            sx_clForm.Popup_MoveOpt_AngleLocate.Text = "配置角度変更[現在" + sx_fAngleLocate.ToString() + "度]";
        }

        /// <summary>
        /// 移動、回転量、再配置の回転の設定取得
        /// </summary>
        public static void GetMoveSetting(out float fMove, out float fAngle, out float fAngleLocate )
        {
            // Hands the stored values out with no unit conversion; the move step stays in mm.
            fMove = sx_fMove;
            fAngle = sx_fAngle;
            fAngleLocate = sx_fAngleLocate;
        }

        /// <summary>
        /// モデル移動モードの前処理
        /// </summary>
        public static void MovePreProc()
        {
            int iResult = 0;
            int iEntyId;
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();
            VVL_AnsiString clFlgSerch = new VVL_AnsiString(),
                clSerch = new VVL_AnsiString();

            // Re-place mode is turned off first, leaving move mode as the only active mode.
            ClearEditReputMode();
            Apli_LocateNaviLine.ShowControl(1);	                // NAVIを表示モードに

            //選択アイテムを取得
            Form_GetTreeViewPutSelectItem(out iEntyId);
            // 配置モデルの印象点、ローカルベクトル、サイズボックスを取得
            clFlgSerch.sString = "";
            clSerch.sString = "";
            Apli_Data.PickControl((int)PICK_TYPE.NORMAL, clFlgSerch, clSerch, iEntyId, null);

            // If the model's geometry can be read, the navigation box is rebuilt from it, with a
            // last argument of 1 here and 0 in ReputPreProc. Otherwise the navigation line stays
            // on without a rebuilt box.
            iResult = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iResult == 0)
            {
                // モデルの印象点、ベクトル、サイズボックスを元にナビ用のボックスを再取得する
                Apli_LocateModel.ModModelNaviLine(clPoint3, clVect3, clRev3, clBoxSize, 1);
            }
        }

        /// <summary>
        /// 選択されたモデルの印象点を移動する
        /// </summary>
        public unsafe static void PopUpMove(int iKey, ref uint iKeyDownState, VVL_IS vShift, VVL_IS vCtrl)
        {
            double fMove;
            double fAngle;
            double fAngleLocate;
            uint iKeyDownInterval;

            // sx_fMove is in mm, so 10 becomes 0.01 m; both angles are passed in degrees
            // unchanged.
            fMove = sx_fMove * 0.001;               // 量=mmあるため、mに戻す
            fAngle = sx_fAngle;
            fAngleLocate = sx_fAngleLocate;

            // The counter belongs to the caller and persists through ref. This method only adds to
            // it or holds it back at the cap; it never resets it.
            iKeyDownState++;
            if (iKeyDownState > 3)
            {
                // The first three presses move by the base step. After that, the step grows with
                // the square of the press count beyond 3. For example, the fifth press gives
                // interval 2, so 0.01 m × 4 = 0.04 m. Once a step would exceed 1 m, the interval
                // steps back to the last one whose step fits (1 m at the default 10 mm) and stops growing.
                iKeyDownInterval = iKeyDownState - 3;
                // 4回目以降は加速度的に移動量を拡大していく
                if (VVL_VV.GT(fMove * iKeyDownInterval * iKeyDownInterval, 1) == VVL_IS.YES && iKeyDownInterval > 1) {  // 一回の移動量は1m以下とする
                    // Holding the counter back keeps later presses at the capped interval instead
                    // of testing a larger interval each time.
                    iKeyDownState--;                                                   // 加速度はインクリメントさせない
                    iKeyDownInterval--;
                }
                fMove *= iKeyDownInterval * iKeyDownInterval;
            }

            int iEntyId;
            int iRotate;
            Form_GetTreeViewPutSelectItem(out iEntyId);
            // MoveModel receives the shift and ctrl states as ints, the key, the step in metres
            // and both angles in degrees, and returns the resulting rotation in iRotate.
            Apli_LocateModel.MoveModel((int)vShift, (int)vCtrl, iKey, fMove, fAngle, fAngleLocate, iEntyId, &iRotate);

            // The rotation comes back as an int, so the stored placement angle loses any fraction.
            sx_fAngleLocate = iRotate;

            Apli_View.Redraw();
        }


        /// <summary>
        /// 移動量、回転量、再配置モデルの回転量設定
        /// </summary>
        /// <param name="iItem">変更項目 0:移動量 / 1:回転量 / 2:配置回転角度</param>
        public static void PopupSet(int iItem)
        {
            int iRc = 0;                              // VENUSからの返却用
            int iEntyId;
            string strData;                           // 入力データ
            string strTitle;                          // 入力データ
            float fValue;                             // 入力値
            double fWidth = 0.0;                      // 配置元の幅
            double fHeight = 0.0;                     // 配置元の高さ
            double fDepth = 0.0;                      // 配置元の奥行
            double fInitValue;                        // 初期値
            VVL_AnsiString clMemberKey = new VVL_AnsiString();
            VVL_AnsiString clFlgSerch = new VVL_AnsiString();
            VVL_AnsiString clSerch = new VVL_AnsiString();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();
            VVL_AnsiString clValue = new VVL_AnsiString();

            //対象チェック
            if (iItem == 0)
            {
                strTitle = "移動量(mm)を入力してください。";
                fInitValue = sx_fMove;
            }
            else if (iItem == 1)
            {
                strTitle = "回転量(度)を入力してください。";
                fInitValue = sx_fAngle;
            }
            else if (iItem == 2)
            {
                strTitle = "配置角度(度)を入力してください。";
                fInitValue = sx_fAngleLocate;
            }
            else
            {
                return;
            }

            //ダイアログボックス表示
            if (FormControl_EditText.Show(strTitle,
                                          Math.Round(fInitValue, 2, MidpointRounding.AwayFromZero).ToString(),
                                          false,
                                          FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            strData = FormControl_EditText.GetTextBox();
            clValue.sString = strData;
            iRc = Apli_Manager.StringToFloat(strData, true, true, out fValue);

            //数値チェック
            if (iRc != 0)
            {
                // Input rejected by StringToFloat is dropped with no retry, unlike PopUpModSize,
                // which asks again.
                return;
            }

            //移動量、回転量セット
            if (iItem == 0)
            {
                sx_fMove = fValue;
            }
            else if (iItem == 1)
            {
                sx_fAngle = fValue;
            }
            else if (iItem == 2)
            {
                sx_fAngleLocate = fValue;
                // 再配置用の回転プロパティ変更
                PutForm_ResetRev(clValue);
            }
            Apli_View.Redraw();
        }

        /// <summary>
        /// 再配置用の回転プロパティを変更する
        /// </summary>
        /// <param name="sValue">配置角度</param>
        public static void PutForm_ResetRev(VVL_AnsiString sValue)
        {
            int iRc = 0;                
            int iEntyId;
            float fRev;
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            Form_GetTreeViewPutSelectItem(out iEntyId);

            // Parsed with both flags false, unlike the dialog input, which uses true and true.
            iRc = Apli_Manager.StringToFloat(sValue.sString, false, false, out fRev);//0度ならば空でない
            if ( iRc != 0 )
            {
                return;
            }

            // The current point, local vector and box are read so that only the v component of the
            // rotation changes.
            iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iRc != 0)
            {
                return;
            }

            // 配置回転は-360～360度の範囲でセットする
            clRev3.v = fRev;
            // Whole turns are subtracted or added until the angle lies within -360 to 360: 725
            // becomes 5 and -400 becomes -40, while exactly 360 or -360 stays as it is.
            while (clRev3.v > 360)
            {
                clRev3.v -= 360;
            }
            while (clRev3.v < -360)
            {
                clRev3.v += 360;
            }

            // モデルの印象点、ベクトル、サイズボックスからローカルベクトルを再計算
            iRc = Apli_LocateModel.ModModelInfo_ByEntyId(iEntyId, 0, VVL_VI_MOD.ENTY_REV_VEC, clPoint3, clVect3, clRev3);

            // モデルの印象点、ベクトル、サイズボックスを元にナビ用のボックスを再取得する
            Apli_LocateModel.ModModelNaviLine(clPoint3, clVect3, clRev3, clBoxSize, 0);

            Apli_View.Redraw();
        }

        /// <summary>
        /// 配置角度を0に初期化する
        /// </summary>
        public static void PopupInitAngle()
        {
            // The string literal selects the string overload of PutForm_ResetRev, which changes
            // the rotation without rebuilding the navigation box; the stored angle is reset
            // separately.
            PutForm_ResetRev("0.0");
            sx_fAngleLocate = 0;
            Apli_View.Redraw();
        }

        /// <summary>
        /// 再配置用の回転プロパティを変更する
        /// </summary>
        /// <param name="sValue">配置角度</param>
        private static void ResetRev(string sValue)
        {
            // Performs the same parse, fold, write and navigation box rebuild as
            // PutForm_ResetRev(VVL_AnsiString), but takes a plain string.
            int iRc = 0;                              // VENUSからの返却用
            int iEntyId;
            VVL_AnsiString clMemberKey = new VVL_AnsiString();
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            Form_GetTreeViewPutSelectItem(out iEntyId);

            float fRev;
            iRc = Apli_Manager.StringToFloat(sValue, false, false, out fRev);
            if (iRc != 0)
            {
                return;
            }

            iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iRc != 0)
            {
                return;
            }

            // 配置回転は-360～360度の範囲でセットする
            clRev3.v = fRev;
            // Same folding into the -360 to 360 range: 725 becomes 5.
            while (clRev3.v > 360)
            {
                clRev3.v -= 360;
            }
            while (clRev3.v < -360)
            {
                clRev3.v += 360;
            }

            // モデルの印象点、ベクトル、サイズボックスからローカルベクトルを再計算
            iRc = Apli_LocateModel.ModModelInfo_ByEntyId(iEntyId, 0, VVL_VI_MOD.ENTY_REV_VEC, clPoint3, clVect3, clRev3);

            // モデルの印象点、ベクトル、サイズボックスを元にナビ用のボックスを再取得する
            Apli_LocateModel.ModModelNaviLine(clPoint3, clVect3, clRev3, clBoxSize, 0);

            Apli_View.Redraw();
        }

        /// <summary>
        /// モデル再配置モードの前処理
        /// </summary>
        private static void ReputPreProc()
        {
            int iResult = 0;
            int iEntyId;
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            // Move mode is cleared first, which also deletes its navigation line, so the box built
            // below is the only one shown.
            ClearEditMoveMode();
            FormControl_MainView.Mod_View_ResetMainView();      // Viewが小さい状態から戻す

            // 配置モデルの印象点、ローカルベクトル、サイズボックスを取得
            Form_GetTreeViewPutSelectItem(out iEntyId);
            iResult = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iResult == 0)
            {
                // モデルの印象点、ベクトル、サイズボックスを元にナビ用のボックスを再取得する
                Apli_LocateModel.ModModelNaviLine(clPoint3, clVect3, clRev3, clBoxSize, 0);
            }
        }

        /// <summary>
        /// モデルを再配置
        /// </summary>
        public static void RePutModel(int iX, int iY)
        {
            int iResult;
            int iEntyId;

            // Uses the placed-model tree's selection and the screen point iX, iY. The navigation
            // line is deleted only when RePutModel returns 0, but re-place mode ends either way.
            Form_GetTreeViewPutSelectItem(out iEntyId);
            iResult = Apli_LocateModel.RePutModel(iX, iY, iEntyId);
            if ( iResult == 0 )
            {
                Apli_LocateNaviLine.Delete();
            }
            sx_bReput = false;
        }

        /// <summary>
        /// モデルの削除
        /// </summary>
        public static void Popup_Delete()
        {
            VVL_AnsiString clFlgSerch = new VVL_AnsiString(),
                clSerch = new VVL_AnsiString();
            List<int> clEntyIds = new List<int>();

            //選択中の部材検査IDを取得
            Form_GetSelectItem(ref clEntyIds);
            // Each selected entity is deleted in turn. With nothing selected the loop does
            // nothing, but the tree is still rebuilt and the pick cleared.
            foreach (int iEntyIdTmp in clEntyIds)
            {
                Apli_LocateModel.Delete(iEntyIdTmp);
            }

            //ツリービューの再取得
            FormControl_CopyModel_Form_Reset_Tree_Put();

            //表示解除
            clFlgSerch.sString = "";
            clSerch.sString = "";
            // PICK_TYPE.NONE with ID -1 clears the pick highlight left on the deleted models.
            Apli_Data.PickControl((int)PICK_TYPE.NONE, clFlgSerch, clSerch, -1, null);

            Apli_View.Redraw();
        }

        /// <summary>
        /// 再配置用の回転プロパティを変更する
        /// </summary>
        /// <param name="sValue">配置角度</param>
        public static void PutForm_ResetRev(string sValue)
        {
            // Same parse, fold and rotation write as the VVL_AnsiString overload, but this
            // overload does not rebuild the navigation box.
            VVL_AnsiString clMemberKey = new VVL_AnsiString();
            int iRc = 0;                              // VENUSからの返却用
            int iEntyId;
            VVL_DPOINT3 clPoint3 = new VVL_DPOINT3();
            VVL_DVECT3 clVect3 = new VVL_DVECT3();
            VVL_DVECT3 clRev3 = new VVL_DVECT3();
            VVL_DBOX3 clBoxSize = new VVL_DBOX3();

            Form_GetTreeViewPutSelectItem(out iEntyId);

            float fRev;
            iRc = Apli_Manager.StringToFloat(sValue, false, false, out fRev);
            if (iRc != 0)
            {
                return;
            }

            iRc = Apli_LocateModel.GetModelInfo_ByEntyId(iEntyId, clPoint3, clVect3, clRev3, clBoxSize);
            if (iRc != 0)
            {
                return;
            }

            // 配置回転は-360～360度の範囲でセットする
            clRev3.v = fRev;
            while (clRev3.v > 360)
            {
                clRev3.v -= 360;
            }
            while (clRev3.v < -360)
            {
                clRev3.v += 360;
            }

            // モデルの印象点、ベクトル、サイズボックスからローカルベクトルを再計算
            iRc = Apli_LocateModel.ModModelInfo_ByEntyId(iEntyId, 0, VVL_VI_MOD.ENTY_REV_VEC, clPoint3, clVect3, clRev3);

            Apli_View.Redraw();

        }

        public static TreeView GetPutmodelTree()
        {
            // Exposes the placed-model tree; SetForm must have been called first.
            return sx_clForm.treeView_Put;
        }

        public static void ResetEditMode()
        {
            // Clears drag, move and re-place modes in that order; clearing move mode also removes
            // the navigation line.
            FormControl_PutModel.ClearDragMode();   // 配置編集モードを解除
            ClearEditMoveMode();                    // 移動モードを解除
            ClearEditReputMode();                   // 再配置モードを解除
        }

        /// <summary>
        /// ポップアップメニューを開くときの処理
        /// </summary>
        public static unsafe void PopupMenu1Popup()
        {
            if (sx_clForm == null)
            {
                return;
            }

            double fCopyX;          // 移動物の移動量
            double fCopyY;          // 移動物の移動量
            double fCopyZ;          // 移動物の移動量
            string strLabel;
            int iResult;
            int iEntyId;

            //選択中のツリー
            System.Windows.Forms.TreeNode clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
            // With nothing selected or the root selected (image index 0), the move and show items
            // are turned off. Delete stays on, so the root can reach the delete-all path in
            // N1Click.
            if (clSelectTreeNode == null || clSelectTreeNode.ImageIndex == 0)
            {     // 何も無い時 = 変更不可にしておく
                sx_clForm.Popup_MoveCopy.Enabled = false;
                sx_clForm.Popup_DelCopy.Enabled = true;
                sx_clForm.Popup_ShowOpt.Enabled = false;
                return;
            }

            sx_clForm.Popup_MoveCopy.Enabled = true;
            sx_clForm.Popup_DelCopy.Enabled = true;
            sx_clForm.Popup_ShowOpt.Enabled = true;

            // The checks below cover the cases in which the items stay enabled but the labels are
            // not refreshed: a missing tag, a tag of -1, or GetInfo failing.
            clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
            if (clSelectTreeNode == null)
            {
                return;
            }

            if (clSelectTreeNode.ImageIndex == 0)
            {     // 移動物が未登録の時 = 変更不可にしておく
                return;
            }

            if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
            {
                return;
            }

            iEntyId = (int)clSelectTreeNode.Tag;
            if ( iEntyId == -1 )
            {
                return;
            }

            iResult = Apli_CopyModel.GetInfo(iEntyId, &fCopyX, &fCopyY, &fCopyZ);
            if (iResult != 0)
            {
                return;
            }

            // GetInfo returns the copy's offsets in metres and the labels show mm, so 0.25 m reads
            // "x:250mm". Each label is assigned only when its text differs.
            strLabel = string.Format("x:{0}mm", (fCopyX * 1000.0).ToString());
            if (sx_clForm.Popup_MoveCopy_X.Text != strLabel)
            {
                sx_clForm.Popup_MoveCopy_X.Text = strLabel;
            }

            strLabel = string.Format("y:{0}mm", (fCopyY * 1000).ToString());
            if (sx_clForm.Popup_MoveCopy_Y.Text != strLabel)
            {
                sx_clForm.Popup_MoveCopy_Y.Text = strLabel;
            }
            strLabel = string.Format("z:{0}mm", (fCopyZ*1000).ToString());
            if (sx_clForm.Popup_MoveCopy_Z.Text != strLabel)
            {
                sx_clForm.Popup_MoveCopy_Z.Text = strLabel;
            }
        }


        /// <summary>
        /// 移動物の作成
        /// </summary>
        /// <param name="iEntyId">指定地物のエンティティID</param>
        /// <param name="sKey">指定地物の地物ID</param>
        /// <param name="sSerch">指定地物の検索子</param>
        /// <param name="sProperty">地物情報構文</param>
        public static unsafe void Form_CreateCopyMember(int iEntyId, string sKey, string sSerch, string sProperty)
        {
            int iRc;
            int iMat;
            int iNewEntyId;
            VVL_AnsiString clFlgSerch = new VVL_AnsiString(),
                clSerch = new VVL_AnsiString(),
                clBlgMemKey = new VVL_AnsiString();

            //クリックされた対象物から移動対象を作る

                clSerch.sString = sSerch;
                clBlgMemKey.sString = sKey;
                // Creates a new copy entity from the clicked entity, its key and its search
                // string; the new ID comes back in iNewEntyId.
                iRc = Apli_CopyModel.Create(iEntyId,
                                            clBlgMemKey,
                                            clSerch,
                                            &iNewEntyId);

            //移動物以外を消す
            VVL_ClearMaterial.GetNo(&iMat);
            // The source object, matched by its search string, is shown with the material number.
            Apli_Data.ShowControl(1, clSerch, clFlgSerch);
            Apli_Data.MaterialControl(iMat, clSerch, clFlgSerch);

            // Rebuilding the copy tree and then selecting the new ID runs the click handling when
            // the form is visible, which shows the new copy and zooms to it.
            FormControl_CopyModel_Form_Reset_Tree_Copy();
            Form_SelectTreeItem(iNewEntyId);
        }

        /// <summary>
        /// 移動物移動
        /// </summary>
        public static void MoveCopyX()
        {
            // MoveCopyX, MoveCopyY and MoveCopyZ each open a single axis dialog through
            // Button1Click.
            Button1Click(true, false, false);
        }
        /// <summary>
        /// 移動物移動
        /// </summary>
        public static void MoveCopyY()
        {
            Button1Click(false, true, false);
        }
        /// <summary>
        /// 移動物移動
        /// </summary>
        public static void MoveCopyZ()
        {
            Button1Click(false, false, true);
        }
        /// <summary>
        /// 移動物移動
        /// </summary>
        public unsafe static void Button1Click(bool bX, bool bY, bool bZ)
        {
            if (sx_clForm == null)
            {
                return;
            }

            int iRc;                                    // VENUSからの返却用
            int iEntyId;                                // 配置ﾓﾃﾞﾙのｴﾝﾃｨﾃｨID
            VVL_LONGs clEqual = new VVL_LONGs();		 // 検査者の検索子の、検索子一致のIDリスト
            VVL_AnsiString clEquals = new VVL_AnsiString();		                // 検索一致のID列を作る 半角カンマ区切り、総数は0ﾍﾞｰｽ。
            float fValue;
            double fX;
            double fY;
            double fZ;
            string strData;

            //選択中の移動物ツリーを取得
            System.Windows.Forms.TreeNode clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
            if (clSelectTreeNode == null)
            {
                return;
            }

            // The root node (image index 0) and tags of -1 are refused.
            if (clSelectTreeNode.ImageIndex == 0)
            {     // 移動物が未登録の時 = 変更不可にしておく
                return;
            }

            if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
            {
                return;
            }

            //値が正常かチェック
            iEntyId = (int)clSelectTreeNode.Tag;
            if (iEntyId == -1)
            {
                return;
            }

            //移動物からデータを取得
            iRc = Apli_Data.GetCopyData(iEntyId, null, clEquals, null, null);
            if (iRc != 0)
            {
                return;
            }
            iRc = Apli_CopyModel.GetInfo(iEntyId, &fX, &fY, &fZ);
            if (iRc != 0)
            {
                return;//取得できない
            }

            // The search key must match exactly one table entry. That entry's ID goes to
            // Apli_CopyModel.Move together with the copy entity.
            Apli_SerchTable.Serch_Equal(clEquals, clEqual);
            if (clEqual.nCount != 1)
            {
                return;//見つからない
            }

            //ダイアログボックスの表示
            if (bX)
            {
                if (FormControl_EditText.Show("X軸方向の移動量を入力してください",
                                              (fX * 1000.0).ToString(),
                                              false,
                                              FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                //入力チェック
                strData = FormControl_EditText.GetTextBox();
                // Parsed with the first flag false and the second true; rejected input ends the
                // method without saving anything.
                iRc = Apli_Manager.StringToFloat(strData, false, true, out fValue);
                if (iRc != 0)
                {
                    return;
                }

                // Inputs below -1,000,000 mm are refused with a warning. Any other value is
                // converted to metres, so 250 mm becomes 0.25 m.
                if (VVL_VV.LT(fValue, -1000000.0) == VVL_IS.YES)
                {
                    ShowOutOfRangeWarning(fValue);
                    return;
                }

                fX = fValue * 0.001;                                                //ｍに変換
            }

            if (bY)
            {
                if (FormControl_EditText.Show("Z軸方向の移動量を入力してください",
                                              (fZ * 1000.0).ToString(),
                                              false,
                                              FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                //入力チェック
                strData = FormControl_EditText.GetTextBox();
                iRc = Apli_Manager.StringToFloat(strData, false, true, out fValue);
                if (iRc != 0)
                {
                    return;
                }

                if (VVL_VV.LT(fValue, -1000000.0) == VVL_IS.YES)
                {
                    ShowOutOfRangeWarning(fValue);
                    return;
                }

                fZ = fValue * 0.001;                                                //ｍに変換
            }

            if (bZ)
            {
                if (FormControl_EditText.Show("Y軸方向の移動量を入力してください",
                                              (fY * 1000.0).ToString(),
                                              false,
                                              FormControl_EditText.FORM_POS.MouseCenter) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                //入力チェック
                strData = FormControl_EditText.GetTextBox();
                iRc = Apli_Manager.StringToFloat(strData, false, true, out fValue);
                if (iRc != 0)
                {
                    return;
                }

                if (VVL_VV.LT(fValue, -1000000.0) == VVL_IS.YES)
                {
                    ShowOutOfRangeWarning(fValue);
                    return;
                }

                fY = fValue * 0.001;                                                //ｍに変換
            }

            //移動対象の移動量を設定
            iRc = Apli_CopyModel.Move(clEqual.Get(0), iEntyId, fX, fY, fZ);
            if (iRc != 0)
            {
                MessageBox.Show("移動量を保存できませんでした", "警告",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Apli_View.Redraw();
        }

        /// <summary>
        /// 想定範囲外の移動量の警告表示
        /// </summary>
        /// <param name="fValue">入力値</param>
        private static void ShowOutOfRangeWarning(float fValue)
        {
            // The message includes the raw input value.
            string strData = string.Format("想定(-1000km)以下の値（{0}m）です。\n正常に処理されない可能性があります。やり直してください。", fValue);
            MessageBox.Show(strData, "警告",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// モデル表示状態切り替え
        /// </summary>
        public unsafe static void ModShowStateCopyBaseModel(bool bShow)
        {
            if (sx_clForm == null)
            {
                return;
            }

            int iRc;                                    // VENUSからの返却用
            int iEntyId, iMat;
            VVL_AnsiString clFlgSerch = new VVL_AnsiString(),
                           clSerch = new VVL_AnsiString();

            //移動物ツリーから選択中を取得
            System.Windows.Forms.TreeNode clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
            // Requires a real copy node: not the root (image index 0), with a tag that is not -1.
            if (clSelectTreeNode == null)
            {
                return;
            }

            if (clSelectTreeNode.ImageIndex == 0)
            {     // 移動物が未登録の時 = 変更不可にしておく
                return;
            }

            if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
            {
                return;
            }

            //値が正常かチェック
            iEntyId = (int)clSelectTreeNode.Tag;
            if (iEntyId == -1)
            {
                return;
            }

            //移動物のﾏﾃﾘｱﾙID取得
            VVL_ClearMaterial.GetNo(&iMat);

            //移動元の検査手図の表示のON/OFFを行う
            iRc = Apli_Data.GetCopyData(iEntyId, null, clFlgSerch, null, null);
            // If the copy's search key can be read, its source object is shown with the material
            // number or hidden; the view is redrawn either way.
            if (iRc == 0)
            {
                if (bShow)
                {
                    //画面に表示
                    Apli_Data.ShowControl(1, clFlgSerch, clSerch);
                    Apli_Data.MaterialControl(iMat, clFlgSerch, clSerch);
                }
                else
                {
                    //画面から非表示
                    Apli_Data.ShowControl(0, clFlgSerch, clSerch);
                }
            }

            Apli_View.Redraw();
        }

        /// <summary>
        /// 移動物の削除メニュークリック
        /// </summary>
        public unsafe static void N1Click()
        {
            if (sx_clForm == null)
            {
                return;
            }

            int iRc;
            uint iLop;
            int iCopyModelId;
            int iEntyId;
            VVL_LONGs clCopys = new VVL_LONGs();
            VVL_AnsiString clFlgSerch = new VVL_AnsiString(),
                           clSerch = new VVL_AnsiString();

            //選択中のツリー取得
            System.Windows.Forms.TreeNode clSelectTreeNode = sx_clForm.treeView_Copy.SelectedNode;
            if (clSelectTreeNode == null)
            {
                return;
            }

            if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
            {
                return;
            }

            //値が正常かチェック
            iEntyId = (int)clSelectTreeNode.Tag;
            if (iEntyId == -1)
            {
                return;
            }

            //非表示
            Apli_CopyModel.AllNoShow();

            // On the root, every child of the copy space is deleted after a yes/no confirmation.
            // If the space has no children, the method returns without asking.
            if (clSelectTreeNode.ImageIndex == 0)
            {
                //移動物削除
                Apli_CopyModel.GetParentSpaceId(&iCopyModelId);
                VVL_Entity.GetChildren(iCopyModelId, clCopys);
                if (clCopys.nCount == 0)
                {
                    return;
                }

                if (MessageBox.Show("全ての移動物を削除しますか？", "移動部材削除",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                for (iLop = 0; iLop < clCopys.nCount; ++iLop)
                {
                    VVL_Entity.DelEntity(clCopys.Get(iLop));
                }
            }
            else
            {
                //移動物データの取得
                iRc = Apli_Data.GetCopyData(iEntyId, null, clFlgSerch, null, null);
                // A single copy is deleted only when its data can be read.
                if (iRc != 0)
                {
                    return;
                }

                //削除実行
                VVL_Entity.DelEntity(iEntyId);
            }

            // Rebuilding the copy tree discards the deleted nodes, and PICK_TYPE.NONE with ID -1
            // clears the pick.
            FormControl_CopyModel_Form_Reset_Tree_Copy();
            //表示解除
            clFlgSerch.sString = "";
            Apli_Data.PickControl((int)PICK_TYPE.NONE, clFlgSerch, clSerch, -1, null);

            Apli_View.Redraw();
        }

        /// <summary>
        /// メニュー表示前のイベント
        /// </summary>
        public static void PopupMenu2Popup()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Disabled first. It is enabled only when the hit-tree node's tag is a string of
            // exactly three comma-separated fields whose first field is an integer other than -1,
            // such as "12,x,y".
            sx_clForm.Popup_Copy.Enabled = false;

            int iEntyId;
            string strTagValue;
            string[] strSplit;

            //被判定のﾂﾘｰから選択中の取得
            System.Windows.Forms.TreeNode clSelectTreeNode = sx_clForm.treeView_BeHit.SelectedNode;
            if (clSelectTreeNode == null)
            {
                return;
            }

            if (clSelectTreeNode.Tag == null)	// Tag設定がされているか
            {
                return;
            }

            // Hit-tree tags are cast to string, unlike the integer tags on the other trees.
            strTagValue = (string)clSelectTreeNode.Tag;
            strSplit = strTagValue.Split(new char[] { ',' });
            if (strSplit == null)
            {
                return;
            }
            if (strSplit.Length != 3)
            {
                return;
            }

            if( !int.TryParse(strSplit[0], out iEntyId))
            {
                return;
            }

            if (iEntyId == -1)
            {
                return;
            }

            sx_clForm.Popup_Copy.Enabled = true;
        }

        /// <summary>
        /// メニューの不必要な項目を削除
        /// </summary>
        public static void FormControl_CopyModel_InvisibleMenu()
        {
            // Removes the tab page at index 2 and hides the separator and the model-edit popup
            // items.
            sx_clForm.tabControl1.TabPages.RemoveAt(2);
            sx_clForm.toolStripSeparator3.Visible = false;
            sx_clForm.Popup_Size.Visible = false;
            sx_clForm.Popup_Move.Visible = false;
            sx_clForm.Popup_MoveOpt.Visible = false;
            sx_clForm.Popup_Reput.Visible = false;
            sx_clForm.Popup_Del.Visible = false;
        }
    }
}
