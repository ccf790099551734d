/*
 * Restores one or more application databases from a single local zip backup by sending the zip to
 * a remote backup service and having the server restore each database. DoRestoreDatabases checks
 * the backup path on the UI thread, then shows a modal ProgressDialog whose background worker runs
 * RestoreDatabaseFiles. That method uploads the zip, asks the server to unzip it once per
 * application, restores each database through a provider, and deletes server-side files. Progress
 * events from the upload and from each provider restore are turned into percentages on the shared
 * progressDialog. Failures are returned as an ErrorCode, which the worker copies onto the dialog
 * so DoRestoreDatabases can report it after the dialog closes.
 */
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Security;
using MelveTor.Threading;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Tools.ZipTools;
using MelveTor.Data;

using LanbeLia.Tools;
using LanbeLia.Security;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;
using LanbeLia.Settings;

namespace LanbeLia.Database
{
   public class RestoreMultipleDatabases
   {
      #region Members

      /// <summary>
      /// Shared by the UI thread and the worker thread: the worker reports progress and stores its
      /// failure here, and DoRestoreDatabases reads the result once ShowDialog returns.
      /// </summary>
      private ProgressDialog progressDialog;
      /// <summary>
      /// Holds the connection used to reach the backup service and to restore the current
      /// application's own database.
      /// </summary>
      private DatabaseConnectionInformation _dbInfo;
      /// <summary>
      /// Maps each application to restore to a target database name, where a blank name means the
      /// connection's own database name; its Count also divides the progress bar into equal shares.
      /// </summary>
      private Dictionary<ApplicationType, string> _ApplicationsToRestore;
      /// <summary>
      /// Counts restores already finished and sets the base of the combined percentage;
      /// RestoreDatabaseFiles resets it to 0 before the first restore.
      /// </summary>
      private int _currentDataBase = 1;

      private string _backupFileName = string.Empty;

      #endregion

      #region Constructor

      /// <summary>
      /// Only stores the connection; nothing is contacted until DoRestoreDatabases runs.
      /// </summary>
      public RestoreMultipleDatabases( DatabaseConnectionInformation dbInfo )
      {
         _dbInfo = dbInfo;
      }

      #endregion

      #region DoRestoreDatabases()

      /// <summary>
      /// Returns true only when the worker left a successful ErrorCode on the dialog; a path that
      /// fails validation shows a message box and returns false without opening the dialog.
      /// </summary>
      public bool DoRestoreDatabases( string backupFileName, Dictionary<ApplicationType, string> applicationsToRestore )
      {
         _ApplicationsToRestore = applicationsToRestore;

         _backupFileName = backupFileName;

         //Validate Folder
         try
         {
            // Path helpers can throw on malformed input, and the catch below reports any such
            // exception as a missing file.
            string directory = Path.GetDirectoryName( _backupFileName );
            string fileName = Path.GetFileName( _backupFileName );
            if ( string.IsNullOrEmpty( fileName ) )
            {
               BMessageBox.ShowError( "You must enter a filename." );
               return false;
            }

            if ( !Directory.Exists( directory ) )
            {
               BMessageBox.ShowError( "You must select a valid backup file to restore your database from." );
               return false;
            }

            if ( !File.Exists( _backupFileName ) )
            {
               BMessageBox.ShowError( "File '" + _backupFileName + "' does not exist." );
               return false;
            }
         }
         catch ( System.Exception )
         {
            BMessageBox.ShowError( "File '" + _backupFileName + "' does not exist." );
            return false;
         }

         // Example: two applications produce "Restoring Databases", while one produces "Restoring
         // Database".
         string databaseString = "Database";
         if ( _ApplicationsToRestore.Count > 1 )
         {
            databaseString += "s";
         }

         progressDialog = new ProgressDialog( "Restoring " + databaseString + "...", "Restoring " + databaseString );
         progressDialog.DisplayCancelButton = false;
         progressDialog.Style = ProgressBarStyle.Marquee;
         // Keeps the dialog open for at least 2000, so a very fast restore does not just flash on
         // screen.
         progressDialog.MinimumDisplayTime = 2000;                                                      
         // The handlers must be attached before ShowDialog, because the work and its progress
         // updates run through this dialog's worker.
         progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler( BackgroundWorker_DoWork );
         progressDialog.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler( BackgroundWorker_ProgressChanged );

         progressDialog.ShowDialog();

         // When the dialog did not complete but the error code still reports success, no message
         // is shown and the success value is returned unchanged.
         if ( ( progressDialog.Result != CompletionResult.Completed ) || ( !progressDialog.ErrorCode.Success ) )
         {
            if ( !progressDialog.ErrorCode.Success )
            {
               MiscTools.DisplayError( progressDialog.ErrorCode, true, "Error Restoring " + databaseString );
            }
         }

         return progressDialog.ErrorCode.Success;
   
      }

      #endregion

      #region RestoreDatabaseFiles()

