/*
 * Shows the records waiting for the current user's workflow action in a virtual-mode grid and lets
 * the user approve, deny, view, print or inspect them, one at a time or in bulk. Loading runs on a
 * progress dialog's background worker. The worker fetches the records, adds display-only columns
 * and fills the level-name and attachment-count caches that the grid's CellValueNeeded handler
 * reads. Single-row actions go through ApproveRecord or DenyRecord, while the bulk buttons hand a
 * row list to background workers that change levels inside one transaction and report one combined
 * ErrorCode. After each level change, UpdateOrRemoveRowAfterLevelChange either drops the row or
 * refreshes its level columns. WorkFlowTools keeps per-row requirement state, so each permission
 * question is preceded by SetRequirementsBasedOnRow for the row concerned.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using BRALANORDialog = LanbeLia.Dialog;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
using BRALANORSettings = LanbeLia.Settings;
using MelveTor.WorkFlow;
using LanbeLia.Controls.Common;
using System.Reflection;
using LanbeLia.Tools;
using System.ComponentModel;
using BRALANORSecurity = MelveTor.Security;
using BRALANORData = MelveTor.Data;
using BRALANORReporting = MelveTor.Reporting;
using System.Threading;
using System.IO;
using MelveTor.Data;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.ProgramLinking;
using LanbeLia.Settings;
using System.Drawing;
using MelveTor.Reporting.DataSets;
using MelveTor.Data.Auditing;
using System.Transactions;
using MelveTor.Tools.Email;
using MelveTor.Reporting;
using MelveTor.Licensing;

namespace LanbeLia.WorkFlow
{
    /// <summary>
    /// Base dialog. A subclass supplies the WorkFlowTools instance and the record-specific hooks,
    /// because the base versions return null, empty or false. After the dialog closes, callers read
    /// JumpToRecord and JumpToRecordRow to learn whether the user chose to open a record.
    /// </summary>
    public class WorkFlowMassApprovalForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        #region " Globals "
        /// <summary>
        /// Holds the loaded records. The table named by GetRecordTableName is what the grid binds
        /// to, and it is where rows are found or removed after a level change.
        /// </summary>
        private DataSet _DataSet = new DataSet();
        /// <summary>
        /// Set together with _JumpToRecordRow only by columnRecordIdentifier_MouseClick, just
        /// before the form closes.
        /// </summary>
        private bool _JumpToRecord;
        private DataRow _JumpToRecordRow;
        /// <summary>
        /// Shared by the UI thread and the background workers. Many of its calls answer for the row
        /// last passed to SetRequirementsBasedOnRow, so every check here is preceded by that call
        /// for the row concerned.
        /// </summary>
        public WorkFlowTools WorkFlowTools { get; set; }
        /// <summary>
        /// The setter ignores assignment of the same instance. LoadDataAsync writes the backing
        /// field directly instead of going through this property.
        /// </summary>
        public DataSet DataSet
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet == value) return;
                _DataSet = value;
            }
        }
        /// <summary>
        /// Set by the bulk approve and deny handlers to the progress dialog they are running.
        /// Nothing in this class reads it afterwards.
        /// </summary>
        protected BRALANORDialog.Common.ProgressDialog progressDialog;
        /// <summary>
        /// Attachment count per record id, filled once by worker_DoWork. Keys are boxed long
        /// values, so a lookup matches only when given a long. Null means the counts have not been
        /// loaded; once set, the dictionary is not reloaded by later loads.
        /// </summary>
        protected Dictionary<object, int> attachmentCountDict;
        /// <summary>
        /// Maps a record's id to the name of its current approval level. The grid's approvalLevel
        /// column reads it, and ApproveRecord updates it when a row moves to a known level.
        /// </summary>
        protected Dictionary<object, string> dictCurrentApprovalLevels;
        /// <summary>
        /// Maps a flow level id to its name, built from WorkFlowTools.DataSet.FlowLevels. Level ids
        /// that records reference but that table lacks are added with an empty name.
        /// </summary>
        protected Dictionary<long, string> dictApprovalLevelnames = new Dictionary<long, string>();
        /// <summary>
        /// Read-only views of the jump request, so only this form can set them.
        /// </summary>
        public bool JumpToRecord { get { return _JumpToRecord; } }
        public DataRow JumpToRecordRow { get { return _JumpToRecordRow; } }

        #endregion
        #region " Security "

        /// <summary>
        /// True for an enterprise administrator or for a user with Change access to the workflow's
        /// application type. Such users see all records awaiting approval and skip the per-level
        /// permission check. When WarnOnAdminWorkFlowApprovals is on, they are warned before
        /// approving records they lack explicit rights for.
        /// </summary>
        protected virtual bool CanApproveAnyRecord()
        {
            return (ApplicationGlobal.User.EnterpriseAdministrator ||
                    ApplicationGlobal.User.SecurityAccess[WorkFlowTools.ApplicationType] == MelveTor.Security.User.SecurityAccess.Change);
        }

        #endregion
        #region " Constructor & Initializer "

        /// <summary>
        /// Captured when the form is constructed, normally on the UI thread, and handed to the
        /// batch email sender from the worker threads.
        /// </summary>
        protected SynchronizationContext context = SynchronizationContext.Current;
        /// <summary>
        /// Wires the grid and link-column handlers after InitializeComponent has created the
        /// controls. Returns early in design mode, where WorkFlowTools and the application settings
        /// are not used.
        /// </summary>
        public WorkFlowMassApprovalForm()
        {
            InitializeComponent();
            if (ControlTools.DesignMode())
                return;
            // The help topic index depends on the application type; other application types keep
            // the base form's value.
            if(ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.Contractor)
                this.HelpUrlIndex = 669;
            else if(ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.Dont_Hate_Paperwork)
                this.HelpUrlIndex = 691;
            // A subclass must return an instance from GetWorkFlowTools, because the next line uses
            // it at once to create an empty record DataSet.
            WorkFlowTools = GetWorkFlowTools();
            DataSet = WorkFlowTools.GetNewRecordDataSetType();
            // Each link column gets a MouseClick handler and AllowReadOnlyClick, since the grid
            // and all its columns are marked ReadOnly in InitializeComponent.
            columnRecordIdentifier.MouseClick += new MouseClick(columnRecordIdentifier_MouseClick);
            this.columnRecordIdentifier.AllowReadOnlyClick = true;
            viewHistory.MouseClick += new MouseClick(view_MouseClick);
            this.viewHistory.AllowReadOnlyClick = true;
            approve.MouseClick += new MouseClick(approve_MouseClick);
            this.approve.AllowReadOnlyClick = true;
            deny.MouseClick += new MouseClick(deny_MouseClick);
            this.deny.AllowReadOnlyClick = true;
            approvalHistory.MouseClick += new MouseClick(approvalHistory_MouseClick);
            this.approvalHistory.AllowReadOnlyClick = true;
            attachments.MouseClick += new MouseClick(attachments_MouseClick);
            this.attachments.AllowReadOnlyClick = true;
            // In virtual mode the grid raises CellValueNeeded for unbound cells, and that handler
            // is how the link texts, counts and level names appear.
            gridDetails.CellValueNeeded += gridDetails_CellValueNeeded;
            gridDetails.VirtualMode = true;
            gridDetails.RowPrePaint += new DataGridViewRowPrePaintEventHandler(gridDetails_RowPrePaint);
            gridDetails.CellPainting += new DataGridViewCellPaintingEventHandler(gridDetails_CellPainting);
            // Filter controls commit through this event. It reapplies the row filter and, for
            // check boxes, also the column visibility.
            CommitControlData += new BRALANORDialog.Base.CommitControlDataEvent(MassApprovalForm_CommitControlData);
            // When mass approval is disallowed, the bulk buttons and their instructions are hidden
            // and their Click handlers are never attached. Selection is limited to one row, and
            // the grid grows by the label's height to fill the freed space.
            if (ApplicationGlobal.ApplicationDatabaseSettings.DisallowMassApproveAndDeny)
            {
                this.btnDenySelected.Visible = false;
                this.btnDenySelected.Enabled = false;
                this.btnApproveSelected.Visible = false;
                this.btnApproveSelected.Enabled = false;
                this.lbInstructions.Visible = false;
                this.gridDetails.MultiSelect = false;
                this.gridDetails.Height += this.lbInstructions.Height;
            }
            else
            {
                this.btnDenySelected.Click += new System.EventHandler(this.btnDenySelected_Click);
                this.btnApproveSelected.Click += new System.EventHandler(this.btnApproveSelected_Click);
                gridDetails.MultiSelect = true;
            }
            // Overrides the NotSortable settings made in InitializeComponent, so every column
            // becomes sortable by header click and none wraps text.
            foreach (DataGridViewColumn column in gridDetails.Columns)
            {
                column.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                column.SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }
        #endregion
        #region " Overrides/Abstract methods "

        /// <summary>
        /// The base returns null. The constructor and most methods use the result without a null
        /// check.
        /// </summary>
        protected virtual MelveTor.WorkFlow.WorkFlowTools GetWorkFlowTools() { return null; }
        protected virtual void UpdateFilterCheckStatesFromSettings() { }
        protected virtual void SaveFilterCheckStatesToSettings() { }
        protected virtual void UpdateStatusArea() { }
        /// <summary>
        /// UpdateFilters applies the returned string as BindingSource.Filter; an empty string shows
        /// all rows.
        /// </summary>
        protected virtual string GetDataFilterString() { return string.Empty; }
        /// <summary>
        /// Called once per record by both bulk workers, with their open connection and transaction.
        /// The workers use the result without a null check.
        /// </summary>
        protected virtual WorkFlowStatusChangeToolsBase CreateWorkFlowStatusChangeTools(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, MelveTor.WorkFlow.WorkFlowTools WorkFlowTools, MelveTor.Settings.AdministrationSettings administrationSettings, MelveTor.Security.User.User user, MelveTor.Licensing.ProgramLicense programLicense)
        {
            return null;

        }
        /// <summary>
        /// Used as the foreignType filter of the attachment count query. A negative value makes
        /// worker_DoWork skip loading attachment counts.
        /// </summary>
        protected virtual int GetAttachmentType() { return 0; }
        /// <summary>
        /// Receives the cells of columns that gridDetails_CellValueNeeded does not handle itself.
        /// value starts as the grid's proposed value, and whatever it holds afterwards is
        /// displayed.
        /// </summary>
        protected virtual void OnGridDetailsCellValueNeeded(ref object value, int columnIndex, int rowIndex, DataRow row) { }
        /// <summary>
        /// Should show any approval dialogs and perform the change for one row, setting
        /// newApprovalID to the level reached. Returning false ends ApproveRecord without touching
        /// the grid.
        /// </summary>
        protected virtual bool RunApprovalClicked(DataRow row, ref long? newApprovalID)
        {
            return false;
        }
        /// <summary>
        /// Same contract as RunApprovalClicked, but for denial. DenyRecord ignores the denied flag;
        /// only the return value and newApprovalID matter.
        /// </summary>
        protected virtual bool RunDenyClicked(DataRow row, ref long? newApprovalID, out bool denied)
        {
            denied = true;
            return false;
        }
        /// <summary>
        /// Gates the whole post-approval block in ApproveRecord and in btnApproveSelected_Click.
        /// With false, no fully approved action is considered.
        /// </summary>
        protected virtual bool HasSecurityForFullyApprovedAction() { return false; }
        protected virtual void RunFullyApprovedAction(List<DataRow> listDataRows) { }
        /// <summary>
        /// Returns the full DataSet for a grid row. Every click handler expects it to contain the
        /// record table with the record as its first row.
        /// </summary>
        protected virtual DataSet LoadDataSetWithAllDetails(DataRow row) { return null; }
        protected virtual bool ShouldSendEmailImmediately() { return false; }
        #region " Post approval logic "

        /// <summary>
        /// The returned verb follows "Would you like to" in the post-approval prompts. multiple is
        /// true when more than one row was approved.
        /// </summary>
        protected virtual string GetPostApprovalActionVerb(bool multiple, DataRow record) { return string.Empty; }
        protected virtual bool HasPostApprovalAction() { return false; }
        protected virtual bool PromptToRunPostApprovalAction(DataRow recordRow) { return true; }
        /// <summary>
        /// Decides for a record when PromptToRunPostApprovalAction returns false, so no question is
        /// asked.
        /// </summary>
        protected virtual bool ShouldAutomaticallyRunPostApprovalAction(DataRow recordRow) { return false; }
        
        #endregion
        #region " Additional approval logic "

        /// <summary>
        /// Checked for each approved row. In the bulk path, rows that take the fully approved
        /// action, and end-level rows that are not prompted, are removed from the additional-action
        /// list.
        /// </summary>
        protected virtual bool ShouldDoAdditionalApprovalAction(DataRow recordRow) { return false; }

        protected virtual void DoAdditionalApprovalAction(List<DataRow> listDataRows) { }

        #endregion

        #endregion
        #region " Form events "

        /// <summary>
        /// Order matters here. Filter check states are restored before column visibility is
        /// computed. Data is then loaded synchronously through a modal progress dialog, and only
        /// afterwards are the saved sort and column order applied to the filled grid.
        /// </summary>
        protected override void  OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ControlTools.DesignMode())
                return;
            // GetDesc runs before any data is loaded, so it falls back to a blank record row from
            // a fresh DataSet to build the title.
            this.Text = "Mass " + GetDesc(true) + " Approval/Denial";
            UpdateFilterCheckStatesFromSettings();
            UpdateVisibleColumns();
            LoadDataAsync();
            // User settings keep two entries per record table: "<table>$MassApproval" for the sort
            // and "<table>$MassApprovalColumnSort" for the column order. OnClosing writes both.
            string reportName = WorkFlowTools.GetRecordTableName() + "$MassApproval";
            string columnName = string.Empty;
            System.ComponentModel.ListSortDirection sortDirection = ListSortDirection.Ascending;
            if (LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder.ContainsKey(reportName))
            {
                string columnNameSort = LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[reportName].ToString();
                // The sort entry has the form "columnName~order", where order is the integer value
                // of SortOrder. For example, "amount~2" gives Descending. Any other valid number
                // sorts ascending, and an entry without exactly one "~" is ignored.
                string[] columnParts = columnNameSort.Split('~');
                if (columnParts.Length == 2)
                {
                    columnName = columnParts[0];
                    int sortOrder = 0;
                    if (int.TryParse(columnParts[1], out sortOrder))
                    {
                        try
                        {
                            // Casting an int to SortOrder does not throw, so a value outside the
                            // enum simply falls through to Ascending.
                            SortOrder order = (SortOrder)sortOrder;
                            if (order == SortOrder.Descending)
                                sortDirection = ListSortDirection.Descending;
                            else
                                sortDirection = ListSortDirection.Ascending;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            try
            {
                // The sort is applied only when the saved column still exists. A failure inside
                // Sort is swallowed, and the grid keeps its current order.
                if (!string.IsNullOrEmpty(columnName) && gridDetails.Columns.Contains(columnName))
                    gridDetails.Sort(gridDetails.Columns[columnName], sortDirection);
            }
            catch
            {
            }
            reportName = WorkFlowTools.GetRecordTableName() + "$MassApprovalColumnSort";
            if (LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder.ContainsKey(reportName))
            {
                string columnNameSort = LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[reportName].ToString();
                // The order entry is a comma-separated list of column names in display order.
                // Names are lowercased, then names the grid does not contain are dropped. The loop
                // walks backwards so RemoveAt does not shift entries not yet visited.
                string[] columns = columnNameSort.Split(',');
                //Remove any bad columns
                List<string> columnList = new List<string>();
                for (int itr = 0; itr < columns.Length; itr++)
                {
                    columnList.Add(columns[itr].ToLower());
                }
                int originalCount = columnList.Count;
                for (int itr = originalCount - 1; itr >= 0; itr--)
                {
                    if (!gridDetails.Columns.Contains(columnList[itr]))
                        columnList.RemoveAt(itr);
                }
                int adjustedCount = columnList.Count;
                // Each position is clamped to the last column index. For the entry
                // "deny,amount,bogus", bogus is dropped, deny gets DisplayIndex 0 and amount gets
                // 1. The SortedList applies the indices from lowest to highest key.
                System.Collections.Generic.SortedList<int, DataGridViewColumn> columnSortedList = new System.Collections.Generic.SortedList<int, DataGridViewColumn>();
                for (int itr = adjustedCount - 1; itr >= 0; itr--)
                {
                    columnSortedList[Math.Min(itr, gridDetails.ColumnCount - 1)] = gridDetails.Columns[columnList[itr]];
                }
                foreach(KeyValuePair<int, DataGridViewColumn> pair in columnSortedList)
                {
                    pair.Value.DisplayIndex = pair.Key;
                }
            }
        }

        /// <summary>
        /// Asks the main form's active view to reload its main page. Then stores the sort and
        /// column order under the keys OnLoad reads, saves both settings objects and lets the
        /// subclass refresh the status area.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            LanbeLia.Controls.MainForm mainForm = ControlManager.GetMainForm();
            if (mainForm != null && mainForm.ActiveView != null)
                mainForm.ActiveView.RequestLoad(MelveTor.Data.Pagination.ShowMainPage);
            try
            {
                string reportName = string.Empty;
                if (gridDetails.SortedColumn != null)
                {
                    reportName = WorkFlowTools.GetRecordTableName() + "$MassApproval";
                    // Stored as "name~int" to match the parser in OnLoad. When no column is sorted
                    // nothing is written, so the earlier entry stays in place.
                    LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[reportName] = gridDetails.SortedColumn.Name + "~" + gridDetails.SortOrder.ToType<int>().ToString();
                }
                reportName = WorkFlowTools.GetRecordTableName() + "$MassApprovalColumnSort";
                string columnSort = string.Empty;
                if (gridDetails != null)
                {
                    // A list with one slot per column is filled by DisplayIndex, so names come out
                    // in on-screen order. With columns a, b, c displayed as c, a, b, the stored
                    // string is "c,a,b". An exception while building the list is swallowed, and
                    // then no order is stored.
                    List<string> columnSort1 = new List<string>(gridDetails.Columns.Count);
                    for (int itr = 0; itr < gridDetails.Columns.Count; itr++)
                    {
                        columnSort1.Add(string.Empty);
                    }
                    foreach (DataGridViewColumn column in gridDetails.Columns)
                    {
                        columnSort1[column.DisplayIndex] = column.Name;
                    }
                    foreach (string columnName in columnSort1)
                    {
                        if (!string.IsNullOrEmpty(columnSort))
                            columnSort += ",";
                        columnSort += columnName;
                    }

                }
                LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.SearchResultColumnOrder[reportName] = columnSort;
            }
            catch (Exception)
            {
            }
            // Both settings objects are saved even when storing the sort or the order failed.
            MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserApplicationSettings);
            MelveTor.Settings.BaseSettingsManager.Save(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings);
            UpdateStatusArea();
            base.OnClosing(e);
        }
        /// <summary>
        /// Runs the grid's CellFormatting handler outside painting, for PrintGrid. It reads
        /// Component's private event list and the private static key DataGridView uses for that
        /// event, then invokes the delegate found there. For a multicast delegate, Method and
        /// Target describe the last handler in its invocation list, so only that handler runs. Any
        /// reflection or handler failure is swallowed, and eventArgs keeps its current value.
        /// </summary>
        private void GetCellFormattingValue(object sender, object eventArgs)
        {
            try
            {
                Type type = typeof(Component);

                //Get Events collection (events is non-public here)
                FieldInfo fieldInfo = type.GetField("events", BindingFlags.NonPublic | BindingFlags.Instance);
                if (fieldInfo == null) return;

                EventHandlerList list = (EventHandlerList)fieldInfo.GetValue(sender);
                if (list == null) return;

                Type tDGV = typeof(System.Windows.Forms.DataGridView);

                FieldInfo fiEvent = tDGV.GetField("EVENT_DATAGRIDVIEWCELLFORMATTING", BindingFlags.NonPublic | BindingFlags.Static);

                if (fiEvent == null) return;

                Delegate d = list[fiEvent.GetValue(sender)];
                if (d != null) d.Method.Invoke(d.Target, new object[] { sender, eventArgs });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same mechanism as GetCellFormattingValue, applied to CellValueNeeded. The constructor
        /// subscribes gridDetails_CellValueNeeded, so this is how PrintGrid gets the values the
        /// grid would show for virtual cells.
        /// </summary>
        private void GetCellValueNeededValue(object sender, object eventArgs)
        {
            try
            {
                Type type = typeof(Component);

                //Get Events collection (events is non-public here)
                FieldInfo fieldInfo = type.GetField("events", BindingFlags.NonPublic | BindingFlags.Instance);
                if (fieldInfo == null) return;

                EventHandlerList list = (EventHandlerList)fieldInfo.GetValue(sender);
                if (list == null) return;

                Type tDGV = typeof(System.Windows.Forms.DataGridView);

                FieldInfo fiEvent = tDGV.GetField("EVENT_DATAGRIDVIEWCELLVALUENEEDED", BindingFlags.NonPublic | BindingFlags.Static);

                if (fiEvent == null) return;

                Delegate d = list[fiEvent.GetValue(sender)];
                if (d != null) d.Method.Invoke(d.Target, new object[] { sender, eventArgs });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The approval level column follows its check box directly, and other columns are left to
        /// the subclass. The check states are saved on every call.
        /// </summary>
        protected void UpdateVisibleColumns()
        {
            this.approvalLevel.Visible = ckApprovalLevel.Checked;
            UpdateColumnVisibility();
            SaveFilterCheckStatesToSettings();
        }
        protected virtual void UpdateColumnVisibility() { }
        #endregion
        #region " Grid Load/Filter "
        /// <summary>
        /// Creates and lays out all controls and grid columns. In this method only approvalLevel
        /// and overBudget get a DataPropertyName; the link columns get their values from
        /// gridDetails_CellValueNeeded.
        /// </summary>
        public void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            DataGridViewCellStyle style8 = new DataGridViewCellStyle();
            DataGridViewCellStyle style9 = new DataGridViewCellStyle();
            DataGridViewCellStyle style10 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkFlowMassApprovalForm));
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.gridDetails = new LanbeLia.Controls.Common.BDataGridViewReadOnly();
            this.columnRecordIdentifier = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.description = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.enteredBy = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.approvalLevel = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.amount = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
            this.overBudget = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.viewHistory = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.approvalHistory = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.attachments = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.approve = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.deny = new LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.ckApprovalLevel = new LanbeLia.Controls.Common.BCheckBox();
            this.btnPrintGrid = new LanbeLia.Controls.Common.BButton();
            this.btnApproveSelected = new LanbeLia.Controls.Common.BButton();
            this.btnDenySelected = new LanbeLia.Controls.Common.BButton();
            this.lbInstructions = new LanbeLia.Controls.Common.BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(556, 446);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 5;
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 438);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(720, 2);
            this.bevelLine1.TabIndex = 1;
            this.bevelLine1.TabStop = false;
            this.gridDetails.AllowUserToAddRows = false;
            this.gridDetails.AllowUserToDeleteRows = false;
            this.gridDetails.AllowUserToResizeRows = false;
            this.gridDetails.AllowUserToOrderColumns = true;
            this.gridDetails.AllowCustomStyle = true;
            style.BackColor = System.Drawing.Color.FromArgb(236, 245, 251);
            this.gridDetails.AlternatingRowsDefaultCellStyle = style;
            this.gridDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.gridDetails.BackgroundColor = System.Drawing.Color.Silver;
            this.gridDetails.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = System.Drawing.Color.FromArgb(207, 221, 240);
            style2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            style2.ForeColor = System.Drawing.Color.Black;
            style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDetails.ColumnHeadersDefaultCellStyle = style2;
            this.gridDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnRecordIdentifier,
            this.description,
            this.enteredBy,
            this.approvalLevel,
            this.amount,
            this.overBudget,
            this.viewHistory,
            this.approvalHistory,
            this.attachments,
            this.approve,
            this.deny});
            this.gridDetails.EnableHeadersVisualStyles = false;
            this.gridDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridDetails.GridColor = System.Drawing.Color.Silver;
            this.gridDetails.Location = new System.Drawing.Point(12, 64);
            this.gridDetails.MultiSelect = false;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = true;
            this.gridDetails.RowHeadersVisible = false;
            this.gridDetails.RowLineCount = 1;
            style3.BackColor = System.Drawing.Color.White;
            this.gridDetails.RowsDefaultCellStyle = style3;
            this.gridDetails.RowTemplate.Height = 18;
            this.gridDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDetails.Size = new System.Drawing.Size(720, 322);
            this.gridDetails.TabIndex = 2;
            this.gridDetails.UseFullCustomPainting = false;
            style4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.columnRecordIdentifier.DefaultCellStyle = style4;
            this.columnRecordIdentifier.HeaderText = "Record";
            this.columnRecordIdentifier.Name = "columnRecordIdentifier";
            this.columnRecordIdentifier.ReadOnly = true;
            this.description.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            style5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.description.DefaultCellStyle = style5;
            this.description.HeaderText = "Description";
            this.description.Name = "description";
            this.description.ReadOnly = true;
            this.description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.enteredBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            style6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.enteredBy.DefaultCellStyle = style6;
            this.enteredBy.HeaderText = "Entered By";
            this.enteredBy.Name = "enteredBy";
            this.enteredBy.ReadOnly = true;
            this.enteredBy.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.enteredBy.Visible = false;
            this.approvalLevel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            style7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.approvalLevel.DataPropertyName = "currentApprovalLevelName";
            this.approvalLevel.DefaultCellStyle = style7;
            this.approvalLevel.HeaderText = "Approval Level";
            this.approvalLevel.Name = "approvalLevel";
            this.approvalLevel.ReadOnly = true;
            this.approvalLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.approvalLevel.Visible = false;
            this.amount.DecimalPlaces = 2;
            style8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.amount.DefaultCellStyle = style8;
            this.amount.HeaderText = "Amount";
            this.amount.Name = "amount";
            this.amount.ReadOnly = true;
            this.amount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.amount.UseComma = true;
            this.amount.Width = 80;
            this.overBudget.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.overBudget.DataPropertyName = "isOverBudget";
            style9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.overBudget.DefaultCellStyle = style9;
            this.overBudget.HeaderText = "Over Budget";
            this.overBudget.Name = "overBudget";
            this.overBudget.ReadOnly = true;
            this.overBudget.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.overBudget.Visible = false;
            this.overBudget.Width = 75;
            style10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.viewHistory.DefaultCellStyle = style10;
            this.viewHistory.HeaderText = "View Record";
            this.viewHistory.Name = "viewHistory";
            this.viewHistory.ReadOnly = true;
            this.viewHistory.Width = 80;
            this.approvalHistory.HeaderText = "Approval History";
            this.approvalHistory.Name = "approvalHistory";
            this.approvalHistory.ReadOnly = true;
            this.approvalHistory.Width = 60;
            this.attachments.HeaderText = "Attach";
            this.attachments.Name = "attachments";
            this.attachments.ReadOnly = true;
            this.attachments.Width = 45;
            this.approve.HeaderText = "Approve";
            this.approve.Name = "approve";
            this.approve.ReadOnly = true;
            this.approve.Width = 50;
            this.deny.HeaderText = "Deny";
            this.deny.Name = "deny";
            this.deny.ReadOnly = true;
            this.deny.Width = 50;
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Requisition Filters";
            this.groupPanel1.Location = new System.Drawing.Point(12, 3);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(413, 55);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.Controls.Add(this.ckApprovalLevel);
            this.groupPanel2.Controls.Add(this.btnPrintGrid);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Options";
            this.groupPanel2.Location = new System.Drawing.Point(431, 5);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(301, 53);
            this.groupPanel2.TabIndex = 1;
            this.ckApprovalLevel.AutoSize = true;
            this.ckApprovalLevel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckApprovalLevel.Location = new System.Drawing.Point(6, 24);
            this.ckApprovalLevel.Name = "ckApprovalLevel";
            this.ckApprovalLevel.ReadOnly = false;
            this.ckApprovalLevel.Size = new System.Drawing.Size(150, 17);
            this.ckApprovalLevel.TabIndex = 5;
            this.ckApprovalLevel.Text = "Show Cur. Approval Level";
            this.ckApprovalLevel.UseVisualStyleBackColor = true;
            this.btnPrintGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintGrid.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrintGrid.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrintGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintGrid.ForeColor = System.Drawing.Color.Black;
            this.btnPrintGrid.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrintGrid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrintGrid.Location = new System.Drawing.Point(199, 18);
            this.btnPrintGrid.Name = "btnPrintGrid";
            this.btnPrintGrid.ReadOnly = false;
            this.btnPrintGrid.Size = new System.Drawing.Size(96, 23);
            this.btnPrintGrid.TabIndex = 4;
            this.btnPrintGrid.Text = "Print...";
            this.btnPrintGrid.UseVisualStyleBackColor = false;
            this.btnPrintGrid.Click += new System.EventHandler(this.btnPrintGrid_Click);
            this.btnApproveSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApproveSelected.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnApproveSelected.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnApproveSelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApproveSelected.ForeColor = System.Drawing.Color.Black;
            this.btnApproveSelected.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnApproveSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApproveSelected.Location = new System.Drawing.Point(479, 392);
            this.btnApproveSelected.Name = "btnApproveSelected";
            this.btnApproveSelected.ReadOnly = false;
            this.btnApproveSelected.Size = new System.Drawing.Size(129, 23);
            this.btnApproveSelected.TabIndex = 3;
            this.btnApproveSelected.Text = "&Approve All Selected...";
            this.btnApproveSelected.UseVisualStyleBackColor = false;
            this.btnDenySelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDenySelected.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDenySelected.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnDenySelected.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDenySelected.ForeColor = System.Drawing.Color.Black;
            this.btnDenySelected.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDenySelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDenySelected.Location = new System.Drawing.Point(614, 392);
            this.btnDenySelected.Name = "btnDenySelected";
            this.btnDenySelected.ReadOnly = false;
            this.btnDenySelected.Size = new System.Drawing.Size(118, 23);
            this.btnDenySelected.TabIndex = 4;
            this.btnDenySelected.Text = "&Deny All Selected...";
            this.btnDenySelected.UseVisualStyleBackColor = false;
            this.lbInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbInstructions.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.lbInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbInstructions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstructions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbInstructions.Location = new System.Drawing.Point(12, 393);
            this.lbInstructions.Name = "lbInstructions";
            this.lbInstructions.Size = new System.Drawing.Size(461, 43);
            this.lbInstructions.TabIndex = 6;
            this.lbInstructions.Text = resources.GetString("lbInstructions.Text");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 481);
            this.Controls.Add(this.lbInstructions);
            this.Controls.Add(this.btnDenySelected);
            this.Controls.Add(this.btnApproveSelected);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.gridDetails);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(750, 500);
            this.Name = "WorkFlowMassApprovalForm";
            this.Text = "Mass Record Approval/Denial";
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Blocks on a modal marquee progress dialog while worker_DoWork runs, then binds the
        /// result. The current sort column and direction are captured first and reapplied after
        /// binding, so a reload keeps the user's sort.
        /// </summary>
        protected void LoadDataAsync()
        {
            DataGridViewColumn sortedOnColumn = gridDetails.SortedColumn;
            SortOrder sortDirection = gridDetails.SortOrder;
            using (BRALANORDialog.Common.ProgressDialog progressDialog = new BRALANORDialog.Common.ProgressDialog("Please wait while data is loaded...", "Loading Data"))
            {
                progressDialog.DisplayCancelButton = false;
                progressDialog.Style = ProgressBarStyle.Marquee;
                progressDialog.MinimumDisplayTime = 1000;
                progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
                progressDialog.ShowDialog();

                // The worker always returns a two-element array of ErrorCode and DataSet, even
                // after an exception, and these casts depend on that shape.
                object[] result = (object[])progressDialog.ProgressWorkerResult;
                MelveTor.ErrorCode error = result[0] as ErrorCode;
                // The DataSet is replaced even on error, but the grid is rebound only on success.
                // After a failure the grid keeps showing the table it had before.
                _DataSet = (DataSet)result[1];
                if (!error.Success)
                    MiscTools.DisplayError(error, true, "Error Loading Data");
                else
                    gridDetails.UpdateDataBindings(DataSet.Tables[WorkFlowTools.GetRecordTableName()]);
                if (sortedOnColumn != null)
                    gridDetails.Sort(sortedOnColumn, sortDirection == SortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
                OnDataLoadComplete();
            }
            // Filtering runs after the dialog is disposed, and it only has an effect when the grid
            // has a bound table.
            UpdateFilters();
        }
        protected virtual void OnDataLoadComplete() { }

        /// <summary>
        /// Runs on the background worker. The user's role selects the query; successful results
        /// then get helper columns, level names, the explicit-approval flag and attachment counts.
        /// Any exception becomes an ErrorCode. The result is always the array { error, dataSet }
        /// that LoadDataAsync reads.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            DataSet dataSet = WorkFlowTools.GetNewRecordDataSetType();
            MelveTor.ErrorCode error = new MelveTor.ErrorCode();
            try
            {
                bool isBackupUser = IsBackupUser();
                // Administrators and backup users request a broader set of records through the two
                // extra arguments. Other users get the default query.
                if (CanApproveAnyRecord() || isBackupUser)
                {
                    error = WorkFlowTools.GetRecordsNeedingMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, out dataSet, true, false);
                    // A backup user who is not an administrator keeps only rows they could move to
                    // the next level. Each row is loaded into the requirement state first; rows
                    // whose requirements fail to load are kept, and their errors are combined.
                    // Removal happens in a second loop because a DataRowCollection cannot change
                    // while it is being enumerated.
                    if (!CanApproveAnyRecord())
                    {
                        string tableName = WorkFlowTools.GetRecordTableName();
                        List<DataRow> listToRemove = new List<DataRow>();
                        foreach (DataRow row in dataSet.Tables[tableName].Rows)
                        {
                            MelveTor.ErrorCode tempError = WorkFlowTools.SetRequirementsBasedOnRow(row);
                            if (!tempError.Success)
                            {
                                error.CombineErrorCode(tempError);
                                continue; 
                            }
                            if (!WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User).Success)
                                listToRemove.Add(row);
                        }
                        foreach (DataRow removeRow in listToRemove)
                        {
                            dataSet.Tables[tableName].Rows.Remove(removeRow);
                        }
                        // Clears the requirement state so a later check does not answer for the
                        // last row examined here.
                        WorkFlowTools.SetRequirementsBasedOnRow(null);
                    }
                }
                else
                {
                    error = WorkFlowTools.GetRecordsNeedingMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, out dataSet);
                }
                if (error.Success)
                {
                    string tableName = WorkFlowTools.GetRecordTableName();
                    // approveRow and denyRow default to 0 and drive the row colours in
                    // gridDetails_RowPrePaint. These and the following helper columns are flagged
                    // as not to be saved with the record.
                    if (!dataSet.Tables[tableName].Columns.Contains("approveRow"))
                    {
                        dataSet.Tables[tableName].Columns.Add("approveRow", typeof(int));
                        dataSet.Tables[tableName].Columns["approveRow"].DefaultValue = 0;
                        dataSet.Tables[tableName].Columns.Add("denyRow", typeof(int));
                        dataSet.Tables[tableName].Columns["denyRow"].DefaultValue = 0;
                        DataSetTools.SetDontSaveColumn(dataSet.Tables[tableName].Columns["approveRow"], true);
                        DataSetTools.SetDontSaveColumn(dataSet.Tables[tableName].Columns["denyRow"], true);
                    }
                    if (!dataSet.Tables[tableName].Columns.Contains("currentApprovalLevelName"))
                    {
                        dataSet.Tables[tableName].Columns.Add("currentApprovalLevelName", typeof(string));
                        DataSetTools.SetDontSaveColumn(dataSet.Tables[tableName].Columns["currentApprovalLevelName"], true);
                    }
                    if (!dataSet.Tables[tableName].Columns.Contains("userCanExplicitelyApproveRow"))
                    {
                        dataSet.Tables[tableName].Columns.Add("userCanExplicitelyApproveRow", typeof(bool));
                        DataSetTools.SetDontSaveColumn(dataSet.Tables[tableName].Columns["userCanExplicitelyApproveRow"], true);
                    }
                    // Level names are gathered only while the cache is null or empty; once filled,
                    // later loads reuse it.
                    if (dictCurrentApprovalLevels == null || dictCurrentApprovalLevels.Keys.Count == 0)
                    {
                        dictCurrentApprovalLevels = new Dictionary<object, string>();
                        dictApprovalLevelnames = new Dictionary<long, string>();
                        foreach (WorkFlowDataSet.FlowLevelsRow levelRow in WorkFlowTools.DataSet.FlowLevels)
                        {
                            dictApprovalLevelnames[levelRow.id] = levelRow.name;
                        }
                        // For each row, the current level id is looked up and the row is loaded
                        // into the requirement state; a failure in either step skips the row and
                        // adds to the combined error. The level name goes both to the cache and to
                        // the row. userCanExplicitelyApproveRow stores the result of the same
                        // explicit check that approve_MouseClick uses for the administrator
                        // warning.
                        foreach (DataRow row in dataSet.Tables[tableName].Rows)
                        {
                            long currentApprovalLevelID;
                            MelveTor.ErrorCode tempError = WorkFlowTools.GetCurrentFlowLevelID(row, out currentApprovalLevelID);
                            if (!tempError.Success)
                            {
                                error.CombineErrorCode(tempError);
                                continue;
                            }
                            tempError = WorkFlowTools.SetRequirementsBasedOnRow(row);
                            if (!tempError.Success)
                            {
                                error.CombineErrorCode(tempError);
                                continue;
                            }
                            if (!dictApprovalLevelnames.ContainsKey(currentApprovalLevelID))
                            {
                                dictApprovalLevelnames[currentApprovalLevelID] = string.Empty;
                            }
                            dictCurrentApprovalLevels[row["id"]] = dictApprovalLevelnames[currentApprovalLevelID];
                            row["currentApprovalLevelName"] = dictApprovalLevelnames[currentApprovalLevelID];
                            row["userCanExplicitelyApproveRow"] = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, false).Success;
                        }
                    }

                    // Counts are loaded at most once per form. The query groups Attachments rows
                    // by foreignKey for this attachment type, database and application, so each
                    // record id maps to its number of attachments. If the query fails, the
                    // dictionary stays empty and every record shows 0.
                    if (attachmentCountDict == null && GetAttachmentType() >= 0)
                    {
                        attachmentCountDict = new Dictionary<object, int>();
                        DataSet records = new DataSet();
                        using (MelveTor.Data.SqlClient.LorreviaConnection connection = new LorreviaConnection(LanbeLia.Settings.ApplicationGlobal.AdministrationSettings.DbInfo))
                        {
                            connection.Open();
                            DatabaseConnectionInformation info = MelveTor.ProgramLinking.ExternalApplicationObjects.GetConnectionInfo(LanbeLia.Settings.ApplicationGlobal.ApplicationDatabaseSettings, WorkFlowTools.ApplicationType);
                            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(MelveTor.Data.SqlClient.DatabaseType.Microsoft_SQL, WorkFlowTools.ApplicationType);
                            string sql = " SELECT COUNT(1) as attachmentCount, foreignKey ";
                            sql += " FROM Attachments ";
                            sql += " WHERE ";
                            sql += provider.DelimitEqual("Attachments", "foreignType", GetAttachmentType()) + " AND ";
                            sql += provider.DelimitEqual("Attachments", "databaseName", provider.GetFullDatabaseName(info.DatabaseName)) + " AND ";
                            sql += provider.DelimitEqual("Attachments", "application", (int)WorkFlowTools.ApplicationType);
                            sql += " GROUP BY foreignKey ";
                            using (LorreviaCommand command = new LorreviaCommand(connection.DBType, sql, connection))
                            {
                                LorreviaDataAdapter adapter = new LorreviaDataAdapter(connection.DBType);
                                adapter.SelectCommand = command;
                                try
                                {
                                    adapter.Fill(records);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            if (records.Tables.Count > 0)
                            {
                                foreach (DataRow row in records.Tables[0].Rows)
                                {
                                    long foreignKey = DataTools.ToType<long>(row["foreignKey"]);
                                    int attachmentCount = DataTools.ToType<int>(row["attachmentCount"]);
                                    attachmentCountDict[foreignKey] = attachmentCount;
                                }
                            }
                        }
                    }
                    // Subclass hooks run last, after the standard columns and counts exist, so
                    // they can add data or adjust the attachment counts.
                    this.LoadAdditionalData(dataSet);
                    ModifyAttachmentCountDictionary(dataSet);
                }
            }
            catch (Exception exc)
            {
                error = new ErrorCode("An error occurred loading data.", exc);
            }
            e.Result = new object[] { error, dataSet };
        }

        protected virtual void ModifyAttachmentCountDictionary(DataSet dataSet)
        {
            return;
        }


        /// <summary>
        /// True when any FlowUsers entry matching the current user name, compared
        /// case-insensitively, has a department whose isBackupDepartment is 1.
        /// </summary>
        protected bool IsBackupUser()
        {
            foreach (WorkFlowDataSet.FlowUsersRow row in WorkFlowTools.DataSet.FlowUsers)
            {
                if (row.userName.ToLower() != ApplicationGlobal.User.Username.ToLower())
                    continue;
                bool isBackupDepartment = false;
                foreach (WorkFlowDataSet.FlowDepartmentsRow departmentRow in row.GetFlowDepartmentsRows())
                {
                    if (departmentRow.isBackupDepartment == 1)
                    {
                        isBackupDepartment = true;
                        break;
                    }
                }
                if (isBackupDepartment)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Needs a bound table. Called after every load and whenever a filter control's value
        /// changes.
        /// </summary>
        protected void UpdateFilters()
        {
            if (gridDetails.BoundDataTable == null)
                return;
            string filter = GetDataFilterString();
            gridDetails.BindingSource.Filter = filter;

        }
        #endregion
        #region " Grid Events "

        /// <summary>
        /// Changes only the selection colour. A selected over-budget row is drawn in a darkened
        /// pink, darkened by 30 when the grid has focus and by 10 when it does not. The first
        /// checks skip rows outside the grid, a missing table, frozen painting and deleted rows.
        /// </summary>
        private void gridDetails_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridDetails.Rows.Count
                || gridDetails.BoundDataTable == null || gridDetails.FreezePainting)
                return;
            DataRow row = gridDetails.DataRowFromGridIndex(e.RowIndex);
            if (row == null || row.RowState == DataRowState.Deleted)
                return;
            bool isOverBudget = false;
            // A row counts as over budget only when the column's text is exactly "Yes".
            if (row.Table.Columns.Contains("isOverBudget"))
                isOverBudget = (row["isOverbudget"].ToType<string>() == "Yes");
            if (isOverBudget && gridDetails.Rows[e.RowIndex].Selected)
            {
                if (gridDetails.Focused)
                    e.CellStyle.SelectionBackColor = BControlColors.DarkenColor(Color.LightPink, 30);
                else
                    e.CellStyle.SelectionBackColor = BControlColors.DarkenColor(Color.LightPink, 10);
            }
        }

        /// <summary>
        /// Chooses the row background by priority. approveRow above 0 gives light green; otherwise
        /// denyRow above 0 gives light pink; otherwise an over-budget row gets light pink; any
        /// other row uses its own default style.
        /// </summary>
        private void gridDetails_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridDetails.Rows.Count
                || gridDetails.BoundDataTable == null || gridDetails.FreezePainting)
                return;
            DataRow row = gridDetails.DataRowFromGridIndex(e.RowIndex);
            if (row == null || row.RowState == DataRowState.Deleted)
                return;
            int approveRow = DataTools.ToType<int>(row["approveRow"]);
            int denyRow = DataTools.ToType<int>(row["denyRow"]);
            bool isOverBudget = false;
            if (row.Table.Columns.Contains("isOverBudget"))
                isOverBudget = (row["isOverbudget"].ToType<string>() == "Yes");

            if (approveRow > 0)
                e.InheritedRowStyle.BackColor = Color.LightGreen;
            else if (denyRow > 0)
                e.InheritedRowStyle.BackColor = Color.LightPink;
            else if (isOverBudget)
            {
                // Unlike the other branches, this writes the row's DefaultCellStyle, so the pink
                // is stored on the row itself rather than set for this paint only.
                gridDetails.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LightPink;
            }
            else
                e.InheritedRowStyle.BackColor = gridDetails.Rows[e.RowIndex].DefaultCellStyle.BackColor;
        }

        /// <summary>
        /// Ignores commits that did not change the value. Otherwise it reapplies the data filter,
        /// and for check boxes it also recomputes the visible columns, which saves the check
        /// states.
        /// </summary>
        private void MassApprovalForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {

            if (DataTools.AreEqual(previousValue, LanbeLia.UserInterface.ControlManager.GetValue(control)))
                return;

            UpdateFilters();
            if (control is LanbeLia.Controls.Common.BCheckBox)
            {
                UpdateVisibleColumns();
            }
        }

        /// <summary>
        /// Supplies cell values in virtual mode. The BindingSource.Count check keeps requests
        /// within the rows the binding source holds. Link columns get fixed texts or counts, and
        /// the level column reads the cache by record id converted to long. Any other column is
        /// passed to OnGridDetailsCellValueNeeded.
        /// </summary>
        private void gridDetails_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= gridDetails.Rows.Count
                || e.RowIndex >= gridDetails.BindingSource.Count || gridDetails.FreezePainting)
                return;
            DataRow row = gridDetails.DataRowFromGridIndex(e.RowIndex);
            if (row == null || row.RowState == DataRowState.Deleted)
                return;
            if (e.ColumnIndex == viewHistory.Index)
                e.Value = "View";
            else if (e.ColumnIndex == columnRecordIdentifier.Index)
                e.Value = WorkFlowTools.GetRecordIdentifyingName(row);
            else if (e.ColumnIndex == approve.Index)
                e.Value = "Approve";
            else if (e.ColumnIndex == deny.Index)
                e.Value = "Deny";
            else if (e.ColumnIndex == approvalHistory.Index)
            {
                // When the record table has no historyCount column, the approval history column
                // hides itself on its first request.
                if (row.Table.Columns.Contains("historyCount"))
                {
                    int historyCount = DataTools.ToType<int>(row["historyCount"]);
                    e.Value = historyCount;
                }
                else if (approvalHistory.Visible)
                    approvalHistory.Visible = false;
            }
            else if (e.ColumnIndex == attachments.Index)
            {
                // Records missing from the count cache, or a cache that was never loaded, show 0
                // attachments.
                if (attachmentCountDict != null && attachmentCountDict.ContainsKey(DataTools.ToType<long>(row["id"])))
                {
                    e.Value = attachmentCountDict[DataTools.ToType<long>(row["id"])];
                }
                else
                    e.Value = 0;
            }
            else if (e.ColumnIndex == approvalLevel.Index)
            {
                if (dictCurrentApprovalLevels != null && dictCurrentApprovalLevels.ContainsKey(DataTools.ToType<long>(row["id"])))
                {
                    e.Value = dictCurrentApprovalLevels[DataTools.ToType<long>(row["id"])];
                }
                else
                    e.Value = string.Empty;
            }
            else
            {
                // A local copy is used because a property cannot be passed by ref; the hook's
                // result is written back afterwards.
                object valueTemp = e.Value;
                OnGridDetailsCellValueNeeded(ref valueTemp, e.ColumnIndex, e.RowIndex, row);
                e.Value = valueTemp;
            }
        }

        /// <summary>
        /// Returns null for an out-of-range index or when the grid index maps to no DataRow.
        /// Otherwise the subclass loads the full record, so every click handler works on that
        /// DataSet rather than on the grid's own row.
        /// </summary>
        protected DataSet GetDataSetFromGridRowIndex(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= gridDetails.Rows.Count)
                return null;
            DataRow row = gridDetails.DataRowFromGridIndex(rowIndex);
            if (row == null)
                return null;
            return LoadDataSetWithAllDetails(row);
        }

        #endregion

        #region " Button Events "
        /// <summary>
        /// Errors from PrintGrid, such as an empty grid, are shown to the user instead of a report.
        /// </summary>
        private void btnPrintGrid_Click(object sender, EventArgs e)
        {
            MelveTor.ErrorCode error = PrintGrid();
            if (!error.Success)
                MiscTools.DisplayError(error, true, false);
        }
        /// <summary>
        /// Builds a fixed-width text report. The first pass finds a width for each column over all
        /// rows, hidden columns included. The second pass writes one padded line per row, for
        /// visible columns only. A total line and a header line follow. Widths are the measured
        /// maximum plus 4; number columns are right-aligned and all others left-aligned.
        /// </summary>
        private MelveTor.ErrorCode PrintGrid()
        {
            if (gridDetails.Rows.Count == 0)
                return new ErrorCode(false, "Report Not Printed.  No Data Found");
            ListReportDataSet.ListDataTable listDataSet = new ListReportDataSet.ListDataTable();
            Dictionary<DataGridViewColumn, int> maxColumnLength = new Dictionary<DataGridViewColumn, int>();
            //Get Max Length of each col
            for (int itr1 = 0; itr1 < gridDetails.Rows.Count; ++itr1)
            {
                DataRow row = gridDetails.DataRowFromGridIndex(itr1);
                if (row == null)
                    continue;

                foreach (DataGridViewColumn column in gridDetails.Columns)
                {
                    if (column.DataPropertyName == "viewHistory" || column.DataPropertyName == "approvalHistory" || column.DataPropertyName == "attachments" || column.DataPropertyName == "approve" || column.DataPropertyName == "deny")
                        continue;
                    if (!string.IsNullOrEmpty(column.DataPropertyName) && row.Table.Columns.Contains(column.DataPropertyName))
                    {
                        string cellValue = gridDetails.Rows[itr1].Cells[column.Name].FormattedValue.ToType<string>();
                        if (column is DataGridViewCheckBoxColumn)
                        {
                            if (cellValue.ToLower() == "true".ToLower())
                                cellValue = "Yes";
                            else if (cellValue.ToLower() == "false".ToLower())
                                cellValue = "No";
                        }
                        // Some data fields get fixed widths regardless of content. The enteredBy
                        // check is a separate if, so the else-if chain below still runs for it and
                        // stores the larger of 15 and the cell length.
                        if (column.DataPropertyName == "enteredBy")
                            maxColumnLength[column] = 15;
                        if (column.DataPropertyName == "appprovalLevel")
                            maxColumnLength[column] = 15;
                        if (column.DataPropertyName == "orderedBy")
                            maxColumnLength[column] = 15;
                        else if (column.DataPropertyName == "requiredDate")
                            maxColumnLength[column] = 14;
                        else if (column.DataPropertyName == "department")
                            maxColumnLength[column] = 8;
                        else if (column.DataPropertyName == "description")
                            maxColumnLength[column] = 30;
                        else if (column.DataPropertyName == "postDate")
                            maxColumnLength[column] = 14;
                        else if (!maxColumnLength.ContainsKey(column))
                        {
                            // A column's first value starts from the larger of header and cell
                            // length. When the DataColumn declares a MaxLength (-1 means no
                            // limit), that replaces the header length. Example: header "Notes",
                            // cell "abc" and MaxLength 50 start the width at 50.
                            int maxLength = Math.Max(column.HeaderText.Length, cellValue.Length);
                            if (row.Table.Columns[column.DataPropertyName].MaxLength >= 0)
                                maxLength = Math.Max(cellValue.Length, row.Table.Columns[column.DataPropertyName].MaxLength);
                            maxColumnLength[column] = maxLength;
                        }
                        else
                            maxColumnLength[column] = Math.Max(maxColumnLength[column], cellValue.Length);
                    }
                    else if (gridDetails.VirtualMode && !string.IsNullOrEmpty(column.DataPropertyName) && !row.Table.Columns.Contains(column.DataPropertyName) && !(column is DataGridViewLinkColumn))
                    {
                        // A virtual cell whose DataPropertyName is not a table column starts at
                        // header length plus one. It then grows to the longest formatted value
                        // obtained by raising CellValueNeeded and CellFormatting through
                        // reflection.
                        if (!maxColumnLength.ContainsKey(column))
                        {
                            maxColumnLength[column] = (column.HeaderText.Length + 1);
                        }
                        DataGridViewCellValueEventArgs cellValueEventArgs = new DataGridViewCellValueEventArgs(column.Index, itr1);
                        GetCellValueNeededValue(gridDetails, cellValueEventArgs);
                        if (cellValueEventArgs.Value != null)
                        {
                            DataGridViewCellFormattingEventArgs cellArgs = new DataGridViewCellFormattingEventArgs(column.Index, itr1, cellValueEventArgs.Value, cellValueEventArgs.Value.GetType(), column.CellTemplate.Style);
                            GetCellFormattingValue(gridDetails, cellArgs);
                            cellValueEventArgs.Value = cellArgs.Value;
                            maxColumnLength[column] = Math.Max(maxColumnLength[column], cellValueEventArgs.Value.ToString().Length);
                        }
                    }
                }
            }
            // Counts only grid rows that map to a DataRow; the count appears in the total line.
            int totalRowCount = 0;

            for (int itr1 = 0; itr1 < gridDetails.Rows.Count; ++itr1)
            {
                DataRow row = gridDetails.DataRowFromGridIndex(itr1);
                if (row == null)
                    continue;
                string rowString = string.Empty;
                foreach (DataGridViewColumn column in this.gridDetails.Columns)
                {
                    if (!column.Visible)
                        continue;
                    if (!string.IsNullOrEmpty(column.DataPropertyName) && row.Table.Columns.Contains(column.DataPropertyName))
                    {
                        string cellValue = this.gridDetails.Rows[itr1].Cells[column.Name].FormattedValue.ToType<string>();
                        if (column is DataGridViewCheckBoxColumn)
                        {
                            if (cellValue.ToLower() == "true".ToLower())
                                cellValue = "Yes";
                            else if (cellValue.ToLower() == "false".ToLower())
                                cellValue = "No";
                        }
                        else if (column is DataGridViewBDateTextBoxColumn && gridDetails.Rows[itr1].Cells[column.Name].Value is DateTime)
                        {
                            // Date columns print as MM/dd/yyyy instead of the grid's formatted
                            // text when the cell holds a DateTime.
                            cellValue = gridDetails.Rows[itr1].Cells[column.Name].Value.ToType<DateTime>().ToString("MM/dd/yyyy"); 
                        }
                        // The width is the measured maximum plus 4. For example, a longest value
                        // of 8 characters gives 12, and the text is cut through MaxStringLength to
                        // 11 before padding. Number columns add a trailing space and pad on the
                        // left, so figures line up on the right.
                        int maxLength = (maxColumnLength[column] + 4);
                        if (maxLength > 0)
                        {
                            if (column is DataGridViewBNumberBoxColumn)
                                rowString += (cellValue + " ").MaxStringLength(maxLength - 1).PadLeft(maxLength, ' ');
                            else
                                rowString += cellValue.MaxStringLength(maxLength - 1).PadRight(maxLength, ' ');
                        }
                        else
                            rowString += cellValue;
                    }
                    else if (itr1 >=0 && gridDetails.VirtualMode && !string.IsNullOrEmpty(column.DataPropertyName) && !row.Table.Columns.Contains(column.DataPropertyName) && !(column is DataGridViewLinkColumn))
                    {
                        DataGridViewCellValueEventArgs cellValueEventArgs = new DataGridViewCellValueEventArgs(column.Index, itr1);
                        GetCellValueNeededValue(gridDetails, cellValueEventArgs);
                        if (cellValueEventArgs.Value != null)
                        {
                            DataGridViewCellFormattingEventArgs cellArgs = new DataGridViewCellFormattingEventArgs(column.Index, itr1, cellValueEventArgs.Value, cellValueEventArgs.Value.GetType(), column.CellTemplate.Style);
                            GetCellFormattingValue(gridDetails, cellArgs);
                            cellValueEventArgs.Value = cellArgs.Value;
                        }
                        // Date-typed virtual columns print as MM/dd/yyyy unless the cell holds
                        // DBNull. These cells are padded without the MaxStringLength cut used for
                        // bound columns.
                        string cellValue = cellValueEventArgs.Value.GetString();
                        if (column.ValueType == typeof(DateTime) && itr1 >= 0 && gridDetails.Rows[itr1].Cells[column.Name].Value != DBNull.Value)
                            cellValue = gridDetails.Rows[itr1].Cells[column.Name].Value.ToType<DateTime>().ToString("MM/dd/yyyy");
                        int maxLength = (maxColumnLength[column] + 4);
                        if (maxLength > 0)
                        {
                            if (column is DataGridViewBNumberBoxColumn)
                                rowString += cellValue.PadLeft(maxLength, ' ');
                            else
                                rowString += cellValue.PadRight(maxLength, ' ');
                        }
                        else
                            rowString += cellValue;
                    }
                }
                listDataSet.AddListRow(rowString);
                totalRowCount++;
            }
            // A blank line, then the total, follow the data rows.
            listDataSet.AddListRow("");
            listDataSet.AddListRow("Total " + GetDesc(true) + " Requiring Approval: " + totalRowCount.ToString());

            // The header uses the first row only to test which data properties the table has; the
            // grid is known to have at least one row here. A column with no recorded width gets 15
            // characters.
            string printHeader = string.Empty;
            foreach (DataGridViewColumn column in gridDetails.Columns)
            {
                if (column.Visible)
                {
                    DataRow row = gridDetails.DataRowFromGridIndex(0);
                    if (((!string.IsNullOrEmpty(column.DataPropertyName) && row.Table.Columns.Contains(column.DataPropertyName)) || !(column is DataGridViewLinkColumn)) ||
                        (gridDetails.VirtualMode && !string.IsNullOrEmpty(column.DataPropertyName) && !row.Table.Columns.Contains(column.DataPropertyName)))
                    {
                        if ((!string.IsNullOrEmpty(column.DataPropertyName) && row.Table.Columns.Contains(column.DataPropertyName)) ||
                             (gridDetails.VirtualMode && !string.IsNullOrEmpty(column.DataPropertyName) && !row.Table.Columns.Contains(column.DataPropertyName)))
                        {
                            int maxLength = 15;
                            if (maxColumnLength.ContainsKey(column))
                            {
                                maxLength = maxColumnLength[column] + 4;
                            }
                            if (maxLength > 0)
                            {
                                if (column is DataGridViewBNumberBoxColumn)
                                    printHeader += (column.HeaderText + " ").MaxStringLength(maxLength - 1).PadLeft(maxLength, ' ');
                                else
                                    printHeader += column.HeaderText.MaxStringLength(maxLength - 1).PadRight(maxLength, ' ');
                            }
                            else
                                printHeader += column.HeaderText;
                        }
                    }
                }
            }

            // A header longer than 170 characters only triggers a warning; the report is still
            // produced.
            if (printHeader.Length > 170)
                LanbeLia.UserInterface.BMessageBox.Show("Warning: You have more columns selected than can fit on a single page",
                    "Print Grid", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            MiscTools.RunListReport(listDataSet, printHeader, GetDesc(true) + " Requiring Approval", string.Empty, 8d, ReportOrientation.Landscape, true);
            return new ErrorCode(true);
        }
        /// <summary>
        /// Opens a record by closing the dialog. After the user confirms, the full record row is
        /// stored in the jump fields and the form closes, leaving the caller to open that record.
        /// </summary>
        protected virtual void columnRecordIdentifier_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Subclasses can disable jumping; the default allows it.
            if (!this.CanJumpToRecord())
                return;
            DataSet dataSet = this.GetDataSetFromGridRowIndex(e.RowIndex);
            if (dataSet == null)
                return;
            if (dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Count == 0)
                return;
            DataRow row = dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0];
            DialogResult dialogResult = LanbeLia.UserInterface.BMessageBox.Show("View " + this.GetDesc(true, true) + " '" + WorkFlowTools.GetRecordIdentifyingName(row) + "'?  Doing so will close the Mass Approval dialog.",
                "View " + this.GetDesc(true) + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult != DialogResult.Yes)
                return;
            _JumpToRecordRow = row;
            _JumpToRecord = true;
            this.Close();
        }
        protected virtual bool CanJumpToRecord() { return true; }
        protected virtual void LoadAdditionalData(DataSet dataSet) { }
        protected virtual void view_MouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
        }
        /// <summary>
        /// Shows the read-only attachment dialog for a record with at least one counted attachment;
        /// otherwise an error balloon appears on the clicked cell. The common attachment folder is
        /// created first if missing, and a failure to create it stops with a message.
        /// </summary>
        private void attachments_MouseClick(System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            DataSet dataSet = this.GetDataSetFromGridRowIndex(e.RowIndex);
            if (dataSet == null)
                return;
            string tableName = WorkFlowTools.GetRecordTableName();
            DataRow recordRow = null;
            if (dataSet.Tables.Contains(tableName) && dataSet.Tables[tableName].Rows.Count > 0)
                recordRow = dataSet.Tables[tableName].Rows[0];
            // The lookup uses the raw id value as the key, so it matches only when the id column
            // holds long values like the keys stored by worker_DoWork.
            if (this.attachmentCountDict == null || recordRow == null || !this.attachmentCountDict.ContainsKey(recordRow["id"])
                || this.attachmentCountDict[recordRow["id"]] == 0)
            {
                gridDetails.ShowGridErrorBalloon(e.RowIndex, e.ColumnIndex, "There are no attachments for the selected " + WorkFlowTools.GetRecordTypeDescription(dataSet.Tables[tableName].Rows[0]) + ".");
                return;
            }
            // The folder comes from application settings and is passed to the dialog as the
            // attachment location.
            string attachmentsDir = LanbeLia.Settings.ApplicationGlobal.ApplicationSettings.CommonAttachmentFolder;
            DirectoryInfo attachmentDir = new DirectoryInfo(attachmentsDir);
            if (!attachmentDir.Exists)
            {
                try
                {
                    attachmentDir.Create();
                }
                catch (Exception exc)
                {
                    BMessageBox.Show("Failed to create attachment folders:\n\n" + exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            using (BRALANORDialog.Common.AttachmentDialog dialog = GetAttachmentDialog(recordRow["id"].ToType<long>(), attachmentsDir))
            {
                dialog.ShowDialog();
            }
        }
        /// <summary>
        /// In this dialog users can view attachments but cannot add, delete or print them.
        /// Subclasses can return a differently configured dialog.
        /// </summary>
        protected virtual BRALANORDialog.Common.AttachmentDialog GetAttachmentDialog(long recordID, string attachmentDir)
        {
            BRALANORDialog.Common.AttachmentDialog dialog = new BRALANORDialog.Common.AttachmentDialog(recordID, this.GetAttachmentType(), LanbeLia.Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, LanbeLia.Controls.AttachmentControl.ShareType.IndividualDatabase, attachmentDir);
            dialog.ShowPrintImageCheckbox = false;
            dialog.AllowUserToAddAttachments = false;
            dialog.AllowUserToDeleteAttachments = false;
            return dialog;
        }
        /// <summary>
        /// The requirement state is set for the record before the history form is built from
        /// WorkFlowTools.
        /// </summary>
        private void approvalHistory_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            DataSet dataSet = this.GetDataSetFromGridRowIndex(e.RowIndex);
            if (dataSet == null)
                return;
            if (dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Count == 0)
                return;
            WorkFlowTools.SetRequirementsBasedOnRow(dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0]);
            using (WorkFlowHistoryForm form = new WorkFlowHistoryForm(this.WorkFlowTools, dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0]))
            {
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Denies one record from its link cell, using the fully loaded copy of the record.
        /// </summary>
        private void deny_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            DataSet dataSet = this.GetDataSetFromGridRowIndex(e.RowIndex);
            if (dataSet == null)
                return;
            if (dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Count == 0)
                return;
            DataRow recordRow = dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0];
            DenyRecord(recordRow);
        }
        /// <summary>
        /// Shows the dialogs to deny and update the database for the given record row
        /// </summary>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        protected bool DenyRecord(DataRow recordRow)
        {
            // The level starts at 0 and RunDenyClicked may replace it. If that hook returns false,
            // the grid is left unchanged. Otherwise the row is removed or refreshed for the level
            // the hook reported, and no post-approval action runs.
            long? newLevelIdentifier = 0;
            bool denied = false;
            if (!this.RunDenyClicked(recordRow, ref newLevelIdentifier, out denied))
                return false;
            return UpdateOrRemoveRowAfterLevelChange(recordRow, newLevelIdentifier, false);
        }
        /// <summary>
        /// Administrators with WarnOnAdminWorkFlowApprovals on get a Yes/No warning when the
        /// explicit permission check fails for this record; answering No cancels the approval. An
        /// error while loading the requirements stops it before any dialog appears.
        /// </summary>
        private void approve_MouseClick(DataGridViewCellMouseEventArgs e)
        {
            DataSet dataSet = this.GetDataSetFromGridRowIndex(e.RowIndex);
            if (dataSet == null)
                return;
            if (dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Count == 0)
                return;
            if (ApplicationGlobal.ApplicationDatabaseSettings.WarnOnAdminWorkFlowApprovals &&
                this.CanApproveAnyRecord())
            {
                MelveTor.ErrorCode error = WorkFlowTools.SetRequirementsBasedOnRow(dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0]);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, false, false);
                    return;
                }
                error = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, false);
                if (!error.Success)
                {
                    System.Windows.Forms.DialogResult result = LanbeLia.UserInterface.BMessageBox.Show("Warning: You are attempting to approve " + StringTools.GetIndefiniteArticle(GetDesc(false, true)) + " " +
                        GetDesc(false, true) + " for which you do not explicitly have approval rights.  As an administrator you may approve this " + GetDesc(false, true) + " anyway." +
                        "\n\nAre you sure that you wish to continue?", "Approval Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != System.Windows.Forms.DialogResult.Yes)
                        return;
                }
            }
            DataRow recordRow = dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0];
            ApproveRecord(dataSet, recordRow);
        }



        /// <summary>
        /// Return the level that the given record should be moved to when completely approved.
        /// Used to determine wether to run post approval action after step
        /// </summary>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        protected virtual long GetEndLevelForRecord(DataRow recordRow)
        {
            // By default this is the same end level that ApproveRecord and the bulk approval
            // compare against.
            return WorkFlowTools.GetFlowLevelIDForNodeCategory(1);
        }

        /// <summary>
        /// When false, rows stay in the grid after a level change and only their level columns are
        /// refreshed.
        /// </summary>
        protected virtual bool ShouldRemoveRowsAfterLevelChange() { return true; }
        /// <summary>
        /// When false, ApproveRecord and the bulk worker skip the per-user permission check for the
        /// row.
        /// </summary>
        protected virtual bool CheckCanApprove(System.Data.DataRow recordRow) { return true; }
        /// <summary>
        /// Shows any dialogs to approve the user approval for the given record row and do appropriate updates to reflect the approval
        /// </summary>
        /// <param name="dataSet"></param>
        /// <param name="recordRow"></param>
        /// <returns></returns>
        protected bool ApproveRecord(DataSet dataSet, DataRow recordRow)
        {
            // Requirements for this row are loaded first, because the permission check and the
            // later level lookups read that state.
            WorkFlowTools.SetRequirementsBasedOnRow(recordRow);
            // Non-administrators must pass the permission check here. Administrators pass without
            // it; approve_MouseClick has already warned them where needed.
            if (CheckCanApprove(recordRow) && !CanApproveAnyRecord())
            {
                MelveTor.ErrorCode error = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, false, false);
                    return false;
                }
            }
            // RunApprovalClicked replaces the 0 with the level the record moved to. The cached
            // level name follows only when that level id is known.
            long? newLevelIdentifier = 0;
            if (!RunApprovalClicked(recordRow, ref newLevelIdentifier))
                return false;

            //Do updating here
            if (newLevelIdentifier.HasValue && dictApprovalLevelnames.ContainsKey(newLevelIdentifier.Value))
            {
                dictCurrentApprovalLevels[recordRow["id"].ToType<long>()] = dictApprovalLevelnames[newLevelIdentifier.Value];
            }
            bool shouldDoPostSave = false;
            // Only with this security is the new level written to the row and its requirements
            // reloaded, to decide whether the record reached the end level and a post-approval
            // action applies. The user is asked when PromptToRunPostApprovalAction is true;
            // otherwise ShouldAutomaticallyRunPostApprovalAction decides.
            if (this.HasSecurityForFullyApprovedAction())
            {
                MelveTor.ErrorCode error = WorkFlowTools.SetCurrentFlowLevelID(recordRow, newLevelIdentifier.Value);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, false, false);
                    return false;
                }
                error = WorkFlowTools.SetRequirementsBasedOnRow(recordRow);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, false, false);
                    return false;
                }
                long finalFlowLevelID = WorkFlowTools.GetFlowLevelIDForNodeCategory(1);
                if (newLevelIdentifier == finalFlowLevelID && this.HasPostApprovalAction())
                {
                    if (this.PromptToRunPostApprovalAction(recordRow))
                    {
                        if(LanbeLia.UserInterface.BMessageBox.ShowYesNoQuestion("This " + this.GetDesc(false, true) + " is now fully approved.\n\n" +
                            "Would you like to " + this.GetPostApprovalActionVerb(false, recordRow) + " at this time?") == DialogResult.Yes)
                                shouldDoPostSave = true;
                    }
                    else
                    {
                        shouldDoPostSave = ShouldAutomaticallyRunPostApprovalAction(recordRow);
                    }
                }
            }

            // For a single record the two actions are exclusive: the additional approval action
            // runs only when the fully approved action does not.
            if (shouldDoPostSave)
            {
                List<DataRow> rowList = new List<DataRow>();
                rowList.Add(recordRow);
                RunFullyApprovedAction(rowList);
            }
            else if (ShouldDoAdditionalApprovalAction(recordRow))
            {
                List<DataRow> rowList = new List<DataRow>();
                rowList.Add(recordRow);
                DoAdditionalApprovalAction(rowList);
            }
            // Passing shouldDoPostSave makes the next step skip its further-level check, so a
            // record whose fully approved action ran is removed whenever removal is enabled.
            return UpdateOrRemoveRowAfterLevelChange(recordRow, newLevelIdentifier, shouldDoPostSave);
        }

        /// <summary>
        /// Decides whether a row leaves the grid after its level changed. canUserMoveFurther starts
        /// true, meaning remove. It becomes false only when all of these hold: the new level is not
        /// the end level; the user may still act at that level or is an administrator; and that
        /// level has next levels. Such a row stays, with a refreshed level name and
        /// explicit-approval flag.
        /// </summary>
        private bool UpdateOrRemoveRowAfterLevelChange(DataRow recordRow, long? newApprovalID, bool runFullyApprovedAction)
        {
            bool canUserMoveFurther = true;
            if (!runFullyApprovedAction && newApprovalID.HasValue)
            {
                MelveTor.ErrorCode error = WorkFlowTools.SetRequirementsBasedOnRow(recordRow);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, false, false);
                    return false;
                }
                long finalIdentifier = GetEndLevelForRecord(recordRow);
                if (newApprovalID != finalIdentifier)
                {
                    // The new level is written into the requirement state temporarily, so
                    // CanUserMoveToNextLevel and GetNextLevels evaluate from it. Setting -1
                    // afterwards clears that override.
                    WorkFlowTools.RequirementValues.CurrentWorkFlowLevelID = newApprovalID.Value;
                    if (WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User).Success || 
                        this.CanApproveAnyRecord())
                    {
                        List<WorkFlowDataSet.FlowLevelsRow> nextLevels;
                        error = WorkFlowTools.GetNextLevels(out nextLevels);
                        if (error.Success && nextLevels.Count > 0)
                            canUserMoveFurther = false;
                    }
                    WorkFlowTools.RequirementValues.CurrentWorkFlowLevelID = -1;
                }
            }
            // Rows.Find needs a primary key on the record table. It looks up the form's own row,
            // because recordRow may be a separate copy loaded by LoadDataSetWithAllDetails.
            DataRow rowInMassApprovalForm = DataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Find(recordRow["id"]);
            if (rowInMassApprovalForm != null)
            {
                if (ShouldRemoveRowsAfterLevelChange() && canUserMoveFurther)
                {
                    DataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Remove(rowInMassApprovalForm);
                }
                else if (rowInMassApprovalForm.Table.Columns.Contains("currentApprovallevelName") && rowInMassApprovalForm.Table.Columns.Contains("userCanExplicitelyApproveRow"))
                {
                    // Refreshes a kept row. Its level name and approvalLevelID take the new level,
                    // and the explicit-approval flag is recomputed after the row is loaded into
                    // the requirement state with the level read from recordRow. The name lookup
                    // expects the new level id to be in dictApprovalLevelnames.
                    WorkFlowTools.SetRequirementsBasedOnRow(recordRow);
                    long originalApprovalLevelID;
                    WorkFlowTools.GetCurrentFlowLevelID(recordRow, out originalApprovalLevelID);
                    rowInMassApprovalForm["currentApprovalLevelName"] = dictApprovalLevelnames[newApprovalID.Value];
                    rowInMassApprovalForm["approvalLevelID"] = newApprovalID.Value;
                    WorkFlowTools.SetRequirementsBasedOnRow(rowInMassApprovalForm);
                    WorkFlowTools.SetCurrentFlowLevelID(rowInMassApprovalForm, originalApprovalLevelID);
                    rowInMassApprovalForm["userCanExplicitelyApproveRow"] = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, false).Success;
                    WorkFlowTools.RequirementValues.CurrentWorkFlowLevelID = -1;
                }
            }
            return true;

        }

        #region " Control help functions "

        private string GetDesc(bool titleCase) { return this.GetDesc(titleCase, false); }
        /// <summary>
        /// Builds the record type text for messages: lowercase unless titleCase, then singular or
        /// plural. The description comes from the first selected row, else the first loaded record,
        /// else a blank row added to a fresh DataSet. This lets it work before data is loaded or
        /// when the grid is empty.
        /// </summary>
        private string GetDesc(bool titleCase, bool singular)
        {
            //Trys to get description from first selected row, or from first row in table
            string tableName = WorkFlowTools.GetRecordTableName();
            DataRow row = null;
            if (gridDetails.SelectedRows != null && gridDetails.SelectedRows.Count > 0)
                row = gridDetails.DataRowFromGridIndex(gridDetails.SelectedRows[0].Index);
            if (row == null)
            {
                if (DataSet.Tables[tableName].Rows.Count > 0)
                    row = DataSet.Tables[tableName].Rows[0];
                else
                {
                    DataSet dataSet = WorkFlowTools.GetNewRecordDataSetType();
                    dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Add(dataSet.Tables[WorkFlowTools.GetRecordTableName()].NewRow());
                    row = dataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows[0];
                }
            }
            string description = WorkFlowTools.GetRecordTypeDescription(row).ToLower();
            if (titleCase)
                description = WorkFlowTools.GetRecordTypeDescription(row).ToTitleCase();
            if (singular)
                description = description.MakeSingular();
            else
                description = description.MakePlural();
            return description;
        }
        /// <summary>
        /// Lets a subclass stop a bulk approve (true) or deny (false) before any confirmation is
        /// shown.
        /// </summary>
        protected virtual bool VerifyCanApproveOrDenySelected(bool approving) { return true; }
        /// <summary>
        /// Lets a subclass handle a one-row bulk approval itself; setting handled ends the bulk
        /// path.
        /// </summary>
        protected virtual void DoSingleRecordApproval(DataRow recordRow, out bool handled)
        {
            handled = false;
        }
        #endregion

        /// <summary>
        /// Bulk approval. It confirms with the user, collects the options, checks the rows and runs
        /// worker_DoWorkApproveRecord on a modal progress dialog. It then handles post-approval
        /// actions and updates or removes each row. Any failure the worker reports stops the
        /// handler before the grid is touched.
        /// </summary>
        private void btnApproveSelected_Click(object sender, EventArgs e)
        {
            if (gridDetails.SelectedRows == null || gridDetails.SelectedRows.Count == 0)
            {
                BalloonTip.Show(this.btnApproveSelected, "Error", "You do not have any " + this.GetDesc(false) + " selected.");
                return;
            }
            if (!this.VerifyCanApproveOrDenySelected(true))
                return;
            if (gridDetails.SelectedRows.Count == 1)
            {
                bool handled = false;
                DoSingleRecordApproval(this.gridDetails.DataRowFromGridIndex(this.gridDetails.SelectedRows[0].Index), out handled);
                if (handled)
                    return;
            }
            // The count decides the wording: 1 selected row uses the singular description, 3 use
            // the plural.
            string confirmationMessage = "You are about to approve " + gridDetails.SelectedRows.Count.ToString() + " " + this.GetDesc(false, gridDetails.SelectedRows.Count == 1) + ".";
            System.Windows.Forms.DialogResult result = LanbeLia.UserInterface.BMessageBox.ShowCheckBoxConfirmation(confirmationMessage,
                "Approve " + this.GetDesc(true), "Are you sure you wish to continue?");
            if (result != System.Windows.Forms.DialogResult.Yes)
                return;

            // The options form supplies the brief reason and notes that are passed to the worker.
            using (WorkFlowApprovalOptionsForm form = new WorkFlowApprovalOptionsForm("<Highest Level Current User Can Approve For " + this.GetDesc(true, false) + ">"))
            {
                result = form.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                // While rows are collected, administrators with warnings on are checked row by
                // row. One row lacking explicit rights is enough for a single warning covering all
                // rows, and a requirements error aborts the whole action.
                bool findInconsistantApprovalLevelList = false;
                List<DataRow> rowList = new List<DataRow>();
                foreach (DataGridViewRow row in gridDetails.SelectedRows)
                {
                    DataRow dataRow = this.gridDetails.DataRowFromGridIndex(row.Index);
                    if (dataRow != null)
                    {
                        rowList.Add(dataRow);
                        if (ApplicationGlobal.ApplicationDatabaseSettings.WarnOnAdminWorkFlowApprovals && this.CanApproveAnyRecord())
                        {
                            MelveTor.ErrorCode error = WorkFlowTools.SetRequirementsBasedOnRow(dataRow);
                            if (!error.Success)
                            {
                                MiscTools.DisplayError(error, false, false);
                                return;
                            }
                            error = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, false);
                            if (!error.Success)
                                findInconsistantApprovalLevelList = true;
                        }
                    }
                }
                if (findInconsistantApprovalLevelList)
                {
                    System.Windows.Forms.DialogResult result1 = LanbeLia.UserInterface.BMessageBox.Show("Warning: You are attempting to approve " + "one or more " +
                        GetDesc(false) + " for which you do not explicitly have approval rights.  As an administrator you may approve the " + GetDesc(false) + " anyway." +
                        "\n\nAre you sure that you wish to continue?", "Approval Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 != System.Windows.Forms.DialogResult.Yes)
                        return;
                }
                // The worker receives the rows, brief reason and notes as a three-element array,
                // in this order.
                object[] parameters = new object[3];
                parameters[0] = rowList;
                parameters[1] = form.Settings.BriefReason;
                parameters[2] = form.Settings.Notes;
                using (BRALANORDialog.Common.ProgressDialog progressDialog = this.progressDialog = new BRALANORDialog.Common.ProgressDialog("Approving Selected " + GetDesc(true, false) + "...", "Approving " + GetDesc(true, false), parameters))
                {
 
                    progressDialog.DisplayCancelButton = false;
                    progressDialog.Style = ProgressBarStyle.Marquee;
                    progressDialog.MinimumDisplayTime = 1000;
                    progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWorkApproveRecord);
                    progressDialog.ShowDialog();

                    // A null result is reported as an unknown error.
                    MelveTor.ErrorCode result1 = progressDialog.ProgressWorkerResult as MelveTor.ErrorCode;
                    if(result1 == null)
                    {
                        MiscTools.DisplayError(new ErrorCode(false, "An unknown error has occured"), true, "Error Approving " + GetDesc(true, false));
                        return;
                    }
                    if (!result1.Success)
                    {
                        MiscTools.DisplayError(result1, true, "Error Approving " + GetDesc(true, false));
                        return;
                    }
                    else
                        LanbeLia.UserInterface.BMessageBox.ShowInformation("Selected " + GetDesc(true, false) + " Successfully Approved.");
                    // After success, rows that want the additional approval action are collected
                    // first.
                    bool doneFullyApprovedAction = false;
                    bool doAdditionalApprovalAction = false;
                    List<DataRow> listForApprovingAcitonRows = new List<DataRow>();
                    List<DataRow> listForApprovedOrApprovingActionRows = new List<DataRow>();
                    foreach (DataRow row in rowList)
                    {
                        if (this.ShouldDoAdditionalApprovalAction(row))
                        {
                            doAdditionalApprovalAction = true;
                            listForApprovingAcitonRows.Add(row);
                        }
                    }
                    // With security for fully approved actions, each row at the end level with a
                    // post action is listed. Only the first prompted row asks a question. Later
                    // prompted rows count as Yes once any row has triggered the action, and as No
                    // otherwise. Rows answered Yes, and every unprompted end-level row, are
                    // dropped from the additional-action list. Unprompted rows use
                    // ShouldAutomaticallyRunPostApprovalAction.
                    Dictionary<DataRow, bool> dictionaryDataRows = new Dictionary<DataRow,bool>();
                    if (HasSecurityForFullyApprovedAction())
                    {
                        bool hasPromptedSuccessfulApprouval = false;
                        foreach (DataRow row in rowList)
                        {
                            dictionaryDataRows[row] = false;
                            MelveTor.ErrorCode error = WorkFlowTools.SetRequirementsBasedOnRow(row);
                            if (!error.Success)
                            {
                                MiscTools.DisplayError(error, false, false);
                                return;
                            }
                            // The level read here is the one the worker wrote to the row, so it
                            // reflects the approval just made.
                            long finalFlowLevelID = WorkFlowTools.GetFlowLevelIDForNodeCategory(1);
                            long currentFlowLevelID;
                            error = WorkFlowTools.GetCurrentFlowLevelID(row, out currentFlowLevelID);
                            if (!error.Success)
                            {
                                MiscTools.DisplayError(error, true, "Error Approving " + GetDesc(true, false));
                                return;
                            }
                            if (currentFlowLevelID == finalFlowLevelID && this.HasPostApprovalAction())
                            {
                                listForApprovedOrApprovingActionRows.Add(row);
                                if (this.PromptToRunPostApprovalAction(row))
                                {
                                    System.Windows.Forms.DialogResult promptToRunResult = DialogResult.Yes;
                                    if (!hasPromptedSuccessfulApprouval)
                                    {
                                        if (rowList.Count > 1)
                                            promptToRunResult = LanbeLia.UserInterface.BMessageBox.ShowYesNoQuestion("Would you like to " + this.GetPostApprovalActionVerb(rowList.Count > 1, row) + " fully approved " + GetDesc(false) + " at this time?");
                                        else
                                            promptToRunResult = LanbeLia.UserInterface.BMessageBox.ShowYesNoQuestion("This " + GetDesc(false, true) + " is now fully approved.\n\n" +
                                                "Would you like to " + this.GetPostApprovalActionVerb(false, row) + " at this time?");
                                    }
                                    else if (!doneFullyApprovedAction)
                                    {
                                        promptToRunResult = DialogResult.No;
                                    }
                                    hasPromptedSuccessfulApprouval = true;
                                    if (promptToRunResult == DialogResult.Yes)
                                    {
                                        if (listForApprovingAcitonRows.Contains(row))
                                            listForApprovingAcitonRows.Remove(row);
                                        doneFullyApprovedAction = true;
                                        dictionaryDataRows[row] = true;
                                    }
                                }
                                else
                                {
                                    if (listForApprovingAcitonRows.Contains(row))
                                        listForApprovingAcitonRows.Remove(row);
                                    dictionaryDataRows[row] = this.ShouldAutomaticallyRunPostApprovalAction(row);
                                    if (dictionaryDataRows[row])
                                        doneFullyApprovedAction = true;
                                }
                                
                            }
                            
                        }
                    }
                    // The action receives every end-level row that has a post action, not only the
                    // rows marked true in dictionaryDataRows.
                    if (doneFullyApprovedAction)
                        RunFullyApprovedAction(listForApprovedOrApprovingActionRows);
                     
                    if (doAdditionalApprovalAction && listForApprovingAcitonRows.Count > 0)
                    {
                        DoAdditionalApprovalAction(listForApprovingAcitonRows);
                    }
                    // Each row is updated or removed using its level after approval. Rows marked
                    // true in dictionaryDataRows skip the further-level check.
                    foreach (DataRow row in rowList)
                    {
                        bool runFullyPprovedAction = false;
                        if (dictionaryDataRows.ContainsKey(row))
                        {
                            runFullyPprovedAction = dictionaryDataRows[row];
                        }
                        long currentLevel;
                        result1 = WorkFlowTools.GetCurrentFlowLevelID(row, out currentLevel);
                        UpdateOrRemoveRowAfterLevelChange(row, currentLevel, runFullyPprovedAction);
                    }
                }
            }

        }


        /// <summary>
        /// By default the target is the highest level the user can send the record to. recordRow
        /// and currentFlowLevelID are available to overrides.
        /// </summary>
        protected virtual MelveTor.ErrorCode GetHighestLevelToApprovalRecordRow(DataRow recordRow, long currentFlowLevelID, out long sendToNextLevel)
        {
            return WorkFlowTools.GetHighestLevelUserCanSendTo(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User, out sendToNextLevel); 
        }
        /// <summary>
        /// Runs on the background worker. All rows are changed on one connection, inside a local
        /// transaction unless an ambient one exists, and one audit record with a detail per row is
        /// inserted at the end. A failing row is skipped and its error combined, but any combined
        /// error rolls back every row. Emails are sent in finally when requested, and e.Result
        /// always ends as the combined error.
        /// </summary>
        private void worker_DoWorkApproveRecord(object sender, DoWorkEventArgs e)
        {
            object[] parameters = (object[])e.Argument;
            List<DataRow> recordRows = (List<DataRow>)parameters[0];
            string reason = (string)parameters[1];
            string notes = (string)parameters[2];
            // Shared across iterations; each row overwrites it before use.
            long newFlowLevelIdentifier = -1;
            MelveTor.ErrorCode error = new ErrorCode();
            try
            {
                DatabaseConnectionInformation info = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, WorkFlowTools.ApplicationType);
                using (LorreviaConnection connection = new LorreviaConnection(info))
                {
                    connection.Open();
                    // A local transaction is begun only when no System.Transactions scope is
                    // ambient.
                    IDbTransaction transaction = null;
                    if (System.Transactions.Transaction.Current == null)
                        transaction = connection.BeginTransaction();
                    try
                    {
                        // One audit record covers the whole batch. ReferenceId -1 and the table
                        // "MassApproval" mark it as not tied to a single record.
                        MelveTor.Data.Auditing.AuditRecord auditRecord = new MelveTor.Data.Auditing.AuditRecord();
                        auditRecord.AuditDate = DateTime.Now;
                        auditRecord.AuditType = MelveTor.Data.Auditing.AuditTypes.UpdateRecord;
                        auditRecord.ReferenceId = -1;
                        auditRecord.ReferenceTable = "MassApproval";
                        auditRecord.UserName = ApplicationGlobal.User.Username;
                        auditRecord.Description = "Mass Approved Records";
                        foreach (DataRow recordRow in recordRows)
                        {
                            long currentFlowLevelID;
                            MelveTor.ErrorCode stepError = WorkFlowTools.GetCurrentFlowLevelID(recordRow, out currentFlowLevelID);
                            if (!stepError.Success)
                            {
                                error.CombineErrorCode(stepError);
                                continue;
                            }
                            stepError = WorkFlowTools.SetRequirementsBasedOnRow(recordRow);
                            if (!stepError.Success)
                            {
                                error.CombineErrorCode(stepError);
                                continue;
                            }
                            bool hasDatabaseApprovalAccess = false;
                            // When CheckCanApprove is true, non-administrators must pass the
                            // permission check. Administrators are marked instead, so the fallback
                            // below can pick a level for them.
                            if (CheckCanApprove(recordRow))
                            {
                                if (!CanApproveAnyRecord())
                                {
                                    MelveTor.ErrorCode tempError = WorkFlowTools.CanUserMoveToNextLevel(ApplicationGlobal.AdministrationSettings.DbInfo, ApplicationGlobal.User);
                                    if (!tempError.Success)
                                    {
                                        error.CombineErrorCode(tempError);
                                        continue;
                                    }
                                }
                                else
                                    hasDatabaseApprovalAccess = true;
                            }
                            stepError = GetHighestLevelToApprovalRecordRow(recordRow, currentFlowLevelID, out newFlowLevelIdentifier);  
                            if (!stepError.Success)
                            {
                                // When no highest level is found, an administrator still proceeds
                                // if the record has exactly one next level. With zero or several
                                // next levels, and for other users, the row fails.
                                if (hasDatabaseApprovalAccess)
                                {
                                    List<WorkFlowDataSet.FlowLevelsRow> updateLevelRowList;
                                    WorkFlowTools.GetNextLevels(out updateLevelRowList);
                                    if (updateLevelRowList.Count == 1)
                                    {
                                        newFlowLevelIdentifier = updateLevelRowList[0].id;
                                    }
                                    else
                                    {
                                        error.CombineErrorCode(stepError);
                                        continue;
                                    }
                                }
                                else
                                {
                                    error.CombineErrorCode(stepError);
                                    continue;
                                }

                            }

                            // A new status-change object per row shares the worker's connection
                            // and transaction. ForceSendEmailInBatch is set so notifications go
                            // through the batch email sending in finally.
                            WorkFlowStatusChangeToolsBase statusTools = CreateWorkFlowStatusChangeTools(connection, transaction, WorkFlowTools, ApplicationGlobal.AdministrationSettings, ApplicationGlobal.User, ApplicationGlobal.License);
                            statusTools.Settings.RecordID = WorkFlowTools.GetRecordID(recordRow);
                            statusTools.Settings.RecordType = WorkFlowTools.GetRecordType(recordRow);
                            statusTools.Settings.NewFlowLevelID = newFlowLevelIdentifier;
                            statusTools.Settings.Reason = reason;
                            statusTools.Settings.Notes = notes;
                            statusTools.Settings.ForceSendEmailInBatch = true;

                            stepError = statusTools.SendRecordToNextLevel();
                            if (!stepError.Success)
                            {
                                error.CombineErrorCode(stepError);
                                continue;
                            }
                            // The in-memory row gets the new level, so the UI thread's
                            // post-approval logic reads it after the dialog closes.
                            stepError = WorkFlowTools.SetCurrentFlowLevelID(recordRow, newFlowLevelIdentifier);
                            if (!stepError.Success)
                            {
                                error.CombineErrorCode(stepError);
                                continue;
                            }
                            // Level names come from the status tools' output; a level not found in
                            // FlowLevels is audited as "Unknown".
                            WorkFlowDataSet.FlowLevelsRow previousLevel = WorkFlowTools.DataSet.FlowLevels.FindByid(statusTools.Output.CurrentFlowLevelID);
                            WorkFlowDataSet.FlowLevelsRow newLevel = WorkFlowTools.DataSet.FlowLevels.FindByid(statusTools.Output.NewFlowLevelID);
                            string name = WorkFlowTools.GetRecordTypeDescription(recordRow) + ": " + WorkFlowTools.GetRecordIdentifyingName(recordRow);
                            string fromName = "Unknown";
                            string toName = "Unknown";
                            if (previousLevel != null)
                                fromName = previousLevel.name;
                            if (newLevel != null)
                                toName = newLevel.name;
                            auditRecord.Details.Add(new MelveTor.Data.Auditing.AuditDetailItem(auditRecord.Id, auditRecord.ReferenceTable, "record",
                                name, fromName, toName, MelveTor.Data.Auditing.AuditTypes.UpdateRecord));
                        }
                        // The audit record is written in the same transaction, so it is rolled
                        // back together with the level changes.
                        AuditManager.InsertAuditRecord(auditRecord, connection, transaction);
                    }
                    catch (Exception exc)
                    {
                        // An exception rolls back everything, replaces the combined error with a
                        // single one and returns; finally still sets e.Result.
                        if (transaction != null)
                            transaction.Rollback();
                        error = new ErrorCode("An error occurred while updating the " + GetDesc(false, true) + ".", exc);
                        return;
                    }

                    // A failure on any single row rolls back the whole batch.
                    if (!error.Success)
                    {
                        if (transaction != null)
                            transaction.Rollback();
                        return;
                    }

                    if (transaction != null)
                        transaction.Commit();
                }
            }
            catch (Exception exc)
            {
                // Exceptions outside the transaction block, such as while opening the connection,
                // are combined into the error.
                error.CombineErrorCode(new ErrorCode(exc));
                e.Result = error;
            }
            finally
            {
                try
                {
                    // Batch emails are sent whether or not the approvals committed, and a sending
                    // failure is added to the result.
                    if (this.ShouldSendEmailImmediately())
                        BatchEmailTools.SendOutBatchEmails(null, ApplicationGlobal.ApplicationDatabaseSettings, null, this.context, ApplicationGlobal.License);

                }
                catch (Exception exc)
                {
                    error.CombineErrorCode(new ErrorCode(exc));
                }
                e.Result = error;
             }
        }

        /// <summary>
        /// Bulk denial. It confirms, collects the reason and notes and runs
        /// worker_DoWorkDenyRecords on a modal progress dialog. On success it removes every denied
        /// row from the grid's table. No post-approval or additional actions apply.
        /// </summary>
        private void btnDenySelected_Click(object sender, EventArgs e)
        {
            if (gridDetails.SelectedRows == null || gridDetails.SelectedRows.Count == 0)
            {
                BalloonTip.Show(this.btnDenySelected, "Error", "You do not have any " + this.GetDesc(false) + " selected.");
                return;
            }
            if (!this.VerifyCanApproveOrDenySelected(false))
                return;
            string confirmationMessage = "You are about to deny " + gridDetails.SelectedRows.Count.ToString() + " " + this.GetDesc(false) + ".\n\n" +
                                        "This will completely cancel each selected " + this.GetDesc(false, true) + ".";
            System.Windows.Forms.DialogResult result = LanbeLia.UserInterface.BMessageBox.ShowCheckBoxConfirmation(confirmationMessage,
                "Deny " + GetDesc(true, false), "Are you sure you wish to continue?");
            if (result != System.Windows.Forms.DialogResult.Yes)
                return;
            // The denial options form starts with an empty level dictionary.
            using (WorkFlowDenialOptionsForm form = new WorkFlowDenialOptionsForm(new Dictionary<long, string>(), true))
            {
                result = form.ShowDialog();
                if (result != DialogResult.OK)
                    return;
                List<DataRow> rowList = new List<DataRow>();
                foreach (DataGridViewRow row in gridDetails.SelectedRows)
                {
                    DataRow dataRow = this.gridDetails.DataRowFromGridIndex(row.Index);
                    if (dataRow != null)
                        rowList.Add(dataRow);
                }
                object[] parameters = new object[3];
                parameters[0] = rowList;
                parameters[1] = form.Settings.BriefReason;
                parameters[2] = form.Settings.Notes;
                using (BRALANORDialog.Common.ProgressDialog progressDialog = this.progressDialog =new BRALANORDialog.Common.ProgressDialog("Denying Selected " + GetDesc(true, false) + "...", "Denying " + GetDesc(true, false), parameters))
                {

                    progressDialog.DisplayCancelButton = false;
                    progressDialog.Style = ProgressBarStyle.Marquee;
                    progressDialog.MinimumDisplayTime = 1000;
                    progressDialog.BackgroundWorker.DoWork += new DoWorkEventHandler(worker_DoWorkDenyRecords);
                    progressDialog.ShowDialog();

                    MelveTor.ErrorCode result1 = progressDialog.ProgressWorkerResult as MelveTor.ErrorCode;
                    if (!result1.Success)
                    {
                        MiscTools.DisplayError(result1, true, "Error Denying " + GetDesc(true, false));
                        return;
                    }
                    else
                        LanbeLia.UserInterface.BMessageBox.ShowInformation("Selected " + GetDesc(true, false) + " Successfully Denied/Cancelled.");
                    // Rows are removed only after the whole batch succeeded.
                    foreach (DataRow row in rowList)
                    {
                        DataSet.Tables[WorkFlowTools.GetRecordTableName()].Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the background worker. Every row is sent to the cancelled level with the same
        /// reason and notes, inside a TransactionScope using ReadCommitted and a 60-minute timeout.
        /// Row failures are combined and end the scope without reaching the finishing helper.
        /// Emails are sent in finally, as for approvals, and e.Result is always set.
        /// </summary>
        private void worker_DoWorkDenyRecords(object sender, DoWorkEventArgs e)
        {
            object[] parameters = (object[])e.Argument;
            List<DataRow> recordRows = (List<DataRow>)parameters[0];
            string reason = (string)parameters[1];
            string notes = (string)parameters[2];
            MelveTor.ErrorCode error = new ErrorCode();
            try
            {
                DatabaseConnectionInformation info = ExternalApplicationObjects.GetConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings, WorkFlowTools.ApplicationType);
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = new TimeSpan(0, 60, 0);
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    using (LorreviaConnection connection = new LorreviaConnection(info))
                    {
                        connection.Open();
                        IDbTransaction transaction = null;
                        // Inside the scope an ambient transaction exists, so this local
                        // transaction is not started and transaction stays null. The rollback and
                        // commit branches then do nothing, and the outcome rests on the scope.
                        if (System.Transactions.Transaction.Current == null)
                            transaction = connection.BeginTransaction();
                        try
                        {
                            foreach (DataRow recordRow in recordRows)
                            {
                                WorkFlowStatusChangeToolsBase statusTools = CreateWorkFlowStatusChangeTools(connection, transaction, WorkFlowTools, ApplicationGlobal.AdministrationSettings, ApplicationGlobal.User, ApplicationGlobal.License);
                                statusTools.Settings.RecordID = WorkFlowTools.GetRecordID(recordRow);
                                statusTools.Settings.RecordType = WorkFlowTools.GetRecordType(recordRow);
                                statusTools.Settings.Reason = reason;
                                statusTools.Settings.Notes = notes;
                                statusTools.Settings.ForceSendEmailInBatch = true;
                                MelveTor.ErrorCode cancelError = statusTools.SendRecordToCanceledLevel();
                                if (!cancelError.Success)
                                {
                                    error.CombineErrorCode(cancelError);
                                    continue;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            if (transaction != null)
                                transaction.Rollback();
                            error = new ErrorCode("An error occurred while updating the " + GetDesc(false, true) + ".", exc);
                            return;
                        }

                        // Returning here skips MiscTools.DisposeTransactionScope. A
                        // TransactionScope disposed without Complete rolls back its work.
                        if (!error.Success)
                        {
                            if (transaction != null)
                                transaction.Rollback();
                            return;
                        }

                        if (transaction != null)
                            transaction.Commit();
                        // Reached only when every row succeeded; the scope is finished through
                        // this helper before the using blocks end.
                        MiscTools.DisposeTransactionScope(scope, connection, true);
                    }
                }
            }
            finally
            {
                try
                {
                    if (this.ShouldSendEmailImmediately())
                        BatchEmailTools.SendOutBatchEmails(null, ApplicationGlobal.ApplicationDatabaseSettings, null, this.context, ApplicationGlobal.License);

                }
                catch (Exception exc)
                {
                    error.CombineErrorCode(new ErrorCode("Error sending emails.", exc));
                }
                e.Result = error;
            }
        }
        #endregion

        #region " Designer "

        /// <summary>
        /// The fields below are created in InitializeComponent; components is disposed only when it
        /// is not null.
        /// </summary>
        protected System.ComponentModel.IContainer components;
        public LanbeLia.Controls.OkCancel okCancel1;
        public LanbeLia.Controls.BevelLine bevelLine1;
        public LanbeLia.Controls.Common.BDataGridViewReadOnly gridDetails;
        public LanbeLia.Controls.GroupPanel groupPanel1;
        public LanbeLia.Controls.GroupPanel groupPanel2;
        public LanbeLia.Controls.Common.BButton btnApproveSelected;
        public LanbeLia.Controls.Common.BButton btnDenySelected;
        public LanbeLia.Controls.Common.BLabel lbInstructions;
        public LanbeLia.Controls.Common.BButton btnPrintGrid;
        public LanbeLia.Controls.Common.BCheckBox ckApprovalLevel;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn columnRecordIdentifier;
        public LanbeLia.Controls.Common.DataGridViewBTextBoxColumn description;
        public LanbeLia.Controls.Common.DataGridViewBTextBoxColumn enteredBy;
        public LanbeLia.Controls.Common.DataGridViewBTextBoxColumn approvalLevel;
        public LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn amount;
        public LanbeLia.Controls.Common.DataGridViewBTextBoxColumn overBudget;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn viewHistory;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn approvalHistory;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn attachments;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn approve;
        public LanbeLia.Controls.Common.DataGridViewBLinkLabelColumn deny;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

    }
}
