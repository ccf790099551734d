/*
 * Hook signature taking a saved report's file name and its IReportView.
 */
using MelveTor.Reporting;

namespace LanbeLia.Settings
{
    public delegate void DoAdditionalReportSaveWorkDelegate(string savedReportFileName, IReportView reportView);
}
