using System.Windows.Forms;

namespace ImageViewer
{
    /// <summary>
    /// 画像ビューアのメッセージ表示
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="caption">タイトル</param>
        public static DialogResult ShowErrorMessage(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
