namespace MelveTor.RecordManagement
{
    /// <summary>
    /// Delegate returning a DataTable of audit data for a display type.
    /// </summary>
    public delegate System.Data.DataTable GetAuditDataTableDelegate(AuditSummaryDisplayType auditSummaryDisplayType);
}
