/*
 * Wraps a TableInformation and a TableCache to give a grid view what it needs per table: the SQL
 * that counts a row's position, select templates, block start and end lookups, mark updates, row
 * colors, filter parsing and column show/hide state. Most query text comes from the TableCache
 * built in the constructor from the same TableInformation, and that cache also stores the
 * WhereClause and non-pagable flag exposed here. Other methods build SQL directly through a
 * LorreviaProvider chosen from ConnectionInformation.DBType and run it on a LorreviaConnection.
 * Subclasses supply ConnectionInformation and override the search methods, which return null or an
 * empty result here. Events let a host adjust cell values, row colors and filter output after the
 * default handling.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Text;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.TableViewInformation
{
    /// <summary>
    /// Derived classes must provide ConnectionInformation; every method that opens a connection or
    /// picks a provider reads it for the database type.
    /// </summary>
    public abstract class TableViewInformationBaseObject
    {
        /// <summary>
        /// Raised at the end of SetCustomRowColor with the colors passed by reference, so a handler
        /// sees and can replace the inactive-row colors chosen just before it.
        /// </summary>
        public event CustomRowColorEvent OnCustomRowColor;
        /// <summary>
        /// Invoked per cell by SetCellDataValue; HasSetCellDataValueHandler lets callers skip that
        /// call when nothing is attached.
        /// </summary>
        public event SetCellDataValueEvent OnSetCellDataValue;
        /// <summary>
        /// Raised by ParseRowFilterString only when the date checks did not already return early,
        /// and receives the output by reference.
        /// </summary>
        public event ParseRowFilterStringEvent OnParseRowFilterString;
        /// <summary>
        /// Declared as a plain public delegate field, not an event, so outside code can assign or
        /// invoke it directly.
        /// </summary>
        public EditRecordRequest EditRecordRequested;
        /// <summary>
        /// Raised at the start of GetIndexList, before IndexColumns is read, so a handler can
        /// change the columns that the returned list is built from.
        /// </summary>
        public event EventHandler IndexListRequested;
        /// <summary>
        /// Holds caller-supplied search state as an untyped object; the setter ignores assigning
        /// the same reference.
        /// </summary>
        private object _SearchDialogData = null;
        public object SearchDialogData
        {
            get { return _SearchDialogData; }
            set
            {
                if (_SearchDialogData == value)
                {
                    return;
                }
                _SearchDialogData = value;
            }
        }
        string _WebSearchValue = null;
        public string WebSearchValue
        {
            get { return _WebSearchValue; }
            set
            {
                if (_WebSearchValue == value)
                {
                    return;
                }
                _WebSearchValue = value;
            }
        }
        /// <summary>
        /// Protected so derived classes can fill the set directly; the public setter skips
        /// assignment when the same reference is given.
        /// </summary>
        protected DataSet _DataSet;
        public DataSet DataSet 
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet == value)
                {
                    return;
                }
                _DataSet = value;
            }
        }
        /// <summary>
        /// The same TableInformation instance is handed to the TableCache in the constructor, so
        /// column settings changed here are seen by both.
        /// </summary>
        protected TableInformation _TableInformation = null;
        public TableInformation TableInformation { get { return _TableInformation; } }
        /// <summary>
        /// These pass-through properties read _TableInformation on each call and have no fallback
        /// of their own.
        /// </summary>
        public string TableName { get { return _TableInformation.TableName; } }
        public string MarkedFieldName { get { return _TableInformation.MarkedFieldName; } }
        public string InactiveFieldName { get { return _TableInformation.InactiveFieldName; } }
        public string InactiveTableName { get { return _TableInformation.InactiveTableName; } }
        /// <summary>
        /// The setter writes through to the shared TableInformation, so the new label is visible
        /// wherever that object is used.
        /// </summary>
        public string InactiveFieldLabel 
        {
            get { return _TableInformation.InactiveFieldLabel; }
            set { _TableInformation.InactiveFieldLabel = value; }
        }
        public string UniqueKeyName { get { return _TableInformation.KeyField; } }
        public Type UniqueKeyType { get { return _TableInformation.KeyType; } }
        /// <summary>
        /// Stored on the TableCache, not in this class; the private setter is only called from the
        /// constructor.
        /// </summary>
        public bool UsingNonPagableDatabase
        {
            get { return _TableCache.UsingNonPagableDatabase; }
            private set
            {
                if (_TableCache.UsingNonPagableDatabase == value)
                {
                    return;
                }
                _TableCache.UsingNonPagableDatabase = value;
            }
        }

        bool _AutoUpdateConnectionInformation = true;
        /// <summary>
        /// With the error flag set to true, any code that reads or writes this property fails to
        /// compile.
        /// </summary>
        [Obsolete("Don't use this anymore", true)]
        public bool AutoUpdateConnectionInformation
        {
            get { return _AutoUpdateConnectionInformation; }
            set
            {
                if (_AutoUpdateConnectionInformation == value)
                {
                    return;
                }
                _AutoUpdateConnectionInformation = value;
            }
        }
        private GetConnectionInformationDelegate _ConnectionInformationDelegate = null;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate ConnectionInformationDelegate
        {
            get { return _ConnectionInformationDelegate; }
            // A null assignment is ignored, so once a delegate has been set it cannot be cleared
            // through this property.
            set 
            {
                if (_ConnectionInformationDelegate == value)
                {
                    return;
                }
                if (value == null)
                {
                    return;
                }
                _ConnectionInformationDelegate = value; 
            }
        }
        public abstract DatabaseConnectionInformation ConnectionInformation
        {
            get;
        }
        /// <summary>
        /// The value lives on the TableCache; GetDefaultPositionCommand below reads
        /// WhereClause.Length, and a non-empty value is ANDed onto its count queries.
        /// </summary>
        public string WhereClause 
        {
            get { return _TableCache.WhereClause; } 
            set 
            {
                if (_TableCache.WhereClause == value)
                {
                    return;
                }
                _TableCache.WhereClause = value;
                // Assigning null stores string.Empty instead, so readers of the cached clause can
                // test its length.
                if (_TableCache.WhereClause == null)
                {
                    _TableCache.WhereClause = string.Empty;
                }
            }
        }
        TableCache _TableCache = null;
        public TableCache TableCache { get { return _TableCache; } }
        /// <summary>
        /// Defaults to a pagable database.
        /// </summary>
        public TableViewInformationBaseObject(TableInformation tableInformation)
            : this(tableInformation, false)
        {
        }
        public TableViewInformationBaseObject(TableInformation tableInformation, bool usingNonPagableDatabase)
        {
            // The cache must exist before the UsingNonPagableDatabase assignment below, because
            // that property reads and writes _TableCache.
            _TableCache = new TableCache(tableInformation, usingNonPagableDatabase);
            _TableInformation = tableInformation;
            UsingNonPagableDatabase = usingNonPagableDatabase;
        }
        /// <summary>
        /// Calls SaveShowState on every index column; RestoreShowFieldState calls the matching
        /// RestoreShowState, so changes made between the two calls, for example by
        /// ToggleAllShowFields, can be rolled back.
        /// </summary>
        public void SaveShowFieldState()
        {
            foreach (string key in TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation info = TableInformation.IndexColumns[key];
                info.SaveShowState();
            }
        }
        public void RestoreShowFieldState()
        {
            foreach (string key in TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation info = TableInformation.IndexColumns[key];
                info.RestoreShowState();
            }
        }
        /// <summary>
        /// Sets ShowField on every index column to the same value, which also changes what
        /// GetIndexList and GetSortedIndexList return, since both skip hidden fields.
        /// </summary>
        public void ToggleAllShowFields(bool bShow)
        {
            foreach (string key in TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation info = TableInformation.IndexColumns[key];
                info.ShowField = bShow;
            }
        }
        /// <summary>
        /// A field name that is not an index column is ignored silently.
        /// </summary>
        public void ToggleFieldShowState(string fieldName, bool bShow)
        {
            if (TableInformation.IndexColumns.ContainsKey(fieldName))
            {
                TableInformation.IndexColumns[fieldName].ShowField = bShow;
            }
        }
        /// <summary>
        /// Turns a user-typed filter value into the string used for a row filter, writing it to
        /// output. Only DateTime columns get the built-in checks, and each of their early returns
        /// leaves output empty without raising OnParseRowFilterString. For other column types,
        /// output is left as passed and only the event runs.
        /// </summary>
        public virtual void ParseRowFilterString(string columnName, string input, ref string output)
        {
            if (TableInformation.IndexColumns[columnName].DataType == typeof(DateTime))
            {
                // Dates of 8 or 10 characters are parsed. Any other length is accepted only when
                // the column has a SearchMask of exactly the input's length, and in that case
                // output is not rewritten here.
                if (input.Length == 10 || input.Length == 8)
                {
                    // An 8-character input whose character at index 6 is '2' is rejected before
                    // any parse is tried.
                    if (input.Length == 8 && input[6] == '2')
                    {
                        output = string.Empty;
                        return;
                    }
                    DateTime parseDate = new DateTime();
                    if (!DateTime.TryParse(input, out parseDate))
                    {
                        output = string.Empty;
                        return;
                    }
                    // Under a US culture, "12/31/99" parses and is rewritten as "12/31/1999"; the
                    // '/' in the format is .NET's culture date separator.
                    output = parseDate.ToString("MM/dd/yyyy");
                }
                else
                {
                    //if the date is not 8 or 10 characters, something is wrong
                    if (TableInformation.IndexColumns[columnName].SearchMask.IsNullOrWhiteSpace() || input.Length != TableInformation.IndexColumns[columnName].SearchMask.Length)
                    {
                        output = string.Empty;
                        return;
                    }
                }
            }
            if (OnParseRowFilterString != null)
            {
                OnParseRowFilterString(this, columnName, input, ref output);
            }
        }
        /// <summary>
        /// Forwards with forceExactMatch false.
        /// </summary>
        public virtual SearchResultsReturnType SearchRecordsRequest(string searchColumnName, object value)
        {
            return SearchRecordsRequest(searchColumnName, value, false);
        }
        /// <summary>
        /// The base search methods return null, so callers must expect null unless a subclass
        /// overrides them.
        /// </summary>
        public virtual SearchResultsReturnType SearchRecordsRequest(string searchColumnName, object value, bool forceExactMatch)
        {
            return null;
        }
        public virtual SearchResultsReturnType MultiColumnSearchRecordsRequest(string searchColumnName, object[] values, bool[] forceExactMatch)
        {
            return null;
        }
        public virtual SearchResultsReturnType CustomWhereDelegateSearchRecordsRequest(string searchColumnName, string customWhereClause)
        {
            return null;
        }
        /// <summary>
        /// Builds a position count query for a filter value, turning a partly typed masked string
        /// into a prefix match. With mask "00000" and value "12", the mask is not full, so the
        /// value becomes "12%" and is passed to GetSqlCountCommandForRecordPosition with no unique
        /// key. If that exact text appears in the resulting command, a NOT LIKE clause on the sort
        /// column is inserted after it, which keeps rows that start with the typed prefix from
        /// being counted.
        /// </summary>
        public virtual string GetRowIndexWithFilterString(string sortColumnName, object filterValue, string filterMask)
        {
            // ToString is taken from the original value, before any wildcard is added, and is what
            // the mask checks below test.
            string searchValue = filterValue.ToString();
            MaskedTextProvider maskedTextProvider = null;
            if (!string.IsNullOrEmpty(filterMask))
            {
                maskedTextProvider = new MaskedTextProvider(filterMask);
            }

            if (maskedTextProvider != null)
            {
                maskedTextProvider.SkipLiterals = true;
                // SkipLiterals is set first, so literal mask characters in the input are skipped
                // rather than compared. A value that does not fit the mask is replaced with an
                // empty string, which leaves the mask not full, so a wildcard is still appended
                // below.
                if (!maskedTextProvider.VerifyString(searchValue))
                {
                    searchValue = string.Empty;
                }
                maskedTextProvider.Set(searchValue);
            }

            string leftSideOfSearchString = string.Empty;
            bool isLeftSideExactMatch = false;
            // The wildcard is added only for string values with a mask that is not full. With no
            // mask, or with a complete mask, the value is used as typed and the command is
            // returned unchanged.
            if (filterValue != null && filterValue.GetType() == typeof(string) && maskedTextProvider != null && !maskedTextProvider.MaskFull)
            {
                filterValue = filterValue.ToString() + "%";
                leftSideOfSearchString = filterValue.ToString();
                isLeftSideExactMatch = true;
            }

            string commandString = GetSqlCountCommandForRecordPosition(sortColumnName, filterValue, null);
            // The command is returned as is when no wildcard was added, when it is empty, or when
            // the wildcard text cannot be found in it.
            if (!isLeftSideExactMatch || string.IsNullOrEmpty(commandString) || !commandString.Contains(leftSideOfSearchString))
            {
                return commandString;
            }
            //this is here for columns that get too large for the SQL Where clause
            //we add a left side exact match 
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_TableInformation.ConnectionInformation.DBType);
            string sortColumnNameString = TableInformation.GetSortColumnString(provider, sortColumnName);
            // The clause is " AND (<sort column> NOT LIKE <value%>) ", with the column written by
            // TableInformation.GetSortColumnString and the value delimited by the provider.
            string leftSideClause = string.Format(" AND ({0} NOT LIKE {1}) ", sortColumnNameString, provider.DelimitValue(leftSideOfSearchString));
            // The insertion point is one character past the end of the first occurrence of the
            // wildcard value, so the clause lands after whatever single character follows that
            // value in the command text.
            commandString = commandString.Insert(commandString.IndexOf(leftSideOfSearchString) + leftSideOfSearchString.Length + 1, leftSideClause);

            return commandString;
        }
        public virtual bool IsSortColumnAscending(string sortColumn)
        {
            return TableCache.IsSortColumnAscending(sortColumn);
        }
        public virtual bool IsColumnCaseSensitive(string sortColumn)
        {
            return TableCache.IsColumnCaseSensitive(sortColumn);
        }
        /// <summary>
        /// Maps display name to lower-cased database column name for index columns that allow index
        /// selection and are shown. The list compares keys case-insensitively under the current
        /// culture, so when two fields share a display name such as "Name" and "name", only the
        /// first one enumerated is kept.
        /// </summary>
        public virtual SortedList<string, string> GetSortedIndexList()
        {
            SortedList<string, string> sortColumns = new SortedList<string, string>(StringComparer.CurrentCultureIgnoreCase);
            foreach (string key in _TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation info = _TableInformation.IndexColumns[key];
                if (!info.AllowIndexSelect)
                {
                    continue;
                }
                if (!info.ShowField)
                {
                    continue;
                }
                if (sortColumns.ContainsKey(info.DisplayName))
                {
                    continue;
                }
                sortColumns.Add(info.DisplayName, info.DataBaseColumnName.ToLower());
            }
            return sortColumns;
        }
        /// <summary>
        /// Builds the same list as GetSortedIndexList, but first raises IndexListRequested.
        /// </summary>
        public virtual SortedList<string, string> GetIndexList()
        {
            if (IndexListRequested != null)
            {
                IndexListRequested(this, new EventArgs());
            }
            SortedList<string, string> sortColumns = new SortedList<string, string>(StringComparer.CurrentCultureIgnoreCase);
            foreach (string key in _TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation info = _TableInformation.IndexColumns[key];
                if (!info.AllowIndexSelect)
                {
                    continue;
                }
                if (!info.ShowField)
                {
                    continue;
                }
                if (sortColumns.ContainsKey(info.DisplayName))
                {
                    continue;
                }
                sortColumns.Add(info.DisplayName, info.DataBaseColumnName.ToLower());
            }
            return sortColumns;
        }
        public virtual string GetSqlSelectRecordsCommandTemplate(string sortColumnName)
        {
            return TableCache.GetSqlSelectRecordsCommandTemplate(sortColumnName, false);
        }
        public virtual string GetSqlSelectRecordsCommandTemplate(string sortColumnName, bool selectAll)
        {
            return TableCache.GetSqlSelectRecordsCommandTemplate(sortColumnName, selectAll);
        }
        /// <summary>
        /// Reads the row's values and delegates to TableCache.GetDefaultPositionCommand. It returns
        /// an empty string when the row's table has no column named sortColumnName.
        /// </summary>
        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, DataRow selectedDataRow)
        {
            if (!selectedDataRow.Table.Columns.Contains(sortColumnName))
            {
                return string.Empty;
            }
            string alternateColumnName = sortColumnName;
            object sortColumnValue = null;
            // When the index column has an alternate sort column, its value is preferred. For
            // example, sorting by "Name" with alternate "NameSort" uses row["NameSort"] if the row
            // carries that column, and falls back to row["Name"] otherwise.
            if (_TableInformation.IndexColumns.ContainsKey(sortColumnName) && _TableInformation.IndexColumns[sortColumnName].UseAlternateSortColumn)
            {
                alternateColumnName = _TableInformation.IndexColumns[sortColumnName].AlternateSortColumnName;
            }

            if (selectedDataRow.Table.Columns.Contains(alternateColumnName))
            {
                sortColumnValue = selectedDataRow[alternateColumnName];
            }
            else
            {
                sortColumnValue = selectedDataRow[sortColumnName];
            }

            // The unique key value always comes from the row, so the count can break ties between
            // rows with equal sort values.
            return TableCache.GetDefaultPositionCommand(sortColumnName, sortColumnValue, selectedDataRow[UniqueKeyName]);
        }
        /// <summary>
        /// These overloads go straight to the TableCache; the two-argument form passes a null key,
        /// so no key tie-break is used.
        /// </summary>
        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, object sortColumnValue, object uniqueKey)
        {
            return TableCache.GetDefaultPositionCommand(sortColumnName, sortColumnValue, uniqueKey);
        }
        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, object sortColumnValue)
        {
            return TableCache.GetDefaultPositionCommand(sortColumnName, sortColumnValue, null);
        }
        public virtual string GetSqlWhereClauseForBlock(TableViewBlock block)
        {
            return TableCache.GetSqlWhereClauseForBlock(block);
        }
        public virtual string GetSqlCountCommand()
        {
            return TableCache.GetSqlCountCommand();
        }
        /// <summary>
        /// Lets a caller skip the per-cell SetCellDataValue call for every cell when no handler is
        /// attached.
        /// </summary>
        public bool HasSetCellDataValueHandler()
        {
            return OnSetCellDataValue != null;
        }
        public virtual void SetCellDataValue(string columnName, ref object cellData, DataRow currentDataRow)
        {
            if (OnSetCellDataValue != null)
            { 
                OnSetCellDataValue(columnName, ref cellData, currentDataRow); 
            }
        }
        /// <summary>
        /// Inactive rows get a LightGreen background and White text. This happens only when
        /// InactiveFieldName is set, is an index column and is present in the row's table, and when
        /// its value converts to true. The event runs afterward and can override either color.
        /// </summary>
        public virtual void SetCustomRowColor(ref Color rowForeColor, ref Color rowBackColor, DataRow currentDataRow, bool isMarked, bool isInBlock)
        {
            if (!string.IsNullOrEmpty(TableInformation.InactiveFieldName))
            {
                if (TableInformation.IndexColumns.ContainsKey(TableInformation.InactiveFieldName))
                {
                    if (currentDataRow.Table.Columns.Contains(TableInformation.InactiveFieldName))
                    {
                        if (DataTools.ToType<bool>(currentDataRow[TableInformation.InactiveFieldName]))
                        {
                            rowBackColor = Color.LightGreen;
                            rowForeColor = Color.White;
                        }
                    }
                }
            }
            if (OnCustomRowColor != null)
            { 
                OnCustomRowColor(this, ref rowForeColor, ref rowBackColor, currentDataRow, isMarked, isInBlock); 
            }
        }
        /// <summary>
        /// Writes newMarkValue into MarkedFieldName for the single row matched by the row's unique
        /// key, using a fresh connection for each call.
        /// </summary>
        public virtual void RecordMarkChangeRequest(DataRow currentDataRow, int newMarkValue)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

            try
            {
                using (LorreviaConnection conn = new LorreviaConnection(ConnectionInformation))
                {
                    conn.Open();
                    using (LorreviaCommand updateCmd = new LorreviaCommand(ConnectionInformation.DBType))
                    {
                        // The WHERE text is built from the key column name and the row's key value
                        // by DataTools.CreateWhereClause, using the connection's provider.
                        string keyField = DataTools.CreateWhereClause(conn.Provider, UniqueKeyName, currentDataRow[UniqueKeyName]);
                        string tableName = TableName;
                        // Views and view base tables get the connection's indexed-view settings
                        // before the update. A view is updated through its underlying table name,
                        // while a base table keeps TableName.
                        if (TableInformation.IsSqlView || TableInformation.IsSqlViewBaseTable)
                        {
                            conn.SetIndexedViewSettings();
                            if(TableInformation.IsSqlView)
                            {
                                tableName = TableInformation.UnderlyingSqlViewTableName;
                            }
                        }

                        SqlUpdateCommandString fieldUpdates = new SqlUpdateCommandString(tableName, keyField, ConnectionInformation.DBType);
                        fieldUpdates.AddField(MarkedFieldName, newMarkValue);
                        updateCmd.CommandText = fieldUpdates.ToString();
                        updateCmd.Connection = conn;
                        updateCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from opening, building or running the update are written to Trace by
                // message only and not rethrown, so the caller receives no failure signal.
                Trace.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Finds the rows that begin and end a quick block between two entered values: the first
        /// row in ascending order at or after the from value, and the last row in descending order
        /// at or before the to value. Each row's unique key and sort value are copied into the
        /// result.
        /// </summary>
        public virtual QuickBlockInformation? GetQuickBlockStartAndEndingValues(string sortColumnName, object enteredValueFrom, object enteredValueTo)
        {
            QuickBlockInformation blockInfo = new QuickBlockInformation();
            // Without connection information, no query is run; the entered values are echoed back
            // and the column name is used as both start and end key.
            if (ConnectionInformation == null)
            {
                blockInfo.StartKey = sortColumnName;
                blockInfo.EndKey = sortColumnName;
                blockInfo.StartValue = enteredValueFrom;
                blockInfo.EndValue = enteredValueTo;
                return blockInfo;
            }
            using (LorreviaConnection conn = new LorreviaConnection(ConnectionInformation))
            {
                conn.Open();
                // Indexed-view settings are applied once to the connection, which both queries
                // below share.
                if (TableInformation.IsSqlView || TableInformation.IsSqlViewBaseTable)
                {
                    conn.SetIndexedViewSettings();
                }
                using (LorreviaCommand cmd = new LorreviaCommand(ConnectionInformation.DBType))
                {
                    cmd.Connection = conn;

                    // Name comparison is case-insensitive through ToLower; when the sort column is
                    // the marked field, the raw values read back are reduced to 1 or 0 below.
                    bool isMarkedSortColumn = false;
                    if (!string.IsNullOrEmpty(MarkedFieldName))
                    {
                        if (sortColumnName.ToLower() == MarkedFieldName.ToLower())
                        {
                            isMarkedSortColumn = true; 
                        }
                    }
                    try
                    {
                        // The from query is SELECT TOP 1 ordered ascending, so the loop runs at
                        // most once; with no match, StartKey and StartValue keep their default
                        // values.
                        cmd.CommandText = GetDefaultQuickBlockFromCommandText(sortColumnName, enteredValueFrom, enteredValueTo);
                        using (IDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                blockInfo.StartKey = rdr[UniqueKeyName];
                                // When an alternate sort column is configured, its value is read
                                // instead of the sort column. The query must select that column
                                // for this read to succeed, and a failed read lands in the catch
                                // below.
                                if (TableInformation.IndexColumns.ContainsKey(sortColumnName) && TableInformation.IndexColumns[sortColumnName].UseAlternateSortColumn)
                                {
                                     blockInfo.StartValue = rdr[TableInformation.IndexColumns[sortColumnName].AlternateSortColumnName];
                                }
                                else
                                {
                                    blockInfo.StartValue = rdr[sortColumnName];
                                }
                                // For bool, short or int values of the marked column, the value
                                // becomes 1 when the current user's MarkingId is set in it
                                // according to MarkTools.IsFieldMarked, and 0 otherwise.
                                if (isMarkedSortColumn && blockInfo.StartValue != null)
                                {
                                    if (blockInfo.StartValue is bool || blockInfo.StartValue is short || blockInfo.StartValue is int)
                                    {
                                        int markIndex = DataTools.ToType<int>(blockInfo.StartValue);
                                        if (MarkTools.IsFieldMarked(markIndex, TableInformation.User.MarkingId))
                                        {
                                            blockInfo.StartValue = 1;
                                        }
                                        else
                                        {
                                            blockInfo.StartValue = 0;
                                        }
                                    }
                                }
                            }
                            // The first reader is closed before the same command and connection
                            // are reused for the second query.
                            rdr.Close();
                        }
                        // The to query is built only after the from query has run. An empty
                        // command text means the column type has no to rule, and the whole call
                        // then returns null.
                        cmd.CommandText = GetDefaultQuickBlockToCommandText(sortColumnName, enteredValueFrom, enteredValueTo);
                        if (string.IsNullOrEmpty(cmd.CommandText))
                        {
                            return null;
                        }
                        using (IDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                blockInfo.EndKey = rdr[UniqueKeyName];
                                if (TableInformation.IndexColumns.ContainsKey(sortColumnName) && TableInformation.IndexColumns[sortColumnName].UseAlternateSortColumn)
                                {
                                    blockInfo.EndValue = rdr[TableInformation.IndexColumns[sortColumnName].AlternateSortColumnName];
                                }
                                else
                                {
                                    blockInfo.EndValue = rdr[sortColumnName];
                                }
                                if (isMarkedSortColumn && blockInfo.EndValue != null)
                                {
                                    if (blockInfo.EndValue is bool || blockInfo.EndValue is short || blockInfo.EndValue is int)
                                    {
                                        int markIndex = DataTools.ToType<int>(blockInfo.EndValue);
                                        if (MarkTools.IsFieldMarked(markIndex, TableInformation.User.MarkingId))
                                        {
                                            blockInfo.EndValue = 1;
                                        }
                                        else
                                        {
                                            blockInfo.EndValue = 0;
                                        }
                                    }
                                }
                            }
                            rdr.Close();
                        }
                    }
                    catch (Exception)
                    {
                        //likely there was no record found
                    }
                }
            }
            // Any exception inside the try, including one from a query that finds nothing, is
            // swallowed, and the partly filled blockInfo is returned.
            return blockInfo;
        }
        /// <summary>
        /// Builds a clause that matches rows whose inactive field is not 1 or is null, using the
        /// InactiveTableName and InactiveFieldName pair. When ConnectionInformation is null, the
        /// Microsoft SQL provider is used.
        /// </summary>
        public virtual string GetInactiveWhereClause()
        {
            DatabaseType type = DatabaseType.Microsoft_SQL;
            if (ConnectionInformation != null)
            {
                type = ConnectionInformation.DBType;
            }
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(type);

            return string.Format(" ({0} OR {1}) ",
                                            provider.DelimitNotEqual(InactiveTableName, InactiveFieldName, 1),
                                            provider.DelimitEqual(InactiveTableName, InactiveFieldName, null));
        }
        /// <summary>
        /// Unlike the other base search overloads, this one returns an empty result object rather
        /// than null.
        /// </summary>
        public virtual SearchResultsReturnType SearchRecordsRequest(string sortColumnName, string searchColumnName)
        {
            return new SearchResultsReturnType();
        }
        /// <summary>
        /// The from and to wrappers differ only in the isFromCommand flag, which sets the
        /// comparison rules and the sort direction in GetDefaultQuickBlockCommandText.
        /// </summary>
        string GetDefaultQuickBlockFromCommandText(string sortColumnName, object fromValue, object toValue)
        {
            return GetDefaultQuickBlockCommandText(sortColumnName, fromValue, toValue, true);
        }
        string GetDefaultQuickBlockToCommandText(string sortColumnName, object fromValue, object toValue)
        {
            return GetDefaultQuickBlockCommandText(sortColumnName, fromValue, toValue, false);
        }
        /// <summary>
        /// Builds "SELECT TOP 1 key[, sort column] FROM ... WHERE (from-part AND to-part) ORDER BY
        /// ..." for one end of a quick block. The from command sorts ascending and the to command
        /// descending, so the single row returned is the nearest one inside the range at that end.
        /// It returns an empty string when the column type has no rule for the to-part.
        /// </summary>
        protected virtual string GetDefaultQuickBlockCommandText(string sortColumnName, object fromValue, object toValue, bool isFromCommand)
        {
            //get whether we want the WHERE class defined with < or >, this would be if isFromCommand, then use >=, if not, then <=
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
            // The original column name and its sort string are kept for the select list and ORDER
            // BY. When an alternate search field is configured, that field's column name and data
            // type are used for the WHERE conditions instead.
            TableFieldInformation info = _TableInformation.IndexColumns[sortColumnName];
            string originalSortColumnName = sortColumnName;
            string originalSortColumnNameString = TableInformation.GetSortColumnString(provider, sortColumnName);
            object originalFromValue = fromValue;
            object originalToValue = toValue;

            if (_TableInformation.IndexColumns[sortColumnName].UseAlternateSearchField)
            {
                info = _TableInformation.IndexColumns[sortColumnName].AlternateSearchField;
                sortColumnName = info.DataBaseColumnName;
            }
            string sortColumnNameString = TableInformation.GetSortColumnString(provider, sortColumnName);
            // A DateTime from value below the provider's MinDate is raised to MinDate, then passed
            // to DataTools.SetMinDateDayValue before it is delimited.
            if (info.DataType == typeof(DateTime) && fromValue != null)
            {
                //if it's too soon of a starting time for date for the database, set it to min
                DateTime fromDate = DataTools.ToType<DateTime>(fromValue);
                if (fromDate < provider.MinDate)
                {
                    fromDate = provider.MinDate;
                }
                DataTools.SetMinDateDayValue(ref fromDate);
                fromValue = fromDate;
            }
            // Most types use >= for the from side; bool columns use equality, so a from value of
            // false matches only false, plus nulls through the null rule below.
            string whereClauseFrom = sortColumnNameString + " >= " + provider.DelimitValue(fromValue);
            if (info.DataType == typeof(bool))
            {
                whereClauseFrom = sortColumnNameString + " = " + provider.DelimitValue(fromValue);
            }
            // The test uses the column name after any alternate search field substitution, unlike
            // GetQuickBlockStartAndEndingValues, which tests the name it was given.
            bool isMarkedSortColumn = false;
            if (!string.IsNullOrEmpty(MarkedFieldName))
            {
                if (sortColumnName.ToLower() == MarkedFieldName.ToLower())
                {
                    isMarkedSortColumn = true;
                }
            }
            // For the marked column, the comparison is replaced by MarkTools' is-marked test for
            // the current user's MarkingId. A from value of 0 or false negates it with NOT, so the
            // block starts among unmarked rows.
            if (isMarkedSortColumn)
            {
                if (fromValue is bool || fromValue is short || fromValue is int)
                {
                    string bitShiftString = string.Empty;
                    int markValueInt = DataTools.ToType<int>(fromValue);
                    if (markValueInt != 0)
                    {
                        bitShiftString = MarkTools.GetIsMarkedString(sortColumnNameString, TableInformation.User.MarkingId);
                    }
                    else
                    {
                        bitShiftString = " NOT " + MarkTools.GetIsMarkedString(sortColumnNameString, TableInformation.User.MarkingId);
                    }
                    whereClauseFrom = bitShiftString;
                }
            }

            string whereClauseTo = "";
            // On the to side, a string column matches either values starting with toValue or
            // values sorting below it. With toValue "Sm", the clause is "<col> LIKE 'Sm%' OR <col>
            // < 'Sm'", so "Smith" is still inside the block. An empty to value matches only empty
            // strings.
            if (!isFromCommand && info.DataType == typeof(string))
            {
                if (string.IsNullOrEmpty(DataTools.ToType<string>(toValue)))
                {
                    whereClauseTo = sortColumnNameString + " = '' ";
                }
                else
                {
                    whereClauseTo = sortColumnNameString + " LIKE " + provider.DelimitValue(toValue.ToString() + "%");
                    whereClauseTo += " OR " + sortColumnNameString + " < " + provider.DelimitValue(toValue) + " ";
                }
            }
            else
            {
                // The marked column on the to side uses the same is-marked or NOT is-marked test
                // as the from side.
                if (isMarkedSortColumn && (toValue is bool || toValue is short || toValue is int))
                {
                    string bitShiftString = string.Empty;
                    int markValueInt = DataTools.ToType<int>(toValue);
                    if (markValueInt != 0)
                    {
                        bitShiftString = MarkTools.GetIsMarkedString(sortColumnNameString, TableInformation.User.MarkingId); 
                    }
                    else
                    {
                        bitShiftString = " NOT " + MarkTools.GetIsMarkedString(sortColumnNameString, TableInformation.User.MarkingId); 
                    }
                    //it was a bool, we did what we needed
                    whereClauseTo = bitShiftString;
                }
                else if (info.DataType == typeof(DateTime) || info.DataType == typeof(short) || info.DataType == typeof(int) || info.DataType == typeof(long) || info.DataType == typeof(double) || info.DataType == typeof(decimal))
                {
                    // Date and numeric types use <=. A DateTime to value is first raised to
                    // MinDate when it is below it, then adjusted by DataTools.SetMaxDateDayValue.
                    if (info.DataType == typeof(DateTime) && toValue != null)
                    {
                        //if it's too soon of a starting time for date for the database, set it to min
                        DateTime toDate = DataTools.ToType<DateTime>(toValue);
                        if (toDate < provider.MinDate)
                        {
                            toDate = provider.MinDate;
                        }
                        DataTools.SetMaxDateDayValue(ref toDate);
                        toValue = toDate;
                    }
                    whereClauseTo = sortColumnNameString + " <= " + provider.DelimitValue(toValue);
                }
                else if (isFromCommand && info.DataType == typeof(string))
                {
                    // The from command on a string column has no to-part; the mainClause choice
                    // further down drops it entirely.
                    whereClauseTo = string.Empty;
                }
                else if (info.DataType == typeof(bool))
                {
                    whereClauseTo = sortColumnNameString + " = " + provider.DelimitValue(toValue);
                }
                else
                {
                    // Types outside the listed ones produce no command, which makes
                    // GetQuickBlockStartAndEndingValues return null.
                    return string.Empty;
                }
            }

            //if we are dealing with 0 value, or an empty string, we need 
            //to gather the records with nulls too
            bool bZeroOrBlankOrNull = false;
            // A blank string, a zero short, int, long or double, an empty or unconvertible date,
            // or a false bool as the from value also pulls in null rows. For example, an int from
            // value of 0 gives "<col> >= 0 OR <col> IS NULL". Dates test the original from value,
            // because fromValue may already have been replaced by the clamped date.
            if (info.DataType == typeof(string)
                && string.IsNullOrEmpty(DataTools.ToType<string>(fromValue)))
            {
                bZeroOrBlankOrNull = true;
            }
            else if (info.DataType == typeof(short)
                    || info.DataType == typeof(int)
                    || info.DataType == typeof(long)
                    || info.DataType == typeof(double))
            {
                if (DataTools.ToType<double>(fromValue) == 0.0)
                {
                    bZeroOrBlankOrNull = true;
                }
            }
            else if (info.DataType == typeof(DateTime))
            {
                DateTime? dtTime = DataTools.ToType<DateTime?>(originalFromValue);
                if (string.IsNullOrEmpty(DataTools.ToType<string>(originalFromValue))
                    || dtTime.HasValue == false)
                {
                    bZeroOrBlankOrNull = true;
                }
            }
            else if (info.DataType == typeof(bool))
            {
                if (DataTools.ToType<bool>(fromValue) == false)
                {
                    bZeroOrBlankOrNull = true;
                }
            }

            if (bZeroOrBlankOrNull)
            {
                whereClauseFrom = whereClauseFrom + " OR " + sortColumnNameString + " IS NULL ";
                whereClauseTo = whereClauseTo + " OR " + sortColumnNameString + " IS NULL ";
            }
            // Each side is wrapped in its own parentheses, so the OR terms added above cannot
            // escape their side of the AND.
            string mainClause = " ( " + whereClauseFrom + " ) AND ( " + whereClauseTo + " ) ";
            // For the from command on a string column, only the from-part is used, which also
            // discards the IS NULL term appended to the empty to-part.
            if (isFromCommand && info.DataType == typeof(string))
            {
                mainClause = " ( " + whereClauseFrom + " ) ";
            }

            StringBuilder textCmd = new StringBuilder();
            // TOP 1 limits each query to the single nearest row.
            textCmd.Append("SELECT TOP 1 " + provider.DelimitColumn(TableName, UniqueKeyName));
            // The sort column is added to the select list only when it differs from the key, so
            // the key is never selected twice.
            if (originalSortColumnName.ToLower() != UniqueKeyName.ToLower())
            {
                textCmd.Append(", " + originalSortColumnNameString);
            }
            textCmd.Append(" FROM " + GetFromClause(provider) + " WHERE (");
            textCmd.Append(mainClause);
            string sortPrefix = " ASC ";
            if (!isFromCommand)
            {
                sortPrefix = " DESC ";
            }
            // When sorting by something other than the key, the key is used as a second sort in
            // the same direction, so rows with equal sort values resolve to one fixed row.
            if (!sortColumnName.Equals(UniqueKeyName, StringComparison.InvariantCultureIgnoreCase))
            {
                if (isMarkedSortColumn)
                {
                    //we zero out the BITs for us to sort by the marked bit
                    int bitShiftNumber = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    // The marked column is ordered by its value ANDed with
                    // MarkTools.BitShiftMarkID for the user, so only that user's mark bit decides
                    // the order.
                    string orderClause = originalSortColumnNameString + " & " + bitShiftNumber.ToString();
                    textCmd.Append(" ) ORDER BY " + orderClause + sortPrefix + ", " + provider.DelimitColumn(TableName, UniqueKeyName) + sortPrefix);
                }
                else
                {
                    textCmd.Append(" ) ORDER BY " + originalSortColumnNameString + sortPrefix + ", " + provider.DelimitColumn(TableName, UniqueKeyName) + sortPrefix);
                }
            }
            else
            {
                textCmd.Append(" ) ORDER BY " + originalSortColumnNameString + sortPrefix);
            }
            return textCmd.ToString();
        }
        public string GetFromClause(LorreviaProvider provider)
        {
            return _TableInformation.GetFromClause(provider);
        }
        /// <summary>
        /// Builds a COUNT of the rows that sort at or before a given position. Null sort values are
        /// counted as coming before every other value, and the unique key breaks ties. Each form
        /// adds " AND (WhereClause)" when that clause is not empty.
        /// </summary>
        string GetDefaultPositionCommand(string sortColumnName, object sortColumnValue, object uniqueKey)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
            string sortColumnString = _TableInformation.GetSortColumnString(provider, sortColumnName);
            StringBuilder textCmd = new StringBuilder();
            if (uniqueKey != null && uniqueKey != DBNull.Value)
            {
                // With a key but no sort value, the count is the keys up to this key. It covers
                // the whole table when the sort column is the key itself, and only the null-sorted
                // rows otherwise.
                if (sortColumnValue == null || sortColumnValue == DBNull.Value)
                {
                    if (sortColumnName.Equals(UniqueKeyName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        textCmd.Append("SELECT COUNT(" + provider.DelimitColumn(TableName, UniqueKeyName) + ") AS RecordCount ");
                        textCmd.Append("FROM " + GetFromClause(provider) + " ");
                        textCmd.Append("WHERE (" + UniqueKeyName + " <= " + provider.DelimitValue(uniqueKey) + ")");
                        textCmd.Append(WhereClause.Length > 0 ? " AND (" + WhereClause + ") " : "");
                    }
                    else
                    {
                        textCmd.Append("SELECT COUNT(" + provider.DelimitColumn(TableName, UniqueKeyName) + ") AS RecordCount ");
                        textCmd.Append("FROM " + GetFromClause(provider) + " ");
                        textCmd.Append("WHERE (" + sortColumnString);
                        textCmd.Append(" IS NULL ");
                        textCmd.Append(" AND " + UniqueKeyName + " <= " + provider.DelimitValue(uniqueKey) + ")");
                        textCmd.Append(WhereClause.Length > 0 ? " AND (" + WhereClause + ") " : "");
                    }
                }
                else
                {
                    textCmd.Append("SELECT COUNT(" + provider.DelimitColumn(TableName, UniqueKeyName) + ") AS RecordCount ");
                    textCmd.Append("FROM " + GetFromClause(provider) + " ");
                    // With both values, for example Name "Smith" and key 42, the count covers rows
                    // with Name = 'Smith' and key <= 42, rows with Name < 'Smith', and rows with a
                    // null Name. SQL's AND binds tighter than OR, so the first pair stays
                    // together.
                    textCmd.Append("WHERE ((" + sortColumnString);
                    textCmd.Append(" = " + provider.DelimitValue(sortColumnValue));
                    textCmd.Append(") AND (" + UniqueKeyName + " <= " + provider.DelimitValue(uniqueKey) + ") OR ");
                    textCmd.Append("( " + sortColumnString + " < " + provider.DelimitValue(sortColumnValue) + ") OR (" + sortColumnString + " IS NULL))");
                    textCmd.Append(WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : "");
                }
            }
            else if (sortColumnValue == null || sortColumnValue == DBNull.Value)
            {
                // Without a key, a null sort value counts only the null rows, and any other value
                // counts rows below it plus the nulls, so rows equal to the value are not counted.
                textCmd.Append("SELECT COUNT(" + provider.DelimitColumn(TableName, UniqueKeyName) + ") AS RecordCount ");
                textCmd.Append("FROM " + GetFromClause(provider) + " ");
                textCmd.Append("WHERE (" + sortColumnString + " IS NULL )");
                textCmd.Append(WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : "");
            }
            else
            {
                textCmd.Append("SELECT COUNT(" + provider.DelimitColumn(TableName, UniqueKeyName) + ") AS RecordCount ");
                textCmd.Append("FROM " + GetFromClause(provider) + " ");
                textCmd.Append("WHERE ((" + sortColumnString);
                textCmd.Append(" < " + provider.DelimitValue(sortColumnValue) + ")");
                textCmd.Append(" OR (" + sortColumnString + " IS NULL ))");
                textCmd.Append(WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : "");
            }
            return textCmd.ToString();
        }
        /// <summary>
        /// Each default column factory sets Name and HeaderText and makes the column read-only.
        /// </summary>
        public TableViewInformationTextBoxColumn GetDefaultTextBoxColumn(string columnName, string displayName)
        {
            TableViewInformationTextBoxColumn textBoxColumnInformation = new TableViewInformationTextBoxColumn();
            textBoxColumnInformation.Name = columnName;
            textBoxColumnInformation.HeaderText = displayName;
            textBoxColumnInformation.ReadOnly = true;
            return textBoxColumnInformation;
        }
        public TableViewInformationNumberBoxColumn GetDefaultNumberBoxColumn(string columnName, string displayName)
        {
            TableViewInformationNumberBoxColumn numberBoxColumnInformation = new TableViewInformationNumberBoxColumn();
            numberBoxColumnInformation.Name = columnName;
            numberBoxColumnInformation.HeaderText = displayName;
            numberBoxColumnInformation.ReadOnly = true;
            // Number columns default to two decimal places with UseComma turned on.
            numberBoxColumnInformation.DecimalPlaces = 2;
            numberBoxColumnInformation.UseComma = true;
            return numberBoxColumnInformation;
        }
        public TableViewInformationDateTextBoxColumn GetDefaultDateTextBoxColumn(string columnName, string displayName)
        {
            TableViewInformationDateTextBoxColumn dateBoxColumnInformation = new TableViewInformationDateTextBoxColumn();
            dateBoxColumnInformation.Name = columnName;
            dateBoxColumnInformation.HeaderText = displayName;
            dateBoxColumnInformation.ReadOnly = true;
            return dateBoxColumnInformation;
        }
    }
}
