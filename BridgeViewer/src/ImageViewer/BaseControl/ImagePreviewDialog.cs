/*
 * Shows images in a print-preview dialog and prints them one image per page, with optional header
 * and footer text on the left and right. SetFiles loads the images and their per-page titles into
 * two parallel lists, and the page handler reads both by the same index. The dialog's built-in
 * print and page-setup actions are cancelled and replaced: printing goes through a separate
 * PrintDialog, and page setup goes through PageSettingDialog, whose values pass through the static
 * FMPageSettings. The previewMode flag tells BeginPrint whether to reset the page range to all
 * pages (preview) or keep the range the user chose (real print), and EndPrint sets it back to
 * preview.
 */
using Infragistics.Win.Printing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ImageViewer.ClassLib;

namespace ImageViewer.BaseControl
{
    /// <summary>
    /// 画像/フォルダのプレビュー/印刷を行うためのダイアログクラス
    /// </summary>
    public class ImagePreviewDialog : UltraPrintPreviewDialog
    {
        #region #1 フィールド

        /// <summary>
        /// Parallel to titles: page n draws images[n-1] and reads titles[n-1]. So titles needs at
        /// least as many entries as images, or the header and footer lookup throws.
        /// </summary>
        List<Image> images = new List<Image>();
        List<string> titles = new List<string>();
        /// <summary>
        /// Holds the 1-based number of the page being drawn. BeginPrint resets it to 0, and each
        /// PrintPage call advances it before use.
        /// </summary>
        int currentPage = 0;

        /// <summary>印刷設定用ダイアログ</summary>
        PrintDialog printerDlg = new PrintDialog();
        /// <summary>印刷時に設定値を使用するためのフラグ</summary>
        bool previewMode = true;
        /// <summary>イメージ描画用領域</summary>
        Rectangle ImageArea;
        /// <summary>左側ヘッダー表示用領域</summary>
        Rectangle LeftHeaderArea;
        /// <summary>右側ヘッダー表示用領域</summary>
        Rectangle RightHeaderArea;
        /// <summary>左側フッター表示用領域</summary>
        Rectangle LeftFooterArea;
        /// <summary>右側フッター表示用領域</summary>
        Rectangle RightFooterArea;
        /// <summary>印刷中に使用するフォント</summary>
        Font DrawFont;

        #endregion

        #region #2 コンストラクタ

        /// <summary>
        /// ダイアログクラスのコンストラクタ
        /// </summary>
        public ImagePreviewDialog()
        {
            //ページ設定が未設定なら既定値にする（ページ設定ダイアログと同じ）
            if (!FMPageSettings.IsInitialized) FMPageSettings.Initialize();

            //画像印刷用の印刷クラスを設定する
            this.Document = new Infragistics.Win.Printing.UltraPrintDocument();
            // Every preview render and every print runs BeginPrint, then PrintPage once per page,
            // then EndPrint. Together these three handlers hold the per-run state.
            this.Document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
            this.Document.EndPrint += new PrintEventHandler(Document_EndPrint);
            this.Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);

            //印刷前画面処理
            this.Printing += new PrintingEventHandler(ImagePreviewDialog_Printing);
            // Both handlers set e.Cancel, so the dialog's standard print and page-setup behaviour
            // never runs.
            this.PageSetupDialogDisplaying += new PageSetupDialogDisplayingEventHandler(ImagePreviewDialog_PageSetupDialogDisplaying);

            // AllowSomePages lets the user pick a page range. PrintPage reads that range through
            // PrintRange.SomePages, FromPage and ToPage.
            printerDlg.AllowCurrentPage = true;
            printerDlg.AllowPrintToFile = true;
            printerDlg.AllowSelection = true;
            printerDlg.AllowSomePages = true;
            printerDlg.ShowHelp = false;
            printerDlg.ShowNetwork = false;

