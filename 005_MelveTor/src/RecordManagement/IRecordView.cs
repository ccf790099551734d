/*
 * Declares the contract for a view that edits one record held in a DataSet. It exposes the
 * DataSet, the record table, key and table name, and a settable edit mode, alongside hook methods
 * and events named for loading, adding, cancelling, deleting, inserting, updating and saving.
 * Hooks for the database stages receive the row with the open connection and transaction, so work
 * done in them can join that transaction. Security checks, error display, navigation feedback and
 * audit details also go through this interface.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.DataSets;
using MelveTor.Interfaces;
using MelveTor.Security.User;
using MelveTor.Threading;
using MelveTor.Viewer.Base;

namespace MelveTor.RecordManagement
{
    public interface IRecordView : IBindableView
    {
        #region EVENTS

        /// <summary>
        /// The update, delete, insert and save stages use RecordUpdateEvent, while loaded, adding,
        /// added, canceled and save-committed use plain EventHandler.
        /// </summary>
        event RecordEditModeChangedEvent RecordEditModeChanged;
        event EventHandler RecordLoaded;
        event EventHandler RecordAdding;
        event EventHandler RecordAdded;
        event RecordUpdateEvent RecordUpdating;
        event RecordUpdateEvent RecordUpdated;
        event RecordUpdateEvent RecordDeleted;
        event RecordUpdateEvent RecordDeleting;
        event RecordUpdateEvent RecordSaving;
        event EventHandler RecordSaveCommited;
        event RecordUpdateEvent RecordSaved;
        event RecordUpdateEvent RecordInserting;
        event RecordUpdateEvent RecordInserted;
        event ChildIdentityCreatedEvent ChildIdentityCreated;
        event ChildIdentityCreatedEvent IdentityCreated;
        event CancelableRecordEvent RecordCanceling;
        event EventHandler RecordCanceled;
        event DataColumnChangingEventHandler ColumnChanging;
        event DataColumnChangeEventHandler ColumnChanged;
        event RecordAuditInsertingEvent RecordAuditInserting;

        event RecordAuditPreviewEvent RecordAuditPreview;

        #endregion EVENTS

        #region PROPERTIES

        bool IsDataSetNull { get; }
        bool ShowAuditPrintButton { get; set; }
        GetAuditReportToPrintDelegate AuditReportToPrintDelegate { get; set; }
        Type DataSetType { get; }
        bool UseSaveCancel { get; set; }
        bool ViewRequiresEditButtonToEdit { get; }
        bool SupressEditButtonMessage { get; set; }
        bool UserClickedEditButton { get; set; }
        RecordEditMode RecordEditMode { get; set; }
        DataSet DataSet { get; }
        /// <summary>
        /// Keys and values are typed as object, so the contract itself does not fix what is stored.
        /// </summary>
        Dictionary<object, object> BindingSourceDictionary { get; }
        object RecordKey { get; }
        DataTable RecordTable { get; }
        string RecordTableName { get; }
        BThreadPool ThreadPool { get; }
        bool SingleRecordMode { get; }
        bool SaveFromClosing { get; }
        bool ViewClosing { get; }
        bool Visible { get; }
        bool Enabled { get; set; }
        bool UseConfirmationCheckboxWhenDeletingRecord { get; }
        bool ConfirmDeletion { get; }
        string DeleteConfirmationMessage { get; }
        bool ConfirmCancelation { get; }
        string CancelConfirmationMessage { get; }
        RecordViewerBase RecordViewer { get; }
        #endregion PROPERTIES

        #region FUNCTIONS

        void SetSelectFields(List<string> selectFields);
        void OnRecordLoading();
        void OnRecordLoaded();
        bool OnRecordAdding();
        void OnRecordAdded();
        bool OnRecordCanceling();
        void OnRecordCanceled(RecordCancellingEventArgs e);
        /// <summary>
        /// The delete, insert and update stages each have bool before and after hooks taking the
        /// row, connection and transaction, then Committed and Aborted hooks that take no
        /// parameters. The save stage has the same shape, except that its Committed hook takes
        /// RecordSavingEventArgs.
        /// </summary>
        bool OnRecordDeleting(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        bool OnRecordDeleted(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        void OnRecordDeleteCommitted();
        void OnRecordDeleteAborted();

        bool OnRecordInserting(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        bool OnRecordInserted(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        void OnRecordInsertCommitted();
        void OnRecordInsertAborted();

        bool OnRecordUpdating(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        bool OnRecordUpdated(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        void OnRecordUpdateCommitted();
        void OnRecordUpdateAborted();

        /// <summary>
        /// Both take the table order list by ref, so an implementation may rearrange it or assign a
        /// new list. It has the same type as the order list IDataTools.SaveDataSetToDatabase takes.
        /// </summary>
        void ReorderDataSetForDelete(DataSet dataSetDeleted, ref List<string> listTableOrder);
        void ReorderDataSetForAdd(DataSet dataSetAdded, ref List<string> listTableOrder);

        /// <summary>
        /// The new identity arrives typed as object, together with the row, connection and
        /// transaction as in the stage hooks.
        /// </summary>
        bool OnIdentityCreated(object Identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        bool OnChildIdentityCreated(object Identity, DataRow row, LorreviaConnection connection, IDbTransaction transaction);

        bool OnPreRecordSave();

        /// <summary>
        /// One overload works with an IDbTransaction and the other with a System.Transactions
        /// TransactionScope; both also receive the connection and the AuditRecord.
        /// </summary>
        bool OnOverrideEntireSaveProcess(LorreviaConnection connection, IDbTransaction transaction, AuditRecord auditRecord);

        bool OnOverrideEntireSaveProcess(LorreviaConnection connection, TransactionScope transactionScope, AuditRecord auditRecord);

        void OnOverrideEntireSaveProcessCommitted();
        bool OnRecordSaving(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        bool OnRecordSaved(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
        void OnRecordSaveCommitted(RecordSavingEventArgs e);
        void OnRecordSaveAborted();

        /// <summary>
        /// The inserting hook gets the connection and transaction, while the preview hook gets only
        /// the AuditRecord.
        /// </summary>
        bool OnRecordAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction);
        void OnRecordAuditPreview(AuditRecord auditRecord);

        void OnFillDataSet(FillDataSetEventArgs e);
        void OnDataSetFilled(DataSetFilledEventArgs e);

        /// <summary>
        /// Takes the standard DataColumnChangeEventArgs, whose ProposedValue property can be read
        /// or replaced, and returns bool.
        /// </summary>
        bool OnColumnChanging(DataColumnChangeEventArgs e);
        void OnColumnChanged(DataColumnChangeEventArgs e);

        bool OnRowDeleting(DataRow row);

        /// <summary>
        /// Receives the proposed mode before a change and the new mode after it;
        /// CheckEditModeSecurity takes a proposed mode the same way.
        /// </summary>
        bool OnRecordEditModeChanging(RecordEditMode proposedMode);
        void OnRecordEditModeChanged(RecordEditMode newMode);

        /// <summary>
        /// An error can be given as free text with a title, or as an ErrorCode; both overloads also
        /// take an Exception.
        /// </summary>
        void ShowError(RecordErrorType errorType, string message, string title, Exception exception);
        void ShowError(RecordErrorType errorType, ErrorCode error, Exception exception);

        bool AllowRecordDeletion();

        /// <summary>
        /// Because immediateInsert is an out parameter, every implementation must assign it before
        /// returning, whatever the bool result.
        /// </summary>
        bool PromptAddRecord(out bool immediateInsert);

        void UpdateNavigationPosition(int currentRecordIndex, int recordCount);

        void SignalLastRecordReached();
        void SignalFirstRecordReached();

        string FirstRecordReachedMessage();
        string LastRecordReachedMessage();

        bool ExitEditingModeIfNecessary();
        void RefreshControls();
        void FreezePainting(bool freeze);
        void Close();
        void OnNoRecordLoaded();

        void ShowMustClickEditButtonError();
        void DisableControlsBasedOnEditButton(DisableControlForEditButtonEventArgs e);

        void EnableControlsBasedOnEditButton(EnableControlForEditButtonEventArgs e);

        /// <summary>
        /// abortAdd is an out parameter, so it is always assigned, separately from the bool result.
        /// </summary>
        bool ValidateNewRecordValue(object newValue, out bool abortAdd);

        bool CanEnterKeyAdvancedToControl(object control);

        /// <summary>
        /// The column-level and mode-level checks return bool and take a flag for showing a
        /// message. HasSecurityAccess instead returns an ErrorCode for a SecurityItem.
        /// </summary>
        bool CheckEditColumnSecurity(string columnName, bool showErrorMessage);

        bool CheckEditModeSecurity(RecordEditMode proposedMode, bool showErrorMessage);
        ErrorCode HasSecurityAccess(SecurityItem securityItem, bool showMessage);

        RecordManagerBase GetRecordManager();
        RecordViewerBase GetRecordViewer();
        T GetControl<T>(string controlName);

        string GetAuditReferenceTableName();

        object GetAuditKeyValue();
        string GetAuditDisplayName();
        string GetRecordTypeString(bool forSearch);

        void ResetOriginalData(bool clearChanges);

        bool ShouldFocusFirstControlAfterRecordAdded();
        bool SkipColumnChangingEvent(object sender, DataColumnChangeEventArgs e);
        #endregion FUNCTIONS
    }
}
