/*
 * A Windows Forms dialog that lists the databases on a server and deletes the one the user picks.
 * The constructor starts a background worker that asks a provider for the server's database list,
 * and the completion handler fills the drop-down and preselects an entry. Clicking OK checks
 * access and refuses the active database. It then lists any shared database groups that use the
 * chosen one, asks for confirmation, and runs the delete inside a progress dialog whose worker
 * calls BackgroundWorker_DoWork. That handler deletes the database, removes its shared group rows,
 * and reports failure through the progress dialog's Result and ErrorCode, which the OK handler
 * reads after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Database
{
    /// <summary>
    /// Provides the form that allows the user to delete a database from the system
    /// </summary>
    public class DeleteDatabase : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Created anew on each confirmed OK click; BackgroundWorker_DoWork also writes its failure
        /// status into this dialog, so it must be assigned before the dialog's worker runs.
        /// </summary>
        private LanbeLia.Dialog.Common.ProgressDialog progressDialog;
        /// <summary>
        /// Used only to list databases and as the fallback preselection; the delete itself builds
        /// its connection from the global database settings instead.
        /// </summary>
        private MelveTor.Data.DatabaseConnectionInformation _dbInfo;
        /// <summary>
        /// Set by the OK handler once a non-empty string item is selected, and then used for the
        /// group lookup, the confirmation text and the success messages.
        /// </summary>
        private string databaseNameToDelete = string.Empty;
        /// <summary>
        /// Empty means no explicit choice, so the load handler falls back to _dbInfo.DatabaseName.
        /// </summary>
        private string _selectedDBName = string.Empty;

        private System.ComponentModel.IContainer components;
        private LanbeLia.Controls.Common.BComboBox comboDatabases;
        private LanbeLia.Controls.Common.BLabel bLabel2;
        private LanbeLia.Controls.Common.BLabel lbAvailableDatabases;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel bLabel1;
        private LanbeLia.Controls.Common.BReadOnlyField lbCurrentServer;
        private LanbeLia.Controls.Common.BReadOnlyField lbActiveDatabase;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;

        /// <summary>
        /// initializes the form and allows the passing of the server information to be used when
        /// querrying the database.
        /// This method also preselects the given database from the drop down choices.
        /// </summary>
        /// <param name="dbInfo">the connection information used for populating the databases</param>
        /// <param name="selectedDBName">The database to preselect in the drop down choices</param>
        public DeleteDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, string selectedDBName) : this(dbInfo)
        {
            _selectedDBName = selectedDBName;
            // Replaces the text the chained constructor took from user settings, so for this
            // overload the active-database check on OK compares against dbInfo.DatabaseName.
            lbActiveDatabase.Text = dbInfo.DatabaseName;
        }

        public DeleteDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo)
        {
            _dbInfo = dbInfo;
            // Must run before the label assignments below, because the controls are created here.
            InitializeComponent();
            lbCurrentServer.Text = dbInfo.ServerName;
            // This label text, read from the user's settings for the current application type, is
            // what the OK handler compares against to refuse deleting the active database.
            lbActiveDatabase.Text = LanbeLia.Settings.ApplicationGlobal.User.DatabaseName[LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType];

            // The list is loaded off the UI thread, so the drop-down stays empty until the
            // completion handler fills it.
            MelveTor.Tools.BRALANORBackgroundWorker worker = new MelveTor.Tools.BRALANORBackgroundWorker(this);
            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(worker_LoadDatabaseArray);
            worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(worker_LoadDatabaseArrayCompleted);
            worker.RunWorkerAsync();
        }

        private void worker_LoadDatabaseArray(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_dbInfo.DBType, _dbInfo.ApplicationType);
            // The completion handler casts this result to List<string>.
            e.Result = provider.ListDatabases(_dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword);
        }

        private void worker_LoadDatabaseArrayCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // An error or a null result goes to the else branch and closes the form; an empty list
            // passes this test and leaves the drop-down with no items and no selection.
            if (e.Error == null && e.Result != null)
            {
                List<string> databases = (List<string>)e.Result;
                comboDatabases.BeginUpdate();
                comboDatabases.Items.Clear();
                foreach (string database in databases)
                {
                    comboDatabases.Items.Add(database);
                }

                // Example: items "Alpha" and "beta" with _selectedDBName "BETA" give index 1; with
                // _selectedDBName empty the connection's DatabaseName is matched instead.
                string targetDatabase = _dbInfo.DatabaseName;
                if (!string.IsNullOrEmpty(_selectedDBName))
                {
                    targetDatabase = _selectedDBName;
                }

                // Set the selected item
                for (int i = 0; i < comboDatabases.Items.Count; i++)
                {
                    string currentDatabase = MelveTor.Tools.DataTools.ToType<string>(comboDatabases.Items[i]);
                    // Both sides are lowered, so the match ignores case.
                    if (currentDatabase.ToLower() == targetDatabase.ToLower())
                    {
                        comboDatabases.SelectedIndex = i;
                        break;
                    }
                }

                // If no item was selected just select the first item
                if (comboDatabases.SelectedIndex == -1 && comboDatabases.Items.Count > 0) { comboDatabases.SelectedIndex = 0; }
                // Pairs with BeginUpdate above, which only this branch calls.
                comboDatabases.EndUpdate();
            }
            else
            {
                // If no databases were returned then disable the list and produce an error
                comboDatabases.Enabled = false;
                // The message also appears when listing threw an exception, not only when the
                // server has no databases.
                LanbeLia.UserInterface.BMessageBox.Show("No databases were found on the server '" + _dbInfo.ServerName + "'.", "Error Loading Databases", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Closes the dialog straight away, so the user never reaches OK without a list.
                this.Close();
            }
        }

        #region OK Clicked Event
        /// <summary>
        /// OK Clicked Event
        /// </summary>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            // Set the default result
            DialogResult = DialogResult.None;

            // The access check runs only when a user is set; with no user it is skipped.
            if (LanbeLia.Settings.ApplicationGlobal.User != null)
            {
                if (LanbeLia.Security.SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.DeleteDatabase, true) == false) return;
            }

            #region Check Selected Database

            // Get the selected database name
            if ((comboDatabases.SelectedItem != null) && (comboDatabases.SelectedItem is string) && (string.IsNullOrEmpty(DataTools.ToType<string>(comboDatabases.SelectedItem)) == false))
            {
                // Example: a selection of "Payroll" sets this to "Payroll"; a null, non-string or
                // empty selection takes the else branch.
                databaseNameToDelete = DataTools.ToType<string>(comboDatabases.SelectedItem);
            }
            else
            {
                LanbeLia.UserInterface.BMessageBox.ShowError("You must select a database to delete.");
                return;
            }

            // If the name entered is the current database then dont continute
            if (databaseNameToDelete.ToLower() == lbActiveDatabase.Text.ToLower())
            {
                // Example: "payroll" against an active label of "Payroll" is refused, because both
                // sides are lowered.
                LanbeLia.UserInterface.BMessageBox.Show("You cannot delete the active database.", "Error Deleting Database", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Groups are loaded through the admin connection so the user can be warned before
            // deleting a database that groups still reference.
            MelveTor.SharedDataBaseGroups.SharedDBGroupsManager sharedDBGroupsManager = new MelveTor.SharedDataBaseGroups.SharedDBGroupsManager(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
            sharedDBGroupsManager.LoadSharedDBGroups();
            List<string> groupNames = sharedDBGroupsManager.GetDatabaseGroupNamesForDatabase(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType, databaseNameToDelete);

            string message = "Are you sure you want to delete database '" + databaseNameToDelete + "'?";
            // Example: groups "North" and "South" add the heading line and then one line per name
            // after the question.
            if (groupNames.Count > 0)
            {
                message += "\n\nThe database is currently used in the following group(s):";
                foreach (string name in groupNames)
                {
                    message = message + "\n" + name;
                }
            }

            // Prompt the user to make sure they want to delete
            DialogResult dr = LanbeLia.UserInterface.BMessageBox.ShowCheckBoxConfirmation(message, "Delete Database", "I wish to delete the selected database.");
            // Any answer other than Yes returns with DialogResult still None, so the form stays
            // open.
            if (dr != DialogResult.Yes) return;

            #endregion

            // BackgroundWorker_DoWork reads the worker's argument as the database name to delete.
            progressDialog = new LanbeLia.Dialog.Common.ProgressDialog("Deleting Database...", "Deleting Database", databaseNameToDelete);
            progressDialog.DisplayCancelButton = false;
            progressDialog.Style = ProgressBarStyle.Marquee;
            // The dialog stays up for at least this long, even when the delete finishes sooner.
            progressDialog.MinimumDisplayTime = 2000;
            // Must be attached before ShowDialog, which runs the worker.
            progressDialog.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
            // Blocks until the worker finishes; the Result and ErrorCode read below are only
            // meaningful after it returns.
            progressDialog.ShowDialog();

            // If the delete was successfull the display a message and send an ok
            if (progressDialog.Result == MelveTor.Threading.CompletionResult.Completed && progressDialog.ErrorCode.Success)
            {
                // Display a sucess message
                if (groupNames.Count > 0)
                {
                    // The extra restart notice appears only when the group lookup found at least
                    // one group.
                    LanbeLia.UserInterface.BMessageBox.Show("Database '" + databaseNameToDelete + "' deleted successfully.  Any programs that are using shared database groups that were linked to the database '" + databaseNameToDelete + "' should be restarted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    LanbeLia.UserInterface.BMessageBox.Show("Database '" + databaseNameToDelete + "' deleted successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // Set the form to serve a sucessfull interaction
                DialogResult = DialogResult.OK;
            }
            // otherwise inform the user about the error.
            else
            {
                // If an error code was return indicating a problem deleting up the database then
                // inform the user about it.
                if (!progressDialog.ErrorCode.Success)
                {
                    // When Result is not Completed but ErrorCode reports success, nothing is
                    // shown.
                    LanbeLia.Tools.MiscTools.DisplayError(progressDialog.ErrorCode, true, "Error Deleting Up Database");
                }
            }
        }
        #endregion

        #region Background Thread - DoWork
        /// <summary>
        /// The code to execute in the background thread in order to delete the database.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Parse the arguments to find out what database we are deleting
            string databaseName = DataTools.ToType<string>(e.Argument);

            // Get the new connection information 
            DatabaseManager databaseManager = new DatabaseManager();

            // The delete uses the global connection settings rather than _dbInfo; only the
            // database name comes from the worker argument.
            string serverName = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            string databaseUser = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
            string databasePassword = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
            string dataFolder = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
            DatabaseType db = LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.DatabaseType;
            MelveTor.ApplicationType applicationType = LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;

            // Delete the database
            DatabaseConnectionInformation dbInfo = new DatabaseConnectionInformation(db, applicationType, serverName, databaseName, databaseUser, databasePassword, dataFolder);

            // A failed delete skips the group-link cleanup below. Both outcomes end up in
            // errorCode.
            MelveTor.ErrorCode errorCode = databaseManager.DeleteDatabase(databaseName, dbInfo);

            // Also delete any shared database group links to the database we are deleting.
            if (errorCode.Success)
            try
            {

                // Group links live in the administration database, so this provider and the
                // connection below come from the administration settings.
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo.DBType, LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo.ApplicationType);

                // Table and column names go through the provider's delimiting helpers so the
                // statement suits whichever database type is configured.
                string sql = "DELETE FROM " + provider.DelimitColumn("SharedDatabaseGroupDetails") + " WHERE ";
                sql += provider.DelimitEqual("SharedDatabaseGroupDetails", "databaseName", databaseName);
                // Rows are removed only where both the database name and the current application
                // type match.
                sql += " AND " + provider.DelimitEqual("SharedDatabaseGroupDetails", "application", LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType);
                MelveTor.Tools.DataTools.ExecuteNonQuery(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo, sql);
            }
            catch(Exception ex)
            {
                // The cleanup exception does not stop the handler; its details are combined into
                // errorCode, which the check below then reads.
                errorCode.CombineErrorCode(new MelveTor.ErrorCode(false, "Failed trying to remove databased from any shared database groups that it might be in with error: " + MelveTor.Tools.ExceptionTools.GetExceptionDetailsString(ex, LanbeLia.Settings.ApplicationGlobal.License)));
            }

            // Pass the results as the result parameter
            e.Result = new object[] { errorCode.Success, errorCode.Message, databaseName };

            // Check for error and cancelation and sets the background worker thread options appropriately
            if (errorCode.Success == false)
            {
                // Set the return value so that the complete event knows that a problem ocurred.
                if (e != null) { e.Result = false; }

                // On failure, status is reported through the progress dialog itself, which the OK
                // handler inspects after ShowDialog returns.
                if (progressDialog != null)
                {
                    progressDialog.Result = MelveTor.Threading.CompletionResult.Error;
                    // The OK handler passes this error code to DisplayError.
                    progressDialog.ErrorCode = errorCode;
                }
                return;
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form must still run its own cleanup whichever branch ran above.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.comboDatabases = new LanbeLia.Controls.Common.BComboBox();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbActiveDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboDatabases
            // 
            this.comboDatabases.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.comboDatabases.AssociatedLabel = null;
            this.comboDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDatabases.EditingControlDataGridView = null;
            this.comboDatabases.EditingControlFormattedValue = "";
            this.comboDatabases.EditingControlRowIndex = 0;
            this.comboDatabases.EditingControlValueChanged = false;
            this.comboDatabases.EmptyValueMessage = "";
            this.comboDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDatabases.ForeColor = System.Drawing.Color.Green;
            this.comboDatabases.FormattingEnabled = true;
            this.comboDatabases.IndexBased = false;
            this.comboDatabases.Location = new System.Drawing.Point(147, 52);
            this.comboDatabases.Name = "comboDatabases";
            this.comboDatabases.NotUniqueMessage = "";
            this.comboDatabases.ReadOnly = false;
            this.comboDatabases.RequiredField = false;
            this.comboDatabases.RequireUnique = false;
            this.comboDatabases.Size = new System.Drawing.Size(247, 21);
            this.comboDatabases.TabIndex = 5;
            this.comboDatabases.ValidateField = true;
            // 
            // bLabel2
            // 
            this.bLabel2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel2.AssociatedControl = null;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(35, 56);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.ReadOnly = false;
            this.bLabel2.RequiredField = false;
            this.bLabel2.Size = new System.Drawing.Size(106, 13);
            this.bLabel2.TabIndex = 4;
            this.bLabel2.Text = "Database To Delete:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbAvailableDatabases.AssociatedControl = null;
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(58, 5);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.ReadOnly = false;
            this.lbAvailableDatabases.RequiredField = false;
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 0;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.AutoSyncApplicationDatabaseSettings = false;
            this.okCancel1.AutoSyncApplicationSettings = false;
            this.okCancel1.AutoSyncUserDatabaseSettings = false;
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.EditMode = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(406, 108);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 100);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(570, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.bLabel1.AssociatedControl = null;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(3, 28);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(138, 13);
            this.bLabel1.TabIndex = 2;
            this.bLabel1.Text = "Currently Active Database:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCurrentServer.AssociatedLabel = null;
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(147, 0);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.ReadOnly = false;
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 1;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.Underline = false;
            // 
            // lbActiveDatabase
            // 
            this.lbActiveDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbActiveDatabase.AssociatedLabel = null;
            this.lbActiveDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabase.ForeColor = System.Drawing.Color.Navy;
            this.lbActiveDatabase.Location = new System.Drawing.Point(147, 23);
            this.lbActiveDatabase.Name = "lbActiveDatabase";
            this.lbActiveDatabase.ReadOnly = false;
            this.lbActiveDatabase.Size = new System.Drawing.Size(377, 24);
            this.lbActiveDatabase.TabIndex = 3;
            this.lbActiveDatabase.Text = "City of Examples (2007)";
            this.lbActiveDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbActiveDatabase.Underline = false;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 3;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.bTableLayoutPanel1.Controls.Add(this.lbAvailableDatabases, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.bLabel2, 0, 2);
            this.bTableLayoutPanel1.Controls.Add(this.lbCurrentServer, 1, 0);
            this.bTableLayoutPanel1.Controls.Add(this.lbActiveDatabase, 1, 1);
            this.bTableLayoutPanel1.Controls.Add(this.comboDatabases, 1, 2);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(570, 79);
            this.bTableLayoutPanel1.TabIndex = 0;
            // 
            // DeleteDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(596, 145);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "DeleteDatabase";
            this.Text = "Select Database To Delete";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
