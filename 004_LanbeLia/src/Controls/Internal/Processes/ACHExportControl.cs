/*
 * Collects the settings for an ACH export, validates them, and runs either a check export or a
 * vendor prenote in a background progress dialog, then offers a list report of the results. Bank
 * details come through the injected IExportACH, which both fills the read-only bank fields when a
 * bank lookup loads and supplies the bank info for validation and export. Callers are expected to
 * call ValidateForm before RunExport, and to choose the mode first with SetTXPMode and
 * SetPrenoteMode. Form values round-trip through ApplicationDatabaseSettings: LoadSettings fills
 * them on construction, and SaveSettings writes them back on validation, on export and when any
 * ancestor form closes.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MelveTor.Processes.ACH;

using MelveTor;
using MelveTor.Tools;

using LanbeLia.Controls.Common;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

#endregion

namespace LanbeLia.Controls.Internal.Processes
{
	/// <summary>
	///		The ACH export form.
	/// </summary>
    /// 
    /// <seealso cref="LanbeLia.Controls.Base.BRALANORUserControl" />
	public class ACHExportControl : LanbeLia.Controls.Base.BRALANORUserControl
	{
        #region Attributes

        /// <summary>
        /// Set only when the constructor receives a non-null instance. ValidateForm, the bank
        /// lookup handler and the background export all call through it.
        /// </summary>
        IExportACH _ExportACH;

        /// <summary>
        /// Written by runExport_DoWork through the ACHTools out parameter and read by RunExport
        /// after the dialog closes. When the export fails, zero means nothing went out, so only an
        /// error is shown; a higher count means partial success, so a status report is offered.
        /// </summary>
        int numExportedSucessfully;
        /// <summary>
        /// Captured on the UI thread in RunExport before the worker starts, so the worker does not
        /// read the date box itself.
        /// </summary>
        DateTime dateEffective;

        /// <summary>
        /// Rebuilt on every RunExport with a title block. The ACHTools export appends rows to it,
        /// and RunExport may then add an ERRORS section before it is printed.
        /// </summary>
        MelveTor.Reporting.DataSets.ListReportDataSet.ListDataTable statusReportTable;

        /// <summary>
        /// Positions taken before SetTXPMode(false) first shifts the check controls.
        /// SetTXPMode(true) restores them from these fields instead of undoing the shift
        /// arithmetically.
        /// </summary>
        Point origStartCheckLocation;
        Point origStartCheckLabelLocation;
        Point origEndCheckLocation;
        Point origEndCheckLabelLocation;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components = null;
        public BTextBox tbEntryDescription;
        public BTextBox tbDiscretionaryData;
        public BTextBox tbMunicipalityName;
        private BLabel bLabel8;
        private BLabel bLabel9;
        public BDateTextBox tbDateEffective;
        public BReadOnlyField rtCompanyID;
        public BReadOnlyField rtOriginNumber;
        public BReadOnlyField rtCreateOffsettingDebitEntry;
        private BLabel bLabel2;
        public BReadOnlyField rtUseOptionalHeader;
        private BLabel bLabel10;
        public BReadOnlyField rtOptionalACHHeader;
        private BLabel bLabel11;
        private BButton btnBrowse;
        public BTextBox tbFileName;
        /// <summary>
        /// The check range is passed to ACHTools as the box Text strings rather than as numbers.
        /// </summary>
        public BNumberBox tbEndCheck;
        public BNumberBox tbStartCheck;
        /// <summary>
        /// Lookup over the Vendors table that returns VendorCode. Its where clause comes from
        /// GetVendorCodeWhereClause, and each loaded record is rechecked in
        /// tbTXPVendorCode_RecordLoaded.
        /// </summary>
        public BLookupTextBox tbTXPVendorCode;
        /// <summary>
        /// Its RecordLoaded and RecordCleared events, wired in the constructor, fill and clear the
        /// read-only bank fields inside groupPanel1.
        /// </summary>
        public BBankLookup tbBank;
        public GroupPanel groupPanel1;
        public BLabel bLabel1;
        public BLabel lbEffectiveDate;
        public BLabel lbStartCheck;
        public BLabel lbEndCheck;
        public BLabel bLabel5;
        public BLabel bLabel6;
        public BLabel bLabel7;
        public BLabel label1;
        public BLabel lbTXPVendorCode;
        public BDateLookupButton bDateLookupButton1;
        /// <summary>
        /// Only persisted to and from AchExportGetCompanyIDFromBank by LoadSettings and
        /// SaveSettings; nothing else in this class reads it.
        /// </summary>
        protected BCheckBox ckGetCompanyIDFromBank;

        #endregion

        #region Properties

        /// <summary>
        /// Read-only access to the IExportACH given to the constructor. It is null when the
        /// parameterless constructor was used.
        /// </summary>
        public IExportACH ExportACH
        {
            get
            {
                return _ExportACH;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates with a null exporter, so ExportACH stays null and any path that calls through
        /// it needs an exporter given by the other constructor.
        /// </summary>
        public ACHExportControl()
            : this(null)
        { /*Do Nothing*/}

        /// <summary>
        /// Both flags start true so that the SetTXPMode(false) and SetPrenoteMode(false) calls at
        /// the end of the constructor get past their "already set" guards and actually hide or
        /// shift the controls.
        /// </summary>
        bool txpMode = true;
        bool preNote = true;

        /// <summary>
        /// Order matters here: the original check-control positions are saved before any mode
        /// change moves them, and the bank handlers are attached before LoadSettings, so the saved
        /// bank value can be validated when the control loads.
        /// </summary>
        public ACHExportControl(IExportACH exportACH)
        {
            InitializeComponent();

            // These must be read before SetTXPMode(false) runs below; otherwise the "original"
            // positions would already be shifted up.
            origStartCheckLocation = tbStartCheck.Location;
            origStartCheckLabelLocation = lbStartCheck.Location;
            origEndCheckLocation = tbEndCheck.Location;
            origEndCheckLabelLocation = lbEndCheck.Location;

            // Under the Visual Studio designer the method stops here, so no exporter, handlers,
            // settings or mode changes apply, and both flags stay true.
            if (System.Windows.Forms.Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
            {
                //we are in design mode, do not do anything, since all of the below code will error
                return;
            }

            if (exportACH != null)
            {
                _ExportACH = exportACH;
            }

            tbBank.RecordLoaded += btnBankLookup_RecordLoaded;
            tbBank.RecordCleared += btnBankLookup_RecordCleared;

            // Replaces the designer placeholder texts in the read-only bank fields with empty
            // strings until a bank record loads.
            ClearBankFields();

            LoadSettings();

            // Attached after LoadSettings, unlike the bank handlers.
            tbTXPVendorCode.RecordLoaded += tbTXPVendorCode_RecordLoaded;
            tbTXPVendorCode.GetLookupWhereClause += GetVendorCodeWhereClause;

            //default the UI out of "TXP Mode" and "Prenote Mode"
            //the flags start out set, so the set methods flip the UI as needed
            SetTXPMode(false);
            SetPrenoteMode(false);
        }

        /// <summary>
        /// Toggles between prenote mode, where the start and end check boxes and labels are hidden,
        /// and check-export mode, where they are shown. The equality guard makes repeated calls
        /// no-ops. The preNote flag also decides whether ValidateForm checks the check range and
        /// whether it warns about prenoting all vendors.
        /// </summary>
        public void SetPrenoteMode(bool preNote)
        {
            if (this.preNote == preNote)
            {
                //already set - do nothing
                return;
            }
            this.preNote = preNote;

            if (preNote)
            {
                //hide the end check etc. since in preNote mode we don't export checks - just prenote items
                tbStartCheck.Visible = false;
                tbEndCheck.Visible = false;
                lbStartCheck.Visible = false;
                lbEndCheck.Visible = false;
            }
            else
            {
                //exporting checks - show the start and end items
                tbStartCheck.Visible = true;
                tbEndCheck.Visible = true;
                lbStartCheck.Visible = true;
                lbEndCheck.Visible = true;
            }
        }

        /// <summary>
        /// Shows or hides the TXP vendor lookup. When the lookup is hidden, the start and end check
        /// rows move up by its height plus 6 pixels to close the gap. With the designer height of
        /// 21, each row moves up 27 pixels, so the start check box goes from y 82 to 55 and the end
        /// check box from 108 to 81. The guard is essential: a second call with false would
        /// otherwise shift the rows up again, while true restores them from the saved originals
        /// rather than adding the offset back.
        /// </summary>
        public void SetTXPMode(bool txpMode)
        {
            if (this.txpMode == txpMode)
            {
                //already set - do nothing
                return;
            }
            this.txpMode = txpMode;

            if (txpMode)
            {
                tbTXPVendorCode.Visible = true;
                lbTXPVendorCode.Visible = true;

                // Restoring from the stored points keeps the layout exact no matter how the vendor
                // box height changed after the shift.
                tbStartCheck.Location = origStartCheckLocation;
                lbStartCheck.Location = origStartCheckLabelLocation;

                tbEndCheck.Location = origEndCheckLocation;
                lbEndCheck.Location = origEndCheckLabelLocation;
            }
            else
            {
                tbTXPVendorCode.Visible = false;
                lbTXPVendorCode.Visible = false;

                // Each new position is computed from the current location, so this runs once per
                // switch out of TXP mode, which the guard above ensures.
                tbStartCheck.Location = new Point(tbStartCheck.Location.X, tbStartCheck.Location.Y - tbTXPVendorCode.Height - 6);
                lbStartCheck.Location = new Point(lbStartCheck.Location.X, lbStartCheck.Location.Y - tbTXPVendorCode.Height - 6);

                tbEndCheck.Location = new Point(tbEndCheck.Location.X, tbEndCheck.Location.Y - tbTXPVendorCode.Height - 6);
                lbEndCheck.Location = new Point(lbEndCheck.Location.X, lbEndCheck.Location.Y - tbTXPVendorCode.Height - 6);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The parameterless overload runs a prenote export, not a check export.
        /// </summary>
        public bool RunExport()
        {
            return RunExport(false);
        }

        /// <summary>
        ///		Run's the export.
        /// </summary>
        public bool RunExport(bool exportChecks)
        {
            // Save settings
            SaveSettings();

            // A cleared effective-date box falls back to the current time rather than stopping the
            // export.
            dateEffective = tbDateEffective.DateTime ?? DateTime.Now;

            statusReportTable = new MelveTor.Reporting.DataSets.ListReportDataSet.ListDataTable();
            statusReportTable.AddListRow("");
            statusReportTable.AddListRow("----------------------------------------------------------");
            if (exportChecks)
            {
                statusReportTable.AddListRow("SUCCESSFULLY EXPORTED CHECKS");
            }
            else
            {
                statusReportTable.AddListRow("SUCCESSFULLY PRENOTED VENDORS");
            }
            statusReportTable.AddListRow("----------------------------------------------------------");
            statusReportTable.AddListRow("");

            // Do export
            MelveTor.ErrorCode exportStatus = null;
            // runExport_DoWork reads the check/prenote flag from e.Argument, converted to bool, so
            // it can choose between ExportACHChecks and ExportACHPrenote.
            using (var bwDlg = new LanbeLia.Dialog.Common.ProgressDialog("Exporting ACH Info...", "Exporting ACH Info", exportChecks))
            {
                bwDlg.BackgroundWorker.DoWork += runExport_DoWork;
                bwDlg.SetStartAsMarqueeProgressMode();
                bwDlg.ShowDialog();
                exportStatus = bwDlg.ProgressWorkerResult as MelveTor.ErrorCode;
            }
                  
            // A partial export still counts as a failure here. numExportedSucessfully is what
            // decides between a plain error and a report prompt.
            if (!exportStatus.Success)
            {
                if (numExportedSucessfully == 0)
                {
                    string tempStr = "Errors creating ACH Prenote file";
                    if(exportChecks)
                    {
                        tempStr = "Errors exporting ACH Checks";
                    }
                    MiscTools.DisplayError(exportStatus, true, tempStr);
                }
                else
                {
                    //checks were exported - we just returned errors - let them view the report if they want

                    string promptText = string.Empty;
                    string promptCaption = string.Empty;

                    if (exportChecks)
                    {
                        promptText = "ACH check export completed but had some errors.  Would you like to view a status report?";
                        promptCaption = "ACH Check Export Complete";
                    }
                    else
                    {
                        promptText = "ACH prenote completed but had some errors.  Would you like to view a status report?"; 
                        promptCaption = "ACH Prenote Complete";
                    }

                    DialogResult result = UserInterface.BMessageBox.Show(promptText, promptCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        //Status report table
                        string reportTitle;
                        if(exportChecks)
                        {
                            reportTitle = "ACH STATUS REPORT";
                        }
                        else
                        {
                            reportTitle = "ACH PRENOTE REPORT";
                        }

                        if (!string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName))
                        {
                            reportTitle += " FOR " + LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
                        }

                        statusReportTable.AddListRow("");
                        statusReportTable.AddListRow("----------------------------------------------------------");
                        statusReportTable.AddListRow("ERRORS");
                        statusReportTable.AddListRow("----------------------------------------------------------");
                        statusReportTable.AddListRow("");

                        // An ErrorCode with no Messages list is reported from its own Message and
                        // Details. Otherwise each listed message is written, and its details go on
                        // a second, tab-indented row only when they are non-empty after newlines
                        // are removed.
                        if (exportStatus.Messages.Count == 0)
                        {
                            if (string.IsNullOrEmpty(exportStatus.Details))
                            {
                                // Newlines are stripped so that each message stays on one report
                                // row.
                                statusReportTable.AddListRow(exportStatus.Message.Replace("\n", ""));
                            }
                            else
                            {
                                statusReportTable.AddListRow(exportStatus.Message.Replace("\n", ""));
                                statusReportTable.AddListRow("\t" + exportStatus.Details.Replace("\n", ""));
                            }
                        }
                        else
                        {
                            foreach (ErrorMessage message in exportStatus.Messages)
                            {
                                // The emptiness test runs after newline removal, so details made
                                // only of newlines produce no extra row.
                                if (string.IsNullOrEmpty(message.Details.Replace("\n", "")))
                                {
                                    statusReportTable.AddListRow(message.Message.Replace("\n", ""));
                                }
                                else
                                {
                                    statusReportTable.AddListRow(message.Message.Replace("\n", ""));
                                    statusReportTable.AddListRow("\t" + message.Details.Replace("\n", ""));
                                }
                            }
                        }

                        //the "main" title just for the one sheet - above the grid view
                        //this acts as a "second header row" - before the grid paste - it just correctly describes the one page - not the whole report
                        string mainTitle = "Vendors exported";
                        if (exportChecks)
                        {
                            // Pads "Check Information" to a left-aligned width of 100 characters,
                            // so "Check Amount" starts at column 102 as a column header over the
                            // check rows.
                            mainTitle = string.Format("{0, -100} {1}", "Check Information", "Check Amount");
                        }
                        // The error report is printed landscape, while the two success reports
                        // below use RunListReport's five-argument form.
                        MiscTools.RunListReport(statusReportTable, mainTitle, reportTitle, string.Empty, 8, MelveTor.Reporting.ReportOrientation.Landscape);
                    }
                }

                return false;
            }

            // Success path: the status table holds only what ACHTools appended under the title
            // block, with no ERRORS section.
            if(exportChecks)
            {
                // Ask to view status report
                DialogResult result = UserInterface.BMessageBox.Show("ACH check export completed successfully.  Would you like to view a status report?", "ACH Check Export Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    string reportTitle = "ACH STATUS REPORT";
                    if (!string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName))
                    {
                        reportTitle += " FOR " + LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
                    }

                    MiscTools.RunListReport(statusReportTable, string.Empty, reportTitle, string.Empty, 8);
                }
            }
            else
            {
                // Ask to view status report
                DialogResult result = UserInterface.BMessageBox.Show("ACH prenote creation completed successfully.  Would you like to view a status report?", "ACH Prenote Creation Complete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    string reportTitle = "ACH PRENOTE REPORT";
                    if (!string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName))
                    {
                        reportTitle += " FOR " + LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
                    }

                    MiscTools.RunListReport(statusReportTable, string.Empty, reportTitle, string.Empty, 8);
                }
            }

            // Return OK
            return true;
        }

        /// <summary>
        ///		Do the actual export work in a background thread.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event args.</param>
        private void runExport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on the progress dialog's worker. It always leaves an ErrorCode in e.Result,
            // either the bank lookup failure or the export result, because RunExport reads
            // ProgressWorkerResult as an ErrorCode.
            bool exportChecks = DataTools.ToType<bool>(e.Argument);

            // Make sure we have everything setup for the ACH export
            MelveTor.Processes.ACH.BankACHInfo bankInfo;
            MelveTor.ErrorCode errCode = ExportACH.GetBankACHInfo(tbBank.Text, out bankInfo);
            // Reset after the bank lookup, so a failed lookup leaves the count at zero and
            // RunExport shows a plain error instead of a report prompt.
            numExportedSucessfully = 0;

            if (errCode.Success)
            {
                if (exportChecks)
                {
                    // Do export Checks
                    if (string.IsNullOrEmpty(tbStartCheck.Text))
                        tbStartCheck.Text = "0";
                    if (string.IsNullOrEmpty(tbEndCheck.Text))
                        tbEndCheck.Text = "0";

                    errCode = ACHTools.ExportACHChecks(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings, tbFileName.Text,
                        bankInfo, tbStartCheck.Text, tbEndCheck.Text, dateEffective, ExportACH, txpMode, statusReportTable, out numExportedSucessfully);
                }
                else
                {
                    //only doing a prenote export
                    errCode = ACHTools.ExportACHPrenote(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings, tbFileName.Text,
                        bankInfo, dateEffective, ExportACH, txpMode, tbTXPVendorCode.Text, statusReportTable, out numExportedSucessfully);

                }
            }

            // Set on every path so the caller never gets a missing result from this method.
            e.Result = errCode;
        }

        /// <summary>
        ///		Validates the form.
        /// </summary>
        /// <returns>Success.</returns>
        public bool ValidateForm()
		{
            // Save settings
            SaveSettings();

            string message = string.Empty;

            //if we are doing a prenote - check and see if they entered a vendor - if not - let them know they are potentially about to prenote a lot of vendors
            if (preNote && txpMode && string.IsNullOrEmpty(tbTXPVendorCode.Text))
            {
                //no vendor - let them know we will prenote "all" vendors
                DialogResult r = UserInterface.BMessageBox.Show("No TXP Vendor entered.  This will prenote *ALL* unprenoted TXP Vendors.  Would you like to continue?", "Prenote Vendors", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (r != DialogResult.Yes)
                {
                    //didn't want all vendors - didn't want to continue
                    return false;
                }
            }

            // Check required controls
            Control problemControl = null;
            // The else-if chain records only the first missing field, so a single balloon points
            // at one control at a time.
            if (tbFileName.Text.IsNullOrEmpty())
            {
                message = "You must select a file.";
                problemControl = tbFileName;
            }
            else if (string.IsNullOrEmpty(tbBank.Text))
            {
                message = "You must select a bank.";
                problemControl = tbBank;
            }
            else if (string.IsNullOrEmpty(tbMunicipalityName.Text))
            {
                message = "You must enter an ACH Unit Name.";
                problemControl = tbMunicipalityName;
            }
            else if (string.IsNullOrEmpty(tbEntryDescription.Text))
            {
                message = "You must enter an ACH Entry Description.";
                problemControl = tbEntryDescription;
            }

            // Validate check ranges if not a prenote
            if (!preNote)
            {
                if (!ValidationTools.ValidateNumberRange(tbStartCheck, tbEndCheck, "check number"))
                {
                    return false;
                }
            }
            
            // The balloon is anchored on the control picked by the required-field chain above.
            if (message != string.Empty)
            {
                LanbeLia.UserInterface.BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(problemControl, 
                                  BalloonTipType.MessageBalloon, 
                                  "Error", 
                                  message, 
                                  BalloonAlignment.BottomRight, 
                                  BalloonTipIcon.Error);
                balloonTip.Show();
                return false;
            }

            // Validate file existance
            string fileName = tbFileName.Text;
            // The ".txt" default is applied only to this local copy, for the existence check and
            // the overwrite prompt; tbFileName itself is not changed. For example,
            // "D:\\Exports\\ach" is checked as "D:\\Exports\\ach.txt".
            if (!Path.HasExtension(fileName))
            {
                fileName += ".txt";
            }

            if (!ValidationTools.ValidateSaveFileName(tbFileName))
            {
                return false;
            }

            if (File.Exists(fileName))
            {
                System.Windows.Forms.DialogResult result =
                                UserInterface.BMessageBox.Show("The file '" + fileName + "' already exists.  Are you sure you wish to overwrite this file?",
                                  "Overwrite File",
                                  System.Windows.Forms.MessageBoxButtons.YesNo,
                                  System.Windows.Forms.MessageBoxIcon.Question);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    return false;
                }
            }

            // Check Checklib settings
            if (string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achIDNum) ||
                string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achEntryDescription) ||
                string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achUnitName))
            {
                string sMessage = "You currently have not set the following fields:\n";
                if (string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achIDNum))
                    sMessage += "Unit/Municipality ACH ID Number\n";
                if (string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achUnitName))
                    sMessage += "ACH Unit Name\n";
                if (string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achEntryDescription))
                    sMessage += "ACH Entry Description\n";
                sMessage += "\nThese must be set before you may proceed.  Would you like to set them now?";

                System.Windows.Forms.DialogResult result =
                                LanbeLia.UserInterface.BMessageBox.Show(sMessage,
                                  "Missing ACH Export Info.",
                                  System.Windows.Forms.MessageBoxButtons.YesNo,
                                  System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }

                // The setup dialog edits the global settings object directly. After OK, all three
                // values are checked again, and validation fails if any is still empty.
                using (LanbeLia.Dialog.Internal.GeneralACHSetup dlg = new LanbeLia.Dialog.Internal.GeneralACHSetup(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings))
                {
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }

                    if (string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achIDNum) ||
                        string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achEntryDescription) ||
                        string.IsNullOrEmpty(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achUnitName))
                    {
                        return false;
                    }
                }
            }

            // Validate what we can of bank info
            if (!string.IsNullOrEmpty(tbBank.Text))
            {
                MelveTor.Processes.ACH.BankACHInfo bankInfo;
                MelveTor.ErrorCode errCode = ExportACH.GetBankACHInfo(tbBank.Text, out bankInfo);
                if (!errCode.Success)
                {
                    LanbeLia.Tools.MiscTools.DisplayError(errCode, false, false);
                    return false;
                }

                string bankFormat = bankInfo.ACHFormat;

                // Check routing numbers
                if (!ACHTools.ValidateRoutingNumber(bankInfo.RoutingNumber))
                {
                    if (string.IsNullOrEmpty(bankInfo.RoutingNumber))
                    {
                        message = "The bank '" + tbBank.Text + "' has no Routing # set.  This must be set before doing an ACH export.";
                    }
                    else
                    {
                        message = "The bank '" + tbBank.Text + "' has an invalid Routing # set (" + bankInfo.RoutingNumber + ").  This must be corrected before doing an ACH export.";
                    }

                    UserInterface.BMessageBox.Show(message,
                        "Missing Bank Information",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }

                // Check details
                if (string.IsNullOrEmpty(rtCompanyID.Text) ||
                    string.IsNullOrEmpty(rtOriginNumber.Text) ||
                    string.IsNullOrEmpty(bankFormat))
                {
                    
                    message = "The bank '" + tbBank.Text + "' is currently missing the following required ACH information:";
                    if (string.IsNullOrEmpty(rtCompanyID.Text))
                        message += "\nACH Company ID";
                    if (string.IsNullOrEmpty(rtOriginNumber.Text))
                        message += "\nACH Origin Number";
                    if (string.IsNullOrEmpty(bankFormat))
                        message += "\nACH Bank Format";

                    MelveTor.Data.DatabaseConnectionInformation bankConnInfo = MelveTor.ProgramLinking.ExternalApplicationObjects.GetBankConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                    message += "\n\nWould you like to go into the bank setup and enter the information right now?";

                    DialogResult result = UserInterface.BMessageBox.Show(message,
                        "Missing Bank Information",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return false;
                    }

                    // After the user edits the bank, ForceValidation re-runs the bank lookup so
                    // the read-only fields refresh. Validation still returns false, so the user
                    // must start the export again.
                    ExportACH.ShowBankEditDialog(tbBank.Text);
                    tbBank.ForceValidation(true);
                    return false;
                }
            }

			return true;
		}

        /// <summary>
        /// Clears the five read-only bank fields. It runs on construction, which also replaces
        /// their designer placeholder texts, and whenever the bank lookup is cleared or rejected.
        /// </summary>
        private void ClearBankFields()
        {
            this.rtCompanyID.Text = "";
            this.rtCreateOffsettingDebitEntry.Text = "";
            this.rtOptionalACHHeader.Text = "";
            this.rtOriginNumber.Text = "";
            this.rtUseOptionalHeader.Text = "";
        }

        /// <summary>
        /// Caps the lengths of three text fields and loads every persisted export field from
        /// ApplicationDatabaseSettings. The effective date is not persisted: it is always reset to
        /// the current time.
        /// </summary>
        private void LoadSettings()
        {
            tbDiscretionaryData.MaxLength = 20;
            tbEntryDescription.MaxLength = 10;
            tbMunicipalityName.MaxLength = 16;

            UserInterface.ControlManager.SetValue(tbBank, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportBank);
            UserInterface.ControlManager.SetValue(tbEntryDescription, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achEntryDescription);
            UserInterface.ControlManager.SetValue(tbDiscretionaryData, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achDiscretionaryData);
            UserInterface.ControlManager.SetValue(tbMunicipalityName, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achUnitName);
            UserInterface.ControlManager.SetValue(tbFileName, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportFileName);
            UserInterface.ControlManager.SetValue(tbStartCheck, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportStartCheck);
            UserInterface.ControlManager.SetValue(tbEndCheck, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportEndCheck);
            UserInterface.ControlManager.SetValue(ckGetCompanyIDFromBank, LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.AchExportGetCompanyIDFromBank);

            // Default the filename
            if (this.tbFileName.Text == string.Empty)
            {
                string temp = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\";
                this.tbFileName.Text = temp;
            }

            tbDateEffective.DateTime = System.DateTime.Now;
        }

        /// <summary>
        /// Copies the form fields back into ApplicationDatabaseSettings and saves them. Any
        /// exception is swallowed, so a failed save never stops validation, export or form closing.
        /// The effective date and the vendor code are not among the saved values.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportBank = UserInterface.ControlManager.GetValue(tbBank).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achEntryDescription = UserInterface.ControlManager.GetValue(tbEntryDescription).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achDiscretionaryData = UserInterface.ControlManager.GetValue(tbDiscretionaryData).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.achUnitName = UserInterface.ControlManager.GetValue(tbMunicipalityName).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportFileName = UserInterface.ControlManager.GetValue(tbFileName).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportStartCheck = UserInterface.ControlManager.GetValue(tbStartCheck).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.ACHExportEndCheck = UserInterface.ControlManager.GetValue(tbEndCheck).ToType<string>();
                LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.AchExportGetCompanyIDFromBank = UserInterface.ControlManager.GetValue(ckGetCompanyIDFromBank).ToType<bool>();

                MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings); 
            }
            catch
            {
                /* Do not throw an error */
            }
        }

        /// <summary>
        /// Builds the filter for the vendor lookup so that only vendors whose payByCheckType equals
        /// the TXP ACH transaction string are offered.
        /// </summary>
        string GetVendorCodeWhereClause()
        {
            return "payByCheckType = '" + MelveTor.CheckTypesStrings.GetString(CheckTypes.TXP_ACHTransaction) + "'";
        }

        /// <summary>
        /// validates the lookup from the user against the record that was just returned to
        /// be sure it is a proper TXP vendor
        /// </summary>
        void tbTXPVendorCode_RecordLoaded(object sender, DataRow record)
        {
            if (record["payByCheckType"].ToType<string>() != MelveTor.CheckTypesStrings.GetString(CheckTypes.TXP_ACHTransaction))
            {
                //a non TXP vendor - tell them and kick them back to where they started

                string message = "This vendor not set up for TXP ACH Processing.";

                string caption = "Error";
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(tbTXPVendorCode, BalloonTipType.MessageBalloon, caption, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                tbTXPVendorCode.Text = string.Empty;
                return;
            }

            // A null, DBNull or DateTime.MinValue prenote date all count as never prenoted, so
            // only a real date triggers the warning.
            if (record["dateACHPreNote"] != null && record["dateACHPreNote"] != DBNull.Value && record["dateACHPreNote"].ToType<DateTime>() != DateTime.MinValue)
            {
                //already prenoted" - let them know it is okay if they want to, but warn them

                DialogResult r = UserInterface.BMessageBox.Show("This vendor has been prenoted on " + record["dateACHPreNote"].ToType<DateTime>().ToString("MM/dd/yyyy") + ".  Continue anyway?", "Vendor Already Prenoted", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (r != DialogResult.Yes)
                {
                    tbTXPVendorCode.Text = string.Empty;
                    return;
                }
            }
        }

        /// <summary>
        /// just a button to let the user browse to a location on disk
        /// to store the ACH export file
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string sFileName = System.IO.Path.GetFileName(tbFileName.Text);
            string sPath = string.Empty;
            if (!string.IsNullOrEmpty(tbFileName.Text))
            {
                sPath = System.IO.Path.GetDirectoryName(tbFileName.Text);
            }
            if (sPath == string.Empty || !System.IO.Directory.Exists(sPath))
            {
                sPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "\\";
            }
            using (System.Windows.Forms.SaveFileDialog sdlg = new System.Windows.Forms.SaveFileDialog())
            {
                sdlg.Title = "Select filename to export";
                sdlg.InitialDirectory = sPath;
                sdlg.FileName = sFileName;
                sdlg.Filter = "Text Files(*.txt)|*.txt|All Files (*.*)|*.*";
                if (sdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tbFileName.Text = sdlg.FileName;
                }
            }
        }

        /// <summary>
        /// automatically loads the bank information
        /// once the user has looked up the bank - to let them
        /// know that this bank does not have all of the needed information
        /// to do ACH, so that they may be able to edit the bank to include the needed
        /// information
        /// </summary>
        private void btnBankLookup_RecordLoaded(object sender, DataRow record)
        {
            string eChecksField = "AP_useEChecks";
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.Payroll)
            {
                eChecksField = "PR_useEChecks";
            }
            if (record.Table.Columns.Contains(eChecksField) && (!DataTools.ToType<bool>(record[eChecksField])))
            {
                UserInterface.BMessageBox.Show("The bank '" + tbBank.Text + "' is not setup for ACH transactions.", "Invalid Bank Specified", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tbBank.Text = string.Empty;
                // Called directly with null args because the handler ignores them; it clears the
                // read-only fields, which clearing the text does not do on its own.
                btnBankLookup_RecordCleared(sender, null);
                return;
            }

            // Make sure we have everything setup for the ACH export
            MelveTor.Processes.ACH.BankACHInfo bankInfo;
            MelveTor.ErrorCode errCode = ExportACH.GetBankACHInfo(tbBank.Text, out bankInfo);
            if (!errCode.Success)
            {
                tbBank.Text = string.Empty;
                btnBankLookup_RecordCleared(sender, null);
                return;
            }

            // Fill in controls
            this.rtCompanyID.Text = bankInfo.ACHCompanyID;
            this.rtCreateOffsettingDebitEntry.Text = bankInfo.CreateDebitEntry ? "Yes" : "No";
            this.rtOptionalACHHeader.Text = bankInfo.ACHOptionalHeader;
            this.rtOriginNumber.Text = bankInfo.ACHOriginNumber;
            this.rtUseOptionalHeader.Text = bankInfo.UseACHOptionalHeader ? "Yes" : "No";
        }

        /// <summary>
        /// once the user cancels out the search - or unselects the bank - 
        /// clear any displayed bank information on the screen relating to the bank lookup
        /// </summary>
        private void btnBankLookup_RecordCleared(object sender, System.EventArgs e)
        {
            ClearBankFields();
        }

        // called by the form we are on THIS user control to let us know they are closing - and we need to save the data
        private void ACHExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.Parent != null)
            {
                if ((this.Parent.GetType().IsSubclassOf(typeof(System.Windows.Forms.Form))) || (this.Parent is System.Windows.Forms.Form))
                {
                    (this.Parent as System.Windows.Forms.Form).FormClosing -= ACHExport_FormClosing;
                }
            }

            SaveSettings(); //save the settings
        }

        /// <summary>
        /// apparently we do not always get a "record loaded" event from the lookup when this
        /// information is pre-loaded in a VB1 control
        /// 
        /// so - here on load - double check the bank information so that if it is there we will
        /// validate it automatically
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!string.IsNullOrEmpty(tbBank.Text))
            {
                tbBank.ForceValidation(true);
            }
        }

        /// <summary>
        /// if this control is loaded on a form - we want to capture the form closing event
        /// so that we can save the settings
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            Control control = this.Parent;

            while (control != null)
            {
                Type type = control.GetType();
                System.Reflection.EventInfo eventInfo = type.GetEvent("FormClosing");
                if (eventInfo != null)
                {
                    System.Reflection.MethodInfo method = eventInfo.GetAddMethod();
                    if (method != null)
                    {
                        method.Invoke(control, new object[] { (FormClosingEventHandler)ACHExport_FormClosing });
                    }
                }
                control = control.Parent;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer components container, when one exists, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The Y positions of tbStartCheck, tbEndCheck and their labels
        /// set here are the originals the constructor saves and SetTXPMode shifts, and the
        /// tbTXPVendorCode height of 21 sets the size of that shift.
        /// </summary>
        private void InitializeComponent()
        {
            this.bLabel1 = new BLabel();
            this.lbEffectiveDate = new BLabel();
            this.tbDateEffective = new BDateTextBox();
            this.lbStartCheck = new BLabel();
            this.tbEndCheck = new BNumberBox();
            this.lbEndCheck = new BLabel();
            this.tbStartCheck = new BNumberBox();
            this.lbTXPVendorCode = new BLabel();
            this.tbTXPVendorCode = new BLookupTextBox();
            this.tbEntryDescription = new BTextBox();
            this.bLabel5 = new BLabel();
            this.tbDiscretionaryData = new BTextBox();
            this.bLabel6 = new BLabel();
            this.tbMunicipalityName = new BTextBox();
            this.bLabel7 = new BLabel();
            this.bLabel8 = new BLabel();
            this.bLabel9 = new BLabel();
            this.bDateLookupButton1 = new BDateLookupButton();
            this.rtCompanyID = new BReadOnlyField();
            this.rtOriginNumber = new BReadOnlyField();
            this.rtCreateOffsettingDebitEntry = new BReadOnlyField();
            this.bLabel2 = new BLabel();
            this.rtUseOptionalHeader = new BReadOnlyField();
            this.bLabel10 = new BLabel();
            this.groupPanel1 = new GroupPanel();
            this.rtOptionalACHHeader = new BReadOnlyField();
            this.bLabel11 = new BLabel();
            this.btnBrowse = new BButton();
            this.tbFileName = new BTextBox();
            this.label1 = new BLabel();
            this.tbBank = new BBankLookup();
            this.ckGetCompanyIDFromBank = new BCheckBox();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new Point(69, 32);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new Size(34, 13);
            this.bLabel1.TabIndex = 3;
            this.bLabel1.Text = "Bank:";
            this.bLabel1.TextAlign = ContentAlignment.TopRight;
            // 
            // lbEffectiveDate
            // 
            this.lbEffectiveDate.AssociatedControl = this.tbDateEffective;
            this.lbEffectiveDate.AutoSize = true;
            this.lbEffectiveDate.BackColor = Color.FromArgb(232, 232, 232);
            this.lbEffectiveDate.FlatStyle = FlatStyle.System;
            this.lbEffectiveDate.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbEffectiveDate.ForeColor = SystemColors.ControlText;
            this.lbEffectiveDate.Location = new Point(322, 31);
            this.lbEffectiveDate.Name = "lbEffectiveDate";
            this.lbEffectiveDate.Size = new Size(80, 13);
            this.lbEffectiveDate.TabIndex = 12;
            this.lbEffectiveDate.Text = "Effective Date:";
            this.lbEffectiveDate.TextAlign = ContentAlignment.TopRight;
            // 
            // tbDateEffective
            // 
            this.tbDateEffective.AssociatedLabel = this.lbEffectiveDate;
            this.tbDateEffective.BackColor = SystemColors.Window;
            this.tbDateEffective.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbDateEffective.ForeColor = Color.Maroon;
            this.tbDateEffective.Location = new Point(409, 29);
            this.tbDateEffective.Mask = "##/##/####";
            this.tbDateEffective.Name = "tbDateEffective";
            this.tbDateEffective.PromptChar = ' ';
            this.tbDateEffective.Size = new Size(81, 21);
            this.tbDateEffective.SkipLiterals = false;
            this.tbDateEffective.TabIndex = 13;
            // 
            // lbStartCheck
            // 
            this.lbStartCheck.AssociatedControl = this.tbStartCheck;
            this.lbStartCheck.AutoSize = true;
            this.lbStartCheck.BackColor = Color.FromArgb(232, 232, 232);
            this.lbStartCheck.FlatStyle = FlatStyle.System;
            this.lbStartCheck.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbStartCheck.ForeColor = SystemColors.ControlText;
            this.lbStartCheck.Location = new Point(296, 85);
            this.lbStartCheck.Name = "lbStartCheck";
            this.lbStartCheck.Size = new Size(107, 13);
            this.lbStartCheck.TabIndex = 17;
            this.lbStartCheck.Text = "Start Check Number:";
            this.lbStartCheck.TextAlign = ContentAlignment.TopRight;
            // 
            // tbEndCheck
            // 
            this.tbEndCheck.AssociatedLabel = this.lbStartCheck;
            this.tbEndCheck.BackColor = SystemColors.Window;
            this.tbEndCheck.DecimalIsImplied = BNumberBox.DecimalImpliedOptions.Normal;
            this.tbEndCheck.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbEndCheck.ForeColor = Color.Blue;
            this.tbEndCheck.Location = new Point(409, 108);
            this.tbEndCheck.Minimum = 0D;
            this.tbEndCheck.Name = "tbEndCheck";
            this.tbEndCheck.Size = new Size(100, 21);
            this.tbEndCheck.TabIndex = 20;
            this.tbEndCheck.Text = "0";
            this.tbEndCheck.TextAlign = HorizontalAlignment.Right;
            this.tbEndCheck.Value = 0D;
            // 
            // lbEndCheck
            // 
            this.lbEndCheck.AssociatedControl = this.tbEndCheck;
            this.lbEndCheck.AutoSize = true;
            this.lbEndCheck.BackColor = Color.FromArgb(232, 232, 232);
            this.lbEndCheck.FlatStyle = FlatStyle.System;
            this.lbEndCheck.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbEndCheck.ForeColor = SystemColors.ControlText;
            this.lbEndCheck.Location = new Point(302, 111);
            this.lbEndCheck.Name = "lbEndCheck";
            this.lbEndCheck.Size = new Size(101, 13);
            this.lbEndCheck.TabIndex = 19;
            this.lbEndCheck.Text = "End Check Number:";
            this.lbEndCheck.TextAlign = ContentAlignment.TopRight;
            // 
            // tbStartCheck
            // 
            this.tbStartCheck.AssociatedLabel = this.lbStartCheck;
            this.tbStartCheck.BackColor = SystemColors.Window;
            this.tbStartCheck.DecimalIsImplied = BNumberBox.DecimalImpliedOptions.Normal;
            this.tbStartCheck.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbStartCheck.ForeColor = Color.Blue;
            this.tbStartCheck.Location = new Point(409, 82);
            this.tbStartCheck.Minimum = 0D;
            this.tbStartCheck.Name = "tbStartCheck";
            this.tbStartCheck.Size = new Size(100, 21);
            this.tbStartCheck.TabIndex = 18;
            this.tbStartCheck.Text = "0";
            this.tbStartCheck.TextAlign = HorizontalAlignment.Right;
            this.tbStartCheck.Value = 0D;
            // 
            // lbTXPVendorCode
            // 
            this.lbTXPVendorCode.AssociatedControl = this.tbTXPVendorCode;
            this.lbTXPVendorCode.AutoSize = true;
            this.lbTXPVendorCode.BackColor = Color.FromArgb(232, 232, 232);
            this.lbTXPVendorCode.FlatStyle = FlatStyle.System;
            this.lbTXPVendorCode.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lbTXPVendorCode.ForeColor = SystemColors.ControlText;
            this.lbTXPVendorCode.Location = new Point(313, 59);
            this.lbTXPVendorCode.Name = "lbTXPVendorCode";
            this.lbTXPVendorCode.Size = new Size(90, 13);
            this.lbTXPVendorCode.TabIndex = 15;
            this.lbTXPVendorCode.Text = "TXP ACH Vendor:";
            this.lbTXPVendorCode.TextAlign = ContentAlignment.TopRight;
            // 
            // tbTXPVendorCode
            // 
            this.tbTXPVendorCode.AssociatedLabel = this.lbTXPVendorCode;
            this.tbTXPVendorCode.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbTXPVendorCode.Location = new Point(409, 55);
            this.tbTXPVendorCode.MinimumSize = new Size(50, 21);
            this.tbTXPVendorCode.Name = "tbTXPVendorCode";
            this.tbTXPVendorCode.ResultField = "VendorCode";
            this.tbTXPVendorCode.Size = new Size(111, 21);
            this.tbTXPVendorCode.TabIndex = 16;
            this.tbTXPVendorCode.TableName = "Vendors";
            this.tbTXPVendorCode.UseLastSortIndexForLookup = true;
            // 
            // tbEntryDescription
            // 
            this.tbEntryDescription.AssociatedLabel = this.bLabel5;
            this.tbEntryDescription.BackColor = SystemColors.Window;
            this.tbEntryDescription.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbEntryDescription.ForeColor = Color.Maroon;
            this.tbEntryDescription.Location = new Point(109, 79);
            this.tbEntryDescription.Name = "tbEntryDescription";
            this.tbEntryDescription.ScrollBars = ScrollBars.Vertical;
            this.tbEntryDescription.Size = new Size(100, 21);
            this.tbEntryDescription.TabIndex = 7;
            // 
            // bLabel5
            // 
            this.bLabel5.AssociatedControl = this.tbEntryDescription;
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel5.FlatStyle = FlatStyle.System;
            this.bLabel5.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel5.ForeColor = SystemColors.ControlText;
            this.bLabel5.Location = new Point(10, 82);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new Size(93, 13);
            this.bLabel5.TabIndex = 6;
            this.bLabel5.Text = "Entry Description:";
            this.bLabel5.TextAlign = ContentAlignment.TopRight;
            // 
            // tbDiscretionaryData
            // 
            this.tbDiscretionaryData.AssociatedLabel = this.bLabel6;
            this.tbDiscretionaryData.BackColor = SystemColors.Window;
            this.tbDiscretionaryData.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbDiscretionaryData.ForeColor = Color.Maroon;
            this.tbDiscretionaryData.Location = new Point(108, 105);
            this.tbDiscretionaryData.Name = "tbDiscretionaryData";
            this.tbDiscretionaryData.ScrollBars = ScrollBars.Vertical;
            this.tbDiscretionaryData.Size = new Size(178, 21);
            this.tbDiscretionaryData.TabIndex = 9;
            // 
            // bLabel6
            // 
            this.bLabel6.AssociatedControl = this.tbDiscretionaryData;
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel6.FlatStyle = FlatStyle.System;
            this.bLabel6.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel6.ForeColor = SystemColors.ControlText;
            this.bLabel6.Location = new Point(2, 105);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new Size(100, 13);
            this.bLabel6.TabIndex = 8;
            this.bLabel6.Text = "Discretionary Data:";
            this.bLabel6.TextAlign = ContentAlignment.TopRight;
            // 
            // tbMunicipalityName
            // 
            this.tbMunicipalityName.AssociatedLabel = this.bLabel7;
            this.tbMunicipalityName.BackColor = SystemColors.Window;
            this.tbMunicipalityName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbMunicipalityName.ForeColor = Color.Maroon;
            this.tbMunicipalityName.Location = new Point(108, 131);
            this.tbMunicipalityName.Name = "tbMunicipalityName";
            this.tbMunicipalityName.ScrollBars = ScrollBars.Vertical;
            this.tbMunicipalityName.Size = new Size(178, 21);
            this.tbMunicipalityName.TabIndex = 11;
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = this.tbMunicipalityName;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = Color.FromArgb(232, 232, 232);
            this.bLabel7.FlatStyle = FlatStyle.System;
            this.bLabel7.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel7.ForeColor = SystemColors.ControlText;
            this.bLabel7.Location = new Point(6, 131);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new Size(96, 13);
            this.bLabel7.TabIndex = 10;
            this.bLabel7.Text = "Municipality Name:";
            this.bLabel7.TextAlign = ContentAlignment.TopRight;
            // 
            // bLabel8
            // 
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = Color.LightGray;
            this.bLabel8.FlatStyle = FlatStyle.System;
            this.bLabel8.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel8.ForeColor = SystemColors.ControlText;
            this.bLabel8.Location = new Point(35, 24);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new Size(129, 13);
            this.bLabel8.TabIndex = 14;
            this.bLabel8.Text = "Company/Municipality ID:";
            this.bLabel8.TextAlign = ContentAlignment.TopRight;
            // 
            // bLabel9
            // 
            this.bLabel9.AutoSize = true;
            this.bLabel9.BackColor = Color.LightGray;
            this.bLabel9.FlatStyle = FlatStyle.System;
            this.bLabel9.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel9.ForeColor = SystemColors.ControlText;
            this.bLabel9.Location = new Point(85, 43);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new Size(79, 13);
            this.bLabel9.TabIndex = 16;
            this.bLabel9.Text = "Origin Number:";
            this.bLabel9.TextAlign = ContentAlignment.TopRight;
            // 
            // bDateLookupButton1
            // 
            this.bDateLookupButton1.BackColor = Color.WhiteSmoke;
            this.bDateLookupButton1.BackColorOverride = Color.WhiteSmoke;
            this.bDateLookupButton1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bDateLookupButton1.ForeColor = Color.Black;
            this.bDateLookupButton1.ForeColorOverride = SystemColors.ControlText;
            this.bDateLookupButton1.ImageAlign = ContentAlignment.MiddleLeft;
            this.bDateLookupButton1.Location = new Point(496, 28);
            this.bDateLookupButton1.Name = "bDateLookupButton1";
            this.bDateLookupButton1.ReadOnly = false;
            this.bDateLookupButton1.ResultControl = this.tbDateEffective;
            this.bDateLookupButton1.Size = new Size(24, 21);
            this.bDateLookupButton1.TabIndex = 14;
            this.bDateLookupButton1.TabStop = false;
            this.bDateLookupButton1.UseVisualStyleBackColor = false;
            // 
            // rtCompanyID
            // 
            this.rtCompanyID.AutoSize = true;
            this.rtCompanyID.BackColor = Color.LightGray;
            this.rtCompanyID.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtCompanyID.ForeColor = Color.Navy;
            this.rtCompanyID.Location = new Point(170, 24);
            this.rtCompanyID.Name = "rtCompanyID";
            this.rtCompanyID.Size = new Size(88, 13);
            this.rtCompanyID.TabIndex = 23;
            this.rtCompanyID.Text = "bReadOnlyField1";
            this.rtCompanyID.UseMnemonic = false;
            // 
            // rtOriginNumber
            // 
            this.rtOriginNumber.AutoSize = true;
            this.rtOriginNumber.BackColor = Color.LightGray;
            this.rtOriginNumber.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtOriginNumber.ForeColor = Color.Navy;
            this.rtOriginNumber.Location = new Point(170, 43);
            this.rtOriginNumber.Name = "rtOriginNumber";
            this.rtOriginNumber.Size = new Size(88, 13);
            this.rtOriginNumber.TabIndex = 24;
            this.rtOriginNumber.Text = "bReadOnlyField2";
            this.rtOriginNumber.UseMnemonic = false;
            // 
            // rtCreateOffsettingDebitEntry
            // 
            this.rtCreateOffsettingDebitEntry.AutoSize = true;
            this.rtCreateOffsettingDebitEntry.BackColor = Color.LightGray;
            this.rtCreateOffsettingDebitEntry.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtCreateOffsettingDebitEntry.ForeColor = Color.Navy;
            this.rtCreateOffsettingDebitEntry.Location = new Point(170, 62);
            this.rtCreateOffsettingDebitEntry.Name = "rtCreateOffsettingDebitEntry";
            this.rtCreateOffsettingDebitEntry.Size = new Size(88, 13);
            this.rtCreateOffsettingDebitEntry.TabIndex = 26;
            this.rtCreateOffsettingDebitEntry.Text = "bReadOnlyField2";
            this.rtCreateOffsettingDebitEntry.UseMnemonic = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = Color.LightGray;
            this.bLabel2.FlatStyle = FlatStyle.System;
            this.bLabel2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel2.ForeColor = SystemColors.ControlText;
            this.bLabel2.Location = new Point(11, 62);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new Size(153, 13);
            this.bLabel2.TabIndex = 25;
            this.bLabel2.Text = "Create Offsetting Debit Entry:";
            this.bLabel2.TextAlign = ContentAlignment.TopRight;
            // 
            // rtUseOptionalHeader
            // 
            this.rtUseOptionalHeader.AutoSize = true;
            this.rtUseOptionalHeader.BackColor = Color.LightGray;
            this.rtUseOptionalHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtUseOptionalHeader.ForeColor = Color.Navy;
            this.rtUseOptionalHeader.Location = new Point(170, 81);
            this.rtUseOptionalHeader.Name = "rtUseOptionalHeader";
            this.rtUseOptionalHeader.Size = new Size(88, 13);
            this.rtUseOptionalHeader.TabIndex = 28;
            this.rtUseOptionalHeader.Text = "bReadOnlyField2";
            this.rtUseOptionalHeader.UseMnemonic = false;
            // 
            // bLabel10
            // 
            this.bLabel10.AutoSize = true;
            this.bLabel10.BackColor = Color.LightGray;
            this.bLabel10.FlatStyle = FlatStyle.System;
            this.bLabel10.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel10.ForeColor = SystemColors.ControlText;
            this.bLabel10.Location = new Point(54, 81);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new Size(110, 13);
            this.bLabel10.TabIndex = 27;
            this.bLabel10.Text = "Use Optional Header:";
            this.bLabel10.TextAlign = ContentAlignment.TopRight;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.rtOptionalACHHeader);
            this.groupPanel1.Controls.Add(this.bLabel11);
            this.groupPanel1.Controls.Add(this.bLabel10);
            this.groupPanel1.Controls.Add(this.rtUseOptionalHeader);
            this.groupPanel1.Controls.Add(this.bLabel8);
            this.groupPanel1.Controls.Add(this.rtCreateOffsettingDebitEntry);
            this.groupPanel1.Controls.Add(this.bLabel9);
            this.groupPanel1.Controls.Add(this.bLabel2);
            this.groupPanel1.Controls.Add(this.rtCompanyID);
            this.groupPanel1.Controls.Add(this.rtOriginNumber);
            this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupPanel1.HeaderText = "Bank ACH File Options - May Be Required By Bank";
            this.groupPanel1.Location = new Point(3, 158);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new Size(524, 121);
            this.groupPanel1.TabIndex = 21;
            // 
            // rtOptionalACHHeader
            // 
            this.rtOptionalACHHeader.AutoSize = true;
            this.rtOptionalACHHeader.BackColor = Color.LightGray;
            this.rtOptionalACHHeader.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.rtOptionalACHHeader.ForeColor = Color.Navy;
            this.rtOptionalACHHeader.Location = new Point(170, 100);
            this.rtOptionalACHHeader.Name = "rtOptionalACHHeader";
            this.rtOptionalACHHeader.Size = new Size(88, 13);
            this.rtOptionalACHHeader.TabIndex = 30;
            this.rtOptionalACHHeader.Text = "bReadOnlyField2";
            this.rtOptionalACHHeader.UseMnemonic = false;
            // 
            // bLabel11
            // 
            this.bLabel11.AutoSize = true;
            this.bLabel11.BackColor = Color.LightGray;
            this.bLabel11.FlatStyle = FlatStyle.System;
            this.bLabel11.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.bLabel11.ForeColor = SystemColors.ControlText;
            this.bLabel11.Location = new Point(51, 100);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new Size(113, 13);
            this.bLabel11.TabIndex = 29;
            this.bLabel11.Text = "Optional ACH Header:";
            this.bLabel11.TextAlign = ContentAlignment.TopRight;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = Color.WhiteSmoke;
            this.btnBrowse.BackColorOverride = Color.WhiteSmoke;
            this.btnBrowse.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnBrowse.ForeColor = Color.Black;
            this.btnBrowse.ForeColorOverride = SystemColors.ControlText;
            this.btnBrowse.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new Point(496, 3);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new Size(31, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbFileName
            // 
            this.tbFileName.BackColor = SystemColors.Window;
            this.tbFileName.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbFileName.ForeColor = Color.Maroon;
            this.tbFileName.Location = new Point(109, 3);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = ScrollBars.Vertical;
            this.tbFileName.Size = new Size(381, 21);
            this.tbFileName.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.FromArgb(232, 232, 232);
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(15, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Export Filename:";
            this.label1.TextAlign = ContentAlignment.TopRight;
            // 
            // tbBank
            // 
            this.tbBank.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tbBank.Location = new Point(109, 29);
            this.tbBank.MinimumSize = new Size(50, 21);
            this.tbBank.Name = "tbBank";
            this.tbBank.Size = new Size(103, 21);
            this.tbBank.TabIndex = 4;
            // 
            // ckGetCompanyIDFromBank
            // 
            this.ckGetCompanyIDFromBank.AutoSize = true;
            this.ckGetCompanyIDFromBank.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ckGetCompanyIDFromBank.Location = new Point(109, 56);
            this.ckGetCompanyIDFromBank.Name = "ckGetCompanyIDFromBank";
            this.ckGetCompanyIDFromBank.ReadOnly = false;
            this.ckGetCompanyIDFromBank.Size = new Size(146, 17);
            this.ckGetCompanyIDFromBank.TabIndex = 5;
            this.ckGetCompanyIDFromBank.Text = "Get ACH ID # From Bank";
            this.ckGetCompanyIDFromBank.UseVisualStyleBackColor = true;
            // 
            // ACHExportControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ckGetCompanyIDFromBank);
            this.Controls.Add(this.tbBank);
            this.Controls.Add(this.tbTXPVendorCode);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.tbDateEffective);
            this.Controls.Add(this.tbMunicipalityName);
            this.Controls.Add(this.bLabel7);
            this.Controls.Add(this.tbDiscretionaryData);
            this.Controls.Add(this.tbEndCheck);
            this.Controls.Add(this.lbTXPVendorCode);
            this.Controls.Add(this.bLabel6);
            this.Controls.Add(this.tbStartCheck);
            this.Controls.Add(this.tbEntryDescription);
            this.Controls.Add(this.bLabel5);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lbEffectiveDate);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bDateLookupButton1);
            this.Controls.Add(this.lbEndCheck);
            this.Controls.Add(this.lbStartCheck);
            this.Name = "ACHExportControl";
            this.Size = new Size(529, 287);
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
