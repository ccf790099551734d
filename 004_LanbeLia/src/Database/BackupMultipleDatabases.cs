/*
 * Backs up the SQL databases of a set of application types into one zip file chosen by the user,
 * running the slow work on a progress dialog's background worker. DoDatabaseBackup trims the
 * requested applications, checks the destination and the shared Backups folder, can show a
 * confirmation that lists included and excluded databases, and then shows the dialog, whose DoWork
 * handler calls CreateBackupDatabase. CreateBackupDatabase writes each permitted database into a
 * GUID-named temporary folder under the Backups folder, either as a provider .BAK backup or, for
 * generic backups, as per-table bcp exports made by ExecuteGenericBackup. It then zips those files
 * with an XML signature built from _zipInfo and copies the zip to the destination. The steps share
 * instance fields (_ApplicationsToBackup, _backupFileName, _zipInfo, _currentDataBase,
 * progressDialog), so DoDatabaseBackup must set them before the worker reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.SchemaTools;
using MelveTor.Tools.ZipTools;

using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.Security;
using LanbeLia.UserInterface;

using SecurityCategories = MelveTor.Security.User.SecurityCategories;

namespace LanbeLia.Database
{
	public class BackupMultipleDatabases
	{
		/// <summary>
		/// When true, DoDatabaseBackup keeps every requested application, even one that is not
		/// linked to the current database settings.
		/// </summary>
		public bool SkipLinkChecks;
		/// <summary>
		/// Created by DoDatabaseBackup; the worker and the progress handlers all use it to report
		/// progress, so it must exist before CreateBackupDatabase runs.
		/// </summary>
		private ProgressDialog progressDialog;
		/// <summary>
		/// Connection information given to the constructor. It is used only for
		/// AdministrationApplication, and it replaces whatever the delegate or the linked settings
		/// return for that application.
		/// </summary>
		private DatabaseConnectionInformation _dbInfo;
		/// <summary>
		/// Count of databases already backed up in the current run; provider_PercentComplete uses
		/// it to place one database's percent within the whole run. CreateBackupDatabase resets it
		/// to 0.
		/// </summary>
		private int _currentDataBase = 1;
		private string _backupFileName = string.Empty;
		/// <summary>
		/// Passed to the provider and to the connection info so connection strings use or omit the
		/// database prefix; defaults to true with the one-argument constructor.
		/// </summary>
		private bool _useDatabasePrefix = true;
		/// <summary>
		/// Chooses between a provider .BAK backup and the per-table bcp export in
		/// ExecuteGenericBackup; it is also recorded in the zip comment.
		/// </summary>
		private bool _isGenericBackup = false;
		/// <summary>
		/// Metadata for the whole zip. Each backed-up application adds an entry through SetAppInfo,
		/// and it is turned into XML as the zip signature.
		/// </summary>
		private ZipCommentInfo _zipInfo;
		/// <summary>
		/// Holds the caller's dictionary itself, not a copy, so the removals in DoDatabaseBackup
		/// change the caller's dictionary too. A non-empty value overrides the database name taken
		/// from the connection info.
		/// </summary>
		private Dictionary<ApplicationType, string> _ApplicationsToBackup;
		/// <summary>
		/// When set, this delegate supplies the connection info for every application instead of
		/// ExternalApplicationObjects.GetConnectionInfo.
		/// </summary>
		private GetConnectionInformationDelegate _GetConnectionInformation;
		public GetConnectionInformationDelegate GetConnectionInformation
		{	// summary
			// Get/Set the delegate to a method that will return a DatabaseConnectionInformation object.
			// summary
			get { return _GetConnectionInformation; }
			set
			{
				// Assigning the same delegate again leaves the field unchanged.
				if (_GetConnectionInformation == value) { return; }
				_GetConnectionInformation = value;
			}
		}
		/// <summary>
		/// The provider of the database that is being backed up. It is cleared once that database
		/// finishes and at the start of each run.
		/// </summary>
		private LorreviaProvider backupProvider;

		public BackupMultipleDatabases(DatabaseConnectionInformation dbInfo)
		{
			_dbInfo = dbInfo;
		}
		public BackupMultipleDatabases(DatabaseConnectionInformation dbInfo, bool useDatabasePrefix)
		{
			_dbInfo = dbInfo;
			_useDatabasePrefix = useDatabasePrefix;
		}
		public ErrorCode DoDatabaseBackup(string backupFileName, Dictionary<ApplicationType, string> applicationsToBackup, bool runSilent)
		{	// summary
			// Backup the databases of the specified applications.
			// param name="backupFileName">The filename to save the backup database to.
			// param name="applicationsToBackup">The application types to backup, each with an optional specific Sql database name.
			// param name="runSilent">Suppresses any messages from appearing (like the msgbox asking to overwrite an existing file).
			// summary
			return DoDatabaseBackup(backupFileName, applicationsToBackup, runSilent, false, ApplicationGlobal.UserApplicationSettings.ZipCompressionLevel);
		}
		public ErrorCode DoDatabaseBackup(string backupFileName, Dictionary<ApplicationType, string> applicationsToBackup, bool runSilent, bool isGenericBackup, int zipCompressionLevel = 5)
		{	// summary
			// Backup the databases of the specified applications.
			// param name="backupFileName">The filename to save the backup database to.
			// param name="applicationsToBackup">The application types to backup, each with an optional specific Sql database name.
			// param name="runSilent">Suppresses any messages from appearing (like the msgbox asking to overwrite an existing file).
			// summary
			_ApplicationsToBackup = applicationsToBackup;
			_backupFileName = backupFileName;
			_isGenericBackup = isGenericBackup;

			// Removals are gathered first and applied afterwards, because removing keys from a
			// Dictionary while enumerating its Keys throws InvalidOperationException.
			List<ApplicationType> appsToRemove = new List<ApplicationType>();
			#region filter out applications that I'm not linked to
			// An application is dropped when it is neither the administration application nor the
			// running application, link checks are on, and it is not linked to the current
			// database settings.
			foreach (ApplicationType app in _ApplicationsToBackup.Keys)
				if (app != ApplicationType.AdministrationApplication && app != ApplicationGlobal.ApplicationConstants.ApplicationType
					&& !SkipLinkChecks && !ExternalApplicationObjects.IsLinked(ApplicationGlobal.ApplicationDatabaseSettings, app))
					appsToRemove.Add(app);
			// When ChildSupport is also requested, both garnishment entries are dropped. For
			// example {ChildSupport, GarnishmentApplication} is left as {ChildSupport}.
			if (_ApplicationsToBackup.ContainsKey(ApplicationType.GarnishmentApplication) && _ApplicationsToBackup.ContainsKey(ApplicationType.ChildSupport) && !appsToRemove.Contains(ApplicationType.GarnishmentApplication))
				appsToRemove.Add(ApplicationType.GarnishmentApplication);
			if (_ApplicationsToBackup.ContainsKey(ApplicationType.GarnishmentProcessing) && _ApplicationsToBackup.ContainsKey(ApplicationType.ChildSupport) && !appsToRemove.Contains(ApplicationType.GarnishmentProcessing))
				appsToRemove.Add(ApplicationType.GarnishmentProcessing);
			foreach (ApplicationType appToRemove in appsToRemove)
				_ApplicationsToBackup.Remove(appToRemove);
			#endregion

			try
			{	// make sure we can get to the destination file
				// The path must have an existing directory and a non-empty file name. Path methods
				// that throw on malformed paths land in the catch below, which gives the same
				// message.
				string directory = Path.GetDirectoryName(_backupFileName);
				string fileName = Path.GetFileName(_backupFileName);
				if (!Directory.Exists(directory) || string.IsNullOrEmpty(fileName))
				{
					if (!runSilent) { BMessageBox.ShowError("You must select a valid file to save your backup database."); }
					return new ErrorCode(false, "You must select a valid file to save your backup database.");
				}
			}
			catch (Exception)
			{
				if (!runSilent) { BMessageBox.ShowError("You must select a valid file to save your backup database."); }
				return new ErrorCode(false, "You must select a valid file to save your backup database.");
			}

			// The overwrite question is asked only when not silent; a silent run overwrites, since
			// CreateBackupDatabase deletes the existing file.
			if (File.Exists(_backupFileName) && !runSilent)
			{	// confirm on overwriting the file
				DialogResult result = BMessageBox.Show("The file '" + _backupFileName + "' already exists.\nDo you wish to overwrite it?", "File Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				// Both No and Cancel stop the backup.
				if (result != DialogResult.Yes) { return new ErrorCode(false, "The file '" + _backupFileName + "' already exists."); }
			}

			// GetBackupFolder tries to create the folder and swallows errors, so whether it exists
			// is checked here.
			string backupFolder = GetBackupFolder();
			if (!Directory.Exists(backupFolder))
			{
				if (!runSilent) { BMessageBox.ShowError("An error occurred accessing the net common folder '" + backupFolder + "' and a backup may not be created at this time."); }
				return new ErrorCode(false, "An error occurred accessing the net common folder '" + backupFolder + "' and a backup may not be created at this time.");
			}

			string databasePlural = "Database";
			if (_ApplicationsToBackup.Count > 1)
				databasePlural += "s";
			// The confirmation appears only for more than one database and only when not silent.
			// It resolves connection info with the same precedence as CreateBackupDatabase so that
			// the listed names match what will be backed up.
			if (!runSilent && _ApplicationsToBackup.Count > 1)
			{
				Dictionary<ApplicationType, string> validApps = new Dictionary<ApplicationType, string>();
				Dictionary<ApplicationType, string> invalidApps = new Dictionary<ApplicationType, string>();
				foreach (var key in _ApplicationsToBackup.Keys)
				{
					DatabaseConnectionInformation dbInfo = null;
					try
					{
						if (GetConnectionInformation != null)
							dbInfo = GetConnectionInformation();
						else
							dbInfo = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, key);
						// The administration application always uses the constructor's connection
						// info. A null result for the running application falls back to the global
						// DatabaseSettings.
						if (key == ApplicationType.AdministrationApplication)
							dbInfo = _dbInfo;
						if (dbInfo == null && key == ApplicationGlobal.ApplicationConstants.ApplicationType && ApplicationGlobal.DatabaseSettings != null)
							dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
						// An application with no connection info is left out of the list rather
						// than failing the run.
						if (dbInfo == null)
							continue;
					}
					catch (Exception ex)
					{
						return ex.GetErrorCode(ApplicationGlobal.License);
					}

					var sqlName = dbInfo.DatabaseName;
					// CommonData always counts as permitted. ChildSupport and
					// GarnishmentApplication are permitted if the user may back up either one of
					// the two.
					bool hasAccess = ApplicationGlobal.User.HasAccess(key, SecurityCategories.Database.BackupDatabase) || key == ApplicationType.CommonData;
					if (key == ApplicationType.ChildSupport || key == ApplicationType.GarnishmentApplication)
						hasAccess = ApplicationGlobal.User.HasAccess(ApplicationType.ChildSupport, SecurityCategories.Database.BackupDatabase) || ApplicationGlobal.User.HasAccess(ApplicationType.GarnishmentApplication, SecurityCategories.Database.BackupDatabase);
					if (!hasAccess)
						invalidApps[key] = sqlName;
					else
						validApps[key] = sqlName;
				}

				string message = @"The following " + databasePlural + " will be included in the backup:\n";
				foreach (var kvp in validApps)
					message += "\n" + ApplicationTypeStrings.GetString(kvp.Key).PadLeft(28) + ":   " + kvp.Value;
				if (invalidApps.Count > 0)
				{
					message += "\n\nThe following database" + (invalidApps.Count == 1 ? "" : "s") + " will be excluded due to security settings:\n";
					foreach (var kvp in invalidApps)
						message += "\n" + ApplicationTypeStrings.GetString(kvp.Key).PadLeft(28) + ":   " + kvp.Value;
				}
				message += "\n\nDo you wish to continue?";

				// When some databases are excluded, the dialog with the link is used, so the user
				// can see which enterprise administrators can back up everything.
				if (invalidApps.Count > 0)
				{
					using (BMessageBoxFormWithLink inputDialog = new BMessageBoxFormWithLink())
					{
						inputDialog.Message = message;
						inputDialog.Text = "Question";
						inputDialog.MessageBoxButtons = MessageBoxButtons.YesNo;
						inputDialog.MessageBoxIcon = MessageBoxIcon.Question;

						inputDialog.MessageFont = new System.Drawing.Font("Courier New", 9.25F);
						inputDialog.LinkLabel.Text = "Click Here For A List Of Enterprise-Users Who Can Backup All Databases.";
						inputDialog.LinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabel_LinkClicked);
						// Any answer except Yes returns a failure with an empty message.
						if (inputDialog.ShowDialog() != DialogResult.Yes)
							return new ErrorCode(false, "");
					}
				}
				else
				{
					using (BMessageBoxForm inputDialog = new BMessageBoxForm())
					{
						inputDialog.Message = message;
						inputDialog.Text = "Question";
						inputDialog.MessageBoxButtons = MessageBoxButtons.YesNo;
						inputDialog.MessageBoxIcon = MessageBoxIcon.Question;
						inputDialog.MessageFont = new System.Drawing.Font("Courier New", 9.25F);
						if (inputDialog.ShowDialog() != DialogResult.Yes)
							return new ErrorCode(false, "");
					}
				}
			}
			// Starts as a marquee with no cancel button and stays visible for at least 2000 ms.
			// ShowDialog blocks until the worker, which runs CreateBackupDatabase, has finished.
			progressDialog = new ProgressDialog("Backing Up " + databasePlural + "...", "Backing Up " + databasePlural, zipCompressionLevel);
			progressDialog.DisplayCancelButton = false;
			progressDialog.Style = ProgressBarStyle.Marquee;
			progressDialog.MinimumDisplayTime = 2000;
			progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
			progressDialog.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
			progressDialog.ShowDialog();

			ErrorCode errorToTell = null;
			// The worker stores CreateBackupDatabase's ErrorCode as its result; any other result
			// type is treated as no result.
			if (progressDialog.ProgressWorkerResult != null && progressDialog.ProgressWorkerResult is ErrorCode)
				errorToTell = progressDialog.ProgressWorkerResult as ErrorCode;

			// A failed ErrorCode is shown unless silent and then returned. If the dialog did not
			// complete but the result succeeded, the code falls through to the checks below.
			if (progressDialog.Result != MelveTor.Threading.CompletionResult.Completed || (errorToTell != null && !errorToTell.Success))
			{
				if (errorToTell != null && !errorToTell.Success)
				{
					if (!runSilent)
					{	// Display an error message, unless we are running silently
						// The message from ServerAndUserHasAccessToBackupDirectory about the SQL
						// Server contains this phrase, and CreateBackupDatabase puts it in
						// Details, so that failure gets the common-folder error form.
						if (!String.IsNullOrEmpty(errorToTell.Details) && errorToTell.Details.Contains("unable access the network common folder"))
						{
							string message = errorToTell.Message + "\n\n" + errorToTell.Details;
							CommonFolderAccessErrorForm.ShowErrorMessage(message, "Error");
						}
						else
							MiscTools.DisplayError(errorToTell, true, "Error Backing Up " + databasePlural);
					}
					return errorToTell;
				}
			}

			// No ErrorCode from the worker is reported as a general failure.
			if (errorToTell == null)
				return new ErrorCode(false, "An error occurred while attempting to create a backup.");

			return errorToTell;
		}
		void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string message = @"The following is a list of enterprise administrator users:\n";
			// Reads the Users table of the administration database and lists each enterprise
			// administrator as "username (name)", leaving out the parenthesis when name is empty.
			var dt = MelveTor.Tools.DataTools.GetDataTable(ApplicationGlobal.AdministrationSettings.DbInfo, "SELECT * FROM Users WHERE enterpriseAdmin=1");
			foreach (DataRow row in dt.Rows)
			{
				message += "\n" + StringTools.GetString(row["username"]);
				if (!StringTools.IsEmpty(row["name"]))
					message += " (" + StringTools.GetString(row["name"]) + ")";
			}
			BMessageBox.ShowInformation(message);
		}
		/// <summary>
		/// Runs on the background worker. For each permitted application it writes a backup file
		/// into one temporary GUID folder under the Backups folder and adds its entry to _zipInfo.
		/// It then zips the folder, copies the zip to _backupFileName, moves a copy into the
		/// Backups folder unless DontSaveBackupToNetwork is set, and deletes the temporary folder.
		/// The first failure returns at once.
		/// </summary>
		private ErrorCode CreateBackupDatabase(ZipCompressionLevel zipCompressionLevel = ZipCompressionLevel.Moderate)
		{	// summary
			// Backup the databases of the selected applications and zip them up into the backup file.
			// param name="zipCompressionLevel">The compression level of the zip file.</param>
			// summary
			backupProvider = null;

			#region Security Check
			//Check User Permissions
			if (ApplicationGlobal.User != null && !SecurityManager.HasAccess(SecurityCategories.Database.BackupDatabase, true))
				return new ErrorCode(false, "You do not have security access to backup a database.");
			#endregion
			// The destination is deleted before anything is written, so a failure later in the run
			// leaves no file there.
			if (File.Exists(_backupFileName))
				File.Delete(_backupFileName);

			// Each map is keyed by a server name. Only the key "Local" is added, with a null
			// client, which sends the zip loop below down the local branch.
			Dictionary<string, IxroZa> localServerNameToFtpClient = new Dictionary<string, IxroZa>();
			Dictionary<string, string> serverNameToFolder = new Dictionary<string, string>();
			Dictionary<string, List<string>> serverNameToFiles = new Dictionary<string, List<string>>();
			List<string> foldersToDelete = new List<string>();

			// Reset so the progress arithmetic starts from the first database.
			_currentDataBase = 0;
			_zipInfo = new ZipCommentInfo();
			// Marks the zip as a group when more than one application is listed. This counts the
			// requested applications, including any the user may not back up.
			_zipInfo.IsSharedDBGroup = _ApplicationsToBackup.Keys.Count > 1;
			if (ApplicationGlobal.License != null)
				_zipInfo.UnitName = ApplicationGlobal.License.Unit;
			_zipInfo.ZipDate = DateTime.Now;
			_zipInfo.ApplicationBuildVersion = LanbeLia.Tools.MiscTools.GetApplicationVersionDateString();
			_zipInfo.ApplicationThatCreatedZip = ApplicationGlobal.ApplicationConstants.ApplicationType;
			_zipInfo.UserWhoCreatedZip = ApplicationGlobal.User != null ? ApplicationGlobal.User.Username : null;
			_zipInfo.IsGenericBackup = _isGenericBackup;

			foreach (ApplicationType application in _ApplicationsToBackup.Keys)
			{
				// Does the current user have permission to backup this database?
				var hasAccess = ApplicationGlobal.User == null || ApplicationGlobal.User.HasAccess(application, SecurityCategories.Database.BackupDatabase) || application == ApplicationType.CommonData;
				// Same either-or rule for ChildSupport and GarnishmentApplication as in the
				// confirmation dialog.
				if (ApplicationGlobal.User != null && (application == ApplicationType.ChildSupport || application == ApplicationType.GarnishmentApplication))
					hasAccess = ApplicationGlobal.User.HasAccess(ApplicationType.ChildSupport, SecurityCategories.Database.BackupDatabase) || ApplicationGlobal.User.HasAccess(ApplicationType.GarnishmentApplication, SecurityCategories.Database.BackupDatabase);
				if (hasAccess)
				{
					DatabaseConnectionInformation dbInfo = null;
					#region get this application's connectino information
					try
					{
						if (GetConnectionInformation != null)
							dbInfo = GetConnectionInformation();
						else
							dbInfo = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, application);
						// Same connection-info precedence as in DoDatabaseBackup, except that
						// missing info is an error here instead of a skipped entry.
						if (application == ApplicationType.AdministrationApplication)
							dbInfo = _dbInfo;
						if (dbInfo == null && application == ApplicationGlobal.ApplicationConstants.ApplicationType && ApplicationGlobal.DatabaseSettings != null)
							dbInfo = ApplicationGlobal.DatabaseSettings.ConnectionInformation;
						if (dbInfo == null)
						{
							return new ErrorCode(false, "Unable to get connection information for application: " + ApplicationTypeStrings.GetString(application));
						}
					}
					catch (Exception ex)
					{
						return ex.GetErrorCode(ApplicationGlobal.License);
					}
					#endregion

					// verify server can access the destinnation
					if (dbInfo != null)
					{
						// Checks that this machine and the database server can both reach the
						// Backups folder, since the server writes the backup there.
						ErrorCode accessible = ServerAndUserHasAccessToBackupDirectory(dbInfo);
						if (!accessible.Success)
							return new ErrorCode(false, "A backup may not be created at this time.", accessible.Message);
					}

					#region Configure Local paths
					IxroZa localFtpClient = null;
					string localBaseFolder = string.Empty;
					List<string> localFtpFilesList;

					string localServerName = "Local";
					// The temporary folder is made once, for the first application, and then
					// reused, so every backup file of this run ends up in one folder.
					bool hasServer = localServerNameToFtpClient.ContainsKey(localServerName);

					if (hasServer)
					{
						localFtpClient = localServerNameToFtpClient[localServerName];
						localBaseFolder = serverNameToFolder[localServerName];
						localFtpFilesList = serverNameToFiles[localServerName];
					}
					else
					{
						localFtpFilesList = new List<string>();

						localBaseFolder = GetBackupFolder();

						Guid tempGuid = System.Guid.NewGuid();
						// Picks a GUID that is not already a folder name, so separate runs against
						// the same Backups folder do not share a temporary folder.
						while (Directory.Exists(Path.Combine(localBaseFolder, tempGuid.ToString())))
							tempGuid = System.Guid.NewGuid();

						localBaseFolder = Path.Combine(localBaseFolder, tempGuid.ToString());
						Directory.CreateDirectory(localBaseFolder);
						// Recorded so the folder and everything in it can be deleted after the zip
						// has been copied.
						foldersToDelete.Add(localBaseFolder);

						localServerNameToFtpClient[localServerName] = null;
						serverNameToFolder[localServerName] = localBaseFolder;
						serverNameToFiles[localServerName] = localFtpFilesList;
					}
					#endregion

					#region Name backup file and declare zip comment object
					string sqlFilePath = string.Empty;

					// we do this b/c if you theoically backed up two different databases with the same name, the last one would overwrite the 1st, and 2nd
					string newFileName = System.Guid.NewGuid().ToString();

					sqlFilePath = Path.Combine(localBaseFolder, newFileName + ".BAK");

					ZipCommentAppInfo zipAppInfo = new ZipCommentAppInfo();
					zipAppInfo.FileName = newFileName;
					zipAppInfo.ApplicationType = application;
					zipAppInfo.FileNameWithPath = sqlFilePath;

					// The entry is added before the backup is made, so even an application whose
					// backup fails is recorded in _zipInfo.
					_zipInfo.SetAppInfo(application, zipAppInfo);
					#endregion

					#region Create a backup of the database
					try
					{
						string databaseName = dbInfo.DatabaseName;
						// A non-empty name in the caller's dictionary replaces the database name
						// from the connection info.
						if (!string.IsNullOrEmpty(_ApplicationsToBackup[application]))
							databaseName = _ApplicationsToBackup[application];

						zipAppInfo.SqlServerName = dbInfo.ServerName;
						zipAppInfo.DatabaseName = databaseName;
						zipAppInfo.DBType = dbInfo.DBType;
						// The server's version, level and edition are recorded only for Microsoft
						// SQL. ExecuteGenericBackup reads this SqlVersion value to choose the bcp
						// variant.
						if (dbInfo.DBType == DatabaseType.Microsoft_SQL)
						{
							string commandText = "SELECT SERVERPROPERTY('productversion'), SERVERPROPERTY ('productlevel'), SERVERPROPERTY ('edition')";
							var sqlVersionString = DataTools.ExecuteScalar(dbInfo, commandText);
							if (sqlVersionString != null) zipAppInfo.SqlVersion = StringTools.GetString(sqlVersionString);
						}
						// Connects to the database that is actually backed up (databaseName, not
						// dbInfo's name) so the schema version recorded belongs to it.
						using (var connection = new LorreviaConnection(new DatabaseConnectionInformation(dbInfo.DBType, dbInfo.ApplicationType, dbInfo.ServerName, databaseName, dbInfo.DatabaseUser, dbInfo.DatabasePassword, dbInfo.DataFolder, _useDatabasePrefix)))
						{
							connection.Open();
							var transaction = connection.BeginTransaction();

							try
							{
								// Stay -1 when there is no version table; then the zip entry's
								// version fields are not set.
								long major = -1;
								long minor = -1;

								// verify that the database version table exists
								var helper = new SchemaHelper(connection, transaction);
								var response = SchemaUpdateManager.CheckForVersionTable(helper);

								if (response.Success)
								{
									// retrieve the latest major and minor from the database
									SchemaUpdateManager.GetVersionFromDatabase(connection, transaction, ref major, ref minor);

									zipAppInfo.DatabaseVersionMajor = DataTools.ToType<int>(major);
									zipAppInfo.DatabaseVersionMinor = DataTools.ToType<int>(minor);
								}
							}
							catch (Exception)
							{ // ignore
							}
						}

						if (!_isGenericBackup)
						{
							backupProvider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);
							backupProvider.UseDatabasePrefixInConnectionString = _useDatabasePrefix;
							// The provider's percent events drive the progress bar through
							// provider_PercentComplete.
							backupProvider.PercentComplete += new PercentCompleteEventHandler(provider_PercentComplete);
							backupProvider.BackupDatabase(databaseName, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword, sqlFilePath, dbInfo.ApplicationType, false);

							// Waits up to about 10 seconds for the .BAK file to appear before the
							// path is queued for zipping.
							ErrorCode response = ValidateBakFilesExistence(sqlFilePath);
							if (!response.Success) { return response; }

							localFtpFilesList.Add(sqlFilePath);
						}
						else
						{
							// The generic export adds its own files, the per-table exports and a
							// blank database zip, to localFtpFilesList.
							ErrorCode response = ExecuteGenericBackup(dbInfo, newFileName, localBaseFolder, databaseName, localFtpFilesList, zipAppInfo);
							if (!response.Success) { return response; }
						}

						backupProvider = null;
					}
					catch (Exception ex)
					{
						try
						{
							if (localFtpClient != null)
							{
								if (newFileName.ToUpper().Contains(".BAK")) { localFtpClient.DeleteFile(newFileName.ToUpper(), false); }
								else { localFtpClient.DeleteFile(newFileName.ToUpper() + ".BAK", false); }
							}
						}
						catch { }

						return ex.GetErrorCode(ApplicationGlobal.License);
					}
					#endregion

					// Counts only databases the user could back up, which keeps
					// provider_PercentComplete's base aligned with finished work.
					_currentDataBase += 1;
				}
			}

			#region zip files up and download the files from the ftp site if accessing another machine
			int databaseCounter = 0;
			bool isFirstIteration = true;
			foreach (string localServerName in localServerNameToFtpClient.Keys)
			{
				IxroZa ftpClient = localServerNameToFtpClient[localServerName];
				List<string> ftpFilesList = serverNameToFiles[localServerName];

				string newGuid = System.Guid.NewGuid().ToString();
				// A negative percent makes BackgroundWorker_ProgressChanged switch to a marquee
				// and show this text.
				progressDialog.BackgroundWorker.ReportProgress(-1, "Server is compressing backup into a Zip file");

				#region Generate the signiture for the zip file
				var zipSigniture = ZipCommentInfo.ConvertToXml(_zipInfo);
				#endregion

				if (ftpClient == null)
				{
					// The zip is first built inside the temporary folder under a new GUID name.
					string serverSideFileName = Path.Combine(serverNameToFolder[localServerName], newGuid + ".ZIP");
					if (!_isGenericBackup)
					{
						try
						{
							// Zips from _zipInfo, whose entries hold each .BAK path, with a
							// timeout argument of 10000.
							BackupRestoreLocal.ZipFilesNew(serverSideFileName, zipSigniture, _zipInfo, DataTools.ToType<int>(zipCompressionLevel), 10000);
						}
						catch (Exception ex)
						{
							return new ErrorCode(false, "Server is unable to zip up the database file.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
						}
					}
					else
					{
						try
						{
							ArrayList filesArrayList = new ArrayList();
							foreach (var filename in ftpFilesList)
								filesArrayList.Add(filename);

							// For generic backups the zip is built from the file list, because
							// those files are not recorded in _zipInfo; the source files are then
							// deleted one by one and failures are ignored.
							Zipper zip = new Zipper(serverSideFileName, DataTools.ToType<int>(zipCompressionLevel), 10000);
							zip.ZipSigniture = zipSigniture;
							zip.ZipFiles(filesArrayList);

							#region delete old .bak files
							foreach (var filename in ftpFilesList)
							{
								try { File.Delete(filename); } catch (Exception) { }
							}
							#endregion
						}
						catch (Exception ex)
						{
							return new ErrorCode(false, "Server is unable to zip up the database files.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
						}
					}

					string originalLocalBackupPath = _backupFileName;
					string zippedLocalBackupPath = serverSideFileName;

					// Holds the new zip open for reading during the copy; the using block closes
					// it before the move further down, which could not move an open file.
					using (FileStream stream = new FileStream(zippedLocalBackupPath, FileMode.Open, FileAccess.Read, FileShare.Read, 8))
					{
						#region copy zip file to desired location
						// When more than one server folder exists, each per-server zip gets a
						// numeric suffix, for example "backup.zip0" and "backup.zip1". The merge
						// step reopens the zips under these names.
						if (serverNameToFolder.Keys.Count > 1)
							originalLocalBackupPath += databaseCounter++;
						try
						{
							File.Copy(zippedLocalBackupPath, originalLocalBackupPath);
						}
						catch (Exception ex)
						{
							return new ErrorCode(false, "The server was unable to copy the backup zip file to specified location.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
						}
						#endregion
					}

					#region delete old zip files from the backups folder
					try
					{
						// Runs only on the first pass. It deletes older .zip files in the Backups
						// folder, the parent of the temporary folder, before the new zip is moved
						// there, so the new zip is not removed.
						if (isFirstIteration)
						{	// we only need to do this once.
							isFirstIteration = false;

							string localBakFileDir = Path.GetDirectoryName(serverSideFileName);
							DirectoryInfo dirInfo = new DirectoryInfo(localBakFileDir);
							if (ftpClient == null)
								dirInfo = dirInfo.Parent;
							FileInfo[] files = dirInfo.GetFiles("*.zip");
							foreach (FileInfo f in files)
							{
								if (!f.FullName.Equals(serverSideFileName, StringComparison.InvariantCultureIgnoreCase) || ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork)
								{
									try
									{
										File.Delete(f.FullName);
									}
									catch (Exception)
									{ }
								}
							}
						}
					}
					catch (Exception)
					{ } // don't kill the whole backup b/c we didn't get to delete an old file
					#endregion

					#region backup file/local files together, then move zip back to bak folder
					// Keeps a copy of the backup in the Backups folder, renamed to the
					// destination's file name with a .zip extension, for example
					// "C:\x\mybackup.bak" becomes "Backups\mybackup.zip".
					if (!ApplicationGlobal.ApplicationDatabaseSettings.DontSaveBackupToNetwork)
					{
						// put it in parent location
						string containingDir = Path.GetDirectoryName(serverSideFileName);
						if (ftpClient == null) containingDir = Directory.GetParent(containingDir).ToString();
						string newFileName = Path.Combine(containingDir, Path.GetFileName(_backupFileName));
						newFileName = Path.ChangeExtension(newFileName, ".zip");
						if (File.Exists(newFileName))
							File.Delete(newFileName);
						try
						{
							File.Move(zippedLocalBackupPath, newFileName);
						}
						catch (Exception ex)
						{
							return new ErrorCode(false, "The server was unable to move the backup zip file to the specified destination.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
						}
					}
					#endregion

					if (serverNameToFolder.Keys.Count > 1)
						File.SetAttributes(originalLocalBackupPath, FileAttributes.Hidden);

					// Deleting the temporary folders removes the .BAK or table files, the blank
					// zip, and the zip when it was not moved.
					foreach (string folder in foldersToDelete)
						Directory.Delete(folder, true);

					// The local zip is finished, so the download part of the loop is skipped for
					// this entry.
					continue;
				}

				//zip up files remotely and download it
				try
				{
					ftpClient.ZipFileFiles(zipSigniture, newGuid + ".ZIP", ftpFilesList.ToArray());
				}
				catch (Exception ex)
				{
					try
					{
						foreach (string tempFilename in ftpFilesList)
						{
							if (tempFilename.ToUpper().Contains(".BAK")) { ftpClient.DeleteFile(tempFilename.ToUpper(), false); }
							else { ftpClient.DeleteFile(tempFilename.ToUpper() + ".BAK", false); }
						}
					}
					catch { }

					return new ErrorCode(false, "Server is unable to zip up the database file.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
				}

				try
				{
					string newFileName = _backupFileName;
					if (serverNameToFolder.Keys.Count > 1)
						newFileName += databaseCounter++;
					string zipExtension = newGuid.ToUpper() + ".ZIP";
					ftpClient.Download(zipExtension, newFileName);
					if (serverNameToFolder.Keys.Count > 1)
						File.SetAttributes(newFileName, FileAttributes.Hidden);
				}
				catch (Exception ex)
				{
					// remove all files that we uploaded
					try
					{
						if (newGuid.ToUpper().Contains(".BAK")) { ftpClient.DeleteFile(newGuid.ToUpper(), false); }
						else { ftpClient.DeleteFile(newGuid.ToUpper() + ".BAK", false); }
					}
					catch { }
					try
					{
						ftpClient.DeleteFile(newGuid.ToUpper() + ".ZIP", false);
					}
					catch { }

					return ex.GetErrorCode(ApplicationGlobal.License);
				}

				//delete zip from server
				try
				{
					ftpClient.DeleteFile(newGuid.ToUpper() + ".ZIP", false);
				}
				catch (Exception)
				{ }
			}
			#endregion

			#region merge all downloaded files
			// With several per-server zips, each numbered zip is unzipped into the Backups folder,
			// all the files are zipped again into _backupFileName with the application-type
			// signature, and the extracted files and numbered zips are then deleted.
			if (serverNameToFolder.Keys.Count > 1)
			{
				#region merge downloaded files
				progressDialog.BackgroundWorker.ReportProgress(-1, "Merging backups from multiple servers into a single file...");

				string newFilePath = _backupFileName;

				var zipSigniture = ZipCommentInfo.ConvertToXml(_zipInfo);
				Zipper zipped = new Zipper(newFilePath);
				zipped.ApplicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
				zipped.ZipSigniture = zipSigniture;
				zipped.SignWithApplicationType = true;

				databaseCounter = 0;
				ArrayList files = new ArrayList();
				//Loop through each folder and collect it's contents.
				string temporaryBackupPath = GetBackupFolder();
				foreach (string localServerName in serverNameToFolder.Keys)
				{
					string newFilePath2 = _backupFileName + databaseCounter++;
					// extract zip and add to new zip
					UnZipper unzipper = new UnZipper(newFilePath2, temporaryBackupPath);
					unzipper.UnZipFile();

					foreach (var unzippedFile in unzipper.UnzippedFiles)
					{
						string nakedDBDataFile = temporaryBackupPath + unzippedFile;
						files.Add(nakedDBDataFile);
					}
				}
				zipped.ZipFiles(files);

				// cleanup
				foreach (string file in files)
				{
					try
					{	// remove the extracted files
						File.Delete(file);
					}
					catch (Exception)
					{ } // don't kill the whole backup b/c we didn't get to delete temp files
				}
				databaseCounter = 0;
				foreach (string mapKey in serverNameToFolder.Keys)
				{
					try
					{   // remove the per-server zip files
						string pathToDelete = _backupFileName + databaseCounter++;
						File.Delete(pathToDelete);
					}
					catch (Exception)
					{ } // don't kill the whole backup b/c we didn't get to delete files
				}
				#endregion
			}
			#endregion

			// Recorded only after the whole run has succeeded.
			if (ApplicationGlobal.UserApplicationSettings != null)
				ApplicationGlobal.UserApplicationSettings.LastBackupFilePath = _backupFileName;

			return new ErrorCode(true);
		}
		private ErrorCode ValidateBakFilesExistence(string fileName)
		{
			int counter = 0;
			bool fileExists = false;

			// Checks up to 100 times at 100 ms intervals, about 10 seconds in all, and calls
			// Application.DoEvents between checks.
			while (counter < 100)
			{	// this is here to give the file system a few seconds to catch up
				if (File.Exists(fileName))
				{
					fileExists = true;
					break;
				}

				System.Threading.Thread.Sleep(100);
				Application.DoEvents();
				counter++;
			}

			if (!fileExists)
			{
				return new ErrorCode(false, "Could not find Sql .Bak file in the common backup directory.", "File: " + fileName + " not found.");
			}
			// A default ErrorCode is returned; callers treat it as success.
			return new ErrorCode();
		}
		private static string EscapeSqlLiteral(string value)
		{
			// Doubles single quotes so a value can go inside a T-SQL string literal, for example
			// a'b becomes a''b. Null passes through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}
		internal static string ValidateCommandLineValue(string value)
		{	// values are placed inside double quotes on the command line, where they cannot contain a quote or a line break
			// Throws ArgumentException on a double quote, CR or LF, which stops the generic backup
			// before a command is run.
			if (value != null && value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
				throw new ArgumentException("A value passed to bcp contains a character that cannot be used on the command line.");
			return value;
		}
		[System.Security.Permissions.RegistryPermissionAttribute(System.Security.Permissions.SecurityAction.Assert, ViewAndModify = "HKEY_LOCAL_MACHINE")]
		private ErrorCode ExecuteGenericBackup(DatabaseConnectionInformation dbInfo, string temporaryFileName, string temporaryFolder, string databaseName, List<string> fileNames, ZipCommentAppInfo zipAppInfo)
		{
			string sqlServerFilePath = string.Empty;
			#region get the backup provider
			backupProvider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);
			backupProvider.UseDatabasePrefixInConnectionString = _useDatabasePrefix;
			#endregion
			// The table list is read once and is used both for the export loop and for the file
			// check afterwards.
			var tableNamesTable = DataTools.GetDataTable(dbInfo, "select TABLE_NAME FROM [" + backupProvider.GetFullDatabaseName(databaseName) + "].[INFORMATION_SCHEMA].[TABLES] WHERE TABLE_TYPE = 'BASE TABLE'");

			#region determine which bcp to use
			bool isSql2000 = false;
			// A version starting with "8." counts as SQL 2000; only for other versions is
			// xp_cmdshell configured.
			if (zipAppInfo.SqlVersion.StartsWith("8."))
				isSql2000 = true;
			#endregion

			#region extract the blank database's .bralanor (NDF)
			string blankDB = DatabaseManager.GetBlankDatabaseZipFilenamePlusPath();
			if (!File.Exists(blankDB))
			{
				return new ErrorCode(false, "Cannot find Blank.Zip at " + blankDB);
			}
			string blankDBLocation = Path.Combine(temporaryFolder, "BLANK.ZIP");
			// The blank database zip is copied into the temporary folder and made a normal,
			// writable file so it is zipped and deleted with the exports.
			File.Copy(blankDB, blankDBLocation, true);
			File.SetAttributes(blankDBLocation, FileAttributes.Normal);
			fileNames.Add(blankDBLocation);
			#endregion

			#region Prep SQL 2005 Server
			bool needToDropDatabase = false;
			ErrorCode errorToTellUser = new ErrorCode();
			if (!isSql2000)
			{
				// Shows the advanced options and turns on xp_cmdshell, with RECONFIGURE after each
				// change; finally reverses this in the opposite order.
				DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'show advanced options', 1");
				DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
				DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'xp_cmdshell', 1");
				DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
			}
			#endregion

			try
			{
			#region clone the database so that it is not a distributor since we are running bulk copy
			// Names with a dot are replaced: "a.b" becomes "a_b", and if a database with that full
			// name exists, "a_b_2", then "a_b_3", and so on, until the name is free.
			if (databaseName.Contains("."))
			{	// can't have a database with a dot.
				string origName = databaseName;
				databaseName = databaseName.Replace(".", "_");
				int nameBreaker = 2;
				string tempName = databaseName;
				while (DataTools.ExecuteScalar(dbInfo, string.Format("select COUNT(1) from master..sysdatabases where name = '{0}'", EscapeSqlLiteral(backupProvider.GetFullDatabaseName(tempName)))).ToType<int>() > 0)
				{	// do this b/c we can only have 1 temp database at a time.  Mult users on same machine could ruin each other.
					tempName = databaseName + "_" + nameBreaker.ToString();
					nameBreaker++;
				}
				databaseName = tempName;

				// Set before CopyDatabase so the finally block drops the copy even if the copy or
				// the export fails.
				needToDropDatabase = true;
				backupProvider.CopyDatabase(origName, databaseName, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword, dbInfo.ApplicationType, temporaryFolder, dbInfo.DataFolder);
			}
			#endregion

				bool? isDebug = ApplicationGlobal.IsDebugMode;
				#region build bcp command
				// Chooses the registry key under Microsoft SQL Server: "80" by default, "90" for
				// versions starting "9." and "100" for versions starting "10.".
				string sqlVersion = "80";
				if (zipAppInfo.SqlVersion.StartsWith("9."))
					sqlVersion = "90";
				else if (zipAppInfo.SqlVersion.StartsWith("10."))
					sqlVersion = "100";

				string findSQLBinPathCommand = @"declare @p nvarchar(4000)

exec master..xp_regread 'HKEY_LOCAL_MACHINE', 'SOFTWARE\Microsoft\Microsoft SQL Server\" + sqlVersion + @"\', 'VerSpecificRootDir', @p OUTPUT

Select @p";
				string cdToSQLBinPath = string.Empty;
				var connection = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString);
				connection.Open();
				// Reads VerSpecificRootDir from the server's registry with xp_regread. When a
				// value comes back, the command first changes to its Tools\Binn folder so the
				// right bcp is used; otherwise bcp is run from the default path.
				var binPath = DataTools.ExecuteScalar(connection, findSQLBinPathCommand);
				connection.Close();

				if (binPath != null && !string.IsNullOrEmpty(DataTools.ToType<string>(binPath)))
				{
					cdToSQLBinPath = DataTools.ToType<string>(binPath);
					cdToSQLBinPath = Path.Combine(cdToSQLBinPath, @"Tools\Binn");
					// The path goes inside double quotes on the command line and inside a T-SQL
					// literal, so it is checked for the command line and then has its quotes
					// doubled.
					cdToSQLBinPath = @"cd\ & cd """ + EscapeSqlLiteral(ValidateCommandLineValue(cdToSQLBinPath)) + @""" & ";
				}

				// bcp writes each table to "<table>.bralanor" in the temporary folder. It uses
				// "|_|" as the field separator and "|+~+|" as the row separator, in wide-character
				// mode (-w), and keeps nulls (-k) and identity values (-E). Placeholders: 0 =
				// database, 1 = table, 2 = output path without extension, 3 = server, 4 = user, 5
				// = password.
				string commandFormat = @" EXEC master..xp_cmdshell '" + cdToSQLBinPath + @" bcp ""[{0}].[dbo].[{1}]"" out ""{2}.bralanor"" -t ""|_|"" -r ""|+~+|"" -w -k -V80 -a1000 -E -S""{3}"" -U""{4}"" -P""{5}""";
				// The fallback form, with no brackets and no change of folder, used by the second
				// attempt.
				string oldWindowsServerCommandFormat = @" EXEC master..xp_cmdshell ' bcp ""{0}.dbo.{1}"" out ""{2}.bralanor"" -t ""|_|"" -r ""|+~+|"" -w -k -V80 -a1000 -E -S""{3}"" -U""{4}"" -P""{5}""";
				#endregion

				#region loop over all files and backup them up
				// Two attempts. The first uses commandFormat and, if any table fails, the whole
				// export is started again with the older form; a failure in the second attempt is
				// rethrown to the outer catch.
				for (int i = 0; i < 2; i++)
				{
					try
					{
						foreach (DataRow row in tableNamesTable.Rows)
						{
							using (LorreviaConnection connection2 = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString + "; Timeout=0"))
							{
							// Each value is checked for command-line characters and then has its
							// quotes doubled, because the whole bcp command sits inside the quoted
							// argument to xp_cmdshell.
							string strWindowsCommand = string.Format((i == 0 ? commandFormat : oldWindowsServerCommandFormat), EscapeSqlLiteral(ValidateCommandLineValue(backupProvider.GetFullDatabaseName(databaseName))), EscapeSqlLiteral(ValidateCommandLineValue(DataTools.ToType<string>(row["TABLE_NAME"]).Trim())), EscapeSqlLiteral(ValidateCommandLineValue(Path.Combine(temporaryFolder, DataTools.ToType<string>(row["TABLE_NAME"])))), EscapeSqlLiteral(ValidateCommandLineValue(dbInfo.ServerName)), EscapeSqlLiteral(ValidateCommandLineValue(dbInfo.DatabaseUser)), EscapeSqlLiteral(ValidateCommandLineValue(dbInfo.DatabasePassword)));
							// In debug mode bcp also writes its output to "output_<table>.txt" in
							// the temporary folder.
							if (isDebug.HasValue && isDebug.Value)
								strWindowsCommand += string.Format(@" -o""{0}.txt""", EscapeSqlLiteral(ValidateCommandLineValue(temporaryFolder + @"\output_" + row["TABLE_NAME"])));
							// Closes the string literal opened after xp_cmdshell in the command
							// format.
							strWindowsCommand += "'";
							connection2.Open();

							LorreviaCommand commandWin = new LorreviaCommand(dbInfo.DBType, strWindowsCommand, connection2);
							// A long command timeout, together with Timeout=0 on the connection,
							// so large tables are not cut off.
							commandWin.CommandTimeout = 9999;
							int newRows = commandWin.ExecuteNonQuery();
							}

						}
						break;
					}
					catch (Exception ex)
					{
						if (i == 0) continue;
						else throw ex;
					}
				}
				#endregion
			}
			catch (Exception ex)
			{	// remove all files that we create along the way
				try
				{
					// Removes the blank zip and any files already listed; the first delete that
					// fails ends the cleanup.
					foreach (string fileToDelete in fileNames)
						File.Delete(fileToDelete);
				}
				catch { }

				errorToTellUser = new ErrorCode(false, "Error Executing Generic Backup Command", ex.GetExceptionDetailsString(ApplicationGlobal.License));
			}
			finally
			{
				if (!isSql2000)
				{
					DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'xp_cmdshell', 0");
					DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
					DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'show advanced options', 0");
					DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
				}
				// no matter what happens, delete the temp database
				if (needToDropDatabase)
				{
					backupProvider.DeleteDatabase(databaseName, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);
				}
			}

			// Every table must have produced its file, or the method returns a failure naming the
			// table. At least one file must be larger than 10 bytes, otherwise the backup is
			// reported as having no data.
			bool atLeastOneHasData = false;
			foreach (DataRow row in tableNamesTable.Rows)
			{
				if (File.Exists(Path.Combine(temporaryFolder, DataTools.ToType<string>(row["TABLE_NAME"]) + ".bralanor")))
				{
					fileNames.Add(Path.Combine(temporaryFolder, DataTools.ToType<string>(row["TABLE_NAME"]) + ".bralanor"));
					if (!atLeastOneHasData)
					{
						var temporaryFileInfo = new FileInfo(Path.Combine(temporaryFolder, DataTools.ToType<string>(row["TABLE_NAME"]) + ".bralanor"));
						if (temporaryFileInfo.Length > 10)
							atLeastOneHasData = true;
					}
				}
				else
					return new ErrorCode(false, "Could not save table '" + DataTools.ToType<string>(row["TABLE_NAME"]) + "' to file '" + Path.Combine(temporaryFolder, DataTools.ToType<string>(row[0]) + ".bralanor") + "'");
			}
			// An earlier export error is kept; the no-data error is used only when the export
			// itself succeeded.
			if (errorToTellUser.Success && !atLeastOneHasData)
			{
				errorToTellUser = new ErrorCode(false, "Error Generating backup: No backup files in Zip contain data");
			}
			return errorToTellUser;
		}
		/// <summary>
		/// Returns "&lt;common folder&gt;\Backups". The common folder comes from the loaded
		/// ApplicationSettings when they exist; otherwise it comes from CommonFolderTools for the
		/// given or current application type, with that type's name appended as a subfolder unless
		/// the path already contains it. Creation errors are swallowed, so callers must check that
		/// the folder exists.
		/// </summary>
		public static string GetBackupFolder(ApplicationType applicationType = ApplicationType.None)
		{	// summary
			// Gets the location of the bak folder to save backups in.
			// param name="applicationType">The application type to retrieve the folder for.</param>
			// summary
			string netBakFolder = string.Empty;
			string commonFolder = string.Empty;
			if (ApplicationGlobal.ApplicationSettings != null)
			{	// network folders are already verified as available when we connected the settings
				commonFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
			}
			else
			{
				if (applicationType == ApplicationType.None)
					applicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
				string commonNetPath = string.Empty;

				// The administration application reads its common folder from the administration
				// settings; every other type uses the application database settings.
				if (applicationType == ApplicationType.AdministrationApplication)
					commonNetPath = CommonFolderTools.GetCommonFolder(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo, applicationType);
				else
					commonNetPath = CommonFolderTools.GetCommonFolder(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, applicationType);
				string appRelativeFolder = ApplicationTypeStrings.GetString(applicationType);

				if (!commonNetPath.Contains(appRelativeFolder))
					commonNetPath = Path.Combine(commonNetPath, appRelativeFolder);

				commonFolder = commonNetPath;
			}
			netBakFolder = Path.Combine(commonFolder, "Backups");

			if (!Directory.Exists(commonFolder))
			{
				try { Directory.CreateDirectory(commonFolder); }
				catch (Exception) { }
			}

			if (!Directory.Exists(netBakFolder))
			{
				try { Directory.CreateDirectory(netBakFolder); }
				catch (Exception) { }
			}
			return netBakFolder;
		}
		/// <summary>
		/// Opens a connection from the connection info and runs the check with no transaction.
		/// </summary>
		public static ErrorCode ServerAndUserHasAccessToBackupDirectory(DatabaseConnectionInformation connectionInfo)
		{	// summary
			// Verifies that the database server can access the bak folder.
			// param name="connectionInfo">A class that holds the database information.</param>
			// summary
			ErrorCode response = new ErrorCode();

			using (LorreviaConnection connection = new LorreviaConnection(connectionInfo))
			{
				connection.Open();
				response = ServerAndUserHasAccessToBackupDirectory(connection, null);
			}

			return response;
		}
		/// <summary>
		/// Checks in two steps: this machine copies a temporary file into the Backups folder, and
		/// then the database server runs xp_fileexist on the same path. Only a first column equal
		/// to 1 counts as success. Both temporary copies are deleted whatever the outcome.
		/// </summary>
		public static ErrorCode ServerAndUserHasAccessToBackupDirectory(LorreviaConnection connection, IDbTransaction transaction)
		{	// summary
			// Verifies that the database server can access the bak folder.
			// param name="connection">A database connection object to access the database that will be backed up.</param>
			// param name="transaction">A transaction to be used while verifying that the SQL server can write to the necessary folder;  else null.</param>
			// summary
			ErrorCode response = new ErrorCode();

			string tempFilePath = string.Empty;
			string tempFileNameOnly = string.Empty;
			int fileExists = 0;
			string network1Folder = GetBackupFolder();

			try
			{
				tempFilePath = Path.GetTempFileName();

				// the file doesn't have to be named something specific, jsut that it extists on whatever folder it is in
				tempFileNameOnly = Path.GetFileName(tempFilePath);

				// Overwrite is allowed, so a leftover file with the same name does not fail the
				// check.
				File.Copy(tempFilePath, Path.Combine(network1Folder, tempFileNameOnly), true);
			}
			catch (Exception ex)
			{
				response = new ErrorCode(false, "The current machine/windows user cannot access the network common folder '" + network1Folder + "'.", ex.GetExceptionDetailsString(ApplicationGlobal.License));
			}
			finally
			{
				try { File.Delete(tempFilePath); }
				catch { }
			}

			if (response.Success)
			{
				string tempPathFileSecond = Path.Combine(network1Folder, tempFileNameOnly);
				try
				{
					// DelimitValue quotes the path for the provider's SQL.
					string commandText = "EXEC master..xp_fileexist " + connection.Provider.DelimitValue(tempPathFileSecond);

					fileExists = DataTools.ToType<int>(DataTools.ExecuteScalar(connection, transaction, commandText));

				}
				catch (Exception ex)
				{
					response = new ErrorCode(false, "The SQL Server is unable access the network common folder: " + network1Folder, ex.GetExceptionDetailsString(ApplicationGlobal.License));
				}
				finally
				{
					try { File.Delete(tempPathFileSecond); }
					catch { }
				}
			}

			// No exception but a value other than 1 means the server ran the check but could not
			// see the file.
			if (response.Success == true && fileExists != 1)
			{	// something was wrong and the server couldn't access the destination.
				response = new ErrorCode(false, "The SQL Server is unable access the network common folder: " + network1Folder);
			}

			return response;
		}
		/// <summary>
		/// Swaps the per-user roaming root of Application.UserAppDataPath for the common
		/// application data folder and drops the final folder, which is the version folder.
		/// Example: "C:\Users\U\AppData\Roaming\Parent\App\&lt;version&gt;" becomes "Parent\App\"
		/// and the result is "C:\ProgramData\Parent\App\".
		/// </summary>
		public static string GetAllUsersDataPath()
		{	// summary
			// This will return the c:\Documents and Settings\All Users\ParentFolder\AppFolder
			// from c:\Documents and Settings\USER\Application Data\ParentFolder\AppFolder
			// summary
			string commonAppDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

			// strip the start, we need the child folders from here
			string standardAppDataPath = Application.UserAppDataPath;
			int hackLength = standardAppDataPath.LastIndexOf("\\");
			standardAppDataPath = standardAppDataPath.Substring(0, hackLength) + "\\";
			// Before Windows Vista (major version 6) the roaming root ends in "Application Data\",
			// which is 17 characters long; later versions use "Roaming\", which is 8 characters
			// long.
			if (Environment.OSVersion.Version.Major < 6)
			{
				hackLength = standardAppDataPath.IndexOf("Application Data\\");
				standardAppDataPath = standardAppDataPath.Substring(hackLength + 17, standardAppDataPath.Length - (hackLength + 17));
			}
			else
			{
				hackLength = standardAppDataPath.IndexOf("Roaming\\");
				standardAppDataPath = standardAppDataPath.Substring(hackLength + 8, standardAppDataPath.Length - (hackLength + 8));
			}

			return commonAppDataFolderPath + "\\" + standardAppDataPath;
		}
		void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// The worker's argument is converted to a ZipCompressionLevel, and the ErrorCode
			// becomes the worker result that DoDatabaseBackup reads.
			ZipCompressionLevel zipCompressionLevel = e.Argument.ToType<ZipCompressionLevel>();
			ErrorCode ret = CreateBackupDatabase(zipCompressionLevel);
			e.Result = ret;
		}
		#region update progress
		void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Only negative values are handled: the bar goes to 0 of 0 with the text from
			// UserState and becomes a marquee. Non-negative reports are ignored here.
			if (e.ProgressPercentage < 0)
			{	// we make this work differently than most prog bars out there cause showing certain things in a 
				// prog bar doesn't look good.  Therefore, we take any negatie number, change the style to
				// marquee, then stop the bar progressing, but display the detail!
				progressDialog.ProgressObject.SetProgress(0, 0, e.UserState.ToString());
				progressDialog.Style = ProgressBarStyle.Marquee;
			}
		}
		void provider_PercentComplete(object sender, PercentCompleteEventArgs e)
		{
			// Integer share of the finished databases plus the scaled percent of the current one.
			// Example: with 3 databases, 1 finished and the provider at 50%, the result is 100/3 =
			// 33 plus 50/3 = 16, giving 49.
			int percent = (_currentDataBase * 100) / _ApplicationsToBackup.Count;
			percent += e.Percent / _ApplicationsToBackup.Count;

			if (_ApplicationsToBackup.Count == 1)
				progressDialog.ProgressObject.SetProgress(percent, 100, "Creating database backup file...");
			else
				progressDialog.ProgressObject.SetProgress(percent, 100, "Creating database group backup file...");
		}
		private void ftpClient_OnFileDownloadDataReceived(object sender, FtpEventArgs e)
		{
			int percent = (int)(((double)e.BytesTransferred / (double)e.TotalFileLength) * 100);

			progressDialog.ProgressObject.SetProgress(percent, 100, "Downloading backup file...");
		}
		#endregion
	}
}
