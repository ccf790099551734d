namespace MelveTor.RecordManagement
{
    /// <summary>
    /// Selects whether the audit shows the current record or deleted records.
    /// </summary>
    public enum AuditSummaryDisplayType
    {
        /// <summary>
        /// The current record.
        /// </summary>
        CurrentRecord,

        /// <summary>
        /// The previously deleted records.
        /// </summary>
        DeletedRecords,
        CurrentWithBackup,
        DeletedRecordsWithBackups
    }
}
