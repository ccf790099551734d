/*
 * Builds SQL text for one table: a paging template, row counts, a first-match query and the
 * position of a record within the sort order. All of it comes from the TableInformation given at
 * construction, plus a settable WHERE filter and an optional alternate select prefix. The paging
 * template first runs a seek that stores a starting row's key and sort value in variables. It then
 * holds two alternative page queries, one for a null sort value and one for a non-null value, each
 * continuing from those variables. The provider is chosen from the connection's database type and
 * defaults to Microsoft SQL. When sorting by the marked field, the column is masked with the
 * user's shifted mark ID throughout.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using System.Transactions;

namespace MelveTor.Data
{
    public class TableCache
    {
        #region Field Declarations
        /// <summary>
        /// Supplies column metadata, the key field, FROM clauses and the current user. Nearly every
        /// member dereferences it, so it must not be null.
        /// </summary>
        private TableInformation _TableInformation = null;
        public TableInformation TableInformation
        {
            get { return _TableInformation; }
        }
        /// <summary>
        /// Set from the constructor and exposed through UsingNonPagableDatabase. None of the SQL
        /// builders here read it.
        /// </summary>
        private bool _UsingNonPagableDatabase = false;

        /// <summary>
        /// Starts empty, and the setter turns null into empty. This lets the builders test
        /// WhereClause.Length without a null check. The text is inserted as raw SQL without a
        /// leading WHERE.
        /// </summary>
        private string _WhereClause = "";
        /// <summary>
        /// When non-empty, this SELECT text replaces the generated field list and FROM clause in
        /// the paging template. Only code in the same assembly can set it.
        /// </summary>
        private string _AlternateSelectCommandPrefix = string.Empty;
        #endregion
        #region Properties
        public string TableName
        {
            get { return _TableInformation.TableName; }
        }
        public string MarkedFieldName
        {
            get { return _TableInformation.MarkedFieldName; }
        }
        public string UniqueKeyName
        {
            get { return _TableInformation.KeyField; }
        }
        public Type UniqueKeyType
        {
            get { return _TableInformation.KeyType; }
        }
        public string WhereClause
        {
            get { return _WhereClause; }
            set
            {
                if (_WhereClause == value)
                    return;

                _WhereClause = value;

                // Assigning null stores an empty string, so a later read never returns null.
                if (_WhereClause == null)
                    _WhereClause = string.Empty;
            }
        }
        public string AlternateSelectCommandPrefix
        {
            get { return _AlternateSelectCommandPrefix; }
            internal set
            {
                if (_AlternateSelectCommandPrefix == value)
                    return;

                _AlternateSelectCommandPrefix = value;
            }
        }
        public bool UsingAlternateSelectCommand
        {
            // Any non-empty prefix switches both the seek query and the page queries over to the
            // prefix's own text.
            get { return !string.IsNullOrEmpty(_AlternateSelectCommandPrefix); }
        }
        public DatabaseConnectionInformation ConnectionInformation
        {
            get { return _TableInformation.ConnectionInformation; }
        }
        public bool UsingNonPagableDatabase
        {
            get { return _UsingNonPagableDatabase; }
            set
            {
                if (_UsingNonPagableDatabase == value)
                    return;

                _UsingNonPagableDatabase = value;
            }
        }

        #endregion
        #region Methods

        #region Contructors
        public TableCache(TableInformation tableInformation, bool usingNonPagableDatabase)
        {
            _TableInformation = tableInformation;
            _UsingNonPagableDatabase = usingNonPagableDatabase;
        }
        #endregion

        #region Blocks
        public virtual string GetSqlSelectRecordsCommandTemplate(string sortColumnName)
        {
            // Shorthand for the template that lists the table's non-virtual index columns instead
            // of "*".
            return GetSqlSelectRecordsCommandTemplate(sortColumnName, false);
        }
        /// <summary>
        /// Returns a template with placeholders left unfilled. {0} is how many rows the seek steps
        /// through, {1} is the seek's sort direction, {2} is the page size and {3} is the page
        /// query's sort direction. sortColumnName must be a key of IndexColumns, because the
        /// indexer is used without a check. The text between &lt;STARTISNULL&gt;/&lt;ENDISNULL&gt;
        /// and between &lt;STARTNOTNULL&gt;/&lt;ENDNOTNULL&gt; is not valid SQL as written, so the
        /// returned string must be processed before it can run.
        /// </summary>
        public virtual string GetSqlSelectRecordsCommandTemplate(string sortColumnName, bool selectAll)
        {
            DatabaseType dbType = DatabaseType.Microsoft_SQL;

            if (ConnectionInformation != null)
                dbType = ConnectionInformation.DBType;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);

            StringBuilder innerSqlSelectFieldsText = new StringBuilder();

            if (!UsingAlternateSelectCommand)
            {
                // A table with no index columns gets an empty string instead of a template. This
                // check and the field list are skipped when an alternate prefix is in use.
                if (TableInformation.IndexColumns.Count == 0)
                    return string.Empty;

                if (selectAll)
                    innerSqlSelectFieldsText.Append(" * ");
                else
                    GetSelectFields(provider, innerSqlSelectFieldsText);
            }


            StringBuilder selectRecordsSqlStatementTemplate = new StringBuilder();

            // fieldType becomes the declared type of @first_sort_value. When the index column
            // names an alternate sort column, that column's SQL type is used instead.
            string fieldType = TableInformation.GetColumnDataTypes(sortColumnName).SqlDataType;
            if (TableInformation.IndexColumns[sortColumnName].UseAlternateSortColumn)
                fieldType = TableInformation.GetColumnDataTypes(TableInformation.IndexColumns[sortColumnName].AlternateSortColumnName).SqlDataType;

            // For the marked field, the variable holds the result of a bitwise AND rather than the
            // raw column, so it is declared bigint.
            if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper())
                fieldType = "bigint";

            string keyFieldType = TableInformation.GetColumnDataTypes(UniqueKeyName).SqlDataType;

            string sortColumnString = TableInformation.GetSortColumnString(provider, sortColumnName);

            selectRecordsSqlStatementTemplate.Append("DECLARE @first_sort_value " + fieldType + ", @first_key " + keyFieldType + " ");
            // SQL Server assigns the variables row by row in ORDER BY order. After TOP {0} rows
            // they therefore hold the key and sort value of the last row reached, which is where
            // the page will start.
            selectRecordsSqlStatementTemplate.Append("SELECT TOP {0} @first_key = " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + ", ");
            if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper())
            {
                // With alternate marking the stored sort value is the constant 1 and no column is
                // read.
                if (TableInformation.UseAlternateMarking)
                {
                    selectRecordsSqlStatementTemplate.Append("@first_sort_value = 1 FROM ");
                }
                else
                {
                    // The column is ANDed with the value MarkTools derives from the user's
                    // MarkingId. That masked value is what gets stored here and what the ORDER BY
                    // and page predicates compare.
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    selectRecordsSqlStatementTemplate.Append("@first_sort_value = " + newSelectSortColumn + " FROM ");
                }
            }
            else
            {
                selectRecordsSqlStatementTemplate.Append("@first_sort_value = " + sortColumnString + " FROM ");
            }

            if (!UsingAlternateSelectCommand)
            {
                selectRecordsSqlStatementTemplate.Append(GetFromClause(sortColumnName, provider));
            }
            else
            {
                // The seek reuses everything after the last "FROM" plus one following character.
                // For example, "SELECT a, b FROM Orders o" yields "Orders o". The search for
                // "FROM" is case-sensitive.
                string from = AlternateSelectCommandPrefix.Substring(AlternateSelectCommandPrefix.LastIndexOf("FROM") + ("FROM".Length)+1);

                selectRecordsSqlStatementTemplate.Append(" " + from + " ");
            }

            // The filter follows the FROM with its own WHERE, so the seek counts only rows that
            // match it.
            selectRecordsSqlStatementTemplate.Append((!string.IsNullOrEmpty(WhereClause) ? " WHERE " + WhereClause + "" : ""));

            if (!string.IsNullOrEmpty(TableInformation.IndexColumns[sortColumnName].CombineWithField))
            {
                // A combined field is only shown with the column; ties are broken by the unique key,
                // as the page queries and position counts order them.
                selectRecordsSqlStatementTemplate.Append(" ORDER BY " + sortColumnString + " {1}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {1}");
            }
            else if (!sortColumnName.Equals(UniqueKeyName, StringComparison.InvariantCultureIgnoreCase))
            {
                // Ordering by the masked value groups the rows this user has marked apart from the
                // unmarked ones. The key breaks ties, exactly as the page queries and position
                // counts do.
                if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper() && !TableInformation.UseAlternateMarking)
                {
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    selectRecordsSqlStatementTemplate.Append(" ORDER BY " + newSelectSortColumn + " {1}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {1} ");
                }
                else
                {
                    selectRecordsSqlStatementTemplate.Append(" ORDER BY " + sortColumnString + " {1}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {1} ");
                }
            }
            else
            {
                //Sort Column Name = UKey for Table.
                selectRecordsSqlStatementTemplate.Append(" ORDER BY " + sortColumnString + " {1} ");
            }

            // Returns the two variables as a one-row result so the starting row can be read back.
            selectRecordsSqlStatementTemplate.Append(" SELECT @first_key as first_key, @first_sort_value as first_sort_value ");

            // The null variant is written first and the non-null variant second. Both rely on
            // @first_key and @first_sort_value declared above.
            selectRecordsSqlStatementTemplate.Append("<STARTISNULL>");
            GetInnerSortColumnIsNullQuery(sortColumnName, innerSqlSelectFieldsText, selectRecordsSqlStatementTemplate);

            selectRecordsSqlStatementTemplate.Append("<ENDISNULL>");

            selectRecordsSqlStatementTemplate.Append("<STARTNOTNULL>");
            GetInnerSortColumnNotNullQuery(sortColumnName, innerSqlSelectFieldsText, selectRecordsSqlStatementTemplate);
            selectRecordsSqlStatementTemplate.Append("<ENDNOTNULL>");

            return selectRecordsSqlStatementTemplate.ToString();
        }
        /// <summary>
        /// Appends a comma-separated list of the non-virtual index columns, as rendered by
        /// TableInformation.GetSelectField. A comma is inserted before each field whenever the
        /// builder already has text.
        /// </summary>
        private void GetSelectFields(LorreviaProvider provider, StringBuilder selectFieldsText)
        {
            foreach (string addedColumn in TableInformation.IndexColumns.Keys)
            {
                TableFieldInformation column = TableInformation.IndexColumns[addedColumn];
                TableInformation tableInfo = TableInformation;

                // Virtual columns have no database column to select, so they are left out of the
                // list.
                if (column.VirtualColumn)
                    continue;

                if (selectFieldsText.Length > 0)
                    selectFieldsText.Append(", ");

                selectFieldsText.Append(tableInfo.GetSelectField(provider, column));
            }

            // Alternate marking adds a computed isMarked column for the current user, built by
            // AlternateMarkTools from the table, key field and user ID.
            if (TableInformation.UseAlternateMarking)
            {
                selectFieldsText.Append(", ");
                selectFieldsText.Append(string.Format("isMarked = {0}", AlternateMarkTools.GetMarkedRecordCountString(provider, TableInformation.TableName, TableInformation.KeyField, TableInformation.User.Id)));
            }
        }
        private void GetInnerSortColumnNotNullQuery(string sortColumnName, StringBuilder selectFieldsText, StringBuilder commandText)
        {
            DatabaseType dbType = DatabaseType.Microsoft_SQL;
            if (ConnectionInformation != null)
                dbType = ConnectionInformation.DBType;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);

            string SELECT_PORTION = @" SELECT TOP {2} ";
            StringBuilder selectStatement = new StringBuilder();


            selectStatement.Append(SELECT_PORTION);


            if (!UsingAlternateSelectCommand)
            {
                selectStatement.Append(selectFieldsText.ToString());
                selectStatement.Append(" FROM " + GetFromClause(sortColumnName, provider) + " ");
            }
            else
            {
                string fromSection = AlternateSelectCommandPrefix;

                // A prefix that starts with "Select" loses that word and one following character,
                // and the rest follows "SELECT TOP {2}". For example, "Select a, b FROM T" becomes
                // " SELECT TOP {2}  a, b FROM T ". A prefix that does not start with "Select" is
                // used whole.
                if (AlternateSelectCommandPrefix.StartsWith("Select", StringComparison.InvariantCultureIgnoreCase))
                {
                    fromSection = AlternateSelectCommandPrefix.Substring(AlternateSelectCommandPrefix.IndexOf("Select", StringComparison.InvariantCultureIgnoreCase) + "Select".Length + 1);
                }


                selectStatement.Append(" " + fromSection + " ");
            }


            string whereClause = string.Empty;
            if (!string.IsNullOrEmpty(WhereClause))
            {
                // The filter is ANDed because the keyset predicate already opens the WHERE clause.
                whereClause = " AND (" + WhereClause + " ) ";
            }


            string sortColumnString = TableInformation.GetSortColumnString(provider, sortColumnName);


            // Ascending, the query takes rows with the same sort value and key at or above
            // @first_key, or any greater sort value. For example, with a start of (5, 10), the
            // rows (5, 10), (5, 12) and (7, 3) qualify, while (4, 20) and (5, 9) do not. NULL sort
            // values never compare true, and in SQL Server they sort before every value, so they
            // would lie before the start anyway.
            if (IsSortColumnAscending(sortColumnName))
            {

                commandText.Append(selectStatement.ToString());
                commandText.Append(" WHERE ((" + TableInformation.GetUniqueKeyField(sortColumnName, provider));
                if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper() && !TableInformation.UseAlternateMarking)
                {
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    commandText.Append(" >= @first_key AND " + newSelectSortColumn + " = @first_sort_value)  OR ");
                    commandText.Append(" (" + newSelectSortColumn + " > @first_sort_value)) " + whereClause + " ");
                }
                else
                {
                    commandText.Append(" >= @first_key AND " + sortColumnString + " = @first_sort_value)  OR ");
                    commandText.Append(" (" + sortColumnString + " > @first_sort_value)) " + whereClause + " ");
                }

            }
            else
            {

                commandText.Append(selectStatement.ToString());
                commandText.Append(" WHERE ((" + TableInformation.GetUniqueKeyField(sortColumnName, provider));
                // Descending mirrors the ascending case with <= and <. It also adds NULL rows,
                // because NULLs come last in a descending SQL Server order.
                if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper() && !TableInformation.UseAlternateMarking)
                {
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    commandText.Append(" <= @first_key AND " + newSelectSortColumn + " = @first_sort_value) OR ");
                    commandText.Append(" (" + newSelectSortColumn + " < @first_sort_value) OR ");
                    commandText.Append(" (" + newSelectSortColumn + " IS NULL)) " + whereClause + " ");
                }
                else
                {
                    commandText.Append(" <= @first_key AND " + sortColumnString + " = @first_sort_value) OR ");
                    commandText.Append(" (" + sortColumnString + " < @first_sort_value) OR ");
                    commandText.Append(" (" + sortColumnString + " IS NULL)) " + whereClause + " ");
                }

            }

            // This ORDER BY must match the predicate above: sort value first, then key, both in
            // direction {3}. Otherwise the rows after the start would not be consecutive.
            if (sortColumnName.ToLower() != UniqueKeyName.ToLower())
            {
                if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper() && !TableInformation.UseAlternateMarking)
                {
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    commandText.Append(" ORDER BY " + newSelectSortColumn + " {3}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {3} ");
                }
                else
                {
                    commandText.Append(" ORDER BY " + sortColumnString + " {3}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {3} ");
                }
            }
            else
            {
                //Sort Column Name = UKey for Table.
                commandText.Append(" ORDER BY " + sortColumnString + " {3} ");
            }
        }

        /// <summary>
        /// Appends the page query used when the starting row's sort value is NULL. An equality test
        /// against a NULL variable never matches, so IS NULL tests are used instead.
        /// </summary>
        private void GetInnerSortColumnIsNullQuery(string sortColumnName, StringBuilder selectFieldsText, StringBuilder commandText)
        {
            DatabaseType dbType = DatabaseType.Microsoft_SQL;
            if (ConnectionInformation != null)
                dbType = ConnectionInformation.DBType;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);

            string SELECT_PORTION = @" SELECT TOP {2} ";
            StringBuilder selectStatement = new StringBuilder();

            selectStatement.Append(SELECT_PORTION);

            if (!UsingAlternateSelectCommand)
            {
                selectStatement.Append(selectFieldsText.ToString());
                selectStatement.Append(" FROM " + GetFromClause(sortColumnName, provider) + " ");
            }
            else
            {
                string fromSection = AlternateSelectCommandPrefix;

                if (AlternateSelectCommandPrefix.StartsWith("Select", StringComparison.InvariantCultureIgnoreCase))
                {
                    fromSection = AlternateSelectCommandPrefix.Substring(AlternateSelectCommandPrefix.IndexOf("Select", StringComparison.InvariantCultureIgnoreCase) + "Select".Length + 1);
                }

                selectStatement.Append(" " + fromSection + " ");
            }

            string whereClause = string.Empty;
            if (!string.IsNullOrEmpty(WhereClause))
            {
                whereClause = " AND (" + WhereClause + " ) ";
            }

            string sortColumnString = TableInformation.GetSortColumnString(provider, sortColumnName);


            if (IsSortColumnAscending(sortColumnName))
            {
                commandText.Append(selectStatement.ToString());
                commandText.Append(" WHERE ((" + TableInformation.GetUniqueKeyField(sortColumnName, provider));
                // Ascending, the NULL run comes first. The query therefore takes NULL rows from
                // @first_key onward, then every non-null row.
                commandText.Append(" >= @first_key AND " + sortColumnString + " IS NULL) OR ");
                commandText.Append(" (" + sortColumnString + " IS NOT NULL)) " + whereClause + " ");
            }
            else
            {
                commandText.Append(selectStatement.ToString());
                commandText.Append(" WHERE ((" + TableInformation.GetUniqueKeyField(sortColumnName, provider));
                // Descending, the NULL run comes last, so only NULL rows with a key at or below
                // @first_key can follow the start.
                commandText.Append(" <= @first_key AND " + sortColumnString + " IS NULL)) " + whereClause + " ");
            }


            // The ordering matches the non-null variant, so both variants page through the same
            // sequence.
            if (sortColumnName.ToLower() != UniqueKeyName.ToLower())
            {
                if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && TableInformation.MarkedFieldName.ToUpper() == sortColumnName.ToUpper() && !TableInformation.UseAlternateMarking)
                {
                    int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                    string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";
                    commandText.Append(" ORDER BY " + newSelectSortColumn + " {3}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {3} ");
                }
                else
                {
                    commandText.Append(" ORDER BY " + sortColumnString + " {3}, " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " {3} ");
                }
            }
            else
            {
                //Sort Column Name = UKey for Table.
                commandText.Append(" ORDER BY " + sortColumnString + " {3} ");
            }
        }

        public virtual bool IsSortColumnAscending(string sortColumn)
        {
            // A column not found in IndexColumns is treated as ascending.
            if (!TableInformation.IndexColumns.ContainsKey(sortColumn))
                return true;

            return !TableInformation.IndexColumns[sortColumn].IsDescendingColumn;
        }

        public virtual bool IsColumnCaseSensitive(string sortColumn)
        {
            // A column not found in IndexColumns is treated as case-insensitive.
            if (!TableInformation.IndexColumns.ContainsKey(sortColumn))
                return false;

            return TableInformation.IndexColumns[sortColumn].IsCaseSensitive;
        }

        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, DataRow selectedDataRow)
        {
            // Reads the sort value and key from the row's columns of those names.
            return GetDefaultPositionCommand(sortColumnName, selectedDataRow[sortColumnName], selectedDataRow[UniqueKeyName]);
        }
        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, object sortColumnValue, object uniqueKey)
        {
            return GetDefaultPositionCommand(sortColumnName, sortColumnValue, uniqueKey);
        }
        /// <summary>
        /// With no key, the command counts only the rows whose sort value lies before the given
        /// value (see the null-key branch below).
        /// </summary>
        public virtual string GetSqlCountCommandForRecordPosition(string sortColumnName, object sortColumnValue)
        {
            return GetDefaultPositionCommand(sortColumnName, sortColumnValue, null);
        }

        public string GetFromClause(string sortField, LorreviaProvider provider)
        {
            return TableInformation.GetFromClause(sortField, provider);
        }
        /// <summary>
        /// Builds a COUNT of rows that come at or before the record in ascending order, with NULLs
        /// first and the key as tiebreaker. The count is therefore the record's 1-based position.
        /// For example, suppose the sort values are NULL, 3, 5 with key 8, 5 with key 10, and 7.
        /// The record (5, 10) counts the NULL row, the 3, (5, 8) and itself, giving 4. The active
        /// filter is applied as well.
        /// </summary>
        public string GetDefaultPositionCommand(string sortColumnName, object sortColumnValue, object uniqueKey)
        {
            DatabaseType dbType = DatabaseType.Microsoft_SQL;
            if ( ConnectionInformation != null )
                dbType = ConnectionInformation.DBType;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider( dbType );

            string sortColumnString = TableInformation.GetSortColumnString(provider, sortColumnName);


            if (TableInformation.IndexColumns.ContainsKey(sortColumnName))
            {
                // An empty string given for a non-string column is treated as no value, so it
                // falls into the NULL branches instead of being compared with ''.
                if (sortColumnValue is string && string.IsNullOrEmpty(sortColumnValue as string) && TableInformation.IndexColumns[sortColumnName].DataType != typeof(string))
                    sortColumnValue = null;


                //A missing date arrives as DateTime.MinValue, which lies outside the range SQL can handle,
                //    therefore convert it to sql minimum date
                if (sortColumnValue is DateTime && (DateTime)sortColumnValue == DateTime.MinValue && TableInformation.IndexColumns[sortColumnName].DataType == typeof(DateTime))
                {
                    SqlDateTime sqlMintDate = SqlDateTime.MinValue;
                    sortColumnValue = sqlMintDate.Value;
                }
            }

            StringBuilder commandText = new StringBuilder();

            #region If UKey contains a value check that Sort !=Null...
            // A null key or DBNull key selects the branch below, which cannot break ties.
            if (uniqueKey != null && uniqueKey != DBNull.Value)
            {
                #region This is for record with a null sortColumnValue.

                if (sortColumnValue == null || sortColumnValue == DBNull.Value)
                {
                    // This comparison uses ==, so the case must match exactly, unlike the
                    // case-insensitive tests elsewhere in the method.
                    if (sortColumnName == UniqueKeyName)
                    {
                        commandText.Append("SELECT COUNT(1) AS RecordCount ");
                        commandText.Append("FROM " + GetFromClause(sortColumnName, provider) + " ");
                        commandText.Append("WHERE (" + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " <= " + provider.DelimitValue(uniqueKey) + ")");
                        commandText.Append((WhereClause.Length > 0 ? " AND (" + WhereClause + ") " : ""));
                    }
                    else
                    {
                        // A NULL sort value sorts first, so only NULL rows with a key at or below
                        // this one lie before or at it.
                        commandText.Append("SELECT COUNT(1) AS RecordCount ");
                        commandText.Append("FROM " + GetFromClause(sortColumnName, provider) + " ");
                        commandText.Append("WHERE (" + sortColumnString);
                        commandText.Append(" IS NULL ");
                        commandText.Append(" AND " + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " <= " + provider.DelimitValue(uniqueKey) + ")");
                        commandText.Append((WhereClause.Length > 0 ? " AND (" + WhereClause + ") " : ""));
                    }
                }

                #endregion
                #region Else the record has a value...
                else
                {
                    commandText.Append("SELECT COUNT(1) AS RecordCount ");
                    commandText.Append("FROM " + GetFromClause(sortColumnName, provider) + " ");
                    // The marked field is compared as marked or unmarked rather than by its raw
                    // value.
                    if (!string.IsNullOrEmpty(TableInformation.MarkedFieldName) && sortColumnName.Equals(TableInformation.MarkedFieldName, StringComparison.InvariantCultureIgnoreCase))
                    {

                        if (TableInformation.UseAlternateMarking)
                        {
                            // Alternate marking compares the computed marked-count expression with
                            // the given value, then limits the rows by key.
                            commandText.Append(string.Format("WHERE ({0}={1}) AND ({2}<={3})", AlternateMarkTools.GetMarkedRecordCountString(provider, TableInformation.TableName, TableInformation.KeyField, TableInformation.User.Id), sortColumnValue, TableInformation.GetUniqueKeyField(sortColumnName, provider), provider.DelimitValue(uniqueKey)));
                        }
                        else
                        {
                            int bitShifted = MarkTools.BitShiftMarkID(TableInformation.User.MarkingId);
                            string newSelectSortColumn = "(" + sortColumnString + " & " + bitShifted + ")";

                            // A value of 0 means unmarked. It counts unmarked rows (mask 0) and
                            // NULL rows whose key is at or below this one.
                            if (DataTools.ToType<long>(sortColumnValue) == 0)
                            {
                                commandText.Append("WHERE (" + newSelectSortColumn + " = " + provider.DelimitValue(0) + " OR (" + sortColumnString + " IS NULL))");
                                commandText.Append(" AND (" + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " <= " + provider.DelimitValue(uniqueKey) + ")");
                            }
                            else
                            {
                                // A marked record counts marked rows up to its key, plus every row
                                // whose masked value is below the mark or whose column is NULL.
                                commandText.Append("WHERE ((" + newSelectSortColumn + " = " + provider.DelimitValue(bitShifted) + "");
                                commandText.Append(") AND (" + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " <= " + provider.DelimitValue(uniqueKey) + ") OR ");
                                commandText.Append("( " + newSelectSortColumn + " < " + provider.DelimitValue(bitShifted) + ") OR (" + sortColumnString + " IS NULL))");
                            }

                        }
                    }
                    else
                    {
                        // Same shape as the page ordering. It counts ties up to this key, smaller
                        // values and NULLs. For example, with value 5 and key 10, the rows (5, 8),
                        // (3, 1) and (NULL, 99) all count.
                        commandText.Append("WHERE ((" + sortColumnString);
                        commandText.Append(" = " + provider.DelimitValue(sortColumnValue) + "");
                        commandText.Append(") AND (" + TableInformation.GetUniqueKeyField(sortColumnName, provider) + " <= " + provider.DelimitValue(uniqueKey) + ") OR ");
                        commandText.Append("( " + sortColumnString + " < " + provider.DelimitValue(sortColumnValue) + ") OR (" + sortColumnString + " IS NULL))");
                    }

                    // The parentheses around the whole OR chain keep the filter applying to every
                    // alternative.
                    commandText.Append((WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : ""));

                }
                #endregion
            }
            #endregion
            #region Else the record UKey has a null value...
            else
            {
                #region If sort column value has a null entry show that...
                if (sortColumnValue == null || sortColumnValue == DBNull.Value)
                {
                    commandText.Append("SELECT COUNT(1) AS RecordCount ");
                    commandText.Append("FROM " + GetFromClause(sortColumnName, provider) + " ");
                    // With neither value, the command counts the whole NULL run.
                    commandText.Append("WHERE (" + sortColumnString + " IS NULL )");
                    commandText.Append((WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : ""));
                }
                #endregion
                #region Else the sort column has a value...
                else
                {
                    // With a value but no key, the command counts the rows strictly before that
                    // value, including NULLs. For example, values NULL, 3, 5 and 5 give 2 for the
                    // value 5.
                    commandText.Append("SELECT COUNT(1) AS RecordCount ");
                    commandText.Append("FROM " + GetFromClause(sortColumnName, provider) + " ");
                    commandText.Append("WHERE ((" + sortColumnString);
                    commandText.Append(" < " + provider.DelimitValue(sortColumnValue) + ")");
                    commandText.Append(" OR (" + sortColumnString + " IS NULL ))");
                    commandText.Append((WhereClause.Length > 0 ? " AND (" + WhereClause + ")" : ""));
                }


                #endregion
            }
            #endregion

            return commandText.ToString();
        }


        /// <summary>
        /// A clear block adds no restriction. Otherwise the sort column's .NET type must be one of
        /// those listed below, and the clause itself comes from the block, built for the column's
        /// direction.
        /// </summary>
        public virtual string GetSqlWhereClauseForBlock(TableViewBlock block)
        {
            if (block.IsClear)
                return string.Empty;

            Type dataType = TableInformation.GetColumnDataTypes(block.SortColumnName).DataType;

            // Any other column type throws, so subclasses must override this method for other
            // types.
            if (dataType != typeof(string) &&
                dataType != typeof(short) &&
                dataType != typeof(int) &&
                dataType != typeof(long) &&
                dataType != typeof(bool) &&
                dataType != typeof(double) &&
                dataType != typeof(DateTime) &&
                dataType != typeof(decimal))
            {
                throw new Exception("Virtual method GetSqlWhereClauseForBlock() currently does not support the Datatype: " + block.StartValue.GetType().ToString() + " for Column: " + block.SortColumnName + ".  You must override this method to handle this datatype, or we must add it to the base.");
            }

            return block.GetDefaultWhereClause(IsSortColumnAscending(block.SortColumnName));
        }
        #endregion

        #region Misc
        /// <summary>
        /// Counts the rows that match the current filter. It uses the FROM clause built for
        /// TableInformation.SortField.
        /// </summary>
        public virtual string GetSqlCountCommand()
        {
            DatabaseType dbType = DatabaseType.Microsoft_SQL;
            if (ConnectionInformation != null)
                dbType = ConnectionInformation.DBType;

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(dbType);

            return "SELECT COUNT(1) FROM " + GetFromClause(TableInformation.SortField, provider) + ((WhereClause.Length > 0) ? " WHERE " + WhereClause : "");
        }
        /// <summary>
        /// Selects the first matching row with the same field list as the page queries. This method
        /// has no Microsoft SQL fallback, so ConnectionInformation must be set.
        /// </summary>
        public string GetFirstMatchCommand()
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
            StringBuilder innerSqlSelectFieldsText = new StringBuilder();
            GetSelectFields(provider, innerSqlSelectFieldsText);

            return "SELECT TOP 1 " + innerSqlSelectFieldsText.ToString() + " FROM " + GetFromClause(TableInformation.SortField, provider) +
                ((WhereClause.Length > 0) ? " WHERE " + WhereClause : "");
        }

        #endregion
        #endregion
    }
}
