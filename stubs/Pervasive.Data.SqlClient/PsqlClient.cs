// Stand-in for the Pervasive PSQL ADO.NET data provider (Pervasive.Data.SqlClient), which no
// registry serves. It holds only the types the provider factory creates. No Pervasive server can be
// reached here, so opening a connection fails with PsqlException; everything else behaves as an
// ordinary ADO.NET provider object.
using System;
using System.Data;
using System.Data.Common;

namespace Pervasive.Data.SqlClient
{
    public class PsqlException : DbException
    {
        public PsqlException(string message) : base(message) { }
    }

    public class PsqlConnection : DbConnection
    {
        ConnectionState state = ConnectionState.Closed;

        public PsqlConnection() { }

        public PsqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }
        public override string Database { get { return new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty }.TryGetValue("ServerDSN", out object name) ? (string)name : string.Empty; } }
        public override string DataSource { get { return string.Empty; } }
        public override string ServerVersion { get { return string.Empty; } }
        public override ConnectionState State { get { return state; } }

        public override void Open()
        {
            throw new PsqlException("The Pervasive PSQL client is not installed on this machine; cannot open '" + ConnectionString + "'.");
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new PsqlException("The connection is not open.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new PsqlException("The connection is not open.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new PsqlCommand(null, this);
        }
    }

    public class PsqlCommand : DbCommand
    {
        readonly PsqlParameterCollection parameters = new PsqlParameterCollection();

        public PsqlCommand() { }

        public PsqlCommand(string commandText)
        {
            CommandText = commandText;
        }

        public PsqlCommand(string commandText, PsqlConnection connection)
            : this(commandText)
        {
            Connection = connection;
        }

        public PsqlCommand(string commandText, PsqlConnection connection, DbTransaction transaction)
            : this(commandText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel() { }
        public override void Prepare() { }

        protected override DbParameter CreateDbParameter()
        {
            return new PsqlParameter();
        }

        /// <summary>
        /// Open always throws in this stub, so this check always fails and no Execute method ever
        /// returns. The real provider runs the command on the server.
        /// </summary>
        void RequireOpen()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
            {
                throw new PsqlException("ExecuteNonQuery requires an open connection.");
            }
        }

        public override int ExecuteNonQuery()
        {
            RequireOpen();
            return 0;
        }

        public override object ExecuteScalar()
        {
            RequireOpen();
            return null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            RequireOpen();
            return null;
        }
    }

    public class PsqlParameter : DbParameter
    {
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override int Size { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public class PsqlParameterCollection : DbParameterCollection
    {
        readonly System.Collections.Generic.List<DbParameter> items = new System.Collections.Generic.List<DbParameter>();

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object value in values) Add(value); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((System.Collections.ICollection)items).CopyTo(array, index); }
        public override System.Collections.IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
    }

    public class PsqlDataAdapter : DbDataAdapter
    {
        public PsqlDataAdapter() { }

        public PsqlDataAdapter(PsqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public PsqlDataAdapter(string selectCommandText, PsqlConnection selectConnection)
            : this(new PsqlCommand(selectCommandText, selectConnection))
        {
        }

        public PsqlDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new PsqlConnection(selectConnectionString))
        {
        }
    }

    public class PsqlCommandBuilder : DbCommandBuilder
    {
        public PsqlCommandBuilder() { }

        public PsqlCommandBuilder(PsqlDataAdapter adapter)
        {
            DataAdapter = adapter;
        }

        /// <summary>
        /// Empty, so parameters the builder makes keep their default DbType. A provider normally
        /// sets the type from the column's schema here.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) { return "?"; }
        protected override string GetParameterName(string parameterName) { return "?"; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return "?"; }
        /// <summary>
        /// Empty, so the builder never subscribes to the adapter's RowUpdating event. In ADO.NET
        /// providers, that handler is what gives Update its generated commands.
        /// </summary>
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
    }
}
