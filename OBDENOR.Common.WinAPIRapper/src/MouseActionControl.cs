/*
 * Simulates a left click on a control by sending it a button-down message and then a button-up
 * message, both synchronously through SendMessage.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、コントロールに対しマウスの動作をシミュレートします。
	/// </summary>
	public class MouseActionControl
	{
		/// <summary>
		/// ウインドウメッセージを送信するメソッド
		/// </summary>
		/// <remarks>user32.dll 内で定義されているメソッド</remarks>
		[DllImport("User32", SetLastError=true)]
		private static extern int SendMessage(
				IntPtr hWnd,
				int Msg,
				int wParam,
				int lParam);

		#region 定数
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONUP = 0x202;
		private const int MK_LBUTTON = 0x1;
		#endregion

		/// <summary>
		/// このコンストラクタは、MouseActionControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		private MouseActionControl()
		{
		}

		/// <summary>
		/// 指定されたコントロールに対しマウスのクリック操作をシミュレートします。
		/// </summary>
		/// <param name="ct">シミュレートを行いたいコントロールを指定します。</param>
		/// <param name="x">X座標を指定します。</param>
		/// <param name="y">Y座標を指定します。</param>
		public static void PerformClick(System.Windows.Forms.Control ct, short x, short y)
		{
			if (ct != null)
			{
				// MakeParam(y, x) packs y into the high word and x into the low word, so x 5 and y
				// 12 give 0x000C0005; down is sent before up, and a null control is ignored.
				SendMessage(ct.Handle, WM_LBUTTONDOWN, MK_LBUTTON, Common.MakeParam(y, x));
				SendMessage(ct.Handle, WM_LBUTTONUP, MK_LBUTTON, Common.MakeParam(y, x));
			}
		}
		
		/// <summary>
		/// 指定されたコントロールに対しマウスのクリック操作をシミュレートします。
		/// </summary>
		/// <param name="ct">シミュレートを行いたいコントロールを指定します。</param>
		public static void PerformClick(System.Windows.Forms.Control ct)
		{
			if (ct != null)
			{
				// With lParam 0 the click lands on client point (0, 0).
				SendMessage(ct.Handle, WM_LBUTTONDOWN, MK_LBUTTON, 0x0000);
				SendMessage(ct.Handle, WM_LBUTTONUP, MK_LBUTTON, 0x0000);
			}
		}
	}
}
