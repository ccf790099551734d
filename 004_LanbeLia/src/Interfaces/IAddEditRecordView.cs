/*
 * View contract for an add or edit record form: binding setup, title, close, and hooks for mode
 * change, load, schema, cancel and save. OnCanceling and OnRecordSaving return bool; OnCanceled
 * and OnRecordSaved do not.
 */
using LanbeLia.Dialog.Base;

namespace LanbeLia.Interfaces
{
    public interface IAddEditRecordView
    {
        string Text { set; }
        void SetupBinding();
        void Close();
        void OnRecordEditModeChanged(RecordAddEditMode mode);
        void OnRecordLoaded();
        void OnSchemaLoaded();
        bool OnCanceling();
        void OnCanceled();
        bool OnRecordSaving();
        void OnRecordSaved();
    }
}
