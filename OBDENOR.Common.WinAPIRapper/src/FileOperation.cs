/*
 * Wraps the shell's file operation call for copy, move, delete and rename, and writes shortcut
 * files. Each operation fills one SHFILEOPSTRUCT with the owner's window handle, a function code,
 * source and target lists built by ConnectFilePathNames, and flags. It then makes a single
 * SHFileOperation call. User-facing texts come from the class's resources through SetStrings on
 * first use and stay in static fields; every method except Rename calls it first. Copy, move and
 * delete set FOF_ALLOWUNDO, while Rename sets no flags and no progress title.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

namespace OBDENOR.Common.WinAPIRapper
{
    /// <summary>
    /// このクラスは、Windowsの標準のファイル操作(コピー、移動、削除、名前変更)を実行いたします。
    /// </summary>
    public class FileOperation
    {
		/// <summary>
		/// ファイルオペレーションのオプションフラグ
		/// </summary>
		/// <remarks>shellapi.h内で定義されている列挙型</remarks>
		private enum FOFlags : ushort
		{	//shellapi.hを参照
			/// <summary>
			/// Bit values combined into fFlags; of these, only FOF_ALLOWUNDO is used by the methods
			/// here.
			/// </summary>
			FOF_MULTIDESTFILES		= 0x0001,
			FOF_CONFIRMMOUSE		= 0x0002,
			FOF_SILENT				= 0x0004,	//ダイアログを表示しない
			FOF_RENAMEONCOLLISION	= 0x0008,
			FOF_NOCONFIRMATION		= 0x0010,	//すべてYesと答える
			FOF_WANTMAPPINGHANDLE	= 0x0020,
			FOF_ALLOWUNDO			= 0x0040,	//ごみ箱を使用する
			FOF_FILESONLY			= 0x0080,
			FOF_SIMPLEPROGRESS		= 0x0100,
			FOF_NOCONFIRMMKDIR		= 0x0200,
			FOF_NOERRORUI			= 0x0400,
			FOF_NOCOPYSECURITYATTRIBS = 0x0800,
			FOF_NORECURSION			= 0x1000,
			FOF_NO_CONNECTED_ELEMENTS = 0x2000,
			FOF_WANTNUKEWARNING		= 0x4000,
			FOF_NORECURSEREPARSE	= 0x8000
		}

		/// <summary>
		/// ファイルオペレーションの関数IDフラグ
		/// </summary>
		/// <remarks>shellapi.h内で定義されている列挙型</remarks>
		private enum FOFunc : uint
		{	//shellapi.hを参照
			FO_MOVE = 0x0001,
			FO_COPY = 0x0002,
			FO_DELETE = 0x0003,
			FO_RENAME = 0x0004
		}

		/// <summary>
		/// SHFileOperation 関数に指定されるデータ用の構造体
		/// </summary>
		/// <remarks>shellapi.h内で定義されている構造体</remarks>
		private struct SHFILEOPSTRUCT
		{
			/// <summary>
			/// Field order and types follow the native structure, because the marshaler lays the
			/// fields out in declaration order.
			/// </summary>
			public IntPtr hwnd;									//ウインドウハンドル
			public FOFunc wFunc;								//operate
			/// <summary>
			/// pFrom and pTo are marshaled as wide strings; the text from ConnectFilePathNames
			/// carries its own separators and closing double terminator.
			/// </summary>
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pFrom;								//ファイル名へのポインタ(ファイル名をnullで区切って複数指定可)
			[MarshalAs(UnmanagedType.LPWStr)]
			public string pTo;									//ファイル名へのポインタ(ファイル名をnullで区切って複数指定可)
			public FOFlags fFlags;								//オペレーションオプションフラグ
			/// <summary>
			/// Set by the shell when the operation is cancelled; each method clears it before the
			/// call.
			/// </summary>
			public bool fAnyOperationsAborted;					//オペレーション中断時に TRUE を受け取ります
			public IntPtr hNameMappings;						//ファイルの名前マッピング構造体ハンドルを受け取ります
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszProgressTitle;					//ファイルオペレーション進行状況ダイアログボックスのタイトル
		}

		/// <summary>
		/// ShellからSHFileOperationメソッドを呼び出します。
		/// </summary>
		/// <remarks>Shell32.dll 内で定義されているメソッド</remarks>
		[DllImport("Shell32.dll", CharSet=CharSet.Unicode)]
		private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		/// <summary>
		/// Resource-backed texts, loaded together by SetStrings; resources also serves as the
		/// marker that loading has happened.
		/// </summary>
		private static ResourceManager resources = null;
		private static string lnkExt = null;
		private static string copyMes = null;
		private static string moveMes = null;
		private static string deleteMes = null;
		private static string linkAddName = null;

		/// <summary>
		/// 文字列を設定します。
		/// </summary>
		private static void SetStrings()
		{
			// Loads once: after the first call resources is non-null and later calls return at
			// once; a missing resource key leaves the matching field null.
			if (resources == null)
			{
				resources = new ResourceManager(typeof(FileOperation));
				lnkExt = resources.GetString("lnkExt");
				copyMes = resources.GetString("copyMes");
				moveMes = resources.GetString("moveMes");
				deleteMes = resources.GetString("deleteMes");
				linkAddName = resources.GetString("linkAddName");
			}
		}

		/// <summary>
		/// FileOperation クラスの新しいインスタンスをデフォルトプロパティで初期化します。
		/// </summary>
		private FileOperation()
		{
		}

		/// <summary>
		/// 指定されたファイルをディレクトリにコピーします。
		/// </summary>
		/// <param name="owner">ダイアログ ボックスを示す値を指定します。</param>
		/// <param name="filePathNames">ファイルのパス配列を指定します。</param>
		/// <param name="toDirPathName">コピー先のディレクトリまでのパスを指定します。</param>
		public static void Copy(IWin32Window owner, string[] filePathNames, string toDirPathName)
		{
			SetStrings();

			SHFILEOPSTRUCT shfo = new SHFILEOPSTRUCT();
			// owner must not be null, since its Handle becomes the parent window for the shell's
			// dialogs.
			shfo.hwnd = owner.Handle;
			shfo.wFunc = FOFunc.FO_COPY;
			// All sources go into one list and the single target into a one-item list.
			shfo.pFrom = ConnectFilePathNames(filePathNames);
			shfo.pTo = ConnectFilePathNames(new string[] {toDirPathName});
			shfo.fFlags = FOFlags.FOF_ALLOWUNDO;
			shfo.fAnyOperationsAborted = false;
			shfo.hNameMappings = IntPtr.Zero;
			shfo.lpszProgressTitle = copyMes;
			int ret = SHFileOperation(ref shfo);
		}

		/// <summary>
		/// 指定されたファイルをコピーします。
		/// </summary>
		/// <param name="filePathName">コピー元のファイルへのパスを指定します。</param>
		/// <param name="toFilePathName">コピー先のディレクトリ、またはファイルへのパスを指定します。</param>
		public static void Copy(IWin32Window owner, string filePathName, string toFilePathName)
		{
			SetStrings();

			SHFILEOPSTRUCT shfo = new SHFILEOPSTRUCT();
			shfo.hwnd = owner.Handle;
			shfo.wFunc = FOFunc.FO_COPY;
			// Single-file form: the target may name a directory or a new file path.
			shfo.pFrom = ConnectFilePathNames(new string[] {filePathName});
			shfo.pTo = ConnectFilePathNames(new string[] {toFilePathName});
			shfo.fFlags = FOFlags.FOF_ALLOWUNDO;
			shfo.fAnyOperationsAborted = false;
			shfo.hNameMappings = IntPtr.Zero;
			shfo.lpszProgressTitle = copyMes;
			int ret = SHFileOperation(ref shfo);
		}

		/// <summary>
		/// 指定されたファイルを移動させます。
		/// </summary>
		/// <param name="filePathNames">ファイルのパス配列を指定します。</param>
		/// <param name="toDirPathName">移動先のディレクトリまでのパスを指定します。</param>
		public static void Move(IWin32Window owner, string[] filePathNames, string toDirPathName)
		{
			SetStrings();

			SHFILEOPSTRUCT shfo = new SHFILEOPSTRUCT();
			shfo.hwnd = owner.Handle;
			shfo.wFunc = FOFunc.FO_MOVE;
			shfo.pFrom = ConnectFilePathNames(filePathNames);
			shfo.pTo = ConnectFilePathNames(new string[] {toDirPathName});
			shfo.fFlags = FOFlags.FOF_ALLOWUNDO;
			shfo.fAnyOperationsAborted = false;
			shfo.hNameMappings = IntPtr.Zero;
			shfo.lpszProgressTitle = moveMes;
			int ret = SHFileOperation(ref shfo);
		}

		/// <summary>
		/// 指定されたファイルを削除します。
		/// </summary>
		/// <param name="filePathNames">ファイルのパス配列を指定します。</param>
		public static void Delete(IWin32Window owner, string[] filePathNames)
		{
			SetStrings();

			SHFILEOPSTRUCT shfo = new SHFILEOPSTRUCT();
			shfo.hwnd = owner.Handle;
			shfo.wFunc = FOFunc.FO_DELETE;
			shfo.pFrom = ConnectFilePathNames(filePathNames);
			// Delete needs no target list, so pTo is marshaled as a null pointer.
			shfo.pTo = null;
			shfo.fFlags = FOFlags.FOF_ALLOWUNDO;
			shfo.fAnyOperationsAborted = false;
			shfo.hNameMappings = IntPtr.Zero;
			shfo.lpszProgressTitle = deleteMes;
			int ret = SHFileOperation(ref shfo);
		}

		/// <summary>
		/// 指定されたファイルの名前を変更します。
		/// </summary>
		/// <param name="filePathName">名前元のファイルへのパスを指定します。</param>
		/// <param name="toFilePathName">名前先のファイルへのパスを指定します。</param>
		public static void Rename(IWin32Window owner, string filePathName, string toFilePathName)
		{
			// Rename uses no resource text and so skips SetStrings; fFlags 0 leaves out the undo
			// flag the other operations set.
			SHFILEOPSTRUCT shfo = new SHFILEOPSTRUCT();
			shfo.hwnd = owner.Handle;
			shfo.wFunc = FOFunc.FO_RENAME;
			shfo.pFrom = ConnectFilePathNames(new string[] {filePathName});
			shfo.pTo = ConnectFilePathNames(new string[] {toFilePathName});
			shfo.fFlags = 0;
			shfo.fAnyOperationsAborted = false;
			shfo.hNameMappings = IntPtr.Zero;
			int ret = SHFileOperation(ref shfo);
		}

		/// <summary>
		/// ショートカットを生成し、ディレクトリに書き込みます。
		/// </summary>
		/// <param name="filePathName">リンク先となるファイルへのパス</param>
		/// <param name="toDirPathName">生成されたショートカットを配置するディレクトリへのパス</param>
		public static void CreateLinkFile(string filePathName, string toDirPathName)
		{
			SetStrings();

			ShellLink sl = new ShellLink();

			string ext = Path.GetExtension(filePathName);
			// A path whose lower-cased extension equals lnkExt is loaded as an existing shortcut,
			// so the new shortcut takes its target; any other path becomes the target, with its
			// own folder as working directory.
			if (ext.ToLower() == lnkExt)
			{
				sl.Load(filePathName);
			}
			else
			{
				sl.TargetPath = filePathName;
				sl.WorkingDirectoryPath = Path.GetDirectoryName(filePathName);
			}

			//ファイルのパスと名前を取得します。
			StringBuilder sb = new StringBuilder(Path.GetFileName(sl.TargetPath));
			// Base name: the target's file name, then linkAddName, then lnkExt.
			sb.Append(linkAddName).Append(lnkExt);
			string getfname = sb.ToString();

			//リンクファルファイル名の決定
			string savefilepath = string.Empty;
			// cnt starts at 1 and is raised before first use, so the first alternative name
			// carries (2), the next (3), and so on until a name is free in toDirPathName.
			int cnt = 1;
			while (true)
			{
				StringBuilder sb2 = new StringBuilder(toDirPathName);
				sb2.Append(Path.DirectorySeparatorChar).Append(getfname);
				savefilepath = sb2.ToString();
				if (File.Exists(savefilepath))
				{
					//既にファイル名が登録されていた場合
					sb = new StringBuilder(Path.GetFileName(sl.TargetPath));
					sb.Append(linkAddName);	//ファイル名に付加文字列を付加
					sb.Append(" (").Append(++cnt).Append(")").Append(lnkExt);
					getfname = sb.ToString();	//文字列を連結してファイル名生成
				}
				else
				{
					break;
				}
			}

			//リンクファイルを保存
			sl.Save(savefilepath);
			sl.Dispose();
			sl = null;

			GC.Collect();
		}

		/// <summary>
		/// ファイルのパス配列からnullで区切って複数指定可能なファイルのパス文字列を生成します。
		/// </summary>
		/// <param name="filePathNames">ファイルのパス配列を指定します。</param>
		/// <returns>ファイルのパス文字列を返します。</returns>
		private static string ConnectFilePathNames(string[] filePathNames)
		{
			// Builds the double-terminated list the shell expects: each path ends with a null
			// character and one more closes the list, so {a, b} becomes a\0b\0\0 and an empty
			// array gives a single \0.
			StringBuilder sb = new StringBuilder();
			foreach (string filePathName in filePathNames)
			{
				sb.Append(filePathName);
				sb.Append("\0");
			}
			sb.Append("\0");
			return sb.ToString();
		}
	}
}
