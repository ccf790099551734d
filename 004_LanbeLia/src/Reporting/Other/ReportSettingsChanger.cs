/*
 * Applies one kind of change, either printer settings or default fonts, to a set of stored reports
 * as a background process. The constructor used fixes the mode and the source values. Run resets
 * the error state and calls SetPrinterSettings, which loads each report instance, copies the
 * chosen values onto its options, saves them and reports progress along the way. Load failures are
 * gathered into ErrorCode, an exception that ends the loop goes into ProcessException, and Run
 * then signals completion through OnProcessCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor;
using MelveTor.Reporting;
using System.Drawing.Printing;
using LanbeLia.UserInterface;
using System.Windows.Forms;
using MelveTor.Settings;
using MelveTor.Web;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Other
{
    public class ReportSettingsChanger : BProcess
    {
        Exception _ProcessException = null;
        public ErrorCode ErrorCode { get { return _ErrorCode; } }
        public Exception ProcessException { get { return _ProcessException; } }
        /// <summary>
        /// Each run starts from ErrorCode(true), and every report that cannot be loaded combines an
        /// ErrorCode(false, message) into it.
        /// </summary>
        private ErrorCode _ErrorCode = new ErrorCode(true);

        private ReportOptionsBase _ReportOptions;
        public ReportOptionsBase ReportOptions { get { return _ReportOptions; } }

        private PrinterSettings _PrintSettings;
        public PrinterSettings PrintSettings { get { return _PrintSettings; } }

        private List<ReportObject> _ListReports;
        public List<ReportObject> ListReports { get { return _ListReports; } }

        public enum ChangeMode { PrintSettings, Font };
        private ChangeMode _Mode = ChangeMode.Font;
        public ChangeMode Mode { get { return _Mode; } }
        /// <summary>
        /// Font mode copies only the eight font defaults from reportOptions. A null or empty
        /// listReports makes the run cover every report in every category, and PrintSettings stays
        /// null.
        /// </summary>
        public ReportSettingsChanger(ReportOptionsBase reportOptions, List<ReportObject> listReports)
        {
            this._ReportOptions = reportOptions;
            this._Mode = ChangeMode.Font;
            this._ListReports = listReports;
        }

        /// <summary>
        /// Printer mode leaves ReportOptions and ListReports null, so the run always covers all
        /// reports in all categories.
        /// </summary>
        public ReportSettingsChanger(PrinterSettings newSettings)
        {
            this._Mode = ChangeMode.PrintSettings;
            this._PrintSettings = newSettings;
        }

        public override void Run()
        {
            // Resetting here keeps a second Run from reporting the previous run's outcome.
            _ProcessException = null;
            _ErrorCode = new ErrorCode(true);
            this.CancellationPending = false;
            try
            {
                SetPrinterSettings();
            }
            catch (Exception ex) { _ProcessException = ex; }

            // Exceptions caught inside SetPrinterSettings are already stored in _ProcessException,
            // so they reach the completion event as well.
            OnProcessCompleted(new ProcessCompletedEventArgs(null, _ProcessException, this.CancellationPending));
        }

        private void SetPrinterSettings()
        {
            try
            {
                int i = 0;

                List<ReportObject> reports = null;
                // A null or empty list falls back to gathering all reports from every category of
                // the global ReportManager.
                if (this.ListReports == null || this.ListReports.Count == 0)
                {
                    reports = new List<ReportObject>();
                    foreach (var reportCategory in Settings.ApplicationGlobal.ReportManager.Categories.Values)
                    {
                        foreach (var report in reportCategory.Reports)
                        {
                            reports.Add(report);
                        }
                    }
                }
                else
                {
                    reports = this.ListReports;
                }

                int count = reports.Count;

                foreach (var report in reports)
                {
                    // Progress is computed before i is incremented, so with 4 reports it reports
                    // 0, 25, 50 and 75 with messages "1 of 4" to "4 of 4". Math.Max keeps the
                    // divisor at least 1.
                    this.ReportProgress((int)(((double)i / (double)Math.Max(count, 1)) * 100), 
                        "Setting printer options on report " + (i + 1).ToString() + " of " + count.ToString());
                    i++;

                    // The loaded instance is disposed after each report, including when the loop
                    // continues past a missing one.
                    using (var loadedReport = Settings.ApplicationGlobal.ReportManager.GetReportInstance(report.Category.Name, report.Name))
                    {
                        if (loadedReport == null)
                        {
                            // A report that fails to load is skipped, and it is recorded as an
                            // error unless its category is "Hidden Reports".
                            if (report.Category.Name != "Hidden Reports")
                            {
                                this._ErrorCode.CombineErrorCode(
                                    new ErrorCode(false, "Error updating Report:  " + report.Category.Name + " - " + report.Name));
                            }
                            continue;
                        }
                        if (this.Mode == ChangeMode.PrintSettings)
                        {
                            // The printer name is set directly, then the helper copies settings
                            // from PrintSettings onto the loaded report.
                            loadedReport.ReportOptions.PrinterName = this.PrintSettings.PrinterName;
                            MelveTor.Tools.PrintingTools.CopyPrintSettingsToReportOptions(loadedReport, this.PrintSettings);
                        }
                        else if (this.Mode == ChangeMode.Font)
                        {
                            loadedReport.ReportOptions.FontDefaultDetail = this.ReportOptions.FontDefaultDetail;
                            loadedReport.ReportOptions.FontDefaultGroupFooter = this.ReportOptions.FontDefaultGroupFooter;
                            loadedReport.ReportOptions.FontDefaultGroupHeader = this.ReportOptions.FontDefaultGroupHeader;
                            loadedReport.ReportOptions.FontDefaultPageHeader = this.ReportOptions.FontDefaultPageHeader;
                            loadedReport.ReportOptions.FontDefaultPageNumber = this.ReportOptions.FontDefaultPageNumber;
                            loadedReport.ReportOptions.FontDefaultReportFooter = this.ReportOptions.FontDefaultReportFooter;
                            loadedReport.ReportOptions.FontDefaultRunDate = this.ReportOptions.FontDefaultRunDate;
                            loadedReport.ReportOptions.FontDefaultColumnNames = this.ReportOptions.FontDefaultColumnNames;
                        }

                        // A failed save shows a warning box and the loop moves on to the next
                        // report; it is not added to ErrorCode.
                        try
                        {
                            BaseSettingsManager.Save(loadedReport.ReportOptions);
                        }
                        catch (Exception ex)
                        {
                            BMessageBox.Show("Saving report options failed with the following error: " + ExceptionTools.GetExceptionDetailsString(ex, Settings.ApplicationGlobal.License), "Error Saving Report Options", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception ends the loop, and the error code is replaced outright, so
                // failures combined earlier are lost.
                _ProcessException = ex;
                this._ErrorCode = ExceptionTools.GetErrorCode(ex, Settings.ApplicationGlobal.License);
            }

            return;
        }
    }
}
