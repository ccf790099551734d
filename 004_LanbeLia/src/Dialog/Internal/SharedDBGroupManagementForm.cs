/*
 * Loads the shared database groups and their per-application connection details into an in-memory
 * data set, lets the user pick, add, rename, delete and re-point groups, and saves everything in
 * one admin-database transaction. OnLoad creates the SharedDBGroupsManager and runs
 * LoadGroupInfoFromDB in the background; RefreshControls then fills the combo box and the grid.
 * Group rows are found through a dictionary keyed by lowercased name, while the grid is bound to a
 * separate details table holding display copies. Edits change the manager's rows in place.
 * OnSaveClick checks that the current database is linked in the chosen group before OnObjectSaving
 * writes the changes and updates the global settings. AddAuditDetails turns row versions into
 * audit items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Linq;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.ProgramLinking;
using MelveTor.Security;
using MelveTor.SharedDataBaseGroups;
using MelveTor.Settings;
using MelveTor.Tools;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Data.Odbc;
using LanbeLia.Database;

namespace LanbeLia.Dialog.Internal
{
	public class SharedDBGroupManagementForm : PersistentForm
	{
		/// <summary>
		/// Created in OnLoad, not in the constructor, so it is null until the form loads. Its
		/// DataSet holds every group row and details row this form edits in place, and
		/// LoadGroupInfoFromDB also locks on it.
		/// </summary>
		private SharedDBGroupsManager sharedDBGroupsManager;

		#region Variable Declarations

		/// <summary>
		/// Taken from the global settings when the form is built and refreshed after each
		/// successful save. AddAuditDetails compares it with the current combo selection to record
		/// a change of the selected group.
		/// </summary>
		private string originalSharedDBGroupname = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;
		/// <summary>
		/// Name passed to the constructor. RefreshControls hands it to FillSharedDBGroupsDropDown
		/// as the item to select; an empty value makes the None entry the selection.
		/// </summary>
		private string defaultLoadedSharedDBGroupName = "";

		/// <summary>
		/// Keys are lowercased group names and values are rows in the manager's DataSet, so lookups
		/// ignore case: "East" and "east" share one key. Add and rename rely on this to reject
		/// names that differ only by case. Deleted rows are left out on load and removed on delete.
		/// </summary>
		private Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow> dictSharedDBGroups = new Dictionary<string, SharedDBGroupsDataSet.SharedDatabaseGroupsRow>();
		/// <summary>
		/// Bound to the grid. It is not part of the manager's DataSet; its rows only carry display
		/// copies of server, database, login and link state for each application.
		/// </summary>
		private SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable gridViewDataTable = new SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable();

		#endregion

		#region Properties

		/// <summary>
		/// Returns an empty string when nothing is selected. Callers compare the result with the
		/// None and Default constants, and some test for empty first before using it as a
		/// dictionary key.
		/// </summary>
		public string SelectedSharedDBGroup
		{
			get
			{
				if (this.comboSharedDatabaseGroupNames.SelectedItem == null)
					return "";

				return this.comboSharedDatabaseGroupNames.SelectedItem.ToString();
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// The name of the running application type is spaced and put into the filter checkbox
		/// label in place of the #APPLICATION# placeholder set by the designer.
		/// </summary>
		public SharedDBGroupManagementForm(string defaultLoadedSharedDBGroup)
			: base(ApplicationGlobal.ApplicationDatabaseSettings)
		{
			InitializeComponent();

			this.defaultLoadedSharedDBGroupName = defaultLoadedSharedDBGroup;

            string appString = StringTools.SpaceString(ApplicationGlobal.ApplicationConstants.ApplicationType.ToString());

			ckFilterApplications.Text = ckFilterApplications.Text.Replace("#APPLICATION#", appString);

			// The typed Application column is swapped for a string column so the grid can show
			// spaced names; later code turns those names back into ApplicationType values by
			// removing the spaces. The swap has to happen before UpdateDataBindings so the grid
			// binds to the new column.
			gridViewDataTable.Columns.Remove("Application");
			gridViewDataTable.Columns.Add(new System.Data.DataColumn("Application", typeof(string)));

			gridApplications.UpdateDataBindings(gridViewDataTable);
			gridApplications.CellFormatting += new DataGridViewCellFormattingEventHandler(gridApplications_CellFormatting);

            lbCurDatabase.Text = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
            gridApplications.DoubleClick += new EventHandler(gridApplications_DoubleClick);
            // Keeps the button states in step with the combo box whenever its value is committed.
            CommitControlData += new Base.CommitControlDataEvent(SharedDBGroupManagementForm_CommitControlData);

			this.columnAdvanced.MouseClick += new LanbeLia.Controls.Common.MouseClick(columnAdvanced_MouseClick);
		}
		#endregion

		#region Form and Data Events

		#region OnObjectLoaded, OnSaveClick, OnObjectSaving, OnObjectCanceled
		/// <summary>
		/// Runs the base load, reloads application settings, then copies the combo selection into
		/// the global CurrentSharedDBGroupName. Each step has its own try block, so a failure in
		/// one still lets the next run. Selecting None clears both the group name and the shared
		/// databases; an empty selection leaves the globals unchanged.
		/// </summary>
		public override void OnObjectLoaded()
		{
			try { base.OnObjectLoaded(); }
			catch (Exception ex) { BMessageBoxWithDetails.ShowError("An error occurred loading data.", ex); }

			try { MelveTor.Settings.BaseSettingsManager.Load(ApplicationGlobal.ApplicationSettings); }
			catch (Exception ex) { BMessageBoxWithDetails.ShowError("An error occurred loading application settings.", ex); }

			try
			{
				if (this.comboSharedDatabaseGroupNames.SelectedItem != null && this.comboSharedDatabaseGroupNames.SelectedItem.ToString().Length > 0)
				{
					if (this.comboSharedDatabaseGroupNames.SelectedItem.ToString() != MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
					{
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = this.comboSharedDatabaseGroupNames.SelectedItem.ToString();
					}
					else
					{
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = string.Empty;
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabases(null);
					}
				}
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.ShowError("An error occurred setting the current shared database group.", ex);
			}
		}

		/// <summary>
		/// Lets the base save run only when the current database is linked in the selected group.
		/// None skips the check. For other groups, the details rows whose application maps to the
		/// same modified type as the running application are checked. Without multiple databases, a
		/// linked row must match the current database name and login (ignoring case) and server
		/// (through ServersAreEquals). With multiple databases, any linked row with a name and
		/// server is enough. For example, a group linked to database Main on the current server and
		/// login passes, while a row pointing at Archive gets the warning and false.
		/// </summary>
		public override bool OnSaveClick()
		{
			if (this.SelectedSharedDBGroup != MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
			{
				SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
				// The combo text is lowercased to match the dictionary's key form; an unknown name
				// leaves selectedGroupRow null and falls through to the warning.
				if (this.dictSharedDBGroups.ContainsKey(this.comboSharedDatabaseGroupNames.Text.ToLower()))
				{
					selectedGroupRow = this.dictSharedDBGroups[this.comboSharedDatabaseGroupNames.Text.ToLower()];
				}

				if (selectedGroupRow != null)
				{
					SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = selectedGroupRow.GetSharedDatabaseGroupDetailsRows();
					foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
					{
                        // The stored application name is trimmed and stripped of spaces before
                        // Enum.Parse. A value that is not an enum name makes Parse throw, and
                        // nothing in this method catches it.
                        ApplicationType rowApp = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(row["Application"]).Trim().Replace(" ", ""));

                        if (DoModifiedApplicationTypesMatch(rowApp, ApplicationGlobal.ApplicationConstants.ApplicationType))
						{
                            // A null allowMultipleDatabases is handled like false, so older group
                            // rows get the strict single-database check.
                            if (selectedGroupRow.IsallowMultipleDatabasesNull() || selectedGroupRow.allowMultipleDatabases == false)
                            {
                                if (row.isLinked == 1 &&
                                    row.databaseName.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() &&
								    SharedDBGroupsManager.ServersAreEquals(row.databaseServer, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName) &&
								    row.databaseLogin.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser.ToLower())
                                {
                                    return base.OnSaveClick();
                                }
                            }
                            else if(row.isLinked == 1 && !string.IsNullOrEmpty(row.databaseName) && !string.IsNullOrEmpty(row.databaseServer))
                            {
                                return base.OnSaveClick();
                            }
						}
					}
				}

				//No match found, show Error Message and return false.				
                string appString = StringTools.SpaceString(ApplicationGlobal.ApplicationConstants.ApplicationType.ToString());
				string errMessage = "Before you can use the Shared Database Group '" + SelectedSharedDBGroup + "' you must set the " + appString + " database for the group to be the currently active database.";
				BMessageBox.Show(errMessage, "Error Setting Shared DB Group", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			else
			{
				return base.OnSaveClick();
			}
		}

		/// <summary>
		/// Opens the admin connection and a transaction, saves every group change through the
		/// manager on that transaction, updates and saves the global settings, and commits. It
		/// returns false, after a rollback, on a failed ErrorCode or on any exception, so the form
		/// stays open with its edits.
		/// </summary>
		public override bool OnObjectSaving()
		{
			LorreviaProvider provider = LorreviaProviderFactory.GetProvider(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.DBType);
			using (LorreviaConnection connection = new LorreviaConnection(LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation))
			{
				IDbTransaction transaction = null;
				try
				{
					connection.Open();
					transaction = connection.BeginTransaction();

					bool removerAppsOnSave = false;
					//Determine if any rows were changed in any groups
					foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow dr in sharedDBGroupsManager.DataSet.SharedDatabaseGroupDetails)
					{
						// Any added, modified or deleted details row sets the flag. It is checked
						// before the save and is used only for the restart notice shown after the
						// commit.
						if (dr.RowState != DataRowState.Unchanged && dr.RowState != DataRowState.Detached)
						{
							removerAppsOnSave = true;
							break;
						}
					}

					// The manager writes through the connection and transaction opened here, so
					// its changes are committed or rolled back together with the rest of this
					// method.
					ErrorCode error = sharedDBGroupsManager.SaveSharedDBGroups(connection, transaction);
					if (!error.Success)
					{
						transaction.Rollback();

						MiscTools.DisplayError(error, false, false);
						return false;
					}

					// A real group becomes the global current group and its row supplies the
					// shared databases; the dictionary indexer throws if the name is missing, and
					// that is caught below with a rollback. None or an empty selection clears both
					// values.
					bool setToDefault = true;
					if (this.comboSharedDatabaseGroupNames.SelectedItem != null &&
						this.comboSharedDatabaseGroupNames.SelectedItem.ToString().Length > 0 &&
						this.comboSharedDatabaseGroupNames.SelectedItem.ToString() != MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
					{
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = this.comboSharedDatabaseGroupNames.SelectedItem.ToString();
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabases(this.dictSharedDBGroups[LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName.ToLower()]);
						setToDefault = false;
					}

					if (setToDefault)
					{
						LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = string.Empty;
                        LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.SetSharedDatabases(null);
					}

					// The three settings objects are saved before Commit, so an exception from any
					// of them reaches the catch block and rolls back the group changes.
					BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings);
					BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings);

					BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.ApplicationSettings);

					transaction.Commit();

					// Moves the audit baseline to the saved selection, so the next audit compares
					// against what is now stored.
					originalSharedDBGroupname = LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;

                    if (removerAppsOnSave)
                    {
                        BMessageBox.ShowInformation("Please note: If you have any other applications open at this time that use the Shared Database Group '" + SelectedSharedDBGroup + "' they must be restarted in order for any changes to your shared database group to take effect in those applications.");
                    }

					return true;
				}
				catch (Exception ex)
				{
					// The transaction is still null when Open or BeginTransaction throws, so there
					// is nothing to roll back.
					if (transaction != null) transaction.Rollback();

					BMessageBoxWithDetails.ShowError("Error saving shared database link settings...", ex);
					return false;
				}
			}
		}

		/// <summary>
		/// Throws away the in-memory edits by clearing the dictionary, reloading the groups from
		/// the database on the calling thread and rebuilding the combo box and grid.
		/// </summary>
		public override void OnObjectCanceled()
		{
			dictSharedDBGroups.Clear();
			LoadGroupInfoFromDB();
			RefreshControls();
		}

		#endregion
        /// <summary>
        /// The manager is created before the worker starts, and the load runs on the worker so the
        /// form can show first. Until RunWorkerCompleted calls RefreshControls, the dictionary and
        /// combo box stay empty.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

			this.sharedDBGroupsManager = new SharedDBGroupsManager(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation);
			BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.RunWorkerAsync();
		}

		/// <summary>
		/// Does nothing if OnLoad has not created the manager yet. The lock keeps a background load
		/// and a cancel-triggered load from running at the same time. A load error is shown through
		/// Invoke when called off the UI thread. The dictionary is still rebuilt afterwards from
		/// whatever the DataSet holds, and when two rows share a lowercased name only the first is
		/// kept.
		/// </summary>
		private void LoadGroupInfoFromDB()
		{
			if (this.sharedDBGroupsManager != null)
			{
				lock (this.sharedDBGroupsManager)
				{
					try
					{
						this.sharedDBGroupsManager.LoadSharedDBGroups();
					}
					catch (Exception ex)
					{
						if (this.InvokeRequired)
							this.Invoke(new MethodInvoker(delegate { BMessageBoxWithDetails.ShowError("An error occurred loading the shared DB Groups.", ex); }));
						else
							BMessageBoxWithDetails.ShowError("An error occurred loading the shared DB Groups.", ex);
					}

					dictSharedDBGroups.Clear();

					foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow dr in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
					{
						if (dr.RowState != DataRowState.Deleted && !dictSharedDBGroups.ContainsKey(StringTools.GetString(dr["sharedDBGroupName"]).ToLower()))
						{
							dictSharedDBGroups.Add(StringTools.GetString(dr["sharedDBGroupName"]).ToLower(), dr);
						}
					}
				}
			}
		}


		/// <summary>
		/// Order matters: the dropdown is filled first (this may add a Default group), then the
		/// button states and the filter checkbox are set, and last the grid rows are rebuilt with
		/// values. Setting Checked raises CheckedChanged only if the value changes, and that
		/// handler rebuilds the grid too.
		/// </summary>
		private void RefreshControls()
		{
			FillSharedDBGroupsDropDown(this.defaultLoadedSharedDBGroupName);
			if (this.comboSharedDatabaseGroupNames.Items.Count == 0)
			{
				DialogResult result = BMessageBox.Show("No Shared Database Groups found.  Would you like to add a group now?", "No Shared Database Group Found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					this.AddNewProgramSet();
				}
			}

			UpdateEnabledStates();

			ckFilterApplications.Checked = ApplicationGlobal.ApplicationSettings.FilterSharedDatabaseApplicationList;
			UpdateProgramsList(true);
		}

		/// <summary>
		/// Default and None cannot be renamed or deleted, and None has no Advanced settings. The
		/// caption of btnAddToGroup matches the two modes of btnAddToGroup_Click: with None
		/// selected it removes the current database from every group, otherwise it links it to the
		/// selected group.
		/// </summary>
		private void UpdateEnabledStates()
		{
			bool groupsExist = this.comboSharedDatabaseGroupNames.Items.Count > 0;
			bool isDefaultGroup = groupsExist && this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME;
			bool isNoneGroup = groupsExist && this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;

			this.buttonRename.Enabled = groupsExist && !isDefaultGroup && !isNoneGroup;
			this.buttonDelete.Enabled = groupsExist && !isDefaultGroup && !isNoneGroup;
			this.btnAddToGroup.Enabled = groupsExist;
			this.btnAdvanced.Enabled = groupsExist && !isNoneGroup;

			if (isNoneGroup)
			{
				btnAddToGroup.Text = "Remove Current Database From All Database Groups";
			}
			else
			{
				btnAddToGroup.Text = "Set Shared Database Group To Use Current Database";
			}
		}

        /// <summary>
        /// Rebuilds the combo box in this order: None, Default, then the other non-deleted groups
        /// in sorted order. Exact-case duplicates are dropped by the SortedList. If no Default row
        /// exists, one is created through AddNewProgramSet, which does not call back into this
        /// method for the Default name. Example: rows West, East and Default give None, Default,
        /// East, West, and selectedItemText "west" selects index 3.
        /// </summary>
        private void FillSharedDBGroupsDropDown(string selectedItemText)
        {
			this.comboSharedDatabaseGroupNames.Items.Clear();

			int selectedIndex = 0;

			SortedList<string, string> uniqueGroups = new SortedList<string, string>();
			foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow dr in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
			{
				if (dr.RowState != DataRowState.Deleted)
				{
					string group = dr.sharedDBGroupName;

					if (!uniqueGroups.ContainsKey(group))
					{
						uniqueGroups.Add(group, group);
					}
				}
			}

			bool defaultFound = false;
			foreach (string group in uniqueGroups.Values)
			{
				if (group == MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME)
				{
					defaultFound = true;
				}
				else
				{
					this.comboSharedDatabaseGroupNames.Items.Add(group);
				}
			}

			if (!defaultFound)
			{
				AddNewProgramSet(MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
			}

            //Add 'None' And the 'Default' always on top
            this.comboSharedDatabaseGroupNames.Items.Insert(0, MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME);
			this.comboSharedDatabaseGroupNames.Items.Insert(0, MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME);

			//Find the currently selected group
			for (int i = 0; i < this.comboSharedDatabaseGroupNames.Items.Count; i++)
			{
                string itemText = DataTools.ToType<string>(this.comboSharedDatabaseGroupNames.Items[i]);
				// The match ignores case. If nothing matches, selectedIndex stays 0, which is the
				// None entry.
				if (itemText.ToLower().Equals(selectedItemText.ToLower()) || (string.IsNullOrEmpty(selectedItemText) && itemText.ToLower() == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME.ToLower()))
                {
					selectedIndex = i;
                }
            }

			if (this.comboSharedDatabaseGroupNames.Items.Count > 0 && this.comboSharedDatabaseGroupNames.Items.Count > selectedIndex)
			{
				this.comboSharedDatabaseGroupNames.SelectedIndex = selectedIndex;

				// A non-None selection is written to the global current group name right away,
				// before any save.
				if (this.comboSharedDatabaseGroupNames.SelectedItem.ToString().ToLower() != MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME.ToLower())
				{
					LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = this.comboSharedDatabaseGroupNames.SelectedItem.ToString();
				}
			}
        }

		/// <summary>
		/// Refreshes the grid in two phases. With reloadList true the rows are rebuilt: one per
		/// ApplicationType except None, System and ALL, with BankModule only when it uses a
		/// separate database, and, when the filter is checked, only types the running application
		/// can link to plus itself. The spaced names are sorted. The second phase always runs and
		/// fills server, database, login and link state from the selected group, or blanks them.
		/// Painting is frozen during the work and restored in the finally block.
		/// </summary>
		private void UpdateProgramsList(bool reloadList)
		{
            this.FreezePainting(true);
			try
			{
				if (reloadList)
				{
					List<ApplicationType> linkedPrograms = new List<ApplicationType>();
					SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
					if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
					{
						selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
					}

					if (selectedGroupRow != null && selectedGroupRow.RowState != DataRowState.Deleted)
					{
						SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] groupDetailRows = selectedGroupRow.GetSharedDatabaseGroupDetailsRows();
						foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in groupDetailRows)
						{
							linkedPrograms.Add((ApplicationType)row.application);
						}
					}

					// Clearing removes the old rows, so the rows are recreated in sorted name
					// order from sortedAppTypes.
					gridViewDataTable.Clear();

					SortedList<string, string> sortedAppTypes = new SortedList<string, string>();
					foreach (ApplicationType type in Enum.GetValues(typeof(ApplicationType)))
					{
						switch (type)
						{
							case ApplicationType.None:
							case ApplicationType.System:
							case ApplicationType.ALL:
								break;
							default:
                                //Skip the bank module unless it uses a separate database
                                if (!ApplicationDatabaseSettings.BankModuleIsSeperateDatabase && type == ApplicationType.BankModule)
                                {
                                    break;
                                }

                                if (!ckFilterApplications.Checked || 
                                    ExternalApplicationObjects.LinkedApplicationSupported(ApplicationGlobal.ApplicationConstants.ApplicationType, type) ||
                                    type == ApplicationGlobal.ApplicationConstants.ApplicationType)
                                {
                                    sortedAppTypes.Add(StringTools.SpaceString(type.ToString()), "");
                                }
								break;
						}
					}

					foreach (string appType in sortedAppTypes.Keys)
					{
						SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row = gridViewDataTable.NewSharedDatabaseGroupDetailsRow();
						row["application"] = StringTools.SpaceString(appType.ToString());
						gridViewDataTable.Rows.Add(row);
					}
				}

				try
				{
					SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
					if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
					{
						selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
					}

					if (selectedGroupRow != null)
					{
						foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow dr in gridViewDataTable)
						{
							// Removing every space turns the display name back into the enum name;
							// for example, a display of "Purchase Order" would parse as
							// PurchaseOrder.
							ApplicationType rowAppType = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(dr["Application"]).Trim().Replace(" ", ""));
							SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow rowValues = null;
							if (selectedGroupRow != null)
							{
								rowValues = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(rowAppType, selectedGroupRow);
							}

							if (rowValues != null)
							{
                                //Special case for backwards compatibility with old links
                                if (!reloadList && string.IsNullOrEmpty(dr.databaseServer) && !string.IsNullOrEmpty(rowValues.databaseServer))
                                {
                                    rowValues.isLinked = 1;
                                }

								dr.databaseServer = rowValues.databaseServer;
								dr.databaseName = rowValues.databaseName;
								dr.databaseLogin = rowValues.databaseLogin;
								dr.databaseDataFolder = rowValues.databaseDataFolder;
								// The grid shows the row as linked only when isLinked is present
								// and equals 1; null counts as not linked.
								dr.isLinked = DataTools.ToType<short>(!rowValues.IsisLinkedNull() && rowValues.isLinked == 1);
							}
							else
							{
								dr.databaseServer = string.Empty;
								dr.databaseName = string.Empty;
								dr.databaseLogin = string.Empty;
								dr.isLinked = DataTools.ToType<short>(false);
							}
						}
					}
					else
					{
						foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow dr in gridViewDataTable)
						{
							dr.databaseServer = string.Empty;
							dr.databaseName = string.Empty;
							dr.databaseLogin = string.Empty;
							dr.isLinked = DataTools.ToType<short>(false);
						}
					}
				}
				catch (Exception ex)
				{
					BMessageBoxWithDetails.ShowError("Error updating program list...", ex);
				}
			}
			finally
			{
				this.FreezePainting(false);
				this.Refresh();
			}
		}

		/// <summary>
		/// Edits one application's connection for the selected group through
		/// SharedDBApplicationDatabaseSettings. It first returns silently unless the running
		/// application is Administration, Shift and Ctrl are both held, or the machine name
		/// contains one of two fixed fragments. It then needs enterprise-administrator or
		/// AdministratorAccess rights, and shows a balloon otherwise. Existing details rows are
		/// edited through a copy; a missing row is created and added only when the dialog returns
		/// OK.
		/// </summary>
		private void EditSelectedApplication(int selectedRow)
		{
			// Special case for administration
			bool shiftKeyPressed = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			bool controlKeyPressed = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
			bool specialCaseAdmin = (shiftKeyPressed && controlKeyPressed);


            if (ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.Administration && //Only the Administration application may change these settings.
                !specialCaseAdmin && //Shift+Ctrl allows the change from any application.
                !Environment.MachineName.ToLower().Contains("Quill".ToLower()) && //Allow developer machines to change this setting
                !Environment.MachineName.ToLower().Contains("Fennick".ToLower()))
			{
				return;
			}


			if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != MelveTor.Security.User.SecurityAccess.AdministratorAccess)
			{
				string text = "You must be an Administrator to change the current Shared Database Group settings.";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.gridApplications, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			if (comboSharedDatabaseGroupNames.SelectedItem == null)
				return;


			try
			{
				// selectedRow is a grid index and is used directly as a gridViewDataTable index,
				// so the grid's row order must follow the table's.
				SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow selectedRowDataRow = gridViewDataTable[selectedRow];
				string rowAppTypeString = DataTools.ToType<string>(selectedRowDataRow["application"]);
				ApplicationType rowAppType = (ApplicationType)Enum.Parse(typeof(ApplicationType), rowAppTypeString.Replace(" ", ""));

				string sharedDBGroup = comboSharedDatabaseGroupNames.SelectedItem.ToString();

				SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
				if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
				{
					selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
				}

				SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDBGroupDetails = null;
				if (selectedGroupRow != null)
				{
					sharedDBGroupDetails = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(rowAppType, selectedGroupRow);
				}

				if (sharedDBGroupDetails != null)
				{
					// The temp row is created from the same table but never added to it, so
					// cancelling the dialog leaves the stored row as it was. Read-only columns and
					// id are skipped both on the copy in and on the copy back.
					SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow tempRow = ((SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable)sharedDBGroupDetails.Table).NewSharedDatabaseGroupDetailsRow();

					foreach (DataColumn column in tempRow.Table.Columns)
					{
						if (!column.ReadOnly && column.ColumnName.ToLower() != "id")
						{
							tempRow[column.ColumnName] = sharedDBGroupDetails[column.ColumnName];
						}
					}

					//Edit these values.
					using (SharedDBApplicationDatabaseSettings dlg = new SharedDBApplicationDatabaseSettings(tempRow))
					{
						dlg.IgnoreUseDifferentSettingsAsAdmin = specialCaseAdmin;

						dlg.ShowDialog();

						//Save the changes.
						if (dlg.DialogResult == DialogResult.OK)
						{

							foreach (DataColumn column in tempRow.Table.Columns)
							{
								if (!column.ReadOnly && column.ColumnName.ToLower() != "id")
								{
									sharedDBGroupDetails[column.ColumnName] = tempRow[column.ColumnName];
								}
							}

							// The link flag follows from the edited values: for example, database
							// Main with an empty server gives isLinked 0, and both values filled
							// gives 1.
							if (string.IsNullOrEmpty(sharedDBGroupDetails.databaseName) ||
								string.IsNullOrEmpty(sharedDBGroupDetails.databaseServer))
							{
								sharedDBGroupDetails.isLinked = 0;
							}
							else
							{
								sharedDBGroupDetails.isLinked = 1;
							}
						}

						UpdateProgramsList(false);

						// Edit mode is set whether the dialog returned OK or not.
						ObjectEditMode = ObjectEditMode.Edit;
					}
				}
				else
				{
					SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow newDetailsRow = ((SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable)selectedGroupRow.Table.DataSet.Tables["SharedDatabaseGroupDetails"]).NewSharedDatabaseGroupDetailsRow();
                    // From the Administration application, a new HumanResourcesBeta row gets an
                    // Unknown database type; every other new row takes the type of the current
                    // database settings.
                    if (rowAppType == ApplicationType.HumanResourcesBeta && LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Administration)
                    {
                        //Special case for beta
                        newDetailsRow.application = (int)rowAppType;
                        newDetailsRow.databaseType = (int)DatabaseType.Unknown;
                    }
                    else
                    {
                        newDetailsRow.application = (int)rowAppType;
                        newDetailsRow.databaseType = (int)LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.DatabaseType;
                    }


					using (SharedDBApplicationDatabaseSettings dlg = new SharedDBApplicationDatabaseSettings(newDetailsRow))
					{
						dlg.ShowDialog();
						if (dlg.DialogResult == DialogResult.OK)
						{
							// The new row is tied to its group by id and added to the details
							// table only on OK, so a cancelled dialog leaves no row behind.
							newDetailsRow.sharedDatabaseGroupID = selectedGroupRow.id;
							((SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable)selectedGroupRow.Table.DataSet.Tables["SharedDatabaseGroupDetails"]).AddSharedDatabaseGroupDetailsRow(newDetailsRow);

							UpdateProgramsList(false);
						}

						ObjectEditMode = ObjectEditMode.Edit;
					}
				}

			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.ShowError("Error editing selected application...", ex);
			}
		}

        /// <summary>
        /// Changes only the text shown in the Application column for rows bound to a DataRowView:
        /// one specific stored value is displayed as "Human Resources". The row data keeps the
        /// stored value, which is what later parsing reads.
        /// </summary>
        void gridApplications_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridApplications.Rows.Count)
            {
                return;
            }

            if (gridApplications.Rows[e.RowIndex].DataBoundItem == null)
            {
                return;
            }

            if (!(gridApplications.Rows[e.RowIndex].DataBoundItem is DataRowView))
            {
                return;
            }

            if (e.ColumnIndex == gridApplications.Columns["ApplicationColumn"].Index)
            {
                DataRow row = (gridApplications.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

                if (row["application"].ToType<string>().EqualsIgnoreCase("H  R  Post  Beta"))
                {
                    e.Value = "Human Resources";
                }
            }
        }

		#region Grid Events

        /// <summary>
        /// If there is no selection or the running application is not Administration, Shift and
        /// Ctrl or a matching machine-name fragment is needed to go on; EditSelectedApplication
        /// repeats its own checks. The None group is recognized here by comparing the combo text
        /// with "None" while ignoring case. The selected row is used, or else the current cell's
        /// row.
        /// </summary>
        void gridApplications_DoubleClick(object sender, EventArgs e)
        {
            // Special case for administration
            if (gridApplications.SelectedRows.Count == 0 || ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.Administration)
            {
                bool shiftKeyPressed = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
                bool controlKeyPressed = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
                bool specialCaseAdmin = (shiftKeyPressed && controlKeyPressed);

                if (!specialCaseAdmin && 
                    !Environment.MachineName.ToLower().Contains("Quill".ToLower()) &&//Allow developer machines to change this setting
                    !System.Environment.MachineName.ToLower().Contains("Fennick".ToLower()))
                {
                    return;
                }
            }

            if (comboSharedDatabaseGroupNames.Text.Equals("None", StringComparison.InvariantCultureIgnoreCase))
            {
                string errMessage = "You must select a database group before setting the application databases!";
                string title = "Information";
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(comboSharedDatabaseGroupNames, BalloonTipType.MessageBalloon, title, errMessage, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                balloonTip.Show();
                return;
            }
            if (this.gridApplications.SelectedRows.Count > 0)
            {
                EditSelectedApplication(this.gridApplications.SelectedRows[0].Index);
            }
            else if (this.gridApplications.CurrentCell != null)
            {
                EditSelectedApplication(this.gridApplications.CurrentCell.RowIndex);
            }
        }

		#region Background Work

		/// <summary>
		/// Does only the database load, with no control access; the completed handler does all the
		/// control work.
		/// </summary>
		void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			LoadGroupInfoFromDB();
		}

		/// <summary>
		/// Fills the controls only after loading has finished, so the combo box and grid are never
		/// built from a half-filled DataSet.
		/// </summary>
		void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			RefreshControls();
		}

		#endregion

		/// <summary>
		/// The selected group row is passed even when it is null (for example when nothing is
		/// selected), together with this form; nothing is refreshed after the dialog closes.
		/// </summary>
		private void btnAdvanced_Click(object sender, EventArgs e)
		{
			SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
			if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
			{
				selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
			}

			using (SharedDatabaseGroupManagementAdvanced dlg = new SharedDatabaseGroupManagementAdvanced(selectedGroupRow, this))
			{
				dlg.ShowDialog();
			}
		}
		#endregion

		#endregion

		//Checks if two application types share the same database (used to add/remove the database for multiple applications)
		bool DoModifiedApplicationTypesMatch(ApplicationType app1, ApplicationType app2)
		{
			// Both types go through GetModifiedApplicationType and are compared afterwards, so two
			// different application types that map to the same modified type count as sharing one
			// database. A type always matches itself.
			ApplicationType app1Mod = ApplicationDatabaseSettings.GetModifiedApplicationType(app1);
			ApplicationType app2Mod = ApplicationDatabaseSettings.GetModifiedApplicationType(app2);
			return app1Mod == app2Mod;
		}

		/// <summary>
		/// Has two modes. With None selected, it finds every non-deleted group whose details row
		/// for the current application's modified type points at the current database (name, server
		/// and login), asks for confirmation and blanks those rows. Otherwise it links the selected
		/// group to the current database and blanks matching rows in other groups. Rows are
		/// blanked, not deleted, so each group keeps an entry for the application.
		/// </summary>
		private void btnAddToGroup_Click(object sender, EventArgs e)
		{
			if (this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
			{
				List<string> containsDatabaseInGroups = new List<string>();
				foreach (MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupsRow checkGroup in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
				{
					if (checkGroup.RowState != DataRowState.Deleted && true)
					{
						SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = checkGroup.GetSharedDatabaseGroupDetailsRows();
						foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
						{
							ApplicationType rowApp = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(row["Application"]).Trim().Replace(" ", ""));
							if (DoModifiedApplicationTypesMatch(rowApp, ApplicationGlobal.ApplicationConstants.ApplicationType))
							{
                                bool matched = false;
                                if (row.databaseName.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() &&
                                    SharedDBGroupsManager.ServersAreEquals(row.databaseServer, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName) &&
                                    row.databaseLogin.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser.ToLower())
                                {
                                    matched = true;
                                }

								// Each group name is listed once even if several of its rows
								// match, for example two application types mapped to the same
								// database in group East.
								if (matched && !containsDatabaseInGroups.Contains(checkGroup.sharedDBGroupName))
								{
									containsDatabaseInGroups.Add(checkGroup.sharedDBGroupName);
								}
							}
						}
					}
				}

				// One matching group gets a short question, several get a list, and none gets a
				// notice and an early return before anything changes.
				if (containsDatabaseInGroups.Count == 1)
				{
					string message = "Remove the current application database from the Shared Database Group '" + containsDatabaseInGroups[0] + "'?";
					DialogResult result = BMessageBox.Show(message, "Remove From Shared DB Group", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result != DialogResult.Yes)
					{
						return;
					}
				}
				else if (containsDatabaseInGroups.Count > 0)
				{
					string message = "Remove the current application database from the following shared database group(s):\n\n";
					foreach (string group in containsDatabaseInGroups)
					{
						message += group + "\n";
					}
					DialogResult result = BMessageBox.Show(message, "Remove From Shared DB Group", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result != DialogResult.Yes)
					{
						return;
					}
				}
				else
				{
					BMessageBox.Show("The current application database was not found in any existing Shared Database Groups.", "Remove From Shared DB Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

                foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow checkGroup in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
                {
                    if (checkGroup.RowState != DataRowState.Deleted && true)
                    {
                        SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = checkGroup.GetSharedDatabaseGroupDetailsRows();
                        foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
                        {
                            ApplicationType rowApp = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(row["Application"]).Trim().Replace(" ", ""));
                            if (DoModifiedApplicationTypesMatch(rowApp, ApplicationGlobal.ApplicationConstants.ApplicationType))
                            {
                                bool matched = false;
                                if (row.databaseName.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() &&
                                    SharedDBGroupsManager.ServersAreEquals(row.databaseServer, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName) &&
                                        row.databaseLogin.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser.ToLower())
                                {
                                    matched = true;
                                }
                                if (matched == true)
                                {
                                    // A blanked row keeps its application and group; the database
                                    // type is reset to the type of the current connection and the
                                    // password is cleared.
                                    row.isLinked = 0;
                                    row.databaseBackupFolder = string.Empty;
                                    row.databaseDataFolder = string.Empty;
                                    row.databaseLogin = string.Empty;
                                    row.databaseName = string.Empty;
                                    row.databaseServer = string.Empty;
                                    row.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
                                    row.encryptedDatabasePassword = string.Empty;
                                }
                            }
                        }
                    }
                }

				ObjectEditMode = ObjectEditMode.Edit;
			}
			else
			{
				string appString = StringTools.SpaceString(LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType.ToString());

				SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
				if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
				{
					selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
				}

				// If the selected group already points at the current database for this
				// application, the user is told so and nothing changes.
				if (selectedGroupRow != null && selectedGroupRow.RowState != DataRowState.Deleted)
				{
					SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = selectedGroupRow.GetSharedDatabaseGroupDetailsRows();
					foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
					{
						ApplicationType rowApp = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(row["Application"]).Trim().Replace(" ", ""));
                        if (DoModifiedApplicationTypesMatch(rowApp, LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType) &&
							row.databaseName.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() &&
							SharedDBGroupsManager.ServersAreEquals(row.databaseServer, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName) &&
							row.databaseLogin.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser.ToLower())
						{
							BMessageBox.Show("The Shared Database Group '" + this.SelectedSharedDBGroup + "' is already set to use the " + appString + " database '" + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName + "'.", "Set Database", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
					}
				}
				//No match found, set to the current settings
				string message = "Set Shared Database Group '" + this.SelectedSharedDBGroup + "' to use " + appString + " database '" + ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName + "'?";
				DialogResult result = BMessageBox.Show(message, "Set Database", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					return;
				}

                //Find any other groups that match and set them to be linked.

                //Special Case
                //One licensee may point links at a program set's database that is also used for a different purpose,
                //so it may choose to leave the current database in the other groups.
                bool removeCurrentDBFromOtherGroups = true;
                // For one specific licensee, and only when the running application is
                // PurchaseOrder, the user may choose to keep the current database in other groups;
                // everyone else always has it removed from them.
                if (ApplicationGlobal.License != null && ApplicationGlobal.License.IsLicensedTo("City of Lanvafen") && 
                    ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.PurchaseOrder)
                {

                    if (System.Windows.Forms.DialogResult.Yes == BMessageBox.ShowYesNoQuestion("Do you wish to leave the current database in other groups?\n\nThe default behavior is to remove the database from all other groups before adding it to the currently selected group."))
                    {
                        removeCurrentDBFromOtherGroups = false;
                    }
                }

				foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow checkGroup in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
				{
					if (checkGroup.RowState != DataRowState.Deleted && true)
					{
						bool createNew = false;
						SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = checkGroup.GetSharedDatabaseGroupDetailsRows();
						foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
						{
							// An empty Application value is treated as None and not parsed,
							// because Enum.Parse would throw on an empty string.
							ApplicationType rowApp = ApplicationType.None;
							if (!StringTools.IsEmpty(row["Application"]))
							{
								rowApp = (ApplicationType)Enum.Parse(typeof(ApplicationType), DataTools.ToType<string>(row["Application"]).Trim().Replace(" ", ""));
							}

							if (DoModifiedApplicationTypesMatch(rowApp, ApplicationGlobal.ApplicationConstants.ApplicationType))
							{
								// The selected group is recognized by exact-case name. Every
								// matching row in it gets the current connection, including the
								// encrypted password through SetPassword.
								if (checkGroup.sharedDBGroupName == this.SelectedSharedDBGroup)
								{
									createNew = true;
									row.isLinked = 1;
									row.databaseBackupFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
									row.databaseDataFolder = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
									row.databaseLogin = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser;
									row.databaseName = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
									row.databaseServer = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
									row.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
									row.SetPassword(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabasePassword);
								}
								else
								{
                                    bool matched = false;
                                    // When removeCurrentDBFromOtherGroups is false, matched stays
                                    // false, so other groups keep their link to the current
                                    // database.
                                    if (removeCurrentDBFromOtherGroups && row.databaseName.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName.ToLower() &&
                                        SharedDBGroupsManager.ServersAreEquals(row.databaseServer, ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName) &&
                                        row.databaseLogin.ToLower() == ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser.ToLower())
                                    {
                                        matched = true;
                                    }
									if (matched == true)
									{
										row.isLinked = 0;
										row.databaseBackupFolder = string.Empty;
										row.databaseDataFolder = string.Empty;
										row.databaseLogin = string.Empty;
										row.databaseName = string.Empty;
										row.databaseServer = string.Empty;
										row.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
										row.encryptedDatabasePassword = string.Empty;
									}
								}
							}
						}
						// createNew stays false when the selected group had no row for this
						// application's modified type, so new rows have to be added.
						if (checkGroup.sharedDBGroupName == this.SelectedSharedDBGroup && createNew == false)
						{
							SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow newRow = ((SharedDBGroupsDataSet)checkGroup.Table.DataSet).SharedDatabaseGroupDetails.NewSharedDatabaseGroupDetailsRow();
							newRow.isLinked = 1;
							newRow.databaseBackupFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
							newRow.databaseDataFolder = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
							newRow.databaseLogin = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser;
							newRow.databaseName = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
							newRow.databaseServer = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
							newRow.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
							newRow.SetPassword(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabasePassword);

							newRow.application = (int)LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;
							newRow.sharedDatabaseGroupID = checkGroup.id;
							checkGroup.Table.DataSet.Tables["SharedDatabaseGroupDetails"].Rows.Add(newRow);

							//Add for All "MultipleApplicationTypes"
							foreach(ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
							{
								if (appType != LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType && 
									DoModifiedApplicationTypesMatch(appType, LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType))
								{
									newRow = ((SharedDBGroupsDataSet)checkGroup.Table.DataSet).SharedDatabaseGroupDetails.NewSharedDatabaseGroupDetailsRow();
									newRow.isLinked = 1;
									newRow.databaseBackupFolder = ApplicationGlobal.ApplicationSettings.CommonApplicationFolder;
									newRow.databaseDataFolder = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DataFolder;
									newRow.databaseLogin = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseUser;
									newRow.databaseName = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabaseName;
									newRow.databaseServer = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.ServerName;
									newRow.databaseType = (int)ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DBType;
									newRow.SetPassword(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo.DatabasePassword);

									newRow.application = (int)appType;
									newRow.sharedDatabaseGroupID = checkGroup.id;
									checkGroup.Table.DataSet.Tables["SharedDatabaseGroupDetails"].Rows.Add(newRow);
								}
							}
						}
					}
				}
				// Only the values are refreshed; the rows stay, since the set of application types
				// has not changed.
				UpdateProgramsList(false);

				ObjectEditMode = ObjectEditMode.Edit;
			}
		}

		/// <summary>
		/// Requires the BackupDatabase permission. It rejects an empty or None selection. It makes
		/// the selected group the global current group while the backup form is open, then puts the
		/// previous name back.
		/// </summary>
		private void btnBackupGroup_Click(object sender, EventArgs e)
		{
            if (LanbeLia.Security.SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.Database.BackupDatabase, true))
            {
                //Read the selected Shared DB Group
                string previousSharedDBGroupName = ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName;
                string originalSharedDB = this.comboSharedDatabaseGroupNames.SelectedItem.ToString();

                if (string.IsNullOrEmpty(originalSharedDB) || originalSharedDB == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
                {
                    BMessageBox.ShowError("You must select a group to backup first!");
                    return;
                }

                //Force the Shared Database Group to be active when backing up
                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = comboSharedDatabaseGroupNames.SelectedText;
                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = originalSharedDB;

                // The backup form gets the current connection info, and it runs while the selected
                // group is the global current group.
                using (Database.BackupAllDatabases frm = new LanbeLia.Database.BackupAllDatabases(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, false))
                {
                    frm.ShowDialog();
                }
                ApplicationGlobal.ApplicationDatabaseSettings.CurrentSharedDBGroupName = previousSharedDBGroupName;
            }
		}

		void SharedDBGroupManagementForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
		{
			// Only a commit from the group combo box changes which buttons apply.
			if (control == this.comboSharedDatabaseGroupNames)
			{
				UpdateEnabledStates();
			}
		}

		/// <summary>
		/// Only enterprise administrators or users with AdministratorAccess for the running
		/// application may add groups; others get a balloon on the Add button.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != MelveTor.Security.User.SecurityAccess.AdministratorAccess)
			{
				string text = "You must be an Administrator to add a Shared Database Group.";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonAdd, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			AddNewProgramSet();
		}


		/// <summary>
		/// Adds a group row with allowMultipleDatabases false to the DataSet and the dictionary;
		/// the indexer replaces any existing entry with the same lowercased name. The Default name
		/// skips the dropdown refill because FillSharedDBGroupsDropDown is the caller in that case.
		/// Button states and edit mode are set even after an error, so opening the form with no
		/// Default row already leaves a new row to save.
		/// </summary>
		private void AddNewProgramSet(string groupName)
		{
			try
			{
				SharedDBGroupsDataSet.SharedDatabaseGroupsRow dr = sharedDBGroupsManager.DataSet.SharedDatabaseGroups.NewSharedDatabaseGroupsRow();
				dr.sharedDBGroupName = groupName;
                dr.allowMultipleDatabases = false;
				sharedDBGroupsManager.DataSet.SharedDatabaseGroups.AddSharedDatabaseGroupsRow(dr);
				dictSharedDBGroups[groupName.ToLower()] = dr;

				if (groupName != MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME)
				{
					FillSharedDBGroupsDropDown(groupName);
					UpdateProgramsList(false);
				}
			}
			catch (Exception ex)
			{
				BMessageBoxWithDetails.ShowError("Error adding Shared Database Group...", ex);
			}

			UpdateEnabledStates();
			ObjectEditMode = ObjectEditMode.Edit;
		}

		/// <summary>
		/// Asks for a name until the user cancels or gives a valid one. The name is trimmed, must
		/// not be empty, and its lowercase form must not already be a dictionary key: for example,
		/// with East present, " east " trims to "east" and is rejected. Cancelling disposes the
		/// dialog and adds nothing.
		/// </summary>
		private void AddNewProgramSet()
		{
			GetValue dlg = new GetValue("Enter a name for the new Shared Database Group", typeof(string));
			dlg.TitleText = "Add New Shared Database Group";

			string groupName = string.Empty;
			while (true)
			{
				dlg.ShowDialog();
				if (dlg.DialogResult != DialogResult.OK)
				{
					if (dlg != null && !dlg.IsDisposed && !dlg.Disposing)
					{
						dlg.Dispose();
						dlg = null;
					}

					return;
				}
				{
					groupName = dlg.Value.ToString().Trim();
				}

				if (groupName == string.Empty)
				{
					BMessageBox.Show("You must enter a name for the new Shared Database Group.", "Add New Shared Database Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					if (!dictSharedDBGroups.ContainsKey(groupName.ToLower()))
					{
						break;
					}
					else
					{
						BMessageBox.Show("The name '" + groupName + "' is already used.  You must enter a unique name for the new Shared Database Group.", "Add New Shared Database Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}

			AddNewProgramSet(groupName);

			if (dlg != null && !dlg.IsDisposed && !dlg.Disposing)
			{
				dlg.Dispose();
				dlg = null;
			}
		}

		/// <summary>
		/// Requires administrator rights and refuses None, Default, or a combo box with exactly one
		/// item, then asks for confirmation. The group's details rows and the group row are marked
		/// deleted, so the database rows go on save, while rows added since the last load are
		/// simply dropped by ADO.NET. Afterwards None is selected.
		/// </summary>
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != MelveTor.Security.User.SecurityAccess.AdministratorAccess)
			{
				string text = "You must be an Administrator to delete Shared Database Groups.";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			if (this.comboSharedDatabaseGroupNames.Items.Count == 0)
				return;

			if (this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
			{
				string text = "Cannot delete group '" + MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME + "'.  ";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomLeft, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			if (this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME)
			{
				string text = "Cannot delete group '" + MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME + "'.  ";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomLeft, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

            if (this.comboSharedDatabaseGroupNames.Items.Count == 1)
            {
				string text = "Cannot delete group.  You must always have at least one Shared Database Group.";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomLeft, BalloonTipIcon.Error);
				errMessage.Show();
				return;
            }

			if (BMessageBox.Show("Are you sure you want to delete the Database Group \"" + this.comboSharedDatabaseGroupNames.Text + "\"?", "Confirm Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			if (this.dictSharedDBGroups.ContainsKey(this.comboSharedDatabaseGroupNames.Text.ToLower()))
			{
				SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedRow = this.dictSharedDBGroups[this.comboSharedDatabaseGroupNames.Text.ToLower()];
				if (selectedRow.RowState != DataRowState.Deleted)
				{
					SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow[] rows = selectedRow.GetSharedDatabaseGroupDetailsRows();
					foreach (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow row in rows)
					{
						// Details rows are deleted before their group row, so no details row is
						// left pointing at a deleted group.
						row.Delete();
					}
					selectedRow.Delete();
				}
				dictSharedDBGroups.Remove(this.comboSharedDatabaseGroupNames.Text.ToLower());
			}

			// An empty selection text makes FillSharedDBGroupsDropDown select None.
			FillSharedDBGroupsDropDown("");
			UpdateProgramsList(false);
			UpdateEnabledStates();

			ObjectEditMode = ObjectEditMode.Edit;
		}

		/// <summary>
		/// Requires administrator rights and refuses None and Default. The prompt starts with the
		/// old name and uses the same checks as adding, so entering the unchanged name, or one that
		/// differs only by case, is rejected as already used. On success the dictionary entry is
		/// moved to the new key and the row's name is changed. Details rows follow because they
		/// point to the group by id.
		/// </summary>
		private void buttonRename_Click(object sender, EventArgs e)
		{
			if (!ApplicationGlobal.User.EnterpriseAdministrator &&
                ApplicationGlobal.User.SecurityAccess[ApplicationGlobal.ApplicationConstants.ApplicationType] != MelveTor.Security.User.SecurityAccess.AdministratorAccess)
			{
				string text = "You must be an Administrator to rename Shared Database Groups.";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonRename, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			if (this.comboSharedDatabaseGroupNames.SelectedItem == null)
				return;

			if (this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
			{
				string text = "Cannot rename group '" + MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME + "'.  ";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomLeft, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			if (this.SelectedSharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME)
			{
				string text = "Cannot rename group '" + MelveTor.Settings.ApplicationDatabaseSettings.DEFAULT_SHARED_DB_GROUP_NAME + "'.  ";
				string title = "Error";
				BalloonTip errMessage = BalloonTip.GetBallonTip();
				errMessage.Format(this.buttonDelete, BalloonTipType.MessageBalloon, title, text, BalloonAlignment.BottomLeft, BalloonTipIcon.Error);
				errMessage.Show();
				return;
			}

			string oldName = this.comboSharedDatabaseGroupNames.SelectedItem.ToString();

			GetValue dlg = new GetValue("Enter a new name for the Shared Database Group", typeof(string));
			dlg.Value = oldName;
			dlg.TitleText = "New Shared Database Group Name";

			string groupName = string.Empty;
			while (true)
			{
				dlg.ShowDialog();
				if (dlg.DialogResult != DialogResult.OK)
				{
					if (dlg != null && !dlg.IsDisposed && !dlg.Disposing)
					{
						dlg.Dispose();
						dlg = null;
					}

					return;
				}
				{
					groupName = dlg.Value.ToString().Trim();
				}

				if (groupName == string.Empty)
				{
					BMessageBox.Show("You must enter a new name for the Shared Database Group.", "Rename Shared Database Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					if (!dictSharedDBGroups.ContainsKey(groupName.ToLower()))
					{
						break;
					}
					else
					{
						BMessageBox.Show("The name '" + groupName + "' is already used.  You must enter a unique name for the new Shared Database Group.", "Add New Shared Database Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}

			if (dlg != null && !dlg.IsDisposed && !dlg.Disposing)
			{
				dlg.Dispose();
				dlg = null;
			}

			if (this.dictSharedDBGroups.ContainsKey(oldName.ToLower()))
			{
				SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedRow = this.dictSharedDBGroups[oldName.ToLower()];
				dictSharedDBGroups.Remove(oldName.ToLower());
				dictSharedDBGroups.Add(groupName.ToLower(), selectedRow);
				selectedRow.sharedDBGroupName = groupName;
			}

			// The new name is selected; the grid is not refreshed, because the group row itself
			// has not changed.
			FillSharedDBGroupsDropDown(groupName);

			ObjectEditMode = ObjectEditMode.Edit;
		}

		/// <summary>
		/// Closing the list refreshes the grid values for whatever is selected and puts the form
		/// into edit mode, even if the selection did not change.
		/// </summary>
		private void comboSharedDatabaseGroupNames_DropDownClosed(object sender, EventArgs e)
		{
			UpdateProgramsList(false);

			ObjectEditMode = ObjectEditMode.Edit;
		}


		private void ckFilterApplications_CheckedChanged(object sender, EventArgs e)
		{
			// The choice is written to the application settings, which OnObjectSaving saves, and
			// the rows are rebuilt because the filter changes which application types appear.
			ApplicationGlobal.ApplicationSettings.FilterSharedDatabaseApplicationList = this.ckFilterApplications.Checked;
			UpdateProgramsList(true);
		}

        /// <summary>
        /// Builds audit items by comparing current and original row versions. Deleted groups report
        /// their original name, added groups their new name, and other rows a rename or a change to
        /// allowMultipleDatabases. Each group's details rows report server, name, login and
        /// password changes. Passwords are only flagged as changed, never shown. Last, a change of
        /// the selected group is reported.
        /// </summary>
        private void AddAuditDetails(AuditRecord auditRecord)
        {
            int i = 1;
            foreach (SharedDBGroupsDataSet.SharedDatabaseGroupsRow groupRow in sharedDBGroupsManager.DataSet.SharedDatabaseGroups)
            {
                if (groupRow.RowState == DataRowState.Deleted)
                {
					// A deleted row keeps only its Original version, so its name has to be read
					// from there.
					string originalGroupName = DataTools.ToType<string>(groupRow["sharedDBGroupName", DataRowVersion.Original]);

					AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "GroupName", "Deleted Group", originalGroupName, "<deleted>", AuditTypes.DeleteRecord);
                    detail.ShowDetailForDeletedItem = true;
					detail.GroupDetailsInPreviewWindow = false;
					auditRecord.Details.Add(detail);
                }
                else
                {
                    if (groupRow.RowState == DataRowState.Added)
                    {
						string newGroupName = groupRow.sharedDBGroupName;

						AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "GroupName", "Added Group", newGroupName, "<added>", AuditTypes.InsertRecord);
						detail.GroupDetailsInPreviewWindow = false;
						auditRecord.Details.Add(detail);
                    }
                    else if (DataTools.ToType<string>(groupRow["sharedDBGroupName", DataRowVersion.Original]) != groupRow.sharedDBGroupName)
                    {
						string originalGroupName = DataTools.ToType<string>(groupRow["sharedDBGroupName", DataRowVersion.Original]);

						AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "GroupName", "Renamed Group", originalGroupName, groupRow.sharedDBGroupName, AuditTypes.UpdateRecord);
						detail.GroupDetailsInPreviewWindow = false;
						auditRecord.Details.Add(detail);
                    }

                    //Allow Multiple Databases Setting
                    if (groupRow.RowState == DataRowState.Modified && DataTools.ToType<bool>(groupRow["allowMultipleDatabases", DataRowVersion.Original]) != groupRow.allowMultipleDatabases)
                    {
                        string groupName = groupRow.sharedDBGroupName;
                        bool originalAllowsMultiple = DataTools.ToType<bool>(groupRow["allowMultipleDatabases", DataRowVersion.Original]);

					    AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "allowMultipleDatabases", groupName + " - Allow Multiple Database", originalAllowsMultiple ? "Yes" : "No", groupRow.allowMultipleDatabases ? "Yes" : "No", AuditTypes.UpdateRecord);
						detail.GroupDetailsInPreviewWindow = false;
						auditRecord.Details.Add(detail);
                    }

                    foreach (ApplicationType appType in Enum.GetValues(typeof(ApplicationType)))
                    {
						string groupName = groupRow.sharedDBGroupName;
						string appName = StringTools.SpaceString(appType.ToString());

						string idName = groupName + " - " + appType.ToString() + " - Linked";
						string displayName = groupName + " - " + StringTools.SpaceString(appType.ToString()) + " - Linked";

                        MelveTor.DataSets.SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDBGroupDetails = null;
                        if (groupRow != null)
                        {
                            sharedDBGroupDetails = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(appType, groupRow);
                        }


                        if (sharedDBGroupDetails != null)
                        {
							// Added is tested first in each condition because an Added row has no
							// Original version, and reading it would throw. Server and database
							// names are compared ignoring case, and login and password exactly.
							if (sharedDBGroupDetails.RowState == DataRowState.Added || sharedDBGroupDetails.databaseServer.ToLower() != DataTools.ToType<string>(sharedDBGroupDetails["databaseServer", DataRowVersion.Original]).ToLower())
							{
								AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "DBServer", groupName + " - " + appName + " - DB Sever", sharedDBGroupDetails.RowState == DataRowState.Added ? "<none>" : DataTools.ToType<string>(sharedDBGroupDetails["databaseServer", DataRowVersion.Original]), sharedDBGroupDetails.databaseServer, AuditTypes.UpdateRecord);
								detail.GroupDetailsInPreviewWindow = false;
								auditRecord.Details.Add(detail);
							}
							if (sharedDBGroupDetails.RowState == DataRowState.Added || sharedDBGroupDetails.databaseName.ToLower() != DataTools.ToType<string>(sharedDBGroupDetails["databaseName", DataRowVersion.Original]).ToLower())
							{
								AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "DBName", groupName + " - " + appName + " - DB Name", sharedDBGroupDetails.RowState == DataRowState.Added ? "<none>" : DataTools.ToType<string>(sharedDBGroupDetails["databaseName", DataRowVersion.Original]), sharedDBGroupDetails.databaseName, AuditTypes.UpdateRecord);
								detail.GroupDetailsInPreviewWindow = false;
								auditRecord.Details.Add(detail);
							}
							if (sharedDBGroupDetails.RowState == DataRowState.Added || sharedDBGroupDetails.databaseLogin != DataTools.ToType<string>(sharedDBGroupDetails["databaseLogin", DataRowVersion.Original]))
							{
								AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "DBLogin", groupName + " - " + appName + " - DB Login", sharedDBGroupDetails.RowState == DataRowState.Added ? "<none>" : DataTools.ToType<string>(sharedDBGroupDetails["databaseLogin", DataRowVersion.Original]), sharedDBGroupDetails.databaseLogin, AuditTypes.UpdateRecord);
								detail.GroupDetailsInPreviewWindow = false;
								auditRecord.Details.Add(detail);
							}
							if (sharedDBGroupDetails.RowState == DataRowState.Added || sharedDBGroupDetails.encryptedDatabasePassword != DataTools.ToType<string>(sharedDBGroupDetails["encryptedDatabasePassword", DataRowVersion.Original]))
							{
								AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "DBPassword", groupName + " - " + appName + " - DB Password", "<Changed>", "<Encrypted>", AuditTypes.UpdateRecord);
								detail.GroupDetailsInPreviewWindow = false;
								auditRecord.Details.Add(detail);
							}
                        }
                    }
                }
            }

			if (this.originalSharedDBGroupname != this.SelectedSharedDBGroup)
			{
				// Compares against the baseline set in the constructor or at the last save, so
				// selecting a group and saving records the old and new names.
				AuditDetailItem detail = new AuditDetailItem(i, "Shared Database Settings", "SelectedSharedDBGroup", "Selected Shared DB Group", this.originalSharedDBGroupname, this.SelectedSharedDBGroup, AuditTypes.UpdateRecord);
				detail.GroupDetailsInPreviewWindow = false;
				auditRecord.Details.Add(detail);
			}
        }

        public override void OnObjectAuditPreview(MelveTor.Data.Auditing.AuditRecord auditRecord)
        {
            // Uses the same method as OnObjectAuditInserting, so the preview matches what is
            // recorded on save.
            AddAuditDetails(auditRecord);
        }

        public override bool OnObjectAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Returning true lets the audit record be written with these details.
            AddAuditDetails(auditRecord);
            return true;
        }

        /// <summary>
        /// Handles a click in the Databases link column. It builds a details row for the selected
        /// application, copied from the stored row or created fresh and not added to any table. A
        /// progress dialog runs LoadDatabasesInformation_DoWork with that row. Then the primary
        /// database and every database on the server whose stored settings name this group are
        /// shown. None is rejected with a grid balloon.
        /// </summary>
        private void columnAdvanced_MouseClick(DataGridViewCellMouseEventArgs e)
        {
			if (comboSharedDatabaseGroupNames.SelectedItem == null)
				return;

            try
            {
                // The first selected row is used, not e.RowIndex; the grid allows only one
                // selected row, and an empty selection throws into the catch below.
                int selectedRow = this.gridApplications.SelectedRows[0].Index;

                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow selectedRowDataRow = gridViewDataTable[selectedRow];
                string rowAppTypeString = DataTools.ToType<string>(selectedRowDataRow["application"]);
                ApplicationType rowAppType = (ApplicationType)Enum.Parse(typeof(ApplicationType), rowAppTypeString.Replace(" ", ""));

                string sharedDBGroup = comboSharedDatabaseGroupNames.SelectedItem.ToString();

				if (sharedDBGroup == MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME)
				{
					gridApplications.ShowGridErrorBalloon(e.RowIndex, e.ColumnIndex, "The 'None' group does not have any database connections.");
					return;
				}

                SharedDBGroupsDataSet.SharedDatabaseGroupsRow selectedGroupRow = null;
                if (!string.IsNullOrEmpty(this.SelectedSharedDBGroup) && this.dictSharedDBGroups.ContainsKey(this.SelectedSharedDBGroup.ToLower()))
                {
                    selectedGroupRow = this.dictSharedDBGroups[this.SelectedSharedDBGroup.ToLower()];
                }

                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow sharedDBGroupDetails = null;
                if (selectedGroupRow != null)
                {
                    sharedDBGroupDetails = ApplicationGlobal.ApplicationDatabaseSettings.GetSharedDatabaseForApplication(rowAppType, selectedGroupRow);
                }

                SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow newDetailsRow = null;
                if (sharedDBGroupDetails != null)
                {
                    newDetailsRow = ((SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable)sharedDBGroupDetails.Table).NewSharedDatabaseGroupDetailsRow();

                    foreach (DataColumn column in newDetailsRow.Table.Columns)
                    {
                        if (!column.ReadOnly && column.ColumnName.ToLower() != "id")
                        {
                            newDetailsRow[column.ColumnName] = sharedDBGroupDetails[column.ColumnName];
                        }
                    }
                }
                else
                {
                    newDetailsRow = ((SharedDBGroupsDataSet.SharedDatabaseGroupDetailsDataTable)selectedGroupRow.Table.DataSet.Tables["SharedDatabaseGroupDetails"]).NewSharedDatabaseGroupDetailsRow();
                    newDetailsRow.sharedDatabaseGroupID = selectedGroupRow.id;

                    if (rowAppType == ApplicationType.HumanResourcesBeta && LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.Administration)
                    {
                        //Special case for beta
                        newDetailsRow.application = (int)rowAppType;
                        newDetailsRow.databaseType = (int)DatabaseType.Unknown;
                    }
                    else
                    {
                        newDetailsRow.application = (int)rowAppType;
                        newDetailsRow.databaseType = (int)LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.DatabaseType;
                    }
                }

                object[] databasesLoadInfo = new object[] { newDetailsRow };
                using (ProgressDialog dlg = new ProgressDialog("Loading Information...", "Loading Information", databasesLoadInfo))
                {
                    dlg.DisplayCancelButton = false;
                    dlg.SetStartAsMarqueeProgressMode();
                    dlg.Style = ProgressBarStyle.Marquee;
                    dlg.BackgroundWorker.DoWork += new DoWorkEventHandler(LoadDatabasesInformation_DoWork);
                    dlg.ShowDialog();

                    ErrorCode results = new ErrorCode();
                    // The worker's result is expected as an array of ErrorCode, database list and
                    // primary name; a result that is not such an array is tried as an ErrorCode
                    // alone.
                    object[] resultObjects = dlg.ProgressWorkerResult as object[];
                    if (resultObjects != null && resultObjects.Length > 0 && resultObjects[0] is ErrorCode)
                    {
                        results = resultObjects[0] as ErrorCode;
                    }
                    else
                    {
                        results = dlg.ProgressWorkerResult as ErrorCode;
                    }

                    if (results != null && !results.Success)
                    {
                        MiscTools.DisplayError(results, false, false);
                    }
                    else
                    {
                        List<string> linkedDatabases = (List<string>)resultObjects[1];
                        string sharedDBGroupName = (string)resultObjects[2];

                        string sb = string.Empty;
                        // Labels are padded to 19 characters and shown in a monospaced font so the
                        // values line up: "Group Name:" has 11 characters and gets 8 spaces.
                        int padRightVal = 19;
                        sb += "Group Name:".PadRight(padRightVal) + sharedDBGroup;
                        sb += "\n" + "Application:".PadRight(padRightVal) + ApplicationTypeStrings.GetString(((ApplicationType)newDetailsRow.application));
                        sb += "\n" + "Primary Database:".PadRight(padRightVal);
                        // The primary database is the row's own database name when the row is
                        // linked, and otherwise None.
                        if (string.IsNullOrEmpty(sharedDBGroupName))
                        {
                            sb += "None";
                        }
                        else
                        {
                            sb += sharedDBGroupName;
                        }
                        sb += "\n\nDatabases Looking At Group:\n";

                        if (linkedDatabases.Count == 0)
                        {
                            sb += "\tNone";
                        }
                        else
                        {
                            foreach (string databaseName in linkedDatabases)
                            {
                                if (!string.IsNullOrEmpty(databaseName.Trim())) //Do not show blank lines.
                                {
                                    sb += "\t" + databaseName;
                                    sb += "\n";
                                }
                            }
                        }

                        using (BMessageBoxForm dlg1 = new BMessageBoxForm())
                        {
                            dlg1.MessageFont = new Font("Courier New", (float)10, FontStyle.Regular);
                            dlg1.Message = sb;
                            dlg1.Text = "Shared Database Group Information";
                            dlg1.MessageBoxButtons = MessageBoxButtons.OK;
                            dlg1.MessageBoxIcon = MessageBoxIcon.Asterisk;
                            dlg1.ShowDialog();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Error editing selected application...", ex);
            }
        }

        /// <summary>
        /// Runs on the progress dialog's worker. It lists the databases on the row's server using
        /// the decrypted password, or on the current connection's server when the row has none. If
        /// the error message contains "failed for", it tries once more with an empty login and
        /// password. It then reads each database's stored group name and keeps those equal to the
        /// row's parent group name, ignoring case. Errors only shorten or empty the list.
        /// </summary>
        private void LoadDatabasesInformation_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arguments = (object[])e.Argument;
            SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow detailsInfo = (SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow)arguments[0];

            ErrorCode result = new ErrorCode();
            string sharedDbGroupName = string.Empty;
            List<string> linkedDatabases = new List<string>();
            List<string> allDatabases = new List<string>();

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider((DatabaseType)detailsInfo.databaseType, (ApplicationType)detailsInfo.application);

            //Try to connect to the specified database with the specified information
            //If the connection fails, then try connecting with a windows net login.
            try
            {
                MelveTor.Data.DatabaseConnectionInformation currentDbInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;

                if (!string.IsNullOrEmpty(detailsInfo.databaseServer))
                {
                    string password = MelveTor.Security.Cryptography.DataEncryptor.Decrypt(detailsInfo.encryptedDatabasePassword);
                    allDatabases = provider.ListDatabases(detailsInfo.databaseServer, detailsInfo.databaseLogin, password);
                }
                else
                {
                    allDatabases = provider.ListDatabases(currentDbInfo.ServerName, currentDbInfo.DatabaseUser, currentDbInfo.DatabasePassword);
                }
            }
            catch (Exception loginError)
            {
                if (loginError.Message.Contains("failed for"))//Try a windows login
                {
                    try
                    {
                        allDatabases = provider.ListDatabases(detailsInfo.databaseServer, string.Empty, string.Empty);
                    }
                    catch (Exception) {}//Give up
                }
            }

            try
            {
                //Include the primary database.
                if (detailsInfo.isLinked == 1)
                {
                    // The primary name comes from the row itself and needs no connection, so it is
                    // set even when listing failed.
                    sharedDbGroupName = detailsInfo.databaseName;
                }

                //Read the settings of every database to find the ones using this group.
                foreach (string dbName in allDatabases)
                {
                    string sharedDbGroup = string.Empty;
                    if (!string.IsNullOrEmpty(detailsInfo.databaseServer))
                    {
                        // A row with its own server is queried with its own credentials; otherwise
                        // the current connection's credentials are used.
                        sharedDbGroup = GetSharedDatabaseGroupNameForDatabase(dbName, detailsInfo);
                    }
                    else//no links, just read the current connection settings
                    {
                        sharedDbGroup = GetSharedDatabaseGroupNameForDatabase(dbName, null);
                    }

                    // Without a parent group row nothing is collected; the comparison ignores
                    // case, so "east" in a database matches group East.
                    if (detailsInfo.SharedDatabaseGroupsRow != null &&
                        sharedDbGroup.ToLower() == detailsInfo.SharedDatabaseGroupsRow.sharedDBGroupName.ToLower())
                    {
                        linkedDatabases.Add(dbName);
                    }
                }
            }
            catch (Exception) {}//Probably doesn't have access to the the databases - give up.

            // The ErrorCode placed first is the one created at the top, since nothing here records
            // a failure in it.
            e.Result = new object[] { result, linkedDatabases, sharedDbGroupName };
        }

		/// <summary>
		/// Returns the shared group name stored in the given database's settings, or
		/// NONE_SHARED_DB_GROUP_NAME when there is none or the database cannot be read. The
		/// connection uses the row's type, application, server, login and decrypted password, or
		/// else the current connection's values, with the current data folder in both cases. It
		/// opens the connection, reads the settings table, parses the XML and looks for
		/// CurrentSharedDBGroupName.
		/// </summary>
		public string GetSharedDatabaseGroupNameForDatabase(string dbName, SharedDBGroupsDataSet.SharedDatabaseGroupDetailsRow detailsRow)
		{
			try
			{
                MelveTor.Data.DatabaseConnectionInformation currentDbInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                MelveTor.Data.DatabaseConnectionInformation dbInfo = null;

                if (detailsRow != null)
                {
                    string password = MelveTor.Security.Cryptography.DataEncryptor.Decrypt(detailsRow.encryptedDatabasePassword);
                    dbInfo = new MelveTor.Data.DatabaseConnectionInformation((MelveTor.Data.SqlClient.DatabaseType)detailsRow.databaseType, (ApplicationType)detailsRow.application, detailsRow.databaseServer, dbName, detailsRow.databaseLogin, password, currentDbInfo.DataFolder);
                }
                else
                {
                    dbInfo = new MelveTor.Data.DatabaseConnectionInformation(currentDbInfo.DBType, currentDbInfo.ApplicationType, currentDbInfo.ServerName, dbName, currentDbInfo.DatabaseUser, currentDbInfo.DatabasePassword, currentDbInfo.DataFolder);
                }

                string xmlString = string.Empty;

                using (LorreviaConnection tempConn = new LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString))
                {
                    tempConn.Open();

                    //Read config file
                    IBaseSettings baseSettings = ApplicationGlobal.ApplicationDatabaseSettings;
                    string sql = "SELECT * FROM " + baseSettings.TableName;
                    using (LorreviaCommand command = new LorreviaCommand(dbInfo.DBType, sql, tempConn))
                    {
                        using (IDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                string name = dr["name"].ToString();
                                string value = dr["value"].ToString();

                                // Only the row named BASE_SETTINGS_OBJECT_KEY (ignoring case)
                                // holds the settings XML; when several match, the last one read
                                // wins.
                                if (name.Equals(BaseSettingsManager.BASE_SETTINGS_OBJECT_KEY, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    xmlString = StringTools.GetString(value);
                                }
                            }
                            dr.Close();
                        }
                    }

                    if (string.IsNullOrEmpty(xmlString))
                    {
                        return MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
                    }

                    string currentSharedDBGroupName = string.Empty;

                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading the XML does not fetch external DTDs or entities.
                    doc.XmlResolver = null;
                    using (StringReader sr = new StringReader(xmlString))
                    {
                        doc.Load(sr);
                    }

                    // The settings element is expected at the second top-level position, for
                    // example after an XML declaration; a document with a single top-level node
                    // yields no group name.
                    if (doc.ChildNodes.Count > 1)
                    {
                        foreach (XmlNode node in doc.ChildNodes[1].ChildNodes)
                        {
                            if (node.Name == "CurrentSharedDBGroupName")
                            {
                                currentSharedDBGroupName = node.InnerText;
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(currentSharedDBGroupName))
                    {
                        return MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
                    }

                    return currentSharedDBGroupName;
                }
			}
			catch (Exception)
			{
                //ignore this error. represents a non related database or one that could not be accessed.
			}

			// Reached only after an exception, so a database that cannot be opened or does not
			// hold these settings counts as belonging to no group.
			return MelveTor.Settings.ApplicationDatabaseSettings.NONE_SHARED_DB_GROUP_NAME;
        }

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls and wires the click, change and drop-down handlers.
		/// The checkbox text keeps the #APPLICATION# placeholder that the constructor replaces.
		/// Rename starts hidden and disabled; UpdateEnabledStates changes only its Enabled state.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.buttonAdd = new LanbeLia.Controls.Common.BButton();
			this.buttonDelete = new LanbeLia.Controls.Common.BButton();
			this.buttonRename = new LanbeLia.Controls.Common.BButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnAddToGroup = new LanbeLia.Controls.Common.BButton();
			this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
			this.lbDatabaseGroupName = new LanbeLia.Controls.Common.BLabel();
			this.comboSharedDatabaseGroupNames = new LanbeLia.Controls.Common.BComboBox();
			this.lbCurDatabase = new LanbeLia.Controls.Common.BReadOnlyField();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.btnAdvanced = new LanbeLia.Controls.Common.BButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnBackupGroup = new LanbeLia.Controls.Common.BButton();
			this.gridApplications = new LanbeLia.Controls.Common.BDataGridViewEdit();
			this.ApplicationColumn = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.DataServerColumn = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.DatabaseColumn = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.LoginColumn = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
			this.columnAdvanced = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
			this.ckFilterApplications = new LanbeLia.Controls.Common.BCheckBox();
			this.groupBox1.SuspendLayout();
			this.bTableLayoutPanel1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridApplications)).BeginInit();
			this.SuspendLayout();
			// 
			// panelSaveCancel
			// 
			this.panelSaveCancel.Location = new System.Drawing.Point(0, 450);
			this.panelSaveCancel.Size = new System.Drawing.Size(644, 50);
			this.panelSaveCancel.TabIndex = 2;
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
			this.llHelpVideo.Location = new System.Drawing.Point(104, 2);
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
			this.buttonAdd.Location = new System.Drawing.Point(431, 40);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.ReadOnly = false;
			this.buttonAdd.Size = new System.Drawing.Size(47, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add";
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
			this.buttonDelete.Location = new System.Drawing.Point(484, 40);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.ReadOnly = false;
			this.buttonDelete.Size = new System.Drawing.Size(53, 23);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonRename
			// 
			this.buttonRename.BackColor = System.Drawing.Color.WhiteSmoke;
			this.buttonRename.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.buttonRename.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.buttonRename.Enabled = false;
			this.buttonRename.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonRename.ForeColor = System.Drawing.Color.Black;
			this.buttonRename.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.buttonRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRename.Location = new System.Drawing.Point(543, 40);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.ReadOnly = false;
			this.buttonRename.Size = new System.Drawing.Size(71, 23);
			this.buttonRename.TabIndex = 2;
			this.buttonRename.Text = "Rename";
			this.buttonRename.UseVisualStyleBackColor = false;
			this.buttonRename.Visible = false;
			this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnAddToGroup);
			this.groupBox1.Controls.Add(this.buttonAdd);
			this.groupBox1.Controls.Add(this.bTableLayoutPanel1);
			this.groupBox1.Controls.Add(this.buttonRename);
			this.groupBox1.Controls.Add(this.buttonDelete);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(620, 101);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Active Shared Database Group";
			// 
			// btnAddToGroup
			// 
			this.btnAddToGroup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnAddToGroup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnAddToGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnAddToGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAddToGroup.ForeColor = System.Drawing.Color.Black;
			this.btnAddToGroup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnAddToGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddToGroup.Location = new System.Drawing.Point(6, 69);
			this.btnAddToGroup.Name = "btnAddToGroup";
			this.btnAddToGroup.ReadOnly = false;
			this.btnAddToGroup.Size = new System.Drawing.Size(323, 23);
			this.btnAddToGroup.TabIndex = 4;
			this.btnAddToGroup.Text = "Add Current Database To Shared Database Group";
			this.btnAddToGroup.UseVisualStyleBackColor = false;
			this.btnAddToGroup.Click += new System.EventHandler(this.btnAddToGroup_Click);
			// 
			// bTableLayoutPanel1
			// 
			this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel1.ColumnCount = 2;
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bTableLayoutPanel1.Controls.Add(this.lbDatabaseGroupName, 0, 1);
			this.bTableLayoutPanel1.Controls.Add(this.comboSharedDatabaseGroupNames, 1, 1);
			this.bTableLayoutPanel1.Controls.Add(this.lbCurDatabase, 1, 0);
			this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
			this.bTableLayoutPanel1.Location = new System.Drawing.Point(6, 20);
			this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
			this.bTableLayoutPanel1.RowCount = 2;
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.bTableLayoutPanel1.Size = new System.Drawing.Size(419, 49);
			this.bTableLayoutPanel1.TabIndex = 0;
			// 
			// lbDatabaseGroupName
			// 
			this.lbDatabaseGroupName.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbDatabaseGroupName.AutoSize = true;
			this.lbDatabaseGroupName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbDatabaseGroupName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbDatabaseGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.lbDatabaseGroupName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbDatabaseGroupName.Location = new System.Drawing.Point(3, 28);
			this.lbDatabaseGroupName.Name = "lbDatabaseGroupName";
			this.lbDatabaseGroupName.Size = new System.Drawing.Size(119, 13);
			this.lbDatabaseGroupName.TabIndex = 0;
			this.lbDatabaseGroupName.Text = "Database Group Name:";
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
			this.comboSharedDatabaseGroupNames.Location = new System.Drawing.Point(128, 23);
			this.comboSharedDatabaseGroupNames.Name = "comboSharedDatabaseGroupNames";
			this.comboSharedDatabaseGroupNames.Size = new System.Drawing.Size(288, 21);
			this.comboSharedDatabaseGroupNames.TabIndex = 1;
			this.comboSharedDatabaseGroupNames.DropDownClosed += new System.EventHandler(this.comboSharedDatabaseGroupNames_DropDownClosed);
			// 
			// lbCurDatabase
			// 
			this.lbCurDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lbCurDatabase.AutoSize = true;
			this.lbCurDatabase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbCurDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbCurDatabase.ForeColor = System.Drawing.Color.Navy;
			this.lbCurDatabase.Location = new System.Drawing.Point(128, 3);
			this.lbCurDatabase.Name = "lbCurDatabase";
			this.lbCurDatabase.Size = new System.Drawing.Size(60, 13);
			this.lbCurDatabase.TabIndex = 6;
			this.lbCurDatabase.Text = "Current DB";
			this.lbCurDatabase.UseMnemonic = false;
			// 
			// bLabel1
			// 
			this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.bLabel1.AutoEllipsis = true;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(3, 3);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(97, 13);
			this.bLabel1.TabIndex = 5;
			this.bLabel1.Text = "Current Database:";
			// 
			// btnAdvanced
			// 
			this.btnAdvanced.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnAdvanced.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnAdvanced.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnAdvanced.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAdvanced.ForeColor = System.Drawing.Color.Black;
			this.btnAdvanced.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnAdvanced.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdvanced.Location = new System.Drawing.Point(540, 16);
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.ReadOnly = false;
			this.btnAdvanced.Size = new System.Drawing.Size(74, 23);
			this.btnAdvanced.TabIndex = 2;
			this.btnAdvanced.Text = "Advanced...";
			this.btnAdvanced.UseVisualStyleBackColor = false;
			this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnBackupGroup);
			this.groupBox2.Controls.Add(this.gridApplications);
			this.groupBox2.Controls.Add(this.btnAdvanced);
			this.groupBox2.Controls.Add(this.ckFilterApplications);
			this.groupBox2.Location = new System.Drawing.Point(9, 119);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(620, 324);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Calloway Applications";
			// 
			// btnBackupGroup
			// 
			this.btnBackupGroup.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnBackupGroup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnBackupGroup.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.btnBackupGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnBackupGroup.ForeColor = System.Drawing.Color.Black;
			this.btnBackupGroup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnBackupGroup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnBackupGroup.Location = new System.Drawing.Point(397, 16);
			this.btnBackupGroup.Name = "btnBackupGroup";
			this.btnBackupGroup.ReadOnly = false;
			this.btnBackupGroup.Size = new System.Drawing.Size(132, 23);
			this.btnBackupGroup.TabIndex = 1;
			this.btnBackupGroup.Text = "Backup Entire Group...";
			this.btnBackupGroup.UseVisualStyleBackColor = false;
			this.btnBackupGroup.Click += new System.EventHandler(this.btnBackupGroup_Click);
			// 
			// gridApplications
			// 
			this.gridApplications.AllowUserToAddRows = false;
			this.gridApplications.AllowUserToDeleteRows = false;
			this.gridApplications.AllowUserToResizeColumns = false;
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
			this.gridApplications.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.gridApplications.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ApplicationColumn,
            this.DataServerColumn,
            this.DatabaseColumn,
            this.LoginColumn,
            this.columnAdvanced});
			this.gridApplications.EnableHeadersVisualStyles = false;
			this.gridApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gridApplications.GridColor = System.Drawing.Color.Silver;
			this.gridApplications.Location = new System.Drawing.Point(9, 43);
			this.gridApplications.MultiSelect = false;
			this.gridApplications.Name = "gridApplications";
			this.gridApplications.ReadOnly = true;
			this.gridApplications.RowHeadersVisible = false;
			this.gridApplications.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			this.gridApplications.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.gridApplications.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridApplications.ShowDeleteRowButton = false;
			this.gridApplications.ShowNewRowString = false;
			this.gridApplications.Size = new System.Drawing.Size(605, 274);
			this.gridApplications.TabIndex = 3;
			// 
			// ApplicationColumn
			// 
			this.ApplicationColumn.DataPropertyName = "application";
			this.ApplicationColumn.HeaderText = "Application";
			this.ApplicationColumn.Name = "ApplicationColumn";
			this.ApplicationColumn.ReadOnly = true;
			this.ApplicationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ApplicationColumn.Width = 137;
			// 
			// DataServerColumn
			// 
			this.DataServerColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DataServerColumn.DataPropertyName = "databaseServer";
			this.DataServerColumn.HeaderText = "Data Server";
			this.DataServerColumn.Name = "DataServerColumn";
			this.DataServerColumn.ReadOnly = true;
			this.DataServerColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// DatabaseColumn
			// 
			this.DatabaseColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.DatabaseColumn.DataPropertyName = "databaseName";
			this.DatabaseColumn.HeaderText = "Database";
			this.DatabaseColumn.Name = "DatabaseColumn";
			this.DatabaseColumn.ReadOnly = true;
			this.DatabaseColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LoginColumn
			// 
			this.LoginColumn.DataPropertyName = "databaseLogin";
			this.LoginColumn.HeaderText = "Login";
			this.LoginColumn.Name = "LoginColumn";
			this.LoginColumn.ReadOnly = true;
			this.LoginColumn.Width = 82;
			// 
			// columnAdvanced
			// 
			this.columnAdvanced.AllowReadOnlyClick = true;
			this.columnAdvanced.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.columnAdvanced.FillWeight = 75F;
			this.columnAdvanced.HeaderText = "Databases";
			this.columnAdvanced.Name = "columnAdvanced";
			this.columnAdvanced.ReadOnly = true;
			this.columnAdvanced.Text = "Databases";
			this.columnAdvanced.UseColumnTextForLinkValue = true;
			// 
			// ckFilterApplications
			// 
			this.ckFilterApplications.AutoSize = true;
			this.ckFilterApplications.BackColor = System.Drawing.Color.Transparent;
			this.ckFilterApplications.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckFilterApplications.ForeColor = System.Drawing.Color.MediumBlue;
			this.ckFilterApplications.Location = new System.Drawing.Point(6, 20);
			this.ckFilterApplications.Name = "ckFilterApplications";
			this.ckFilterApplications.ReadOnly = false;
			this.ckFilterApplications.Size = new System.Drawing.Size(330, 17);
			this.ckFilterApplications.TabIndex = 0;
			this.ckFilterApplications.Text = "Show only applications that #APPLICATION# can interact with.";
			this.ckFilterApplications.UseVisualStyleBackColor = true;
			this.ckFilterApplications.CheckedChanged += new System.EventHandler(this.ckFilterApplications_CheckedChanged);
			// 
			// SharedDBGroupManagementForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(644, 500);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "SharedDBGroupManagementForm";
			this.ShowAuditButton = true;
			this.Text = "Shared Database Group Management";
			this.Controls.SetChildIndex(this.llHelpVideo, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.panelSaveCancel, 0);
			this.groupBox1.ResumeLayout(false);
			this.bTableLayoutPanel1.ResumeLayout(false);
			this.bTableLayoutPanel1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridApplications)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private LanbeLia.Controls.Common.BButton buttonAdd;
		private LanbeLia.Controls.Common.BButton buttonDelete;
		private LanbeLia.Controls.Common.BButton buttonRename;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private LanbeLia.Controls.Common.BCheckBox ckFilterApplications;
		private LanbeLia.Controls.Common.BLabel lbDatabaseGroupName;
		/// <summary>
		/// The combo box is a drop-down list, so its text is always one of the items
		/// FillSharedDBGroupsDropDown inserted, and lookups by Text and SelectedItem agree.
		/// </summary>
		private LanbeLia.Controls.Common.BComboBox comboSharedDatabaseGroupNames;
		private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
		/// <summary>
		/// The grid is read-only with single full-row selection, which EditSelectedApplication and
		/// columnAdvanced_MouseClick rely on when they read the first selected row.
		/// </summary>
		private LanbeLia.Controls.Common.BDataGridViewEdit gridApplications;
		private LanbeLia.Controls.Common.BButton btnBackupGroup;
		private LanbeLia.Controls.Common.BButton btnAddToGroup;
		private LanbeLia.Controls.Common.BButton btnAdvanced;
		private LanbeLia.Controls.Common.BReadOnlyField lbCurDatabase;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn ApplicationColumn;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn DataServerColumn;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn DatabaseColumn;
		private LanbeLia.Controls.Common.DataGridViewBTextBoxColumn LoginColumn;
		/// <summary>
		/// Link column whose clicks go to columnAdvanced_MouseClick, hooked up in the constructor;
		/// AllowReadOnlyClick lets it respond even though the grid is read-only.
		/// </summary>
		private LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn columnAdvanced;

		#endregion
    }
}
