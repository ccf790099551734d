/*
 * Restores a database on the connected server from a backup file, which is a zip export or, in
 * .bak mode, a .bak file. The constructor fills the form, starts a background worker that lists
 * the server's databases, picks a default backup path from the saved user settings, and reads the
 * zip comment to show where and by whom the backup was made, plus any version warning. The OK
 * handler runs its checks in order (security, backup folder access, file, destination name, zip
 * metadata and versions) and then runs the restore inside a ProgressDialog whose DoWork handler
 * calls DatabaseManager and writes the zip info into the restored database's settings. After
 * success it saves the last backup folder, records the restored name, calls the OnDatabaseRestored
 * hook and may offer to make the restored database active. Subclasses steer this through
 * PromptToSwitchActiveDb, ParseZipFileMetadata and OnDatabaseRestored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Dialog.Internal;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;
using static MelveTor.Tools.IxroZa;
using MelveTor.Tools.ZipTools;
using LanbeLia.Settings;
using LanbeLia.Security;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Controls;
using LanbeLia.UserInterface;


namespace LanbeLia.Database
{
    public partial class RestoreDatabase : BRALANORForm
    {
        /// <summary>
        /// Created anew on each OK click that reaches the restore step; the DoWork, ProgressChanged
        /// and progress callbacks all reach the dialog through this field.
        /// </summary>
        ProgressDialog progressDialog;

        /// <summary>
        /// Connection details passed to the constructor, supplying the server, credentials,
        /// database type and application type used by every query, check and restore in this class.
        /// </summary>
        private DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// Name to preselect in the existing-database list once it loads: the selectedDB argument,
        /// or the current database when that argument is empty.
        /// </summary>
        string initialDB = string.Empty;
        /// <summary>
        /// Empty until the background list load completes, so the duplicate-name check in the OK
        /// handler compares against no names if OK is pressed before then.
        /// </summary>
        List<string> _ListDatabases = new List<string>();
        private string _RestoredDatabaseName = string.Empty;

        /// <summary>
        /// When true the dialog works with .bak files: the browse filter and extension check switch
        /// to .bak and zip metadata is never read.
        /// </summary>
        private bool restoreBakFile = false;
        /// <summary>
        /// Set to true only after a successful restore when the user agrees to make the restored
        /// database active.
        /// </summary>
        private bool _DatabaseChanged = false;
        /// <summary>
        /// Filled only by the OK handler's metadata step and read by DoWork;
        /// UpdateDatabaseZipInformation keeps its parsed copy in local variables and never sets
        /// this field.
        /// </summary>
        private ZipCommentInfo _zipInfo = null;

        #region Properties

        /// <summary>
        /// Returns the list object currently held; after loading it is the list produced by the
        /// worker, not the one created at field initialization.
        /// </summary>
        public List<string> ListDatabases
        {
            get { return _ListDatabases; }
        }

        /// <summary>
        /// True when the user chose to restore into a new database named in the text box rather
        /// than over one picked from the list.
        /// </summary>
        public bool CreateNewDatabase
        {
            get { return rbNewDatabase.Checked; }
        }

        /// <summary>
        /// Set by the OK handler to the target name once the restore has succeeded; the setter
        /// ignores assignments of the current value.
        /// </summary>
        public string RestoredDatabaseName
        {
            get { return _RestoredDatabaseName; }
            set
            {
                if (_RestoredDatabaseName == value) return;
                _RestoredDatabaseName = value;
            }
        }

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether the active database was
        /// switched.
        /// </summary>
        public bool DatabaseChanged
        {
            get { return _DatabaseChanged; }
            set
            {
                if (_DatabaseChanged == value) return;
                _DatabaseChanged = value;
            }
        }
        
        /// <summary>
        /// Gets the full patth to the database export zip file
        /// </summary>
        public string FileName
        {
            // Raw text box content; it is trimmed only when the text box commits its value.
            get { return tbFileName.Text; }
        }

        /// <summary>
        /// Gets the content information read from the database export zip file
        /// </summary>
        public ZipCommentInfo ZipInfo
        {
            // Stays null in .bak mode, when ParseZipFileMetadata is false, or until OK has been
            // clicked and the zip comment parsed.
            get { return _zipInfo; }
        }

        /// <summary>
        /// When false, a successful restore closes the dialog with OK at once, with no success
        /// message and no offer to switch databases.
        /// </summary>
        protected virtual bool PromptToSwitchActiveDb
        {
            get { return true; }
        }

        /// <summary>
        /// When false, the OK handler skips reading the zip comment and every version check, so
        /// _zipInfo stays null and DoWork saves no comment into settings.
        /// </summary>
        protected virtual bool ParseZipFileMetadata
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreDatabase"/> class.
        /// </summary>
        public RestoreDatabase()
        {
            // Runs only the designer setup; no connection info, handlers, worker or defaults are
            // set, so _dbInfo stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreDatabase"/> class.
        /// </summary>
        /// <param name="dbInfo">The db info.</param>
        public RestoreDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, string selectedDB, bool restoreBakFile) : base(true)
        {
            _dbInfo = dbInfo;
            // Stored before any other setup because the metadata refresh at the end of the
            // constructor and the browse handler both branch on it.
            this.restoreBakFile = restoreBakFile;
            InitializeComponent();
            // Suggests file system paths while the user types a backup path.
            tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystem;
            // The browse button is wired here rather than in the designer file, so only this
            // constructor enables it.
            btnBrowse.Click += new EventHandler(btnBrowse_Click);

            lbCurrentServer.Text = _dbInfo.ServerName;
            lbActiveDatabase.Text = _dbInfo.DatabaseName;

            // The database list is fetched off the UI thread; its completion handler fills the
            // combo box and may override the radio button defaults set below.
            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += new DoWorkEventHandler(worker_LoadDatabaseArray);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
            worker.RunWorkerAsync();

            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                // A failure to load saved settings is ignored; the folder fallback below still
                // applies.
                try
                {
                    BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
                }
                catch (Exception) { }

                // A missing or deleted last backup folder is replaced with the user's Personal
                // folder, so the default path below always points into an existing folder when
                // settings exist.
                if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation) || 
                    !System.IO.Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
                {
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                if (!string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation) &&
                    System.IO.Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
                {
                    // Default file name, for example "DatabaseBackup.zip" inside the last backup
                    // folder; the same zip name is used in .bak mode.
                    tbFileName.Text = System.IO.Path.Combine(ApplicationGlobal.UserApplicationSettings.LastBackupLocation, "DatabaseBackup.zip");
                }
                else
                {
                    tbFileName.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DatabaseBackup.zip");
                }
            }
            else
            {
                tbFileName.Text = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DatabaseBackup.zip");
            }
            

            // Restoring over an existing database is the default choice.
            rbExitingDB.Checked = true;
            rbNewDatabase.Checked = false;
            // These bindings keep the list enabled only while the existing-database option is
            // checked and the name box enabled only while the new-database option is checked.
            comboExistingDatabases.DataBindings.Add("Enabled", rbExitingDB, "Checked");
            tbRestoreDatabaseTo.DataBindings.Add("Enabled", rbNewDatabase, "Checked");
            // Caps typed names at the length DatabaseManager allows for database names.
            tbRestoreDatabaseTo.MaxLength = DatabaseManager.MAX_DBNAME_LENGTH;

            // An explicit selection wins over the connection's current database as the name to
            // preselect.
            if (!string.IsNullOrEmpty(selectedDB))
            {
                initialDB = selectedDB;
            }
            else
            {
                initialDB = _dbInfo.DatabaseName;
            }
            // Validates and trims the backup path whenever a control commits its value.
            this.CommitControlData += RestoreDatabase_CommitControlData;

            // Shows metadata for the default file straight away; when that file does not exist the
            // panel shows "<Unknown>".
            UpdateDatabaseZipInformation();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreDatabase"/> class.
        /// </summary>
        /// <param name="dbInfo">The db info.</param>
        public RestoreDatabase(DatabaseConnectionInformation dbInfo) : this(dbInfo, string.Empty, false) { }


        /// <summary>
        /// Called after a successful restore and after the backup folder is saved, but before any
        /// prompt to switch databases; subclasses can react to the restore here.
        /// </summary>
        protected virtual void OnDatabaseRestored()
        {
        }

        /// <summary>
        /// Refreshes the backup information panel from the file named in the text box, showing
        /// placeholders when no metadata for this application can be read.
        /// </summary>
        private void UpdateDatabaseZipInformation()
        {
            ZipCommentInfo ri = null;
            ZipCommentAppInfo ai = null;
            // In .bak mode nothing is read, so ai stays null and the panel always shows
            // placeholders.
            if (!restoreBakFile)
            {
                try
                {
                    if (!string.IsNullOrEmpty(tbFileName.Text) && System.IO.File.Exists(tbFileName.Text))
                    {
                        // The file's own folder is passed as the second argument; only the zip
                        // comment is read here.
                        using (UnZipper unzipper = new UnZipper(tbFileName.Text, System.IO.Path.GetDirectoryName(tbFileName.Text)))
                        {
                            ri = ZipCommentInfo.ConvertFromXml(unzipper.ZipComment);
                            if (ri != null)
                            {
                                // Looks up the entry for this connection's application type; a zip
                                // without one is treated like a file without metadata.
                                ai = ri.GetAppInfo(_dbInfo.ApplicationType);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    
                }
            }

            // No usable metadata: all version fields and the mismatch label are hidden and the
            // four detail fields show "<Unknown>".
            if (ai == null)
            {
                rtMisMatch.Visible = false;
                rtServerVersion.Visible = false;
                rtBackupVersion.Visible = false;
                rtBackupVersion.AssociatedLabel.Visible = false;
                rtServerVersion.AssociatedLabel.Visible = false;

                rtCreatedBy.Text = "<Unknown>";
                rtCreationDate.Text = "<Unknown>";
                rtOriginalDatabase.Text = "<Unknown>";
                rtOriginalServer.Text = "<Unknown>";

            }
            else
            {

                rtCreatedBy.Text = ri.UserWhoCreatedZip;
                // Formats the date as month/day/year with 12-hour time and AM/PM.
                rtCreationDate.Text = ri.ZipDate.ToString("MM/dd/yyyy hh:mm tt");
                rtOriginalDatabase.Text = ai.DatabaseName;
                rtOriginalServer.Text = ai.SqlServerName;
                bool show = false;
                int majorVersionServer, majorVersionZip;
                // Queries the live server and compares major versions; for example server
                // "15.0..." against backup "14.0..." gives 15 and 14, so the warning and both
                // version names are shown.
                if (GetDatabaseVersions(_dbInfo, ai, out majorVersionServer, out majorVersionZip))
                {
                    if (majorVersionServer != majorVersionZip)
                    {
                        show = true;
                        rtServerVersion.Text = GetSqlServerVersion(majorVersionServer);
                        rtBackupVersion.Text = GetSqlServerVersion(majorVersionZip);
                    }
                }
                // A generic backup always shows the panel and turns the fields into an
                // application-version comparison, replacing any server version text written just
                // above.
                if (ri.IsGenericBackup)
                {
                    show = true;
                    rtMisMatch.Text = "Generic SQL Backup";
                    rtBackupVersion.AssociatedLabel.Text = "Backup Version:";
                    // Shows the backup's application database version as major.minor, for example
                    // 5.3.
                    rtBackupVersion.Text = ai.DatabaseVersionMajor.ToString() + "." + ai.DatabaseVersionMinor.ToString();
                    rtServerVersion.AssociatedLabel.Text = "App Version:";
                    MelveTor.DataBase.SchemaUpdateManager manager = ApplicationGlobal.MainForm.Startup.GetSchemaUpdateManager(ApplicationGlobal.DatabaseSettings.ConnectionInformation);

                    // When no schema update manager is returned these stay 0 and the App Version
                    // field keeps whatever text it had before.
                    long maxMajor = 0;
                    long maxMinor = 0;
                    bool isOverridden = false;
                    if (manager != null)
                    {
                        manager.GetHighestSupportedApplicationVersion(0, 0, ref maxMajor, ref maxMinor, ref isOverridden);
                        rtServerVersion.Text = maxMajor.ToString() + "." + maxMinor.ToString();
                        // The supported version turns red when the backup is newer: a supported
                        // 5.2 against a backup of 5.3 matches the second test (same major, 2 < 3).
                        if (maxMajor < ai.DatabaseVersionMajor || (maxMajor == ai.DatabaseVersionMajor && maxMinor < ai.DatabaseVersionMinor))
                        {
                            rtServerVersion.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            rtServerVersion.ForeColor = rtBackupVersion.ForeColor;
                        }
                    }
                }
                else
                {
                    // Restores the labels, mismatch text and colour that an earlier generic backup
                    // may have changed while the dialog stayed open.
                    rtServerVersion.AssociatedLabel.Text = "Server Version:";
                    rtBackupVersion.AssociatedLabel.Text = "Backup Version:";
                    rtMisMatch.Text = "Backup SQL Version Does Not Match Server SQL Version";
                    rtServerVersion.ForeColor = rtBackupVersion.ForeColor;
                }

                // The five version controls share one visibility flag, so they appear or hide
                // together.
                rtBackupVersion.AssociatedLabel.Visible = show;
                rtServerVersion.AssociatedLabel.Visible = show;
                rtMisMatch.Visible = show;
                rtServerVersion.Visible = show;
                rtBackupVersion.Visible = show;
            }
        }

        /// <summary>
        /// Runs the base commit handling first, then normalizes the new-database name.
        /// </summary>
        protected internal override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            if (control == tbRestoreDatabaseTo)
            {
                // Dots become hyphens, so "Sales.2024" is committed as "Sales-2024".
                tbRestoreDatabaseTo.Text = tbRestoreDatabaseTo.Text.Replace('.', '-');
            }

        }


        /// <summary>
        /// Runs on the worker thread: asks the provider for this server's databases with the
        /// dialog's credentials and hands the list back as the result.
        /// </summary>
        private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
        {
            MelveTor.Data.SqlClient.LorreviaProvider sqlProvider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
            e.Result = sqlProvider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
        }

        /// <summary>
        /// Runs when the database list load finishes: fills the combo box and selects the entry
        /// matching initialDB, falling back to New Database mode when there is no match.
        /// </summary>
        private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error or a null result the list and combo box stay empty and the radio buttons
            // keep their defaults.
            if (e.Error == null && e.Result != null)
            {
                _ListDatabases = (List<String>)e.Result;
                foreach (String db in ListDatabases)
                {
                    comboExistingDatabases.Items.Add(db);
                    // Matching ignores case, so an initialDB of "payroll" selects a listed
                    // "Payroll"; with duplicates the last match wins.
                    if (!string.IsNullOrEmpty(initialDB) && initialDB.Equals(db, StringComparison.InvariantCultureIgnoreCase))
                        comboExistingDatabases.SelectedIndex = comboExistingDatabases.Items.Count - 1;
                }
                // No match: the first entry is preselected if any exist, but the dialog switches
                // to New Database mode.
                if (comboExistingDatabases.SelectedIndex == -1)
                {
                    if (comboExistingDatabases.ItemCount > 0) comboExistingDatabases.SelectedIndex = 0;
                    rbExitingDB.Checked = false;
                    rbNewDatabase.Checked = true;
                }
            }
        }

        /// <summary>
        /// Lets the user pick a backup file, reopening the file dialog until the extension fits the
        /// mode, then refreshes the metadata panel.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string initialFolder = string.Empty;
            string file = tbFileName.Text;
            // The trailing backslash makes GetDirectoryName return the Personal folder itself
            // rather than its parent.
            if (string.IsNullOrEmpty(file)) file = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
            try
            {
                // GetDirectoryName can throw on a malformed path, for example one with characters
                // that are invalid in paths; the catch falls back to the Personal folder.
                initialFolder = System.IO.Path.GetDirectoryName(file);
            }
            catch
            {
                initialFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\"; 
            }

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Title = "Select file to restore";
                if (restoreBakFile)
                    dlg.Filter = "Backup Files (*.bak)|*.bak";
                else
                    dlg.Filter = "Export Files (*.zip)|*.zip";
                dlg.FilterIndex = 0;
                dlg.RestoreDirectory = true;
                dlg.InitialDirectory = initialFolder;
                // Starting with an empty name makes the loop below show the dialog at least once,
                // since "" fails the extension test.
                dlg.FileName = "";
            

                // The message appears only from the second pass, after the user picked a file with
                // the wrong extension; cancelling at any pass returns with the text box and panel
                // unchanged.
                bool firstPass = true;
                while (!IsValidBackupFile(dlg.FileName))
                {
                    if (!firstPass)
                    {
                        LanbeLia.UserInterface.BMessageBox.Show("Please select a valid zip file to restore.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    firstPass = false;
                    if (dlg.ShowDialog() != DialogResult.OK) return;

                }

                // The chosen path goes through ControlManager rather than a direct Text
                // assignment.
                ControlManager.SetValue(tbFileName, dlg.FileName);
            }
            UpdateDatabaseZipInformation();
        }

        /// <summary>
        /// Checks only the extension, ignoring case, for .bak or .zip depending on the mode;
        /// "BACKUP.ZIP" passes and the file need not exist.
        /// </summary>
        private bool IsValidBackupFile(string fileName)
        {
            if (restoreBakFile)
            {
                return fileName.EndsWith(".bak", StringComparison.InvariantCultureIgnoreCase);
            }
            else
            {
                return fileName.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Handles the commit event: validates the committed backup path and refreshes the metadata
        /// panel when it is empty or has the right extension.
        /// </summary>
        private void RestoreDatabase_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // An unchanged value needs no validation or refresh.
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control))) return;
            // Also catches commits from child controls of the file name text box.
            if(control == tbFileName || control.Parent == tbFileName)
            {
                tbFileName.Text = tbFileName.Text.Trim();
                // Reads the committed value separately from the Text property and trims it before
                // testing.
                string s = DataTools.ToType<string>(ControlManager.GetValue(control)).Trim();
                // An empty value passes. Anything else not ending in the mode's extension (.bak or
                // .zip) cancels the commit and shows a tip.
                if (!string.IsNullOrEmpty(s) && !IsValidBackupFile(s))
                {
                    e.Cancel = true;
                    string text = string.Format("File: {0} is not a valid zip file.", s);
                    string title = "Invalid file selection";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(control, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                }
                else
                {
                    // Runs for an empty path too, which then shows placeholders because no file
                    // exists.
                    UpdateDatabaseZipInformation();
                }
                
            }
        }

        /// <summary>
        /// Validates the choices, asks for confirmation, runs the restore and decides whether the
        /// dialog closes; every early return leaves it open.
        /// </summary>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Resetting to None keeps the form open on each early return; only the two success
            // paths below set OK.
            DialogResult = DialogResult.None;

            if (ApplicationGlobal.User != null)
            {
                // The access check runs only when a user is logged in.
                if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true)) return;
            }
            
            // The backup folder for the Desktop application type must exist before any restore is
            // tried.
            string mailboxdir = BackupMultipleDatabases.GetBackupFolder(MelveTor.ApplicationType.Desktop);
            if (!System.IO.Directory.Exists(mailboxdir))
            {
                string message = string.Format("An error occurred accessing the net common folder '{0}' and a database may not be restored at this time.", mailboxdir);
                CommonFolderAccessErrorForm.ShowErrorMessage(message, "Error");
                return;
            }
            try
            {
                //Check for permissions to delete files in the backup folder
                ErrorCode ce = BackupMultipleDatabases.ServerAndUserHasAccessToBackupDirectory(_dbInfo);
                if (!ce.Success)
                {
                    string message = "You may not restore a database at this time.\n\n" + ce.Message;
                    CommonFolderAccessErrorForm.ShowErrorMessage(message, "Error");
                    return;
                }
            }
            catch (Exception) { }

            // The file must exist even though typed and browsed paths were only checked by
            // extension.
            if (!System.IO.File.Exists(tbFileName.Text))
            {
                string message = string.Format("The file '{0}' does not exist.  You must select a valid database backup to restore.", tbFileName.Text);
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
                return;
            }

            string dbname;
            if (rbNewDatabase.Checked)
            {
                // Trimmed, so "  Sales " is validated and restored as "Sales".
                dbname = tbRestoreDatabaseTo.Text.Trim();
                if (string.IsNullOrEmpty(dbname))
                {
                    string text = "You must enter a name for database you wish to restore.";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbRestoreDatabaseTo, BalloonTipType.MessageBalloon, "Error", text, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    return;
                }

                if (!DataTools.IsValidDbName(dbname))
                {
                    string text = "Invalid characters found in database name.  Only alphanumeric characters, ' ' and '-' are allowed.";
                    BalloonTip tip = BalloonTip.GetBallonTip();
                    tip.Format(tbRestoreDatabaseTo, BalloonTipType.MessageBalloon, "Error", text, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    tip.Show();
                    return;
                }

                // Compares lower-cased, trimmed list names with the lower-cased target; Yes
                // carries on to the restore, while No or Cancel leaves the dialog open.
                foreach (string db in ListDatabases)
                {
                    if (db.ToLower().Trim() == dbname.ToLower())
                    {
                        DialogResult result = BMessageBox.Show(string.Format("The database '{0}' already exists.  Do you wish to overwrite it?", dbname), "Database Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;
                    }
                }
            }
            else
            {
                // Restoring over an existing database needs a selection and always asks for
                // confirmation, because its data will be lost.
                if (comboExistingDatabases.SelectedItem == null)
                {
                    BMessageBox.ShowError("You must select a database to restore to.");
                    return;
                }
                dbname = comboExistingDatabases.SelectedItem.ToString();
                DialogResult result = BMessageBox.Show(string.Format("The database '{0}' will be overwritten and existing data will be lost.  Do you wish to continue?", dbname), "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result != DialogResult.Yes) return;
            }

            // Zip metadata checks: the file must describe a database for this application type,
            // and its SQL or application version must be usable on this server.
            if (!restoreBakFile && ParseZipFileMetadata)
            {
                try
                {
                    UnZipper unzipper = new UnZipper(tbFileName.Text, System.IO.Path.GetDirectoryName(tbFileName.Text));
                    _zipInfo = ZipCommentInfo.ConvertFromXml(unzipper.ZipComment);
                    if (_zipInfo == null)
                    {
                        // Older exports without an XML comment get a placeholder description built
                        // from the raw comment text.
                        _zipInfo = HandleLegacyZipFiles(tbFileName.Text, unzipper);
                    }
                    if (_zipInfo == null)
                    {
                        BMessageBox.ShowError("Unable to read content information from the specified zip file.");
                        return;
                    }

                    ZipCommentAppInfo zipAppInfo = null;
                    if (_zipInfo != null) zipAppInfo = _zipInfo.GetAppInfo(_dbInfo.ApplicationType);

                    if (_zipInfo != null && !_zipInfo.ContainsApp(_dbInfo.ApplicationType))
                    {
                        BMessageBox.ShowError("This zip file does not contain a database for '" + ApplicationTypeStrings.GetString(_dbInfo.ApplicationType) + "'.");
                        return;
                    }
                    int majorVersionServer, majorVersionZip;
                    // Generic backups skip the SQL major version comparison; legacy placeholders
                    // carry SqlVersion "Unknown", so GetDatabaseVersions returns false and they
                    // skip it too.
                    if (GetDatabaseVersions(_dbInfo, zipAppInfo, out majorVersionServer, out majorVersionZip) && !_zipInfo.IsGenericBackup)
                    {
                        // A backup made on a newer server major version, such as 12 against a
                        // server on 11, cannot be restored and the dialog stays open.
                        if (majorVersionServer < majorVersionZip)
                        {
                            string sqlServerversion = GetSqlServerVersion(majorVersionServer);
                            string databaseVersion = GetSqlServerVersion(majorVersionZip);
                            BMessageBox.ShowError("The SQL server is currently running '" + sqlServerversion + "' while the backup was created using '" + databaseVersion + "'.\n\n" +
                                          "Because the backup was made in a more recent version than the server supports this backup may not be restored.");
                            return;
                        }
                        // A backup from an older major version may be restored only after the user
                        // ticks the checkbox confirmation, since the database is converted to the
                        // server's format.
                        if (majorVersionServer > majorVersionZip)
                        {
                            string sqlServerversion = GetSqlServerVersion(majorVersionServer);
                            string databaseVersion = GetSqlServerVersion(majorVersionZip);
                            DialogResult result = BMessageBox.ShowCheckBoxConfirmation("The SQL server is currently running '" + sqlServerversion + "' while the backup was created using '" + databaseVersion + "'.\n\n" +
                                          "If you restore this database it will be converted to the new format and future backups of this database from this server will no longer be able to be opened with older versions of SQL server.\n\nDo you wish to continue?",
                                          "Restore Database", "Yes, I wish to restore this database to the new SQL server format.");
                            if (result != DialogResult.Yes)
                            {
                                return;
                            }

                        }
                    }

                    // Generic backups must not be newer than the highest application version this
                    // build supports: supported 3.4 against backup 3.5 is refused, while 4.0
                    // against 3.9 passes because the major version is higher.
                    if (_zipInfo.IsGenericBackup)
                    {
                        int majorVersion = zipAppInfo.DatabaseVersionMajor;
                        int minorVersion = zipAppInfo.DatabaseVersionMinor;
                        MelveTor.DataBase.SchemaUpdateManager manager = ApplicationGlobal.MainForm.Startup.GetSchemaUpdateManager(ApplicationGlobal.DatabaseSettings.ConnectionInformation);

                        long maxMajor = 0;
                        long maxMinor = 0;
                        bool isOverridden = false;
                        if (manager != null)
                        {
                            manager.GetHighestSupportedApplicationVersion(0, 0, ref maxMajor, ref maxMinor, ref isOverridden);
                            bool showError = false;
                            if (maxMajor < majorVersion)
                            {
                                showError = true;
                            }
                            else if (maxMajor == majorVersion && maxMinor < minorVersion)
                            {
                                showError = true;
                            }
                            if (showError)
                            {
                                BMessageBox.ShowError("Cannot use a generic backup from a newer version of " + ApplicationTypeStrings.GetString(_dbInfo.ApplicationType) + ". You must update to a newer version of the application before restoring with this backup.");
                                return;
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
            // DoWork expects the target database name as its argument and stops with a false
            // result when it is missing or empty.
            progressDialog = new ProgressDialog("Restoring Database...", "Restoring Database", dbname);
            progressDialog.DisplayCancelButton = false;
            progressDialog.Style = ProgressBarStyle.Marquee;
            progressDialog.MinimumDisplayTime = 2000;
            progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
            progressDialog.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);

            // Modal: returns only after the background restore has finished.
            progressDialog.ShowDialog();

            // Treats both an incomplete run and a failed error code as failure, but shows an error
            // only when the code itself reports failure.
            if (progressDialog.Result != MelveTor.Threading.CompletionResult.Completed || !progressDialog.ErrorCode.Success)
            {
                if (!progressDialog.ErrorCode.Success)
                {
                    MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Restoring Database");
                }
                return;
            }

            try
            {
                if (ApplicationGlobal.UserApplicationSettings != null)
                {
                    // Remembers the folder of the restored file, which the constructor uses as the
                    // default location next time.
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation = System.IO.Path.GetDirectoryName(tbFileName.Text);
                    BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
                }
            }
            catch (Exception) { }

            RestoredDatabaseName = dbname;

            OnDatabaseRestored();

            // Subclasses that do not prompt close with OK here; DatabaseChanged stays false.
            if (!PromptToSwitchActiveDb)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult result2 = DialogResult.No;
            // Restoring over the database that is already active needs no question and counts as
            // Yes.
            if (rbExitingDB.Checked && dbname.Equals(lbActiveDatabase.Text, StringComparison.InvariantCultureIgnoreCase))
            {
                BMessageBox.ShowInformation("Database restored successfully.");
                result2 = DialogResult.Yes;
            }
            else
            {
                result2 = BMessageBox.Show("Database restored successfully.  Would you like to use it as your active database?", "Restore Successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            // On Yes the caller is told the database changed and, when a user is logged in, the
            // new name is stored as that user's application database.
            if (result2 == DialogResult.Yes)
            {
                DatabaseChanged = true;
                if (ApplicationGlobal.User != null)
                    ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, dbname);
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Builds a ZipCommentInfo for zips without an XML comment, using placeholder values, and
        /// returns null only when an exception escapes the building steps.
        /// </summary>
        private ZipCommentInfo HandleLegacyZipFiles(string fileName, UnZipper unzipper)
        {
            try
            {
                ZipCommentInfo ret = ZipCommentInfo.ConvertFromXml(unzipper.ZipComment);
                if (ret != null) return ret;

                // Placeholder description: unknown unit, builder and version, the Desktop
                // application type and the file's creation time.
                ret = new ZipCommentInfo();
                ret.IsSharedDBGroup = false;
                ret.UnitName = "Unknown";
                try
                {
                    ret.ZipDate = System.IO.File.GetCreationTime(fileName);
                }
                catch (Exception) { }
                ret.ApplicationBuildVersion = "Unknown";
                ret.ApplicationThatCreatedZip = ApplicationType.Desktop;
                ret.UserWhoCreatedZip = "Unknown";
                string zipComment = unzipper.ZipComment.Trim();
                // A comment naming a shared database group yields one entry per group signature
                // item, keyed by the item's application type number.
                if (zipComment.Contains("SharedDatabaseGroup".Trim()))
                {
                    ret.IsSharedDBGroup = true;
                    Dictionary<int, string> groupFiles = unzipper.ParseZipGroupSignature();

                    foreach (KeyValuePair<int, string> kvp in groupFiles)
                    {
                        ZipCommentAppInfo info = new ZipCommentAppInfo();
                        info.FileName = kvp.Value;
                        info.ApplicationType = (ApplicationType)kvp.Key;
                        info.FileNameWithPath = string.Empty;
                        // Version 0.0 and SqlVersion "Unknown" (no dot) make GetDatabaseVersions
                        // return false, so later version checks skip these entries.
                        info.DatabaseName = "Uknown";
                        info.DatabaseVersionMajor = 0;
                        info.DatabaseVersionMinor = 0;
                        info.DBType = DatabaseType.Microsoft_SQL;
                        info.SqlServerName = "Unknown";
                        info.SqlVersion = "Unknown";
                        ret.SetAppInfo((ApplicationType)kvp.Key, info);
                    }
                }
                else
                {
                    // Old style signature
                    ApplicationType appType = ApplicationType.Desktop;
                    string dbName = string.Empty;
                    try
                    {
                        // The old signature is read as the text after the first '|', split at the
                        // first '^': for "X|3^Payroll" the type is 3 and the file name "Payroll".
                        int start = zipComment.IndexOf("|", 0);
                        string sig = zipComment.Substring(start + 1);
                        int hatLocation = sig.IndexOf("^");
                        string appTypeString = sig.Substring(0, hatLocation);
                        string dbNameString = sig.Substring(hatLocation + 1);
                        dbName = dbNameString;
                        int appTypeInt = -1;
                        // If the type text is not a number TryParse sets appTypeInt to 0, so the
                        // entry uses application type 0; a parse exception keeps Desktop and an
                        // empty file name.
                        int.TryParse(appTypeString, out appTypeInt);
                        appType = (ApplicationType)appTypeInt;

                    }
                    catch (Exception) { }
                    ZipCommentAppInfo info = new ZipCommentAppInfo();
                    info.FileName = dbName;
                    info.ApplicationType = appType;
                    info.FileNameWithPath = string.Empty;
                    info.DatabaseName = "Uknown";
                    info.DatabaseVersionMajor = 0;
                    info.DatabaseVersionMinor = 0;
                    info.DBType = DatabaseType.Microsoft_SQL;
                    info.SqlServerName = "Unknown";
                    info.SqlVersion = "Unknown";
                    ret.SetAppInfo(appType, info);
                }
                return ret;
            }
            catch (Exception) { }
            return null;
        }

        /// <returns>true if valid versions were read, false if not</returns>
        public static bool GetDatabaseVersions(DatabaseConnectionInformation dbInfo, ZipCommentAppInfo zipAppInfo, out int majorVersionServer, out int majorVersionZip)
        {
            majorVersionZip = -1;
            majorVersionServer = -1;
            if (zipAppInfo != null && !string.IsNullOrEmpty(zipAppInfo.SqlVersion) && dbInfo.DBType == DatabaseType.Microsoft_SQL)
            {
                string sql = "SELECT SERVERPROPERTY('productversion'), SERVERPROPERTY ('productlevel'), SERVERPROPERTY ('edition')";
                object result = null;
                try
                {
                    // A failed query is ignored and leads to a false return.
                    result = DataTools.ExecuteScalar(dbInfo, sql);
                }
                catch (Exception) { }
                if (result != null)
                {
                    string verString = StringTools.GetString(result);
                    if (verString.Contains("."))
                    {
                        if (int.TryParse(verString.Substring(0, verString.IndexOf(".")), out majorVersionServer))
                        {
                            // Both strings need a dot and a numeric part before it; "Unknown"
                            // fails, so the method returns false.
                            if (zipAppInfo.SqlVersion.Contains(".") && int.TryParse(zipAppInfo.SqlVersion.Substring(0, zipAppInfo.SqlVersion.IndexOf(".")), out majorVersionZip))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Turns a major version number into a display name; numbers not listed fall back to the
        /// plain number, so 7 gives "SQL Server 7".
        /// </summary>
        public static string GetSqlServerVersion(int majorVersionServer)
        {
            if (majorVersionServer == 8) return "SQL Server 2000";
            if (majorVersionServer == 9) return "SQL Server 2005";
            if (majorVersionServer == 10) return "SQL Server 2008";
            if (majorVersionServer == 11) return "SQL Server 2012";
            if (majorVersionServer == 12) return "SQL Server 2014";
            if (majorVersionServer == 13) return "SQL Server 2016";
            if (majorVersionServer == 14) return "SQL Server 2017";
            if (majorVersionServer == 15) return "SQL Server 2019";
            return "SQL Server " + majorVersionServer.ToString();
        }

        /// <summary>
        /// A negative progress value means the server has started decompressing the zip, so the
        /// dialog's message changes and the bar goes back to marquee.
        /// </summary>
        void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage < 0)
            {
                progressDialog.UpdateMessage("Server is decompressing Zip file");
                progressDialog.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Runs on the progress dialog's worker thread: restores the named database through the
        /// server, then stores the zip description in that database's settings.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument == null)
            {
                e.Result = false;
                return;
            }

            string dbName = e.Argument.ToString();

            if (string.IsNullOrEmpty(dbName))
            {
                e.Result = false;
                return;
            }

            DatabaseManager dbManager = new DatabaseManager();
            // Upload and restore progress flow back through the two callbacks at the end of this
            // class.
            ErrorCode errorcode = dbManager.RestoreDatabaseViaServer(tbFileName.Text, dbName, _dbInfo, ftpClient_OnFileUploadDataSent, provider_PercentComplete, ApplicationGlobal.ApplicationConstants.ApplicationType);

            if (_zipInfo != null && errorcode.Success)
            {
                // Compares without case: a restore over the connection's own database updates the
                // global settings object.
                if (_dbInfo.DatabaseName.ToLower() == dbName.ToLower())
                {
                    //We were restored to the current database - so save the zip comment in the database
                    try
                    {
                        MelveTor.Settings.BaseSettingsManager.Load(ApplicationGlobal.ApplicationDatabaseSettings);
                        MelveTor.Settings.BaseSettingsManager.Load(ApplicationGlobal.ApplicationDatabaseSettings);
                        ApplicationGlobal.ApplicationDatabaseSettings.LastDatabaseRestoredZipComment = _zipInfo;
                        MelveTor.Settings.BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                    }
                    catch (Exception) { }
                }
                else
                {
                    //We need to save the settings to the restored database instead
                    try
                    {
                        // For any other target, settings of the same runtime type are created for
                        // a connection to the restored database, so the comment is saved inside
                        // that database.
                        DatabaseConnectionInformation settingsConnectionInfo = new DatabaseConnectionInformation(_dbInfo.DBType, _dbInfo.ApplicationType, _dbInfo.ServerName, dbName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword, _dbInfo.DataFolder);
                        ApplicationDatabaseSettings appsettingstemp = (ApplicationDatabaseSettings)Activator.CreateInstance(ApplicationGlobal.ApplicationDatabaseSettings.GetType(), new object[] { settingsConnectionInfo });
                        MelveTor.Settings.BaseSettingsManager.Load(appsettingstemp);
                        appsettingstemp.LastDatabaseRestoredZipComment = _zipInfo;
                        MelveTor.Settings.BaseSettingsManager.Save(appsettingstemp);
                    }
                    catch (Exception) { }
                }

                // A generic restore deletes BLANK.ZIP from the Desktop backup folder; a failed
                // delete is ignored.
                if (_zipInfo.IsGenericBackup)
                {
                    // Delete the file after restoring it.  We don't need it anymore.
                    try
                    {
                        System.IO.File.Delete(BackupMultipleDatabases.GetBackupFolder(ApplicationType.Desktop) + "\\BLANK.ZIP");
                    }
                    catch { }
                }
            }

            // On failure the error code and an Error result go to the progress dialog, where the
            // OK handler reads them after ShowDialog returns.
            if (!errorcode.Success)
            {
                if (e != null) e.Result = false;
                if (progressDialog != null)
                {
                    progressDialog.Result = MelveTor.Threading.CompletionResult.Error;
                    progressDialog.ErrorCode = errorcode;
                }
                return;
            }
        }



        /// <summary>
        /// Negative percentages are sent through ReportProgress to trigger the decompressing
        /// message; all other values move the bar out of 100.
        /// </summary>
        private void provider_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            if (e.Percent < 0)
            {
                progressDialog.BackgroundWorker.ReportProgress(e.Percent);
            }
            else
            {
                progressDialog.ProgressObject.SetProgress(e.Percent, 100, @"Restoring database backup file...");
            }
        }


        void ftpClient_OnFileUploadDataSent(object sender, FtpEventArgs e)
        {
            // Integer percent of bytes sent: 512 of 2048 bytes gives 25.
            int percentComplete = (int)((e.BytesTransferred / (double)e.TotalFileLength) * 100);
            progressDialog.ProgressObject.SetProgress(percentComplete, 100, @"Uploading backup file...");
        }

    
    }
}