      /// <summary>
      /// Runs on the worker thread, so every failure is returned as an ErrorCode rather than shown
      /// to the user. The steps run in this order: access check, upload, server unzip, one restore
      /// per application, then cleanup.
      /// </summary>
      private ErrorCode RestoreDatabaseFiles()
      {
         // The access check applies only when a user is logged in; with no user set, the check is
         // skipped.
         if ( ( ApplicationGlobal.User != null ) && ( SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true ) ) == false )
         {
            return new ErrorCode( false, "You do not have security access to restore a database." );
         }

         // The file is checked again because time passes between validation on the UI thread and
         // this worker step.
         if ( File.Exists( _backupFileName ) == false )
         {
            return new ErrorCode( false, "File '" + _backupFileName + "' does not exist." );
         }

         if( IxroZa.CanConnectToBackupService(_dbInfo) == false )
         {
            return new ErrorCode( false, "Unable to connect to database backup service." );
         }

         IxroZa ftpClient = IxroZa.GetBackupServiceFTPClient(_dbInfo);
         if ( ftpClient == null ) return new ErrorCode( false, "Unable to connect to database restoration service." );

         // Upload progress drives the determinate bar through ftpClient_OnFileUploadDataSent.
         ftpClient.OnFileUploadDataSent += ftpClient_OnFileUploadDataSent;

         string temporaryFtpFolder = string.Empty;

         try
         {
            temporaryFtpFolder = ftpClient.GetTemporaryServerFolder();
         }
         catch ( System.Exception )
         {
            return new ErrorCode( false, "Unable to connect to database restoration service on the SQL server." );
         }

         
         // A fresh GUID gives the uploaded zip a unique upper-case name, for example the GUID text
         // plus ".ZIP", so separate restores do not overwrite each other on the server.
         string zipName = System.Guid.NewGuid().ToString();
         //Upload the zip file to the server
         try
         {
            string source = _backupFileName;
            string target = zipName.ToUpper() + ".ZIP";
            ftpClient.UploadFile(source, target);
         }
         catch ( System.Exception ex )
         {
            return ExceptionTools.GetErrorCode( ex, ApplicationGlobal.License );
         }


         _currentDataBase = 0;

         // A progress value of -1 makes BackgroundWorker_ProgressChanged switch to a marquee bar
         // with this text, since the unzip step reports no percentage.
         progressDialog.BackgroundWorker.ReportProgress( -1, "Server is decompressing Zip file" );
         

         //Uncompress ZipFile
         try
         {
            // The same uploaded zip is unzipped once per application type; any failure deletes the
            // zip and ends the restore.
            foreach( ApplicationType appType in  _ApplicationsToRestore.Keys)
            {
               ftpClient.UnZipFile(appType, zipName.ToUpper() + ".ZIP");
            }
         }
         catch ( System.Exception )
         {
            ftpClient.DeleteFile( zipName.ToUpper() + ".ZIP" );

            return new ErrorCode( false, "Server is unable to unzip the database file.  This error is usually the result of using a zip file for an application that does not correspond to the current application." );
         }

         try
         {
            // After unzipping, the zip is no longer needed; a failed delete is ignored.
            ftpClient.DeleteFile(zipName.ToUpper() + ".ZIP", false);
         }
         catch { }


         string backupFile = string.Empty;


         //Extract the database backup files from the external zip file
         MelveTor.Tools.ZipTools.UnZipper unzipper = new MelveTor.Tools.ZipTools.UnZipper(_backupFileName, Path.GetDirectoryName(_backupFileName));


         // The local zip's group signature maps each application type, as an int, to the base name
         // of that application's backup; types missing from the map are skipped below.
         Dictionary<int, string> parsedGroup = unzipper.ParseZipGroupSignature();
   
         try
         {

            foreach (ApplicationType appType in _ApplicationsToRestore.Keys)
            {

               if (!parsedGroup.ContainsKey((int)appType)) { continue; }
               //Restore the database
               backupFile = parsedGroup[(int)appType] + ".BAK";
               backupFile = Path.GetFileName(backupFile);
               backupFile = temporaryFtpFolder + backupFile;

               string databaseName = _ApplicationsToRestore[appType].Trim();

             
               DatabaseConnectionInformation restoreConnInfo = null; ;

               // The current application restores through _dbInfo, and another application
               // restores only when it is linked. If neither applies, restoreConnInfo stays null
               // and the type is skipped without advancing _currentDataBase.
               if (appType == ApplicationGlobal.ApplicationConstants.ApplicationType)
               {
                  restoreConnInfo = _dbInfo;
               }
               else
               { 
                  if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(appType))
                  {
                     restoreConnInfo = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, appType);
                  }
               }

