// Stand-in for WPF's System.Windows.Input.Keyboard, which Mono lacks: only IsKeyDown, for the
// keys that CanvasPanel asks about. It reads the real key state from the X server (libX11).
using System;
using System.Runtime.InteropServices;

namespace System.Windows.Input
{
    public static class Keyboard
    {
        private static IntPtr display;

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr displayName);

        [DllImport("libX11.so.6")]
        private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

        [DllImport("libX11.so.6")]
        private static extern int XQueryKeymap(IntPtr display, byte[] keysReturn);

        /// <summary>
        /// True while the key is held down, as the X server sees it now.
        /// </summary>
        public static bool IsKeyDown(Key key)
        {
            int keysym;
            switch (key)
            {
                case Key.Escape: keysym = 0xff1b; break;
                case Key.LeftShift: keysym = 0xffe1; break;
                case Key.RightShift: keysym = 0xffe2; break;
                case Key.LeftCtrl: keysym = 0xffe3; break;
                case Key.RightCtrl: keysym = 0xffe4; break;
                case Key.LeftAlt: keysym = 0xffe9; break;
                case Key.RightAlt: keysym = 0xffea; break;
                default: return false;
            }
            if (display == IntPtr.Zero)
            {
                display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                {
                    return false;
                }
            }
            byte keycode = XKeysymToKeycode(display, new IntPtr(keysym));
            byte[] keys = new byte[32];
            XQueryKeymap(display, keys);
            return keycode != 0 && (keys[keycode / 8] & (1 << (keycode % 8))) != 0;
        }
    }
}
