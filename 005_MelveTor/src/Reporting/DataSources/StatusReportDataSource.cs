/*
 * Copies every status in the options' status list into the StatusCodes table, one row per status,
 * storing the status type as text. Rows are added between BeginLoadData and EndLoadData, which in
 * ADO.NET suspend notifications, index upkeep and constraints during the load. An empty status
 * array leaves the table unchanged, and the method always returns success.
 */
using MelveTor.Reporting.Options;
using MelveTor.Reporting.DataSets;

namespace MelveTor.Reporting.DataSources
{
    public class StatusReportDataSource : ReportDataSource
    {
        public StatusReportDataSource(IReportView reportView)
            : base(reportView)
        {
        }

        public override ErrorCode FillDataSet()
        {
            StatusReportOptions ReportOptions = ReportView.ReportOptions as StatusReportOptions;
            StatusReportDataSet DataSet = ReportView.ReportDataSet as StatusReportDataSet;

            StatusCode[] Statuses = ReportOptions.StatusList.Statuses;
            
            DataSet.StatusCodes.BeginLoadData();

            for (int i = 0; i < Statuses.Length; i++)
            {
                StatusReportDataSet.StatusCodesRow DataRow = DataSet.StatusCodes.NewStatusCodesRow();
                // ToString gives the status type its text form for this string column.
                DataRow.StatusType = Statuses[i].StatusType.ToString();
                DataRow.Message = Statuses[i].Message;
                DataRow.Detail = Statuses[i].Details;

                DataSet.StatusCodes.AddStatusCodesRow(DataRow);
            }

            // Constraints are checked again here, so a violation surfaces at this call rather than
            // at each AddStatusCodesRow.
            DataSet.StatusCodes.EndLoadData();

            return new ErrorCode(true);
        }
    }
}
