/*
 * Removes the close entry from a window's system menu through user32 calls. It fetches the menu
 * for the given handle, deletes one item by position and the close command by id, then redraws the
 * menu bar.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、ControlBox の拡張処理を行います。
	/// </summary>
	public class ControlBoxControl
	{
		/// <summary>
		/// Windows メニューの情報を取得するメソッド
		/// </summary>
		/// <remarks>user32.dll 内で定義されているメソッド</remarks>
		[DllImport("user32.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int GetSystemMenu(int hwnd, int bRevert);

		/// <summary>
		/// Windows メニューのアイテムを削除するメソッド
		/// </summary>
		/// <remarks>user32.dll 内で定義されているメソッド</remarks>
		[DllImport("user32.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int DeleteMenu(int hMenu, int nPosition, int wFlags);

		/// <summary>
		/// メニューを描画するメソッド
		/// </summary>
		/// <remarks>user32.dll 内で定義されているメソッド</remarks>
		[DllImport("user32.dll", CharSet=CharSet.Ansi, CallingConvention=CallingConvention.StdCall)]
		private static extern int DrawMenuBar(int hwnd);

		#region 定数
		/// <summary>
		/// SC_CLOSE identifies the close command when deleting by command; MF_BYPOSITION makes the
		/// first DeleteMenu treat 5 as a zero-based position.
		/// </summary>
		private const int SC_CLOSE = 0xF060;
		private const int MF_BYCOMMAND = 0x00000000;
		private const int MF_BYPOSITION = 0x00000400;
		#endregion

		/// <summary>
		/// このコンストラクタは、ControlBoxControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		private ControlBoxControl()
		{
		}

		/// <summary>
		/// ControlBox の閉じるボタンを使用不可能にします。
		/// </summary>
		/// <param name="hwnd">フォームのハンドルを指定します。</param>
		/// <returns>ボタンの非表示化に成功した場合は true を返します。</returns>
		public static bool DeleteCloseButton(int hwnd)
		{
			bool ret = false;
			int hMenu = ControlBoxControl.GetSystemMenu(hwnd, 0);
			// Position 5 goes first, then the close command by id; each step continues whenever
			// the return value is not negative, and true is returned only after the second step
			// and the redraw.
			int ret1 = ControlBoxControl.DeleteMenu(hMenu, 5, MF_BYPOSITION);
			if (ret1 >= 0)
			{
				int ret2 = ControlBoxControl.DeleteMenu(hMenu, SC_CLOSE, MF_BYCOMMAND);
				if (ret2 >= 0)
				{
					ControlBoxControl.DrawMenuBar(hwnd);
					ret = true;
				}
			}
			return ret;
		}
	}
}
