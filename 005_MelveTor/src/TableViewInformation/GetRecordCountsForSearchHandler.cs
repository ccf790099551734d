/*
 * Search callback that returns exact and similar record counts through ref ints. It is given a
 * count command and a connection, and it also receives the selected row by ref, so the handler may
 * replace it.
 */
using System.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.TableViewInformation
{
    public delegate void GetRecordCountsForSearchHandler(
        TableViewInformationBase tableViewInformationBase, string searchColumnName, 
        ref DataRow selectedDataRow, string countCommandText, ref int totalRecordsExact, 
        ref int totalRecordsSimilar, LorreviaConnection connection);
}
