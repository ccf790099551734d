/*
 * Runs the main form's database toolbar commands: backing up, restoring, and creating a blank
 * database. Each command first asks the main user control to save pending edits and stops if it
 * declines, then saves the database settings and checks the user's access rights. Backup hands its
 * dialog's before and after events to the startup object. Restore and create hide the application
 * views and run a dialog. They then work out which database and shared database group the user is
 * left on, and pass that to UpdateAfterDatabaseChanges. Both restore and create take a different
 * path when the bank module lives in a separate database, and creation runs its work on a
 * ProgressDialog background worker whose results come back as an object array.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.DataBase;
using MelveTor.ProgramLinking;
using MelveTor.Settings;
using MelveTor.Tools;

using LanbeLia.Controls.Base;
using LanbeLia.Database;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls
{
    public partial class MainForm : BRALANORUserControl, IMainForm
    {
        #region Database Toolbar Events

        /// <summary>
        /// Called when the databaseBackup button is clicked.  This will open a dialog that will allow the user
        /// to either enter a new backup zip file name or browse to an existing one.  Once a selection has been made
        /// the zip file will be created in the "database" directory.
        /// </summary>
        private void tsiBackupDatabase_Click(object sender, EventArgs e)
        {
            // RequestSave returning false means the main user control declined to save its pending
            // edits, so the backup is abandoned before anything else happens; with no main user
            // control loaded the check is skipped and the backup goes ahead.
            if (this.MainUserControl != null && this.MainUserControl.RequestSave() == false)
                return;

            // Settings are saved before the access check, so they are written even when the user
            // turns out to lack backup rights.
            this.SaveDatabaseSettings(false);

            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, true))
                return;

            // The dialog gets the current application database's connection information, and the
            // using block disposes it once it closes, whatever the result.
            using (LanbeLia.Database.BackupDatabase dlg = new LanbeLia.Database.BackupDatabase(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
            {
                // Both handlers are attached before ShowDialog because the dialog can only raise
                // its events while it is open; they relay to the startup object so it can run its
                // own work around the backup.
                dlg.BeforeBackupEvent += new LanbeLia.Database.BackupDatabase.BeforeBackupEventHandler(backupDatabase_BeforeBackupEvent);
                dlg.AfterBackupEvent += new LanbeLia.Database.BackupDatabase.AfterBackupEventHandler(backupDatabase_AfterBackupEvent);
                dlg.ShowDialog();
                // Removing with a freshly built delegate works because delegate equality compares
                // the target and method rather than the instance, so these lines detach the same
                // handlers added above.
                dlg.BeforeBackupEvent -= new LanbeLia.Database.BackupDatabase.BeforeBackupEventHandler(backupDatabase_BeforeBackupEvent);
                dlg.AfterBackupEvent -= new LanbeLia.Database.BackupDatabase.AfterBackupEventHandler(backupDatabase_AfterBackupEvent);
            }
        }

        /// <summary>
        /// Responds to the BeforeBackupEvent of the BackupDatabase object.
        /// </summary>
        private void backupDatabase_BeforeBackupEvent(object sender, LanbeLia.Database.BackupDatabase.BeforeBackupEventArgs e)
        {
            // Forwards the dialog's event arguments unchanged to the startup object's handler.
            _Startup.OnBeforeBackupDatabase(e);
        }

        /// <summary>
        /// Responds to the AfterBackupDatabase of the BackupDatabase object.
        /// </summary>
        private void backupDatabase_AfterBackupEvent()
        {
            // Takes no arguments because the after-backup event carries none; it only notifies the
            // startup object.
            _Startup.OnAfterBackupDatabase();
        }


        /// <summary>
        /// Called when the databaseRestore button is clicked.  This will open a dialog that will allow the user
        /// to find a db zip file (in the "database" directory) and restore it to their working database.
        /// </summary>
        private void tsiRestoreDatabase_Click(object sender, EventArgs e)
        {
            // Passes false for restoreBakFile, which is handed on to the restore dialog; the
            // public RestoreDatabase lets other callers pass true.
            RestoreDatabase(false);
        }
        /// <summary>
        /// Restores a backup, then works out which database and shared group the user ends up on
        /// and, after an OK result on the single-database path, writes an audit record.
        /// </summary>
        public void RestoreDatabase(bool restoreBakFile)
        {
            // Same save gate as the other commands: a declined save stops the restore before
            // settings are touched.
            if (MainUserControl != null && MainUserControl.RequestSave() == false)
            {
                return;
            }

            SaveDatabaseSettings(false);

            // The access check comes after the settings save, so settings are written even when
            // the user lacks restore rights.
            if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true))
            {
                return;
            }

            // Views are hidden and the startup object is told a restore is starting before either
            // dialog opens; both happen on the separate-bank path as well.
            HideApplicationViews();
            _Startup.OnBeforeRestoreDatabase();

            // The bank module counts as separate only when the settings say so and the current
            // application type supports linking to it; if either is false the restore takes the
            // single-database path.
            bool banksAreSeperate = ApplicationDatabaseSettings.BankModuleIsSeperateDatabase &&
                                         ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule);

            if (!banksAreSeperate)
            {
                // Captured before the dialog because the dialog and the settings reload after it
                // can change the current group and database name, and the steps below need the
                // earlier values.
                string previousShareGroupName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;
                string previousAppDbName = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];

                using (LanbeLia.Database.RestoreDatabase dlg = new LanbeLia.Database.RestoreDatabase(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, string.Empty, restoreBakFile))
                {
                    // The result is kept rather than acted on at once, because settings are
                    // reloaded and UpdateAfterDatabaseChanges is called even when the user
                    // cancels.
                    DialogResult dlgResult = dlg.ShowDialog();

                    // Reloading here makes newDBInfo start as the connection of whichever database
                    // the settings name after the dialog closed; it is replaced below only when a
                    // new database was created.
                    this._Startup.LoadApplicationDatabaseSettings();
                    DatabaseConnectionInformation newDBInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

                    if (dlgResult == DialogResult.OK)
                    {
                        if (dlg.CreateNewDatabase == true)
                        {
                            // The trimmed name is used both to build the new connection
                            // information and for the temporary database switch further down.
                            String newDatabaseName = dlg.RestoredDatabaseName.Trim();

                            DatabaseConnectionInformation serverInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                            DatabaseConnectionInformation glConnInfo = ExternalApplicationObjects.GetGLConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);

                            // Keeps the current server, credentials and data folder and swaps in
                            // only the database name; this is the connection the audit record is
                            // later written to.
                            newDBInfo = new DatabaseConnectionInformation(serverInfo.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType, serverInfo.ServerName, newDatabaseName, serverInfo.DatabaseUser, serverInfo.DatabasePassword, serverInfo.DataFolder);

                            string newShareGroupName = string.Empty;
                            string oldShareGroupName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;

                            // When the user switched to the restored database, the group is
                            // cleared and the shared list is reloaded for the empty group;
                            // previousShareGroupName becomes empty so no group is passed on.
                            if (dlg.DatabaseChanged == true)
                            {
                                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = newShareGroupName;
                                ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                                previousShareGroupName = newShareGroupName;
                            }

                            // The in-memory group name goes back to the old value whichever branch
                            // ran, so only the reload above and previousShareGroupName carry the
                            // change.
                            ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = oldShareGroupName;

                            if (dlg.DatabaseChanged == false)
                            {
                                // the way that importing a database works currently is that it sets the newly imported database as the apps default database and loads the settings for the new database.
                                // this causes a problem when the user chooses not to change to the newly imported database because it saves it's app settings and connects
                                // back to the original db. We have to use this hack to get it connecting properly
                                String originalDBName = previousAppDbName;

                                // The user's database is switched to the new one only long enough
                                // to load its settings, give them the previous group and save
                                // them; the call after the save switches back to the name captured
                                // before the dialog.
                                ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, newDatabaseName);
                                this._Startup.LoadApplicationDatabaseSettings();
                                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = previousShareGroupName;
                                BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);

                                ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, originalDBName);
                            }
                            // Reloads settings for whichever database the user now points at,
                            // which after the temporary switch is the original one again.
                            this._Startup.LoadApplicationDatabaseSettings();

                            // !dlg.DatabaseChanged == true holds when DatabaseChanged is false;
                            // then, if the reload left a group name different from the one held
                            // before, that earlier name is the one passed on.
                            if (!dlg.DatabaseChanged == true)
                            {
                                if (oldShareGroupName != ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName)
                                {
                                    previousShareGroupName = oldShareGroupName;
                                }
                            }
                        }
                        else if (dlg.DatabaseChanged == true)
                        {
                            // An existing database was switched to without creating a new one, so
                            // the group passed on is empty.
                            previousShareGroupName = "";
                        }
                    }

                    // Runs for every dialog outcome, OK or not, with the group name worked out
                    // above.
                    this.UpdateAfterDatabaseChanges(dlg.DatabaseChanged, previousShareGroupName);

                    // Only an OK result is audited and reported to the startup object.
                    if (dlgResult == DialogResult.OK)
                    {
                        //
                        // write audits for usage
                        //
                        AuditRecord auditRecord = new AuditRecord();

                        // DateTime.Now records local time.
                        auditRecord.AuditDate = DateTime.Now;
                        auditRecord.Description = "Restored Database From Backup";
                        auditRecord.AuditType = AuditTypes.BackupAndRestore;
                        auditRecord.UserName = ApplicationGlobal.User.Username;
                        // ReferenceId is fixed at 1 for every restore audit.
                        auditRecord.ReferenceId = 1;

                        // ZipInfo can be null, in which case the record carries only the
                        // description, type, date and user; otherwise the zip's creator and
                        // creation date fill the first two reference pairs.
                        if (dlg.ZipInfo != null)
                        {
                            MelveTor.Tools.ZipTools.ZipCommentInfo info = dlg.ZipInfo;
                            MelveTor.Tools.ZipTools.ZipCommentAppInfo appInfo = info.GetAppInfo(ApplicationGlobal.ApplicationConstants.ApplicationType);

                            auditRecord.ReferenceFieldLabel1 = "Zip Created By:";
                            auditRecord.ReferenceField1 = info.UserWhoCreatedZip;
                            auditRecord.ReferenceFieldLabel2 = "Zip Creation Date:";
                            // Written with a twelve-hour clock and an AM/PM marker.
                            auditRecord.ReferenceField2 = info.ZipDate.ToString("MM/dd/yyyy hh:mm tt");

                            // appInfo is looked up for the current application type and may be
                            // null, which leaves reference pairs 3 and 4 unset.
                            if (appInfo != null)
                            {
                                auditRecord.ReferenceFieldLabel3 = "Original DB Name:";
                                auditRecord.ReferenceField3 = appInfo.DatabaseName;
                                auditRecord.ReferenceFieldLabel4 = "Original DB Server:";
                                auditRecord.ReferenceField4 = appInfo.SqlServerName;
                            }
                        }

                        // Written through newDBInfo, so a restore into a newly created database is
                        // audited in that database rather than the one open before.
                        AuditManager.InsertAuditRecord(auditRecord, newDBInfo);

                        // OnAfterRestoreDatabase is raised only here, after an OK result on the
                        // single-database path.
                        this._Startup.OnAfterRestoreDatabase();
                    }
                }
            }
            else
            {
                // With separate bank databases a different dialog does the restore; afterwards
                // only its DatabaseChanged flag is used, with no audit record and no group name.
                using (LanbeLia.Database.RestoreDatabaseWithBanks dlg = new LanbeLia.Database.RestoreDatabaseWithBanks(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
                {
                    dlg.ShowDialog();
                    this.UpdateAfterDatabaseChanges(dlg.DatabaseChanged);
                }
            }
        }

        /// <summary>
        /// Called to respond to a user clicking on the create blank database button.  This will open a dialog asking for the database name and the database path.
        /// The user will have the option to set the db path back to the default data path.
        /// </summary>
        private void tsiNewDatabase_Click(object sender, EventArgs e)
        {
            // Same save gate as backup and restore.
            if (this.MainUserControl != null && this.MainUserControl.RequestSave() == false)
                return;

            this.SaveDatabaseSettings(false);

            // The access check runs only when a user is loaded; with ApplicationGlobal.User null,
            // creation continues without it.
            if (ApplicationGlobal.User != null)
            {
                if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.AddDatabase, true))
                    return;
            }

            // Captured before the try so the finally block can pass the unchanged group on when
            // creation is cancelled or fails.
            string previousShareGroupName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;
            // Starts false and stays false on every early return, so the finally block saves
            // settings only when the user chose to switch to the new database.
            bool newDatabaseSelected = false;

            //
            // get info from dialog
            //
            try
            {
                // Inside the try, so the finally block's UpdateAfterDatabaseChanges runs on every
                // exit path once the views are hidden.
                HideApplicationViews();

                MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType);

                string newDatabaseName = string.Empty;
                string banksDatabaseName = string.Empty;
                bool needNewBanksDatabase = false;
                // Nothing in this method assigns newShareGroupName again, so it is empty wherever
                // it is used.
                String newShareGroupName = string.Empty;
                string serverName = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
                string databaseUserName = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
                string databasePassword = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;

                bool banksAreSeperate = ApplicationDatabaseSettings.BankModuleIsSeperateDatabase &&
                                            ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule);

                // Both branches use the same dialog with banksAreSeperate as its constructor
                // argument; only the separate-bank branch reads the bank database name and the
                // new-bank flag back.
                if (banksAreSeperate == false)
                {
                    using (LanbeLia.Database.NewDatabaseWithBank dlg = new LanbeLia.Database.NewDatabaseWithBank(false))
                    {
                        DialogResult dlgResult = dlg.ShowDialog();

                        if (dlgResult != DialogResult.OK)
                        {
                            // Cancelling returns at once; the finally block still calls
                            // UpdateAfterDatabaseChanges with newDatabaseSelected false.
                            return;
                        }

                        newDatabaseName = dlg.NewDatabaseName;
                        banksDatabaseName = string.Empty;
                        needNewBanksDatabase = false;
                    }
                }
                else
                {
                    using (LanbeLia.Database.NewDatabaseWithBank dlg = new LanbeLia.Database.NewDatabaseWithBank(true))
                    {
                        DialogResult dlgResult = dlg.ShowDialog();

                        if (dlgResult != DialogResult.OK)
                        {
                            return;
                        }

                        newDatabaseName = dlg.NewDatabaseName;
                        banksDatabaseName = dlg.BanksDatabaseName;
                        needNewBanksDatabase = dlg.IsNewBanksDataBase;
                    }
                }

                // The template zip path comes from DatabaseManager, given an alternate file name
                // supplied by the startup object.
                string blankDatabase = DatabaseManager.GetBlankDatabaseZipFilenamePlusPath(_Startup.GetAlternateBlankDbFileName());

                // A missing template lets the user either give up at once or browse for the file.
                if (File.Exists(blankDatabase) == false)
                {
                    if (DialogResult.No == BMessageBox.Show("Unable to locate template database file '" + blankDatabase + "'.\nWould you like to specify it's new location?",
                                                                                                "Unable to Locate Blank Database", MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                    {
                        return;
                    }

                    // Repeats until the user picks an existing file or confirms the cancel
                    // question; declining that question reopens the file dialog.
                    do
                    {
                        using (OpenFileDialog fileDialog = new OpenFileDialog())
                        {
                            fileDialog.Title = "Locate Blank.zip";
                            fileDialog.RestoreDirectory = true;
                            fileDialog.Filter = "Zip Files (*.zip)|*.zip";

                            // The substring up to and including the last backslash is the folder;
                            // with no backslash LastIndexOf returns -1, the length becomes 0, and
                            // the empty string fails Directory.Exists, so no initial folder is
                            // set.
                            if (Directory.Exists(blankDatabase.Substring(0, blankDatabase.LastIndexOf('\\') + 1)) == true)
                            {
                                fileDialog.InitialDirectory = blankDatabase.Substring(0, blankDatabase.LastIndexOf('\\') + 1);
                            }

                            // After Cancel with the cancel question declined, FileName is empty,
                            // so the File.Exists check below fails and leads to the cancel
                            // question again before the loop reopens the dialog.
                            if (fileDialog.ShowDialog() == DialogResult.Cancel)
                            {
                                if (DialogResult.Yes == BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    return;
                                }
                            }

                            if (File.Exists(fileDialog.FileName))
                            {
                                // break leaves the do loop, and the using block disposes the file
                                // dialog on the way out.
                                blankDatabase = fileDialog.FileName;
                                break;
                            }
                            else if (DialogResult.Yes == BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                return;
                            }
                        }
                    } while (true);
                }

                string blankBanksDatabase = string.Empty;

                // The bank template is looked for only when banks are separate, linking is
                // supported and the dialog asked for a new banks database; otherwise
                // blankBanksDatabase stays empty.
                if ((banksAreSeperate == true) && (ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule)))
                {
                    if (needNewBanksDatabase == true)
                    {
                        // A startup path of C:\App has no trailing backslash, so one is added,
                        // giving C:\App\BLANKBANK.ZIP; a path already ending in a backslash is
                        // used as it is.
                        blankBanksDatabase = System.Windows.Forms.Application.StartupPath;

                        if (blankBanksDatabase.LastIndexOf('\\') != (blankBanksDatabase.Length -1))
                        {
                            blankBanksDatabase += "\\";
                        }

                        blankBanksDatabase += "BLANKBANK.ZIP";

                        if (File.Exists(blankBanksDatabase) == false)
                        {
                            if (DialogResult.No == BMessageBox.Show("Unable to locate template banks database file '" + blankBanksDatabase + "'.\nWould you like to specify it's new location?",
                                                                                                            "Unable to Locate Blank Banks Database", MessageBoxButtons.YesNo, MessageBoxIcon.Error))
                            {
                                return;
                            }

                            // Same locate-or-cancel loop as for the main template, applied to the
                            // bank template.
                            do
                            {
                                using (OpenFileDialog fileDialog = new OpenFileDialog())
                                {
                                    fileDialog.Title = "Locate BLANKBANK.zip";
                                    fileDialog.RestoreDirectory = true;
                                    fileDialog.Filter = "Zip Files (*.zip)|*.zip";

                                    if (Directory.Exists(blankBanksDatabase.Substring(0, blankBanksDatabase.LastIndexOf('\\') + 1)) == true)
                                    {
                                        fileDialog.InitialDirectory = blankBanksDatabase.Substring(0, blankBanksDatabase.LastIndexOf('\\') + 1);
                                    }

                                    if (fileDialog.ShowDialog() == DialogResult.Cancel)
                                    {
                                        if (DialogResult.Yes == BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                        {
                                            return;
                                        }
                                    }

                                    if (File.Exists(fileDialog.FileName))
                                    {
                                        blankBanksDatabase = fileDialog.FileName;
                                        break;
                                    }
                                    else if (DialogResult.Yes == BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                    {
                                        return;
                                    }
                                }
                            } while (true);
                        }
                    }
                }

                //
                // find schema update manager
                //
                SchemaUpdateManager schemaUpdateManager = ApplicationGlobal.MainForm.Startup.GetSchemaUpdateManager(ApplicationGlobal.DatabaseSettings.ConnectionInformation);

                //
                // check to see if we want to run a schema verification on 
                // the newly created database
                //
                bool runSchemaVerification = false;
                // -1 for both ids, with runSchemaVerification false, is the no-verification
                // default passed to the worker.
                int schemaMinVerionId = -1;
                int schemaMaxVerionId = -1;

                try
                {
                    // Only these ten application types can offer verification; any other type
                    // keeps the defaults.
                    if ((ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Accounting) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsReceivable) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsPayable) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GeneralLedger) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.JobCosting) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.LeaseManagement) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.MovingEasier) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Payroll) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PropertyManagement) ||
                        (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.VectorInventory))
                    {
                        // The prompt is offered only when the settings do not skip the check and
                        // the current machine is recognised by IsCurrentMachineBRALANORMachine.
                        if (ApplicationGlobal.ApplicationDatabaseSettings.SkipInternalMachineEmailCheck == false)
                        {
                            bool bralanorMachine;
                            string emailDecrypted;

                            // Only the returned flag decides whether the verification question is
                            // shown.
                            bralanorMachine = BRALANOREmailTools.IsCurrentMachineBRALANORMachine(out emailDecrypted);

                            if (bralanorMachine == true)
                            {
                                DialogResult result = BMessageBox.Show("Would you like to run a schema verification on this newly created database?", "Run Schema Verification", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result == DialogResult.Yes)
                                {
                                    runSchemaVerification = true;
                                    // The range always starts at 0, and each listed type has its
                                    // own fixed upper id; a type added to the list above without a
                                    // branch here would keep a maximum of -1.
                                    schemaMinVerionId = 0;

                                    if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Accounting)
                                    {
                                        schemaMaxVerionId = 62;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsReceivable)
                                    {
                                        schemaMaxVerionId = 55;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.AccountsPayable)
                                    {
                                        schemaMaxVerionId = 40;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GeneralLedger)
                                    {
                                        schemaMaxVerionId = 54;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.JobCosting)
                                    {
                                        schemaMaxVerionId = 34;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.LeaseManagement)
                                    {
                                        schemaMaxVerionId = 78;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.MovingEasier)
                                    {
                                        schemaMaxVerionId = 81;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Payroll)
                                    {
                                        schemaMaxVerionId = 77;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PropertyManagement)
                                    {
                                        schemaMaxVerionId = 23;
                                    }
                                    else if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.VectorInventory)
                                    {
                                        schemaMaxVerionId = 89;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception while checking the machine or asking the question resets all
                    // three values, so creation continues without verification instead of failing.
                    runSchemaVerification = false;
                    schemaMinVerionId = -1;
                    schemaMaxVerionId = -1;
                }

                // These eight values go to the background worker in this order, so any change to
                // the list must be matched wherever they are read.
                databaseProgressDlg = new ProgressDialog("Creating New Database...",
                                                                                      "Creating New Database",
                                                                                      new object[] { newDatabaseName,
                                                                                                                    blankDatabase,
                                                                                                                    blankBanksDatabase,
                                                                                                                    banksDatabaseName,
                                                                                                                    schemaUpdateManager,
                                                                                                                    runSchemaVerification,
                                                                                                                    schemaMinVerionId,
                                                                                                                    schemaMaxVerionId });

                // Marquee style shows activity without a percentage.
                databaseProgressDlg.Style = ProgressBarStyle.Marquee;
                // The creation itself runs in dbToolsWorker_AddDB on the dialog's background
                // worker, and ShowDialog blocks here until the dialog closes.
                databaseProgressDlg.BackgroundWorker.DoWork += new DoWorkEventHandler(dbToolsWorker_AddDB);
                databaseProgressDlg.ShowDialog();
                
                // The worker's result is cast to an object array; entries 0 to 2 are read below.
                object[] taskResults = (object[])databaseProgressDlg.ProgressObject.ProgressWorkerResult;

                // The form-level dialog field is disposed and cleared once its results are taken.
                databaseProgressDlg.Dispose();
                databaseProgressDlg = null;

                bool dbCreated = DataTools.ToType<bool>(taskResults[0]);
                string addDBResult = DataTools.ToType<string>(taskResults[1]);
                // The name is taken back from the worker's results, replacing the one read from
                // the dialog.
                newDatabaseName = DataTools.ToType<string>(taskResults[2]);

                // The startup object is told about every successful creation before the user is
                // asked about switching, as long as the main form and its startup object exist.
                if ((dbCreated == true) && (ApplicationGlobal.MainForm != null) && (ApplicationGlobal.MainForm.Startup != null))
                {
                    ApplicationGlobal.MainForm.Startup.OnNewDatabaseCreated(newDatabaseName, ApplicationGlobal.DatabaseSettings.ConnectionInformation);
                }

                // A success with an empty name skips the switch question and falls to the plain
                // success message below.
                if ((dbCreated == true) && (string.IsNullOrEmpty(newDatabaseName) == false))
                {
                    DialogResult setNewDBResult = BMessageBox.Show("Database '" + newDatabaseName + "' created successfully.\n\nWould you like to set '" + newDatabaseName + "' as your current database?",
                                                                      "Add New Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    newDatabaseSelected = (setNewDBResult == DialogResult.Yes);

                    String previousDBName = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];

                    // The user's database for this application is pointed at the new name whether
                    // or not they chose to switch; the branches below either keep it or set it
                    // back.
                    ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, newDatabaseName);

                    // These reads still see the settings loaded before creation, since nothing has
                    // reloaded them since the switch above.
                    DatabaseConnectionInformation linkedApplication = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                    DatabaseConnectionInformation serverInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                    DatabaseConnectionInformation glConnInfo = ExternalApplicationObjects.GetGLConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                    DatabaseConnectionInformation banksConnInfo = null;

                    DatabaseConnectionInformation newDBInfo = new DatabaseConnectionInformation(serverInfo.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType, serverInfo.ServerName, newDatabaseName, serverInfo.DatabaseUser, serverInfo.DatabasePassword, serverInfo.DataFolder);

                    // The bank connection is taken, in order, from the linked bank connection,
                    // then the GL connection, then the application's own server; each keeps its
                    // server and credentials with the bank database name from the dialog.
                    if (banksAreSeperate == true && ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule))
                    {
                        if (linkedApplication != null)
                        {
                            banksConnInfo = new DatabaseConnectionInformation(linkedApplication.DBType, linkedApplication.ApplicationType, linkedApplication.ServerName, banksDatabaseName, linkedApplication.DatabaseUser, linkedApplication.DatabasePassword, linkedApplication.DataFolder);
                        }
                        else if (glConnInfo != null)
                        {
                            banksConnInfo = new DatabaseConnectionInformation(glConnInfo.DBType, ApplicationType.BankModule, glConnInfo.ServerName, banksDatabaseName, glConnInfo.DatabaseUser, glConnInfo.DatabasePassword, glConnInfo.DataFolder);
                        }
                        else
                        {
                            banksConnInfo = new DatabaseConnectionInformation(serverInfo.DBType, ApplicationType.BankModule, serverInfo.ServerName, banksDatabaseName, serverInfo.DatabaseUser, serverInfo.DatabasePassword, serverInfo.DataFolder);
                        }
                    }

                    // Held so the group name can be put back on the settings object after either
                    // branch below.
                    string previousShareName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;

                    if (newDatabaseSelected == true)
                    {
                        // newShareGroupName is empty, so switching clears the shared group and
                        // reloads the shared list for it.
                        ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = newShareGroupName;
                        ApplicationGlobal.ApplicationDatabaseSettings.LoadSharedDBsForCurrentGroup(ApplicationGlobal.AdministrationSettings.DbInfo);
                        previousShareGroupName = newShareGroupName;
                    }

                    if (newDatabaseSelected == false)
                    {
                        // the way that importing a database works currently is that it sets the newly imported database as the apps default database and loads the settings for the new database.
                        // this causes a problem when the user chooses not to cahnge to the newly imported database because it saves it's app settings and connects
                        // back to the original db. We have to use this hack to get it connecting properly
                        String originalDBName = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;

                        ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, newDatabaseName);
                        this._Startup.LoadApplicationDatabaseSettings();
                        ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = previousShareGroupName;
                        // Set before the save so the new database's settings are written with
                        // per-user report filters on.
                        ApplicationGlobal.ApplicationDatabaseSettings.SavePerUserReportFilters = true;
                        BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);

                        // Points the user back at the original database and reloads its settings,
                        // so the session stays on it.
                        ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, originalDBName);
                        this._Startup.LoadApplicationDatabaseSettings();
                    }

                    // Puts the captured group name back on the settings object, whichever branch
                    // ran.
                    ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = previousShareName;

                    if (newDatabaseSelected == false)
                    {
                        // If the settings reload left a different group, the captured one is
                        // passed on to UpdateAfterDatabaseChanges instead.
                        if (previousShareName != ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName)
                        {
                            previousShareGroupName = previousShareName;
                        }
                    }
                }
                else
                {
                    if (dbCreated == true)
                    {
                        // Reached when creation succeeded but the worker returned no name, so
                        // there is no database to offer switching to.
                        BMessageBox.Show("Database created successfully.");
                    }
                    else
                    {
                        // The worker's message text chooses the dialog: a message containing this
                        // phrase gets the folder access error form, any other failure gets the
                        // message box with details.
                        if (addDBResult.Contains("cannot be accessed by the database server"))
                        {
                            String errorMessage = "Could not create database";

                            if (string.IsNullOrEmpty(newDatabaseName) == false)
                            {
                                // With name Sales and message M this yields Could not create
                                // database: Sales followed by a blank line and M; an empty name
                                // gives Could not create database. instead.
                                errorMessage += ": " + newDatabaseName;
                            }
                            else
                            {
                                errorMessage += ".";
                            }

                            errorMessage += "\n\n" + addDBResult;

                            CommonFolderAccessErrorForm.ShowErrorMessage(errorMessage, "Error");
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(newDatabaseName) == false)
                            {
                                BMessageBoxWithDetails.Show("Could not create database: " + newDatabaseName, "Error", addDBResult, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                BMessageBoxWithDetails.Show("Could not create database", "Error", addDBResult, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Runs on every exit from the try, including cancelled dialogs and exceptions,
                // passing false and the original group unless the user chose to switch.
                UpdateAfterDatabaseChanges(newDatabaseSelected, previousShareGroupName);

                // Only a switch to the new database saves the settings here, again with
                // SavePerUserReportFilters turned on.
                if (newDatabaseSelected == true)
                {
                    ApplicationGlobal.ApplicationDatabaseSettings.SavePerUserReportFilters = true;
                    BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
                }
            }
        }

        #endregion
    }
}
