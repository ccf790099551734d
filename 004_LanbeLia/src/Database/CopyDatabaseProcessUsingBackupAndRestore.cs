using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Database
{
    /// <summary>
    /// Copy Database Process Using Backup and Restore
    /// <para>Declaration: public class CopyDatabaseProcessUsingBackupAndRestore : BProcess</para>
    /// </summary>
    public class CopyDatabaseProcessUsingBackupAndRestore : BProcess
    {
        #region Properties and Variables

        /// <summary>
        /// Return Error code class
        /// <para>Declaration:  public ErrorCode ProcessErrorCode</para>
        /// </summary>
        public ErrorCode ProcessErrorCode { get; private set; }

        /// <summary>
        /// Database connection information class
        /// <para>Declaration:  private DatabaseConnectionInformation _dbInfo</para>
        /// </summary>
        private readonly DatabaseConnectionInformation _dbInfo;

        /// <summary>
        /// Progress Dialog UI Class
        /// <para>Declaration:  private ProgressDialog _progressDialog</para>
        /// </summary>
        private ProgressDialog _progressDialog;

        /// <summary>
        /// Name of the origin Database to be copied
        /// <para>Declaration:  private string _originDatabaseName = ""</para>
        /// </summary>
        private string _originDatabaseName = "";

        /// <summary>
        /// Name of the destination database to receive the copy
        /// <para>Declaration:  private string _destinationDatabaseName = ""</para>
        /// </summary>
        private string _destinationDatabaseName = "";

        /// <summary>
        /// Get the backup path
        /// <para>Declaration:  private string _backupPath = ""</para>
        /// </summary>
        private string _backupPath = "";

        /// <summary>
        /// Backup File name
        /// <para>Declaration:  private string _backupFileName = ""</para>
        /// </summary>
        private string _backupFileName = "";
        /// <summary>
        /// Full path of the temporary backup file
        /// <para>Declaration:  public string _backupFileAndPath</para>
        /// </summary>
        public string _backupFileAndPath
        {
            get
            {
                // The path and file name are only set inside the worker's DoWork, so read this
                // after the progress dialog has closed.
                return _backupPath + @"\" + _backupFileName;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor method
        /// <para>Declaration: public CopyDatabaseProcessUsingBackupAndRestore(DatabaseConnectionInformation dbInfo, string originDatabaseName, string destinationDatabaseName) : base("Copy Database ( backup + restore )")</para>
        /// </summary>
        /// <param name="dbInfo">Database connection information class</param>
        /// <param name="originDatabaseName">Name of the database to copy</param>
        /// <param name="destinationDatabaseName">Name of the database to receive the copy</param>
        public CopyDatabaseProcessUsingBackupAndRestore(DatabaseConnectionInformation dbInfo, string originDatabaseName, string destinationDatabaseName)
            : base("Copy Database ( backup + restore )")
        {
            _originDatabaseName = originDatabaseName;
            // Only the destination name is trimmed. The origin name is used as given.
            _destinationDatabaseName = destinationDatabaseName.Trim();
            _dbInfo = dbInfo;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Method for running the copy database process
        /// <para>Declaration:  public override void Run()</para>
        /// </summary>
        public override void Run()
        {
            Exception exception = null;
            // Assign an ErrorCode before the try so that the finally block can read Success even
            // if BackupAndRestoreDatabase throws.
            ProcessErrorCode = new ErrorCode();

            try
            {
                ProcessErrorCode = BackupAndRestoreDatabase();
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                //Cleanup Temp File
                if (System.IO.File.Exists(_backupFileAndPath))
                    System.IO.File.Delete(_backupFileAndPath);

                // A failed ErrorCode with no exception is turned into an exception. This way the
                // completion handler sees every failure as a non-null error.
                if (exception == null && !ProcessErrorCode.Success)
                    exception = new Exception(ProcessErrorCode.GetCombinedErrorString());

                // Raised on every path, with a null result. Success or failure is carried only by
                // the exception argument.
                OnProcessCompleted(new ProcessCompletedEventArgs(null, exception, CancellationPending));
            }
        }

        /// <summary>
        /// Backup and restore method
        /// <para>Declaration:  private ErrorCode BackupAndRestoreDatabase()</para>
        /// </summary>
        /// <returns>function returns an error code value class</returns>
        private ErrorCode BackupAndRestoreDatabase()
        {
            // The cancel button is hidden because DoWork never checks for cancellation. Marquee
            // style is used because no percentage is reported.
            _progressDialog = new ProgressDialog("Backing up current database ( step 1 of 2 )", "Copy Database")
            {
                DisplayCancelButton = false,
                Style = ProgressBarStyle.Marquee,
                MinimumDisplayTime = 2000
            };

            _progressDialog.BackgroundWorker.DoWork += BackupAndRestoreDatabase_DoWork;
            _progressDialog.BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            // This blocks until the background worker has finished, so the temp file is fully
            // written or abandoned before Run cleans it up.
            _progressDialog.ShowDialog();

            // DoWork always stores an ErrorCode in e.Result, because it catches every exception
            // itself.
            return (ErrorCode)_progressDialog.ProgressWorkerResult;
        }

        /// <summary>
        /// Run the backup and restore method within the background worker class
        /// <para>Declaration:  private void BackupAndRestoreDatabase_DoWork(object sender, DoWorkEventArgs e)</para>
        /// </summary>
        private void BackupAndRestoreDatabase_DoWork(object sender, DoWorkEventArgs e)
        {
            //Open the existing database and backup/export

            ErrorCode result = new ErrorCode(true);

            try
            {
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
                // A GUID file name keeps concurrent copies from overwriting each other's temp
                // backups in this shared folder.
                _backupPath = BackupMultipleDatabases.GetBackupFolder(_dbInfo.ApplicationType);
                //Create a temp file name
                _backupFileName = Guid.NewGuid().ToString() + @".bak";

                // The destination must exist before the restore. The check below only creates it
                // when no database with that name is found.
                CreateDatabaseIfNecessary(provider); //Create the database if it doesn't exist

                provider.BackupDatabase(_originDatabaseName, _dbInfo.ServerName, _dbInfo.DatabaseUser,
                                        _dbInfo.DatabasePassword,
                                        _backupFileAndPath, _dbInfo.ApplicationType, false);

                // Step 2 of 2 starts only after BackupDatabase returns without throwing.
                _progressDialog.UpdateMessage("Restoring database ( 2 of 2 )");
                provider.RestoreDatabase(_backupFileAndPath, _destinationDatabaseName, _dbInfo.ServerName, _dbInfo.DatabaseUser,
                    _dbInfo.DatabasePassword,
                    _dbInfo.ApplicationType, _dbInfo.DataFolder, false);
            }
            catch (Exception ex)
            {
                // Failures are reported in the result rather than rethrown. Run turns a failed
                // result back into an exception.
                result.Success = false;
                result.Message = "An error occurred during the database backup process.  \r\n\r\nException: " + ex.Message +
                                 "  \r\n\r\nInner Exception: " + ex.InnerException;
            }

            e.Result = result;
        }

        /// <summary>
        /// Handles the progress changed event for the background worker thread
        /// <para>Declaration:  private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)</para>
        /// </summary>
        /// <param name="sender">origin object</param>
        /// <param name="e">progress event arguement</param>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Look for percentage updates so we can report progress
            if (e.ProgressPercentage < 0)
            {
                // A negative percentage marks a message-only report, which requires UserState to
                // be non-null. Non-negative reports are ignored.
                _progressDialog.ProgressObject.SetProgress.Invoke(0, 0, e.UserState.ToString());
                _progressDialog.Style = ProgressBarStyle.Marquee;
            }
        }

        /// <summary>
        /// Create the database if it doesn't exist in the database
        /// <para>Declaration:  private void CreateDatabaseIfNecessary(LorreviaProvider provider)</para>
        /// </summary>
        /// <param name="provider">The database type sql provider</param>
        private void CreateDatabaseIfNecessary(LorreviaProvider provider)
        {
            //Check to see if database exists, if not we can call create database
            string cmd = "select count(name) from master.sys.sysdatabases where name = '" + (provider.GetDatabasePrefix() + _destinationDatabaseName).Replace("'", "''") + "'";

            // The query matches the provider prefix plus the destination name, with single quotes
            // doubled so they stay inside the literal. CreateDatabase is passed the bare name.
            if (
                DataTools.ExecuteScalar(_dbInfo, cmd).ToType<int>() == 0)
                provider.CreateDatabase(_destinationDatabaseName, _dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
        }

        #endregion
    }
}
