/*
 * Drives the bookmark window through static methods that share one form reference, a name counter
 * and a position-registration flag; SetForm must run first, and most handlers return at once while
 * no form is set. The list view is rebuilt by walking the entity tree below the bookmark folder,
 * and each group found there becomes a large-icon item whose Tag holds its entity id and whose
 * ImageIndex points at a thumbnail rendered from that bookmark's stored viewpoint. Menu and button
 * handlers take the id of the first selected item, change one part of the bookmark's stored data
 * through Apli_LogData (viewpoint, display state, measurement, position, memo or box clip), and
 * then refresh its thumbnail or tooltip. Selecting a bookmark applies the stored parts back to the
 * main view in a fixed order. Registering a position takes two steps: Pos_Set turns the mode on,
 * and Form_Put, given view coordinates, picks a surface point, stores it and turns the mode off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Bridge_Library;
using VenusViewer;

namespace Viewer
{
    // ブックマーク管理フォームのコントロールクラス
    class FormControl_Log
    {
        #region 型

        #endregion

        #region 定数
        private const int MAINVIEW_DRAWMODE_BOOKMARK = 4;   // ブックマーク用の描画モード
        private const int LOGDATA_TYPE_GROUP = 2;           // ブックマーク（グループ）
        private const int LOGDATA_TYPE_TRASH = 5;           // ごみ箱
        private const int APLI_DRAWINGOUTPUT_JPEG = 1;      // JPEG出力
        /// <summary>
        /// Every list that Add_Measure stores has exactly this many slots, and
        /// FormControl_Log_Do_Measure reads the first three of them back by index.
        /// </summary>
        private const int COUNT_OF_POS = 10;                // 計測情報の保存数
        /// <summary>
        /// The thumbnail size is used twice: as the image list's ImageSize and as the main view's
        /// form size while the thumbnail file is output.
        /// </summary>
        private const int BOOKMARK_THUMBNAIL_WIDTH = 80;    // サムネイル幅
        private const int BOOKMARK_THUMBNAIL_HEIGHT = 60;   // サムネイル高さ
        private const int BOOKMARK_MAX_COMMENTSIZE = 512;   // コメント表示の最大文字数

        #endregion

        #region フィールド
        /// <summary>
        /// The one bookmark form shared by every method here; it stays null until SetForm is
        /// called, and most methods return at once while it is null.
        /// </summary>
        private static Form_BookMark sx_clForm = null;  // ブックマーク管理フォーム
        /// <summary>
        /// Counter for default names such as ブックマーク3. FormControl_Log_ResetTree sets it back to 1,
        /// and Button1Click raises it by one only after a creation succeeds.
        /// </summary>
        private static int sx_iTotalCnt = 1;    // ブックマークアイコン数
        /// <summary>
        /// True while a click in the view is meant to register a position. Pos_Set sets it,
        /// ClearPosset clears it, and Form_Put calls ClearPosset after it stores or removes a
        /// position.
        /// </summary>
        private static bool sx_bPosset = false;

        #endregion

        #region プロパティ

        #endregion

        #region メソッド

        /// <summary>位置登録モードにする</summary>
        public static void Pos_Set()
        {
            sx_bPosset = true;
            FormControl_MainView.ResetCursor();
            FormControl_MainFrame.SetStatusText("位置を指定してください。");
            FormControl_Guid.SetText("位置を指定してください。");
            FormControl_Guid.Show(1500);
        }

        /// <summary>登録モードを判定する関数</summary>
        public static bool IsPossetMode()
        {
            // Reports the flag set by Pos_Set; it stays true until ClearPosset runs, so an
            // exception caught inside Form_Put leaves it set.
            return sx_bPosset;
        }

        /// <summary>登録モードをクリアする</summary>
        public static void ClearPosset()
        {
            sx_bPosset = false;
            FormControl_MainView.ResetCursor();
        }

        /// <summary>掴んだオブジェクトが登録対象かどうか</summary>
        /// <param name="clObject">掴んだオブジェクト</param>
        public static bool IsDragSourceTarget(IDataObject clObject)
        {
            // Returns false for every object, so no dragged object is treated as one to register.
            return false;
        }

        /// <summary>フォーム設定</summary>
        public static void SetForm(Form_BookMark clForm)
        {
            // Must be called before the other methods; until then, most of them do nothing.
            sx_clForm = clForm;
        }

        /// <summary>フォーム設定</summary>
        public static Form_BookMark GetForm()
        {
            return sx_clForm;
        }

        /// <summary>フォームの表示</summary>
        public static void Show()
        {
            if (sx_clForm == null) { return; }
            if (!sx_clForm.Visible)
            {
                // On the first show the main frame's form becomes the owner, so this window stays
                // in front of it; a window that is already visible only gets the focus.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }

        /// <summary>フォームの初期化</summary>
        public static void Init()
        {
            if (sx_clForm == null) { return; }

            // Both dialogs are limited to *.vnm files. The save dialog accepts a name that does
            // not exist yet, while the open dialog needs an existing file and allows only one,
            // matching the single FileName that BookMark_Load passes on.
            sx_clForm.saveFileDialog1.FileName = "";
            sx_clForm.saveFileDialog1.Filter = "ブックマークファイル(*.vnm)|*.vnm";
            sx_clForm.saveFileDialog1.FilterIndex = 1;
            sx_clForm.saveFileDialog1.Title = "名前を付けて保存";
            // RestoreDirectory puts the process's current directory back after each dialog closes;
            // the start folder is set from Apli_Plan's stored path in BookMark_Save and
            // BookMark_Load.
            sx_clForm.saveFileDialog1.RestoreDirectory = true;
            sx_clForm.saveFileDialog1.CheckFileExists = false;
            sx_clForm.saveFileDialog1.CheckPathExists = true;
            sx_clForm.openFileDialog1.FileName = "";
            sx_clForm.openFileDialog1.Filter = "ブックマークファイル(*.vnm)|*.vnm";
            sx_clForm.openFileDialog1.FilterIndex = 1;
            sx_clForm.openFileDialog1.Title = "ファイルを開く";
            sx_clForm.openFileDialog1.RestoreDirectory = true;
            sx_clForm.openFileDialog1.CheckFileExists = true;
            sx_clForm.openFileDialog1.CheckPathExists = true;
            sx_clForm.openFileDialog1.Multiselect = false;
        }

        /// <summary>フォームの非表示</summary>
        public static void Hide()
        {
            if (sx_clForm == null) { return; }

            if (sx_clForm.Visible) { sx_clForm.Hide(); }
        }

        /// <summary>スタイル設定</summary>
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null) { return; }

            // Only the first colour is applied, as the background of panel1.
            sx_clForm.panel1.BackColor = tColor1;
        }

        /// <summary>初期化</summary>
        public static void Initialize()
        {
            // Only empties the list and its thumbnails; the entity tree is not walked until
            // FormControl_Log_ResetTree runs.
            ClearList();
        }

        /// <summary>フォームの表示</summary>
        public static void FormShow()
        {
        }

        /// <summary>フォームの初期化</summary>
        public static void Form_Init()
        {
            if (sx_clForm == null) { return; }

            // The list is rebuilt from the entity tree each time the form is initialised, so it
            // shows the bookmarks stored at that moment.
            FormControl_Log_ResetTree();

            //　表示物がゼロならブックマークを追加する
            if (sx_clForm.listView1.Items.Count == 0)
            {
                // A form opened with no bookmarks gets one at once, taken from the current view.
                Button1Click();
            }
        }

        /// <summary>リスト項目のクリア</summary>
        private static void ClearList()
        {
            if (sx_clForm == null) { return; }

            // Items and images are emptied together, so both start from zero and the next item
            // added gets image slot 0.
            sx_clForm.listView1.Items.Clear();
            // The image list is created once and reused; only its images are cleared, and the size
            // is set again each time.
            if (sx_clForm.listView1.LargeImageList == null) { sx_clForm.listView1.LargeImageList = new ImageList(); }
            sx_clForm.listView1.LargeImageList.Images.Clear();
            sx_clForm.listView1.LargeImageList.ImageSize = new Size(BOOKMARK_THUMBNAIL_WIDTH, BOOKMARK_THUMBNAIL_HEIGHT);
            // Without 32-bit colour depth the thumbnails are shown with wrong colours.
            sx_clForm.listView1.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;    // これを設定しないと画像色が変になる
            // With the list's handle made, each added thumbnail is copied at once (Mono keeps the
            // added image itself until then, and the caller disposes it after adding).
            IntPtr hImages = sx_clForm.listView1.LargeImageList.Handle;
            // LargeIcon is the view that draws the images from LargeImageList, so each name
            // appears with its thumbnail.
            sx_clForm.listView1.View = View.LargeIcon;
        }

        /// <summary>ブックマーク管理ツリーリセット</summary>
        unsafe private static void FormControl_Log_ResetTree()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            // One native string buffer is reused for every entity name read during the walk.
            VVL_AnsiString sName = new VVL_AnsiString();

            // ブックマーク管理数を初期化
            sx_iTotalCnt = 1;

            // ブックマーク登録
            ClearList();

            // 一時保存用ログのセットアップ
            Apli_LogData.CreateTempEditInfo();

            // ブックマークがあるか判定（ない場合もフォルダは存在する）
            int iFolderId;
            // The folder id comes back through a pointer, which is why this method is marked
            // unsafe.
            Apli_LogData.GetParentSpaceId(&iFolderId);// ブックマークのフォルダーオブジェクトのエンティティID

            // -1 means there is no bookmark folder, and the list stays empty.
            if (iFolderId == -1) { return; }

            // ブックマークがあるかどうか調べる
            int iChild, iBrother;
            // The first child is written into iBrother here only to test whether the folder holds
            // any entity; an empty folder returns with the list already cleared.
            VVL_Entity.GetFirstChild(iFolderId, &iBrother);
            if (iBrother == -1) { return; }

            // ブックマークがあればブックマーク画像を生成し、登録する----------------------
            int iEntyId;
            int iEntyParentId_StartFolder;
            int iEntyParentId_Next;   // 親オブジェクト
            int iLogType;

            // The walk starts at the bookmark folder and is depth-first; it ends when climbing
            // back up reaches that folder again, so entities outside it are never visited.
            iEntyId = iFolderId;
            // The start folder's id is kept apart from iEntyId so that the climb can recognise the
            // folder when it gets back there.
            iEntyParentId_StartFolder = iFolderId;
            bool bExit = false;
            bool bSkip = false;
            // Worked example: folder F holds group G1, a trash entry T with no children, and group
            // G2. The first pass descends to G1 and adds it; the next pass skips G1's children and
            // steps to T, which gets no item; T has no child, so the next step reaches G2 and adds
            // it; G2 has no brother and its parent is F, so the walk ends with two items.
            while (true)
            {
                // 子オブジェクトがあれば先行探索
                VVL_Entity.GetFirstChild(iEntyId, &iChild);
                if (iChild != -1 && !bSkip)
                {
                    iEntyId = iChild;
                    // GetLogData returns 0 when the entity holds log data; on any other value the
                    // entity gets no item, but the walk still moves through it.
                    iRet = Apli_LogData.GetLogData(iEntyId, sName, &iLogType);
                    if (iRet == 0)
                    {
                        // Trash entries get no list item. Other types that are not groups are only
                        // passed through so the walk can reach their children.
                        if (iLogType != LOGDATA_TYPE_TRASH)
                        {
                            if (iLogType == LOGDATA_TYPE_GROUP)
                            {
                                FormControl_Log_ResetTreeImage(iEntyId, sName.sString, null);
                                // A group's children are not bookmarks of their own, so bSkip
                                // stops the next pass from descending into them and makes it move
                                // to the next sibling instead.
                                bSkip = true;
                            }
                        }
                    }
                    // Back to the top, where the new entity's own children are tried first unless
                    // bSkip was just set.
                    continue;
                }
                else
                {
                    // bSkip is cleared here so that after the sibling step the following loop pass
                    // may descend again into the new entity's children.
                    if (bSkip)  // 単体の子参照で階層が戻るのを防止
                    {
                        bSkip = false;
                    }

                    // 兄弟オブジェクトがあれば兄弟を探索
                    while (true)
                    {
                        // 兄弟オブジェクトを取得
                        VVL_Entity.GetNextBrother(iEntyId, &iBrother);
                        // A brother at the same level is taken next and is then read just like a
                        // child in the branch above.
                        if (iBrother != -1)
                        {
                            iEntyId = iBrother;
                        }
                        else
                        {
                            // 兄弟が無ければ親オブジェクトを探索
                            VVL_Entity.GetParent(iEntyId, &iEntyParentId_Next);
                            // Stopping when the parent is the start folder, or when the walk has
                            // climbed up to the folder itself, keeps the walk from leaving the
                            // bookmark folder.
                            if (iEntyParentId_Next == iEntyParentId_StartFolder || iEntyId == iEntyParentId_StartFolder)
                            {
                                bExit = true;
                                break;
                            }
                            // Climbing to the parent and then asking for the parent's next brother
                            // means a subtree already walked is never entered again.
                            iEntyId = iEntyParentId_Next;
                            continue;
                        }

                        // 次のブックマークを参照
                        iRet = Apli_LogData.GetLogData(iEntyId, sName, &iLogType);
                        if (iRet == 0)
                        {
                            if (iLogType != LOGDATA_TYPE_TRASH)
                            {
                                if (iLogType == LOGDATA_TYPE_GROUP)
                                {
                                    FormControl_Log_ResetTreeImage(iEntyId, sName.sString, null);
                                    bSkip = true;
                                }
                            }
                        }
                        // Only one sideways step is taken per pass; leaving the inner loop lets
                        // the outer loop try the new entity's children before the next step.
                        break;
                    }
                    // bExit is the only way out of the outer loop once the walk has started.
                    if (bExit) { break; }
                }
            }

            // 表示更新
            sx_clForm.listView1.Refresh();

            // セットアップした一時保存用ログをクローズ
            int iEntyTemp;
            // Applying the temporary edit group puts the display state back to what it was before
            // the thumbnails were drawn, because each thumbnail applied its own bookmark's edit
            // state. The group is deleted afterwards so it does not appear as an entity in the
            // tree.
            iEntyTemp = Apli_LogData.GetTempEditGroupId();
            FormControl_Log_Do_Edit(iEntyTemp);
            VVL_Entity.DelEntity(iEntyTemp);
        }

        /// <summary>ブックマーク画像を生成</summary>
        unsafe private static void FormControl_Log_ResetTreeImage(int iEntyId, string sName, ListViewItem clItem)
        {
            // Renders one bookmark's thumbnail. The main view is moved to the bookmark's stored
            // viewpoint, given its display state and box clip, resized to the thumbnail size and
            // written out as a JPEG, and then the size and viewpoint are put back. The file is
            // loaded into the image list either as a new item named sName, with the entity id in
            // its Tag, or, when clItem is given, into that item's existing image slot.
            int iRet;                             // OpenVenus戻り値
            VVL_AnsiString sPath = new VVL_AnsiString();      // 出力ファイルパス名を格納
            VVL_AnsiString sText = new VVL_AnsiString();
            VVL_DPOINT3 p3EyePoint = new VVL_DPOINT3();     // ログから取得した視点
            VVL_DPOINT3 p3RefPoint = new VVL_DPOINT3();     // ログから取得した注目点
            VVL_DVECT3 v3UpVector = new VVL_DVECT3();     // ログから取得した上方向
            VVL_DPOINT3 p3EyePoint_1 = new VVL_DPOINT3();     // 視点移動前の視点位置
            VVL_DPOINT3 p3RefPoint_1 = new VVL_DPOINT3();     // 視点移動前の中心点
            VVL_DVECT3 v3UpVector_1 = new VVL_DVECT3();     // 視点移動前の上方向位置
            int iInversion;                        //反転
            int iW;                               // 描画領域の幅
            int iH;                               // 描画領域の高さ

            // -1 means no entity, so nothing is rendered or added.
            if (iEntyId == -1) { return; }
            ImageList clImageList = sx_clForm.listView1.LargeImageList;

            // 画像差し替えるなら既存画像を解放
            if (clItem != null)
            {
                // The old bitmap is disposed before its slot is overwritten further down; the
                // forced collection releases its native GDI handle right away instead of waiting
                // for the finalizer.
                clImageList.Images[clItem.ImageIndex].Dispose();
                System.GC.Collect();
            }

            // -----------------
            // 視点, 反転を取得
            // -----------------
            iRet = Apli_LogData.GetViewPointData(iEntyId, p3EyePoint, p3RefPoint, v3UpVector, &iInversion);
            if (iRet != 0) { return; }  // 視点, 反転が取れないときは更新せず、次のブックマークを処理

            // --------------
            // サムネイル画像ファイルパス取得
            // --------------
            string sTmpPath = System.IO.Path.Combine(Apli_Plan.GetPlanPath(Apli_Plan.PATH_TYPE.CurBookMark), String.Format("Image{0}.jpg", iEntyId));
            sPath.sString = sTmpPath;

            // 視点を保存
            Apli_MainView.GetViewpoint(MAINVIEW_DRAWMODE_BOOKMARK, p3EyePoint_1, p3RefPoint_1, v3UpVector_1);

            // 視点を変更
            Apli_MainView.SetViewpoint(MAINVIEW_DRAWMODE_BOOKMARK, p3EyePoint, p3RefPoint, v3UpVector);

            // 画面サイズを保存
            Apli_MainView.GetFormSize(&iW, &iH);

            // 編集とボックスクリップを反映
            FormControl_Log_Do_Edit(iEntyId);
            // The edit state and box clip applied here are not undone in this method. During a
            // tree rebuild the caller resets the edit state; when a single bookmark is added or
            // updated, it stays applied.
            FormControl_Log_Do_BoxClip(iEntyId);

            // jpgファイルとして出力
            Apli_MainView.SetFormSize(BOOKMARK_THUMBNAIL_WIDTH, BOOKMARK_THUMBNAIL_HEIGHT);
            // The form is set to the thumbnail size just before this call and back to the saved
            // size right after it, so the thumbnail is drawn small while the window keeps its
            // size.
            Apli_MainView.OutputThumbnailImage(APLI_DRAWINGOUTPUT_JPEG, sPath);
            Apli_MainView.SetFormSize(iW, iH);

            // 視点を戻す
            Apli_MainView.SetViewpoint(MAINVIEW_DRAWMODE_BOOKMARK, p3EyePoint_1, p3RefPoint_1, v3UpVector_1);

            // 保存されたイメージが無ければエラー画像を使う
            if (!System.IO.File.Exists(sTmpPath))
            {
                // If rendering produced no file, the plan's error image is used; if that is
                // missing too, the method returns and a new bookmark gets no list item.
                sTmpPath = Apli_Plan.GetPlanFile(Apli_Plan.FILE_TYPE.ErrorImage);
                if (!System.IO.File.Exists(sTmpPath))
                {
                    return;
                }
            }

            // ブックマークのイメージを生成
            using (Image clImgTmp = Apli_ImageProc.CreateThumbnailImage(sTmpPath,
                                                    clImageList.ImageSize.Width,
                                                    clImageList.ImageSize.Height, 0.0, 0.0, true, false))
            {
                // A null image leaves the list unchanged: no item is added and no slot is
                // replaced.
                if (clImgTmp != null)
                {
                    // 新規に追加する場合
                    if (clItem == null)
                    {
                        // 新規ブックマーク追加
                        clImageList.Images.Add(clImgTmp);
                        // The item's image index is the last slot of the image list. This only
                        // holds while the images and the items are added and removed in step with
                        // each other.
                        ListViewItem clItem_ = sx_clForm.listView1.Items.Add(sName, clImageList.Images.Count - 1);

                        // tag属性にエンティティIDを保持しておく
                        clItem_.Tag = iEntyId;

                        // ブックマーク編集情報取得
                        Apli_LogData.GetMemoData(iEntyId, sText);

                        // コメントをツールチップとして表示
                        UpdateToolTip(clItem_, iEntyId);
                    }
                    // 既存のブックマーク画像を差し替える場合
                    else
                    {
                        // The ImageList stores its own copy of the bitmap, so disposing clImgTmp
                        // when the using block ends leaves the stored image intact.
                        clImageList.Images[clItem.ImageIndex] = clImgTmp;
                    }
                }
            }

            // 処理が重いのでブックマーク更新しながら表示する
            sx_clForm.listView1.Refresh();
        }

        /// <summary>ブックマークが選択された時の処理</summary>
        public static void SelectItem()
        {
            if (sx_clForm == null) { return; }

            // IDを取得
            int iEntyId = GetSelectedItemId();

            // 反映
            FormControl_Log_Do_Pos(iEntyId);

            // ボックスクリップ削除
            FormControl_BoxClip.Clear();            
            // The box clip is cleared and hidden whether or not the bookmark has a stored box.
            FormControl_BoxClip.Hide();

            // コメント表示
            string sText;
            // The same four-line summary that is used for the tooltip goes to the memo panel.
            GetBookmarkInfo(iEntyId, out sText);
            FormControl_Memo.SetText(sText);

            // 再描画
            Apli_View.Redraw();
        }

        /// <summary>選択項目のIDを返す</summary>
        public static int GetSelectedItemId()
        {
            // Returns -1 when there is no form, no selection, or no Tag on the first selected
            // item.
            ListViewItem clItem;
            int iEntyId;
            GetSelectedItem(out iEntyId, out clItem);
            return iEntyId;
        }

        /// <summary>選択項目のオブジェクトを返す</summary>
        public static ListViewItem GetSelectedItem()
        {
            // The item comes back even when its Tag is null or -1, because it is assigned before
            // those checks; it is null only when there is no form or no selection.
            ListViewItem clItem;
            int iEntyId;
            GetSelectedItem(out iEntyId, out clItem);
            return clItem;
        }

        /// <summary>選択項目の取得</summary>
        private static void GetSelectedItem(out int iEntyId, out ListViewItem clItem)
        {
            // Defaults are set first, so the early returns leave -1 and null, except that the
            // later returns keep the item already found.
            clItem = null;
            iEntyId = -1;
            if (sx_clForm == null) { return; }

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clItem = sx_clForm.listView1.SelectedItems[0];
            if (clItem == null) { return; }
            if (clItem.Tag == null) { return; }
            
            // Tag must hold a boxed int, as set when the item was added; the unboxing cast throws
            // InvalidCastException for any other type.
            iEntyId = (int)clItem.Tag;
            if (iEntyId == -1) { return; }
        }

        /// <summary>ブックマーク名を更新する
        /// </summary>
        private static void UpdateToolTipName(ListViewItem clItem, string sName)
        {
            // Only the visible label changes; Form_ModLogName stores the new name before calling
            // this.
            clItem.Text = sName;
        }

        /// <summary>コメントをツールチップとして表示</summary>
        private static void UpdateToolTip(ListViewItem clItem, int iEntyId)
        {
            clItem.ToolTipText = "";

            // 情報取得
            string sText;
            // The same summary becomes both the tooltip and the memo panel text, so refreshing one
            // item's tooltip also replaces what the memo panel shows.
            GetBookmarkInfo(iEntyId, out sText);
            clItem.ToolTipText = sText;

            FormControl_Memo.SetText(sText);
        }

        public unsafe static void GetBookmarkInfo(int iEntyId, out string sText)
        {
            // The summary is built from four separate queries on the bookmark; a query that
            // returns 0 means that part is stored.
            int iRet;
            int iMeasureType;
            string sMeasure = "";
            string sEdit = "";
            string sPos = "";
            string sCmmt = "";
            VVL_AnsiString sat = new VVL_AnsiString();
            VVL_DPOINT3 p3PropNormalPos = new VVL_DPOINT3();

            // 計測情報
            iRet = Apli_LogData.GetMeasureData(iEntyId, &iMeasureType);
            if (iRet == 0)
            {
              if (iMeasureType == (int)BL_MEASURE._2DIST)
              {
                  sMeasure = "２点間距離";
              }
              else if (iMeasureType == (int)BL_MEASURE._ANGLE)
              {
                  sMeasure = "角度";
              }
            }
            else
            {
                sMeasure = "未登録";
            }

            // 編集情報
            iRet = Apli_LogData.GetEditData(iEntyId);
            if (iRet == 0)   // 設定されていた場合
            {
                sEdit = "登録済";
            }
            else
            {
                sEdit = "未登録";
            }

            // 位置情報
            iRet = Apli_LogData.GetPosData(iEntyId, null, p3PropNormalPos, null);
            if (iRet == 0)   // 設定されていた場合
            {
                sPos = "登録済";
            }
            else
            {
                sPos = "未登録";
            }

            // コメント
            iRet = Apli_LogData.GetMemoData(iEntyId, sat);
            // If the memo cannot be read, the memo line stays empty.
            if (iRet == 0)
            {
                sCmmt = sat.sString;
                // The limit keeps the tooltip and the memo panel readable when a memo is very
                // long.
                if (sCmmt.Length > BOOKMARK_MAX_COMMENTSIZE)
                {
                    // Example: a 600-character memo becomes its first 512 characters plus three
                    // dots, 515 characters in all.
                    sCmmt = sCmmt.Substring(0, BOOKMARK_MAX_COMMENTSIZE);
                    sCmmt += "...";
                }
            }

            // The tooltip has four lines: dimension, display, position and memo. A memo longer
            // than 512 characters is cut to 512 and given an ellipsis. A measure type other than 1
            // or 2 leaves the dimension line empty.
            sText = String.Format("寸法：{0}\n表示：{1}\n位置：{2}\nメモ：{3}", sMeasure, sEdit, sPos, sCmmt);
        }

        /// <summary>ポップアップメニューのOpenイベントハンドラ
        /// </summary>
        unsafe public static void PopupMenu1Popup()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();

            // メニュー不活性化
            sx_clForm.Popup_Do.Enabled = false;
            sx_clForm.Popup_Add.Enabled = false;
            sx_clForm.Popup_Del.Enabled = false;
            sx_clForm.Popup_Mod.Enabled = false;
            sx_clForm.Popup_Save.Enabled = false;
            sx_clForm.Popup_Load.Enabled = false;

            // Only single selection is handled. With more than one item selected, every menu entry
            // stays disabled because of the reset above.
            switch (sx_clForm.listView1.SelectedIndices.Count)
            {
                // With nothing selected, only the actions that need no bookmark are offered: add,
                // save and load.
                case 0:
                    sx_clForm.Popup_Add.Enabled = true;
                    sx_clForm.Popup_Save.Enabled = true;
                    sx_clForm.Popup_Load.Enabled = true;
                    break;
                // With one item selected, the actions on that bookmark are offered, while add,
                // save and load stay off.
                case 1:
                    sx_clForm.Popup_Do.Enabled = true;
                    sx_clForm.Popup_Del.Enabled = true;
                    sx_clForm.Popup_Mod.Enabled = true;

                    // 位置情報が登録されていればボックスクリップ機能はOnできる
                    sx_clForm.Popup_Mod_BoxClipOn.Enabled = true;
                    if (iEntyId != -1)
                    {
                        iRet = Apli_LogData.GetPosData(iEntyId, null, null, null);
                        if (iRet == 0)
                        {
                            sx_clForm.Popup_Mod_BoxClipOn.Enabled = true;
                        }
                    }

                    break;
                default:
                    return;
            }
        }

        

        /// <summary>「ブックマーク登録」ボタンクリック イベントハンドラ</summary>
        unsafe public static void Button1Click()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            VVL_AnsiString sName = new VVL_AnsiString();
            int iGroupEntyId;

            // 新規作成するブックマークに名前をつける
            sName.sString = String.Format("ブックマーク{0}", sx_iTotalCnt);
            // A failed creation leaves the counter unchanged, so the next try uses the same
            // default name.
            iRet = Apli_LogData.CreateLogGroup(LOGDATA_TYPE_GROUP, sName, -1, &iGroupEntyId);
            if (iRet != 0)
            {
                FormControl_MainFrame.SetStatusText("ブックマークの追加に失敗しました。");
                return;
            }

            // 付け足し（ブックマーク名に使うので）
            sx_iTotalCnt++;

            // 視点を保存
            Apli_LogData.SetViewPointData(iGroupEntyId);

            // ブックマーク追加
            FormControl_Log_ResetTreeImage(iGroupEntyId, sName.sString, null);
            FormControl_MainFrame.SetStatusText("ブックマークを追加しました。");
        }

        /// <summary>「ブックマーク削除」ボタンクリック イベントハンドラ</summary>
        public static void Pop_DelClick()
        {
            if (sx_clForm == null) { return; }

            int iEntyId; 
            string sText;
            int iSelectedItem;
            ListViewItem clListItem = null;

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clListItem = sx_clForm.listView1.SelectedItems[0];
            // Both the item and its list position are taken; the position is used as its image
            // slot when the image is removed.
            iSelectedItem = sx_clForm.listView1.SelectedIndices[0];
            if (clListItem == null) { return; }
            if (clListItem.Tag == null) { return; }

            iEntyId = (int)clListItem.Tag;
            if (iEntyId == -1) { return; }


            // 確認
            sText = clListItem.Text;
            sText += "を削除しますか？";
            // Answering No leaves the entity, the image and the item untouched.
            if (MessageBox.Show(sText, "確認", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            // ブックマーク削除
            VVL_Entity.DelEntity(iEntyId);
            // RemoveAt uses the selected item's list position as its image slot. That is only
            // correct while the item order still matches the image order, which the decrement loop
            // below keeps true.
            sx_clForm.listView1.LargeImageList.Images.RemoveAt(iSelectedItem);
            sx_clForm.listView1.Items.Remove(clListItem);

            // 後ろの項目の画像番号を詰める
            foreach (ListViewItem clItem in sx_clForm.listView1.Items)
            {
                // Removing one image shifts every later slot down by one, so items above the
                // removed slot are moved back to point at the same picture. For example, deleting
                // slot 2 changes index 3 to 2 and index 4 to 3.
                if (clItem.ImageIndex > iSelectedItem) { clItem.ImageIndex--; }
            }

            MessageBox.Show("ブックマークを削除しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            FormControl_MainFrame.SetStatusText("ブックマークを削除しました。");
        }

        /// <summary>コメント削除</summary>
        public static void Popup_Del_Memo_Click()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;
            ListViewItem clListItem = null;

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clListItem = sx_clForm.listView1.SelectedItems[0];
            int iSelectedItem = sx_clForm.listView1.SelectedIndices[0];
            if (clListItem == null) { return; }
            if (clListItem.Tag == null) { return; }

            iEntyId = (int)clListItem.Tag;
            if (iEntyId == -1) { return; }

            // メッセージ
            if (MessageBox.Show("コメントを削除しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            // コメント削除
            Apli_LogData.DelMemoData(iEntyId);

            // コメント表示を更新
            UpdateToolTip(clListItem, iEntyId);
        }

        /// <summary>表示状態を削除する処理</summary>
        public static void Popup_Del_Show_Click()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;
            ListViewItem clListItem = null;

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clListItem = sx_clForm.listView1.SelectedItems[0];
            int iSelectedItem = sx_clForm.listView1.SelectedIndices[0];
            if (clListItem == null) { return; }
            if (clListItem.Tag == null) { return; }

            iEntyId = (int)clListItem.Tag;
            if (iEntyId == -1) { return; }

            // メッセージ
            if (MessageBox.Show("表示状態を削除しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            // 表示状態削除
            Apli_LogData.DelEditData(iEntyId);
            // After deleting a part of a bookmark, it is applied again and its thumbnail is
            // redrawn from the current view. Button5Click also saves the current viewpoint back
            // into the bookmark.
            FormControl_Log_Do_View(iEntyId);
            Button5Click();

            // コメント表示を更新
            UpdateToolTip(clListItem, iEntyId);
        }

        /// <summary>計測寸法を削除する処理</summary>
        public static void Popup_Del_Measure_Click()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;
            ListViewItem clListItem = null;

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clListItem = sx_clForm.listView1.SelectedItems[0];
            int iSelectedItem = sx_clForm.listView1.SelectedIndices[0];
            if (clListItem == null) { return; }
            if (clListItem.Tag == null) { return; }

            iEntyId = (int)clListItem.Tag;
            if (iEntyId == -1) { return; }

            // メッセージ
            if (MessageBox.Show("寸法を削除しますか？", "確認", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            // 寸法削除
            FormControl_Measure.ClearDragMode();
            Apli_LogData.DelMeasureData(iEntyId);
            // As with the display-state deletion, the bookmark's viewpoint is applied again, and
            // Button5Click stores it back and redraws the thumbnail.
            FormControl_Log_Do_View(iEntyId);
            Button5Click();

            // コメント表示を更新
            UpdateToolTip(clListItem, iEntyId);
        }

        /// <summary>位置情報を削除する処理</summary>
        public static void Popup_Del_Pos_Click()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;
            ListViewItem clListItem = null;

            // 選択したブックマークを全て取得する
            if (sx_clForm.listView1.SelectedIndices.Count == 0)
            {
                return;
            }

            // 値取得
            clListItem = sx_clForm.listView1.SelectedItems[0];
            int iSelectedItem = sx_clForm.listView1.SelectedIndices[0];
            if (clListItem == null) { return; }
            if (clListItem.Tag == null) { return; }

            iEntyId = (int)clListItem.Tag;
            if (iEntyId == -1) { return; }

            // メッセージ
            if (MessageBox.Show("位置情報を削除しますか？\n※ボックスカットも登録している場合は一緒に削除されます。", "確認", MessageBoxButtons.YesNo) == DialogResult.No) { return; }

            // 位置情報削除
            Apli_LogData.Del_PosModel(iEntyId);
            Apli_LogData.DelPosData(iEntyId);

            // ボックスクリップも削除
            BoxClip_Off();

            FormControl_Log_Do_View(iEntyId);
            Button5Click();
            // An explicit redraw follows Button5Click so that the view shows the model without the
            // position and the box.
            Apli_View.Redraw();

            // コメント表示を更新
            UpdateToolTip(clListItem, iEntyId);
        }

        /// <summary>ボックスクリップ削除クリック</summary>
        public static void Popup_Del_Boxclip_Click()
        {
            // Same as BoxClip_Off: the box is cleared, hidden and deleted from the selected
            // bookmark, and the view is redrawn.
            BoxClip_Off();
        }

        /// <summary>「視点更新」ボタンクリック イベントハンドラ</summary>
        public static void Button5Click()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;

            // 選択ノードの取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // 視点を保存
            int iRet;
            // The main view's current viewpoint becomes the bookmark's stored viewpoint.
            iRet = Apli_LogData.SetViewPointData(iEntyId);
            if (iRet != 0)
            {
                FormControl_MainFrame.SetStatusText("視点を更新できませんでした。");
                return;
            }

            FormControl_MainFrame.SetStatusText("視点を更新しました。");

            // イメージ再取得
            FormControl_Log_ResetTreeImage(iEntyId, "", GetSelectedItem());
        }

        /// <summary>ブックマーク名変更</summary>
        unsafe public static void Form_ModLogName()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            VVL_AnsiString sName = new VVL_AnsiString();
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // ブックマーク名持ってくる
            int iType;
            // The type read here is written back unchanged with the new name, so renaming keeps
            // the entry a group.
            iRet = Apli_LogData.GetLogData(iEntyId, sName, &iType);

            // 名前変更画面を表示
            if (FormControl_EditText.Show("ブックマーク名を入力してください。", sName.sString, false, FormControl_EditText.FORM_POS.MouseCenter) != DialogResult.OK) { return; }

            // 新しい名称を取得
            string sText = FormControl_EditText.GetTextBox();

            sName.sString = sText;

            // 名称変更
            iRet = Apli_LogData.SetLogData(iEntyId, sName, iType);
            if (iRet != 0)
            {
                FormControl_MainFrame.SetStatusText("ブックマーク名できませんでした。");
                return;
            }

            FormControl_MainFrame.SetStatusText("ブックマーク名を更新しました。");

            // ボタン面更新
            UpdateToolTipName(GetSelectedItem(), sText);
            UpdateToolTip(GetSelectedItem(), iEntyId);
        }

        /// <summary>「メモ」ボタンクリック イベントハンドラ</summary>
        unsafe public static void Buton4Click()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            VVL_AnsiString sText = new VVL_AnsiString();
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // テキストを取得
            Apli_LogData.GetMemoData(iEntyId, sText);

            // コメント編集画面を表示
            if (FormControl_EditText.Show("メモを入力してください。", sText.sString, true, FormControl_EditText.FORM_POS.MouseCenter) != DialogResult.OK) { return; }

            // 新しいコメントを取得
            string sText_New = FormControl_EditText.GetTextBox();

            // テキストを持ってくる
            sText.sString = sText_New;

            // テキストを更新
            iRet = Apli_LogData.ModMemoData(iEntyId, sText);
            if (iRet != 0)
            {
                FormControl_MainFrame.SetStatusText("メモを更新できませんでした。");
                return;
            }

            FormControl_MainFrame.SetStatusText("メモを更新しました。");

            // ボタン面更新
            UpdateToolTip(GetSelectedItem(), iEntyId);
        }

        /// <summary>表示状態更新</summary>
        public static void Button9Click()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // ログのセットアップに成功してれば、一旦消す
            iRet = Apli_LogData.GetEditData(iEntyId);
            if (iRet == 0)
            {
                Apli_LogData.DelEditData(iEntyId);
            }

            // 配置モデルの状態も同じく保存する
            iRet = Apli_LogData.GetLocateEditData(iEntyId);
            if (iRet == 0)
            {
                Apli_LogData.DelLocateEditData(iEntyId);
            }

            // 表示状態を更新
            iRet = Apli_LogData.SetLocateEditData(iEntyId);
            // A failure here only shows a status message; the display state is still saved below.
            if (iRet != 0)
            {
                FormControl_MainFrame.SetStatusText("配置モデル表示状態の保存に失敗しました。");
            }

            // 表示状態を更新
            iRet = Apli_LogData.SetEditData(iEntyId);
            
            // If the display state cannot be saved, a warning is shown and the tooltip is left as
            // it was.
            if (iRet != 0)
            {
                MessageBox.Show("表示状態を更新できませんでした。", "警告", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                FormControl_MainFrame.SetStatusText("表示状態を更新できませんでした。");
                return;
            }

            MessageBox.Show("表示状態を更新しました。", "情報", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            FormControl_MainFrame.SetStatusText("表示状態を更新しました。");

            // ボタン面更新
            UpdateToolTip(GetSelectedItem(), iEntyId);
        }

        /// <summary>計測寸法追加クリックイベント</summary>
        unsafe public static void Button7Click()
        {
            if (sx_clForm == null) { return; }

            int iRet;
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // 編集の元データ取得
            iRet = Apli_LogData.GetMeasureData(iEntyId, null);

            // 保存
            VVL_RC vr;
            // In distance mode the data is saved as a two-point distance (type 1); in angle mode
            // it is saved as an angle (type 2). Any other mode saves nothing.
            if (FormControl_Measure.GetCurMode() == FormControl_Measure.MEASURE_MODE.Distance)
            {
                vr = Add_Measure(iEntyId, (int)BL_MEASURE._2DIST);
            }
            else if (FormControl_Measure.GetCurMode() == FormControl_Measure.MEASURE_MODE.Angle)
            {
                vr = Add_Measure(iEntyId, (int)BL_MEASURE._ANGLE);
            }
            else
            {
                return;
            }

            // On success the stored measurement is read back and redrawn, so the view shows what
            // was saved.
            if (vr == VVL_RC.NOERROR)
            {
                //表示再反映
                FormControl_Log_Do_Measure(iEntyId);

                FormControl_MainFrame.SetStatusText("計測寸法を更新しました。");

                UpdateToolTip(GetSelectedItem(), iEntyId);
            }
            else
            {
                FormControl_MainFrame.SetStatusText("計測寸法の追加に失敗しました。");
            }
        }

        /// <summary>ブックマークに計測情報を追加</summary>
        public unsafe static VVL_RC Add_Measure(int iEntyId, int iType)
        {
            // Reads the current result from the distance or angle measuring module, packs it into
            // fixed-length lists and stores it on the bookmark; it returns NOERROR only when both
            // the read and the store return 0.
            int iRet;
            int iNum;
            int iResult;
            int iHit1;
            int iHit2;
            int iHit3;
            double dAngle;
            double dDis0;
            double dDis1;
            double dDis2;
            double dDis3;
            double dDis4;
            double dDis5;
            VVL_DPOINT3 p3P0 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P1 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P2 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P3 = new VVL_DPOINT3();
            VVL_DVECT3 v3LinkNealPnt = new VVL_DVECT3();
            VVL_DVECT3 v3LinkNealPnt0 = new VVL_DVECT3();
            VVL_DLINE3 line11 = new VVL_DLINE3();
            VVL_DLINE3 line1 = new VVL_DLINE3();
            VVL_DLINE3 line3 = new VVL_DLINE3();

            VVL_DPOINT3s p3List = new VVL_DPOINT3s();
            VVL_DLINE3s lineList = new VVL_DLINE3s();
            VVL_DVECT3s v3List = new VVL_DVECT3s();
            VVL_DOUBLEs doubleList = new VVL_DOUBLEs();
            VVL_LONGs objIdList = new VVL_LONGs();

            // Everything is zeroed first, so values the chosen module does not fill are stored as
            // zeros and hit ids as -1.
            dDis1 = dDis2 = 0;
            dAngle = 0;
            iRet = -1;
            iResult = iNum = 0;
            iHit3 = iHit2 = iHit1 = -1;
            dDis5 = dDis4 = dDis3 = dDis0 = 0;
            p3P0.x = p3P0.y = p3P0.z = 0;
            v3LinkNealPnt.u = v3LinkNealPnt.v = v3LinkNealPnt.n = 0;
            v3LinkNealPnt0.u = v3LinkNealPnt0.v = v3LinkNealPnt0.n = 0;
            line11.x1 = line1.x1 = line3.x1 = 0;
            line11.y1 = line1.y1 = line3.y1 = 0;
            line11.z1 = line1.z1 = line3.z1 = 0;
            line11.x2 = line1.x2 = line3.x2 = 0;
            line11.y2 = line1.y2 = line3.y2 = 0;
            line11.z2 = line1.z2 = line3.z2 = 0;

            // 編集系情報保存
            if (iType == (int)BL_MEASURE._2DIST)
            {
                // Only iType 1 or 2 sets iRet. Any other value leaves it at -1, so the method
                // returns ERROR without storing anything.
                iRet = Apli_Measuring_2Dis.GetData(p3P1, p3P2, p3P3, line11, line1, &dDis3, &dDis4, &dDis5, null, null, &iHit1, &iHit2, &iResult, &iNum, &dDis1, &dDis2);
            }
            else if (iType == (int)BL_MEASURE._ANGLE)
            {
                // The angle module fills v3LinkNealPnt0 and dAngle; dDis1 and dDis2 stay 0 for an
                // angle.
                iRet = Apli_Measuring_Angle.GetData(p3P1, p3P2, p3P3, line11, v3LinkNealPnt0, &dAngle, &iHit1, &iHit2, &iResult);
            }

            if (iRet == 0)
            {
                // Exactly COUNT_OF_POS (10) entries are always written to each list. Slots 0 to 2
                // carry the real hit data; slots 3 to 9 are zero or unhit filler, so later reads
                // by index, such as Get(0..2), stay in range.
                for (int i = 0; i < COUNT_OF_POS; i++)
                {
                    // Slot layout as FormControl_Log_Do_Measure reads it back: slot 0 holds the
                    // first hit id, P1, line11 and v3LinkNealPnt0; slot 1 holds the second hit id,
                    // P2 and line1. Neither module sets iHit3, so slot 2 and every later slot
                    // store -1 as their hit id.
                    if (i == 0)
                    {
                        objIdList.Add(iHit1);
                        doubleList.Add(dDis3);
                        p3List.Add(p3P1);
                        v3List.Add(v3LinkNealPnt0);
                        lineList.Add(line11);
                    }
                    else if (i == 1)
                    {
                        objIdList.Add(iHit2);
                        doubleList.Add(dDis4);
                        p3List.Add(p3P2);
                        v3List.Add(v3LinkNealPnt);
                        lineList.Add(line1);
                    }
                    else if (i == 2)
                    {
                        objIdList.Add(iHit3);
                        doubleList.Add(dDis5);
                        p3List.Add(p3P3);
                        v3List.Add(v3LinkNealPnt);
                        lineList.Add(line3);
                    }
                    else
                    {
                        objIdList.Add(iHit3);
                        doubleList.Add(dDis0);
                        p3List.Add(p3P0);
                        v3List.Add(v3LinkNealPnt);
                        lineList.Add(line3);
                    }
                }
                // The angle and the two distances are stored as separate values beside the lists;
                // for a distance dAngle is 0.
                iRet = Apli_LogData.SetMeasureData(iEntyId, iType, iResult, iNum, objIdList, p3List, lineList, v3List, doubleList, dAngle, dDis1, dDis2);
                if (iRet == 0)
                {
                    return VVL_RC.NOERROR;
                }
            }

            return VVL_RC.ERROR;
        }
        
        /// <summary>カレントに位置を記憶</summary>
        unsafe public static void Form_Put(int iX, int iY)
        {
            // Registers the selected bookmark's position from a click at view coordinates iX, iY.
            // The old position model is removed, the picked face gives a normal that is turned
            // towards the eye and tilted, and then the point and direction are stored and the
            // position model is rebuilt from them.
            int iRet;
            string msg;
            uint i;
            int iEntyId;
            int iPickId;
            int iPos;

            VVL_LONGs objIdList = new VVL_LONGs();
            VVL_DPOINT3 p3eye = new VVL_DPOINT3();
            VVL_DPOINT3 p3P1 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P2 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P3 = new VVL_DPOINT3();
            VVL_DPOINT3 pnt1 = new VVL_DPOINT3();
            VVL_DPOINT3 pnt2 = new VVL_DPOINT3();
            VVL_DPOINT3 p3InterSection = new VVL_DPOINT3();
            VVL_DPOINT3 p3PropNormalPos = new VVL_DPOINT3();
            VVL_DVECT3 v3L = new VVL_DVECT3();
            VVL_DVECT3 v3PropNormalVec = new VVL_DVECT3();
            VVL_DVECT3 v3AB = new VVL_DVECT3();
            VVL_DVECT3 v3BC = new VVL_DVECT3();
            VVL_DVECT3 v3CA = new VVL_DVECT3();
            VVL_DVECT3 v3NewX0 = new VVL_DVECT3();
            VVL_DVECT3 v3B = new VVL_DVECT3();
            VVL_DVECT3 v3C = new VVL_DVECT3();
            VVL_DVECT3 v3Axis = new VVL_DVECT3();

            // ブックマーク登録名称を取得
            iEntyId = GetSelectedItemId();
            // Without a selected bookmark nothing is deleted or picked.
            if (iEntyId == -1) { return; }

            // 照査すべきオブジェクトのリストを取得して
            Apli_LogData.Get_PosParentId(iEntyId, objIdList);

            // Entities from the previous position registration are deleted before picking. Even a
            // failed pick therefore clears the old position model.
            for (i = 0; i < objIdList.nCount; i++)
            {
                VVL_Entity.DelEntity(objIdList.Get(i));
            }

            // 登録したオブジェクトの位置を記録するルートオブジェクトを削除
            Apli_LogData.Del_PosModel();
            try
            {
                // 選んだ位置を取得
                iRet = Apli_MainView.Pick_GetPos_Ex(iX, iY, &iPickId, p3PropNormalPos, p3P1, p3P2, p3P3);
                // A pick that hits nothing counts as "remove the position": the stored position
                // data is deleted and the status text still reports an update.
                if (iRet != 0)
                {
                    Apli_LogData.DelPosData(iEntyId);
                    FormControl_MainFrame.SetStatusText("位置情報を更新しました。");

                    UpdateToolTip(GetSelectedItem(), iEntyId);
                    ClearPosset();
                    return;
                }

                // 視点位置を取得
                Apli_MainView.GetViewpoint(MAINVIEW_DRAWMODE_BOOKMARK, p3eye, null, null);

                //面の法線方向と視線方向とのベクトルから判定する
                v3L.u = p3P1.x - p3P2.x;
                v3L.v = p3P1.y - p3P2.y;
                v3L.n = p3P1.z - p3P2.z;

                // v3B is the edge from P2 to P3; together with v3L, the edge from P2 to P1, it
                // spans the picked face.
                v3B.u = p3P3.x - p3P2.x;
                v3B.v = p3P3.y - p3P2.y;
                v3B.n = p3P3.z - p3P2.z;

                v3C.u = p3P1.x - p3P3.x;
                v3C.v = p3P1.y - p3P3.y;
                v3C.n = p3P1.z - p3P3.z;

                VVL_Math.NormUnitVec3(v3L, v3L);
                VVL_Math.NormUnitVec3(v3B, v3B);
                // Perpend2Vec3 gives a vector perpendicular to both edges, the face normal. A
                // nonzero result returns at once, after the old position model has already been
                // deleted and with the mode still on.
                iRet = VVL_Math.Perpend2Vec3(v3L, v3B, v3PropNormalVec);
                if (iRet != 0)
                { 
                    return; 
                }

                VVL_Math.NormUnitVec3(v3PropNormalVec, v3PropNormalVec);
                // v3AB is the reverse normal, so the face has one candidate direction on each
                // side.
                v3AB.u = v3PropNormalVec.u * -1;
                v3AB.v = v3PropNormalVec.v * -1;
                v3AB.n = v3PropNormalVec.n * -1;

                // 法線方向に引いた点を算出
                pnt1.x = p3PropNormalPos.x + v3PropNormalVec.u;
                pnt1.y = p3PropNormalPos.y + v3PropNormalVec.v;
                pnt1.z = p3PropNormalPos.z + v3PropNormalVec.n;

                // 視点からの距離を算出
                v3L.u = pnt1.x - p3eye.x;
                v3L.v = pnt1.y - p3eye.y;
                v3L.n = pnt1.z - p3eye.z;

                double dDist1;
                double dDist2;
                // dDist1 is the distance from the eye to the point one unit along the normal;
                // dDist2 below is the same for the reverse normal.
                VVL_Math.CalcScaleVec3(v3L, &dDist1);

                pnt2.x = p3PropNormalPos.x + v3AB.u;
                pnt2.y = p3PropNormalPos.y + v3AB.v;
                pnt2.z = p3PropNormalPos.z + v3AB.n;

                v3B.u = pnt2.x - p3eye.x;
                v3B.v = pnt2.y - p3eye.y;
                v3B.n = pnt2.z - p3eye.z;
                VVL_Math.CalcScaleVec3(v3B, &dDist2);

                // 視点に近い方を採用
                if (VVL_VV.LE(dDist1, dDist2) == VVL_IS.T_TRUE)
                {
                    // Example: with the eye at (0,0,10), the picked point at the origin and the
                    // normal (0,0,1), pnt1 is 9 from the eye and pnt2 is 11, so the normal facing
                    // the eye and pnt1 are kept. On a tie the first normal is kept.
                    v3BC.u = v3L.u;
                    v3BC.v = v3L.v;
                    v3BC.n = v3L.n;
                    v3CA.u = v3PropNormalVec.u;
                    v3CA.v = v3PropNormalVec.v;
                    v3CA.n = v3PropNormalVec.n;
                    p3InterSection.x = pnt1.x;
                    p3InterSection.y = pnt1.y;
                    p3InterSection.z = pnt1.z;
                }
                else
                {
                    v3BC.u = v3B.u;
                    v3BC.v = v3B.v;
                    v3BC.n = v3B.n;
                    v3CA.u = v3AB.u;
                    v3CA.v = v3AB.v;
                    v3CA.n = v3AB.n;
                    p3InterSection.x = pnt2.x;
                    p3InterSection.y = pnt2.y;
                    p3InterSection.z = pnt2.z;
                }

                // カメラの画面奥行き方向
                v3NewX0.u = p3eye.x - p3PropNormalPos.x;
                v3NewX0.v = p3eye.y - p3PropNormalPos.y;
                v3NewX0.n = p3eye.z - p3PropNormalPos.z;

                // v3NewX0 runs from the picked point to the eye; v3Axis is perpendicular to it and
                // to the chosen normal, so the tilt below happens in the plane that holds both.
                VVL_Math.Perpend2Vec3(v3NewX0, v3CA, v3Axis);
                // The vector saved as the position direction is the chosen normal turned -45
                // degrees about the axis perpendicular to the view direction and that normal.
                VVL_Math.RotOnAxisV(v3Axis, p3InterSection, v3CA, -45.0, v3BC);

                // The tilted vector, not the face normal, is the direction that gets stored.
                v3PropNormalVec.u = v3BC.u;
                v3PropNormalVec.v = v3BC.v;
                v3PropNormalVec.n = v3BC.n;

                // 計測配置モデルのオブジェクトは追加で照査モデル一覧に登録しない
                Apli_LogData.Del_PosModel();
                // 照査モデル一覧にオブジェクトを登録する
                Apli_LogData.Create_PosModel(iEntyId, p3PropNormalPos, v3PropNormalVec, objIdList);

                // 座標を更新
                iPos = 1;
                Apli_LogData.ModPosData(iEntyId, &iPos, p3PropNormalPos, v3PropNormalVec); // 正規位置姿勢を登録
                
                FormControl_MainFrame.SetStatusText("位置情報を更新しました。");

                UpdateToolTip(GetSelectedItem(), iEntyId);
                ClearPosset();
            }
            catch
            {
                // Any exception in the pick or the calculation ends here with a warning; the
                // position mode is not cleared on this path.
                msg = "位置を登録できませんでした。\n予期せぬエラーです。";
                FormControl_MainFrame.SetStatusText("位置を登録できませんでした。");
                MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        /// <summary>正規ボックス端点表示ON</summary>
        unsafe public static void BoxClip_On()
        {
            // Shows the box clip for the selected bookmark, centred on its stored position; the
            // stored box size is used, or a default box is created and stored when there is none.
            int iRet;
            string msg;
            int iEntyId;

            VVL_DVECT3 v3AxialVec = new VVL_DVECT3();
            VVL_DPOINT3 p3CatPosit = new VVL_DPOINT3();

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // この配置には位置情報が登録されているか
            iRet = Apli_LogData.GetPosData(iEntyId, null, p3CatPosit, null);
            // A bookmark without position data gets a warning and no box.
            if (iRet != 0)
            {
                msg = "位置情報登録がされていません。\n";
                msg += "ブックマーク機能を使う場合は初めに位置情報登録をしてください。";
                MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // 中心座標を取得しボックスクリップの中心点にする
            FormControl_BoxClip.SetCenter(ref p3CatPosit);
            // The same point is passed to the main view as its centre reference in the bookmark
            // drawing mode.
            Apli_MainView.ModCenterRef(MAINVIEW_DRAWMODE_BOOKMARK, p3CatPosit);


            // ボックスクリップ位置情報取得
            iRet = Apli_LogData.GetBoxClipInfo(iEntyId, null, p3CatPosit);
            // If a bookmark has no saved box, a default 5x5x5 box aligned to the X axis is stored,
            // so the next call finds a box.
            if (iRet != 0)
            {
                FormControl_BoxClip.SetSize(5.0, 5.0, 5.0);

                // ボックスクリップ登録
                v3AxialVec.u = 1;
                v3AxialVec.v = 0;
                v3AxialVec.n = 0;
                p3CatPosit.x = 5.0;
                p3CatPosit.y = 5.0;
                p3CatPosit.z = 5.0;
                iRet = Apli_LogData.SetBoxClipInfo(iEntyId, v3AxialVec, p3CatPosit);
            }
            else
            {
                FormControl_BoxClip.SetSize(p3CatPosit.x, p3CatPosit.y, p3CatPosit.z);
            }

            FormControl_BoxClip.Show();
        }

        /// <summary> ボックスクリップOFF</summary>
        public static void BoxClip_Off()
        {
            // Does nothing when no bookmark is selected, so a visible box also stays in that case.
            int iEntyId;

            // ID取得
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // ボックスクリップ解除
            FormControl_BoxClip.Clear();
            FormControl_BoxClip.Hide();

            // The stored box is deleted only after the display has been cleared.
            Apli_LogData.DelBoxClipInfo(iEntyId);
            Apli_View.Redraw();
        }

        /// <summary>ブックマークツリー選択項目が変更された時の処理
        /// </summary>
        unsafe public static void Form_SelectTreeItem_Log()
        {
            if (sx_clForm == null) { return; }

            int iEntyId;
            iEntyId = GetSelectedItemId();
            if (iEntyId == -1) { return; }

            // The overload does the work; this entry point only supplies the selected id.
            Form_SelectTreeItem_Log(iEntyId);
        }

        /// <summary>ブックマーク反映処理</summary>
        unsafe public static void Form_SelectTreeItem_Log(int iEntyId)
        {
            FormControl_MainFrame.SetStatusText("ブックマークを表示中...");

            // The wait cursor is shown for the whole apply and reset at the end.
            FormControl_MainView.SetCursor_Wait();

            // 視点とか反転とかを反映
            FormControl_Log_Do_View(iEntyId);
            FormControl_Log_Do_Measure(iEntyId);

            // Each Do_ method reads one stored part. Where the bookmark lacks that part, the
            // measurement, position model and box clip left from the previous bookmark are
            // removed, while the viewpoint and the display state stay as they were.
            FormControl_Log_Do_Edit(iEntyId);
            FormControl_Log_Do_Memo(iEntyId);
            FormControl_Log_Do_Pos(iEntyId);
            FormControl_Log_Do_BoxClip(iEntyId);

            FormControl_MainView.TimerStart();  // タイマー開始

            // データの更新を行う
            Apli_Data.UpdateData();

            Apli_View.Redraw();
            FormControl_MainView.ResetCursor();
            FormControl_MainFrame.SetStatusText("ブックマークを表示しました。");

        }

        /// <summary>視点反映処理
        /// </summary>
        unsafe private static void FormControl_Log_Do_View(int iEntyId)
        {
            int iRet;
            int Inveersion;        //反転
            VVL_DPOINT3 p3EyePoint = new VVL_DPOINT3();
            VVL_DPOINT3 p3RefPoint = new VVL_DPOINT3();
            VVL_DVECT3 v3UpVector = new VVL_DVECT3();

            // A bookmark without a stored viewpoint leaves both the viewpoint and the inversion
            // unchanged.
            if (iEntyId == -1) { return; }

            // 視点編集情報取得
            iRet = Apli_LogData.GetViewPointData(iEntyId, p3EyePoint, p3RefPoint, v3UpVector, &Inveersion);
            if (iRet != 0)
            {
                return;
            }

            // 視点反映
            Apli_MainView.SetViewpoint(MAINVIEW_DRAWMODE_BOOKMARK, p3EyePoint, p3RefPoint, v3UpVector);
            // 反転反映
            FormControl_MainView.SetInversion(Inveersion);
        }

        /// <summary>寸法解釈・反映実行
        /// </summary>
        unsafe private static void FormControl_Log_Do_Measure(int iEntyId)
        {
            VVL_IS vi_on = VVL_IS.T_FALSE;
            
            int iRet;
            int on;
            int iType;
            int iResult;
            double dDis1;
            double dDis2;
            double dAngle;

            VVL_DPOINT3 p3P1 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P2 = new VVL_DPOINT3();
            VVL_DPOINT3 p3P3 = new VVL_DPOINT3();

            VVL_DVECT3 v3LinkNealPnt = new VVL_DVECT3();
            VVL_DLINE3 line1 = new VVL_DLINE3();
            VVL_DLINE3 line2 = new VVL_DLINE3();

            VVL_LONGs objIdList = new VVL_LONGs();
            VVL_DPOINT3s p3List = new VVL_DPOINT3s();
            VVL_DLINE3s lineList = new VVL_DLINE3s();
            VVL_DVECT3s v3List = new VVL_DVECT3s();
            VVL_DOUBLEs doubleList = new VVL_DOUBLEs();
            

            if (iEntyId == -1) { return; }

            // 最後の計測結果をクリア
            FormControl_Measure.Form_ClearMesure(false);

            // -------------------------
            // 編集結果を復元
            // -------------------------
            iRet = Apli_LogData.GetMeasureData(iEntyId, &iType, &on, &iResult, objIdList, p3List, lineList, v3List, doubleList, &dAngle, &dDis1, &dDis2);
            // The lists hold the slot layout written by Add_Measure: slots 0 to 2 give the three
            // points, slot 0 gives the vector, and slots 0 and 1 give the two lines.
            if (iRet == 0)
            {
                p3List.Get(0, p3P1);
                p3List.Get(1, p3P2);
                p3List.Get(2, p3P3);

                v3List.Get(0, v3LinkNealPnt);
                lineList.Get(0, line1);
                lineList.Get(1, line2);
                if (iType == (int)BL_MEASURE._2DIST)
                {
                    // The distance measurement is rebuilt with the stored on flag, the result and
                    // both distances.
                    Apli_Measuring_2Dis.ReCreate(-1, p3P1, p3P2, p3P3, line1, line2, objIdList.Get(0), objIdList.Get(1), on, iResult, dDis1, dDis2);

                    double d1 = doubleList.Get(0);		// 寸法1
                    double d2 = doubleList.Get(1);		// 寸法2
                    double d3 = doubleList.Get(2);		// 角度
                }
                else if (iType == (int)BL_MEASURE._ANGLE)
                {
                    // The angle measurement is rebuilt from the same points, the first line and
                    // vector, and the stored angle.
                    Apli_Measuring_Angle.ReCreate(-1, null, null, null, null, null, p3P1, p3P2, p3P3, line1, v3LinkNealPnt, dAngle, objIdList.Get(0), objIdList.Get(1), (int)vi_on);

                    // Rounds the angle to one decimal place; for example 12.34 becomes 12.3.
                    double d1 = ((int)((dAngle * 10) + 0.5)) / 10.0e0;
                }
            }
        }

        /// <summary>編集反映</summary>
        unsafe private static void FormControl_Log_Do_Edit(int iEntyId)
        {
            // Applies the stored display state in four steps: prepare the edit list, apply the
            // partial redisplay to the data's parent space, close the list, and apply the placed
            // models' shown or hidden state.
            if (iEntyId == -1) { return; }
            int iRet;

            // 編集を反映する元データのリストを作成
            // ログのセットアップに成功してれば、一旦消して再作成する
            iRet = Apli_LogData.UpdateEditData_Pre(iEntyId);
            // Each later step runs only if the one before it succeeded, so a failure leaves the
            // layer tree as it was before.
            if (iRet != 0)
            {
                return;
            }

            // 編集反映
            // 部分再表示する
            int iGroupId;
            Apli_Data.GetParentSpaceId(&iGroupId);
            // 17 is the parameter-control code for applying the partial redisplay, as noted at the
            // call.
            iRet = Apli_Data.ParamControl(iGroupId, 17, 0, null, null, null, null, null);   // 17: 部分再表示の反映を行う
            if (iRet != 0)
            {
                return;
            }


            // ログのセットアップのみ行ったリストファイルのクローズ
            iRet = Apli_LogData.UpdateEditData_Post();

            if (iRet != 0)
            {
                return;
            }

            // 配置モデルの表示、非表示を反映させる
            iRet = Apli_LogData.UpdateLocateEditData(iEntyId);
            if (iRet != 0)
            {
                return;
            }


            // ツリーにある表示状態を書き換えないといけない
            Apli_Data.ShowControl2(0, 1, -1);
            FormControl_Layer.ResetTree();
        }

        /// <summary>メモ領域をセット</summary>
        unsafe private static void FormControl_Log_Do_Memo(int iEntyId)
        {
            int iRet;
            VVL_AnsiString buf2 = new VVL_AnsiString();

            if (iEntyId == -1) { return; }

            iRet = Apli_LogData.GetMemoData(iEntyId, buf2);
        }

        /// <summary>位置情報反映
        /// </summary>
        unsafe private static void FormControl_Log_Do_Pos(int iEntyId)
        {
            // Rebuilds a bookmark's position model from its stored point and direction, then sets
            // every model id returned in lo to the locate type chosen by the stored pos value.
            int iRet;
            uint i;
            int pos;
            VVL_LONGs lo = new VVL_LONGs();
            VVL_DPOINT3 p3PropNormalPos = new VVL_DPOINT3();
            VVL_DVECT3 v3PropNormalVec = new VVL_DVECT3();

            // 位置情報の更新を行う前に一度ルートを削除
            Apli_LogData.Del_PosModel();

            // The old model is removed before the id check, so even -1 leaves no position model
            // behind.
            if (iEntyId == -1) { return; }

            // 編集情報取得
            iRet = Apli_LogData.GetPosData(iEntyId, &pos, p3PropNormalPos, v3PropNormalVec);
            if (iRet != 0)
            {
                return;
            }


            // 照査すべきオブジェクトのリストを取得して
            Apli_LogData.Create_PosModel(iEntyId, p3PropNormalPos, v3PropNormalVec, lo);

            // 配置モデル生成
            BL_PARAMCONTROL paramCtrl;
            // A stored pos value of 1 (the only value Form_Put writes) selects locate type 0; any
            // other value selects type 1.
            if (pos == 1)
            {
                paramCtrl = BL_PARAMCONTROL.PARAM_CONTROL_LOCATE_TYPE0; // 建込み芯
            }
            else
            {
                paramCtrl = BL_PARAMCONTROL.PARAM_CONTROL_LOCATE_TYPE1; // 削孔芯
            }

            for (i = 0; i < lo.nCount; i++)
            {
                Apli_Data.ParamControl(lo.Get(i), (int)paramCtrl, -1, null, null, null, null, null);
            }
        }

        /// <summary>ボックスクリップ反映</summary>
        unsafe private static void FormControl_Log_Do_BoxClip(int iEntyId)
        {
            int iRet;
            VVL_DVECT3 v3AxialVec = new VVL_DVECT3();
            VVL_DPOINT3 p3CatPosit = new VVL_DPOINT3();
            VVL_DPOINT3 p3PropNormalPos = new VVL_DPOINT3();

            // ボックスクリップ情報を取得し変更
            iRet = Apli_LogData.GetBoxClipInfo(iEntyId, v3AxialVec, p3CatPosit);
            // Bookmarks without a box turn off any clipping still active from the bookmark shown
            // before.
            if (iRet != 0)
            {
                // もしもボックスクリップ中ならクリップ解除
                if (FormControl_BoxClip.IsClipping())
                {
                    FormControl_BoxClip.Clear();
                    FormControl_BoxClip.Hide();

                    // Viewを更新
                    Apli_View.Redraw();
                }
            }
            else
            {
                // 位置情報取得
                iRet = Apli_LogData.GetPosData(iEntyId, null, p3PropNormalPos, null);
                // A stored box without position data changes nothing, and the current clip stays
                // as it is.
                if (iRet != 0)
                {
                    return;
                }

                // ボックスクリップ作成
                FormControl_BoxClip.SetCenter(ref p3PropNormalPos);
                // The centre comes from the stored position and the size from the stored box.
                Apli_MainView.ModCenterRef(MAINVIEW_DRAWMODE_BOOKMARK, p3PropNormalPos);
                FormControl_BoxClip.SetSize(p3CatPosit.x, p3CatPosit.y, p3CatPosit.z);
            }
        }

        /// <summary>ブックマーク保存</summary>
        public static void BookMark_Save()
        {
            if (sx_clForm == null) { return; }

            // The dialogs start in the directory last used, and the chosen file is recorded so the
            // next dialog opens there.
            sx_clForm.saveFileDialog1.InitialDirectory = Apli_Plan.GetCurDialogPath();
            // The dialog is modal and owned by the bookmark form; any result other than OK ends
            // without saving.
            DialogResult result = sx_clForm.saveFileDialog1.ShowDialog(sx_clForm);
            if (result != DialogResult.OK) { return; }

            Apli_Plan.SetCurDialogPath(sx_clForm.saveFileDialog1.FileName);

            // The list view is handed over together with the chosen file name.
            Apli_BookMark.Save(sx_clForm.saveFileDialog1.FileName, sx_clForm.listView1);
        }

        /// <summary>ブックマーク読み込み</summary>
        public static void BookMark_Load()
        {
            if (sx_clForm == null) { return; }

            sx_clForm.openFileDialog1.InitialDirectory = Apli_Plan.GetCurDialogPath();
            DialogResult result = sx_clForm.openFileDialog1.ShowDialog(sx_clForm);
            if (result != DialogResult.OK) { return; }

            Apli_Plan.SetCurDialogPath(sx_clForm.openFileDialog1.FileName);

            // Measuring drag mode is cleared before the load, as when a measurement is deleted.
            FormControl_Measure.ClearDragMode();
            Apli_BookMark.Load(sx_clForm.openFileDialog1.FileName, sx_clForm.listView1);
            // After the file is loaded, the list is rebuilt from the entity tree instead of being
            // trusted as filled in by the loader.
            FormControl_Log_ResetTree();
        }

        /// <summary> 使えないメニューを非表示
        /// </summary>
        public static void FormControl_Log_InvisibleMenu()
        {
            // This method has no null check on sx_clForm, unlike the others, so it must only be
            // called after SetForm.
            sx_clForm.toolStripSeparator1.Visible = false;
            // Add, delete, modify, load and save are hidden along with the separator; Popup_Do
            // stays visible, and PopupMenu1Popup still switches the hidden entries' Enabled flags.
            sx_clForm.Popup_Add.Visible = false;
            sx_clForm.Popup_Del.Visible = false;
            sx_clForm.Popup_Mod.Visible = false;
            sx_clForm.Popup_Load.Visible = false;
            sx_clForm.Popup_Save.Visible = false;        

        }

        #endregion
    }
}