            //ページ設定の内容を反映する
            this.Document.DefaultPageSettings.PaperSize = FMPageSettings.CurPaperSize;
            this.Document.DefaultPageSettings.PaperSource = FMPageSettings.CurPaperSource;
            this.Document.DefaultPageSettings.Landscape = FMPageSettings.Landscape;
            // Margins are in hundredths of an inch. Each FMPageSettings margin is scaled by 3.97
            // and truncated, so a stored 10 becomes (int)39.7 = 39. The page-setup handler repeats
            // the same conversion.
            this.Document.DefaultPageSettings.Margins = new Margins(
                (int)(FMPageSettings.MargineLeft * 3.97f)
                , (int)(FMPageSettings.MargineRight * 3.97f)
                , (int)(FMPageSettings.MargineTop * 3.97f)
                , (int)(FMPageSettings.MargineBottom * 3.97f));

            previewMode = true;
        }

        #endregion

        #region #3 メソッド

        /// <summary>
        /// 印刷プレビューを経由せずに印刷を行います
        /// </summary>
        /// <returns>印刷の成否</returns>
        public bool DirectPrint()
        {
            // Real printing skips the preview, so previewMode is cleared first. Otherwise
            // BeginPrint would overwrite the document's current page range with all pages.
            bool result = false;

            try
            {
                this.previewMode = false;
                this.Document.Print();
                result = true;
            }
            catch (Exception ex)
            {
                // Any exception from Print is reported to the user rather than rethrown, and the
                // method returns false.
                MessageBoxEx.ShowErrorMessage(string.Format("印刷できません。\n{0}", ex.Message), "画像印刷");
            }

            return result;
        }

        /// <summary>
        /// 印刷/プレビュー対象のファイルを指定します。
        /// </summary>
        /// <param name="imageFiles">印刷/プレビュー対象の画像ファイル</param>
        /// <param name="titleList">描画内容に「ファイル名」が設定された時に使用する文字列</param>
        /// <returns>ファイル指定の成否</returns>
        public bool SetFiles(List<string> imageFiles, List<string> titleList)
        {
            // Images are loaded eagerly here, so a missing or unreadable file fails now rather
            // than during preview.
            System.Drawing.Image img;
            bool result;

            try
            {
                //ファイルの設定を最初にクリアしておく
                this.images.Clear();
                // Both lists are cleared before loading. If a file fails partway, the images
                // loaded before it stay in the list and titles stays empty, and the method returns
                // false.
                this.titles.Clear();

                foreach (string file in imageFiles)
                {
                    img = Utility.LoadImage(file);
                    this.images.Add(img);
                }

                //ヘッダーまたはフッター用の文字列を格納しておく
                this.titles.AddRange(titleList.ToArray());

                // A null imageFiles or titleList also ends up in the catch block, because the loop
                // or ToArray throws there.
                result = true;
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowErrorMessage("ファイルが読み込めません。\n\n" + ex.Message, "画像プレビュー");
                result = false;
            }

            return result;
        }

        /// <summary>
        /// ヘッダーまたはフッターに出力する内容をプロパティ値から取得する
        /// </summary>
        /// <param name="drawKind">描画種</param>
        /// <param name="title">文字種ごとの描画文字列</param>
        private string GetDrawString(FMPageSettings.HeaderFooter drawKind, string title)
        {
            string retStr = string.Empty;

            // The date is formatted when each string is drawn, so pages can show different
            // minutes. Any enum value not listed returns the empty string.
            switch (drawKind)
            {
                case FMPageSettings.HeaderFooter.なし:
                    retStr = string.Empty;
                    break;

                case FMPageSettings.HeaderFooter.ファイル名:
                    retStr = title;
                    break;

                case FMPageSettings.HeaderFooter.印刷日時:
                    retStr = DateTime.Now.ToString("yyyy/MM/dd H:mm");
                    break;

                case FMPageSettings.HeaderFooter.入力文字列:
                    retStr = FMPageSettings.InputText;
                    break;
            }

            return retStr;
        }

