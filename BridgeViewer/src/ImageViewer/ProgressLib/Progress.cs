/*
 * Shows and closes one shared progress dialog through static calls. It also defines exceptions for
 * failed and cancelled progress work; the cancel exception derives from the general one, so
 * catching ProgressException handles both.
 */
using System;
using System.Windows.Forms;

namespace ImageViewer.ProgressLib
{
    /// <summary>
    /// 進捗処理の例外
    /// </summary>
    public class ProgressException : Exception
    {
        public ProgressException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// 進捗処理のキャンセル例外
    /// </summary>
    public class CancelProgressException : ProgressException
    {
        public CancelProgressException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// 進捗ダイアログの表示制御
    /// </summary>
    public class Progress
    {
        private static ProgressDialog prgDialog;

        /// <summary>
        /// 進捗ダイアログを表示します。
        /// </summary>
        /// <param name="owner">オーナーフォーム</param>
        /// <param name="title">タイトル</param>
        public static void StartProgress(Form owner, string title)
        {
            // The dialog is created once and reused if StartProgress is called again before
            // EndProgress.
            if (prgDialog == null)
            {
                prgDialog = new ProgressDialog();
            }
            prgDialog.Title = title;
            prgDialog.Show(owner);
        }

        /// <summary>
        /// 進捗ダイアログを閉じます。
        /// </summary>
        public static void EndProgress()
        {
            if (prgDialog != null)
            {
                prgDialog.Close();
                if (prgDialog.OwnerForm != null)
                {
                    prgDialog.OwnerForm.Activate();
                }
            }
            // Clearing the field after Close makes the next StartProgress build a new dialog.
            // Before that, the owner is reactivated so focus goes back to it.
            prgDialog = null;
        }
    }
}
