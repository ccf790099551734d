/*
 * Gives the toast a window that does not take focus when clicked, can be tracked down to 1x1 pixel
 * and keeps its whole window rectangle as client area. Its behaviour comes from WndProc message
 * handling and from the CreateParams read when the handle is created. Showing, fading and closing
 * are handled by ToastFormBase.
 */
using LanbeLia.UserInterface;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LanbeLia.Toast
{
    [ToolboxItem(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ExcludeFormFromStack]
    public class ToastForm : ToastFormBase
    {
        private const int CS_SAVEBITS = 0x0800;
        private const int WS_EX_TOOLWINDOW = 0x0080;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ToastForm(Control displayControl, String optionalTitle = "", Boolean useAutoHide = true)
            : base(displayControl, optionalTitle, useAutoHide)
        {
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message message)
        {
            // Answering MA_NOACTIVATE and skipping default processing leaves focus in whatever
            // window the user was working in.
            if (message.Msg == NativeWindowMethods.WM_MOUSEACTIVATE)
            {
                // Do not activate the form when the mouse was clicked
                message.Result = (IntPtr)NativeWindowMethods.MA_NOACTIVATE;
                return;
            }
            if (message.Msg == NativeWindowMethods.WM_GETMINMAXINFO)
            {
                // The default handler fills the structure first; only the minimum track size is
                // then replaced.
                base.WndProc(ref message);
                // Override the minimum track size
                NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(message.LParam, typeof(NativeWindowMethods.MINMAXINFO));
                mmi.ptMinTrackSize = new NativeWindowMethods.POINT(1, 1);
                Marshal.StructureToPtr(mmi, message.LParam, true);
                message.Result = IntPtr.Zero;
                return;
            }
            if (message.Msg == NativeWindowMethods.WM_NCCALCSIZE)
            {
                // A WParam of 1 means the structure holds proposed rectangles. Saving it before
                // the default handler and writing it back afterwards discards the client area the
                // handler computed, so no non-client frame is reserved.
                if (message.WParam.ToInt64() == 1 && this.WindowState != FormWindowState.Minimized)
                {
                    NativeWindowMethods.NCCALCSIZE_PARAMS nccsp = (NativeWindowMethods.NCCALCSIZE_PARAMS)message.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));
                    base.WndProc(ref message);
                    Marshal.StructureToPtr(nccsp, message.LParam, false);
                    return;
                }
            }
            else
            {
                base.WndProc(ref message);
            }
        }

        protected override CreateParams CreateParams
        {
            [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                // CS_SAVEBITS has the system save the screen under the window. WS_EX_TOOLWINDOW
                // keeps the window out of the taskbar and the Alt+Tab list.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_SAVEBITS;
                cp.ExStyle |= WS_EX_TOOLWINDOW;
                return cp;
            }
        }

        protected internal override bool IsFullTrust
        {
            get { return true; }
        }
    }
}
