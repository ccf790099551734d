/*
 * Keeps one block per user and table: a window from a start position to an end position along a
 * sort column, where each position is a sort value plus a unique key. The block is stored in a row
 * of the Block table, found by table name, user id and entity type (1 for range blocks, anything
 * else for normal ones). The constructor loads that row or inserts a bare one. Clear, SetStart,
 * SetEnd and SetStartAndEnd change the in-memory bounds first and then write them through
 * UpdateBlockRecord, which does nothing unless UpdateDatabase is set. GetDefaultWhereClause turns
 * the bounds into a SQL filter, and ContainsRecord makes the matching decision in memory for a
 * single record; when the sort column is the table's marked field, both use mark tests for the
 * user's marking id instead of plain value comparisons.
 */
using System;
using System.Linq;
using System.Text;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using IDbTransaction=System.Data.IDbTransaction;

namespace MelveTor.Data
{
    /// <summary>
    /// One block window for one user over one table, held both in memory and in that user's Block
    /// row.
    /// </summary>
    public class TableViewBlock
    {
        /// <summary>
        /// Range or normal. This value picks the Block row filter (entityType = 1 against
        /// ISNULL(entityType,0) &lt;&gt; 1), how stored keys are converted on load, which
        /// where-clause builder runs, and what IsClear checks.
        /// </summary>
        private TableViewBlockType _EntityType;
        /// <summary>
        /// Gets or sets the type of the entity.
        /// </summary>
        /// <value>The type of the entity.</value>
        public TableViewBlockType EntityType
        {
            get { return _EntityType; }
            set
            {
                if (_EntityType == value)
                    return;
                _EntityType = value;
            }
        }

        /// <summary>
        /// User.Id is read without a null check in every Block select, update and insert, and
        /// User.MarkingId in every mark test, so a user must be set before any of those run.
        /// </summary>
        private Security.User.User _User;
        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public Security.User.User User
        {
            get { return _User; }
            set
            {
                _User = value;
            }
        }


        /// <summary>
        /// ContainsRecord passes _StartValue and _EndValue by ref to RangeTools.RangeContainsValue,
        /// which only fields allow, so that call can replace them. Anything written straight into
        /// these fields skips the DBNull-to-null mapping in the setters, which is why
        /// GetDefaultWhereClause still checks for DBNull.
        /// </summary>
        public object _StartKey;
        public object _EndKey;
        public object _StartValue;
        public object _EndValue;

