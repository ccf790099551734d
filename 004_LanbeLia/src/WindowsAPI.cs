/*
 * Static P/Invoke declarations for user32, kernel32 and winmm calls, plus Windows message,
 * hit-test, key and sound flag values. Callers invoke these directly, and no state is kept here
 * beyond the constant fields. Some declarations type handles as int and others as IntPtr, so a
 * Control.Handle must go through ToInt32 for the int ones. FindWindow returns an int handle, 0
 * when no window matches; passing null for either string matches any class or any title.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.AccessControl;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;

namespace LanbeLia
{
    public static class WindowsAPI
    {
        #region Win32 API declarations
        #region Windows Messages

        /// <summary>
        /// Returns the handle of the window with keyboard focus in the calling thread's message
        /// queue, or IntPtr.Zero if there is none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Winapi)]
        public static extern IntPtr GetFocus();


        /// <summary>
        /// Hiding is cumulative, so each HideCaret call needs a matching ShowCaret before the caret
        /// reappears.
        /// </summary>
        [DllImport("user32", EntryPoint = "HideCaret")]
        public static extern int HideCaret(int hwnd);
        [DllImport("user32", EntryPoint = "ShowCaret")]
        public static extern int ShowCaret(int hwnd);

        /// <summary>
        /// Sends synchronously, waiting until the target window has processed the message; the int
        /// returned is that message's result.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// type selects the system sound to play; the call returns false on failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool MessageBeep(UInt32 type);

        /// <summary>
        /// Declared const, so these can be used as switch case labels, unlike the fields in
        /// Constants.
        /// </summary>
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_SYSKEYDOWN = 0x0104;



        /// <summary>
        /// Static fields, not const: their values can be changed at run time, and they cannot
        /// appear in case labels.
        /// </summary>
        public static class Constants
        {
            //Window Messages

            //Sends to a control
            //Used to set the next window to get focus after this one is closed
            public static int WM_SETFOCUS = 0x0007;
            //Windows system message
            public static int WM_SYSCOMMAND = 0x112;
            //Close a form
            public static int SC_CLOSE = 0xF060;
            //Specify show drop down on a combo box
            public static int CB_SHOWDROPDOWN = 0x14F;
            public static int WM_KEYDOWN = 0x0100;
            public static int WM_LBUTTONDOWN = 0x0201;
            public static int WM_LBUTTONDBLCLK = 0x0203;
            /// <summary>
            /// A WM_NCHITTEST handler returns a hit-test code such as HTBORDER below.
            /// </summary>
            public static int WM_NCHITTEST = 0x0084;
            public static int NCCALCSIZE = 0x0083;
            public static int NCPAINT = 0x0085;
            public static int HTBORDER = 18;
            public static int VK_RETURN = 0x0D;
            public static int WM_PAINT = 0x000F;
            public static int WM_ERASEBKGND = 0x0014;
            
            //Sounds
            public static int SND_ASYNC = 0x0001;
            /// <summary>
            /// Combine these flags with |: for example, SND_FILENAME | SND_ASYNC plays a file path
            /// and returns without waiting. Pass 0 as PlaySound's mod argument when playing a file.
            /// </summary>
            public static int SND_FILENAME = 0x20000;
            public static int SND_PURGE = 0x40;
        }

        #endregion

        #region Windows 95/98/NT specific functions

        #region Get Short Path Name
        /// <summary>
        /// Returns the short path's length without its terminator. If shortPath is too small, it
        /// returns the size needed including the terminator, and 0 means failure. Example: pass a
        /// StringBuilder of capacity 260 with shortPathLength 260.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path,
           [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);
        #endregion

        
        #endregion
        #region Hide and Show Taskbar
        /// <summary>
        /// With SetLastError true, Marshal.GetLastWin32Error gives the reason after a zero return.
        /// </summary>
        [ DllImport ( "user32", SetLastError = true )]
        public static extern IntPtr GetParent ( IntPtr hwnd );

        /// <summary>
        /// Returns the previous parent handle, or zero on failure; SetLastError lets
        /// Marshal.GetLastWin32Error explain that failure.
        /// </summary>
        [ DllImport ( "user32", SetLastError = true )]
        public static extern IntPtr SetParent ( IntPtr childWindow, IntPtr newParent );
        #endregion

        #region DataBases
        //The class name and window name of the window for which the handle is required.
        [ DllImport ( "USER32.DLL", SetLastError = true ) ]
        public static extern int FindWindow( string lpClassName, string lpWindowName );

        #endregion Databases

        #region Sound

        //Play a Sounds
        [DllImport("WinMM.dll")]
        public static extern bool PlaySound(string fileName, int mod, int flag);

        #endregion Sound


        #region Cursor
        /// <summary>
        /// System.Drawing.Point has the same two-int layout as the Win32 POINT, so the call fills
        /// it in place with the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(ref Point lpPoint);
        #endregion Cursor

        #endregion
    }
}
