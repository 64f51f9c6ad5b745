/*
 * Declares user32 functions for mouse capture, sending messages to windows, and changing window
 * position and z-order, plus the message, command and flag constants passed to them.
 */
using System;
using System.Runtime.InteropServices;

namespace CssSpriteManager
{
    class WinAPI
    {
        // API
        [DllImport("User32.dll")]
        internal static extern bool SetCapture(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern bool ReleaseCapture();

        [DllImport("User32.dll")]
        internal static extern int SendMessage(IntPtr hWnd, int uMsg, int wParam, int lParam);

        /// <summary>
        /// Passing HWND_TOPMOST as hWndInsertAfter keeps the window above non-topmost ones, and
        /// OR-ing SWP_NOSIZE with SWP_NOMOVE changes only the z-order.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, uint uFlags);

        // Window-Message
        internal const int WM_SYSCOMMAND = 0x0112;

        // SendWindowMsg-HowMove
        internal const int SC_MOVE = 0xF012;
        internal const int SC_SIZE = 0xF000;

        // SetWindowPos-nState
        internal const Int32 HWND_TOPMOST = -1;

        // SetWindowPos-uFlags
        internal const uint SWP_NOSIZE = 0x0001;
        internal const uint SWP_NOMOVE = 0x0002;
        internal const uint SWP_NOACTIVATE = 0x0010;
        internal const uint SWP_SHOWWINDOW = 0x0040;
        internal const uint SWP_NOSENDCHANGING = 0x0400;
    }
}
