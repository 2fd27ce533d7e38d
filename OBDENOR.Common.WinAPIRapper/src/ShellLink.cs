/*
 * Wraps one shell shortcut (.lnk) COM object. The object is created when a ShellLink is
 * constructed, and every member works on it through the IShellLinkW interface. Load and Save reach
 * the same object through IPersistFile. To read a shortcut, call Load before reading TargetPath.
 * To write one, set TargetPath and WorkingDirectoryPath, then call Save. Dispose releases the
 * object.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace OBDENOR.Common.WinAPIRapper
{
	/// <summary>
	/// このクラスは、シェルのショートカット(.lnk)オブジェクトをラップします。
	/// </summary>
	public class ShellLink : IDisposable
	{
		[ComImport, Guid("00021401-0000-0000-C000-000000000046")]
		private class CShellLink
		{
		}

		/// <summary>
		/// The methods are called by their position in the interface, so their order must match the
		/// native interface exactly, including the ones this class never calls.
		/// </summary>
		[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F9-0000-0000-C000-000000000046")]
		private interface IShellLinkW
		{
			void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, int fFlags);
			void GetIDList(out IntPtr ppidl);
			void SetIDList(IntPtr pidl);
			void GetDescription([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszName, int cch);
			void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string pszName);
			void GetWorkingDirectory([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszDir, int cch);
			void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string pszDir);
			void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
			void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
			void GetHotkey(out short pwHotkey);
			void SetHotkey(short wHotkey);
			void GetShowCmd(out int piShowCmd);
			void SetShowCmd(int iShowCmd);
			void GetIconLocation([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszIconPath, int cch, out int piIcon);
			void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string pszIconPath, int iIcon);
			void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string pszPathRel, int dwReserved);
			void Resolve(IntPtr hwnd, int fFlags);
			void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
		}

		private const int MAX_PATH = 260;

		/// <summary>
		/// The cast performs a COM interface query on the newly created object.
		/// </summary>
		private IShellLinkW link = (IShellLinkW)new CShellLink();

		/// <summary>
		/// リンク先のパスを取得、設定します。
		/// </summary>
		public string TargetPath
		{
			get
			{
				StringBuilder sb = new StringBuilder(MAX_PATH);
				// The buffer capacity, 260, is passed as cch so the native call knows how many
				// characters it may write. IntPtr.Zero skips the find-data output.
				link.GetPath(sb, sb.Capacity, IntPtr.Zero, 0);
				return sb.ToString();
			}
			set { link.SetPath(value); }
		}

		/// <summary>
		/// 作業ディレクトリを設定します。
		/// </summary>
		public string WorkingDirectoryPath
		{
			set { link.SetWorkingDirectory(value); }
		}

		/// <summary>
		/// ショートカットファイルを読み込みます。
		/// </summary>
		public void Load(string linkFilePath)
		{
			((IPersistFile)link).Load(linkFilePath, 0);
		}

		/// <summary>
		/// ショートカットファイルに保存します。
		/// </summary>
		public void Save(string linkFilePath)
		{
			((IPersistFile)link).Save(linkFilePath, true);
		}

		/// <summary>
		/// COMオブジェクトを解放します。
		/// </summary>
		public void Dispose()
		{
			if (link != null)
			{
				// Setting link to null afterwards makes a second Dispose call do nothing.
				Marshal.ReleaseComObject(link);
				link = null;
			}
		}
	}
}
