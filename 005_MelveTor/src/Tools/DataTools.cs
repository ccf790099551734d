namespace MelveTor.Tools
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Text;
    using MelveTor.Data;
    using MelveTor.Data.SqlClient;
    using MelveTor.Tools.DeserializationBinders;

    /// <summary>
    /// Static database helpers over the provider classes: each call either opens its own connection
    /// from a DatabaseConnectionInformation, or runs on the caller's connection and transaction.
    /// Also value conversion, comparison and object (de)serialisation used with database fields.
    /// </summary>
    public static class DataTools
    {
        /// <summary>
        /// The referential actions of a foreign key; the description is the SQL text.
        /// </summary>
        public enum ConstraintAction
        {
            /// <summary>
            /// The description is the exact SQL text of the referential action.
            /// </summary>
            [Description("NO ACTION")]
            NoAction,
            [Description("CASCADE")]
            Cascade,
            [Description("SET NULL")]
            SetNull,
            [Description("SET DEFAULT")]
            SetDefault
        }

        /// <summary>
        /// How the conditions of a where clause are joined.
        /// </summary>
        public enum WhereClauseType
        {
            And,
            Or,
            /// <summary>
            /// The upper-case names alias the same values, so either spelling compares equal.
            /// </summary>
            AND = And,
            OR = Or
        }

        #region Conversion and comparison

        public static T ToType<T>(object value)
        {
            return value.ToType<T>();
        }

        public static object ToType(object value, Type type)
        {
            return value.ToType(type);
        }

        /// <summary>
        /// Null and DBNull are equal to each other; numbers compare by value whatever their types.
        /// </summary>
        public static bool AreEqual(object first, object second)
        {
            bool firstEmpty = first.IsNull();
            bool secondEmpty = second.IsNull();
            // Null and DBNull count as empty. Two empty values are equal, and an empty value never
            // equals a non-empty one.
            if (firstEmpty || secondEmpty)
            {
                return firstEmpty && secondEmpty;
            }
            if (first.Equals(second))
            {
                return true;
            }
            if (first.GetType().IsNumericType() && second.GetType().IsNumericType())
            {
                // Reached only when Equals fails, as it does for boxed values of different types.
                // For example, int 1 and long 1 compare equal here as decimals.
                return Convert.ToDecimal(first, CultureInfo.InvariantCulture) == Convert.ToDecimal(second, CultureInfo.InvariantCulture);
            }
            return false;
        }

        /// <summary>
        /// Parses a number that may carry currency signs, thousands separators or parentheses; 0 when
        /// the text is not a number.
        /// </summary>
        public static bool StringToDouble(string value, out double result)
        {
            // NumberStyles.Any allows parentheses for negatives and the current culture's currency
            // and group signs. For example, "(1,234)" gives -1234 where ',' groups thousands. The
            // result depends on the thread's culture.
            return double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
        }

        /// <summary>
        /// Database names may hold letters, digits, spaces and '-'.
        /// </summary>
        public static bool IsValidDbName(this string databaseName)
        {
            // char.IsLetterOrDigit accepts any Unicode letter, not only ASCII. Underscore and
            // other punctuation are rejected, and null or blank names are invalid.
            return databaseName.HasNonWhiteSpaceValue() && databaseName.All(c => char.IsLetterOrDigit(c) || c == ' ' || c == '-');
        }

        /// <summary>
        /// Escapes a value for use inside a quoted literal of a DataTable.Select filter.
        /// </summary>
        public static string EscapeSelectClauseValue(string value)
        {
            // Doubling single quotes keeps the value inside its quoted filter literal, so "it's"
            // becomes "it''s". Null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The name of the property that the expression reads.
        /// </summary>
        public static string GetPropertyAsString<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;
            // A value-type property read through Func<T, object> is wrapped in a boxing Convert
            // node, which has to be unwrapped first.
            if (body is UnaryExpression)
            {
                body = ((UnaryExpression)body).Operand;
            }
            // Any body that is not a member access, such as a method call, throws
            // InvalidCastException here.
            return ((MemberExpression)body).Member.Name;
        }

        public static DateTime? GetMinDateDayValue(DateTime? date)
        {
            // Null stays null. Otherwise the time of day is dropped.
            return date.HasValue ? date.Value.Date : (DateTime?)null;
        }

        /// <summary>
        /// The last moment of the day that a SQL Server datetime can hold (23:59:59.997).
        /// </summary>
        public static DateTime? GetMaxDateDayValue(DateTime? date)
        {
            // Midnight of the next day minus 3 ms is 23:59:59.997 of the same day, the latest
            // value SQL Server datetime keeps without rounding into the next day. Null stays null.
            return date.HasValue ? date.Value.Date.AddDays(1).AddMilliseconds(-3) : (DateTime?)null;
        }

        public static void SetMinDateDayValue(ref DateTime? date)
        {
            date = GetMinDateDayValue(date);
        }

        public static void SetMaxDateDayValue(ref DateTime? date)
        {
            date = GetMaxDateDayValue(date);
        }

        public static void SetMinDateDayValue(ref DateTime date)
        {
            date = date.Date;
        }

        public static void SetMaxDateDayValue(ref DateTime date)
        {
            // Value is always present here because the argument is non-null.
            date = GetMaxDateDayValue(date).Value;
        }

        #endregion

        #region Where clauses

        public static string CreateWhereClause(LorreviaProvider provider, string columnName, object value)
        {
            return provider.DelimitEqual(columnName, value);
        }

        public static string CreateWhereClause(LorreviaProvider provider, string columnName, object value, bool useTableName)
        {
            return CreateWhereClause(provider, null, columnName, value, useTableName);
        }

        /// <summary>
        /// "[column] = value", or "[table].[column] = value" when useTableName is set; null gives IS NULL.
        /// </summary>
        public static string CreateWhereClause(LorreviaProvider provider, string tableName, string columnName, object value, bool useTableName)
        {
            return useTableName ? provider.DelimitEqual(tableName, columnName, value) : provider.DelimitEqual(columnName, value);
        }

        public static string CreateWhereClause(LorreviaProvider provider, string[] columnNames, object[] values)
        {
            return CreateWhereClause(provider, columnNames, values, WhereClauseType.And);
        }

        /// <summary>
        /// One equality per column, joined with AND or OR.
        /// </summary>
        public static string CreateWhereClause(LorreviaProvider provider, string[] columnNames, object[] values, WhereClauseType whereClauseType)
        {
            // Empty arrays pass this check and give an empty string.
            if (columnNames.Length != values.Length)
            {
                throw new ArgumentException("The number of columns and values differ.");
            }
            // Any value other than Or joins with AND.
            string joiner = whereClauseType == WhereClauseType.Or ? " OR " : " AND ";
            return string.Join(joiner, columnNames.Select((column, index) => provider.DelimitEqual(column, values[index])).ToArray());
        }

        static string GetWhere(string whereClause)
        {
            if (string.IsNullOrWhiteSpace(whereClause))
            {
                return string.Empty;
            }
            string trimmed = whereClause.Trim();
            // Accepts a clause with or without its own WHERE keyword. The leading space lets the
            // result be appended directly after a table name. Blank gives no clause at all, so the
            // statement covers every row.
            return trimmed.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase) ? " " + trimmed : " WHERE " + trimmed;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Opens a new connection for the connection information; the caller disposes it.
        /// </summary>
        static LorreviaConnection Open(DatabaseConnectionInformation dbInfo)
        {
            // Returned already open. Every caller wraps it in using, and each call on a
            // DatabaseConnectionInformation runs without a transaction on its own connection.
            var connection = new LorreviaConnection(dbInfo);
            connection.Open();
            return connection;
        }

        static LorreviaCommand CreateCommand(LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            return new LorreviaCommand(connection.DBType, commandText, connection, transaction);
        }

        /// <summary>
        /// Adds the values as parameters and returns their markers (@p0... on SQL Server, ? elsewhere).
        /// </summary>
        static List<string> AddParameters(LorreviaCommand command, DatabaseType dbType, IEnumerable<object> values)
        {
            var markers = new List<string>();
            foreach (object value in values)
            {
                // The name comes from the count already added (@p0, @p1, ...), so names are unique
                // within one command. The name is set even when the marker is "?".
                string name = "@p" + markers.Count;
                IDataParameter parameter = command.Provider.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = value ?? DBNull.Value;
                command.Parameters.Add(parameter);
                // Only SQL Server gets named markers. Other engines get "?", which binds by
                // position, so callers must build the command text in the same order the values
                // were enumerated.
                markers.Add(dbType == DatabaseType.Microsoft_SQL ? name : "?");
            }
            return markers;
        }

        public static int ExecuteNonQuery(this DatabaseConnectionInformation dbInfo, string commandText)
        {
            using (var connection = Open(dbInfo))
            {
                return ExecuteNonQuery(connection, null, commandText);
            }
        }

        public static int ExecuteNonQuery(this LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            using (var command = CreateCommand(connection, transaction, commandText))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(this LorreviaConnection connection, IDbTransaction transaction, string commandText, int commandTimeout)
        {
            using (var command = CreateCommand(connection, transaction, commandText))
            {
                command.CommandTimeout = commandTimeout;
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(this DatabaseConnectionInformation dbInfo, string commandText)
        {
            using (var connection = Open(dbInfo))
            {
                return ExecuteScalar(connection, null, commandText);
            }
        }

        public static object ExecuteScalar(this LorreviaConnection connection, string commandText)
        {
            return ExecuteScalar(connection, null, commandText);
        }

        public static object ExecuteScalar(this LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            using (var command = CreateCommand(connection, transaction, commandText))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Sets the session options that SQL Server needs to write tables with indexed views.
        /// Other engines are left alone.
        /// </summary>
        public static void SetIndexedViewSettings(this LorreviaConnection connection)
        {
            SetIndexedViewSettings(connection, null);
        }

        public static void SetIndexedViewSettings(this LorreviaConnection connection, IDbTransaction transaction)
        {
            if (connection.DBType != DatabaseType.Microsoft_SQL)
            {
                return;
            }
            // These seven SET options are what SQL Server requires before writing to tables that
            // indexed views depend on. They last for the session of this connection.
            ExecuteNonQuery(connection, transaction, "SET ARITHABORT ON; SET CONCAT_NULL_YIELDS_NULL ON; SET QUOTED_IDENTIFIER ON; SET ANSI_NULLS ON; SET ANSI_PADDING ON; SET ANSI_WARNINGS ON; SET NUMERIC_ROUNDABORT OFF;");
        }

        /// <summary>
        /// The table hint added after a table name when rows are read for editing.
        /// </summary>
        public static string GetDefaultLockString()
        {
            // The leading space lets the hint follow a table name directly.
            return " WITH (ROWLOCK)";
        }

        #endregion

        #region Reading

        public static DataSet GetDataSet(this DatabaseConnectionInformation dbInfo, string commandText)
        {
            using (var connection = Open(dbInfo))
            {
                return GetDataSet(connection, null, commandText);
            }
        }

        public static DataSet GetDataSet(this LorreviaConnection connection, string commandText)
        {
            return GetDataSet(connection, null, commandText);
        }

        public static DataSet GetDataSet(this LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            var dataSet = new DataSet();
            using (var command = CreateCommand(connection, transaction, commandText))
            {
                new LorreviaDataAdapter(connection.DBType, command).Fill(dataSet);
            }
            return dataSet;
        }

        public static DataSet GetDataSet(this DatabaseConnectionInformation dbInfo, string selectFields, string tableName, string keyField, string keyValue, string orderBy)
        {
            return GetDataSet(dbInfo, selectFields, tableName, keyField, keyValue, orderBy, null);
        }

        /// <summary>
        /// Selects the fields of the rows whose keyField equals keyValue, with an optional extra
        /// condition and order; the table of the result is named tableName.
        /// </summary>
        public static DataSet GetDataSet(this DatabaseConnectionInformation dbInfo, string selectFields, string tableName, string keyField, string keyValue, string orderBy, string whereClause)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType);
            using (var connection = Open(dbInfo))
            using (var command = CreateCommand(connection, null, string.Empty))
            {
                // The key value is bound as a parameter. The parameter is added before the command
                // text is set, because the text needs the marker that AddParameters returns.
                string where = provider.DelimitColumn(keyField) + " = " + AddParameters(command, connection.DBType, new object[] { keyValue })[0];
                // The extra where clause is inserted as raw SQL in parentheses, so an OR inside it
                // cannot widen the match beyond the key condition.
                if (whereClause.HasNonWhiteSpaceValue())
                {
                    where += " AND (" + whereClause + ")";
                }
                command.CommandText = "SELECT " + (selectFields.HasNonWhiteSpaceValue() ? selectFields : "*") + " FROM " + provider.DelimitTable(tableName)
                                      + " WHERE " + where + (orderBy.HasNonWhiteSpaceValue() ? " ORDER BY " + orderBy : string.Empty);
                var dataSet = new DataSet();
                var adapter = new LorreviaDataAdapter(connection.DBType, command);
                // The adapter names the first result set "Table". This mapping gives the filled
                // table the requested table name instead.
                adapter.TableMappings.Add("Table", tableName);
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        public static DataTable GetDataTable(this DatabaseConnectionInformation dbInfo, string commandText)
        {
            return FirstTable(GetDataSet(dbInfo, commandText));
        }

        public static DataTable GetDataTable(this LorreviaConnection connection, string commandText)
        {
            return FirstTable(GetDataSet(connection, null, commandText));
        }

        public static DataTable GetDataTable(this LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            return FirstTable(GetDataSet(connection, transaction, commandText));
        }

        /// <summary>
        /// All columns of the table's rows that match the where clause (all rows when it is empty).
        /// </summary>
        public static DataTable GetDataTable(this DatabaseConnectionInformation dbInfo, string tableName, string whereClause)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbInfo.DBType);
            DataTable table = GetDataTable(dbInfo, "SELECT * FROM " + provider.DelimitTable(tableName) + GetWhere(whereClause));
            if (table != null)
            {
                table.TableName = tableName;
            }
            return table;
        }

        /// <summary>
        /// All columns of the table's rows whose columns equal all whereValues, given as parameters.
        /// </summary>
        public static DataTable GetDataTable(this DatabaseConnectionInformation dbInfo, string tableName, Dictionary<string, object> whereValues)
        {
            using (var connection = Open(dbInfo))
            using (var command = CreateCommand(connection, null, string.Empty))
            {
                LorreviaProvider provider = connection.Provider;
                // Dictionary enumerates Keys and Values in the same order, so markers[index]
                // belongs to the key at that index.
                List<string> markers = AddParameters(command, connection.DBType, whereValues.Values);
                command.CommandText = "SELECT * FROM " + provider.DelimitTable(tableName) + " WHERE "
                                      + string.Join(" AND ", whereValues.Keys.Select((column, index) => provider.DelimitColumn(column) + " = " + markers[index]).ToArray());
                var dataSet = new DataSet();
                new LorreviaDataAdapter(connection.DBType, command).Fill(dataSet);
                DataTable table = FirstTable(dataSet);
                table.TableName = tableName;
                return table;
            }
        }

        static DataTable FirstTable(DataSet dataSet)
        {
            // A statement that returns no result set gives null rather than an empty table.
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
        }

        static DataRow FirstRow(DataTable table)
        {
            // Null for a null table or a table without rows.
            return table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// The first row the query returns, or null.
        /// </summary>
        public static DataRow GetDataRow(this DatabaseConnectionInformation dbInfo, string commandText)
        {
            return FirstRow(GetDataTable(dbInfo, commandText));
        }

        public static DataRow GetDataRow(this LorreviaConnection connection, string commandText)
        {
            return FirstRow(GetDataTable(connection, null, commandText));
        }

        public static DataRow GetDataRow(this LorreviaConnection connection, IDbTransaction transaction, string commandText)
        {
            return FirstRow(GetDataTable(connection, transaction, commandText));
        }

        public static DataRow GetDataRow(this DatabaseConnectionInformation dbInfo, string tableName, string whereClause)
        {
            return FirstRow(GetDataTable(dbInfo, tableName, whereClause));
        }

        public static int GetRecordCount(this DatabaseConnectionInformation dbInfo, string tableName, string whereClause)
        {
            using (var connection = Open(dbInfo))
            {
                return GetRecordCount(connection, null, tableName, whereClause);
            }
        }

        public static int GetRecordCount(this LorreviaConnection connection, IDbTransaction transaction, string tableName, string whereClause)
        {
            // A blank where clause counts every row.
            return ExecuteScalar(connection, transaction, "SELECT COUNT(*) FROM " + connection.Provider.DelimitTable(tableName) + GetWhere(whereClause)).ToType<int>();
        }

        /// <summary>
        /// The value of one field of the first matching row; null when no row matches.
        /// </summary>
        public static object GetDataField(this DatabaseConnectionInformation dbInfo, string tableName, string fieldName, string whereClause)
        {
            using (var connection = Open(dbInfo))
            {
                return GetDataField(connection, null, tableName, fieldName, whereClause);
            }
        }

        public static object GetDataField(this LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, string whereClause)
        {
            LorreviaProvider provider = connection.Provider;
            DataRow row = GetDataRow(connection, transaction, "SELECT " + provider.DelimitColumn(fieldName) + " FROM " + provider.DelimitTable(tableName) + GetWhere(whereClause));
            // Null means no row matched. DBNull means the row's field is NULL.
            return row == null ? null : row[0];
        }

        #endregion

        #region Writing

        public static object InsertRecord(this DatabaseConnectionInformation dbInfo, string tableName, Dictionary<string, object> values)
        {
            using (var connection = Open(dbInfo))
            {
                return InsertRecord(connection, null, tableName, values);
            }
        }

        /// <summary>
        /// Inserts one row from column/value pairs, the values as parameters, and returns the new
        /// identity value (DBNull when the table has none).
        /// </summary>
        public static object InsertRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> values)
        {
            LorreviaProvider provider = connection.Provider;
            using (var command = CreateCommand(connection, transaction, string.Empty))
            {
                List<string> markers = AddParameters(command, connection.DBType, values.Values);
                // The identity query runs in the same batch and on the same connection as the
                // insert, so it reports the row just inserted. The INSERT returns no result set,
                // so ExecuteScalar sees the identity.
                command.CommandText = "INSERT INTO " + provider.DelimitTable(tableName) + " (" + string.Join(", ", values.Keys.Select(provider.DelimitColumn).ToArray())
                                      + ") VALUES (" + string.Join(", ", markers.ToArray()) + "); " + provider.IdentityQuery;
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a complete insert statement and returns the new identity value.
        /// </summary>
        public static object InsertRecord(this LorreviaConnection connection, IDbTransaction transaction, string insertCommand, string tableName)
        {
            // The identity query is appended after the caller's statement, so that statement must
            // not end in an open construct.
            return ExecuteScalar(connection, transaction, insertCommand + "; " + connection.Provider.IdentityQuery);
        }

        public static int UpdateRecord(this DatabaseConnectionInformation dbInfo, string tableName, string fieldName, object fieldValue, string whereClause)
        {
            return UpdateRecord(dbInfo, tableName, new Dictionary<string, object> { { fieldName, fieldValue } }, whereClause);
        }

        public static int UpdateRecord(this DatabaseConnectionInformation dbInfo, string tableName, Dictionary<string, object> values, string whereClause)
        {
            using (var connection = Open(dbInfo))
            {
                return UpdateRecord(connection, null, tableName, values, whereClause);
            }
        }

        public static int UpdateRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, string fieldName, object fieldValue, string whereClause = null)
        {
            return UpdateRecord(connection, transaction, tableName, new Dictionary<string, object> { { fieldName, fieldValue } }, whereClause);
        }

        /// <summary>
        /// Sets the columns to the values (as parameters) in the rows the where clause selects.
        /// </summary>
        public static int UpdateRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> values, string whereClause)
        {
            LorreviaProvider provider = connection.Provider;
            using (var command = CreateCommand(connection, transaction, string.Empty))
            {
                List<string> markers = AddParameters(command, connection.DBType, values.Values);
                // A blank where clause gives no WHERE, so every row of the table is updated.
                command.CommandText = "UPDATE " + provider.DelimitTable(tableName) + " SET "
                                      + string.Join(", ", values.Keys.Select((column, index) => provider.DelimitColumn(column) + " = " + markers[index]).ToArray())
                                      + GetWhere(whereClause);
                return command.ExecuteNonQuery();
            }
        }

        public static int UpdateRecord(this DatabaseConnectionInformation dbInfo, string tableName, Dictionary<string, object> values, Dictionary<string, object> whereValues)
        {
            using (var connection = Open(dbInfo))
            {
                return UpdateRecord(connection, null, tableName, values, whereValues);
            }
        }

        /// <summary>
        /// Sets the columns to the values in the rows whose columns equal all whereValues, all as parameters.
        /// </summary>
        public static int UpdateRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> values, Dictionary<string, object> whereValues)
        {
            LorreviaProvider provider = connection.Provider;
            using (var command = CreateCommand(connection, transaction, string.Empty))
            {
                // Parameters are added in one sequence, SET values first and then where values, so
                // the where markers start at index values.Count. For example, two SET columns and
                // one key column give @p0 and @p1 in SET and @p2 in WHERE. With positional "?"
                // markers, this order must match the text.
                List<string> markers = AddParameters(command, connection.DBType, values.Values.Concat(whereValues.Values));
                command.CommandText = "UPDATE " + provider.DelimitTable(tableName) + " SET "
                                      + string.Join(", ", values.Keys.Select((column, index) => provider.DelimitColumn(column) + " = " + markers[index]).ToArray())
                                      + " WHERE " + string.Join(" AND ", whereValues.Keys.Select((column, index) => provider.DelimitColumn(column) + " = " + markers[values.Count + index]).ToArray());
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the caller's full statement unchanged.
        /// </summary>
        public static int DeleteRecord(this LorreviaConnection connection, IDbTransaction transaction, string deleteCommand)
        {
            return ExecuteNonQuery(connection, transaction, deleteCommand);
        }

        public static int DeleteRecord(this DatabaseConnectionInformation dbInfo, string tableName, string keyField, object keyValue)
        {
            using (var connection = Open(dbInfo))
            {
                return DeleteRecord(connection, null, tableName, keyField, keyValue);
            }
        }

        public static int DeleteRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, string keyField, object keyValue)
        {
            // The single key is bound as a parameter, like the multi-column form.
            return DeleteRecord(connection, transaction, tableName, new Dictionary<string, object> { { keyField, keyValue } });
        }

        /// <summary>
        /// Deletes the rows whose columns equal all the given values (as parameters).
        /// </summary>
        public static int DeleteRecord(this LorreviaConnection connection, IDbTransaction transaction, string tableName, Dictionary<string, object> values)
        {
            LorreviaProvider provider = connection.Provider;
            using (var command = CreateCommand(connection, transaction, string.Empty))
            {
                List<string> markers = AddParameters(command, connection.DBType, values.Values);
                command.CommandText = "DELETE FROM " + provider.DelimitTable(tableName) + " WHERE "
                                      + string.Join(" AND ", values.Keys.Select((column, index) => provider.DelimitColumn(column) + " = " + markers[index]).ToArray());
                return command.ExecuteNonQuery();
            }
        }

        #endregion

        #region Server folders

        /// <summary>
        /// The folder where the SQL Server instance puts new data files.
        /// </summary>
        public static string GetDefaultMSSQLDataFolder(string serverName, string login, string password)
        {
            return GetServerFolder(serverName, login, password, "InstanceDefaultDataPath", "mdf");
        }

        public static string GetDefaultMSSQLLogFolder(string serverName, string login, string password)
        {
            return GetServerFolder(serverName, login, password, "InstanceDefaultLogPath", "ldf");
        }

        /// <summary>
        /// Reads the instance property; older servers lack it, so the folder of master's file is used.
        /// A server that cannot be reached gives no folder (the settings read it again later).
        /// </summary>
        static string GetServerFolder(string serverName, string login, string password, string property, string extension)
        {
            var dbInfo = new DatabaseConnectionInformation(DatabaseType.Microsoft_SQL, ApplicationType.None, serverName, "master", login, password, string.Empty, false);
            try
            {
                // SERVERPROPERTY returns NULL for a property the server does not know, and that
                // NULL leads to the fallback below.
                string folder = ExecuteScalar(dbInfo, "SELECT CONVERT(nvarchar(512), SERVERPROPERTY('" + property + "'))").ToType<string>();
                if (folder.IsNullOrEmpty())
                {
                    // Database id 1 is master. The extension picks its data file (mdf) or its log
                    // file (ldf).
                    string file = ExecuteScalar(dbInfo, "SELECT physical_name FROM sys.master_files WHERE database_id = 1 AND physical_name LIKE '%." + extension + "'").ToType<string>();
                    // Keeps everything up to and including the last backslash, so the folder ends
                    // with '\'. For example, "C:\Data\master.mdf" gives "C:\Data\". A path with no
                    // backslash gives an empty string, because LastIndexOf returns -1.
                    folder = file.IsNullOrEmpty() ? string.Empty : file.Substring(0, file.LastIndexOf('\\') + 1);
                }
                return folder;
            }
            catch (System.Data.Common.DbException)
            {
                return string.Empty;
            }
        }

        #endregion

        #region Object serialisation

        /// <summary>
        /// The object binary-serialised and written as Base64 text, for a text column.
        /// </summary>
        public static string ConvertObjectToBinaryXMLString(object value)
        {
            using (var stream = new MemoryStream())
            {
                // The Simple assembly style writes assembly names without versions, so stored data
                // can still be read after the assemblies change version.
                new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple }.Serialize(stream, value);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static object ConvertFromBinaryXMLStringToObject(Type type, string value)
        {
            if (value.IsNullOrEmpty())
            {
                return null;
            }
            using (var stream = new MemoryStream(Convert.FromBase64String(value)))
            {
                object result = new BinaryFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple, Binder = new DeserializationBinder() }.Deserialize(stream);
                // A result of another type gives null rather than an exception.
                return type.IsInstanceOfType(result) ? result : null;
            }
        }

        public static T ConvertFromBinaryXMLStringToObject<T>(string value)
        {
            object result = ConvertFromBinaryXMLStringToObject(typeof(T), value);
            // Null, empty text or a type mismatch gives default(T), which is 0 or false for value
            // types rather than null.
            return result == null ? default(T) : (T)result;
        }

        /// <summary>
        /// The object as SOAP XML text, which also carries collections such as Hashtable.
        /// </summary>
        public static string ConvertObjectToXMLString(object value)
        {
            using (var stream = new MemoryStream())
            {
                new SoapFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple }.Serialize(stream, value);
                // UTF-8 here must match the UTF-8 decoding in ConvertFromXMLStringToObject, or the
                // text will not round-trip.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public static T ConvertFromXMLStringToObject<T>(string value)
        {
            if (value.IsNullOrEmpty())
            {
                return default(T);
            }
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(value)))
            {
                // Unlike the binary reader, this casts directly, so a result of another type
                // throws InvalidCastException. Empty text gives default(T).
                return (T)new SoapFormatter { AssemblyFormat = FormatterAssemblyStyle.Simple, Binder = new DeserializationBinder() }.Deserialize(stream);
            }
        }

        #endregion
    }
}
