using System;
using System.Runtime.InteropServices;

namespace OBDENOR.Common.WinAPIRapper
{
    /// <summary>
    /// Controls the position and scroll of the scroll bar
    /// </summary>
    public class ScrollControl
    {
        #region Windows API

        [DllImport( "USER32.DLL", CharSet = CharSet.Auto )]
        private static extern int GetScrollPos( IntPtr handle, ScrollBarKind kind );

        [DllImport( "User32.dll" )]
        private static extern int SendMessage( IntPtr hWnd, int Msg, int wParam,
            int lparam );

        #endregion

        #region Constants

        /// <summary>
        /// WM_HSCROLL and WM_VSCROLL carry the scroll request code in wParam, so one SendMessage
        /// per step drives the window as if the user clicked.
        /// </summary>
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;

        /// <summary>
        /// Up/left, down/right, page and top/bottom pairs share values; the message, vertical or
        /// horizontal, decides the direction.
        /// </summary>
        private const int SB_LINEUP = 0;
        private const int SB_LINELEFT = 0;
        private const int SB_LINEDOWN = 1;
        private const int SB_LINERIGHT = 1;
        private const int SB_PAGEUP = 2;
        private const int SB_PAGELEFT = 2;
        private const int SB_PAGEDOWN = 3;
        private const int SB_PAGERIGHT = 3;
        private const int SB_THUMBPOSITION = 4;
        private const int SB_THUMBTRACK = 5;
        private const int SB_TOP = 6;
        private const int SB_LEFT = 6;
        private const int SB_BOTTOM = 7;
        private const int SB_RIGHT = 7;
        private const int SB_ENDSCROLL = 8;

        /// <summary>
        /// Values 0 and 1 are passed straight to GetScrollPos as the bar selector, so the member
        /// order must not change.
        /// </summary>
        private enum ScrollBarKind
        {
            Horizonal,
            Vertical
        };

        #endregion

        /// <summary>
        /// Private constructor: the class is only used through its static methods.
        /// </summary>
        private ScrollControl()
        {
        }

        /// <summary>
        /// Gets vertical scroll bar position from the handle
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <returns>The vertical scroll bar's position.</returns>
        public static int GetVScrollPos( IntPtr handle )
        {
            return GetScrollPos( handle, ScrollBarKind.Vertical );
        }

        /// <summary>
        /// Gets horizontal scroll bar position from the handle.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <returns>The horizontal scroll bar's position.</returns>
        public static int GetHScrollPos( IntPtr handle )
        {
            return GetScrollPos( handle, ScrollBarKind.Horizonal );
        }

        /// <summary>
        /// Scrolls the control up by one step.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        public static void ScrollUp( IntPtr handle )
        {
            // Each scroll is followed by SB_ENDSCROLL so the window sees a finished scroll, as it
            // would after a user action.
            SendMessage( handle, WM_VSCROLL, SB_LINEUP, 0 );
            SendMessage( handle, WM_VSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Scrolls the control up by multiple steps.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <param name="times">The number of steps to scroll.</param>
        public static void ScrollUp( IntPtr handle, int times )
        {
            // One line message per step; zero or a negative count sends no line messages, only the
            // closing SB_ENDSCROLL.
            for( int i = 0; i < times; i++ )
            {
                SendMessage( handle, WM_VSCROLL, SB_LINEUP, 0 );
            }

            SendMessage( handle, WM_VSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Scrolls the control down by one step.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        public static void ScrollDown( IntPtr handle )
        {
            SendMessage( handle, WM_VSCROLL, SB_LINEDOWN, 0 );
            SendMessage( handle, WM_VSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Scrolls the conrtol down by multiple steps.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <param name="times">The number of steps to scroll.</param>
        public static void ScrollDown( IntPtr handle, int times )
        {
            for( int i = 0; i < times; i++ )
            {
                SendMessage( handle, WM_VSCROLL, SB_LINEDOWN, 0 );
            }
            SendMessage( handle, WM_VSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Scrolls the control left by one step.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        public static void ScrollLeft( IntPtr handle )
        {
            SendMessage( handle, WM_HSCROLL, SB_LINELEFT, 0 );
            SendMessage( handle, WM_HSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Scrolls the control right by one step.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        public static void ScrollRight( IntPtr handle )
        {
            SendMessage( handle, WM_HSCROLL, SB_LINERIGHT, 0 );
            SendMessage( handle, WM_HSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Sets vertical scroll bar position to the specified position.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <param name="pos">The position to set.</param>
        public static void SetVScrollPos( IntPtr handle, short pos )
        {
            // For SB_THUMBPOSITION the target position travels inside wParam together with the
            // request code, which is why pos is limited to a short.
            int param = Common.MakeParam( pos, SB_THUMBPOSITION );
            // The position is carried in wParam, so lParam stays 0.
            SendMessage( handle, WM_VSCROLL, param, 0 );
            SendMessage( handle, WM_VSCROLL, SB_ENDSCROLL, 0 );
        }

        /// <summary>
        /// Sets horizontal scroll bar position to the specified position.
        /// </summary>
        /// <param name="handle">The handle of the window.</param>
        /// <param name="pos">The position to set.</param>
        public static void SetHScrollPos( IntPtr handle, short pos )
        {
            int param = Common.MakeParam( pos, SB_THUMBPOSITION );
            SendMessage( handle, WM_HSCROLL, param, 0 );
            SendMessage( handle, WM_HSCROLL, SB_ENDSCROLL, 0 );
        }

    }
}
