using System.Data;
using MelveTor.Licensing;
using MelveTor.RecordManagement;

namespace MelveTor.Reporting
{
    /// <summary>
    /// Delegate function definition for the OnModifyDataBeforePrint event for a report.
    /// </summary>
    public delegate void OnModifyDataBeforePrintEvent(ReportDataSource dataSource, DataSet dataSet);

    /// <summary>
    /// Delegate function definition for the OnCheckForEmptyDataSet event for a report.
    /// </summary>
    public delegate bool OnCheckForEmptyDataSetEvent(string dataMemberTableName, DataSet dataSet);

    /// <summary>
    /// Raised with the data row of a user report being added.
    /// </summary>
    public delegate void AddingUserReport(DataRow dataRow);

    /// <summary>
    /// The where clause is passed by ref so handlers can rewrite it for the table.
    /// </summary>
    public delegate void OnGetWhereClauseEvent(DataTable table, ref string whereClause);

    /// <summary>
    /// The order-by clause is passed by ref so handlers can rewrite it.
    /// </summary>
    public delegate void OnGetOrderByClauseEvent(DataTable table, ref string orderByClause);
}
