/*
 * Declares database helpers that mostly take an explicit connection and IDbTransaction, so a
 * caller can group several statements in one transaction. It covers raw non-query execution,
 * updating records and single rows, saving a whole DataSet in a caller-supplied table order,
 * saving one table with an identity flag, and inserting an audit record that returns a long.
 * ExecuteScalar and CreationNewConnection take connection information instead of an open
 * connection.
 */
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using MelveTor.Data;
using MelveTor.Data.Auditing;
using MelveTor.Data.SqlClient;

namespace MelveTor.SqlDataToolsWrapper
{
    public interface IDataTools
    {
        void ExecuteNonQuery(LorreviaConnection connection, IDbTransaction transaction, string command);
        object ExecuteScalar(DatabaseConnectionInformation dbInfo, string commandText);
        /// <summary>
        /// One overload sets several fields from a name-to-value dictionary and the other sets a
        /// single field; both select the rows with a where clause string.
        /// </summary>
        void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> dictUpdateObjects, string whereClause);
        void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, object fieldValue, string whereClause);

        void UpdateDataRowToTable(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataRow row);
        void SaveDataSetToDatabase(LorreviaConnection connection, IDbTransaction transaction, DataSet dataSet, List<string> listTableOrder);
        void SaveDataTableToDatabase(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table, bool updateIdentityField);

        long InsertAuditRecord(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction);

        LorreviaConnection CreationNewConnection(DatabaseConnectionInformation dbInfo);
    }
}
