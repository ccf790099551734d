/*
 * Delegate that receives the connection, transaction and data table, returning an ErrorCode.
 */
using System.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.ExcelNPOI
{
    public delegate ErrorCode PerformAdditionalSavingDelegate(LorreviaConnection connection, IDbTransaction transaction, DataTable data);
}
