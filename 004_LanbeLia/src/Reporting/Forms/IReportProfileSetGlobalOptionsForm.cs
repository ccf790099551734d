/*
 * Lets callers show and dispose a dialog and apply report options, returning a bool plus an out
 * ErrorCode.
 */
using System.Windows.Forms;

using MelveTor;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    public interface IReportProfileSetGlobalOptionsForm
    {
        DialogResult ShowDialog();
        void Dispose();
        bool SetReportOptions(IReportView reportView, ReportOptionsBase reportOptions, ReportOptionsBaseForm optionsForm, out ErrorCode error);
    }
}
