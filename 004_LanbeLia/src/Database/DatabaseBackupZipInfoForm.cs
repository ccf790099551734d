/*
 * Shows what a database backup zip contains. It parses the zip's comment metadata, lists each
 * application backup in a grid and shows the details of the selected one. The constructor builds
 * the grid's backing table, seeds the file path from saved settings and does the first load. Later
 * reloads come from the browse button or from committing a changed path.
 * UpdateDatabaseZipInformation sets the shared _zipInfo, which UpdateZipAppInfo and the selection
 * handler read. OK stores the zip's folder as the last backup location.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools.ZipTools;
using MelveTor.Tools;
using MelveTor.Settings;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.Database
{
    public partial class DatabaseBackupZipInfoForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Connection to the current server; its ServerName is displayed and it is passed to
        /// RestoreDatabase.GetDatabaseVersions when comparing versions.
        /// </summary>
        DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// One row per application backup in the zip; applicationType keeps the int key used to
        /// fetch that application's info again when the row is selected.
        /// </summary>
        System.Data.DataTable    _tableApps;
        /// <summary>
        /// Parsed zip comment; null when there is no path, the file does not exist, or opening or
        /// parsing throws, and every reader checks for that.
        /// </summary>
        ZipCommentInfo           _zipInfo;

        public DatabaseBackupZipInfoForm(DatabaseConnectionInformation dbInfo) : base(true)
        {
            this._dbInfo = dbInfo;
            this._tableApps = new System.Data.DataTable();
            this._tableApps.Columns.Add("applicationString",typeof(string));
            this._tableApps.Columns.Add("applicationType",typeof(int));
            this._tableApps.Columns.Add("databaseName",typeof(string));

            InitializeComponent();
            tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
            // The column object exists only after InitializeComponent, so its binding to
            // applicationString must be set afterwards.
            this.Application.DataPropertyName = "applicationString";

            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            lbCurrentServer.Text = _dbInfo.ServerName;
            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                // A failed settings load is ignored so the dialog still opens with whatever values
                // the settings object already holds.
                try
                {
                    BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
                }
                catch (System.Exception)
                { }
                // An empty or no longer existing saved folder is replaced by the user's Personal
                // folder.
                if ((String.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation)) ||
                    (!System.IO.Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation)))
                {
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation =  Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            // With LastBackupLocation "C:\Backups" the box starts as
            // "C:\Backups\DatabaseBackup.zip"; if that file is absent the load below leaves every
            // field at "<Unknown>".
            tbFileName.Text = ((ApplicationGlobal.UserApplicationSettings != null) ?
                                  ApplicationGlobal.UserApplicationSettings.LastBackupLocation :
                                  Environment.GetFolderPath(Environment.SpecialFolder.Personal)) + @"\DatabaseBackup.zip";
            this.CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(RestoreDatabase_CommitControlData);

            UpdateDatabaseZipInformation();
            // Hooked after the first load, so filling the grid and setting CurrentCell in the
            // constructor do not pass through the selection handler.
            gridApplications.SelectionChanged += new EventHandler(gridApplications_SelectionChanged);
        }
        void UpdateDatabaseZipInformation()
        {
            // Reset first so a failed open or parse leaves no data from a previously loaded file.
            _zipInfo = null;
            try
            {
                if ((!String.IsNullOrEmpty(tbFileName.Text)) && System.IO.File.Exists(tbFileName.Text))
                {
                    MelveTor.Tools.ZipTools.UnZipper zip = new UnZipper(tbFileName.Text,
                                                                          System.IO.Path.GetDirectoryName(tbFileName.Text));
                    _zipInfo = ZipCommentInfo.ConvertFromXml(zip.ZipComment);
                }
            }
            catch (System.Exception)
            {
            }
            // Clearing and rebinding before any rows are added means an unreadable file still
            // empties the grid.
            _tableApps.Clear();
            gridApplications.UpdateDataBindings(_tableApps);

            ZipCommentAppInfo selectedAppInfo = null;
            if (_zipInfo != null)
            {
                Dictionary<int, string> fileNameDictionary = _zipInfo.GetFileNameDictionary();
                // Rows follow the key order of the file name dictionary, and row 0 is the one
                // shown first.
                foreach (int type in fileNameDictionary.Keys)
                {
                    ZipCommentAppInfo appInfo = _zipInfo.GetAppInfo((ApplicationType)type);
                    System.Data.DataRow row = _tableApps.NewRow();
                    row["applicationString"] = ApplicationTypeStrings.GetString((ApplicationType)type);
                    row["applicationType"] = type;
                    row["databaseName"] = appInfo.DatabaseName;
                    _tableApps.Rows.Add(row);
                }
                // Selects the first row and shows its details directly; any exception from setting
                // CurrentCell is ignored.
                if (gridApplications.Rows.Count > 0)
                {
                    try
                    {
                        this.gridApplications.CurrentCell = gridApplications[0,0];
                    }
                    catch (System.Exception)
                    {
                    }
                    selectedAppInfo = _zipInfo.GetAppInfo((ApplicationType)_tableApps.Rows[0]["applicationType"]);
                }
            }
            // With no zip data or no rows, every detail field shows "<Unknown>".
            if (selectedAppInfo == null)
            {
                rtCreatedBy.Text = "<Unknown>";
                rtCreationDate.Text = "<Unknown>";
                rtOriginalDatabase.Text = "<Unknown>";
                rtOriginalServer.Text = "<Unknown>";
                rtServerVersion.Text = "<Unknown>";
                rtBackupVersion.Text = "<Unknown>";
                rtDatabaseVersion.Text = "<Unknown>";
                rtFileNameInZip.Text = "<Unknown>";
                rtSqlVersionNumber.Text = "<Unknown>";
                rtGeneric.Text = "<Unknown>";
                return;
            }
            UpdateZipAppInfo(selectedAppInfo);
        }
        /// <summary>
        /// Creator and creation date come from the zip as a whole; the remaining fields come from
        /// the application passed in.
        /// </summary>
        void UpdateZipAppInfo(ZipCommentAppInfo zipAppInfo)
        {
            if (_zipInfo == null)
            { return; }
            rtCreatedBy.Text = _zipInfo.UserWhoCreatedZip;
            // 12-hour clock with an AM/PM marker, month first.
            rtCreationDate.Text = _zipInfo.ZipDate.ToString("MM/dd/yyyy hh:mm tt");
            rtOriginalDatabase.Text = zipAppInfo.DatabaseName;
            rtOriginalServer.Text = zipAppInfo.SqlServerName;
            // Shown as major,minor: major 5 and minor 12 give "5,12".
            rtDatabaseVersion.Text = zipAppInfo.DatabaseVersionMajor.ToString() + "," + zipAppInfo.DatabaseVersionMinor.ToString();
            // The stored name has no extension, so ".BAK" is appended for display.
            rtFileNameInZip.Text = zipAppInfo.FileName + ".BAK";
            rtSqlVersionNumber.Text = zipAppInfo.SqlVersion;
            if (_zipInfo.IsGenericBackup)
            {
                rtGeneric.Text = "True";
            }
            else
            {
                rtGeneric.Text = "False";
            }
            int serverMajorVersion;
            int serverMinorVersion;
            // The two SQL version labels change only when GetDatabaseVersions returns true;
            // otherwise they keep their previous text. The first out value fills the server label
            // and the second fills the backup label.
            if (RestoreDatabase.GetDatabaseVersions(_dbInfo, zipAppInfo, out serverMajorVersion, out serverMinorVersion))
            {
                rtServerVersion.Text = RestoreDatabase.GetSqlServerVersion(serverMajorVersion);
                rtBackupVersion.Text = RestoreDatabase.GetSqlServerVersion(serverMinorVersion);
            }

        }
        private void gridApplications_SelectionChanged(object sender, System.EventArgs e)
        {
            // Selection events can fire while no zip is loaded or before the grid has a bound
            // table; these are ignored.
            if ((_zipInfo == null) || this.gridApplications.BoundDataTable == null)
            { return; }
            // The grid index is mapped back to its DataRow so the stored applicationType can be
            // read.
            System.Data.DataRow selectedRow = gridApplications.DataRowFromGridIndex(gridApplications.SelectedGridRowIndex);
            if (selectedRow == null)
            { return; }
            ZipCommentAppInfo zipAppInfo = _zipInfo.GetAppInfo((ApplicationType)selectedRow["applicationType"]);
            UpdateZipAppInfo(zipAppInfo);
        }

        void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string fileName = tbFileName.Text;

            // With an empty box the dialog opens in the Personal folder.
            if (String.IsNullOrEmpty(fileName))
            {

                fileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\";
            }
            using (OpenFileDialog   openDialog = new OpenFileDialog())
            {
                openDialog.CheckFileExists = true;
                openDialog.Title = "Select file to View";
                openDialog.Filter = "Export Files (*.zip)|*.zip";
                openDialog.FilterIndex = 0;
                openDialog.RestoreDirectory =true;
                openDialog.InitialDirectory = fileName;
                openDialog.FileName = "";
                // Cancelling leaves the path and the loaded information unchanged.
                if (openDialog.ShowDialog() != DialogResult.OK)
                { return; }
                // The path is set through ControlManager, and the explicit reload below refreshes
                // the data.
                ControlManager.SetValue(tbFileName,openDialog.FileName);
            }
            UpdateDatabaseZipInformation();
        }
        void RestoreDatabase_CommitControlData(object previousValue, System.Windows.Forms.Control control,
                                               System.ComponentModel.CancelEventArgs e)
        {
            // Commits that leave the value unchanged do not reload the zip.
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
            { return; }
            // Also matches child controls of the file name box.
            if ((control == tbFileName) || (control.Parent == tbFileName))
            {
                UpdateDatabaseZipInformation();
            }
        }

        private void okCancel1_OkClicked(object sender, System.EventArgs e)
        {
            // The result is set before saving, so a failed save never stops the dialog closing as
            // OK; any exception from the save step is swallowed.
            this.DialogResult = DialogResult.OK;
            try
            {
                // Only the folder of the chosen zip is saved, and it becomes the starting folder
                // the next time this dialog opens.
                ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Path.GetDirectoryName(tbFileName.Text);
                BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
            }
            catch (System.Exception)
            { }
        }
    }
}
