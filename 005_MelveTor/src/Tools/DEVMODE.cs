/*
 * Mirrors the Win32 DEVMODE device settings record field for field, so it can be marshalled to and
 * from native printer and display calls; sequential layout keeps the declared field order as the
 * native byte order.
 */
using System.Runtime.InteropServices;

namespace MelveTor.Tools
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct DEVMODE
    {
        public const int CCHDEVICENAME = 32;
        public const int CCHFORMNAME = 32;

        /// <summary>
        /// ByValTStr embeds a fixed buffer of 32 characters inline, which is 64 bytes when
        /// CharSet.Auto marshals as Unicode.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
        public string dmDeviceName;

        public short dmSpecVersion;
        public short dmDriverVersion;
        /// <summary>
        /// Win32 reads this as the byte size of the record, so it has to match Marshal.SizeOf for
        /// this struct.
        /// </summary>
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
        public string dmFormName;

        public short dmUnusedPadding;
        public short dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
    }
}
