/*
 * Restores a database from a zip backup onto the connected server, either over an existing
 * database or into a newly named one. The constructor starts a background load of the server's
 * database names and fills in a default backup path. It also reads the zip's comment metadata to
 * show where the backup came from and whether its SQL version matches the server's. The same
 * metadata refresh runs again whenever a file is browsed or the file box is committed. On OK, the
 * handler checks access, the file, the destination and version compatibility. It makes the user
 * back up any database about to be overwritten, then runs the restore in a progress dialog whose
 * worker reports upload and server percentages back to it.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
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
using static MelveTor.Tools.IxroZa;
using MelveTor.Tools.ZipTools;

#endregion

namespace LanbeLia.Database
{
	/// <summary>
	/// Callers read RestoredDatabaseName and CreateNewDatabase after the dialog closes.
	/// DialogResult stays None on every validation failure, so the form remains open until a
	/// restore succeeds or the user cancels.
	/// </summary>
	public class RestoreAdminDatabase : Dialog.Base.BRALANORForm
	{
		/// <summary>
		/// A new instance is created on each OK attempt. The worker and the progress callbacks
		/// reach it only through this field, so it is assigned before its ShowDialog starts the
		/// worker.
		/// </summary>
		private ProgressDialog progressDialog = null;
      
		/// <summary>
		/// The completed list-load handler compares each listed name to this value to choose the
		/// initial combo selection.
		/// </summary>
		private string initialDB = string.Empty;
		private DatabaseConnectionInformation _dbInfo = null;
		private bool _DatabaseChanged = false;

		private System.ComponentModel.IContainer components = null;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BLabel lbAvailableDatabases;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BLabel bLabel3;
		private LanbeLia.Controls.Common.BReadOnlyField lbCurrentServer;
		private LanbeLia.Controls.Common.BReadOnlyField lbActiveDatabase;
		private LanbeLia.Controls.Common.BButton btnBrowse;
		public LanbeLia.Controls.Common.BTextBox tbFileName;
		private LanbeLia.Controls.Common.BTextBox tbRestoreDatabaseTo;
		private LanbeLia.Controls.Common.BRadioButton rbExitingDB;
		private LanbeLia.Controls.Common.BRadioButton rbNewDatabase;
		private LanbeLia.Controls.Common.BComboBox comboExistingDatabases;
		private LanbeLia.Controls.GroupPanel gpDestination;
		private LanbeLia.Controls.Common.BWinGroupBox bWinGroupBox1;
		private LanbeLia.Controls.Common.BReadOnlyField rtBackupVersion;
		private LanbeLia.Controls.Common.BLabel bLabel8;
		private LanbeLia.Controls.Common.BReadOnlyField rtServerVersion;
		private LanbeLia.Controls.Common.BLabel bLabel7;
		private LanbeLia.Controls.Common.BLabel rtMisMatch;
		private LanbeLia.Controls.Common.BLabel bLabel5;
		private LanbeLia.Controls.Common.BLabel bLabel6;
		private LanbeLia.Controls.Common.BReadOnlyField rtCreatedBy;
		private LanbeLia.Controls.Common.BReadOnlyField rtCreationDate;
		private LanbeLia.Controls.Common.BLabel bLabel4;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BReadOnlyField rtOriginalDatabase;
		private LanbeLia.Controls.Common.BReadOnlyField rtOriginalServer;

		/// <summary>
		/// Replaced wholesale when the background load succeeds. Until then it is empty, so the
		/// duplicate-name check in the OK handler has nothing to match.
		/// </summary>
		private List<string> _ListDatabases = new List<string>();
		public List<string> ListDatabases
		{
			get { return _ListDatabases; }
		}

		/// <summary>
		/// Reads the radio button live, so the value reflects the choice at the moment it is read.
		/// </summary>
		public bool CreateNewDatabase
		{
			get { return rbNewDatabase.Checked; }
		}

		private string _RestoredDatabaseName = string.Empty;
		/// <summary>
		/// Set only after a restore completes successfully; otherwise it stays empty.
		/// </summary>
		public string RestoredDatabaseName
		{
			get { return _RestoredDatabaseName; }
			set
			{
				if (_RestoredDatabaseName == value)
				{
					return;
				}

				_RestoredDatabaseName = value;
			}
		}

		public bool DatabaseChanged
		{
			get { return _DatabaseChanged; }
			set
			{
				if (_DatabaseChanged == value)
				{
					return;
				}

				_DatabaseChanged = value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RestoreAdminDatabase"/> class.
		/// </summary>
		public RestoreAdminDatabase(DatabaseConnectionInformation dbInfo, string selectedDB)
			: base(true)
		{
			_dbInfo = dbInfo;

			// Every control used by the lines below is created here, so nothing may touch a
			// control before this call.
			InitializeComponent();

			// Lets the file box suggest existing file-system paths while the user types.
			tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
			tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystem;

			btnBrowse.Click += btnBrowse_Click;

			lbCurrentServer.Text = _dbInfo.ServerName;
			lbActiveDatabase.Text = _dbInfo.DatabaseName;

			#region get databases list
			// The database list is fetched off the UI thread; worker_LoadDatabaseArrayCompleted
			// fills the combo when it finishes.
			BRALANORBackgroundWorker bw = new BRALANORBackgroundWorker(this);
			bw.DoWork += worker_LoadDatabaseArray;
			bw.RunWorkerCompleted += worker_LoadDatabaseArrayCompleted;
			bw.RunWorkerAsync();
			#endregion

			#region default db name
			// A failed settings load is ignored and the current values are kept. A missing or
			// nonexistent last backup folder falls back to the Personal folder.
			if (ApplicationGlobal.UserApplicationSettings != null)
			{
                try
                {
                    MelveTor.Settings.BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
                }
                catch (System.Exception)
                {                    
                }

				if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation) ||  
					!Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
				{
                    // The fallback is written into the settings object itself, not only into this
                    // form.
                    ApplicationGlobal.UserApplicationSettings.LastBackupLocation =
						System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
			}
            
            // For example, a location of D:\Backups yields D:\Backups\DatabaseBackup.zip in the
            // file box.
            string backupLocation = ApplicationGlobal.UserApplicationSettings != null
                ? ApplicationGlobal.UserApplicationSettings.LastBackupLocation
                : System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            tbFileName.Text = backupLocation + "\\" + "DatabaseBackup.zip";
			#endregion

			#region selected DB
			// Existing-database mode is the default. The list-load handler switches to
			// new-database mode when the preferred name is not on the server.
			rbExitingDB.Checked = true;
			rbNewDatabase.Checked = false;

			// These bindings tie each input's Enabled state to its radio button, so only the
			// active destination can be edited.
			comboExistingDatabases.DataBindings.Add("Enabled", rbExitingDB, "Checked");
			tbRestoreDatabaseTo.DataBindings.Add("Enabled", rbNewDatabase, "Checked");

			// An explicit selection wins; otherwise the database of the current connection is
			// preselected.
			if (!string.IsNullOrEmpty(selectedDB))
			{
				initialDB = selectedDB;
			}
			else
			{
				initialDB = _dbInfo.DatabaseName;
			}

			#endregion

			// The commit handler validates the file box and refreshes the backup details when its
			// value changes.
			this.CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(RestoreDatabase_CommitControlData);

            // Fills the backup-details panel for the default path. If that file does not exist,
            // the fields show <Unknown>.
            UpdateDatabaseZipInformation();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RestoreAdminDatabase"/> class.
		/// </summary>
		public RestoreAdminDatabase(DatabaseConnectionInformation dbInfo)
			: this(dbInfo, string.Empty)
		{
		}


        /// <summary>
        /// Opens the zip named in the file box, converts its comment from XML and picks the entry
        /// for this connection's application type. A missing file, unreadable zip, absent comment
        /// info or absent entry all leave appInfo null. Any exception has the same effect. In that
        /// case the details show &lt;Unknown&gt; and the version rows are hidden.
        /// </summary>
        private void UpdateDatabaseZipInformation()
        {
            ZipCommentInfo zipInfo = null;
            ZipCommentAppInfo appInfo = null;

            try
            {
                if (!string.IsNullOrEmpty(tbFileName.Text) && File.Exists(tbFileName.Text))
                {
                    UnZipper zipper = new UnZipper(tbFileName.Text, Path.GetDirectoryName(tbFileName.Text));
                    zipInfo = ZipCommentInfo.ConvertFromXml(zipper.ZipComment);

                    if (zipInfo != null)
                    {
                        appInfo = zipInfo.GetAppInfo(_dbInfo.ApplicationType);
                    }
                }
            }
            catch (Exception)
            {
            }

            if (appInfo == null)
            {
                rtMisMatch.Visible = false;
                rtServerVersion.Visible = false;
                rtBackupVersion.Visible = false;
                // AssociatedLabel links are set in InitializeComponent, so each version field's
                // caption is hidden along with the field.
                rtBackupVersion.AssociatedLabel.Visible = false;
                rtServerVersion.AssociatedLabel.Visible = false;
                rtCreatedBy.Text = "<Unknown>";
                rtCreationDate.Text = "<Unknown>";
                rtOriginalDatabase.Text = "<Unknown>";
                rtOriginalServer.Text = "<Unknown>";
                return;
            }

            rtCreatedBy.Text = zipInfo.UserWhoCreatedZip;
            // Formats as month/day/year with a 12-hour clock and an AM/PM designator.
            rtCreationDate.Text = zipInfo.ZipDate.ToString("MM/dd/yyyy hh:mm tt");
            rtOriginalDatabase.Text = appInfo.DatabaseName;
            rtOriginalServer.Text = appInfo.SqlServerName;

            bool mismatch = false;
            int serverVersion;
            int backupVersion;
            // The version rows appear only when both versions can be obtained and they differ.
            // Their text is set only in that case, so old text is never shown beside a matching
            // pair.
            if (RestoreDatabase.GetDatabaseVersions(_dbInfo, appInfo, out serverVersion, out backupVersion))
            {
                if (serverVersion != backupVersion)
                {
                    mismatch = true;
                    rtServerVersion.Text = RestoreDatabase.GetSqlServerVersion(serverVersion);
                    rtBackupVersion.Text = RestoreDatabase.GetSqlServerVersion(backupVersion);
                }
            }

            rtBackupVersion.AssociatedLabel.Visible = mismatch;
            rtServerVersion.AssociatedLabel.Visible = mismatch;
            rtMisMatch.Visible = mismatch;
            rtServerVersion.Visible = mismatch;
            rtBackupVersion.Visible = mismatch;
        }

		/// <summary>
		/// Performed on backgroundworker thread while getting list of databases
		/// </summary>
        /// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
		private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
		{
			// Get the list of databases.
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
			// Runs on the worker thread. An exception here arrives in the completed handler as
			// e.Error rather than crashing the form.
			e.Result = provider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
		}

		/// <summary>
		/// Performed after background worker thread is complete. (Already on the UI thread.)
		/// </summary>
        /// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
		private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A failed load or a null result leaves the combo box empty.
			if (e.Error == null && e.Result != null)
			{
				// The cast assumes the provider returns a List<string>.
				_ListDatabases = (List<string>)e.Result;

				foreach (string item in ListDatabases)
				{
					comboExistingDatabases.Items.Add(item);

					// The match is exact and case-sensitive, and the last matching item wins. For
					// example, with items A, B, C and initialDB B, SelectedIndex becomes 1.
					if (initialDB == item)
					{
						comboExistingDatabases.SelectedIndex = comboExistingDatabases.Items.Count - 1;
					}
				}

				// When no item matches, the first item is still selected if any exist, but the
				// dialog switches to new-database mode. The binding then disables the combo.
				if (comboExistingDatabases.SelectedIndex == -1)
				{
					if (comboExistingDatabases.Items.Count > 0)
						comboExistingDatabases.SelectedIndex = 0;
					rbExitingDB.Checked = false;
					rbNewDatabase.Checked = true;
				}

			}
		}

		/// <summary>
		/// Handles the Click event of the btnBrowse control.
		/// Presents an open file dialog.
		/// </summary>
        /// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			string originalInitialDirectory = string.Empty;
            string origFileName = tbFileName.Text;

            // An empty box falls back to the Personal folder with a trailing backslash, so
            // GetDirectoryName returns that folder itself.
            if (string.IsNullOrEmpty(origFileName))
                origFileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";

            try
            {
				originalInitialDirectory = Path.GetDirectoryName(origFileName);
			}
			catch
			{
				// Reached when GetDirectoryName rejects the text, for example a path containing
				// invalid characters.
				originalInitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";
			}

			using (System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog())
			{
				fileDialog.CheckFileExists = true;
				fileDialog.Title = "Select file to restore";
				fileDialog.Filter = "Export Files (*.zip)|*.zip";
				fileDialog.FilterIndex = 0;
				fileDialog.RestoreDirectory = true;
				fileDialog.InitialDirectory = originalInitialDirectory;
                fileDialog.FileName = "";

                bool first = true;
                // The dialog reopens until a name ending in .zip (any case) is chosen, with a
                // notice before each retry. Cancelling returns without changing the file box or
                // refreshing the details.
                do
                {
                    if (!first)
                    {
                        BMessageBox.Show("Please select a valid zip file to restore.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    first = false;

                    if (fileDialog.ShowDialog() != DialogResult.OK)
                        return;

                }
                while (!fileDialog.FileName.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase));
				
                ControlManager.SetValue(tbFileName, fileDialog.FileName);
			}

            // Refreshes the backup details for the newly chosen file.
            UpdateDatabaseZipInformation();
		}

		private void RestoreDatabase_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
		{
			// Nothing happens when the committed value equals the previous one, so the zip is not
			// reread needlessly.
			if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
				return;

			// Also handles commits raised by a child control hosted inside the file box.
			if (control == tbFileName || control.Parent == tbFileName)
			{
				string value = DataTools.ToType<string>(ControlManager.GetValue(control));

				#region zip file?
				// An empty value is allowed through. A non-empty name without a .zip ending
				// cancels the commit and shows an error balloon. For example, backup.bak is
				// rejected and BACKUP.ZIP is accepted. The details are not refreshed on rejection.
				if (!string.IsNullOrEmpty(value) && !value.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase))
				{
					// Not a zip file.

					e.Cancel = true;

					string message = "File: " + value + " is not a valid zip file.";
					string title = "Invalid file selection";

					BalloonTip balloon = BalloonTip.GetBallonTip();
					balloon.Format(control, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
					balloon.Show();
					return;
				}
                
				#endregion

                UpdateDatabaseZipInformation();
			}
		}

		/// <summary>
		/// Handles the OkClicked event of the okCancel1 control.
		/// </summary>
        /// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// Keeps the form open on every early return below; only the successful path at the end
			// sets OK.
			DialogResult = DialogResult.None;

			#region check permissions
			// The permission check applies only when a user is logged in; without one it is
			// skipped.
			if (ApplicationGlobal.User != null)
			{
				if (SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true) == false)
					return;
			}
			#endregion

			#region check settings
			if (File.Exists(tbFileName.Text) == false)
			{
				string message = "The file '" + tbFileName.Text + "' does not exist.  You must select a valid database backup to restore.";
				BalloonTip balloon = BalloonTip.GetBallonTip();
				balloon.Format(tbFileName, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
				balloon.Show();
				return;
			}
           
			string restoreDBName;
			bool existingDB = false;
			if (rbNewDatabase.Checked)
			{
				// The new name is trimmed before use. Whitespace-only input counts as empty.
				restoreDBName = tbRestoreDatabaseTo.Text.Trim();

				if (string.IsNullOrEmpty(restoreDBName))
				{
					string message = "You must enter a name for database you wish to restore.";
					BalloonTip balloon = BalloonTip.GetBallonTip();
					balloon.Format(tbRestoreDatabaseTo, BalloonTipType.MessageBalloon, "Error", message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
					balloon.Show();
					return;
				}

				// Compares case-insensitively against trimmed server names. Answering Yes marks
				// the target as existing so it gets backed up first; No or Cancel abort.
				foreach (string db in ListDatabases)
				{
					if (db.ToLower().Trim() == restoreDBName.ToLower())
					{
						DialogResult result = BMessageBox.Show("The database '" + restoreDBName + "' already exists.  Do you wish to overwrite it?", "Database Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

						if (result != DialogResult.Yes)
							return;

						existingDB = true;
					}
				}
			}
			else
			{
				if (comboExistingDatabases.SelectedItem == null)
				{
					BMessageBox.ShowError("You must select a database to restore to.");
					return;
				}

				restoreDBName = comboExistingDatabases.SelectedItem.ToString();
				existingDB = true;

				DialogResult result = BMessageBox.Show("The database '" + restoreDBName + "' will be overwritten and existing data will be lost.  Do you wish to continue?", "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result != DialogResult.Yes)
					return;
			}

			#endregion

            // The zip is read again here instead of reusing the displayed details. A comment
            // lacking this application type stops the restore. A zip with no comment info skips
            // that check.
            try
            {

                UnZipper unzipper = new UnZipper(tbFileName.Text, Path.GetDirectoryName(tbFileName.Text));

                ZipCommentInfo zipInfo = ZipCommentInfo.ConvertFromXml(unzipper.ZipComment);
                ZipCommentAppInfo appInfo = null;
                if (zipInfo != null)
                {
                    appInfo = zipInfo.GetAppInfo(_dbInfo.ApplicationType);
                }

                if (zipInfo != null)
                {

                    if (!zipInfo.ContainsApp(_dbInfo.ApplicationType))
                    {
                        BMessageBox.ShowError("This zip file does not contain a database for '" + ApplicationTypeStrings.GetString(_dbInfo.ApplicationType) + "'.");
                        return;
                    }
                }

                int serverVersion;
                int backupVersion;
                // An older server than the backup blocks the restore. A newer server requires a
                // checkbox confirmation. Equal versions, or versions that cannot be obtained,
                // continue. An exception anywhere in this block is swallowed, and the flow goes on
                // to the backup step.
                if (RestoreDatabase.GetDatabaseVersions(_dbInfo, appInfo, out serverVersion, out backupVersion))
                {
                    if (serverVersion < backupVersion)
                    {
                        string serverSqlVersion = RestoreDatabase.GetSqlServerVersion(serverVersion);
                        string backupSqlVersion = RestoreDatabase.GetSqlServerVersion(backupVersion);
                        BMessageBox.ShowError("The SQL server is currently running '" + serverSqlVersion +
                                              "' while the backup was created using '" + backupSqlVersion + "'.\n\n" +
                                              "Because the backup was made in a more recent version than the server supports " +
                                              "this backup may not be restored.");
                        return;
                    }

                    if (serverVersion > backupVersion)
                    {
                        string serverSqlVersion = RestoreDatabase.GetSqlServerVersion(serverVersion);
                        string backupSqlVersion = RestoreDatabase.GetSqlServerVersion(backupVersion);

                        DialogResult result = BMessageBox.ShowCheckBoxConfirmation("The SQL server is currently running '" + serverSqlVersion + "' while the backup was created using '" + backupSqlVersion + "'.\n\n" +
                                              "If you restore this database it will be converted to the new format and future backups of this database from this server will no longer be able to be opened with older versions of SQL server.\n\n" +
                                              "Do you wish to continue?",
                                              "Restore Database",
                                              "Yes, I wish to restore this database to the new SQL server format.");
                        if (result != DialogResult.Yes)
                        { 
                            return;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

			#region backup database first???

			// Any overwrite, whether chosen from the list or a new name that already exists, first
			// requires a successful backup of that database through the backup dialog using the
			// admin connection settings. Any result other than OK cancels the restore.
			if (existingDB)
			{
				BMessageBox.ShowInformation("The selected Administration Database must first be backed up prior to restoring an Administration Database.");

				using (BackupDatabase backup = new BackupDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, restoreDBName, false))
				{
					DialogResult result = backup.ShowDialog();

					if (result != DialogResult.OK)
					{
						BMessageBox.ShowError("The selected Administration Database was not backed up.  The database restore operation has been canceled.");
						
						return;
					}
				}

				// Pumps pending window messages after the backup dialog closes and before the
				// progress dialog opens.
				Application.DoEvents();
			}
			#endregion

            progressDialog = new ProgressDialog("Restoring Database...", "Restoring Database", restoreDBName);
            
            progressDialog.DisplayCancelButton = false;
			progressDialog.Style = ProgressBarStyle.Marquee;
			progressDialog.MinimumDisplayTime = 2000;
			// The worker runs BackgroundWorker_DoWork, and its progress reports go to
			// BackgroundWorker_ProgressChanged.
			progressDialog.BackgroundWorker.DoWork += BackgroundWorker_DoWork;
			progressDialog.BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
			progressDialog.ShowDialog();

            // Failure is either an incomplete result or a failing error code, but only a failing
            // error code produces an error message.
            if (progressDialog.Result != CompletionResult.Completed || !progressDialog.ErrorCode.Success)
            {
                if (!progressDialog.ErrorCode.Success)
					MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Restoring Database");

				return;
			}

			BMessageBox.ShowInformation("Database restored successfully.");

			RestoredDatabaseName = restoreDBName;
			DialogResult = DialogResult.OK;
		}

        /// <summary>
        /// Handles the ProgressChanged event of the BackgroundWorker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only negative values are acted on; they switch the dialog to a decompressing message
            // with a marquee bar.
            if (e.ProgressPercentage < 0)
            {
                progressDialog.UpdateMessage("Server is decompressing Zip file");
                progressDialog.Style = ProgressBarStyle.Marquee;
            }
        }

		/// <summary>
		/// Handles the DoWork event of the BackgroundWorker control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The target database name comes from e.Argument. A null or empty name ends the work
			// with a false result and no restore attempt.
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

			// Passes the backup path, target name and connection, plus callbacks for upload
			// progress and server-side percentage.
			ErrorCode error = dbManager.RestoreDatabaseViaServer(tbFileName.Text, dbName, _dbInfo, ftpClient_OnFileUploadDataSent, provider_PercentComplete,(ApplicationType) (-1));
			// On failure, the error and an Error result are stored on the progress dialog, and the
			// OK handler inspects them after the dialog closes. Success leaves e.Result unset.
			if (!error.Success )
			{
				if (e != null)
				{
					e.Result = false;
				}

				if (progressDialog != null)
				{
					progressDialog.Result = CompletionResult.Error;
					progressDialog.ErrorCode = error;
				}

				return;
			}
		}

		/// <summary>
		/// Negative percentages are routed through ReportProgress, so the message and style change
		/// happens in the ProgressChanged handler. Values of zero or more set progress out of 100
		/// directly.
		/// </summary>
		private void provider_PercentComplete(object sender, PercentCompleteEventArgs e)
		{
			if (e.Percent < 0)
			{
				// A negative percentage means the server is decompressing the database backup file.
                progressDialog.BackgroundWorker.ReportProgress(e.Percent);
			}
			else
			{
                progressDialog.ProgressObject.SetProgress(e.Percent, 100, "Restoring database backup file...");
			}
		}

		private void ftpClient_OnFileUploadDataSent(object sender, FtpEventArgs e)
		{
			// The double division avoids integer truncation. For example, 2,500,000 of 10,000,000
			// bytes gives 0.25 × 100 = 25.
			int percentComplete = (int)(((double)e.BytesTransferred / (double)e.TotalFileLength) * 100);
            progressDialog.ProgressObject.SetProgress(percentComplete, 100, "Uploading backup file...");
		}

		/// <summary>
		/// Disposes the component container when it exists, then lets the base form release the
		/// rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates and positions every control and wires the OK click to okCancel1_OkClicked. The
		/// version fields are linked to their captions here through AssociatedLabel.
		/// </summary>
		private void InitializeComponent()
		{
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
			this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
			this.lbActiveDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
			this.btnBrowse = new LanbeLia.Controls.Common.BButton();
			this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
			this.tbRestoreDatabaseTo = new LanbeLia.Controls.Common.BTextBox();
			this.rbExitingDB = new LanbeLia.Controls.Common.BRadioButton();
			this.rbNewDatabase = new LanbeLia.Controls.Common.BRadioButton();
			this.comboExistingDatabases = new LanbeLia.Controls.Common.BComboBox();
			this.gpDestination = new LanbeLia.Controls.GroupPanel();
			this.bWinGroupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
			this.rtBackupVersion = new LanbeLia.Controls.Common.BReadOnlyField();
			this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
			this.rtServerVersion = new LanbeLia.Controls.Common.BReadOnlyField();
			this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
			this.rtMisMatch = new LanbeLia.Controls.Common.BLabel();
			this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
			this.rtCreatedBy = new LanbeLia.Controls.Common.BReadOnlyField();
			this.rtCreationDate = new LanbeLia.Controls.Common.BReadOnlyField();
			this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.rtOriginalDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
			this.rtOriginalServer = new LanbeLia.Controls.Common.BReadOnlyField();
			this.gpDestination.SuspendLayout();
			this.bWinGroupBox1.SuspendLayout();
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
			this.okCancel1.Location = new System.Drawing.Point(382, 314);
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
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(14, 306);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(544, 2);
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
			this.lbAvailableDatabases.Location = new System.Drawing.Point(67, 15);
			this.lbAvailableDatabases.Name = "lbAvailableDatabases";
			this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
			this.lbAvailableDatabases.TabIndex = 0;
			this.lbAvailableDatabases.Text = "Current Server:";
			this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(12, 39);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(138, 13);
			this.bLabel1.TabIndex = 2;
			this.bLabel1.Text = "Currently Active Database:";
			this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bLabel3
			// 
			this.bLabel3.AutoSize = true;
			this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel3.Location = new System.Drawing.Point(37, 63);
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
			this.lbCurrentServer.Location = new System.Drawing.Point(156, 10);
			this.lbCurrentServer.Name = "lbCurrentServer";
			this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
			this.lbCurrentServer.TabIndex = 1;
			this.lbCurrentServer.Text = "ServerName";
			this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbCurrentServer.UseMnemonic = false;
			// 
			// lbActiveDatabase
			// 
			this.lbActiveDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbActiveDatabase.ForeColor = System.Drawing.Color.Navy;
			this.lbActiveDatabase.Location = new System.Drawing.Point(156, 33);
			this.lbActiveDatabase.Name = "lbActiveDatabase";
			this.lbActiveDatabase.Size = new System.Drawing.Size(377, 24);
			this.lbActiveDatabase.TabIndex = 3;
			this.lbActiveDatabase.Text = "City of Examples (2007)";
			this.lbActiveDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbActiveDatabase.UseMnemonic = false;
			// 
			// btnBrowse
			// 
			this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnBrowse.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBrowse.ForeColor = System.Drawing.Color.Black;
			this.btnBrowse.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnBrowse.Location = new System.Drawing.Point(529, 58);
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
			this.tbFileName.Location = new System.Drawing.Point(159, 60);
			this.tbFileName.Name = "tbFileName";
			this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbFileName.Size = new System.Drawing.Size(364, 20);
			this.tbFileName.TabIndex = 5;
			// 
			// tbRestoreDatabaseTo
			// 
			this.tbRestoreDatabaseTo.BackColor = System.Drawing.SystemColors.Window;
			this.tbRestoreDatabaseTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbRestoreDatabaseTo.ForeColor = System.Drawing.Color.Maroon;
			this.tbRestoreDatabaseTo.Location = new System.Drawing.Point(181, 51);
			this.tbRestoreDatabaseTo.Name = "tbRestoreDatabaseTo";
			this.tbRestoreDatabaseTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbRestoreDatabaseTo.Size = new System.Drawing.Size(330, 20);
			this.tbRestoreDatabaseTo.TabIndex = 3;
			// 
			// rbExitingDB
			// 
			this.rbExitingDB.AutoSize = true;
			this.rbExitingDB.BackColor = System.Drawing.Color.Transparent;
			this.rbExitingDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbExitingDB.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbExitingDB.Location = new System.Drawing.Point(6, 24);
			this.rbExitingDB.Name = "rbExitingDB";
			this.rbExitingDB.ReadOnly = false;
			this.rbExitingDB.SelectedValue = null;
			this.rbExitingDB.Size = new System.Drawing.Size(169, 17);
			this.rbExitingDB.TabIndex = 0;
			this.rbExitingDB.TabStop = true;
			this.rbExitingDB.Text = "Restore To Existing Database:";
			this.rbExitingDB.UseVisualStyleBackColor = false;
			this.rbExitingDB.Value = "Restore To Existing Database:";
			// 
			// rbNewDatabase
			// 
			this.rbNewDatabase.AutoSize = true;
			this.rbNewDatabase.BackColor = System.Drawing.Color.Transparent;
			this.rbNewDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbNewDatabase.ForeColor = System.Drawing.Color.DodgerBlue;
			this.rbNewDatabase.Location = new System.Drawing.Point(6, 52);
			this.rbNewDatabase.Name = "rbNewDatabase";
			this.rbNewDatabase.ReadOnly = false;
			this.rbNewDatabase.SelectedValue = null;
			this.rbNewDatabase.Size = new System.Drawing.Size(155, 17);
			this.rbNewDatabase.TabIndex = 2;
			this.rbNewDatabase.TabStop = true;
			this.rbNewDatabase.Text = "Restore To New Database:";
			this.rbNewDatabase.UseVisualStyleBackColor = false;
			this.rbNewDatabase.Value = "bRadioButton1";
			// 
			// comboExistingDatabases
			// 
			this.comboExistingDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboExistingDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboExistingDatabases.ForeColor = System.Drawing.Color.Green;
			this.comboExistingDatabases.FormattingEnabled = true;
			this.comboExistingDatabases.Location = new System.Drawing.Point(181, 24);
			this.comboExistingDatabases.Name = "comboExistingDatabases";
			this.comboExistingDatabases.Size = new System.Drawing.Size(330, 21);
			this.comboExistingDatabases.TabIndex = 1;
			// 
			// gpDestination
			// 
			this.gpDestination.Controls.Add(this.comboExistingDatabases);
			this.gpDestination.Controls.Add(this.rbExitingDB);
			this.gpDestination.Controls.Add(this.tbRestoreDatabaseTo);
			this.gpDestination.Controls.Add(this.rbNewDatabase);
			this.gpDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpDestination.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpDestination.HeaderText = "Destination";
			this.gpDestination.Location = new System.Drawing.Point(12, 209);
			this.gpDestination.Name = "gpDestination";
			this.gpDestination.Size = new System.Drawing.Size(548, 85);
			this.gpDestination.TabIndex = 7;
			// 
			// bWinGroupBox1
			// 
			this.bWinGroupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bWinGroupBox1.Controls.Add(this.rtBackupVersion);
			this.bWinGroupBox1.Controls.Add(this.rtServerVersion);
			this.bWinGroupBox1.Controls.Add(this.rtMisMatch);
			this.bWinGroupBox1.Controls.Add(this.bLabel7);
			this.bWinGroupBox1.Controls.Add(this.bLabel8);
			this.bWinGroupBox1.Controls.Add(this.bLabel5);
			this.bWinGroupBox1.Controls.Add(this.bLabel6);
			this.bWinGroupBox1.Controls.Add(this.rtCreatedBy);
			this.bWinGroupBox1.Controls.Add(this.rtCreationDate);
			this.bWinGroupBox1.Controls.Add(this.bLabel4);
			this.bWinGroupBox1.Controls.Add(this.bLabel2);
			this.bWinGroupBox1.Controls.Add(this.rtOriginalDatabase);
			this.bWinGroupBox1.Controls.Add(this.rtOriginalServer);
			this.bWinGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bWinGroupBox1.Location = new System.Drawing.Point(12, 86);
			this.bWinGroupBox1.Name = "bWinGroupBox1";
			this.bWinGroupBox1.Size = new System.Drawing.Size(548, 117);
			this.bWinGroupBox1.TabIndex = 15;
			this.bWinGroupBox1.TabStop = false;
			this.bWinGroupBox1.Text = "Backup Zip File Information";
			// 
			// rtBackupVersion
			// 
			this.rtBackupVersion.AssociatedLabel = this.bLabel8;
			this.rtBackupVersion.AutoSize = true;
			this.rtBackupVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtBackupVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtBackupVersion.ForeColor = System.Drawing.Color.Navy;
			this.rtBackupVersion.Location = new System.Drawing.Point(410, 91);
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
			this.bLabel8.Location = new System.Drawing.Point(321, 91);
			this.bLabel8.Name = "bLabel8";
			this.bLabel8.Size = new System.Drawing.Size(83, 13);
			this.bLabel8.TabIndex = 20;
			this.bLabel8.Text = "Backup Version:";
			this.bLabel8.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rtServerVersion
			// 
			this.rtServerVersion.AssociatedLabel = this.bLabel7;
			this.rtServerVersion.AutoSize = true;
			this.rtServerVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtServerVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtServerVersion.ForeColor = System.Drawing.Color.Navy;
			this.rtServerVersion.Location = new System.Drawing.Point(408, 70);
			this.rtServerVersion.Name = "rtServerVersion";
			this.rtServerVersion.Size = new System.Drawing.Size(88, 13);
			this.rtServerVersion.TabIndex = 23;
			this.rtServerVersion.Text = "bReadOnlyField1";
			this.rtServerVersion.UseMnemonic = false;
			// 
			// bLabel7
			// 
			this.bLabel7.AssociatedControl = this.rtServerVersion;
			this.bLabel7.AutoSize = true;
			this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel7.Location = new System.Drawing.Point(321, 70);
			this.bLabel7.Name = "bLabel7";
			this.bLabel7.Size = new System.Drawing.Size(81, 13);
			this.bLabel7.TabIndex = 18;
			this.bLabel7.Text = "Server Version:";
			this.bLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rtMisMatch
			// 
			this.rtMisMatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtMisMatch.DefaultColorWhenEnabled = System.Drawing.Color.Red;
			this.rtMisMatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rtMisMatch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtMisMatch.ForeColor = System.Drawing.Color.Red;
			this.rtMisMatch.Location = new System.Drawing.Point(368, 18);
			this.rtMisMatch.Name = "rtMisMatch";
			this.rtMisMatch.OverrideCustomColorWithDefault = true;
			this.rtMisMatch.Size = new System.Drawing.Size(172, 35);
			this.rtMisMatch.TabIndex = 22;
			this.rtMisMatch.Text = "Backup SQL Version Does Not Match Server SQL Version";
			this.rtMisMatch.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// bLabel5
			// 
			this.bLabel5.AutoSize = true;
			this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel5.Location = new System.Drawing.Point(27, 70);
			this.bLabel5.Name = "bLabel5";
			this.bLabel5.Size = new System.Drawing.Size(78, 13);
			this.bLabel5.TabIndex = 14;
			this.bLabel5.Text = "Creation Date:";
			this.bLabel5.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// bLabel6
			// 
			this.bLabel6.AutoSize = true;
			this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel6.Location = new System.Drawing.Point(36, 94);
			this.bLabel6.Name = "bLabel6";
			this.bLabel6.Size = new System.Drawing.Size(65, 13);
			this.bLabel6.TabIndex = 16;
			this.bLabel6.Text = "Created By:";
			this.bLabel6.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rtCreatedBy
			// 
			this.rtCreatedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtCreatedBy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtCreatedBy.ForeColor = System.Drawing.Color.Navy;
			this.rtCreatedBy.Location = new System.Drawing.Point(112, 91);
			this.rtCreatedBy.Name = "rtCreatedBy";
			this.rtCreatedBy.Size = new System.Drawing.Size(217, 19);
			this.rtCreatedBy.TabIndex = 17;
			this.rtCreatedBy.Text = "City of Examples (2007)";
			this.rtCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rtCreatedBy.UseMnemonic = false;
			// 
			// rtCreationDate
			// 
			this.rtCreationDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtCreationDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtCreationDate.ForeColor = System.Drawing.Color.Navy;
			this.rtCreationDate.Location = new System.Drawing.Point(112, 65);
			this.rtCreationDate.Name = "rtCreationDate";
			this.rtCreationDate.Size = new System.Drawing.Size(203, 23);
			this.rtCreationDate.TabIndex = 15;
			this.rtCreationDate.Text = "ServerName";
			this.rtCreationDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rtCreationDate.UseMnemonic = false;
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
			// bLabel2
			// 
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(9, 47);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(96, 13);
			this.bLabel2.TabIndex = 12;
			this.bLabel2.Text = "Original Database:";
			this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// rtOriginalDatabase
			// 
			this.rtOriginalDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtOriginalDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtOriginalDatabase.ForeColor = System.Drawing.Color.Navy;
			this.rtOriginalDatabase.Location = new System.Drawing.Point(112, 41);
			this.rtOriginalDatabase.Name = "rtOriginalDatabase";
			this.rtOriginalDatabase.Size = new System.Drawing.Size(217, 24);
			this.rtOriginalDatabase.TabIndex = 13;
			this.rtOriginalDatabase.Text = "City of Examples (2007)";
			this.rtOriginalDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rtOriginalDatabase.UseMnemonic = false;
			// 
			// rtOriginalServer
			// 
			this.rtOriginalServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.rtOriginalServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rtOriginalServer.ForeColor = System.Drawing.Color.Navy;
			this.rtOriginalServer.Location = new System.Drawing.Point(112, 18);
			this.rtOriginalServer.Name = "rtOriginalServer";
			this.rtOriginalServer.Size = new System.Drawing.Size(217, 23);
			this.rtOriginalServer.TabIndex = 11;
			this.rtOriginalServer.Text = "ServerName";
			this.rtOriginalServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rtOriginalServer.UseMnemonic = false;
			// 
			// RestoreAdminDatabase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(570, 351);
			this.Controls.Add(this.bWinGroupBox1);
			this.Controls.Add(this.gpDestination);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.bLabel3);
			this.Controls.Add(this.lbAvailableDatabases);
			this.Controls.Add(this.lbCurrentServer);
			this.Controls.Add(this.lbActiveDatabase);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.tbFileName);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bevelLine1);
			this.Name = "RestoreAdminDatabase";
			this.Text = "Select Database To Restore";
			this.gpDestination.ResumeLayout(false);
			this.gpDestination.PerformLayout();
			this.bWinGroupBox1.ResumeLayout(false);
			this.bWinGroupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
