/*
 * Lets the user restore a zipped database backup onto the current server, either into a newly
 * named database or over an existing one. The constructor starts a background worker that asks a
 * provider for each application type's database names; when it finishes, the list for the running
 * application fills ListDatabases, which the OK handler checks before overwriting. The OK handler
 * checks access, the file and the target name, then shows a ProgressDialog whose worker runs the
 * server-side restore, with upload and restore callbacks driving its progress bar. The caller
 * reads RestoredDatabaseName and DatabaseChanged afterwards; DialogResult becomes OK only after a
 * successful restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Threading;

namespace LanbeLia.Database
{
    public partial class RestoreAllDatabases : BRALANORForm
    {
        /// <summary>
        /// Shared between the OK handler, which creates and shows it, and the worker callbacks,
        /// which report progress and errors through it; it is null until OK gets past validation.
        /// </summary>
        private ProgressDialog progressDialog;

        private DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// Only ever refilled in place with Clear and AddRange, so the reference handed out by
        /// ListDatabases stays valid after the background load completes.
        /// </summary>
        private List<string> _ListDatabases = new List<string>();
        private string _RestoredDatabaseName = string.Empty;
        private bool _DatabaseChanged;
        
        private string initialDB = string.Empty;

        /// <summary>
        /// Keyed by every ApplicationType value; dictDatabaseLists is filled on the worker thread
        /// and read in its completion handler.
        /// </summary>
        Dictionary<ApplicationType, bool> dictSelected = new Dictionary<ApplicationType, bool>();
        Dictionary<ApplicationType, string> dictRestoreType = new Dictionary<ApplicationType, string>();
        Dictionary<ApplicationType, string> dictRestoreNames = new Dictionary<ApplicationType, string>();
        Dictionary<ApplicationType, List<string>> dictDatabaseLists = new Dictionary<ApplicationType, List<string>>();


        public List<string> ListDatabases { get { return _ListDatabases; } }
        public string RestoredDatabaseName
        {
            get { return _RestoredDatabaseName; }
            set
            {
                if (_RestoredDatabaseName == value)
                    return;

                _RestoredDatabaseName = value;
            }
        }
        public bool DatabaseChanged
        {
            get { return _DatabaseChanged; }
            set
            {
                if (_DatabaseChanged == value)
                    return;

                _DatabaseChanged = value;
            }
        }

        /// <summary>
        /// Order matters: InitializeComponent must run before any control is touched, and the
        /// database list loads asynchronously, so ListDatabases may still be empty if OK is clicked
        /// before the worker completes.
        /// </summary>
        public RestoreAllDatabases(DatabaseConnectionInformation dbInfo)
            : base(true)
        {
            _dbInfo = dbInfo;

            InitializeComponent();

            tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
            tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystem;

            btnBrowse.Click += btnBrowse_Click;
            lbCurrentServer.Text = _dbInfo.ServerName;

            //get the initial list of databases
            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += worker_LoadDatabaseArray;
            worker.RunWorkerCompleted += worker_LoadDatabaseArrayCompleted;
            worker.RunWorkerAsync();

            // Settings load failures are swallowed; the stored backup location is then replaced by
            // the Personal folder when it is empty or no longer exists, so the default file name
            // always starts from a real directory.
            if (ApplicationGlobal.UserApplicationSettings != null)
            {
                try { BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings); }
                catch (Exception) { }

                //make sure the dir exists, otherwise this is an invalid path
                if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation) ||
                   !System.IO.Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // Builds the default backup path, e.g. a Personal folder of C:\Users\me\Documents
            // gives C:\Users\me\Documents\DatabaseBackup.zip.
            tbFileName.Text = (ApplicationGlobal.UserApplicationSettings != null ? ApplicationGlobal.UserApplicationSettings.LastBackupLocation : Environment.GetFolderPath(Environment.SpecialFolder.Personal)) + "\\DatabaseBackup.zip";

            // Every application starts with a restore type of "New Database".
            foreach (ApplicationType application in Enum.GetValues(typeof(ApplicationType)))
            {
                dictRestoreType[application] = "New Database";
            }

            // In virtual mode the grid asks for cell values on demand, which is why the
            // load-completion handler only needs to invalidate it.
            gridRestore.VirtualMode = true;

            this.CommitControlData += RestoreAllDatabases_CommitControlData;


            // The multi-control column calls GetColumnControlType per row to decide which editor
            // to host in that row's cell.
            DataGridViewBMultiControlColumn restoreToDatabaseColumn = (DataGridViewBMultiControlColumn)gridRestore.Columns["RestoreToDatabase"];
            restoreToDatabaseColumn.GetControlType = GetColumnControlType;
        }

        /// <summary>
        /// Returns TextBox for the new-row placeholder only when ShowNewRowString is on (the
        /// designer sets it off). For other rows it returns ComboBox when the column's lookup has
        /// an input mask or a mask list, otherwise TextBox.
        /// </summary>
        public DataGridViewBMultiControlColumn.ColumnEditType GetColumnControlType(int gridRowIndex)
        {
            if (gridRowIndex == gridRestore.NewRowIndex && gridRestore.ShowNewRowString)
            {
                return DataGridViewBMultiControlColumn.ColumnEditType.TextBox;
            }
            else
            {
                DataGridViewBMultiControlColumn restoreToDatabaseColumn = (DataGridViewBMultiControlColumn)gridRestore.Columns["RestoreToDatabase"];
                if (!string.IsNullOrEmpty(restoreToDatabaseColumn.LookupMaskedTextBoxColumn.InputMask) || restoreToDatabaseColumn.LookupMaskedTextBoxColumn.MaskList != null)
                {
                    return DataGridViewBMultiControlColumn.ColumnEditType.ComboBox;
                }

                return DataGridViewBMultiControlColumn.ColumnEditType.TextBox;
            }
        }

        /// <summary>
        /// Raised when a control's edited value is committed; setting e.Cancel rejects the new
        /// value.
        /// </summary>
        private void RestoreAllDatabases_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            //if the values have not changed, dont' do anything
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
                return;

            // Also matches a child control of tbFileName, so an edit inside the composite text box
            // is validated the same way.
            if (control == tbFileName || control.Parent == tbFileName)
            {
                string fileName =  DataTools.ToType<string>(ControlManager.GetValue(control));
                // Empty text passes, and the extension test ignores case: "backup.ZIP" is
                // accepted, "backup.bak" is cancelled with an error balloon.
                if (!string.IsNullOrEmpty(fileName) && !fileName.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
                {
                    //oops, didnt' like that file extension
                    e.Cancel = true;
                    string message = "File: " + fileName + " is not a valid zip file.";
                    string title = "Invalid file selection";

                    BalloonTip toolTip = BalloonTip.GetBallonTip();
                    toolTip.Format(control, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight,
                                    BalloonTipIcon.Error);
                    toolTip.Show();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and only writes dictDatabaseLists; one provider per
        /// application type lists the server's databases with the stored credentials.
        /// </summary>
        private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
        {
            //get the list of databases for each application db
            foreach (ApplicationType application in Enum.GetValues(typeof(ApplicationType)))
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, application);
                dictDatabaseLists[application] = provider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
            }
        }
        private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty dictionary leaves ListDatabases untouched; a missing or null list for the
            // running application type also leaves it as it was, though the grid is still
            // repainted.
            if (dictDatabaseLists.Count > 0)
            {
                List<string> currentList;
                if (dictDatabaseLists.TryGetValue(ApplicationGlobal.ApplicationConstants.ApplicationType, out currentList) && currentList != null)
                {
                    _ListDatabases.Clear();
                    _ListDatabases.AddRange(currentList);
                }
                gridRestore.Invalidate();
            }
        }

      

        /// <summary>
        /// Derives the dialog's starting folder from the current file name, falling back to the
        /// Personal folder when the box is empty or GetDirectoryName throws on an invalid path.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string dir = string.Empty;
            string databaseFilename = tbFileName.Text;
            if (string.IsNullOrEmpty(databaseFilename))
                databaseFilename = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\"; ;

            try
            {
                dir = System.IO.Path.GetDirectoryName(databaseFilename);
            }
            catch
            {
                dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
            }

            
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.CheckFileExists = true;
                fileDialog.Title = "Select file to restore";
                fileDialog.Filter = "Export Files (*.zip)|*.zip";
                fileDialog.FilterIndex = 0;
                fileDialog.RestoreDirectory = true;
                fileDialog.InitialDirectory = dir;
                fileDialog.FileName = "";

                // The filter shows only zip files, but a typed name can bypass it, so the dialog
                // reopens until a .zip name is chosen; from the second pass on, a message explains
                // why, and Cancel leaves the text box unchanged.
                bool first = true;
                do
                {
                    if (!first)
                        BMessageBox.Show("Please select a valid zip file to restore.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    first = false;

                    //if the user clicked CANCEL, boot outta here
                    if (fileDialog.ShowDialog() != DialogResult.OK)
                        return;
                }
                while (!fileDialog.FileName.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase));

                
                // Set through ControlManager rather than Text, keeping the value change on the
                // same path as other value updates made by ControlManager.
                ControlManager.SetValue(tbFileName, fileDialog.FileName);

                
            }
        }
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Reset first so each early return below keeps the dialog open; only the final line
            // sets OK.
            DialogResult = DialogResult.None;

            // The access check is skipped when no user is logged in.
            if (ApplicationGlobal.User != null && !SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true))
                return;

            //not a valid file
            if (!System.IO.File.Exists(tbFileName.Text))
            {
                string message = "The file '" + tbFileName.Text + "' does not exist.  You must select a valid database backup to restore.";

                BalloonTip toolTip = BalloonTip.GetBallonTip();
                toolTip.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight,
                                BalloonTipIcon.Error);
                toolTip.Show();
                return;
            }

            //get the name of the database we're restoring and make sure it wasn't left blank
            string restoreDatabaseName;
            // The two radio buttons choose the target: a typed new name or a selected existing
            // database.
            if (rbNewDatabase.Checked)
            {
                restoreDatabaseName = tbRestoreDatabaseTo.Text.Trim();
                if (string.IsNullOrEmpty(restoreDatabaseName))
                {
                    string message = "You must enter a name for database you wish to restore.";

                    BalloonTip toolTip = BalloonTip.GetBallonTip();
                    toolTip.Format(tbRestoreDatabaseTo, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight,
                                    BalloonTipIcon.Error);
                    toolTip.Show();
                    return;
                }

                //does it already exist?   if so, check if user wants to overwrite
                foreach (string db in ListDatabases)
                {
                    // Matching ignores case and surrounding spaces on the listed name, e.g. "Sales
                    // " in the list matches a typed "sales"; any answer but Yes, including Cancel,
                    // aborts.
                    if (db.ToLower().Trim() == restoreDatabaseName.ToLower())
                    {
                        DialogResult result1 = BMessageBox.Show("The database '" + restoreDatabaseName + "' already exists.  Do you wish to overwrite it?",
                                                                "Database Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (result1 != DialogResult.Yes)
                            return;
                    }
                }
            }
            else
            {
                if (comboExistingDatabases.SelectedItem == null)
                {
                    string message = "You must select the database you wish to restore to.";

                    BalloonTip toolTip = BalloonTip.GetBallonTip();
                    toolTip.Format(comboExistingDatabases, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight,
                                    BalloonTipIcon.Error);
                    toolTip.Show();
                    return;
                }

                restoreDatabaseName = comboExistingDatabases.SelectedItem.ToString();
                DialogResult result2 = BMessageBox.Show("The database '" + restoreDatabaseName + "' will be overwritten and existing data will be lost.  Do you wish to continue?",
                                                        "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result2 != DialogResult.Yes)
                    return;
            }

            //restore the database
            progressDialog = new ProgressDialog("Restoring Database...", "Restoring Database", restoreDatabaseName);
            // Cancel is hidden, the bar starts as a marquee, and the dialog stays up at least
            // 2,000 ms; ShowDialog blocks until BackgroundWorker_DoWork has finished.
            progressDialog.DisplayCancelButton = false;
            progressDialog.Style = ProgressBarStyle.Marquee;
            progressDialog.MinimumDisplayTime = (2 * 1000);
            progressDialog.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            progressDialog.BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            progressDialog.ShowDialog();

            // Either a non-completed result or a failing error code aborts; the error is displayed
            // only when the code itself reports failure.
            if (progressDialog.Result != CompletionResult.Completed || !progressDialog.ErrorCode.Success)
            {
                if (!progressDialog.ErrorCode.Success)
                    MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Restoring Database");

                return;
            }

            //database restored successfully, ask if they want to use this db as their active db
            DialogResult result = BMessageBox.Show("Database restored successfully.  Would you like to use it as your active database?",
                                                            "Restore Successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Recorded whether or not the user chooses to switch; only Yes sets DatabaseChanged
            // and stores the new database as the user's application database.
            RestoredDatabaseName = restoreDatabaseName;

            if (result == DialogResult.Yes)
            {
                DatabaseChanged = true;
                
                if (ApplicationGlobal.User != null)
                    ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, restoreDatabaseName);
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs on the UI thread via ReportProgress; only negative values, sent when the server
        /// starts restoring, are handled here, switching the text and the bar back to marquee.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage < 0)
            {
                //e.ProgressPercentage will be -1 when we start restoring the database
                progressDialog.UpdateMessage("Server is decompressing Zip file");
                progressDialog.Style = ProgressBarStyle.Marquee;
            }
        }
        /// <summary>
        /// DoWork treats e.Argument as the target database name; a null or empty name sets e.Result
        /// to false without contacting the server.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument == null)
            {
                e.Result = false; //we didn't complete the action
                return;
            }

            string databaseName = e.Argument.ToString();
            if (string.IsNullOrEmpty(databaseName))
            {
                e.Result = false; //we didn't complete the action
                return; //invalid input
            }

            DatabaseManager manager = new DatabaseManager();
            // Uploads the zip and has the server restore it; the two callbacks report upload bytes
            // and restore percentage while this call runs on the worker thread.
            ErrorCode error = manager.RestoreDatabaseViaServer(tbFileName.Text, databaseName, _dbInfo,
                ftpClient_OnFileUploadDataSent, provider_PercentComplete, ApplicationGlobal.ApplicationConstants.ApplicationType);
            // On failure the error is stored on the progress dialog so the OK handler can read it
            // after ShowDialog returns; on success e.Result is left unset.
            if (!error.Success)
            {
                if (e != null)
                    e.Result = false; //we didn't complete the action
                
                if (progressDialog != null)
                {
                    progressDialog.Result = CompletionResult.Error;
                    progressDialog.ErrorCode = error;
                }
                return;
            }
        }

        /// <summary>
        /// A negative percent marks the start of the server-side restore and is routed through
        /// ReportProgress so BackgroundWorker_ProgressChanged handles it; other values go straight
        /// to the progress object out of 100.
        /// </summary>
        private void provider_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            if (e.Percent < 0)
            {
                //e.Percent will be -1 when we start restoring the database
                progressDialog.BackgroundWorker.ReportProgress(e.Percent);
                return;
            }

            progressDialog.ProgressObject.SetProgress(e.Percent, 100, "Restoring database backup file...");
        }

        private void ftpClient_OnFileUploadDataSent(object sender, FtpEventArgs e)
        {
            // Integer percentage by truncation, e.g. 3,500 of 10,000 bytes sent gives 35.
            int complete = (int)((double)e.BytesTransferred / (double)e.TotalFileLength * 100);
            progressDialog.ProgressObject.SetProgress(complete, 100, "Uploading backup file...");
        }
    }
}