        /// <summary>
        /// Gets or sets the start key.
        /// </summary>
        /// <value>The start key.</value>
        public object StartKey
        {
            get { return _StartKey; }
            // The setter is protected, so code outside this class and its subclasses changes the
            // start key only through SetStart, SetStartAndEnd or Clear.
            protected set
            {
                _StartKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the end key.
        /// </summary>
        /// <value>The end key.</value>
        public object EndKey
        {
            get { return _EndKey; }
            protected set
            {
                _EndKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        /// <value>The start value.</value>
        public object StartValue
        {
            get { return _StartValue; }
            protected set
            {
                // Turns a database DBNull into null, so that a missing value read from a DataRow
                // needs only the null checks used in IsClear and in the where-clause builders.
                if (value == System.DBNull.Value)
                {
                    _StartValue = null;
                }
                else
                {
                    _StartValue = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the end value.
        /// </summary>
        /// <value>The end value.</value>
        public object EndValue
        {
            get { return _EndValue; }
            protected set
            {
                // Same mapping as StartValue: a DBNull end value read from the Block row is stored
                // as null.
                if (value == System.DBNull.Value)
                {
                    _EndValue = null;
                }
                else
                {
                    _EndValue = value;
                }
            }
        }


        /// <summary>
        /// A key into TableInformation.IndexColumns, which GetSortColumnString resolves to a
        /// delimited database column. It is empty after Clear on a normal block, and it becomes
        /// TableInformation.SortField after Clear on a range block.
        /// </summary>
        string _SortColumnName;
        /// <summary>
        /// Gets or sets the name of the sort column.
        /// </summary>
        /// <value>The name of the sort column.</value>
        public String SortColumnName
        {
            get { return _SortColumnName; }
            private set
            {
                _SortColumnName = value;
            }
        }


        /// <summary>
        /// The column name used as the tie-breaker when two rows share a sort value. The ascending
        /// and descending builders compare it against StartKey and EndKey, qualified by tableName.
        /// </summary>
        string _UniqueField;
        public string UniqueField
        {
            get { return _UniqueField; }
            private set
            {
                _UniqueField = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is clear.
        /// </summary>
        /// <value><c>true</c> if this instance is clear; otherwise, <c>false</c>.</value>
        public bool IsClear
        {
            // Normal blocks depend on their keys and range blocks on their values, so each type
            // checks only its own pair. A normal block with StartKey 5, EndKey 9 and null values
            // is not clear; its builders then match the sort column with IS NULL.
            get
            {
                if (EntityType == TableViewBlockType.Normal)
                    return (StartKey == null || EndKey == null || StartKey.ToString().Length == 0 || EndKey.ToString().Length == 0);
                if (StartValue == null || EndValue == null)
                    return true;
                // A value whose string form is empty, such as an empty string, counts as no bound,
                // just like null.
                if (StartValue.ToType<string>().Length == 0 || EndValue.ToType<string>().Length == 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Starts as true. When false, LoadOrInsertBlockRecord and UpdateBlockRecord return at
        /// once, so the block lives only in memory. The Set methods also skip building their update
        /// text.
        /// </summary>
        bool _UpdateDatabase = true;
        /// <summary>
        /// Gets or sets a value indicating whether [update database].
        /// </summary>
        /// <value><c>true</c> if [update database]; otherwise, <c>false</c>.</value>
        public bool UpdateDatabase
        {
            get { return _UpdateDatabase; }
            set
            {
                if (_UpdateDatabase == value)
                    return;
                _UpdateDatabase = value;
            }
        }


        /// <summary>
        /// Supplies the table name, the index columns (database column, descending flag, and the
        /// joined table and column for sort columns taken from another table), the marked field
        /// name and the default sort field. It is set only by the constructor.
        /// </summary>
        TableInformation _TableInformation;
        /// <summary>
        /// Gets the table information.
        /// </summary>
        /// <value>The table information.</value>
        public TableInformation TableInformation
        {
            get { return _TableInformation; }
        }

        /// <summary>
        /// Extra settings for range blocks, stored as a binary XML string in the Block row's
        /// uniqueProperty column. SetStartAndEnd replaces them, Clear on a range block drops them,
        /// and loading restores them when the stored text can be read.
        /// </summary>
        RangeSettings _RangeSettings;
        /// <summary>
        /// Gets the range settings.
        /// </summary>
        /// <value>The range settings.</value>
        public RangeSettings RangeSettings
        {
            get { return _RangeSettings; }
        }

        /// <summary>
        /// When this delegate returns a non-null value, the ConnectionInformation getter uses that
        /// value instead of the stored one.
        /// </summary>
        GetConnectionInformationDelegate _ConnectionInformationDelegate;
        /// <summary>
        /// Gets or sets the delegate that supplies the connection information.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GetConnectionInformationDelegate ConnectionInformationDelegate
        {
            get { return _ConnectionInformationDelegate; }
            set
            {
                if (_ConnectionInformationDelegate == value)
                    return;
                
                // Assigning null is ignored, so once a delegate is set it cannot be removed
                // through this property and it keeps taking precedence.
                if (value == null)
                    return;
                _ConnectionInformationDelegate = value;
            }
        }

        DatabaseConnectionInformation _ConnectionInformation;
        public DatabaseConnectionInformation ConnectionInformation
        {
            // The delegate runs on every read, and the builders and update paths read
            // ConnectionInformation several times per call, so each read can see a different
            // result. The stored value is used only when there is no delegate or the delegate
            // returns null.
            get
            {
                if (this.ConnectionInformationDelegate != null)
                {
                    DatabaseConnectionInformation ci = ConnectionInformationDelegate();
                    if (ci != null)
                        return ci;
                }
                return _ConnectionInformation;
            }
            set
            {
                if (_ConnectionInformation == value)
                    return;
                _ConnectionInformation = value;
            }
        }


        /// <summary>
        /// The raw table name. It is quoted into the Block row filter and insert, and it qualifies
        /// UniqueField in the normal-block clauses. The sort column uses TableInformation.TableName
        /// instead.
        /// </summary>
        string tableName;
        /// <summary>
        /// The type that a normal block's stored start and end keys are converted to on load; Guid
        /// gets its own parsing path.
        /// </summary>
        System.Type uniqueFieldType;

        private string EscapedTableName
        {
            // Doubles each single quote so the name can sit inside the quoted literal of the Block
            // filter; for example Order's becomes Order''s.
            get { return tableName == null ? null : tableName.Replace("'", "''"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableViewBlock"/> class.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="uniqueField">The unique field.</param>
        /// <param name="uniqueFieldType">Type of the unique field.</param>
        /// <param name="user">The user.</param>
        public TableViewBlock(string tableName, string uniqueField, System.Type uniqueFieldType, MelveTor.Security.User.User user, DatabaseConnectionInformation connectionInformation, GetConnectionInformationDelegate connectionInformationDelegate, TableInformation tableInformation)
            :this (tableName, uniqueField, uniqueFieldType, user, connectionInformation, connectionInformationDelegate, tableInformation,true)
        {
        }

        /// <summary>
        /// Creates a normal block with the given database-update setting.
        /// </summary>
        public TableViewBlock(string tableName, string uniqueField, System.Type uniqueFieldType, MelveTor.Security.User.User user, DatabaseConnectionInformation connectionInformation, GetConnectionInformationDelegate connectionInformationDelegate, TableInformation tableInformation, bool updateDatabase)
            : this(tableName, uniqueField, uniqueFieldType, user, connectionInformation, connectionInformationDelegate, tableInformation, updateDatabase, TableViewBlockType.Normal)
        {
        }


        /// <summary>
        /// Creates a block of the given type that writes to the database.
        /// </summary>
        public TableViewBlock(string tableName, string uniqueField, System.Type uniqueFieldType, MelveTor.Security.User.User user, DatabaseConnectionInformation connectionInformation, GetConnectionInformationDelegate connectionInformationDelegate, TableInformation tableInformation, TableViewBlockType entityType)
            : this(tableName, uniqueField, uniqueFieldType, user, connectionInformation, connectionInformationDelegate, tableInformation, true, entityType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableViewBlock"/> class.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="uniqueField">The unique field.</param>
        /// <param name="uniqueFieldType">Type of the unique field.</param>
        /// <param name="user">The user.</param>
        /// <param name="updateDatabase">if set to <c>true</c> [update database].</param>
        /// <param name="entityType">Type of the entity.</param>
        public TableViewBlock(string tableName, string uniqueField, System.Type uniqueFieldType, MelveTor.Security.User.User user, DatabaseConnectionInformation connectionInformation, GetConnectionInformationDelegate connectionInformationDelegate, TableInformation tableInformation, bool updateDatabase, TableViewBlockType entityType)
        {
            // Every field is assigned before LoadOrInsertBlockRecord runs, because that method
            // reads the user, the connection, the table name, the unique field type, the entity
            // type and UpdateDatabase.
            this._TableInformation = tableInformation;
            this.User = user;
            // The delegate is written to the field directly rather than through its setter.
            this._ConnectionInformationDelegate = connectionInformationDelegate;
            this._ConnectionInformation = connectionInformation;
            this.tableName = tableName;
            this.UniqueField = uniqueField;
            this.uniqueFieldType = uniqueFieldType;
            // The entity type must be in place before loading, because it chooses which Block row
            // is selected or inserted and how the stored keys are converted.
            this.EntityType = entityType;
            this.UpdateDatabase = updateDatabase;

            // Any failure while loading or inserting is swallowed, so construction still succeeds.
            // The bounds then hold whatever was assigned before the failure, or stay null so that
            // IsClear reports true.
            try
            {
                this.LoadOrInsertBlockRecord();
            }
            catch
            {
                
            }
        }


        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // The in-memory bounds are reset first, so the object is clear even when the database
            // write below is skipped or fails.
            this.StartKey = null;
            this.StartValue = null;
            this.EndKey = null;
            this.EndValue = null;
            // Only a range block falls back to the table's default sort field and drops its range
            // settings; a normal block keeps its RangeSettings in memory.
            if (this.EntityType == TableViewBlockType.Normal)
                this.SortColumnName = "";
            else
            {
                SortColumnName = this.TableInformation.SortField;
                _RangeSettings = null;
            }

            // Without a table name or connection there is no Block row to update, so only the
            // in-memory reset takes effect.
            if (tableName == null || tableName.Length < 1)
                return;
            if (this.ConnectionInformation == null)
                return;

            // The filter names the same Block row that LoadOrInsertBlockRecord selects for this
            // table, user and entity type.
            SqlUpdateCommandString update = new SqlUpdateCommandString("Block", "tableName='" + this.EscapedTableName + "' AND userId=" + this.User.Id.ToString() + (this._EntityType == TableViewBlockType.Range ? " AND entityType = 1" : "AND ISNULL(entityType,0) <> 1"), ConnectionInformation.DBType);
            update.AddField("startKeyObject", null);
            update.AddField("endKeyObject", null);
            update.AddField("startValue", null);
            update.AddField("endValue", null);
            update.AddField("sortProperty", SortColumnName);
            // An empty uniqueProperty is skipped on the next load, so no range settings come back
            // after a clear.
            update.AddField("uniqueProperty", string.Empty);

            UpdateBlockRecord(update.ToString());
        }

        /// <summary>
        /// Sets the start and end.
        /// </summary>
        /// <param name="sortProperty">The sort property.</param>
        /// <param name="startKey">The start key.</param>
        /// <param name="startValue">The start value.</param>
        /// <param name="endKey">The end key.</param>
        /// <param name="endValue">The end value.</param>
        public void SetStartAndEnd(string sortProperty, object startKey, object startValue, object endKey, object endValue)
        {
            // With null settings, the in-memory RangeSettings is dropped but the uniqueProperty
            // column is not written, so a later load reads whatever that column held before.
            SetStartAndEnd(sortProperty, startKey, startValue, endKey, endValue, null);

        }
        /// <summary>
        /// Sets the start and end.
        /// </summary>
        /// <param name="sortProperty">The sort property.</param>
        /// <param name="startKey">The start key.</param>
        /// <param name="startValue">The start value.</param>
        /// <param name="endKey">The end key.</param>
        /// <param name="endValue">The end value.</param>
        /// <param name="serializableSettings">The serializable settings.</param>
        public void SetStartAndEnd(string sortProperty, object startKey, object startValue, object endKey, object endValue, RangeSettings serializableSettings)
        {
            // Values pass through the property setters first, so a DBNull argument is stored and
            // written as null.
            this.SortColumnName = sortProperty;
            this.StartKey = startKey;
            this.StartValue = startValue;
            
            this.EndKey = endKey;
            this.EndValue = endValue;

            // The settings are replaced even when UpdateDatabase is false, so in-memory range
            // settings always follow the latest call.
            _RangeSettings = serializableSettings;
            if (UpdateDatabase)
            {
                SqlUpdateCommandString update = new SqlUpdateCommandString("Block", "tableName='" + this.EscapedTableName + "' AND userId=" + this.User.Id.ToString() + (this._EntityType == TableViewBlockType.Range ? " AND entityType = 1" : "AND ISNULL(entityType,0) <> 1"), ConnectionInformation.DBType);
                update.AddField("startKeyObject", this.StartKey);
                update.AddField("startValue", this.StartValue);
                update.AddField("sortProperty", this.SortColumnName);
                update.AddField("endKeyObject", this.EndKey);
                update.AddField("endValue", this.EndValue);
                if (serializableSettings != null)
                {
                    // Serialised to a binary XML string; LoadOrInsertBlockRecord reads it back
                    // with ConvertFromBinaryXMLStringToObject<RangeSettings>.
                    string convertObject = DataTools.ConvertObjectToBinaryXMLString(serializableSettings);
                    update.AddField("uniqueProperty", convertObject);
                }
                UpdateBlockRecord(update.ToString());
            }
        }

        /// <summary>
        /// Sets the start.
        /// </summary>
        /// <param name="sortProperty">The sort property.</param>
        /// <param name="startKey">The start key.</param>
        /// <param name="startValue">The start value.</param>
        public void SetStart(string sortProperty, object startKey, object startValue)
        {
            // Moves only the start bound. The end key and end value stay as they were, both in
            // memory and in the Block row, while the sort column name is overwritten.
            this.SortColumnName = sortProperty;
            this.StartKey = startKey;
            this.StartValue = startValue;
            if (UpdateDatabase)
            {
                // Only the start columns and sortProperty are written, so the stored end stays
                // consistent with the in-memory end.
                SqlUpdateCommandString update = new SqlUpdateCommandString("Block", "tableName='" + this.EscapedTableName + "' AND userId=" + this.User.Id.ToString() + (this._EntityType == TableViewBlockType.Range ? " AND entityType = 1" : "AND ISNULL(entityType,0) <> 1"), ConnectionInformation.DBType);
                update.AddField("startKeyObject", this.StartKey);
                update.AddField("startValue", this.StartValue);
                update.AddField("sortProperty", this.SortColumnName);
                UpdateBlockRecord(update.ToString());
            }
        }

        /// <summary>
        /// Sets the end.
        /// </summary>
        /// <param name="sortProperty">The sort property.</param>
        /// <param name="endKey">The end key.</param>
        /// <param name="endValue">The end value.</param>
        public void SetEnd(string sortProperty, object endKey, object endValue)
        {
            // Mirror of SetStart: moves only the end bound and the sort column name.
            this.SortColumnName = sortProperty;
            this.EndKey = endKey;
            this.EndValue = endValue;
            if (UpdateDatabase)
            {
                SqlUpdateCommandString update = new SqlUpdateCommandString("Block", "tableName='" + this.EscapedTableName + "' AND userId=" + this.User.Id.ToString() + (this._EntityType == TableViewBlockType.Range ? " AND entityType = 1" : "AND ISNULL(entityType,0) <> 1"), ConnectionInformation.DBType);
                update.AddField("endKeyObject", this.EndKey);
                update.AddField("endValue", this.EndValue);
                update.AddField("sortProperty", this.SortColumnName);

                UpdateBlockRecord(update.ToString());
            }
        }



        /// <summary>
        /// Gets the default where clause.
        /// </summary>
        /// <returns></returns>
        public string GetDefaultWhereClause()
        {
            // Defaults to ascending and switches to descending only when the sort column is known
            // in IndexColumns and flagged descending. A missing TableInformation or an empty sort
            // column therefore gives ascending.
            bool isAscendingColumn = true;
            if (this.TableInformation != null && !string.IsNullOrEmpty(this.SortColumnName) && this.TableInformation.IndexColumns.ContainsKey(this.SortColumnName) && this.TableInformation.IndexColumns[this.SortColumnName].IsDescendingColumn)
            {
                isAscendingColumn = false;
            }
            return GetDefaultWhereClause(isAscendingColumn);
        }

        /// <summary>
        /// Gets the default where clause.
        /// </summary>
        /// <returns></returns>
        public string GetDefaultWhereClause(bool isAscendingColumn)
        {
            // A clear block returns an empty string, which callers must treat as no filter at all.
            StringBuilder whereClause = new StringBuilder();
            if (this.IsClear)
            {
                return whereClause.ToString();
            }
            IComparable startValComp;
            if (StartValue == null || StartValue == System.DBNull.Value)
                startValComp = null;
            else
                startValComp = (IComparable)StartValue;

            bool endValueNull = false;
            if (EndValue == null || EndValue == System.DBNull.Value)
                endValueNull = true;

            // Range blocks take the column direction as a parameter. Normal blocks pick the
            // ascending or descending builder, and those builders also bound the unique key at
            // equal sort values.
            if (this.EntityType == TableViewBlockType.Range)
                BuildRangeWhereClause(whereClause, startValComp, endValueNull,isAscendingColumn);
            else if (isAscendingColumn)
                BuildAscendingWhereClause(whereClause, startValComp, endValueNull);
            else
                BuildDescendingWhereClause(whereClause, startValComp, endValueNull);
            return whereClause.ToString();
        }

        /// <summary>
        /// Returns the delimited table and column for a sort property. A column taken from another
        /// table is qualified with that table's name and column instead. The name must exist in
        /// IndexColumns, because the indexer is used without a check.
        /// </summary>
        private string GetSortColumnString(LorreviaProvider provider, string sortColumnName)
        {
            string sortColumnString;
            sortColumnString = provider.DelimitColumn(this.TableInformation.TableName, this.TableInformation.IndexColumns[sortColumnName].DataBaseColumnName);
            if (this.TableInformation.IndexColumns[sortColumnName].IsFromOtherTable)
            {
                sortColumnString = provider.DelimitColumn(this.TableInformation.IndexColumns[sortColumnName].OtherTableName, this.TableInformation.IndexColumns[sortColumnName].OtherTableColumnName);
            }
            return sortColumnString;
        }

        /// <summary>
        /// Filters on sort values only; unique keys take no part. Equal or both-null bounds give a
        /// single equality or IS NULL test. Otherwise the result is start equality OR end equality
        /// OR strictly between. In shape, ascending with 10 and 20: (col = 10 ) OR (col = 20 ) OR
        /// ((col &gt; 10 ) AND (col &lt; 20)).
        /// </summary>
        private void BuildRangeWhereClause(StringBuilder whereClause, IComparable startValComp, bool endValueNull, bool isAscendingColumn)
        {
            // Falls back to the Microsoft SQL provider when no connection information is
            // available.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            if (this.ConnectionInformation != null)
                provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

            string startIsMarkedString = string.Empty;
            string endIsMarkedString = string.Empty;
            // The name comparison ignores case. Each bound first gets a plain equality test. A
            // bool, Int16 or Int32 bound is then replaced by a mark test for the user's marking
            // id: a nonzero value from ToType<int> tests for marked, and zero tests for NOT
            // marked.
            if (this.User != null && this.TableInformation != null && !string.IsNullOrEmpty(this.TableInformation.MarkedFieldName) && this.TableInformation.MarkedFieldName.ToLower() == this.SortColumnName.ToLower())
            {
                startIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue);
                endIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue);
                if (StartValue is bool || StartValue is Int16 || StartValue is Int32)
                {
                    int m = StartValue.ToType<int>();
                    if (m != 0)
                        startIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    else
                        startIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                }
                if (EndValue is bool || EndValue is Int16 || EndValue is Int32)
                {
                    int m = EndValue.ToType<int>();
                    if (m != 0)
                        endIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    else
                        endIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                }
            }

            // Both bounds null, or start equal to end, means the block covers a single sort value,
            // so one condition is enough and nothing else is appended.
            if ((startValComp == null && endValueNull) || (startValComp != null && startValComp.CompareTo(this.EndValue) == 0))
            {
                if ((startValComp == null && endValueNull))
                {
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " IS NULL ");
                }
                else if (!string.IsNullOrEmpty(startIsMarkedString))
                    whereClause.Append(startIsMarkedString);
                else
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue));

                return;
            }

            // Rows that sit exactly on the start value are included.
            if (startValComp != null)
            {
                if (!string.IsNullOrEmpty(startIsMarkedString))
                    whereClause.Append("(" + startIsMarkedString + " ) ");
                else
                    whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue) + " ) ");
            }
            // Rows that sit exactly on the end value are included; the OR is added only when a
            // start term is already present.
            if (!endValueNull)
            {
                if (whereClause.Length > 0)
                    whereClause.Append(" OR ");
                if (!string.IsNullOrEmpty(endIsMarkedString))
                    whereClause.Append("(" + endIsMarkedString + " ) ");
                else
                    whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue) + " ) ");
            }

            // With a null start and a non-null end, the last term takes non-null values below the
            // end (above it for descending columns), and the clause ends there.
            if (startValComp == null && !endValueNull)
            {
                if (whereClause.Length > 0)
                    whereClause.Append(" OR ");
                whereClause.Append(" ((" + GetSortColumnString(provider, SortColumnName) + " IS NOT NULL )");
                string whereLengthComp = " < ";
                if (!isAscendingColumn)
                    whereLengthComp = " > ";
                if (!string.IsNullOrEmpty(endIsMarkedString))
                    whereClause.Append(" AND (" + endIsMarkedString + "))");
                else
                    whereClause.Append(" AND (" + GetSortColumnString(provider, SortColumnName) + whereLengthComp + provider.DelimitValue(EndValue) + "))");

                return;
            }

            if (whereClause.Length > 0)
                whereClause.Append(" OR ");

            // For descending columns the comparisons are swapped, so the between term still runs
            // from the start toward the end.
            string greaterOrLess = " > ";
            if (!isAscendingColumn)
                greaterOrLess = " < ";
            if (!string.IsNullOrEmpty(startIsMarkedString))
                whereClause.Append("((" + startIsMarkedString + ")");
            else
                whereClause.Append("((" + GetSortColumnString(provider, SortColumnName) + greaterOrLess + provider.DelimitValue(StartValue) + " ) ");
            greaterOrLess = " < ";
            if (!isAscendingColumn)
                greaterOrLess = " > ";
            if (!string.IsNullOrEmpty(endIsMarkedString))
                whereClause.Append(" AND (" + endIsMarkedString + "))");
            else
                whereClause.Append(" AND (" + GetSortColumnString(provider, SortColumnName) + greaterOrLess + provider.DelimitValue(EndValue) + "))");
        }

        /// <summary>
        /// Clause for a normal block on a descending column, ordered by sort value and then by
        /// unique key, both descending. In shape, start 50 with key 7 and end 30 with key 2 gives
        /// (col = 50 AND key &lt;= 7) OR (col = 30 AND key &gt;= 2) OR (col &lt; 50 AND col &gt;
        /// 30).
        /// </summary>
        private void BuildDescendingWhereClause(StringBuilder whereClause, IComparable startValComp, bool endValueNull)
        {
            // Reads ConnectionInformation.DBType without a fallback, so connection information
            // must be available here.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

            string startIsMarkedString = string.Empty;
            string endIsMarkedString = string.Empty;
            // Same marked-field handling as the range builder: a nonzero numeric or bool bound
            // tests for marked, and zero tests for NOT marked.
            if (this.User != null && this.TableInformation != null && !string.IsNullOrEmpty(this.TableInformation.MarkedFieldName) && this.TableInformation.MarkedFieldName.ToLower() == this.SortColumnName.ToLower())
            {
                startIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue);
                endIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue);
                if (StartValue is bool || StartValue is Int16 || StartValue is Int32)
                {
                    int m = StartValue.ToType<int>();
                    if (m != 0)
                        startIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    else
                        startIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                }
                if (EndValue is bool || EndValue is Int16 || EndValue is Int32)
                {
                    int m = EndValue.ToType<int>();
                    if (m != 0)
                        endIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    else
                        endIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                }
            }

            // For a single sort value, only the unique key separates the rows, so the key runs
            // from StartKey down to EndKey.
            if ((startValComp == null && endValueNull) || (startValComp != null && startValComp.CompareTo(this.EndValue) == 0))
            {
                whereClause.Append(provider.DelimitColumn(tableName, this.UniqueField) + " <= " + provider.DelimitValue(this.StartKey));
                whereClause.Append(" AND ");
                whereClause.Append(provider.DelimitColumn(tableName, this.UniqueField) + " >= " + provider.DelimitValue(this.EndKey));
                whereClause.Append(" AND ");
                if ((startValComp == null && endValueNull))
                {
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " IS NULL ");
                }
                else if (!string.IsNullOrEmpty(startIsMarkedString))
                    whereClause.Append(startIsMarkedString);
                else
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue));

                return;
            }

            // The first term holds the rows at the start value with keys at or below StartKey; a
            // null start is matched with IS NULL.
            if (startValComp == null)
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " IS NULL ");
            else if (!string.IsNullOrEmpty(startIsMarkedString))
                whereClause.Append("(" + startIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue));
            whereClause.Append(" AND " + provider.DelimitColumn(tableName, this.UniqueField) + " <= " + provider.DelimitValue(this.StartKey) + ")");
            whereClause.Append(" OR ");
            // The second term holds the rows at the end value with keys at or above EndKey.
            if (endValueNull)
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " IS NULL ");
            else if (!string.IsNullOrEmpty(endIsMarkedString))
                whereClause.Append("(" + endIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue));
            whereClause.Append(" AND " + provider.DelimitColumn(tableName, this.UniqueField) + " >= " + provider.DelimitValue(this.EndKey) + ")");

            whereClause.Append(" OR ");
            // With a start value but a null end, the last term keeps only values below the start,
            // and the clause is closed here.
            if (startValComp != null && endValueNull)
            {
                if (!string.IsNullOrEmpty(startIsMarkedString))
                    whereClause.Append("(" + startIsMarkedString);
                else
                    whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " < " + provider.DelimitValue(StartValue));
                whereClause.Append(" )");
                return;
            }

            // The last term holds the values strictly between the two bounds, below the start and
            // above the end.
            if (!string.IsNullOrEmpty(startIsMarkedString))
                whereClause.Append("(" + startIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " < " + provider.DelimitValue(StartValue));
            if (!string.IsNullOrEmpty(endIsMarkedString))
                whereClause.Append(" AND " + endIsMarkedString + ")");
            else
                whereClause.Append(" AND " + GetSortColumnString(provider, SortColumnName) + " > " + provider.DelimitValue(EndValue) + ")");
        }

        /// <summary>
        /// Mirror of the descending builder: keys rise from StartKey to EndKey. In shape, start 10
        /// with key 4 and end 20 with key 9 gives (col = 10 AND key &gt;= 4) OR (col = 20 AND key
        /// &lt;= 9) OR (col &gt; 10 AND col &lt; 20).
        /// </summary>
        private void BuildAscendingWhereClause(System.Text.StringBuilder whereClause, IComparable startValComp, bool endValueNull)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);

            string startIsMarkedString = string.Empty;
            string endIsMarkedString = string.Empty;
            bool hasIsMarkedRecord = false;
            if (this.User != null && this.TableInformation != null && !string.IsNullOrEmpty(this.TableInformation.MarkedFieldName) && this.TableInformation.MarkedFieldName.ToLower() == this.SortColumnName.ToLower())
            {
                hasIsMarkedRecord = true;
                    startIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue);
                    endIsMarkedString = GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue);
                    // Unlike the other builders, a bound counts as marked when
                    // MarkTools.IsFieldMarked accepts its integer value for the user's marking id,
                    // or when it is bool true.
                    if (StartValue is bool || StartValue is Int16 || StartValue is Int32)
                    {
                        if (MarkTools.IsFieldMarked(StartValue.ToType<int>(), User.MarkingId) || (StartValue is bool && StartValue.ToType<bool>()))
                            startIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                        else
                            startIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    }
                    if (EndValue is bool || EndValue is Int16 || EndValue is Int32)
                    {
                        if (MarkTools.IsFieldMarked(EndValue.ToType<int>(), User.MarkingId) || (EndValue is bool && EndValue.ToType<bool>()))
                            endIsMarkedString = MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                        else
                            endIsMarkedString = " NOT " + MarkTools.GetIsMarkedString(GetSortColumnString(provider, SortColumnName), User.MarkingId);
                    }
            }

            // For the marked field, two bounds that are both marked or both unmarked fall in the
            // same group, so the block is handled like a single-value window with key bounds.
            bool sameBlockWindow = false;
            if(hasIsMarkedRecord)
            {
                if(MarkTools.IsFieldMarked(StartValue.ToType<int>(), User.MarkingId) && MarkTools.IsFieldMarked(EndValue.ToType<int>(), User.MarkingId))
                {
                    sameBlockWindow = true;
                }
                if(!MarkTools.IsFieldMarked(StartValue.ToType<int>(), User.MarkingId) && !MarkTools.IsFieldMarked(EndValue.ToType<int>(), User.MarkingId))
                {
                    sameBlockWindow = true;
                }   
            }

            // Both bounds null, equal bounds, or a same-group marked window all use only the key
            // range StartKey to EndKey.
            if ((startValComp == null && endValueNull) || (startValComp != null && startValComp.CompareTo(this.EndValue) == 0) ||
                (hasIsMarkedRecord & sameBlockWindow))
            {
                whereClause.Append(provider.DelimitColumn(tableName, this.UniqueField) + " >= " + provider.DelimitValue(this.StartKey));
                whereClause.Append(" AND ");
                whereClause.Append(provider.DelimitColumn(tableName, this.UniqueField) + " <= " + provider.DelimitValue(this.EndKey));
                whereClause.Append(" AND ");
                if ((startValComp == null && endValueNull))
                {
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " IS NULL ");
                }
                else if (!string.IsNullOrEmpty(startIsMarkedString))
                    whereClause.Append(startIsMarkedString);
                else
                    whereClause.Append(GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue));

                return;
            }

            // The first term holds the rows at the start value with keys at or above StartKey; a
            // null start is matched with IS NULL.
            if (startValComp == null)
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " IS NULL ");
            else if (!string.IsNullOrEmpty(startIsMarkedString))
                whereClause.Append("(" + startIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(StartValue));
            whereClause.Append(" AND " + provider.DelimitColumn(tableName, this.UniqueField) + " >= " + provider.DelimitValue(this.StartKey) + ")");
            whereClause.Append(" OR ");
            // The second term holds the rows at the end value with keys at or below EndKey.
            if (endValueNull)
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " IS NULL ");
            else if (!string.IsNullOrEmpty(endIsMarkedString))
                whereClause.Append("(" + endIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " = " + provider.DelimitValue(EndValue));
            whereClause.Append(" AND " + provider.DelimitColumn(tableName, this.UniqueField) + " <= " + provider.DelimitValue(this.EndKey) + ")");

            whereClause.Append(" OR ");
            // A null start with a non-null end adds the non-null values below the end, and the
            // clause stops there.
            if (startValComp == null && !endValueNull)
            {
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " IS NOT NULL ");
                if (!string.IsNullOrEmpty(endIsMarkedString))
                    whereClause.Append(" AND " + endIsMarkedString + ")");
                else
                    whereClause.Append(" AND " + GetSortColumnString(provider, SortColumnName) + " < " + provider.DelimitValue(EndValue) + ")");

                return;
            }

            // The last term holds the values strictly between the start and the end.
            if (!string.IsNullOrEmpty(startIsMarkedString))
                whereClause.Append("(" + startIsMarkedString);
            else
                whereClause.Append("(" + GetSortColumnString(provider, SortColumnName) + " > " + provider.DelimitValue(StartValue));
            if (!string.IsNullOrEmpty(endIsMarkedString))
                whereClause.Append(" AND " + endIsMarkedString + ")");
            else
                whereClause.Append(" AND " + GetSortColumnString(provider, SortColumnName) + " < " + provider.DelimitValue(EndValue) + ")"); 
        }


        /// <summary>
        /// Determines whether the block contains the record.
        /// </summary>
        /// <param name="uniqueKey">The unique key.</param>
        /// <param name="sortFieldValue">The sort field value.</param>
        /// <param name="sortValueType">Type of the sort value.</param>
        /// <returns></returns>
        public bool ContainsRecord(object uniqueKey, object sortFieldValue, Type sortValueType, bool isAscendingColumn, bool isCaseSensitive)
        {
            // A clear block contains nothing.
            if (IsClear)
                return false;
            int startValidStatus;
            int endValidStatus;

            // The statuses compare the record's sort value with each bound; the final test reads
            // them as signs, where a value after the start is positive and a value before the end
            // is negative. The bounds are passed by ref, so this call may replace them.
            RangeTools.RangeContainsValue(sortFieldValue, sortValueType, isCaseSensitive, out startValidStatus, out endValidStatus, ref _StartValue, ref _EndValue);
            // For the marked field, marked ranks above unmarked. If the start is marked, a marked
            // record scores 0 and an unmarked one -1; if the start is unmarked, a marked record
            // scores 1 and an unmarked one 0. The end is scored the same way.
            if (this.User != null && this.TableInformation != null && !string.IsNullOrEmpty(this.TableInformation.MarkedFieldName) && this.TableInformation.MarkedFieldName.ToLower() == this.SortColumnName.ToLower())
            {
                    bool fieldValueIsMarked = MarkTools.IsFieldMarked(sortFieldValue.ToType<int>(), this.User.MarkingId);
                    if (((this.StartValue is bool && (bool)this.StartValue == true) || MarkTools.IsFieldMarked(this.StartValue.ToType<int>(), this.User.MarkingId)))
                    {
                        if (fieldValueIsMarked)
                            startValidStatus = 0;
                        else
                            startValidStatus = -1;
                    }
                    else
                    {
                        if (fieldValueIsMarked)
                            startValidStatus = 1;
                        else
                            startValidStatus = 0;
                    }

                    if ((this.EndValue is bool && (bool)this.EndValue == true) || MarkTools.IsFieldMarked(this.EndValue.ToType<int>(), this.User.MarkingId))
                    {
                        if (fieldValueIsMarked)
                            endValidStatus = 0;
                        else
                            endValidStatus = -1;
                    }
                    else
                    {
                        if (fieldValueIsMarked)
                            endValidStatus = 1;
                        else
                            endValidStatus = 0;
                    }
            }

            // The unique key must be non-null and implement IComparable, or this cast throws.
            IComparable uniqueKeyComp = (IComparable)uniqueKey;
            // A null StartKey leaves 1, which passes the ascending test's >= 0 on the key but not
            // the descending test's <= 0.
            long startUniqueStatus = 1;
            if (this.StartKey != null)
            {
                // Guid keys are compared as SqlGuid, which uses SQL Server's guid ordering, so the
                // result matches the database's key order. StartKey must then hold a Guid for the
                // cast to work.
                if (uniqueKey.GetType() == typeof(System.Guid))
                {
                    System.Data.SqlTypes.SqlGuid providerGuid = new System.Data.SqlTypes.SqlGuid((System.Guid)uniqueKey);
                    System.Data.SqlTypes.SqlGuid startGuid = new System.Data.SqlTypes.SqlGuid((System.Guid)this.StartKey);
                    startUniqueStatus = providerGuid.CompareTo(startGuid);
                }
                else
                    startUniqueStatus = uniqueKeyComp.CompareTo(StartKey.ToType(uniqueKeyComp.GetType()));
            }

            // A null EndKey leaves -1, which passes the ascending test's <= 0 on the key.
            int endUniqueStatus = -1;
            if (this.EndKey != null)
            {
                if (uniqueKey.GetType() == typeof(System.Guid))
                {
                    System.Data.SqlTypes.SqlGuid providerGuid = new System.Data.SqlTypes.SqlGuid((System.Guid)uniqueKey);
                    System.Data.SqlTypes.SqlGuid endGuid = new System.Data.SqlTypes.SqlGuid((System.Guid)this.EndKey);
                    endUniqueStatus = providerGuid.CompareTo(endGuid);
                }
                else
                    endUniqueStatus = uniqueKeyComp.CompareTo(EndKey.ToType(uniqueKeyComp.GetType()));
            }

            // Ascending: the record is inside when it is past the start value, or on it with a key
            // at or after StartKey, and it is before the end value, or on it with a key at or
            // before EndKey.
            if (isAscendingColumn)
            {
                if (startValidStatus >= 0 && endValidStatus <= 0 && (startValidStatus > 0 || (startValidStatus == 0 && startUniqueStatus >= 0)) && (endValidStatus < 0 || (endValidStatus == 0 && endUniqueStatus <= 0)))
                    return true;
            }
            else
            {
                // Descending: the same test with every direction reversed, matching the descending
                // where clause.
                if (startValidStatus <= 0 && endValidStatus >= 0 && (startValidStatus < 0 || (startValidStatus == 0 && startUniqueStatus <= 0)) && (endValidStatus > 0 || (endValidStatus == 0 && endUniqueStatus >= 0)))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Loads the or insert block record.
        /// </summary>
        private void LoadOrInsertBlockRecord()
        {
            // Without database updates, or without connection information, the block starts empty
            // in memory.
            if (!UpdateDatabase) return;
            // only get this information if it needs to
            // create or get and fill the table block record
            if (this.ConnectionInformation == null) return;
            // Only under an attached debugger on machines whose name contains one of two listed
            // words, a connection is first tried with a one-second connect timeout. If it fails,
            // loading stops quietly instead of waiting for the normal timeout.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                if (System.Environment.MachineName.ToLower().Contains("Workbench".ToLower()) || System.Environment.MachineName.ToLower().Contains("Devbox".ToLower()))
                {
                    try
                    {
                        if (this.ConnectionInformation == null) return;
                        string connectionStr = ConnectionInformation.ConnectionString +"; Connect Timeout=1";

                        using (LorreviaConnection databaseConnection = new LorreviaConnection(ConnectionInformation.DBType, connectionStr))
                        {
                            databaseConnection.Open();
                            databaseConnection.Close();
                        }
                    }
                    catch
                    {
                        return;
                    }
                }
            }
            using (LorreviaConnection databaseConnection = new LorreviaConnection(this.ConnectionInformation))
            {
                databaseConnection.Open();
                // The filter matches the one used by the updates. A null entityType counts as a
                // normal block because of ISNULL(entityType,0) <> 1.
                SqlSelectCommandString selectString = new SqlSelectCommandString("Block", this.ConnectionInformation.DBType, "tableName='" + EscapedTableName + "' AND userId=" + this.User.Id.ToString() + (this._EntityType == TableViewBlockType.Range ? " AND entityType = 1" : " AND ISNULL(entityType,0) <> 1"));
                selectString.AddField("sortProperty", "sortProperty");
                selectString.AddField("startKeyObject", "startKeyObject");
                selectString.AddField("endKeyObject", "endKeyObject");
                selectString.AddField("uniqueProperty", "uniqueProperty");
                selectString.AddField("startValue", "startValue");
                selectString.AddField("endValue", "endValue");

                DataRow row = databaseConnection.GetDataRow(selectString.ToString());
                bool tableBlockRowExists =false;
                if (row != null)
                {
                    tableBlockRowExists = true;
                    // Range settings are restored only from non-empty text. A parse failure is
                    // ignored and leaves _RangeSettings as it was, which is null at construction.
                    if (row["uniqueProperty"] != null && row["uniqueProperty"] != System.DBNull.Value)
                    {
                        string uniqueProperty = StringTools.GetString(row["uniqueProperty"]);
                        if (uniqueProperty != null && uniqueProperty.Length > 0)
                        {
                            try
                            {
                                _RangeSettings = DataTools.ConvertFromBinaryXMLStringToObject<RangeSettings>(uniqueProperty);
                            }
                            catch (Exception)
                            { }
                        }
                    }
                    // An empty stored sort property leaves SortColumnName unchanged.
                    if (row["sortProperty"] != null && row["sortProperty"] != System.DBNull.Value && row["sortProperty"].ToString().Length > 0)
                    {
                        this.SortColumnName = row["sortProperty"].ToString();
                    }
                    // These go through the setters, so DBNull column values become null.
                    this.StartValue = row["startValue"];
                    this.EndValue = row["endValue"];
                    this._StartKey = null;
                    // Range blocks keep the raw stored key. Normal blocks parse a Guid from its
                    // text, or convert with Convert.ChangeType to the unique field type, so stored
                    // text such as 42 becomes the Int32 42. A conversion failure ends up in the
                    // constructor's catch.
                    if (row["startKeyObject"] != null && row["startKeyObject"] != System.DBNull.Value && row["startKeyObject"].ToString().Length > 0)
                    {
                        if(this.EntityType == TableViewBlockType.Range)
                            this._StartKey = row["startKeyObject"];
                        else if (this.uniqueFieldType == typeof(System.Guid))
                            this._StartKey = new Guid(row["startKeyObject"].ToType<string>());
                        else
                            this._StartKey = Convert.ChangeType(row["startKeyObject"], this.uniqueFieldType);
                    }
                    // The end key is reset and converted by the same rules as the start key.
                    _EndKey = null;
                    if (row["endKeyObject"] != null && row["endKeyObject"] != System.DBNull.Value && row["endKeyObject"].ToString().Length > 0)
                    {
                        if (this.EntityType == TableViewBlockType.Range)
                            this._EndKey = row["endKeyObject"];
                        else if (this.uniqueFieldType == typeof(System.Guid))
                            this._EndKey = new Guid(row["endKeyObject"].ToType<string>());
                        else
                            this._EndKey = System.Convert.ChangeType(row["endKeyObject"], this.uniqueFieldType);
                    }
                }

                // The inserted row has only the table name, the user id and, for range blocks,
                // entityType 1. A normal row gets no entityType at all, and the normal filter
                // still finds it through ISNULL.
                if (!tableBlockRowExists)// row does not exist
                {
                    // it does not exist so create it.
                    SqlInsertCommandString insert = new SqlInsertCommandString("Block", ConnectionInformation.DBType);
                    insert.AddField("tableName", tableName);
                    insert.AddField("userId", this.User.Id);
                    if (this.EntityType == TableViewBlockType.Range)
                        insert.AddField("entityType", 1);
                    DataTools.ExecuteNonQuery(databaseConnection, (IDbTransaction)null, insert.ToString());
                }
            }
        }

        /// <summary>
        /// Runs one prepared update on a new connection that is opened and disposed for this call.
        /// Errors are not caught here, so they reach whichever of Clear or the Set methods made the
        /// call.
        /// </summary>
        private void UpdateBlockRecord(string updateCommand)
        {
            // Checked again here because Clear calls this method without checking UpdateDatabase
            // itself.
            if (!UpdateDatabase)
                return;
            using (LorreviaConnection databaseConnection = new LorreviaConnection(ConnectionInformation))
            {
                databaseConnection.Open();
                using (LorreviaCommand command = new LorreviaCommand(ConnectionInformation.DBType))
                {
                    command.Connection = databaseConnection;
                    command.CommandText = updateCommand;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
