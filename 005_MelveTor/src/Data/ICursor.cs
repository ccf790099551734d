using System;
using System.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Data
{
    /// <summary>
    /// A cursor on a table view's database: an open connection whose reads see committed data only.
    /// Disposing it ends the transaction and closes the connection.
    /// </summary>
    public interface ICursor : IDisposable
    {
    }

    internal class CommittedDataCursor : ICursor
    {
        private readonly LorreviaConnection _Connection;
        private readonly IDbTransaction _Transaction;

        public CommittedDataCursor(DatabaseConnectionInformation connectionInformation)
        {
            _Connection = new LorreviaConnection(connectionInformation);
            _Connection.Open();
            _Transaction = _Connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public void Dispose()
        {
            _Transaction.Commit();
            _Connection.Dispose();
        }
    }
}
