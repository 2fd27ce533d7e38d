using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、ListView コントロールの拡張処理を行います。
	/// </summary>
	public class ListViewControl
	{
		/// <summary>
		/// このコンストラクタは、ListViewControl クラスの新しいインスタンスを初期化します。
		/// </summary>
		private ListViewControl()
		{
		}

		/// <summary>
		/// 指定された ListView のクライアント座標をクリックをシミュレートします。
		/// </summary>
		/// <param name="view">クリックを行う ListView を指定します。</param>
		/// <param name="item">クリックを行うアイテムを指定します。</param>
		public static void PerformClick(ListView view, ListViewItem item)
		{
			// An item not in the list is ignored rather than raising an error.
			if (view.Items.Contains(item))
			{
				int index = view.Items.IndexOf(item);
				// The item is scrolled into view first so that its rectangle lies in the visible
				// client area.
				view.EnsureVisible(index);
				Rectangle rect = view.GetItemRect(index);
				// The click point is 5 pixels in from the left edge and at the vertical middle,
				// e.g. top 20 and bottom 37 give y = round(28.5) = 28.
				short x = (short)(rect.X + 5);
				short y = (short)Math.Round((rect.Top + rect.Bottom) * 0.5);
				// The item is deselected first so the simulated click selects it again and raises
				// the selection change.
				item.Selected = false;
				MouseActionControl.PerformClick(view, x, y);
			}
		}

		/// <summary>
		/// 指定された ListView のクライアント座標をクリックをシミュレートします。
		/// </summary>
		/// <param name="view">クリックを行う ListView を指定します。</param>
		/// <param name="index">クリックを行うアイテムを指定します。</param>
		public static void PerformClick(ListView view, int index)
		{
			// Only the upper bound is checked; a negative index is passed on to the ListView.
			if (view.Items.Count > index)
			{
				view.EnsureVisible(index);
				Rectangle rect = view.GetItemRect(index);
				short x = (short)(rect.X + 5);
				short y = (short)Math.Round((rect.Top + rect.Bottom) * 0.5);
				view.Items[index].Selected = false;
				MouseActionControl.PerformClick(view, x, y);
			}
		}
	}
}
