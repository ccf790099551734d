/*
 * Provides the top strip of a workflow setup form, where the user picks, adds, renames, deletes
 * and deactivates approval level groups. It keeps references to the owning setup form and to the
 * approval diagram control. Binding sources and the dataset are read through the setup form, while
 * the working group lives in approvalControl.SelectedGroup. The combo box holds group names, and
 * the handlers keep its entries, the selected group, the diagram and the group binding position in
 * step. A commit of the Inactive checkbox is validated, which can include a database query for
 * departments claimed by other active groups.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelveTor.WorkFlow;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Interfaces;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Controls.Base;
using MelveTor;
using LanbeLia.Settings;
using LanbeLia.Dialog.Common;
using System.Data.Common;

namespace LanbeLia.WorkFlow
{
	public partial class WorkFlowSetupFormTopControlBase : BRALANORUserControl
	{
		/// <summary>
		/// Diagram control that holds the selected group, selected level and current node; most
		/// handlers here read and change its state.
		/// </summary>
		protected WorkFlowControlBase approvalControl;
		//===================================================
		protected WorkFlowSetupFormBase setupForm;

		/// <summary>
		/// These properties forward to setupForm, so they only work once the constructor has stored
		/// a non-null setup form.
		/// </summary>
		public BindingSource BindingSourceLevel
		{
			get
			{
				return setupForm.BindingSourceLevel;
			}
		}

		public BindingSource BindingSourceLink
		{
			get
			{
				return setupForm.BindingSourceLink;
			}
		}

		public BindingSource BindingSourceGroup
		{
			get
			{
				return setupForm.BindingSourceGroup;
			}
		}

		/// <summary>
		/// Returns the setup form itself as the persistent view; the rename handler reads its edit
		/// mode from here.
		/// </summary>
		public IPersistentView PeristantView
		{
			get
			{
				return setupForm;
			}
		}

		public WorkFlowDataSet DataSet
		{
			get
			{
				return setupForm.DataSet;
			}
		}
		//===================================================
		public WorkFlowSetupFormTopControlBase(WorkFlowSetupFormBase setupForm, WorkFlowControlBase approvalControl)
		{
			// Must run before the event wiring below, because the buttons and the combo are
			// created inside it.
			InitializeComponent();

			this.setupForm = setupForm;
			this.approvalControl = approvalControl;

			this.btnRename.Click += new EventHandler(btnRename_Click);
			this.btnEdit.Click += new EventHandler(btnEdit_Click);
			this.btnAdd.Click += new EventHandler(btnAdd_Click);
			this.btnDelete.Click += new EventHandler(btnDelete_Click);
			this.comboGroupNames.DropDownClosed += new EventHandler(comboGroupNames_DropDownClosed);

			// Commit validation only reacts to ckInactive, which SetupBindings links to the
			// group's inactive column.
			this.CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(WorkFlowSetupFormTopControlBase_CommitControlData);
		}

		/// <summary>
		/// Returns early when the committed value equals the previous one. Checking Inactive on the
		/// default group is reverted with a balloon tip. Unchecking it runs VerifyCanBeMakeActive,
		/// and on failure the box is re-checked and the error is shown.
		/// </summary>
		void WorkFlowSetupFormTopControlBase_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
				return;

			if (control == ckInactive)
			{
				if (ckInactive.Checked && approvalControl.SelectedGroup.isDefaultGroup == 1)
				{
					ckInactive.Checked = false;
					BalloonTip.Show(ckInactive, "Error", "You may not set the default approval level group as inactive.");
				}
				else if (ckInactive.Checked == false)
				{
					ErrorCode rc = VerifyCanBeMakeActive(approvalControl.SelectedGroup);

					if (rc.Success == false)
					{
						ckInactive.Checked = true;

						MiscTools.DisplayError(rc, true, false);
					}
				}
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// In the designer there is no dataset or approval control to read groups from, so
			// population is skipped.
			if (ControlTools.DesignMode())
				return;
			//===================================================
			PopulateGroupCombo();
		}

		/// <summary>
		/// Base version accepts every department change; subclasses may override it to add their
		/// own checks.
		/// </summary>
		public virtual bool VerifyGroupDepartmentChangesAreOK(List<string> listChangedDepartments, bool forNoApprovalRequired)
		{
			return true;
		}

		/// <summary>
		/// Takes the group's department rows with isForGroup = 1 from the in-memory dataset. For
		/// each one, it asks the database for another department row with the same department,
		/// isForGroup 1, a different id and a different group, whose group is not inactive.
		/// Example: group 5 holds department Sales while active group 7 also holds Sales, so an
		/// error naming group 7 is added. Any exception becomes a failed ErrorCode carrying
		/// ex.Message.
		/// </summary>
		public virtual ErrorCode VerifyCanBeMakeActive(WorkFlowDataSet.FlowGroupsRow flowGroupRow)
		{
			using (LorreviaConnection cn = new LorreviaConnection(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
			{
				cn.Open();

				try
				{
					LorreviaProvider provider = cn.Provider;

					WorkFlowDataSet ds = flowGroupRow.Table.DataSet as WorkFlowDataSet;
					
					var matches = ds.FlowDepartments.Select("flowGroupID = " + flowGroupRow.id.ToString() + " and isForGroup = 1") as WorkFlowDataSet.FlowDepartmentsRow[];

					ErrorCode rc = new ErrorCode();
					
					foreach (var row in matches)
					{
						// Rows marked deleted are skipped so that pending removals do not block
						// activation.
						if (row.RowState != DataRowState.Deleted && row.isForGroup != 0)
						{
							string departmentsTable = row.Table.TableName;
							string groupsTable = flowGroupRow.Table.TableName;

							string where = provider.DelimitEqual(departmentsTable, "department", row.department);
							where += " AND " + provider.DelimitEqual(departmentsTable, "isForGroup", 1);
							where += " AND " + provider.DelimitNotEqual(departmentsTable, "id", row.id);
							where += " AND " + provider.DelimitNotEqual(departmentsTable, "flowGroupID", row.flowGroupID);
							where += " AND " + provider.DelimitNotEqual(groupsTable, "inactive", true);

							// The LEFT JOIN makes the group table's inactive column available to
							// the WHERE clause built above.
							string selectSql = "SELECT * FROM " + departmentsTable + " LEFT JOIN " + groupsTable + " ON " + provider.DelimitEqual(departmentsTable, "flowGroupID", groupsTable, "id") + " WHERE " + where;

							DataTable dt = DataTools.GetDataTable(cn, null, selectSql);

							if (dt != null && dt.Rows.Count > 0)
							{
								string groupname = "Unknown";

								// Only the first conflicting row is used to name the other group;
								// if that group row cannot be read, the name stays "Unknown".
								DataRow groupRow = DataTools.GetDataRow(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo, row.FlowGroupsRow.Table.TableName, provider.DelimitEqual("id", dt.Rows[0]["flowGroupID"]));

								if (groupRow != null)
								{
									groupname = StringTools.GetString(groupRow["groupName"]);
								}

								rc.CombineErrorCode(new ErrorCode(false, "Cannot make the current group active.  The department '" + row.department + " is currently being used as part of the group '" + groupname + "'."));						
							}
						}
					}

					// Any combined failure is returned with a summary message; with no conflicts,
					// execution falls through to the success result.
					if (rc.Success == false)
					{
						rc.Message = "Cannot Set Current Group As Active.";
						return rc;
					}
				}
				catch (Exception ex)
				{
					return new ErrorCode(false, "Error validating ability to set group as Active.", ex.Message);
				}
			}
			
			return new ErrorCode(true);
		}

		/// <summary>
		/// Applies the mode to the checkbox, the combo and the Edit, Add and Delete buttons. Rename
		/// is not touched here, and the departments link stays enabled in either mode.
		/// </summary>
		public virtual void SetReadOnly(bool readOnly)
		{
			ckInactive.Enabled = !readOnly;

			comboGroupNames.ReadOnly = !readOnly;
			
			btnEdit.ReadOnly = !readOnly;
			btnAdd.ReadOnly = !readOnly;
			btnDelete.ReadOnly = !readOnly;

			llGroupDepartments.Enabled = true;
		}

		/// <summary>
		/// Puts the group matching the current requirements first, then the other non-deleted
		/// groups in dataset order, and selects index 0. Example: groups A, B, C with B current
		/// gives B, A, C. Later handlers rely on index 0 existing when they swap entries.
		/// </summary>
		private void PopulateGroupCombo()
		{
			if (approvalControl == null)
				return;
			
			//===================================================
			WorkFlowTools tools = approvalControl.GetWorkFlowTools(string.Empty, DataSet);

			WorkFlowDataSet.FlowGroupsRow currentGroup = tools.GetGroupForCurrentRequirements();

			comboGroupNames.Items.Clear();

			if (currentGroup != null)
				comboGroupNames.Items.Add(currentGroup.groupName);

			foreach (WorkFlowDataSet.FlowGroupsRow row in DataSet.FlowGroups)
			{
				if (row.RowState != DataRowState.Deleted && row != currentGroup)
					comboGroupNames.Items.Add(row.groupName);
			}

			if (comboGroupNames.Items.Count > 0)
				comboGroupNames.SelectedIndex = 0;
		}

		#region Rename Group
		/// <summary>
		/// Refuses when the security check fails, when no group is selected, or when the group is
		/// the default one.
		/// </summary>
		private void btnRename_Click(object sender, EventArgs e)
		{
			if (approvalControl.CheckEditApprovalSecurity() == false)
				return;

			if (approvalControl.SelectedGroup == null)
				return;
			//===================================================
			if (approvalControl.SelectedGroup.isDefaultGroup == 1)
			{
				BalloonTip.Show(btnRename, "Error", "You may not rename the default approval level group.");
				
				return;
			}
			//===================================================
			string newName = string.Empty;

			// Loops until a name is accepted or the dialog is cancelled. A continue disposes the
			// dialog and prompts again; the break below is reached only for a non-empty name that
			// is unique, compared case-insensitively, among non-deleted groups other than this
			// one.
			while (true)
			{
				using (GetValue gw = new GetValue("Enter a new name for the selected Approval Levels Group", DataSet.FlowGroups.groupNameColumn))
				{
					gw.Value = approvalControl.SelectedGroup.groupName;
					gw.TitleText = "Rename Approval Levels Group";

					gw.ShowDialog();

					if (gw.DialogResult != DialogResult.OK)
						return;

					newName = gw.Value.ToString().Trim();

					if (newName == string.Empty)
					{
						BMessageBox.Show("You must enter a new name for the Approval Levels Group.", "Rename Approval Levels Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						continue;
					}

					bool nameIsUsed = false;

					foreach (WorkFlowDataSet.FlowGroupsRow row in DataSet.FlowGroups)
					{
						if (row.RowState != DataRowState.Deleted && row != approvalControl.SelectedGroup)
						{
							if (newName.ToLower() == row.groupName.ToLower())
							{
								BMessageBox.Show("The name '" + newName + "' is already used.  You must enter a unique name for the Approval Levels Group.", "Rename Approval Levels Group", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								nameIsUsed = true;
								break;
							}
						}
					}

					if (nameIsUsed)
						continue;
				}

				break;
			}

			string oldName = approvalControl.SelectedGroup.groupName;
			//===================================================
			int ndx = comboGroupNames.SelectedIndex;

			// Index 0 is selected first so the entry being removed is not the selected one; the
			// renamed entry is then re-inserted at the same index and reselected.
			comboGroupNames.SelectedIndex = 0;

			comboGroupNames.Items.RemoveAt(ndx);
			comboGroupNames.Items.Insert(ndx, newName);

			comboGroupNames.SelectedIndex = ndx;
			//===================================================
			if (this.PeristantView.ObjectEditMode != ObjectEditMode.Add)
				btnEdit.PerformClick();

			approvalControl.SelectedGroup.groupName = newName;
		}
		#endregion

		/// <summary>
		/// Finds the non-deleted group whose name matches the combo text, ignoring case, and does
		/// nothing if it is already selected. With no match, NewGroupSelected(null) only re-syncs
		/// the binding to the current group.
		/// </summary>
		private void comboGroupNames_DropDownClosed(object sender, EventArgs e)
		{
			if (DataSet == null)
				return;

			WorkFlowDataSet.FlowGroupsRow newGroupRow = null;

			foreach (WorkFlowDataSet.FlowGroupsRow row in DataSet.FlowGroups)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if (row.groupName.ToLower() == comboGroupNames.Text.ToLower())
					{
						if (approvalControl.SelectedGroup == row)
							return;

						newGroupRow = row;
						break;
					}
				}
			}

			NewGroupSelected(newGroupRow);
		}

		/// <summary>
		/// Blocks deletion if any non-deleted level of the group is in use, reporting the count
		/// with a singular or plural word, e.g. "by 1 record" or "by 3 records". After confirmation
		/// it deletes the group and its children, then reselects the group for current requirements
		/// and redraws the diagram.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (approvalControl.CheckEditApprovalSecurity() == false)
				return;

			if (approvalControl.SelectedGroup == null)
				return;
			//===================================================
			if (approvalControl.SelectedGroup.isDefaultGroup == 1)
			{
				BalloonTip.Show(btnDelete, "Error", "You may not delete the default approval level group.");
				return;
			}
			//===================================================

			WorkFlowDataSet.FlowLevelsRow[] rows = approvalControl.SelectedGroup.GetFlowLevelsRows();

			foreach (WorkFlowDataSet.FlowLevelsRow row in rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					WorkFlowTools tools = approvalControl.GetWorkFlowTools(string.Empty, DataSet);

					int count;

					if (tools.IsLevelInUse(row.id, out count))
					{
						string records = "record";
						
						BMessageBox.ShowError("You may not delete this group because the level '" + row.name + "' is in use by " + count +
						(count > 1 ? " " + StringTools.MakePlural(records) : " " + StringTools.MakeSingular(records)) + ".");

						return;
					}
				}
			}
			//===================================================

			DialogResult dr = BMessageBox.ShowCheckBoxConfirmation("Are you sure you wish to delete this approval levels group?",
				"Delete Group", "Yes, I wish to delete this approval levels group.");

			if (DialogResult.Yes != dr)
				return;

			approvalControl.DeleteRowAndChildren(approvalControl.SelectedGroup);
			//===================================================
			WorkFlowTools workflowTools = approvalControl.GetWorkFlowTools(string.Empty, DataSet);

			WorkFlowDataSet.FlowGroupsRow groupForCurrentRequirements = workflowTools.GetGroupForCurrentRequirements();

			approvalControl.SelectedGroup = groupForCurrentRequirements;

			approvalControl.GenerateDiagramFromDataSet(DataSet);

			// The combo still shows the deleted group at this index; index 0 is selected first so
			// the entry can be removed.
			int ndx = comboGroupNames.SelectedIndex;

			comboGroupNames.SelectedIndex = 0;

			comboGroupNames.Items.RemoveAt(ndx);

			OnGroupDeleted();

			// The deletion is saved at once, and the form then returns to read-only.
			setupForm.SaveFlowLevels();

			setupForm.SetReadOnly(true);
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			setupForm.EditClick();
		}

		/// <summary>
		/// The add dialog receives the workflow tools and creates the group row. The handler then
		/// takes the last FlowGroups row as the new group.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			if (approvalControl.CheckEditApprovalSecurity() == false)
				return;

			string groupName = string.Empty;
			//===================================================
			using (AddNewWorkFlowGroupForm frm = new AddNewWorkFlowGroupForm(approvalControl.GetWorkFlowTools(string.Empty, DataSet)))
			{
				DialogResult dr = frm.ShowDialog();

				if (dr != DialogResult.OK)
					return;

				if (frm.NewGroupName.IsNullOrEmpty())
					return;

				groupName = frm.NewGroupName;
			}
			//===================================================
			approvalControl.SelectedGroup = DataSet.FlowGroups[DataSet.FlowGroups.Count - 1];

			approvalControl.GenerateDiagramFromDataSet(DataSet);

			var levelRows = approvalControl.SelectedGroup.GetFlowLevelsRows();

			// The group's first level becomes the selected workflow and current node; a group
			// without levels leaves no selection and node 0.
			if (levelRows.Length > 0)
			{
				approvalControl.SelectedWorkFlow = levelRows[0];

				approvalControl.CurrentNode = approvalControl.SelectedWorkFlow.id;
			}
			else
			{
				approvalControl.SelectedWorkFlow = null;

				approvalControl.CurrentNode = 0;
			}

			approvalControl.SelectedGroup = DataSet.FlowGroups[DataSet.FlowGroups.Count - 1];

			approvalControl.ResetDiagramColors();

			// The new name is appended and selected, matching its position as the last row.
			comboGroupNames.Items.Add(groupName);

			comboGroupNames.SelectedIndex = comboGroupNames.Items.Count - 1;

			//This will invalidate our bindings, we need to reload our current level.
			if (approvalControl.SelectedGroup != null && BindingSourceGroup.DataSource != null)
			{
				BindingSourceGroup.Position = BindingSourceGroup.Find("id", approvalControl.SelectedGroup.id);
				setupForm.UpdateBindingSourceFilters();
			}

			OnGroupAdded();

			// Add mode is what makes the cancel path and rename treat this group as new.
			this.PersistentView.ObjectEditMode = ObjectEditMode.Add;

			setupForm.SetReadOnly(false);
		}

		/// <summary>
		/// The group binding source is moved to the new row before SelectedGroup changes, followed
		/// by the start node and the diagram. With null, the position is re-found for the group
		/// that stays selected.
		/// </summary>
		public virtual void NewGroupSelected(WorkFlowDataSet.FlowGroupsRow newGroupRow)
		{
			if (newGroupRow != null)
			{
				//This will invalidate our bindings, we need to reload our current level.
				if (approvalControl.SelectedGroup != null && BindingSourceGroup.DataSource != null)
				{
					BindingSourceGroup.Position = BindingSourceGroup.Find("id", newGroupRow.id);
					setupForm.UpdateBindingSourceFilters();
				}

				approvalControl.SelectedGroup = newGroupRow;

				setupForm.SelectStartNode();

				approvalControl.GenerateDiagramFromDataSet(DataSet);
			}
			else
			{
				//This will invalidate our bindings, we need to reload our current level.
				if (approvalControl.SelectedGroup != null && BindingSourceGroup.DataSource != null)
				{
					BindingSourceGroup.Position = BindingSourceGroup.Find("id", approvalControl.SelectedGroup.id);
					setupForm.UpdateBindingSourceFilters();
				}
			}
		}

		/// <summary>
		/// Empty hooks called after a group is deleted or added.
		/// </summary>
		protected virtual void OnGroupDeleted()
		{

		}

		protected virtual void OnGroupAdded()
		{
		}

		/// <summary>
		/// Links ckInactive to the selected group's inactive column, which feeds the commit
		/// validation above.
		/// </summary>
		internal void SetupBindings()
		{
			ControlTools.AddDBLink(ckInactive, "inactive", BindingSourceGroup);
		}

		/// <summary>
		/// For a new group, removes its combo entry, clears CurrentGroup and falls back to the
		/// requirements group. For a renamed group, puts CurrentGroup's name back at the same combo
		/// index.
		/// </summary>
		internal void OnCancelClick(bool isNew, bool changedGroupName)
		{
			if (isNew)
			{
				int ndx = comboGroupNames.SelectedIndex;

				comboGroupNames.SelectedIndex = 0;
				comboGroupNames.Items.RemoveAt(ndx);

				approvalControl.CurrentGroup = null;

				WorkFlowTools tools = approvalControl.GetWorkFlowTools(string.Empty, DataSet);

				WorkFlowDataSet.FlowGroupsRow currentGroup = tools.GetGroupForCurrentRequirements();

				approvalControl.SelectedGroup = currentGroup;
			}
			else if (changedGroupName)
			{
				int ndx = comboGroupNames.SelectedIndex;

				comboGroupNames.SelectedIndex = 0;
				comboGroupNames.Items.RemoveAt(ndx);
				comboGroupNames.Items.Insert(ndx, approvalControl.CurrentGroup.groupName);

				comboGroupNames.SelectedIndex = ndx;
			}
		}
	}
}
