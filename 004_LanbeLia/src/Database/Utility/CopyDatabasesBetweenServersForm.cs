/*
 * Copies selected application databases from one SQL Server to another and then points the copies
 * at a shared database group. When the source connection control reports a connection, the group
 * list is read from the source's Admin database, and choosing a group fills the grid with one row
 * per application database. Pressing OK runs these steps in order: it checks the inputs, then
 * copies each checked database on a progress dialog's background worker (SMO scripts the schema
 * and SqlBulkCopy moves the data), then writes the group details into the destination's Admin
 * database, and last rewrites each copy's settings XML with the group name. The constructor
 * suspends events on the global settings and user, and OnClosing resumes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Licensing;
using MelveTor.Settings;
using MelveTor.Threading;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.SharedDataBaseGroups;
using MelveTor.Data;
using MelveTor.DataSets;

namespace LanbeLia.Database.Utility
{
	/// <summary>
	/// Owns two DatabaseSelectionControl instances, dbcCopyFrom for the source and dbcCopyTo for
	/// the destination, plus the grid. The grid is bound to _tableApps, which carries the user's
	/// choices from the grid to the copy, group-update and settings-rewrite steps.
	/// </summary>
	public class CopyDatabasesBetweenServersForm : LanbeLia.Dialog.Base.BRALANORForm
	{
		#region Constructors
		/// <summary>
		/// Passes DatabaseErrorType.None, so the parameterless form gets the same control setup and
		/// event wiring as the main constructor.
		/// </summary>
		public CopyDatabasesBetweenServersForm()
			: this(DatabaseErrorType.None) { }
		#endregion

		#region Local Variables
		/// <summary>
		/// These local flags are ORed with each control's own DatabaseChanged in the properties
		/// below. A cancel resets them to false.
		/// </summary>
		bool _DatabaseChanged = false;
		bool _AdminDatabaseChanged = false;
		private DatabaseErrorType dbErrorType;

		/// <summary>
		/// Rebuilt from scratch by every UpdateDatabaseGrid call. UpdateGroup and
		/// UpdateSharedDatabaseGroups iterate it after the copy, reading its applicationType,
		/// databaseNameNew and restoreDatabase columns.
		/// </summary>
		private DataTable _tableApps = null;

		/// <summary>
		/// Replaced on every LoadGroupInfoFromDB call. After UpdateGroup it holds the destination
		/// server's groups, and SaveSharedDatabaseGroup saves exactly that instance, so those two
		/// calls must stay in that order.
		/// </summary>
		private SharedDBGroupsManager sharedDBGroupsManager;

		/// <summary>
		/// Assigned inside CopyDatabasesBetweenServers so that CopyDatabases, running on the worker
		/// thread, can record an error Result and ErrorCode on the dialog.
		/// </summary>
		private Dialog.Common.ProgressDialog progressDialogCopy;

		/// <summary>
		/// Keys are lower-cased group names. When two non-deleted rows differ only in case, the
		/// first one read wins.
		/// </summary>
		Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow> dictSharedDBGroups = new Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow>();

		#endregion

		#region Properties
		public bool DatabaseChanged
		{
			// True if either the local flag or the source control's flag is set. The setter only
			// touches the local flag, so setting false cannot hide a change the control itself
			// reports.
			get { return _DatabaseChanged || dbcCopyFrom.DatabaseChanged; }
			set { if (value == _DatabaseChanged) return; _DatabaseChanged = value; }
		}
		public bool AdminDatabaseChanged
		{
			// Same pattern as DatabaseChanged, but combined with the destination control's flag.
			get { return _AdminDatabaseChanged || dbcCopyTo.DatabaseChanged; }
			set { if (value == _AdminDatabaseChanged) return; _AdminDatabaseChanged = value; }
		}
		#endregion

		#region Constructors
		public CopyDatabasesBetweenServersForm(DatabaseErrorType dbErrorType)
			: base(true)
		{
			// Must run first: SetFields and the subscriptions below dereference dbcCopyFrom,
			// dbcCopyTo and the other designer controls.
			InitializeComponent();

			this.dbErrorType = dbErrorType;

			// Pairs with ResumeEvents at the end of OnClosing. Any close that OnClosing does not
			// cancel resumes both objects.
			ApplicationGlobal.DatabaseSettings.SuspendEvents();
			ApplicationGlobal.User.SuspendEvents();

			// Runs before any handler below is attached, so events raised while SetInitialValues
			// fills the controls do not reach this form's handlers.
			SetFields();

			// Both controls share this one handler, so either control's connect sequence can
			// enable or disable the OK button.
			dbcCopyFrom.DisableControlsForConnect += OnDisableControlsForConnect;
			dbcCopyTo.DisableControlsForConnect += OnDisableControlsForConnect;

			// Only the source control's connection status reloads the group list and grid.
			// Connecting or disconnecting the destination leaves them unchanged.
			dbcCopyFrom.ConnectedStatusChanged += dbcCopyFrom_ConnectedStatusChanged;

			// commit control data handler...
			this.CommitControlData += CopyDatabasesBetweenServersForm_CommitControlData;

			// subscribe to the ok cancel box event handler...
			okCancel1.OkClicked += okCancel1_OkClicked;

			#region Subscribe to Grid Buttons
			llClearSelections.LinkClicked += llClearSelections_LinkClicked;
			llSelectAll.LinkClicked += llSelectAll_LinkClicked;
			#endregion
		}

		#endregion

		#region llSelectAll_LinkClicked
		/// <summary>
		/// Writes 1 into every row's short restoreDatabase column. Refresh repaints the grid
		/// because the values were changed on the DataRows, not through the grid cells. It does
		/// nothing before any group table has been bound.
		/// </summary>
		private void llSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (gridApplications.BoundDataTable == null) return;
			foreach (DataRow row in gridApplications.BoundDataTable.Rows)
			{
				row["restoreDatabase"] = 1;
			}
			gridApplications.Refresh();
		}
		#endregion

		#region llClearSelections_LinkClicked
		/// <summary>
		/// Mirror of Select All: writes 0 into every row. OkToCloseAndSave will then refuse to
		/// continue until at least one row is checked again.
		/// </summary>
		private void llClearSelections_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (gridApplications.BoundDataTable == null) return;
			foreach (DataRow row in gridApplications.BoundDataTable.Rows)
			{
				row["restoreDatabase"] = 0;
			}
			gridApplications.Refresh();
		}
		#endregion

		#region okCancel1_OkClicked
		/// <summary>
		/// DialogResult is set to None first, so any early return below leaves the dialog open.
		/// Databases are copied before any group data is written, so a failed copy leaves the
		/// destination Admin tables untouched. A failure after the copy leaves the copied databases
		/// in place on the destination.
		/// </summary>
		void okCancel1_OkClicked(object sender, EventArgs e)
		{
			// check for validation
			this.DialogResult = DialogResult.None;

			// Shows a balloon over the OK buttons and returns false when a connection is missing,
			// both sides name the same server, or no row is checked.
			if (!OkToCloseAndSave()) return;
			// perform the actual copy
			if (!CopyDatabasesBetweenServers(this.dbcCopyFrom, this.dbcCopyTo)) return;

			// save the shared database group (along with data)
			string groupName = comboSharedDatabaseGroupNames.Items[comboSharedDatabaseGroupNames.SelectedIndex].ToString();
			// UpdateGroup reloads the groups from the destination server. The name picked from the
			// source list is therefore looked up case-insensitively on the destination and created
			// there if it is absent.
			UpdateGroup(groupName);
			// SaveSharedDatabaseGroup shows its own error and returns false when saving fails,
			// leaving the dialog open.
			if (!SaveSharedDatabaseGroup()) return;

			// now update the settings of the copied databases
			UpdateSharedDatabaseGroups(groupName);

			// Set only after every step has run. OnClosing then repeats OkToCloseAndSave before
			// allowing the close.
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region CopyDatabasesBetweenServersForm_CommitControlData
		/// <summary>
		/// The early return skips values that did not change. Re-committing the same group
		/// therefore does not rebuild the grid, which would discard the user's checkbox and
		/// new-name edits.
		/// </summary>
		void CopyDatabasesBetweenServersForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			// shortcut do we need to continue?
			if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control))) return;

			// Only the group combo triggers work here. Other committed controls are ignored by
			// this handler.
			if (control == comboSharedDatabaseGroupNames)
			{
				UpdateDatabaseGrid();
			}
		}
		#endregion

		#region dbcCopyFrom_ConnectedStatusChanged
		/// <summary>
		/// On disconnect the rows are cleared but the table stays bound. On connect the combo is
		/// refilled from the source Admin database, with the application's current group
		/// preselected, and the grid is rebuilt for the selected group.
		/// </summary>
		void dbcCopyFrom_ConnectedStatusChanged(bool connected)
		{
			if (!connected)
			{
				// Clear the applications and database names
				if (gridApplications.BoundDataTable != null) gridApplications.BoundDataTable.Clear();
			}
			else
			{
				// FillSharedDBGroupsDropDown selects NONE when this name is null or empty, and
				// falls back to the first item when the name matches nothing.
				FillSharedDBGroupsDropDown(ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName);
				UpdateDatabaseGrid();
			}
		}
		#endregion

		#region UpdateDatabaseGrid
		/// <summary>
		/// Builds a new table on every call, so earlier checkbox and name edits are lost. Rows are
		/// ordered by application display name, and every row starts checked with the new name
		/// equal to the original name.
		/// </summary>
		private void UpdateDatabaseGrid()
		{
			// The Application and DatabaseName columns are made read-only. Only the checkbox and
			// the new database name remain editable by the user.
			Application.DataPropertyName = "applicationString";
			DatabaseName.ReadOnly = true;
			Application.ReadOnly = true;
			_tableApps = new DataTable();
			_tableApps.Columns.Add("applicationString", typeof(string));
			_tableApps.Columns.Add("applicationType", typeof(int));
			_tableApps.Columns.Add("databaseName", typeof(string));
			_tableApps.Columns.Add("databaseNameNew", typeof(string));
			// Stored as short. Select All and Clear write 1 and 0, OkToCloseAndSave reads the
			// value as int, and the later steps read it as bool.
			_tableApps.Columns.Add("restoreDatabase", typeof(short));

			_tableApps.Clear();

			// update the grid data source
			gridApplications.UpdateDataBindings(_tableApps);

			// attempt to load up the settings for the current group
			string groupName = comboSharedDatabaseGroupNames.Items[comboSharedDatabaseGroupNames.SelectedIndex].ToString();
			SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDatabaseGroup = null;
			// The lookup uses the lower-cased name to match the dictionary keys. A group the
			// source Admin database does not know leaves the grid bound to an empty table.
			if (!string.IsNullOrEmpty(groupName) && dictSharedDBGroups.ContainsKey(groupName.ToLower()))
			{
				sharedDatabaseGroup = dictSharedDBGroups[groupName.ToLower()];
			}
			// if we didn't find the shared database group we can't do much.  We might as well exit
			if (sharedDatabaseGroup == null) return;

			// put together a sorted list of applications with user defined names...
			SortedList<string, int> sortedApplications = new SortedList<string, int>();
			// The first pass collects the application values to show, keyed and sorted by their
			// display string. SortedList.Add throws ArgumentException if two detail rows produce
			// the same display string.
			foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow databaseGroupDetailsRow in sharedDatabaseGroup.GetSharedDatabaseGroupDetailsRows())
			{
				// we no longer need to copy the admin database since there's no longer a user table there..
				if (databaseGroupDetailsRow.application == (short)ApplicationType.Administration) continue;
				// The second loop below repeats this same exclusion list, so both lists must be
				// changed together.
				if (databaseGroupDetailsRow.application == (short)ApplicationType.applicationUpdate) continue;
				if (databaseGroupDetailsRow.application == (short)ApplicationType.reportDevelopment) continue;
				if (databaseGroupDetailsRow.application == (short)ApplicationType.USACEBenefitAssessment) continue;
				if (databaseGroupDetailsRow.application == (short)ApplicationType.marketingPromotionalExpense) continue;
				// the easiest way to do this is simply to add it to the sorted list...
				sortedApplications.Add(ApplicationTypeStrings.GetString((ApplicationType)databaseGroupDetailsRow.application), databaseGroupDetailsRow.application);
			}
			// we need to skip the admin database because admin should have nothing to do with this design...
			foreach (int application in sortedApplications.Values)
			{
				// For each application in display-name order, the second loop finds the first
				// details row with that application. For example, detail rows whose names sort as
				// C, A, B produce grid rows in the order A, B, C.
				SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDatabaseGroupDetails = null;
				foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow databaseGroupDetailsRow in sharedDatabaseGroup.GetSharedDatabaseGroupDetailsRows())
				{
					if (databaseGroupDetailsRow.application == application)
					{
						sharedDatabaseGroupDetails = databaseGroupDetailsRow;
						break;
					}
				}
				if (sharedDatabaseGroupDetails == null) continue;
				if (sharedDatabaseGroupDetails.application == (short)ApplicationType.Administration) continue;
				if (sharedDatabaseGroupDetails.application == (short)ApplicationType.applicationUpdate) continue;
				if (sharedDatabaseGroupDetails.application == (short)ApplicationType.reportDevelopment) continue;
				if (sharedDatabaseGroupDetails.application == (short)ApplicationType.USACEBenefitAssessment) continue;
				if (sharedDatabaseGroupDetails.application == (short)ApplicationType.marketingPromotionalExpense) continue;
				// get the database from the shared group details row
				// create a new table row and set the data
				DataRow newRow = _tableApps.NewRow();
				newRow["applicationString"] = ApplicationTypeStrings.GetString((ApplicationType)application);
				newRow["applicationType"] = application;
				newRow["databaseName"] = sharedDatabaseGroupDetails.databaseName;
				// Both columns start from the stored name, without the "D" plus type-number
				// prefix. CopyDatabases adds that prefix when it builds the real database names.
				newRow["databaseNameNew"] = sharedDatabaseGroupDetails.databaseName;
				newRow["restoreDatabase"] = 1;

				// add the new row
				_tableApps.Rows.Add(newRow);
			}

			// set the current cell
			if (gridApplications.Rows.Count > 0)
			{
				// Any exception from setting the first cell current is swallowed, so populating
				// the grid still counts as complete.
				try
				{
					gridApplications.CurrentCell = gridApplications[0, 0];
				}
				catch (Exception)
				{
				}
			}
		}
		#endregion

		#region OnDisableControlsForConnect
		/// <summary>
		/// The value the controls raise is passed straight to the OK button's enabled state.
		/// </summary>
		void OnDisableControlsForConnect(bool enable)
		{
			okCancel1.OkEnabled = enable;
		}
		#endregion

		#region SetFields
		/// <summary>
		/// Sets the initial connection information for both servers
		/// </summary>
		private void SetFields()
		{
			// Chooses preset server pairs. If the current application server name contains a
			// particular host, the source becomes that server's Admin database with the current
			// credentials. The destination becomes a fixed named instance with the DbDefaultTools
			// credentials, and its data folder is queried from that instance first.
			if (ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName.ToLower().Contains("sqlhost-a.example"))
			{
				var serverInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
				var databaseConnectionInformation = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, serverInfo.ServerName, "Admin", serverInfo.DatabaseUser, serverInfo.DatabasePassword, serverInfo.DataFolder);
				dbcCopyFrom.SetInitialValues(databaseConnectionInformation);
				// now setup the new server
				var dataFolder = DataTools.GetDefaultMSSQLDataFolder("sqlhost-b.example\\INSTANCE12", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP());
				dbcCopyTo.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, "sqlhost-b.example\\INSTANCE12", "Admin", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP(), dataFolder));
			}
			else
			{
				// For the listed application types, or for a development license on specific
				// machines, both sides get fixed servers with the default credentials and the
				// admin data folder.
				if (ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.BondAccounting
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.ReportWriterOffline
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.ReportWriter
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.costAccounting
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.GeneralLedger
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.CPMS
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.RealEstate
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.interagencyAgreements
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.USACEBenefitAssessment
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.marketingPromotionalExpense
					|| ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.None
					|| (ApplicationGlobal.License != null && ApplicationGlobal.License.LicenseType == LicenseType.Development
						&& (Environment.MachineName.ToLower().Contains("DevPcA".ToLower()) || (Environment.MachineName.ToLower().Contains("DevPcB".ToLower())))))
				{
					dbcCopyFrom.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign,
						"sqlhost-c.example\\INSTANCE", "Admin", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP(), ApplicationGlobal.AdministrationSettings.DbInfo.DataFolder));
					dbcCopyTo.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign,
						"sqlhost-d.example", "Admin", DbDefaultTools.DefaultN(), DbDefaultTools.DefaultP(), ApplicationGlobal.AdministrationSettings.DbInfo.DataFolder));
				}
				else if (ApplicationGlobal.DatabaseSettings != null)
				{
					// Here only the source control is set: from the admin connection information
					// when the user has a dbAssign database name, otherwise from blank connection
					// values. When DatabaseSettings is null, neither control is set.
					if (ApplicationGlobal.User.DatabaseName.ContainsKey(ApplicationType.dbAssign))
					{
						dbcCopyFrom.SetInitialValues(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
					}
					else
					{
						dbcCopyFrom.SetInitialValues(new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign,
							"", "", "", "", ""));
					}
				}
			}
		}
		#endregion

		#region OkToCloseAndSave
		/// <summary>
		/// The checks run in this order, and the first one that fails shows its message and stops.
		/// The server comparison is an exact string comparison, so the same server written with
		/// different case or another alias passes. It reads BoundDataTable and does not check it
		/// for null.
		/// </summary>
		bool OkToCloseAndSave()
		{
			if (!dbcCopyFrom.Connected || !dbcCopyTo.Connected)
			{
				string displayMessage = string.Empty;
				if (!dbcCopyTo.Connected && !dbcCopyFrom.Connected)
					displayMessage = "You must connect to both a server to copy databases from" + 
						" and a server to copy bases to.";
				else if (!dbcCopyFrom.Connected)
				{
					displayMessage = "You must connect to a server to copy databases from.";
				}
				else
				{
					displayMessage = "You must connect to a server to copy databses to.";
				}
				BalloonTip balloonTip = BalloonTip.GetBallonTip();
				balloonTip.Format(okCancel1, BalloonTipType.MessageBalloon, "Error", displayMessage,
					BalloonAlignment.BottomMiddle, BalloonTipIcon.Error);
				balloonTip.Show();
				return false;
			}

			// make sure we aren't copying onto the same server...
			if (dbcCopyFrom.DatabaseServer == dbcCopyTo.DatabaseServer)
			{
				BalloonTip.Show(okCancel1, "Error", "You cannot copy databases to the same server you're copying from.");
				return false;
			}

			// make sure at least one database is selected
			int restoreDatabaseCount = 0;
			foreach (DataRow row in gridApplications.BoundDataTable.Rows)
			{
				// Counts rows whose short value converts to 1. A table with no rows, or none
				// checked, gives 0 and blocks the copy.
				if (DataTools.ToType<int>(row["restoreDatabase"]) == 1) restoreDatabaseCount++;
			}
			if (restoreDatabaseCount == 0)
			{
				BalloonTip.Show(okCancel1, "Error", "You must select at least one database to copy.");
				return false;
			}
			return true;
		}
		#endregion

		#region OnLoad
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
		#endregion

		#region OnClosing
		/// <summary>
		/// On form closing
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// A DialogResult of OK is validated again. Setting e.Cancel and returning skips the
			// event resume below, which is consistent because the form stays open.
			base.OnClosing(e);

			if (DialogResult == DialogResult.OK)
			{
				if (!OkToCloseAndSave())
				{
					e.Cancel = true;
					return;
				}
			}
			else
			{
				// user cancelled
				// reset the initial connection information
				dbcCopyFrom.ResetInitialValues();
				dbcCopyTo.ResetInitialValues();

				AdminDatabaseChanged = false;
				this.DatabaseChanged = false;
			}
			// ensure the balloon tip is closed
			var balloonTip = BalloonTip.GetBallonTip();
			// The balloon tip comes from BalloonTip.GetBallonTip, so it may still be showing after
			// the dialog goes away. Hiding it here covers every close that is not cancelled.
			balloonTip.Hide();

			// Pairs with the SuspendEvents calls in the constructor.
			ApplicationGlobal.DatabaseSettings.ResumeEvents();
			ApplicationGlobal.User.ResumeEvents();
		}
		#endregion

		#region FillSharedDBGroupsDropDown
		/// <summary>
		/// Reads the groups from the source server and lists them in sorted order without the
		/// default group. The default group is then inserted at the top, and NONE above it. For
		/// example, groups Beta, Alpha and the default group give the order NONE, default, Alpha,
		/// Beta.
		/// </summary>
		private void FillSharedDBGroupsDropDown(string selectedItemText)
		{
			// loads shared db group info from database
			LoadGroupInfoFromDB(true);

			comboSharedDatabaseGroupNames.Items.Clear();

			int itemToSelect = 0;

			SortedList<string, string> sortedList = new SortedList<string, string>();
			foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDBGroupNameRow in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
			{
				// skip deleted groups...
				if (sharedDBGroupNameRow.RowState == DataRowState.Deleted) continue;
				string sharedDBGroupName = sharedDBGroupNameRow.sharedDBGroupName;
				// The names are compared with SortedList's default comparer, so names differing
				// only in case both stay. The ContainsKey check prevents Add from throwing on an
				// exact duplicate.
				if (!sortedList.ContainsKey(sharedDBGroupName))
					sortedList.Add(sharedDBGroupName, sharedDBGroupName);
			}
			// add in the possible entries for selection
			foreach (string sharedDBGroupName in sortedList.Values)
			{
				if (sharedDBGroupName == ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME) continue;
				comboSharedDatabaseGroupNames.Items.Add(sharedDBGroupName);
			}
			// the default shared db group goes to the top...
			comboSharedDatabaseGroupNames.Items.Insert(0, ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
			// ...with the none shared db group above it
			comboSharedDatabaseGroupNames.Items.Insert(0, ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME);

			// select the current group from the dropdown list...
			for (int i = 0; i < comboSharedDatabaseGroupNames.Items.Count; i++)
			{
				string item = DataTools.ToType<string>(comboSharedDatabaseGroupNames.Items[i]);
				// Matching ignores case. The loop does not break, so the last matching item wins.
				// A null or empty selection text matches the NONE entry, and no match leaves index
				// 0, which is NONE.
				if ((selectedItemText != null && item.ToLower().Equals(selectedItemText.ToLower())) ||
					(string.IsNullOrEmpty(selectedItemText) && item.ToLower() == ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME.ToLower()))
				{
					itemToSelect = i;
				}
			}

			if (comboSharedDatabaseGroupNames.Items.Count > 0 && comboSharedDatabaseGroupNames.Items.Count > itemToSelect)
			{
				comboSharedDatabaseGroupNames.SelectedIndex = itemToSelect;
			}
		}
		#endregion

		#region LoadGroupInfoFromDB
		/// <summary>
		/// This method loads the "SharedDatabaseGroups" and "SharedDatabaseGroupDetails" tables
		/// from the admin database into the shared database group manager...
		/// </summary>
		private void LoadGroupInfoFromDB(bool fromServer)
		{
			DatabaseConnectionInformation adminDatabaseInfo = null;
			if ( fromServer )
			{
				adminDatabaseInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, dbcCopyFrom.DatabaseServer, "Admin",
						dbcCopyFrom.DatabaseLogin, dbcCopyFrom.DatabasePassword, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DataFolder);
			}
			else
			{
				adminDatabaseInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, dbcCopyTo.DatabaseServer, "Admin",
						dbcCopyTo.DatabaseLogin, dbcCopyTo.DatabasePassword, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DataFolder);
			}
			sharedDBGroupsManager = new SharedDBGroupsManager(adminDatabaseInfo);

			lock (sharedDBGroupsManager)
			{
				// force the manager to load it's datase set...
				sharedDBGroupsManager.LoadSharedDBGroups();

				// Cleared first so that groups read earlier from the other server cannot stay in
				// the lookup.
				dictSharedDBGroups.Clear();
				// we need to put together a dictionary in the form of sharedDBGroupName, SharedDBGroupsDataSet.SharedDatabaseGroupsRow
				foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDatabaseGroupRow in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
				{
					if (sharedDatabaseGroupRow.RowState == DataRowState.Deleted) continue;
					// add to the dictionary, if there's not a value already there...
					if (!dictSharedDBGroups.ContainsKey(StringTools.GetString(sharedDatabaseGroupRow["sharedDBGroupName"]).ToLower()))
						dictSharedDBGroups.Add(StringTools.GetString(sharedDatabaseGroupRow["sharedDBGroupName"]).ToLower(), sharedDatabaseGroupRow);
				}
			}
		}
		#endregion

		#region UpdateGroup
		/// <summary>
		/// Find the current shared database group in our shared database groups manager and update it
		/// with the selected information from the datagridview 
		/// </summary>
		private void UpdateGroup(string groupName)
		{
			LoadGroupInfoFromDB(false);
			SharedDBGroupsDataSet.SharedDatabaseGroupsRow sharedDatabaseGroup = null;
			if (!string.IsNullOrEmpty(groupName) && dictSharedDBGroups.ContainsKey(groupName.ToLower()))
			{
				sharedDatabaseGroup = dictSharedDBGroups[groupName.ToLower()];
			}
			// if the shared database group is null we need to create it...
			if (sharedDatabaseGroup == null)
			{
				SharedDBGroupsDataSet.SharedDatabaseGroupsRow databaseGroupsRow = sharedDBGroupsManager.DataSet.SharedDatabaseGroups.NewSharedDatabaseGroupsRow();
				databaseGroupsRow.sharedDBGroupName = groupName;
				databaseGroupsRow.allowMultipleDatabases = false;
				sharedDBGroupsManager.DataSet.SharedDatabaseGroups.AddSharedDatabaseGroupsRow(databaseGroupsRow);
				// Registered under the lower-cased name, like the entries LoadGroupInfoFromDB
				// adds, so later lookups find the new row.
				dictSharedDBGroups[groupName.ToLower()] = databaseGroupsRow;
				sharedDatabaseGroup = databaseGroupsRow;
			}
				
			// what we need to do here is move the data from the bound table to the shared group rows
			foreach (DataRow appsRow in _tableApps.Rows)
			{
				ApplicationType application = DataTools.ToType<ApplicationType>(appsRow["applicationType"]);
				string databaseName = DataTools.ToType<string>(appsRow["databaseName"]);
				string databaseNameNew = DataTools.ToType<string>(appsRow["databaseNameNew"]);
				bool restoreDatabase = DataTools.ToType<bool>(appsRow["restoreDatabase"]);

				SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow groupDetailsRow = null;

				// get the shared database details that correspond to this...
				if (sharedDatabaseGroup != null)
				{
					groupDetailsRow = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(application, sharedDatabaseGroup);
				}
				// A new details row is added only for checked rows. It goes into the same dataset
				// as its group and is tied to the group through the group row's id.
				if (groupDetailsRow == null)
				{
					// didn't find it...Add a new group detailS..
					// but only of restore is also checked
					if (!restoreDatabase) continue;
					groupDetailsRow = ((SharedDBGroupsDataSet)sharedDatabaseGroup.Table.DataSet).SharedDatabaseGroupDetails.NewSharedDatabaseGroupDetailsRow();
					((SharedDBGroupsDataSet)sharedDatabaseGroup.Table.DataSet).SharedDatabaseGroupDetails.AddSharedDatabaseGroupDetailsRow(groupDetailsRow);
					groupDetailsRow.sharedDatabaseGroupID = sharedDatabaseGroup.id;
				}

				// test for the existence of the database to see if we really need to link this group
				// or not
				// test all the databases to see if this database exists or not
				if (restoreDatabase == false)
				{
					// The provider is chosen for this row's application type, and it lists the
					// destination server's databases with the destination credentials.
					var provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, application);
					var databaseList = provider.ListDatabases(dbcCopyTo.DatabaseServer,
						dbcCopyTo.DatabaseLogin, dbcCopyTo.DatabasePassword);
					string dbNameToTest = groupDetailsRow.databaseName;
					bool found = false;
					foreach (string databaseItem in databaseList)
					{
						if (databaseItem.ToLower() == dbNameToTest.ToLower())
						{
							found = true;
							break;
						}
					}
					// if not found, then we don't need to fill out any of the other stuff...
					if (found == false)
					{
						// Marked unlinked. The row's server, login and folder columns keep
						// whatever values they had before.
						groupDetailsRow.isLinked = 0;
					}
					else
					{
						groupDetailsRow.isLinked = 1;

						// set the folders & login information
						if (ApplicationGlobal.ApplicationSettings != null)
						{
							groupDetailsRow.databaseBackupFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
						}
						// The data folder comes from the running application's settings, not from
						// the destination control. The login, server and password do come from
						// dbcCopyTo.
						groupDetailsRow.databaseDataFolder = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
						groupDetailsRow.databaseLogin = dbcCopyTo.DatabaseLogin;
						groupDetailsRow.databaseServer = dbcCopyTo.DatabaseServer;
						groupDetailsRow.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
						groupDetailsRow.SetPassword(dbcCopyTo.DatabasePassword);
						groupDetailsRow.application = (int)application;
					}
				}
				else
				{
					// Checked rows are always marked linked and take the destination connection
					// values. This branch also stores the new name from the grid.
					groupDetailsRow.isLinked = 1;

					// set the folders & login information
					if (ApplicationGlobal.ApplicationSettings != null)
					{
						groupDetailsRow.databaseBackupFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
					}
					groupDetailsRow.databaseDataFolder = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
					groupDetailsRow.databaseLogin = dbcCopyTo.DatabaseLogin;
					groupDetailsRow.databaseServer = dbcCopyTo.DatabaseServer;
					groupDetailsRow.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
					groupDetailsRow.SetPassword(dbcCopyTo.DatabasePassword);
					groupDetailsRow.application = (int)application;
					// Stores the grid text exactly as typed. CopyDatabases creates the database
					// under "D" plus the 3-digit type, followed by this name passed through
					// StringTools.ToTitleCase.
					groupDetailsRow.databaseName = databaseNameNew;
				}
			}
		}
		#endregion

		#region SaveSharedDatabaseGroup
		/// <summary>
		/// Saves the shared database group corresponding to the current group name information
		/// </summary>
		bool SaveSharedDatabaseGroup()
		{
			// Writes to the destination server's Admin database, the same server UpdateGroup
			// loaded the groups from.
			DatabaseConnectionInformation adminDatabaseInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, dbcCopyTo.DatabaseServer, "Admin",
					dbcCopyTo.DatabaseLogin, dbcCopyTo.DatabasePassword, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DataFolder);
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminDatabaseInfo.DBType);

			using (LorreviaConnection conn = new LorreviaConnection(adminDatabaseInfo))
			{
				conn.Open();
				// All group and details changes are saved in one transaction. It is rolled back
				// when an ErrorCode reports failure or an exception is thrown, and in both cases
				// an error is shown and false is returned.
				IDbTransaction trans = conn.BeginTransaction();

				try
				{
					ErrorCode err = sharedDBGroupsManager.SaveSharedDBGroups(conn, trans);
					if (!err.Success)
					{
						trans.Rollback();
						MiscTools.DisplayError(err, false, false);
						return false;
					}

					trans.Commit();
					return true;
				}
				catch (Exception ex)
				{
					trans.Rollback();
					BMessageBoxWithDetails.ShowError("Error saving shared database link settings...", ex);
					return false;
				}
			}
		}
		#endregion

		#region UpdateSharedDatabaseGroups
		/// <summary>
		/// Updates the settings of each copied database so it points to the shared database group
		/// </summary>
		private void UpdateSharedDatabaseGroups(string groupName)
		{
			// get database connection information to connect to the new server
			DatabaseConnectionInformation connectionInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.dbAssign, dbcCopyTo.DatabaseServer, "Admin",
					dbcCopyTo.DatabaseLogin, dbcCopyTo.DatabasePassword, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DataFolder);

			// update all the setting databases, one by one...
			foreach (DataRow appsRow in _tableApps.Rows)
			{
				ApplicationType application = DataTools.ToType<ApplicationType>(appsRow["applicationType"]);
				string databaseName = DataTools.ToType<string>(appsRow["databaseNameNew"]);
				bool restoreDatabase = DataTools.ToType<bool>(appsRow["restoreDatabase"]);

				if (restoreDatabase)
				{
					try
					{
						DatabaseConnectionInformation newConnectionInfo = new DatabaseConnectionInformation(connectionInfo.DBType, application, connectionInfo.ServerName,
							databaseName, connectionInfo.DatabaseUser, connectionInfo.DatabasePassword, connectionInfo.DataFolder);
						// update the settings database
						string xml = string.Empty;
						using (LorreviaConnection newConn = new LorreviaConnection(newConnectionInfo.DBType, newConnectionInfo.ConnectionString))
						{
							newConn.Open();
							// get the settings from the database
							IBaseSettings tmpSettingsObj = ApplicationGlobal.ApplicationDatabaseSettings;
							// Uses the table name of the running application's settings object for
							// every copied database.
							string query = "SELECT * FROM " + tmpSettingsObj.TableName;
							using (LorreviaCommand cmd = new LorreviaCommand(newConnectionInfo.DBType, query, newConn))
							{
								using (IDataReader rdr = cmd.ExecuteReader())
								{
									while (rdr.Read())
									{
										string name = rdr["name"].ToString();
										string value = rdr["value"].ToString();
										// look for a log settings entry
										if (name.Equals(BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY, StringComparison.InvariantCultureIgnoreCase))
										{
											// The reader keeps looping, so if several rows match
											// the key, the last one read wins.
											xml = StringTools.GetString(value);
										}
									}
									rdr.Close();
								}
							}
							// Inside the loop, continue disposes the connection and moves to the
							// next row. Databases without a settings entry are left unchanged.
							if (string.IsNullOrEmpty(xml)) continue;

							var doc = new XmlDocument();
							// With no resolver, Load does not fetch any external DTDs or entities
							// the XML refers to.
							doc.XmlResolver = null;
							using (var stringReader = new StringReader(xml))
							{
								doc.Load(stringReader);
								// Assumes child 0 is the XML declaration and child 1 is the root
								// element, and only the root's direct children are searched. For
								// example, "<?xml …?><Settings><CurrentSharedDBGroupName>Old</…>"
								// gets "Old" replaced. If the node is absent, the XML is written
								// back unchanged.
								if (doc.ChildNodes.Count > 1)
								{
									foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
									{
										if (node.Name == "CurrentSharedDBGroupName")
										{
											node.InnerText = groupName;
											break;
										}
									}
								}
							}
							using (var stringWriter = new StringWriter())
							{
								using (var xmlTextWriter = new XmlTextWriter(stringWriter))
								{
									// Serialises the document again and overwrites xml with the
									// result.
									doc.WriteTo(xmlTextWriter);
									xml = stringWriter.ToString();
								}
							}
							// now overwrite the settings in the database
							using (var cmd = new LorreviaCommand(newConn.DBType, string.Empty, newConn))
							{
								string value = xml;
								var provider = LorreviaProviderFactory.GetProvider(newConn.DBType);
								// The WHERE clause is built with the provider's column and value
								// delimiting. It runs as a delete followed by an insert of the new
								// value under the same key.
								var whereClause = string.Format("WHERE {0} = {1} ", provider.DelimitColumn("name"), provider.DelimitValue(BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY));
								cmd.CommandText = string.Format("DELETE FROM {0} {1}", tmpSettingsObj.TableName, whereClause);
								cmd.ExecuteNonQuery();

								SqlInsertCommandString insertData = new SqlInsertCommandString(tmpSettingsObj.TableName, newConn.DBType);
								insertData.AddField("name", BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY);
								insertData.AddField("value", value);
								cmd.CommandText = insertData.ToString();
								cmd.ExecuteNonQuery();
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}
		#endregion

		#region CopyDatabasesBetweenServers
		/// <summary>
		/// Copies the control values into plain values on the UI thread, because the worker thread
		/// that uses them must not touch WinForms controls. Both sides are fixed to Microsoft_SQL.
		/// Returns true only when the worker finishes and reports success.
		/// </summary>
		private bool CopyDatabasesBetweenServers(DatabaseSelectionControl copyFrom, DatabaseSelectionControl copyTo)
		{
			string serverFrom = copyFrom.DatabaseServer;
			string loginFrom = copyFrom.DatabaseLogin;
			string passwordFrom = copyFrom.DatabasePassword;
			DatabaseType databaseTypeFrom = DatabaseType.Microsoft_SQL;
			string serverTo = copyTo.DatabaseServer;
			string loginTo = copyTo.DatabaseLogin;
			string passwordTo = copyTo.DatabasePassword;
			DatabaseType databaseTypeTo = DatabaseType.Microsoft_SQL;

			object[] arguments = { serverFrom, loginFrom, passwordFrom, databaseTypeFrom, serverTo, loginTo, passwordTo, databaseTypeTo, gridApplications.BoundDataTable };

			// ShowDialog blocks while the BackgroundWorker runs CopyDatabases_DoWork. The 1000 ms
			// minimum display keeps short copies from flashing the dialog, and the cancel button
			// is hidden.
			using (progressDialogCopy = new Dialog.Common.ProgressDialog("Please wait databases are copied...", "Copying Databases", arguments))
			{
				progressDialogCopy.DisplayCancelButton = false;
				progressDialogCopy.Style = ProgressBarStyle.Marquee;
				progressDialogCopy.MinimumDisplayTime = 1000;
				progressDialogCopy.BackgroundWorker.DoWork += CopyDatabases_DoWork;
				progressDialogCopy.ShowDialog();

				// The success message needs both a Completed result and a successful ErrorCode.
				// When the code reports failure it is shown, and false is returned either way.
				ErrorCode errorCode = progressDialogCopy.ProgressWorkerResult as ErrorCode;
				if (progressDialogCopy.Result == CompletionResult.Completed && errorCode.Success)
				{
					BMessageBox.ShowInformation("Databases successfully copied.");
				}
				else
				{
					if (!errorCode.Success)
					{
						MiscTools.DisplayError(errorCode, true, "Error Copying Databases");
					}
					return false;
				}
			}
			return true;
		}

		#region CopyDatabases_DoWork
		/// <summary>
		/// Unpacks the arguments array in the same index order CopyDatabasesBetweenServers built
		/// it. The two places must stay in step.
		/// </summary>
		void CopyDatabases_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			// Left Hand Side Connection Information
			object[] arguments = (object[])e.Argument;
			string serverFrom = (string)arguments[0];
			string loginFrom = (string)arguments[1];
			string passwordFrom = (string)arguments[2];
			DatabaseType databaseTypeFrom = (DatabaseType)arguments[3];
			// Right Hand Side Connection Information
			string serverTo = (string)arguments[4];
			string loginTo = (string)arguments[5];
			string passwordTo = (string)arguments[6];
			DatabaseType databaseTypeTo = (DatabaseType)arguments[7];

			DataTable tableDatabases = (DataTable)arguments[8];

			e.Result = CopyDatabases(serverFrom, loginFrom, passwordFrom, databaseTypeFrom, serverTo, loginTo, passwordTo, databaseTypeTo, tableDatabases);
		}
		#endregion

		#region CopyDatabases
		/// <summary>
		/// Returns an ErrorCode boxed as object for e.Result. The destination's database list is
		/// read once, before the loop. The method stops at the first failing database, and
		/// databases copied before that stay on the destination.
		/// </summary>
		object CopyDatabases(string serverFrom, string loginFrom, string passwordFrom, DatabaseType databaseTypeFrom,
			string serverTo, string loginTo, string passwordTo, DatabaseType databaseTypeTo, DataTable tableDatabases)
		{
			try
			{
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider(databaseTypeFrom);
				provider.UseDatabasePrefixInConnectionString = false;
				// list the destination databases
				List<string> destinationDatabases = provider.ListDatabases(serverTo, loginTo, passwordTo);

				foreach (DataRow databaseRow in tableDatabases.Rows)
				{
					string originalDatabaseName = ObjectExtensions.ToType<string>(databaseRow["databaseName"]);
					string newDatabaseName = StringTools.GetString(databaseRow["databaseNameNew"]);
					ApplicationType application = DataTools.ToType<ApplicationType>(databaseRow["applicationType"]);

					// Skips unchecked rows and rows whose new name is blank or only whitespace.
					if (DataTools.ToType<bool>(databaseRow["RestoreDatabase"]) && !String.IsNullOrEmpty(newDatabaseName.Trim()))
					{
						int applicationType = System.Convert.ToInt32(application);
						// The application value is formatted to three digits and prefixed with
						// "D". For example, type 7 gives "D007", so the new name "payroll" becomes
						// "D007payroll" and the original name gets the same prefix.
						string prefix = applicationType.ToString("000");
						prefix = "D" + prefix;

						newDatabaseName = prefix + newDatabaseName;
						originalDatabaseName = prefix + originalDatabaseName;

						// Only the new name goes through ToTitleCase. The original name keeps its
						// case for the SMO lookup on the source.
						string database = StringTools.ToTitleCase(newDatabaseName);
						ErrorCode errorCode = new ErrorCode();
						try
						{
							// Contains is an exact, case-sensitive match against the list read
							// before the loop. A matching database is dropped first so that
							// CreateDatabase in CopyDB does not collide with it.
							if (destinationDatabases.Contains(database))
							{
								DeleteDatabase(database, serverTo, loginTo, passwordTo);
							}
							CopyDB(originalDatabaseName, database, serverFrom, loginFrom, passwordFrom, serverTo, loginTo, passwordTo);
						}
						catch (Exception ex)
						{
							// Any exception, including one CopyDB rethrows after dropping its
							// half-made database, becomes a failed ErrorCode naming the database.
							errorCode = new ErrorCode(false, "Error copying '" + database + "'.", ExceptionTools.GetExceptionDetailsString(ex));
						}
						if (!errorCode.Success)
						{
							if (progressDialogCopy != null)
							{
								progressDialogCopy.Result = CompletionResult.Error;
								progressDialogCopy.ErrorCode = errorCode;
							}
							return errorCode;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Covers failures such as listing the destination databases, and keeps only the
				// exception message.
				return new ErrorCode(false, "Error while copying databases.", ex.Message);
			}
			// The same default ErrorCode the loop treats as "no error".
			return new ErrorCode();
		}
		#endregion

		#region GetConnectionString
		/// <summary>
		/// Joins the parts with ";". For example ("srv", "X", "sa", "pw") gives "Server=srv;Initial
		/// Catalog=&lt;full name of X&gt;;User ID=sa;Password=pw;MultipleActiveResultSets=True". A
		/// null server returns "". An empty login switches to Integrated Security, and the password
		/// is added only together with a login.
		/// </summary>
		public string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword)
		{

			string strInitalCatalog = "Initial Catalog";
			string connectionString = "";

			if (dbServer == null)
			{
				return "";
			}

			if (dbServer.Length > 0)
			{
				connectionString = connectionString + "Server=" + dbServer;
			}

			if (!string.IsNullOrEmpty(dbName))
			{
				// The prefix flag is turned off on this provider before GetFullDatabaseName
				// expands the name.
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
				provider.UseDatabasePrefixInConnectionString = false;
				dbName = provider.GetFullDatabaseName(dbName);
				connectionString = connectionString + ";" + strInitalCatalog + "=" + dbName;
			}

			if (!string.IsNullOrEmpty(dbLogin))
			{
				connectionString = connectionString + ";User ID=" + dbLogin;
				if (!string.IsNullOrEmpty(dbPassword))
				{
					connectionString = connectionString + ";Password=" + dbPassword;
				}
			}
			else
			{
				connectionString += ";Integrated Security=true";
			}
			connectionString += ";MultipleActiveResultSets=True";

			return connectionString;
		}
		#endregion

		#region GetConnectionString
		/// <summary>
		/// Same construction as the overload above, except the provider is chosen for appType and
		/// its prefix flag is left as the factory returns it.
		/// </summary>
		public string GetConnectionString(string dbServer, string dbName, string dbLogin, string dbPassword, ApplicationType appType)
		{

			string strInitalCatalog = "Initial Catalog";
			string connectionString = "";

			if (dbServer == null)
			{
				return "";
			}

			if (dbServer.Length > 0)
			{
				connectionString = connectionString + "Server=" + dbServer;
			}

			if (!string.IsNullOrEmpty(dbName))
			{
				LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL, appType);
				dbName = provider.GetFullDatabaseName(dbName);
				connectionString = connectionString + ";" + strInitalCatalog + "=" + dbName;
			}

			if (!string.IsNullOrEmpty(dbLogin))
			{
				connectionString = connectionString + ";User ID=" + dbLogin;
				if (!string.IsNullOrEmpty(dbPassword))
				{
					connectionString = connectionString + ";Password=" + dbPassword;
				}
			}
			else
			{
				connectionString += ";Integrated Security=true";
			}
			connectionString += ";MultipleActiveResultSets=True";

			return connectionString;
		}
		#endregion

		#region GetServerConnection
		/// <summary>
		/// Falls back to Windows authentication when either the user or the password is empty or
		/// null. So a SQL login with an empty password also connects with Windows authentication
		/// here.
		/// </summary>
		Microsoft.SqlServer.Management.Common.ServerConnection
			GetServerConnection(string serverName, string userName, string password)
		{
			Microsoft.SqlServer.Management.Common.ServerConnection con;

			if (userName == string.Empty || userName == null || password == string.Empty || password == null)
			{
				// Windows Authentication
				con = new Microsoft.SqlServer.Management.Common.ServerConnection(serverName);
			}
			else
			{
				// SQL Server Authentication
				con = new Microsoft.SqlServer.Management.Common.ServerConnection(
			   serverName, userName, password);
			}

			return con;
		}
		#endregion

		#region CreateDatabase
		/// <summary>
		/// Creates an empty database through SMO with default settings. Any failure is rethrown as
		/// ApplicationException carrying the name and the error details.
		/// </summary>
		public void CreateDatabase(string databaseName, string serverName, string userName, string password)
		{
			// connect to the server
			Microsoft.SqlServer.Management.Smo.Server server = new Microsoft.SqlServer.Management.Smo.Server(GetServerConnection(serverName, userName, password));

			Microsoft.SqlServer.Management.Smo.Database db = new Microsoft.SqlServer.Management.Smo.Database(server, databaseName);
			try
			{
				db.Create();
			}
			catch (Exception ex)
			{
				throw new ApplicationException("The database '" + databaseName + "' could not be created on the server.  " +
					"The following errror was returned:\n\n" + ExceptionTools.GetExceptionDetailsString(ex));
			}
		}
		#endregion

		#region CopyDB
		/// <summary>
		/// Copies the schema and the data of a database from one server to a new database on another server.
		/// </summary>
		void CopyDB(string originalDatabaseName, string newDatabaseName,
			string serverNameFrom, string userNameFrom, string passwordFrom,
			string serverNameTo, string userNameTo, string passwordTo)
		{
			// attempts to copy the original Database over to a new database...
			try
			{
				// Steps: open the source database through SMO, create an empty target, script the
				// schema with Transfer, and run that script in one transaction. Then bulk copy
				// each table's rows and finally run the deferred grant statements. Any exception
				// drops the target database if it is listed and is then rethrown.
				Microsoft.SqlServer.Management.Smo.Server originalServer = new
				Microsoft.SqlServer.Management.Smo.Server(GetServerConnection(serverNameFrom, userNameFrom, passwordFrom));
				Microsoft.SqlServer.Management.Smo.Database originalDatabase =
					originalServer.Databases[originalDatabaseName];


				// create the empty database on the copy to server
				CreateDatabase(newDatabaseName, serverNameTo, userNameTo, passwordTo);
				Microsoft.SqlServer.Management.Smo.Server server = new
				Microsoft.SqlServer.Management.Smo.Server(GetServerConnection(serverNameTo, userNameTo, passwordTo));
				// The new database object is used for its PrimaryFilePath and its Name.
				Microsoft.SqlServer.Management.Smo.Database db = server.Databases[newDatabaseName];

				Microsoft.SqlServer.Management.Smo.Transfer tr = new Microsoft.SqlServer.Management.Smo.Transfer(originalDatabase);
				tr.CopyAllDatabaseTriggers = true;
				tr.CopyAllDefaults = true;
				tr.CopyAllUserDefinedAggregates = true;
				tr.CopyAllUserDefinedDataTypes = true;
				tr.CopyAllUserDefinedFunctions = true;
				tr.CopyAllUserDefinedTypes = true;
				tr.CopyAllXmlSchemaCollections = true;
				tr.CopyAllSqlAssemblies = true;
				tr.CopyAllSynonyms = true;
				// WithDependencies makes the script create referenced objects before the objects
				// that depend on them.
				tr.Options.WithDependencies = true;
				tr.Options.ContinueScriptingOnError = true;
				// copy indexes, triggers, and other options...
				tr.Options.Indexes = true;
				tr.Options.Triggers = true;
				tr.Options.NonClusteredIndexes = true;
				// Copy the DRI dependent keys
				tr.Options.DriAllKeys = true;
				tr.Options.DriAll = true;

				tr.CopyAllStoredProcedures = true;
				tr.CopyAllTables = true;
				// if we're copying the database, then we really need to copy the schemas to...
				tr.CopyAllSchemas = true;
				// With CopyData false the script is schema only. Rows are moved later, table by
				// table, with SqlBulkCopy.
				tr.CopyData = false;
				tr.CopySchema = true;
				tr.CopyAllRules = true;
				tr.CopyAllViews = true;
				tr.CopyAllObjects = true;
				tr.Options.ContinueScriptingOnError = true;

				tr.DestinationDatabase = newDatabaseName;
				tr.DestinationServer = serverNameTo;
				// Uses Windows authentication for the destination when no destination user name is
				// given.
				if (string.IsNullOrEmpty(userNameTo))
				{
					tr.DestinationLoginSecure = true;
				}
				else
				{
					tr.DestinationLoginSecure = false;
				}
				tr.DestinationLogin = userNameTo;
				tr.DestinationPassword = passwordTo;
				tr.TargetDatabaseFilePath = db.PrimaryFilePath;
				tr.TargetLogFilePath = db.PrimaryFilePath;


				// ScriptTransfer only produces the batches. Nothing runs on the destination until
				// the loop below.
				System.Collections.Specialized.StringCollection script = tr.ScriptTransfer();

				// The later connection string has no Initial Catalog, so this USE must run first.
				// Doubling "]" keeps the name inside the brackets: "D007A]b" becomes "USE
				// [D007A]]b]".
				script.Insert(0, "USE [" + newDatabaseName.Replace("]", "]]") + "]");

				// we need to be connected, somehow...
				var provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

				ArrayList grantCommands = new ArrayList();
				bool errors = false;
				using (LorreviaConnection conn = new LorreviaConnection(DatabaseType.Microsoft_SQL, GetConnectionString(serverNameTo, "", userNameTo, passwordTo)))
				{
					conn.Open();
					string identityInsertTable = string.Empty;
					// Every schema batch shares this one transaction. A CommandTimeout of 0 lets
					// long batches run without a time limit.
					IDbTransaction transaction = conn.BeginTransaction();
					using (var cmd = new LorreviaCommand(DatabaseType.Microsoft_SQL, string.Empty, conn, transaction))
					{
						cmd.CommandTimeout = 0;
						try
						{
							// Run the constructed script...
							for (int i = 0; i < script.Count; i++)
							{
								// Grant statements are held back and run after the data copy on a
								// separate connection, where their failures are ignored.
								if (script[i].Contains("sp_grantdbaccess"))
								{
									// we're not ready to update users at this point, because we don't know, yet, whether or not
									// this user actually exists (because it doesn't exist on the left side database)
									// so we need to do users separately and in a sanity check kind of way
									grantCommands.Add(script[i]);
								}
								else
								{
									// turn off any triggers
									bool turnOffAndOnTriggers = false;
									string modifyOnTable = String.Empty;
									string command = script[i];
									// clean up the command if there are commented lines
									if (command.StartsWith("--"))
									{
										// Comment lines are stripped only for the checks below.
										// The batch that is actually executed is the unmodified
										// script[i].
										string[] lines = command.Split('\n');
										command = string.Empty;  // reset the command
										foreach (string cmdLine in lines)
										{
											if (!cmdLine.Trim().StartsWith("--"))
											{
												command = command + cmdLine.Trim() + "\r\n";
											}
										}
									}

									// we need a check for creating procedures as well as other things.
									// there's an error with procs that use certain "GO" characters since they don't
									// specify what query they're a part of...
									// change the string to lower and see if we have a "CREATE PROCEDURE"
									bool checkForProcedure = false;
									// Procedure, function and trigger bodies can contain INSERT
									// INTO, so those batches are kept out of the trigger handling
									// below.
									if (command.ToLower().Trim().StartsWith("CREATE PROCEDURE".ToLower()))
									{
										checkForProcedure = true;
									}
									else if (command.ToLower().Trim().StartsWith("CREATE FUNCTION".ToLower()))
									{
										checkForProcedure = true;
									}
									else if (command.ToLower().Trim().StartsWith("CREATE TRIGGER".ToLower()))
									{
										checkForProcedure = true;
									}

									// For an INSERT INTO batch that is not a procedure, function
									// or trigger body, the table name is the text between "INSERT
									// INTO" and the first "(". For example "INSERT INTO [dbo].[T]
									// (a) …" gives " [dbo].[T] ". That table's triggers are
									// disabled while the batch runs. A batch without "(" makes
									// Substring throw, which rolls back the transaction.
									if (!checkForProcedure && command.Contains("INSERT INTO"))
									{
										DataTools.SetIndexedViewSettings(conn, transaction);
										modifyOnTable = command.Substring(0, command.IndexOf('('));
										modifyOnTable = modifyOnTable.Substring(modifyOnTable.IndexOf("INSERT INTO") + "INSERT INTO".Length);
										turnOffAndOnTriggers = true;
										cmd.CommandText = "ALTER TABLE " + provider.DelimitTable(modifyOnTable) + " DISABLE TRIGGER ALL";
										cmd.ExecuteNonQuery();
									}

									try
									{
										cmd.CommandText = script[i];
										cmd.ExecuteScalar();
									}
									catch (Exception ex)
									{
										// if we're trying to create user, then that's ok, otherwise there was a problem, and we need to finish...
										if (!command.Trim().StartsWith("CREATE USER"))
											throw ex;
									}
									// Triggers are re-enabled only after the batch succeeds or is
									// tolerated. If it fails, the rollback undoes the disable as
									// well.
									if (turnOffAndOnTriggers)
									{
										cmd.CommandText = "ALTER TABLE " + provider.DelimitTable(modifyOnTable) + " ENABLE TRIGGER ALL";
										cmd.ExecuteNonQuery();
									}
								}
							}
							transaction.Commit();
						}
						catch (Exception)
						{
							// Rolls back every schema batch and rethrows. The outer catch then
							// drops the new database.
							errors = true;
							transaction.Rollback();
							throw;
						}
					}
				}

				// copy the value from all the tables
				foreach (Microsoft.SqlServer.Management.Smo.Table table in originalDatabase.Tables)
				{
					// A table that fails to copy fails the whole copy: the catch below rethrows,
					// and the outer catch drops the new database.
					try
					{
						var stopWatch = new Stopwatch();
						stopWatch.Start();
						// copy table from one to the other
						using (SqlConnection sLConnection = new SqlConnection(GetConnectionString(serverNameFrom, originalDatabaseName, userNameFrom, passwordFrom)))
						{
							string originalTableName = table.Name;

							sLConnection.Open();
							// Reads every row of the source table. The reader stays open until the
							// source connection is disposed.
							SqlCommand selectComm = new SqlCommand("SELECT * FROM " + provider.DelimitTable(originalTableName), sLConnection);
							selectComm.CommandTimeout = 0;
							SqlDataReader tE = selectComm.ExecuteReader();

							using (SqlConnection righttargetConn = new SqlConnection(GetConnectionString(serverNameTo, db.Name, userNameTo, passwordTo)))
							{
								righttargetConn.Open();

								// KeepIdentity keeps the source identity values, so keys
								// referenced by other tables still match. TableLock takes a table
								// lock for the bulk load.
								using (SqlBulkCopy BulkData = new SqlBulkCopy(righttargetConn, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock, null))
								{
									// we need to filter out computed columns from this case because they won't be allowed for SqlBulkCopy
									SqlCommand cmdComputedColumns = new SqlCommand("SELECT COLUMN_NAME,COLUMNPROPERTY(OBJECT_ID(@tableName),COLUMN_NAME,'IsComputed')AS 'IsComputed' FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @tableName",
										righttargetConn);
									// Lists the target table's columns and maps every non-computed
									// one by name, because SQL Server rejects values for computed
									// columns. The query filters only on table name, not schema.
									cmdComputedColumns.Parameters.AddWithValue("@tableName", originalTableName);
									SqlDataReader rdrComputedColumns = cmdComputedColumns.ExecuteReader();
									while (rdrComputedColumns.Read())
									{
										if (rdrComputedColumns.GetInt32(1) != 1)
										{
											BulkData.ColumnMappings.Add(rdrComputedColumns.GetString(0), rdrComputedColumns.GetString(0));
										}
									}
									rdrComputedColumns.Close();
									BulkData.BulkCopyTimeout = 0;
									// The destination name is the source table name, without a
									// schema, delimited by the provider. BulkCopyTimeout 0 removes
									// the time limit.
									BulkData.DestinationTableName = provider.DelimitTable(originalTableName);
									BulkData.WriteToServer(tE);
								}
							}
						}
						stopWatch.Stop();
					}
					catch (Exception)
					{
						throw;
					}
				}

				// we need to run the grant commands...
				if (grantCommands.Count > 0)
				{
					// The loop sits inside the try, so the first grant that fails stops the
					// remaining ones, and the error is swallowed.
					try
					{
						using (var conn = new LorreviaConnection(DatabaseType.Microsoft_SQL, GetConnectionString(serverNameTo, db.Name, userNameTo, passwordTo)))
						{
							conn.Open();

							DataTools.SetIndexedViewSettings(conn);

							string identityInsertTable = string.Empty;
							using (var cmd = new LorreviaCommand(DatabaseType.Microsoft_SQL, string.Empty, conn))
							{
								for (int i = 0; i < grantCommands.Count; i++)
								{
									cmd.CommandText = (string)grantCommands[i];
									cmd.ExecuteScalar();
								}
							}
						}
					}
					catch
					{
					}
				}

				// delete the database
				if (errors)
				{
					DeleteDatabase(newDatabaseName, serverNameTo, userNameTo, passwordTo);
				}
			}
			catch (Exception ex)
			{
				// attempt to clean up on a failed copy because it leaves a database lying around...
				try
				{
					// test to see if the database exists.  If it does delete it..
					var provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
					// Cleanup checks the database list for an exact match on newDatabaseName. Any
					// cleanup failure is swallowed, so the caller sees the original exception.
					provider.UseDatabasePrefixInConnectionString = false;
					var databaseList = provider.ListDatabases(serverNameTo, userNameTo, passwordTo);
					if (databaseList.Contains(newDatabaseName))
					{
						DeleteDatabase(newDatabaseName, serverNameTo, userNameTo, passwordTo);
					}
				}
				catch (Exception) { }
				throw ex;
			}
		}
		#endregion

		#region DeleteDatabase
		/// <summary>
		/// Connects without an initial catalog and checks sysdatabases using a parameterised name.
		/// SINGLE_USER with ROLLBACK IMMEDIATE disconnects other sessions so the DROP can succeed.
		/// If either step fails, it tries to put an existing database back to MULTI_USER and
		/// swallows every error, so callers are never told the drop failed.
		/// </summary>
		public void DeleteDatabase(string databaseName, string serverName, string userName, string password)
		{
			// create the database name to delete here...
			string databasePrefix = String.Empty;
			if (databaseName.StartsWith("D0"))
			{
				databasePrefix = String.Empty;
			}
			using (SqlConnection conn = new SqlConnection(GetConnectionString(serverName, "", userName, password)))
			{
				conn.Open();
				string query = "select count(name) from sysdatabases where name = @databaseName";
				// Doubling "]" keeps the name valid inside the brackets of the ALTER and DROP
				// statements, which cannot take parameters.
				string quotedDatabaseName = (databasePrefix + databaseName).Replace("]", "]]");
				using (SqlCommand command = new SqlCommand(query, conn))
				{
					command.Parameters.AddWithValue("@databaseName", databasePrefix + databaseName);
					// The timeout of 99999 seconds gives the slow SINGLE_USER and DROP steps time
					// to finish.
					command.CommandTimeout = 99999;
					try
					{
						if (DataTools.ToType<int>(command.ExecuteScalar()) > 0)
						{
							command.CommandText = "ALTER DATABASE [" + quotedDatabaseName + "] SET SINGLE_USER with ROLLBACK IMMEDIATE";
							command.ExecuteNonQuery();
							command.CommandText = "DROP DATABASE [" + quotedDatabaseName + "]";
							command.ExecuteNonQuery();
						}
					}
					catch (Exception)
					{
						try
						{
							query = "select count(name) from sysdatabases where name = @databaseName";
							command.CommandText = query;
							if (DataTools.ToType<int>(command.ExecuteScalar()) > 0)
							{
								command.CommandText = "ALTER DATABASE [" + quotedDatabaseName + "] SET MULTI_USER with ROLLBACK IMMEDIATE";
								command.ExecuteNonQuery();
							}
						}
						catch { }
					}
				}
			}
		}
		#endregion
		#endregion

		#region Windows Form Designer generated code
		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The grid's column order puts the restoreDatabase checkbox first. The CurrentCell of [0,
		/// 0] set in UpdateDatabaseGrid is therefore the first row's checkbox.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dbcCopyFrom = new DatabaseSelectionControl();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.dbcCopyTo = new DatabaseSelectionControl();
			this.gpAdminDatabase = new LanbeLia.Controls.GroupPanel();
			this.gpApplicationDatabase = new LanbeLia.Controls.GroupPanel();
			this.gridApplications = new LanbeLia.Controls.Common.BDataGridViewEdit();
			this.restoreDatabase = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
			this.Application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.DatabaseName = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.databaseNameNew = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.comboSharedDatabaseGroupNames = new LanbeLia.Controls.Common.BComboBox();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.llSelectAll = new LanbeLia.Controls.Common.BLinkLabel();
			this.llClearSelections = new LanbeLia.Controls.Common.BLinkLabel();
			this.gpAdminDatabase.SuspendLayout();
			this.gpApplicationDatabase.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
			this.SuspendLayout();
			// 
			// dbcCopyFrom
			// 
			this.dbcCopyFrom.BackColor = System.Drawing.Color.LightGray;
			this.dbcCopyFrom.DatabaseChanged = false;
			this.dbcCopyFrom.DataFolder = "C:\\";
			this.dbcCopyFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dbcCopyFrom.IsAdminDatabase = false;
			this.dbcCopyFrom.Location = new System.Drawing.Point(6, 24);
			this.dbcCopyFrom.Name = "dbcCopyFrom";
			this.dbcCopyFrom.ShowBrowseButtons = true;
			this.dbcCopyFrom.Size = new System.Drawing.Size(364, 188);
			this.dbcCopyFrom.TabIndex = 0;
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(592, 482);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 30);
			this.okCancel1.TabIndex = 2;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 474);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(756, 2);
			this.bevelLine1.TabIndex = 3;
			this.bevelLine1.TabStop = false;
			// 
			// dbcCopyTo
			// 
			this.dbcCopyTo.BackColor = System.Drawing.Color.LightGray;
			this.dbcCopyTo.DatabaseChanged = false;
			this.dbcCopyTo.DataFolder = "C:\\";
			this.dbcCopyTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dbcCopyTo.IsAdminDatabase = false;
			this.dbcCopyTo.Location = new System.Drawing.Point(6, 24);
			this.dbcCopyTo.Name = "dbcCopyTo";
			this.dbcCopyTo.ShowBrowseButtons = true;
			this.dbcCopyTo.Size = new System.Drawing.Size(364, 188);
			this.dbcCopyTo.TabIndex = 0;
			// 
			// gpAdminDatabase
			// 
			this.gpAdminDatabase.Controls.Add(this.dbcCopyFrom);
			this.gpAdminDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpAdminDatabase.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpAdminDatabase.HeaderText = "Server To Copy From";
			this.gpAdminDatabase.Location = new System.Drawing.Point(11, 12);
			this.gpAdminDatabase.Name = "gpAdminDatabase";
			this.gpAdminDatabase.Size = new System.Drawing.Size(377, 218);
			this.gpAdminDatabase.TabIndex = 1;
			// 
			// gpApplicationDatabase
			// 
			this.gpApplicationDatabase.Controls.Add(this.dbcCopyTo);
			this.gpApplicationDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpApplicationDatabase.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gpApplicationDatabase.HeaderText = "Server To Copy To";
			this.gpApplicationDatabase.Location = new System.Drawing.Point(395, 12);
			this.gpApplicationDatabase.Name = "gpApplicationDatabase";
			this.gpApplicationDatabase.Size = new System.Drawing.Size(377, 218);
			this.gpApplicationDatabase.TabIndex = 2;
			// 
			// gridApplications
			// 
			this.gridApplications.AllowUserToAddRows = false;
			this.gridApplications.AllowUserToDeleteRows = false;
			this.gridApplications.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
			this.gridApplications.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.gridApplications.BackgroundColor = System.Drawing.Color.Silver;
			this.gridApplications.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridApplications.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.restoreDatabase,
			this.Application,
			this.DatabaseName,
			this.databaseNameNew});
			this.gridApplications.EnableHeadersVisualStyles = false;
			this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridApplications.GridColor = System.Drawing.Color.Silver;
			this.gridApplications.Location = new System.Drawing.Point(11, 263);
			this.gridApplications.MultiSelect = false;
			this.gridApplications.Name = "gridApplications";
			this.gridApplications.RowHeadersVisible = false;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			this.gridApplications.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridApplications.RowTemplate.Height = 18;
			this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.gridApplications.ShowDeleteRowButton = false;
			this.gridApplications.ShowNewRowString = false;
			this.gridApplications.Size = new System.Drawing.Size(761, 205);
			this.gridApplications.TabIndex = 1;
			// 
			// restoreDatabase
			// 
			this.restoreDatabase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.restoreDatabase.HeaderText = "";
			this.restoreDatabase.Name = "restoreDatabase";
			this.restoreDatabase.Width = 30;
			// 
			// Application
			// 
			this.Application.HeaderText = "Application";
			this.Application.Name = "Application";
			// 
			// DatabaseName
			// 
			this.DatabaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DatabaseName.HeaderText = "Original Database Name";
			this.DatabaseName.Name = "DatabaseName";
			// 
			// databaseNameNew
			// 
			this.databaseNameNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.databaseNameNew.HeaderText = "New Database Name";
			this.databaseNameNew.Name = "databaseNameNew";
			// 
			// comboSharedDatabaseGroupNames
			// 
			this.comboSharedDatabaseGroupNames.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.comboSharedDatabaseGroupNames.DropDownHeight = 300;
			this.comboSharedDatabaseGroupNames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboSharedDatabaseGroupNames.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboSharedDatabaseGroupNames.ForeColor = System.Drawing.Color.Green;
			this.comboSharedDatabaseGroupNames.FormattingEnabled = true;
			this.comboSharedDatabaseGroupNames.IntegralHeight = false;
			this.comboSharedDatabaseGroupNames.Location = new System.Drawing.Point(150, 236);
			this.comboSharedDatabaseGroupNames.Name = "comboSharedDatabaseGroupNames";
			this.comboSharedDatabaseGroupNames.Size = new System.Drawing.Size(238, 21);
			this.comboSharedDatabaseGroupNames.TabIndex = 0;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(12, 239);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(132, 13);
			this.bLabel1.TabIndex = 22;
			this.bLabel1.Text = "Database Group To Copy:";
			// 
			// llSelectAll
			// 
			this.llSelectAll.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llSelectAll.AutoSize = true;
			this.llSelectAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llSelectAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llSelectAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llSelectAll.LinkColor = System.Drawing.Color.Green;
			this.llSelectAll.Location = new System.Drawing.Point(401, 239);
			this.llSelectAll.Name = "llSelectAll";
			this.llSelectAll.Size = new System.Drawing.Size(50, 13);
			this.llSelectAll.TabIndex = 23;
			this.llSelectAll.TabStop = true;
			this.llSelectAll.Text = "Select All";
			// 
			// llClearSelections
			// 
			this.llClearSelections.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llClearSelections.AutoSize = true;
			this.llClearSelections.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llClearSelections.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llClearSelections.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llClearSelections.LinkColor = System.Drawing.Color.Green;
			this.llClearSelections.Location = new System.Drawing.Point(469, 239);
			this.llClearSelections.Name = "llClearSelections";
			this.llClearSelections.Size = new System.Drawing.Size(83, 13);
			this.llClearSelections.TabIndex = 24;
			this.llClearSelections.TabStop = true;
			this.llClearSelections.Text = "Clear Selections";
			// 
			// CopyDatabasesBetweenServersForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(780, 524);
			this.Controls.Add(this.llClearSelections);
			this.Controls.Add(this.llSelectAll);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.comboSharedDatabaseGroupNames);
			this.Controls.Add(this.gridApplications);
			this.Controls.Add(this.gpApplicationDatabase);
			this.Controls.Add(this.gpAdminDatabase);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.okCancel1);
			this.Name = "CopyDatabasesBetweenServersForm";
			this.Text = "Copy Databases To New Server";
			this.gpAdminDatabase.ResumeLayout(false);
			this.gpApplicationDatabase.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private LanbeLia.Controls.OkCancel okCancel1;
		/// <summary>
		/// Public, so code outside the form can read the chosen source server and credentials.
		/// </summary>
		public DatabaseSelectionControl dbcCopyFrom;
		private LanbeLia.Controls.BevelLine bevelLine1;
		/// <summary>
		/// Public like dbcCopyFrom, exposing the chosen destination connection.
		/// </summary>
		public DatabaseSelectionControl dbcCopyTo;
		private LanbeLia.Controls.GroupPanel gpAdminDatabase;
		private LanbeLia.Controls.GroupPanel gpApplicationDatabase;
		private LanbeLia.Controls.Common.BDataGridViewEdit gridApplications;
		private LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn restoreDatabase;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn Application;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn DatabaseName;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn databaseNameNew;
		private LanbeLia.Controls.Common.BComboBox comboSharedDatabaseGroupNames;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BLinkLabel llSelectAll;
		private LanbeLia.Controls.Common.BLinkLabel llClearSelections;
		#endregion
	}
}
