/*
 * Entry point that turns on visual styles, sets the text rendering default before any window
 * exists, and runs MainForm's message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace CssSpriteManager
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
