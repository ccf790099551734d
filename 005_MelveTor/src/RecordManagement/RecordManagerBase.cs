using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.TableViewInformation;

namespace MelveTor.RecordManagement
{
    /// <summary>
    /// The record editing engine behind an IRecordView: it loads the view's record table one
    /// record at a time through the table information's paging query, moves between records,
    /// adds, saves, deletes and cancels over the view's DataSet inside one transaction, writes
    /// the audit records of the changes and keeps the view's edit mode. The applications' record
    /// managers add the screens (search, index, confirmation, audit) and the binding handling.
    /// </summary>
    public abstract class RecordManagerBase : IDisposable
    {
        protected readonly IRecordView recordView;
        protected readonly AddRecordFieldInformation addRecordFieldInfo;
        /// <summary>
        /// Stays null when no view information was passed and GetTableViewInformation keeps its
        /// base result.
        /// </summary>
        protected TableViewInformationBaseObject tableViewInfo;
        /// <summary>
        /// Created on first use by InitializeAuditControlInformationCache.
        /// </summary>
        protected AuditControlFieldDisplayCacheHelperBase auditControlHelper;
        /// <summary>
        /// The context of the thread that created the manager (the view's), where the
        /// asynchronous load and the binding resets run.
        /// </summary>
        protected readonly SynchronizationContext context;

