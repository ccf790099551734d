/*
 * Declares Win32 GDI and common-dialog entry points, with the structures they marshal, for drawing
 * text on a printer device context. In Win32 the print calls run in order: CreateDC, then StartDoc
 * with a filled DOCINFO, then StartPage and EndPage around each page, then EndDoc and DeleteDC.
 * Fonts come from CreateFontIndirect or the ChooseFont dialog and are selected into the DC before
 * GetTextMetrics and TextOut. The class holds no state; callers own every handle returned.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    public static class GDIPrintInterface
    {
        /// <summary>
        /// Private three-byte colour value used only as the rgbColors field inside CHOOSEFONT.
        /// </summary>
        struct COLORREF
        {
            public byte R;
            public byte G;
            public byte B;
        }

        #region Structures and Classes

        /// <summary>
        /// Laid out for the wide TEXTMETRIC: CharSet.Auto makes each char field two bytes on
        /// Unicode Windows, matching the Unicode GetTextMetrics binding.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct TEXTMETRIC
        {
            public int tmHeight;
            public int tmAscent;
            public int tmDescent;
            public int tmInternalLeading;
            public int tmExternalLeading;
            public int tmAveCharWidth;
            public int tmMaxCharWidth;
            public int tmWeight;
            public int tmOverhang;
            public int tmDigitizedAspectX;
            public int tmDigitizedAspectY;
            public char tmFirstChar;
            public char tmLastChar;
            public char tmDefaultChar;
            public char tmBreakChar;
            public byte tmItalic;
            public byte tmUnderlined;
            public byte tmStruckOut;
            public byte tmPitchAndFamily;
            public byte tmCharSet;
        }

        /// <summary>
        /// Declared as a class, and ChooseFont takes an IntPtr, so it must be copied into unmanaged
        /// memory first, for instance with Marshal.StructureToPtr, and read back afterwards;
        /// lStructSize must hold its marshalled size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class CHOOSEFONT
        {
            public const int CF_PRINTERFONTS = 0x00000002;
            public const int CF_FIXEDPITCHONLY = 0x00004000;
            public const int CF_EFFECTS = 0x00000100;
            public const int CF_INITTOLOGFONTSTRUCT = 0x00000040;
            public int lStructSize;
            public IntPtr hwndOwner;     // Handle to the owner window
            public IntPtr hDC;
            public IntPtr lpLogFont;
            public int iPointSize;
            public int Flags;  // Dialog Box Flags
            [MarshalAs(UnmanagedType.Struct)]
            private COLORREF rgbColors;
            public IntPtr lCustData;
            public IntPtr lpfnHook;
            public IntPtr lpTemplateName;
            public IntPtr hInstance;
            public IntPtr lpszStyle;
            public short nFontType;
            public short ___MISSING_ALIGNMENT__;
            public int nSizeMin;
            public int nSizeMax;
        }

        /// <summary>
        /// No CharSet is given, so default Ansi marshalling stores lfFaceName as 32 single-byte
        /// chars inline, the layout expected by the default Ansi binding of CreateFontIndirect.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class LOGFONT
        {
            public int lfHeight;
            public int lfWidth;
            public int lfEscapement;
            public int lfOrientation;
            public int lfWeight;
            public byte lfItalic;
            public byte lfUnderline;
            public byte lfStrikeOut;
            public byte lfCharSet;
            public byte lfOutPrecision;
            public byte lfClipPrecision;
            public byte lfQuality;
            public byte lfPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }

        /// <summary>
        /// cbSize must be set to the marshalled size of this struct before StartDoc; the three
        /// strings marshal as wide-string pointers.
        /// </summary>
        public struct DOCINFO
        {
            public int cbSize;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pDataType;
            public int fwType;
        }

        #endregion

        #region Interop Methods

        #region Print Methods

        /// <summary>
        /// Bound to the wide entry point, as DOCINFO carries wide strings.
        /// </summary>
        [DllImport("gdi32", EntryPoint = "StartDocW")]
        public static extern int StartDoc(IntPtr dc1, ref DOCINFO di);

        [DllImport("gdi32", EntryPoint = "StartPage")]
        public static extern int StartPage(IntPtr hDC);

        [DllImport("gdi32", EntryPoint = "EndDoc")]
        public static extern int EndDoc(IntPtr hDC);

        [DllImport("gdi32", EntryPoint = "EndPage")]
        public static extern int EndPage(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateFontIndirect([In, MarshalAs(UnmanagedType.LPStruct)]LOGFONT lplf);

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
        public static extern bool GetTextMetrics(IntPtr hdc, out TEXTMETRIC lptm);

        /// <summary>
        /// Returns the object previously selected; selecting it back before DeleteObject keeps a
        /// font from being deleted while it is still in the DC.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateDC(string strDriver, string strDevice, string strOutput, IntPtr pData);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// Bound to the ANSI entry point, so c counts the characters of lpString after they are
        /// marshalled to single bytes.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "TextOutA")]
        public static extern bool TextOut(IntPtr hdc, int x, int y, string lpString, int c);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Returns nonzero when the user confirms a font and zero on cancel or error; the pointer
        /// must address a filled CHOOSEFONT.
        /// </summary>
        [DllImport("comdlg32.dll", EntryPoint = "ChooseFontA")]
        public static extern int ChooseFont(IntPtr pChoosefont);

        #endregion

        #endregion
    }
}
