/*
 * A modal Windows Forms dialog that lists the databases on one server and lets the user add,
 * delete, copy, back up, restore or set active a database. The constructor stores the connection
 * settings, disables the controls, captures the UI synchronization context and starts a background
 * worker whose completion fills the list. Add, delete and copy follow one pattern: disable
 * controls and show progress, run the server work in a worker that refreshes the list through the
 * captured context, then report the outcome and re-enable controls in the completed handler.
 * Progress callbacks from the manager and the upload are posted to the UI thread through the same
 * context. The active database name lives in activeDatabase and is shown in the header label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.ProgramLinking;
using MelveTor.Security;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Tools;
using static MelveTor.Tools.IxroZa;
using LanbeLia.Settings;
using LanbeLia.Security;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.UserInterface;

namespace LanbeLia.Database
{
  public class ManageDatabasesDialog : BRALANORForm
  {
    #region Fields 

    /// <summary>
    /// Shared by every add, delete and copy worker; its PercentComplete event is wired once in the
    /// constructor, so all of its operations drive the same progress bar.
    /// </summary>
    private DatabaseManager manager = new DatabaseManager();
    private string server;
    private string login;
    private string password;
    /// <summary>
    /// Name of the database currently set for the user. It is shown in the header, blocks deletion
    /// of that database, and changes when the user sets, creates or restores a database.
    /// </summary>
    private string activeDatabase;
    private DatabaseType databaseType;
    private ApplicationType application;
    /// <summary>
    /// Database to preselect once the list loads. On OK it is compared with the user's stored
    /// database to decide DatabaseChanged.
    /// </summary>
    private string initialSelectedDatabase = "";
    private bool isAdminDataBase;
    /// <summary>
    /// UI-thread context used by worker code and progress callbacks to reach the controls; it is
    /// captured before the first worker starts.
    /// </summary>
    private readonly SynchronizationContext context;
    /// <summary>
    /// When true and the first load finds no databases, the add flow starts on its own.
    /// </summary>
    private bool forceAddNew = false;
    /// <summary>
    /// Passed into every DatabaseConnectionInformation this dialog builds.
    /// </summary>
    private string dataFolder;

    private IContainer components = null;
    private BListBox lbDatabases;
    private BLabel lbAvailableDatabases;
    private BButton buttonAdd;
    private BButton buttonDelete;
    private BButton buttonBackup;
    private BButton buttonRestore;
    private OkCancel okCancel1;
    private BButton buttonCopy;
    private ProgressBar progressBar;
    private BLabel lbProgressText;
    private BevelLine bevelLine2;
    private BButton btnSetActive;
    private BButton btnNetCommon;
    private BButton bExamples;

    #endregion

    #region Properties 

    /// <summary>
    /// Set to true only by the OK handler; callers read it after the dialog closes.
    /// </summary>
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
    } private bool _DatabaseChanged = false;

    /// <summary>
    /// Changing the value applies it to the buttons at once through SetBackupOnlyMode.
    /// EnableControlsForThread also reads it, so the mode still holds after controls are
    /// re-enabled.
    /// </summary>
    public bool EnableBackupOnly
    {
      get { return _EnableBackupOnly; }
      set
      {
        if (_EnableBackupOnly == value)
        {
          return;
        }

        _EnableBackupOnly = value;
        SetBackupOnlyMode(value);
      }
    } private bool _EnableBackupOnly = false;

    #endregion

    #region Constructors 

    /// <summary>
    /// InitializeComponent must run first because the steps below use the controls. The list is
    /// loaded in the background, so controls stay disabled until the worker's completed handler
    /// runs.
    /// </summary>
    public ManageDatabasesDialog(bool isAdminDB, string selectedDatabaseName, string server, 
        string login, string password, DatabaseType databaseType, ApplicationType application, string dataFolder, bool forceAddNew)
    {
      InitializeComponent();

      this.dataFolder = dataFolder;

      initialSelectedDatabase = selectedDatabaseName;
      isAdminDataBase = isAdminDB;
      this.server = server;
      this.login = login;
      this.password = password;
      this.databaseType = databaseType;
      this.application = application;

      // The admin dialog takes its active name from the administration settings; other dialogs use
      // the user's mapping for the current application type. If neither key exists, activeDatabase
      // stays null and the header shows no name.
      if (isAdminDB && ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationType.AdminstrationModule))
      {
        activeDatabase = ApplicationGlobal.AdministrationSettings.DbInfo.DatabaseName;
      }
      else if (!isAdminDB && ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType))
      {
        activeDatabase = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
      }

      if (isAdminDataBase)
      {
        btnSetActive.Visible = false;
      }

      this.forceAddNew = forceAddNew;


      // Subscribed before any worker can run, so progress from the first operation is not missed.
      manager.PercentComplete += manager_PercentComplete;
      EnableControlsForThread(false, false, string.Empty);
      // Captured here, after the controls exist and before the worker starts, because the worker's
      // code and the progress handlers post through it.
      context = SynchronizationContext.Current;
      SetActiveDBText();

      BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
      worker.DoWork += worker_LoadDatabaseArray;
      worker.RunWorkerCompleted += worker_LoadDatabaseArrayCompleted;

      worker.RunWorkerAsync();

      if (ApplicationGlobal.ApplicationConstants.HideExamplesDatabaseDownload == true)
      {
        bExamples.Visible = false;
      }
    }

    #endregion

    #region Private Methods 

    /// <summary>
    /// Picks the database name from the selection, else from the first list item, else an empty
    /// name. Example: with items "A" and "B" and nothing selected it uses "A".
    /// </summary>
    private DatabaseConnectionInformation GetConnectionInformation()
    {
      string databaseName = string.Empty;
      if (lbDatabases.SelectedItem != null)
      {
        databaseName = lbDatabases.SelectedItem.ToString();
      }
      else if (lbDatabases.Items.Count > 0)
      {
        databaseName = lbDatabases.Items[0].ToString();
      }
      else
      {
        databaseName = string.Empty;
      }

      return GetConnectionInformation(databaseName);
    }

    /// <summary>
    /// The application type is the administration module when this is the admin dialog; otherwise
    /// it is the one passed to the constructor.
    /// </summary>
    private DatabaseConnectionInformation GetConnectionInformation(string databaseName)
    {
      LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(databaseType, application);

      string connectionString = lorreviaProvider.GetConnectionString(server, databaseName, login, password);
            return new DatabaseConnectionInformation(databaseType, (isAdminDataBase) ? ApplicationType.AdminstrationModule : application, server, databaseName, login, password, dataFolder);
    }

    /// <summary>
    /// Header text is rebuilt from server and activeDatabase. Callers run it after every change to
    /// activeDatabase. Off the UI thread the update is posted instead of done directly.
    /// </summary>
    private void SetActiveDBText()
    {
      if (!InvokeRequired)
      {
        lbAvailableDatabases.Text = "Current Server: " + server + "\tActive Database: " + activeDatabase;
      }
      else
      {
        SynchronizationContext.Current.Post(delegate
        {
          lbAvailableDatabases.Text = "Current Server: " + server + "\tActive Database: " + activeDatabase;
        }, null);
      }
    }

    /// <summary>
    /// Touches only the four buttons that change data; Backup and Copy keep their state. Turning
    /// the mode off enables these four whatever the selection; the next EnableControlsForThread
    /// call applies the selection rules again.
    /// </summary>
    private void SetBackupOnlyMode(bool backupMode)
    {
      btnSetActive.Enabled = !backupMode;
      buttonAdd.Enabled = !backupMode;
      buttonRestore.Enabled = !backupMode;
      buttonDelete.Enabled = !backupMode;
    }

    /// <summary>
    /// On error the controls are re-enabled with an empty list before the message shows. A result
    /// goes to SetDatabases, which re-enables them itself.
    /// </summary>
    private void worker_LoadDatabaseArrayCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      if(e.Error != null)
      {
        EnableControlsForThread(true, false, string.Empty);
        BMessageBox.ShowError(e.Error.Message);
      }
      else if(e.Result != null)
      {
        SetDatabases((List<string> )e.Result);
      }

      // This runs after an error as well, so a failed load with forceAddNew set still opens the
      // add flow.
      if(forceAddNew == true && lbDatabases.Items.Count == 0)
      {
        AddNewDatabase();
      }
    }

    /// <summary>
    /// Runs on the worker thread and only queries the server; the list is handed to the completed
    /// handler through e.Result.
    /// </summary>
    private void worker_LoadDatabaseArray(object sender, DoWorkEventArgs e)
    {
      LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(databaseType, application);

      e.Result = lorreviaProvider.ListDatabases(server, login, password);
    }

    /// <summary>
    /// A change counts when the user has no stored database for this application type or it differs
    /// from the one the dialog opened with. Example: opened with "Sales", user set "Payroll"
    /// active, so DatabaseChanged becomes true.
    /// </summary>
    private void okCancel1_OkClicked(object sender, EventArgs e)
    {
      if (ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationGlobal.ApplicationConstants.ApplicationType) == false ||
          ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType] != initialSelectedDatabase)
      {
        DatabaseChanged = true;
      }

      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Database settings are written on every close, whatever the dialog result; nothing is written
    /// when they are null.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
      if(ApplicationGlobal.DatabaseSettings != null)
      {
          SettingsManager<LanbeLia.Settings.DatabaseSettings>.Save(ApplicationGlobal.DatabaseSettings, Tools.MiscTools.GetAllUsersDataPath() + @"ProgramSettings.dat", true);
      }

      base.OnClosing(e);
    }

    /// <summary>
    /// Re-running the enable rules keeps Backup, Copy, Delete and Restore in step with whether a
    /// row is selected.
    /// </summary>
    private void lbDatabases_SelectedIndexChanged(object sender, EventArgs e)
    {
      EnableControlsForThread(true, false, string.Empty);
    }

    /// <summary>
    /// The argument array has the order AddNewDatabase builds: name, template zip path, application
    /// type, schema manager. The schema manager may be null.
    /// </summary>
    private void dbToolsWorker_AddDB(object sender, DoWorkEventArgs e)
    {
      object[] arguments = (object[]) e.Argument;

      // New Database name
      string databaseName = arguments[ 0 ].ToType<string>();

      // Database initial zip file to be restored from (i.e, blank.zip)
      string zipDBFileName = arguments[ 1 ].ToType<string>();

      // Application type
      ApplicationType appType = arguments[ 2 ].ToType<ApplicationType>();

      SchemaUpdateManager schemaManager = null;
      
      if(arguments[ 3 ] != null)
      {
        schemaManager = (SchemaUpdateManager) arguments[ 3 ];        
      }

      // The restore is given connection information with an empty database name. Upload progress
      // goes to the FTP handler and restore progress to manager_PercentComplete.
      ErrorCode ec = manager.RestoreDatabaseViaServer(zipDBFileName, databaseName, 
          GetConnectionInformation(string.Empty), ftpClient_OnFileUploadDataSent,
          manager_PercentComplete, appType);
      
      // Stamping happens only after a successful restore and when a schema manager was supplied.
      // It is skipped when the main form is a MainForm that asks to skip schema updating. Its
      // errors are merged into ec, so a failed stamp marks the whole add as failed.
      if(ec.Success == true && schemaManager != null)
      {
        if(!(ApplicationGlobal.MainForm is MainForm) || ((MainForm) ApplicationGlobal.MainForm).SkipSchemaUpdating == false)
        {
          DatabaseConnectionInformation connectionInformation = new DatabaseConnectionInformation(databaseType, application, server, databaseName, login, password, dataFolder);
          schemaManager.ConnectionInformation = connectionInformation;
          ec.CombineErrorCode(schemaManager.StampWithApplicationDatabaseVersion());
        }
      }

      if (ec.Success)
      {
        // Runs on this worker thread; LoadDatabases queries the server here and hands the list
        // update to the UI thread.
        LoadDatabases();
      }

      string databaseNameCreated = null;
      // For the administration module the name stays null, so the completed handler shows a plain
      // success message and does not offer to make it active.
      if (application != ApplicationType.AdminstrationModule)
      {
        databaseNameCreated = databaseName;
      }

      // Success, Message, databaseName
      e.Result = new object[]{ec.Success, ec.Message, databaseNameCreated};         
    }

    /// <summary>
    /// Result layout is success, message, database name (null for the administration module).
    /// </summary>
    private void dbToolsWorker_AddDBCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      object[] results = (object[]) e.Result;

      bool success = results[ 0 ].ToType<bool>();
      string message = results[ 1 ].ToType<string>();
      string databaseName = results[ 2 ].ToType<string>();

      // The startup hook runs only after a successful creation and only when the main form and its
      // Startup exist.
      if (success == true && ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
      {
        // For any modifications required during the database first creation:
        ApplicationGlobal.MainForm.Startup.OnNewDatabaseCreated(databaseName, GetConnectionInformation(databaseName));
      }
      
      // Ask if the User wants this database set for the current user.
      if (success && !string.IsNullOrEmpty(databaseName))
      {
        DialogResult ynResult = BMessageBox.Show("Database '" + databaseName + "' created successfully.\n\nWould you like to set '" + databaseName + "' as your current database?", "Add New Database", MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question);
        if (ynResult == DialogResult.Yes)
        {
          activeDatabase = databaseName;
          // The choice is stored through the admin connection, keyed by the current application
          // type, and the header is refreshed after it.
          ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, activeDatabase);

          SetActiveDBText();
        }
      }
      else if (success)
      {
        BMessageBox.Show("Database created successfully.");
      }
      else if (!string.IsNullOrEmpty(databaseName))
      {
        BMessageBoxWithDetails.Show("Could not create database: " + databaseName, "Error", message, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        BMessageBoxWithDetails.Show("Could not create database", "Error", message, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Runs on every path, so the dialog is usable again after success or failure.
      EnableControlsForThread(true, false, string.Empty);
    }

    /// <summary>
    /// On success the list is refreshed and the first row is selected. Send blocks until the UI
    /// thread has done it, so the selection is in place before the completed handler runs.
    /// </summary>
    private void dbToolsWorker_DeleteDB(object sender, DoWorkEventArgs e)
    {
      string dbName = e.Argument.ToType<string>();

      ErrorCode ec = manager.DeleteDatabase(dbName, GetConnectionInformation(dbName));

      if (ec.Success)
      {
        LoadDatabases();

        context.Send(delegate
                     {
                       if (lbDatabases.Items.Count > 0)
                       {
                         lbDatabases.SelectedIndex = 0;
                       }
                     }, null);
      }

      // The result carries the requested name so the message can name it even after it has left
      // the list.
      e.Result = new object[] {ec.Success, ec.Message, dbName};
    }

    private void dbToolsWorker_DeleteDBCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      object[] results = (object[]) e.Result;

      bool success = results[ 0 ].ToType<bool>();
      string message = results[ 1 ].ToType<string>();
      string databaseName = results[ 2 ].ToType<string>();

      if (success)
      {
        BMessageBox.Show("Database '" + databaseName + "' deleted successfully.", "Delete Database", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        BMessageBoxWithDetails.Show("Failed deleting database " + databaseName, "Error", message,
                   System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      EnableControlsForThread(true, false, string.Empty);
    }

    /// <summary>
    /// Arguments are source name, target name and a flag from the copy dialog. The connection is
    /// built for the source database.
    /// </summary>
    private void dbToolsWorker_CopyDB(object sender, DoWorkEventArgs e)
    {
      object[] arguments = (object[]) e.Argument;

      string databaseToCopy = arguments[ 0 ].ToType<string>();
      string newDatabaseName = arguments[ 1 ].ToType<string>();
      bool newDatabase = arguments[ 2 ].ToType<bool>();

      ErrorCode ec = manager.CopyDatabase(databaseToCopy, newDatabaseName, GetConnectionInformation(databaseToCopy));

      if (ec.Success)
      {
        LoadDatabases();
      }

      // The result reports the source name, not the target; the completed handler reads only the
      // first three entries.
      e.Result = new object[] {ec.Success, ec.Message, databaseToCopy, newDatabase};
    }

    private void dbToolsWorker_CopyDBCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      object[] results = (object[]) e.Result;

      bool success = results[ 0 ].ToType<bool>();
      string message = results[ 1 ].ToType<string>();
      string databaseName = results[ 2 ].ToType<string>();

      if (success)
      {
        BMessageBox.Show("Database successfully copied.", "Copy Database", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);

        // When the source of the copy is the active database, the user's mapping is written again
        // with that same name.
        if (databaseName == activeDatabase)
        {
          ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, databaseName);
        }
      }
      else
      {
        BMessageBoxWithDetails.Show("Failed copying database " + databaseName, "Error", message,
                   System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      EnableControlsForThread(true, false, string.Empty);
    }

    /// <summary>
    /// Steps run in order and any refusal or cancel returns before a worker starts: permission,
    /// settings reload, shared folder, new name, template zip. Only the last step disables the
    /// controls.
    /// </summary>
    private void AddNewDatabase()
    {
      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.AddDatabase, true))
        {
          return;
        }
      }

      // A failed settings reload is ignored so creation can go on with the values already in
      // memory.
      try
      {
        if (ApplicationGlobal.ApplicationSettings != null)
        {
          BaseSettingsManager.Load(ApplicationGlobal.ApplicationSettings);
        }
      }
      catch (Exception)
      {
        // Ignored this exception.
      }

      string sharedFolder = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);

      // With no shared folder set and a local administration database, the all-users documents
      // folder is proposed as the default if it exists.
      if (ApplicationGlobal.ApplicationSettings != null && string.IsNullOrEmpty(sharedFolder))
      {
        if (ApplicationGlobal.AdministrationSettings != null)
        {
          if (DatabaseManager.IsLocalDatabase(ApplicationGlobal.AdministrationSettings.DbInfo))
          {
            // Pre-select my documents folder as shared folder.
            string MyDocumnetFolderPath = Tools.MiscTools.GetAllUsersDocumentsPath();
            DirectoryInfo MyDocumnetFolder = new System.IO.DirectoryInfo(MyDocumnetFolderPath);
            if (MyDocumnetFolder.Exists)
            {
              ErrorCode ec = Tools.CommonFolderToolsForms.SetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType, MyDocumnetFolderPath, "Setting default shared database folder for local database.", true);
              if (!ec.Success)
                Tools.MiscTools.DisplayError(ec, false, false);
            }
          }
        }
      }

      // When no shared folder is known, the user must set one or give up. The loop shows the
      // folder dialog (if permitted) and re-reads the folder until one is set or the user chooses
      // to cancel.
      if (ApplicationGlobal.ApplicationSettings != null && string.IsNullOrEmpty(sharedFolder))
      {
        DialogResult result = BMessageBox.Show("Before you can create a new Database you will need to set your Shared Program Folder.  Would you like to do that now?", "Create New Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        if (result != DialogResult.Yes)
        {
          return;
        }

        while (true)
        {
          if (SecurityManager.HasAccess(SecurityCategories.Database.ChangeNetworkCommonFolder, true))
          {
            LanbeLia.Dialog.Common.CommonFolderDialog.ShowCommonFolderDialog();
          }

          sharedFolder = CommonFolderTools.GetCommonFolder(ApplicationGlobal.AdministrationSettings, ApplicationGlobal.ApplicationConstants.ApplicationType);

          if(!string.IsNullOrEmpty(sharedFolder))
          {
            break;
          }

          result =
              BMessageBox.Show(
                  "No Shared Program Folder was set.  Do you wish to cancel the addition of a new database?",
                  "Create New Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

          if (result == DialogResult.Yes)
          {
            return;
          }
        }
      }

      LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(databaseType, application);

      string newDatabaseName = string.Empty;
      // Repeats until the name is usable or the dialog is cancelled. The name is trimmed, so "
      // Sales  " becomes "Sales". Empty or invalid names re-prompt. The title-cased name is
      // checked against a fresh server listing, so a name created by someone else meanwhile is
      // still caught.
      while (true)
      {
        using (GetValue gvDialog = new GetValue("Enter a name for the new Database", typeof(string)))
        {
          gvDialog.Text = "New Database";
          gvDialog.MaxLength = DatabaseManager.MAX_DBNAME_LENGTH;
          gvDialog.ShowDialog();
          // Lets pending window messages run before the server is queried.
          Application.DoEvents();

          if (gvDialog.DialogResult == DialogResult.OK)
          {
            newDatabaseName = gvDialog.Value.ToString().Trim();

            if (string.IsNullOrEmpty(newDatabaseName))
            {
              BMessageBox.Show("You must specify a new database name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
              continue;
            }
            else if (!newDatabaseName.IsValidDbName())
            {
              BMessageBox.ShowError("Invalid characters found in database name.  Only alphanumeric characters, ' ' and '-' are allowed.");
              continue;
            }

            newDatabaseName = newDatabaseName.ToTitleCase();

            List<string> dbList = lorreviaProvider.ListDatabases(server, login, password);

            if (dbList.Contains(newDatabaseName))
            {
              BMessageBox.Show("The Database '" + newDatabaseName + "' already exists.  Please enter a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
              break;
            }
          }
          else
          {
            return;
          }
        }
      }

      string initialZip = DatabaseManager.GetBlankDatabaseZipFilenamePlusPath();

      // If the template zip is missing the user may point to another one. Cancelling the file
      // dialog or choosing a file that does not exist asks whether to stop; answering No opens the
      // file dialog again.
      if (!File.Exists(initialZip))
      {
        if (DialogResult.No == BMessageBox.Show("Unable to locate template database file '" + initialZip + "'.\nWould you like to specify it's new location?",
          "Unable to Locate Blank Database", MessageBoxButtons.YesNo, MessageBoxIcon.Error))
        {
          return;
        }

        while (true)
        {
          using (OpenFileDialog ofd = new OpenFileDialog())
          {
            ofd.Title = "Locate Blank.zip";
            ofd.RestoreDirectory = true;
            ofd.Filter = "Zip Files (*.zip)|*.zip";

            // The folder is the path up to and including the last backslash. Example:
            // "C:\Data\Blank.zip" gives "C:\Data\", which is used only if it exists.
            if (System.IO.Directory.Exists(initialZip.Substring(0, initialZip.LastIndexOf(@"\") + 1)))
            {
              ofd.InitialDirectory = initialZip.Substring(0, initialZip.LastIndexOf(@"\") + 1);
            }

            if (ofd.ShowDialog() == DialogResult.Cancel &&
                DialogResult.Yes ==
                BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation",
                  MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
              return;
            }

            if (File.Exists(ofd.FileName))
            {
              initialZip = ofd.FileName;
              break;
            }

            if (DialogResult.Yes == BMessageBox.Show("Are you sure you want to cancel the database creation?", "Cancel Database Creation",
              MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
              return;
            }
          }
        }
      }

      // Controls are locked before the worker starts and unlocked only by the completed handler.
      EnableControlsForThread(false, true, "Uploading blank.zip:");

      SchemaUpdateManager schemaUpdateManager = ApplicationGlobal.MainForm.Startup.GetSchemaUpdateManager(ApplicationGlobal.DatabaseSettings.ConnectionInformation);
      
      BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
      worker.DoWork += dbToolsWorker_AddDB;
      worker.RunWorkerCompleted += dbToolsWorker_AddDBCompleted;

      // The array order must match the indexes read in dbToolsWorker_AddDB.
      worker.RunWorkerAsync(new object[]{newDatabaseName, initialZip, ApplicationGlobal.ApplicationConstants.ApplicationType, schemaUpdateManager});
    }

    #endregion

    #region Events 

    /// <summary>
    /// The permission check runs only when a user is logged in. With no selection nothing happens;
    /// otherwise the field, header and stored mapping are all updated to the selected name.
    /// </summary>
    private void btnSetActive_Click(object sender, EventArgs e)
    {
      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.ChangeActiveDatabase, true))
        {
          return;
        }
      }

      if (lbDatabases.Items.Count == 0)
      {
        BalloonTip.Show(btnSetActive, "", "There are no currently no database that can be set active.");
        return;
      }

      if (lbDatabases.SelectedItem != null)
      {
        activeDatabase = lbDatabases.SelectedItem.ToString();
        SetActiveDBText();

        ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, activeDatabase);

        BMessageBox.Show("The database '" + activeDatabase + "' has been set as the currently active database.", "Database Set As Active", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    private void btnNetCommon_Click(object sender, EventArgs e)
    {
      if (SecurityManager.HasAccess(SecurityCategories.Database.ChangeNetworkCommonFolder, true, btnNetCommon, MessageType.MessageBox))
        Dialog.Common.CommonFolderDialog.ShowCommonFolderDialog();
    }

    private void buttonAdd_Click(object sender, EventArgs e)
    {
      AddNewDatabase();
    }

    /// <summary>
    /// Checks run in order: a row is selected, permission, not the active database, then a
    /// confirmation that also needs a ticked checkbox. The confirmation text lists every user group
    /// that uses the database.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
      // This can happen if user clicks outside of list item 
      if (lbDatabases.SelectedItem == null)
      {
        return;
      }

      if (!ValidateDBSelection())
      {
        return;
      }

      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.DeleteDatabase, true))
        {
          return;
        }
      }

      if (lbDatabases.SelectedItem.ToType<string>() == activeDatabase)
      {
        BMessageBox.Show("You cannot delete the active database.", "Error Deleting Database",
                   System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      string databaseNameToDelete = lbDatabases.SelectedItem.ToString();

      string verifyMessage = "Are you sure you want to delete database '" + databaseNameToDelete + "'?";

      // Check to see if database is currently used by User Groups
      MelveTor.SharedDataBaseGroups.SharedDBGroupsManager sdbgManager = new MelveTor.SharedDataBaseGroups.SharedDBGroupsManager(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
      sdbgManager.LoadSharedDBGroups();
      List<string> groupsPresentIn = sdbgManager.GetDatabaseGroupNamesForDatabase(ApplicationGlobal.ApplicationConstants.ApplicationType, databaseNameToDelete);                
            
      if (groupsPresentIn.Count > 0)
      {
          verifyMessage += "\n\nThe database is currently used in the following group(s):";
          foreach (string group in groupsPresentIn)
          {
            verifyMessage += "\n" + group;
          }
      }

      if (BMessageBox.ShowCheckBoxConfirmation(verifyMessage, "Delete Database", "I wish to delete the selected database.") == DialogResult.Yes)
      {
        EnableControlsForThread(false, true, "Deleting Database:");
        BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
        worker.DoWork += dbToolsWorker_DeleteDB;
        worker.RunWorkerCompleted += dbToolsWorker_DeleteDBCompleted;

        worker.RunWorkerAsync(databaseNameToDelete);
      }
    }

    /// <summary>
    /// The copy dialog picks or names the target and gets the selected and active names. Cancelling
    /// it stops before any controls are locked.
    /// </summary>
    private void buttonCopy_Click(object sender, EventArgs e)
    {
      if (lbDatabases.SelectedItem == null)
      {
        return;
      }

      if (!ValidateDBSelection())
      {
        return;
      }

      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.CopyDatabase, true))
        {
          return;
        }
      }

      string dbName = string.Empty;
      bool newDatabase = false;

      using (CopyToDatabase cdbDialog = new CopyToDatabase(
          "Select the database into which you want your data copied.", 
          server, login, password, databaseType, application, lbDatabases.SelectedItem.ToString(), activeDatabase))
      {
        cdbDialog.ShowDialog();

        if (cdbDialog.DialogResult != DialogResult.OK)
        {
          return;
        }

        dbName = cdbDialog.DatabaseName;
        newDatabase = cdbDialog.NewDatabase;
      }

      EnableControlsForThread(false, true, "Copying Database:");

      BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
      worker.DoWork += dbToolsWorker_CopyDB;
      worker.RunWorkerCompleted += dbToolsWorker_CopyDBCompleted;
      // The source is read from the selection again here; the list is already disabled, so it
      // matches the name given to the dialog.
      worker.RunWorkerAsync(new object[] {lbDatabases.SelectedItem.ToString(), dbName, newDatabase});
    }

    /// <summary>
    /// The connection is built for the active database while the selected name is passed separately
    /// as the one to back up. The backup dialog is modal and the list is not reloaded afterwards.
    /// </summary>
    private void buttonBackup_Click(object sender, EventArgs e)
    {
      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.BackupDatabase, true))
        {
          return;
        }
      }

      if (lbDatabases.SelectedItem == null)
      {
        return;
      }

      if (!ValidateDBSelection())
      {
        return;
      }

      DatabaseConnectionInformation cInfo = GetConnectionInformation(activeDatabase);
      string databaseToBackup = lbDatabases.SelectedItem.ToString();

      using (BackupDatabase bdDialog = new BackupDatabase(cInfo, databaseToBackup))
      {
        bdDialog.ShowDialog();
      }
    }

    /// <summary>
    /// Without a separate bank module database, or when the bank module is not linked to this
    /// application, the plain restore dialog is used; otherwise the bank-aware one. Either way a
    /// changed database becomes the active name and the list is reloaded.
    /// </summary>
    private void buttonRestore_Click(object sender, EventArgs e)
    {
      if (ApplicationGlobal.User != null)
      {
        if (!SecurityManager.HasAccess(SecurityCategories.Database.RestoreDatabase, true))
        {
          return;
        }
      }

      if (lbDatabases.SelectedItem == null)
      {
        return;
      }

      DatabaseConnectionInformation cInfo = GetConnectionInformation(activeDatabase);
      string databaseToRestore = lbDatabases.SelectedItem.ToString();

      if(ApplicationDatabaseSettings.BankModuleIsSeperateDatabase == false || 
          ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankModule) == false)
      {
        using (RestoreDatabase rdDialog = new RestoreDatabase(cInfo, databaseToRestore, false))
        {
          rdDialog.ShowDialog();
          if (rdDialog.DatabaseChanged)
          {
            activeDatabase = rdDialog.RestoredDatabaseName;
            SetActiveDBText();
          }
        }
      }
      else
      {
        using(RestoreDatabaseWithBanks rdDialog = new RestoreDatabaseWithBanks(cInfo, databaseToRestore))
        {
          rdDialog.ShowDialog();
          if(rdDialog.DatabaseChanged)
          {
            activeDatabase = rdDialog.RestoredDatabaseName;
            SetActiveDBText();
          }
        }
      }

      LoadDatabases();
    }

    private void bExamples_Click(object sender, EventArgs e)
    {
      Tools.MiscTools.DownloadAndRestoreExamplesDatabase(default(ApplicationType));
    }

    /// <summary>
    /// Converts bytes sent to a whole percent. Example: 512000 of 2048000 bytes gives 25. From 99
    /// percent on, the label switches from the upload text to the adding text; it is assigned only
    /// when it differs.
    /// </summary>
    void ftpClient_OnFileUploadDataSent(object sender, FtpEventArgs e)
    {
      int percent = (int)((double)e.BytesTransferred / (double)e.TotalFileLength * 100);
      context.Post(delegate
      {
        progressBar.Value = percent;

        if(percent < 99 && lbProgressText.Text != "Uploading blank.zip:")
        {
          lbProgressText.Text = "Uploading blank.zip:";
        }
        else if(percent >= 99 && lbProgressText.Text != "Adding New Database:")
        {
          lbProgressText.Text = "Adding New Database:";
        }
      }, null);
    }

    /// <summary>
    /// Values strictly between 0 and 100 set the bar. Any other value, including 0 and 100,
    /// switches it to marquee style because no exact figure applies.
    /// </summary>
    void manager_PercentComplete(object sender, PercentCompleteEventArgs e)
    {
      if (e.Percent > 0 && e.Percent < 100)
      {
        context.Post(delegate
                     {
                       progressBar.Value = e.Percent;
                     }, null);
      }
      else
      {
        context.Post(delegate
                     {
                       progressBar.Style = ProgressBarStyle.Marquee;
                     }, null);
      }
    }

    #endregion

    #region Non-Event Methods 

    /// <summary>
    /// Single place deciding control state. Set Active and New follow enabled but stay off in
    /// backup-only mode. Backup and Copy also need a selected row; Delete and Restore need a
    /// selection and not backup-only. The progress bar resets to 0 and, with the label and wait
    /// cursor, shows only when showProgress is true. It must run on the UI thread.
    /// </summary>
    private void EnableControlsForThread(bool enabled, bool showProgress, string progressText)
    {
      lbDatabases.Enabled = enabled;
      btnSetActive.Enabled = (EnableBackupOnly) ? false : enabled;
      buttonAdd.Enabled = (EnableBackupOnly) ? false : enabled;
      buttonBackup.Enabled = (enabled && lbDatabases.SelectedIndex != -1);
      buttonCopy.Enabled = (enabled && lbDatabases.SelectedIndex != -1);
      buttonDelete.Enabled = (!EnableBackupOnly && enabled && lbDatabases.SelectedIndex != -1);
      buttonRestore.Enabled = (!EnableBackupOnly && enabled && lbDatabases.SelectedIndex != -1);
      okCancel1.Enabled = enabled;

      progressBar.Value = 0;
      progressBar.Visible = showProgress;
      lbProgressText.Visible = showProgress;
      lbProgressText.Text = progressText;
      this.UseWaitCursor = showProgress;
    }

    /// <summary>
    /// Redraw is suspended while the list is rebuilt. The initial database is preselected only if
    /// the server returned it; otherwise nothing is selected.
    /// </summary>
    private void SetDatabases(List<string> databases)
    {
      lbDatabases.BeginUpdate();
      lbDatabases.Items.Clear();

      // Populate the Databases
      foreach (string db in databases)
      {
        lbDatabases.Items.Add(db);
      }

      if (initialSelectedDatabase != string.Empty && initialSelectedDatabase.Length > 0 && 
          lbDatabases.Items.Contains(initialSelectedDatabase))
      {
        lbDatabases.SelectedItem = initialSelectedDatabase;
      }

      lbDatabases.EndUpdate();
      EnableControlsForThread(true, false, string.Empty);
    }

    /// <summary>
    /// The server query runs on the calling thread and the list rebuild on the UI thread through
    /// Send, which waits until it finishes. The previous selection is restored by name; if that
    /// database is gone, nothing is selected.
    /// </summary>
    private void LoadDatabases()
    {
        LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(databaseType, application);
        List<string> databaseNames = lorreviaProvider.ListDatabases(server, login, password);

        context.Send(delegate
        {
            string previouslySelectedDatabase = string.Empty;

            if (lbDatabases.SelectedIndex != -1)
            {
                previouslySelectedDatabase = lbDatabases.SelectedItem.ToString();
            }

            lbDatabases.Items.Clear();
            foreach (string db in databaseNames)
            {
                lbDatabases.Items.Add(db);

                if (!string.IsNullOrEmpty(previouslySelectedDatabase) && db == previouslySelectedDatabase)
                {
                    lbDatabases.SelectedIndex = lbDatabases.Items.Count - 1;
                }
            }

            EnableControlsForThread(true, false, string.Empty);
        }, null);
    }

    /// <summary>
    /// Applies the same selection rules as EnableControlsForThread to the four row buttons only,
    /// leaving the list, Set Active, New and OK as they are.
    /// </summary>
    private void UpdateButtonEnabledStates()
    {
      bool buttonEnabled = (lbDatabases.SelectedIndex != -1);

      buttonBackup.Enabled = buttonEnabled;
      buttonCopy.Enabled = buttonEnabled;
      buttonDelete.Enabled = (EnableBackupOnly) ? false : buttonEnabled;
      buttonRestore.Enabled = (EnableBackupOnly) ? false : buttonEnabled;
    }

    /// <summary>
    /// With no row selected it shows an error balloon on the header label and returns false;
    /// callers stop when it does.
    /// </summary>
    private bool ValidateDBSelection()
    {
      if (lbDatabases.SelectedIndex == -1)
      {
        string body = "Please select a database first.";
        string title = "Error";

        BalloonTip bt = BalloonTip.GetBallonTip();
        bt.Format(lbAvailableDatabases, BalloonTipType.MessageBalloon, title, body,
                    BalloonAlignment.TopLeft, BalloonTipIcon.Error);
        bt.Show();
        return false;
      }
      
      return true;
    }

    #endregion

    #region Designer 

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The row buttons are stacked in one column to the right of the list. The progress bar and its
    /// label start hidden until EnableControlsForThread shows them. The OkCancel control shows only
    /// its OK button, labelled Close, which raises OkClicked.
    /// </summary>
    private void InitializeComponent()
    {
      this.lbDatabases = new BListBox();
      this.lbAvailableDatabases = new BLabel();
      this.buttonAdd = new BButton();
      this.buttonDelete = new BButton();
      this.buttonBackup = new BButton();
      this.buttonRestore = new BButton();
      this.okCancel1 = new OkCancel();
      this.buttonCopy = new BButton();
      this.progressBar = new System.Windows.Forms.ProgressBar();
      this.lbProgressText = new BLabel();
      this.bevelLine2 = new BevelLine();
      this.btnSetActive = new BButton();
      this.btnNetCommon = new BButton();
      this.bExamples = new BButton();
      this.SuspendLayout();
      // 
      // lbDatabases
      // 
      this.lbDatabases.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.lbDatabases.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.lbDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbDatabases.FormattingEnabled = true;
      this.lbDatabases.Location = new System.Drawing.Point(9, 38);
      this.lbDatabases.Name = "lbDatabases";
      this.lbDatabases.OverrideDrawing = false;
      this.lbDatabases.Size = new System.Drawing.Size(303, 199);
      this.lbDatabases.TabIndex = 1;
      this.lbDatabases.SelectedIndexChanged += new System.EventHandler(this.lbDatabases_SelectedIndexChanged);
      // 
      // lbAvailableDatabases
      // 
      this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lbAvailableDatabases.Location = new System.Drawing.Point(9, 9);
      this.lbAvailableDatabases.Name = "lbAvailableDatabases";
      this.lbAvailableDatabases.Size = new System.Drawing.Size(406, 23);
      this.lbAvailableDatabases.TabIndex = 0;
      this.lbAvailableDatabases.Text = "Databases on server 'ServerName'";
      this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // buttonAdd
      // 
      this.buttonAdd.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonAdd.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.buttonAdd.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonAdd.ForeColor = System.Drawing.Color.Black;
      this.buttonAdd.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonAdd.Location = new System.Drawing.Point(318, 64);
      this.buttonAdd.Name = "buttonAdd";
      this.buttonAdd.ReadOnly = false;
      this.buttonAdd.Size = new System.Drawing.Size(103, 23);
      this.buttonAdd.TabIndex = 3;
      this.buttonAdd.Text = "&New...";
      this.buttonAdd.UseVisualStyleBackColor = false;
      this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
      // 
      // buttonDelete
      // 
      this.buttonDelete.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonDelete.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.buttonDelete.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonDelete.ForeColor = System.Drawing.Color.Black;
      this.buttonDelete.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonDelete.Location = new System.Drawing.Point(318, 126);
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.ReadOnly = false;
      this.buttonDelete.Size = new System.Drawing.Size(103, 23);
      this.buttonDelete.TabIndex = 5;
      this.buttonDelete.Text = "&Delete...";
      this.buttonDelete.UseVisualStyleBackColor = false;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonBackup
      // 
      this.buttonBackup.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonBackup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.buttonBackup.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonBackup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonBackup.ForeColor = System.Drawing.Color.Black;
      this.buttonBackup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.buttonBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonBackup.Location = new System.Drawing.Point(318, 157);
      this.buttonBackup.Name = "buttonBackup";
      this.buttonBackup.ReadOnly = false;
      this.buttonBackup.Size = new System.Drawing.Size(103, 23);
      this.buttonBackup.TabIndex = 6;
      this.buttonBackup.Text = "&Backup...";
      this.buttonBackup.UseVisualStyleBackColor = false;
      this.buttonBackup.Click += new System.EventHandler(this.buttonBackup_Click);
      // 
      // buttonRestore
      // 
      this.buttonRestore.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonRestore.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.buttonRestore.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonRestore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonRestore.ForeColor = System.Drawing.Color.Black;
      this.buttonRestore.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.buttonRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonRestore.Location = new System.Drawing.Point(318, 188);
      this.buttonRestore.Name = "buttonRestore";
      this.buttonRestore.ReadOnly = false;
      this.buttonRestore.Size = new System.Drawing.Size(103, 23);
      this.buttonRestore.TabIndex = 7;
      this.buttonRestore.Text = "&Restore...";
      this.buttonRestore.UseVisualStyleBackColor = false;
      this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
      // 
      // okCancel1
      // 
      this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
      this.okCancel1.CancelButtonText = "&Cancel";
      this.okCancel1.CanceledEnabled = false;
      this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.okCancel1.HorizontalAlignment = ButtonAlignment.Right;
      this.okCancel1.Location = new System.Drawing.Point(245, 282);
      this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
      this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
      this.okCancel1.Name = "okCancel1";
      this.okCancel1.OkButtonText = "&Close";
      this.okCancel1.OkEnabled = true;
      this.okCancel1.ShowCancel = false;
      this.okCancel1.ShowOk = true;
      this.okCancel1.Size = new System.Drawing.Size(176, 30);
      this.okCancel1.TabIndex = 10;
      this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
      // 
      // buttonCopy
      // 
      this.buttonCopy.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonCopy.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.buttonCopy.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.buttonCopy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.buttonCopy.ForeColor = System.Drawing.Color.Black;
      this.buttonCopy.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.buttonCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.buttonCopy.Location = new System.Drawing.Point(318, 95);
      this.buttonCopy.Name = "buttonCopy";
      this.buttonCopy.ReadOnly = false;
      this.buttonCopy.Size = new System.Drawing.Size(103, 23);
      this.buttonCopy.TabIndex = 4;
      this.buttonCopy.Text = "C&opy...";
      this.buttonCopy.UseVisualStyleBackColor = false;
      this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
      // 
      // progressBar
      // 
      this.progressBar.Location = new System.Drawing.Point(128, 246);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new System.Drawing.Size(184, 23);
      this.progressBar.TabIndex = 8;
      this.progressBar.Visible = false;
      // 
      // lbProgressText
      // 
      this.lbProgressText.AutoSize = true;
      this.lbProgressText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.lbProgressText.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lbProgressText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbProgressText.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lbProgressText.Location = new System.Drawing.Point(9, 251);
      this.lbProgressText.Name = "lbProgressText";
      this.lbProgressText.Size = new System.Drawing.Size(78, 13);
      this.lbProgressText.TabIndex = 21;
      this.lbProgressText.Text = "Progress Text:";
      this.lbProgressText.Visible = false;
      // 
      // bevelLine2
      // 
      this.bevelLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.bevelLine2.Angle = 90;
      this.bevelLine2.Location = new System.Drawing.Point(9, 278);
      this.bevelLine2.Name = "bevelLine2";
      this.bevelLine2.Size = new System.Drawing.Size(406, 2);
      this.bevelLine2.TabIndex = 22;
      this.bevelLine2.TabStop = false;
      // 
      // btnSetActive
      // 
      this.btnSetActive.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnSetActive.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.btnSetActive.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.btnSetActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSetActive.ForeColor = System.Drawing.Color.Black;
      this.btnSetActive.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.btnSetActive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSetActive.Location = new System.Drawing.Point(318, 35);
      this.btnSetActive.Name = "btnSetActive";
      this.btnSetActive.ReadOnly = false;
      this.btnSetActive.Size = new System.Drawing.Size(103, 23);
      this.btnSetActive.TabIndex = 2;
      this.btnSetActive.Text = "&Set Active";
      this.btnSetActive.UseVisualStyleBackColor = false;
      this.btnSetActive.Click += new System.EventHandler(this.btnSetActive_Click);
      // 
      // btnNetCommon
      // 
      this.btnNetCommon.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnNetCommon.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.btnNetCommon.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.btnNetCommon.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnNetCommon.ForeColor = System.Drawing.Color.Black;
      this.btnNetCommon.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.btnNetCommon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnNetCommon.Location = new System.Drawing.Point(318, 217);
      this.btnNetCommon.Name = "btnNetCommon";
      this.btnNetCommon.ReadOnly = false;
      this.btnNetCommon.Size = new System.Drawing.Size(103, 23);
      this.btnNetCommon.TabIndex = 9;
      this.btnNetCommon.Text = "&Shared Folder...";
      this.btnNetCommon.UseVisualStyleBackColor = false;
      this.btnNetCommon.Click += new System.EventHandler(this.btnNetCommon_Click);
      // 
      // bExamples
      // 
      this.bExamples.BackColor = System.Drawing.Color.WhiteSmoke;
      this.bExamples.BackColorOverride = System.Drawing.Color.WhiteSmoke;
      this.bExamples.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.bExamples.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bExamples.ForeColor = System.Drawing.Color.Black;
      this.bExamples.ForeColorOverride = System.Drawing.SystemColors.ControlText;
      this.bExamples.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.bExamples.Location = new System.Drawing.Point(318, 246);
      this.bExamples.Name = "bExamples";
      this.bExamples.ReadOnly = false;
      this.bExamples.Size = new System.Drawing.Size(103, 23);
      this.bExamples.TabIndex = 23;
      this.bExamples.Text = "&Example...";
      this.bExamples.UseVisualStyleBackColor = false;
      this.bExamples.Click += new System.EventHandler(this.bExamples_Click);
      // 
      // ManageDatabasesDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(433, 324);
      this.Controls.Add(this.bExamples);
      this.Controls.Add(this.btnNetCommon);
      this.Controls.Add(this.bevelLine2);
      this.Controls.Add(this.okCancel1);
      this.Controls.Add(this.lbAvailableDatabases);
      this.Controls.Add(this.lbProgressText);
      this.Controls.Add(this.btnSetActive);
      this.Controls.Add(this.buttonBackup);
      this.Controls.Add(this.progressBar);
      this.Controls.Add(this.lbDatabases);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonCopy);
      this.Controls.Add(this.buttonAdd);
      this.Controls.Add(this.buttonRestore);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "ManageDatabasesDialog";
      this.Text = "Manage Databases";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
