using System;

namespace OBDENOR.Common.WinControl.Extra
{
	/// <summary>
	/// カテゴリパネル切り替えイベント用イベント引数のクラス
	/// </summary>
	public class CategoryChangeEventArgs : EventArgs
	{
		#region コンストラクタ部
		/// <summary>
		/// CategoryChangeEventArgs の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="beforePanel">切り替え前のカテゴリパネル</param>
		/// <param name="afterPanel">切り替え後のカテゴリパネル</param>
		public CategoryChangeEventArgs(CategoryPanel beforePanel, CategoryPanel afterPanel)
		{
			// Holds the panels before and after a switch exactly as passed; null is not checked.
			this.beforePanel = beforePanel;
			this.afterPanel = afterPanel;
		}
		#endregion

		#region Public プロパティ

		/// <summary>
		/// 切り替え前のカテゴリパネルを取得します。
		/// </summary>
		public CategoryPanel BeforePanel
		{
			get { return this.beforePanel; }
		}

		/// <summary>
		/// 切り替え後のカテゴリパネルを取得します。
		/// </summary>
		public CategoryPanel AfterPanel
		{
			get { return this.afterPanel; }
		}
		#endregion

		// カテゴリパネルの切り替え前のパネル
		private CategoryPanel beforePanel;

		// カテゴリパネルの切り替え後のパネル
		private CategoryPanel afterPanel;
	}
}
