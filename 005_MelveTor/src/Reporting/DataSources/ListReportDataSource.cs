using System.Data;
using MelveTor.Reporting.Options;
using MelveTor.Reporting.DataSets;

namespace MelveTor.Reporting.DataSources
{
    /// <summary>
    /// List type report may be used for one to many relationship reports
    /// such as Referrals report. (Each patient has a one to many relationship
    /// with Referrals)
    /// </summary>
    public class ListReportDataSource : ReportDataSource
    {
        public ListReportDataSource(IReportView reportView)
            : base(reportView)
        {
        }

        public override ErrorCode FillDataSet()
        {
            ListReportOptions ReportOptions = ReportView.ReportOptions as ListReportOptions;
            ListReportDataSet DataSet = ReportView.ReportDataSet as ListReportDataSet;

            // Merge copies rows from the prepared table into List, adding columns it lacks; an
            // empty table leaves List unchanged.
            DataSet.List.Merge(ReportOptions.ListTable);

            // Runs after the merge so the hook sees the full list before printing.
            OnModifyDataBeforePrint();

            return new ErrorCode(true);
        }
    }
}