        #endregion

        #region #4 イベントメソッド

        /// <summary>
        /// 印刷直前の通知があった時の処理
        /// </summary>
        private void ImagePreviewDialog_Printing(object sender, PrintingEventArgs e)
        {
            //通常印刷処理をキャンセルする
            e.Cancel = true;

            // The page range offered in the dialog always spans every loaded image, one page per
            // image.
            this.printerDlg.Document = this.Document;
            this.printerDlg.PrinterSettings.MinimumPage = 1;
            this.printerDlg.PrinterSettings.MaximumPage = this.images.Count;
            this.printerDlg.PrinterSettings.FromPage = 1;
            this.printerDlg.PrinterSettings.ToPage = this.images.Count;

            //プリンタの設定画面を表示する
            if (this.printerDlg.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen printer settings replace those of the document, while the document's
                // page settings are kept and then written back to FMPageSettings so that later
                // dialogs start from them.
                PageSettings pSet = this.Document.DefaultPageSettings;
                // Assigning the dialog's PrinterSettings could replace the document's page
                // settings, so they are saved to pSet beforehand and restored afterwards.
                this.Document.PrinterSettings = printerDlg.PrinterSettings;
                this.Document.DefaultPageSettings = pSet;

                //プリンタ/給紙/印刷設定をプロパティに反映させる
                FMPageSettings.CurPaperSize = pSet.PaperSize;
                FMPageSettings.CurPaperSource = pSet.PaperSource;
                FMPageSettings.Landscape = pSet.Landscape;
                // This converts back from hundredths of an inch to millimetres (0.254 mm each),
                // truncating. For example, 39 gives (int)9.906 = 9.
                FMPageSettings.MargineLeft = (int)(pSet.Margins.Left * 0.254f);
                FMPageSettings.MargineRight = (int)(pSet.Margins.Right * 0.254f);
                FMPageSettings.MargineTop = (int)(pSet.Margins.Top * 0.254f);
                FMPageSettings.MargineBottom = (int)(pSet.Margins.Bottom * 0.254f);

                // Clearing previewMode keeps the range chosen in the dialog. Document_BeginPrint
                // then leaves FromPage, ToPage and PrintRange alone for this print.
                this.previewMode = false;
                this.Document.Print();
            }
        }

