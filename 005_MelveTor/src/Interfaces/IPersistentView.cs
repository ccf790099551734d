using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;
using MelveTor.Interfaces;
using MelveTor.PersistentManagement;

namespace MelveTor.Interfaces
{
    /// <summary>
    /// Editor surface for a persistent object, including its save and audit lifecycle hooks.
    /// </summary>
    public interface IPersistentView : IBindableView
    {
        #region Properties

        /// <summary>
        /// Gets or sets whether or not a persistent view is enabled.
        /// This should be used if authorization has been determined that they
        /// can not edit the record type.
        /// </summary>
        bool Enabled { get; set; }
        /// <summary>
        /// The object this view is editing.
        /// </summary>
        IPersistent PersistentObject { get; }
        object BindingSource { get; set; }
        /// <summary>
        /// Setting the mode is expected to lead to OnObjectEditModeChanged.
        /// </summary>
        ObjectEditMode ObjectEditMode { get; set; }
        PersistentViewerBase PersistentViewer { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets called before a completely new object is saved to do a sanity check for any
        /// form values that should be non-default.
        /// </summary>
        bool OnPreObjectSave();
        void OnAfterObjectLoaded();
        void OnObjectLoaded();
        /// <summary>
        /// Returning false stops the save.
        /// </summary>
        bool OnObjectSaving();
        void OnObjectSaved();
        /// <summary>
        /// Called with the new mode so the view can enable or lock its inputs.
        /// </summary>
        void OnObjectEditModeChanged(ObjectEditMode mode);
        void OnObjectCanceled();
        void Close();
        /// <summary>
        /// Pair each true with a false, or the view stays frozen.
        /// </summary>
        void FreezePainting(bool freeze);
        string GetObjectDisplayName();
        /// <summary>
        /// Table name written to the audit entries.
        /// </summary>
        string GetObjectTableNameForAuditing();

        /// <summary>
        /// Passes an opportunity to insert additional audit before the audit is saved.
        /// </summary>
        bool OnObjectAuditInserting(AuditRecord auditRecord, LorreviaConnection connection, System.Data.IDbTransaction transaction);

        /// <summary>
        /// Passed the opportunity to prewview an audit before it is saved in the event
        /// that something is going to make the save fail or want to do special things.
        /// </summary>
        void OnObjectAuditPreview(AuditRecord auditRecord);

        /// <summary>
        /// Returns an instance of the matching PersistentViewer, if one exists...
        /// Returns null otherwise
        /// </summary>
        PersistentViewerBase GetPersistentViewer();

        /// <summary>
        /// Returns an instance of the matching PersistentManager, if one exists
        /// Returns null otherwise
        /// </summary>
        PersistentManagerBase GetPersistentManager();

        #endregion
    }
}
