/*
 * Gives the bottom panel of the work flow setup screen its behavior: it shows and edits the
 * selected level's name, flags, outgoing links and approving users, reading everything through the
 * owning setup form's binding sources and data set. The constructor wires both grids in virtual
 * mode, so gridLinks gets and stores cell values through the CellValueNeeded and CellValuePushed
 * handlers instead of plain binding. Edits are checked in the CommitControlData handler, which
 * then refreshes the diagram on approvalControl. The setup form is expected to call SetupBindings
 * once, then UpdateBindingSourceFilters whenever the selected group or level changes, and
 * SetReadOnly to lock or unlock editing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Interfaces;
using MelveTor.Tools;
using MelveTor.WorkFlow;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Base class for the bottom panel of the work flow setup screens,
    /// contains controls that display and allow editing of the selected level, its users and its links.
    /// </summary>
    public partial class WorkFlowSetupFormBottomControlBase : Controls.Base.BRALANORUserControl
    {
        /// <summary>
        /// Runs only InitializeComponent and leaves setupForm and approvalControl null, so the
        /// properties and handlers below cannot be used on an instance built this way.
        /// </summary>
        private WorkFlowSetupFormBottomControlBase() : base()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// These binding sources belong to the owning setup form, so the level, link and group
        /// positions are shared with the rest of the setup screen.
        /// </summary>
        public BindingSource BindingSourceLevel { get { return this.setupForm.BindingSourceLevel; } }
        public BindingSource BindingSourceLink { get { return this.setupForm.BindingSourceLink; } }
        public BindingSource BindingSourceGroup { get { return this.setupForm.BindingSourceGroup; } }

        /// <summary>
        /// Both members read setupForm, which only the public constructor sets.
        /// </summary>
        protected IPersistentView PeristantView { get { return this.setupForm; } }
        protected WorkFlowDataSet DataSet { get { return this.setupForm.DataSet; } }
        #endregion

        /// <summary>
        /// Constructor for the bottom control of a work flow setup form
        /// </summary>
        /// <param name="setupForm">The WorkFlowSetupForm instance that this control belongs to</param>
        /// <param name="approvalControl">The work flow control the diagram is attached to</param>
        public WorkFlowSetupFormBottomControlBase(WorkFlowSetupFormBase setupForm, WorkFlowControlBase approvalControl)
            : base()
        {
            // The designer controls must exist before the lines below attach handlers and change
            // column settings.
            InitializeComponent();

            this.setupForm = setupForm;
            this.approvalControl = approvalControl;

            #region Setup BDataGridViewEdit

            // Setup the bdatagridviewedit
            this.gridLinks.VirtualMode = true;
            // Overrides the designer's false so link rows show a delete button; deletion itself
            // goes through gridLinks_DeletingRow.
            this.gridLinks.ShowDeleteRowButton = true;
            this.gridLinks.DeletingRow += new LanbeLia.Controls.Internal.DeletingRow(this.gridLinks_DeletingRow);
            this.gridLinks.CellPainting += new DataGridViewCellPaintingEventHandler(this.gridLinks_CellPainting);
            this.gridLinks.CellValueNeeded += new DataGridViewCellValueEventHandler(this.gridLinks_CellValueNeeded);
            this.gridLinks.CellValuePushed += new DataGridViewCellValueEventHandler(this.gridLinks_CellValuePushed);

            foreach (DataGridViewColumn column in this.gridLinks.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // All three check box columns share one handler, which uses the column name it is
            // given to choose the data column to write.
            this.overBudget.ValidateCheckChanging += new ValidateCheckChangingEventHandler(gridLinks_ValidateCheckChanging);
            this.useMinAmount.ValidateCheckChanging += new ValidateCheckChangingEventHandler(gridLinks_ValidateCheckChanging);
            this.useMaxAmount.ValidateCheckChanging += new ValidateCheckChangingEventHandler(gridLinks_ValidateCheckChanging);
            this.advancedColumn.MouseClick +=new Controls.Common.MouseClick(advancedColumn_MouseClick);

            // gridLevelUsers setup
            this.gridLevelUsers.NewRowTextOverrideString = "<Add New Row>";
            // Only the department column is supplied by a handler; the user name column is filled
            // by the lookup handlers wired below.
            this.gridLevelUsers.CellValueNeeded += new DataGridViewCellValueEventHandler(this.gridLevelUsers_CellValueNeeded);
            this.gridLevelUsers.VirtualMode = true;

            // The lookup searches the "Users" table and returns its userName field; the column's
            // designer values for both settings are null.
            DataGridViewBLookupTextBoxColumn userColumn = (DataGridViewBLookupTextBoxColumn)this.gridLevelUsers.Columns["userName"];
            userColumn.ResultField = "userName";
            userColumn.TableName = "Users";
            // RecordLoaded and RecordCleared replace any handler already set, while
            // Delegate.Combine adds the duplicate check and keeps validators already attached to
            // the column.
            userColumn.RecordLoaded = new RecordLoadedEventHandler(userColumn_RecordLoaded);
            userColumn.ValidateRecordLoaded = (ValidateRecordLoadedEventHandler)Delegate.Combine(userColumn.ValidateRecordLoaded, new ValidateRecordLoadedEventHandler (ValidateUserRecordLoaded));

            userColumn.RecordCleared = new EventHandler(userColumn_RecordCleared);

            foreach (DataGridViewColumn column in this.gridLevelUsers.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            #endregion

            #region Setup Control Committing

            // Every committed edit on this control passes through one handler, so the checks for
            // all the controls live in one place.
            this.CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(WorkFlowSetupFormBottomControlBase_CommitControlData);

            #endregion
        }

        /// <summary>
        /// Runs when a control commits its value, and setting e.Cancel rejects it. The label and
        /// the distribution check box get their own rules, an editing control in gridLinks gets a
        /// min and max check, and every other control falls through to the diagram refresh at the
        /// end.
        /// </summary>
        private void WorkFlowSetupFormBottomControlBase_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            // An unchanged value returns before any check, so the diagram is not redrawn for it.
            if (ControlManager.GetValue(control).AreEqual(previousValue))
            {
                return;
            }
            if (control == this.tbNodeLabel)
            {
                // A level name must be non-empty and unique among the levels of the selected
                // group, with the selected level left out so keeping its own name is allowed.
                string newLabel = this.tbNodeLabel.Text;

                if (string.IsNullOrEmpty(newLabel))
                {
                    e.Cancel = true;
                    LanbeLia.UserInterface.BalloonTip.Show(this.tbNodeLabel, "Error", "You must enter a name for this approval level.");
                    return;
                }
                else
                {
                    MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow[] rows = this.approvalControl.SelectedGroup.GetFlowLevelsRows();
                    foreach (var row in rows)
                    {
                        if (row != this.approvalControl.SelectedWorkFlow && row.name == newLabel)
                        {
                            e.Cancel = true;
                            LanbeLia.UserInterface.BalloonTip.Show(this.tbNodeLabel, "Error", "The name '" + newLabel + "' is already used in this group.");
                            // The first clash is enough to reject the name, so the loop stops
                            // there.
                            break;
                        }
                    }
                }
                // The label branch rebuilds the whole diagram and returns, so it skips the single
                // node update below.
                this.approvalControl.GenerateDiagramFromDataSet(this.DataSet);
                return;
            }
            else if (control == this.ckDistributionApproval && this.ckDistributionApproval.Checked)
            {
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow[] rows = this.approvalControl.SelectedGroup.GetFlowLevelsRows();
                foreach (var row in rows)
                {
                    if (row != this.approvalControl.SelectedWorkFlow && row.GetProperty<short>("requiresDistributionApproval") == (short)1)
                    {
                        LanbeLia.UserInterface.BalloonTip.Show(this.ckDistributionApproval, "Error", "The level '" + row.name + "' is already set to use distribution approvals and only one level per group can be set to use distribution approvals");
                        // Clears the flag on the selected level's row as well as cancelling, so
                        // the row does not keep the rejected value.
                        this.approvalControl.SelectedWorkFlow.SetProperty("requiresDistributionApproval", 0);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else if (control is System.Windows.Forms.IDataGridViewEditingControl)
            {
                System.Windows.Forms.IDataGridViewEditingControl datagridviewControl = control as System.Windows.Forms.IDataGridViewEditingControl;
                LanbeLia.Controls.Common.BDataGridViewEdit datagridview = (BDataGridViewEdit)datagridviewControl.EditingControlDataGridView;
                if (datagridview != null && datagridview.CurrentCell != null)
                {
                    if (datagridview == gridLinks)
                    {
                        WorkFlowDataSet.FlowLinksRow row = (WorkFlowDataSet.FlowLinksRow)datagridview.DataRowFromGridIndex(datagridviewControl.EditingControlRowIndex);
                        if (row != null)
                        {
                            // Column names are compared lower-cased. For example, with
                            // useMinAmount = 1 and minAmount = 100, entering 50 as the max amount
                            // cancels the commit.
                            if (datagridview.Columns[datagridview.CurrentCell.ColumnIndex].DataPropertyName.ToLower() == "maxAmount".ToLower())
                            {
                                decimal number = ControlManager.GetValue(control).ToType<decimal>();
                                if (row.GetProperty<short>("useMinAmount") == 1 && number < row.GetProperty<decimal>("minAmount"))
                                {
                                    e.Cancel = true;
                                    LanbeLia.UserInterface.BalloonTip.Show(control, "Error", "Max amount must be greater than the min amount.");
                                    return;
                                }
                            }
                            // Mirrors the max check: with useMaxAmount = 1 and maxAmount = 500, a
                            // min amount of 600 is rejected. Equal amounts pass both checks.
                            if (datagridview.Columns[datagridview.CurrentCell.ColumnIndex].DataPropertyName.ToLower() == "minAmount".ToLower())
                            {
                                decimal number = ControlManager.GetValue(control).ToType<decimal>();
                                if (row.GetProperty<short>("useMaxAmount") == 1  && number > row.GetProperty<decimal>("maxAmount"))
                                {
                                    e.Cancel = true;
                                    LanbeLia.UserInterface.BalloonTip.Show(control, "Error", "Min amount must be less than the max amount.");
                                    return;
                                }
                            }
                        }
                    }

                }
            }
            // After an accepted edit, the node of the current level is redrawn from its row, and
            // link tooltips and colors are recomputed from the data.
            if (this.BindingSourceLevel.Current != null)
            {
                DataRowView selectedRow = (DataRowView)this.BindingSourceLevel.Current;
                WorkFlowDataSet.FlowLevelsRow typedRow = (WorkFlowDataSet.FlowLevelsRow)selectedRow.Row;
                this.approvalControl.UpdateNodeFromDataRow(typedRow);
            }
            this.approvalControl.SetLinkTooltips();
            this.approvalControl.ResetDiagramColors();
        }

        /// <summary>
        /// Sets all of the controls on the form to read only or editable
        /// </summary>
        /// <param name="readOnly">true to make the controls read only</param>
        public virtual void SetReadOnly(bool readOnly)
        {
            // Unlocking does not always unlock the user grid: a live Start level keeps it
            // read-only.
            if (!readOnly)
            {
                // RowState is tested before nodeCategory because reading a column of a deleted or
                // detached row throws in ADO.NET.
                if (this.approvalControl.SelectedWorkFlow != null && this.approvalControl.SelectedWorkFlow.RowState != DataRowState.Deleted && this.approvalControl.SelectedWorkFlow.RowState != DataRowState.Detached
                    && this.approvalControl.SelectedWorkFlow.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
                {
                    this.gridLevelUsers.ReadOnly = true;
                }
                else
                {
                    this.gridLevelUsers.ReadOnly = readOnly;
                }
            }
            else
            {
                this.gridLevelUsers.ReadOnly = readOnly;

            }
            this.gridLinks.ReadOnly = readOnly;
            this.tbNodeLabel.ReadOnly = readOnly;

            // Delete buttons follow the readOnly flag directly, even when the user grid stays
            // locked for a Start level.
            this.gridLevelUsers.ShowDeleteRowButton = !readOnly;
            this.gridLinks.ShowDeleteRowButton = !readOnly;
            // Both check boxes also follow the user grid, so a Start level leaves them disabled
            // even when the form is editable.
            this.ckDistributionApproval.Enabled = !readOnly && !this.gridLevelUsers.ReadOnly;
            this.ckDontSendEmailsToLevel.Enabled = !readOnly && !this.gridLevelUsers.ReadOnly;
        }

        /// <summary>
        /// Resolves the clicked grid row to its link row and lets the setup form open the advanced
        /// link settings for it.
        /// </summary>
        private void advancedColumn_MouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow linkRow = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
            if (linkRow == null)
            {
                BMessageBox.ShowError("Error: Could not load selected link row!");
                return;
            }
            this.setupForm.ShowAdvancedFlowLinkSettingsForm(linkRow);
        }

        /// <summary>
        /// Stores a check box change on the link row right away instead of waiting for a cell
        /// commit. A bool is turned into 1 or 0 because the row keeps these flags as numbers.
        /// </summary>
        private void gridLinks_ValidateCheckChanging(string columnName, object proposedValue, int gridRowIndex, ref bool cancel)
        {
            MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(gridRowIndex);
            if (proposedValue is bool)
            {
                if ((bool)proposedValue)
                    proposedValue = 1;
                else
                    proposedValue = 0;
            }
            if (row != null)
            {
                // Turning a filter off also resets its amount. For example, unchecking
                // useMaxAmount sets maxAmount to 0 before useMaxAmount is set to 0.
                if (proposedValue.ToType<short>() == 0)
                {
                    if (columnName.ToLower() ==  "useMaxAmount".ToLower())
                    {
                        row.SetProperty("maxAmount", 0);
                    }
                    else if (columnName.ToLower() == "useMinAmount".ToLower())
                    {
                        row.SetProperty("minAmount", 0);
                    }
                }
                // The grid column name is used as the data column name, so the two must match.
                row.SetProperty(columnName, proposedValue);
            }
            this.approvalControl.SetLinkTooltips();
            this.approvalControl.ResetDiagramColors();
            // The repaint runs gridLinks_CellPainting again, which locks or unlocks the amount
            // cell that goes with the flag just changed.
            this.gridLinks.Invalidate();
        }

        private void gridLinks_DeletingRow(int dataRowIndex, int gridRowIndex, ref bool handled, ref bool supressconfirmation, ref bool cancel)
        {
            // Sets handled even when the row cannot be found, and the removal goes through
            // approvalControl.DeleteLink by link id.
            handled = true;
            MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(gridRowIndex);
            if (row == null)
            {
                return;
            }
            this.approvalControl.DeleteLink(row.id);
        }

        /// <summary>
        /// Sets each link cell's read-only state while it is painted, so an amount cell can only be
        /// edited while its matching filter flag is 1.
        /// </summary>
        private void gridLinks_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Skips header cells (index -1), the new-row placeholder and every cell while the
            // whole grid is read-only.
            if (e.RowIndex < 0 || e.RowIndex >= this.gridLinks.NewRowIndex || this.gridLinks.ReadOnly)
            {
                return;
            }
            MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
            if (row == null)
            {
                return;
            }
            bool currentState = this.gridLinks.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly;
            // Any column other than the two amounts gets the target false, which makes its cell
            // editable.
            bool targetState = false;
            if(e.ColumnIndex == this.gridLinks.Columns["maxAmount"].Index)
            {
                // Example: with useMaxAmount = 0 the maxAmount cell becomes read-only, and it
                // unlocks when the flag becomes 1.
                if(row.GetProperty<short>("useMaxAmount") == 1)
                {
                    targetState = false;
                }
                else
                {
                    targetState = true;
                }
            }
            if (e.ColumnIndex == this.gridLinks.Columns["minAmount"].Index)
            {
                if (row.GetProperty<short>("useMinAmount") == 1)
                {
                    targetState = false;
                }
                else
                {
                    targetState = true;
                }
            }
            // ReadOnly is written and the cell invalidated only when the state differs, so a cell
            // that is already right is not marked for repaint again.
            if (currentState != targetState)
            {
                this.gridLinks.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = targetState;
                this.gridLinks.InvalidateCell(e.ColumnIndex, e.RowIndex);
            }

        }

        /// <summary>
        /// In virtual mode this is where an edited cell value goes back to the data, on the link
        /// row behind that grid row.
        /// </summary>
        private void gridLinks_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.gridLinks.NewRowIndex)
            {
                return;
            }
            // The link column shows the child level's name, so editing it renames that child level
            // and redraws its node.
            if (e.ColumnIndex == this.gridLinks.Columns["linkToLevel"].Index)
            {
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow parentRow = this.DataSet.FlowLevels.FindByid(row.parentFlowID);
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow childRow = this.DataSet.FlowLevels.FindByid(row.childFlowID);
                childRow.name = e.Value.GetString();
                this.approvalControl.UpdateNodeFromDataRow(childRow);
                return;
            }
            else
            {
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                // Check box values arrive as bool and are stored as 1 or 0. Other columns are
                // written to the data column that has the grid column's name.
                object value = e.Value;
                if (value is bool)
                {
                    if ((bool)value)
                        value = 1;
                    else
                        value = 0;
                }
                row.SetProperty(this.gridLinks.Columns[e.ColumnIndex].Name, value);
            }
        }

        /// <summary>
        /// Virtual mode asks for each cell's value here and does not cache it, so the grid always
        /// shows the current values in the data set.
        /// </summary>
        private void gridLinks_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.gridLinks.NewRowIndex)
            {
                return;
            }

            if (e.ColumnIndex == this.gridLinks.Columns["linkToLevel"].Index)
            {
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow parentRow = this.DataSet.FlowLevels.FindByid(row.parentFlowID);
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow childRow = this.DataSet.FlowLevels.FindByid(row.childFlowID);

                string parentName = "";
                string childName = "";
                // Only childName becomes the cell value. Either name stays empty when its level
                // row is not found.
                if (childRow != null)
                {
                    childName = childRow.name;
                }
                if (parentRow != null)
                {
                    parentName = parentRow.name;
                }
                e.Value = childName;
                return;
            }
            else if (e.ColumnIndex == this.advancedColumn.Index)
            {
                // The advanced column shows "*Adv" when HasAdvancedSettings finds an option set on
                // the link, and "Adv" when it does not.
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                bool hasAdvanced = this.HasAdvancedSettings(row);
                if (hasAdvanced)
                {
                    e.Value = "*Adv";
                    return;
                }
                else
                {
                    e.Value = "Adv";
                    return;
                }
            }
            else
            {
                MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow row = (MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow)this.gridLinks.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                // The value's type follows the column type: check box columns get a short flag,
                // number columns a decimal and other columns a string, each read from the data
                // column with the grid column's name.
                if (this.gridLinks.Columns[e.ColumnIndex] is DataGridViewBCheckBoxColumn)
                {
                    e.Value = row.GetProperty<short>(this.gridLinks.Columns[e.ColumnIndex].Name);
                }
                else if (this.gridLinks.Columns[e.ColumnIndex] is DataGridViewBNumberBoxColumn)
                {
                    e.Value = row.GetProperty<decimal>(this.gridLinks.Columns[e.ColumnIndex].Name);
                }
                else
                {
                    e.Value = row.GetProperty<string>(this.gridLinks.Columns[e.ColumnIndex].Name);
                }
            }
        }

        /// <summary>
        /// Rejects a looked-up user who is already listed for the selected level in the selected
        /// group.
        /// </summary>
        public bool ValidateUserRecordLoaded(object sender, DataRow record)
        {
            var userName = record["userName"].ToType<string>();
            // Builds a DataTable filter. For example, user x in group 5 and level 12, while
            // editing row 30, gives: userName = 'x' AND flowGroupID = 5 AND flowLevelID = 12 AND
            // id <> 30.
            var sqlWhere = "userName = '" + userName.Escape() + "' AND flowGroupID = " + this.approvalControl.SelectedGroup.id;
            if (this.approvalControl.SelectedWorkFlow != null)
            {
                sqlWhere += " AND flowLevelID = " + this.approvalControl.SelectedWorkFlow.id;
            }
            var gridControl = sender as System.Windows.Forms.IDataGridViewEditingControl;
            var currentRow = this.gridLevelUsers.DataRowFromGridIndex(gridControl.EditingControlRowIndex);
            // The edited row itself is excluded from the count, so choosing the same user again on
            // that row is not a duplicate.
            if (currentRow != null && currentRow is WorkFlowDataSet.FlowUsersRow)
            {
                sqlWhere += " AND id <> " + ((WorkFlowDataSet.FlowUsersRow)currentRow).id;
            }
            int count = this.DataSet.FlowUsers.Compute("Count( userName )", sqlWhere).ToType<int>();
            if (count > 0)
            {
                if (this.gridLevelUsers.CurrentCell != null)
                {
                    // The error balloon is shown on column 0 of the current row, the user name
                    // column.
                    this.gridLevelUsers.ShowGridErrorBalloon(this.gridLevelUsers.CurrentCell.RowIndex, 0, "The user '" + userName + "' is already in use for this level.");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the chosen user's name and id onto the FlowUsersRow being edited, and ignores
        /// rows of any other type or rows not found.
        /// </summary>
        public void userColumn_RecordLoaded(object sender, DataRow record)
        {
            var controlEditing = sender as System.Windows.Forms.IDataGridViewEditingControl;
            var editingRow = this.gridLevelUsers.DataRowFromGridIndex(controlEditing.EditingControlRowIndex);
            if (editingRow == null || !(editingRow is WorkFlowDataSet.FlowUsersRow))
            {
                return;
            }
            var name = record["userName"].GetString();
            var id = record["id"].ToType<long>();
            ((WorkFlowDataSet.FlowUsersRow)editingRow).userName = name;
            ((WorkFlowDataSet.FlowUsersRow)editingRow).userID = id;
        }

        /// <summary>
        /// When the lookup is cleared, userID becomes -1 and userName an empty string.
        /// </summary>
        private void userColumn_RecordCleared(object sender, EventArgs e)
        {
            if (!(sender is System.Windows.Forms.IDataGridViewEditingControl))
            {
                return;
            }
            var controlEditing = sender as System.Windows.Forms.IDataGridViewEditingControl;
            var editingRow = this.gridLevelUsers.DataRowFromGridIndex(controlEditing.EditingControlRowIndex);
            if (editingRow == null || !(editingRow is WorkFlowDataSet.FlowUsersRow))
            {
                return;
            }
            ((WorkFlowDataSet.FlowUsersRow)editingRow).userName = string.Empty;
            ((WorkFlowDataSet.FlowUsersRow)editingRow).userID = -1;
        }

        /// <summary>
        /// Builds the department summary for a user row from FlowDepartments rows with isForGroup =
        /// 0 for that user.
        /// </summary>
        private void gridLevelUsers_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= this.gridLevelUsers.NewRowIndex)
            {
                return;
            }
            if (e.ColumnIndex == this.department.Index)
            {
                WorkFlowDataSet.FlowUsersRow row = (WorkFlowDataSet.FlowUsersRow)this.gridLevelUsers.DataRowFromGridIndex(e.RowIndex);
                if (row == null)
                {
                    return;
                }
                WorkFlowDataSet ds = row.Table.DataSet as WorkFlowDataSet;
                var depts = ds.FlowDepartments.Select("flowUserID = " + row.id + " and isForGroup = 0") as WorkFlowDataSet.FlowDepartmentsRow[];
                // With allDepartments = 1, no matching rows or a null result from the array cast,
                // the cell shows "All Departments". One row shows that department's name, and two
                // or more rows show "Multiple".
                if (row.allDepartments == 1 || depts == null || depts.Length == 0)
                {
                    e.Value = "All Departments";
                }
                else if (depts.Length == 1)
                {
                    e.Value = depts[0].department;
                }
                else
                {
                    e.Value = "Multiple";
                }
            }
        }

        #region Virtual Methods

        /// <summary>
        /// Decides whether the advanced column shows "*Adv". Subclasses can override it to count
        /// more link settings.
        /// </summary>
        protected virtual bool HasAdvancedSettings(MelveTor.WorkFlow.WorkFlowDataSet.FlowLinksRow linkRow)
        {
            return linkRow.GetProperty<short>("useUserField") == 1 || linkRow.GetProperty<short>("inventoryOrdersOnly") == 1;
        }

        /// <summary>
        /// A missing level or a Start level has no editable user list.
        /// </summary>
        protected virtual bool ShouldMakeNodeUserListReadOnly(MelveTor.WorkFlow.WorkFlowDataSet.FlowLevelsRow flowLevel)
        {
            if (flowLevel == null || flowLevel.nodeCategory == (int)MelveTor.WorkFlow.WorkFlowTools.NodeCategory.Start)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Points both grids at the selected group and level and then sets which controls may be
        /// edited. With no selected level, the users and links of the whole group are shown.
        /// </summary>
        public void UpdateBindingSourceFilters()
        {
            string newSQLFilter = "flowGroupID = " + this.approvalControl.SelectedGroup.id;
            string linkFilter = "flowGroupID = " + this.approvalControl.SelectedGroup.id;

            if (this.approvalControl.SelectedWorkFlow != null)
            {
                newSQLFilter += " AND flowLevelID = " + this.approvalControl.SelectedWorkFlow.id;
                // New user rows added in the grid take the selected level's id through this column
                // default.
                this.DataSet.FlowUsers.flowLevelIDColumn.DefaultValue = this.approvalControl.SelectedWorkFlow.id;
                linkFilter += " AND parentFlowID = " + this.approvalControl.SelectedWorkFlow.id;
            }
            // The filter is assigned only when it has changed, because assigning it makes the
            // binding source rebuild its list.
            if (this.gridLevelUsers.BindingSource.Filter != newSQLFilter)
            {
                this.gridLevelUsers.BindingSource.Filter = newSQLFilter;
            }

            if (this.gridLinks.BindingSource.Filter != linkFilter)
            {
                this.gridLinks.BindingSource.Filter = linkFilter;
            }

            if (ShouldMakeNodeUserListReadOnly(this.approvalControl.SelectedWorkFlow))
            {
                this.gridLevelUsers.ReadOnly = true;
            }
            else if (!this.gridLinks.ReadOnly)
            {
                this.gridLevelUsers.ReadOnly = false;
            }

            // The distribution check box also needs to be visible before it can be enabled.
            this.ckDistributionApproval.Enabled = !this.gridLevelUsers.ReadOnly && this.ckDistributionApproval.Visible;
            this.ckDontSendEmailsToLevel.Enabled = !this.gridLevelUsers.ReadOnly;

            if (this.approvalControl.SelectedWorkFlow != null)
            {
                // The setup form decides from the level's node type and category whether the
                // advanced column appears.
                this.advancedColumn.Visible = this.setupForm.ShowAdvancedButtonForNode(this.approvalControl.SelectedWorkFlow.nodeType, this.approvalControl.SelectedWorkFlow.nodeCategory);
            }
        }

        /// <summary>
        /// The label and the email check box bind to the current level, and the two grids bind to
        /// the FlowUsers and FlowLinks tables of the shared data set.
        /// </summary>
        internal void SetupBindings()
        {
            ControlTools.AddDBLink(this.tbNodeLabel, "name", this.BindingSourceLevel);
            ControlTools.AddDBLink(this.ckDontSendEmailsToLevel, "dontSendEmailsToLevel", this.BindingSourceLevel);

            this.gridLevelUsers.UpdateDataBindings(this.DataSet.FlowUsers);
            this.gridLinks.UpdateDataBindings(this.DataSet.FlowLinks);
        }


    }
}
