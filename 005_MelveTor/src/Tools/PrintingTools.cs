/*
 * Moves print settings between a report's options and a PrinterSettings object through the Windows
 * DEVMODE block. Both methods take the DEVMODE handle from GetHdevmode, lock it with GlobalLock to
 * get a pointer, marshal it into the DEVMODE struct, then unlock and free the handle. Writing to
 * the printer pushes the edited struct back with SetHdevmode, while reading also works out the
 * paper size from the page bounds. Any failure is reported as false rather than thrown.
 */
using System;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using MelveTor.Reporting;

namespace MelveTor.Tools
{
    /// <summary>
    /// Summary description for PrintingTools.
    /// </summary>
    public static class PrintingTools
    {
        // DllImport for some winner API functions needed to set default values
        #region

        //Kernel.dll
        [DllImport("kernel32.dll")]
        private static extern System.IntPtr GlobalLock(System.IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(System.IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern System.IntPtr GlobalFree(System.IntPtr hMem);

        #endregion

        #region

        public static bool CopyReportOptionsToPrintSettings(IReportView reportView, PrinterSettings printerSettings)
        {
            try
            {
                // GetHdevmode returns a global memory handle to a copy of the settings' DEVMODE
                // that the caller owns, which is why it is released with GlobalFree at the end.
                var hDevModeHandle = printerSettings.GetHdevmode();
                // GlobalLock turns the movable handle into a pointer the marshaller can read, and
                // it stays locked until GlobalUnlock below.
                var hMem = GlobalLock(hDevModeHandle);

                var DEVMODE = (DEVMODE) Marshal.PtrToStructure(hMem, typeof (DEVMODE));
                DEVMODE.dmPaperSize = reportView.ReportOptions.PaperSize;
                // The form name is copied only when the chosen paper kind is Custom, so a standard
                // kind keeps the driver's form name.
                if (DEVMODE.dmPaperSize == (int) global::System.Drawing.Printing.PaperKind.Custom)
                    DEVMODE.dmFormName = reportView.ReportOptions.PaperName;
                // A zero width, length or scale in the report options means unset, so the driver's
                // own value is kept for those three fields.
                if (reportView.ReportOptions.PaperWidth != 0)
                    DEVMODE.dmPaperWidth = reportView.ReportOptions.PaperWidth;
                if (reportView.ReportOptions.PaperLength != 0)
                    DEVMODE.dmPaperLength = reportView.ReportOptions.PaperLength;
                if (reportView.ReportOptions.Scale != 0)
                    DEVMODE.dmScale = reportView.ReportOptions.Scale;
                DEVMODE.dmDefaultSource = reportView.ReportOptions.DefaultSource;
                DEVMODE.dmPrintQuality = reportView.ReportOptions.PrintQuality;
                DEVMODE.dmColor = reportView.ReportOptions.SupportsColor;
                DEVMODE.dmDuplex = reportView.ReportOptions.Duplex;
                DEVMODE.dmYResolution = reportView.ReportOptions.YResolution;
                DEVMODE.dmTTOption = reportView.ReportOptions.TTOption;
                DEVMODE.dmCollate = reportView.ReportOptions.Collate;

                // The edited struct must be written back into the locked block before the unlock
                // and before SetHdevmode reads the handle.
                Marshal.StructureToPtr(DEVMODE, hMem, true);

                GlobalUnlock(hDevModeHandle);

                // SetHdevmode copies the DEVMODE data into the settings, and DefaultPageSettings
                // gets the same copy so both agree.
                printerSettings.SetHdevmode(hDevModeHandle);
                printerSettings.DefaultPageSettings.SetHdevmode(hDevModeHandle);

                printerSettings.Copies = reportView.ReportOptions.NumberOfCopies;

                GlobalFree(hDevModeHandle);

                return true;
            }
            catch (Exception)
            {
                // Errors from marshalling or from the driver become false instead of an exception.
                return false;
            }
        }

        public static bool CopyPrintSettingsToReportOptions(IReportView reportView, PrinterSettings printSettings)
        {
            try
            {
                var hDevModeHandle = printSettings.GetHdevmode();
                var hMem = GlobalLock(hDevModeHandle);
                var DEVMODE = (DEVMODE) Marshal.PtrToStructure(hMem, typeof (DEVMODE));

                // Paper name and size start from the DEVMODE, and the size may be replaced below
                // from the page bounds.
                reportView.ReportOptions.PaperName = DEVMODE.dmFormName;
                reportView.ReportOptions.PaperSize = DEVMODE.dmPaperSize;
                var PaperSizeIs36x24 = false;

                // Bounds are in hundredths of an inch, so this flags an 8.5 by 11 inch page in
                // either orientation.
                if (printSettings.DefaultPageSettings.Bounds.Width == 850 &&
                    printSettings.DefaultPageSettings.Bounds.Height == 1100 ||
                    printSettings.DefaultPageSettings.Bounds.Width == 1100 &&
                    printSettings.DefaultPageSettings.Bounds.Height == 850)
                    PaperSizeIs36x24 = true;

                // When the driver reports Letter but the bounds are not 850 by 1100, the kind
                // comes from the printer's paper list by exact width and height; bounds of 1100 by
                // 1700 take the first listed 1100 by 1700 size's kind and name, and no match gives
                // Custom.
                if (reportView.ReportOptions.PaperSize == (int) global::System.Drawing.Printing.PaperKind.Letter &&
                    PaperSizeIs36x24 == false)
                {
                    bool FoundPapersize = false;

                    foreach (PaperSize size in printSettings.PaperSizes)
                        if (size.Width == printSettings.DefaultPageSettings.Bounds.Width)
                            if (size.Height == printSettings.DefaultPageSettings.Bounds.Height)
                            {
                                reportView.ReportOptions.PaperSize = (short) size.Kind;
                                reportView.ReportOptions.PaperName = size.PaperName;
                                FoundPapersize = true;
                                break;
                            }
                    if (FoundPapersize == false)
                        reportView.ReportOptions.PaperSize = (int) PaperKind.Custom;
                }

                reportView.ReportOptions.PaperWidth = DEVMODE.dmPaperWidth;
                reportView.ReportOptions.PaperLength = DEVMODE.dmPaperLength;
                reportView.ReportOptions.Scale = DEVMODE.dmScale;
                reportView.ReportOptions.DefaultSource = DEVMODE.dmDefaultSource;
                reportView.ReportOptions.PrintQuality = DEVMODE.dmPrintQuality;
                reportView.ReportOptions.SupportsColor = DEVMODE.dmColor;
                reportView.ReportOptions.Duplex = DEVMODE.dmDuplex;
                reportView.ReportOptions.YResolution = DEVMODE.dmYResolution;
                reportView.ReportOptions.TTOption = DEVMODE.dmTTOption;
                reportView.ReportOptions.Collate = DEVMODE.dmCollate;
                // A locked copy count in the report options is left unchanged.
                if (!reportView.ReportOptions.NumberOfCopiesLocked)
                    reportView.ReportOptions.NumberOfCopies = printSettings.Copies;

                GlobalUnlock(hDevModeHandle);
                GlobalFree(hDevModeHandle);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion
    }
}