               if( restoreConnInfo != null )
               {
                  if (string.IsNullOrEmpty(databaseName))
                  {
                     databaseName = restoreConnInfo.DatabaseName;
                  }

                  LorreviaProvider provider = LorreviaProviderFactory.GetProvider(restoreConnInfo.DBType, restoreConnInfo.ApplicationType);
                  provider.PercentComplete += provider_PercentComplete;
                  
                  string defaultDataFolder = restoreConnInfo.DataFolder;
                
                  // For Microsoft SQL Server, the data folder is queried from the server and
                  // replaces the configured DataFolder.
                  if (restoreConnInfo.DBType == DatabaseType.Microsoft_SQL)
                  { //ensure that it exists on the server
                     defaultDataFolder = DataTools.GetDefaultMSSQLDataFolder(restoreConnInfo.ServerName, restoreConnInfo.DatabaseUser, restoreConnInfo.DatabasePassword);
                  }


                  provider.RestoreDatabase(backupFile, databaseName, restoreConnInfo.ServerName, restoreConnInfo.DatabaseUser, restoreConnInfo.DatabasePassword, restoreConnInfo.ApplicationType, defaultDataFolder, false);

                  // Counting a finished restore moves the base of the next provider's progress up
                  // by one share.
                  _currentDataBase++;

                  try
                  {
                     // The delete uses the file name only, without the temp folder prefix that the
                     // restore call needed.
                     backupFile = Path.GetFileName(backupFile);
                     ftpClient.DeleteFile(backupFile, false);                                                 
                  }
                  catch { }
               }
            }

         }
         catch (System.Exception ex )
         {

            string error = ex.Message;
            // Only this specific inner server message gets an extra explanation; any other error
            // is reported with the exception's own message.
            if ((ex.InnerException != null) && ex.InnerException.Message.Contains("The backed-up database has on-disk structure"))
            {
               error = "The server returned the following error:\n\r";
               error += ex.InnerException.Message;
               error += "\n\r\n\rThis could possibly be caused by restoring a database with an older version of SQL server than was running on the server you created the database backup file with.";
            }
            // Cleanup is best effort: failed deletes are ignored, so the restore error is still
            // the one returned.
            try
            {
               //Delete the backup file to the ftp server
               foreach (ApplicationType appType in _ApplicationsToRestore.Keys)
               {

                  if (!parsedGroup.ContainsKey((int)appType)) { continue; }
                  backupFile = parsedGroup[(int)appType] + ".BAK";

                  ftpClient.DeleteFile(backupFile, false);                                                 
               }
            }
            catch { }
            return new ErrorCode(false, error);

         }

         //Delete the zip file remaining on the server
         try
         {
            //Delete the backup file to the ftp server
            foreach (ApplicationType appType in _ApplicationsToRestore.Keys)
            {

               // Cleanup after success: backup files and the zip are deleted again, with failures
               // ignored, so cleanup never turns a finished restore into an error.
               if (!parsedGroup.ContainsKey((int)appType)) { continue; }
               backupFile = parsedGroup[(int)appType] + ".BAK";

               ftpClient.DeleteFile(backupFile, false);                                                 
            }

            ftpClient.DeleteFile(zipName.ToUpper() + ".ZIP", false);                                                 

         }
         catch { }

         return new ErrorCode( true );
      }

      #endregion

      #region Events

      /// <summary>
      /// On success nothing is written to the dialog, and on failure the dialog's Result and
      /// ErrorCode carry the error back to DoRestoreDatabases.
      /// </summary>
      private void BackgroundWorker_DoWork( object sender, DoWorkEventArgs e )
      {
         ErrorCode errorCode = RestoreDatabaseFiles();
         if ( errorCode.Success == false )
         {
            if ( e != null )
            {
               e.Result = false;
            }

            if ( progressDialog != null )
            {
               progressDialog.Result = CompletionResult.Error;
               progressDialog.ErrorCode = errorCode;
            }

            return;   //There was an error - terminate
         }
     
      }

      private void provider_PercentComplete( object sender, PercentCompleteEventArgs e )
      {
         // Each database gets an equal share of 100, using integer division. Example: with 3
         // databases while the second restores (_currentDataBase 1) at 50%, the bar shows 100/3 =
         // 33 plus 50/3 = 16, which gives 49.
         int percent = (((_currentDataBase) * 100) / _ApplicationsToRestore.Count);
         percent = percent + (e.Percent / _ApplicationsToRestore.Count);

         progressDialog.ProgressObject.SetProgress( percent, 100, "Restoring database backup file..." );
      }

      private void BackgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
      {
         // Only negative values, such as the -1 sent before the unzip step, are handled; they
         // clear the bar and show the message text as a marquee.
         if ( e.ProgressPercentage < 0 )
         {
            progressDialog.ProgressObject.SetProgress( 0, 0, e.UserState.ToString() );
            progressDialog.Style = ProgressBarStyle.Marquee;
         }
      }

      private void ftpClient_OnFileUploadDataSent( object sender, FtpEventArgs e )
      {
         // The byte ratio is scaled to a whole percent; for example, 250 of 1000 bytes gives 25.
         int pctComplete = ( int )( ( ( double )e.BytesTransferred / ( double )e.TotalFileLength ) * 100 );
         progressDialog.ProgressObject.SetProgress( pctComplete, 100, "Uploading backup file..." );
      }

      #endregion
   }
}
