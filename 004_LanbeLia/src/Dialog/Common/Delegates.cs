/*
 * Declares a callback that adds an audit DataRow to a DataGridView, and the enum for an
 * attachment's source.
 */
using System.Data;
using System.Windows.Forms;

namespace LanbeLia.Dialog.Common
{
    public delegate void AddAuditRowToGridDelegate(DataRow auditRow, bool firstRecord, DataGridView dataGridView);

    public enum AttachmentChoice
    {
        ExistingFile,
        FromTwainDevice
    }
}
