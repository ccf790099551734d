namespace MelveTor.Tools
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// Stateless: every member is static, and all state lives in the DataSets, rows, columns,
    /// connections and transactions the caller passes in.
    /// </summary>
    public static class DataSetTools
    {
        #region Save DataSet

        /// <summary>
        /// Marks or unmarks a column so that GenerateInsertStatementFromRow and
        /// GenerateUpdateStatementFromRow leave it out. Those generators test only whether the
        /// "DontSave" key is present and never read the stored value, so clearing the flag has to
        /// remove the key rather than store false. A null column is ignored.
        /// </summary>
        public static void SetDontSaveColumn(DataColumn column, bool dontSave)
        {
            if (column == null) {
                return;
            }

            // When the key already exists it is overwritten, not added, because ExtendedProperties
            // is a hashtable and Add throws on a duplicate key.
            if (dontSave) {
                if (column.ExtendedProperties.ContainsKey("DontSave")) {
                    column.ExtendedProperties["DontSave"] = true;
                } else {
                    column.ExtendedProperties.Add("DontSave", true);
                }
            } else {
                if (column.ExtendedProperties.ContainsKey("DontSave")) {
                    column.ExtendedProperties.Remove("DontSave");
                }
            }
        }

        /// <summary>
        /// Stores true under "AlwaysSave", which makes GenerateUpdateStatementFromRow write the
        /// column even when its value has not changed, provided DataTools.ToType&lt;short&gt; turns
        /// the stored value into 1. The insert generator does not read this key. There is no null
        /// check here, so the column must not be null.
        /// </summary>
        public static void SetAlwaysSaveColumn(DataColumn column, bool alwaysSave)
        {
            if (alwaysSave) {
                if (column.ExtendedProperties.ContainsKey("AlwaysSave")) {
                    column.ExtendedProperties["AlwaysSave"] = true;
                } else {
                    column.ExtendedProperties.Add("AlwaysSave", true);
                }
            } else if (column.ExtendedProperties.ContainsKey("AlwaysSave")) {
                column.ExtendedProperties.Remove("AlwaysSave");
            }
        }

        /// <summary>
        /// Saves a single table inside one transaction on a connection it opens and disposes
        /// itself: either every row change is committed, or any exception rolls all of them back
        /// and is rethrown. The overload it calls passes false for identity read-back, so inserted
        /// rows keep their local key values. identifier names the column used in UPDATE WHERE
        /// clauses.
        /// </summary>
        public static void SaveDataTableToDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, string identifier, DataTable table)
        {
            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                // The connection must be open before BeginTransaction; the commands created
                // further down attach to this transaction.
                connection.Open();
                IDbTransaction transaction = connection.BeginTransaction();

                try {
                    SaveDataTableToDatabase(connection, transaction, identifier, table);
                    transaction.Commit();
                } catch {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Forwards to the overload without dbInfo; the value of dbInfo is not read.
        /// </summary>
        [Obsolete("dbInfo parameter is no longer needed - call the version that doesn't require it.")]
        public static void SaveDataTableToDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table)
        {
            SaveDataTableToDatabase(connection, transaction, identifier, table);
        }

        /// <summary>
        /// Defaults updateIdentityField to false, so inserts neither read back an identity nor
        /// touch child rows.
        /// </summary>
        public static void SaveDataTableToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table)
        {
            SaveDataTableToDatabase(connection, transaction, identifier, table, false);
        }

        /// <summary>
        /// Core per-table save. Each row in table.Rows goes to insert, update or delete according
        /// to its RowState; Unchanged and Detached rows are skipped. AcceptChanges is not called,
        /// so rows keep their Added, Modified or Deleted state after saving, and calling this twice
        /// sends the same statements twice unless the caller accepts the changes in between.
        /// </summary>
        public static void SaveDataTableToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, DataTable table, bool updateIdentityField)
        {
            foreach (DataRow row in table.Rows) {
                // EndEdit commits any pending BeginEdit on the row, so its RowState and current
                // values reflect the edit before the state is tested.
                row.EndEdit();

                if (row.RowState == DataRowState.Added) {
                    // With updateIdentityField true the insert appends a SCOPE_IDENTITY() query
                    // and returns the new key; otherwise, or when no statement was generated, the
                    // result is null.
                    object newID = InsertDataRowIntoTable(connection, transaction, row, updateIdentityField);
                    // A null or DBNull result means no identity came back, and the row keeps its
                    // local key.
                    if (updateIdentityField && newID != null && newID != DBNull.Value) {
                        // Child rows are updated before the parent's key changes, because
                        // UpdateForeignKeys finds children by comparing their foreign key to the
                        // parent row's current key. Example: parent id -1, child parentId -1,
                        // server returns 57; children are rewritten to 57 first, then the parent.
                        // With the order reversed, children would be matched against 57 and never
                        // found.
                        if (table.DataSet != null) {
                            UpdateForeignKeys(row, newID, table.DataSet.Relations, table.DataSet, identifier);
                        }

                        // ReadOnly is cleared only long enough to write the database key into the
                        // row and then restored to its previous setting, since a ReadOnly column
                        // rejects assignment.
                        bool readOnly = row.Table.Columns[identifier].ReadOnly;
                        row.Table.Columns[identifier].ReadOnly = false;
                        row[identifier] = newID;
                        row.Table.Columns[identifier].ReadOnly = readOnly;
                    }
                } else if (row.RowState == DataRowState.Modified) {
                    // Only columns whose current value differs from the Original version are
                    // written; see GenerateUpdateStatementFromRow.
                    UpdateDataRowToTable(connection, transaction, identifier, row);
                } else if (row.RowState == DataRowState.Deleted) {
                    // The DELETE is keyed on Original values, because the current values of a
                    // Deleted row cannot be read.
                    DeleteDataRowFromTable(connection, transaction, identifier, row);
                }
            }
        }

        /// <summary>
        /// Saves every table in one transaction and uses the same identifier column name for all of
        /// them.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, string identifier, DataSet dataSet, bool updateIdentity)
        {
            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                connection.Open();
                IDbTransaction transaction = connection.BeginTransaction();

                try {
                    SaveDataSetToDatabase(connection, transaction, identifier, dataSet, updateIdentity);
                    transaction.Commit();
                } catch {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Like the overload above, but it always reads back identities, because the overload it
        /// calls passes true; the table-level wrapper defaults to false instead.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, string identifier, DataSet dataSet)
        {
            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                connection.Open();
                IDbTransaction transaction = connection.BeginTransaction();

                try {
                    SaveDataSetToDatabase(connection, transaction, identifier, dataSet);
                    transaction.Commit();
                } catch {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves tables in the order of dataSet.Tables. That order matters when identities are read
        /// back: a child table saved before its parent is sent to the database with the parent's
        /// temporary key, because the later propagation only rewrites rows in memory.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, DataSet dataSet, bool updateIdentity)
        {
            foreach (DataTable table in dataSet.Tables) {
                SaveDataTableToDatabase(connection, transaction, identifier, table, updateIdentity);
            }
        }

        /// <summary>
        /// Same as above with updateIdentity fixed to true.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables) {
                SaveDataTableToDatabase(connection, transaction, identifier, table, true);
            }
        }

        /// <summary>
        /// Opens its own connection and transaction; each table works out its own identifier column
        /// in the list-driven overload.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.DatabaseConnectionInformation dbInfo, DataSet dataSet)
        {
            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                connection.Open();
                IDbTransaction transaction = connection.BeginTransaction();

                try {
                    SaveDataSetToDatabase(connection, transaction, dataSet);
                    transaction.Commit();
                } catch {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Uses the DataSet's table order as the save order; to save parents before children, call
        /// the list overload with an explicit order.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, DataSet dataSet)
        {
            List<string> tableOrder = new List<string>();
            foreach (System.Data.DataTable table in dataSet.Tables) {
                tableOrder.Add(table.TableName);
            }

            SaveDataSetToDatabase(connection, transaction, dataSet, tableOrder);
        }

        /// <summary>
        /// Saves only the tables named in listTableOrder, in that order; names not found in the
        /// DataSet are skipped, and tables not listed are not saved. For each table the identifier
        /// is the first AutoIncrement column or, failing that, the only primary key column.
        /// Identity read-back is enabled only when an identifier was found.
        /// </summary>
        public static void SaveDataSetToDatabase(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, DataSet dataSet, List<string> listTableOrder)
        {
            foreach (string tableName in listTableOrder) {
                string identifierColumn = null;
                DataTable table = dataSet.Tables[tableName];
                if (table != null) {
                    foreach (DataColumn column in table.Columns) {
                        if (column.AutoIncrement) {
                            identifierColumn = column.ColumnName;
                            // The first AutoIncrement column wins; later ones are not considered.
                            break;
                        }
                    }

                    // A composite primary key (two or more columns) gives no identifier, and with
                    // no AutoIncrement column identity read-back is then off for the table.
                    if (StringExtensions.IsNullOrEmpty(identifierColumn) && table.PrimaryKey.Length == 1) {
                        identifierColumn = table.PrimaryKey[0].ColumnName;
                    }

                    // The ternary is equivalent to !IsNullOrEmpty(identifierColumn).
                    SaveDataTableToDatabase(connection, transaction, identifierColumn, table, StringExtensions.IsNullOrEmpty(identifierColumn) ? false : true);
                }
            }
        }

        /// <summary>
        /// Forwards to the overload without dbInfo; the value of dbInfo is not read.
        /// </summary>
        [Obsolete("dbInfo parameter is no longer needed - call the version that doesn't require it.")]
        public static void DeleteDataRowFromTable(Data.DatabaseConnectionInformation dbInfo, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, System.Data.DataRow row)
        {
            DeleteDataRowFromTable(connection, transaction, identifier, row);
        }

        /// <summary>
        /// Runs a DELETE for one row. The WHERE clause is built from the table's PrimaryKey columns
        /// and their Original values, so a table without a primary key raises ArgumentException
        /// from GenerateDeleteStatementFromRow. The command joins the transaction only when one is
        /// given and is disposed afterward.
        /// </summary>
        public static void DeleteDataRowFromTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, System.Data.DataRow row)
        {
            using (MelveTor.Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(connection.DBType)) {
                command.Connection = connection;
                if (transaction != null) {
                    command.Transaction = transaction;
                }

                // The provider's DatabaseType controls how column names and values are quoted in
                // the generated text.
                string deleteCommand = GenerateDeleteStatementFromRow(row, connection.Provider.DatabaseType);
                if (deleteCommand != string.Empty) {
                    command.CommandText = deleteCommand;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Forwards to the overload without dbInfo; the value of dbInfo is not read.
        /// </summary>
        [Obsolete("dbInfo parameter is no longer needed - call the version that doesn't require it.")]
        public static void UpdateDataRowToTable(MelveTor.Data.DatabaseConnectionInformation dbInfo, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, System.Data.DataRow row)
        {
            UpdateDataRowToTable(connection, transaction, identifier, row);
        }

        /// <summary>
        /// Passing an empty table name makes the UPDATE target row.Table.TableName.
        /// </summary>
        public static void UpdateDataRowToTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, System.Data.DataRow row)
        {
            UpdateDataRowToTable(connection, transaction, identifier, row, string.Empty);
        }

        /// <summary>
        /// Runs an UPDATE for one row. A non-empty tableName lets the statement target a table
        /// whose name differs from the DataTable's. An empty generated statement means no column
        /// qualified, and then no command is sent.
        /// </summary>
        public static void UpdateDataRowToTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string identifier, System.Data.DataRow row, string tableName)
        {
            using (MelveTor.Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(connection.DBType)) {
                command.Connection = connection;
                if (transaction != null) {
                    command.Transaction = transaction;
                }

                string updateCommand;
                if (string.IsNullOrEmpty(tableName)) {
                    // This path uses row.Table.TableName and no exclusion list.
                    updateCommand = GenerateUpdateStatementFromRow(row, identifier, connection.Provider.DatabaseType);
                } else {
                    updateCommand = GenerateUpdateStatementFromRow(row, identifier, connection.Provider.DatabaseType, null, tableName);
                }

                if (updateCommand != string.Empty) {
                    command.CommandText = updateCommand;
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Forwards to the overload without dbInfo; the value of dbInfo is not read.
        /// </summary>
        [Obsolete("dbInfo parameter is no longer needed - call the version that doesn't require it.")]
        public static object InsertDataRowIntoTable(MelveTor.Data.DatabaseConnectionInformation dbInfo, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataRow row)
        {
            return InsertDataRowIntoTable(connection, transaction, row);
        }

        /// <summary>
        /// Inserts without reading back an identity and targets row.Table.TableName; returns null.
        /// </summary>
        public static object InsertDataRowIntoTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataRow row)
        {
            return InsertDataRowIntoTable(connection, transaction, row, false);
        }

        /// <summary>
        /// Inserts into the given table name without reading back an identity.
        /// </summary>
        public static object InsertDataRowIntoTable(Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, DataRow row, string tableName)
        {
            return InsertDataRowIntoTable(connection, transaction, row, false, tableName);
        }

        /// <summary>
        /// Empty table name means the row's own DataTable name is used.
        /// </summary>
        public static object InsertDataRowIntoTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataRow row, bool returnIdentity)
        {
            return InsertDataRowIntoTable(connection, transaction, row, returnIdentity, string.Empty);
        }

        /// <summary>
        /// Creates a command on the given connection, and on the transaction when one is given,
        /// then delegates. The connection's provider DatabaseType drives quoting in the generated
        /// INSERT. The command is disposed when the call returns.
        /// </summary>
        public static object InsertDataRowIntoTable(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataRow row, bool returnIdentity, string tableName)
        {
            using (MelveTor.Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(connection.DBType)) {
                command.Connection = connection;
                if (transaction != null) {
                    command.Transaction = transaction;
                }

                return InsertDataRowIntoTable(command, row, returnIdentity, tableName, connection.Provider.DatabaseType);
            }
        }

        /// <summary>
        /// Core insert on a command the caller has already set up. Returns the value of the
        /// appended identity query when returnIdentity is true, and null otherwise or when no
        /// statement was generated. The command's connection and transaction are not changed here.
        /// </summary>
        public static object InsertDataRowIntoTable(MelveTor.Data.SqlClient.LorreviaCommand command, System.Data.DataRow row, bool returnIdentity, string tableName, Data.SqlClient.DatabaseType dbType)
        {
            // An empty or null tableName falls back to the DataTable's name.
            if (string.IsNullOrEmpty(tableName)) {
                tableName = row.Table.TableName;
            }

            // No enteredBy field and no exclusion list are passed, so every column except
            // DontSave, AutoIncrement and null-valued ones is inserted.
            string insertCommand = GenerateInsertStatementFromRow(row, dbType, string.Empty, string.Empty, null, tableName);
            if (insertCommand != string.Empty) {
                command.CommandText = insertCommand;
                // The INSERT and SELECT SCOPE_IDENTITY() go in one batch, so the identity is read
                // in the same scope and round trip. SCOPE_IDENTITY is a SQL Server function that
                // returns numeric, which reaches .NET as a decimal.
                if (returnIdentity) {
                    command.CommandText = insertCommand + "; SELECT SCOPE_IDENTITY()";
                    return command.ExecuteScalar();
                }

                command.ExecuteNonQuery();
            }

            return null;
        }

        /// <summary>
        /// Uses the row's own table name and no exclusion list.
        /// </summary>
        public static string GenerateUpdateStatementFromRow(System.Data.DataRow row, string identifier, Data.SqlClient.DatabaseType dbType)
        {
            return GenerateUpdateStatementFromRow(row, identifier, dbType, null);
        }

        /// <summary>
        /// Takes the table name from row.Table before delegating.
        /// </summary>
        public static string GenerateUpdateStatementFromRow(System.Data.DataRow row, string identifier, MelveTor.Data.SqlClient.DatabaseType dbType, Dictionary<string, List<string>> saveFieldExclusions)
        {
            string tableName = row.Table.TableName;
            return DataSetTools.GenerateUpdateStatementFromRow(row, identifier, dbType, saveFieldExclusions, tableName);
        }

        /// <summary>
        /// Builds an UPDATE whose WHERE clause is identifier = current value of row[identifier]. A
        /// column goes into the SET list when it is not excluded for this tableName, not marked
        /// DontSave, not the identifier itself (compared case-insensitively), passes the string
        /// filter below, and has changed from its Original value or is forced by AlwaysSave.
        /// Returns string.Empty when no column qualified, so callers can skip the round trip.
        /// </summary>
        public static string GenerateUpdateStatementFromRow(DataRow row, string identifier, Data.SqlClient.DatabaseType dbType, Dictionary<string, List<string>> saveFieldExclusions, string tableName)
        {
            bool hasChanged = false;
            DataColumnCollection columns = row.Table.Columns;
            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbType);
            // The WHERE clause uses the current, not the Original, key value, so the row must
            // still hold the key the database knows; a key edited in memory would target a
            // different record.
            string delimitedEqual = provider.DelimitEqual(identifier, row[identifier]);
            MelveTor.Data.SqlUpdateCommandString updateCommandString = new Data.SqlUpdateCommandString(tableName, delimitedEqual, dbType);
            foreach (DataColumn column in columns) {
                // saveFieldExclusions maps table names to the column names to leave out; the
                // lookup is by exact key, using the dictionary's comparer.
                if (saveFieldExclusions != null) {
                    if (saveFieldExclusions.ContainsKey(tableName)) {
                        List<string> sa = saveFieldExclusions[tableName];
                        if (sa.Contains(column.ColumnName)) {
                            continue;
                        }
                    }
                }

                if (column.ExtendedProperties.ContainsKey("DontSave")) {
                    continue;
                }

                object val = row[column.ColumnName];
                // A row without an Original version, such as an Added row, compares against
                // DBNull, so every non-null value counts as changed.
                object originalValue = DBNull.Value;
                if (row.HasVersion(DataRowVersion.Original)) {
                    originalValue = row[column.ColumnName, DataRowVersion.Original];
                }
                bool forceAdd = false;
                if (column.ExtendedProperties.ContainsKey("AlwaysSave")) {
                    // AlwaysSave forces the column only when DataTools.ToType<short> of the stored
                    // value gives 1.
                    if (DataTools.ToType<short>(column.ExtendedProperties["AlwaysSave"]) == 1) {
                        forceAdd = true;
                    }
                }

                // Non-string columns always pass this filter. A string column passes only when its
                // current or its original value is neither DBNull nor empty per
                // StringTools.IsEmpty. Example: original DBNull and current "" both count as
                // empty, so nothing is written; original "abc" and current "" passes, and the
                // change is written.
                if (forceAdd || (column.DataType != typeof(string)) || (val != DBNull.Value && !StringTools.IsEmpty(val)) || (originalValue != System.DBNull.Value && !StringTools.IsEmpty(originalValue))) {
                    // object.Equals compares the boxed values, so the same value of the same type
                    // counts as unchanged and DBNull equals DBNull. The identifier column is never
                    // placed in the SET list.
                    if ((!val.Equals(originalValue) || forceAdd) && (identifier.ToLower() != column.ColumnName.ToLower())) {
                        hasChanged = true;
                        // "EncryptForSaving" replaces the value with DataEncryptor.Encrypt of its
                        // ToString() text; the insert generator does the same, so both paths store
                        // the same form.
                        if (column.ExtendedProperties.ContainsKey("EncryptForSaving")) {
                            val = Security.Cryptography.DataEncryptor.Encrypt(val.ToString());
                        }
                        updateCommandString.AddField(column.ColumnName, val);
                    }
                }
            }

            // hasChanged turns true only when a field was added, so an UPDATE with an empty SET
            // list is never returned.
            if (hasChanged) {
                return updateCommandString.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// No enteredBy column and no exclusions.
        /// </summary>
        public static string GenerateInsertStatementFromRow(System.Data.DataRow row, Data.SqlClient.DatabaseType dbType)
        {
            return GenerateInsertStatementFromRow(row, dbType, string.Empty, string.Empty);
        }

        /// <summary>
        /// enteredByDBField and enteredByValue add one extra column only when both are non-empty.
        /// </summary>
        public static string GenerateInsertStatementFromRow(System.Data.DataRow row, Data.SqlClient.DatabaseType dbType, string enteredByDBField, string enteredByValue)
        {
            return GenerateInsertStatementFromRow(row, dbType, enteredByDBField, enteredByValue, null);
        }

        /// <summary>
        /// Takes the table name from row.Table before delegating.
        /// </summary>
        public static string GenerateInsertStatementFromRow(DataRow row, Data.SqlClient.DatabaseType dbType, string enteredByDBField, string enteredByValue, Dictionary<string, List<string>> saveFieldExclusions)
        {
            string tableName = row.Table.TableName;
            return DataSetTools.GenerateInsertStatementFromRow(row, dbType, enteredByDBField, enteredByValue, saveFieldExclusions, tableName);
        }

        /// <summary>
        /// Builds an INSERT from the row's current values. A column is left out when it is excluded
        /// for tableName, marked DontSave, AutoIncrement, or null or DBNull after the DateTime
        /// check, so the database supplies its own value or default for it. The optional enteredBy
        /// pair is appended after the table's columns. The result is whatever
        /// SqlInsertCommandString.ToString produces, even when no field was added.
        /// </summary>
        public static string GenerateInsertStatementFromRow(DataRow row, Data.SqlClient.DatabaseType dbType, string enteredByDBField, string enteredByValue, Dictionary<string, List<string>> saveFieldExclusions, string tableName)
        {
            DataColumnCollection columns = row.Table.Columns;
            MelveTor.Data.SqlInsertCommandString insertCommandString = new Data.SqlInsertCommandString(tableName, dbType);
            foreach (DataColumn column in columns) {
                if (saveFieldExclusions != null) {
                    if (saveFieldExclusions.ContainsKey(tableName)) {
                        List<string> sa = saveFieldExclusions[tableName];
                        if (sa.Contains(column.ColumnName)) {
                            continue;
                        }
                    }
                }

                if (column.ExtendedProperties.ContainsKey("DontSave")) {
                    continue;
                }

                object val = row[column.ColumnName];
                if (val != null && val != DBNull.Value) {
                    // DateTime.MinValue is treated as "no date": it becomes DBNull and is dropped
                    // by the next test, so an unset date never reaches the database as that
                    // minimum value.
                    if ((val is DateTime) && (((DateTime)val) == DateTime.MinValue)) {
                        val = DBNull.Value;
                    }
                }

                // AutoIncrement columns are left for the database to fill, because their local
                // values are temporary, for example the -1, -2 sequence set by
                // SetAutoIncrementColumn.
                if (val != null && val != DBNull.Value && !column.AutoIncrement) {
                    if (column.ExtendedProperties.ContainsKey("EncryptForSaving")) {
                        val = Security.Cryptography.DataEncryptor.Encrypt(val.ToString());
                    }
                    insertCommandString.AddField(column.ColumnName, val);
                }
            }

            // Appended as a literal value after the loop; the field name does not need to be a
            // column of the DataTable.
            if (!string.IsNullOrEmpty(enteredByDBField) && !string.IsNullOrEmpty(enteredByValue)) {
                insertCommandString.AddField(enteredByDBField, enteredByValue);
            }

            return insertCommandString.ToString();
        }

        /// <summary>
        /// Builds DELETE FROM table WHERE key = original value. Needs at least one primary key
        /// column, otherwise it throws ArgumentException. A single key gives "key = value"; a
        /// composite key gives "(a = 1) AND (b = 2)", each part quoted by the provider. The table
        /// name goes in as given, while column names and values go through the provider's
        /// delimiting.
        /// </summary>
        public static string GenerateDeleteStatementFromRow(System.Data.DataRow row, MelveTor.Data.SqlClient.DatabaseType dbType)
        {
            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(dbType);
            string whereClause = string.Empty;
            if (row.Table.PrimaryKey.Length == 0) {
                throw new ArgumentException(string.Format("Table '{0}' does not have a primary key defined.", row.Table.TableName));
            }

            if (row.Table.PrimaryKey.Length == 1) {
                // GetPrimaryKey also checks that there is exactly one key column, which the Length
                // == 1 test above already ensures.
                string primaryKey = DataSetTools.GetPrimaryKey(row);
                // The Original version is read, since a Deleted row has no current values; for a
                // key column with original value 12, this yields the delimited form of "id = 12".
                whereClause = string.Format("{0} = {1}", provider.DelimitColumn(primaryKey), provider.DelimitValue(row[primaryKey, System.Data.DataRowVersion.Original]));
            } else {
                List<string> conditions = new List<string>();
                foreach (DataColumn column in row.Table.PrimaryKey) {
                    // One parenthesised condition per key column, in PrimaryKey order, joined with
                    // AND below.
                    conditions.Add(string.Format("({0} = {1})", provider.DelimitColumn(column.ColumnName), provider.DelimitValue(row[column.ColumnName, DataRowVersion.Original])));
                }

                whereClause = string.Join(" AND ", conditions);
            }

            return string.Format("DELETE FROM {0} WHERE {1}", row.Table.TableName, whereClause);
        }

        /// <summary>
        /// Filters rows on parentLinkKey = parentIdentifier and fills them into ds; no order is
        /// applied.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, System.Data.DataSet ds, string parentLinkKey, object parentIdentifier, string tableName)
        {
            return FillDataSet(dbInfo, ds, null, parentLinkKey, parentIdentifier, tableName);
        }

        /// <summary>
        /// Fills ds using a caller-written WHERE clause, with no ORDER BY.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, System.Data.DataSet ds, string whereClause, string tableName)
        {
            return FillDataSet(dbInfo, ds, null, whereClause, tableName, string.Empty);
        }

        /// <summary>
        /// Same as the parent-link form, but loads the rows into dsAddTo when it is given.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, System.Data.DataSet ds, System.Data.DataSet dsAddTo, string parentLinkKey, object parentIdentifier, string tableName)
        {
            return FillDataSet(dbInfo, ds, dsAddTo, parentLinkKey, parentIdentifier, tableName, null);
        }

        /// <summary>
        /// Builds the filter "table.parentLinkKey = value", with the column and value delimited by
        /// the provider for dbInfo.DBType, and delegates. Returns false when ds has no tables.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, System.Data.DataSet ds, System.Data.DataSet dsAddTo, string parentLinkKey, object parentIdentifier, string tableName, string orderBy)
        {
            if (ds.Tables.Count <= 0) {
                ds = null;
                return false;
            }

            Data.SqlClient.LorreviaProvider provider = Data.SqlClient.LorreviaProviderFactory.GetProvider(dbInfo.DBType);

            // DelimitColumn(tableName, parentLinkKey) qualifies the link column with the table
            // name, so the filter still holds if the SELECT text names other tables.
            string whereClause = string.Format("{0}={1}", provider.DelimitColumn(tableName, parentLinkKey), provider.DelimitValue(parentIdentifier));

            return FillDataSet(dbInfo, ds, dsAddTo, whereClause, tableName, orderBy);
        }

        /// <summary>
        /// Builds a SELECT that lists the stored (non-expression) columns of the table in ds whose
        /// name matches tableName case-insensitively, runs it through an adapter built from the
        /// connection string, and fills the results into that table. When dsAddTo is given, the
        /// table's schema is cloned into it first and rows go there, leaving ds unfilled. Returns
        /// false when ds has no tables or Fill throws, and true otherwise.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, System.Data.DataSet ds, System.Data.DataSet dsAddTo, string whereClause, string tableName, string orderBy)
        {
            // With no tables there is no schema to build the column list from.
            if (ds.Tables.Count <= 0) {
                ds = null;
                return false;
            }

            Data.SqlSelectCommandString commandString = new Data.SqlSelectCommandString(tableName, dbInfo.DBType, whereClause);

            foreach (DataTable table in ds.Tables) {
                if (table.TableName.ToLower() == tableName.ToLower()) {
                    foreach (DataColumn column in table.Columns) {
                        // If the column is not a calculated column - add it to the command string.
                        // In addition, use an aliases - [tablename].column as column so that we don't get tables back out of order.
                        // That prevents the renaming into 'tablename1', etc within the dataset.
                        if (column.Expression == string.Empty) {
                            // The column is aliased to its own name, so the result set's column
                            // names match the DataTable's.
                            commandString.AddField(table.TableName, column.ColumnName, column.ColumnName);
                        }
                    }
                }
            }

            // The orderBy text is appended after ORDER BY as written, so it must not contain that
            // keyword itself.
            string command = commandString.ToString();
            if (!string.IsNullOrEmpty(orderBy)) {
                command += " ORDER BY " + orderBy;
            }

            Data.SqlClient.LorreviaDataAdapter da = new Data.SqlClient.LorreviaDataAdapter(dbInfo.DBType, command, dbInfo.ConnectionString);
            // A data adapter names its first result set "Table"; mapping that name to tableName
            // makes Fill load into the existing table instead of creating a new one called
            // "Table".
            da.TableMappings.Add("Table", tableName);

            Data.SqlClient.LorreviaCommandBuilder commandBuilder = new Data.SqlClient.LorreviaCommandBuilder(dbInfo.DBType, da);

            // Clone copies the table's columns and constraints without rows, so dsAddTo gets the
            // same column types and keys before Fill writes into it; an existing table of the same
            // name is reused as is.
            if (dsAddTo != null) {
                foreach (DataTable table in ds.Tables) {
                    if (!dsAddTo.Tables.Contains(table.TableName) && table.TableName.ToLower() == tableName.ToLower()) {
                        dsAddTo.Tables.Add(table.Clone());
                    }
                }
            }

            // Any exception during Fill makes the method return false instead of throwing; rows
            // loaded before the failure stay in the target DataSet.
            try {
                if (dsAddTo != null) {
                    da.Fill(dsAddTo);
                } else {
                    da.Fill(ds);
                }
            } catch (System.Exception) {
                ds = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Variant on the caller's connection and transaction. orderBy goes to
        /// SqlSelectCommandString instead of being appended here, and there is no check for an
        /// empty DataSet. Exceptions from Fill give false; other rows loaded stay in ds.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataSet ds, string whereClause, string tableName, string orderBy)
        {
            Data.SqlSelectCommandString commandString = new Data.SqlSelectCommandString(tableName, connection.DBType, whereClause, orderBy);

            foreach (DataTable table in ds.Tables) {
                if (table.TableName.ToLower() == tableName.ToLower()) {
                    foreach (DataColumn column in table.Columns) {
                        // If the column is not a calculated column - add it to the command string.
                        // In addition, use an aliases - [tablename].column as column so that we don't get tables back out of order.
                        // That prevents the renaming into 'tablename1', etc within the dataset.
                        if (column.Expression == string.Empty) {
                            commandString.AddField(table.TableName, column.ColumnName, column.ColumnName);
                        }
                    }
                }
            }

            // The command carries the transaction, so rows written earlier in the same transaction
            // are visible to this SELECT.
            Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(connection.DBType, commandString.ToString(), connection, transaction);

            Data.SqlClient.LorreviaDataAdapter da = new Data.SqlClient.LorreviaDataAdapter(connection.DBType, command);

            da.TableMappings.Add("Table", tableName);

            Data.SqlClient.LorreviaCommandBuilder commandBuilder = new Data.SqlClient.LorreviaCommandBuilder(connection.DBType, da);

            try {
                da.Fill(ds);
            } catch (System.Exception) {
                ds = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs a caller-written query and maps its result sets, in order, onto the DataSet's
        /// tables in collection order: the first to Tables[0] through the source name "Table", the
        /// next to Tables[1] as "Table1", and so on. Example: a batch of two SELECTs with tables
        /// Orders and Lines fills Orders and then Lines. Returns false only for a DataSet with no
        /// tables; exceptions from Fill propagate.
        /// </summary>
        public static bool FillDataSet(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, System.Data.DataSet ds, string query)
        {
            if (ds.Tables.Count == 0) {
                return false;
            }

            Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(connection.DBType, query, connection, transaction);
            Data.SqlClient.LorreviaDataAdapter da = new Data.SqlClient.LorreviaDataAdapter(connection.DBType, command);
            da.TableMappings.Add("Table", ds.Tables[0].TableName);
            // Indices start at 1 because the adapter names the second result set "Table1", the
            // third "Table2", and so on.
            for (int tableIndex = 1; tableIndex < ds.Tables.Count; tableIndex++) {
                da.TableMappings.Add("Table" + tableIndex.ToString(), ds.Tables[tableIndex].TableName);
            }

            da.Fill(ds);

            return true;
        }

        /// <summary>
        /// Returns the name of the sole primary key column and throws ArgumentException when there
        /// are zero keys or a composite key.
        /// </summary>
        public static string GetPrimaryKey(DataRow row)
        {
            if (row.Table.PrimaryKey.Length != 1) {
                throw new ArgumentException(string.Format("Table '{0}' does not have one and only one primary key defined.", row.Table.TableName));
            }

            return row.Table.PrimaryKey[0].ColumnName;
        }

        /// <summary>
        /// Uses "id" as the primary key column and applies no ordering.
        /// </summary>
        public static DataTable LoadTableFromTypedDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, Type dataSetType, object tableID, string parentLinkKey, string tableName)
        {
            return LoadTableFromTypedDataSet(dbInfo, dataSetType, tableID, parentLinkKey, tableName, "id", null);
        }

        /// <summary>
        /// Uses "id" as the primary key column.
        /// </summary>
        public static DataTable LoadTableFromTypedDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, Type dataSetType, object tableID, string parentLinkKey, string tableName, string orderBy)
        {
            return LoadTableFromTypedDataSet(dbInfo, dataSetType, tableID, parentLinkKey, tableName, "id", orderBy);
        }

        /// <summary>
        /// Creates an instance of dataSetType through its parameterless constructor, fills the
        /// table named tableName with rows where parentLinkKey = tableID, makes sure that table has
        /// a single-column key, then detaches it and returns it on its own. Returns an empty new
        /// DataTable when the type is not a DataSet or the fill fails. The orderBy argument is not
        /// passed on to FillDataSet.
        /// </summary>
        public static DataTable LoadTableFromTypedDataSet(MelveTor.Data.DatabaseConnectionInformation dbInfo, Type dataSetType, object tableID, string parentLinkKey, string tableName, string primaryKey, string orderBy)
        {
            object ds = Activator.CreateInstance(dataSetType);

            // Activator.CreateInstance builds the object before this test, so any type with a
            // public parameterless constructor gets here; non-DataSet types give an empty table.
            if (!(ds is DataSet)) {
                return new DataTable();
            }

            bool success = FillDataSet(dbInfo, (DataSet)ds, parentLinkKey, tableID, tableName);
            if (success) {
                // IndexOf compares names the way DataTableCollection does, ignoring case when the
                // match is unique, and returns -1 when no such table exists.
                int index = ((DataSet)ds).Tables.IndexOf(tableName);
                if (index >= 0) {
                    // When the table does not already have exactly one key column, primaryKey
                    // becomes the key with a negative auto-increment (seed -1, step -1), so new
                    // local rows get -1, -2, -3 and never collide with positive keys from the
                    // database; a save that reads identities back then replaces them.
                    if (((DataSet)ds).Tables[index].PrimaryKey == null || ((DataSet)ds).Tables[index].PrimaryKey.Length != 1) {
                        ((DataSet)ds).Tables[index].PrimaryKey = new DataColumn[] { ((DataSet)ds).Tables[index].Columns[primaryKey] };
                        ((DataSet)ds).Tables[index].Columns[primaryKey].AutoIncrement = true;
                        ((DataSet)ds).Tables[index].Columns[primaryKey].Unique = true;
                        ((DataSet)ds).Tables[index].Columns[primaryKey].AutoIncrementStep = -1;
                        ((DataSet)ds).Tables[index].Columns[primaryKey].AutoIncrementSeed = -1;
                    }
                }

                // Relations are cleared before removing the table because a DataSet refuses to
                // remove a table that takes part in a relation. After removal the table belongs to
                // no DataSet, so the caller can add it to another one.
                DataTable table = ((DataSet)ds).Tables[index];
                ((DataSet)ds).Relations.Clear();
                ((DataSet)ds).Tables.Remove(table);
                return table;
            }

            return new DataTable();
        }

        /// <summary>
        /// Defaults the record ORDER BY, the details ORDER BY and the details filter to empty.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.DatabaseConnectionInformation dbInfo, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey)
        {
            FillRecordAndDetails(dataSet, dbInfo, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, string.Empty);
        }

        /// <summary>
        /// Defaults all ordering and the details filter to empty, on the caller's connection.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey)
        {
            FillRecordAndDetails(dataSet, connection, transaction, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, string.Empty);
        }

        /// <summary>
        /// Defaults the details ORDER BY and the details filter to empty.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.DatabaseConnectionInformation dbInfo, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause)
        {
            FillRecordAndDetails(dataSet, dbInfo, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, string.Empty);
        }

        /// <summary>
        /// Defaults the details ORDER BY and the details filter to empty, on the caller's
        /// connection.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause)
        {
            FillRecordAndDetails(dataSet, connection, transaction, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, string.Empty);
        }

        /// <summary>
        /// Defaults the details filter to empty.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.DatabaseConnectionInformation dbInfo, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause, string detailsOrderByClause)
        {
            FillRecordAndDetails(dataSet, dbInfo, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, detailsOrderByClause, string.Empty);
        }

        /// <summary>
        /// Opens its own connection and loads with no transaction. A null dataSet returns before
        /// any connection is opened.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.DatabaseConnectionInformation dbInfo, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause, string detailsOrderByClause, string detailsWhereClause)
        {
            if (dataSet == null) {
                return;
            }

            using (MelveTor.Data.SqlClient.LorreviaConnection conn = new MelveTor.Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                conn.Open();
                DataSetTools.FillRecordAndDetails(dataSet, conn, null, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, detailsOrderByClause, detailsWhereClause);
            }
        }

        /// <summary>
        /// Defaults the details filter to empty, on the caller's connection.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause, string detailsOrderByClause)
        {
            FillRecordAndDetails(dataSet, connection, transaction, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, detailsOrderByClause, string.Empty);
        }

        /// <summary>
        /// Loads without lock hints.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause, string detailsOrderByClause, string detailsWhereClause)
        {
            FillRecordAndDetails(dataSet, connection, transaction, whereClause, recordTable, recordKey, detailsTable, detailsForeignKey, orderByClause, detailsOrderByClause, detailsWhereClause, false);
        }

        /// <summary>
        /// Loads a master table and, optionally, its detail rows in one batch of two SELECTs. The
        /// first result set maps to recordTable; the second joins detailsTable to recordTable on
        /// detailsForeignKey = recordKey and reuses the record WHERE clause, so only details of the
        /// selected records come back. Loaded rows are accepted, so they show as Unchanged.
        /// whereClause and orderByClause may start with their keywords; detailsOrderByClause and
        /// detailsWhereClause must not.
        /// </summary>
        public static void FillRecordAndDetails(DataSet dataSet, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, string whereClause, string recordTable, string recordKey, string detailsTable, string detailsForeignKey, string orderByClause, string detailsOrderByClause, string detailsWhereClause, bool useLocks)
        {
            if (dataSet == null) {
                return;
            }

            string lockString = string.Empty;
            if (useLocks) {
                // The lock text from DataTools.GetDefaultLockString is placed right after each
                // table name in the FROM clauses.
                lockString = DataTools.GetDefaultLockString();
            }

            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connection.DBType);
            // DelimitColumn(recordTable).* selects only the record table's columns.
            string commandString = "SELECT " + provider.DelimitColumn(recordTable) + ".* FROM " + recordTable + lockString;

            // Callers may pass the clauses with or without their leading keywords.
            if (!string.IsNullOrEmpty(whereClause) && whereClause.TrimStart(' ').StartsWith("WHERE", StringComparison.InvariantCultureIgnoreCase)) {
                // The keyword and anything before it are cut off, and " WHERE " is added back
                // below. Example: " WHERE a = 1" has WHERE at index 1; adding 5, its length,
                // leaves " a = 1". Since the trimmed text starts with WHERE, IndexOf finds that
                // keyword and not a later one.
                whereClause = whereClause.Substring(whereClause.IndexOf("WHERE", StringComparison.InvariantCultureIgnoreCase) + 5);
            }

            if (!string.IsNullOrEmpty(orderByClause) && orderByClause.TrimStart(' ').StartsWith("ORDER BY", StringComparison.InvariantCultureIgnoreCase)) {
                // Same as for WHERE; 8 is the length of "ORDER BY", so "ORDER BY name" becomes "
                // name".
                orderByClause = orderByClause.Substring(orderByClause.IndexOf("ORDER BY", StringComparison.InvariantCultureIgnoreCase) + 8);
            }

            if (!string.IsNullOrEmpty(whereClause)) {
                commandString += " WHERE " + whereClause;
            }

            if (!string.IsNullOrEmpty(orderByClause)) {
                commandString += " ORDER BY " + orderByClause;
            }

            if (!string.IsNullOrEmpty(detailsTable) && !string.IsNullOrEmpty(detailsForeignKey)) {
                // The detail SELECT runs only when both detailsTable and detailsForeignKey are
                // given; otherwise the batch has one result set. Because the record WHERE text is
                // reused inside this join, its column references must resolve without ambiguity
                // when both tables are in scope.
                commandString += ";SELECT " + provider.DelimitColumn(detailsTable) + ".* FROM " + detailsTable + lockString + " INNER JOIN " + recordTable + " ON " + provider.DelimitColumn(detailsTable, detailsForeignKey) + " = " + provider.DelimitColumn(recordTable, recordKey);

                // Both filters go inside one pair of parentheses. Example: whereClause "a=1" and
                // detailsWhereClause "b=2" give " WHERE ( a=1 AND b=2 )"; with only one of them
                // there is no AND.
                bool hasDetailsFilter = !string.IsNullOrEmpty(whereClause) || !string.IsNullOrEmpty(detailsWhereClause);
                if (hasDetailsFilter) {
                    commandString += " WHERE ( ";
                }

                if (!string.IsNullOrEmpty(whereClause)) {
                    commandString += whereClause;
                }

                if (!string.IsNullOrEmpty(detailsWhereClause)) {
                    if (!string.IsNullOrEmpty(whereClause)) {
                        commandString += " AND ";
                    }

                    commandString += detailsWhereClause;
                }

                if (hasDetailsFilter) {
                    commandString += " )";
                }

                // detailsOrderByClause gets no keyword stripping, so it must be passed without
                // "ORDER BY".
                if (!string.IsNullOrEmpty(detailsOrderByClause)) {
                    commandString += " ORDER BY " + detailsOrderByClause;
                }
            }

            // The select command is disposed at the end of the block; the adapter is only used
            // within it.
            using (MelveTor.Data.SqlClient.LorreviaCommand selectCommand = new Data.SqlClient.LorreviaCommand(connection.DBType, commandString, connection, transaction)) {
                MelveTor.Data.SqlClient.LorreviaDataAdapter da = new MelveTor.Data.SqlClient.LorreviaDataAdapter(connection.DBType);
                da.SelectCommand = selectCommand;
                List<DataColumnMapping> recordColumns = new List<DataColumnMapping>();
                List<DataColumnMapping> detailColumns = new List<DataColumnMapping>();

                // Each mapping maps a column to itself, taken from the existing DataSet table;
                // when the table is missing, the list stays empty and column naming is left to the
                // adapter's defaults.
                if (dataSet.Tables.Contains(recordTable)) {
                    foreach (DataColumn column in dataSet.Tables[recordTable].Columns) {
                        recordColumns.Add(new DataColumnMapping(column.ColumnName, column.ColumnName));
                    }
                }

                // "Table" is the adapter's name for the first result set, so the records go to
                // recordTable; "Table1", the second result set, goes to detailsTable below.
                da.TableMappings.Add(new DataTableMapping("Table", recordTable, recordColumns.ToArray()));
                if (!string.IsNullOrEmpty(detailsTable)) {
                    if (dataSet.Tables.Contains(detailsTable)) {
                        foreach (DataColumn column in dataSet.Tables[detailsTable].Columns) {
                            detailColumns.Add(new DataColumnMapping(column.ColumnName, column.ColumnName));
                        }
                    }

                    da.TableMappings.Add(new System.Data.Common.DataTableMapping("Table1", detailsTable, detailColumns.ToArray()));
                }

                // Constraints are turned off for the load so detail rows, foreign keys and
                // non-null rules don't fail part way through Fill; the caller's setting is saved
                // so it can be put back afterward.
                bool constraintsEnabled = dataSet.EnforceConstraints;
                dataSet.EnforceConstraints = false;

                for (int tableIndex = 0; tableIndex < dataSet.Tables.Count; tableIndex++) {
                    // BeginLoadData suspends notifications, index maintenance and constraint
                    // checks on each table until EndLoadData, which speeds up a bulk Fill.
                    dataSet.Tables[tableIndex].BeginLoadData();
                }

                da.Fill(dataSet);

                for (int tableIndex = 0; tableIndex < dataSet.Tables.Count; tableIndex++) {
                    dataSet.Tables[tableIndex].EndLoadData();
                    // AcceptChanges marks the loaded rows Unchanged, so a later
                    // SaveDataSetToDatabase doesn't insert them again.
                    dataSet.Tables[tableIndex].AcceptChanges();
                }

                try {
                    // Turning EnforceConstraints back on checks every row and throws
                    // ConstraintException when any rule fails.
                    dataSet.EnforceConstraints = constraintsEnabled;
                } catch {
                    // On failure, each DBNull in a non-AutoIncrement column that disallows nulls
                    // is replaced with the column's DefaultValue, and constraints are then set
                    // again. That second attempt is outside any try, so violations of other kinds,
                    // such as unique or foreign key rules, still throw to the caller.
                    List<string> nullColumns = new List<string>();

                    foreach (DataTable table in dataSet.Tables) {
                        for (int i = 0; i < table.Columns.Count; i++) {
                            if (!table.Columns[i].AutoIncrement) {
                                foreach (DataRow row in table.Rows) {
                                    if (!table.Columns[i].AllowDBNull && row[table.Columns[i]] == DBNull.Value) {
                                        if (!nullColumns.Contains(table.Columns[i].ColumnName)) {
                                            nullColumns.Add(table.Columns[i].ColumnName);
                                        }

                                        // If the column's DefaultValue is itself DBNull, the value
                                        // stays null and the retry below fails again.
                                        row[table.Columns[i]] = table.Columns[i].DefaultValue;
                                    }
                                }
                            }
                        }
                    }

                    // Accepting again keeps the substituted defaults from showing up as Modified
                    // rows on the next save.
                    dataSet.AcceptChanges();

                    string nulls = "Failed to enable constraints.  The following columns had null values when AllowNull is false: ";
                    foreach (string nullColumn in nullColumns) {
                        nulls += " " + nullColumn;
                    }

                    dataSet.EnforceConstraints = constraintsEnabled;
                }
            }
        }


        /// <summary>
        /// Selects all columns of both tables with no ORDER BY.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.DatabaseConnectionInformation dbInfo, JoinType joinType, string whereClause, string leftTableName, string leftKey, string rightTableName, string rightKey)
        {
            return FillJoinedRecords(dbInfo, joinType, whereClause, leftTableName, leftKey, rightTableName, rightKey, null);
        }

        /// <summary>
        /// Selects all left-table columns and the given right-table columns.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.DatabaseConnectionInformation dbInfo, JoinType joinType, string whereClause, string leftTableName, string leftKey, string rightTableName, string rightKey, List<string> rightSelectFields)
        {
            return FillJoinedRecords(dbInfo, joinType, whereClause, leftTableName, leftKey, null, rightTableName, rightKey, rightSelectFields);
        }

        /// <summary>
        /// No ORDER BY.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.DatabaseConnectionInformation dbInfo, JoinType joinType, string whereClause, string leftTableName, string leftKey, List<string> leftSelectFields, string rightTableName, string rightKey, List<string> rightSelectFields)
        {
            return FillJoinedRecords(dbInfo, joinType, whereClause, leftTableName, leftKey, leftSelectFields, rightTableName, rightKey, rightSelectFields, null);
        }

        /// <summary>
        /// Opens its own connection for the query. The returned DataSet is fully filled before the
        /// connection is disposed, so it can be used afterward.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.DatabaseConnectionInformation dbInfo, JoinType joinType, string whereClause, string leftTableName, string leftKey, List<string> leftSelectFields, string rightTableName, string rightKey, List<string> rightSelectFields, string orderBy)
        {
            using (MelveTor.Data.SqlClient.LorreviaConnection connection = new MelveTor.Data.SqlClient.LorreviaConnection(dbInfo.DBType, dbInfo.ConnectionString)) {
                connection.Open();

                return FillJoinedRecords(connection, joinType, whereClause, leftTableName, leftKey, leftSelectFields, rightTableName, rightKey, rightSelectFields, orderBy);
            }
        }

        /// <summary>
        /// Runs without a transaction.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.SqlClient.LorreviaConnection connection, JoinType joinType, string whereClause, string leftTableName, string leftKey, List<string> leftSelectFields, string rightTableName, string rightKey, List<string> rightSelectFields, string orderBy)
        {
            return FillJoinedRecords(connection, null, joinType, whereClause, leftTableName, leftKey, leftSelectFields, rightTableName, rightKey, rightSelectFields, orderBy);
        }

        /// <summary>
        /// Builds SELECT left columns, right columns FROM left JOIN right ON left.leftKey =
        /// right.rightKey, plus optional WHERE and ORDER BY text appended as given, and fills a new
        /// DataSet. A null field list selects table.* for that side. The single result set maps to
        /// leftTableName, so the returned DataSet has one table named after the left table that
        /// holds columns from both sides.
        /// </summary>
        public static System.Data.DataSet FillJoinedRecords(MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, JoinType joinType, string whereClause, string leftTableName, string leftKey, List<string> leftSelectFields, string rightTableName, string rightKey, List<string> rightSelectFields, string orderBy)
        {
            MelveTor.Data.SqlClient.LorreviaProvider provider = MelveTor.Data.SqlClient.LorreviaProviderFactory.GetProvider(connection.DBType);

            string commandString = string.Empty;
            if (leftSelectFields != null) {
                // DelimitColumns with true delimits each field and qualifies it with the table
                // name, so the same field name on both sides stays unambiguous in the SQL.
                commandString = "SELECT " + provider.DelimitColumns(true, leftTableName, leftSelectFields.ToArray());
            } else {
                commandString = "SELECT " + leftTableName + ".*";
            }
            commandString += ", ";
            if (rightSelectFields != null) {
                commandString += provider.DelimitColumns(true, rightTableName, rightSelectFields.ToArray());
            } else {
                commandString += rightTableName + ".*";
            }

            commandString += " FROM " + leftTableName;

            string joinString = string.Empty;
            // Each JoinType becomes its SQL keyword; OuterJoin becomes FULL OUTER JOIN, which
            // keeps unmatched rows from both sides.
            switch (joinType) {
                case JoinType.LeftJoin:
                    joinString = " LEFT JOIN ";
                    break;
                case JoinType.RightJoin:
                    joinString = " RIGHT JOIN ";
                    break;
                case JoinType.InnerJoin:
                    joinString = " INNER JOIN ";
                    break;
                case JoinType.OuterJoin:
                    joinString = " FULL OUTER JOIN ";
                    break;
            }

            commandString += joinString + rightTableName + " ON ";
            commandString += provider.DelimitColumn(leftTableName, leftKey) + " = " + provider.DelimitColumn(rightTableName, rightKey);

            if (!string.IsNullOrEmpty(whereClause)) {
                commandString += " WHERE " + whereClause;
            }

            if (!string.IsNullOrEmpty(orderBy)) {
                commandString += " ORDER BY " + orderBy;
            }

            using (MelveTor.Data.SqlClient.LorreviaCommand command = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, commandString, connection, transaction)) {
                MelveTor.Data.SqlClient.LorreviaDataAdapter da = new MelveTor.Data.SqlClient.LorreviaDataAdapter(connection.DBType);
                da.SelectCommand = command;

                // When both sides return a column with the same name, the adapter renames the
                // later one with a numeric suffix, such as "id1", in the filled table.
                da.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", leftTableName));
                System.Data.DataSet joinedRecordsSet = new DataSet();
                da.Fill(joinedRecordsSet);
                return joinedRecordsSet;
            }
        }

        /// <summary>
        /// Compares two DataSets by table count, table names, row counts and each row's values by
        /// position with object.Equals. The comparison follows row order, so the same rows in a
        /// different order are not equivalent. Values of different CLR types never match, for
        /// example int 1 and long 1. Column names, row states and relations are not compared.
        /// </summary>
        public static bool Equivalent(DataSet dataSet1, DataSet dataSet2)
        {
            if (dataSet1.Tables.Count != dataSet2.Tables.Count) {
                return false;
            }

            foreach (DataTable table in dataSet1.Tables) {
                // Name lookup follows DataTableCollection.Contains, which ignores case.
                if (!dataSet2.Tables.Contains(table.TableName)) {
                    return false;
                }

                if (table.Rows.Count != dataSet2.Tables[table.TableName].Rows.Count) {
                    return false;
                }

                int rowIndex = 0;
                foreach (DataRow row in table.Rows) {
                    object[] firstArray = row.ItemArray;
                    // Rows are paired by index: row n of the first table against row n of the
                    // second.
                    object[] secondArray = dataSet2.Tables[table.TableName].Rows[rowIndex].ItemArray;
                    if (firstArray.Length != secondArray.Length) {
                        return false;
                    }

                    for (int itemArrayIndex = 0; itemArrayIndex < firstArray.Length; itemArrayIndex++) {
                        // DBNull equals DBNull, so two nulls in the same position match.
                        if (!firstArray[itemArrayIndex].Equals(secondArray[itemArrayIndex])) {
                            return false;
                        }
                    }

                    rowIndex++;
                }
            }

            return true;
        }

        /// <summary>
        /// Gives the column locally generated negative keys (-1, -2, -3) that can't collide with
        /// positive keys from the database, the same scheme LoadTableFromTypedDataSet applies; with
        /// identity read-back, saving replaces them with the database's values.
        /// </summary>
        public static void SetAutoIncrementColumn(System.Data.DataTable table, string columnName)
        {
            table.Columns[columnName].Unique = true;
            table.Columns[columnName].AutoIncrement = true;
            table.Columns[columnName].AutoIncrementStep = -1;
            table.Columns[columnName].AutoIncrementSeed = -1;
        }

        /// <summary>
        /// Deletes, within the row's own DataSet, the child rows linked to this row through the
        /// DataSet's relations. The link column is the first primary key column (also for a
        /// composite key) or, when there is no key, a column named "id"; with neither, or when the
        /// row has no DataSet, nothing happens. The row itself is not deleted.
        /// </summary>
        public static void DeleteRelatedRows(System.Data.DataRow row)
        {
            // A Deleted row's current key value cannot be read, so the method stops here.
            if (row.RowState == DataRowState.Deleted) {
                return;
            }

            if (row.Table != null && row.Table.DataSet != null) {
                DataColumn primary = null;
                if (row.Table.PrimaryKey.Length != 0) {
                    primary = row.Table.PrimaryKey[0];
                }

                if (primary != null) {
                    DeleteRelatedRows(row.Table.TableName, primary.ColumnName, row[primary], row.Table.DataSet.Relations, row.Table.DataSet);
                } else if (row.Table.Columns.Contains("id")) {
                    DeleteRelatedRows(row.Table.TableName, "id", row["id"], row.Table.DataSet.Relations, row.Table.DataSet);
                }
            }
        }

        /// <summary>
        /// DeleteRelatedRows deletes rows in the child tables where this identifier's row is the parent (related tables).
        /// </summary>
        public static void DeleteRelatedRows(string tableName, string identityField, object identityValue, System.Data.DataRelationCollection dataRelations, System.Data.DataSet dataSet)
        {
            // Only relations whose parent table has exactly this name (case-sensitive) are used,
            // and within them only the column pairs whose parent column matches identityField,
            // ignoring case.
            if (dataRelations.Count > 0) {
                foreach (DataRelation relationship in dataRelations) {
                    if (relationship.ParentTable.TableName == tableName) {
                        if (dataSet.Tables.Contains(relationship.ChildTable.TableName)) {
                            for (int columnIndex = 0; columnIndex < relationship.ChildColumns.Length; columnIndex++) {
                                DataColumn childColumn = relationship.ChildColumns[columnIndex];
                                DataColumn parentColumn = relationship.ParentColumns[columnIndex];
                                if (parentColumn.ColumnName.ToLower() == identityField.ToLower()) {
                                    if (dataSet.Tables[relationship.ChildTable.TableName].Columns.Contains(childColumn.ColumnName)) {
                                        // The loop runs backwards because deleting an Added row
                                        // removes it from Rows at once; counting down keeps the
                                        // remaining indices valid.
                                        for (int i = dataSet.Tables[relationship.ChildTable.TableName].Rows.Count - 1; i >= 0; i--) {
                                            DataRow child = dataSet.Tables[relationship.ChildTable.TableName].Rows[i];
                                            // Reading values of Deleted or Detached rows throws,
                                            // so those rows are skipped.
                                            if (child.RowState != DataRowState.Deleted && child.RowState != DataRowState.Detached) {
                                                object childIdentifierValue = child[childColumn.ColumnName];
                                                // Equals is type-sensitive: a child holding long 5
                                                // does not match an int 5 identity value.
                                                if (childIdentifierValue.Equals(identityValue)) {
                                                    child.Delete();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies database default values onto the DataSet's columns. For each table not named in
        /// excludedTables (exact, case-sensitive match), it uses the schema cached in
        /// tableSchemaDictionary or loads it with GetTableSchema and stores it in that dictionary,
        /// which the caller owns and can reuse across calls. A schema column's DefaultValue is
        /// copied when it is not DBNull and the DataSet has a column of the same name. One
        /// connection is opened for all lookups.
        /// </summary>
        public static void SetDataSetDefaultValues(System.Data.DataSet dataSet, Dictionary<string, DataTable> tableSchemaDictionary, MelveTor.Data.DatabaseConnectionInformation connectionInformation, params string[] excludedTables)
        {
            List<string> excludeTableList = new List<string>();
            foreach (string excludedTable in excludedTables) {
                excludeTableList.Add(excludedTable);
            }

            using (MelveTor.Data.SqlClient.LorreviaConnection cnn = new Data.SqlClient.LorreviaConnection(connectionInformation)) {
                cnn.Open();

                DataTable schemaTable = null;

                foreach (System.Data.DataTable dataSetTable in dataSet.Tables) {
                    schemaTable = null;
                    string tableName = dataSetTable.TableName;
                    if (!excludeTableList.Contains(tableName)) {
                        if (!tableSchemaDictionary.ContainsKey(tableName)) {
                            // A schema that could not be read (null) is not cached, so a later
                            // call tries again.
                            schemaTable = GetTableSchema(tableName, null, cnn);
                            if (schemaTable != null) {
                                schemaTable.TableName = tableName;
                                tableSchemaDictionary[tableName] = schemaTable;
                            }
                        }

                        if (tableSchemaDictionary.ContainsKey(tableName)) {
                            schemaTable = tableSchemaDictionary[tableName];
                            // DataSet columns with no same-named schema column keep their current
                            // DefaultValue.
                            foreach (System.Data.DataColumn column in dataSetTable.Columns) {
                                if (schemaTable != null) {
                                    if (schemaTable.Columns.Contains(column.ColumnName)) {
                                        System.Data.DataColumn columnToGetDefaultValueFrom = schemaTable.Columns[column.ColumnName];
                                        if (columnToGetDefaultValueFrom.DefaultValue != DBNull.Value) {
                                            column.DefaultValue = columnToGetDefaultValueFrom.DefaultValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the schema with no transaction.
        /// </summary>
        public static DataTable GetTableSchema(string tableName, Data.TableInformation tableInfo, MelveTor.Data.SqlClient.LorreviaConnection connection)
        {
            return GetTableSchema(tableName, tableInfo, connection, null);
        }

        /// <summary>
        /// Returns an empty, schema-only table for tableName. tableInfo.GetEmptyTable is used when
        /// it gives a table; otherwise the schema comes from FillSchema on SELECT TOP 1 * (keys,
        /// AutoIncrement, AllowDBNull), and defaults from INFORMATION_SCHEMA are then applied.
        /// Returns null when there is no connection or its type is Unknown. An exception inside the
        /// outer try returns schemaTable as it stands, which may be null or lack some defaults.
        /// </summary>
        public static DataTable GetTableSchema(string tableName, Data.TableInformation tableInfo, MelveTor.Data.SqlClient.LorreviaConnection connection, System.Data.IDbTransaction transaction)
        {
            if (tableInfo != null) {
                DataTable table = tableInfo.GetEmptyTable();
                if (table != null) {
                    return table;
                }
            }

            if (connection == null) {
                return null;
            }

            if (connection.Provider.DatabaseType == MelveTor.Data.SqlClient.DatabaseType.Unknown) {
                return null;
            }

            MelveTor.Data.SqlClient.DatabaseType dbType = connection.Provider.DatabaseType;

            DataTable schemaTable = null;

            try {
                if (tableName == "Table") {
                    // Specifying 'Table' as the table name evidentially will get you every single column in the database.
                    return new DataTable();
                }

                // TOP 1 keeps the query small; FillSchema reads only column metadata and loads no
                // rows.
                string commandStub = "SELECT TOP 1 * FROM " + tableName;

                // This branch runs only when tableInfo was given but its GetEmptyTable returned
                // null; its errors go to the outer catch. In the else branch, a failure of the
                // schema query returns an empty DataTable instead.
                if (tableInfo != null) {
                    using (MelveTor.Data.SqlClient.LorreviaCommand command = new Data.SqlClient.LorreviaCommand(dbType, commandStub, connection, transaction)) {
                        DataSet ds = new DataSet();
                        MelveTor.Data.SqlClient.LorreviaDataAdapter da = new Data.SqlClient.LorreviaDataAdapter(dbType, command);

                        // SchemaType.Source keeps the database's own column names and applies no
                        // table mappings.
                        DataTable[] tables = da.FillSchema(ds, SchemaType.Source);

                        if (tables.Length == 1) {
                            schemaTable = tables[0];
                        }

                        // The table is removed from the temporary DataSet because a DataTable can
                        // belong to only one DataSet, and the caller may add it to another.
                        ds.Tables.Remove(schemaTable);
                    }
                } else {
                    try {
                        using (MelveTor.Data.SqlClient.LorreviaCommand schemaCommand = new Data.SqlClient.LorreviaCommand(dbType, commandStub, connection, transaction)) {
                            DataSet ds = new DataSet();
                            MelveTor.Data.SqlClient.LorreviaDataAdapter da = new Data.SqlClient.LorreviaDataAdapter(dbType, schemaCommand);

                            DataTable[] tables = da.FillSchema(ds, SchemaType.Source);

                            if (tables.Length == 1) {
                                schemaTable = tables[0];
                            }

                            ds.Tables.Remove(schemaTable);
                        }
                    } catch {
                        return new DataTable();
                    }
                }

                // Returns null when INFORMATION_SCHEMA has no rows for this table;
                // UpdateDefaultValuesFromSchemaTable then does nothing.
                DataTable defaultValuesTable = DataSetTools.GetDefaultValuesDataTable(new string[] { tableName }, connection, transaction);

                if (schemaTable != null) {
                    // The table must be renamed before defaults are applied: FillSchema named it
                    // "Table", and UpdateDefaultValuesFromSchemaTable matches INFORMATION_SCHEMA
                    // rows by TABLE_NAME against schemaTable.TableName.
                    schemaTable.TableName = tableName;
                }

                DataSetTools.UpdateDefaultValuesFromSchemaTable(schemaTable, defaultValuesTable);
            } catch (System.Exception) {
            }

            return schemaTable;
        }

        /// <summary>
        /// Reads one INFORMATION_SCHEMA.COLUMNS row per column of the named tables in the
        /// connection's current database (table_catalog = connection.Database), including
        /// COLUMN_DEFAULT, DATA_TYPE, NUMERIC_PRECISION and NUMERIC_SCALE. Returns null when the
        /// query returns no rows, for example for an unknown table name.
        /// </summary>
        public static DataTable GetDefaultValuesDataTable(string[] tableNames, MelveTor.Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            MelveTor.Data.SqlClient.LorreviaProvider provider = connection.Provider;
            string delimitedTableNames = string.Empty;
            foreach (string tableName in tableNames) {
                if (!String.IsNullOrEmpty(delimitedTableNames)) {
                    delimitedTableNames += ", ";
                }

                // Each table name goes through the provider's DelimitValue and the results are
                // joined with ", " for the IN list.
                delimitedTableNames += provider.DelimitValue(tableName);
            }

            string command = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + provider.DelimitValue(connection.Database) + ") AND (table_name in (" + delimitedTableNames + ") )";
            DataSet ds = new DataSet();
            using (Data.SqlClient.LorreviaCommand sqlCommand = new MelveTor.Data.SqlClient.LorreviaCommand(connection.DBType, command, connection, transaction)) {
                MelveTor.Data.SqlClient.LorreviaDataAdapter da = new MelveTor.Data.SqlClient.LorreviaDataAdapter(connection.DBType);
                da.SelectCommand = sqlCommand;
                da.Fill(ds);
            }

            DataTable dt = null;
            if (ds.Tables.Count >= 1 && ds.Tables[0].Rows.Count >= 1) {
                dt = ds.Tables[0];
            }

            return dt;
        }

        /// <summary>
        /// For each non-AutoIncrement column, finds its INFORMATION_SCHEMA row, matching column and
        /// table names without regard to case, and turns COLUMN_DEFAULT into a
        /// DataColumn.DefaultValue. Decimal columns also get "_MAX_VALUE", "_MIN_VALUE" and
        /// "_SCALE" extended properties from precision and scale. A null defaultValuesTable leaves
        /// the schema unchanged; otherwise schemaTable must not be null.
        /// </summary>
        public static void UpdateDefaultValuesFromSchemaTable(DataTable schemaTable, DataTable defaultValuesTable)
        {
            if (defaultValuesTable == null) {
                return;
            }

            foreach (System.Data.DataColumn column in schemaTable.Columns) {
                if (column.AutoIncrement) {
                    continue;
                }

                foreach (DataRow row in defaultValuesTable.Rows) {
                    if (row["COLUMN_NAME"].ToString().ToLower() == column.ColumnName.ToLower() && row["TABLE_NAME"].ToString().ToLower() == schemaTable.TableName.ToLower()) {
                        string defaultValue = DataTools.ToType<string>(row["COLUMN_DEFAULT"]);
                        // A literal "(NULL)" default becomes DBNull, and only on nullable columns;
                        // a non-nullable column keeps its current default.
                        if (defaultValue.EqualsIgnoreCase("(NULL)")) {
                            if (column.AllowDBNull) {
                                column.DefaultValue = DBNull.Value;
                            }
                        } else {
                            if (column.DataType == typeof(decimal)) {
                                int precision = DataTools.ToType<int>(row["NUMERIC_PRECISION"]);
                                int scale = DataTools.ToType<int>(row["NUMERIC_SCALE"]);
                                // Traced with precision 5 and scale 2: "99999", then a dot
                                // inserted at index 3 gives "999.99", lastIdx is 4, Remove(4)
                                // leaves "999.", and appending "00" gives "999.00". The max is
                                // therefore 999.00 and the min -999.00. With scale 0 and precision
                                // 3 the max is just "999".
                                string maxValue = new string('9', precision);
                                if (scale > 0) {
                                    maxValue = maxValue.Insert(maxValue.Length - scale, ".");
                                    int lastIdx = maxValue.IndexOf('.') + 1;
                                    maxValue = maxValue.Remove(lastIdx);
                                    maxValue += new string('0', scale);
                                }

                                decimal decMaxValue = DataTools.ToType<decimal>(maxValue);
                                decimal decMinValue = DataTools.ToType<decimal>("-" + maxValue);

                                // Each property is added only when absent, so values from an
                                // earlier call are kept, not recomputed.
                                if (!column.ExtendedProperties.ContainsKey("_MAX_VALUE")) {
                                    column.ExtendedProperties.Add("_MAX_VALUE", decMaxValue);
                                }

                                if (!column.ExtendedProperties.ContainsKey("_MIN_VALUE")) {
                                    column.ExtendedProperties.Add("_MIN_VALUE", decMinValue);
                                }

                                if (!column.ExtendedProperties.ContainsKey("_SCALE")) {
                                    column.ExtendedProperties.Add("_SCALE", scale);
                                }
                            }

                            // With no default text the column's DefaultValue is left as it was;
                            // break stops the row scan, since the matching row was already found.
                            // The decimal properties above are set even in this case.
                            if (string.IsNullOrEmpty(defaultValue)) {
                                break;
                            }

                            // Removes the parentheses and quotes in the default text the database
                            // reports. Traced: "('abc')" becomes "abc" after the first two
                            // replacements, and "((0))" becomes "0" after the last two.
                            defaultValue = defaultValue.Replace("('", "");
                            defaultValue = defaultValue.Replace("')", "");
                            defaultValue = defaultValue.Replace("(", "");
                            defaultValue = defaultValue.Replace(")", "");
                            string dataType = DataTools.ToType<string>(row["DATA_TYPE"]);
                            object val = defaultValue;
                            // A datetime default that parses, such as a literal date, is used as
                            // is; one that doesn't, such as a function call with its parentheses
                            // removed, becomes the time of this call. Any uniqueidentifier default
                            // becomes Guid.Empty, whatever its text.
                            if (dataType.ToLower() == "datetime") {
                                DateTime d;
                                if (!DateTime.TryParse(defaultValue, out d)) {
                                    val = DateTime.Now;
                                } else {
                                    val = d;
                                }
                            } else if (dataType.ToLower() == "uniqueidentifier") {
                                val = Guid.Empty;
                            }

                            // For other types the string is assigned, and the DataColumn
                            // DefaultValue setter converts it to the column's DataType, throwing
                            // when it can't.
                            column.DefaultValue = val;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves a datarow from a datatable using a field and a field value.
        /// </summary>
        /// <param name="dataTable">The DataTable to retrieve a datarow from</param>
        /// <param name="field">The field containing the value to examine</param>
        /// <param name="value">The field's value</param>
        public static DataRow FindDataRowInDataTable(DataTable dataTable, string field, object value)
        {
            // Builds a DataTable.Select filter of the form field = 'value', with single quotes
            // doubled as the expression syntax requires: O'Neil becomes 'O''Neil'. A null value
            // gives field = ''. The value is always written as a string literal, and the
            // expression engine converts it for the comparison. Only the first row Select returns
            // is used.
            DataRow[] foundRows = dataTable.Select(field + " = '" + (value != null ? value.ToString().Replace("'", "''") : null) + "'");
            if (foundRows.Length == 0) {
                return null;
            }

            return foundRows[0];
        }

        /// <summary>
        /// UpdateForeignKeys updates keys for rows in child tables where this identifier's row is the parent (related tables).
        /// </summary>
        public static void UpdateForeignKeys(DataRow row, object identityValue, DataRelationCollection dataRelations, DataSet dataSet)
        {
            // Uses "id" as the parent key column.
            UpdateForeignKeys(row, identityValue, dataRelations, dataSet, "id");
        }

        /// <summary>
        /// Rewrites every child foreign key whose value equals the parent row's current
        /// parentIDColumn value so that it holds identityValue, walking the relations whose parent
        /// table has the row's table name (case-sensitive). Column pairs whose parent column is not
        /// parentIDColumn (ignoring case) are skipped. It must run before the parent's own key is
        /// replaced, because children are found by the parent's current value;
        /// SaveDataTableToDatabase keeps that order. A null or empty parentIDColumn falls back to
        /// "id".
        /// </summary>
        public static void UpdateForeignKeys(DataRow row, object identityValue, DataRelationCollection dataRelations, DataSet dataSet, string parentIDColumn)
        {
            if (StringExtensions.IsNullOrEmpty(parentIDColumn)) {
                parentIDColumn = "id";
            }

            if (dataRelations.Count > 0) {
                foreach (DataRelation relationship in dataRelations) {
                    if (relationship.ParentTable.TableName == row.Table.TableName) {
                        if (dataSet.Tables.Contains(relationship.ChildTable.TableName)) {
                            for (int columnIndex = 0; columnIndex < relationship.ChildColumns.Length; columnIndex++) {
                                DataColumn childColumn = relationship.ChildColumns[columnIndex];
                                DataColumn parentColumn = relationship.ParentColumns[columnIndex];
                                if (row.Table.Columns.Contains(parentColumn.ColumnName) && (parentColumn.ColumnName.ToLower() == parentIDColumn.ToLower())) {
                                    if (dataSet.Tables[relationship.ChildTable.TableName].Columns.Contains(childColumn.ColumnName)) {
                                        foreach (DataRow child in dataSet.Tables[relationship.ChildTable.TableName].Rows) {
                                            // Current values of Deleted rows can't be read, so a
                                            // deleted parent or child is skipped. Rows are only
                                            // assigned to, never added or removed, so the foreach
                                            // over Rows stays valid.
                                            if (row.RowState != DataRowState.Deleted && child.RowState != DataRowState.Deleted) {
                                                // Traced: parent id -1 with child rows whose foreign
                                                // key is -1 and identityValue 57 sets each of those
                                                // children to 57. Equals is type-sensitive, so the
                                                // parent and child columns need the same CLR type to
                                                // match.
                                                if (row[parentColumn.ColumnName].Equals(child[childColumn.ColumnName])) {
                                                    child[childColumn.ColumnName] = identityValue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each expression column whose extended properties hold "Controls", goes through the
        /// stored list and sets a "FreezePainting" property on each control object to false. The
        /// value stored under "Controls" is expected to be an IList.
        /// </summary>
        public static void FreezeBoundExpressionColumnControls(System.Data.DataSet dataSet, bool freeze)
        {
            foreach (System.Data.DataTable table in dataSet.Tables) {
                foreach (System.Data.DataColumn ds in table.Columns) {
                    if (ds.ExtendedProperties.Contains("Controls") && (!string.IsNullOrEmpty(ds.Expression))) {
                        object o = ds.ExtendedProperties["Controls"];
                        System.Collections.IList list = o as System.Collections.IList;
                        for (int i = 0; i < list.Count; i++) {
                            object control = list[i];
                            Type t = control.GetType();
                            // Reflection lets any control type with a public FreezePainting
                            // property take part; objects whose type lacks it are left unchanged.
                            System.Reflection.PropertyInfo pi = t.GetProperty("FreezePainting");
                            if (pi != null) {
                                pi.SetValue(control, false, null);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