        private readonly TableInformation _TableInfo;
        private readonly TableViewInformationBase _TableViewInfoBase;
        /// <summary>
        /// Set directly, bypassing the setter's checks, by load and delete.
        /// </summary>
        private RecordEditMode _RecordEditMode = RecordEditMode.View;
        /// <summary>
        /// While true, the column handlers ignore changes, so loading, clearing or rejecting rows
        /// never turns the record into an edit.
        /// </summary>
        private bool _Loading;
        /// <summary>
        /// Kept so the handlers can be removed from the same tables when the view's DataSet is
        /// replaced or the manager is disposed.
        /// </summary>
        private DataSet _HookedDataSet;
        /// <summary>
        /// Carries a column's value from ColumnChanging to the ColumnChanged that follows; it is
        /// only meaningful between that pair.
        /// </summary>
        private object _ChangingOldValue;

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo)
            : this(recordView, tableInfo, null, null)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, TableViewInformationBase tableViewInfoBase)
            : this(recordView, tableInfo, null, tableViewInfoBase)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo)
            : this(recordView, tableInfo, addRecordFieldInfo, null)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo, TableViewInformationBase tableViewInfoBase)
        {
            this.recordView = recordView;
            _TableInfo = tableInfo;
            this.addRecordFieldInfo = addRecordFieldInfo;
            _TableViewInfoBase = tableViewInfoBase;
            tableViewInfo = tableViewInfoBase;
            // This virtual call runs the derived override before the derived constructor body, so
            // the override must not rely on fields that body sets.
            if (tableViewInfo == null && tableInfo != null) { tableViewInfo = GetTableViewInformation(tableInfo.TableName); }
            // Off a UI thread Current is null; the plain context posts to the thread pool, so
            // RecordLoadAsync then runs on a pool thread.
            context = SynchronizationContext.Current ?? new SynchronizationContext();
            AuditingEnabled = true;
            UseNavigationPosition = true;
        }

        public IRecordView RecordView
        {
            get { return recordView; }
        }

        public TableInformation TableInfo
        {
            get { return _TableInfo; }
        }

        public AddRecordFieldInformation AddRecordFieldInfo
        {
            get { return addRecordFieldInfo; }
        }

        public TableViewInformationBase TableViewInfoBase
        {
            get { return _TableViewInfoBase; }
        }
        #region Settings

        /// <summary>
        /// Save without asking whenever the record is left.
        /// </summary>
        public bool AutoSave { get; set; }
        public bool AuditingEnabled { get; set; }
        /// <summary>
        /// Whether the view shows its navigation position; record controls switch it off.
        /// </summary>
        public bool UseNavigationPosition { get; set; }
        public bool UseAlternateAuditTrailDatabase { get; set; }
        public DatabaseConnectionInformation AlternateAuditTrailConnectionInformation { get; set; }
        public AuditDataFormatDelegate FormatAuditDetailsBeforeDisplay { get; set; }
        public AuditDataFilterDelegate FilterAuditRecordsBeforeDisplay { get; set; }

        public virtual User CurrentUser
        {
            get { return _TableInfo.User; }
        }

        private readonly Dictionary<string, DataTable> _TableSchemaDictionary = new Dictionary<string, DataTable>();
        /// <summary>
        /// Table schemas by table name, which SetTableDefaultsFromSchema reads.
        /// </summary>
        public virtual Dictionary<string, DataTable> TableSchemaDictionary
        {
            get { return _TableSchemaDictionary; }
        }

        /// <summary>
        /// The database the record is read from and written to instead of the table's own.
        /// </summary>
        public DatabaseConnectionInformation OverrideConnectionInfo { get; set; }

        public DatabaseConnectionInformation ConnectionInfo
        {
            get { return OverrideConnectionInfo ?? _TableInfo.ConnectionInformation; }
        }

        public bool IsNewRecord
        {
            get { return RecordEditMode == RecordEditMode.Add; }
        }

        /// <summary>
        /// The view may refuse a mode; security is asked before any mode that edits. The view hears
        /// of every change.
        /// </summary>
        public RecordEditMode RecordEditMode
        {
            get { return _RecordEditMode; }
            set
            {
                // An unchanged mode raises no events.
                if (_RecordEditMode == value) { return; }
                if (!recordView.OnRecordEditModeChanging(value)) { return; }
                // Only Add and Edit ask security; View and Delete never do. A refusal returns
                // silently, so callers read the mode back afterwards.
                if ((value == RecordEditMode.Add || value == RecordEditMode.Edit) && !recordView.CheckEditModeSecurity(value, true)) { return; }
                // The field changes before the view hears, so handlers of the changed event see
                // the new mode.
                _RecordEditMode = value;
                recordView.RecordEditMode = value;
                recordView.OnRecordEditModeChanged(value);
            }
        }

        public bool HasChanges
        {
            get
            {
                if (recordView.IsDataSetNull) { return false; }
                // Pending row edits are committed first, so values still held as proposed count as
                // changes; reading this property has that side effect.
                EndCurrentEdits();
                return recordView.DataSet.HasChanges();
            }
        }

        #endregion Settings

        #region Load and navigation

        /// <summary>
        /// Loads the record the paging query picks into the view's record table and returns whether
        /// one was found. The view fills its other tables in OnFillDataSet.
        /// </summary>
        public bool RecordLoad(Pagination pagination)
        {
            // Hooked before loading so a DataSet the view replaced is listened to.
            HookDataSet();
            // Clearing, importing and filling raise column events that must not switch the record
            // to Edit.
            _Loading = true;
            bool loaded = false;
            SuspendBindings();
            try
            {
                recordView.OnRecordLoading();
                DataTable table = new DataTable(recordView.RecordTableName);
                using (LorreviaConnection connection = GetNewDefaultConnection())
                {
                    connection.Open();
                    using (LorreviaCommand command = new LorreviaCommand(ConnectionInfo.DBType, _TableInfo.GetQuery(pagination), connection))
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        table.Load(reader);
                    }
                }
                // Only the first row the query returns is used.
                loaded = table.Rows.Count > 0;
                // Nothing past the first or last record: the current record stays.
                if (loaded || pagination == Pagination.Current || pagination == Pagination.UserDefined)
                {
                    recordView.DataSet.Clear();
                    if (loaded)
                    {
                        recordView.RecordTable.ImportRow(table.Rows[0]);
                        _TableInfo.Update(recordView.RecordTable.Rows[0]);
                    }
                    recordView.OnFillDataSet(new FillDataSetEventArgs());
                    // The imported and filled rows become Unchanged, so HasChanges is false right
                    // after a load.
                    recordView.DataSet.AcceptChanges();
                    recordView.OnDataSetFilled(new DataSetFilledEventArgs());
                }
            }
            finally
            {
                ResumeBindings();
                UnfreezeGrids();
                ClearGridBindings(true);
                recordView.FreezePainting(false);
                _Loading = false;
            }
            ResetBindingSourceItems();
            // Set directly: a load returns to View without asking the view or security, though the
            // view is still told.
            _RecordEditMode = RecordEditMode.View;
            recordView.RecordEditMode = RecordEditMode.View;
            recordView.OnRecordEditModeChanged(RecordEditMode.View);
            // Decided by the view's table rather than by loaded, so a move past the end reports
            // the record that stayed as loaded.
            if (recordView.RecordTable.Rows.Count > 0) { recordView.OnRecordLoaded(); }
            else { recordView.OnNoRecordLoaded(); }
            return loaded;
        }

        /// <summary>
        /// Loads the current record once the caller's event has been handled.
        /// </summary>
        public void RecordLoadAsync()
        {
            // The result is dropped; with the default context the load runs on a pool thread.
            context.Post(delegate { RecordLoad(Pagination.Current); }, null);
        }

        /// <summary>
        /// Loads the current record again from the database, for rows changed behind the view.
        /// </summary>
        public bool ReloadCurrentRecord()
        {
            return RecordLoad(Pagination.Current);
        }

        public bool Next()
        {
            return Move(Pagination.Next);
        }

        public bool Previous()
        {
            return Move(Pagination.Previous);
        }

        public bool First()
        {
            return Move(Pagination.First);
        }

        public bool Last()
        {
            return Move(Pagination.Last);
        }

        /// <summary>
        /// Leaves the record (saving or cancelling its edits first) and loads the one in that
        /// direction; at either end the view is told and false is returned.
        /// </summary>
        private bool Move(Pagination pagination)
        {
            // Refused when the user keeps the pending edits.
            if (!LeaveRecord()) { return false; }
            if (RecordLoad(pagination)) { return true; }
            // At the end the current record stays loaded; First counts as reaching the start.
            if (pagination == Pagination.Next || pagination == Pagination.Last) { recordView.SignalLastRecordReached(); }
            else { recordView.SignalFirstRecordReached(); }
            return false;
        }

        /// <summary>
        /// Pending edits are saved with AutoSave, else the user is asked.
        /// </summary>
        private bool LeaveRecord()
        {
            if (!recordView.ExitEditingModeIfNecessary()) { return false; }
            if (!HasChanges) { return true; }
            // No reload here because the caller loads the next record itself.
            if (AutoSave) { return Save(false, false); }
            // Asks the user to drop the edits; declining keeps the record and stops the move.
            return Cancel(true, string.Empty);
        }

        /// <summary>
        /// Shows the search (or lookup) window and loads the chosen record.
        /// </summary>
        public bool Search(bool lookup)
        {
            if (!LeaveRecord()) { return false; }
            object selectedKey;
            object sortColumnValue;
            if (!ShowSearchWindow(lookup, out selectedKey, out sortColumnValue)) { return false; }
            // The chosen key and sort value become the position that Current loads.
            _TableInfo.Update(selectedKey, sortColumnValue);
            return RecordLoad(Pagination.Current);
        }

        /// <summary>
        /// Lets the user choose the index the records are paged in; the current record stays.
        /// </summary>
        public void Index()
        {
            string selectedIndex;
            if (!ShowIndexSelectWindow(out selectedIndex) || string.IsNullOrEmpty(selectedIndex)) { return; }
            object sortValue = null;
            // With no record, or when the index column is not in the record table, the sort value
            // stays null.
            if (recordView.RecordTable.Rows.Count > 0 && recordView.RecordTable.Columns.Contains(selectedIndex))
            {
                sortValue = recordView.RecordTable.Rows[0][selectedIndex];
            }
            _TableInfo.Update(selectedIndex, sortValue);
        }

        #endregion Load and navigation

        #region Add, save, delete, cancel

        /// <summary>
        /// Starts a new record, with the key asked for first when the manager has add-record field
        /// information; an immediate insert saves it at once.
        /// </summary>
        public bool Add(bool immediateInsert)
        {
            if (!LeaveRecord()) { return false; }
            if (!recordView.OnRecordAdding()) { return false; }
            object value = null;
            // Asked before entering Add, so a cancelled prompt leaves the mode as it was.
            if (addRecordFieldInfo != null && !GetValue(out value)) { return false; }
            RecordEditMode = RecordEditMode.Add;
            // The setter may have been refused by the view or security.
            if (RecordEditMode != RecordEditMode.Add) { return false; }
            HookDataSet();
            _Loading = true;
            try
            {
                // Every table is emptied; LeaveRecord has already saved or dropped the previous
                // record's edits.
                recordView.DataSet.Clear();
                DataRow row = recordView.RecordTable.NewRow();
                // Set while the row is still detached, which the column handlers ignore.
                if (addRecordFieldInfo != null) { row[addRecordFieldInfo.Name] = value; }
                recordView.RecordTable.Rows.Add(row);
            }
            finally
            {
                _Loading = false;
            }
            recordView.OnRecordAdded();
            if (recordView.ShouldFocusFirstControlAfterRecordAdded()) { FocusFirstControlIfNecessary(true); }
            // Forced so the new row is written even if the view reports no change.
            if (immediateInsert) { return Save(true, true); }
            return true;
        }

        public bool Save()
        {
            return Save(true, false);
        }

        /// <summary>
        /// Writes every changed row of the view's DataSet (deletes first, then inserts and updates,
        /// in the view's table orders) and their audit records in one transaction. forceSave
        /// writes even when nothing reports a change. A failure rolls back, is shown, and returns
        /// false.
        /// </summary>
        public bool Save(bool reload, bool forceSave)
        {
            HideBalloonTips();
            if (!recordView.OnPreRecordSave()) { return false; }
            if (!HasChanges && !forceSave)
            {
                // Nothing to write: back to View without any commit events.
                RecordEditMode = RecordEditMode.View;
                return true;
            }
            // Read before writing, since a successful save ends the Add mode.
            bool wasAdd = RecordEditMode == RecordEditMode.Add;
            UpdateBindingsForSave(true);
            try
            {
                // Required fields are checked inside the same transaction before any row is
                // written; false from either part rolls everything back and leaves the rows
                // pending, so the user can correct them and save again.
                if (!WriteInTransaction((connection, transaction) => CheckRequiredFields(connection, transaction) && WriteChanges(connection, transaction)))
                {
                    recordView.OnRecordSaveAborted();
                    return false;
                }
            }
            catch (Exception ex)
            {
                recordView.OnRecordSaveAborted();
                // Only a thrown failure reports the insert or update abort and shows the error.
                if (wasAdd) { recordView.OnRecordInsertAborted(); } else { recordView.OnRecordUpdateAborted(); }
                recordView.ShowError(RecordErrorType.Save, ex.Message, "Save " + GetRecordType(false), ex);
                return false;
            }
            finally
            {
                UpdateBindingsForSave(false);
            }
            // Accepted only after the commit; accepting earlier would mark rolled-back rows as
            // saved.
            recordView.DataSet.AcceptChanges();
            if (wasAdd) { recordView.OnRecordInsertCommitted(); } else { recordView.OnRecordUpdateCommitted(); }
            recordView.OnRecordSaveCommitted(new RecordSavingEventArgs());
            ResetEditModeOnBoundControls();
            ReloadTableViewCaches();
            // A reload reads the record again from the database.
            if (reload) { RecordLoad(Pagination.Current); }
            else { RecordEditMode = RecordEditMode.View; }
            return true;
        }

        /// <summary>
        /// Runs write in a transaction on a new connection: committed when it returns true, rolled
        /// back when it returns false or throws.
        /// </summary>
        private bool WriteInTransaction(Func<LorreviaConnection, IDbTransaction, bool> write)
        {
            using (LorreviaConnection connection = GetNewDefaultConnection())
            {
                connection.Open();
                // Rolled back on a false result or an exception; the connection is disposed either
                // way.
                IDbTransaction transaction = connection.BeginTransaction();
                try
                {
                    if (!write(connection, transaction))
                    {
                        transaction.Rollback();
                        return false;
                    }
                    transaction.Commit();
                    return true;
                }
                catch
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        private bool WriteChanges(LorreviaConnection connection, IDbTransaction transaction)
        {
            // Deletes are written before inserts and updates. The GetChanges copy supplies only
            // the table names and their order; the rows written are the view's own.
            DataSet deleted = recordView.DataSet.GetChanges(DataRowState.Deleted);
            // GetChanges returns null when nothing matches, which gives an empty list here.
            List<string> order = TableNames(deleted);
            if (deleted != null) { recordView.ReorderDataSetForDelete(deleted, ref order); }
            foreach (string tableName in order)
            {
                foreach (DataRow row in SelectChangedRows(tableName, DataRowState.Deleted))
                {
                    if (!WriteRow(row, connection, transaction)) { return false; }
                }
            }
            // Inserts and updates of a table go together in the table's row order.
            DataSet added = recordView.DataSet.GetChanges(DataRowState.Added | DataRowState.Modified);
            order = TableNames(added);
            if (added != null) { recordView.ReorderDataSetForAdd(added, ref order); }
            foreach (string tableName in order)
            {
                foreach (DataRow row in SelectChangedRows(tableName, DataRowState.Added | DataRowState.Modified))
                {
                    if (!WriteRow(row, connection, transaction)) { return false; }
                }
            }
            return true;
        }

        private static List<string> TableNames(DataSet dataSet)
        {
            List<string> names = new List<string>();
            if (dataSet == null) { return names; }
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.Rows.Count > 0) { names.Add(table.TableName); }
            }
            return names;
        }

        private List<DataRow> SelectChangedRows(string tableName, DataRowState states)
        {
            List<DataRow> rows = new List<DataRow>();
            // Each name must be a table of the view's DataSet, including any name the view's
            // reordering adds.
            foreach (DataRow row in recordView.DataSet.Tables[tableName].Rows)
            {
                if ((row.RowState & states) != 0) { rows.Add(row); }
            }
            return rows;
        }

        /// <summary>
        /// Writes one row with the command the command builder makes for its table, between the
        /// view's hooks for its kind of change, and inserts its audit record.
        /// </summary>
        private bool WriteRow(DataRow row, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Captured before the view's hooks run, and used for every later branch.
            DataRowState state = row.RowState;
            if (!recordView.OnRecordSaving(row, connection, transaction)) { return false; }
            if (state == DataRowState.Deleted && !recordView.OnRecordDeleting(row, connection, transaction)) { return false; }
            if (state == DataRowState.Added && !recordView.OnRecordInserting(row, connection, transaction)) { return false; }
            if (state == DataRowState.Modified && !recordView.OnRecordUpdating(row, connection, transaction)) { return false; }

            // Built before the command and the after-hooks run, from the row as it stands now.
            AuditRecord auditRecord = AuditingEnabled ? CreateAuditRecord(row) : null;

            DatabaseType dbType = ConnectionInfo.DBType;
            // SELECT * lets the command builder derive its commands from the table's schema, so
            // the DataTable's name must be the database table's name.
            LorreviaDataAdapter adapter = new LorreviaDataAdapter(dbType,
                new LorreviaCommand(dbType, "SELECT * FROM " + row.Table.TableName, connection, transaction));
            LorreviaCommandBuilder builder = new LorreviaCommandBuilder(dbType, adapter);
            IDbCommand command = state == DataRowState.Deleted ? builder.GetDeleteCommand(true)
                : state == DataRowState.Added ? builder.GetInsertCommand(true) : builder.GetUpdateCommand(true);
            command.Connection = connection.GetNativeConnectionObject<IDbConnection>();
            // Without these the generated command would run outside this connection's transaction.
            command.Transaction = transaction;
            // A deleted row has only its original values. Parameters the builder marks Original,
            // such as an update's WHERE values, use them when they exist; an added row has none
            // and falls back to Current.
            DataRowVersion version = state == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
            foreach (IDbDataParameter parameter in command.Parameters)
            {
                if (string.IsNullOrEmpty(parameter.SourceColumn)) { continue; }
                DataRowVersion parameterVersion = parameter.SourceVersion == DataRowVersion.Original && row.HasVersion(DataRowVersion.Original)
                    ? DataRowVersion.Original : version;
                parameter.Value = row[parameter.SourceColumn, parameterVersion] ?? DBNull.Value;
            }
            command.ExecuteNonQuery();

            if (state == DataRowState.Deleted && !recordView.OnRecordDeleted(row, connection, transaction)) { return false; }
            if (state == DataRowState.Added && !recordView.OnRecordInserted(row, connection, transaction)) { return false; }
            if (state == DataRowState.Modified && !recordView.OnRecordUpdated(row, connection, transaction)) { return false; }
            if (!recordView.OnRecordSaved(row, connection, transaction)) { return false; }

            // A view that refuses the audit insert skips the audit only; the row stays written.
            if (auditRecord != null && auditRecord.Details.Count > 0 && recordView.OnRecordAuditInserting(auditRecord, connection, transaction))
            {
                if (UseAlternateAuditTrailDatabase && AlternateAuditTrailConnectionInformation != null)
                {
                    // This insert is not given the transaction, so a later rollback of the save
                    // does not undo it.
                    AuditManager.InsertAuditRecord(auditRecord, AlternateAuditTrailConnectionInformation);
                }
                else
                {
                    AuditManager.InsertAuditRecord(auditRecord, connection, transaction);
                }
            }
            return true;
        }

        /// <summary>
        /// The audit record of a row's pending change, with a detail for each changed value.
        /// </summary>
        protected AuditRecord CreateAuditRecord(DataRow row)
        {
            if (auditControlHelper == null) { InitializeAuditControlInformationCache(); }
            User user = CurrentUser;
            AuditRecord auditRecord = new AuditRecord();
            // Every state other than Added and Deleted is audited as an update.
            auditRecord.AuditType = row.RowState == DataRowState.Added ? AuditTypes.InsertRecord
                : row.RowState == DataRowState.Deleted ? AuditTypes.DeleteRecord : AuditTypes.UpdateRecord;
            auditRecord.ReferenceTable = recordView.GetAuditReferenceTableName();
            auditRecord.ReferenceId = recordView.GetAuditKeyValue();
            auditRecord.Description = recordView.GetAuditDisplayName();
            auditRecord.UserName = user == null ? string.Empty : user.Username;
            auditControlHelper.FillAuditReferenceFields(auditRecord, row);
            auditControlHelper.AddAuditRecordDetailItems(row, auditRecord);
            return auditRecord;
        }

        /// <summary>
        /// Deletes the record (every row of the view's DataSet) after the view and the user agree,
        /// then loads the next record, or the previous one at the end.
        /// </summary>
        public bool Delete()
        {
            // An empty view has nothing to delete.
            if (recordView.RecordTable.Rows.Count == 0 || !recordView.AllowRecordDeletion()) { return false; }
            if (recordView.ConfirmDeletion)
            {
                string message = string.IsNullOrEmpty(recordView.DeleteConfirmationMessage)
                    ? "Delete this " + GetRecordType(false) + "?" : recordView.DeleteConfirmationMessage;
                if (!GetConfirmation(message, "Delete " + GetRecordType(false), recordView.UseConfirmationCheckboxWhenDeletingRecord)) { return false; }
            }
            RecordEditMode previousMode = RecordEditMode;
            // Set directly, so the view is not asked and security is not checked.
            _RecordEditMode = RecordEditMode.Delete;
            _Loading = true;
            try
            {
                foreach (DataTable table in recordView.DataSet.Tables)
                {
                    // Added rows are left out; deleting them would remove them outright instead of
                    // marking them Deleted.
                    foreach (DataRow row in new List<DataRow>(SelectChangedRows(table.TableName, DataRowState.Unchanged | DataRowState.Modified)))
                    {
                        if (!recordView.OnRowDeleting(row))
                        {
                            // This drops every pending change in the DataSet, not only the
                            // deletions already marked.
                            recordView.DataSet.RejectChanges();
                            _RecordEditMode = previousMode;
                            return false;
                        }
                        row.Delete();
                    }
                }
            }
            finally
            {
                _Loading = false;
            }
            try
            {
                if (!WriteInTransaction(WriteChanges))
                {
                    recordView.DataSet.RejectChanges();
                    recordView.OnRecordDeleteAborted();
                    _RecordEditMode = previousMode;
                    return false;
                }
            }
            catch (Exception ex)
            {
                recordView.DataSet.RejectChanges();
                recordView.OnRecordDeleteAborted();
                _RecordEditMode = previousMode;
                recordView.ShowError(RecordErrorType.Delete, ex.Message, "Delete " + GetRecordType(false), ex);
                return false;
            }
            recordView.DataSet.AcceptChanges();
            recordView.OnRecordDeleteCommitted();
            ReloadTableViewCaches();
            // Next, else Previous, else Current, which clears the view when no records are left.
            // Each load returns the mode to View.
            if (!RecordLoad(Pagination.Next) && !RecordLoad(Pagination.Previous)) { RecordLoad(Pagination.Current); }
            return true;
        }

        /// <summary>
        /// Drops the pending edits (after the user agrees, when asked to confirm); a cancelled add
        /// loads the current record again.
        /// </summary>
        public bool Cancel(bool confirm, string message)
        {
            // The user is asked only when there is something to drop.
            if (confirm && HasChanges)
            {
                if (string.IsNullOrEmpty(message)) { message = "Cancel the changes to this " + GetRecordType(false) + "?"; }
                if (!GetConfirmation(message, "Cancel Changes", false)) { return false; }
            }
            if (!recordView.OnRecordCanceling()) { return false; }
            HideBalloonTips();
            CancelBindingSourceEdits();
            bool wasAdd = RecordEditMode == RecordEditMode.Add;
            _Loading = true;
            try
            {
                recordView.DataSet.RejectChanges();
            }
            finally
            {
                _Loading = false;
            }
            ResetEditModeOnBoundControls();
            // Rejecting an add removes the new row, leaving the view empty, so the current record
            // is loaded again.
            if (wasAdd) { RecordLoad(Pagination.Current); }
            else
            {
                RecordEditMode = RecordEditMode.View;
                ResetBindingSourceItems();
            }
            recordView.UserClickedEditButton = false;
            recordView.OnRecordCanceled(new RecordCancellingEventArgs());
            return true;
        }

        /// <summary>
        /// The edit button enters Edit on a viewed record; clicked while editing, it saves (or
        /// cancels, when the save fails) and goes back to View.
        /// </summary>
        public void HandleEditModeButtonClicked()
        {
            if (RecordEditMode == RecordEditMode.View)
            {
                // Checked here with its message; the setter checks again.
                if (!recordView.CheckEditModeSecurity(RecordEditMode.Edit, true)) { return; }
                recordView.UserClickedEditButton = true;
                RecordEditMode = RecordEditMode.Edit;
                recordView.EnableControlsBasedOnEditButton(new EnableControlForEditButtonEventArgs());
                FocusFirstControlIfNecessary(false);
            }
            else if (RecordEditMode == RecordEditMode.Edit)
            {
                // A failed save leaves the record in Edit and the button state as it was.
                if (!Save(true, false)) { return; }
                recordView.UserClickedEditButton = false;
                recordView.DisableControlsBasedOnEditButton(new DisableControlForEditButtonEventArgs());
            }
        }

        /// <summary>
        /// Takes the view's current data as the original: accepted, or thrown away when clearChanges.
        /// </summary>
        public void ResetOriginalData(bool clearChanges)
        {
            if (recordView.IsDataSetNull) { return; }
            _Loading = true;
            try
            {
                if (clearChanges) { recordView.DataSet.RejectChanges(); }
                else { recordView.DataSet.AcceptChanges(); }
            }
            finally
            {
                _Loading = false;
            }
        }

        #endregion Add, save, delete, cancel

        #region Fields and schema

        /// <summary>
        /// Whether no other row of the table holds value in fieldName; the current record's own
        /// row (by its key) does not count.
        /// </summary>
        public bool CheckRecordFieldUnique(LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, object value)
        {
            string query = "SELECT COUNT(*) FROM " + tableName + " WHERE " + fieldName + " = @value";
            object keyValue = null;
            if (recordView.RecordTable.Rows.Count > 0 && recordView.RecordTable.Columns.Contains(_TableInfo.KeyField) &&
                recordView.RecordTable.Rows[0].RowState != DataRowState.Deleted)
            {
                keyValue = recordView.RecordTable.Rows[0][_TableInfo.KeyField];
            }
            // The current record's row is left out only when it has a key; a new record without a
            // key counts every row. If only the current row holds the value, the count is 0 and
            // the value is unique.
            if (keyValue != null && keyValue != DBNull.Value) { query += " AND " + _TableInfo.KeyField + " <> @key"; }
            using (LorreviaCommand command = new LorreviaCommand(ConnectionInfo.DBType, query, connection, transaction))
            {
                AddParameter(command, "@value", value);
                if (keyValue != null && keyValue != DBNull.Value) { AddParameter(command, "@key", keyValue); }
                // Convert accepts whatever integer type the provider returns for COUNT.
                return Convert.ToInt32(command.ExecuteScalar()) == 0;
            }
        }

        private static void AddParameter(LorreviaCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public virtual LorreviaConnection GetNewDefaultConnection()
        {
            return new LorreviaConnection(ConnectionInfo);
        }

        /// <summary>
        /// Finds the bound table named tableName (removing its binding source when removeTable).
        /// </summary>
        public bool CheckBindingSourcesForTable(out DataTable tableRet, string tableName, bool removeTable)
        {
            tableRet = null;
            if (recordView.BindingSourceDictionary == null) { return false; }
            // The base hook finds nothing, so false unless a record manager overrides it.
            FindTableInBindingSource(ref tableRet, tableName, removeTable);
            return tableRet != null;
        }

        /// <summary>
        /// Gives the table's columns the lengths and defaults of the database schema.
        /// </summary>
        public void SetTableDefaultsFromSchema(DataTable table)
        {
            DataTable schema;
            if (!TableSchemaDictionary.TryGetValue(table.TableName, out schema) || schema == null) { return; }
            foreach (DataColumn column in table.Columns)
            {
                // Computed columns are left alone.
                if (!schema.Columns.Contains(column.ColumnName) || !string.IsNullOrEmpty(column.Expression)) { continue; }
                DataColumn schemaColumn = schema.Columns[column.ColumnName];
                // A schema length of 0 or less sets no limit.
                if (column.DataType == typeof(string) && schemaColumn.MaxLength > 0) { column.MaxLength = schemaColumn.MaxLength; }
                // A default the table already has is kept.
                if (schemaColumn.DefaultValue != DBNull.Value && column.DefaultValue == DBNull.Value) { column.DefaultValue = schemaColumn.DefaultValue; }
            }
        }

        public string GetRecordType(bool forSearch)
        {
            string recordType = recordView.GetRecordTypeString(forSearch);
            // The view's text wins; the table information's name is used only when it is empty.
            return string.IsNullOrEmpty(recordType) ? _TableInfo.RecordTypeName : recordType;
        }

        #endregion Fields and schema

        #region Auditing

        /// <summary>
        /// Builds the cache of the controls the audit details name the fields by.
        /// </summary>
        public virtual void InitializeAuditControlInformationCache()
        {
            if (auditControlHelper == null) { auditControlHelper = CreateAuditControlFieldDisplayCacheHelper(); }
            // The helper is created once, and its cache is rebuilt on every call.
            auditControlHelper.ClearCache();
            if (recordView.BindingSourceDictionary != null) { AddBoundControlsToAuditCache(); }
        }

        /// <summary>
        /// Adds controls bound after the cache was built (a child form's) to it.
        /// </summary>
        public virtual void AddControlsToAuditControlInformationCache()
        {
            if (auditControlHelper == null) { InitializeAuditControlInformationCache(); }
            else if (recordView.BindingSourceDictionary != null) { AddBoundControlsToAuditCache(); }
        }

        public void ViewAuditInformation()
        {
            ShowAuditSummary();
        }

        /// <summary>
        /// Shows the audit record the pending changes would write.
        /// </summary>
        public void ViewCurrentChangeInformation()
        {
            if (!HasChanges) { return; }
            AuditRecord auditRecord = null;
            foreach (DataTable table in recordView.DataSet.Tables)
            {
                foreach (DataRow row in SelectChangedRows(table.TableName, DataRowState.Added | DataRowState.Modified | DataRowState.Deleted))
                {
                    // The first changed row supplies the header and reference fields; every later
                    // row adds details to the same record.
                    if (auditRecord == null) { auditRecord = CreateAuditRecord(row); }
                    else { auditControlHelper.AddAuditRecordDetailItems(row, auditRecord, null, true); }
                }
            }
            if (auditRecord == null) { return; }
            recordView.OnRecordAuditPreview(auditRecord);
            ShowAuditPreviewForm(auditRecord);
        }

        #endregion Auditing

        #region Column changes

        /// <summary>
        /// Listens to the view's tables, so a change to a viewed record turns it into an edit.
        /// </summary>
        private void HookDataSet()
        {
            // Tables added to the DataSet after hooking are not listened to.
            if (recordView.IsDataSetNull || ReferenceEquals(_HookedDataSet, recordView.DataSet)) { return; }
            // The old DataSet's tables are released before the new one's are hooked.
            UnhookDataSet();
            _HookedDataSet = recordView.DataSet;
            foreach (DataTable table in _HookedDataSet.Tables)
            {
                table.ColumnChanging += Table_ColumnChanging;
                table.ColumnChanged += Table_ColumnChanged;
            }
        }

        private void UnhookDataSet()
        {
            if (_HookedDataSet == null) { return; }
            foreach (DataTable table in _HookedDataSet.Tables)
            {
                table.ColumnChanging -= Table_ColumnChanging;
                table.ColumnChanged -= Table_ColumnChanged;
            }
            _HookedDataSet = null;
        }

        /// <summary>
        /// A change the edit button, column security or the view refuses keeps the old value.
        /// </summary>
        private void Table_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Detached rows, such as a new row before it is added, are ignored.
            if (_Loading || e.Row.RowState == DataRowState.Detached || recordView.SkipColumnChangingEvent(sender, e)) { return; }
            _ChangingOldValue = e.Row[e.Column];
            bool refused = false;
            if (RecordEditMode == RecordEditMode.View && recordView.ViewRequiresEditButtonToEdit && !recordView.UserClickedEditButton)
            {
                if (!recordView.SupressEditButtonMessage) { recordView.ShowMustClickEditButtonError(); }
                refused = true;
            }
            else if (!recordView.CheckEditColumnSecurity(e.Column.ColumnName, true) || !recordView.OnColumnChanging(e))
            {
                refused = true;
            }
            // The change still goes through, with the old value, so ColumnChanged sees no
            // difference and does nothing.
            if (refused) { e.ProposedValue = _ChangingOldValue; }
        }

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (_Loading || e.Row.RowState == DataRowState.Detached) { return; }
            object oldValue = _ChangingOldValue;
            object newValue = e.ProposedValue;
            UpdateValuesForPervasiveOnColumnChanged(e, ref oldValue, ref newValue);
            // Setting a column to the value it already holds neither enters Edit nor reaches the
            // view.
            if (Equals(oldValue, newValue)) { return; }
            // The setter may be refused; the record then stays in View with the new value in
            // place.
            if (RecordEditMode == RecordEditMode.View) { RecordEditMode = RecordEditMode.Edit; }
            // The base hook ends the row edit so the value leaves Proposed and counts as a change.
            EndRowEditOnColumnChange(e.Row, e.Column);
            recordView.OnColumnChanged(e);
        }

        private void EndCurrentEdits()
        {
            foreach (DataTable table in recordView.DataSet.Tables)
            {
                foreach (DataRow row in table.Rows)
                {
                    if (row.HasVersion(DataRowVersion.Proposed)) { row.EndEdit(); }
                }
            }
        }

        private void ResetEditModeOnBoundControls()
        {
            foreach (DataTable table in recordView.DataSet.Tables)
            {
                foreach (DataColumn column in table.Columns) { SetEditModeOnColumnBoundControl(column); }
            }
        }

        public void Dispose()
        {
            // Detaching the handlers keeps the view's tables from calling into this manager after
            // disposal.
            UnhookDataSet();
        }

        #endregion Column changes

        #region Hooks of the applications' record managers

        protected virtual TableInformation GetTableInfo(string tableName) { return null; }
        protected virtual TableViewInformationBaseObject GetTableViewInformation(string tableName) { return null; }
        public virtual void UpdateControlsFromSchema(IRecordView recordView) { }
        /// <summary>
        /// May change the values compared before the equality test in ColumnChanged.
        /// </summary>
        protected virtual void UpdateValuesForPervasiveOnColumnChanged(DataColumnChangeEventArgs e, ref object oldValue, ref object newValue) { }
        protected virtual void SetEditModeOnColumnBoundControl(DataColumn dataColumn) { }
        protected virtual void EndRowEditOnColumnChange(DataRow row, DataColumn column) { row.EndEdit(); }
        /// <summary>
        /// The base check passes every record.
        /// </summary>
        public virtual bool CheckRequiredFields(LorreviaConnection connection, IDbTransaction transaction) { return true; }
        protected virtual void ResetBindingSourceItems() { }
        protected virtual void AddBoundControlsToAuditCache() { }
        protected virtual void UnfreezeGrids() { }
        protected virtual void SuspendBindings() { }
        protected virtual void ResumeBindings() { }
        protected virtual void ClearGridBindings(bool dontFreeze) { }
        protected virtual void UpdateBindingsForSave(bool startOfSave) { }
        protected virtual void HideBalloonTips() { }
        protected virtual void CancelBindingSourceEdits() { }
        protected virtual void ReloadTableViewCaches() { }
        protected virtual void FindTableInBindingSource(ref DataTable tableRet, string tableName, bool removeTable) { }
        protected virtual void FocusFirstControlIfNecessary(bool forceFirstControlFocus) { }
        protected abstract bool GetConfirmation(string message, string title, bool useCheckBox);
        protected abstract bool ShowRecordList(out object selectedKey, out object sortColumnValue);
        protected abstract bool ShowSearchWindow(bool bLookup, out object selectedKey, out object sortColumnValue);
        protected abstract bool ShowIndexSelectWindow(out string selectedIndex);
        protected abstract AuditControlFieldDisplayCacheHelperBase CreateAuditControlFieldDisplayCacheHelper();
        protected abstract void ShowAuditPreviewForm(AuditRecord auditRecord);
        public abstract void ShowAuditSummary();
        protected abstract bool GetValue(out object value);

        #endregion Hooks of the applications' record managers
    }
}
