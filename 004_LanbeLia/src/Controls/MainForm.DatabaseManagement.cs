/*
 * Menu and background-worker handlers on the main form that create, restore, copy and delete
 * databases, report restore progress, and reload the application after the active database
 * changes. A background worker restores a template database, optionally stamps and upgrades its
 * schema, and can also restore a separate banks database; it hands back success, message and name
 * as an object array. Two progress handlers share the _currentDB and _dbCount counters with that
 * worker: upload progress maps to the lower half of the dialog's bar and restore progress to the
 * upper half. UpdateAfterDatabaseChanges rebuilds views, menus and dates once the connection has
 * switched, and can roll the switch back. The help menu items open support tools, email, web pages
 * and the undo stack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Dialog.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.DataBase;
using MelveTor.ProgramLinking;
using MelveTor.Security.User;
using MelveTor.Settings;
using MelveTor.Tools;
using System.Text;
using LanbeLia.Database;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Base;
using System.ComponentModel;
using MelveTor.Exceptions;

namespace LanbeLia.Controls {
	public partial class MainForm : LanbeLia.Controls.Base.BRALANORUserControl, IMainForm {

		/// <summary>
		/// DoWork handler that expects e.Argument to be an eight-element array: target name,
		/// restore source, banks file, banks restore name, optional SchemaUpdateManager, stamp
		/// flag, and major and minor version numbers.
		/// </summary>
		private void dbToolsWorker_AddDB( object sender, System.ComponentModel.DoWorkEventArgs e ) {
			object[] arguments = (object[])e.Argument;
            string db = DataTools.ToType<string>( arguments[0] );
            string restoreDb = DataTools.ToType<string>( arguments[1] );
            string filename = DataTools.ToType<string>( arguments[2] );
			string restoreFilename = DataTools.ToType<string>( arguments[3] );
			SchemaUpdateManager manager = null;
			// A null manager skips the whole schema step after the restore, so a restore with no
			// schema work passes null in slot 4.
			if ( arguments[4] != null ) { manager = (SchemaUpdateManager)arguments[4]; }
			bool stampWithVersion = ObjectExtensions.ToType<bool>( arguments[5] );
            int majorVersion = ObjectExtensions.ToType<int>( arguments[6] );
            int minorVersion = ObjectExtensions.ToType<int>( arguments[7] );

			// A non-empty banks file means a second restore will run, so it is counted into
			// _dbCount, the divisor used by both progress handlers.
			if ( !String.IsNullOrEmpty( filename ) ) {
				_dbCount++;
			}

            var dbManager = new DatabaseManager();
            // Progress from the manager and from the upload callback feeds the shared dialog
            // through manager_PercentComplete and ftpClient_OnFileUploadDataSent.
            dbManager.PercentComplete += manager_PercentComplete;
            string strServer = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
            string strUser = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
            string strPass = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
            string strDataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;
            DatabaseType dbType = ApplicationGlobal.DatabaseSettings.DatabaseType;
            var appType = ApplicationGlobal.ApplicationConstants.ApplicationType;
            // The database name is left empty here because this connection targets the server, not
            // a particular database.
            var connectionInformation = new DatabaseConnectionInformation(dbType, appType, strServer, string.Empty, strUser, strPass, strDataFolder);

            // The restore source and target names are passed in the order the manager's restore
            // call takes them; its error code collects every later failure through
            // CombineErrorCode.
            var ec = dbManager.RestoreDatabaseViaServer(restoreDb, db, connectionInformation, ftpClient_OnFileUploadDataSent, manager_PercentComplete, false, ApplicationGlobal.ApplicationConstants.ApplicationType, true);
			// Schema work runs only after a successful restore, and only when a manager was
			// supplied and SkipSchemaUpdating is off.
			if ( ec.Success && manager != null && !SkipSchemaUpdating ) {
				// The schema manager is repointed at the restored database by building a
				// connection that names db.
				DatabaseConnectionInformation newDbConnection = new DatabaseConnectionInformation( dbType, appType, strServer, db, strUser, strPass, strDataFolder );
				manager.ConnectionInformation = newDbConnection;
				// An explicit version is stamped only when both numbers are set; -1 in either slot
				// falls back to the application's own version stamp in the else branch.
				if ( stampWithVersion && (majorVersion != -1) && (minorVersion != -1) ) {
					try {
						LorreviaProvider provider = LorreviaProviderFactory.GetProvider( newDbConnection.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType );
                        // The version row is overwritten before PerformSchemaChanges runs, so the
                        // manager upgrades starting from the stamped version rather than the
                        // template's.
                        DataTools.ExecuteNonQuery(manager.ConnectionInformation, "update DatabaseVersionInformation set majorVersion = " + majorVersion + ", minorVersion = " + minorVersion);
                        manager.PerformSchemaChanges();

                        // Each optional table is looked up in INFORMATION_SCHEMA for this catalog;
                        // when it exists, its MiscVersionInformation row is deleted and
                        // reinserted, so exactly one row per type remains. For example, a database
                        // with a Vendors table ends with a single 'Vendors' row at 0.17.
                        if (ObjectExtensions.ToType<int>( DataTools.ExecuteScalar(newDbConnection, "SELECT count(1) FROM INFORMATION_SCHEMA.TABLES WHERE (table_catalog = " + provider.DelimitValue( provider.GetFullDatabaseName(db )) + ") AND (table_name = " + provider.DelimitValue( "Vendors" ) + ")") ) > 0 ) {
							DataTools.ExecuteNonQuery( newDbConnection, "DELETE FROM MiscVersionInformation WHERE type = 'Vendors'" );
							DataTools.ExecuteNonQuery( newDbConnection, "INSERT INTO MiscVersionInformation (type, majorVersion, minorVersion) values( 'Vendors', 0, 17 )" );
						}

						if ( ObjectExtensions.ToType<int>( DataTools.ExecuteScalar( newDbConnection, "SELECT count(1) FROM INFORMATION_SCHEMA.TABLES WHERE (table_catalog = " + provider.DelimitValue( provider.GetFullDatabaseName( db ) ) + ") AND (table_name = " + provider.DelimitValue( "Banks" ) + ")" ) ) > 0 ) {
							DataTools.ExecuteNonQuery( newDbConnection, "DELETE FROM MiscVersionInformation WHERE type = 'Banks'" );
							DataTools.ExecuteNonQuery( newDbConnection, "INSERT INTO MiscVersionInformation (type, majorVersion, minorVersion) values( 'Banks', 0, 7 )" );
						}

						if ( ObjectExtensions.ToType<int>( DataTools.ExecuteScalar( newDbConnection, "SELECT count(1) FROM INFORMATION_SCHEMA.TABLES WHERE (table_catalog = " + provider.DelimitValue( provider.GetFullDatabaseName( db ) ) + ") AND (table_name = " + provider.DelimitValue( "EmailQueue" ) + ")" ) ) > 0 ) {
							DataTools.ExecuteNonQuery( newDbConnection, "DELETE FROM MiscVersionInformation WHERE type = 'EmailQueue'" );
							DataTools.ExecuteNonQuery( newDbConnection, "INSERT INTO MiscVersionInformation (type, majorVersion, minorVersion) values( 'EmailQueue', 0, 3 )" );
						}
					}
					catch ( Exception ex ) {
						// A failure anywhere in the stamping block is folded into ec rather than
						// thrown, so the worker still returns a result array and the banks restore
						// below still runs.
						ec.CombineErrorCode( ExceptionTools.GetErrorCode( ex, true ) );
					}
				}
				else {
					ec.CombineErrorCode( manager.StampWithApplicationDatabaseVersion() );
				}
			}

			// The banks database is restored only when the bank module lives in its own database,
			// the application supports linking to BankTrack, and a banks file was given.
			if ( ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && ExternalApplicationObjects.LinkedApplicationSupported( ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankTrack ) && !String.IsNullOrEmpty( filename ) ) {
				// Advancing _currentDB shifts later progress into the second slice of the bar,
				// e.g. from 0–49 into 50–99 when _dbCount is 2.
				_currentDB++;

                DatabaseConnectionInformation bankInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                strServer = bankInfo.ServerName;
                strUser = bankInfo.DatabaseUser;
                strPass = bankInfo.DatabasePassword;
                // The banks connection's own data folder is used when it has one; otherwise the
                // main connection's folder is reused.
                if (!string.IsNullOrEmpty(bankInfo.DataFolder))
                    strDataFolder = bankInfo.DataFolder;
                else
                    strDataFolder = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DataFolder;

                dbType = bankInfo.DBType;
                appType = ApplicationType.BankTrack;
                connectionInformation = new DatabaseConnectionInformation(dbType, appType, strServer, string.Empty, strUser, strPass, strDataFolder);
                // The banks restore result is merged into ec, so the overall success is false if
                // either restore failed.
                var ec3 = dbManager.RestoreDatabaseViaServer(filename, restoreFilename, connectionInformation, ftpClient_OnFileUploadDataSent, manager_PercentComplete, false, ApplicationType.BankTrack, true);
                ec.CombineErrorCode( ec3 );
			}

			// The caller reads this array as success, message and database name, in that order.
			e.Result = new object[] { ec.Success, ec.Message, db };
		}		

		/// <summary>
		/// Restore progress maps into the upper half of the dialog's bar. Each database gets an
		/// equal slice: with _dbCount 2, _currentDB 1 and e.Percent 40, percent is 50 + 20 = 70 and
		/// the bar shows 50 + 35 = 85.
		/// </summary>
		void manager_PercentComplete( object sender, PercentCompleteEventArgs e ) {
			int percent = _currentDB * 100 / _dbCount;
			percent += e.Percent / _dbCount;

			// Callers that close the dialog set the field to null, and this check then drops late
			// progress events.
			if ( databaseProgressDlg != null ) {
				databaseProgressDlg.UpdateProgress( 50 + (percent / 2) );
			}
		}

		/// <summary>
		/// Upload progress maps into the lower half of the bar using the same per-database slicing
		/// as manager_PercentComplete.
		/// </summary>
		void ftpClient_OnFileUploadDataSent(object sender, MelveTor.Tools.FtpEventArgs e)
		{
			// The division is done in double to avoid integer truncation to zero: 300 of 1200
			// bytes gives 25.
			int percent = (int) (((double) e.BytesTransferred/(double) e.TotalFileLength)*100);

			int adjPercent = _currentDB*100/_dbCount;
			adjPercent += percent/_dbCount;
			if (databaseProgressDlg != null)
			{
				// Continuing the 300-of-1200 example with _dbCount 2 and _currentDB 0, adjPercent
				// is 0 + 12 = 12 and the bar shows 6.
				databaseProgressDlg.UpdateProgress( adjPercent / 2);
			}
		}

		/// <summary>
		/// Each database menu action first lets the active screen save; a refused save cancels the
		/// action before settings are saved.
		/// </summary>
		private void tsiCopyDatabase_Click(object sender, EventArgs e) {
			if ( MainUserControl != null && !MainUserControl.RequestSave() ) {
				return;
			}

			SaveDatabaseSettings( false );

			// The permission check applies only when a user is logged in; with no user, the copy
			// proceeds unchecked.
			if ( ApplicationGlobal.User != null ) { 
				if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.Database.CopyDatabase, true ) ) { 
					return;
				}
			}

			// Views are hidden while the copy form is open, and UpdateAfterDatabaseChanges is what
			// shows them again.
			HideApplicationViews();

			using ( CopyDatabaseForm cdf = new CopyDatabaseForm( ApplicationGlobal.ApplicationDatabaseSettings.DbInfo ) ) {
				cdf.ShowDialog();
				// When the copy switched the active database, the full reload path runs; otherwise
				// only the views are restored.
				if ( cdf.ChangedActiveDB ) {
					UpdateAfterDatabaseChanges( true );
				}
				else {
					UpdateAfterDatabaseChanges( false );
				}
			}
		}

		private void tsiDeleteDatabase_Click( object sender, EventArgs e ) {
			if ( MainUserControl != null && !MainUserControl.RequestSave() ) {
				return;
			}

			SaveDatabaseSettings( false );

			if ( ApplicationGlobal.User != null ) {
				if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.Database.DeleteDatabase, true ) ) {
					return;
				}
			}

			// This handler does not reload views afterwards.
			using ( DeleteDatabase dd = new DeleteDatabase( ApplicationGlobal.ApplicationDatabaseSettings.DbInfo ) ) {
				dd.ShowDialog();
			}
		}

		/// <summary>
		/// Overload that passes an empty shared database group name to LoadApplicationViews.
		/// </summary>
		private void UpdateAfterDatabaseChanges( bool databaseChanged ) {
			UpdateAfterDatabaseChanges(databaseChanged, string.Empty );
		}

		/// <summary>
		/// Rebuilds the UI after a database switch. When the switch is declined during a schema
		/// prompt, the previous connection is restored; when the database version check fails, the
		/// program may exit.
		/// </summary>
		public void UpdateAfterDatabaseChanges(bool databaseChanged, string sharedDatabaseGroupName) {
			System.Windows.Forms.Application.DoEvents();


			// The old connections are captured before any reload, because they are needed to undo
			// the switch if the schema update is declined below.
			DatabaseConnectionInformation oldServerInformation = ApplicationGlobal.DatabaseSettings.AdminConnectionInformation;
			DatabaseConnectionInformation oldDatabaseInformation = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

			// These caches are rebuilt even when the database did not change.
			BuildToolbarImageLists();
			controlHeights.Clear();
			BToolTipManager.ClearToolTips();
			
			if ( !databaseChanged ) { ShowApplicationViews(); return; }
			
			// If server settings fail validation, the method returns here without reloading views
			// or reopening them.
			if ( !ValidateServerSettings() ) { return; }
			HandleAdminDatabaseSettingsChanged();

			SchemaChangesEventArgs args = new SchemaChangesEventArgs();

			bool needSchemaUpdate = false;
			// With SkipSchemaUpdating set, no check runs, needSchemaUpdate stays false and args
			// keeps its initial error codes.
			if (!SkipSchemaUpdating)
				needSchemaUpdate = _Startup.NeedSchemaChanges(args);
			
			if ( !args.ErrorCode.Success ) {
				// The check's error messages are joined with CRLF for the details pane of the
				// message box.
				StringBuilder builder = new StringBuilder();
				foreach ( ErrorMessage em in args.ErrorCode.Messages ) {
					if ( builder.Length > 0 ) {
						builder.Append( "\r\n" );
					}

					builder.Append( em.Message );
				}

				BMessageBoxWithDetails.Show( "An error occurred trying to check your database version the program must now exit.", "Database Update Error", builder.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error );

				bool continueExit = false;
				// Only a debugger session or an internal license can choose to carry on into a
				// database whose version check failed; every other user exits.
				if ( Debugger.IsAttached || (ApplicationGlobal.License != null && ApplicationGlobal.License.IsInternal()) ) {
					DialogResult ret = BMessageBox.ShowYesNoQuestion( "Since you are an internal/QA license user, do you want to continue into this database anyways?", "Question", false );
					if ( ret == DialogResult.Yes ) {
						continueExit = true;
					}
				}

				// Before quitting, the user is offered a download, which also requires the
				// DownloadLatestVersion permission.
				if ( !continueExit ) {
					string msg = "It appears that you're not running the latest version of the program.  It's recommended that you download/install the latest version of the program, and then verify your shared program folder location (Program Setup->Administration->Shared Program Folder).  It should be a set to a shared directory on your network, and all users of this program should be set to use this directory. \n\nWould you like to download the latest version of the program?";
					if ( DialogResult.Yes == BMessageBox.Show( msg, "Update?", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) && SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.ProgramSetup.DownloadLatestVersion, true ) ) {
						DoAutoDownload();
					}

					QuitProgram( false );
					return;
				}
			}
			else if ( !args.WarningErrorCode.Success ) {
				// Warnings are shown but do not stop the reload.
				LanbeLia.Tools.MiscTools.DisplayError( args.WarningErrorCode, false, false );
			}

			// Here PromptForSchemaChanges decides whether to go on; the outcome of the update
			// itself is not checked in this method.
			if ( needSchemaUpdate ) {
				bool updateDb = true;

				if ( needSchemaUpdate ) {
					updateDb = PromptForSchemaChanges( args );
				}

				// Declining restores the previous connection on the settings and on any logged-in
				// user, then reloads settings. This leaves the program on the database it was using
				// before the switch.
				if ( !updateDb ) {
					ApplicationGlobal.DatabaseSettings.SetApplicationDatabaseConnectionServerInformation( oldDatabaseInformation );
					if ( ApplicationGlobal.User != null ) {
						ApplicationGlobal.User.SetApplicationDatabase( oldServerInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, oldDatabaseInformation.DatabaseName );
					}
					_Startup.LoadApplicationDatabaseSettings();
					ShowApplicationViews();
					SetTitleBar();
					return;
				}
			}

			// From here the old views and navigation history are discarded before the new
			// database's views are built.
			_Startup.CleanupUserRecords();
			CloseApplicationViews();
			NavigationStackManager.Clear();
			SetTitleBar();

			DatabaseManager manager = new DatabaseManager();

			// Views, menus and application setup are loaded only when the new connection string
			// validates; otherwise the form is left with its views closed.
			if ( manager.ValidateConnectionString( ApplicationGlobal.DatabaseSettings.DatabaseType, ApplicationGlobal.DatabaseSettings.ConnectionString ) ) {
				LoadApplicationViews(sharedDatabaseGroupName);
				ReloadMenus();
				_Startup.SetupApplication();
				if ( _TableViewSubControl != null ) {
					_TableViewSubControl.UpdateTableViewLabel( this );
				}
			}

			// The background status checks and date resets run whether or not the views loaded.
			CheckSqlBackupServiceVersion();
			CheckJournalEntryPostingStatus();
			CheckEmailQueueStatus();
			
			// Both the interest date and the posting date reset to today in both the application
			// and user settings, so nothing carries over from the previous database.
			_CurrentInterestDate = DateTime.Now.Date;
			ApplicationGlobal.ApplicationDatabaseSettings.InterestDate = CurrentInterestDate;
			ApplicationGlobal.UserDatabaseSettings.InterestDate = CurrentInterestDate;
			UpdateInterestDateDisplay();
			_CurrentSelectedDate = DateTime.Now.Date;
			ApplicationGlobal.ApplicationDatabaseSettings.CurrentDate = CurrentSelectedDate;
			ApplicationGlobal.UserDatabaseSettings.CurrentDate = CurrentSelectedDate;
			UpdatePostingDateDisplay();

			// Enable/Disable Update Manager Button
            EnableUpdateManagerBtn();
            EnableSupportCommunityBtn();
		}

		private void technicalSupportToolStripMenuItem_Click( object sender, EventArgs e ) {
			if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.HelpMenu.TechSupportUtils, true ) ) {
				return;
			}

			// Data is refreshed before and after the utility, since the utility may change records
			// the current screen shows.
			RefreshMainUserControlData();
			Startup.ShowTechnicalSupportUtility();
			RefreshMainUserControlData();
		}

		/// <summary>
		/// Opens a fixed web address through the shell; any exception is turned into a message box.
		/// </summary>
		private void customerSurveyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
                System.Diagnostics.Process.Start("https://www.surveymonkey.com/r/Products_Services_Evaluation_2022");
			}
			catch
			{
				BMessageBox.Show("Could not open web browser", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void requestPhoneSupportToolStripMenuItem_Click( object sender, EventArgs e ) {
			if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.HelpMenu.RequestHelp, true ) ) {
				return;
			}

			try {
				DoRequestHelp();
			}
			catch ( Exception ex ) {
				BMessageBoxWithDetails.ShowError( "An error occurred while attempting to submit help request", ex );
			}
		}

		/// <summary>
		/// Builds a support email subject from the application name, licensee and version-date
		/// string, and hands a mailto address to the shell.
		/// </summary>
		private void requestEmailSupporToolStripMenuItem_Click( object sender, EventArgs e ) {
			try {
				string subject = String.Format( "{0} .NET Support Inquiry - {1} (v.{2})", ApplicationTypeStrings.GetString( ApplicationGlobal.ApplicationConstants.ApplicationType ), ApplicationGlobal.License.LicensedTo, LanbeLia.Tools.MiscTools.GetApplicationVersionDateString() );
				// Spaces and other characters are escaped so the subject survives as part of the
				// mailto URI.
				subject = Uri.EscapeUriString( subject );
				System.Diagnostics.Process.Start( "mailto:" + ApplicationGlobal.ApplicationConstants.SupportEmail + "?Subject=" + subject );
			}
			catch {
				BMessageBox.Show( "Could not open email client", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		private void DoRequestHelp() {
			using ( RequestHelpForm rhf = new RequestHelpForm() ) {
				rhf.ShowDialog();
			}
		}

		/// <summary>
		/// After the mode is toggled, the View menu's Full Screen item is found by its text and its
		/// check mark synced. "Vie&amp;w" includes the mnemonic ampersand, so a text change on
		/// either item stops the sync.
		/// </summary>
		private void fullScreenToolStripMenuItem_Click( object sender, EventArgs e ) {
			FullScreenMode = !FullScreenMode;

			foreach ( ToolStripItem item in mainMenu.Items ) {
				if ( item.Text.Equals( "Vie&w" ) ) {
					ToolStripMenuItem menu = (ToolStripMenuItem)item;
					foreach ( ToolStripItem subitem in menu.DropDownItems ) {
						if ( subitem.Text == "Full Screen" ) {
							ToolStripMenuItem smenu = (ToolStripMenuItem)subitem;
							smenu.Checked = FullScreenMode;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Current edits are saved before the linking dialog opens, the same way the database
		/// actions do it.
		/// </summary>
		private void programLinkSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if ( MainUserControl != null && !MainUserControl.RequestSave() ) {
				return;
			}

			SaveDatabaseSettings( false );

			ShowApplicationLinkingDialog();
		}

		private void Undo_Click( object sender, EventArgs e ) {
			if ( MainUserControl != null && !MainUserControl.RequestSave() ) {
				return;
			}

			// The command's name is read before PopRunCommand removes it from the stack, so the
			// failure message can still name it.
			string undoName = ApplicationGlobal.UndoManager.PeekCommand().DisplayName;
			if ( !ApplicationGlobal.UndoManager.PopRunCommand() ) {
				BMessageBox.Show( "Undo " + undoName + " failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
			else {
				// CheckAddUndo runs only after a successful undo; the screen is refreshed either
				// way.
				CheckAddUndo();
			}

			RefreshMainUserControlData();
		}

		/// <summary>
		/// Requires the RemoteAssistance permission, then opens a fixed web page; failure to start
		/// the browser shows an error.
		/// </summary>
		private void remoteAssistanceToolStripMenuItem_Click( object sender, EventArgs e ) {
			if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.HelpMenu.RemoteAssistance, true ) ) {
				return;
			}

			try {
                System.Diagnostics.Process.Start("https://www.vendor-support.example/resources/remote-assistance/");
			}
			catch {
				BMessageBox.Show( "Could not open web browser", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Creates a banks database from the BLANKBANK.ZIP template through a progress dialog, then
		/// offers to make it the current banks database.
		/// </summary>
		private void tsiNewBanksDatabase_Click(object sender, EventArgs e) {
			if ( MainUserControl != null && !MainUserControl.RequestSave() ) {
				return;
			}

			SaveDatabaseSettings( false );

			if ( ApplicationGlobal.User != null ) {
				if ( !SecurityManager.HasAccess( MelveTor.Security.User.SecurityCategories.Database.AddDatabase, true ) ) {
					return;
				}
			}

			LorreviaProvider provider = LorreviaProviderFactory.GetProvider( ApplicationGlobal.DatabaseSettings.ConnectionInformation.DBType, ApplicationGlobal.ApplicationConstants.ApplicationType );
			string dbName = String.Empty;

			string server;
			string user;
			string password;

			// The names in use are listed from the banks server when the bank module is a separate
			// database, otherwise from the main server, so the duplicate check targets the server
			// that will hold the new database.
			if (ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, ApplicationType.BankTrack))
			{
				var bankInfo = ExternalApplicationObjects.GetBankConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);
                server = bankInfo.ServerName;
                user = bankInfo.DatabaseUser;
                password = bankInfo.DatabasePassword;
			}
			else
			{
                server = ApplicationGlobal.DatabaseSettings.ConnectionInformation.ServerName;
                user = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabaseUser;
                password = ApplicationGlobal.DatabaseSettings.ConnectionInformation.DatabasePassword;
			}

			// The loop repeats until a usable name is entered; `continue` re-shows the prompt,
			// `break` leaves the loop to create the database, and cancelling reaches `return`.
			while ( true ) {
				using ( GetValue gv = new GetValue( "Enter a name for the new Banks Database", typeof( String ) ) ) {
					gv.Text = "New Banks Database";
					gv.MaxLength = DatabaseManager.MAX_DBNAME_LENGTH;

					gv.ShowDialog();

					System.Windows.Forms.Application.DoEvents();


					if ( gv.DialogResult == DialogResult.OK ) {
						dbName = gv.Value.ToString().Trim();
						if ( String.IsNullOrEmpty( dbName ) ) {
							BMessageBox.Show( "You must specify a new bank database name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
							continue;
						}

						// The name is title-cased before the duplicate check, so the comparison
						// uses the name that will actually be created.
						dbName = StringTools.ToTitleCase( dbName );
                        List<string> databases = provider.ListDatabases(server, user, password);
						if ( databases.Contains( dbName ) ) {
							BMessageBox.Show( "The Database '" + dbName + "' already exists.  Please enter a different name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
							continue;
						}
						break;
					}
				}
				// Only a cancelled or closed prompt reaches this return.
				return;
			}

			string dbFile = String.Empty;
			dbFile = Application.StartupPath;
			// A trailing backslash is added only when missing, so "C:\App" and "C:\App\" both
			// yield "C:\App\BLANKBANK.ZIP".
			if ( dbFile.LastIndexOf( '\\' ) != (dbFile.Length - 1) ) { dbFile += "\\"; }
			dbFile += "BLANKBANK.ZIP";

			if ( !File.Exists( dbFile ) ) {
				if ( DialogResult.No == BMessageBox.Show( "Unable to locate template banks database file '" + dbFile + "'.\nWould you like to specify it's new location?", "Unable to Locate Blank Banks Database", MessageBoxButtons.YesNo, MessageBoxIcon.Error ) ) {
					return;
				}
			
				// The picker keeps reopening until an existing file is chosen or the user confirms
				// cancellation.
				while ( true ) {
					using ( OpenFileDialog ofd = new OpenFileDialog() ) {
						ofd.Title = "Locate BLANKBANK.zip";
						ofd.RestoreDirectory = true;
						ofd.Filter = "Zip Files (*.zip)|*.zip";
                        // The picker starts in the startup folder when that folder exists.
                        if (Directory.Exists(dbFile.Substring(0, dbFile.LastIndexOf('\\') + 1)))
                            ofd.InitialDirectory = dbFile.Substring( 0, dbFile.LastIndexOf('\\')+1 );

						if ( ofd.ShowDialog() == DialogResult.Cancel ) {
							if ( DialogResult.Yes == BMessageBox.Show( "Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) ) {
								return;
							}
						}

						if ( File.Exists( ofd.FileName ) ) {
							dbFile = ofd.FileName;
							break;
						}
						else {
							if ( DialogResult.Yes == BMessageBox.Show( "Are you sure you want to cancel the database creation?", "Cancel Database Creation", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) ) {
								return;
							}
						}
					}
				}
			}

			// The chosen template path and name become the worker's argument array; the marquee
			// style shows activity without a percentage.
			databaseProgressDlg = new ProgressDialog( "Creating New Banks Database...", "Creating New Banks Database", new object[] { dbFile, dbName } );
			databaseProgressDlg.Style = ProgressBarStyle.Marquee;
			databaseProgressDlg.BackgroundWorker.DoWork += dbToolsWorker_AddBanksDB;
			databaseProgressDlg.ShowDialog();

			// The result is read after ShowDialog returns, when the worker has finished.
			object[] result = (object[])databaseProgressDlg.ProgressObject.ProgressWorkerResult;
			// Nulling the field after disposal makes the progress handlers ignore any late events.
			databaseProgressDlg.Dispose();
			databaseProgressDlg = null;

			bool success = DataTools.ToType<bool>( result[0] );
			string msg = DataTools.ToType<string>( result[1] );
			string newDb = DataTools.ToType<string>( result[2] );
			// A non-empty returned name is what separates the offer to switch from the plain
			// success message below.
			newDb = newDb.Trim();

			if ( success && !String.IsNullOrEmpty( newDb ) ) {
				DialogResult ret = BMessageBox.Show( "Banks Database '" + dbName + "' created successfully.\n\nWould you like to set '" + newDb + "' as your current banks database?", "Add New Banks Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
				if ( ret == DialogResult.Yes ) {
					DatabaseConnectionInformation connectionInfo = ExternalApplicationObjects.GetBankConnectionInfo( ApplicationGlobal.ApplicationDatabaseSettings );
					if ( String.IsNullOrEmpty( dbName ) && connectionInfo != null ) { dbName = connectionInfo.DatabaseName; }

					DatabaseConnectionInformation current = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
					DatabaseConnectionInformation gl = ExternalApplicationObjects.GetGLConnectionInfo( ApplicationGlobal.ApplicationDatabaseSettings );
					DatabaseConnectionInformation dbInfo;
					// The new connection copies the existing banks connection when there is one,
					// otherwise the GL connection, otherwise the current application database,
					// each with dbName as the database.
					if ( connectionInfo != null ) {
						dbInfo = new DatabaseConnectionInformation( connectionInfo.DBType, connectionInfo.ApplicationType, connectionInfo.ServerName,
                                                                    dbName, connectionInfo.DatabaseUser, connectionInfo.DatabasePassword, connectionInfo.DataFolder );
					}
					else if ( gl != null ) {
						dbInfo = new DatabaseConnectionInformation( gl.DBType, ApplicationType.BankTrack, gl.ServerName, dbName, gl.DatabaseUser,
                                                                    gl.DatabasePassword, gl.DataFolder );
					}
					else {
						dbInfo = new DatabaseConnectionInformation( current.DBType, ApplicationType.BankTrack, current.ServerName, dbName, current.DatabaseUser,
                                                                    current.DatabasePassword, current.DataFolder );
					}

					// The new database is registered as the shared BankTrack database of the
					// current application database, using the admin connection.
					ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabaseForApplication( ApplicationType.BankTrack, dbInfo, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, true );
				}
			}
			else {
				// Success with no returned name gets a plain message; a failure shows the worker's
				// message as details, naming the database only when a name came back.
				if ( success ) {
					BMessageBox.Show( "Bank Database created successfully." );
					return;
				}
				else if ( !String.IsNullOrEmpty( newDb ) ) {
					BMessageBoxWithDetails.Show( "Could not create Banks database: " + dbName, "Error", msg, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
				else {
					BMessageBoxWithDetails.Show( "Could not create Banksdatabase", "Error", msg, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
	}
}
