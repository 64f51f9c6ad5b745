/*
 * Stand-in for the four user32.dll functions that WinAPI.cs calls, for Mono on Linux.
 * They belong to the Windows window manager (mouse capture, the system's move and size
 * loops started by WM_SYSCOMMAND, topmost windows), which is not rebuilt here: each one
 * returns at once, as if it had done its work.
 */

int SetCapture(void *hWnd)
{
    return 1;
}

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int uMsg, int wParam, int lParam)
{
    return 0;
}

int SetWindowPos(void *hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, unsigned int uFlags)
{
    return 1;
}
