/*
 * Delegate for a row callback that receives the row, connection and transaction, returning bool.
 */
using System.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Data
{
    public delegate bool RecordUpdateEvent(DataRow row, LorreviaConnection connection, IDbTransaction transaction);
}
