/*
 * Shows a modal form that restores a zipped database backup, either over the current database or
 * into a new named one, and can restore the linked bank database alongside it. The constructor
 * fills the read-only fields, starts a background load of the database names on the main and bank
 * servers, and wires the option handlers. The completed handler stores those names and preselects
 * a bank database. The OK handler validates the file and the names, asks before overwriting,
 * passes a map of application type to destination name to the restore, and can then make the
 * restored databases active. The name lists are shared between the background handlers and the OK
 * handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;

namespace LanbeLia.Database
{
	/// <summary>
	/// Dialog that collects the backup file and destination names. On success it leaves the result
	/// in RestoredDatabaseName and DatabaseChanged for the caller.
	/// </summary>
	public class RestoreDatabaseWithBanks : BRALANORForm
	{
        #region Properties


        /// <summary>
		/// Get the list of available databases that can be restored.
		/// </summary>
		public List<string> ListDatabases { get { return _ListDatabases; } }
		/// <summary>
		/// Get the list of available bank databases.
		/// </summary>
		public List<string> ListBankDatabases { get { return _ListBankDatabases; } }
		/// <summary>
		/// Get or set the name of the restored Database.
		/// </summary>
		public String RestoredDatabaseName 
		{ 
			get { return _RestoredDatabaseName; } 
			set 
			{ 
				if ( _RestoredDatabaseName == value ) 
					return; 
				_RestoredDatabaseName = value; 
			} 
		}

        /// <summary>
        /// Indicates whether changes were made to the Database connection info.
        /// </summary>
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
        #endregion
        
        #region Private variables

        /// <summary>
        /// Name used to preselect an entry in the bank combo once the lists load. It is the
        /// caller's selected database, or else the current one.
        /// </summary>
        private String initialDB = String.Empty;
		/// <summary>
		/// Connection info of the main database. Its server and credentials are used to list
		/// databases, and its name is the target when restoring over the current database.
		/// </summary>
		private DatabaseConnectionInformation _dbInfo;
		/// <summary>
		/// Starts empty and is replaced by the background result, so until the load completes the
		/// new-name overwrite check finds no match.
		/// </summary>
		private List<string> _ListDatabases = new List<string>();
		/// <summary>
		/// Replaced inside the background handler and read by the completed handler and the OK
		/// handler.
		/// </summary>
		private List<string> _ListBankDatabases = new List<string>();
        private string _RestoredDatabaseName = string.Empty;
        private bool _DatabaseChanged;
        private System.ComponentModel.IContainer components;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private Controls.Common.BLabel lbAvailableDatabases;
        private Controls.Common.BLabel bLabel1;
        private Controls.Common.BLabel bLabel3;
        private Controls.Common.BReadOnlyField lbCurrentServer;
        private Controls.Common.BReadOnlyField lbActiveDatabase;
        private Controls.Common.BButton btnBrowse;
        public Controls.Common.BTextBox tbFileName;
        private Controls.Common.BTextBox tbRestoreDatabaseTo;
        private Controls.Common.BRadioButton rbExitingDB;
        private Controls.Common.BRadioButton rbNewDatabase;
        private GroupPanel gpDestination;
        private Controls.Common.BCheckBox ckRestoreBankDatabase;
        private Controls.Common.BLabel bLabel7;
        private Controls.Common.BLabel lbOverwriteBank;
        private Controls.Common.BReadOnlyField rtBankDatabaseOverWrite;
        private Controls.Common.BLabel lbOverwriteActive;
        private Controls.Common.BReadOnlyField rtActiveDatabaseOverWrite;
        private Controls.Common.BReadOnlyField rtBankDatabase;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BWinGroupBox groupBanksDatabase;
        private Controls.Common.BComboBox comboExistingBanksDatabase;
        private Controls.Common.BRadioButton radioUseExistingBankDatabase;
        public Controls.Common.BTextBox tbNewBanksDatabase;
        private Controls.Common.BRadioButton radioCreateNewBankDatabase;
        #endregion
        #region Constructor

        /// <summary>
        /// Create an instance of the RestoreDatabaseWithBanks class.
        /// </summary>
        /// <param name="dbInfo">
        /// The database connection information.
        /// </param>
        /// <param name="selectedDB">
        /// Indicates which database is selected in the database manager so
        /// that this database can initially appear selected in the dialog.
        /// </param>
        public RestoreDatabaseWithBanks( DatabaseConnectionInformation dbInfo, string selectedDB )
		{
			// Must be stored before the lines below read its server and database names.
			_dbInfo = dbInfo;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Suggests file-system paths while typing; Browse is the other way to fill the box.
			tbFileName.AutoCompleteMode = AutoCompleteMode.Suggest;
			tbFileName.AutoCompleteSource = AutoCompleteSource.FileSystem;
			btnBrowse.Click += new EventHandler( btnBrowse_Click );

			// do your thang
			lbCurrentServer.Text = _dbInfo.ServerName;
			lbActiveDatabase.Text = _dbInfo.DatabaseName;
            rtActiveDatabaseOverWrite.Text = _dbInfo.DatabaseName;
            // Starts disabled; the binding added further down then drives it from
            // rbExitingDB.Checked.
            rtActiveDatabaseOverWrite.Enabled = false;
            rtBankDatabaseOverWrite.Enabled = false;
            // The bank group and overwrite field stay disabled until UpdateBankOptions runs on a
            // checkbox or radio change.
            groupBanksDatabase.Enabled = false;
            ckRestoreBankDatabase.Checked = false;

            // The bank checkbox is usable only when the program is linked to the bank module and
            // bank connection info exists. In every other case "<None>" is shown and the checkbox
            // is disabled.
            if ( ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram( ApplicationType.BankModule ) )
            {
                DatabaseConnectionInformation bankDatabase = ExternalApplicationObjects.GetBankConnectionInfo( ApplicationGlobal.ApplicationDatabaseSettings );
                if ( bankDatabase == null )
                {
                    rtBankDatabase.Text = "<None>";
                    rtBankDatabaseOverWrite.Text = "<None>";
                    ckRestoreBankDatabase.Enabled = false;
                }
                else
                {
                    rtBankDatabase.Text = bankDatabase.DatabaseName;
                    rtBankDatabaseOverWrite.Text = bankDatabase.DatabaseName;
                }
            }
            else
            {
                ckRestoreBankDatabase.Enabled = false;
                rtBankDatabase.Text = "<None>";
                rtBankDatabaseOverWrite.Text = "<None>";
            }

			// The DoWork handler lists databases on both servers. The completed handler stores
			// them and fills the bank combo, so the constructor does not wait for the server.
			BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker( this );
			worker.DoWork += new DoWorkEventHandler( worker_LoadDatabaseArray );
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( worker_LoadDatabaseArrayCompleted );
			worker.RunWorkerAsync();

			if ( ApplicationGlobal.UserApplicationSettings != null )
			{
				try
				{
					// A failed settings load is ignored; the location check below still supplies a
					// default folder.
					BaseSettingsManager.Load( ApplicationGlobal.UserApplicationSettings );
				}
				catch ( Exception) { }
				if ( String.IsNullOrEmpty( ApplicationGlobal.UserApplicationSettings.LastBackupLocation ) )
					ApplicationGlobal.UserApplicationSettings.LastBackupLocation = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
            // Example: a LastBackupLocation of C:\Backups gives C:\Backups\DatabaseBackup.zip.
            // Without settings, the file name is placed in the user's Personal folder.
            tbFileName.Text = (ApplicationGlobal.UserApplicationSettings != null ? ApplicationGlobal.UserApplicationSettings.LastBackupLocation : Environment.GetFolderPath(Environment.SpecialFolder.Personal)) + @"\DatabaseBackup.zip";

			// Restoring over the current database is the default, so the new-name box starts
			// disabled through the binding below.
			rbExitingDB.Checked = true;
			rbNewDatabase.Checked = false;
            // Bindings keep each destination control enabled only while its radio button is
            // checked, without event handlers.
            rtActiveDatabaseOverWrite.DataBindings.Add("Enabled", rbExitingDB, "Checked");
            tbRestoreDatabaseTo.MaxLength = DatabaseManager.MAX_DBNAME_LENGTH;
			tbRestoreDatabaseTo.DataBindings.Add( "Enabled", rbNewDatabase, "Checked" );

			// An empty or null selectedDB falls back to the current database name.
			if ( !String.IsNullOrEmpty( selectedDB ) )
			{
				initialDB = selectedDB;
			}
			else
			{
				initialDB = _dbInfo.DatabaseName;
			}

            // Handlers are attached after the initial Checked values are set, so those assignments
            // do not call UpdateBankOptions.
            ckRestoreBankDatabase.CheckedChanged += new EventHandler( ckRestoreBankDatabase_CheckedChanged );
            rbNewDatabase.CheckedChanged += new EventHandler( rbNewDatabase_CheckedChanged );

            // Validates edits through the base form's commit event; only the file-name box is
            // checked.
            CommitControlData += new CommitControlDataEvent( RestoreDatabaseWithBanks_CommitControlData );
            ControlTools.AddObjectLink( comboExistingBanksDatabase, "Enabled", "Checked", radioUseExistingBankDatabase );
            ControlTools.AddObjectLink( tbNewBanksDatabase, "Enabled", "Checked", radioCreateNewBankDatabase );
        }

        /// <summary>
        /// Rejects a typed backup path that does not end in .zip and shows the reason in a balloon
        /// at the control.
        /// </summary>
        private void RestoreDatabaseWithBanks_CommitControlData( object previousValue, Control control, System.ComponentModel.CancelEventArgs e )
        {
            // Nothing is validated when the value did not change.
            if ( DataTools.AreEqual( previousValue, LanbeLia.UserInterface.ControlManager.GetValue( control ) ) )
                return;

            // The commit may be raised for the text box itself or for a child control inside it.
            if ( control == tbFileName || control.Parent == tbFileName )
            {
                // check to see if this a valid file.
                string value = DataTools.ToType<string>(ControlManager.GetValue(control));
                if ( !String.IsNullOrEmpty(value) )
                {
                    // The test ignores case, so "C:\b\backup.ZIP" passes and "backup.bak" is
                    // rejected. An empty value is accepted here and caught by the existence check
                    // on OK.
                    if ( !value.EndsWith(".zip", StringComparison.InvariantCultureIgnoreCase) )
                    {
                        // Marks the commit as cancelled so the invalid value is not accepted.
                        e.Cancel = true;
                        // invalid file type
                        string msg = "File: " + value + " is not a valid zip file.";
                        string title = "Invalid file selection";

                        BalloonTip balloon = BalloonTip.GetBallonTip();
                        balloon.Format(
                            control,
                            BalloonTipType.MessageBalloon,
                            title,
                            msg,
                            BalloonAlignment.BottomRight,
                            BalloonTipIcon.Error);
                        balloon.Show();
                    }
                }
            }
        }

		/// <summary>
		/// Create an instance of the RestoreDatabaseWithBanks class.
		/// </summary>
		/// <param name="dbInfo">
		/// The database connection information.
		/// </param>
		public RestoreDatabaseWithBanks( DatabaseConnectionInformation dbInfo )
            : this(dbInfo, string.Empty)
		{
		}
        #endregion

		#region Private methods

        /// <summary>
        /// Recomputes which bank controls are enabled from the current link status and the two
        /// options. It is called only from the checkbox and rbNewDatabase change handlers.
        /// </summary>
        private void UpdateBankOptions()
        {
            bool hasBankDatabase = false;
            if ( ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram( ApplicationType.BankModule ) )
            {
                DatabaseConnectionInformation bankDatabase = ExternalApplicationObjects.GetBankConnectionInfo( ApplicationGlobal.ApplicationDatabaseSettings );
                if ( bankDatabase != null )
                    hasBankDatabase = true;
            }
            // The new-or-existing bank choice applies only to a new main database, a bank database
            // that exists, and a checked bank restore. Example: new database with the box checked
            // enables the group; restoring over the current database keeps it disabled.
            groupBanksDatabase.Enabled = rbNewDatabase.Checked && hasBankDatabase && ckRestoreBankDatabase.Checked;
            // When restoring over the current database, the linked bank database is the target, so
            // only its read-only name is enabled.
            rtBankDatabaseOverWrite.Enabled = rbExitingDB.Checked && hasBankDatabase && ckRestoreBankDatabase.Checked;
        }

        private void ckRestoreBankDatabase_CheckedChanged( object sender, EventArgs e )
        {
            UpdateBankOptions();
        }

        private void rbNewDatabase_CheckedChanged( object sender, EventArgs e )
        {
            UpdateBankOptions();
        }

		/// <summary>
		/// Runs on the worker. The main list goes back through e.Result, while the bank list is
		/// written straight to the field.
		/// </summary>
		private void worker_LoadDatabaseArray( object sender, DoWorkEventArgs e )
		{
			// get list of databases
			// Create the SQL object to use
			LorreviaProvider sql = LorreviaProviderFactory.GetProvider( _dbInfo.DBType, _dbInfo.ApplicationType );
			// Lists every database on the main server with the stored credentials; a failure here
			// surfaces as e.Error.
			e.Result = sql.ListDatabases( _dbInfo.ServerName, _dbInfo.DatabaseUser, _dbInfo.DatabasePassword );

            // Unlike the constructor, this does not check the bank-module link; any bank
            // connection info triggers the bank listing.
            DatabaseConnectionInformation bankDatabase = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
            if (bankDatabase != null)
            {
                LorreviaProvider bankSql = LorreviaProviderFactory.GetProvider(bankDatabase.DBType, bankDatabase.ApplicationType);
                _ListBankDatabases = bankSql.ListDatabases(bankDatabase.ServerName,
                                                           bankDatabase.DatabaseUser,
                                                           bankDatabase.DatabasePassword);
            }
        }

		private void worker_LoadDatabaseArrayCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			// With a failed load or a null main list, the bank combo stays empty and both lists
			// keep their previous contents.
			if ( e.Error == null && e.Result != null )
			{
                // Only the main list comes from e.Result; the bank list was already assigned by
                // the worker.
                _ListDatabases = (List<string>)e.Result;
                // Each bank name is added in order, so the item just added is always at
                // Items.Count - 1.
                foreach (string database in _ListBankDatabases)
                {
                    comboExistingBanksDatabase.Items.Add(database);
                    // Case-sensitive match. Example: with bank names A, B, C and initialDB "B",
                    // index 1 is selected and "use existing" is chosen.
                    if ( initialDB == database )
                    {
                        comboExistingBanksDatabase.SelectedIndex = comboExistingBanksDatabase.Items.Count - 1;
                        radioUseExistingBankDatabase.Checked = true;
                        radioCreateNewBankDatabase.Checked = false;
                    }
                }
                // No match: the first bank name, if there is one, is selected as a default, but
                // the option switches to creating a new bank database.
                if ( comboExistingBanksDatabase.SelectedIndex == -1 )
                {
                    if ( comboExistingBanksDatabase.ItemCount > 0 )
                        comboExistingBanksDatabase.SelectedIndex = 0;
                    radioUseExistingBankDatabase.Checked = false;
                    radioCreateNewBankDatabase.Checked = true;
                }
			}
		}

		/// <summary>
		/// Opens a file picker in the folder of the current path and writes the chosen .zip path
		/// back into tbFileName.
		/// </summary>
		private void btnBrowse_Click( object sender, EventArgs e )
		{
            string initFilePath = string.Empty;
            string fileName = tbFileName.Text;
            // An empty box falls back to the Personal folder. The trailing backslash makes
            // GetDirectoryName return that folder itself.
            if (string.IsNullOrEmpty(fileName))
            {
                // Get this user's "My Documents" folder.
                fileName = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
            }

            try
            {
                // Example: "C:\Backups\DatabaseBackup.zip" gives "C:\Backups". An unparsable path
                // throws and falls through to the Personal folder.
                initFilePath = Path.GetDirectoryName( fileName ); 
            }
            catch
            {
                initFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";
            }


			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.CheckFileExists = true;
				dialog.Title = "Select file to restore";
				dialog.Filter = "Export Files (*.zip)|*.zip";
				dialog.FilterIndex = 0;
				// Puts the process's current directory back after the picker closes.
				dialog.RestoreDirectory = true;
				dialog.InitialDirectory = initFilePath;
				dialog.FileName = ""; 
				
				// show dialog
				bool first = true;
				// Shows the picker again, with a notice, until the chosen name ends in .zip. A
				// typed name can bypass the filter, so the check is needed.
				do
				{
					if ( !first )
						BMessageBox.Show("Please select a valid zip file to restore.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
					first = false;
					// the user hit cancel
					if ( dialog.ShowDialog() != DialogResult.OK )
						return;
				} // ensure that we have selected a .zip file
				while ( !dialog.FileName.EndsWith( ".zip", StringComparison.InvariantCultureIgnoreCase ) );

                // Sets the value through ControlManager rather than Text directly.
                ControlManager.SetValue( tbFileName, dialog.FileName );
			}
		}

		/// <summary>
		/// Validates the inputs, confirms any overwrite, runs the restore, and on success
		/// optionally switches the active databases. Any early return leaves the dialog open.
		/// </summary>
		private void okCancel1_OkClicked( object sender, EventArgs e )
		{
			// Resetting to None keeps the form open on every return below; only the final line
			// closes it with OK.
			DialogResult = DialogResult.None;

			// check access
            if ( ApplicationGlobal.User != null && !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.Database.RestoreDatabase, true ) )
				return; 

			// ensure that the file exists
			if ( !File.Exists( tbFileName.Text ) )
			{
				// Checked at OK time because a typed path may not exist even if it ends in .zip.
				string msg = "The file '" + tbFileName.Text + "' does not exist.  You must select a valid database backup to restore.";
				// show error message
				BalloonTip balloon = BalloonTip.GetBallonTip();
				balloon.Format(
					tbFileName,
					BalloonTipType.MessageBalloon,
					"Error",
					msg,
					BalloonAlignment.BottomRight,
					BalloonTipIcon.Error );
				balloon.Show();
				return;
			} // file doesn't exist

			// ensure that we don't overwrite an existing database
            string destinationDB;
            // Stays empty unless a bank restore is requested.
            string destinationBankDB = string.Empty;
			if ( rbNewDatabase.Checked )
			{
                // Trimmed so that a blank-only name counts as empty below.
                destinationDB = tbRestoreDatabaseTo.Text.Trim();
                if (string.IsNullOrEmpty(destinationDB))
				{
					string msg = "You must enter a name for database you wish to restore.";
					// show error message
					BalloonTip balloon = BalloonTip.GetBallonTip();
					balloon.Format(
						tbRestoreDatabaseTo,
						BalloonTipType.MessageBalloon,
						"Error",
						msg,
						BalloonAlignment.BottomRight,
						BalloonTipIcon.Error );
					balloon.Show();
					return;
				}

				// check to see if we overwrite

                foreach (string destination in ListDatabases)
				{
					// Comparison ignores case and listed-name spacing. Example: the listed "
					// Payroll " matches a typed "payroll".
					if ( destination.ToLower().Trim() == destinationDB.ToLower() )
					{
						// Both No and Cancel abort; only Yes continues to the next match or step.
						DialogResult result = BMessageBox.Show("The database '" + destinationDB + "' already exists.  Do you wish to overwrite it?", "Database Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if ( result != DialogResult.Yes )
							return;
					} // we hit an existing database
				} // looking for existing db

                // Now check to see if we should overwrite Bank database.
                if (ckRestoreBankDatabase.Checked)
                {
                    if (radioCreateNewBankDatabase.Checked)
                    {
                        // Only an empty box is rejected here.
                        if(string.IsNullOrEmpty(tbNewBanksDatabase.Text))
                        {
                            string msg = "You must specify a banks database name you wish to restore the backup to.";
                            // show error message
                            BalloonTip balloon = BalloonTip.GetBallonTip();
                            balloon.Format(
                                tbNewBanksDatabase,
                                BalloonTipType.MessageBalloon,
                                "Error",
                                msg,
                                BalloonAlignment.BottomRight,
                                BalloonTipIcon.Error);
                            balloon.Show();
                            return;
                        }
                        // The name is title-cased before use, but the duplicate check below
                        // lowercases both sides, so the case change does not affect matching.
                        destinationBankDB = StringTools.ToTitleCase( tbNewBanksDatabase.Text );
                        foreach (string destination in ListBankDatabases)
                        {
                            if (destination.ToLower().Trim() == destinationBankDB.ToLower())
                            {
                                DialogResult result = BMessageBox.Show("The bank database '" + destinationBankDB + "' already exists.  Do you wish to overwrite it?", "Database Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                if (result != DialogResult.Yes)
                                    return;
                            } // we hit an existing database
                        } // looking for existing db
                    }
                    else 
                    {
                        // With no bank database listed, there is nothing to restore over.
                        if (comboExistingBanksDatabase.SelectedItem == null)
                        {
                            BalloonTip.Show(comboExistingBanksDatabase, "Error", "You must select the banks database you wish to restore the backup to.", BalloonTipIcon.Error);
                            return;
                        }
                        // The selected combo entry is the existing bank database name, and is
                        // always confirmed as an overwrite.
                        destinationBankDB = comboExistingBanksDatabase.SelectedItem.ToString();
                        // Warn them of overwrite.
                        DialogResult result = BMessageBox.Show("The bank database '" + destinationBankDB + "' will be overwritten and existing data will be lost.  Do you wish to continue?", "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes)
                            return;
                    }
                }
			} // make sure the items they entered are correct
			else
			{
                // Restoring over the current database needs no typed name or duplicate check, only
                // the overwrite confirmation.
                destinationDB = _dbInfo.DatabaseName;
				// Check for overwrite
				DialogResult result = BMessageBox.Show("The database '" + destinationDB + "' will be overwritten and existing data will be lost.  Do you wish to continue?", "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if ( result != DialogResult.Yes )
					return;

                // If user has selected restore bank database, make sure we overwrite bank database that is linked.
                if (ckRestoreBankDatabase.Checked)
                {
                    // The checkbox could only be enabled when the constructor found linked bank
                    // connection info, so this target is the linked bank database.
                    DatabaseConnectionInformation conInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);

	                result = BMessageBox.Show("The bank database '" + conInfo.DatabaseName + "' will be overwritten and existing data will be lost.  Do you wish to continue?", "Database Exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
	                if (result != DialogResult.Yes)
		                return;

                    destinationBankDB = conInfo.DatabaseName;
                }
			} // they are restoring to the current database
        
            // The restore gets the main connection info; the destination names come through the
            // map below.
            RestoreMultipleDatabases restore = new RestoreMultipleDatabases( _dbInfo );

            Dictionary<ApplicationType,String> databaseList = new Dictionary<ApplicationType,string>();
            // The main database is keyed by the application's own type and the bank database by
            // ApplicationType.BankModule.
            databaseList.Add(ApplicationGlobal.ApplicationConstants.ApplicationType, destinationDB);
            if ( ckRestoreBankDatabase.Checked )
            {
                // The new bank database, the one chosen from the combo for a new database, or the
                // linked bank database when restoring over the current one.
                databaseList.Add( ApplicationType.BankModule, destinationBankDB );
            }

            // A failed restore keeps the dialog open with DialogResult None.
            if ( !restore.DoRestoreDatabases( tbFileName.Text, databaseList ) )
                return; 

            DialogResult setActive = DialogResult.No;
            // Restoring over the active database makes it active without asking. Example:
            // destination "Payroll" equal to the shown active "payroll" compares equal regardless
            // of case.
            if ( rbExitingDB.Checked && destinationDB.Equals( lbActiveDatabase.Text, StringComparison.InvariantCultureIgnoreCase ) )
            {
                BMessageBox.ShowInformation( "Database restored successfully." );
                setActive = DialogResult.Yes;
            }
            else
            {
                // Any other destination, such as a new database, is made active only if the user
                // says Yes.
                setActive = BMessageBox.Show( "Database restored successfully.  Would you like to use it as your active database?", "Restore Successful", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
            }

            // Set after every successful restore, whether or not the database becomes active;
            // DatabaseChanged is set only when it does.
            RestoredDatabaseName = destinationDB;

            if ( setActive == DialogResult.Yes )
            {
                // Database changed. Notify caller!
                DatabaseChanged = true;
                // Switches the user's active database for this application type, using the admin
                // connection.
                ApplicationGlobal.User.SetApplicationDatabase( ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, destinationDB );
                if (ckRestoreBankDatabase.Checked)
                {
                    DatabaseConnectionInformation bankConnInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                    // Builds bank connection info that keeps the linked bank's type, server,
                    // credentials and data folder but points at the restored bank database name.
                    DatabaseConnectionInformation conInfo = new DatabaseConnectionInformation(bankConnInfo.DBType,
                                                                                                bankConnInfo.ApplicationType,
                                                                                                bankConnInfo.ServerName,
                                                                                                destinationBankDB,
                                                                                                bankConnInfo.DatabaseUser,
                                                                                                bankConnInfo.DatabasePassword,
                                                                                                bankConnInfo.DataFolder);
                    // Makes the restored bank database the shared bank-module database, using the
                    // admin connection.
                    ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabaseForApplication(ApplicationType.BankModule, conInfo, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
                }
            } // set database active

 			// Reached only after a successful restore; this is the one place the dialog closes
 			// with OK.
 			DialogResult = DialogResult.OK;
		} 
		#endregion

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases designer-created components before the base form's own cleanup.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
            this.gpDestination = new LanbeLia.Controls.GroupPanel();
            this.groupBanksDatabase = new LanbeLia.Controls.Common.BWinGroupBox();
            this.comboExistingBanksDatabase = new LanbeLia.Controls.Common.BComboBox();
            this.radioUseExistingBankDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.tbNewBanksDatabase = new LanbeLia.Controls.Common.BTextBox();
            this.radioCreateNewBankDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.lbOverwriteBank = new LanbeLia.Controls.Common.BLabel();
            this.rtBankDatabaseOverWrite = new LanbeLia.Controls.Common.BReadOnlyField();
            this.lbOverwriteActive = new LanbeLia.Controls.Common.BLabel();
            this.rtActiveDatabaseOverWrite = new LanbeLia.Controls.Common.BReadOnlyField();
            this.ckRestoreBankDatabase = new LanbeLia.Controls.Common.BCheckBox();
            this.rtBankDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.gpDestination.SuspendLayout();
            this.groupBanksDatabase.SuspendLayout();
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
            this.okCancel1.Location = new System.Drawing.Point(363, 432);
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
            this.bevelLine1.Location = new System.Drawing.Point(14, 424);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(525, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.AssociatedControl = null;
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(67, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.ReadOnly = false;
            this.lbAvailableDatabases.RequiredField = false;
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 9;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = null;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 39);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(138, 13);
            this.bLabel1.TabIndex = 11;
            this.bLabel1.Text = "Currently Active Database:";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = null;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(37, 63);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.ReadOnly = false;
            this.bLabel3.RequiredField = false;
            this.bLabel3.Size = new System.Drawing.Size(113, 13);
            this.bLabel3.TabIndex = 15;
            this.bLabel3.Text = "Database Backup File:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.AssociatedLabel = null;
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(156, 10);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.ReadOnly = false;
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 10;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.Underline = false;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // lbActiveDatabase
            // 
            this.lbActiveDatabase.AssociatedLabel = null;
            this.lbActiveDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbActiveDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbActiveDatabase.ForeColor = System.Drawing.Color.Navy;
            this.lbActiveDatabase.Location = new System.Drawing.Point(156, 33);
            this.lbActiveDatabase.Name = "lbActiveDatabase";
            this.lbActiveDatabase.ReadOnly = false;
            this.lbActiveDatabase.Size = new System.Drawing.Size(377, 24);
            this.lbActiveDatabase.TabIndex = 12;
            this.lbActiveDatabase.Text = "City of Examples (2007)";
            this.lbActiveDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbActiveDatabase.Underline = false;
            this.lbActiveDatabase.UseMnemonic = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(505, 58);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 17;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            // 
            // tbFileName
            // 
            this.tbFileName.AssociatedLabel = null;
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.tbFileName.EditingControlDataGridView = null;
            this.tbFileName.EditingControlFormattedValue = "";
            this.tbFileName.EditingControlRowIndex = 0;
            this.tbFileName.EditingControlValueChanged = false;
            this.tbFileName.EmptyValueMessage = "";
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.Location = new System.Drawing.Point(159, 60);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.NotUniqueMessage = "";
            this.tbFileName.PadCharacter = null;
            this.tbFileName.RequiredField = false;
            this.tbFileName.RequireUnique = false;
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(340, 20);
            this.tbFileName.TabIndex = 16;
            this.tbFileName.ValidateField = true;
            // 
            // tbRestoreDatabaseTo
            // 
            this.tbRestoreDatabaseTo.AssociatedLabel = null;
            this.tbRestoreDatabaseTo.BackColor = System.Drawing.SystemColors.Window;
            this.tbRestoreDatabaseTo.EditingControlDataGridView = null;
            this.tbRestoreDatabaseTo.EditingControlFormattedValue = "";
            this.tbRestoreDatabaseTo.EditingControlRowIndex = 0;
            this.tbRestoreDatabaseTo.EditingControlValueChanged = false;
            this.tbRestoreDatabaseTo.EmptyValueMessage = "";
            this.tbRestoreDatabaseTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRestoreDatabaseTo.ForeColor = System.Drawing.Color.Maroon;
            this.tbRestoreDatabaseTo.Location = new System.Drawing.Point(168, 115);
            this.tbRestoreDatabaseTo.Name = "tbRestoreDatabaseTo";
            this.tbRestoreDatabaseTo.NotUniqueMessage = "";
            this.tbRestoreDatabaseTo.PadCharacter = null;
            this.tbRestoreDatabaseTo.RequiredField = false;
            this.tbRestoreDatabaseTo.RequireUnique = false;
            this.tbRestoreDatabaseTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRestoreDatabaseTo.Size = new System.Drawing.Size(330, 20);
            this.tbRestoreDatabaseTo.TabIndex = 14;
            this.tbRestoreDatabaseTo.ValidateField = true;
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
            this.rbExitingDB.Size = new System.Drawing.Size(177, 17);
            this.rbExitingDB.TabIndex = 18;
            this.rbExitingDB.TabStop = true;
            this.rbExitingDB.Text = "Restore Over Current Database:";
            this.rbExitingDB.UseVisualStyleBackColor = false;
            this.rbExitingDB.Value = "Restore To Existing Database:";
            // 
            // rbNewDatabase
            // 
            this.rbNewDatabase.AutoSize = true;
            this.rbNewDatabase.BackColor = System.Drawing.Color.Transparent;
            this.rbNewDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNewDatabase.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbNewDatabase.Location = new System.Drawing.Point(9, 91);
            this.rbNewDatabase.Name = "rbNewDatabase";
            this.rbNewDatabase.ReadOnly = false;
            this.rbNewDatabase.SelectedValue = null;
            this.rbNewDatabase.Size = new System.Drawing.Size(155, 17);
            this.rbNewDatabase.TabIndex = 19;
            this.rbNewDatabase.TabStop = true;
            this.rbNewDatabase.Text = "Restore To New Database:";
            this.rbNewDatabase.UseVisualStyleBackColor = false;
            this.rbNewDatabase.Value = "bRadioButton1";
            // 
            // gpDestination
            // 
            this.gpDestination.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gpDestination.ContentColor = System.Drawing.Color.LightGray;
            this.gpDestination.Controls.Add(this.groupBanksDatabase);
            this.gpDestination.Controls.Add(this.lbOverwriteBank);
            this.gpDestination.Controls.Add(this.rtBankDatabaseOverWrite);
            this.gpDestination.Controls.Add(this.lbOverwriteActive);
            this.gpDestination.Controls.Add(this.rtActiveDatabaseOverWrite);
            this.gpDestination.Controls.Add(this.rbExitingDB);
            this.gpDestination.Controls.Add(this.rbNewDatabase);
            this.gpDestination.Controls.Add(this.tbRestoreDatabaseTo);
            this.gpDestination.Controls.Add(this.bLabel7);
            this.gpDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.gpDestination.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.gpDestination.HeaderText = "Destination";
            this.gpDestination.Location = new System.Drawing.Point(12, 133);
            this.gpDestination.Name = "gpDestination";
            this.gpDestination.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.gpDestination.ReadOnly = false;
            this.gpDestination.ShowHeader = true;
            this.gpDestination.Size = new System.Drawing.Size(524, 285);
            this.gpDestination.TabIndex = 22;
            // 
            // groupBanksDatabase
            // 
            this.groupBanksDatabase.BackColor = System.Drawing.Color.LightGray;
            this.groupBanksDatabase.Controls.Add(this.comboExistingBanksDatabase);
            this.groupBanksDatabase.Controls.Add(this.radioUseExistingBankDatabase);
            this.groupBanksDatabase.Controls.Add(this.tbNewBanksDatabase);
            this.groupBanksDatabase.Controls.Add(this.radioCreateNewBankDatabase);
            this.groupBanksDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBanksDatabase.Location = new System.Drawing.Point(30, 141);
            this.groupBanksDatabase.Name = "groupBanksDatabase";
            this.groupBanksDatabase.Size = new System.Drawing.Size(468, 129);
            this.groupBanksDatabase.TabIndex = 32;
            this.groupBanksDatabase.TabStop = false;
            this.groupBanksDatabase.Text = "Banks Database";
            // 
            // comboExistingBanksDatabase
            // 
            this.comboExistingBanksDatabase.AssociatedLabel = null;
            this.comboExistingBanksDatabase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExistingBanksDatabase.EditingControlDataGridView = null;
            this.comboExistingBanksDatabase.EditingControlFormattedValue = "";
            this.comboExistingBanksDatabase.EditingControlRowIndex = 0;
            this.comboExistingBanksDatabase.EditingControlValueChanged = false;
            this.comboExistingBanksDatabase.EmptyValueMessage = "";
            this.comboExistingBanksDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboExistingBanksDatabase.ForeColor = System.Drawing.Color.Green;
            this.comboExistingBanksDatabase.FormattingEnabled = true;
            this.comboExistingBanksDatabase.IndexBased = false;
            this.comboExistingBanksDatabase.Location = new System.Drawing.Point(34, 43);
            this.comboExistingBanksDatabase.Name = "comboExistingBanksDatabase";
            this.comboExistingBanksDatabase.NotUniqueMessage = "";
            this.comboExistingBanksDatabase.ReadOnly = false;
            this.comboExistingBanksDatabase.RequiredField = false;
            this.comboExistingBanksDatabase.RequireUnique = false;
            this.comboExistingBanksDatabase.Size = new System.Drawing.Size(344, 21);
            this.comboExistingBanksDatabase.TabIndex = 13;
            this.comboExistingBanksDatabase.ValidateField = true;
            // 
            // radioUseExistingBankDatabase
            // 
            this.radioUseExistingBankDatabase.AutoSize = true;
            this.radioUseExistingBankDatabase.BackColor = System.Drawing.Color.Transparent;
            this.radioUseExistingBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioUseExistingBankDatabase.ForeColor = System.Drawing.Color.DodgerBlue;
            this.radioUseExistingBankDatabase.Location = new System.Drawing.Point(11, 20);
            this.radioUseExistingBankDatabase.Name = "radioUseExistingBankDatabase";
            this.radioUseExistingBankDatabase.ReadOnly = false;
            this.radioUseExistingBankDatabase.SelectedValue = null;
            this.radioUseExistingBankDatabase.Size = new System.Drawing.Size(183, 17);
            this.radioUseExistingBankDatabase.TabIndex = 10;
            this.radioUseExistingBankDatabase.TabStop = true;
            this.radioUseExistingBankDatabase.Text = "Use an existing Banks database";
            this.radioUseExistingBankDatabase.UseVisualStyleBackColor = false;
            this.radioUseExistingBankDatabase.Value = "Use an existing Banks database";
            // 
            // tbNewBanksDatabase
            // 
            this.tbNewBanksDatabase.AssociatedLabel = null;
            this.tbNewBanksDatabase.BackColor = System.Drawing.SystemColors.Window;
            this.tbNewBanksDatabase.EditingControlDataGridView = null;
            this.tbNewBanksDatabase.EditingControlFormattedValue = "";
            this.tbNewBanksDatabase.EditingControlRowIndex = 0;
            this.tbNewBanksDatabase.EditingControlValueChanged = false;
            this.tbNewBanksDatabase.EmptyValueMessage = "";
            this.tbNewBanksDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbNewBanksDatabase.ForeColor = System.Drawing.Color.Maroon;
            this.tbNewBanksDatabase.Location = new System.Drawing.Point(34, 91);
            this.tbNewBanksDatabase.Name = "tbNewBanksDatabase";
            this.tbNewBanksDatabase.NotUniqueMessage = "";
            this.tbNewBanksDatabase.PadCharacter = null;
            this.tbNewBanksDatabase.RequiredField = false;
            this.tbNewBanksDatabase.RequireUnique = false;
            this.tbNewBanksDatabase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNewBanksDatabase.Size = new System.Drawing.Size(344, 20);
            this.tbNewBanksDatabase.TabIndex = 12;
            this.tbNewBanksDatabase.ValidateField = true;
            // 
            // radioCreateNewBankDatabase
            // 
            this.radioCreateNewBankDatabase.AutoSize = true;
            this.radioCreateNewBankDatabase.BackColor = System.Drawing.Color.Transparent;
            this.radioCreateNewBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioCreateNewBankDatabase.ForeColor = System.Drawing.Color.DodgerBlue;
            this.radioCreateNewBankDatabase.Location = new System.Drawing.Point(11, 68);
            this.radioCreateNewBankDatabase.Name = "radioCreateNewBankDatabase";
            this.radioCreateNewBankDatabase.ReadOnly = false;
            this.radioCreateNewBankDatabase.SelectedValue = null;
            this.radioCreateNewBankDatabase.Size = new System.Drawing.Size(168, 17);
            this.radioCreateNewBankDatabase.TabIndex = 11;
            this.radioCreateNewBankDatabase.TabStop = true;
            this.radioCreateNewBankDatabase.Text = "Create a new Banks database";
            this.radioCreateNewBankDatabase.UseVisualStyleBackColor = false;
            this.radioCreateNewBankDatabase.Value = "bRadioButton1";
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = null;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.LightGray;
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(51, 118);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.ReadOnly = false;
            this.bLabel7.RequiredField = false;
            this.bLabel7.Size = new System.Drawing.Size(111, 13);
            this.bLabel7.TabIndex = 29;
            this.bLabel7.Text = "New Database Name:";
            this.bLabel7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbOverwriteBank
            // 
            this.lbOverwriteBank.AssociatedControl = this.rtBankDatabaseOverWrite;
            this.lbOverwriteBank.AutoSize = true;
            this.lbOverwriteBank.BackColor = System.Drawing.Color.LightGray;
            this.lbOverwriteBank.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbOverwriteBank.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOverwriteBank.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbOverwriteBank.Location = new System.Drawing.Point(36, 69);
            this.lbOverwriteBank.Name = "lbOverwriteBank";
            this.lbOverwriteBank.ReadOnly = false;
            this.lbOverwriteBank.RequiredField = false;
            this.lbOverwriteBank.Size = new System.Drawing.Size(123, 13);
            this.lbOverwriteBank.TabIndex = 26;
            this.lbOverwriteBank.Text = "Current Bank Database:";
            this.lbOverwriteBank.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtBankDatabaseOverWrite
            // 
            this.rtBankDatabaseOverWrite.AssociatedLabel = this.lbOverwriteBank;
            this.rtBankDatabaseOverWrite.BackColor = System.Drawing.Color.LightGray;
            this.rtBankDatabaseOverWrite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBankDatabaseOverWrite.ForeColor = System.Drawing.Color.Navy;
            this.rtBankDatabaseOverWrite.Location = new System.Drawing.Point(165, 68);
            this.rtBankDatabaseOverWrite.Name = "rtBankDatabaseOverWrite";
            this.rtBankDatabaseOverWrite.ReadOnly = false;
            this.rtBankDatabaseOverWrite.Size = new System.Drawing.Size(353, 14);
            this.rtBankDatabaseOverWrite.TabIndex = 27;
            this.rtBankDatabaseOverWrite.Text = "City of Examples (2007)";
            this.rtBankDatabaseOverWrite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtBankDatabaseOverWrite.Underline = false;
            this.rtBankDatabaseOverWrite.UseMnemonic = false;
            // 
            // lbOverwriteActive
            // 
            this.lbOverwriteActive.AssociatedControl = this.rtActiveDatabaseOverWrite;
            this.lbOverwriteActive.AutoSize = true;
            this.lbOverwriteActive.BackColor = System.Drawing.Color.LightGray;
            this.lbOverwriteActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbOverwriteActive.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbOverwriteActive.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbOverwriteActive.Location = new System.Drawing.Point(21, 50);
            this.lbOverwriteActive.Name = "lbOverwriteActive";
            this.lbOverwriteActive.ReadOnly = false;
            this.lbOverwriteActive.RequiredField = false;
            this.lbOverwriteActive.Size = new System.Drawing.Size(138, 13);
            this.lbOverwriteActive.TabIndex = 26;
            this.lbOverwriteActive.Text = "Currently Active Database:";
            this.lbOverwriteActive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // rtActiveDatabaseOverWrite
            // 
            this.rtActiveDatabaseOverWrite.AssociatedLabel = this.lbOverwriteActive;
            this.rtActiveDatabaseOverWrite.BackColor = System.Drawing.Color.LightGray;
            this.rtActiveDatabaseOverWrite.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtActiveDatabaseOverWrite.ForeColor = System.Drawing.Color.Navy;
            this.rtActiveDatabaseOverWrite.Location = new System.Drawing.Point(165, 44);
            this.rtActiveDatabaseOverWrite.Name = "rtActiveDatabaseOverWrite";
            this.rtActiveDatabaseOverWrite.ReadOnly = false;
            this.rtActiveDatabaseOverWrite.Size = new System.Drawing.Size(346, 24);
            this.rtActiveDatabaseOverWrite.TabIndex = 27;
            this.rtActiveDatabaseOverWrite.Text = "City of Examples (2007)";
            this.rtActiveDatabaseOverWrite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtActiveDatabaseOverWrite.Underline = false;
            this.rtActiveDatabaseOverWrite.UseMnemonic = false;
            // 
            // ckRestoreBankDatabase
            // 
            this.ckRestoreBankDatabase.AutoSize = true;
            this.ckRestoreBankDatabase.EditingControlDataGridView = null;
            this.ckRestoreBankDatabase.EditingControlFormattedValue = false;
            this.ckRestoreBankDatabase.EditingControlRowIndex = 0;
            this.ckRestoreBankDatabase.EditingControlValueChanged = false;
            this.ckRestoreBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckRestoreBankDatabase.Location = new System.Drawing.Point(162, 110);
            this.ckRestoreBankDatabase.Name = "ckRestoreBankDatabase";
            this.ckRestoreBankDatabase.ReadOnly = false;
            this.ckRestoreBankDatabase.Size = new System.Drawing.Size(140, 17);
            this.ckRestoreBankDatabase.TabIndex = 25;
            this.ckRestoreBankDatabase.Text = "Restore Bank Database";
            this.ckRestoreBankDatabase.UseVisualStyleBackColor = true;
            // 
            // rtBankDatabase
            // 
            this.rtBankDatabase.AssociatedLabel = null;
            this.rtBankDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.rtBankDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBankDatabase.ForeColor = System.Drawing.Color.Navy;
            this.rtBankDatabase.Location = new System.Drawing.Point(159, 92);
            this.rtBankDatabase.Name = "rtBankDatabase";
            this.rtBankDatabase.ReadOnly = false;
            this.rtBankDatabase.Size = new System.Drawing.Size(377, 14);
            this.rtBankDatabase.TabIndex = 24;
            this.rtBankDatabase.Text = "City of Examples (2007)";
            this.rtBankDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rtBankDatabase.Underline = false;
            this.rtBankDatabase.UseMnemonic = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = null;
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(27, 93);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.ReadOnly = false;
            this.bLabel2.RequiredField = false;
            this.bLabel2.Size = new System.Drawing.Size(123, 13);
            this.bLabel2.TabIndex = 23;
            this.bLabel2.Text = "Current Bank Database:";
            this.bLabel2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RestoreDatabaseWithBanks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(551, 469);
            this.Controls.Add(this.ckRestoreBankDatabase);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Controls.Add(this.lbActiveDatabase);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.gpDestination);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.rtBankDatabase);
            this.Controls.Add(this.btnBrowse);
            this.Name = "RestoreDatabaseWithBanks";
            this.Text = "Select Database";
            this.gpDestination.ResumeLayout(false);
            this.gpDestination.PerformLayout();
            this.groupBanksDatabase.ResumeLayout(false);
            this.groupBanksDatabase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
