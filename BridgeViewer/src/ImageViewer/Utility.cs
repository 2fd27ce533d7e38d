/*
 * Static helpers for WinForms code: suspending and resuming a control's painting, building an
 * "exception occurred at" location string for the caller, checking strings and values for blank,
 * null, DBNull, numeric or file-name content, copying files with argument checks, detecting the
 * designer, and loading images and letterboxed thumbnails. The path-based thumbnail method calls
 * LoadImage and then the Image-based overload, which does the scaling. DisableRefresh and
 * EnabledRefresh must be called as a pair on the same control. IsNullString builds on IfNull,
 * which builds on IsNull.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ImageViewer
{
    public static class Utility
    {
        /// <summary>
        /// Win32 WM_SETREDRAW: wParam 0 stops the window from repainting and wParam 1 lets it
        /// repaint again.
        /// </summary>
        private const uint WM_SETREDRAW = 11u;
        [DllImport("user32", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// フィックスコントロールの再描画を禁止.
        /// </summary>
        /// <param name="control"></param>
        public static void DisableRefresh(Control control)
        {
            // Redraw goes off first, and the control is also disabled so it takes no user input
            // while its contents change unseen.
            SendMessage(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
            control.Enabled = false;
        }

        /// <summary>
        /// フィックスコントロールの再描画を許可.
        /// </summary>
        /// <param name="control"></param>
        public static void EnabledRefresh(Control control)
        {
            // Re-enables input before turning redraw back on, the reverse of DisableRefresh.
            control.Enabled = true;
            SendMessage(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
            // Changes made while redraw was off were never painted, so a full repaint is forced
            // here.
            control.Refresh();
        }

        /// <summary>
        /// 現在のメソッド情報.
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentMethodInfo()
        {
            // Frame 0 is this method, so frame 1 is the method that called it, and that caller is
            // the one named in the returned string.
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            if (method == null)
            {
                method = MethodBase.GetCurrentMethod();
                // With no caller method available, the exception text names this method itself
                // instead.
                throw new NullReferenceException(string.Format("例外が{0},{1}::{2}で発生", method.MemberType, method.DeclaringType, method.Name));
            }
            // For a caller Bar declared in class Foo the text reads "例外がMethod,Foo::Barで発生".
            return string.Format("例外が{0},{1}::{2}で発生", method.MemberType, method.DeclaringType, method.Name);
        }

        /// <summary>
        /// 文字列 checkString に null か空文字 を含むかどうか.
        /// </summary>
        /// <param name="checkString">チェックする文字列</param>
        /// <returns>true:null,又は 空文字 、 false:それ以外</returns>
        public static bool IsNullString(string checkString)
        {
            bool b;
            b = string.IsNullOrEmpty(((string)Utility.IfNull(checkString, string.Empty)).Replace("\u3000", " ").Trim());
            return b;
        }

        /// <summary>
        /// 文字列が数値かどうか.(例：「0.00」 は数値)
        /// </summary>
        /// <param name="checkString">チェックする文字列</param>
        /// <returns>true:数値、false:数値ではない</returns>
        public static bool IsNumeric(string checkString)
        {
            double result;
            // NumberStyles.Any with a null provider parses by the current culture and allows
            // signs, thousands separators, currency symbols, parentheses and exponents, so
            // "(1,000)" and "1e3" both count as numeric.
            return double.TryParse(checkString, System.Globalization.NumberStyles.Any, null, out result);
        }

        /// <summary>
        /// オブジェクトが数値かどうか 
        /// </summary>
        /// <param name="checkObject">チェックするオブジェクト</param>
        /// <returns>true:数値、false:数値ではない</returns>
        public static bool IsNumeric(object checkObject)
        {
            // Tests the object's ToString() text, so checkObject must not be null.
            return Utility.IsNumeric(checkObject.ToString());
        }

        /// <summary>
        /// ファイル名として有効かどうか.
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>true:有効、false:無効</returns>
        public static bool IsValidFileName(string fileName)
        {
            //ファイル名に「\」が含まれているか調べる
            if (string.IsNullOrEmpty(fileName))
                return false ; 

            // Any backslash rejects the name at once, so a path such as "dir\a.txt" is not
            // accepted as a file name.
            if (fileName.Contains("\\"))
            {
                return false;
            }
            char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();

            // Valid only when not one character from the platform's invalid file-name set appears
            // in the name.
            return invalidPathChars.All(c => !fileName.Contains(c.ToString())) ; 
        }

        /// <summary>
        /// 値が null または DBNull かどうか.
        /// </summary>
        /// <param name="value">チェックする値</param>
        /// <returns>true:null 又は DBNull、false:それ以外</returns>
        public static bool IsNull(object value)
        {
            return value == null || value == DBNull.Value;
        }

        /// <summary>
        /// 値が null、DBNull 又は空文字かどうか.
        /// </summary>
        /// <param name="value">チェックする値</param>
        /// <returns>true:空、false:それ以外</returns>
        public static bool IsEmpty(object value)
        {
            // Unlike IsNullString, whitespace is not trimmed here, so " " is not empty.
            return IsNull(value) || value.ToString().Equals(string.Empty);
        }

        /// <summary>
        /// 値が null 又は DBNull の場合に代替値を返す.
        /// </summary>
        /// <param name="srcValue">元の値</param>
        /// <param name="dstValue">代替値</param>
        /// <returns>元の値、又は代替値</returns>
        public static object IfNull(object srcValue, object dstValue)
        {
            // DBNull is handled the same as null, so a database column value can be replaced with
            // a default.
            return IsNull(srcValue) ? dstValue : srcValue;
        }

        /// <summary>
        /// ファイルコピー
        /// </summary>
        /// <param name="srcFilename"></param>
        /// <param name="dstFilename"></param>
        /// <param name="overwrite"></param>
        public static void CopyFile(string srcFilename, string dstFilename, bool overwrite)
        {
            try
            {
                if (!System.IO.File.Exists(srcFilename))
                {
                    throw new FileNotFoundException("コピー元ファイルが見つかりません。", srcFilename);
                }
                // A destination of only spaces or full-width spaces counts as missing, as
                // IsNullString decides.
                if (IsNullString(dstFilename))
                {
                    throw new ArgumentNullException("コピー先ファイル名");
                }
                // With overwrite false, File.Copy throws if the destination already exists.
                System.IO.File.Copy(srcFilename, dstFilename, overwrite);
            }
            catch (Exception e)
            {
                throw e; 
            }
        }

        /// <summary>
        /// デザインモードで実行中かどうか.
        /// </summary>
        /// <returns>true:デザインモード、false:それ以外</returns>
        public static bool IsInDesignMode()
        {
            bool result = false;
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                result = true;
            }
            else
            {
                // Falls back to the process name, matched case-insensitively by upper-casing it,
                // for cases where UsageMode does not report design time.
                if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToUpper().Equals("DEVENV"))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 画像ファイルの読み込み.
        /// </summary>
        /// <param name="imagePath">画像ファイルパス</param>
        /// <returns>読み込んだ画像</returns>
        public static Image LoadImage(string imagePath)
        {
            // The file is read fully into memory and closed, so the returned Image does not keep
            // the file locked.
            FileStream fs = new FileStream(imagePath, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            fs.CopyTo(ms);
            fs.Close();
            // The copy left the stream at its end, so it is rewound before decoding.
            ms.Position = 0;
            // GDI+ needs the source stream for as long as the image is in use, so the MemoryStream
            // is not disposed here.
            Image img = Image.FromStream(ms);
            return img;
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// [S]図面イメージ図（縮小ビットマップ)作成
        /// </summary>
        /// <param name="imagePath">元画像ファイルパス</param>
        /// <param name="width">縮小後の幅</param>
        /// <param name="height">縮小後の高さ</param>
        /// <param name="highQuality">true：高品質縮小、false：通常品質縮小</param>
        //--------------------------------------------------------------------------------------
        public static Image CreateThumbnailImage(string imagePath, int width, int height, bool highQuality)
        {
            try
            {
                System.Drawing.Image srcImage = LoadImage (imagePath);
                System.Drawing.Image dstImage = CreateThumbnailImage(srcImage, width, height, highQuality);
                // The thumbnail is a separate bitmap drawn from the source, so the loaded source
                // can be released once drawing is done.
                srcImage.Dispose();
                return dstImage;
            }
            catch(System.Exception e)
            {
                throw e; 
            }
        }

        //--------------------------------------------------------------------------------------
        /// <summary>
        /// [S]図面イメージ図（縮小ビットマップ)作成
        /// </summary>
        /// <param name="srcImage">元画像</param>
        /// <param name="width">縮小後の幅</param>
        /// <param name="height">縮小後の高さ</param>
        /// <param name="highQuality">true：高品質縮小、false：通常品質縮小</param>
        //--------------------------------------------------------------------------------------
        public static Image CreateThumbnailImage(Image srcImage, int width, int height, bool highQuality)
        {
            // The result always has exactly width × height pixels whatever the source's aspect
            // ratio, and the uncovered margins are left transparent.
            Bitmap dstImage = new Bitmap(width, height);
            try
            {
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(dstImage); //キャンバスを作成
                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Transparent), 0, 0, width, height); //キャンバスの全ての範囲を透明色で埋める

                double xRatio = (double)width / srcImage.Width;       //本来のサイズからの縮小比率を算出
                double yRatio = (double)height / srcImage.Height;
                // The smaller ratio fits the whole image inside the box: a 400×200 source in
                // 100×100 gives ratios 0.25 and 0.5, so 0.25 is used and the image becomes 100×50.
                // A source smaller than the box gets a ratio above 1 and is enlarged.
                double ratio = Math.Min(xRatio, yRatio);
                int newWidth = (int)(srcImage.Width * ratio);
                int newHeight = (int)(srcImage.Height * ratio);

                // Without highQuality the Graphics keeps its default interpolation mode.
                if (highQuality == true)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic; //補間モードを高調に設定
                }

                // The scaled image is centred. For 100×50 in 100×100 it is drawn at (0, 25).
                g.DrawImage(srcImage, (width - newWidth) / 2, (height - newHeight) / 2, newWidth, newHeight); //新しい大きさで画像を描画
                g.Dispose(); //画像処理後、明示的にGraphicsオブジェクトを破棄する

                return dstImage;
            }
            catch(System.Exception e)
            {
                throw e; 
            }
        }
    }
}
