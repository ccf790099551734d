/*
 * Fills the error report's Errors table from the error object held in the report options, and
 * copies that error's main message onto the options themselves. Each entry in the error's message
 * list becomes one row; when that list is empty, a single row is built from the error's own
 * message and details instead. The method always returns a success code.
 */
using MelveTor.Reporting.Options;
using MelveTor.Reporting.DataSets;

namespace MelveTor.Reporting.DataSources
{
    public class ErrorReportDataSource : ReportDataSource
    {
        public ErrorReportDataSource(IReportView reportView)
            : base(reportView)
        {
        }

        public override ErrorCode FillDataSet()
        {
            ErrorReportOptions ReportOptions = ReportView.ReportOptions as ErrorReportOptions;

            ReportOptions.MainErrorMessage = ReportOptions.Error.MainErrorMessage;

            for (int i = 0; i < ReportOptions.Error.Messages.Count; i++)
            {
                // A row from NewErrorsRow only joins the table once AddErrorsRow is called on it.
                ErrorReportDataSet DataSet = ReportView.ReportDataSet as ErrorReportDataSet;
                ErrorReportDataSet.ErrorsRow DataRow = DataSet.Errors.NewErrorsRow();
                DataRow.Message = ReportOptions.Error.Messages[i].Message;
                DataRow.Detail = ReportOptions.Error.Messages[i].Details;
                DataSet.Errors.AddErrorsRow(DataRow);
            }

            // Fallback for an error with no message list: a count of 0 yields one row, while a
            // count of 3 yields three rows from the loop and skips this block.
            if (ReportOptions.Error.Messages.Count == 0)
            {
                ErrorReportDataSet DataSet = ReportView.ReportDataSet as ErrorReportDataSet;
                ErrorReportDataSet.ErrorsRow DataRow = DataSet.Errors.NewErrorsRow();
                DataRow.Message = ReportOptions.Error.Message;
                DataRow.Detail = ReportOptions.Error.Details;
                DataSet.Errors.AddErrorsRow(DataRow);
            }

            return new ErrorCode(true);
        }
    }
}
