using System.ComponentModel;

namespace OBDENOR.Common.WinControl.Extra
{
	/// <summary>
	/// キャンセル可能なカテゴリパネル切り替えイベント用イベント引数のクラス
	/// </summary>
	public class CategoryChangeCancelEventArgs : CancelEventArgs
	{
		#region コンストラクタ部
		/// <summary>
		/// CategoryChangeCancelEventArgs の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="beforePanel">切り替え前のカテゴリパネル</param>
		/// <param name="afterPanel">切り替え後のカテゴリパネル</param>
		public CategoryChangeCancelEventArgs(CategoryPanel beforePanel, CategoryPanel afterPanel)
		{
			// This constructor leaves Cancel at the CancelEventArgs default of false.
			this.beforePanel = beforePanel;
			this.afterPanel = afterPanel;
		}

		/// <summary>
		/// CategoryChangeCancelEventArgs の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="beforePanel">切り替え前のカテゴリパネル</param>
		/// <param name="afterPanel">切り替え後のカテゴリパネル</param>
		/// <param name="cancel">イベントをキャンセルするかどうか</param>
		public CategoryChangeCancelEventArgs(CategoryPanel beforePanel, CategoryPanel afterPanel, bool cancel)
			: base(cancel)
		{
			// Sets the initial Cancel value. Handlers can change Cancel, while the two panels stay
			// read-only.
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
