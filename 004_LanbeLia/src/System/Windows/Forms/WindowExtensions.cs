/*
 * Brings a minimized form back through the Win32 ShowWindow call.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
    public static class WindowExtensions
    {
        const uint SW_RESTORE = 0x00000009;

        [DllImport("user32.dll")]
        static extern int ShowWindow(IntPtr hWnd, uint Msg);

        public static void Restore(this Form form)
        {
            // Forms that are not minimized are left alone, so a maximized or normal window keeps
            // its state.
            if (form.WindowState == FormWindowState.Minimized)
            {
                ShowWindow(form.Handle, SW_RESTORE);
            }
        }
    }
}
