/*
 * Lets the user pick several reports, either from one named category or from every category, and
 * hands back the matching report objects. When the form is first shown, OnShown builds an empty
 * table whose columns depend on whether a category was given, then runs BackgroundWorker_DoWork
 * under a marquee progress dialog to fill it. The filter differs between font-customization mode
 * and export mode. If nothing qualifies, the form cancels itself; otherwise the table feeds the
 * left/right picker. OK maps the right-hand rows back to ReportObject instances in ListReports,
 * while ExportReports writes the moved rows to a folder and can email the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using MelveTor.Tools;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Reporting.Other;
using System.Text;
using MelveTor.Tools.ActiveDirectory;
using LanbeLia.Controls.Common;


namespace LanbeLia.Reporting.Forms
{
    public partial class MultipleReportsPickerForm : BRALANORForm
    {
        #region Data Members

            /// <summary>
            /// Built in OnShown and filled by the background worker. It holds reportName, plus
            /// reportCategory only when no category was given, so row arrays must follow that
            /// column order.
            /// </summary>
            DataTable tableReports = null;
            private LorreviaProvider provider = null;
            /// <summary>
            /// Result of the OK button: the ReportObject for each row in the picker's right table.
            /// It stays an empty list until OK is pressed.
            /// </summary>
            public List<ReportObject> ListReports
            {
                get { return _ListReports; }
                set
                {
                    // Reference comparison only. Assigning the same list instance does nothing,
                    // but a different list with equal content still replaces it.
                    if (_ListReports == value)
                    {
                        return;
                    }
                    _ListReports = value;
                }
            }
            private List<ReportObject> _ListReports = new List<ReportObject>();
            /// <summary>
            /// Switches both filtering and wording. True lists only user-origin reports; false
            /// lists non-user reports, which in the all-categories path must also allow font
            /// customization.
            /// </summary>
            private bool _forFalconExport = false;
            /// <summary>
            /// Null or empty means every category is searched and a category column is shown.
            /// </summary>
            private string category = string.Empty;

        #endregion

        #region Constructor

            public MultipleReportsPickerForm(string category, bool forFalconExport = false)
            {
                InitializeComponent();
                _forFalconExport = forFalconExport;
                this.category = category;

                provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL); 

                // The caption names the category only when one is given; otherwise the designer's
                // "Select Reports" stays.
                if (!string.IsNullOrEmpty(category))
                {
                    Text = category + "  -  Select Reports";
                }
            }

        #endregion

        #region Public Overriden Methods

            protected override void OnShown(EventArgs e)
            {
                base.OnShown(e);
                // The table must exist before the progress dialog starts, because the worker adds
                // rows to it.
                tableReports = new DataTable();
                tableReports.Columns.Add("reportName", typeof(string));

                if (string.IsNullOrEmpty(category))
                {
                    tableReports.Columns.Add("reportCategory", typeof(string));
                }

                string title = "Gathering reports that support custom fonts...";
                string caption = "Change Report Fonts";
                if (_forFalconExport)
                {
                    title = "Gathering user reports for export...";
                    caption = "Export User Reports For BRALANOR Cloud";
                }

                // The worker handler is attached before ShowDialog, and the row count below is
                // read only after ShowDialog returns.
                using (ProgressDialog dialog = new ProgressDialog(title, caption))
                {
                    dialog.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
                    dialog.Style = ProgressBarStyle.Marquee;
                    dialog.ShowDialog();
                }

                // No qualifying reports: the user is told why, and the form cancels itself before
                // any picker columns are added.
                if (tableReports.Rows.Count == 0)
                {
                    if (_forFalconExport)
                    {
                        BMessageBox.Show("There are currently no system reports in '" + ApplicationGlobal.ApplicationConstants.ApplicationName
                            + "' that can be exported", "Export User Reports For BRALANOR Cloud", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        BMessageBox.Show("There are currently no system reports in '" + ApplicationGlobal.ApplicationConstants.ApplicationName
                            + "' that support custom font sizes", "Set Report Font Sizes", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Setting DialogResult on a modal form closes it, so the caller sees Cancel
                    // without the picker ever showing rows.
                    DialogResult = DialogResult.Cancel;
                    return;

                }

                // Column order here mirrors the table: category first when all categories are
                // listed, then name.
                if (string.IsNullOrEmpty(category))
                {
                    bTablePicker1.AddColumn("reportCategory", "Report Category", GridColumnTypes.TextBox, "reportCategory", 0, true);
                }
                bTablePicker1.AddColumn("reportName", "Report Name", GridColumnTypes.TextBox, "reportName", 0, true);
                                
                bTablePicker1.SetDataTable(tableReports);
            }

        #endregion

        #region Private Methods

            /// <summary>
            /// Runs on the progress dialog's worker. With a category it filters only by origin.
            /// Without one it also checks category visibility, per-user visibility and, through a
            /// report instance, font customization.
            /// </summary>
            void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
            {
                // Caches AllowFontCusomization per base report type so each type is instantiated
                // once. For example, three reports sharing one base type cost one
                // GetReportInstance call, and the other two read the cache.
                Dictionary<Type, bool> usesWebViewerDictionary = new Dictionary<Type, bool>();
                
                if (!string.IsNullOrEmpty(category))
                {
                    //we only need the reports in a single category

                    ReportCategory cat = ApplicationGlobal.ReportManager.Categories[category];
                    
                    // Single-category path: only the origin is checked here, not font
                    // customization.
                    foreach (ReportObject r in cat.Reports)
                    {
                        if (_forFalconExport)
                        {
                            if (r.Origin != ReportOrigin.User)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (r.Origin == ReportOrigin.User)
                            {
                                continue;
                            }
                        }

                        // One value only, matching the single reportName column built when a
                        // category is given.
                        tableReports.Rows.Add(new object[] { r.Name });
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, ReportCategory> categoryPair in ApplicationGlobal.ReportManager.Categories)
                    {
                        string catName = categoryPair.Key;
                        ReportCategory cat = categoryPair.Value;

                        // Export mode ignores category visibility; font mode skips categories
                        // hidden from the user.
                        if (_forFalconExport || cat.VisibleToUser)
                        {
                            foreach (ReportObject r in cat.Reports)
                            {
                                if (_forFalconExport)
                                {
                                    if (r.Origin != ReportOrigin.User)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {

                                    if (r.Origin == ReportOrigin.User || !r.IsVisible(ApplicationGlobal.UserApplicationSettings))
                                    {
                                        continue;
                                    }
                                }

                                bool reportUsesCustomFont = false;

                                // Reports with a null BaseReportType are never cached, so each one
                                // creates its own instance.
                                if(r.BaseReportType != null && usesWebViewerDictionary.ContainsKey(r.BaseReportType))
                                {
                                    reportUsesCustomFont = usesWebViewerDictionary[r.BaseReportType];
                                }
                                else
                                {
                                    // An instance is created even in export mode, because the mode
                                    // check comes after. The using block disposes the view once
                                    // its flag has been read.
                                    using (IReportView view = ApplicationGlobal.ReportManager.GetReportInstance(catName, r.Name, -1L, false))
                                    {
                                        if (r.BaseReportType != null)
                                        {
                                            usesWebViewerDictionary[r.BaseReportType] = view.AllowFontCusomization;
                                        }

                                        reportUsesCustomFont = view.AllowFontCusomization;
                                    }
                                }

                                // In export mode every user report passes, whatever the font flag
                                // says.
                                if (reportUsesCustomFont || _forFalconExport)
                                {
                                    // Name first, then category, matching the column order set up
                                    // in OnShown.
                                    tableReports.Rows.Add(new object[] { r.Name, catName });
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Gathers the rows moved to the right table, asks for a folder, exports them, then
            /// offers to email the file. The form closes only after a successful export.
            /// </summary>
            private void ExportReports()
            {
                List<ReportExportObject> reportsToExport = new List<ReportExportObject>();

                foreach (DataRow r in tableReports.Rows)
                {
                    // The picker keeps a flag column in tableReports that marks which rows sit in
                    // the right table.
                    if (DataTools.ToType<bool>(r[BTablePicker.IsInRightTableString]))
                    {
                        // Each entry uses the form's category field rather than a per-row
                        // category.
                        reportsToExport.Add(new ReportExportObject(category, DataTools.ToType<string>(r["reportName"])));
                    }
                }

                // Nothing selected: a balloon tip points at the OK button, and the method returns
                // with the form still open.
                if (reportsToExport.Count <= 0)
                {
                    string errMsg = "You have not selected any reports.";
                    string errTitle = "Error";
                    BalloonTip tool = BalloonTip.GetBallonTip();
                    tool.Format(btnOk, BalloonTipType.MessageBalloon, errTitle, errMsg, BalloonAlignment.TopRight, BalloonTipIcon.Error);
                    tool.Show();
                    return;
                }

                using (FolderBrowserDialog dlgSaveAs = new FolderBrowserDialog())
                {
                    dlgSaveAs.Description = "Please select the folder where you would like the export reports saved.";
                    dlgSaveAs.ShowNewFolderButton = true;

                    // Cancelling the folder dialog leaves the form open with nothing exported.
                    if (dlgSaveAs.ShowDialog() != DialogResult.OK)
                        return;

                    try
                    {
                        string filePath;
                        // filePath receives the export location, which is shown to the user and
                        // attached to the email.
                        ErrorCode err = ApplicationGlobal.ReportManager.ExportReports(reportsToExport, dlgSaveAs.SelectedPath, out filePath);

                        if(err.Success)
                        {
                            DialogResult dr = BMessageBox.Show("Report(s) exported successfully.\n\nFile Location:  " 
                                + filePath 
                                + "\n\nWould you like to email them to Contoso tech support?",
                                "Export Reports", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                            if(dr == DialogResult.Yes)
                            {
                                string applicationString = ApplicationTypeStrings.GetString(ApplicationGlobal.ApplicationConstants.ApplicationType);
                                // The body gathers diagnostic lines. A missing license, user or
                                // database setting only replaces or omits its lines.
                                string body = "Attached is a report exported from " + applicationString + " on " + DateTime.Now.ToString("MM/dd/yyyy hh:mm tt") + ".";

                                if (ApplicationGlobal.License != null)
                                {
                                    body += "\nLicensed To: " + ApplicationGlobal.License.LicensedTo;
                                }
                                else
                                {
                                    body += "\nLicensed To: *No License Found*";
                                }

                                body += "\nApp Version: " + MiscTools.GetApplicationVersionDateString();

                                if (ApplicationGlobal.User != null)
                                {
                                    body += "\nUser Name: " + ApplicationGlobal.User.Username;
                                    body += "\nUser Email: " + ApplicationGlobal.User.Email;
                                    body += "\nUser Full Name: " + ApplicationGlobal.User.FullName;
                                }

                                // Any failure while reading directory information is swallowed,
                                // leaving the body without the AD lines.
                                try
                                {
                                     UserInfo ui = UserInfo.GetCurrentUser();
                                     if (ui.HasActiveDirectoryEntry)
                                     {
                                         body += "\nAD User: " + ui.Name;
                                         body += "\nAD Email: " + ui.Mail;
                                     }
                                }
                                catch { }

                                if (ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.DbInfo != null)
                                {
                                    body += "\nDatabase Server: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
                                    body += "\nDatabase: " + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
                                }

                                // Email failures, whether returned or thrown, are reported but do
                                // not prevent the Close below.
                                try
                                {
                                    err = BRALANOREmailTools.SendEmail("Exported Report(s)", body, ApplicationGlobal.ApplicationConstants.SupportEmail, ApplicationGlobal.ApplicationDatabaseSettings, filePath, ApplicationGlobal.License);
                                    if (!err.Success)
                                    {
                                        MiscTools.DisplayError(err, false, "Error Sending Email");
                                    }
                                    else
                                    {
                                        BMessageBox.Show("Email sent successfully", "Email Exported Report(s)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                catch (Exception emailException)
                                {
                                    BMessageBoxWithDetails.Show("Sending email failed.", emailException);
                                }
                            }

                           // Reached after every successful export, whether or not an email was
                           // sent.
                           Close();
                        }
                        else
                        {
                            // Failed export: the error is shown and the form stays open for
                            // another try.
                            MiscTools.DisplayError(err, true, false);
                        }
                    }
                    catch(Exception e)
                    {
                        // Builds a list such as 'A', 'B' of the report names for the error
                        // message.
                        StringBuilder sb = new StringBuilder();

                        foreach (ReportExportObject r in reportsToExport)
                        {
                            if(sb.Length > 0)
                            {
                                sb.Append(", ");
                            }

                            sb.Append("'" + r.Name + "'");
                        }

                        BMessageBoxWithDetails.ShowError("Could not export report(s):  " + sb.ToString(), e);
                        return;
                    }
                }
            }

        #endregion

        #region Events

            /// <summary>
            /// Rebuilds ListReports from scratch on each press, matching each right-table row to a
            /// ReportObject by category and name.
            /// </summary>
            private void btnOk_Click(object sender, EventArgs e)
            {
                DataTable tableRight = bTablePicker1.GetRightDataTable();

                ListReports = new List<ReportObject>();

                foreach (DataRow r in tableRight.Rows)
                {
                    // The category column exists only when all categories were listed; otherwise
                    // every row belongs to the form's category.
                    string catName = tableRight.Columns.Contains("reportCategory") ? ObjectExtensions.ToType<string>(r["reportCategory"]) : category;
                    ReportCategory cat = ApplicationGlobal.ReportManager.Categories[catName];

                    foreach (ReportObject reportObject in cat.Reports)
                    {
                        // The first report with a matching name wins; a row with no match adds
                        // nothing.
                        if (reportObject.Name == ObjectExtensions.ToType<string>(r["reportName"]))
                        {
                            ListReports.Add(reportObject);
                            break;
                        }
                    }
                }

                // Setting OK closes the modal form and tells the caller that ListReports is ready.
                DialogResult = DialogResult.OK;
            }

            private void btnCancel_Click(object sender, EventArgs e)
            {
                // Closing a modal form this way reports Cancel and leaves ListReports as it was.
                Close();
            }

        #endregion
    }
}
