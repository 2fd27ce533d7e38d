/*
 * Builds and drives the inspection image lists of one static form. ResetListView walks
 * Apli_InspectManager.AllInspectData, draws each picture path into an 80x60 thumbnail in
 * AllImageList and adds an AllListView item whose Tag packs the entry id and the path, separated
 * by a tab. SelectItem(int) copies the items whose tag starts with a given id into
 * IndividualListView. SelectItem(ListViewItem) goes the other way through
 * Apli_InspectManager.SelectContorl, with sx_bSelectItemProc set during that call. SetForm must
 * run first, since most methods return early while the form is null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VenusViewer;

namespace Viewer
{
    /// <summary>
    /// フォームコントロール 点検イメージリスト
    /// </summary>
    /// <remarks>　イベントの呼出&コントロールから操作するモジュール</remarks>
    class FormControl_InspectImageList
    {
        #region       >> コード<<

        #region Dim定義

        // フォーム参照
        static private Form_InspectImageList sx_clForm = null;

        // 選択行変更時のイベント許可
        static bool changeEventEnable = true;
        /// <summary>
        /// True only while SelectItem(ListViewItem) is inside Apli_InspectManager.SelectContorl;
        /// while it is set, SelectItem(int) fills IndividualListView but leaves AllListView's
        /// selection as the user made it.
        /// </summary>
        static bool sx_bSelectItemProc = false;

        //サムネイルの幅と高さ
        private const int ThumbnailWidth = 80;
        /// <summary>
        /// Every thumbnail is drawn at exactly this size, and AllImageList.ImageSize is set to
        /// match.
        /// </summary>
        private const int ThumbnailHeight = 60;

        #endregion

        #region 初期処理

        /// <summary>
        /// 起動時にのみ参照フォームを初期化
        /// </summary>
        /// <param name="clForm"></param>
        public static void SetForm(Form_InspectImageList clForm)
        {
            // Must run before the other methods, which read this field and mostly do nothing while
            // it is null.
            sx_clForm = clForm;
        }

        /// <summary>
        /// 参照フォーム取得
        /// </summary>
        /// <returns></returns>
        public static Form_InspectImageList GetForm()
        {
            return sx_clForm;
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public static void Init()
        {
            //定義Frame
            if (sx_clForm == null)
            {
                return;
            }
        }

        #endregion

        #region 表示処理

        /// <summary>
        /// フォーム表示
        /// </summary>
        public static void Show()
        {
            //定義Frame
            if (sx_clForm == null)
            {
                return;
            }

            // Centres the form on the primary screen's working area; e.g. a 1920-wide area and a
            // 400-wide form give Left = 960 - 200 = 760.
            sx_clForm.Left = (Screen.PrimaryScreen.WorkingArea.Width / 2) - (sx_clForm.Width / 2);
            sx_clForm.Top = (Screen.PrimaryScreen.WorkingArea.Height / 2) - (sx_clForm.Height / 2);

            FormControl_MainFrame.TabOff();

            // The first display is owned by the main frame form; if the form is already visible it
            // only takes focus, so a repeated Show does not show it again.
            if (sx_clForm.Visible == false)
            {
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }


        /// <summary>
        /// フォーム非表示
        /// </summary>
        public static void Hide()
        {
            if (sx_clForm == null)
            {
                return;
            }

            if (sx_clForm.Visible == true)
            {
                // Pending window messages are processed before the form is hidden.
                Application.DoEvents();
                sx_clForm.Hide();
            }

            // The main frame is shown even when this form was already hidden.
            FormControl_MainFrame.Show();
        }

        /// <summary>
        /// 書式設定
        /// </summary>
        /// <param name="tColor1"></param>
        /// <param name="tColor2"></param>
        public static void ModStyling(Color tColor1, Color tColor2)
        {
            if (sx_clForm == null)
            {
                return;
            }

            sx_clForm.panel1.BackColor = tColor1;

        }



        #endregion

        #region フォーム初期化

        /// <summary>
        /// フォーム初期化
        /// </summary>
        public static void Form_Init()
        {
            ResetListView();
        }

        #endregion

        #region リスト処理

        public static void ResetListView()
        {
            if (sx_clForm == null)
            {
                return;
            }

            new VVL_LONGs();
            sx_clForm.AllListView.Items.Clear();
            sx_clForm.IndividualListView.Items.Clear();
            sx_clForm.AllImageList.Images.Clear();
            sx_clForm.AllImageList.ImageSize = new Size(ThumbnailWidth, ThumbnailHeight);
            foreach (Apli_InspectManager.InspectData data in Apli_InspectManager.AllInspectData)
            {
                // Entries with a null or empty PictPath add no items.
                if (data.PictPath != null)
                {
                    if (!data.PictPath.Length.Equals(0))
                    {
                        foreach (string Path in data.PictPath)
                        {
                            // The image list keeps the thumbnail itself (Mono's does not copy
                            // it), so the bitmap is not disposed here.
                            Image img = CreateThumbnail(Path);
                            sx_clForm.AllImageList.Images.Add(img);
                            // Two-line caption; e.g. PictName "A" and path "C:\img\p01.jpg" give
                            // "A\n[p01]".
                            string itemText = string.Format("{0}\n[{1}]", data.PictName, System.IO.Path.GetFileNameWithoutExtension(Path));
                            // The image index is the position of the thumbnail just added, so
                            // items and thumbnails stay paired only while images are appended in
                            // this same order.
                            ListViewItem Item = new ListViewItem(itemText, sx_clForm.AllImageList.Images.Count - 1);
                            // The tag is what GetItemInfo and SelectItem(int) later read to find
                            // the entry id and the full path.
                            SetItemInfo(Item, data.EntyId, Path);
                            sx_clForm.AllListView.Items.Add(Item);
                        }
                    }
                }
            }
        }

        private static int GetItemEntyId(ListViewItem clItem)
        {
            int iEntyId;
            string sPath;
            GetItemInfo(clItem, out iEntyId, out sPath);
            return iEntyId;
        }

        private static string GetItemPath(ListViewItem clItem)
        {
            int iEntyId;
            string sPath;
            GetItemInfo(clItem, out iEntyId, out sPath);
            return sPath;
        }

        /// <summary>
        /// Splits the tag written by SetItemInfo; a null item, a null tag or a tag with no tab
        /// leaves the defaults -1 and "".
        /// </summary>
        private static void GetItemInfo(ListViewItem clItem, out int iEntyId, out string sPath)
        {
            iEntyId = -1;
            sPath = "";

            if (clItem == null)
            {
                return;
            }

            if (clItem.Tag == null)
            {
                return;
            }

            string[] saTag = clItem.Tag.ToString().Split('\t');

            if (saTag.Length < 2)
            {
                return;
            }

            // TryParse overwrites the -1 default and gives 0 when the first part is not a number.
            int.TryParse(saTag[0], out iEntyId);
            sPath = saTag[1];

        }

        private static void SetItemInfo(ListViewItem clItem, int iEntyId, string sPath)
        {
            if (clItem == null)
            {
                return;
            }

            // e.g. id 12 and path "C:\img\p01.jpg" give "12\tC:\img\p01.jpg".
            clItem.Tag = string.Format("{0}\t{1}", iEntyId, sPath);
        }

        private static ListView GetCurrentListView()
        {
            if (sx_clForm == null)
            {
                return null;
            }

            // Tab 0 shows the per-entry list; any other tab index picks the list of all images.
            if (sx_clForm.tabControl1.SelectedIndex.Equals(0))
            {
                return sx_clForm.IndividualListView;
            }
            else
            {
                return sx_clForm.AllListView;
            }
        }

        private static ListViewItem GetSelectedListViewItem()
        {
            ListView clListView = GetCurrentListView();
            if (clListView == null)
            {
                return null;
            }
            
            return GetSelectedListViewItem(clListView);            
        }

        /// <summary>
        /// Returns the first item in the selection, or null when nothing is selected.
        /// </summary>
        private static ListViewItem GetSelectedListViewItem(ListView clListView)
        {
            foreach (ListViewItem Item in clListView.SelectedItems)
            {
                return Item;
            }

            return null;

        }

        public static void SelectItem(int iEntyId)
        {
            sx_clForm.IndividualListView.Items.Clear();
            // The trailing tab keeps id 1 from matching tags that begin with 12.
            string tagCheck = string.Format("{0}\t", iEntyId);

            var searchItem = sx_clForm.AllListView.Items.Cast<ListViewItem>().Where(p => p.Tag.ToString().StartsWith(tagCheck)).ToList();
            // With no match, AllListView's selection is cleared and IndividualListView stays
            // empty.
            if (searchItem.Count.Equals(0))
            {
                sx_clForm.AllListView.SelectedItems.Clear();
                return;
            }

            foreach (var temp in searchItem)
            {
                    // Each copy keeps the text, image index and tag of its source item.
                    var Item = new ListViewItem(temp.Text, temp.ImageIndex);
                    Item.Tag = temp.Tag;
                    sx_clForm.IndividualListView.Items.Add(Item);
            }

            // Outside a SelectItem(ListViewItem) call, the first match becomes the only selection
            // and is scrolled into view.
            if (!sx_bSelectItemProc)
            {
                sx_clForm.AllListView.SelectedItems.Clear();
                searchItem[0].Selected = true;
                searchItem[0].EnsureVisible();
            }

        }

        public static void SelectItem(ListViewItem clItem)
        {
            if (sx_clForm == null)
            {
                return;
            }
            if (clItem == null)
            {
                return;
            }
            if (clItem.Tag == null)
            {
                return;
            }
            int iEntyId = GetItemEntyId(clItem);
            // -1 marks a tag that could not be read, and such items are not passed on.
            if (!iEntyId.Equals(-1))
            {
                // The flag is set only around this call, so that SelectItem(int) does not reset
                // the selection while it runs.
                sx_bSelectItemProc = true;
                Apli_InspectManager.SelectContorl(iEntyId);
                sx_bSelectItemProc = false;
            }
        }

        public static void MouseDoubleClick(ListViewItem clItem)
        {
            if (sx_clForm == null)
            {
                return;
            }
            if (clItem == null)
            {
                return;
            }
            if (clItem.Tag == null)
            {
                return;
            }
            // The path comes from the tag and is "" when the tag has no tab.
            string sPath = GetItemPath(clItem); 
            Apli_InspectManager.ShowImage(sPath);
        }

        /// <summary>
        /// サムネイル画像の作成
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private static Image CreateThumbnail(string path)
        {
            // The bitmap starts white, so a smaller scaled picture leaves white borders.
            Bitmap img = new Bitmap(ThumbnailWidth, ThumbnailHeight);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.FillRectangle(new SolidBrush(Color.White), 0, 0, ThumbnailWidth, ThumbnailHeight);
                try
                {
                    if (!System.IO.File.Exists(path))
                    {
                        // A missing file takes the same catch path as a file that cannot be
                        // loaded.
                        throw new FileNotFoundException();
                    }
                    using (Image Item = Image.FromFile(path))
                    {
                        // Scales by the smaller ratio so that the whole picture fits, then centres
                        // it; e.g. a 400x200 image gives ratios 0.2 and 0.3, so rate 0.2, drawn
                        // 80x40 at (0, 10).
                        float xRate = (float)ThumbnailWidth / (float)Item.Width;
                        float yRate = (float)ThumbnailHeight / (float)Item.Height;
                        float rate = Math.Min(xRate, yRate);
                        xRate = (float)Item.Width * rate;
                        yRate = (float)Item.Height * rate;
                        g.DrawImage(Item, ((float)ThumbnailWidth - xRate) / 2, ((float)ThumbnailHeight - yRate) / 2, xRate, yRate);
                    }
                }
                catch
                {
                    // Any failure leaves a red cross on the white thumbnail instead of the
                    // picture.
                    Pen redPen = new Pen(Color.Red);
                    g.DrawLine(redPen, 0, 0, ThumbnailWidth, ThumbnailHeight);
                    g.DrawLine(redPen, 0, ThumbnailHeight, ThumbnailWidth, 0);
                }
            }
            // The caller receives the bitmap and keeps ownership of it.
            return img;
        }
        #endregion

        #region コンテキストメニューイベント

        /// <summary>
        /// コンテキストメニュー表示前イベント
        /// </summary>
        /// <returns>　イベントキャンセル？</returns>
        public static bool Popup_Opening()
        {
            if (sx_clForm == null)
            {
                // True cancels the menu when there is no form.
                return true;
            }

            //画像イベント
            if (GetSelectedListViewItem() != null)
            {
                // Image display is enabled only when the list on the current tab has a selected
                // item.
                sx_clForm.MenuItem_ShowImage.Enabled = true;
            }
            else
            {
                sx_clForm.MenuItem_ShowImage.Enabled = false;
            }

            return false;
        }

        /// <summary>
        /// 画像を表示
        /// </summary>
        public static void Popup_ShowImage()
        {
            if (sx_clForm == null)
            {
                return;
            }

            ListViewItem clItem = GetSelectedListViewItem();
            // Takes the same path as a double-click; a null selection stops at MouseDoubleClick's
            // null check.
            MouseDoubleClick(clItem);
        }

        #endregion

        #region イベント

        #endregion

        #endregion
    }
}
