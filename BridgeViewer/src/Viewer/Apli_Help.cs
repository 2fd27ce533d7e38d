/*
 * Opens the help file found through Apli_Plan with its associated program, and silently does
 * nothing if the file is missing or cannot be launched.
 */
using System.Diagnostics;
using System.IO;

namespace Viewer
{
	/// <summary>
	/// ヘルプ関連の処理の定義
	/// </summary>
	class Apli_Help
	{
		#region 関数

		/// <summary>
		/// ヘルプファイルを表示
		/// </summary>
		public static void ShowHelpFile()
		{
			// 使用方法ファイルのパス
			string sHelpFilePath = Apli_Plan.GetPlanFile( Apli_Plan.FILE_TYPE.Help );

			if( !File.Exists( sHelpFilePath ) ) return;

			try
			{
				Process.Start( sHelpFilePath );
			}
			catch
			{
			}
		}

		#endregion 関数
	}
}
