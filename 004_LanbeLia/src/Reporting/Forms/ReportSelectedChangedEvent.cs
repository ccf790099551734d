/*
 * Handler signature that passes the selected IReportView to subscribers.
 */
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    public delegate void ReportSelectedChangedEvent(IReportView selectedReportView);
}
