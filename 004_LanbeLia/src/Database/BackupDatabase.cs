/*
 * Lets the user pick a database on the current server, checks a target zip path and backs the
 * database up through BackupMultipleDatabases, with an optional FTP upload afterward. The
 * constructor fills the server and active-database fields, proposes a file name in the last backup
 * folder and starts a background worker that lists the server's databases. When the worker
 * completes, it fills the combo and selects the requested database, and each selection change
 * rebuilds the file name. The OK handler validates the input, maps application types to database
 * names and raises BeforeBackupEvent, which can cancel. It then runs the backup, remembers the
 * folder, uploads if asked and raises AfterBackupEvent.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using LicenseType = MelveTor.LicenseType;
using System.IO;

namespace LanbeLia.Database
{
	public partial class BackupDatabase : BRALANORForm
	{
		/// <summary>
		/// Built once in the constructor from the connection info; the OK handler uses it to run
		/// the actual backup.
		/// </summary>
		private BackupMultipleDatabases databaseBackup;
		private DatabaseConnectionInformation _dbInfo;

		/// <summary>
		/// Without user settings the level defaults to Moderate. Otherwise the stored setting is
		/// converted to the enum.
		/// </summary>
		private ZipCompressionLevel ZipCompressionLevel
		{
			get
			{
				if (ApplicationGlobal.UserApplicationSettings == null)
				{
					return ZipCompressionLevel.Moderate;
				}

				// Read on every access, so the compression field and each backup use whatever
				// level is stored at that moment.
				return ObjectExtensions.ToType<ZipCompressionLevel>(ApplicationGlobal.UserApplicationSettings.ZipCompressionLevel);
			}
		}

		/// <summary>
		/// Filled only in the OK handler from the combo selection, just before the backup map is
		/// built.
		/// </summary>
		private string databaseNameToBackup = string.Empty;

		/// <summary>
		/// Preferred database to select once the list loads; when empty, the connection's own
		/// database name is used instead.
		/// </summary>
		private string _selectedDBName = string.Empty;
		/// <summary>
		/// When false, the combo is disabled after the list has loaded, so the preselected database
		/// cannot be changed.
		/// </summary>
		private bool _AllowDatabaseNameChange = true;

		/// <summary>
		/// A handler sets the inherited Cancel to true to stop the backup before it starts;
		/// IsAdminDB tells handlers whether the administration-utilities database is being backed
		/// up.
		/// </summary>
		public class BeforeBackupEventArgs : CancelEventArgs
		{
			private bool _IsAdminDB;

			public BeforeBackupEventArgs()
			{
			}

			public BeforeBackupEventArgs(bool isAdminDB)
			{
				this._IsAdminDB = isAdminDB;
			}

			public bool IsAdminDB
			{
				get
				{
					return _IsAdminDB;
				}
				set
				{
					if (_IsAdminDB == value)
					{
						return;
					}

					_IsAdminDB = value;
				}
			}
		}

		public delegate void BeforeBackupEventHandler(object sender, BeforeBackupEventArgs e);

		/// <summary>
		/// Raised by the OK handler after all input checks pass and before DoDatabaseBackup runs.
		/// </summary>
		public event BeforeBackupEventHandler BeforeBackupEvent;

		public delegate void AfterBackupEventHandler();

		/// <summary>
		/// Raised after a failed backup as well as after a successful one, so subscribers cannot
		/// tell the outcome from the call alone.
		/// </summary>
		public event AfterBackupEventHandler AfterBackupEvent;

		#region "constructors"

		public BackupDatabase(DatabaseConnectionInformation dbInfo)
			: this(dbInfo, string.Empty, true)
		{

		}

		public BackupDatabase(DatabaseConnectionInformation dbInfo, string selectedDBName)
			: this(dbInfo, selectedDBName, true)
		{

		}

		public BackupDatabase(DatabaseConnectionInformation dbInfo, string selectedDBName, bool allowDatabaseNameChange)
		{
			// Must run first, because every control used below is created here.
			InitializeComponent();
			this._selectedDBName = selectedDBName;
			this._AllowDatabaseNameChange = allowDatabaseNameChange;

			((BTextBox)tbFileName.EditControl).AutoCompleteMode = AutoCompleteMode.Suggest;
			((BTextBox)tbFileName.EditControl).AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;

			databaseBackup = new BackupMultipleDatabases(dbInfo);

			_dbInfo = dbInfo;

			lbCurrentServer.Text = dbInfo.ServerName;
			// The administration utilities take the active name from their own settings; every
			// other application type looks up the user's database for the current application
			// type.
			if (_dbInfo.ApplicationType == ApplicationType.AdministrationUtilities)
			{
				lbActiveDatabase.Text = ApplicationGlobal.AdministrationSettings.DbInfo.DatabaseName;
			}
			else
			{
				lbActiveDatabase.Text = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
			}

			// Lists the databases off the UI thread; the combo is filled only in the completion
			// handler.
			BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
			worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_LoadDatabaseArray);
			worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
			worker.RunWorkerAsync();

			if (ApplicationGlobal.UserApplicationSettings != null)
			{
				// A failed settings load is ignored, and the stored values are used as they stand.
				try
				{
					BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
				}
				catch
				{
				}

				// A missing or no-longer-existing last backup folder is replaced by the user's
				// Personal folder.
				if (string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation) ||
					!Directory.Exists(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
				{
					ApplicationGlobal.UserApplicationSettings.LastBackupLocation =
						Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}
			}

			// The name is the application abbreviation, the active database name, an eight-digit
			// month-day-year stamp and ".zip", joined with no separators.
			var strFileName = ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType);
			strFileName += lbActiveDatabase.Text;
			strFileName += DateTime.Now.ToString("MMddyyyy");
			strFileName += ".zip";

			if (ApplicationGlobal.UserApplicationSettings != null)
			{
				tbFileName.EditControl.Text = Path.Combine(ApplicationGlobal.UserApplicationSettings.LastBackupLocation, strFileName);
			}
			else
			{
				tbFileName.EditControl.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), strFileName);
			}

			helpLink1.HelpText = "The <b>generic backup</b> option should be "
				+ "used if you intend to restore this database on a previous version of "
				+ "Microsoft SQL Server.<br><br>"
				+ "Example:  If you are currently using MS SQL Server 2008 and need to restore a "
				+ "database to MS SQL Server 2000 you will need to enable the generic backup option.<br><br>"
				+ "Attempting to do this without the generic backup option enabled would otherwise be impossible.";

			// Shows the description of the stored compression level in the read-only field.
			SetRofCompressionTextToZipCompressionLevel();
		}

		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);


			// Because && binds tighter than ||, the generic-backup row is hidden either when the
			// option is off and there is no developer license, or whenever the administration
			// database is targeted.
			if (!ApplicationGlobal.ApplicationConstants.ShowGenericDatabaseBackupRestoreOption
				&& (ApplicationGlobal.License == null || ApplicationGlobal.License.LicenseType != LicenseType.Developer)
				 || _dbInfo.ApplicationType == ApplicationType.AdministrationUtilities)
			{
				// Collapses the row at index 5 and shrinks the form by 20 pixels to close the gap.
				bTableLayoutPanel1.RowStyles[5].Height = 0;

				ckGenericBackup.Visible = false;
				helpLink1.Visible = false;

				this.Height -= 20;
			}

			// The advanced link is shown only to enterprise administrators.
			if (ApplicationGlobal.User.EnterpriseAdministrator)
			{
				linkDontSaveNetworkBackup.Visible = true;
			}
			else
			{
				linkDontSaveNetworkBackup.Visible = false;
			}
		}

		private void worker_LoadDatabaseArray(Object sender, DoWorkEventArgs e)
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
			// Runs on the worker thread; an exception thrown here reaches the completion handler
			// as e.Error.
			e.Result = provider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
		}

		private void worker_LoadDatabaseArrayCompleted(Object sender, RunWorkerCompletedEventArgs e)
		{
			// A load error or a null result closes the dialog, since there is nothing to choose from.
			if (e.Error == null && e.Result != null)
			{
				// The cast expects the provider to return a List<string>.
				var listOfDatabases = ((List<string>)e.Result);

				comboDatabases.BeginUpdate();
				comboDatabases.Items.Clear();

				foreach (var database in listOfDatabases)
				{
					comboDatabases.Items.Add(database);
				}

				String selectedDb = _dbInfo.DatabaseName;

				if (string.IsNullOrEmpty(_selectedDBName) == false)
				{
					selectedDb = _selectedDBName;
				}

				// Compares lower-cased names and stops at the first match, so a preferred "Main"
				// selects "MAIN" if that comes first.
				for (int i = 0; i < comboDatabases.Items.Count; i++)
				{
					string dbNameFromList = DataTools.ToType<string>(comboDatabases.Items[i]);
					if (dbNameFromList.ToLower() == selectedDb.ToLower())
					{
						// Setting the index raises SelectedIndexChanged, which rebuilds the
						// proposed file name from this database.
						comboDatabases.SelectedIndex = i;
						break;
					}

				}

				// Falls back to the first database; with an empty list the index stays -1 and the
				// file name is not rebuilt.
				if (comboDatabases.SelectedIndex == -1 && comboDatabases.Items.Count > 0)
				{
					comboDatabases.SelectedIndex = 0;
				}

				comboDatabases.EndUpdate();
			}
			else
			{
				comboDatabases.Enabled = false;
				BMessageBox.Show("No databases were found on the server '" + _dbInfo.ServerName + "'.", "Error Loading Databases", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Closing here ends the dialog before any backup can be attempted.
				this.Close();
			}

			if (_AllowDatabaseNameChange == false)
			{
				this.comboDatabases.Enabled = false;
			}

		}

		private void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// Keeps the dialog open on every early return below; only a completed backup sets
			// DialogResult to OK.
			this.DialogResult = DialogResult.None;

			// The permission check is skipped when no user is logged in.
			if (ApplicationGlobal.User != null && !SecurityManager.HasAccess(SecurityCategories.Database.BackupDatabase, true))
			{				
				return;
			}

			if (String.IsNullOrEmpty(tbFileName.EditControl.Text))
			{
				BMessageBox.ShowError("You must select a valid file to save your backup database.");
				return;
			}

			// Path.GetDirectoryName and GetFileName can throw on malformed paths, so any exception
			// is reported with the same invalid-file message.
			try
			{
				string fileDirectory = Path.GetDirectoryName(tbFileName.EditControl.Text);
				string fileName = Path.GetFileName(tbFileName.EditControl.Text);

				if (!Directory.Exists(fileDirectory) || String.IsNullOrEmpty(fileName))
				{
					BMessageBox.ShowError("You must select a valid file to save your backup database.");
					return;
				}

				var sharedPath = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);
				// Compares trimmed paths ignoring case, so "C:\Shared " and "c:\shared" count as
				// the same folder.
				if (fileDirectory.Trim().Equals(sharedPath.Trim(), System.StringComparison.InvariantCultureIgnoreCase))
				{
					// If the File directory and shared path are the same
					BMessageBox.ShowError("You must select a different directory to save your backup.  The selected directory must be different than the Shared Program Folder location.");
					return;
				}
			}
			catch (Exception)
			{
				BMessageBox.ShowError("You must select a valid file to save your backup database.");
				return;
			}

			if (comboDatabases.SelectedItem != null && comboDatabases.SelectedItem is string && !String.IsNullOrEmpty(DataTools.ToType<string>(comboDatabases.SelectedItem)))
			{
				databaseNameToBackup = DataTools.ToType<string>(comboDatabases.SelectedItem);
			}
			else
			{
				BMessageBox.ShowError("You must select a database to backup.");
				return;
			}

			// The generic-backup warning is asked only for the BankProof application type;
			// answering No cancels without closing.
			if (ckGenericBackup.Checked == true && ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.BankProof)
			{
				// We are trying to perform a generic database backup.

				string warningMessage = "This backup should be used ONLY if you intend to restore it on an older version of Microsoft SQL Server.\n\nWould you like to continue?\n";
				if (BMessageBox.ShowYesNoQuestion(warningMessage, "Warning") != DialogResult.Yes)
				{
					return;
				}
			}

			bool isAdminDB = _dbInfo.ApplicationType == ApplicationType.AdministrationUtilities;

			// DoDatabaseBackup receives one entry per application type to back up, keyed by that
			// type.
			Dictionary<ApplicationType, string> appAndDbnames = new Dictionary<ApplicationType, string>();
			appAndDbnames.Add(ApplicationGlobal.ApplicationConstants.ApplicationType, databaseNameToBackup);

			if (ApplicationDatabaseSettings.BankModuleIsSeperateDatabase 	// Bank module uses it's own database
				&& ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.AccountManagement)
				&& ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(ApplicationType.AccountManagement))	// BankProof user is linked to an account management user
			{
				// The linked account-management database is added with an empty name rather than a
				// chosen one.
				appAndDbnames.Add(ApplicationType.AccountManagement, string.Empty);
			}

			if (isAdminDB)
			{
				// For the administration database, the map is replaced so only that database is
				// backed up.
				appAndDbnames.Clear();
				appAndDbnames.Add(ApplicationType.AdministrationUtilities, databaseNameToBackup);
			}

			if (this.BeforeBackupEvent != null)
			{
				var eventArgs = new BeforeBackupEventArgs(isAdminDB);
				this.BeforeBackupEvent.Invoke(this, eventArgs);

				if (eventArgs.Cancel == true)
				{
					return;
				}
			}

			var errorCode = databaseBackup.DoDatabaseBackup(tbFileName.EditControl.Text, appAndDbnames, false,
				ckGenericBackup.Checked, (int)this.ZipCompressionLevel);
			// On failure the dialog stays open, while AfterBackupEvent is still raised.
			if (errorCode.Success == false)
			{
				if (this.AfterBackupEvent != null)
				{
					this.AfterBackupEvent.Invoke();
				}

				return;
			}

			// Save the most recent location so we are aware of it on next backup.
			try
			{
				// The folder is remembered for the next backup; a failure to save it is ignored,
				// since the backup itself already succeeded.
				if (ApplicationGlobal.UserApplicationSettings != null)
				{
					ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Path.GetDirectoryName(tbFileName.EditControl.Text);
					BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
				}
			}
			catch (Exception)
			{
			}

			if (cbFTPBackToBRALANOR.Checked)
			{
				var code = this.UploadBackup();

				// A null result from the upload is treated as success.
				if (code != null && code.Success == false)
				{
					BMessageBox.Show("Database backed up successfully, but an error was encounted while uploading the file.  Details: " + code.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					BMessageBox.Show("Database backed up and uploaded successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				BMessageBox.Show("Database backed up successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			this.DialogResult = DialogResult.OK;

			if (this.AfterBackupEvent != null)
			{
				this.AfterBackupEvent.Invoke();
			}
		}

		/// <summary>
		/// Keeps the current folder and rebuilds the file name from the newly selected database.
		/// </summary>
		private void comboDatabases_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ApplicationGlobal.UserApplicationSettings != null && string.IsNullOrEmpty(ApplicationGlobal.UserApplicationSettings.LastBackupLocation))
			{
				ApplicationGlobal.UserApplicationSettings.LastBackupLocation =
					Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			try
			{
				// An empty or malformed path, or a null selection, throws inside this try, and the
				// text box is then left as it was.
				string fileDirectory = Path.GetDirectoryName(tbFileName.EditControl.Text);

				var strFileName = ApplicationTypeStrings.GetAbbreviationString(ApplicationGlobal.ApplicationConstants.ApplicationType);
				strFileName += comboDatabases.SelectedItem.ToString();
				strFileName += DateTime.Now.ToString("MMddyyyy");
				strFileName += ".zip";

				tbFileName.EditControl.Text = Path.Combine(fileDirectory, strFileName);
			}
			catch (Exception)
			{

			}
		}

		private void linkDontSaveNetworkBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The advanced dialog edits only the don't-save-to-network flag, which is saved to the
			// database settings when the user confirms.
			using (var frm = new AdvancedBackupDatabaseForm(ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork = frm.DontSaveBackup;

					BaseSettingsManager.Save(ApplicationGlobal.ApplicationDatabaseSettings);
					// Refreshes the compression field from the stored compression level after the
					// settings are saved.
					this.SetRofCompressionTextToZipCompressionLevel();
				}
			}
		}

		private void SetRofCompressionTextToZipCompressionLevel()
		{
			rofCompression.Text = StringTools.GetEnumDescription(this.ZipCompressionLevel);
		}

		private ErrorCode UploadBackup()
		{
			// Starts as success, so only the upload form's reported code or a caught exception can
			// turn it into a failure.
			var errorCode = new ErrorCode(true);

			try
			{
				using (Dialog.Common.FTPFile ftpFileForm = new Dialog.Common.FTPFile(ApplicationGlobal.ApplicationConstants.RemoteFTPPath, tbFileName.EditControl.Text, true))
				{
					ftpFileForm.UploadFile();

					// The upload form's own code replaces the default, and if it is null the
					// caller counts the upload as successful.
					errorCode = ftpFileForm.ProcessErrorCode;
				}
			}
			catch (Exception ex)
			{
				errorCode.Success = false;
				errorCode.Message = "An exception was encountered while uploading the backup.  Exception:  " + ex.Message;
			}

			return errorCode;
		}
	}
}
