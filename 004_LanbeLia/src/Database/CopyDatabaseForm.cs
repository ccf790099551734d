/*
 * Lets the user copy a database on the current server, either into a new database or over an
 * existing one. The public constructor starts a background listing of the server's databases, and
 * its completion handler fills both the source and destination combos. When OK is clicked,
 * CanDatabaseBeCopied validates the choice and GetDestinationDatabaseName supplies the target. If
 * the legacy checkbox is clear, the copy runs through a backup-and-restore process; if it is
 * checked, a ProgressDialog runs dbToolsWorker_CopyDB on its own worker, and
 * manager_PercentComplete feeds progress back through the shared progressDialog field. After a
 * successful copy the user may switch to the new database, and ChangedActiveDB then reports that
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Security;
using MelveTor.Threading;
using MelveTor.Tools;
using System.Management;
using System.Data.Common;

namespace LanbeLia.Database
{
    public partial class CopyDatabaseForm : BRALANORForm
    {

        #region Public Properties

        private Boolean _ChangedActiveDB;
        /// <summary>
        /// Becomes true only when the user accepts the offer, after a successful copy, to make the
        /// destination the active database. The setter returns early on an unchanged value and
        /// raises no event.
        /// </summary>
        public Boolean ChangedActiveDB
        {
            get { return _ChangedActiveDB; }
            set
            {
                if (_ChangedActiveDB == value) return;
                _ChangedActiveDB = value;
            }
        }
        
        #endregion

        #region Private Fields

        private String databaseNameToBackup = String.Empty;
        /// <summary>
        /// Connection details passed to the public constructor. The background listing uses its
        /// server and credentials, the completion handler uses its database name as the default
        /// source, and validation uses that name to block overwriting the active database.
        /// </summary>
        private DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// Created fresh for each legacy copy. It is shared with dbToolsWorker_CopyDB and
        /// manager_PercentComplete, which run while the dialog is shown and report progress, result
        /// and error code through it.
        /// </summary>
        private ProgressDialog progressDialog = null;
        /// <summary>
        /// When non-empty, this overrides _dbInfo.DatabaseName as the database preselected in the
        /// source combo. The public constructor leaves it empty.
        /// </summary>
        private String _selectedDBName = String.Empty;

        #endregion

        #region Constructors

        private CopyDatabaseForm(DatabaseConnectionInformation dbInfo, string selectedDBName)
        {
            // Stores the name the completion handler should prefer when it picks the initial
            // source database.
            _selectedDBName = selectedDBName;
            lbActiveDatabase.Text = dbInfo.DatabaseName;
        }

        public CopyDatabaseForm(DatabaseConnectionInformation dbInfo)
            : base(true)
        {
            _dbInfo = dbInfo;
            // The controls must exist before the label texts and data bindings below can be set on
            // them.
            InitializeComponent();
            lbCurrentServer.Text = dbInfo.ServerName;
            // The active-database label comes from the user's per-application setting rather than
            // from dbInfo.
            lbActiveDatabase.Text = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];

            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += new DoWorkEventHandler(worker_LoadDatabaseArray);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
            // The listing runs off the UI thread. Until worker_LoadDatabaseArrayCompleted runs,
            // both combos stay empty.
            worker.RunWorkerAsync();

            // These bindings make each input follow its radio button, so only the chosen
            // destination mode can be edited and the warning is enabled only for the overwrite
            // case.
            tbNewDBName.DataBindings.Add("Enabled", rbNewDB, "Checked");
            comboDestinationDatabase.DataBindings.Add("Enabled", rbExistingDB, "Checked");
            lbWarning.DataBindings.Add("Enabled", rbExistingDB, "Checked");
            // Setting both buttons explicitly puts the bindings into a known state, with
            // new-database mode as the default.
            rbNewDB.Checked = true;
            rbExistingDB.Checked = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The binding is set up when the form is shown, not in the constructor, so the
            // checkbox reads its initial state from the application database settings at that
            // point.
            SetupBindings();
        }

        private void SetupBindings()
        {
            // Ties the checkbox to the UseLegacyBulkCopyLogicWhenCopyingDatabase setting on
            // ApplicationGlobal.ApplicationDatabaseSettings.
            ControlTools.AddObjectLink(this.ckUseLegacyBulkInsertLogic, "UseLegacyBulkCopyLogicWhenCopyingDatabase", ApplicationGlobal.ApplicationDatabaseSettings);
        }

        #endregion

        /// <summary>
        /// Returns true only when every check passes. A missing source gets a message box.
        /// Destination problems get a balloon tip on the control that caused them, and the else-if
        /// chains mean only the first failing check is reported.
        /// </summary>
        private bool CanDatabaseBeCopied()
        {
            string source = string.Empty;
            string destination = GetDestinationDatabaseName();
            Control control = null;
            string errorMessage = "";

            // The permission check is skipped when no user is logged in. A denial returns false
            // here without showing any message.
            if (ApplicationGlobal.User != null)
            {
                if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.CopyDatabase, true))
                {
                    return false;
                }
            }

            if (comboDatabases.SelectedItem != null && comboDatabases.SelectedItem is string &&
                !string.IsNullOrEmpty(DataTools.ToType<string>(comboDatabases.SelectedItem)))
            {
                source = DataTools.ToType<string>(comboDatabases.SelectedItem);
            }
            else
            {
                BMessageBox.ShowError("You must select a database to copy.");
                return false;
            }

            // Overwrite mode rejects three cases: no selection, the currently active database, and
            // the source itself. For example, with source "Alpha", choosing "ALPHA" fails the last
            // check, because the comparison ignores case.
            if (rbExistingDB.Checked)
            {
                if (string.IsNullOrEmpty(destination))
                {
                    errorMessage = "You must select a destination database.";
                    control = comboDestinationDatabase;
                }
                else if (destination.EqualsIgnoreCase(_dbInfo.DatabaseName))
                {
                    errorMessage = "You cannot copy into the currently active database.";
                    control = comboDestinationDatabase;
                }
                else if (source.EqualsIgnoreCase(destination))
                {
                    errorMessage = "You cannot copy a database into itself.";
                    control = comboDestinationDatabase;
                }
            }
            else
            {
                // New-database mode checks the trimmed name. It must be non-empty, pass
                // IsValidDbName, differ from the source, and be absent from the server's current
                // list.
                if (string.IsNullOrEmpty(destination))
                {
                    errorMessage = "You must specify a new database name.";
                    control = tbNewDBName;
                }
                else if (!DataTools.IsValidDbName(tbNewDBName.Text.Trim()))
                {
                    errorMessage =
                        "Invalid characters found in database name.  Only alphanumeric characters, ' ' and '-' are allowed.";
                    control = tbNewDBName;
                }
                else if (source.EqualsIgnoreCase(destination))
                {
                    errorMessage = "You cannot copy a database into itself.";
                    control = tbNewDBName;
                }
                else
                {
                    // This existence check lists databases with the global connection settings,
                    // not with _dbInfo, and it runs synchronously on the UI thread.
                    string server = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
                    string user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
                    string password = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
                    DatabaseType dbType = ApplicationGlobal.DatabaseSettings.DatabaseType;
                    ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
                    LorreviaProvider dbProvider = LorreviaProviderFactory.GetProvider(dbType, appType);
                    List<string> databases = dbProvider.ListDatabases(server, user, password);
                    foreach (string db in databases)
                    {
                        if (db.EqualsIgnoreCase(destination))
                        {
                            errorMessage = "The Database '" + destination + "' already exists.  Please enter a different name.";
                            control = tbNewDBName;
                            break;
                        }
                    }
                }
            }

            // A non-null control and a non-empty message are always set together above, so a
            // balloon appears whenever a destination check failed.
            if (control != null && !string.IsNullOrEmpty(errorMessage))
            {
                BalloonTip tip = BalloonTip.GetBallonTip();
                tip.Format(control, BalloonTipType.MessageBalloon, errorMessage, "Error",
                    BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                tip.Show();
                return false;
            }

            return true;
        }

        /// <summary>
        /// In overwrite mode this returns the selected combo item, or "" if nothing or a non-string
        /// is selected. Otherwise it returns the trimmed text box contents, so "  Copy1 " becomes
        /// "Copy1".
        /// </summary>
        private string GetDestinationDatabaseName()
        {
            string destination = "";
            if (rbExistingDB.Checked)
            {
                if (comboDestinationDatabase.SelectedItem != null)
                {
                    if (comboDestinationDatabase.SelectedItem is string &&
                        !string.IsNullOrEmpty(DataTools.ToType<string>(comboDestinationDatabase.SelectedItem)))
                    {
                        destination = DataTools.ToType<string>(comboDestinationDatabase.SelectedItem);
                    }
                }
            }
            else
            {
                destination = tbNewDBName.Text.Trim();
            }
            return destination;
        }

        #region Event Handlers

        #region okCancel1_OkClicked

        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Clearing DialogResult keeps the form open on each early return below. Only the final
            // line sets OK, which closes it.
            DialogResult = DialogResult.None;

            // Check if we can copy this database
            if (!CanDatabaseBeCopied())
            {
                return;
            }

            string databaseNameToCopy = DataTools.ToType<string>(comboDatabases.SelectedItem);
            string destinationDBName = GetDestinationDatabaseName();

            // With the checkbox clear, the backup-and-restore copy runs synchronously on the UI
            // thread and its ErrorCode decides whether to continue.
            if (!ckUseLegacyBulkInsertLogic.Checked)
            {
                ErrorCode result = CopyDatabaseUsingBackupAndRestore(databaseNameToCopy, destinationDBName);
                // If copy was not successful say so 
                if (!result.Success)
                {
                    BMessageBox.Show("An error was encountered while copying the existing database.  Error: '" + result.GetCombinedErrorString(),
                                    "Copy Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else
            {
                // The object array reaches dbToolsWorker_CopyDB as e.Argument, where element 0 is
                // read as the source name and element 1 as the destination name. The order must
                // match on both sides.
                progressDialog = new ProgressDialog("Copying Database...", "Copying  Database", new object[] { databaseNameToCopy, destinationDBName });
                progressDialog.DisplayCancelButton = false;
                progressDialog.Style = ProgressBarStyle.Marquee;
                progressDialog.MinimumDisplayTime = 2000;
                progressDialog.BackgroundWorker.DoWork +=
                        new DoWorkEventHandler(dbToolsWorker_CopyDB);
                progressDialog.ShowDialog();

                // If the result is not Completed but the error code still reports success, the
                // form returns without showing any message.
                if (progressDialog.Result != CompletionResult.Completed || !progressDialog.ErrorCode.Success)
                {
                    if (progressDialog.ErrorCode.Success == false)
                    {
                        MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Copying Database");
                    }
                    return;
                }
            }
            
            // If everything up to this point was successful, ask if the user wants to switch the active 
            // database to the new copy
            DialogResult changeDBResult = BMessageBox.Show("Database copied successfully.  Would you like to set '" + destinationDBName + "' as your active database?",
                            "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (changeDBResult == DialogResult.Yes)
            {
                // Switching stores the destination as the active database through the admin
                // connection. ChangedActiveDB then tells the caller that this happened.
                ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, 
                    ApplicationGlobal.ApplicationConstants.ApplicationType, destinationDBName);
                ChangedActiveDB = true;
            }


            DialogResult = DialogResult.OK;
        }

        #endregion

        #endregion

        /// <summary>
        /// Subscribed by dbToolsWorker_CopyDB to DatabaseManager.PercentComplete, and forwards each
        /// percentage to the dialog's progress bar.
        /// </summary>
        void manager_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            if (progressDialog != null)
            {
                progressDialog.UpdateProgress(e.Percent);
            }
        }

        /// <summary>
        /// Builds source connection info from the global settings with the database name replaced
        /// by the source name, then runs the copy process to completion and returns its
        /// ProcessErrorCode.
        /// </summary>
        private ErrorCode CopyDatabaseUsingBackupAndRestore(string databaseNameToCopy, string destinationDBName)
        {
            string server = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            string user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
            string password = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
            string dataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
            DatabaseType dbType = ApplicationGlobal.DatabaseSettings.DatabaseType;
            ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            DatabaseConnectionInformation sourceConnectionInfo =
                new DatabaseConnectionInformation(dbType, appType, server, databaseNameToCopy,
                                                  user, password, dataFolder);

            CopyDatabaseProcessUsingBackupAndRestore copyProcess =
                new CopyDatabaseProcessUsingBackupAndRestore(sourceConnectionInfo, databaseNameToCopy, destinationDBName);
            copyProcess.Run();
            return copyProcess.ProcessErrorCode;
        }

        /// <summary>
        /// Runs on the ProgressDialog's background worker. It reports only failures, by setting
        /// e.Result to false and storing Error and the ErrorCode on progressDialog. On success it
        /// changes nothing, and the OK handler reads that state once ShowDialog returns.
        /// </summary>
        private void dbToolsWorker_CopyDB(object sender, DoWorkEventArgs e)
        {
            // Copy the database
            object[] param = (object[])e.Argument;
            String dbToCopy = DataTools.ToType<String>(param[0]);
            String destinationDBName = DataTools.ToType<String>(param[1]);

            string server = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            string user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
            string password = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
            string dataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
            DatabaseType dbType = ApplicationGlobal.DatabaseSettings.DatabaseType;
            ApplicationType appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            DatabaseConnectionInformation sourceConnectionInfo =
                new DatabaseConnectionInformation(dbType, appType, server, dbToCopy,
                                                  user, password, dataFolder);


            // The progress handler is attached before CopyDatabase starts, so every percentage it
            // raises reaches the dialog.
            DatabaseManager databaseManager = new DatabaseManager();

            databaseManager.PercentComplete += manager_PercentComplete;

            ErrorCode result = databaseManager.CopyDatabase(
                dbToCopy, destinationDBName, sourceConnectionInfo);
            // If copy was not successful say so 
            if (!result.Success)
            {
                if (e != null)
                {
                    e.Result = false;
                }
                if (progressDialog != null)
                {
                    progressDialog.Result = CompletionResult.Error;
                    progressDialog.ErrorCode = result;
                }
                return;
            }
        }


        /// <summary>
        /// Runs on the background worker. Its List&lt;string&gt; result is unpacked by
        /// worker_LoadDatabaseArrayCompleted.
        /// </summary>
        private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
        {
            // List the databases
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
            e.Result = provider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
        }

        /// <summary>
        /// A load error or a null result disables both lists and closes the form. Otherwise the same
        /// list fills the source and destination combos.
        /// </summary>
        private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && e.Result != null)
            {
                List<String> databases = (List<String>)e.Result;
                comboDatabases.BeginUpdate();
                // Only the source combo is cleared. Each name is added to both combos in server
                // order.
                comboDatabases.Items.Clear();

                foreach (var db in databases)
                {
                    comboDatabases.Items.Add(db);
                    comboDestinationDatabase.Items.Add(db);
                }

                // The preselection compares names case-insensitively. For example, with items
                // ["Main", "Test"] and "test" to select, index 1 is chosen. If nothing matches,
                // the first item is used.
                string databaseToSelect = _dbInfo.DatabaseName;
                if (!String.IsNullOrEmpty(_selectedDBName))
                {
                    databaseToSelect = _selectedDBName;
                }

                for (var index = 0; index < comboDatabases.Items.Count; index++)
                {
                    var db = DataTools.ToType<String>(comboDatabases.Items[index]);

                    if (db.ToLower() == databaseToSelect.ToLower())
                    {
                        comboDatabases.SelectedIndex = index;
                        break;
                    }
                }

                if(comboDatabases.SelectedIndex == -1 && comboDatabases.Items.Count > 0)
                {
                    comboDatabases.SelectedIndex = 0;
                }

                // The destination always starts at its first item, which may be the active
                // database or the source. CanDatabaseBeCopied rejects those choices when OK is
                // clicked.
                if (comboDestinationDatabase.Items.Count > 0)
                {
                    comboDestinationDatabase.SelectedIndex = 0;
                }



                comboDestinationDatabase.EndUpdate();
                comboDatabases.EndUpdate();
            }
            else
            {
                comboDatabases.Enabled = false;
                comboDestinationDatabase.Enabled = false;
                BMessageBox.Show("No databases were found on the server '" + _dbInfo.ServerName + "'.",
                    "Error Loading Databases", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing here ends the dialog, because no copy is possible without a list.
                Close();
            }
        }
    }
}
