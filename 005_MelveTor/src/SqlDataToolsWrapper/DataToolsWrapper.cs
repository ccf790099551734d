/*
 * Provides two implementations of IDataTools that code written against the interface can swap.
 * DataToolsWrapper passes every call unchanged to the static DataTools, DataSetTools and
 * AuditManager helpers, so real reads and writes happen there. DataToolsTestWrapper performs no
 * database work at all and hands out LorreviaConnectionForTests instances. Those connections only
 * remember whether they are open or closed. Connections and transactions are always supplied by
 * the caller; neither wrapper opens, closes or commits them.
 */
using System;
using System.Collections.Generic;
using System.Data;
#region USING STATEMENTS
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.Data.Auditing;
#endregion

namespace MelveTor.SqlDataToolsWrapper
{
    /// <summary>
    /// Never reaches a server: Open, Close and Dispose only change testState, both BeginTransaction
    /// overloads return null, and Database, ConnectionString and ConnectionTimeout report empty or
    /// zero.
    /// </summary>
    internal class LorreviaConnectionForTests : LorreviaConnection
    {
        /// <summary>
        /// Starts at the enum default, ConnectionState.Closed (value 0), so a new instance reports
        /// Closed until Open is called.
        /// </summary>
        ConnectionState testState;

        public override string Database { get { return string.Empty; } }
        public override ConnectionState State { get { return testState; } }
        /// <summary>
        /// The setter discards its value, so ConnectionString always reads back as an empty string.
        /// </summary>
        public override string ConnectionString { get { return string.Empty; } set { ; } }
        public override int ConnectionTimeout { get { return 0; } }

        /// <summary>
        /// Sets the base class fields _DBType and provider directly, with the provider chosen by
        /// LorreviaProviderFactory for the given database type.
        /// </summary>
        public LorreviaConnectionForTests(DatabaseType dbType)
        {
            _DBType = dbType;
            provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(_DBType);
        }

        /// <summary>
        /// The connectionString argument is not stored or used; only dbType affects the instance.
        /// </summary>
        public LorreviaConnectionForTests(DatabaseType dbType, string connectionString)
        {
            _DBType = dbType;
            provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbType);
        }

        /// <summary>
        /// The connection information is ignored, so every instance built this way is typed
        /// Microsoft_SQL whatever dbInfo describes.
        /// </summary>
        public LorreviaConnectionForTests(DatabaseConnectionInformation connectionInformation)
            : this(DatabaseType.Microsoft_SQL, string.Empty)
        {
        }

        public override void Open()
        {
            testState = ConnectionState.Open;
        }

        public override IDbTransaction BeginTransaction(System.Data.IsolationLevel il)
        {
            return null;
        }

        public override IDbTransaction BeginTransaction()
        {
            return null;
        }

        public override void Close()
        {
            testState = ConnectionState.Closed;
        }

        /// <summary>
        /// Returns a new SqlCommand created through its parameterless constructor, so it has no
        /// connection attached, whatever the database type.
        /// </summary>
        public override IDbCommand CreateCommand()
        {
            return (IDbCommand)Activator.CreateInstance(typeof(System.Data.SqlClient.SqlCommand));
        }

        /// <summary>
        /// Only marks the connection closed, so calling Open afterwards reports Open again.
        /// </summary>
        public override void Dispose()
        {
            testState = ConnectionState.Closed;
        }
    }

    /// <summary>
    /// Every write method is empty, InsertAuditRecord returns -1 and ExecuteScalar returns null, so
    /// code under test sees success without any data changing.
    /// </summary>
    public class DataToolsTestWrapper : IDataTools
    {
        public LorreviaConnection CreationNewConnection(DatabaseConnectionInformation dbInfo)
        {
            // The returned fake always has database type Microsoft_SQL, because the constructor it
            // calls ignores dbInfo.
            return new LorreviaConnectionForTests(dbInfo);
        }

        public void ExecuteNonQuery(LorreviaConnection connection, IDbTransaction transaction, string command)
        {
        }

        public void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> dictUpdateObjects, string whereClause)
        {
        }

        public void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, object fieldValue, string whereClause)
        {
        }

        /// <summary>
        /// A null row is accepted, and nothing is written whether or not the row is null.
        /// </summary>
        public void UpdateDataRowToTable(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataRow row)
        {
            if (row != null)
            {
                DataTable dataTable = row.Table;
            }
        }

        public void SaveDataSetToDatabase(LorreviaConnection connection, IDbTransaction transaction, DataSet dataSet, List<string> listTableOrder)
        {
        }

        public void SaveDataTableToDatabase(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table, bool updateIdentityField)
        {
        }

        public long InsertAuditRecord(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            return -1;
        }

        public object ExecuteScalar(DatabaseConnectionInformation dbInfo, string commandText)
        {
            return null;
        }
    }

    /// <summary>
    /// Each method forwards its arguments as given; errors thrown by the helpers reach the caller
    /// unchanged.
    /// </summary>
    public class DataToolsWrapper : IDataTools
    {
        public LorreviaConnection CreationNewConnection(DatabaseConnectionInformation dbInfo)
        {
            // Returns a new LorreviaConnection built from dbInfo; the caller owns it and must
            // dispose it.
            return new LorreviaConnection(dbInfo);
        }

        public void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> dictUpdateObjects, string whereClause)
        {
            DataTools.UpdateRecord(connection, transaction, tableName, dictUpdateObjects, whereClause);
        }

        public void UpdateRecord(LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, object fieldValue, string whereClause)
        {
            DataTools.UpdateRecord(connection, transaction, tableName, fieldName, fieldValue, whereClause);
        }

        public void UpdateDataRowToTable(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataRow row)
        {
            DataSetTools.UpdateDataRowToTable(connection, transaction, identifier, row);
        }

        public void ExecuteNonQuery(LorreviaConnection connection, IDbTransaction transaction, string command)
        {
            DataTools.ExecuteNonQuery(connection, transaction, command);
        }

        /// <summary>
        /// Unlike the other methods, this one takes connection information rather than an existing
        /// connection and transaction.
        /// </summary>
        public object ExecuteScalar(DatabaseConnectionInformation dbInfo, string commandText)
        {
            return DataTools.ExecuteScalar(dbInfo, commandText);
        }

        public void SaveDataSetToDatabase(LorreviaConnection connection, IDbTransaction transaction, DataSet dataSet, List<string> listTableOrder)
        {
            DataSetTools.SaveDataSetToDatabase(connection, transaction, dataSet, listTableOrder);
        }

        public void SaveDataTableToDatabase(LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table, bool updateIdentityField)
        {
            DataSetTools.SaveDataTableToDatabase(connection, transaction, identifier, table, updateIdentityField);
        }

        public long InsertAuditRecord(AuditRecord auditRecord, LorreviaConnection connection, IDbTransaction transaction)
        {
            // Returns whatever value AuditManager.InsertAuditRecord produces for the inserted
            // record.
            return AuditManager.InsertAuditRecord(auditRecord, connection, transaction);
        }
    }
}
