using System.Windows.Forms;

namespace OBDENOR.Common.WinControl.Extra
{
    /// <summary>
    /// 詳細情報付きメッセージボックスを表示します。
    /// MessageBox.Show と同じ引数に詳細メッセージを加えた形で呼び出します。
    /// </summary>
    public static class DetailMessageBox
    {
        /// <summary>
        /// 詳細情報付きメッセージボックスを表示します。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="detailMessage">詳細メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">表示するボタン</param>
        /// <param name="icon">表示するアイコン</param>
        /// <returns>押されたボタンに対応する結果</returns>
        public static DialogResult Show(string message, string detailMessage, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, message, detailMessage, title, buttons, icon);
        }

        /// <summary>
        /// 指定したウィンドウの前面に詳細情報付きメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">オーナーウィンドウ（nullの場合はオーナー無し）</param>
        /// <param name="message">メッセージ</param>
        /// <param name="detailMessage">詳細メッセージ</param>
        /// <param name="title">タイトル</param>
        /// <param name="buttons">表示するボタン</param>
        /// <param name="icon">表示するアイコン</param>
        /// <returns>押されたボタンに対応する結果</returns>
        public static DialogResult Show(IWin32Window owner, string message, string detailMessage,
            string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (DetailMessageView view = new DetailMessageView())
            {
                view.SetMessageBoxTitle(title);
                view.SetMessageBoxMessage(message);
                view.SetMessageBoxDetailMessage(detailMessage);
                view.SetMessageBoxButtons(buttons);
                view.SetMessageBoxIcon(icon);
                return view.ShowDialog(owner);
            }
        }
    }
}
