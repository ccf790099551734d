/*
 * Adds main-form commands that package the working, demo, blank and bank databases into files next
 * to the executable, restore a bank database, rebuild indexes, route menu clicks, and shut the
 * program down. Each backup command follows the same path: the active control is asked to save,
 * database settings are saved, and a ProgressDialog runs a DoWork handler on its BackgroundWorker.
 * Each handler calls a LorreviaProvider and stores an ErrorCode in e.Result. The UI side reads
 * that ErrorCode through ProgressWorkerResult, reports failures, and drops a scratch database when
 * the run did not finish as Completed; otherwise it copies the produced file from the backup
 * folder into the startup folder. The bank handlers switch the provider's ApplicationType to
 * banking reconciliation and restore it in a finally block.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using SharpBits.Base;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Security;
using MelveTor.Settings;
using MelveTor.Threading;
using MelveTor.Tools;
using static MelveTor.Tools.IxroZa;

using LanbeLia.Data;
using LanbeLia.Data.SqlClient;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Settings;
using LanbeLia.Security;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using LanbeLia.Database;
using LanbeLia.Tools;


namespace LanbeLia.Controls
{
  /// <summary>
  /// The main form UserControl.
  /// </summary>
  public partial class MainForm : BRALANORUserControl, IMainForm 
  {
    #region Events

    /// <summary>
    /// Restores a bank database from a zip file on a background worker. e.Argument must be an
    /// object array holding the target database name at index 0 and the zip path at index 1.
    /// e.Result becomes an object array of success flag, message and that same zip path, so the
    /// completion side knows which file was used.
    /// </summary>
    private void dbToolsWorker_AddBanksDB(object sender, DoWorkEventArgs e)
    {
      object[] param = (object[])e.Argument;

      string backupDatabaseName = param[0].ToType<string>();
      string dbZipFile = param[1].ToType<string>();

      // Create a database manager which will perform the backup tasks.
      DatabaseManager dbManager = new DatabaseManager();

      // Percent progress from the manager is routed to manager_PercentComplete; the same handler
      // is also passed straight to RestoreDatabaseViaServer below.
      dbManager.PercentComplete += new PercentCompleteEventHandler(manager_PercentComplete);

      string dbServer;
      string dbLogin;
      string dbPassword;
      string backupFolder;
      DatabaseType databaseType;

      ApplicationType applicationType = ApplicationType.SuiteBankingReconciliation;

      // The bank's own connection is used only when the bank module is a separate database and the
      // running application type supports linking to banking reconciliation; otherwise the main
      // connection is reused. In both branches the database type comes from the main settings.
      if (ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.SuiteBankingReconciliation))
      {
        DatabaseConnectionInformation cBank = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
        dbServer = cBank.ServerName;
        dbLogin = cBank.DatabaseUser;
        dbPassword = cBank.DatabasePassword;
        backupFolder = cBank.DataFolder;
        databaseType = ApplicationGlobal.DatabaseSettings.DatabaseType;
      }
      else
      {
        dbServer = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
        dbLogin = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
        dbPassword = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
        backupFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
        databaseType = ApplicationGlobal.DatabaseSettings.DatabaseType;
      }

      // An empty string fills the fourth position; the name of the database to restore into
      // reaches the manager separately, as the first argument of the restore call.
      DatabaseConnectionInformation connInfo = new DatabaseConnectionInformation(
        databaseType,
        applicationType,
        dbServer,
        string.Empty,
        dbLogin,
        dbPassword,
        backupFolder);

      // Upload progress goes to ftpClient_OnFileUploadDataSent. Only Success and Message of the
      // returned ErrorCode are copied into e.Result; its details are not passed on.
      ErrorCode add = dbManager.RestoreDatabaseViaServer(backupDatabaseName, dbZipFile, connInfo, ftpClient_OnFileUploadDataSent, manager_PercentComplete, ApplicationType.SuiteBankingReconciliation);

      e.Result = new object[] { add.Success, add.Message, dbZipFile};
    }

    /// <summary>
    /// Menu entry point; the work is done by the public BackupToInitialDemoDatabase.
    /// </summary>
    private void backupWithoutBankToolStripMenuItem1_Click(object sender, EventArgs e)
    {
      BackupToInitialDemoDatabase();
    }

    /// <summary>
    /// Backs up the current user's database for this application type into the backup folder. The
    /// file name is the demo file name with its extension replaced by ".bak", so "Demo.zip" becomes
    /// "Demo.bak". Any exception becomes a failed ErrorCode carrying details, so e.Result always
    /// holds an ErrorCode.
    /// </summary>
    private void backupWithoutBankBW_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode resultError = new ErrorCode(true);

      LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

      try
      {
        provider.BackupDatabase(
          ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType],
          ApplicationGlobal.DatabaseSettings.DatabaseServer,
          ApplicationGlobal.DatabaseSettings.DatabaseLogin,
          ApplicationGlobal.DatabaseSettings.DatabasePassword,
          Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, Path.GetFileNameWithoutExtension(ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName) + ".bak"),
          ApplicationGlobal.ApplicationConstants.ApplicationType);
      }
      catch (Exception error)
      {
        resultError = new ErrorCode(false, "Failed to backup to initial demo DB", error.GetExceptionDetailsString(ApplicationGlobal.License));
      }
      e.Result = resultError;
    }

    /// <summary>
    /// Collects the workstation hardware specs on the worker thread and returns them as e.Result
    /// for the completion handler to read.
    /// </summary>
    private void hardwareTest_DoWork(object sender, DoWorkEventArgs e)
    {
      EnviromentTools.WorkstationHardwareSpecs sys = EnviromentTools.GetWorkstationSpecs();

      e.Result = sys;
    }

    /// <summary>
    /// Creates the initial demo package. Unlike BackupToBlank, a failed ErrorCode is shown without
    /// returning, so the completion check and the file copy below still run afterwards.
    /// </summary>
    public void BackupToInitialDemoDatabase()
    {
      // If a control is active and its save request is refused or fails, the operation stops
      // before the database is touched.
      if (MainUserControl != null)
        if (!MainUserControl.RequestSave())
          return;

      SaveDatabaseSettings(false);
      using (ProgressDialog dlg = new ProgressDialog("Backing up to initial demo DB", "Backup To Initial Demo DB"))
      {

        dlg.Style = ProgressBarStyle.Marquee;
        // The handler must be attached before ShowDialog so that the dialog's worker runs it. Its
        // ErrorCode is read back through ProgressWorkerResult once ShowDialog returns.
        dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(backupWithoutBankBW_DoWork);
        dlg.ShowDialog();
        ErrorCode resultError = (ErrorCode)dlg.ProgressWorkerResult;

        if (resultError.Success == false)
          BMessageBoxWithDetails.Show(resultError.Message, "Error", resultError.Details, MessageBoxButtons.OK, MessageBoxIcon.Hand);

        // If the dialog did not end as Completed, a database named "Blank" is dropped using the
        // main server credentials. Any failure of that drop is swallowed, and the method returns
        // without copying anything.
        if (dlg.Result != CompletionResult.Completed)
        {
          LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

          try
          {
            provider.DeleteDatabase(
                "Blank",
                ApplicationGlobal.DatabaseSettings.DatabaseServer,
                ApplicationGlobal.DatabaseSettings.DatabaseLogin,
                ApplicationGlobal.DatabaseSettings.DatabasePassword);
          }
          catch { }
          return;
        }
      }
      
      // On success the demo file is copied from the backup folder to the startup folder,
      // overwriting an existing copy; if it is missing, the message names the full path that was
      // checked.
      if (File.Exists(Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName)))
      {
        File.Copy(Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName),
                  Path.Combine(Application.StartupPath, ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName), true);
      }
      else
      {
        BMessageBox.Show("Unable to find the backup file " + Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, ApplicationGlobal.ApplicationConstants.DemoDatabaseFileName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void backupToBlankToolStripMenuItem_Click(object sender, EventArgs e)
    {
      BackupToBlank();
    }

    /// <summary>
    /// Passes the current user's database, the main server credentials, the application type and
    /// both the backup and data folders to BackupDatabaseToBlank. Any exception becomes a failed
    /// ErrorCode with details.
    /// </summary>
    private void backupToBlankBW_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode resultError = new ErrorCode(true);

      LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

      try
      {
        provider.BackupDatabaseToBlank(
          ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType],
          ApplicationGlobal.DatabaseSettings.DatabaseServer,
          ApplicationGlobal.DatabaseSettings.DatabaseLogin,
          ApplicationGlobal.DatabaseSettings.DatabasePassword,
          ApplicationGlobal.ApplicationConstants.ApplicationType,
          ApplicationGlobal.DatabaseSettings.BackupFolder,
          ApplicationGlobal.DatabaseSettings.DataFolder);
      }
      catch (Exception error)
      {
        resultError = new ErrorCode(false, "Failed to create blank database", error.GetExceptionDetailsString(ApplicationGlobal.License));
      }
      e.Result = resultError;
    }

    /// <summary>
    /// Creates the blank package by the same flow as the demo backup, except that a failed
    /// ErrorCode ends the method at once, before the cancellation cleanup and before any copy.
    /// </summary>
    public void BackupToBlank()
    {
      if (MainUserControl != null)
        if (!MainUserControl.RequestSave())
          return;

      SaveDatabaseSettings(false);

      using (ProgressDialog dlg = new ProgressDialog("Backing up to blank", "Backup To Blank"))
      {
        dlg.Style = ProgressBarStyle.Marquee;
        dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(backupToBlankBW_DoWork);
        dlg.ShowDialog();
        ErrorCode resultError = (ErrorCode)dlg.ProgressWorkerResult;

        if (resultError.Success == false)
        {
          BMessageBoxWithDetails.Show(resultError.Message, "Error", resultError.Details, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // An incomplete run drops the "Blank" scratch database and ignores any error from the
        // drop.
        if (dlg.Result != CompletionResult.Completed)
        {
          LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

          try
          {
            provider.DeleteDatabase(
                "Blank",
                ApplicationGlobal.DatabaseSettings.DatabaseServer,
                ApplicationGlobal.DatabaseSettings.DatabaseLogin,
                ApplicationGlobal.DatabaseSettings.DatabasePassword);
          }
          catch { }
          return;
        }
      }

      // The path is built by concatenating with a backslash rather than Path.Combine, so a
      // BackupFolder of "C:\Backups" gives "C:\Backups\BLANK.ZIP". The copy overwrites any
      // BLANK.ZIP already in the startup folder.
      if (File.Exists(ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP"))
      {
        File.Copy(ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP", Application.StartupPath + "\\BLANK.ZIP", true);
      }
      else
      {
        BMessageBox.Show("Unable to find the backup file " + ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Backs up the bank database as a demo bank package. The flow matches BackupToBlank, but the
    /// scratch database dropped on an incomplete run is "BlankBank".
    /// </summary>
    private void backupToDemoBankToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MainUserControl != null)
        if (!MainUserControl.RequestSave())
          return;

      SaveDatabaseSettings(false);
      ProgressDialog dlg = new ProgressDialog("Backing up to bank database to demo bank DB", "Backup To Demo Bank");
      dlg.Style = ProgressBarStyle.Marquee;
      dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(backupToDemoBankBW_DoWork);
      dlg.ShowDialog();
      ErrorCode resultError = (ErrorCode)dlg.ProgressWorkerResult;

      if (resultError.Success == false)
      {
        // Errors without details, such as a missing bank connection reported by the worker, get a
        // plain error box; errors that carry exception details use the details dialog.
        if (string.IsNullOrEmpty(resultError.Details) == true)
          BMessageBox.ShowError(resultError.Message);
        else
          BMessageBoxWithDetails.Show(resultError.Message, "Error", resultError.Details, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }

      // An incomplete run drops "BlankBank" on the main server, not on the bank server the worker
      // used.
      if (dlg.Result != CompletionResult.Completed)
      {
        LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

        try
        {
          provider.DeleteDatabase(
              "BlankBank",
              ApplicationGlobal.DatabaseSettings.DatabaseServer,
              ApplicationGlobal.DatabaseSettings.DatabaseLogin,
              ApplicationGlobal.DatabaseSettings.DatabasePassword);
        }
        catch { }
        return;
      }

      // The file checked and copied is named by DemoBankDatabaseFileName, from the backup folder
      // to the startup folder, overwriting any existing file there.
      if (File.Exists(
        Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, ApplicationGlobal.ApplicationConstants.DemoBankDatabaseFileName)))
      {
        File.Copy(Path.Combine(
                    ApplicationGlobal.DatabaseSettings.BackupFolder,
                    ApplicationGlobal.ApplicationConstants.DemoBankDatabaseFileName),
                  Path.Combine(
                    Application.StartupPath,
                    ApplicationGlobal.ApplicationConstants.DemoBankDatabaseFileName), true);
      }
      else
      {
        BMessageBox.Show("Unable to find the backup file " + Path.Combine(ApplicationGlobal.DatabaseSettings.BackupFolder, 
          ApplicationGlobal.ApplicationConstants.DemoBankDatabaseFileName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Fetches the bank connection first; if none is available, it returns a failed ErrorCode
    /// without details and makes no backup.
    /// </summary>
    private void backupToDemoBankBW_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode resultError = new ErrorCode(true);

      LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

      try
      {
        DatabaseConnectionInformation cBank = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
        if (cBank == null)
        {
          resultError = new ErrorCode(false, "No deom bank zip created.  Cannot get bank connection information.");
          e.Result = resultError;
          return;
        }

        // The provider runs as banking reconciliation only for this call. The finally block puts
        // back the running application's type on every exit from the try, including the early
        // return when no bank connection exists.
        provider.ApplicationType = ApplicationType.SuiteBankingReconciliation;

        provider.BackupBankDatabaseToDemoDB(
          cBank.DatabaseName,
          cBank.ServerName,
          cBank.DatabaseUser,
          cBank.DatabasePassword,
          ApplicationType.SuiteBankingReconciliation,
          ApplicationGlobal.DatabaseSettings.BackupFolder,
          ApplicationGlobal.DatabaseSettings.DataFolder);
      }
      catch (Exception error)
      {
        // e.Result is set here because the return skips the final assignment; the finally block
        // still runs before the method exits.
        resultError = new ErrorCode(false, "Failed to create demo bank database", error.GetExceptionDetailsString(ApplicationGlobal.License));
        e.Result = resultError;
        return;
      }
      finally
      {
        provider.ApplicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
      }

      e.Result = resultError;
    }

    /// <summary>
    /// Creates the blank bank package, with the same save, progress, error and cleanup steps as the
    /// demo bank command, but inside a using block.
    /// </summary>
    private void backupToBlankBankToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MainUserControl != null)
        if (!MainUserControl.RequestSave())
          return;

      SaveDatabaseSettings(false);

      using (ProgressDialog dlg = new ProgressDialog("Backing up to bank database to BlankBank.zip", "Backup To Blank Bank"))
      {
        dlg.Style = ProgressBarStyle.Marquee;
        dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(backupToBlankBankBW_DoWork);
        dlg.ShowDialog();
        ErrorCode resultError = (ErrorCode)dlg.ProgressWorkerResult;

        if (resultError.Success == false)
        {
          if (string.IsNullOrEmpty(resultError.Details) == true)
            BMessageBox.ShowError(resultError.Message);
          else
            BMessageBoxWithDetails.Show(resultError.Message, "Error", resultError.Details, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        if (dlg.Result != CompletionResult.Completed)
        {
          LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

          try
          {
            provider.DeleteDatabase(
                "BlankBank",
                ApplicationGlobal.DatabaseSettings.DatabaseServer,
                ApplicationGlobal.DatabaseSettings.DatabaseLogin,
                ApplicationGlobal.DatabaseSettings.DatabasePassword);
          }
          catch { }
          return;
        }
      }

      if (File.Exists(ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP"))
      {
        // The file read from the backup folder is BLANK.ZIP, and it is written to the startup
        // folder under the name BLANKBANK.ZIP, overwriting any file of that name.
        File.Copy(ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP", Application.StartupPath + "\\BLANKBANK.ZIP", true);
      }
      else
      {
        BMessageBox.Show("Unable to find the backup file " + ApplicationGlobal.DatabaseSettings.BackupFolder + "\\BLANK.ZIP", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Mirrors backupToBlankBW_DoWork, but uses the bank connection's database, server and
    /// credentials with the banking reconciliation type. As in the demo bank worker, the provider
    /// type is switched back in finally.
    /// </summary>
    private void backupToBlankBankBW_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode resultError = new ErrorCode(true);

      LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();

      try
      {
        DatabaseConnectionInformation cBank = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
        if (cBank == null)
        {
          resultError = new ErrorCode(false, "No blank bank zip created.  Cannot get bank connection information.");
          e.Result = resultError;
          return;
        }

        provider.ApplicationType = ApplicationType.SuiteBankingReconciliation;

        provider.BackupDatabaseToBlank(
          cBank.DatabaseName,
          cBank.ServerName,
          cBank.DatabaseUser,
          cBank.DatabasePassword,
          ApplicationType.SuiteBankingReconciliation,
          ApplicationGlobal.DatabaseSettings.BackupFolder,
          ApplicationGlobal.DatabaseSettings.DataFolder);
      }
      catch (Exception error)
      {
        resultError = new ErrorCode(false, "Failed to create blank bank database", error.GetExceptionDetailsString(ApplicationGlobal.License));
        e.Result = resultError;
        return;
      }
      finally
      {
        provider.ApplicationType = ApplicationGlobal.ApplicationConstants.ApplicationType;
      }
      e.Result = resultError;
    }

    /// <summary>
    /// Handles events that occur when a user clicks on a tablelist or options form menu.
    /// </summary>
    /// <param name="sender">The object sending the event.</param>
    /// <param name="e">The event arguments.</param>
    private void menuItem_Click(object sender, EventArgs e)
    {
      // Allow version selected items to be highlighted and used before the below code is run.
      Application.DoEvents();

      // Items are matched in this order: text containing "Tables", the exact text "Full Screen", a
      // Tag containing "Tables", the Tag "Activate Table View Selector", then anything else. An
      // item whose text contains "Tables" therefore never reaches the Tag tests.
      if (((ToolStripMenuItem)sender).Text.Contains("Tables"))
      {
        // Do nothing, already on tables form.
        return;
      }
      else if (((ToolStripMenuItem)sender).Text == "Full Screen")
      {
        // Full screen toggles without a save request, and the item's check mark is set to the new
        // state.
        FullScreenMode = !FullScreenMode;
        ((ToolStripMenuItem)sender).Checked = FullScreenMode;
        return;
      }
      else if (((ToolStripMenuItem)sender).Tag.ToType<string>().Contains("Tables"))
      {
        if (MainUserControl != null)
          if (!MainUserControl.RequestSave())
            return;

        // The clicked item's text doubles as the table name to activate and to look up.
        string tableName = ((ToolStripMenuItem)sender).Text;

        // Suspend events on the combo box since we'll be clearing it and changing the current selection.
        TableViewSubControl.SuspendEvents();

        // Browse and display Tables forms.
        SelectNode("Tables");

        // Set the selected table.
        TableViewSubControl.ResumeEvents();
        _TableViewSubControl.SetActiveTable(tableName);

        // Update the index/journal history with the active table information...
        if (string.IsNullOrEmpty(tableName) == false)
        {
          // The index/journal history is updated from the selected row of the table view; if
          // Startup has no view by that name, nothing is updated.
          TableView dbTable = Startup.GetTableView(tableName);
          if (dbTable != null)
            UpdateIndexInformation(dbTable.GetSelectedDataRow(), dbTable.TableName);
        }
      }
      else if ((string)((ToolStripMenuItem)sender).Tag == "Activate Table View Selector")
      {
        if (MainUserControl != null)
          if (!MainUserControl.RequestSave())
            return;

        // Switching is blocked silently while the current control is a RecordControl whose edit
        // mode is anything other than None.
        bool okToContinue = true;

        if (this.MainUserControl is RecordControl)
        {
          RecordControl mainUserControlRecord = (RecordControl)this.MainUserControl;
          if (mainUserControlRecord.RecordEditMode != RecordEditMode.None)
            okToContinue = false;
        }

        if (okToContinue == false)
          return;

        // Suspend events on the combo box since we'll be clearing it and changing the current selection.
        TableViewSubControl.SuspendEvents();

        // Browse and display Tables forms.
        SelectNode("Tables");

        // Set the selected table.
        TableViewSubControl.ResumeEvents();

        // Show the tree, if it is hidden, and focus the combobox.
        TableViewSubControl.Focus();
        TableViewSubControl.OpenTableSelectorDropDown();
      }
      else
      {
        if (MainUserControl != null)
          if (!MainUserControl.RequestSave())
            return;

        // Browse and display normal forms.
        TreeNode[] tn = Tree.Nodes.Find(((ToolStripMenuItem)sender).Text, true);
        // TreeNodeCollection.Find matches node keys at every depth; only the first match is
        // browsed, and no match means no navigation.
        if (tn.Length > 0)
          SelectNode(Startup.GetNodeKey(tn[0]));

        // Strange behaviour on tables forms causes programs to "freeze".
        // Refocus certain form controls removes the lockup state.
        // However, need to use UserControl.Focus() method which I have
        // Written for BralanorUserControl so all the controls on a form can
        // Be selected and moved thru.
        if (_FullScreenMode)
          FocusRightPanelFirstControl();
      }
    }

    /// <summary>
    /// This utility is used for creating a default XML
    /// </summary>
    private void createDefaultXMLFile_Click(object sender, EventArgs e)
    {
      // The generator dialog is modal and disposed as soon as it closes.
      using (DefaultProgramSettingsGeneratorForm dlg = new DefaultProgramSettingsGeneratorForm())
      {
        dlg.ShowDialog();
      }
    }

    private void rebuildDatabaseIndexesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Rebuilding requires enterprise admin access and then three prompts: a checkbox
      // confirmation that all users are logged out, an optional backup, and a final go-ahead.
      // Declining the backup does not cancel the rebuild.
      if (!SecurityManager.CheckEnterpriseAdminAccess("You must be an enterprise administrator to rebuild database indexes."))
        return;

      if (BMessageBox.ShowCheckBoxConfirmation(
        "This utility is intended to help increase database performance by rebuilding all the indexes within your currently active database.  " +
        "Rebuilding all indexes is a time consuming process and may take several minutes.  All users must be logged out of the current " +
        "database before running this procedure.\n\nDo you wish to continue?",
        "Rebuild Database Indexes",
        "I have confirmed all users are logged out of the current database and wish to continue.") != DialogResult.Yes)
      {
        return;
      }

      if (BMessageBox.ShowYesNoQuestion("It is recommended that you create a backup of your database before continuing.\n\nWould you like to backup your database?") == DialogResult.Yes)
      {
        using (BackupDatabase dlg = new BackupDatabase(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
        {
          dlg.ShowDialog();
        }
      }

      if (BMessageBox.ShowYesNoQuestion("About to begin rebuilding database indexes. Continue?") != DialogResult.Yes)
        return;

      using (ProgressDialog dlg = new ProgressDialog("Rebuilding database indexes, this may take several minutes...", "Performing Database Maintenance..."))
      {
        // The cancel button is hidden, so the rebuild cannot be abandoned from this dialog once it
        // has started.
        dlg.DisplayCancelButton = false;
        dlg.Style = ProgressBarStyle.Marquee;
        dlg.MinimumDisplayTime = 2000;
        dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(RebuildIndexesBackgroundWorker_DoWork);
        dlg.ShowDialog();
        ErrorCode resultError = (ErrorCode)dlg.ProgressWorkerResult;

        // A null result ends the method with no message; otherwise a failure goes to
        // MiscTools.DisplayError and a success shows a confirmation.
        if (resultError == null)
          return;

        if (resultError.Success == false)
          MiscTools.DisplayError(resultError, true, false);
        else
          BMessageBox.ShowInformation("Rebuild Database Indexes process successful!");
      }
    }
    
    private void downloadExamplesDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Only when the download and restore report true are the application settings reloaded and
      // the views, title bar and dependent state refreshed; the ItemTracking type is passed
      // whatever application is running.
      if (MiscTools.DownloadAndRestoreExamplesDatabase(ApplicationType.ItemTracking))
      {
        _Startup.LoadApplicationDatabaseSettings();
        ShowApplicationViews();
        SetTitleBar();
        UpdateAfterDatabaseChanges(true);
      }
    }

    /// <summary>
    /// Uses its own connection, built from the main connection string with "; Connect Timeout=9999"
    /// appended, so a slow rebuild does not depend on the default timeout. The connection is closed
    /// by the using block before the result is stored.
    /// </summary>
    private void RebuildIndexesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode resultError = new ErrorCode();

      using (LanbeLia.Data.SqlClient.LorreviaConnection conn = new LanbeLia.Data.SqlClient.LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType, ApplicationGlobal.DatabaseSettings.ConnectionInformation.ConnectionString + "; Connect Timeout=9999"))
      {
        conn.Open();

        SqlIndexTools sqlTools = new SqlIndexTools(conn, null);

        resultError = sqlTools.RebuildDatabaseIndexes();
      }

      e.Result = resultError;
    }


    private void databaseSettingsSummaryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Access to view this information depends on Help Menu in Security Manager
      if (!SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.HelpMenu.ViewDatabaseServerSettings, true))
        return;

      using (DatabaseSettingsOverviewForm dlg = new DatabaseSettingsOverviewForm())
      {
        dlg.ShowDialog();
      }
    }

    /// <summary>
    /// Returns true only when the settings XML exists and is readable, writable and not read-only,
    /// or, when it does not exist yet, when its folder is readable and writable. Any exception
    /// thrown during these checks leaves the result false.
    /// </summary>
    private bool HasAccessToCommonFile(string commonXmlFile, string commonDir)
    {
      bool canWriteToSettingsDir = false;

      try
      {
        // Test whether program settings XML is readable by the user.  Common folder may not have been created yet.
        if (System.IO.File.Exists(commonXmlFile))
        {
          FileInfo fileInfo = new FileInfo(commonXmlFile);
          UserFileAccessRights filePerission = new UserFileAccessRights(commonXmlFile);
          if (filePerission.canRead() == true && filePerission.canWrite() == true && fileInfo.IsReadOnly == false)
            canWriteToSettingsDir = true;
        }
        else
        { // Test whether the user can write to the common folder options folder.
          UserFileAccessRights folderPerission = new UserFileAccessRights(commonDir);
          if (folderPerission.canRead() == true && folderPerission.canWrite() == true)
            canWriteToSettingsDir = true;
        }
      }
      catch { }

      return canWriteToSettingsDir;
    }
    #endregion

    #region QuitProgram METHOD

    /// <summary>
    /// Quits a this application.
    /// </summary>
    public void QuitProgram(bool updateControls)
    {
      // Hides the parent form first and pumps messages so the window disappears before the slower
      // steps run.
      if (this.ParentForm != null)
      {
        this.ParentForm.Visible = false;	// Attempt to hide form before the DoEvents below.
        Application.DoEvents();
      }

      // When asked, the main control's data is refreshed and the panel emptied before the form
      // closes.
      if (updateControls)
      {
        RefreshMainUserControlData();
        panelMainForm.Controls.Clear();
      }

      if (this.ParentForm != null)
        this.ParentForm.Close();

      // Ends by killing the current process, so code placed after a call to QuitProgram cannot be
      // relied on to run.
      Process.GetCurrentProcess().Kill();
    }
    #endregion

    /// <summary>
    /// Scales each channel and clamps it at 255; the result is always fully opaque. Convert.ToInt32
    /// rounds halves to even, so G=85 with a multiplier of 1.5 gives 127.5, which rounds to 128,
    /// and R=200 gives 300, which is clamped to 255. Only the upper bound is clamped, so the
    /// multiplier must not be negative.
    /// </summary>
    private Color GetColor(Color color, double multiplier)
    {
      int red = Convert.ToInt32(color.R * multiplier);
      red = Math.Min(255, red);
      
      int green = Convert.ToInt32(color.G * multiplier);
      green = Math.Min(255, green);
      
      int blue = Convert.ToInt32(color.B * multiplier);
      blue = Math.Min(255, blue);
      
      return Color.FromArgb(red, green, blue);
    }

    /// <summary>
    /// Delegates to _Startup, which decides which journal codes this application handles.
    /// </summary>
    public bool ApplicationRecognizesJournalCode(SystemJournalCodes journalCode)
    {
      return (_Startup.ApplicationRecognizesJournalCode(journalCode));
    }

    /// <summary>
    /// Delegates to _Startup, which opens the record linked to the journal row and reports whether
    /// it could.
    /// </summary>
    public bool ViewAssociatedJournalRecord(DataRow journalDataRow)
    {
      return(_Startup.ViewAssociatedJournalRecord(journalDataRow));
    }

    #region ProgramMultiCaster_RemoteShutdownRequestReceived
    /// <summary>
    /// When a request to shutdown while using the program, this event handler is called which displays a popup message with a timer to exit the program.
    /// </summary>
    void ProgramMultiCaster_RemoteShutdownRequestReceived(string requestorUserName, string requestorDisplayName)
    {
      // Store the requestor user name and display name so the local thread has access to them
      // during the event processing below.
      this.requestorUserName = requestorUserName;
      this.requestorDisplayName = requestorDisplayName;
      
      // Setup the toast window to display the request notification.
      toastMessageWindow.CloseClickable = true;
      toastMessageWindow.TitleClickable = false;
      toastMessageWindow.ContentClickable = false;
      toastMessageWindow.EnableSelectionRectangle = false;
      toastMessageWindow.KeepVisibleOnMousOver = false;
      toastMessageWindow.ReShowOnMouseOver = false;

      // The same magenta color is passed to both bitmap setters; the title and content rectangles
      // place the text beside the background image.
      toastMessageWindow.SetBackgroundBitmap(Resource.RemoteShutdownToastWindow, Color.FromArgb(255, 0, 255));
      toastMessageWindow.SetCloseBitmap(Resource.toastclose, Color.FromArgb(255, 0, 255), new Point(275, 8));
      toastMessageWindow.TitleRectangle = new Rectangle(50, 9, 205, 12);
      toastMessageWindow.ContentRectangle = new Rectangle(50, 20, 205, 30);

      // Captured before the timer starts. The timer below has no SynchronizingObject, so its
      // Elapsed handler runs on a thread-pool thread, not this one. Current may be null if this
      // event is raised off a thread that has a context.
      multicasterApplicationContext = SynchronizationContext.Current;

      toastMessageWindow.Show("Remote Program Shutdown", "Shutdown will occur in 10 seconds.", requestorUserName, requestorDisplayName, string.Empty, string.Empty, 500, 8000, 500);

      // Setup a timer to display a 10 second countdown before shutting down the program.
      System.Timers.Timer timer = new System.Timers.Timer(1000);
      timer.Elapsed += remoteShutdownTimer_Elapsed;
      // Pumps pending messages so the toast window paints before the countdown starts.
      Application.DoEvents();
      timer.Start();
    }
    #endregion
  }
}
