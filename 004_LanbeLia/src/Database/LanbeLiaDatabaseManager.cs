/*
 * Manages databases for the application: a settings dialog chosen by error type, plus copy, delete
 * and restore through a LorreviaProvider from LorreviaProviderFactory, a local-server check and
 * connection validation. Restore requests pass from the public RestoreDatabaseViaServer overloads
 * through a security and file check into RestoreDatabaseViaServerLocal, which picks a temporary
 * folder. RestoreDatabaseViaServerLocalWithTempFolder then unzips the input, picks the backup
 * file, and either runs a native provider restore or hands off to RestoreGenericBackup, which
 * imports table files with bcp through xp_cmdshell. Copy progress reaches callers through the
 * PercentComplete event, while restore progress goes to a handler passed in by the caller. The
 * public methods read the current user, settings and license from ApplicationGlobal, and most
 * report failures as ErrorCode values instead of throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Permissions;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Tools.ZipTools;
using MelveTor.Data;
using MelveTor.Settings;
using MelveTor.Security.User;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;

using LanbeLia.Tools;
using LanbeLia.Settings;
using LanbeLia.Security;
using LanbeLia.UserInterface;

using FtpTransferDelegate = MelveTor.Tools.IxroZa.FtpTransferDelegate;

namespace LanbeLia.Database
{
    /// <summary>
    /// Its only instance state is the list of PercentComplete subscribers; every operation reads
    /// its remaining context from ApplicationGlobal or its arguments.
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// Raised only through OnPercentComplete, which CopyDatabase reaches by relaying provider
        /// progress; restore methods report to the handler they are given instead.
        /// </summary>
        public event PercentCompleteEventHandler PercentComplete;

        public static int MAX_DBNAME_LENGTH = 100;

        #region Settings

        /// <summary>
        /// Opens the combined program and admin setup dialog with no error state, and never ends
        /// the process because exitOnCancel is false.
        /// </summary>
        public EditDatabaseSettingsReturnType EditSettings()
        {
          return EditSettings(false, DatabaseErrorType.NoErrors);
        }

        public EditDatabaseSettingsReturnType EditSettings(bool exitOnCancel, DatabaseErrorType dbErrorType)
        {
            return EditSettings(exitOnCancel, dbErrorType, false);
        }

        /// <summary>
        /// The dialog depends on dbErrorType, and programExit records whether the user cancelled or
        /// confirmed without a working database; the process is ended only when exitOnCancel is
        /// also true.
        /// </summary>
        public EditDatabaseSettingsReturnType EditSettings(bool exitOnCancel, DatabaseErrorType dbErrorType, bool showAdvancedAlways)
        {
          EditDatabaseSettingsReturnType returnType = new EditDatabaseSettingsReturnType();
          bool programExit = false;

            // Any error type not listed below shows no dialog and returns a result with all three
            // flags false.
            switch (dbErrorType)
            {
              // Seeds an empty application server from the admin server so the switch dialog opens
              // with a host already filled in.
              case DatabaseErrorType.WrongHostName:
                    if (string.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.DatabaseServer))
                        ApplicationGlobal.DatabaseSettings.DatabaseServer = ApplicationGlobal.DatabaseSettings.AdminDatabaseServer;

                    using (SwitchCurrentApplicationDatabase form = new SwitchCurrentApplicationDatabase())
                    {
                      form.ShowAdvancedIfNeeded = true;
                      // showAdvancedAlways only reaches this dialog; the setup dialog in the other
                      // branch ignores it.
                      form.AlwaysShowAdvanced = showAdvancedAlways;

                        MiscTools.LaunchFormModal(form, null);
                        // Hides the dialog and pumps pending messages so it is gone from the
                        // screen before the connection test below runs.
                        form.Visible = false;
                        Application.DoEvents();

                      returnType.OkSelected = (form.DialogResult == DialogResult.OK);
                      returnType.DatabaseChanged = form.DatabaseChanged;
                      // This dialog only switches the application database, so the admin flag is
                      // reported as unchanged.
                      returnType.AdminDatabaseChanged = false;

                        // For any result other than OK, only Cancel sets the exit flag; other
                        // dialog results leave the program running.
                        if (returnType.OkSelected)
                        {
                            // OK alone is not enough: an empty server name or a connection string
                            // that fails to open marks the program for exit.
                            if (String.IsNullOrEmpty(ApplicationGlobal.DatabaseSettings.DatabaseServer) ||
                              !ValidateConnectionString(ApplicationGlobal.DatabaseSettings.DatabaseType, ApplicationGlobal.DatabaseSettings.ConnectionString))
                            {
                                programExit = true;
                                BMessageBox.Show("No valid database was selected, the program will now exit.", "Invalid Application Database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                          programExit = (form.DialogResult == DialogResult.Cancel);
                    }
                    break;

                case DatabaseErrorType.NoErrors:
                case DatabaseErrorType.Invalid:
                case DatabaseErrorType.AdminMissing:
                case DatabaseErrorType.AdminEmpty:
                    using (ProgramAndAdminDatabaseSetup form = new ProgramAndAdminDatabaseSetup(dbErrorType))
                    {
                        MiscTools.LaunchFormModal(form, null);

                      returnType.OkSelected = (form.DialogResult == DialogResult.OK);
                      returnType.DatabaseChanged = form.DatabaseChanged;
                      returnType.AdminDatabaseChanged = form.AdminDatabaseChanged;

                        // Unlike the switch dialog, OK here is taken as is, with no connection
                        // test; only Cancel sets the exit flag.
                        programExit = (form.DialogResult == DialogResult.Cancel);
                    }
                    break;

                default:
                    break;
            }

           if (exitOnCancel && programExit)
           {
               // Kill ends the process at once, so no finally blocks, form closing handlers or
               // later code in the caller run.
               Process.GetCurrentProcess().Kill();
               returnType.OkSelected = false;
           }

           return returnType;
        }
        #endregion
        #region Database Management

        /// <summary>
        /// The security check is skipped while ApplicationGlobal.User is null, so calls made before
        /// anyone logs in always go ahead. Provider exceptions come back as an ErrorCode built by
        /// ExceptionTools with the license, not as thrown exceptions.
        /// </summary>
        public ErrorCode CopyDatabase(string databaseName, string copyToDatabaseName, DatabaseConnectionInformation dbInfo)
        {
          // copyToDatabaseName must not be null, because Trim runs outside the try block; the
          // source name is passed on without trimming.
          copyToDatabaseName = copyToDatabaseName.Trim();

          if (ApplicationGlobal.User != null &&
            !SecurityManager.HasAccess(SecurityCategories.Database.CopyDatabase, true))
          {
            return new ErrorCode(false, "You do not have security access to copy a database.");
          }

          LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);
          // Relays the provider's progress through provider_BackupRestorePercentComplete to this
          // manager's PercentComplete subscribers.
          provider.PercentComplete += new PercentCompleteEventHandler(provider_BackupRestorePercentComplete);
          
          try
          {
              provider.CopyDatabase(databaseName, copyToDatabaseName,
                dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword,
                dbInfo.ApplicationType, ApplicationGlobal.ApplicationSettings.CommonApplicationFolder, dbInfo.DataFolder);
          }
          catch (Exception ex)
          {
            return ExceptionTools.GetErrorCode(ex, ApplicationGlobal.License);
          }

          return new ErrorCode(true);
        }

        /// <summary>
        /// Follows the same pattern as CopyDatabase: a security check skipped when no user is
        /// logged in, a provider chosen by database and application type, and exceptions turned
        /// into an ErrorCode. No progress is reported.
        /// </summary>
        public ErrorCode DeleteDatabase(string databaseName, DatabaseConnectionInformation dbInfo)
        {
          if (ApplicationGlobal.User != null &&
            !SecurityManager.HasAccess(SecurityCategories.Database.DeleteDatabase, true))
          {
            return new ErrorCode(false, "You do not have security access to delete a database.");
          }

          LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);

          try
          {
              provider.DeleteDatabase(databaseName,
                dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);
          }
          catch (Exception ex)
          {
            return ExceptionTools.GetErrorCode(ex, ApplicationGlobal.License);
          }

          return new ErrorCode(true);
        }

        /// <summary>
        /// Restores with checkSecurity and useDatabasePrefix both set to true.
        /// </summary>
        public ErrorCode RestoreDatabaseViaServer(string fileName, string databaseName,
          DatabaseConnectionInformation dbInfo, FtpTransferDelegate OnUploadProgress, 
          PercentCompleteEventHandler percentCompleteHandler, ApplicationType applicationType)
        {
            return RestoreDatabaseViaServer(fileName, databaseName, dbInfo, OnUploadProgress, percentCompleteHandler, true, applicationType, true);
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses whether the provider adds the
        /// database prefix to the connection string; security is still checked.
        /// </summary>
        public ErrorCode RestoreDatabaseViaServer(string fileName, string databaseName,
            DatabaseConnectionInformation dbInfo, FtpTransferDelegate OnUploadProgress,
            PercentCompleteEventHandler percentCompleteHandler, ApplicationType applicationType, bool useDatabasePrefix)
        {
            return RestoreDatabaseViaServer(fileName, databaseName, dbInfo, OnUploadProgress, percentCompleteHandler, true, applicationType, useDatabasePrefix);
        }

        /// <summary>
        /// Decides whether dbInfo.ServerName refers to this machine, first by name and then by
        /// resolved addresses. For example "MYPC\SQLEXPRESS" becomes "MYPC", and returns true when
        /// Environment.MachineName is "mypc". Any exception during resolution gives false.
        /// </summary>
        public static bool IsLocalDatabase(DatabaseConnectionInformation dbInfo)
        {
            string server = dbInfo.ServerName;
            // ServerName must not be null, because this runs before the try block. A backslash at
            // position 0 is not treated as an instance separator, so such a name is kept whole.
            int slash = server.IndexOf('\\');
            if (slash > 0)
            {
                server = server.Substring(0, slash); //strip off any instance info
            }

            // "(local)" and "." are mapped to Localhost so they go through the same DNS resolution
            // as any other host name.
            if ((server.ToLower() == "(local)") || (server == "."))
            {
                server = "Localhost";
            }

            try
            {
                //compare names first
                if (server.ToLower() == System.Environment.MachineName.ToLower())
                    return true;

                System.Net.IPAddress[] localIPs;
                try
                {
                    // "Localhost" is not a numeric address, so Parse throws and the DNS lookup in
                    // the catch supplies the local address list.
                    localIPs = new System.Net.IPAddress[] { System.Net.IPAddress.Parse("Localhost") };
                }
                catch
                {
                    localIPs = System.Net.Dns.GetHostEntry("Localhost").AddressList;
                }

                System.Net.IPAddress[] dbIPs;
                try
                {
                    dbIPs = new System.Net.IPAddress[] { System.Net.IPAddress.Parse(server) };
                }
                catch
                {
                    dbIPs = System.Net.Dns.GetHostEntry(server).AddressList;
                }
                
                bool match = false;

                if (dbIPs.Length > 0 && localIPs.Length > 0)
                {
                    for (int i = 0; i < dbIPs.Length; i++)
                    {
                        for (int j = 0; j < localIPs.Length; j++)
                        {
                            if (dbIPs[i].ToString() == localIPs[j].ToString())
                            {
                                match = true;
                                break;
                            }
                        }
                        if (match) break;
                    }
                }

                return match;

            }
            catch (Exception)
            {
            }

            return false;
        }


        /// <summary>
        /// Restores a database from a backup file, optionally checking first whether the
        /// current user has security access to restore a database.
        /// </summary>
        public ErrorCode RestoreDatabaseViaServer(string fileName, string databaseName, 
          DatabaseConnectionInformation dbInfo, FtpTransferDelegate OnUploadProgress, 
          PercentCompleteEventHandler percentCompleteHandler, bool checkSecurity, ApplicationType applicationType, bool useDatabasePrefix)
        {
          // databaseName must not be null. The file must exist before any work starts, and a
          // failed result from the local restore is passed back unchanged. A successful result is
          // replaced with a fresh success code.
          databaseName = databaseName.Trim();

          if (checkSecurity && ApplicationGlobal.User != null &&
            !SecurityManager.HasAccess(SecurityCategories.Database.RestoreDatabase, false))
          {
            return new ErrorCode(false, "You do not have security access to restore a database.");
          }

          if (!File.Exists(fileName))
            return new ErrorCode(false, "File '" + fileName + "' does not exist.");

          ErrorCode error = RestoreDatabaseViaServerLocal(fileName, databaseName, dbInfo,
            OnUploadProgress, percentCompleteHandler, checkSecurity, applicationType, useDatabasePrefix);

          if (!error.Success)
            return error;
          
          return new ErrorCode(true);
        }

        /// <summary>
        /// Unzips the input into temporaryFolder unless it is a single .bak file. It then restores
        /// either through RestoreGenericBackup (table import) or through the provider's native
        /// restore, clears the falcon settings on machines that qualify, and deletes the extracted
        /// files. Returns made from inside the try block, including error returns, skip that final
        /// cleanup.
        /// </summary>
        public ErrorCode RestoreDatabaseViaServerLocalWithTempFolder(string fileName, string databaseName,
          DatabaseConnectionInformation dbInfo, FtpTransferDelegate OnUploadProgress,
          PercentCompleteEventHandler percentCompleteHandler, bool checkSecurity, ApplicationType applicationType, bool useDatabasePrefix, string temporaryFolder)
        {
          databaseName = databaseName.Trim();
          // Only a ".bak" extension, in any case, skips extraction; every other input is treated
          // as a zip archive.
          bool inputIsSingleBakFile = fileName.EndsWith(".bak", StringComparison.InvariantCultureIgnoreCase);
          
          if (!inputIsSingleBakFile)
          {
              //unzip the database backup file
              if (percentCompleteHandler != null)
                  percentCompleteHandler(this, new PercentCompleteEventArgs(-1));

              try
              {
                  ErrorCode errorUnzip =  BackupRestoreLocal.UnzipFiles(fileName, temporaryFolder, applicationType);
                  if (!errorUnzip.Success)
                      return errorUnzip;
              }
              catch (Exception ex)
              {
                  return ExceptionTools.GetErrorCode(ex, ApplicationGlobal.License);
              }
          }

          //file to restore from
          string databaseBackupFile = string.Empty;
          LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);
          // Set before any restore call so both the generic and the native paths build connection
          // strings with the same prefix rule.
          provider.UseDatabasePrefixInConnectionString = useDatabasePrefix;
          UnZipper unzipper = new UnZipper(fileName, temporaryFolder);
          // Selects the restore path: a generic backup is imported table by table, while anything
          // else is a native backup file handed to provider.RestoreDatabase.
          bool lorreviaBackup = unzipper.IsGenericBackup();

          try
          {
              // A shared database group zip holds one backup per application; the signature maps
              // each application type number to a backup base name.
              if (!inputIsSingleBakFile && unzipper.IsSharedDatabaseGroup())
              {
                  //get list of bak's grouped into 1 zip file
                  Dictionary<int, string> backupFiles = unzipper.ParseZipGroupSignature();

                  //get the application type for our backupized database
                  ApplicationType currentDatabaseApplication = applicationType;
                  // For the three AppFlow types, a missing entry falls back to the first one
                  // present in the order AppFlow, AppFlowLite, AppFlowSimpleSearch. For example, a
                  // request for AppFlowLite from a zip holding AppFlow and AppFlowSimpleSearch
                  // restores the AppFlow backup.
                  if (!backupFiles.ContainsKey((int)currentDatabaseApplication) &&
                      (applicationType == ApplicationType.AppFlow ||
                       applicationType == ApplicationType.AppFlowLite ||
                       applicationType == ApplicationType.AppFlowSimpleSearch))
                  {
                      if (backupFiles.ContainsKey((int)ApplicationType.AppFlow))
                          currentDatabaseApplication = ApplicationType.AppFlow;
                      else if (backupFiles.ContainsKey((int)ApplicationType.AppFlowLite))
                          currentDatabaseApplication = ApplicationType.AppFlowLite;
                      else if (backupFiles.ContainsKey((int)ApplicationType.AppFlowSimpleSearch))
                          currentDatabaseApplication = ApplicationType.AppFlowSimpleSearch;
                  }
                  if (backupFiles.ContainsKey((int)currentDatabaseApplication))
                  {
                      for (int i = 0; i < unzipper.UnzippedFiles.Count; i++)
                      {
                          // Compares the base name plus ".BAK" with each extracted name, ignoring
                          // case, so the entry "Main" selects "main.bak".
                          if ((backupFiles[(int)currentDatabaseApplication] + ".BAK").ToLower() == unzipper.UnzippedFiles[i].ToLower())
                          {
                              databaseBackupFile = unzipper.UnzippedFiles[i];
                              break;
                          }
                      }
                  }
                  // The group branch either finds a file or returns here; the message names the
                  // requested application type, not any fallback that was tried.
                  if (String.IsNullOrEmpty(databaseBackupFile))
                  {
                      return new ErrorCode(false, "Could not find database for application '" + ApplicationTypeStrings.GetString(applicationType) + "' in shared database group backup zip.");
                  }
              }

              databaseName = databaseName.Trim();

              if (lorreviaBackup)
              {
                  // RestoreGenericBackup works from unzipper.UnzippedFiles directly, so any file
                  // selected from a shared group above is not used on this path.
                  ErrorCode lorreviaRestore = RestoreGenericBackup(dbInfo, databaseName, temporaryFolder, unzipper, provider, percentCompleteHandler, OnUploadProgress);
                  if (!lorreviaRestore.Success)
                      return lorreviaRestore;
              }
              else
              {
                  if (inputIsSingleBakFile)
                  {
                      databaseBackupFile = fileName;
                  }
                  else
                  {
                      //should be only 1 in an un-grouped share database set
                      if (unzipper.UnzippedFiles.Count <= 0)
                      {
                          return new ErrorCode(false, "The database backup file does not contain any valid data.  Please select a valid backup file and try again.");
                      }

                      // Only reached without a group selection, in which case the first extracted
                      // file is taken.
                      if (String.IsNullOrEmpty(databaseBackupFile))
                          databaseBackupFile = unzipper.UnzippedFiles[0];
                  }

                  // Places the backup in temporaryFolder under its own file name, for example
                  // "C:\in\x.bak" becomes "<temporaryFolder>\x.bak", so the provider always
                  // restores from that folder.
                  databaseBackupFile = Path.GetFileName(databaseBackupFile);
                  databaseBackupFile = Path.Combine(temporaryFolder, databaseBackupFile);
                  if (inputIsSingleBakFile)
                  {
                      // File.Copy without overwrite throws if the target exists, so an earlier
                      // copy is deleted first.
                      if (File.Exists(databaseBackupFile))
                      {
                          File.Delete(databaseBackupFile);
                      }

                      File.Copy(fileName, databaseBackupFile);
                  }

                  // The caller's handler is attached only for the native restore; the generic path
                  // calls percentCompleteHandler itself.
                  provider.PercentComplete += percentCompleteHandler;
                  provider.RestoreDatabase(databaseBackupFile, databaseName, dbInfo.ServerName,
                    dbInfo.DatabaseUser, dbInfo.DatabasePassword, 
                    dbInfo.ApplicationType, dbInfo.DataFolder, false);
              }

              //clear the falcon settings on restore if this is a BRALANOR machine
              try
              {
                  string validationMessage = String.Empty;
                  // Any exception in this post-restore step is swallowed, so a restore that has
                  // already finished is not reported as failed.
                  if (BRALANOREmailTools.IsCurrentMachineBRALANORMachine(out validationMessage))
                  {
                      // Uses this method's databaseName, which RestoreGenericBackup cannot change,
                      // so for a dotted name the settings are written to the final dotted database
                      // and not to its underscore working copy.
                      DatabaseConnectionInformation restoredDbInfo = new DatabaseConnectionInformation(
                          dbInfo.DBType,
                          dbInfo.ApplicationType,
                          dbInfo.ServerName,
                          databaseName,
                          dbInfo.DatabaseUser,
                          dbInfo.DatabasePassword,
                          dbInfo.DataFolder
                      );

                      // The settings type is created by reflection, and it must have a constructor
                      // taking a single DatabaseConnectionInformation.
                      Type appSettingsType = ExternalApplicationObjects.GetSettingsTypeFromAppType(dbInfo.ApplicationType);
                      if (appSettingsType != null)
                      {
                          ApplicationDatabaseSettings dbSettings = Activator.CreateInstance(appSettingsType, new object[] { restoredDbInfo }) as ApplicationDatabaseSettings;
                          // Settings are cleared and saved only when they load successfully, so a
                          // database without stored settings is left as it is.
                          if (BaseSettingsManager.Load(dbSettings))
                          {
                              dbSettings.ClearFalconSettings();
                              BaseSettingsManager.Save(dbSettings);
                          }
                      }
                  }
              }
              catch
              {
              }
          } 
          catch(Exception ex)
          {
              string errorMessage = ex.Message;
              // The "on-disk structure" text is matched in the inner exception's message and gets
              // an explanation added; every other failure is reported with full exception details.
              if (ex.InnerException != null &&
                  ex.InnerException.Message.Contains("The backed-up database has on-disk structure"))
              {
                  errorMessage = "The server returned the following error:\n\r";
                  errorMessage += ex.InnerException.Message;
                  errorMessage += "\n\r\n\r";
                  errorMessage += "This could possibly be caused by backing up the database with a newer version of SQL server than is running on the server you are trying to restore the database to.";
              }
              else
              {
                errorMessage = ExceptionTools.GetExceptionDetailsString(ex, null);
              }
              
              return new ErrorCode(false, errorMessage);
          }
                
          //temporary files can always be removed
          for (int i = 0; i < unzipper.UnzippedFiles.Count; i++)
          {
              string outputFile = Path.Combine(temporaryFolder, unzipper.UnzippedFiles[i]);
              try
              {
                  // On the generic path blank.zip is kept; every other extracted file is deleted,
                  // and delete failures are ignored one by one.
                  if (lorreviaBackup && Path.GetFileName(outputFile).Equals("blank.zip", StringComparison.InvariantCultureIgnoreCase)) //do not delete blank.zip when just LorreviaBackup
                  {
                      continue;
                  }

                  File.Delete(outputFile);
              }
              catch (Exception)
              {
              }
          }

          return new ErrorCode();
        }

        public ErrorCode RestoreDatabaseViaServerLocal(string fileName, string databaseName,
          DatabaseConnectionInformation dbInfo, FtpTransferDelegate OnUploadProgress,
          PercentCompleteEventHandler percentCompleteHandler, bool checkSecurity, ApplicationType applicationType, bool useDatabasePrefix)
        {
          // The temporary folder depends only on the application type, so restores for the same
          // type share one folder.
          string temporaryFolder = BackupMultipleDatabases.GetBackupFolder(applicationType);
          return RestoreDatabaseViaServerLocalWithTempFolder(fileName, databaseName, dbInfo, OnUploadProgress, percentCompleteHandler, checkSecurity, applicationType, useDatabasePrefix, temporaryFolder);
        }

        public static string GetBlankDatabaseZipFilenamePlusPath()
        {
            return GetBlankDatabaseZipFilenamePlusPath(string.Empty);
        }

        /// <summary>
        /// Only builds a path in Application.StartupPath and does not check that the file exists;
        /// an empty or null name becomes "BLANK.ZIP".
        /// </summary>
        public static string GetBlankDatabaseZipFilenamePlusPath(string blankZipFileNameNoPath)
        {
            if (string.IsNullOrEmpty(blankZipFileNameNoPath))
            {
                blankZipFileNameNoPath = "BLANK.ZIP";
            }

            string pathToSearch = Application.StartupPath;
            return Path.Combine(pathToSearch, blankZipFileNameNoPath);
        }

        /// <summary>
        /// This method is for LorreviaProvider backups.  It will restore all the bcp backup files found in 
        /// temporaryFolder.
        /// </summary>
        [RegistryPermissionAttribute(SecurityAction.Assert, ViewAndModify = "HKEY_LOCAL_MACHINE")]
        private ErrorCode RestoreGenericBackup(DatabaseConnectionInformation dbInfo, string databaseName, 
          string temporaryFolder, UnZipper unzipper, LorreviaProvider provider,
          PercentCompleteEventHandler percentCompleteHandler, FtpTransferDelegate OnUploadProgress)
        {
          // Imports every extracted ".bralanor" file into the table of the same name using bcp,
          // which runs on the database server through xp_cmdshell. Exceptions are thrown to the
          // caller, whose catch turns them into an ErrorCode. The databaseName changes made here
          // stay local to this method.
          databaseName = databaseName.Trim();
          string tempDbname1 = string.Empty;
          int SqlVersion;

          // A failed or unparsable version query leaves 0, which skips the sp_configure changes
          // and uses the "80" registry key below.
          GetSqlVersion(dbInfo, out SqlVersion);

          //if the database name has a '.' in it (eg. eDocs.10), then perform 
          //'bcp in' against a database without a dot, and then run rename command
          //and rename the target database to the original name with a dot in it
          if (databaseName.Contains("."))
          {
              tempDbname1 = databaseName;
              databaseName = databaseName.Replace(".", "_");

              // Finds a free underscore name. "eDocs.10" becomes "eDocs_10"; if that database
              // already exists the next names tried are "eDocs_10_2", "eDocs_10_3" and so on. Each
              // name is checked in its full provider form.
              int version = 2;
              string newVersionedDbName = databaseName;
              // Any returned row means the name is taken; the name is quote-escaped because it is
              // placed inside a T-SQL string literal.
              while (DataTools.ExecuteScalar(dbInfo, string.Format("select * from  master..sysdatabases where name = '{0}'", EscapeSqlLiteral(provider.GetFullDatabaseName(newVersionedDbName)))) != null)
              {
                  newVersionedDbName = databaseName + "_" + version.ToString();
                  version++;
              }

              databaseName = newVersionedDbName;
          }

          //if a zip file exists inside this zip, restore it too
          foreach (string file in unzipper.UnzippedFiles)
          {
              // A nested zip is restored first through the public overload, with security checked
              // and the prefix enabled, into the same working name. The first success stops the
              // scan, and a failure ends this restore with that error.
              if (Path.GetExtension(file).Equals(".zip", StringComparison.InvariantCultureIgnoreCase))
              {
                  ErrorCode restoreResult = RestoreDatabaseViaServer(Path.Combine(temporaryFolder, file), databaseName.Trim(),
                    dbInfo, OnUploadProgress, percentCompleteHandler, dbInfo.ApplicationType);
                  if (restoreResult.Success)
                      break;
                  else
                      return restoreResult; 
              }
          }

          try
          {
              // Enables advanced options and xp_cmdshell, which the bcp commands need. The finally
              // block below sets both to 0 again, whatever their earlier values were.
              if (SqlVersion > 8)  //might not need this on older versions of sql
              {
                  DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'show advanced options', 1");
                  DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");

                  DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'xp_cmdshell', 1");
                  DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
              }

              int progressIndex = 0;
              // Progress steps over every extracted file, not only ".bralanor" ones; with 5 files
              // each step is 25. progressIndex is not reset between the two passes.
              double percent = 100.0 / (unzipper.UnzippedFiles.Count - 1);

              try
              {
                  bool debug = ApplicationGlobal.IsDebugMode;

                  //read the registry to find the location of the DOS executables - this is needed for BCP 
                  //starting in SQL 2005.
                  string dosExe = "80";

                  // Maps the major version to a registry key: 9 gives "90", 10 gives "100", and
                  // every other value, 0 included, keeps "80".
                  if (SqlVersion == 9)
                  {
                      dosExe = "90";
                  }
                  else if (SqlVersion == 10)
                  {
                      dosExe = "100";
                  }
                  // Reads VerSpecificRootDir from the server's registry into @p with xp_regread
                  // and selects it as a single scalar.
                  string SQLrootDir = "declare @p nvarchar(4000)\r\n\r\nexec master..xp_regread 'HKEY_LOCAL_MACHINE', 'SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + dosExe + "\\', 'VerSpecificRootDir', @p OUTPUT\r\n\r\nSelect @p";

                  string binnLocation = string.Empty;

                  LorreviaConnection testConn = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString);
                  testConn.Open();
                  object result = DataTools.ExecuteScalar(testConn, SQLrootDir);
                  testConn.Close();

                  // When a root folder is found, each command first changes to its Tools\Binn
                  // folder, for example "cd\ & cd <root>\Tools\Binn & "; otherwise bcp is found
                  // through the server's own search path.
                  if (result != null && !string.IsNullOrEmpty(DataTools.ToType<string>(result)))
                  {
                      binnLocation = DataTools.ToType<string>(result);
                      binnLocation = Path.Combine(binnLocation, @"Tools\Binn");
                      binnLocation = @"cd\ & cd " + binnLocation + " & ";
                  }

                  // Both formats open a T-SQL string literal with a single quote that is closed
                  // after the optional -o argument. They differ only in the square brackets around
                  // the database name. bcp runs in Unicode mode, keeps nulls and identity values,
                  // and splits fields with "|_|" and rows with "|+~+|".
                  string commandTextFormatLegacy = " EXEC master..xp_cmdshell '" + binnLocation + " bcp \"[{0}].[dbo].[{1}]\" in \"{2}\" -t \"|_|\" -r \"|+~+|\" -w -k -V80 -a1000 -E -S\"{3}\" -U\"{4}\" -P\"{5}\"";

                  string commandTextFormatMSBackup = " EXEC master..xp_cmdshell '" + binnLocation + " bcp \"{0}.dbo.{1}\" in \"{2}\" -t \"|_|\" -r \"|+~+|\" -w -k -V80 -a1000 -E -S\"{3}\" -U\"{4}\" -P\"{5}\"";

                  // Server, login, password and database name sit inside double quotes on the
                  // command line, where a quote or line break cannot be carried.
                  foreach (string argument in new[] { dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword, provider.GetFullDatabaseName(databaseName) })
                  {
                      BackupMultipleDatabases.ValidateCommandLineValue(argument);
                  }

                  int i;
                  // The first pass uses the legacy format. Any exception there restarts the import
                  // from the first file with the second format, so tables imported before the
                  // failure are imported again; an exception in the second pass is rethrown.
                  for (i = 0; i <= 1; i++) //legacy, then msbackup
                  {
                      try
                      {
                          foreach (string file in unzipper.UnzippedFiles)
                          {
                              if (percentCompleteHandler != null)
                                  percentCompleteHandler(this, new PercentCompleteEventArgs((int)(progressIndex++ * percent)));
                              else
                                  progressIndex++;

                              // The table name is the file name without extension, so
                              // "Orders.bralanor" is imported into the Orders table.
                              if (Path.GetExtension(file).Equals(".bralanor", StringComparison.InvariantCultureIgnoreCase))
                              {
                                  string curTableName = Path.GetFileNameWithoutExtension(file);
                                  // Table and file names are checked before use, because they come
                                  // from the archive and are placed inside quoted command line
                                  // arguments. A rejection throws, which sends the first pass into
                                  // the second pass, where it throws again.
                                  CheckBcpArgument(curTableName);
                                  CheckBcpArgument(Path.Combine(temporaryFolder, file));
                                  // Each file gets its own connection with a long timeout,
                                  // matching the 9999 command timeout below, because a single bcp
                                  // import can run for a long time.
                                  using (LorreviaConnection insertConnection = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString + "; Timeout=9999"))
                                  {

                                  // Each value has its quotes doubled because the whole command
                                  // line sits inside a T-SQL string literal.
                                  string commandText = string.Format(i == 0 ? commandTextFormatLegacy : commandTextFormatMSBackup, EscapeSqlLiteral(provider.GetFullDatabaseName(databaseName)),
                                    EscapeSqlLiteral(curTableName), EscapeSqlLiteral(Path.Combine(temporaryFolder, file)),
                                    EscapeSqlLiteral(dbInfo.ServerName), EscapeSqlLiteral(dbInfo.DatabaseUser), EscapeSqlLiteral(dbInfo.DatabasePassword));

                                  if (debug == true)
                                  {
                                      commandText += string.Format(" -o\"{0}.txt\"", EscapeSqlLiteral(temporaryFolder + @"\output_" + file));
                                  }

                                  commandText += "'";

                                  insertConnection.Open();

                                  LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, commandText, insertConnection);
                                  command.CommandTimeout = 9999;

                                  System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, file);
                                  // xp_cmdshell returns the bcp console lines as rows in an
                                  // "output" column, which are traced only when startup tracing is
                                  // on.
                                  using (IDataReader reader = command.ExecuteReader())
                                  {
                                      while (reader.Read())
                                          System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, ((IDataRecord)reader)["output"].ToType<string>());
                                  }
                                  System.Diagnostics.Trace.WriteLineIf(MelveTorConstants.TraceStartup, Environment.NewLine);
                                  }
                              }
                          }
                          // A pass that finishes without an exception ends the loop, so the second
                          // format runs only after the legacy pass fails.
                          break;
                      }
                      catch (Exception ex)
                      {
                          if (i == 0) //only retry on the first ms backup version (legacy restore fails)
                              continue;
                          else
                              throw ex; //else rethrow (this was ms backup - or second loop of this for loop)
                      }
                  }
              }
              catch (Exception ex)
              {
                  
                  //in the event of failure, delete the temporary target database
                  foreach (string file in unzipper.UnzippedFiles)
                  {
                    // The database is deleted only when a dotted name forced a temporary
                    // underscore name; otherwise the partly imported target is left in place. The
                    // delete call runs once for each extracted file.
                    if (!String.IsNullOrEmpty(tempDbname1))
                    {
                      provider.DeleteDatabase(databaseName, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);
                    }
                  }

                  //rethrow
                  throw ex;
              }
              finally
              {
                  if (SqlVersion > 8)  //might not need this on older versions of sql
                  {
                      DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'xp_cmdshell', 0");
                      DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");

                      DataTools.ExecuteNonQuery(dbInfo, "EXEC sp_configure 'show advanced options', 0");
                      DataTools.ExecuteNonQuery(dbInfo, "RECONFIGURE");
                  }
              }

              // A dotted name is reached by copying the underscore working database to the
              // original name and then deleting the working copy. Unlike CopyDatabase, the copy
              // passes temporaryFolder as the common folder.
              if (!String.IsNullOrEmpty(tempDbname1))
              {
                if (percentCompleteHandler != null)
                  percentCompleteHandler(this, new PercentCompleteEventArgs(-1));
                provider.CopyDatabase(databaseName, tempDbname1, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword,
                  dbInfo.ApplicationType, temporaryFolder, dbInfo.DataFolder);
                provider.DeleteDatabase(databaseName, dbInfo.ServerName, dbInfo.DatabaseUser, dbInfo.DatabasePassword);
              }
          }
          catch (Exception ex)
          {
             
              throw ex;
          }

          return new ErrorCode();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a T-SQL string literal, for example
        /// "a'b" becomes "a''b"; null passes through unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Null is allowed. A double quote, a percent sign, which cmd expands in %NAME% sequences,
        /// or a control character throws InvalidDataException.
        /// </summary>
        private static void CheckBcpArgument(string value)
        {
            if (value == null)
                return;

            foreach (char c in value)
            {
                if (c == '"' || c == '%' || char.IsControl(c))
                    throw new InvalidDataException("The backup contains an entry name that cannot be restored: " + value);
            }
        }

        /// <summary>
        /// Only the first column of the query reaches ExecuteScalar, the product version. For
        /// example "10.50.1600.1" gives 10, while a failed query, a value without a dot or a
        /// non-numeric prefix leaves 0.
        /// </summary>
        private void GetSqlVersion(DatabaseConnectionInformation dbInfo, out int SqlVersion)
        {
            SqlVersion = 0;
            string SqlVersionString = "SELECT SERVERPROPERTY('productversion'), SERVERPROPERTY ('productlevel'), SERVERPROPERTY ('edition')";
            object SqlVersionStringRes = null;
            try
            {
                SqlVersionStringRes = DataTools.ExecuteScalar(dbInfo, SqlVersionString);
            }
            catch (Exception)
            {
                SqlVersionStringRes = null;
            }
            if (SqlVersionStringRes != null)
            {
                string sqlVer = MelveTor.Tools.StringTools.GetString(SqlVersionStringRes);
                if (sqlVer.Contains("."))
                {
                    int.TryParse(sqlVer.Substring(0, sqlVer.IndexOf(".")), out SqlVersion);
                }
            }
        }
        #endregion

        #region Valid Connections

        /// <summary>
        /// Validates whether the information is valid.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        public bool ValidateConnectionString(MelveTor.Data.SqlClient.DatabaseType dbType, string connectionString)
        {
          // Returns true only when a connection actually opens; an empty or null string returns
          // false without connecting. Any open failure also gives false, and a connection that was
          // created is always closed and disposed.
          bool validConnection = false;
          LorreviaConnection connection = null;
          try
          {
            if (connectionString == null || connectionString.Length == 0)
            {
              return false;
            }
            connection = new LorreviaConnection(dbType, connectionString);

            connection.Open();
            validConnection = true;
          }
          catch
          {
            // connection not valid
          }
          finally
          {
            if (connection != null)
            {
              connection.Close();
              connection.Dispose();
            }
          }
          return validConnection;
        }

        /// <summary>
        /// Parsing is left to the provider chosen by database and application type, because
        /// connection string formats can differ between providers.
        /// </summary>
        public string GetDatabaseNameFromConnectionString(DatabaseConnectionInformation dbInfo, string connectionString)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType, dbInfo.ApplicationType);
            return provider.GetDatabaseNameFromConnectionString(connectionString);
        }

        #endregion

        /// <summary>
        /// Raise the events to get back to the original caller.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void provider_BackupRestorePercentComplete(object sender, PercentCompleteEventArgs e)
        {
          // Bridges provider progress, which CopyDatabase subscribes to, onto this manager's
          // PercentComplete event.
          OnPercentComplete(e);
        }

        /// <summary>
        /// Event that will notify the outside world about the amount of completion of the
        /// database operation that is currently happening.
        /// </summary>
        /// <param name="e"></param>
        public void OnPercentComplete(PercentCompleteEventArgs e)
        {
          // Public, so callers can also raise the event. The sender is typeof(DatabaseManager) and
          // not the instance, so handlers cannot tell two managers apart.
          if (PercentComplete != null)
            PercentComplete(typeof(DatabaseManager), e);
        }


    }

    /// <summary>
    /// Carries the outcome of EditSettings as three flags that all start as false. The setters skip
    /// assignment when the value is unchanged and raise no events, so this is plain storage.
    /// </summary>
    public class EditDatabaseSettingsReturnType
    {
      private bool _DatabaseChanged;
      private bool _AdminDatabaseChanged;
      private bool _OkSelected;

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

      public bool AdminDatabaseChanged
      {
        get { return _AdminDatabaseChanged; }
        set 
        {
          if (_AdminDatabaseChanged == value)
            return;
          _AdminDatabaseChanged = value;
        }
      }

      public bool OkSelected
      {
        get { return _OkSelected; }
        set 
        {
          if (_OkSelected == value)
            return;
          _OkSelected = value;
        }
      }
    }
}
