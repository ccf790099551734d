using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanbeLia.Tools.Win32
{
    /// <summary>
    /// Structure contains information about the placement of a window on the screen.
    /// </summary>
    public struct RECT
    {
        /// <summary>
        /// The x-coordinate of the upper-left corner of the window.
        /// </summary>
        internal int Left;

        /// <summary>
        /// The y-coordinate of the upper-left corner of the window.
        /// </summary>
        internal int Top;

        /// <summary>
        /// The x-coordinate of the lower-right corner of the window.
        /// </summary>
        internal int Right;

        /// <summary>
        /// The y-coordinate of the lower-right corner of the window.
        /// </summary>
        internal int Bottom;
    }

    /// <summary>
    /// Layout passed to SHGetFileInfo; field order and sizes must match the native structure.
    /// </summary>
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public IntPtr iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Fixed buffer of 260 characters, the Windows MAX_PATH length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        /// <summary>
        /// Fixed buffer of 80 characters for the type name.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };

    public static class Win32
    {
        /// <summary>
        /// Request the small icon; used with SHGFI_ICON.
        /// </summary>
        public const uint SHGFI_SMALLICON = 0x000000001;
        /// <summary>
        /// Zero, so the large icon is the default size.
        /// </summary>
        public const uint SHGFI_LARGEICON = 0x000000000;
        /// <summary>
        /// Ask for an icon handle in hIcon.
        /// </summary>
        public const uint SHGFI_ICON = 0x0000000100;

        /// <summary>
        /// cbSizeFileInfo should be the marshalled size of SHFILEINFO.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);        
    }    
}
