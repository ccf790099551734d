/*
 * Shows a dialog that lets the user pick databases of the current shared database group and then
 * either back them up to a zip file, export their application settings, or import settings from a
 * file. The constructor loads saved user locations and fills the path boxes, and OnLoad builds the
 * grid's table of applications, each checked by default. Three radio buttons decide which path
 * boxes are enabled and which of BackupDatabases, ExportXmlFile or ImportXmlFile runs when OK is
 * clicked. The form closes with OK only when the chosen action reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Tools;

namespace LanbeLia.Database
{
    public partial class BackupAllDatabases : BRALANORForm
    {
        /// <summary>
        /// Handler signature for subscribers told the result of a backup attempt.
        /// </summary>
        public delegate void OnAfterBackupComplete(ErrorCode errorCode);
        /// <summary>
        /// Raised after every backup attempt that reaches the backup call, whether it succeeded or
        /// failed.
        /// </summary>
        public event OnAfterBackupComplete OnAfterBackupCompleteEvent;

        /// <summary>
        /// Created once in the constructor from the same connection information and reused for each
        /// backup run.
        /// </summary>
        private BackupMultipleDatabases databaseBackup;
        /// <summary>
        /// Passed on to the settings import form and the settings exporter.
        /// </summary>
        private readonly DatabaseConnectionInformation _dbInfo;

        public BackupAllDatabases(DatabaseConnectionInformation dbInfo, bool showImportExport = false)
        {
            InitializeComponent();
            _dbInfo = dbInfo;

            tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;

            databaseBackup = new BackupMultipleDatabases(dbInfo);

            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnBrowseExportXml.Click += new EventHandler(btnBrowseExportXml_Click);
            btnBrowseImportXml.Click += new EventHandler(btnBrowseImportXml_Click);

            lbActiveDatabaseGroup.Text = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;

            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                // A failed load is ignored so the dialog still opens; the checks below then fill
                // in any missing locations.
                try { BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings); }
                catch (Exception) {}

                // A saved backup folder is kept only while it still exists; otherwise the user's
                // Personal folder is used.
                if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation)
                    || !Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
                {
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastSettingsExportLocation)
                    || !File.Exists(ApplicationGlobal.UserApplicationSettings.LastSettingsExportLocation))
                {
                    // Export and import defaults both point at the same file name in the Personal
                    // folder, the group name followed by "SettingsExport.zip", so a fresh export
                    // can be re-imported without browsing.
                    ApplicationGlobal.UserApplicationSettings.LastSettingsExportLocation =
                        Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName + "SettingsExport.zip");
                }

                if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastSettingsImportLocation)
                    || !File.Exists(ApplicationGlobal.UserApplicationSettings.LastSettingsImportLocation))
                {
                    ApplicationGlobal.UserApplicationSettings.LastSettingsImportLocation =
                        Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName + "SettingsExport.zip");
                }
            }

            // The default backup name is the group name, today's date as month, day and four-digit
            // year with no separators, and ".zip"; a group named "North" gives "North" plus eight
            // digits plus ".zip".
            string backupName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;
            backupName += DateTime.Now.ToString("MMddyyyy");
            backupName += ".zip";

            // Without user settings only the backup path gets a default; the export and import
            // boxes stay empty.
            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                tbFileName.Text = Path.Combine(ApplicationGlobal.UserApplicationSettings.LastBackupLocation, backupName);
                tbExportZipFile.Text = ApplicationGlobal.UserApplicationSettings.LastSettingsExportLocation;
                tbImportFileXml.Text = ApplicationGlobal.UserApplicationSettings.LastSettingsImportLocation;
            }
            else
            {
                tbFileName.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), backupName);
            }

            llSelectAll.LinkClicked += new LinkLabelLinkClickedEventHandler(llSelectAll_LinkClicked);
            llSelectNone.LinkClicked += new LinkLabelLinkClickedEventHandler(llSelectNone_LinkClicked);

            // Must run after the path boxes are filled, since it binds their Enabled state and
            // picks the backup option.
            SetupRadioBindings(showImportExport);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer no database is available, so the grid is left empty.
            if (UserInterface.ControlTools.DesignMode()) return;
            
            DataTable dt = new DataTable("Apps");

            // The applicationType column has no grid column of its own; it carries the key that
            // backup and export read back from each row.
            dt.Columns.Add("application", typeof(string));
            dt.Columns.Add("applicationType", typeof(int));
            dt.Columns.Add("database", typeof(string));
            dt.Columns.Add("include", typeof(short));

            // Binds each grid column to its table column by name, so the check box in the include
            // column edits the include value directly.
            databaseName.DataPropertyName = "database";
            application.DataPropertyName = "application";
            include.DataPropertyName = "include";

            var apps = new List<ApplicationType>();

            // get a list of applications flagged as included in the share database group
            MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] details =
                ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabasesForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);

            foreach (MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in details)
            {
                if (!row.IsdatabaseNameNull() && !StringTools.IsEmpty(row.databaseName.Trim()))
                {
                    // The type is normalized before the filter and duplicate check, so two rows
                    // that map to the same type appear only once, the first one found.
                    ApplicationType t = (ApplicationType)row.application;
                    t = ApplicationDatabaseSettings.GetModifiedApplicationType(t);

                    // don't show census or inspection
                    if (t == ApplicationType.Census
                        || t == ApplicationType.Inspection)
                    {
                        continue;
                    }

                    // Keeps types unique, which the backup and export dictionaries rely on because
                    // they add one entry per row keyed by type.
                    if (apps.Contains(t)) continue;

                    apps.Add(t);

                    string appName = ApplicationTypeStrings.GetString(t);
                    
                    // Both work order variants share a single display name.
                    if (t == ApplicationType.WorkOrdersInventory || t == ApplicationType.WorkOrdersInventoryMobile)
                    {
                        appName = "Inventory/Work Order";
                    }

                    // Every listed database starts checked.
                    dt.Rows.Add(
                        new object[] 
                        {
                            appName, 
                            (int) t, 
                            row.databaseName,
                            (int) CheckState.Checked
                        });
                }
            }

            // Replaces the grid's data with the new table; later reads go through
            // gridDetails.BoundDataTable.
            gridDetails.UpdateDataBindings(dt);
        }

        private void SetupRadioBindings(bool showImportExport)
        {
            // Each path box and its browse button are enabled only while their radio button is
            // checked, through data bindings on Checked.
            tbFileName.DataBindings.Clear();
            tbFileName.DataBindings.Add("Enabled", rbBackup, "Checked");
            btnBrowse.DataBindings.Add("Enabled", rbBackup, "Checked");
            cbFTPBackToBRALANOR.DataBindings.Add("Enabled", rbBackup, "Checked");

            tbExportZipFile.DataBindings.Clear();
            tbExportZipFile.DataBindings.Add("Enabled", rbExportXml, "Checked");
            btnBrowseExportXml.DataBindings.Add("Enabled", rbExportXml, "Checked");

            tbImportFileXml.DataBindings.Clear();
            tbImportFileXml.DataBindings.Add("Enabled", rbImportXml, "Checked");
            btnBrowseImportXml.DataBindings.Add("Enabled", rbImportXml, "Checked");

            // Set after the bindings exist so the backup controls start enabled and the export and
            // import controls start disabled.
            rbBackup.Checked = true;

            bool showOptions = showImportExport;
            // When import and export are hidden, backup is the only visible option and it is
            // already checked.
            lblExport.Visible = lblImport.Visible = showOptions;
            rbImportXml.Visible = showOptions;
            rbExportXml.Visible = showOptions;
            btnBrowseImportXml.Visible = showOptions;
            btnBrowseExportXml.Visible = showOptions;
            tbImportFileXml.Visible = showOptions;
            tbExportZipFile.Visible = showOptions;
        }

        /// <summary>
        /// Performs a database backup 
        /// </summary>
        private bool BackupDatabases()
        {
            // The shared backup folder for all applications must exist before any backup is tried.
            string networkCommonFiles = BackupMultipleDatabases.GetBackupFolder(ApplicationType.AppAll);

            if (!Directory.Exists(networkCommonFiles))
            {
                BMessageBox.ShowError("An error occurred accessing the net common folder '" + networkCommonFiles + "' and a backup may not be created at this time.");
                return false;
            }
            
            // Keys are the application types to back up; the values are left empty here.
            Dictionary<ApplicationType, string> dbs = new Dictionary<ApplicationType, string>();

            foreach (System.Data.DataRow r in gridDetails.BoundDataTable.Rows)
            {
                // Any value other than Unchecked counts as included, so a third checkbox state
                // still selects the database.
                if (r["include"].ToType<short>() != (int) CheckState.Unchecked)
                {
                    dbs.Add(r["applicationtype"].ToType<ApplicationType>(), string.Empty);
                }
            }

            // Nothing is backed up and the dialog stays open when every row is unchecked.
            if (dbs.Count == 0)
            {
                BMessageBox.ShowError("No databases were selected to backup.");
                return false;
            }

            // perform backup
            ErrorCode backupResult = databaseBackup.DoDatabaseBackup(tbFileName.Text, dbs, false);
            // The event fires before the success check, so subscribers also hear about failures.
            if (OnAfterBackupCompleteEvent != null) OnAfterBackupCompleteEvent(backupResult);

            if (!backupResult.Success) return false;

            try
            {
                // Only the folder is remembered, so the next default name combines it with a fresh
                // dated file name; any failure to save is ignored because the backup itself
                // already succeeded.
                ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Path.GetDirectoryName(tbFileName.Text);
                BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
            }
            catch (Exception) { }

            // The upload runs only after a successful backup, and its outcome only changes the
            // message shown; the method still returns true.
            if (cbFTPBackToBRALANOR.Checked)
            {
                ErrorCode ftpResp = UploadBackup();

                // A null result falls through to the success message.
                if (ftpResp != null && !ftpResp.Success)
                {
                    BMessageBox.Show(
                        "Databases backed up successfully, but an error was encounted while uploading the file.  Details: " + ftpResp.Message, 
                        "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    BMessageBox.Show(
                        "Databases backed up and uploaded successfully.",
                        "Information", 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            else
            {
                BMessageBox.Show(
                    "Databases backed up successfully.",
                    "Information", 
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            return true;
        }

        private ErrorCode UploadBackup()
        {
            // Starts as success and is replaced by the upload's own result or marked failed if an
            // exception is thrown.
            var ec = new ErrorCode(true);
            
            try
            {
                // Uploads the file named in the backup path box to the remote path taken from the
                // application constants.
                using (var ftp = new FTPFile(ApplicationGlobal.ApplicationConstants.RemoteFTPPath, tbFileName.Text, true))
                {
                    ftp.UploadFile();
                    ec = ftp.ProcessErrorCode;
                }
            }
            catch (Exception ex)
            {
                ec.Success = false;
                ec.Message = "An exception was encountered while uploading the backup.  Exception:  " + ex.Message;
            }

            return ec;
        }

        private bool ImportXmlFile()
        {
            if (tbImportFileXml.Text.IsNullOrEmpty())
            {
                BMessageBox.ShowError("Please select a valid input file.");
                return false;
            }

            // The chosen path is saved before the import form opens, so it is remembered even if
            // the import fails.
            ApplicationGlobal.UserApplicationSettings.LastSettingsImportLocation = tbImportFileXml.Text;
            BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);

            try
            {
                using (var importFrm = new GroupAppSettingsImportForm(_dbInfo, tbImportFileXml.Text))
                {
                    // The import itself happens in the modal form; closing it counts as success
                    // unless an exception escapes.
                    importFrm.ShowDialog();
                }
                
                return true;
            }
            catch
            {
                return false;
            }
        }

        private bool ExportXmlFile()
        {
            if (tbExportZipFile.Text.IsNullOrEmpty())
            {
                BMessageBox.ShowError("Please select a valid output file.");
                return false;
            }

            // As with import, the path is saved before the export is attempted.
            ApplicationGlobal.UserApplicationSettings.LastSettingsExportLocation = tbExportZipFile.Text;
            BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);

            try
            {
                var dbs = new Dictionary<ApplicationType, string>();

                // Selection is read the same way as for backup, so only checked rows are exported.
                foreach (System.Data.DataRow r in gridDetails.BoundDataTable.Rows)
                {
                    if (r["include"].ToType<short>() != (int)CheckState.Unchecked)
                    {
                        dbs.Add(r["applicationtype"].ToType<ApplicationType>(), string.Empty);
                    }
                }

                var exporter = new GroupAppSettingsExporter(_dbInfo);
                
                StatusList statusList = exporter.ExportSettingsXml(tbExportZipFile.Text, dbs);

                // Errors listed in the status list show up as a report, yet the export still
                // counts as performed and the dialog closes.
                if (statusList.ErrorCount == 0)
                {
                    BMessageBox.Show("Successfully exported Application Settings!");
                }
                else
                {
                    ApplicationGlobal.ReportManager.RunStatusListReport(statusList);
                }

                return true;
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Error exporting settings!", ex);
                return false;
            }
        }

        private void llSelectNone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Writes to the bound table and then repaints the grid so every check box shows the
            // new state.
            foreach (System.Data.DataRow r in gridDetails.BoundDataTable.Rows)
            {
                r["include"] = (int) CheckState.Unchecked;
            }

            gridDetails.Refresh();
        }

        private void llSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (System.Data.DataRow r in gridDetails.BoundDataTable.Rows)
            {
                r["include"] = (int) CheckState.Checked;
            }

            gridDetails.Refresh();
        }

        private void btnBrowseImportXml_Click(object sender, EventArgs e)
        {
            string dir = tbImportFileXml.Text;

            // Falls back to the Personal folder when the box is empty; otherwise the box's current
            // text is given as the starting directory.
            if (string.IsNullOrEmpty(dir))
                dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            
            // An open dialog is used here because the import file must already exist, unlike the
            // two save dialogs below.
            using (var sfd = new OpenFileDialog())
            {
                sfd.Title = "Select a settings import file";
                sfd.Filter = "Zip Files (*.zip)|*.zip";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                sfd.InitialDirectory = dir;
                sfd.FileName = "";

                // Cancelling leaves the path box unchanged.
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ControlManager.SetValue(tbImportFileXml, sfd.FileName);
            }
        }

        private void btnBrowseExportXml_Click(object sender, EventArgs e)
        {
            string dir = tbExportZipFile.Text;

            if (string.IsNullOrEmpty(dir))
                dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            
            using (var sfd = new SaveFileDialog())
            {
                sfd.Title = "Enter a name for the export file";
                sfd.Filter = "Zip Files (*.zip)|*.zip";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                sfd.InitialDirectory = dir;
                sfd.FileName = "";

                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ControlManager.SetValue(tbExportZipFile, sfd.FileName);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string dir = tbFileName.Text;

            if (string.IsNullOrEmpty(dir))
                dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";

            using (var sfd = new SaveFileDialog())
            {
                sfd.Title = "Enter a name for the backup file";
                sfd.Filter = "Export Files (*.zip)|*.zip";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                sfd.InitialDirectory = dir;
                sfd.FileName = "";
                
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                ControlManager.SetValue(tbFileName, sfd.FileName);
            }
        }

        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Keeps the form open by default; only a successful action sets OK below.
            DialogResult = DialogResult.None;

            // The access check is skipped when no user is signed in, and a denied check leaves the
            // form open with nothing run.
            if (ApplicationGlobal.User != null)
            {
                if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, true))
                    return;
            }

            bool performedAction = false;
            
            // Exactly one branch runs, chosen by whichever radio button is checked.
            if (rbBackup.Checked)
            {
                performedAction = BackupDatabases();
            }
            else if (rbExportXml.Checked)
            {
                performedAction = ExportXmlFile();
            }
            else if (rbImportXml.Checked)
            {
                performedAction = ImportXmlFile();
            }

            if (performedAction)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
