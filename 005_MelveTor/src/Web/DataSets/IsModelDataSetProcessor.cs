/*
 * Validates a DataSet against rule rows stored in a side table of that same DataSet, then saves
 * its other tables in one database transaction. The static helpers add rows to the
 * _DataConstraints_ table, and to a single-row _ModelInformation_ table, before the DataSet
 * reaches the processor. Process reads each rule, checks every non-deleted row of the named table
 * and column, and records failures in a ModelDataSetProcessorResponse. Only when there is no error
 * code and no validation row does it save the remaining tables, insert an audit record if auditing
 * is on, and commit. Virtual hooks let subclasses change the save, cancel it, or fill the audit
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlTypes;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Data.Auditing;

namespace MelveTor.Web.DataSets
{
    /// <summary>
    /// Base class to help process DataSets as data models for the IsSoft project.  This will process DataContractTable,
    /// on each column value entered in the dataset.  Do not specify the additional parameters in the DataContractTable
    /// if they are not needed.  (e.g. the last 2 string values not needed it could be set to null)
    /// 
    /// tableName = string; table containing the column to be validated
    /// columnName = string; column name to validate
    /// constraintType = int; must correspond to an IsModelDataConstraintType value
    /// constraintValue1 = string; value to be used for validation
    /// constraintValue2 = string; optional value to be used for validation
    /// constraintValue3 = string; optional value to be used for validation
    /// constraintValue4 = string; optional value to be used for validation
    /// 
    /// IsModelDataConstraintType.DataLookup - uses constraintValue1 and constraintValue2
    /// constraintValue1 => name of the table to lookup the value
    /// constraintValue2 => name of the column in the lookup table to compare to
    /// constraintValue3 => [optional] additional where clause, just leave empty if not needed
    /// 
    /// IsModelDataConstraintType.StringLength - uses constraintValue1 and constraintValue2
    /// constraintValue1 => minimum length of the string
    /// constraintValue2 => maximum length of the string
    /// </summary>
    public class IsModelDataSetProcessor
    {
        /// <summary>
        /// Name of the side table that holds rule rows inside the DataSet being processed. Its
        /// presence decides whether validation runs at all, and OnGetDataTablesToSave leaves it out
        /// of the save.
        /// </summary>
        private static readonly string dataConstraintTableName = "_DataConstraints_";
        /// <summary>
        /// Name of the single-row table written by AddModelInformationTable. Like the rule table,
        /// it travels with the DataSet but is not saved by OnGetDataTablesToSave.
        /// </summary>
        public static readonly string ModelInfoTableName = "_ModelInformation_";

        private ISCommandHandlerBase _CommandHandler;
        private DataSet _DataSet;
        private LorreviaProvider _P;

        //////////////////////////////////////////////////////////////////////////////////////////
        //  Properties
        //////////////////////////////////////////////////////////////////////////////////////////
        public virtual bool UseAuditing
        {
            // Subclasses override this to return true, which turns on both OnFillAuditRecord and
            // the audit insert inside the save transaction.
            get { return false; }
        }

        public ISCommandHandlerBase CommandHandler
        {
            get { return _CommandHandler; }
        }

        public DataSet DataSet
        {
            get { return _DataSet; }
        }

        public LorreviaProvider P
        {
            get
            {
                // The provider is cached only when connection information exists. Without it, a
                // SQL Server provider is fetched on every call and _P stays null.
                if (_P == null)
                {
                    if (CommandHandler != null && CommandHandler.ConnectionInformation != null)
                    {
                        // The provider matches the connection's database type, and DataLookup uses
                        // it to build its comparison clause.
                        _P = LorreviaProviderFactory.GetProvider(CommandHandler.ConnectionInformation.DBType);
                    }
                    else
                    {
                        return LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
                    }
                }

                return _P;
            }
        }

        /// <summary>
        /// Neither argument is checked here. Process later reads
        /// CommandHandler.ConnectionInformation and CommandHandler.UserInfo, and reads DataSet both
        /// for rules and for saving.
        /// </summary>
        public IsModelDataSetProcessor(ISCommandHandlerBase commandHandler, DataSet dataSet)
        {
            _CommandHandler = commandHandler;
            _DataSet = dataSet;
        }

        public ModelDataSetProcessorResponse Process()
        {
            // The response is created before the try block, so validation rows gathered before an
            // exception are still returned with the error code.
            ModelDataSetProcessorResponse response = new ModelDataSetProcessorResponse();
            try
            {
                this.OnProcessDataConstraints(response);
                // AddError only adds rows to the validation table and leaves Result untouched, so
                // both conditions must be checked; either one stops the save.
                if (!response.Result.Success || response.ValidationErrors > 0)
                {
                    //  error codes passed back to the caller
                    return response;
                }
                else
                {
                    this.OnSavingData(response);
                    return response;
                }
            }
            catch (Exception ex)
            {
                // SetErrorCode merges the error into Result and returns the same response object,
                // so any validation rows already added stay in it.
                return response.SetErrorCode(ex.CreateErrorCode());
            }
        }

        private void OnProcessDataConstraints(ModelDataSetProcessorResponse response)
        {
            // Without the side table no rules exist and every row passes, so Process goes straight
            // on to saving.
            if (!DataSet.Tables.Contains(dataConstraintTableName))
            {
                //  there are no constraints to be applied
                return;
            }

            // One connection is opened for the whole pass and shared by every DataLookup check,
            // rather than reconnecting for each row.
            using (LorreviaConnection connection = new LorreviaConnection(this.CommandHandler.ConnectionInformation))
            {
                connection.Open();

                DataTable constraintTable = DataSet.Tables[dataConstraintTableName];
                foreach (DataRow dataConstraintRow in constraintTable.Rows)
                {
                    string tableName = dataConstraintRow["tableName"].ToType<string>();
                    string columnName = dataConstraintRow["columnName"].ToType<string>();
                    int constraintType = dataConstraintRow["constraintType"].ToType<int>();
                    string constraintValue1 = dataConstraintRow["constraintValue1"].ToType<string>();
                    // GetDataConstraintTable names columns two to four in lowercase as
                    // constraintvalue2 to constraintvalue4, and these reads use the same spelling.
                    // DataTable lookup by column name also falls back to a case-insensitive match.
                    string constraintValue2 = dataConstraintRow["constraintvalue2"].ToType<string>();
                    string constraintValue3 = dataConstraintRow["constraintvalue3"].ToType<string>();
                    string constraintValue4 = dataConstraintRow["constraintvalue4"].ToType<string>();

                    // A rule that names a table or column missing from the DataSet is skipped
                    // silently, not reported.
                    if (DataSet.Tables.Contains(tableName) && DataSet.Tables[tableName].Columns.Contains(columnName))
                    {
                        DataColumn column = DataSet.Tables[tableName].Columns[columnName];
                        foreach (DataRow row in DataSet.Tables[tableName].Rows)
                        {
                            // Deleted rows are skipped because reading the current values of a
                            // deleted DataRow throws, and those rows are not being kept anyway.
                            if (row.RowState == DataRowState.Deleted)
                            {
                                continue;
                            }

                            // Each rule is checked against each row separately. Three failing
                            // rows, or two failing rules on one column, add one validation row per
                            // failure.
                            this.OnProcessDataConstraint(connection, response, row, column, constraintType, constraintValue1, constraintValue2,
                                constraintValue3, constraintValue4);
                        }
                    }
                }
            }
        }

        protected virtual void OnSavingData(ModelDataSetProcessorResponse response)
        {
            //  called before a save is attempted on the internal dataset, validation checks have already been performed at this point
            this.OnBeforeSavingData(response);
            // A subclass can cancel the save from OnBeforeSavingData by setting an error code on
            // the response; in that case no connection is opened.
            if (!response.Result.Success)
            {
                return;
            }

            using (LorreviaConnection connection = new LorreviaConnection(this.CommandHandler.ConnectionInformation))
            {
                connection.Open();

                // The transaction covers the table saves and the audit insert together, so both
                // are committed or neither is.
                IDbTransaction trans = connection.BeginTransaction();
                try
                {
                    AuditRecord auditRec = new AuditRecord();
                    // The user name is read even when auditing is off, so CommandHandler.UserInfo
                    // and its user must be present here.
                    auditRec.UserName = this.CommandHandler.UserInfo.BralanorUser.Username;
                    if (this.UseAuditing)
                    {
                        // The hook runs before the save, so it sees the DataSet's pending changes.
                        this.OnFillAuditRecord(auditRec);
                    }

                    //  save changes to database
                    this.OnSavingDataSet(response, connection, trans);
                    // OnAfterDataSetSaved runs while the transaction is still open. Setting an
                    // error there rolls back the table writes already made.
                    this.OnAfterDataSetSaved(response);
                    if (!response.Result.Success)
                    {
                        trans.Rollback();
                        return;
                    }

                    //  insert audit record
                    if (this.UseAuditing)
                    {
                        // Passing the same connection and transaction ties the audit row to the
                        // commit below.
                        AuditManager.InsertAuditRecord(auditRec, connection, trans);
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    // Any exception from a hook, the save or the audit insert undoes the whole
                    // transaction. It is turned into an error code on the response instead of
                    // reaching Process.
                    trans.Rollback();
                    response.SetErrorCode(ex.CreateErrorCode());
                }
            }
        }

        /// <summary>
        /// Override this to save in another way. The default passes the chosen table names to
        /// DataSetTools inside the given transaction.
        /// </summary>
        protected virtual void OnSavingDataSet(ModelDataSetProcessorResponse response, LorreviaConnection connection, IDbTransaction transaction)
        {
            //  save all the tables within the DataSet
            List<string> dataTableNames = this.OnGetDataTablesToSave();
            DataSetTools.SaveDataSetToDatabase(connection, transaction, this.DataSet, dataTableNames);
        }

        /// <summary>
        /// Empty hook, called inside the transaction after the tables are written. An error set
        /// here causes a rollback.
        /// </summary>
        protected virtual void OnAfterDataSetSaved(ModelDataSetProcessorResponse response)
        {
        }

        /// <summary>
        /// Empty hook, called before any connection is opened. An error set here skips the save.
        /// </summary>
        protected virtual void OnBeforeSavingData(ModelDataSetProcessorResponse response)
        {
        }

        /// <summary>
        /// The list follows the DataSet's table order. For example, tables Orders,
        /// _DataConstraints_ and Lines give the list Orders, Lines.
        /// </summary>
        protected virtual List<string> OnGetDataTablesToSave()
        {
            List<string> allTablesToSave = new List<string>();
            foreach (DataTable dataTable in this.DataSet.Tables)
            {
                // Equals here is ordinal and case-sensitive, so only the exact metadata table
                // names are skipped.
                if (dataTable.TableName.Equals(dataConstraintTableName) || dataTable.TableName.Equals(ModelInfoTableName))
                {
                    continue;
                }

                allTablesToSave.Add(dataTable.TableName);
            }
            return allTablesToSave;
        }

        /// <summary>
        /// Empty hook, called only when UseAuditing is true and before the tables are saved. The
        /// user name is already set on the record.
        /// </summary>
        protected virtual void OnFillAuditRecord(AuditRecord auditRecord)
        {
        }

        protected virtual void OnProcessDataConstraint(LorreviaConnection connection, ModelDataSetProcessorResponse response, DataRow row, DataColumn column,
            int constraintType, string constraintValue1, string constraintValue2, string constraintValue3, string constraintValue4)
        {
            // Types outside the range from 0 to LastItem minus one are ignored without an error,
            // so a bad constraintType in the side table makes that rule pass.
            if (constraintType < 0 || constraintType >= (int)IsModelDataConstraintType.LastItem)
            {
                //  unknown constraint type
                return;
            }

            IsModelDataConstraintType constraint = (IsModelDataConstraintType)constraintType;
            // dataValue and row[column] read the same current value; both forms are used below.
            object dataValue = row[column];

            switch (constraint)
            {
                case IsModelDataConstraintType.DataLookup:
                    string lookupTable = constraintValue1;
                    string lookupColumn = constraintValue2;
                    string additionalWhereClause = constraintValue3;

                    // For example, a constraintValue3 of active = 1 becomes AND (active = 1). When
                    // it is empty or null it is left as is, and concatenating null adds nothing.
                    if (!string.IsNullOrEmpty(additionalWhereClause))
                    {
                        additionalWhereClause = " AND (" + additionalWhereClause + ")";
                    }

                    // Empty values are never looked up, so DataLookup on its own accepts blanks;
                    // pair it with NotEmpty to require a value.
                    if (!string.IsNullOrEmpty(row[column].ToType<string>()))
                    {
                        // The clause compares lookupColumn with the row value in the provider's
                        // syntax, with no transaction. The value passes when at least one lookup
                        // row matches.
                        int recordCount = DataTools.GetRecordCount(connection, null, lookupTable,
                            this.P.DelimitEqual(lookupTable, lookupColumn, row[column]) + additionalWhereClause);
                        if (recordCount == 0)
                        {
                            //  add validation error
                            response.AddError(column, "The value '" + StringTools.GetString(row[column]) + "' is not a valid.");
                        }
                    }
                    break;
                case IsModelDataConstraintType.StringLength:
                    // Both bounds are inclusive. With 3 and 10, a value of length 2 fails, while
                    // lengths 3 and 10 pass.
                    int minLength = constraintValue1.ToType<int>();
                    int maxLength = constraintValue2.ToType<int>();

                    int stringLength = dataValue.ToType<string>().Length;
                    if (stringLength < minLength || stringLength > maxLength)
                    {
                        response.AddError(column, string.Format("The text entered must be between {0} and {1} characters long", minLength, maxLength));
                    }
                    break;
                case IsModelDataConstraintType.Range:
                    DateTime defMinimumValueDate;
                    DateTime defMaximumValueDate;
                    bool inRange = true;

                    // Each branch compares using the column's declared type. A type not listed
                    // here leaves inRange true, so the rule passes.
                    if (column.DataType == typeof(DateTime))
                    {
                        // Missing or unparseable bounds fall back to the SQL Server datetime range
                        // instead of failing the rule.
                        defMinimumValueDate = SqlDateTime.MinValue.Value;
                        defMaximumValueDate = SqlDateTime.MaxValue.Value;

                        if (!constraintValue1.IsNullOrEmpty())
                        {
                            DateTime newVal;
                            // DateTime.TryParse uses the current culture, so the bound strings
                            // must be in a format that culture reads.
                            if (DateTime.TryParse(constraintValue1, out newVal))
                            {
                                defMinimumValueDate = newVal;
                            }
                        }

                        if (!constraintValue2.IsNullOrEmpty())
                        {
                            DateTime newVal;
                            if (DateTime.TryParse(constraintValue2, out newVal))
                            {
                                defMaximumValueDate = newVal;
                            }
                        }

                        //  perform check
                        inRange = RangeTools.InRange<DateTime>(row[column].ToType<DateTime>(), defMinimumValueDate, defMaximumValueDate);
                    }
                    else if (column.DataType == typeof(DateTime?))
                    {
                        // Uses the same defaults and parsing as the DateTime branch, but holds the
                        // bounds as nullable values.
                        defMinimumValueDate = SqlDateTime.MinValue.Value;
                        defMaximumValueDate = SqlDateTime.MaxValue.Value;

                        DateTime? defMinimumValueNullDate = new DateTime?(defMinimumValueDate);
                        DateTime? defMaximumValueNullDate = new DateTime?(defMaximumValueDate);

                        if (!constraintValue1.IsNullOrEmpty())
                        {
                            DateTime newVal;
                            if (DateTime.TryParse(constraintValue1, out newVal))
                            {
                                defMinimumValueNullDate = new DateTime?(newVal);
                            }
                        }

                        if (!constraintValue2.IsNullOrEmpty())
                        {
                            DateTime newVal;
                            if (DateTime.TryParse(constraintValue2, out newVal))
                            {
                                defMaximumValueNullDate = new DateTime?(newVal);
                            }
                        }

                        //  perform check
                        inRange = RangeTools.InRange<DateTime?>(row[column].ToType<DateTime?>(), defMinimumValueNullDate, defMaximumValueNullDate);
                    }
                    else if (column.DataType == typeof(string))
                    {
                        // The bound strings are passed unchanged, with no default when one is
                        // empty; ordering is whatever RangeTools applies to strings.
                        inRange = RangeTools.InRange<string>(row[column].ToType<string>(), constraintValue1, constraintValue2);
                    }
                    else if (column.DataType == typeof(Int16))
                    {
                        // Numeric bounds are converted from their stored strings with ToType to
                        // the column's own type before comparing.
                        inRange = RangeTools.InRange<Int16>(row[column].ToType<Int16>(), constraintValue1.ToType<Int16>(), constraintValue2.ToType<Int16>());
                    }
                    else if (column.DataType == typeof(Int32))
                    {
                        inRange = RangeTools.InRange<Int32>(row[column].ToType<Int32>(), constraintValue1.ToType<Int32>(), constraintValue2.ToType<Int32>());
                    }
                    else if (column.DataType == typeof(Double))
                    {
                        inRange = RangeTools.InRange<Double>(row[column].ToType<Double>(), constraintValue1.ToType<Double>(), constraintValue2.ToType<Double>());
                    }
                    else if (column.DataType == typeof(Int64))
                    {
                        inRange = RangeTools.InRange<Int64>(row[column].ToType<Int64>(), constraintValue1.ToType<Int64>(), constraintValue2.ToType<Int64>());
                    }
                    else if (column.DataType == typeof(Decimal))
                    {
                        inRange = RangeTools.InRange<Decimal>(row[column].ToType<Decimal>(), constraintValue1.ToType<Decimal>(), constraintValue2.ToType<Decimal>());
                    }

                    if (!inRange)
                    {
                        // The message quotes the raw bound strings, which may be empty even when a
                        // date default was used for the check.
                        response.AddError(column, string.Format("Field must be between '{0}' and '{1}'.", constraintValue1, constraintValue2));
                    }
                    break;
                case IsModelDataConstraintType.NotEmpty:
                    // Whitespace-only text counts as empty: three spaces trim to length 0 and
                    // fail.
                    if (dataValue.ToType<string>().IsNullOrEmpty() ||
                        dataValue.ToType<string>().Trim().Length <= 0)
                    {
                        response.AddError(column, "Field is empty, this field must have a value.");
                    }
                    break;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        //  Static tools
        //////////////////////////////////////////////////////////////////////////////////////////
        public static void AddModelInformationTable(DataSet dataSet, Type modelType)
        {
            // Same as the full overload, but with no extra columns.
            AddModelInformationTable(dataSet, modelType, null);
        }

        public static void AddModelInformationTable(DataSet dataSet, Type modelType, Dictionary<string, object> dictColumnNameAndValues)
        {
            DataTable modelInfoTable = null;
            // The schema is built only when the table is first created. Later calls reuse its
            // columns and only overwrite values.
            if (!dataSet.Tables.Contains(ModelInfoTableName))
            {
                modelInfoTable = dataSet.Tables.Add(ModelInfoTableName);
                modelInfoTable.Columns.Add("modelName", typeof(string));

                if (dictColumnNameAndValues != null)
                {
                    foreach (KeyValuePair<string, object> item in dictColumnNameAndValues)
                    {
                        //  create new column data type based on value type
                        if (item.Value is string)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(string));
                        }
                        else if (item.Value is Int16)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(Int16));
                        }
                        else if (item.Value is Int32)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(Int32));
                        }
                        else if (item.Value is Int64)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(Int64));
                        }
                        else if (item.Value is Decimal)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(Decimal));
                        }
                        else if (item.Value is Double)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(Double));
                        }
                        else if (item.Value is bool)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(bool));
                        }
                        else if (item.Value is DateTime)
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(DateTime));
                        }
                        else
                        {
                            modelInfoTable.Columns.Add(item.Key, typeof(string));
                        }
                    }
                }
            }
            else
            {
                modelInfoTable = dataSet.Tables[ModelInfoTableName];
            }

            // The table keeps one row: it is added if missing, and row 0 is overwritten on every
            // call.
            if (modelInfoTable.Rows.Count == 0)
            {
                modelInfoTable.Rows.Add(modelInfoTable.NewRow());
            }

            DataRow infoRow = modelInfoTable.Rows[0];
            // Only the short type name is stored, without its namespace.
            infoRow["modelName"] = modelType.Name;
            if (dictColumnNameAndValues != null)
            {
                foreach (KeyValuePair<string, object> item in dictColumnNameAndValues)
                {
                    // A non-string value headed for a string column, such as a Guid, is converted
                    // with StringTools.GetString. Any other value is assigned directly to the
                    // column.
                    if (infoRow.Table.Columns[item.Key].DataType == typeof(string) &&
                        !(item.Value is string))
                    {
                        infoRow[item.Key] = StringTools.GetString(item.Value);
                    }
                    else
                    {
                        infoRow[item.Key] = item.Value;
                    }
                }
            }
        }

        /// <summary>
        /// resultField is the column in lookupTable compared with the row value, and
        /// additionalWhereClause may be left empty.
        /// </summary>
        public static void AddDataLookupConstraint(DataSet dataSet, string tableName, string columnName, string lookupTable, string resultField, string additionalWhereClause)
        {
            DataRow dataConstraintRow = IsModelDataSetProcessor.AddConstraintRow(dataSet, tableName, columnName, IsModelDataConstraintType.DataLookup);
            dataConstraintRow["constraintValue1"] = lookupTable;
            dataConstraintRow["constraintValue2"] = resultField;
            dataConstraintRow["constraintValue3"] = additionalWhereClause;
        }

        public static void AddStringLengthConstraint(DataSet dataSet, string tableName, string columnName, int minimumLength, int maximumLength)
        {
            DataRow dataConstraintRow = IsModelDataSetProcessor.AddConstraintRow(dataSet, tableName, columnName, IsModelDataConstraintType.StringLength);
            // Lengths are stored as text and read back with ToType<int> when the rule is checked.
            dataConstraintRow["constraintValue1"] = minimumLength.ToString();
            dataConstraintRow["constraintValue2"] = maximumLength.ToString();
        }

        public static void AddRangeConstraint(DataSet dataSet, string tableName, string columnName, string minimumValue, string maximumValue)
        {
            // Bounds stay as text and are converted to the column's type only when the rule is
            // checked.
            DataRow dataConstraintRow = IsModelDataSetProcessor.AddConstraintRow(dataSet, tableName, columnName, IsModelDataConstraintType.Range);
            dataConstraintRow["constraintValue1"] = minimumValue;
            dataConstraintRow["constraintValue2"] = maximumValue;
        }

        public static void AddNotEmptyConstraint(DataSet dataSet, string tableName, string columnName)
        {
            // NotEmpty uses no rule values, so only the table, column and type are written.
            DataRow dataConstraintRow = IsModelDataSetProcessor.AddConstraintRow(dataSet, tableName, columnName, IsModelDataConstraintType.NotEmpty);
        }

        /// <summary>
        /// Each call appends a new rule, even for a repeated table, column and type, and each one
        /// is checked on its own.
        /// </summary>
        private static DataRow AddConstraintRow(DataSet dataSet, string tableName, string columnName, IsModelDataConstraintType constraintType)
        {
            DataTable constraintTable = IsModelDataSetProcessor.GetDataConstraintTable(dataSet);
            DataRow newDataConstraintRow = constraintTable.NewRow();
            constraintTable.Rows.Add(newDataConstraintRow);
            newDataConstraintRow["tableName"] = tableName;
            newDataConstraintRow["columnName"] = columnName;
            newDataConstraintRow["constraintType"] = (int)constraintType;
            return newDataConstraintRow;
        }

        /// <summary>
        /// Creates the side table on first use, with the column names that OnProcessDataConstraints
        /// reads back.
        /// </summary>
        private static DataTable GetDataConstraintTable(DataSet dataSet)
        {
            DataTable constraintTable = null;
            if (!dataSet.Tables.Contains(dataConstraintTableName))
            {
                constraintTable = dataSet.Tables.Add(dataConstraintTableName);
                constraintTable.Columns.Add("tableName", typeof(string));           //  0
                constraintTable.Columns.Add("columnName", typeof(string));          //  1
                constraintTable.Columns.Add("constraintType", typeof(int));         //  2
                constraintTable.Columns.Add("constraintValue1", typeof(string));    //  3
                constraintTable.Columns.Add("constraintvalue2", typeof(string));    //  4
                constraintTable.Columns.Add("constraintvalue3", typeof(string));    //  5
                constraintTable.Columns.Add("constraintvalue4", typeof(string));    //  6
            }
            else
            {
                constraintTable = dataSet.Tables[dataConstraintTableName];
            }
            return constraintTable;
        }
    }

    /// <summary>
    /// Response structure category for a IsModelDataSetProcessor
    /// </summary>
    public class ModelDataSetProcessorResponse
    {
        /// <summary>
        /// This is the ValidationErrors table inside ResponseSet, so callers reading ResponseSet
        /// see every row that AddError added.
        /// </summary>
        private DataTable validationTable;

        public ErrorCode Result { get; private set; }
        public DataSet ResponseSet { get; private set; }
        /// <summary>
        /// Counts the rows in the validation table; Process treats any value above zero as a failed
        /// validation.
        /// </summary>
        public int ValidationErrors
        {
            get
            {
                if (validationTable == null)
                {
                    return 0;
                }
                return validationTable.Rows.Count;
            }
        }

        public ModelDataSetProcessorResponse()
        {
            // Result starts as a fresh ErrorCode, and later errors are combined into it rather
            // than replacing it.
            this.Result = new ErrorCode();
            this.ResponseSet = new DataSet();
            this.validationTable = this.ResponseSet.Tables.Add("ValidationErrors");
            this.validationTable.Columns.Add("tableName", typeof(string));
            this.validationTable.Columns.Add("columnName", typeof(string));
            this.validationTable.Columns.Add("message", typeof(string));
        }

        public ModelDataSetProcessorResponse SetErrorCode(ErrorCode error)
        {
            // Combining keeps errors recorded earlier, so the response can collect an error from
            // saving on top of earlier ones.
            this.Result.CombineErrorCode(error);
            return this;
        }

        public void AddError(DataColumn column, string message)
        {
            // Uses the column's owning table name, so the error points back to the table that was
            // validated.
            this.AddError(column.Table.TableName, column.ColumnName, message);
        }

        public void AddError(string tableName, string columnName, string message)
        {
            // Values are added in column order: table name, column name, then message.
            this.validationTable.Rows.Add(tableName, columnName, message);
        }
    }
}
