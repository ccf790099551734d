/*
 * Lets the user choose printer settings for a report through the standard print dialog and writes
 * the choices back into the report's options. It checks printer-setup access, then seeds the
 * dialog from the options: printer name, copies and orientation. It shows the dialog owned by
 * parentForm and copies the printer name, copies and orientation back. It returns true only when
 * the dialog was accepted and the printer name could be read. Lack of access, cancellation and
 * caught errors all return false, and the errors are shown in message boxes.
 */
using System;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using static LanbeLia.Settings.ApplicationGlobal;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Reporting;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Other
{
	public static class ReportFormSharedTools
	{
		public static bool SetupPrinterSettings(BRALANORForm parentForm, IReportView reportView)
		{
			if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.PrinterSetup, true))
				return false;

			using (PrintDialog printDialog = new PrintDialog())
			{
				// An empty saved name leaves the dialog on its default printer.
				if (!String.IsNullOrEmpty(reportView.ReportOptions.PrinterName))
					printDialog.PrinterSettings.PrinterName = reportView.ReportOptions.PrinterName;

				printDialog.PrinterSettings.Copies = reportView.ReportOptions.NumberOfCopies;
				// Orientation precedence: a forced default orientation uses reportView.Landscape,
				// then a saved option orientation, then the report's own orientation. Example:
				// with Orientation null and ReportOrientation Landscape, the dialog starts in
				// landscape.
				if (reportView.ForceReportToPrintInDefaultReportOrientation)
					printDialog.PrinterSettings.DefaultPageSettings.Landscape = reportView.Landscape;
				else if (!reportView.ReportOptions.Orientation.HasValue)
					printDialog.PrinterSettings.DefaultPageSettings.Landscape = reportView.ReportOrientation
						== ReportOrientation.Landscape;
				else
					printDialog.PrinterSettings.DefaultPageSettings.Landscape = reportView.ReportOptions.Orientation.Value
						== ReportOrientation.Landscape;

                // This runs after the fields above are set, so anything it writes to the same
                // printer settings takes precedence over those values.
                PrintingTools.CopyReportOptionsToPrintSettings(reportView, printDialog.PrinterSettings);

#region Get the Printer Settings
				try
				{
					// Exceptions from showing the dialog are caught and shown as a message instead
					// of propagating to the caller.
					if (printDialog.ShowDialog(parentForm) != DialogResult.OK)
						return false;
				}
                catch (Exception err)
                {
                    BMessageBox.Show("Windows returned the following error while trying to update the printer settings: " +
                        ExceptionTools.GetExceptionDetailsString(err, ApplicationGlobal.License), "Error Updating Printer Settings",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
			    #endregion

			    #region Update the report options
				try
				{
					// If reading the chosen printer name throws, the method returns false before
					// any other option is updated.
					reportView.ReportOptions.PrinterName = printDialog.PrinterSettings.PrinterName;
				}
                catch (Exception err)
                {
                    BMessageBox.Show(
                    		"Error trying to get the default printer name: " +
                        ExceptionTools.GetExceptionDetailsString(err, ApplicationGlobal.License), 
                        "Error Getting Printer Name",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

			    // A locked copy count keeps the report's value whatever the user entered in the
			    // dialog.
			    if (!reportView.ReportOptions.NumberOfCopiesLocked)
					reportView.ReportOptions.NumberOfCopies = printDialog.PrinterSettings.Copies;

				// This only shows a message; execution continues the same way whether or not the
				// warning appears.
				if (reportView.ForceReportToPrintInDefaultReportOrientation
					&& printDialog.PrinterSettings.DefaultPageSettings.Landscape != reportView.Landscape)
				{
					BMessageBox.Show("You have attempted to change the printer's paper orientation.  The current report has the "
						+ "'ForceReportToPrintInDefaultReportOrientation' property set to TRUE and as such the printer settings' "
						+ "paper orientation will be overriden with the report's default orientation.",
						"Report Orientation Warning", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}

				// After this the option always holds an explicit orientation, so the next call
				// seeds the dialog from it unless forced orientation is on.
				if (printDialog.PrinterSettings.DefaultPageSettings.Landscape)
					reportView.ReportOptions.Orientation = ReportOrientation.Landscape;
				else
					reportView.ReportOptions.Orientation = ReportOrientation.Portrait;

                    // Runs last, so it sees the printer name, copies and orientation already
                    // written above.
                    PrintingTools.CopyPrintSettingsToReportOptions(reportView, printDialog.PrinterSettings);

				return true;
			    #endregion
			}
		}
	}
}
