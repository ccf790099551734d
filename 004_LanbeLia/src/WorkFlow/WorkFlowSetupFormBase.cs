/*
 * Hosts the editor for approval workflow groups around one WorkFlowDataSet, which the diagram
 * control, the top and bottom editor controls and three binding sources all share. Subclasses
 * supply the diagram control through GetWorkFlowSetupControl. The constructor and OnLoad use
 * approvalControl without a null check, so a working subclass must return a control. On load the
 * form builds the diagram from the data set, binds groups, levels and links, and selects the start
 * level. Node and link changes then move the level binding and refresh the defaults and filters.
 * Save first checks the selected group's level graph, then writes the whole data set and its audit
 * records in one transaction and reloads the users. Virtual hooks let subclasses add controls,
 * checks, audit details and advanced dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.WorkFlow;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

using MindFusion.Diagramming;

using System.ComponentModel;
using MelveTor.Data.Auditing;

namespace LanbeLia.WorkFlow
{
    public partial class WorkFlowSetupFormBase : PersistentForm
    {
        /// <summary>
        /// Created by AddWorkFlowSetupControl and docked into bPanel2, the bottom row of the
        /// layout. It stays null when no diagram control is supplied.
        /// </summary>
        protected WorkFlowSetupFormBottomControlBase bottomControl;
        /// <summary>
        /// Created together with bottomControl and docked into bPanel3, the fixed 71-pixel top row.
        /// SetReadOnly treats a null topControl as meaning neither editor control exists.
        /// </summary>
        public WorkFlowSetupFormTopControlBase topControl;
        /// <summary>
        /// Set to true after a save or an accepted cancel. The next OnCloseClick clears it and
        /// returns at once, so that click neither saves nor closes the form.
        /// </summary>
        private bool _cancelClose;
        /// <summary>
        /// The constructor replaces this instance with its argument. The initializer instance is
        /// used only when the constructor returns early in design mode.
        /// </summary>
        public WorkFlowDataSet DataSet = new WorkFlowDataSet();
        private WorkFlowPropertyBinder propertyBinder = new WorkFlowPropertyBinder();

        /// <summary>
        /// Builds the designer layout, adopts the caller's data set as an unchanged baseline,
        /// creates the hosted controls and wires the diagram events. Binding and diagram generation
        /// wait until OnLoad.
        /// </summary>
        public WorkFlowSetupFormBase(WorkFlowDataSet dataSet)
            : base(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings)
        {
            // Must run first: it creates the panels that AddWorkFlowSetupControl fills and the
            // buttons whose visibility is set below.
            this.InitializeComponent();

            HelpUrlIndex = 667;
            
            // The designer has no data set and no diagram control to work with, so everything
            // after this point runs only at runtime.
            if(ControlTools.DesignMode())
                return;

            DataSet = dataSet;
            // Marks every row Unchanged. From then on, Added, Deleted and Modified states and the
            // Original versions reflect only edits made in this form. Both the audit logic in
            // SaveFlowLevels and the RejectChanges call in OnCancelClick depend on this baseline.
            DataSet.AcceptChanges();

            // Creates approvalControl. The calls that follow dereference it, so it must run before
            // them.
            this.AddWorkFlowSetupControl();

            this.CommitControlData += new CommitControlDataEvent(FlowLevelSetupForm_CommitControlData);

            ShowViewChanges = false;
            ShowAuditButton = true;
            
            // Puts the diagram into editing (setup) mode. Tooltips are switched off for this form.
            approvalControl.SetSetupMode(true);
            approvalControl.DiagramView.ShowToolTips = false;
            
            // Keep the level binding position, the selected level and the column defaults in step
            // with the node or link chosen in the diagram.
            approvalControl.CurrentNodeChanged += new CurrentNodeChangedEvent(approvalControl_CurrentNodeChanged);
            approvalControl.CurrentLinkChanged += new CurrentLinkChangedEvent(approvalControl_CurrentLinkChanged);
            // The click and menu handlers wired here all return false, whatever item or element is
            // clicked.
            approvalControl.LinkClicked += new LinkClickedEvent(approvalControl_LinkClicked);
            approvalControl.NodeClicked += new NodeClickedEvent(approvalControl_NodeClicked);
            approvalControl.LinkMenuClicked += new MenuClickEvent(approvalControl_LinkMenuClicked);
            approvalControl.DiagramMenuClicked += new MenuClickEvent(approvalControl_DiagramMenuClicked);
            approvalControl.NodeMenuClicked += new MenuClickEvent(approvalControl_NodeMenuClicked);

            // Subclasses can hide the Advanced button by overriding ShowAdvancedOptionsButton. The
            // default keeps it visible.
            btnAdvanced.Visible = ShowAdvancedOptionsButton();

        }

        /// <summary>
        /// Fills the three layout rows: top editor in bPanel3, diagram in bPanel1 (the stretching
        /// middle row), bottom editor in bPanel2 (fixed 220 pixels). approvalControl is assigned
        /// first because the default top and bottom factories pass it to their constructors. When
        /// no diagram control is supplied, the method returns before any editor control is created.
        /// </summary>
        private void AddWorkFlowSetupControl()
        {
            approvalControl = GetWorkFlowSetupControl();
            if(approvalControl == null)
                return;

            topControl = GetWorkFlowSetupTopControl();
            bottomControl = GetWorkFlowSetupBottomControl();

            topControl.Dock = DockStyle.Fill;
            bPanel3.Controls.Add(topControl);

            bottomControl.Dock = DockStyle.Fill;
            bPanel2.Controls.Add(bottomControl);

            // approvalControl
            // 
            approvalControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // Dock Fill overrides this location and size once the control is added to bPanel1.
            // They only give it a starting shape.
            approvalControl.Location = new System.Drawing.Point(0, 0);
            approvalControl.Name = "approvalControl";
            approvalControl.Size = new System.Drawing.Size(786, 266);
            approvalControl.TabIndex = 0;

            bPanel1.Controls.Add(approvalControl);
        }

        /// <summary>
        /// The default returns null, which leaves the form without a diagram. Subclasses override
        /// this to provide their workflow control.
        /// </summary>
        protected virtual WorkFlowControlBase GetWorkFlowSetupControl()
        {
            return null;
        }

        /// <summary>
        /// Default bottom editor, built with this form and the already created diagram control.
        /// Subclasses may return a specialised one.
        /// </summary>
        protected virtual WorkFlowSetupFormBottomControlBase GetWorkFlowSetupBottomControl()
        {
            return new WorkFlowSetupFormBottomControlBase(this, approvalControl);
        }

        /// <summary>
        /// Default top editor, built the same way as the bottom one. OnCancelClick later relies on
        /// its OnCancelClick and SetReadOnly members.
        /// </summary>
        protected virtual WorkFlowSetupFormTopControlBase GetWorkFlowSetupTopControl()
        {
            return new WorkFlowSetupFormTopControlBase(this, approvalControl);
        }

        /// <summary>
        /// Public hook that other controls can query per level type and category. The default
        /// allows the advanced button for every node.
        /// </summary>
        public virtual bool ShowAdvancedButtonForNode(int nodeType, int nodeCategory)
        {
            return true;
        }

        /// <summary>
        /// Hook for an advanced dialog on one link row. The base does nothing.
        /// </summary>
        public virtual void ShowAdvancedFlowLinkSettingsForm(WorkFlowDataSet.FlowLinksRow row)
        {
            
        }

        /// <summary>
        /// Read once in the constructor to set btnAdvanced.Visible.
        /// </summary>
        protected virtual bool ShowAdvancedOptionsButton()
        {
            return true;
        }

        /// <summary>
        /// Called by the Advanced button. The base does nothing.
        /// </summary>
        protected virtual void ShowAdvancedGroupSettingsForm()
        {
            
        }

        /// <summary>
        /// Called by the Print Groups button. The base does nothing.
        /// </summary>
        protected virtual void PrintWorkFlowReport()
        {
            
        }
        
        #region Verification Methods

        /// <summary>
        /// Used by VerifyFlowLevel to count unrestricted outgoing links. With this default, every
        /// non-deleted link counts as unrestricted.
        /// </summary>
        protected virtual bool LinkHasNoRestrictions(WorkFlowDataSet.FlowLinksRow testLink)
        {
            return true;
        }

        /// <summary>
        /// Only approvalControl.SelectedGroup is verified; other groups in the data set are not
        /// checked here. On failure the error is shown to the user and false stops OnSaveClick
        /// before anything is written.
        /// </summary>
        protected virtual bool CheckForErrorsOnSave()
        {
            //Check to see Flow Level is valid
            ErrorCode res = VerifyFlowLevel(approvalControl.SelectedGroup);
            if (!res.Success)
            {
                MiscTools.DisplayError(res, true, false);
                return false;
            }
            return true;
        }
        
        #endregion

        #region SetupButtons

        /// <summary>
        /// Enters edit mode only after the diagram's security check passes and a group is selected.
        /// SetReadOnly(false) unlocks all three controls. For a group whose
        /// DoesNotRequireApprovalsProperty equals 1, the diagram and bottom editor are locked
        /// again, so only the top editor stays editable.
        /// </summary>
        public void EditClick()
        {
            if (!approvalControl.CheckEditApprovalSecurity()){
                return;
            }

            if (approvalControl.SelectedGroup == null)
                return;

            this.ObjectEditMode = ObjectEditMode.Edit;
            SetReadOnly(false);

            if (approvalControl.SelectedGroup.GetProperty<short>(WorkFlowDataSet.DoesNotRequireApprovalsProperty) == 1)
            {
                approvalControl.SetReadOnly(true);
                if(bottomControl != null)
                {
                    bottomControl.SetReadOnly(true);
                }
            }
        }

        private void AddAuditInformation(AuditRecord auditRecord)
        {
            //do nothing
        }

        public override bool OnObjectAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            return base.OnObjectAuditInserting(auditRecord, connection, transaction);
        }

        public override void OnObjectAuditPreview(AuditRecord auditRecord)
        {
            base.OnObjectAuditPreview(auditRecord);
        }

        /// <summary>
        /// Order matters here. The form opens read-only, and the diagram gets the data set before
        /// the start node is chosen and the diagram is generated.
        /// approvalControl_CurrentNodeChanged acts only once BindingSourceLevel has a DataSource,
        /// which is set just below. CurrentNode is therefore set to -1 and the start node is
        /// selected again, so the level binding is positioned on the start level.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if(ControlTools.DesignMode())
                return;

            SetReadOnly(true);

            ControlTools.ResizeFormToFitScreen(this);

            approvalControl.DataSet = DataSet;
            SelectStartNode();
            approvalControl.GenerateDiagramFromDataSet(DataSet);

            BindingSourceGroup.DataSource = DataSet.FlowGroups;
            BindingSourceLevel.DataSource = DataSet.FlowLevels;
            BindingSourceLink.DataSource = DataSet.FlowLinks;

            approvalControl.CurrentNode = -1L;
            SelectStartNode();
        }

        /// <summary>
        /// The editor controls' bindings are set up after the base bindings.
        /// UpdateBindingSourceFilters then positions them on the selected group. This needs both
        /// editor controls, so it requires a diagram control.
        /// </summary>
        public override void SetupBinding()
        {
            base.SetupBinding();

            topControl.SetupBindings();
            bottomControl.SetupBindings();
            UpdateBindingSourceFilters();
        }

        /// <summary>
        /// Makes the selected group the default flowGroupID for new users, links, departments and
        /// levels, so rows added in the editors belong to it. It requires SelectedGroup to be
        /// non-null. It then makes sure a usable level is selected before the bottom editor
        /// refreshes its filters.
        /// </summary>
        public void UpdateBindingSourceFilters()
        {
            DataSet.FlowUsers.flowGroupIDColumn.DefaultValue = approvalControl.SelectedGroup.id;
            DataSet.FlowLinks.flowGroupIDColumn.DefaultValue = approvalControl.SelectedGroup.id;
            DataSet.FlowDepartments.flowGroupIDColumn.DefaultValue = approvalControl.SelectedGroup.id;
            DataSet.FlowLevels.flowGroupIDColumn.DefaultValue = approvalControl.SelectedGroup.id;

            // A fallback level is needed when none is selected while levels exist, or when the
            // selected one was deleted or detached. The first level of the selected group is
            // preferred; otherwise the first row of the whole FlowLevels table is used, even if it
            // belongs to another group. For example, after deleting the selected level of a group
            // that still has levels A and B, A is selected.
            if ((approvalControl.SelectedWorkFlow == null && DataSet.FlowLevels.Count > 0) ||
            (approvalControl.SelectedWorkFlow != null && approvalControl.SelectedWorkFlow.RowState == DataRowState.Deleted) ||
            (approvalControl.SelectedWorkFlow != null && approvalControl.SelectedWorkFlow.RowState == DataRowState.Detached))
            {
                WorkFlowDataSet.FlowLevelsRow[] levels = approvalControl.SelectedGroup.GetFlowLevelsRows();
                if (levels.Length > 0)
                    approvalControl.SelectedWorkFlow = levels[0];
                else
                    if (DataSet.FlowLevels.Count > 0)
                        approvalControl.SelectedWorkFlow = DataSet.FlowLevels[0];
            }

            bottomControl.UpdateBindingSourceFilters();
        }

        #endregion

        #region Save And Cancel

        /// <summary>
        /// The close button doubles as the save button while editing. The ampersand marks the
        /// Alt-key accelerator letter.
        /// </summary>
        public override void OnObjectEditModeChanged(ObjectEditMode mode)
        {
            if(mode == ObjectEditMode.Edit){
                CloseButtonText = "&Save";
            }
            else{
                CloseButtonText = "&Close";
            }

            base.OnObjectEditModeChanged(mode);
        }

        /// <summary>
        /// Decides what a click on the close button means: swallow it once after save or cancel,
        /// save while editing without separate save and cancel buttons, or close.
        /// </summary>
        protected override void OnCloseClick()
        {
            if(_cancelClose){
                _cancelClose = false;
                return;
            }
            
            // Without separate save and cancel buttons, a click while editing saves through
            // DoSave. DialogResult.None keeps the form open afterwards.
            if (!UseSaveCancel && ObjectEditMode != ObjectEditMode.View)
            {
                DoSave();
                DialogResult = DialogResult.None;
                return;
            }

            // In view mode, or when save and cancel are separate buttons, the click closes the
            // form with OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Undoes all edits since the last baseline, restores view mode and reselects the start
        /// level of the selected group. It returns false without changing anything when the base
        /// cancel is refused.
        /// </summary>
        protected override bool OnCancelClick()
        {
            bool groupWasAdded = false;
            // This must be captured before anything else changes. After RejectChanges an added
            // group row is detached, so its Added state can no longer be seen.
            if (approvalControl.CurrentGroup != null && approvalControl.CurrentGroup.RowState == DataRowState.Added)
            {
                groupWasAdded = true;
            }

            bool cancelAccepted = base.OnCancelClick();

            if (!cancelAccepted)
                return false;

            // This must be computed before RejectChanges, which restores the original name and
            // hides the difference. For example, if a group was renamed from "Purchasing" to
            // "Buying", the flag is true here and the row reads "Purchasing" again afterwards.
            bool groupNameWasChanged = false;
            if (approvalControl.CurrentGroup != null && approvalControl.CurrentGroup.HasVersion(DataRowVersion.Original) &&
                approvalControl.CurrentGroup.groupName != DataTools.ToType<string>(approvalControl.CurrentGroup["groupName", DataRowVersion.Original]))
            {
                groupNameWasChanged = true;
            }
	
		    // Rolls every table back to the last AcceptChanges, made in the constructor or after a
		    // save.
		    this.DataSet.RejectChanges();
            _cancelClose = true;
            SetReadOnly(true);

            // After the rollback, an added group no longer exists and a renamed group has its old
            // name again. The top editor receives both flags describing that.
            topControl.OnCancelClick(groupWasAdded, groupNameWasChanged);

            // Same search as SelectStartNode, without its null check on SelectedGroup. When no
            // live Start level exists, CurrentNode becomes null.
            long? currentNode = null;
            WorkFlowDataSet.FlowLevelsRow[] levels = approvalControl.SelectedGroup.GetFlowLevelsRows();
            foreach (WorkFlowDataSet.FlowLevelsRow level in levels)
            {
                if (level.RowState != DataRowState.Deleted && level.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
                {
                    currentNode = level.id;
                    break;
                }
            }
            approvalControl.CurrentNode = currentNode;

            // The diagram is rebuilt from the rolled-back data so deleted or added shapes match
            // the rows again.
            approvalControl.GenerateDiagramFromDataSet(DataSet);
	
            // Clears the result so that cancelling edits does not close the form.
            DialogResult = DialogResult.None;
	        return cancelAccepted;
        }

        /// <summary>
        /// A failed check returns false and leaves the form in edit mode with its edits kept.
        /// Otherwise the form is locked, the data set is written by SaveFlowLevels, the base save
        /// runs, and the diagram is rebuilt. SaveFlowLevels reports its own errors and returns
        /// nothing, so base.OnSaveClick runs in either case.
        /// </summary>
        public override bool OnSaveClick()
        {
            bool valid = CheckForErrorsOnSave();

            if (!valid)
                return false;

            _cancelClose = true;
            SetReadOnly(true);

            SaveFlowLevels();

            bool saved = base.OnSaveClick();

            approvalControl.GenerateDiagramFromDataSet(DataSet);
            return saved;
        }

        /// <summary>
        /// Writes the whole data set in one transaction and records audit entries per group from
        /// the row states. It then marks the data set unchanged, reloads the users and commits.
        /// Errors inside the transaction are reported and rolled back; errors outside it are shown
        /// in a message box. Nothing is thrown to the caller.
        /// </summary>
        public virtual void SaveFlowLevels()
        {
            try
            {
                using (LorreviaConnection connection = new LorreviaConnection(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
                {
                    IDbTransaction transaction = null;
                    try
                    {
                        connection.Open();
                        transaction = connection.BeginTransaction();
                        // Subclass hook that runs inside the transaction before any row is
                        // written.
                        OnFlowLevelsSaving(connection, transaction);
                        var refTables = new List<string>();

                        var wfTools = approvalControl.GetWorkFlowTools(string.Empty, DataSet);
                        // The workflow tools reorder the data set for inserting and fill
                        // refTables. That list then tells SaveDataSetToDatabase which tables to
                        // write.
                        wfTools.ReorderDatasetForAdd(DataSet, ref refTables);
                        
                        DataSetTools.SaveDataSetToDatabase(connection, transaction, DataSet, refTables);
                        // Subclass hook that runs inside the transaction after the rows are
                        // written and before the audit records.
                        OnFlowLevelsSaved(connection, transaction);

                        // Each group yields one record if it was deleted and one detailed record
                        // if it was added. Any other group yields an optional rename record plus a
                        // "modified" record, written only when it has details. The audit logic
                        // reads RowState and Original versions, and AcceptChanges is called only
                        // after this loop.
                        for (int j = 0; j < DataSet.FlowGroups.Count; j++)
                        {
                            WorkFlowDataSet.FlowGroupsRow group = DataSet.FlowGroups[j];

                            // The reference id and table come from the persistent manager, not
                            // from the group, so every audit entry in this save points at the same
                            // object.
                            object refId = PersistentManager.GetObjectReferenceId(connection.Provider.IsApplicationDatabase(connection.Database));
                            string refTable = PersistentManager.GetObjectTableName();

                            // save audit data

                            if(group.RowState == DataRowState.Deleted)
                            {
                                // A deleted row's current values can't be read, so the group name
                                // comes from its Original version. The deletion is recorded with
                                // the UpdateRecord type.
                                AuditRecord audit = new AuditRecord();
                                audit.AuditDate = DateTime.Now;
                                audit.Description = "Approval Group '" + StringTools.GetString(group["groupName", DataRowVersion.Original]) + "' deleted.";
                                audit.AuditType = AuditTypes.UpdateRecord;
                                audit.ReferenceId = PersistentManager.GetObjectReferenceId(connection.Provider.IsApplicationDatabase(connection.Database));
                                audit.ReferenceTable = PersistentManager.GetObjectTableName();
                                audit.UserName = ApplicationGlobal.User.Username;
                                AuditManager.InsertAuditRecord(audit, connection, transaction);
                                continue;
                            }
                            
                            if(group.RowState == DataRowState.Added)
                            {
                                // A new group is recorded with one detail per level, one per user
                                // of that level, and one per department assigned directly to the
                                // group.
                                AuditRecord audit = new AuditRecord();
                                audit.AuditDate = DateTime.Now;
                                audit.Description = "Approval Group '" + group.groupName + "' added.";
                                audit.AuditType = AuditTypes.InsertRecord;
                                audit.ReferenceId = PersistentManager.GetObjectReferenceId(connection.Provider.IsApplicationDatabase(connection.Database));
                                audit.ReferenceTable = PersistentManager.GetObjectTableName();
                                audit.UserName = ApplicationGlobal.User.Username;

                                foreach (WorkFlowDataSet.FlowLevelsRow level in group.GetFlowLevelsRows())
                                {
                                    AuditDetailItem audit2 = new AuditDetailItem(
                                        refId,
                                        refTable,
                                        "name", "Approval Level",
                                        string.Empty,
                                        level.name,
                                        AuditTypes.InsertRecord);
                                    audit.Details.Add(audit2);

                                    // Users are matched to the level by flowLevelID, taken from
                                    // the Original version for deleted rows because their current
                                    // values can't be read.
                                    for (int i = 0; i < DataSet.FlowUsers.Count; i++)
                                    {
                                        WorkFlowDataSet.FlowUsersRow user = DataSet.FlowUsers[i];
                                        if (user.RowState == DataRowState.Deleted && DataTools.ToType<long>(user["flowLevelID", DataRowVersion.Original]) != level.id)
                                            continue;
                                        if (user.RowState != DataRowState.Deleted && user.flowLevelID != level.id)
                                            continue;

                                        AuditDetailItem audit3 = new AuditDetailItem(
                                            refId,
                                            refTable,
                                            "user", "Approval User (" + level.name + ")",
                                            string.Empty,
                                            user.userName,
                                            AuditTypes.InsertRecord);
                                        audit.Details.Add(audit3);
                                    }
                                }

                                // Only department rows added for this group with isForGroup equal
                                // to 1 are listed. Per-user department rows are not included for a
                                // new group.
                                List<AuditDetailItem> departmentChangeList = new List<AuditDetailItem>();
                                for (int i = 0; i < DataSet.FlowDepartments.Count; i++)
                                {
                                    WorkFlowDataSet.FlowDepartmentsRow dept = DataSet.FlowDepartments[i];
                                    if (dept.RowState != DataRowState.Added)
                                        continue;
                                    if (dept.isForGroup != 1 || dept.flowGroupID != group.id)
                                        continue;

                                    AuditDetailItem audit4 = new AuditDetailItem(
                                        refId,
                                        refTable,
                                        "name", "Group Dept Added (" + group.groupName + ")",
                                        string.Empty,
                                        dept.department,
                                        AuditTypes.InsertRecord);
                                    departmentChangeList.Add(audit4);
                                }
                                foreach (AuditDetailItem item in departmentChangeList)
                                {
                                    audit.Details.Add(item);
                                }

                                // A new group's record is written even when it has no details.
                                AuditManager.InsertAuditRecord(audit, connection, transaction);
                                continue;
                            }

                            {
                                // Covers groups that were modified or unchanged. A rename gets its
                                // own record first, followed by a "modified" record that collects
                                // level, user, link, hook and department changes.
                                AuditRecord audit = new AuditRecord();
                                audit.AuditDate = DateTime.Now;
                                // Guards the Original lookup. When the name is the same, no rename
                                // record is written.
                                if (group.HasVersion(DataRowVersion.Original) && group.groupName != DataTools.ToType<string>(group["groupName", DataRowVersion.Original]))
                                {
                                    audit.Description = "Approval Group '" + DataTools.ToType<string>(group["groupName", DataRowVersion.Original]) + "' rename to '" + group.groupName + "'.";
                                    audit.AuditType = AuditTypes.UpdateRecord;
                                    audit.ReferenceId = PersistentManager.GetObjectReferenceId(connection.Provider.IsApplicationDatabase(connection.Database));
                                    audit.ReferenceTable = PersistentManager.GetObjectTableName();
                                    audit.UserName = ApplicationGlobal.User.Username;
                                    AuditManager.InsertAuditRecord(audit, connection, transaction);
                                }

                                audit = new AuditRecord();
                                audit.AuditDate = DateTime.Now;
                                audit.Description = "Approval Group '" + group.groupName + "' modified.";
                                audit.AuditType = AuditTypes.UpdateRecord;
                                audit.ReferenceId = PersistentManager.GetObjectReferenceId(connection.Provider.IsApplicationDatabase(connection.Database));
                                audit.ReferenceTable = PersistentManager.GetObjectTableName();
                                audit.UserName = ApplicationGlobal.User.Username;

                                //
                                // level changes
                                //
                                for (int i = 0; i < DataSet.FlowLevels.Count; i++)
                                {
                                    // The whole FlowLevels table is scanned and filtered to this
                                    // group. Deleted rows are matched through their Original
                                    // flowGroupID.
                                    WorkFlowDataSet.FlowLevelsRow level = DataSet.FlowLevels[i];
                                    if (level.RowState == DataRowState.Deleted && DataTools.ToType<long>(level["flowGroupID", DataRowVersion.Original]) != group.id)
                                        continue;
                                    if (level.RowState != DataRowState.Deleted && level.flowGroupID != group.id)
                                        continue;
                                    // A new level is listed with all of its user and department
                                    // additions taken from GetListOfUserChanges.
                                    if(level.RowState == DataRowState.Added)
                                    {
                                        AuditDetailItem audit4 = new AuditDetailItem(
                                            refId,
                                            refTable,
                                            "name", "Approval Level Added",
                                            string.Empty,
                                            level.name,
                                            AuditTypes.InsertRecord);
                                        List<AuditDetailItem> userChangeList = GetListOfUserChanges(refId, refTable, level);
                                        
                                        audit.Details.Add(audit4);
                                        foreach (AuditDetailItem item in userChangeList)
                                        {
                                            audit.Details.Add(item);
                                        }
                                        continue;
                                    }

                                    // A deleted level is listed with its original name only. Its
                                    // users are not listed separately.
                                    if(level.RowState == DataRowState.Deleted)
                                    {
                                        AuditDetailItem audit4 = new AuditDetailItem(
                                            refId,
                                            refTable,
                                            "name", "Approval Level Deleted",
                                            string.Empty,
                                            StringTools.GetString(level["name", DataRowVersion.Original]),
                                            AuditTypes.DeleteRecord);
                                        audit.Details.Add(audit4);
                                        continue;
                                    }

                                    // oldVersion stays empty unless the level was renamed. The
                                    // level detail is added only when the level was renamed or its
                                    // users changed. For example, a level keeping its name but
                                    // gaining one user gives an empty oldVersion and one user
                                    // change, so a "Modified" detail with an empty old value is
                                    // followed by the user detail.
                                    string oldVersion = string.Empty;
                                    if(level.HasVersion(DataRowVersion.Original) && StringTools.GetString(level["name", DataRowVersion.Original]) != level.name)
                                    {
                                       oldVersion = StringTools.GetString(level["name", DataRowVersion.Original]);
                                    }

                                    AuditDetailItem audit5 = new AuditDetailItem(
                                        refId,
                                        refTable,
                                        "name", "Approval Level Modified",
                                        oldVersion,
                                        level.name,
                                        AuditTypes.InsertRecord);
                                    List<AuditDetailItem> userChannges = GetListOfUserChanges(refId, refTable, level);


                                    if(!string.IsNullOrEmpty(oldVersion) || userChannges.Count > 0)
                                    {
                                        audit.Details.Add(audit5);
                                        foreach (AuditDetailItem item in userChannges)
                                        {
                                            audit.Details.Add(item);
                                        }
                                    }
                                }

                                // Link additions, deletions and amount-setting changes for this
                                // group.
                                List<AuditDetailItem> securityChangeList = GetListOfSecurityChanges(refId, refTable, group);
                                if(securityChangeList.Count > 0)
                                {
                                    foreach (AuditDetailItem item in securityChangeList)
                                    {
                                        audit.Details.Add(item);
                                    }
                                }

                                // Subclass hook for extra group-level details. The default adds
                                // none.
                                List<AuditDetailItem> additionalGroupChanges = AppendAdditionalGroupChangeAudits(refId, refTable, group);
                                if(additionalGroupChanges.Count > 0)
                                {
                                    foreach (AuditDetailItem item in additionalGroupChanges)
                                    {
                                        audit.Details.Add(item);
                                    }
                                }

                                // Collects department rows assigned to the group as a whole that
                                // were added or deleted. Unchanged rows, rows for another group
                                // and rows with isForGroup other than 1 are skipped. Deleted rows
                                // are tested through their Original values. A row that was only
                                // modified passes these filters but produces no detail.
                                List<AuditDetailItem> departmentChangeList = new List<AuditDetailItem>();
                                for (int i = 0; i < DataSet.FlowDepartments.Count; i++)
                                {
                                    WorkFlowDataSet.FlowDepartmentsRow dept = DataSet.FlowDepartments[i];
                                    if(dept.RowState == DataRowState.Unchanged)
                                        continue;
                                    if (dept.RowState == DataRowState.Deleted && DataTools.ToType<long>(dept["isForGroup", DataRowVersion.Original]) != 1)
                                        continue;
                                    if (dept.RowState == DataRowState.Deleted && DataTools.ToType<long>(dept["flowGroupID", DataRowVersion.Original]) != group.id)
                                        continue;
                                    if (dept.RowState != DataRowState.Deleted && dept.isForGroup != 1)
                                        continue;
                                    if (dept.RowState != DataRowState.Deleted && dept.flowGroupID != group.id)
                                        continue;

                                    if(dept.RowState == DataRowState.Added)
                                    {
                                        AuditDetailItem audit4 = new AuditDetailItem(
                                            refId,
                                            refTable,
                                            "name", "Group Dept Added (" + group.groupName + ")",
                                            string.Empty,
                                            dept.department,
                                            AuditTypes.InsertRecord);
                                        departmentChangeList.Add(audit4);
                                        continue;
                                    }

                                    if(dept.RowState == DataRowState.Deleted)
                                    {
                                        AuditDetailItem audit4 = new AuditDetailItem(
                                            refId,
                                            refTable,
                                            "user", "Group Dept Deleted (" + group.groupName + ")",
                                            string.Empty,
                                            StringTools.GetString(dept["department", DataRowVersion.Original]),
                                            AuditTypes.UpdateRecord);
                                        departmentChangeList.Add(audit4);
                                        continue;

                                    }
                                }
                                foreach (AuditDetailItem item in departmentChangeList)
                                {
                                    audit.Details.Add(item);
                                }


                                // An edit that changed nothing auditable leaves no "modified"
                                // record.
                                if(audit.Details.Count > 0)
                                {
                                    AuditManager.InsertAuditRecord(audit, connection, transaction);
                                }
                                
                            }
                        }

                        // Makes the saved state the new baseline for later audits and for
                        // RejectChanges on cancel.
                        DataSet.AcceptChanges();

                        // reload users within qualifying flow groups
                        DataSet.FlowUsers.Clear();
                        // Rebuilds FlowUsers with every distinct user row whose group has the same
                        // workFlowType as the first group, ordered by user name. An empty
                        // FlowGroups table makes the index throw. That error is caught here and
                        // reported, leaving FlowUsers empty, and the transaction still commits.
                        try
                        {
                            string ourAppGroupWhereClause = connection.Provider.DelimitEqual("FlowGroups", "workFlowType", DataSet.FlowGroups[0].workFlowType);
                            string ourDistinctSQLQuery =
                                    "SELECT DISTINCT " + DataSet.FlowUsers.TableName + ".* FROM " + DataSet.FlowUsers.TableName
                                    + " LEFT JOIN FlowGroups ON " + connection.Provider.DelimitEqual("FlowGroups", "id", DataSet.FlowUsers.TableName, "flowGroupID")
                                    + " WHERE " + ourAppGroupWhereClause
                                    + " ORDER BY " + connection.Provider.DelimitColumn(DataSet.FlowUsers.TableName, DataSet.FlowUsers.userNameColumn.ColumnName) + " ASC ";
                            LorreviaDataAdapter adap = new LorreviaDataAdapter(connection.DBType, ourDistinctSQLQuery, connection);
                            adap.TableMappings.Add("Table", DataSet.FlowUsers.TableName);
                            // Constraints are off while the adapter fills the table. Turning them
                            // back on checks all rows, and a violation is reported through the
                            // catch below.
                            DataSet.EnforceConstraints = false;
                            adap.SelectCommand.CommandText = ourDistinctSQLQuery;
                            // The select runs inside the same uncommitted transaction, so it sees
                            // the rows just written.
                            adap.SelectCommand.Transaction = transaction;
                            adap.Fill(DataSet);
                            DataSet.EnforceConstraints = true;
                        }
                        catch (Exception ex)
                        {
                            // A failure while reloading users is only reported. The saved rows are
                            // still committed below.
                            SendErrorTools.SendToBRALANOR(null, ex, "Error in SaveFlowLevels While Reloading Users", true, DataSet, null);
                        }

                        // Commits the row changes and audit records together.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any failure while saving or auditing is reported, and the whole
                        // transaction is rolled back when it was started.
                        SendErrorTools.SendToBRALANOR(null, ex, "Error in SaveFlowLevels", true, DataSet, null);

                        if (transaction != null)
                            transaction.Rollback();
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for errors outside the inner handler, such as creating the connection or
                // rolling back.
                BMessageBoxWithDetails.ShowError("Error saving approval level settings.", ex);
            }
        }

        /// <summary>
        /// Subclass hook that shares the save transaction. The base does nothing.
        /// </summary>
        protected virtual void OnFlowLevelsSaving(LorreviaConnection connection, IDbTransaction transaction)
        {
            
        }

        /// <summary>
        /// Subclass hook that shares the save transaction and runs before auditing. The base does
        /// nothing.
        /// </summary>
        protected virtual void OnFlowLevelsSaved(LorreviaConnection connection, IDbTransaction transaction)
        {
            
        }
        #endregion

        #region Audit Methods
        /// <summary>
        /// Maps a flag to audit text. A value converting to 1 gives "On"; any other value,
        /// including 0, gives "Off".
        /// </summary>
        protected string GetOnOffString(object obj)
        {
            int i = DataTools.ToType<int>(obj);
            if (i == 1)
                return "On";

            return "Off";
        }

        /// <summary>
        /// Extra audit details for one group, appended to its "modified" record. The default is an
        /// empty list.
        /// </summary>
        protected virtual List<AuditDetailItem> AppendAdditionalGroupChangeAudits(object referenceId, string referenceTable, WorkFlowDataSet.FlowGroupsRow groupRow)
        {
            return new List<AuditDetailItem>();
        }

        /// <summary>
        /// Builds audit details for the links of one group. Added links list their name and active
        /// amount limits. Deleted links list their old endpoints. Other links list each amount or
        /// flag that differs from its Original value. AddLinkChangeAuditInformation is called for
        /// added and surviving links.
        /// </summary>
        private List<AuditDetailItem> GetListOfSecurityChanges(object referenceId, string referenceTable, WorkFlowDataSet.FlowGroupsRow groupRow)
        {
            List<AuditDetailItem> list = new List<AuditDetailItem>();

            for (int i = 0; i < DataSet.FlowLinks.Count; i++)
            {
                WorkFlowDataSet.FlowLinksRow link = DataSet.FlowLinks[i];
                if (link.RowState == DataRowState.Deleted && DataTools.ToType<long>(link["flowGroupID", DataRowVersion.Original]) != groupRow.id)
                    continue;
                if (link.RowState != DataRowState.Deleted && link.flowGroupID != groupRow.id)
                    continue;

                if(link.RowState == DataRowState.Added)
                {
                    string linkName = string.Empty;
                    // Added links are named child level first, then parent level, using the
                    // related level rows.
                    linkName = link.FlowLevelsRowByChildFlowLevel.name + " > " + link.FlowLevelsRowByParentFlowLevel.name;

                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", "Linked Added",
                        string.Empty, linkName, AuditTypes.InsertRecord);
                    list.Add(item);
                    
                    // An added row has no Original version, so both the old and the new value show
                    // the current setting. Limits are listed only when their flag is non-zero.
                    if (link.GetProperty<short>("useMaxAmount") != 0)
                    {
                        item = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName + ") Use Max Amount",
                        GetOnOffString(link.GetProperty<short>("useMaxAmount")),
                        GetOnOffString(link.GetProperty<short>("useMaxAmount")), AuditTypes.InsertRecord);
                        list.Add(item);

                        item = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName + ") Max Amount",
                        StringTools.GetString(link.GetProperty<decimal>("maxAmount")),
                        StringTools.GetString(link.GetProperty<decimal>("maxAmount")), AuditTypes.InsertRecord);
                        list.Add(item);
                    }

                    if (link.GetProperty<short>("useMinAmount") != 0)
                    {
                        item = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName + ") Use Min Amount",
                        GetOnOffString(link.GetProperty<short>("useMinAmount")),
                        GetOnOffString(link.GetProperty<short>("useMinAmount")), AuditTypes.InsertRecord);
                        list.Add(item);

                        item = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName + ") Min Amount",
                        StringTools.GetString(link.GetProperty<decimal>("minAmount")),
                        StringTools.GetString(link.GetProperty<decimal>("minAmount")), AuditTypes.InsertRecord);
                        list.Add(item);
                    }

                    // Lets subclasses add details for other link settings. True marks the link as
                    // new.
                    AddLinkChangeAuditInformation(link, list, referenceId, referenceTable, linkName, true);

                    continue;
                }

                // A deleted link can't reach its levels through current values, so its original
                // parentFlowID and childFlowID are matched by scanning FlowLevels. Original values
                // are used for deleted levels. For example, ids 5 and 9 matching levels "Review"
                // and "Final" give "Review > Final". A missing match leaves that side empty.
                if(link.RowState == DataRowState.Deleted)
                {
                    string parentLevelName = string.Empty;
                    string childLevelName = string.Empty;
                    long parentFlowId = DataTools.ToType<long>(link["parentFlowID", DataRowVersion.Original]);
                    long childFlowID = DataTools.ToType<long>(link["childFlowID", DataRowVersion.Original]);
                    for (int levelCounter = 0; levelCounter < DataSet.FlowLevels.Count; levelCounter++)
                    {
                        WorkFlowDataSet.FlowLevelsRow level = DataSet.FlowLevels[levelCounter];
                        long levelId = -1;
                        if(level.RowState == DataRowState.Deleted){
                            levelId = DataTools.ToType<long>(level["id", DataRowVersion.Original]);
                            if (levelId == parentFlowId)
                            {
                                parentLevelName = StringTools.GetString(level["name", DataRowVersion.Original]);
                            }
                            if (levelId == childFlowID)
                            {
                                childLevelName = StringTools.GetString(level["name", DataRowVersion.Original]);
                            }
                        }
                        else
                        {
                            levelId = level.id;
                            if (levelId == parentFlowId)
                            {
                                parentLevelName = level.name;
                            }
                            if (levelId == childFlowID)
                            {
                                childLevelName = level.name;
                            }
                        }
                    }

                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                    "user", "Link Deleted",
                    parentLevelName + " > " + childLevelName,
                    string.Empty, AuditTypes.UpdateRecord);
                    list.Add(item);
                    continue;
                }

                // Links that survive are named child > parent, the same way as added links.
                string linkName2 = string.Empty;
                linkName2 = link.FlowLevelsRowByChildFlowLevel.name + " > " + link.FlowLevelsRowByParentFlowLevel.name;

                AuditDetailItem item2 = null;

                // Each setting is compared with its Original value. useUserField is compared only
                // here, not for added links.
                if(link.HasVersion(DataRowVersion.Original))
                {
                    if( ! DataTools.AreEqual(link.GetProperty<short>("useMaxAmount"),link.GetProperty<short>("useMaxAmount", DataRowVersion.Original)) )
                    {
                        item2 = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName2 + ") Use Max Amount",
                        GetOnOffString(link.GetProperty<short>("useMaxAmount", DataRowVersion.Original)),
                        GetOnOffString(link.GetProperty<short>("useMaxAmount")), AuditTypes.InsertRecord);
                        list.Add(item2);
                    }

                    if( ! DataTools.AreEqual(link.GetProperty<decimal>("maxAmount"), link.GetProperty<decimal>("maxAmount", DataRowVersion.Original)) )
                    {
                        item2 = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName2 + ") Max Amount",
                        StringTools.GetString(link.GetProperty<decimal>("maxAmount", DataRowVersion.Original)),
                        StringTools.GetString(link.GetProperty<decimal>("maxAmount")), AuditTypes.InsertRecord);
                        list.Add(item2);
                    }

                    if( ! DataTools.AreEqual(link.GetProperty<short>("useMinAmount"), link.GetProperty<short>("useMinAmount", DataRowVersion.Original)) )
                    {
                        item2 = new AuditDetailItem(referenceId, referenceTable,
                        "user", "Link (" + linkName2 + ") Use Min Amount",
                        GetOnOffString(link.GetProperty<short>("useMinAmount", DataRowVersion.Original)),
                        GetOnOffString(link.GetProperty<short>("useMinAmount")), AuditTypes.InsertRecord);
                        list.Add(item2);
                    }

                    if (!DataTools.AreEqual(link.GetProperty<decimal>("minAmount"), link.GetProperty<decimal>("minAmount", DataRowVersion.Original)))
                    {
                        item2 = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName2 + ") Min Amount",
                        StringTools.GetString(link.GetProperty<decimal>("minAmount", DataRowVersion.Original)),
                        StringTools.GetString(link.GetProperty<decimal>("minAmount")), AuditTypes.InsertRecord);
                        list.Add(item2);
                    }
                    
                    if(!DataTools.AreEqual(link.GetProperty<short>("useUserField"), link.GetProperty<short>("useUserField", DataRowVersion.Original)))
                    {

                      item2 = new AuditDetailItem(referenceId, referenceTable, "user",
                        "Link (" + linkName2 + ") Use User Field",
                        GetOnOffString(link.GetProperty<short>("useUserField", DataRowVersion.Original)),
                        GetOnOffString(link.GetProperty<short>("useUserField")), AuditTypes.InsertRecord);
                        list.Add(item2);
                    }
                }

                // Called for every surviving link of the group, changed or not, with newRow false.
                AddLinkChangeAuditInformation(link, list, referenceId, referenceTable, linkName2, false);
            }

            return list;
        }

        /// <summary>
        /// Subclass hook that appends link details to listUserDetails. The base adds nothing.
        /// </summary>
        protected virtual void AddLinkChangeAuditInformation(WorkFlowDataSet.FlowLinksRow linkRow, 
            List<AuditDetailItem> listUserDetails,object referenceId, string referenceTable,
            string linkName, bool newRow)
        {
            
        }

        /// <summary>
        /// Builds audit details for the users of one level, matched by flowLevelID (Original for
        /// deleted rows). Added users are listed with their department additions. Deleted users are
        /// listed by their original name only. Other users list their department changes first,
        /// then a "Modified" item if the name or any department changed.
        /// </summary>
        private List<AuditDetailItem> GetListOfUserChanges(object referenceId, string referenceTable, WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            List<AuditDetailItem> list = new List<AuditDetailItem>();

            for (int i = 0; i < DataSet.FlowUsers.Count; i++)
            {
                WorkFlowDataSet.FlowUsersRow user = DataSet.FlowUsers[i];
                if(user.RowState == DataRowState.Deleted && DataTools.ToType<long>(user["flowLevelID", DataRowVersion.Original]) != levelRow.id)
                    continue;
                if(user.RowState != DataRowState.Deleted && user.flowLevelID != levelRow.id)
                    continue;

                if(user.RowState == DataRowState.Added)
                {
                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", "Approval User Added (" + levelRow.name + ")",
                        string.Empty, user.userName, AuditTypes.InsertRecord);
                    list.Add(item);
                    
                    List<AuditDetailItem> listUserDetails = GetListOfUserDeptChanges(referenceId, referenceTable, levelRow, user);
                    foreach (AuditDetailItem itemNew in listUserDetails)
                    {
                        list.Add(itemNew);    
                    }
                    
                    continue;
                }

                if(user.RowState == DataRowState.Deleted)
                {
                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", "Approval User Deleted (" + levelRow.name + ")",
                        string.Empty, StringTools.GetString(user["userName", DataRowVersion.Original]), AuditTypes.UpdateRecord);
                    list.Add(item);
                    continue;
                }

                // Rows reaching this point are neither added nor deleted, so they normally have an
                // Original version. The empty default applies only if one is missing.
                string oldUserName = string.Empty;
                if(user.HasVersion(DataRowVersion.Original))
                {
                    oldUserName = StringTools.GetString(user["userName", DataRowVersion.Original]);
                }

                List<AuditDetailItem> listUserDetailsModify = GetListOfUserDeptChanges(referenceId, referenceTable, levelRow, user);
                foreach (AuditDetailItem itemNew in listUserDetailsModify)
                {
                    list.Add(itemNew);
                }
                      
                // For example, if a user keeps the same name but gains a backup department, the
                // department detail is followed by a "Modified" item whose old and new names are
                // equal.
                if(oldUserName != user.userName || listUserDetailsModify.Count > 0)
                {
                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", "Approval User Modified (" + levelRow.name + ")",
                        oldUserName, user.userName, AuditTypes.UpdateRecord);


                    list.Add(item);
                }
                
            }
            
            return list;
        }

        /// <summary>
        /// Builds audit details for the departments of one user, matched by flowUserID (Original
        /// for deleted rows). Unchanged rows are skipped. Rows with isBackupDepartment equal to 1
        /// are labelled "Dept Backup". A modified row is listed only when its department text
        /// changed.
        /// </summary>
        private List<AuditDetailItem> GetListOfUserDeptChanges(object referenceId, string referenceTable, WorkFlowDataSet.FlowLevelsRow levelRow, WorkFlowDataSet.FlowUsersRow userRow)
        {
            List<AuditDetailItem> list = new List<AuditDetailItem>();
            
            for (int i = 0; i < DataSet.FlowDepartments.Count; i++)
            {
                WorkFlowDataSet.FlowDepartmentsRow dept = DataSet.FlowDepartments[i];
                if(dept.RowState == DataRowState.Deleted && DataTools.ToType<long>(dept["flowUserID", DataRowVersion.Original]) != userRow.id)
                    continue;
                if(dept.RowState != DataRowState.Deleted && dept.flowUserID != userRow.id)
                    continue;
                
                if(dept.RowState == DataRowState.Unchanged)
                    continue;

                if(dept.RowState == DataRowState.Added)
                {
                    string s = "Dept";
                    if(dept.isBackupDepartment == 1)
                    {
                        s = "Dept Backup";
                    }
                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", s + " Added (" + levelRow.name + ": " + userRow.userName + ")",
                        string.Empty, dept.department, AuditTypes.InsertRecord);
                    list.Add(item);
                    continue;
                }
                if(dept.RowState == DataRowState.Deleted)
                {
                    string s = "Dept";
                    // The flag of a deleted row must come from its Original version.
                    if(ObjectExtensions.ToType<short>(dept["isBackupDepartment", DataRowVersion.Original]) == 1)
                    {
                        s = "Dept Backup";
                    }

                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", s + " Deleted (" + levelRow.name + ": " + userRow.userName + ")",
                        string.Empty, StringTools.GetString(dept["department", DataRowVersion.Original]), AuditTypes.UpdateRecord);
                    list.Add(item);
                    continue;
                }

                string oldDepartment = string.Empty;
                if (dept.HasVersion(DataRowVersion.Original))
                {
                    oldDepartment = StringTools.GetString(dept["department", DataRowVersion.Original]);
                }

                if (oldDepartment != dept.department)
                {
                    string s = "Dept";
                    if(dept.isBackupDepartment == 1)
                    {
                        s = "Dept Backup";
                    }

                    AuditDetailItem item = new AuditDetailItem(referenceId, referenceTable,
                        "user", s + " Modified (" + levelRow.name + ": " + userRow.userName + ")",
                        oldDepartment, dept.department, AuditTypes.UpdateRecord);
                    list.Add(item);
                }
            }

            return list;
        }
        #endregion

        /// <summary>
        /// approvalControl is always updated. The editor controls are updated only when topControl
        /// exists, since both are created together.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            approvalControl.SetReadOnly(readOnly);

            if(topControl != null)
            {
                topControl.SetReadOnly(readOnly);
                bottomControl.SetReadOnly(readOnly);
            }
        }

        /// <summary>
        /// Returns the first failure found for one group. Database checks come first: a unique name
        /// for new groups and the subclass group settings. Then, for each non-deleted level, the
        /// link structure, the amount coverage of its outgoing links and the verifier check are
        /// tested.
        /// </summary>
        public ErrorCode VerifyFlowLevel(WorkFlowDataSet.FlowGroupsRow flowGroupRow)
        {
            //Can this row be saved?
            using (LorreviaConnection connection = new LorreviaConnection(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings.DbInfo))
            {
                connection.Open();
                try
                {
                    LorreviaProvider provider = connection.Provider;
                    // Only new groups are checked for a duplicate name. Renaming an existing group
                    // is not checked here.
                    if (flowGroupRow.RowState == DataRowState.Added)
                    {
                        string whereClause = provider.DelimitEqual(flowGroupRow.Table.TableName,
                            "groupName", flowGroupRow.groupName);
                        // Counts existing rows in the group table with the same name, outside any
                        // transaction.
                        int recordCount = DataTools.GetRecordCount(connection, null, flowGroupRow.Table.TableName, whereClause);
                        if (recordCount > 0)
                            return new ErrorCode(false, "The group name '" + flowGroupRow.groupName + "' is already in use.  Please pick another.");
                    }

                    var res = VerifyGroupSettingsForSave(flowGroupRow, connection, provider);
                    if (!res.Success)
                    {
                        return res;
                    }
                }
                catch (Exception ex)
                {
                    // Any database error becomes a failed result instead of an exception.
                    return new ErrorCode("Error validating levels.", ex);
                }
            }

            var levelRows = flowGroupRow.GetFlowLevelsRows();
            foreach (WorkFlowDataSet.FlowLevelsRow levelRow in levelRows)
            {
                if (levelRow.RowState != DataRowState.Deleted)
                {
                    // childLinkRows holds the links entering this level and parentLinkRows the
                    // links leaving it. Both the structure and link checks take them in the
                    // reverse parameter order, so inside them "parentLinkRows" means incoming
                    // links.
                    WorkFlowDataSet.FlowLinksRow[] childLinkRows = levelRow.GetFlowLinksRowsByChildFlowLevel();
                    WorkFlowDataSet.FlowLinksRow[] parentLinkRows = levelRow.GetFlowLinksRowsByParentFlowLevel();

                    ErrorCode errorCodeIDoNotHaveThingsThatDoNotMakeYouStronger =
                        VerifyLevelHasProperParentsAndChildren(levelRow, childLinkRows, parentLinkRows);
                    if (!errorCodeIDoNotHaveThingsThatDoNotMakeYouStronger.Success)
                        return errorCodeIDoNotHaveThingsThatDoNotMakeYouStronger;

                    // Completion and cancellation levels have no outgoing links to check for
                    // amounts.
                    if (levelRow.nodeCategory != (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.End &&
                        levelRow.nodeCategory != (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Cancel)
                    {
                        // First see if this node has at least one outbound link with no restrictions
                        // If it does have restrictions, then all parent links should be validated
                        int noRestrictionLinks = 0;
                        // Counts live outgoing links that LinkHasNoRestrictions accepts. With
                        // exactly one, the level skips the per-link checks, and the continue also
                        // skips VerifySomeoneCanVerifyWorkFlowLevel for that level. With the
                        // default hook, any level with exactly one live outgoing link skips both.
                        foreach (WorkFlowDataSet.FlowLinksRow link in parentLinkRows)
                        {
                            if (link.RowState != DataRowState.Deleted && LinkHasNoRestrictions(link))
                                noRestrictionLinks++;
                        }
                        // it's easier just to skip this logic if something has no restrictions
                        if (noRestrictionLinks == 1)
                            continue;

                        // Deleted links are ignored. Each remaining outgoing link must pass the
                        // amount checks against its siblings and the level's incoming links.
                        foreach (WorkFlowDataSet.FlowLinksRow link in parentLinkRows)
                        {
                            if (link.RowState != DataRowState.Deleted)
                            {
                                ErrorCode linkError =
                                    VerifyLinkIsValid(levelRow, childLinkRows, parentLinkRows, link);
                                if (!linkError.Success)
                                    return linkError;
                            }
                        }
                    }

                    // Subclass check that the level can be approved by someone. The default adds
                    // no condition.
                    ErrorCode verifierError = VerifySomeoneCanVerifyWorkFlowLevel(flowGroupRow, levelRow);
                    if (!verifierError.Success)
                        return verifierError;
                }
            }

            return new ErrorCode(true);
        }

        /// <summary>
        /// Checks a level's shape by category: a start level has no incoming links and at least one
        /// outgoing link. A completion level has incoming links and no outgoing ones. A
        /// cancellation level has no links at all. Any other level needs both incoming and outgoing
        /// links. Here parentLinkRows holds incoming links and childLinkRows outgoing ones.
        /// </summary>
        protected virtual ErrorCode VerifyLevelHasProperParentsAndChildren(WorkFlowDataSet.FlowLevelsRow levelRow,
            WorkFlowDataSet.FlowLinksRow[] parentLinkRows, WorkFlowDataSet.FlowLinksRow[] childLinkRows)
        {
            if (levelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
            {
                if (parentLinkRows.Length > 0)
                    return new ErrorCode(false, "The start level '" + levelRow.name + "' has a parent level.");
                else if (childLinkRows.Length == 0)
                    return new ErrorCode(false, "The start level '" + levelRow.name + "' does not link to anything.");
            }
            else if (levelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.End)
            {
                if (childLinkRows.Length > 0)
                    return new ErrorCode(false, "The completion level '" + levelRow.name + "' has children levels.");
                else if (parentLinkRows.Length == 0)
                    return new ErrorCode(false, "Nothing links to the completion level '" + levelRow.name + "'.");
            }
            else if (levelRow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Cancel)
            {
                if (childLinkRows.Length > 0)
                    return new ErrorCode(false, "The cancellation level '" + levelRow.name + "' has children levels.");
                if (parentLinkRows.Length > 0)
                    return new ErrorCode(false, "The cancellation level '" + levelRow.name + "' has parent levels.");
            }
            else
            {
                if (parentLinkRows.Length == 0)
                    return new ErrorCode(false, "No levels link to the level '" + levelRow.name + "'.  Before you can save something must link to it or you must delete it.");
                else if (childLinkRows.Length == 0)
                    return new ErrorCode(false, "The level '" + levelRow.name + "' does not link to any other levels.  Before you can save it must link to another level.");
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Subclass check run with an open connection before the level checks. The default adds no
        /// condition.
        /// </summary>
        protected virtual ErrorCode VerifyGroupSettingsForSave(WorkFlowDataSet.FlowGroupsRow flowGroupRow, LorreviaConnection connection, LorreviaProvider provider)
        {
            return new ErrorCode();
        }

        /// <summary>
        /// Per-level subclass check. The default adds no condition.
        /// </summary>
        protected virtual ErrorCode VerifySomeoneCanVerifyWorkFlowLevel(WorkFlowDataSet.FlowGroupsRow flowGroupRow, WorkFlowDataSet.FlowLevelsRow levelRow)
        {
            return new ErrorCode();
        }

        /// <summary>
        /// The minimum-amount check runs first, then the maximum-amount check. The first failure is
        /// returned.
        /// </summary>
        protected virtual ErrorCode VerifyLinkIsValid(WorkFlowDataSet.FlowLevelsRow levelRow, WorkFlowDataSet.FlowLinksRow[] parentLinkRows, WorkFlowDataSet.FlowLinksRow[] childLinkRows, WorkFlowDataSet.FlowLinksRow link)
        {
            ErrorCode errorCode = VerifyMinimumAmountLinkFilter(levelRow, parentLinkRows, childLinkRows, link);
            if (!errorCode.Success)
                return errorCode;

            errorCode = VerifyMaximumAmountLinkFilter(levelRow, parentLinkRows, childLinkRows, link);
            if (!errorCode.Success)
                return errorCode;

            return new ErrorCode();
        }

        /// <summary>
        /// When an outgoing link caps amounts at M, another live outgoing link must cover amounts
        /// above M. It qualifies if it starts at M, or has no minimum and either also stops at M or
        /// has no maximum. For example, with M = 1000, a sibling with minimum 1000 passes, while
        /// one with minimum 500 fails. In that case the message cites 1001. At least one incoming
        /// link must also have no minimum or a minimum of M or less.
        /// </summary>
        protected virtual ErrorCode VerifyMaximumAmountLinkFilter(WorkFlowDataSet.FlowLevelsRow levelRow, WorkFlowDataSet.FlowLinksRow[] parentLinkRows, WorkFlowDataSet.FlowLinksRow[] childLinkRows, WorkFlowDataSet.FlowLinksRow link)
        {
            if (link.GetProperty<short>("useMaxAmount") == 1)
            {
                bool paramOk = false;
                foreach (WorkFlowDataSet.FlowLinksRow slLink in childLinkRows)
                {
                    if (slLink.RowState != DataRowState.Deleted && slLink != link)
                    {
                        if ((slLink.GetProperty<short>("useMinAmount") == 1 && slLink.GetProperty<decimal>("minAmount") == link.GetProperty<decimal>("maxAmount")) ||
                            (slLink.GetProperty<short>("useMinAmount") == 0 &&
                            (slLink.GetProperty<short>("useMaxAmount") == 1 && slLink.GetProperty<decimal>("maxAmount") == link.GetProperty<decimal>("maxAmount") ||
                            slLink.GetProperty<short>("useMaxAmount") == 0)))
                        {
                            paramOk = true;
                            break;
                        }
                    }
                }
                if (!paramOk)
                    return new ErrorCode(false, "The level '" + levelRow.name + "' has a link for amounts less than " + link.GetProperty<decimal>("maxAmount").ToString("n2") + " but no link for when the value is greater than that (eg, no link is valid for an amount of " + (link.GetProperty<decimal>("maxAmount") + 1m).ToString() + ").");

                if (parentLinkRows.Length > 0)
                {
                    paramOk = false;
                    foreach (WorkFlowDataSet.FlowLinksRow slLink in parentLinkRows)
                    {
                        if (slLink.RowState != DataRowState.Deleted)
                        {
                            if (slLink.GetProperty<short>("useMinAmount") == 0 || slLink.GetProperty<decimal>("minAmount") <= link.GetProperty<decimal>("maxAmount"))
                            {
                                paramOk = true;
                                break;
                            }
                        }
                    }
                    if (!paramOk)
                        return new ErrorCode(false, "The level '" + levelRow.name + "' has a link for amounts less than " + link.GetProperty<decimal>("maxAmount").ToString("n2") + " but no link into '" + levelRow.name + "' is valid for that amount.");
                }
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Mirror of the maximum check. When an outgoing link starts at M, another live outgoing
        /// link must cover amounts below M: ending at M, or having no maximum and either also
        /// starting at M or having no minimum. For example, with M = 500, a sibling with maximum
        /// 500 passes. Some incoming link must also have no maximum or a maximum of at least M.
        /// </summary>
        protected virtual ErrorCode VerifyMinimumAmountLinkFilter(WorkFlowDataSet.FlowLevelsRow levelRow, WorkFlowDataSet.FlowLinksRow[] parentLinkRows, WorkFlowDataSet.FlowLinksRow[] childLinkRows, WorkFlowDataSet.FlowLinksRow link)
        {
            if (link.GetProperty<short>("useMinAmount") == 1)
            {
                bool paramOk = false;
                foreach (WorkFlowDataSet.FlowLinksRow slLink in childLinkRows)
                {
                    if (slLink.RowState != DataRowState.Deleted && slLink != link)
                    {
                        if ((slLink.GetProperty<short>("useMaxAmount") == 1 && slLink.GetProperty<decimal>("maxAmount") == link.GetProperty<decimal>("minAmount")) ||
                            (slLink.GetProperty<short>("useMaxAmount") == 0 &&
                            (slLink.GetProperty<short>("useMinAmount") == 1 && slLink.GetProperty<decimal>("minAmount") == link.GetProperty<decimal>("minAmount") ||
                            slLink.GetProperty<short>("useMinAmount") == 0)))
                        {
                            paramOk = true;
                            break;
                        }
                    }
                }
                if (!paramOk)
                    return new ErrorCode(false, "The level '" + levelRow.name + "' has a link for amounts more than " + link.GetProperty<decimal>("minAmount").ToString("n2") + " but no link for when the value is less than that (eg, no link is valid for an amount of " + (link.GetProperty<decimal>("minAmount") - 1m).ToString() + ").");

                if (parentLinkRows.Length > 0)
                {
                    paramOk = false;
                    foreach (WorkFlowDataSet.FlowLinksRow slLink in parentLinkRows)
                    {
                        if (slLink.RowState != DataRowState.Deleted)
                        {
                            if (slLink.GetProperty<short>("useMaxAmount") == 0 || slLink.GetProperty<decimal>("maxAmount") >= link.GetProperty<decimal>("minAmount"))
                            {
                                paramOk = true;
                                break;
                            }
                        }
                    }
                    if (!paramOk)
                        return new ErrorCode(false, "The level '" + levelRow.name + "' has a link for amounts more than " + link.GetProperty<decimal>("minAmount").ToString("n2") + " but no link into '" + levelRow.name + "' is valid for that amount.");
                }
            }

            return new ErrorCode();
        }

        /// <summary>
        /// Selects the first live Start level of the selected group, or sets CurrentNode to null if
        /// there is none. It does nothing when no group is selected.
        /// </summary>
        public void SelectStartNode()
        {
            if(approvalControl.SelectedGroup == null)
                return;

            long? currentNode = null;
            WorkFlowDataSet.FlowLevelsRow[] levels = approvalControl.SelectedGroup.GetFlowLevelsRows();
            foreach (WorkFlowDataSet.FlowLevelsRow level in levels)
            {
                if (level.RowState != DataRowState.Deleted && level.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
                {
                    currentNode = level.id;
                    break;
                }
            }
            approvalControl.CurrentNode = (long?)currentNode;
        }

        #region Events
        /// <summary>
        /// Returns early when the value did not change. Otherwise it also does nothing, and it
        /// never cancels the commit.
        /// </summary>
        void FlowLevelSetupForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
            {
                return;
            }
        }

        /// <summary>
        /// Runs only for a real node after OnLoad has bound BindingSourceLevel. It moves the
        /// binding to the level with that id, makes that row the selected level, and refreshes the
        /// defaults and filters.
        /// </summary>
        void approvalControl_CurrentNodeChanged(long? currentNode)
        {
            if(currentNode.HasValue && BindingSourceLevel.DataSource != null)
            {
                BindingSourceLevel.Position = BindingSourceLevel.Find("id", currentNode.Value);
                if (BindingSourceLevel.Current != null)
                {
                    DataRowView rv = (DataRowView)BindingSourceLevel.Current;
                    WorkFlowDataSet.FlowLevelsRow row = (WorkFlowDataSet.FlowLevelsRow)rv.Row;
                    approvalControl.SelectedWorkFlow = row;
                }
                UpdateBindingSourceFilters();
            }
        }

        /// <summary>
        /// A cleared selection or a link found in FlowLinks refreshes the filters. A link id with
        /// no row returns without refreshing.
        /// </summary>
        void approvalControl_CurrentLinkChanged(long? currentLink)
        {
            if(currentLink.HasValue)
            {
                WorkFlowDataSet.FlowLinksRow row = DataSet.FlowLinks.FindByid(currentLink.Value);
                if (row == null)
                    return;

                UpdateBindingSourceFilters();
                return;
            }

            UpdateBindingSourceFilters();
        }
        
        /// <summary>
        /// The click and menu handlers return false for every event and add no behaviour of their
        /// own.
        /// </summary>
        bool approvalControl_NodeClicked(NodeEventArgs e)
        {
            return false;
        }

        bool approvalControl_LinkClicked(LinkEventArgs e)
        {
            return false;
        }

        bool approvalControl_NodeMenuClicked(ToolStripItem tsi)
        {
            return false;
        }

        bool approvalControl_DiagramMenuClicked(ToolStripItem tsi)
        {
            return false;
        }

        bool approvalControl_LinkMenuClicked(ToolStripItem tsi)
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Routes to the virtual hook, so subclasses supply the dialog.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            ShowAdvancedGroupSettingsForm();
        }

        /// <summary>
        /// Routes to the virtual print hook, which the base leaves empty.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintWorkFlowReport();
        }
    }

}
