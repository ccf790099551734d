/*
 * Predicate over a ReportObject; its bool result decides inclusion for the caller.
 */
using MelveTor;
using MelveTor.Data;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    public delegate bool ShouldIncludeReportEvent(ReportObject report);
}
