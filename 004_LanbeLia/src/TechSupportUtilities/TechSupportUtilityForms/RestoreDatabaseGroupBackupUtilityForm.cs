/*
 * Lets a user pick a zip of database backups, shows what the zip comment records about each
 * application backup in it, and restores the checked ones onto the server named by the dbInfo
 * passed in. The zip comment is parsed into _zipInfo, whose per-application entries fill
 * _tableApps, the table bound to the grid; selecting a grid row refreshes the detail fields from
 * that entry. On OK, each checked row is restored in turn through a modal progress dialog whose
 * background worker runs the server-side restore. Afterwards the restored databases can be linked
 * into a new or existing shared database group: group rows are edited in sharedDBGroupsManager's
 * DataSet, saved in one transaction, and then each restored database's stored settings XML is
 * rewritten to name the group. LoadGroupInfoFromDB, called from OnLoad, must have run before OK so
 * that sharedDBGroupsManager and dictSharedDBGroups are filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using LanbeLia.TechSupportUtilities.TechSupportUtilityForms;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using MelveTor.SharedDataBaseGroups;
using MelveTor.Settings;
using MelveTor.Data;
using System.Data;
using LanbeLia.Database;
using LanbeLia.Dialog.Common;
using System.ComponentModel;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using BTextBox = LanbeLia.Controls.Common.BTextBox;
using MelveTor.DataSets;

namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    /// <summary>
    /// Form to restore a database backup.
    /// </summary>
    public class RestoreDatabaseGroupBackupUtilityForm : Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Target server connection; restores reuse only its server type, name, credentials and
        /// data folder, swapping in the new database name and application type for each restore.
        /// </summary>
        DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// One row per application backup found in the zip; databaseNameNew and restoreDatabase
        /// hold the user-editable target name and checkbox, and restoreDatabase is stored as a
        /// short but read back as bool.
        /// </summary>
        DataTable _tableApps;
        /// <summary>
        /// Parsed zip comment, or null when there is no file, the file can't be opened, or its
        /// comment can't be parsed.
        /// </summary>
        ZipCommentInfo _zipInfo = null;
        /// <summary>
        /// Replaced by a fresh instance on every LoadGroupInfoFromDB call; its DataSet holds the
        /// group rows that CreateNewGroup and UpdateGroup edit and SaveSharedDatabaseGroup writes.
        /// </summary>
        SharedDBGroupsManager sharedDBGroupsManager;
        /// <summary>
        /// Set only while one restore's progress dialog is open in okCancel1_OkClicked; the worker
        /// and progress callbacks read it, so they depend on running inside that window.
        /// </summary>
        ProgressDialog progressDialog;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="dbInfo">Information on the database to restore the backup to (The dbInfo constructed with the ApplicationType may not
        /// neccesarily be backed up, it only used to determine the type of database server and provide the name of the server).</param>
        public RestoreDatabaseGroupBackupUtilityForm(DatabaseConnectionInformation dbInfo)
            : base(true)
        {
            // Column names must match the keys read back in okCancel1_OkClicked, UpdateGroup and
            // UpdateSharedDatabaseGroups, and the data property names of the grid columns.
            _dbInfo = dbInfo;
            _tableApps = new DataTable();
            _tableApps.Columns.Add("applicationString", typeof(string));
            _tableApps.Columns.Add("applicationType", typeof(int));
            _tableApps.Columns.Add("databaseName", typeof(string));
            _tableApps.Columns.Add("databaseNameNew", typeof(string));
            _tableApps.Columns.Add("restoreDatabase", typeof(short));

            // Has to come before any control is touched, since the controls are only created
            // inside InitializeComponent.
            InitializeComponent();

            tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;

            // Binds the Application grid column to the display-string column of _tableApps.
            Application.DataPropertyName = "applicationString";

            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            lbCurrentServer.Text = _dbInfo.ServerName;

            // Reloads the per-user settings so the last backup folder is current; a load failure
            // is ignored and the in-memory values are kept. An empty or no-longer-existing folder
            // falls back to the user's Documents folder.
            if (Settings.ApplicationGlobal.UserApplicationSettings != null)
            {
                try { BaseSettingsManager.Load(Settings.ApplicationGlobal.UserApplicationSettings); }
                catch (Exception)
                {
                }
                if (string.IsNullOrEmpty(Settings.ApplicationGlobal.UserApplicationSettings.LastBackupLocation) || !System.IO.Directory.Exists(Settings.ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
                {
                    Settings.ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            // Proposes <folder>\DatabaseBackup.zip, for example Documents\DatabaseBackup.zip when
            // there are no user settings; the file need not exist, in which case the detail fields
            // show <Unknown>.
            tbFileName.Text = (Settings.ApplicationGlobal.UserApplicationSettings != null ? Settings.ApplicationGlobal.UserApplicationSettings.LastBackupLocation : Environment.GetFolderPath(Environment.SpecialFolder.Personal)) + "\\DatabaseBackup.zip";

            // Commits re-read the zip when the file name changes and enable the matching group
            // input when a radio button changes.
            this.CommitControlData += RestoreDatabase_CommitControlData;

            // Reads the proposed file immediately so the grid and detail fields match it before
            // the form is shown.
            UpdateDatabaseZipInformation();

            gridApplications.SelectionChanged += new EventHandler(gridApplications_SelectionChanged);

            // Gives each radio button a distinct value; starting on "don't add" keeps both the
            // group combo and the name box disabled until the commit handler enables one.
            rbDontCreateGroup.Value = 0;
            rbExistingGroup.Value = 1;
            rbCreateNew.Value = 2;
            rbDontCreateGroup.Checked = true;
            comboSharedDatabaseGroupNames.Enabled = false;
            tbGroupName.Enabled = false;
            // Leaves only the checkbox and new-name columns editable.
            this.DatabaseName.ReadOnly = true;
            this.Application.ReadOnly = true;
        }

        /// <summary>
        /// Overridden onLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In design mode no database is reachable, so the group list is loaded only at run
            // time; the current settings' group name preselects the matching combo entry.
            if (ControlTools.DesignMode())
                return;

            FillSharedDBGroupsDropDown(Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
        }

        /// <summary>
        /// Updates the database zip information.
        /// </summary>
        void UpdateDatabaseZipInformation()
        {
            // Cleared first so a missing or unreadable file leaves no stale information from an
            // earlier zip.
            _zipInfo = null;

            try
            {
                // Only the zip comment is read here; any exception from opening the zip or
                // converting its XML is swallowed and leaves _zipInfo null.
                if (!string.IsNullOrEmpty(tbFileName.Text) && System.IO.File.Exists(tbFileName.Text))
                {
                    UnZipper unZipper = new UnZipper(tbFileName.Text, System.IO.Path.GetDirectoryName(tbFileName.Text));
                    _zipInfo = ZipCommentInfo.ConvertFromXml(unZipper.ZipComment);
                }
            }
            catch (Exception)
            {
            }

            // Rebinding the emptied table clears the grid even when the new file yields no zip
            // info.
            _tableApps.Clear();
            gridApplications.UpdateDataBindings(_tableApps);
            ZipCommentAppInfo zipAppInfo = null;
            if (_zipInfo != null)
            {
                // Dictionary keys are ApplicationType values; keying a SortedList by display
                // string orders the rows alphabetically, e.g. entries shown as Studio and
                // Pathology come out as Pathology, Studio. SortedList.Add throws if two types
                // share a display string.
                var dict = _zipInfo.GetFileNameDictionary();
                var tempList = new SortedList<string, int>();
                foreach (var key in dict.Keys)
                {
                    tempList.Add(ApplicationTypeStrings.GetString((ApplicationType)key), key);
                }
                foreach (int key in tempList.Values)
                {
                    zipAppInfo = _zipInfo.GetAppInfo((ApplicationType)key);

                    // Each row starts checked with the new name equal to the backed-up name, so
                    // the default is to restore every database under its original name.
                    DataRow newRow = _tableApps.NewRow();
                    newRow["applicationString"] = ApplicationTypeStrings.GetString((ApplicationType)key);
                    newRow["applicationType"] = key;
                    newRow["databaseName"] = zipAppInfo.DatabaseName;
                    newRow["databaseNameNew"] = zipAppInfo.DatabaseName;
                    newRow["restoreDatabase"] = 1;
                    _tableApps.Rows.Add(newRow);
                }

                // Moving to the first cell can fire SelectionChanged; an exception from setting it
                // is ignored, and the first table row's entry is shown either way.
                if (gridApplications.Rows.Count > 0)
                {
                    try { gridApplications.CurrentCell = gridApplications[0, 0]; }
                    catch (Exception)
                    {
                    }
                    zipAppInfo = _zipInfo.GetAppInfo((ApplicationType)_tableApps.Rows[0]["applicationType"]);
                }
            }
            // zipAppInfo is still null here when there is no zip info or the zip lists no
            // applications.
            if (zipAppInfo == null)
            {
                //Not found, this is an old format?
                rtCreatedBy.Text = "<Unknown>";
                rtCreationDate.Text = "<Unknown>";
                rtOriginalDatabase.Text = "<Unknown>";
                rtOriginalServer.Text = "<Unknown>";
                rtServerVersion.Text = "<Unknown>";
                rtBackupVersion.Text = "<Unknown>";
                rtDatabaseVersion.Text = "<Unknown>";
                rtFileNameInZip.Text = "<Unknown>";
                rtSqlVersionNumber.Text = "<Unknown>";
                rtGeneric.Text = "<Unknonwn>";
            }
            else
            {
                UpdateZipAppInfo(zipAppInfo);
            }
        }

        /// <summary>
        /// Fills the detail fields from zip-wide values (creator, date) and the given application's
        /// entry; does nothing when _zipInfo is null. The server and backup SQL version fields
        /// change only when RestoreDatabase.GetDatabaseVersions returns true, so otherwise they
        /// keep their earlier text.
        /// </summary>
        void UpdateZipAppInfo(ZipCommentAppInfo zipAppInfo)
        {
            if (_zipInfo == null)
                return;

            rtCreatedBy.Text = _zipInfo.UserWhoCreatedZip;
            // 12-hour format with AM/PM, e.g. a time of 14:05 is shown as 02:05 PM.
            rtCreationDate.Text = _zipInfo.ZipDate.ToString("MM/dd/yyyy hh:mm tt");

            rtOriginalDatabase.Text = zipAppInfo.DatabaseName;
            rtOriginalServer.Text = zipAppInfo.SqlServerName;
            // Major and minor joined by a comma, e.g. 5 and 2 show as "5,2".
            rtDatabaseVersion.Text = zipAppInfo.DatabaseVersionMajor + "," + zipAppInfo.DatabaseVersionMinor;
            // The .BAK extension is appended for display; the entry's FileName is held without it.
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

            int serverSqlVersion;
            int backupSqlVersion;
            if (RestoreDatabase.GetDatabaseVersions(_dbInfo, zipAppInfo, out serverSqlVersion, out backupSqlVersion))
            {
                rtServerVersion.Text = RestoreDatabase.GetSqlServerVersion(serverSqlVersion);
                rtBackupVersion.Text = RestoreDatabase.GetSqlServerVersion(backupSqlVersion);
            }
        }

        /// <summary>
        /// Keeps the detail panel in step with the grid selection by looking up the zip entry for
        /// the selected row's applicationType; returns early when nothing is loaded or no row is
        /// selected.
        /// </summary>
        void gridApplications_SelectionChanged(object sender, EventArgs e)
        {
            if (_zipInfo == null || gridApplications.BoundDataTable == null)
                return;

            if (gridApplications.SelectedGridRowIndex < 0)
                return;

            // Maps the grid index to its bound DataRow; a null result means no row backs that
            // index.
            DataRow dataRow = gridApplications.DataRowFromGridIndex(gridApplications.SelectedGridRowIndex);

            if (dataRow == null)
                return;

            ZipCommentAppInfo zipAppInfo = _zipInfo.GetAppInfo((ApplicationType)dataRow["applicationType"]);
            UpdateZipAppInfo(zipAppInfo);
        }

        /// <summary>
        /// Opens the picker at the current file name text, or at Documents when the box is empty;
        /// choosing a file sets the text box and re-reads the zip.
        /// </summary>
        void btnBrowse_Click(object sender, EventArgs e)
        {
            string initFolder = tbFileName.Text;
            if (string.IsNullOrEmpty(initFolder))
            {
                //Default to My Documents
                initFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            }

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Title = "Select file to View";
                dlg.Filter = "Export Files (*.zip)|*.zip";
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                dlg.InitialDirectory = initFolder;
                dlg.FileName = "";

                // Cancelling leaves the file name and the loaded zip info unchanged.
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                ControlManager.SetValue(tbFileName, dlg.FileName);
            }
            // Refreshes the grid and detail fields for the chosen file.
            UpdateDatabaseZipInformation();
        }

        void RestoreDatabase_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // Unchanged values are skipped, so re-committing the same file name doesn't re-read
            // the zip.
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
                return; //No change, don't commit

            // The parent check also catches commits raised by a child control hosted inside the
            // file name box.
            if (control == tbFileName || control.Parent == tbFileName)
            {
                UpdateDatabaseZipInformation();
            }

            // Enables only the input that matches the chosen option: the combo for an existing
            // group, the name box for a new group; "don't add" disables both.
            if (control == rbDontCreateGroup || control == rbCreateNew || control == rbExistingGroup)
            {
                comboSharedDatabaseGroupNames.Enabled = rbExistingGroup.Checked;
                tbGroupName.Enabled = rbCreateNew.Checked;
            }
        }

        /// <summary>
        /// Fill in the current list of shared database groups in the combo box.
        /// </summary>
        /// <param name="selectedItemText"></param>
        private void FillSharedDBGroupsDropDown(string selectedItemText)
        {
            // Reloads the groups from the database first, so both the list and dictSharedDBGroups
            // reflect the current state on each call.
            LoadGroupInfoFromDB();

            comboSharedDatabaseGroupNames.Items.Clear();
            // Defaults to index 0, the none entry inserted below.
            int selectedItem = 0;


            //Build a list of the names of the shared database groups.
            var sharedDbGroupNames = new SortedList<string, string>();

            // Deleted rows are skipped and a repeated name is kept once; the SortedList orders the
            // names by its default string comparison.
            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow row in this.sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string sharedDbGroupName = row.sharedDBGroupName;
                    if (!sharedDbGroupNames.ContainsKey(sharedDbGroupName))
                    {
                        sharedDbGroupNames.Add(sharedDbGroupName, sharedDbGroupName);
                    }
                }
            }

            //UI: "Name", "Shared Database Link"
            //DB: "NONE", "Default"

            //The drop down list will be sorted by name, except that:
            //(1) The default group will be the second item
            //(2) None will always be the first item.
            foreach (string groupName in sharedDbGroupNames.Values)
            {
                // The default group is taken out of the sorted run and reinserted near the top,
                // with none ahead of it, e.g. names {Beta, default, Alpha} become [none, default,
                // Alpha, Beta].
                if (groupName == ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME) continue;
                comboSharedDatabaseGroupNames.Items.Add(groupName);
            }
            comboSharedDatabaseGroupNames.Items.Insert(0, ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
            comboSharedDatabaseGroupNames.Items.Insert(0, ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME);

            // Case-insensitive match on selectedItemText; with no text, the none entry is picked.
            // When several entries match, the last one wins.
            for (int i = 0; i < comboSharedDatabaseGroupNames.Items.Count; i++)
            {
                var item = DataTools.ToType<string>(comboSharedDatabaseGroupNames.Items[i]);
                if ((!string.IsNullOrEmpty(selectedItemText) && item.ToLower().Equals(selectedItemText.ToLower())) ||
                    (string.IsNullOrEmpty(selectedItemText) && item.ToLower() == ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME.ToLower()))
                {
                    selectedItem = i;
                }
            }

            //Select the previously selected item or "none" if nothing isn't currently used.
            if (comboSharedDatabaseGroupNames.Items.Count > 0 && comboSharedDatabaseGroupNames.Items.Count > selectedItem)
            {
                comboSharedDatabaseGroupNames.SelectedIndex = selectedItem;
            }
        }

        /// <summary>
        /// Load the current list of shared database groups from the database.
        /// </summary>
        private void LoadGroupInfoFromDB()
        {
            // A new manager per call replaces the earlier one, so any unsaved edits to the
            // previous DataSet are dropped.
            sharedDBGroupsManager = new SharedDBGroupsManager(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
            lock (sharedDBGroupsManager)
            {
                sharedDBGroupsManager.LoadSharedDBGroups();

                // Keys are lower-cased group names so the OK checks compare case-insensitively;
                // when names differ only in case, the first row found is kept.
                dictSharedDBGroups.Clear();

                foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow row in this.sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
                {
                    if (row.RowState != DataRowState.Deleted && !dictSharedDBGroups.ContainsKey(StringTools.GetString(row["sharedDBGroupName"]).ToLower()))
                    {
                        dictSharedDBGroups.Add(StringTools.GetString(row["sharedDBGroupName"]).ToLower(), row);
                    }
                }
            }
        }

        /// <summary>
        /// Dictionary of shared database group names and values.  Populated when LoadGroupInfoFromDB is called.
        /// </summary>
        Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow> dictSharedDBGroups = new Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow>();

        /// <summary>
        /// Display name of the application currently being restored; set before each progress
        /// dialog and used in provider_PercentComplete's message.
        /// </summary>
        string curApp = string.Empty;

        /// <summary>
        /// See if we can save all the selected databases to the corresponding database name.
        /// If the user has chosen to add the databases to a group, try to add the databases to the group.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Keeps the form open by default; only the last line sets OK, so every early return
            // leaves the form open for correction.
            this.DialogResult = DialogResult.None;

            // A new group name must be non-empty and not match, ignoring case, any group name
            // loaded from the database.
            if (rbCreateNew.Checked)
            {
                if (string.IsNullOrEmpty(this.tbGroupName.Text))
                {
                    BalloonTip.Show(this.tbGroupName, "Error", "You must specify a group name.");
                    return;
                }

                if (this.dictSharedDBGroups.ContainsKey(tbGroupName.Text.ToLower()))
                {
                    BalloonTip.Show(this.tbGroupName, "Error", "The name '" + this.tbGroupName.Text + "' is already used.  You must enter a unique name for the new Shared Database Group.");
                    return;
                }
            }
            
            // The combo text must match a loaded group name, so the none and default entries pass
            // only if groups with those names exist in the database.
            if (rbExistingGroup.Checked && !this.dictSharedDBGroups.ContainsKey(this.comboSharedDatabaseGroupNames.Text.ToLower()))
            {
                BalloonTip.Show(this.comboSharedDatabaseGroupNames, "Error", "You must select an existing Shared Database Group.");
                return;
            }

            // Restores run one at a time in table order. The first failure shows its error and
            // returns, leaving earlier restores in place and skipping all group work.
            foreach (DataRow row in _tableApps.Rows)
            {
                ApplicationType appType = DataTools.ToType<ApplicationType>(row["applicationType"]);
                string databaseName = DataTools.ToType<string>(row["databaseName"]);
                string databaseNameNew = DataTools.ToType<string>(row["databaseNameNew"]);
                bool restoreDatabase = DataTools.ToType<bool>(row["restoreDatabase"]);

                if (!restoreDatabase)
                    continue;

                curApp = ApplicationTypeStrings.GetString(appType);

                try
                {
                    // The worker reads these back as args[0] (new database name) and args[1]
                    // (application type); the order must stay in step with
                    // BackgroundWorker_DoWork.
                    this.progressDialog = new ProgressDialog("Restoring Databases...", "Restoring Databases", new object[] { databaseNameNew, appType });
                    this.progressDialog.DisplayCancelButton = false;
                    this.progressDialog.Style = ProgressBarStyle.Marquee; //we don't know how far along we are
                    this.progressDialog.MinimumDisplayTime = 2000;

                    // Handlers are attached to each new dialog's worker, since every restore gets
                    // its own dialog.
                    this.progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                    this.progressDialog.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);

                    this.progressDialog.ShowDialog();

                    // The worker always sets an ErrorCode as its result, including for unexpected
                    // exceptions, which is read here after the modal dialog closes.
                    var result = this.progressDialog.ProgressWorkerResult as ErrorCode;
                    if (!result.Success)
                    {
                        MiscTools.DisplayError(result, true, "Error Restoring Database");
                        return;
                    }
                }
                finally
                {
                    // Clearing the field after disposal means no later callback can reach a closed
                    // dialog through it.
                    this.progressDialog.Dispose();
                    this.progressDialog = null;
                }
            }

            // Group work runs only after every checked restore has succeeded.
            if (!rbDontCreateGroup.Checked)
            {
                // Reseeds the identities before any new group rows are saved.
                CheckFixSharedDatabaseGroupIdentities();

                //We are adding the restored databases to a group.

                string groupName = string.Empty;
                if (rbCreateNew.Checked)
                {
                    //1) Create the new group.
                    //2) Update the group with the restored databases.
                    groupName = this.tbGroupName.Text;
                    // CreateNewGroup removes its dictionary entry on failure, so a missing key
                    // here means creation failed and the error has already been shown.
                    CreateNewGroup(groupName);
                    if (!this.dictSharedDBGroups.ContainsKey(groupName.ToLower()))
                        return;
                }
                if (rbExistingGroup.Checked)
                {
                    //1) Update the group with the restored databases.
                    groupName = this.comboSharedDatabaseGroupNames.Text;
                    UpdateGroup(groupName);
                }

                // The restored databases' settings are pointed at the group only after the group
                // data is committed.
                if (!SaveSharedDatabaseGroup())
                    return;

                UpdateSharedDatabaseGroups(groupName);
            }

            // Remembers the backup folder for next time; failures are ignored so they can't block
            // closing with OK.
            try
            {
                Settings.ApplicationGlobal.UserApplicationSettings.LastBackupLocation = System.IO.Path.GetDirectoryName(tbFileName.Text);
                BaseSettingsManager.Save(Settings.ApplicationGlobal.UserApplicationSettings);
            }
            catch (Exception)
            {
            }

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reseed the identities of the shared database group tables to follow the highest existing id.
        /// If this wasn't be done, then it would be possible for the group to be created
        /// with an incorrect shared database group identity in the SHaredDatabaseGroupDetails row.
        /// </summary>
        private void CheckFixSharedDatabaseGroupIdentities()
        {
            // Sets each identity seed to the highest existing id plus one, e.g. a highest id of 41
            // gives a seed of 42. Runs on the admin connection, and any error is ignored.
            try
            {
                using (var connection = new LorreviaConnection(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
                {
                    connection.Open();
                    using (LorreviaCommand command = new LorreviaCommand(DatabaseType.Microsoft_SQL, string.Empty, connection))
                    {
                        command.CommandText = "DECLARE @maxId BIGINT;\r\n" +
"SET @maxId = (SELECT TOP 1 Id+1 FROM SharedDatabaseGroupDetails ORDER BY ID Desc);\r\n" +
"DBCC CHECKIDENT( 'SharedDatabaseGroupDetails', reseed,@maxId )\r\n" +
"SET @maxId = (SELECT TOP 1 Id+1 FROM SharedDatabaseGroups ORDER BY ID Desc);\r\n" +
"DBCC CHECKIDENT( 'SharedDatabaseGroups', reseed, @maxId )";
                        command.ExecuteScalar();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Find the correct group and update it with all the applications
        /// that were checked in the list.
        /// </summary>
        /// <param name="groupName"></param>
        void UpdateGroup(string groupName)
        {
            //Get the corresponding database group (if it exists).
            SharedDBGroupsDataSet.SharedDatabaseGroupsRow databaseGroup = null;
            // An empty or unknown group name leaves databaseGroup null.
            if (!string.IsNullOrEmpty(groupName) && this.dictSharedDBGroups.ContainsKey(groupName.ToLower()))
            {
                databaseGroup = this.dictSharedDBGroups[groupName.ToLower()];
            }

            //Update the group with the applications and restored databases.
            foreach (DataRow row in _tableApps.Rows)
            {
                string databaseName = DataTools.ToType<string>(row["databaseName"]);
                string databaseNameNew = DataTools.ToType<string>(row["databaseNameNew"]);
                bool restoreDatabase = DataTools.ToType<bool>(row["restoreDatabase"]);

                if (!restoreDatabase)
                    continue;

                ApplicationType appType = DataTools.ToType<ApplicationType>(row["applicationType"]);

                //Here we need to handle a problem of pathology, patient subsets, etc.
                var applicationsToInclude = new List<ApplicationType>();
                // Some applications are linked as a set: restoring any member of one of these
                // three-application sets gives all three a detail row pointing at the same
                // databaseNameNew.
                if (appType == ApplicationType.Pathology ||
                    appType == ApplicationType.ResourceCenter ||
                    appType == ApplicationType.ApplicantWorkstation)
                {
                    //Include all three.
                    applicationsToInclude.Add(ApplicationType.ApplicantWorkstation);
                    applicationsToInclude.Add(ApplicationType.Pathology);
                    applicationsToInclude.Add(ApplicationType.ResourceCenter);
                }
                else if (appType == ApplicationType.Studio || appType == ApplicationType.StudioPatients || appType == ApplicationType.StudioViewer)
                {
                    applicationsToInclude.Add(ApplicationType.Studio);
                    applicationsToInclude.Add(ApplicationType.StudioPatients);
                    applicationsToInclude.Add(ApplicationType.StudioViewer);
                }
                else
                {
                    applicationsToInclude.Add(appType);
                }

                foreach (var applicationType in applicationsToInclude)
                {
                    //Check to see if a setting already exists for this appType/databasename combination.
                    //If not, create a new one.
                    SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow dbDetailRow = null;
                    // An existing detail row for this application in the group is reused and
                    // overwritten; otherwise a new one is added.
                    if (databaseGroup != null)
                    {
                        dbDetailRow = Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(applicationType, databaseGroup);
                    }
                    if (dbDetailRow == null)
                    {
                        dbDetailRow = ((SharedDBGroupsDataSet)databaseGroup.Table.DataSet).SharedDatabaseGroupDetails.NewSharedDatabaseGroupDetailsRow();

                        // A new row that gets a positive id is renumbered below the ids it is
                        // compared with, starting at -1: existing ids 5, -1 and -3 give -1 then -2
                        // then -4, keeping it apart from positive saved ids.
                        if (dbDetailRow.id > 0)
                        {
                            dbDetailRow.Table.Columns["id"].ReadOnly = false;
                            dbDetailRow.id = -1;
                            foreach (var existingRow in sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails)
                            {
                                if (dbDetailRow.id >= existingRow.id)
                                {
                                    dbDetailRow.id = existingRow.id - 1;
                                }
                            }
                        }

                        ((SharedDBGroupsDataSet)databaseGroup.Table.DataSet).SharedDatabaseGroupDetails.AddSharedDatabaseGroupDetailsRow(dbDetailRow);
                        // Links the detail row to its group; for a new group this is the negative
                        // id assigned in CreateNewGroup.
                        dbDetailRow.sharedDatabaseGroupID = databaseGroup.id;
                    }

                    //Fill in the applications.
                    dbDetailRow.isLinked = 1;

                    //Set using the common application folder if exists, otherwise use existing Common Folder.
                    if (Settings.ApplicationGlobal.ApplicationSettings != null)
                    {
                        // The backup folder comes from application settings when they exist,
                        // otherwise from the common folder for the current database connection.
                        dbDetailRow.databaseBackupFolder = Settings.ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
                    }
                    else
                    {
                        dbDetailRow.databaseBackupFolder = CommonFolderTools.GetCommonFolder(Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ApplicationType);
                    }

                    // Server, login, password, type and data folder come from the current
                    // application database settings, not from _dbInfo.
                    dbDetailRow.databaseDataFolder = Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
                    dbDetailRow.databaseLogin = Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser;
                    dbDetailRow.databaseServer = Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
                    dbDetailRow.databaseType = (int)Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
                    dbDetailRow.SetPassword(Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabasePassword);
                    // The stored application value is the modified type returned by
                    // ApplicationDatabaseSettings, which need not equal applicationType itself.
                    dbDetailRow.application = (int)ApplicationDatabaseSettings.GetModifiedApplicationType(applicationType);
                    dbDetailRow.databaseName = databaseNameNew;
                }
            }
        }

        /// <summary>
        /// Create a new group with the specified name and add the selected applications
        /// to the group.
        /// </summary>
        /// <param name="groupName"></param>
        void CreateNewGroup(string groupName)
        {
            DatabaseConnectionInformation dbInfo = Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

            try
            {
                // Makes both id columns count down from -1 so rows added in memory get negative
                // ids; a seed that is already negative is kept.
                sharedDBGroupsManager.DataSet.SharedDatabaseGroups.idColumn.AutoIncrement = true;
                if (sharedDBGroupsManager.DataSet.SharedDatabaseGroups.idColumn.AutoIncrementSeed >= 0)
                {
                    sharedDBGroupsManager.DataSet.SharedDatabaseGroups.idColumn.AutoIncrementSeed = -1;
                }
                sharedDBGroupsManager.DataSet.SharedDatabaseGroups.idColumn.AutoIncrementStep = -1;

                sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails.idColumn.AutoIncrement = true;
                if (sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails.idColumn.AutoIncrementSeed >= 0)
                {
                    sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails.idColumn.AutoIncrementSeed = -1;
                }
                sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails.idColumn.AutoIncrementStep = -1;

                SharedDBGroupsDataSet.SharedDatabaseGroupsRow group = sharedDBGroupsManager.DataSet.SharedDatabaseGroups.NewSharedDatabaseGroupsRow();
                group.sharedDBGroupName = groupName;
                group.allowMultipleDatabases = false;
                
                // Same renumbering as for detail rows: starting at -1 and stepping below each
                // existing id it meets, e.g. existing ids 3 and -2 give -3.
                if (group.id > 0)
                {
                    group.Table.Columns["id"].ReadOnly = false;
                    group.id = -1;
                    foreach (var existingRow in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
                    {
                        if (group.id >= existingRow.id)
                        {
                            group.id = existingRow.id - 1;
                        }
                    }
                }
                
                sharedDBGroupsManager.DataSet.SharedDatabaseGroups.AddSharedDatabaseGroupsRow(group);

                // The group is registered under its lower-case name before UpdateGroup runs, since
                // UpdateGroup finds the group through this dictionary to attach its detail rows.
                dictSharedDBGroups[groupName.ToLower()] = group;
                UpdateGroup(groupName);    //Give the group some rows in SharedDatabaseGroupDetails
            }
            catch(Exception ex)
            {
                // On failure the dictionary entry is removed, which is what okCancel1_OkClicked
                // checks to stop; rows already added to the DataSet stay there.
                BMessageBoxWithDetails.ShowError("Error adding Shared Database Group...", ex);
                dictSharedDBGroups.Remove(groupName.ToLower());
            }
        }

        /// <summary>
        /// Save the Shared Database Groups DataSet to the database.
        /// </summary>
        private bool SaveSharedDatabaseGroup()
        {
            var provider = LorreviaProviderFactory.GetProvider(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType);

            using (LorreviaConnection conn = new LorreviaConnection(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
            {
                // All group and detail changes are written in one transaction: a failed error code
                // or an exception rolls back, shows a message and returns false; success commits
                // and returns true.
                conn.Open();

                //Update the database in a transaction
                IDbTransaction transaction = conn.BeginTransaction();
                try
                {
                    ErrorCode errorCode = this.sharedDBGroupsManager.SaveSharedDBGroups(conn, transaction);
                    if (!errorCode.Success)
                    {
                        transaction.Rollback();
                        MiscTools.DisplayError(errorCode, false, false);
                        return false;
                    }

                    transaction.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    BMessageBoxWithDetails.ShowError("Error saving shared database link settings...", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Update the "CurrentSharedDBGroupName" setting in the specified databases to refer to the
        /// specified group.
        /// </summary>
        /// <param name="groupName"></param>
        void UpdateSharedDatabaseGroups(string groupName)
        {
            // For each restored database, connects with the current settings' server and
            // credentials but the new name, and rewrites the base settings XML so
            // CurrentSharedDBGroupName names the group. An error for one database is ignored and
            // the loop moves on.
            DatabaseConnectionInformation baseConnectionInfo = Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

            foreach (DataRow row in _tableApps.Rows)
            {
                ApplicationType appType = MelveTor.Tools.DataTools.ToType<ApplicationType>(row["applicationType"]);
                string databaseNameNew = MelveTor.Tools.DataTools.ToType<string>(row["databaseNameNew"]);
                bool restoreDatabase = MelveTor.Tools.DataTools.ToType<bool>(row["restoreDatabase"]);

                if (!restoreDatabase)
                    continue;

                try
                {
                    DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(
                           baseConnectionInfo.DBType,
                           appType,
                           baseConnectionInfo.ServerName,
                           databaseNameNew,
                           baseConnectionInfo.DatabaseUser,
                           baseConnectionInfo.DatabasePassword,
                           baseConnectionInfo.DataFolder);

                    using (LorreviaConnection con = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString))
                    {
                        con.Open();
                        // Loads every settings row; only rows named BASE_SETTINGS_OBJECT_KEY with
                        // a non-empty value are changed.
                        DataTable tableAppSettings = DataTools.GetDataTable(con, null, "SELECT * FROM ApplicationSettings");
                        tableAppSettings.TableName = "ApplicationSettings";

                        // A database with no settings rows is skipped.
                        if (tableAppSettings == null || tableAppSettings.Rows.Count == 0)
                            continue;

                        foreach (DataRow appRow in tableAppSettings.Rows)
                        {
                            string name = appRow["name"].ToType<string>();
                            if (name != BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY)
                                continue;

                            string val = appRow["value"].ToType<string>();
                            if (string.IsNullOrEmpty(val))
                                continue;

                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            using (System.IO.StringReader sr = new System.IO.StringReader(val))
                            {
                                doc.Load(sr);
                                // ChildNodes[1] is taken as the root element, following the
                                // declaration at index 0; a document with only one child node is
                                // written back unchanged.
                                if (doc.ChildNodes.Count > 1)
                                {
                                    foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                                    {
                                        if (node.Name == "CurrentSharedDBGroupName")
                                        {
                                            node.InnerText = groupName;
                                            break; //Now, go on to the next row, this applicationsetting row doesn't need to be updated anymore.
                                        }
                                    }
                                }
                            }

                            //Get a string out of the XmlDoc to save back to the database.
                            using (StringWriter sw = new StringWriter())
                            {
                                // Serialises the edited document back to a string for the value
                                // column.
                                using (XmlTextWriter xwriter = new XmlTextWriter(sw))
                                {
                                    doc.WriteTo(xwriter);
                                    val = sw.ToString();
                                }
                            }
                            appRow["value"] = val;

                            using (LorreviaCommand command = new LorreviaCommand(con.DBType, string.Empty, con, null))
                            {
                                LorreviaProvider provider = con.Provider;

                                // Deletes the stored row by name, narrowed by application when
                                // that column exists, so the re-insert below replaces it instead
                                // of adding a second row.
                                string sqlDelete = "DELETE FROM ApplicationSettings WHERE " + provider.DelimitEqual("name", BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY);
                                if (tableAppSettings.Columns.Contains("application"))
                                {
                                    sqlDelete += " AND " + provider.DelimitEqual("application", appRow["application"]);
                                }

                                command.CommandText = sqlDelete;
                                command.ExecuteNonQuery();

                                // AcceptChanges then SetAdded turns the edited row into a pending
                                // insert carrying the new XML.
                                appRow.AcceptChanges();
                                appRow.SetAdded();

                            }
                        }

                        // Inserts the added rows back into ApplicationSettings, with id named as
                        // the key column.
                        MelveTor.Tools.DataSetTools.SaveDataTableToDatabase(con, null, "id", tableAppSettings);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Negative progress means the server is decompressing the zip; the bar switches to
            // marquee with a message. ReportProgress routes this handler to the thread that owns
            // the dialog.
            if (e.ProgressPercentage < 0)
            {
                this.progressDialog.UpdateMessage("Server is decompressing Zip file");
                this.progressDialog.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Restores one database from the zip through the server, with upload and percent callbacks
        /// feeding the dialog. On success, the zip comment is recorded as the last restored backup
        /// in the database settings, but only for the desktop's own application type.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;
            string databaseNameNew = MelveTor.Tools.StringTools.GetString(args[0]);
            ApplicationType applicationType = (ApplicationType)args[1];


            try
            {
                DatabaseManager databaseManager = new DatabaseManager();
                DatabaseConnectionInformation connInfoNew = new DatabaseConnectionInformation(
                    _dbInfo.DBType,
                    applicationType,
                    _dbInfo.ServerName,
                    databaseNameNew,
                    _dbInfo.DatabaseUser,
                    _dbInfo.DatabasePassword,
                    _dbInfo.DataFolder);

                var errorCode = databaseManager.RestoreDatabaseViaServer(tbFileName.Text, databaseNameNew, connInfoNew, new MelveTor.Tools.IxroZa.FtpTransferDelegate(ftpClient_OnFileUploadDataSent), new MelveTor.Data.SqlClient.PercentCompleteEventHandler(provider_PercentComplete), applicationType);

                if (_zipInfo != null && errorCode.Success)
                {
                    //Find the "current" latest database restored and update the latestDatabaseRestoredData.
                    //We can only do this for the default application type database.
                    if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == applicationType && _dbInfo.DatabaseName.ToLower() == databaseNameNew.ToLower())
                    {
                        try
                        {
                            BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                            BaseSettingsManager.Load(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                            Settings.ApplicationGlobal.ApplicationDatabaseSettings.LastDatabaseRestoredZipComment = _zipInfo;
                            BaseSettingsManager.Save(Settings.ApplicationGlobal.ApplicationDatabaseSettings);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == applicationType)
                    {
                        // Otherwise a settings object of the same runtime type is built by
                        // reflection for the newly named database, through a constructor taking a
                        // DatabaseConnectionInformation.
                        try
                        {
                            //This is a database restore of the desktop's database with a different name
                            //Have to create this settings object manually.
                            DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(
                                _dbInfo.DBType,
                                applicationType,
                                _dbInfo.ServerName,
                                databaseNameNew,
                                _dbInfo.DatabaseUser,
                                _dbInfo.DatabasePassword,
                                _dbInfo.DataFolder);
                            ApplicationDatabaseSettings applicationDatabaseSettings = (ApplicationDatabaseSettings)Activator.CreateInstance(Settings.ApplicationGlobal.ApplicationDatabaseSettings.GetType(), dbInfo);
                            BaseSettingsManager.Load(applicationDatabaseSettings);
                            applicationDatabaseSettings.LastDatabaseRestoredZipComment = _zipInfo;
                            BaseSettingsManager.Save(applicationDatabaseSettings);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // After a generic backup is restored, BLANK.ZIP in the backup folder is
                    // deleted; a missing file or any failure is ignored.
                    if (_zipInfo.IsGenericBackup)
                    {
                        try
                        {
                            System.IO.File.Delete(BackupMultipleDatabases.GetBackupFolder(ApplicationType.None) + "\\BLANK.ZIP");
                        }
                        catch { }
                    }
                }
                // Becomes the dialog's ProgressWorkerResult; an exception is wrapped in a failed
                // ErrorCode so the OK handler still gets one.
                e.Result = errorCode;
            }
            catch (Exception ex)
            {
                e.Result = new ErrorCode("An unexpected error occured during the database restore.", ex);
            }
        }

        void provider_PercentComplete(object sender, MelveTor.Data.SqlClient.PercentCompleteEventArgs e)
        {
            // Negative values go through ReportProgress so the decompressing state is shown by
            // BackgroundWorker_ProgressChanged; other values update the bar directly, naming the
            // application being restored.
            if (e.Percent < 0)
            {
                progressDialog.BackgroundWorker.ReportProgress(e.Percent);
            }
            else
            {
                this.progressDialog.ProgressObject.SetProgress(e.Percent, 100, "Restoring database backup file for '" + curApp + "'...");
            }
        }

        void ftpClient_OnFileUploadDataSent(object sender, FtpEventArgs e)
        {
            // Upload percentage from bytes, e.g. 2,500,000 of 10,000,000 bytes gives 25;
            // converting to double first avoids integer division truncating to 0.
            int currentPercent = (int)(((double)e.BytesTransferred / (double)e.TotalFileLength) * 100);
            this.progressDialog.ProgressObject.SetProgress(currentPercent, 100, "Uploading backup file...");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components before the base form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Designer-created controls; the constructor and handlers depend on InitializeComponent
        /// having created all of them.
        /// </summary>
        System.ComponentModel.IContainer components = null;
        Controls.BevelLine bevelLine1;
        Controls.Common.BLabel lbAvailableDatabases;
        Controls.Common.BLabel bLabel3;
        Controls.Common.BReadOnlyField lbCurrentServer;
        Controls.Common.BButton btnBrowse;
        public LanbeLia.Controls.Common.BTextBox tbFileName;
        Controls.Common.BLabel bLabel2;
        Controls.Common.BLabel bLabel4;
        Controls.Common.BReadOnlyField rtOriginalServer;
        Controls.Common.BReadOnlyField rtOriginalDatabase;
        Controls.Common.BWinGroupBox bWinGroupBox1;
        Controls.Common.BLabel bLabel5;
        Controls.Common.BLabel bLabel6;
        Controls.Common.BReadOnlyField rtCreatedBy;
        Controls.Common.BReadOnlyField rtCreationDate;
        Controls.Common.BLabel bLabel7;
        Controls.Common.BLabel bLabel8;
        Controls.Common.BReadOnlyField rtBackupVersion;
        Controls.Common.BReadOnlyField rtServerVersion;
        Controls.Common.BDataGridViewEdit gridApplications;
        Controls.Common.BReadOnlyField rtDatabaseVersion;
        Controls.Common.BLabel bLabel9;
        Controls.Common.BReadOnlyField rtFileNameInZip;
        Controls.Common.BLabel bLabel10;
        Controls.Common.BReadOnlyField rtSqlVersionNumber;
        Controls.Common.BLabel bLabel11;
        Controls.Common.BLabel bLabel1;
        Controls.Common.BReadOnlyField rtGeneric;
        Controls.Common.BLabel bLabel12;
        Controls.Common.BRadioButton rbDontCreateGroup;
        Controls.Common.BRadioButton rbExistingGroup;
        Controls.Common.BRadioButton rbCreateNew;
        Controls.Common.BComboBox comboSharedDatabaseGroupNames;
        BTextBox tbGroupName;
        Controls.Common.DataGridViewBCheckBoxColumn restoreDatabase;
        Controls.Common.DataGridViewBTextBoxColumn Application;
        Controls.Common.DataGridViewBTextBoxColumn DatabaseName;
        Controls.Common.DataGridViewBTextBoxColumn databaseNameNew;
        LanbeLia.Controls.OkCancel okCancel1;

        /// <summary>
        /// Builds and lays out the controls, wires okCancel1's OK click to okCancel1_OkClicked, and
        /// orders the grid columns as checkbox, application, original name and new name.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnBrowse = new LanbeLia.Controls.Common.BButton();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.rtOriginalServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtOriginalDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.rtGeneric = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel12 = new LanbeLia.Controls.Common.BLabel();
            this.rtSqlVersionNumber = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel11 = new LanbeLia.Controls.Common.BLabel();
            this.rtFileNameInZip = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel10 = new LanbeLia.Controls.Common.BLabel();
            this.rtDatabaseVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
            this.rtBackupVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.rtServerVersion = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.rtCreatedBy = new LanbeLia.Controls.Common.BReadOnlyField();
            this.rtCreationDate = new LanbeLia.Controls.Common.BReadOnlyField();
            this.gridApplications = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.rbDontCreateGroup = new LanbeLia.Controls.Common.BRadioButton();
            this.rbExistingGroup = new LanbeLia.Controls.Common.BRadioButton();
            this.rbCreateNew = new LanbeLia.Controls.Common.BRadioButton();
            this.comboSharedDatabaseGroupNames = new LanbeLia.Controls.Common.BComboBox();
            this.tbGroupName = new LanbeLia.Controls.Common.BTextBox();
            this.restoreDatabase = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.Application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.DatabaseName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.databaseNameNew = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.bWinGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(464, 485);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 9;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(14, 477);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(626, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(44, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(14, 39);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(113, 13);
            this.bLabel3.TabIndex = 4;
            this.bLabel3.Text = "Database Backup File:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(133, 10);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(609, 36);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            // 
            // tbFileName
            // 
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.Location = new System.Drawing.Point(136, 36);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(467, 21);
            this.tbFileName.TabIndex = 5;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(9, 42);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(96, 13);
            this.bLabel2.TabIndex = 12;
            this.bLabel2.Text = "Original Database:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(23, 23);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(82, 13);
            this.bLabel4.TabIndex = 10;
            this.bLabel4.Text = "Original Server:";
            this.bLabel4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtOriginalServer
            // 
            this.rtOriginalServer.AutoSize = true;
            this.rtOriginalServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalServer.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalServer.Location = new System.Drawing.Point(111, 23);
            this.rtOriginalServer.Name = "rtOriginalServer";
            this.rtOriginalServer.Size = new System.Drawing.Size(66, 13);
            this.rtOriginalServer.TabIndex = 11;
            this.rtOriginalServer.Text = "ServerName";
            this.rtOriginalServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalServer.UseMnemonic = false;
            // 
            // rtOriginalDatabase
            // 
            this.rtOriginalDatabase.AutoSize = true;
            this.rtOriginalDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtOriginalDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtOriginalDatabase.ForeColor = System.Drawing.Color.Navy;
            this.rtOriginalDatabase.Location = new System.Drawing.Point(111, 42);
            this.rtOriginalDatabase.Name = "rtOriginalDatabase";
            this.rtOriginalDatabase.Size = new System.Drawing.Size(122, 13);
            this.rtOriginalDatabase.TabIndex = 13;
            this.rtOriginalDatabase.Text = "City of Examples (2007)";
            this.rtOriginalDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtOriginalDatabase.UseMnemonic = false;
            // 
            // bWinGroupBox1
            // 
            this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bWinGroupBox1.Controls.Add(this.rtGeneric);
            this.bWinGroupBox1.Controls.Add(this.bLabel12);
            this.bWinGroupBox1.Controls.Add(this.rtSqlVersionNumber);
            this.bWinGroupBox1.Controls.Add(this.bLabel11);
            this.bWinGroupBox1.Controls.Add(this.rtFileNameInZip);
            this.bWinGroupBox1.Controls.Add(this.bLabel10);
            this.bWinGroupBox1.Controls.Add(this.rtDatabaseVersion);
            this.bWinGroupBox1.Controls.Add(this.bLabel9);
            this.bWinGroupBox1.Controls.Add(this.rtBackupVersion);
            this.bWinGroupBox1.Controls.Add(this.rtServerVersion);
            this.bWinGroupBox1.Controls.Add(this.bLabel8);
            this.bWinGroupBox1.Controls.Add(this.bLabel5);
            this.bWinGroupBox1.Controls.Add(this.bLabel7);
            this.bWinGroupBox1.Controls.Add(this.bLabel6);
            this.bWinGroupBox1.Controls.Add(this.rtCreatedBy);
            this.bWinGroupBox1.Controls.Add(this.rtCreationDate);
            this.bWinGroupBox1.Controls.Add(this.bLabel4);
            this.bWinGroupBox1.Controls.Add(this.bLabel2);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalDatabase);
            this.bWinGroupBox1.Controls.Add(this.rtOriginalServer);
            this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bWinGroupBox1.Location = new System.Drawing.Point(14, 309);
            this.bWinGroupBox1.Name = "bWinGroupBox1";
            this.bWinGroupBox1.Size = new System.Drawing.Size(626, 162);
            this.bWinGroupBox1.TabIndex = 14;
            this.bWinGroupBox1.TabStop = false;
            this.bWinGroupBox1.Text = "Information On Selected Application In Backup";
            // 
            // rtGeneric
            // 
            this.rtGeneric.AssociatedLabel = this.bLabel12;
            this.rtGeneric.AutoSize = true;
            this.rtGeneric.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtGeneric.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtGeneric.ForeColor = System.Drawing.Color.Navy;
            this.rtGeneric.Location = new System.Drawing.Point(449, 61);
            this.rtGeneric.Name = "rtGeneric";
            this.rtGeneric.Size = new System.Drawing.Size(88, 13);
            this.rtGeneric.TabIndex = 34;
            this.rtGeneric.Text = "bReadOnlyField1";
            this.rtGeneric.UseMnemonic = false;
            // 
            // bLabel12
            // 
            this.bLabel12.AssociatedControl = this.rtServerVersion;
            this.bLabel12.AutoSize = true;
            this.bLabel12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel12.Location = new System.Drawing.Point(374, 61);
            this.bLabel12.Name = "bLabel12";
            this.bLabel12.Size = new System.Drawing.Size(69, 13);
            this.bLabel12.TabIndex = 33;
            this.bLabel12.Text = "SQL Generic:";
            this.bLabel12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtSqlVersionNumber
            // 
            this.rtSqlVersionNumber.AssociatedLabel = this.bLabel11;
            this.rtSqlVersionNumber.AutoSize = true;
            this.rtSqlVersionNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtSqlVersionNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSqlVersionNumber.ForeColor = System.Drawing.Color.Navy;
            this.rtSqlVersionNumber.Location = new System.Drawing.Point(111, 137);
            this.rtSqlVersionNumber.Name = "rtSqlVersionNumber";
            this.rtSqlVersionNumber.Size = new System.Drawing.Size(88, 13);
            this.rtSqlVersionNumber.TabIndex = 32;
            this.rtSqlVersionNumber.Text = "bReadOnlyField2";
            this.rtSqlVersionNumber.UseMnemonic = false;
            // 
            // bLabel11
            // 
            this.bLabel11.AssociatedControl = this.rtSqlVersionNumber;
            this.bLabel11.AutoSize = true;
            this.bLabel11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel11.Location = new System.Drawing.Point(26, 137);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new System.Drawing.Size(79, 13);
            this.bLabel11.TabIndex = 31;
            this.bLabel11.Text = "SQL Version #:";
            this.bLabel11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtFileNameInZip
            // 
            this.rtFileNameInZip.AutoSize = true;
            this.rtFileNameInZip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtFileNameInZip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtFileNameInZip.ForeColor = System.Drawing.Color.Navy;
            this.rtFileNameInZip.Location = new System.Drawing.Point(111, 118);
            this.rtFileNameInZip.Name = "rtFileNameInZip";
            this.rtFileNameInZip.Size = new System.Drawing.Size(122, 13);
            this.rtFileNameInZip.TabIndex = 30;
            this.rtFileNameInZip.Text = "City of Examples (2007)";
            this.rtFileNameInZip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtFileNameInZip.UseMnemonic = false;
            // 
            // bLabel10
            // 
            this.bLabel10.AutoSize = true;
            this.bLabel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel10.Location = new System.Drawing.Point(48, 118);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new System.Drawing.Size(57, 13);
            this.bLabel10.TabIndex = 29;
            this.bLabel10.Text = "File Name:";
            this.bLabel10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtDatabaseVersion
            // 
            this.rtDatabaseVersion.AssociatedLabel = this.bLabel9;
            this.rtDatabaseVersion.AutoSize = true;
            this.rtDatabaseVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtDatabaseVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtDatabaseVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtDatabaseVersion.Location = new System.Drawing.Point(111, 61);
            this.rtDatabaseVersion.Name = "rtDatabaseVersion";
            this.rtDatabaseVersion.Size = new System.Drawing.Size(88, 13);
            this.rtDatabaseVersion.TabIndex = 28;
            this.rtDatabaseVersion.Text = "bReadOnlyField2";
            this.rtDatabaseVersion.UseMnemonic = false;
            // 
            // bLabel9
            // 
            this.bLabel9.AssociatedControl = this.rtDatabaseVersion;
            this.bLabel9.AutoSize = true;
            this.bLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel9.Location = new System.Drawing.Point(10, 61);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new System.Drawing.Size(95, 13);
            this.bLabel9.TabIndex = 26;
            this.bLabel9.Text = "Database Version:";
            this.bLabel9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtBackupVersion
            // 
            this.rtBackupVersion.AssociatedLabel = this.bLabel8;
            this.rtBackupVersion.AutoSize = true;
            this.rtBackupVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtBackupVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBackupVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtBackupVersion.Location = new System.Drawing.Point(449, 23);
            this.rtBackupVersion.Name = "rtBackupVersion";
            this.rtBackupVersion.Size = new System.Drawing.Size(88, 13);
            this.rtBackupVersion.TabIndex = 24;
            this.rtBackupVersion.Text = "bReadOnlyField2";
            this.rtBackupVersion.UseMnemonic = false;
            // 
            // bLabel8
            // 
            this.bLabel8.AssociatedControl = this.rtBackupVersion;
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(338, 23);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(105, 13);
            this.bLabel8.TabIndex = 20;
            this.bLabel8.Text = "Backup SQL Version:";
            this.bLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtServerVersion
            // 
            this.rtServerVersion.AssociatedLabel = this.bLabel7;
            this.rtServerVersion.AutoSize = true;
            this.rtServerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtServerVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtServerVersion.ForeColor = System.Drawing.Color.Navy;
            this.rtServerVersion.Location = new System.Drawing.Point(449, 42);
            this.rtServerVersion.Name = "rtServerVersion";
            this.rtServerVersion.Size = new System.Drawing.Size(88, 13);
            this.rtServerVersion.TabIndex = 23;
            this.rtServerVersion.Text = "bReadOnlyField1";
            this.rtServerVersion.UseMnemonic = false;
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(27, 80);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(78, 13);
            this.bLabel5.TabIndex = 14;
            this.bLabel5.Text = "Creation Date:";
            this.bLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = this.rtServerVersion;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(340, 42);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(103, 13);
            this.bLabel7.TabIndex = 18;
            this.bLabel7.Text = "Server SQL Version:";
            this.bLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(40, 99);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(65, 13);
            this.bLabel6.TabIndex = 16;
            this.bLabel6.Text = "Created By:";
            this.bLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtCreatedBy
            // 
            this.rtCreatedBy.AutoSize = true;
            this.rtCreatedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreatedBy.ForeColor = System.Drawing.Color.Navy;
            this.rtCreatedBy.Location = new System.Drawing.Point(111, 99);
            this.rtCreatedBy.Name = "rtCreatedBy";
            this.rtCreatedBy.Size = new System.Drawing.Size(122, 13);
            this.rtCreatedBy.TabIndex = 17;
            this.rtCreatedBy.Text = "City of Examples (2007)";
            this.rtCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreatedBy.UseMnemonic = false;
            // 
            // rtCreationDate
            // 
            this.rtCreationDate.AutoSize = true;
            this.rtCreationDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtCreationDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtCreationDate.ForeColor = System.Drawing.Color.Navy;
            this.rtCreationDate.Location = new System.Drawing.Point(111, 80);
            this.rtCreationDate.Name = "rtCreationDate";
            this.rtCreationDate.Size = new System.Drawing.Size(66, 13);
            this.rtCreationDate.TabIndex = 15;
            this.rtCreationDate.Text = "ServerName";
            this.rtCreationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtCreationDate.UseMnemonic = false;
            // 
            // gridApplications
            // 
            this.gridApplications.AllowUserToAddRows = false;
            this.gridApplications.AllowUserToDeleteRows = false;
            this.gridApplications.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.restoreDatabase,
            this.Application,
            this.DatabaseName,
            this.databaseNameNew});
            this.gridApplications.EnableHeadersVisualStyles = false;
            this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridApplications.GridColor = System.Drawing.Color.Silver;
            this.gridApplications.Location = new System.Drawing.Point(20, 114);
            this.gridApplications.MultiSelect = false;
            this.gridApplications.Name = "gridApplications";
            this.gridApplications.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            this.gridApplications.RowTemplate.Height = 18;
            this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridApplications.ShowDeleteRowButton = false;
            this.gridApplications.ShowNewRowString = false;
            this.gridApplications.Size = new System.Drawing.Size(620, 189);
            this.gridApplications.TabIndex = 15;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(24, 95);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(177, 13);
            this.bLabel1.TabIndex = 16;
            this.bLabel1.Text = "Application Backups In Zip File";
            // 
            // rbDontCreateGroup
            // 
            this.rbDontCreateGroup.AutoSize = true;
            this.rbDontCreateGroup.BackColor = System.Drawing.Color.Transparent;
            this.rbDontCreateGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDontCreateGroup.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbDontCreateGroup.Location = new System.Drawing.Point(20, 64);
            this.rbDontCreateGroup.Name = "rbDontCreateGroup";
            this.rbDontCreateGroup.ReadOnly = false;
            this.rbDontCreateGroup.SelectedValue = null;
            this.rbDontCreateGroup.Size = new System.Drawing.Size(119, 17);
            this.rbDontCreateGroup.TabIndex = 17;
            this.rbDontCreateGroup.TabStop = true;
            this.rbDontCreateGroup.Text = "Don\'t Add To Group";
            this.rbDontCreateGroup.UseVisualStyleBackColor = false;
            this.rbDontCreateGroup.Value = "Don\'t Add To Group";
            // 
            // rbExistingGroup
            // 
            this.rbExistingGroup.AutoSize = true;
            this.rbExistingGroup.BackColor = System.Drawing.Color.Transparent;
            this.rbExistingGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExistingGroup.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExistingGroup.Location = new System.Drawing.Point(203, 64);
            this.rbExistingGroup.Name = "rbExistingGroup";
            this.rbExistingGroup.ReadOnly = false;
            this.rbExistingGroup.SelectedValue = null;
            this.rbExistingGroup.Size = new System.Drawing.Size(131, 17);
            this.rbExistingGroup.TabIndex = 18;
            this.rbExistingGroup.TabStop = true;
            this.rbExistingGroup.Text = "Add To Existing Group";
            this.rbExistingGroup.UseVisualStyleBackColor = false;
            this.rbExistingGroup.Value = "bRadioButton1";
            // 
            // rbCreateNew
            // 
            this.rbCreateNew.AutoSize = true;
            this.rbCreateNew.BackColor = System.Drawing.Color.Transparent;
            this.rbCreateNew.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCreateNew.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbCreateNew.Location = new System.Drawing.Point(442, 64);
            this.rbCreateNew.Name = "rbCreateNew";
            this.rbCreateNew.ReadOnly = false;
            this.rbCreateNew.SelectedValue = null;
            this.rbCreateNew.Size = new System.Drawing.Size(114, 17);
            this.rbCreateNew.TabIndex = 19;
            this.rbCreateNew.TabStop = true;
            this.rbCreateNew.Text = "Create New Group";
            this.rbCreateNew.UseVisualStyleBackColor = false;
            this.rbCreateNew.Value = "bRadioButton1";
            // 
            // comboSharedDatabaseGroupNames
            // 
            this.comboSharedDatabaseGroupNames.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.comboSharedDatabaseGroupNames.DropDownHeight = 300;
            this.comboSharedDatabaseGroupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboSharedDatabaseGroupNames.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSharedDatabaseGroupNames.ForeColor = System.Drawing.Color.Green;
            this.comboSharedDatabaseGroupNames.FormattingEnabled = true;
            this.comboSharedDatabaseGroupNames.IntegralHeight = false;
            this.comboSharedDatabaseGroupNames.Location = new System.Drawing.Point(222, 87);
            this.comboSharedDatabaseGroupNames.Name = "comboSharedDatabaseGroupNames";
            this.comboSharedDatabaseGroupNames.Size = new System.Drawing.Size(207, 21);
            this.comboSharedDatabaseGroupNames.TabIndex = 20;
            // 
            // tbGroupName
            // 
            this.tbGroupName.BackColor = System.Drawing.SystemColors.Window;
            this.tbGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbGroupName.ForeColor = System.Drawing.Color.Maroon;
            this.tbGroupName.Location = new System.Drawing.Point(460, 87);
            this.tbGroupName.Name = "tbGroupName";
            this.tbGroupName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbGroupName.Size = new System.Drawing.Size(180, 21);
            this.tbGroupName.TabIndex = 21;
            // 
            // restoreDatabase
            // 
            this.restoreDatabase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.restoreDatabase.HeaderText = "";
            this.restoreDatabase.Name = "restoreDatabase";
            this.restoreDatabase.Width = 30;
            // 
            // Application
            // 
            this.Application.HeaderText = "Application";
            this.Application.Name = "Application";
            // 
            // DatabaseName
            // 
            this.DatabaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DatabaseName.HeaderText = "Original Database Name";
            this.DatabaseName.Name = "DatabaseName";
            // 
            // databaseNameNew
            // 
            this.databaseNameNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.databaseNameNew.HeaderText = "New Database Name";
            this.databaseNameNew.Name = "databaseNameNew";
            // 
            // RestoreDatabaseGroupBackupUtilityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSyncApplicationSettings = true;
            this.ClientSize = new System.Drawing.Size(652, 522);
            this.Controls.Add(this.tbGroupName);
            this.Controls.Add(this.comboSharedDatabaseGroupNames);
            this.Controls.Add(this.rbCreateNew);
            this.Controls.Add(this.rbExistingGroup);
            this.Controls.Add(this.rbDontCreateGroup);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.gridApplications);
            this.Controls.Add(this.bWinGroupBox1);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "RestoreDatabaseGroupBackupUtilityForm";
            this.Text = "Restore Database Group Backup";
            this.bWinGroupBox1.ResumeLayout(false);
            this.bWinGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
