using System;
using System.Drawing;
using System.Resources;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、ファイルシステムによって維持されるファイル/フォルダ情報を拡張化します。
	/// </summary>
	public class FileInfoExt
	{
		/// <summary>
		/// オペレーティングシステムに対して使用可能なシステムイメージリストへの
		/// インデックスを含む構造体
		/// </summary>
		/// <remarks>Shell32.dll 内で定義されている構造体</remarks>
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public int dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		}

		/// <summary>
		/// SHGetFileInfo メソッドで使用されるフラグ
		/// </summary>
		/// <remarks>Shell32.dll 内で定義されている列挙型</remarks>
		private enum ShellFileInfoFlags
		{
			SHGFI_ICON = 0x000100,		//システムイメージリスト内で関連付けされたアイコン
			SHGFI_DISPLAYNAME = 0x000200,	//表示名を含む
			SHGFI_TYPENAME = 0x000400,		//種類を含む
			SHGFI_ATTRIBUTES = 0x000800,	//属性を含む
			SHGFI_ICONLOCATION = 0x001000,	//アイコンの場所を含む
			SHGFI_EXETYPE = 0x002000,		//EXEファイルの型を含む
			SHGFI_SYSICONINDEX = 0x004000,	//パスで指定されたファイルが含まれているシステムイメージリスト内のインデックスを含む
			SHGFI_LINKOVERLAY = 0x008000,	//ショートカットとして重ねられたアイコンを変更する
			SHGFI_SELECTED = 0x010000,	//選択された状態のアイコンを重ねる
			SHGFI_ATTR_SPECIFIED = 0x020000,	//dwAttributes メンバで指定された属性のみを取得する
			SHGFI_LARGEICON = 0x000000,	//大きいアイコンを取得
			SHGFI_SMALLICON = 0x000001,	//小さいアイコンを取得
			SHGFI_OPENICON = 0x000002,	//標準の開かれた状態のアイコンを取得する
			SHGFI_SHELLICONSIZE = 0x000004,	//システムアイコンサイズを取得
			SHGFI_PIDL = 0x000008,		//pszPath がIDLであることを表す
			SHGFI_USEFILEATTRIBUTES = 0x000010	//pszPath ファイルが存在しない時でも処理を行う
		}

		/// <summary>
		/// システムイメージリストファイルから任意のアイコン取得します。
		/// </summary>
		/// <remarks>Shell32.dll 内で定義されているメソッド</remarks>
		[DllImport("Shell32.dll", CharSet=CharSet.Auto)]
		private static extern IntPtr SHGetFileInfo(
				string filePath,			//ファイルへのパス
				int fileAttributes,			//ファイルの属性
				out SHFILEINFO fileInfo,	//SHFILEINFO構造体
				int countBytesFileInfo,		//SHFILEINFO構造体のサイズ
				ShellFileInfoFlags flags);	//取得するファイル情報を指定するフラグ

		/// <summary>
		/// アイコンのハンドルを破棄します。
		/// </summary>
		/// <remarks>User32.dll 内で定義されているメソッド</remarks>
		[DllImport("User32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Shared static state: resources are loaded once and shfi is reused by every call, so
		/// concurrent calls can overwrite each other's results.
		/// </summary>
		private static ResourceManager resources = null;
		private static string stringFile = null;
		private static SHFILEINFO shfi;

		/// <summary>
		/// 文字列を設定します。
		/// </summary>
		private static void SetStrings()
		{
			if (resources == null)
			{
				resources = new ResourceManager(typeof(FileInfoExt));
				stringFile = resources.GetString("stringFile");
			}
		}

		/// <summary>
		/// FileInfoExt クラスの新しいインスタンスをデフォルトプロパティで初期化します。
		/// </summary>
		private FileInfoExt()
		{
		}

		/// <summary>
		/// ファイルに対するスモールアイコンのハンドルを取得します。
		/// </summary>
		/// <param name="filePathName">ファイルのパス</param>
		/// <returns>ファイルに対するスモールアイコンのハンドルを返します。</returns>
		public static Icon GetSmallIcon(string filePathName)
		{
			ShellFileInfoFlags flags = ShellFileInfoFlags.SHGFI_ICON
				| ShellFileInfoFlags.SHGFI_SMALLICON;

			// The return value is not checked; on failure hIcon can be zero and Icon.FromHandle
			// would then get an empty handle.
			SHGetFileInfo(filePathName, 0, out shfi, Marshal.SizeOf(typeof(SHFILEINFO)), flags);

			// The icon is copied into one that owns its handle, and the native icon from the shell
			// is released.
			Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			DestroyIcon(shfi.hIcon);
			return icon;
		}

		/// <summary>
		/// ファイルに対するラージアイコンのハンドルを取得します。
		/// </summary>
		/// <param name="filePathName">ファイルのパス</param>
		/// <returns>ファイルに対するラージアイコンのハンドルを返します。</returns>
		public static Icon GetLargeIcon(string filePathName)
		{
			ShellFileInfoFlags flags = ShellFileInfoFlags.SHGFI_ICON;

			SHGetFileInfo(filePathName, 0, out shfi, Marshal.SizeOf(typeof(SHFILEINFO)), flags);

			Icon icon = (Icon)Icon.FromHandle(shfi.hIcon).Clone();
			DestroyIcon(shfi.hIcon);
			return icon;
		}

		/// <summary>
		/// ファイルの型名を取得します。
		/// </summary>
		/// <param name="filePathName">ファイルのパス</param>
		/// <returns>ファイルの型名を返します。</returns>
		public static string GetTypeName(string filePathName)
		{
			FileInfoExt.SetStrings();

			ShellFileInfoFlags flags = ShellFileInfoFlags.SHGFI_TYPENAME;

			SHGetFileInfo(filePathName, 0, out shfi, Marshal.SizeOf(typeof(SHFILEINFO)), flags);

			string rstr = shfi.szTypeName;
			// When the shell gives no type name, a name is built from the extension, e.g. ".txt"
			// gives "TXT " plus the resource text; with no extension only the resource text is
			// used.
			if (rstr == string.Empty)
			{
				string ext = Path.GetExtension(filePathName);
				if(ext != string.Empty)
				{
					StringBuilder sb = new StringBuilder(ext.ToUpper().Substring(1));
					sb.Append(" " + stringFile);
					rstr = sb.ToString();
				}
				else
				{
					rstr = stringFile;
				}
			}

			return rstr;
		}
	}
}
