/*
 * Wraps the desktop's current foreground window as one shared IWin32Window, for use where WinForms
 * expects an owner.
 */
using System;
using System.Windows.Forms;
using MelveTor;

namespace LanbeLia.UserInterface
{
    public class ForegroundWindow : IWin32Window
    {
        private static ForegroundWindow _window = new ForegroundWindow();
        private ForegroundWindow() { }

        public static IWin32Window Instance
        {
            get { return _window; }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Queried on each access, so it reflects the foreground window at that moment.
        /// </summary>
        IntPtr IWin32Window.Handle
        {
            get { return GetForegroundWindow(); }
        }
    }
}
