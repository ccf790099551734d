/*
 * Builds SQL Server-style schema statements (tables, columns, indexes, keys, check constraints,
 * triggers, functions, stored procedures) as text and runs them through LorreviaCommand on one
 * shared connection and transaction. Mutating methods first probe the catalog (TableExists,
 * ColumnExistsInTable, IndexExists and similar) and turn both failed preconditions and caught
 * exceptions into an ErrorCode. Probes that sit outside a try block throw to the caller instead.
 * The IfNotExists and IfExists wrappers return new ErrorCode() when the desired state already
 * holds. Several operations refuse any DBType other than Microsoft_SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Web;

namespace MelveTor.Tools.SchemaTools
{
    public class SchemaHelper
    {
        #region Private Storage Members

        /// <summary>
        /// The connection every command runs on. Its DBType gates the MSSQL-only methods, and its
        /// Database name scopes the INFORMATION_SCHEMA lookups to the current catalog.
        /// </summary>
        private LorreviaConnection _Connection;
        /// <summary>
        /// Passed to each LorreviaCommand along with the connection, so every statement here joins
        /// whatever transaction the caller supplied. The class never commits or rolls it back.
        /// </summary>
        private IDbTransaction _Transaction;
        /// <summary>
        /// Chosen once in the constructor from Connection.DBType. Most methods delimit through this
        /// field, but CreateTable, CreateColumn and DropColumn use Connection.Provider, so
        /// replacing one does not change the other.
        /// </summary>
        private LorreviaProvider _Provider;

        #endregion

        #region Public Members

        public LorreviaConnection Connection
        {
            get { return _Connection; }
            // Assigning a new connection does not recompute Provider, so set Provider as well when
            // the database type changes.
            set
            {
                if (_Connection == value)
                { return; }
                _Connection = value;
            }
        }

        public IDbTransaction Transaction
        {
            get { return _Transaction; }
            set
            {
                if (_Transaction == value)
                { return; }
                _Transaction = value;
            }
        }

        public LorreviaProvider Provider
        {
            get { return _Provider; }
            set
            {
                if (_Provider == value)
                { return; }
                _Provider = value;
            }
        }

        #endregion

        #region Constructors

        public SchemaHelper(LorreviaConnection connection, IDbTransaction transaction)
        {
            _Connection = connection;
            _Transaction = transaction;

            // Reads DBType through the property just assigned, so a null connection throws
            // NullReferenceException here.
            _Provider = LorreviaProviderFactory.GetProvider(Connection.DBType);
        }

        #endregion

        #region Public Methods

        public ErrorCode CreateReplacementListTable()
        {
            // An existing ReplacementList counts as success without any check of its columns.
            // AddEnumTypeColumnToReplacementListTable covers a table that lacks EnumValue.
            if (TableExists("ReplacementList"))
            {
                return new ErrorCode(true);
            }

            // Uses SQL Server types and defaults (UNIQUEIDENTIFIER with NEWID(), DateTime with
            // GETDATE()), and the new table already includes the nullable EnumValue column.
            return RunSqlCommand("CREATE TABLE ReplacementList(Guid UNIQUEIDENTIFIER PRIMARY KEY DEFAULT NEWID()\r\n                                                                  ,DateTimeCreated DateTime NOT NULL DEFAULT GETDATE()\r\n                                                                  ,DateTimeModified DateTime NOT NULL DEFAULT GETDATE()\r\n\t\t\t\t\t\t\t                                             ,TableName VARCHAR(255) NOT NULL\r\n\t\t\t\t\t\t\t                                             ,ColumnName VARCHAR(255) NOT NULL\r\n\t\t\t\t\t\t\t                                             ,OldValue VARCHAR(255) NOT NULL DEFAULT ''\r\n\t\t\t\t\t\t\t                                             ,NewValue VARCHAR(255) NOT NULL DEFAULT ''\r\n                                                                  ,EnumValue int NULL);");
        }

        public ErrorCode AddEnumTypeColumnToReplacementListTable()
        {
            // A nullable int with no default, so CreateColumn's rule that non-null columns need a
            // default does not apply. If EnumValue already exists, no SQL runs.
            return CreateColumnIfNotExists("ReplacementList", "EnumValue", "int", true, null);
        }

        /// <summary>
        /// Runs arbitrary non-query text. Unlike the other methods, it builds Details from the
        /// command text plus exc.Message rather than from ExceptionTools, so the failing statement
        /// appears in the report.
        /// </summary>
        public ErrorCode RunSqlCommand(string sqlNonQueryCommand)
        {
            ErrorCode returnValue;
            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, sqlNonQueryCommand, Connection, Transaction))
                {
                    command.CommandTimeout = 0;
                    command.ExecuteNonQuery();
                }
                returnValue = new ErrorCode();
            }
            catch (Exception exc)
            {
                returnValue = new ErrorCode(false, "Failed to execute SQL Statement.", "Command Failed: '" + sqlNonQueryCommand + "'\n\n" + exc.Message);
            }
            return returnValue;
        }

        public ErrorCode CreateTable(string tableName, string primaryKeyName)
        {
            // A BIGINT primary key column. The other overload also marks it Identity, because
            // BIGINT is neither uniqueidentifier nor datetime.
            return CreateTable(tableName, primaryKeyName, "BIGINT", true);
        }

        /// <summary>
        /// Creates a table with a single column. For ("Orders", "Id", "BIGINT", true) it sends:
        /// Create Table + delimited Orders + (Id BIGINT Primary Key Identity  ). Only the table
        /// name goes through Connection.Provider.DelimitColumn; the column name and type are
        /// written as given.
        /// </summary>
        public ErrorCode CreateTable(string tableName, string columnName, string columnType, bool isPrimaryKey)
        {
            ErrorCode returnValue = new ErrorCode(false);
            try
            {
                string commandText;
                // A null or empty column name returns a bare failed ErrorCode, with no message and
                // no SQL sent.
                if (!string.IsNullOrEmpty(columnName))
                {
                    commandText = "Create Table " + Connection.Provider.DelimitColumn(tableName) + "(" + columnName + " " + columnType;

                    if (isPrimaryKey)
                    {
                        commandText += " Primary Key";
                    }
                    // Identity is appended for every type except uniqueidentifier and datetime
                    // (compared ignoring case), whatever isPrimaryKey is. Callers therefore get an
                    // Identity clause for any other type string they pass.
                    if (!columnType.Equals("uniqueidentifier", StringComparison.InvariantCultureIgnoreCase) && !columnType.Equals("datetime", StringComparison.InvariantCultureIgnoreCase))
                    {
                        commandText += " Identity ";
                    }
                    commandText += " )";
                }
                else
                {
                    return new ErrorCode(false);
                }

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }

                // Success is set only after ExecuteNonQuery returns. Any exception, including one
                // raised while delimiting, becomes a failure carrying the table name and the
                // ExceptionTools details.
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to create table " + tableName + ".";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// The guards run in order: database type, then table existence, then column existence.
        /// Each returns its own failure message before any rename. The two probes sit outside the
        /// try, so a query error there throws to the caller.
        /// </summary>
        public ErrorCode RenameColumn(string tableName, string existingName, string newName)
        {
            var returnValue = new ErrorCode(false);
            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                returnValue.Success = false;
                returnValue.Message = "Renaming columns has only been verified using MSSQL, please verify the rename functionality of your DB type and add appropriate code if needed.";
                return returnValue;
            }
            if (!TableExists(tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Table '" + tableName + "' does not exist in the database.";
                return returnValue;
            }
            if (!ColumnExistsInTable(existingName, tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Column '" + existingName + "' does not exist in table '" + tableName + "'.";
                return returnValue;
            }

            try
            {
                // For ("Orders", "Qty", "Quantity") this sends sp_rename 'Orders.[Qty]',
                // 'Quantity', 'COLUMN'. The old name is bracketed inside the quoted object path.
                // The new name is passed bare, because sp_rename takes only the new column name,
                // not a path.
                string commandText = "sp_rename '" + tableName + ".[" + existingName + "]', '" + newName + "', 'COLUMN'";

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to alter column '" + existingName + "' in table '" + tableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// Issues ALTER COLUMN ... NOT NULL with the caller's full type string, because SQL
        /// Server's ALTER COLUMN restates the data type. Existing NULLs are not filled first,
        /// unlike in AlterColumn, so the server rejects the change while any row holds NULL, and
        /// that error comes back in Details.
        /// </summary>
        public ErrorCode DisallowNullInNewColumn(string tableName, string columnName, string dataTypeStringForColumn)
        {
            ErrorCode returnValue = new ErrorCode(false);
            if (!TableExists(tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Table '" + tableName + "' does not exist in the database.";
                return returnValue;
            }
            if (!ColumnExistsInTable(columnName, tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Column '" + columnName + "' does not exist in table '" + tableName + "'.";
                return returnValue;
            }

            try
            {
                // Table and column names are inserted without delimiting, so a name that needs
                // brackets must arrive already bracketed.
                string commandText = "ALTER TABLE " + tableName + " ALTER COLUMN " + columnName + " " + dataTypeStringForColumn + " NOT NULL";

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to alter column '" + columnName + "' in table '" + tableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// When the column is already present, returns new ErrorCode() without touching the schema,
        /// whatever the column's current type or nullability.
        /// </summary>
        public ErrorCode CreateColumnIfNotExists(string tableName, string columnName, string dataTypeStringForColumn, bool allowNulls, object defaultValue)
        {
            if (!ColumnExistsInTable(columnName, tableName))
            {
                return CreateColumn(tableName, columnName, dataTypeStringForColumn, allowNulls, defaultValue);
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Starts from a successful ErrorCode and folds each CreateColumn result into it with
        /// CombineErrorCode. Columns that already exist are skipped without a call. An empty array
        /// returns the initial success.
        /// </summary>
        public ErrorCode CreateColumns(params SqlColumnInformation[] columns)
        {
            ErrorCode returnCode = new ErrorCode(true);

            foreach (SqlColumnInformation column in columns)
            {
                // Checked at the top of each pass, so once the combined result reports Failed, the
                // remaining columns are not attempted. Columns added earlier stay in place.
                if (returnCode.Failed) break;

                if (!ColumnExistsInTable(column.ColumnName, column.TableName))
                {
                    returnCode.CombineErrorCode(CreateColumn(column.TableName, column.ColumnName, column.SqlDataTypeString, column.AllowNulls, column.DefaultValue));
                }
            }

            return returnCode;
        }

        /// <summary>
        /// Adds a column that allows nulls and has no default.
        /// </summary>
        public ErrorCode CreateColumn(string tableName, string columnName, string dataTypeStringForColumn)
        {
            return CreateColumn(tableName, columnName, dataTypeStringForColumn, true, null);
        }

        /// <summary>
        /// Argument rules are checked first, with no database round trip, then TableExists and
        /// ColumnExistsInTable. All of them run inside the try, so a failing probe also becomes a
        /// failed ErrorCode rather than an exception.
        /// </summary>
        public ErrorCode CreateColumn(string tableName, string columnName, string dataTypeStringForColumn, bool allowNulls, object defaultValue)
        {
            ErrorCode returnValue = new ErrorCode(false);
            try
            {
                // Existing rows need a value when a NOT NULL column is added, hence the default
                // requirement. A nullable column may still be given a default.
                if (!allowNulls && defaultValue == null)
                {
                    returnValue.Success = false;
                    returnValue.Message = "You must always specify a default value for columns not allowing null.";
                    return returnValue;
                }
                if (string.IsNullOrEmpty(dataTypeStringForColumn))
                {
                    returnValue.Success = false;
                    returnValue.Message = "You must specify a data type string.";
                    return returnValue;
                }
                if (!TableExists(tableName))
                {
                    returnValue.Success = false;
                    returnValue.Message = "Table '" + tableName + "' does not exist in the database.";
                    return returnValue;
                }
                if (ColumnExistsInTable(columnName, tableName))
                {
                    returnValue.Success = false;
                    returnValue.Message = "Column '" + columnName + "' already exists in table '" + tableName + "'.";
                    return returnValue;
                }
                // Only the table name is delimited. The column name and type string are written as
                // given, so "[Order]" keeps its brackets.
                string commandText = "ALTER TABLE " + Connection.Provider.DelimitColumn(tableName) + " ADD " + columnName + " " + dataTypeStringForColumn;

                if (!allowNulls)
                {
                    commandText += " NOT NULL ";
                }

                // Brackets are stripped from the column for the name: table "Orders" and column
                // "[Status]" give DF_Orders_Status. Naming the default explicitly replaces the
                // name SQL Server would otherwise generate. The name is computed even when no
                // default is added.
                string constraintName = string.Format("DF_{0}_{1}", tableName, columnName.Replace("[", "").Replace("]", ""));
                if (defaultValue != null)
                {
                    // Example: allowNulls false with default 0 gives ALTER TABLE <Orders> ADD
                    // [Status] int NOT NULL  CONSTRAINT DF_Orders_Status DEFAULT <0>. The
                    // angle-bracketed parts are whatever the provider's delimiting produces.
                    commandText += " CONSTRAINT " + constraintName + " DEFAULT " + Connection.Provider.DelimitValue(defaultValue);
                }
                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to insert column '" + columnName + "' into table '" + tableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        public ErrorCode CreateIndex(string indexName, string tableName, string columnToIndex, bool isUnique)
        {
            return CreateIndex(indexName, tableName, columnToIndex, isUnique, false);
        }

        /// <summary>
        /// Wraps the single column in a dictionary with direction ASC and defers to the dictionary
        /// overload.
        /// </summary>
        public ErrorCode CreateIndex(string indexName, string tableName, string columnToIndex, bool isUnique, bool clustered)
        {
            var columns = new Dictionary<string, string> {{columnToIndex, "ASC"}};
            return CreateIndex(indexName, tableName, columns, isUnique, clustered);
        }

        public ErrorCode CreateIndex(string indexName, string tableName, Dictionary<string, string> columnsInIndex, bool isUnique)
        {
            return CreateIndex(indexName, tableName, columnsInIndex, isUnique, false);
        }

        /// <summary>
        /// Fails with a message when IndexExists finds the name. That probe matches the name in
        /// sysindexes on any table and sits outside the try, so a query error there throws to the
        /// caller.
        /// </summary>
        public ErrorCode CreateIndex(string indexName, string tableName, Dictionary<string, string> columnsInIndex, bool isUnique, bool clustered)
        {
            var returnValue = new ErrorCode(false);

            if (IndexExists(indexName))
            {
                returnValue.Success = false;
                returnValue.Message = "Index '" + indexName + " already exists!";
                return returnValue;
            }

            try
            {
                string commandText = "CREATE ";
                if (isUnique)
                {
                    commandText += "UNIQUE ";
                }
                if (clustered)
                {
                    commandText += "CLUSTERED ";
                }
                // The index, table and column names are written without delimiting.
                commandText += "INDEX " + indexName + " ON " + tableName + "(";

                bool isFirst = true;
                // Keys are column names and values are the direction text, emitted in the
                // dictionary's enumeration order. For {A: "ASC", B: "DESC"}, unique, on table T,
                // the result is CREATE UNIQUE INDEX IX_T ON T( A ASC,  B DESC ). An empty
                // dictionary produces ON T( ), which the server rejects.
                foreach (var key in columnsInIndex.Keys)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        commandText += ", ";
                    }
                    commandText += " " + key + " " + columnsInIndex[key];
                }

                commandText += " )";

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                    returnValue.Success = true;
                }
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to insert index '" + indexName + "' into table '" + tableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        public ErrorCode CreateForeignKeyConstraint(string childTableName, string foreignKeyColumnOnChildTable, string parentTableName,
                                                    string parentTableColumn, DataTools.ConstraintAction onDeleteAction, DataTools.ConstraintAction onUpdateAction)
        {
            // Uses the current syntax (sqlServer2000Compatible false) and leaves the constraint
            // checked.
            return (CreateForeignKeyConstraint(false, true, childTableName, foreignKeyColumnOnChildTable, parentTableName,
                                               parentTableColumn, onDeleteAction, onUpdateAction));
        }

        /// <summary>
        /// Runs up to three statements in order: an optional delete trigger, ALTER TABLE ... ADD
        /// CONSTRAINT, and a CHECK or NOCHECK toggle. Any exception in the sequence yields a failed
        /// ErrorCode. Statements that already ran are not undone here; that is left to the caller's
        /// transaction.
        /// </summary>
        public ErrorCode CreateForeignKeyConstraint(bool sqlServer2000Compatible, bool checkConstraint, string childTableName, string foreignKeyColumnOnChildTable,
                                                    string parentTableName, string parentTableColumn, DataTools.ConstraintAction onDeleteAction, DataTools.ConstraintAction onUpdateAction)
        {
            var returnValue = new ErrorCode(false);

            // The name depends only on the two tables: child "OrderLine" and parent "Order" give
            // FK_OrderLine_Order. ForeignKeyConstraintExists rebuilds the same name, so a second
            // key between the same pair of tables is seen as already existing.
            string constraintName = string.Format("FK_{0}_{1}", childTableName, parentTableName);

            // Placeholder {7} inserts " WITH NOCHECK " right after the table when checkConstraint
            // is false, so existing rows are not validated when the key is added. In compatible
            // mode both actions are written as NO ACTION; otherwise the text comes from each
            // action's GetDescription().
            string fullyDelimitedConstraintText =
                string.Format(
                    "ALTER TABLE {0} {7} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4}) ON UPDATE {5} ON DELETE {6}; ", Provider.DelimitTable(childTableName),
                     Provider.DelimitColumn(constraintName),
                     Provider.DelimitColumn(foreignKeyColumnOnChildTable),
                     Provider.DelimitTable(parentTableName), Provider.DelimitColumn(parentTableColumn),
                     sqlServer2000Compatible ? "NO ACTION" : onUpdateAction.GetDescription(),
                     sqlServer2000Compatible ? "NO ACTION" : onDeleteAction.GetDescription(), checkConstraint ? string.Empty : " WITH NOCHECK ");

            // Gives the effect of ON DELETE SET NULL in compatible mode. With child OrderLine,
            // parent Order, column OrderId and parent column Id: CREATE TRIGGER
            // trg_d_OrderLine_Order_on_delete_set_null ON Order FOR DELETE AS UPDATE OrderLine SET
            // OrderId = NULL FROM OrderLine AS A JOIN deleted AS D ON A.OrderId = D.Id; The names
            // are not delimited, and deleted is SQL Server's pseudo-table of removed rows.
            string onDeleteSetNullText =
                string.Format(
                    "CREATE TRIGGER trg_d_{0}_{1}_on_delete_set_null ON {1} FOR DELETE AS UPDATE {0} SET {2} = NULL FROM {0} AS A JOIN deleted AS D ON A.{2} = D.{3};",
                    childTableName, parentTableName, foreignKeyColumnOnChildTable, parentTableColumn);

            try
            {
                // The trigger is created only when compatible mode is on and the delete action is
                // SetNull. Any other compatible-mode action gets no trigger and ends up as NO
                // ACTION.
                if (sqlServer2000Compatible && (onDeleteAction == DataTools.ConstraintAction.SetNull))
                {
                    using (var command = new LorreviaCommand(Connection.DBType, onDeleteSetNullText, Connection, Transaction))
                    {
                        command.CommandTimeout = Int32.MaxValue;
                        command.ExecuteNonQuery();
                    }
                }

                using (var command = new LorreviaCommand(Connection.DBType, fullyDelimitedConstraintText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                    returnValue.Success = sqlServer2000Compatible ? true : false;
                }

                // Runs after every add and sets enforcement to CHECK or NOCHECK to match
                // checkConstraint. The method reports success only if this last statement
                // executes; an exception here sends the result to the catch.
                string checkNoCheckText = string.Format("ALTER TABLE {0} {2} CONSTRAINT {1}", Provider.DelimitTable(childTableName), Provider.DelimitColumn(constraintName),
                                                        checkConstraint ? "CHECK" : "NOCHECK");
                using (var command = new LorreviaCommand(Connection.DBType, checkNoCheckText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;

                    command.ExecuteNonQuery();

                    returnValue.Success = true;
                }
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to insert foreign key constraint on '" + constraintName + "' into table '" + childTableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// Creates the key through the IfNotExists path, then adds a missing non-unique index named
        /// IX_{table}_{column} on each side. Example: ("OrderLine", "OrderId", "Order", "Id") adds
        /// IX_OrderLine_OrderId and IX_Order_Id. It stops at the first Failed result. An index that
        /// already exists leaves the previous result in place.
        /// </summary>
        public ErrorCode CreateForeignKeyConstraintWithIndexesIfNotExists(string tableName, string foreignKeyColumn,
                                                                          string referencedTableName, string referencedColumn,
                                                                          DataTools.ConstraintAction onDeleteAction,
                                                                          DataTools.ConstraintAction onUpdateAction)
        {
            var createResult = CreateForeignKeyConstraintIfNotExists(tableName, foreignKeyColumn, referencedTableName,
                                                                     referencedColumn, onDeleteAction, onUpdateAction);
            if (createResult.Failed)
                return createResult;

            var indexName = string.Format("IX_{0}_{1}", tableName, foreignKeyColumn);
            if (!IndexExists(indexName))
            {
                createResult = CreateIndex(indexName, tableName, foreignKeyColumn, false);
            }

            if (createResult.Failed)
                return createResult;

            indexName = string.Format("IX_{0}_{1}", referencedTableName, referencedColumn);
            if (!IndexExists(indexName))
            {
                createResult = CreateIndex(indexName, referencedTableName, referencedColumn, false);
            }

            return createResult;
        }

        public ErrorCode CreateForeignKeyConstraintIfNotExists(string tableName, string foreignKeyColumn,
                                                               string referencedTableName, string referencedColumn,
                                                               DataTools.ConstraintAction onDeleteAction,
                                                               DataTools.ConstraintAction onUpdateAction)
        {
            // Defaults checkConstraint to true.
            return CreateForeignKeyConstraintIfNotExists(true, tableName, foreignKeyColumn, referencedTableName,
                                                         referencedColumn, onDeleteAction, onUpdateAction);
        }

        public ErrorCode CreateForeignKeyConstraintIfNotExists(bool checkConstraint, string tableName, string foreignKeyColumn,
                                                               string referencedTableName, string referencedColumn,
                                                               DataTools.ConstraintAction onDeleteAction,
                                                               DataTools.ConstraintAction onUpdateAction)
        {
            // Skips creation when a constraint named FK_{table}_{referencedTable} exists,
            // regardless of its columns or actions. Otherwise it creates the key in non-compatible
            // mode.
            if (ForeignKeyConstraintExists(tableName, referencedTableName))
            {
                return new ErrorCode();
            }
            return CreateForeignKeyConstraint(false, checkConstraint, tableName, foreignKeyColumn, referencedTableName, referencedColumn,
                                              onDeleteAction, onUpdateAction);
        }

        /// <summary>
        /// Adds a CHECK constraint. For ("Orders", "CK_Orders_Qty", "Qty &gt; 0") it sends ALTER
        /// TABLE Orders ADD CONSTRAINT CK_Orders_Qty CHECK (Qty &gt; 0). The names and the
        /// condition are inserted as given. The existence probe is by name only, so an identically
        /// named constraint on another table also causes a skip.
        /// </summary>
        public ErrorCode CreateConstraintIfNotExists(string tableName, string constraintName, string constraintCheck)
        {
            if (ConstraintExists(constraintName))
            {
                return new ErrorCode();
            }

            var constraintText = string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} CHECK ({2})",
                                              tableName, constraintName, constraintCheck);

            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, constraintText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception exc)
            {
                return new ErrorCode(false, "Failed to insert constraint '" + constraintName + "' on table '" + tableName + "'", ExceptionTools.GetExceptionDetailsString(exc));
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Any constraint type listed in that view counts, such as PRIMARY KEY, FOREIGN KEY, UNIQUE
        /// and CHECK, and there is no table condition in the filter.
        /// </summary>
        public bool ConstraintExists(string constraintName)
        {
            // Looks the name up in INFORMATION_SCHEMA.TABLE_CONSTRAINTS. The result is true
            // when at least one row comes back.
            var constraintTest = string.Format("SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE {0}", _Provider.DelimitEqual("CONSTRAINT_NAME", constraintName));
            using (var command = new LorreviaCommand(Connection.DBType, constraintTest, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    return reader.Read();
                }
            }
        }

        /// <summary>
        /// Relies on the FK_{table}_{referencedTable} naming that CreateForeignKeyConstraint uses,
        /// so keys created under other names are not found.
        /// </summary>
        public bool ForeignKeyConstraintExists(string tableName, string referencedTableName)
        {
            string constraintName = string.Format("FK_{0}_{1}", tableName, referencedTableName);
            return ConstraintExists(constraintName);
        }

        /// <summary>
        /// Allowed combinations are nullable with no default, or NOT NULL with a default; a
        /// nullable column with a default is refused. The default only back-fills NULL rows before
        /// the column is tightened. No DEFAULT constraint is created or changed.
        /// </summary>
        public ErrorCode AlterColumn(string tableName, string columnName, string newColumnDataTypeString, bool allowNulls, object defaultValue)
        {
            ErrorCode returnValue = new ErrorCode(false);
            try
            {
                if (!allowNulls && defaultValue == null)
                {
                    returnValue.Success = false;
                    returnValue.Message = "You must always specify a default value for columns not allowing null.";
                    return returnValue;
                }
                if (allowNulls && defaultValue != null)
                {
                    returnValue.Success = false;
                    returnValue.Message = "Setting default values for nullable columns not currently supported.";
                    return returnValue;
                }
                if (!TableExists(tableName))
                {
                    returnValue.Success = false;
                    returnValue.Message = "Table '" + tableName + "' does not exist in the database.";
                    return returnValue;
                }
                if (!ColumnExistsInTable(columnName, tableName))
                {
                    returnValue.Success = false;
                    returnValue.Message = "Column '" + columnName + "' does not exist in table '" + tableName + "'.";
                    return returnValue;
                }
                using (var command = new LorreviaCommand(Connection.DBType, string.Empty, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    string columnAlteration = string.Empty;
                    // Back-fills NULLs first, because SQL Server refuses ALTER COLUMN ... NOT NULL
                    // while any row holds NULL. Example with default 0 and type int: UPDATE <T>
                    // SET <C> = <0> WHERE <C> IS NULL, then ALTER TABLE <T> ALTER COLUMN <C> int
                    // NOT NULL. Both statements reuse one command object by swapping CommandText.
                    if (!allowNulls)
                    {
                        columnAlteration = "UPDATE " + Provider.DelimitColumn(tableName) + " SET " + Provider.DelimitColumn(columnName) + " = " + Provider.DelimitValue(defaultValue) + " WHERE " + Provider.DelimitColumn(columnName) + " IS NULL";
                        command.CommandText = columnAlteration;
                        command.ExecuteNonQuery();
                    }
                    columnAlteration = "ALTER TABLE " + Provider.DelimitColumn(tableName) + " ALTER COLUMN " + Provider.DelimitColumn(columnName) + " " + newColumnDataTypeString;

                    if (!allowNulls)
                    {
                        columnAlteration += " NOT NULL";
                    }

                    command.CommandText = columnAlteration;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to alter column '" + columnName + "' in table '" + tableName + "'";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// A missing column fails with "Column does not exist!" in Details. A default constraint or
        /// index on the column is not removed here; SQL Server refuses the drop while one is bound,
        /// so call DropDefaultConstraint or DropIndex first.
        /// </summary>
        public ErrorCode DropColumn(string tableName, string columnName)
        {
            ErrorCode returnValue = new ErrorCode(false);
            if (!ColumnExistsInTable(columnName, tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop column '" + columnName + "'.";
                returnValue.Details = "Column does not exist!";
                return returnValue;
            }

            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, string.Empty, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    string columnDeletion = "ALTER TABLE " + Connection.Provider.DelimitTable(tableName) + " DROP COLUMN " + Connection.Provider.DelimitColumn(columnName);
                    command.CommandText = columnDeletion;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop column '" + columnName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// Looks up the real name of the column's default constraint with DefaultConstraintExists.
        /// This works for server-generated names as well as the DF_ names CreateColumn writes.
        /// </summary>
        public ErrorCode DropDefaultConstraint(string tableName, string columnName)
        {
            ErrorCode returnValue = new ErrorCode(false);
            string defaultConstraintName = string.Empty;

            if (!DefaultConstraintExists(columnName, tableName, out defaultConstraintName))
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop constraint for column '" + columnName + ".";
                returnValue.Details = "Default Constraint does not exist!";
                return returnValue;
            }
            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, string.Empty, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    // The table name is bracketed by hand here rather than through the provider,
                    // and the constraint name is used exactly as the catalog returned it.
                    string constraintDeletion = "ALTER TABLE [" + tableName + "] DROP CONSTRAINT " + defaultConstraintName;
                    command.CommandText = constraintDeletion;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop index '" + defaultConstraintName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }

            return returnValue;
        }

        public ErrorCode DropIndex(string tableName, string indexName)
        {
            ErrorCode returnValue = new ErrorCode(false);
            if (!IndexExists(indexName))
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop index '" + indexName + "'.";
                returnValue.Details = "Index does not exist!";
                return returnValue;
            }
            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, string.Empty, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    // Uses the table-qualified DROP INDEX table.index form. The IndexExists check
                    // above matches the name on any table, not only on tableName.
                    string indexDeletion = "DROP INDEX " + tableName + "." + indexName;
                    command.CommandText = indexDeletion;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop index '" + indexName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// A missing table returns new ErrorCode() rather than a failure. The name goes into DROP
        /// TABLE without delimiting. If foreign keys in other tables reference this one, the server
        /// refuses the drop and a failed ErrorCode comes back.
        /// </summary>
        public ErrorCode DropTableIfExists(string tableName)
        {
            ErrorCode returnValue = new ErrorCode(false);
            if (!TableExists(tableName))
            {
                return new ErrorCode();
            }

            try
            {
                using (var command = new LorreviaCommand(Connection.DBType, string.Empty, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    string tableDeletion = "DROP TABLE " + tableName;
                    command.CommandText = tableDeletion;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop table '" + tableName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// The strict variant: a missing table is a failure. Otherwise it delegates to
        /// DropTableIfExists, which runs the TableExists probe a second time.
        /// </summary>
        public ErrorCode DropTable(string tableName)
        {
            ErrorCode returnValue = new ErrorCode(false);
            if (!TableExists(tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to drop tableName '" + tableName + "'.";
                returnValue.Details = "Table does not exist!";
                return returnValue;
            }

            return DropTableIfExists(tableName);
        }

        /// <summary>
        /// Reads every trigger name from sysobjects (xtype TR) and compares them in memory,
        /// ignoring case through ToLower, returning at the first match. sysobjects holds
        /// unqualified names, so "dbo.trg_x" does not match a trigger named trg_x.
        /// </summary>
        public bool TriggerExists(string triggerName)
        {
            using (var command = new LorreviaCommand(Connection.DBType, "SELECT name FROM sysobjects WHERE xtype='TR'", Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (DataTools.ToType<string>(reader["name"]).ToLower() == triggerName.ToLower())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// MSSQL only. Each flag present in modificationType adds its keyword: Insert|Delete gives
        /// AFTER INSERT,DELETE. Example: ("trg_audit", "Orders", Insert|Delete, body) sends CREATE
        /// TRIGGER trg_audit ON Orders AFTER INSERT,DELETE AS body. A value with none of the three
        /// flags fails before any SQL is sent.
        /// </summary>
        public ErrorCode CreateTrigger(string triggerName, string tableName, TriggerModificationType modificationType, string triggerText)
        {
            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                return new ErrorCode(false, "Triggers are only supported in MSSQL. Please add new functionality if needed for other database types.");
            }

            var modificationTypes = new List<string>();
            if ((modificationType & TriggerModificationType.Insert) == TriggerModificationType.Insert)
            {
                modificationTypes.Add("INSERT");
            }
            if ((modificationType & TriggerModificationType.Update) == TriggerModificationType.Update)
            {
                modificationTypes.Add("UPDATE");
            }
            if ((modificationType & TriggerModificationType.Delete) == TriggerModificationType.Delete)
            {
                modificationTypes.Add("DELETE");
            }
            if (modificationTypes.Count == 0)
            {
                return new ErrorCode(false, "A least one modification type is required.");
            }

            try
            {
                // triggerText is appended verbatim as the whole body. SQL Server requires CREATE
                // TRIGGER to be the first statement in its batch, which holds because this command
                // sends only that statement.
                string command = "CREATE TRIGGER " + triggerName + " ON " + tableName + " AFTER " + string.Join(",", modificationTypes) + " AS " + triggerText;

                using (var sqlCommand = new LorreviaCommand(Connection.DBType, command, Connection, Transaction))
                {
                    sqlCommand.CommandTimeout = Int32.MaxValue;
                    sqlCommand.ExecuteNonQuery();
                    return new ErrorCode(true);
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Failed to add trigger '" + triggerName + "'.", ExceptionTools.GetExceptionDetailsString(e));
            }
        }

        /// <summary>
        /// The probe looks only at the name, so an existing trigger of that name is kept even if
        /// its table or body differs.
        /// </summary>
        public ErrorCode CreateTriggerIfNotExists(string triggerName, string tableName, TriggerModificationType modificationType, string triggerText)
        {
            if (!TriggerExists(triggerName))
            {
                return CreateTrigger(triggerName, tableName, modificationType, triggerText);
            }

            return new ErrorCode();
        }

        /// <summary>
        /// MSSQL only. A missing trigger is a failure here, whereas RemoveTriggerIfExists treats it
        /// as success.
        /// </summary>
        public ErrorCode RemoveTrigger(string triggerName)
        {
            var returnValue = new ErrorCode(false);

            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                returnValue.Success = false;
                returnValue.Message = "Deleting Triggers has only been verified using MSSQL, please verify the rename functionality of your DB type and add appropriate code if needed.";
                return returnValue;
            }
            if (!TriggerExists(triggerName))
            {
                returnValue.Success = false;
                returnValue.Message = "Trigger '" + triggerName + "' does not exist in the database.";
                return returnValue;
            }

            try
            {
                string commandText = "DROP TRIGGER " + triggerName;

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to remove trigger '" + triggerName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// A missing trigger returns new ErrorCode(). Otherwise RemoveTrigger repeats the
        /// database-type and existence checks before dropping.
        /// </summary>
        public ErrorCode RemoveTriggerIfExists(string triggerName)
        {
            if (!TriggerExists(triggerName))
            {
                return new ErrorCode();
            }

            return RemoveTrigger(triggerName);
        }

        /// <summary>
        /// Filters INFORMATION_SCHEMA.TABLES by the connection's current database and the exact
        /// name, returning true on the first row. That view lists views as well as base tables, so
        /// a view with this name also counts. There is no schema filter.
        /// </summary>
        public bool TableExists(string tableName)
        {
            string commandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns CHARACTER_MAXIMUM_LENGTH converted by DataTools.ToType&lt;int&gt;, or 0 when no
        /// such column is found. A varchar(50) column gives 50; SQL Server reports -1 for (max)
        /// types. Unlike ColumnExistsInTable, brackets are not stripped, so pass the bare column
        /// name.
        /// </summary>
        public int ColumnDataSize(string columnName, string tableName)
        {
            string commandText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ") AND (column_name = " + Provider.DelimitValue(columnName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return DataTools.ToType<int>(reader["CHARACTER_MAXIMUM_LENGTH"]);
                    }
                    return 0;
                }
            }
        }

        /// <summary>
        /// Adds an unnamed primary key, so the server generates the constraint name. The column
        /// probe also proves the table exists, because it filters on the table name. The server
        /// refuses the key if the column is nullable, holds duplicates, or the table already has a
        /// primary key.
        /// </summary>
        public ErrorCode SetPrimaryKey(string tableName, string existingColumn)
        {
            var returnValue = new ErrorCode(false);

            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                returnValue.Success = false;
                returnValue.Message = "Setting Primary Keys has only been verified using MSSQL.";
                return returnValue;
            }
            if (!ColumnExistsInTable(existingColumn, tableName))
            {
                returnValue.Success = false;
                returnValue.Message = "Column '" + existingColumn + "' does not exist in the table '" + tableName + "'.";
                return returnValue;
            }

            try
            {
                string commandText = "ALTER TABLE " + Provider.DelimitColumn(tableName) + " ADD PRIMARY KEY (" + Provider.DelimitColumn(existingColumn) + ")";

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to add primary key '" + existingColumn + "' to table '" + tableName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        public string GetTablePrimaryKey(string tableName)
        {
            // The EXISTS subquery ties each key-column row to a PRIMARY KEY constraint on this
            // table in the current database by matching CONSTRAINT_NAME.
            string commandText = "SELECT cu.CONSTRAINT_NAME, cu.COLUMN_NAME " +
               "FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE cu " +
               "WHERE EXISTS " +
                   "   ( SELECT tc.* " +
                   "      FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc " +
                   "      WHERE tc.CONSTRAINT_CATALOG = " + Provider.DelimitValue(Connection.Database) +
                   " AND            tc.TABLE_NAME = " + Provider.DelimitValue(tableName) +
                   " AND            tc.CONSTRAINT_TYPE = 'PRIMARY KEY' AND " +
                   "           tc.CONSTRAINT_NAME = cu.CONSTRAINT_NAME )";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    // Returns an empty string when the table has no primary key. For a composite
                    // key only the first row read is returned, and with no ORDER BY, which column
                    // that is is not fixed.
                    if (reader.Read())
                    {
                        return reader["COLUMN_NAME"].ToString();
                    }
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the bare DATA_TYPE, such as "varchar" without its length.
        /// ColumnFullDataTypeString adds the length or precision where it handles the type.
        /// </summary>
        public string ColumnDataTypeString(string columnName, string tableName)
        {
            string commandText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ") AND (column_name = " + Provider.DelimitValue(columnName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return reader["DATA_TYPE"].ToString();
                    }
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the raw COLUMN_DEFAULT field. SQL Server stores this as the default's expression
        /// text, such as ((0)) for a default of 0, or NULL when there is none. A missing column, or
        /// an exception while reading the field, yields DBNull.Value.
        /// </summary>
        public object ColumnDefaultValue(string columnName, string tableName)
        {
            string commandText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ") AND (column_name = " + Provider.DelimitValue(columnName) + ")";
            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        try
                        {
                            return reader["COLUMN_DEFAULT"];
                        }
                        catch
                        {
                            return DBNull.Value;
                        }
                    }
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the full type for two types only: varchar(50) from CHARACTER_MAXIMUM_LENGTH and
        /// decimal(18,2) from NUMERIC_PRECISION and NUMERIC_SCALE. Every other type, including
        /// nvarchar and char, comes back bare. The comparison is case-sensitive against the
        /// lower-case names SQL Server reports.
        /// </summary>
        public string ColumnFullDataTypeString(string columnName, string tableName)
        {
            string commandText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ") AND (column_name = " + Provider.DelimitValue(columnName) + ")";
            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        string dataType = reader["DATA_TYPE"].ToString();
                        if (dataType == "varchar")
                        {
                            return "varchar(" + reader["CHARACTER_MAXIMUM_LENGTH"] + ")";
                        }
                        if (dataType == "decimal")
                        {
                            return "decimal(" + reader["NUMERIC_PRECISION"] + "," + reader["NUMERIC_SCALE"] + ")";
                        }
                        else
                        {
                            return reader["DATA_TYPE"].ToString();
                        }
                    }
                    return string.Empty;
                }
            }
        }

        public bool ColumnExistsInTable(string columnName, string tableName)
        {
            // Strips leading "[" and spaces and trailing "]" and spaces, so " [Status] " is looked
            // up as Status. This lets the bracketed names CreateColumn writes be passed as they
            // are.
            string properColumnName = columnName.TrimStart('[', ' ').TrimEnd(']', ' ');

            string commandText = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE (table_catalog = " + Provider.DelimitValue(Connection.Database)
                + ") AND (table_name = " + Provider.DelimitValue(tableName) + ") AND (column_name = " + Provider.DelimitValue(properColumnName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Uses SQL Server's compatibility catalogs: so.xtype 'D' marks default constraints,
        /// parent_obj is the owning table, and colid comes from syscolumns for the named column.
        /// The column name is compared exactly, with no bracket stripping.
        /// </summary>
        public bool DefaultConstraintExists(string columnName, string tableName, out string defaultConstraintName)
        {
            // Set before the query so the out value is defined even when false is returned.
            defaultConstraintName = string.Empty;

            string commandText = "SELECT name FROM sysobjects so JOIN sysconstraints sc ON so.id = sc.constid " +
                                   "WHERE object_name(so.parent_obj) = " + Provider.DelimitValue(tableName) + " AND so.xtype = 'D'" +
                                   "AND sc.colid = (SELECT colid FROM syscolumns WHERE id = object_id(" + Provider.DelimitValue(tableName) + ") AND name = " + Provider.DelimitValue(columnName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        defaultConstraintName = reader["name"].ToString();
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Searches sysindexes by name only, across all tables in the database.
        /// </summary>
        public bool IndexExists(string indexName)
        {
            string commandText = "SELECT * FROM sysindexes where (name = " + Provider.DelimitValue(indexName) + ")";

            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Drops the index if present, then recreates it under the same name as a single-column,
        /// ascending, non-unique, non-clustered index on columnName. A failed drop returns false
        /// and nothing is created. A missing index is simply created. Extra columns of the old
        /// index are not carried over.
        /// </summary>
        public bool MakeIndexNonUnique(string tableName, string columnName, string indexName)
        {
            if (IndexExists(indexName))
            {
                if (DropIndex(tableName, indexName).Failed)
                    return false;
            }
            return CreateIndex(indexName, tableName, columnName, false).Success;
        }

        /// <summary>
        /// The same case-insensitive, in-memory scan as TriggerExists, over sysobjects rows of type
        /// P.
        /// </summary>
        public bool StoredProcedureExists(string storedProcedureName)
        {
            using (var command = new LorreviaCommand(Connection.DBType, "SELECT name FROM sysobjects WHERE type='P'", Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (DataTools.ToType<string>(reader["name"]).ToLower() == storedProcedureName.ToLower())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// MSSQL only, and a missing procedure counts as a failure. The name goes into DROP
        /// PROCEDURE as given, while StoredProcedureExists compares against unqualified names, so a
        /// schema-qualified name fails the existence check.
        /// </summary>
        public ErrorCode RemoveStoredProcedure(string storedProcedureName)
        {
            var returnValue = new ErrorCode(false);

            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                returnValue.Success = false;
                returnValue.Message = "Deleting stored procedures has only been verified using MSSQL, please verify the rename functionality of your DB type and add appropriate code if needed.";
                return returnValue;
            }
            if (!StoredProcedureExists(storedProcedureName))
            {
                returnValue.Success = false;
                returnValue.Message = "Stored procedure '" + storedProcedureName + "' does not exist in the database.";
                return returnValue;
            }
            try
            {
                string commandText = "DROP PROCEDURE " + storedProcedureName;

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to remove stored procedure '" + storedProcedureName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        public bool FunctionExists(string functionName)
        {
            // Counts sysobjects rows with the delimited name and type FN (scalar function) or TF
            // (table-valued function), then converts the count with ToType<bool>.
            using (var command = new LorreviaCommand(Connection.DBType, string.Format("SELECT COUNT(1) FROM sysobjects WHERE name = {0} AND (type='FN' OR type='TF')", Provider.DelimitValue(functionName)), Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;

                return command.ExecuteScalar().ToType<bool>();
            }
        }

        public ErrorCode CreateFunction(string functionName, IList<string> parameters, string returnType, string functionText)
        {
            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                return new ErrorCode(false, "Creating functions is only supported in MSSQL. Please add new functionality if needed for other database types.");
            }

            try
            {
                string command = "CREATE FUNCTION " + functionName + " (" + string.Join(", ", parameters) + ") RETURNS " + returnType
                               + " AS BEGIN " + functionText + " END";

                using (var sqlCommand = new LorreviaCommand(Connection.DBType, command, Connection, Transaction))
                {
                    sqlCommand.CommandTimeout = Int32.MaxValue;
                    sqlCommand.ExecuteNonQuery();
                    return new ErrorCode(true);
                }
            }
            catch (Exception e)
            {
                return new ErrorCode(false, "Failed to add function '" + functionName + "'.", ExceptionTools.GetExceptionDetailsString(e));
            }
        }

        public ErrorCode CreateFunctionIfNotExists(string functionName, IList<string> parameters, string returnType, string functionText)
        {
            // FunctionExists compares against sysobjects.name, which holds the unqualified name,
            // so pass the name without a schema for this check to find an existing function.
            if (!FunctionExists(functionName))
            {
                return CreateFunction(functionName, parameters, returnType, functionText);
            }

            return new ErrorCode();
        }

        /// <summary>
        /// MSSQL only. A missing function counts as a failure; otherwise it sends DROP FUNCTION
        /// with the name as given.
        /// </summary>
        public ErrorCode RemoveFunction(string functionName)
        {
            var returnValue = new ErrorCode(false);

            if (Connection.DBType != DatabaseType.Microsoft_SQL)
            {
                returnValue.Success = false;
                returnValue.Message = "Deleting functions has only been verified using MSSQL, please verify the rename functionality of your DB type and add appropriate code if needed.";
                return returnValue;
            }

            if (!FunctionExists(functionName))
            {
                returnValue.Success = false;
                returnValue.Message = "Function '" + functionName + "' does not exist in the database.";
                return returnValue;
            }

            try
            {
                string commandText = "DROP FUNCTION " + functionName;

                using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
                {
                    command.CommandTimeout = Int32.MaxValue;
                    command.ExecuteNonQuery();
                }
                returnValue.Success = true;
            }
            catch (Exception exc)
            {
                returnValue.Success = false;
                returnValue.Message = "Failed to remove Function '" + functionName + "'.";
                returnValue.Details = ExceptionTools.GetExceptionDetailsString(exc);
            }
            return returnValue;
        }

        /// <summary>
        /// Both values go into the text as given. Each typesToMatch entry needs its own quotes:
        /// ["'P'", "'FN'"] gives type IN ('P', 'FN'). objectName must already be delimited.
        /// </summary>
        private bool ObjectExists(string objectName, IEnumerable<string> typesToMatch)
        {
            return ObjectExists(string.Format("SELECT COUNT(1) FROM sys.objects WHERE name = {0} AND type IN ({1})", objectName, string.Join(", ", typesToMatch)));
        }

        /// <summary>
        /// Checks any catalog table named by systemTable for a row with this name, delimiting the
        /// name through Provider.
        /// </summary>
        private bool ObjectExists(string objectName, string systemTable)
        {
            return ObjectExists(string.Format("SELECT COUNT(1) FROM {0} WHERE name = {1}", systemTable, Provider.DelimitValue(objectName)));
        }

        /// <summary>
        /// Treats the scalar result as a count and converts it with ToType&lt;bool&gt;.
        /// </summary>
        private bool ObjectExists(string commandText)
        {
            using (var command = new LorreviaCommand(Connection.DBType, commandText, Connection, Transaction))
            {
                command.CommandTimeout = Int32.MaxValue;

                return command.ExecuteScalar().ToType<bool>();
            }
        }

        #endregion
    }
}
