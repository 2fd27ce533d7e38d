/*
 * Shows the shell's folder-browse dialog and returns the chosen folder as a path string. Show
 * fills a BrowseInfo with the owner, prompt, flags and a callback bound to a SelectFolderSub that
 * holds the default path. SHBrowseForFolder then runs the dialog. When the dialog reports it is
 * initialized, the callback turns the default path into an item ID list and asks the dialog to
 * select that item. The ID list the dialog returns is converted to a path in a MAX_PATH buffer and
 * then released with CoTaskMemFree.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace OBDENOR.Common.WinAPIRapper
{
    /// <summary>
    /// Shows the select folder dialog
    /// </summary>
    public class SelectFolderDialog
    {
        #region Windows API

        /// <summary>
        /// The fields are marshalled in declaration order, so their order and types must match the
        /// native browse-info layout. pszDisplayName and lParam are left at their defaults by Show.
        /// </summary>
        private struct BrowseInfo
        {
            public IntPtr hOwner;
            public IntPtr pidlRoot;
            public string pszDisplayName;
            public string lpszTitle;
            public int ulFlags;
            public FARPROC lpfn;
            public IntPtr lParam;
            public int iImage;
        };

        [DllImport( "shell32.dll", EntryPoint = "SHBrowseForFolder", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static IntPtr SHBrowseForFolder( ref BrowseInfo lpBrowseInfo );

        [DllImport( "shell32.dll", EntryPoint = "SHGetPathFromIDList", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static int SHGetPathFromIDList( IntPtr pidl, StringBuilder pszPath );

        [DllImport( "shell32.dll", EntryPoint = "#28", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static int SHGetIDListFromPath( ref byte path, ref IntPtr pidl, ref int attr );

        [DllImport( "ole32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static void CoTaskMemFree( IntPtr pv );

        [DllImport( "user32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static int SendMessage( IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam );

        [DllImport( "kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static IntPtr LocalAlloc( int uFlags, int uBytes );

        [DllImport( "kernel32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall )]
        extern static IntPtr LocalFree( IntPtr hMem );

        #endregion

        #region Private internal member

        /// <summary>
        /// The signature matches the browse callback the shell calls, and an instance of it is
        /// marshalled as a function pointer in lpfn.
        /// </summary>
        private delegate void FARPROC( IntPtr hwnd, int uMsg, IntPtr lParam, IntPtr lpData );

        /// <summary>
        /// Holds the default path so that the callback, which the shell calls with only a window
        /// handle and message, can reach it.
        /// </summary>
        private class SelectFolderSub
        {
            private string path;
            public string DefaultPath
            {
                get
                {
                    return path;
                }
                set
                {
                    path = value;
                }
            }

            /// <summary>
            /// Acts only on the initialization message; every other notification is ignored.
            /// </summary>
            public void BrowseCallbackProc( IntPtr hwnd, int uMsg, IntPtr lParam, IntPtr lpData )
            {
                if( uMsg == BFFM_INITIALIZED )
                {
                    IntPtr pidl = IntPtr.Zero;
                    int attr = 0;
                    // The appended "\0" ends the UTF-16 byte sequence, so the native side sees a
                    // terminated wide string.
                    byte[] data = Encoding.Unicode.GetBytes( path + "\0" );
                    // Passing the first array element by reference hands the native function a
                    // pointer to the start of the byte buffer.
                    SHGetIDListFromPath( ref data[ 0 ], ref pidl, ref attr );
                    // A zero wParam tells the dialog that lParam is an item ID list rather than a
                    // path string.
                    SendMessage( hwnd, BFFM_SETSELECTIONA, IntPtr.Zero, pidl );
                    // SendMessage returns only after the dialog has handled the selection, so the
                    // ID list can be freed here.
                    CoTaskMemFree( pidl );
                }
            }
        }

        #endregion

        #region Constants

        private const int MAX_PATH = 260;

        private const int WM_USER = 0x400;
        private const int BFFM_INITIALIZED = 1;
        private const int BFFM_SETSTATUSTEXTA = ( WM_USER + 100 );
        private const int BFFM_ENABLEOK = ( WM_USER + 101 );
        private const int BFFM_SETSELECTIONA = ( WM_USER + 102 );
        private const int LMEM_FIXED = 0;
        private const int LMEM_ZEROINIT = 0x40;
        private const int LPTR = ( LMEM_FIXED + LMEM_ZEROINIT );

        #endregion

        /// <summary>
        /// Shows the select folder dialog and returns the selected path.
        /// </summary>
        /// <param name="hOwner">Owner windows handle.</param>
        /// <param name="prompt">The prompt string.</param>
        /// <param name="defaultPath">The default path string.</param>
        /// <param name="brwFlag">The flags for the select folder dialog.</param>
        /// <returns> Returns the selected path or string.Empty when cancelled. </returns>
        public string Show( int hOwner, string prompt, string defaultPath, BrowseInfoFlags brwFlag )
        {
            SelectFolderSub sub = new SelectFolderSub();
            sub.DefaultPath = defaultPath;
            FARPROC cbk = new FARPROC( sub.BrowseCallbackProc );

            BrowseInfo browseInfo = new BrowseInfo();
            browseInfo.hOwner = new IntPtr( hOwner );
            // A zero root lets the dialog start browsing from the desktop.
            browseInfo.pidlRoot = IntPtr.Zero;
            browseInfo.lpszTitle = prompt;
            browseInfo.ulFlags = ( int ) brwFlag;
            browseInfo.lpfn = cbk;
            // Blocks until the user closes the dialog, and returns zero if the user cancels.
            IntPtr pidl = SHBrowseForFolder( ref browseInfo );

            // Stays empty when the dialog is cancelled.
            string selectedPath = string.Empty;
            if( pidl != IntPtr.Zero )
            {
                StringBuilder path = new StringBuilder( MAX_PATH );
                if( SHGetPathFromIDList( pidl, path ) >= 0 )
                {
                    selectedPath = path.ToString();
                }
                // The shell allocates the returned ID list, so it is freed here once its path has
                // been read.
                CoTaskMemFree( pidl );
            }

            return selectedPath;
        }
    }
}
