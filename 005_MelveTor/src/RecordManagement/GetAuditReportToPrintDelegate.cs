using MelveTor.Reporting;
using System;

namespace MelveTor.RecordManagement
{
    /// <summary>
    /// Delegate producing a report view from display mode, linked record id and table name.
    /// </summary>
    public delegate IReportView GetAuditReportToPrintDelegate(AuditSummaryDisplayType displayMode, Object linkedRecordID, string linkedTableName);
}
