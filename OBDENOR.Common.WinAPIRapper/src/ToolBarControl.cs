/*
 * Changes the width of one toolbar button by sending the toolbar a set-button-info message whose
 * structure asks for the size field only, with the button chosen by index.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、ToolBar コントロールの拡張処理を行います。
	/// </summary>
	public class ToolBarControl
	{
		/// <summary>
		/// ツールバーコントロールの情報を格納する構造体
		/// </summary>
		/// <remarks>CommCtrl.h 内で定義されている構造体</remarks>
		private struct TBBUTTONINFO
		{
			/// <summary>
			/// cbSize must hold the marshaled size of this struct; SetToolBarButtonWidth sets it
			/// after the other fields and before sending.
			/// </summary>
			public uint			cbSize;
			public uint			dwMask;
			public int			idCommand;
			public int			iImage;
			public byte			fsState;
			public byte			fsStyle;
			public short		cx;
			public UIntPtr		lParam;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string		lpszText;
			public int			cchText;
		}

		/// <summary>
		/// ウインドウメッセージを送信するメソッド
		/// </summary>
		/// <remarks>user32.dll 内で定義されているメソッド</remarks>
		[DllImport("User32", SetLastError=true)]
		private static extern int SendMessage(
				IntPtr hWnd,
				int Msg,
				int wParam,
				ref TBBUTTONINFO lParam);

		#region 定数
		private const int WM_USER		= 0x0400;

		/// <summary>
		/// These equal WM_USER plus 65 and 66, written as literals.
		/// </summary>
		private const int TB_GETBUTTONINFO	= 1089;
		private const int TB_SETBUTTONINFO	= 1090;

		private const int TBIF_IMAGE	= 0x00000001;
		private const int TBIF_TEXT		= 0x00000002;
		private const int TBIF_STATE	= 0x00000004;
		private const int TBIF_STYLE	= 0x00000008;
		private const int TBIF_LPARAM	= 0x00000010;
		private const int TBIF_COMMAND	= 0x00000020;
		private const int TBIF_SIZE		= 0x00000040;
		private const uint TBIF_BYINDEX	= 0x80000000;
		#endregion

		/// <summary>
		/// このコンストラクタは、ToolBarControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		private ToolBarControl()
		{
		}

		/// <summary>
		/// ボタンの幅をセットします。
		/// </summary>
		/// <param name="handle">コントロールのウインドウハンドルを指定します。</param>
		/// <param name="buttonIndex">ボタンのインデックスを指定します。</param>
		/// <param name="width">ボタンの幅を指定します。</param>
		public static void SetToolBarButtonWidth(IntPtr handle, int buttonIndex, int width)
		{
			TBBUTTONINFO btnInfo = new TBBUTTONINFO();
			// TBIF_SIZE limits the change to cx, and TBIF_BYINDEX makes buttonIndex a zero-based
			// position rather than a command id.
			btnInfo.dwMask = TBIF_SIZE | TBIF_BYINDEX;
			// The width is cut to 16 bits, so values above 32767 wrap.
			btnInfo.cx = (short)width;
			btnInfo.cbSize = (uint)Marshal.SizeOf(btnInfo);
			SendMessage(handle, TB_SETBUTTONINFO, buttonIndex, ref btnInfo);
		}
	}
}