        /// <summary>
        /// ページ設定ダイアログ要求があった時の処理
        /// </summary>
        private void ImagePreviewDialog_PageSetupDialogDisplaying(object sender, PageSetupDialogDisplayingEventArgs e)
        {
            //通常のページ設定処理をキャンセルする
            e.Cancel = true;

            try
            {
                using (PageSettingDialog page = new PageSettingDialog())
                {
                    if (page.ShowDialog(this) == DialogResult.OK)
                    {
                        // PageSettingDialog is read only through FMPageSettings after it closes
                        // with OK. The document copies the new values using the same margin
                        // scaling as the constructor.
                        this.Document.DefaultPageSettings.PaperSize = FMPageSettings.CurPaperSize;
                        this.Document.DefaultPageSettings.PaperSource = FMPageSettings.CurPaperSource;
                        this.Document.DefaultPageSettings.Landscape = FMPageSettings.Landscape;
                        this.Document.DefaultPageSettings.Margins = new Margins(
                            (int)(FMPageSettings.MargineLeft * 3.97f)
                            , (int)(FMPageSettings.MargineRight * 3.97f)
                            , (int)(FMPageSettings.MargineTop * 3.97f)
                            , (int)(FMPageSettings.MargineBottom * 3.97f));

                        // InvalidatePreview renders the preview again, so BeginPrint and PrintPage
                        // run again and pick up the new margins, paper and header/footer settings.
                        previewMode = true;
                        this.InvalidatePreview();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.ShowErrorMessage(string.Format("ページ設定ができません。\n{0}", ex.Message), "ページ設定エラー");
            }
        }

        /// <summary>
        /// 印刷直前の出力時の処理
        /// </summary>
        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            // With no images, the run is cancelled before PrintPage runs. This avoids images[0]
            // throwing.
            currentPage = 0;

            if (images.Count.Equals(0))
            {
                //ファイルが1つも設定されていない時はプレビュー/印刷を行わない
                e.Cancel = true;
            }

            // Only preview resets the range to all pages. A real print started from the print
            // dialog or DirectPrint keeps the FromPage and ToPage already set.
            if (previewMode)
            {
                //プレビュー時は印刷/プレビューする際に使用する情報をプロパティに反映する
                this.Document.PrinterSettings.MinimumPage = 1;
                this.Document.PrinterSettings.MaximumPage = this.images.Count;
                this.Document.PrinterSettings.FromPage = 1;
                this.Document.PrinterSettings.ToPage = this.images.Count;
            }

            //最初にフォントをNULLにしておく
            this.DrawFont = null;
        }

        /// <summary>
        /// Restores preview behaviour after any print, so the next preview render shows every page
        /// again.
        /// </summary>
        private void Document_EndPrint(object sender, PrintEventArgs e)
        {
            //印刷が終了したらプレビューモードにしておく
            previewMode = true;
        }

        /// <summary>
        /// プレビュー/印刷描画時の処理
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // DrawFont is cleared in BeginPrint, so the layout below is computed once per run from
            // the first page's Graphics and MarginBounds. All later pages reuse it.
            if (this.DrawFont == null)
            {
                //印刷で使用するフォントを決定する
                this.DrawFont = new Font(FMPageSettings.FontName, FMPageSettings.FontSize);
                Graphics grap = e.Graphics;

                // The height of "|" in the chosen font sets the height of each header and footer
                // line.
                SizeF size = grap.MeasureString("|", this.DrawFont);
                int headerHeight = 0;
                int footerHeight = 0;
                // Adds 5 units of spacing between the text line and the image. It applies only
                // when that edge has text on at least one side.
                int offset = 5;

                //ヘッダーを表示するかを確認し
                if (FMPageSettings.LeftHeader != FMPageSettings.HeaderFooter.なし || FMPageSettings.RightHeader != FMPageSettings.HeaderFooter.なし)
                {
                    //フォントの高さだけ印刷枠を小さくする
                    headerHeight = (int)(size.Height) + offset;
                }

                if (FMPageSettings.LeftFooter != FMPageSettings.HeaderFooter.なし || FMPageSettings.RightFooter != FMPageSettings.HeaderFooter.なし)
                {
                    footerHeight = (int)(size.Height) + offset;
                }

                //マージンにそって印刷範囲を決める
                this.ImageArea = new Rectangle(e.MarginBounds.Left
                    , e.MarginBounds.Top + headerHeight
                    , e.MarginBounds.Width
                    , e.MarginBounds.Height - headerHeight - footerHeight);

                // Each text box is half the margin width. Left boxes start at the left margin, and
                // right boxes start at its midpoint.
                this.LeftHeaderArea = new Rectangle(e.MarginBounds.Left
                    , e.MarginBounds.Top
                    , e.MarginBounds.Width / 2
                    , (int)size.Height);

                this.RightHeaderArea = new Rectangle(e.MarginBounds.Left + (e.MarginBounds.Width / 2)
                    , e.MarginBounds.Top
                    , e.MarginBounds.Width / 2
                    , (int)size.Height);

                // Footer boxes sit against the bottom margin, inside the strip that footerHeight
                // removed from the image area.
                this.LeftFooterArea = new Rectangle(e.MarginBounds.Left
                    , e.MarginBounds.Bottom - (int)size.Height
                    , e.MarginBounds.Width / 2
                    , (int)size.Height);

                this.RightFooterArea = new Rectangle(e.MarginBounds.Left + (e.MarginBounds.Width / 2)
                    , e.MarginBounds.Bottom - (int)size.Height
                    , +e.MarginBounds.Width / 2
                    , (int)size.Height);

            }

            currentPage++;

            //ページ範囲指定がされている時の開始ページの調整
            if (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages && currentPage.Equals(1))
            {
                // With a page range, the first call jumps straight to FromPage, and later calls
                // count up from there. For FromPage 3, the first call changes currentPage from 1
                // to 3 and draws images[2].
                currentPage = e.PageSettings.PrinterSettings.FromPage;
            }

            float xRate = 1f;
            float yRate = 1f;
            float bairitu = 1f;
            Image img = images[currentPage - 1];

            xRate = ((float)this.ImageArea.Width / (float)img.Width);
            yRate = ((float)this.ImageArea.Height / (float)img.Height);
            // The smaller ratio fits the whole image without distortion. For example, an area of
            // 700x1000 and an image of 1400x1000 give ratios 0.5 and 1, so the image is drawn at
            // 700x500. Smaller images are enlarged in the same way.
            bairitu = Math.Min(xRate, yRate);

            Rectangle imgPos = new Rectangle();
            imgPos.Width = (int)(img.Width * bairitu);
            imgPos.Height = (int)(img.Height * bairitu);
            // Centres the image in the area. In the example above, the leftover height of 500 puts
            // the image 250 below the area's top.
            imgPos.Location = new Point(this.ImageArea.Left + (this.ImageArea.Width - imgPos.Width) / 2
                , this.ImageArea.Top + (this.ImageArea.Height - imgPos.Height) / 2);

            // A single StringFormat is shared by all four texts, so Alignment is set again before
            // each draw. Text that does not fit its box ends with an ellipsis.
            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            if (FMPageSettings.LeftHeader != FMPageSettings.HeaderFooter.なし)
            {
                //描画内容が設定されているときは左ヘッダーを表示する
                stringFormat.Alignment = StringAlignment.Near;
                // On real prints of a range, currentPage follows the absolute page number, so the
                // title matches the image drawn on this page.
                e.Graphics.DrawString(GetDrawString(FMPageSettings.LeftHeader, titles[currentPage - 1]), this.DrawFont, Brushes.Black, this.LeftHeaderArea, stringFormat);
            }

            if (FMPageSettings.RightHeader != FMPageSettings.HeaderFooter.なし)
            {
                //描画内容が設定されているときは右ヘッダーを表示する
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(GetDrawString(FMPageSettings.RightHeader, titles[currentPage - 1]), this.DrawFont, Brushes.Black, this.RightHeaderArea, stringFormat);
            }

            if (FMPageSettings.LeftFooter != FMPageSettings.HeaderFooter.なし)
            {
                //描画内容が設定されているときは左フッターを表示する
                stringFormat.Alignment = StringAlignment.Near;
                e.Graphics.DrawString(GetDrawString(FMPageSettings.LeftFooter, titles[currentPage - 1]), this.DrawFont, Brushes.Black, this.LeftFooterArea, stringFormat);
            }

            if (FMPageSettings.RightFooter != FMPageSettings.HeaderFooter.なし)
            {
                //描画内容が設定されているときは右フッターを表示する
                stringFormat.Alignment = StringAlignment.Far;
                e.Graphics.DrawString(GetDrawString(FMPageSettings.RightFooter, titles[currentPage - 1]), this.DrawFont, Brushes.Black, this.RightFooterArea, stringFormat);
            }

            //イメージを印刷する
            e.Graphics.DrawImage(img, imgPos);

            //次ページの処理を行うかを確認する
            if (currentPage >= images.Count || ((e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages) && e.PageSettings.PrinterSettings.ToPage <= currentPage))
            {
                e.HasMorePages = false;
            }
            else
            {
                //次のページに進める
                e.HasMorePages = true;
            }
        }

        #endregion
    }
}
