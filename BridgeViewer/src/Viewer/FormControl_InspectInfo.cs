/*
 * Drives the detail popup for the selected inspect item: a two-column grid of property names and
 * values, plus a picture viewer stepping through the item's image paths. SetForm must run first;
 * most methods return early without a form. ResetInfo reads the current selection from
 * Apli_Inspect, fills the grid, loads the path list and resets the index to 0, then SetImage loads
 * that picture. The navigation methods move currentImageListIndex and call SetImage, which
 * replaces and disposes currentImage, resizes the display mode, and updates the buttons, counter
 * and label. Shared state is the path list, the index and the loaded image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Viewer;
using System.IO;
using System.Linq;




namespace Viewer
{
    //==========================================================================================
    // クラス名     ：Form_InspectInfoコントロールクラス
    // クラス概要   ：Form_InspectInfo用イベント処理クラス
    // 作成日時     ：--/--/--
    // 更新日時     ：--/--/--
    //==========================================================================================
    class FormControl_InspectInfo
    {
        //メインフォーム
        static Form_InspectInfo sx_clForm = null;

        //検図支援画像リスト
        static List<string> inspectImageList = new List<string>();
        /// <summary>
        /// The loaded picture, or a blank placeholder bitmap; it is disposed when SetImage replaces
        /// it.
        /// </summary>
        static Image currentImage = null;
        /// <summary>
        /// Path of the picture at the current index, or empty when the index is outside the list.
        /// </summary>
        static string currentImagePath = string.Empty;
        /// <summary>
        /// Position in inspectImageList; it is -1 after ModImageNext runs on an empty list.
        /// </summary>
        static int currentImageListIndex = 0;





        //==========================================================================================
        // メソッド名   ：初期設定
        // 引数         ：(I)clForm   フォームコンストラクタ、ピクチャボックスのもとになる
        // 戻り値       ：なし
        // 処理概要     ：初期設定を行う 
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void SetForm(Form_InspectInfo clForm)
        {
            // フォーム設定
            sx_clForm = clForm;

        }
        /// <summary>
        /// Returns the registered form, or null before SetForm.
        /// </summary>
        public static Form_InspectInfo GetForm()
        {
            return sx_clForm;
        }

        //==========================================================================================
        // メソッド名   ：フォーム表示
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：フォーム表示
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void Show()
        {
            if (sx_clForm == null)
            {
                return;
            }

            //配置
            sx_clForm.Left = Cursor.Position.X;
            // Places the form with its lower-left corner at the mouse cursor; e.g. cursor (500,
            // 700) with a form 300 high gives Left 500, Top 400.
            sx_clForm.Top = Cursor.Position.Y - sx_clForm.Height;

            //インスペクト情報の更新
            ResetInfo();

            // フォームを表示
            if (!sx_clForm.Visible)
            {
                // Contents are refreshed before the form appears; an already visible form is only
                // given focus.
                sx_clForm.Show(FormControl_MainFrame.GetForm());
            }
            else
            {
                sx_clForm.Focus();
            }
        }
        public static void Init()
        {
            if (sx_clForm == null)
            {
                return;
            }
            sx_clForm.DetailDataGridView.Columns.Clear();
            // Gives the detail grid a single placeholder column; ResetInfo clears it and binds its
            // own table.
            sx_clForm.DetailDataGridView.Columns.Add("1", "1");
        }

        //==========================================================================================
        // メソッド名   ：フォーム非表示
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：フォーム表示
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void Hide()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // フォームの非表示
            if (sx_clForm.Visible)
            {
                sx_clForm.Hide();
            }
        }

        //==========================================================================================
        // メソッド名   ：配色変更
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：配色変更
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void ModStyling(Color tColor1,Color tColor2)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Only the second colour is used, for all three panels.
            sx_clForm.panel5.BackColor = tColor2;
            sx_clForm.panel1.BackColor = tColor2;
            sx_clForm.panel2.BackColor = tColor2;
        }
        //==========================================================================================
        // メソッド名   ：インスペクト情報の更新
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：インスペクトオブジェクトの情報を表示する
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static unsafe void ResetInfo()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // Filled by GetCurEntyId through a pointer, which is why the method is marked unsafe.
            Int32 iSelect;
            List<string> tPropertyList = Apli_InspectManager.InspectPropertyList.ToList();
            string tImageProperty = Apli_InspectManager.InspectImageProperty;
            // This label text is replaced by SetImage when an item is selected.
            sx_clForm.PicLabel.Text = tImageProperty; 

            //グリッド固定。今回はリストを使用して検索表示などはなしの状態

            //明細更新
            DataTable hairetu = new DataTable();
            hairetu.Columns.Add("Title", Type.GetType("System.String"));
            hairetu.Columns.Add("Data", Type.GetType("System.String"));

            sx_clForm.DetailDataGridView.Columns.Clear();
            // The grid is bound before rows are added, so rows added to the table below appear
            // through the binding.
            sx_clForm.DetailDataGridView.DataSource = hairetu;
            sx_clForm.DetailDataGridView.ColumnHeadersVisible = false;
            sx_clForm.DetailDataGridView.RowHeadersVisible = false;

            // The path list is cleared before the selection is read, so no old paths remain if
            // nothing is selected.
            inspectImageList.Clear();

            //選択オブジェクト取得
            Bridge_Library.Apli_Inspect.GetCurEntyId(&iSelect);
            // -1 means no selection; the grid then stays bound to an empty table.
            if (iSelect == -1)
            {
                return;
            }
            Apli_InspectManager.InspectData clInfo = Apli_InspectManager.GetInspectData(iSelect);

            // Row i pairs the i-th property name with DispData[i], so DispData must have at least
            // as many entries as the property list.
            for (int i = 0; i < tPropertyList.Count; ++i)
            {
                DataRow linha = hairetu.Rows.Add();
                linha["Title"] = tPropertyList[i];
                linha["Data"] = clInfo.DispData[i];

            }

            //写真更新
            if (clInfo.PictPath != null && clInfo.PictPath.Length > 0)
            {
                inspectImageList.AddRange(clInfo.PictPath);
            }
            // Each new selection starts at its first picture.
            currentImageListIndex = 0;

            SetImage();
        }


        //==========================================================================================
        // メソッド名   ：選択オブジェクト変更時処理
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：選択オブジェクトを更新する
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void SelectItem(Int32 iEntyId)
        {
            if (sx_clForm == null)
            {
                return;
            }
            // フォームが非表示のときは何もしない
            if (sx_clForm.Visible == false)
            {
                return;
            }

            //インスペクト情報の更新
            ResetInfo();
        }


        //==========================================================================================
        // メソッド名   ：写真切り替え
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：登録されている写真を切り替える
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void ModImageNext()
        {
            // Moves forward and clamps to the last index; e.g. with 3 paths, index 2 stays 2.
            currentImageListIndex++;
            if (currentImageListIndex >= inspectImageList.Count)
            {
                currentImageListIndex = inspectImageList.Count - 1;
            }

            SetImage();
        }
        public static void ModImageBack()
        {
            // Moves back and clamps to 0.
            currentImageListIndex--;
            if (currentImageListIndex < 0)
            {
                currentImageListIndex = 0;
            }

            SetImage();
        }
        private static void SetImage()
        {
            if (sx_clForm == null)
            {
                return;
            }

            // ピクチャーボックスのサイズ(表示にも使えるが、無限にループするかもしれないので避けた)
            Size tSz = sx_clForm.InspectPictureBox.ClientSize;
            // Blank bitmap the size of the picture box, used when a path is missing or cannot be
            // loaded.
            Bitmap bmp = new Bitmap(tSz.Width, tSz.Height);

            // The previous image is kept until the picture box points at the new one, then
            // disposed.
            Image oldImage = currentImage;
            currentImage = null;
            currentImagePath = string.Empty;

            if (currentImageListIndex >= 0 && currentImageListIndex < inspectImageList.Count)
            {
                currentImagePath = inspectImageList[currentImageListIndex];

                if(File.Exists(currentImagePath))
                {
                    try
                    {
                        // Image.FromFile keeps the file open until the image is disposed, so
                        // disposing the old image releases it.
                        currentImage = Image.FromFile(currentImagePath);
                    }
                    catch
                    {
                        currentImage = bmp;
                    }
                }
                else
                {
                    currentImage = bmp;
                }
            }

            //画像の設定
            sx_clForm.InspectPictureBox.Image = currentImage;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            // The placeholder is disposed unless it became the current image.
            if (!ReferenceEquals(currentImage, bmp))
            {
                bmp.Dispose();
            }

            //画像サイズに合わせて表示を調整する
            InspectPictureBox_SizeChanged();

            //戻る、次へを有効化する
            SetImage_UpdateButtonEnabled();

            //ラベル

            sx_clForm.PicLabel.Text = "写真";
            // The label shows the file name only when the path exists; e.g. "C:\p\bridge01.jpg"
            // gives "写真 [bridge01]".
            if(File.Exists(currentImagePath))
            {
                sx_clForm.PicLabel.Text = string.Format("写真 [{0}]", Path.GetFileNameWithoutExtension(currentImagePath));
            }
        }
        /// <summary>
        /// Called only from SetImage, after it has checked that a form is registered.
        /// </summary>
        private static void SetImage_UpdateButtonEnabled()
        {
            sx_clForm.button_Back.Enabled = false;
            sx_clForm.button_Next.Enabled = false;

            // E.g. 3 paths at index 0: Back off, Next on, counter "1 / 3"; at index 2: Back on,
            // Next off, "3 / 3".
            if (currentImageListIndex >= 1)
            {
                sx_clForm.button_Back.Enabled = true;
            }
            if (currentImageListIndex < inspectImageList.Count - 1)
            {
                sx_clForm.button_Next.Enabled = true;
            }

            //カウンター
            if (inspectImageList.Count > 0)
            {
                sx_clForm.label_Count.Text = string.Format("{0} / {1}", currentImageListIndex + 1, inspectImageList.Count);
            }
            else
            {
                // With no paths both buttons stay disabled.
                sx_clForm.label_Count.Text = "0 / 0";
            }
        }


        //==========================================================================================
        // メソッド名   ：画像表示のサイズ
        // 引数         ：なし
        // 戻り値       ：なし
        // 処理概要     ：画像の表示は基本枠内に収める
        // 作成日時     ：--/--/--
        // 更新日時     ：--/--/--
        //==========================================================================================
        public static void InspectPictureBox_SizeChanged()
        {
            if (sx_clForm == null)
            {
                return;
            }
            if (currentImage == null)
            {
                return;
            }

            // Zooms when the image is larger than the box in either dimension; e.g. 1600x900 in
            // 800x600 gives ratios 2 and 1.5, so Zoom. A 400x300 image gives 0.5 and is centred at
            // its own size.
            Size szPic = sx_clForm.InspectPictureBox.ClientSize;
            double div1 = (double)currentImage.Width / szPic.Width;
            double div2 = (double)currentImage.Height / szPic.Height;
            double div = Math.Max(div1, div2);

            if (div > 1)
            {
                sx_clForm.InspectPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else
            {
                sx_clForm.InspectPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            }
        }

        public static void InspectPictureBox_DoubleClick()
        {
            // Passes the current path as it is; unlike Popup_ShowImage, no existence check is made
            // here, and the path is empty when no picture is selected.
            Apli_InspectManager.ShowImage(currentImagePath);
        }

        /// <summary>
        /// Enables the show-image item only when the current path exists; returns true only when no
        /// form is registered.
        /// </summary>
        public static bool Popup_Opening()
        {
            if (sx_clForm == null)
            {
                return true;
            }

            if(File.Exists(currentImagePath))
            {
                sx_clForm.MenuItem_ShowImage.Enabled = true;
            }
            else
            {
                sx_clForm.MenuItem_ShowImage.Enabled = false;
            }

            return false;
        }
        public static void Popup_ShowImage()
        {
            if (sx_clForm == null)
            {
                return;
            }
            // Opens the picture only when its file exists.
            if (!File.Exists(currentImagePath))
            {
                return;
            }
            Apli_InspectManager.ShowImage(currentImagePath);
        }
    }//==========================================================================================
     // クラス最終行
     //==========================================================================================
}
