using System;

using OBDENOR.Common.WinControl.Extra;

namespace OBDENOR.MM3D.Boundary
{
	/// <summary>
	/// MM3Dのスプラッシュダイアログ
	/// </summary>
	public class M3SplashDialog : SplashDialog
	{
		/// <summary>
		/// スプラッシュダイアログを生成します。
		/// </summary>
		public M3SplashDialog()
			: base()
		{
		}
	}
}
