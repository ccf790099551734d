/*
 * Describes one database table or indexed view for record-by-record browsing, and builds the SQL
 * that moves through it. The current position is the pair of key value and sort value. It is
 * changed through the Update overloads, PushPosition and PopPosition, which raise Updated unless
 * SuspendUpdateEvent is set. Column metadata in IndexColumns drives the rest: GetQuery goes
 * through GetPaginationQuery, which combines GetOrderByClause, GetWhereClause, GetFromClause and
 * GetSortColumnString into a batch that finds one neighbouring key into a variable and then
 * selects that row. CreatePaginationCommand wraps such a batch as the argument of a stored
 * procedure call, and connection details come from the delegate first and the stored object
 * second.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace MelveTor.Data
{
    public class TableInformation
    {
        /// <summary>
        /// Defaults to true but only has an effect when IsSqlView is also true; GetFromClause then
        /// adds the noexpand table hint.
        /// </summary>
        private bool _UseHintNoExpand = true;
        private ApplicationType? _ApplicationType;
        private bool _IsSqlViewBaseTable;
        private bool _UseAlternateSqlViewTable;
        /// <summary>
        /// Target of GetQuery(Pagination, string[]) when UseAlternateSqlViewTable is true; that
        /// query is then built entirely by this other instance, with its own cursor and columns.
        /// </summary>
        private TableInformation _AlternativeSqlViewTableInformation;
        private bool _IsSqlView;
        private string _UnderlyingSqlViewTableName = string.Empty;
        private bool _SuspendUpdateEvent;

        /// <summary>
        /// Raised through OnUpdated with the row (or null) and TableName whenever the position
        /// changes through Update, PushPosition or PopPosition, except while SuspendUpdateEvent is
        /// true.
        /// </summary>
        public event OnUpdatedIndexEventHandler Updated;
        /// <summary>
        /// Raised each time UseDefaultRecordForLookup is read, so reading that property has a side
        /// effect.
        /// </summary>
        public event EventHandler RequestDefaultRecordForLookup;
        public OnShowingColumnFromTableIndexHandler ShowingColumnFromTableIndex;

        /// <summary>
        /// Keyed by TableFieldInformation.DataBaseColumnName in sorted order; AddFieldForSetFields
        /// keeps the first entry for a column name and ignores later ones.
        /// </summary>
        private SortedList<string, TableFieldInformation> _SetFieldsCollection = new SortedList<string, TableFieldInformation>();
        protected string _TableName;
        private string _KeyField;
        /// <summary>
        /// Together with _SortValue this is the cursor that GetWhereClause compares against; a null
        /// or empty key makes GetPaginationQuery fall back to the first row.
        /// </summary>
        private object _KeyValue;
        private string _SortField;
        /// <summary>
        /// Value of the sort column for the current key; null or DBNull selects the NULL-group
        /// branches in GetWhereClause and GetPaginationQuery.
        /// </summary>
        private object _SortValue;
        private object _AlternateColumnDisplayValue;
        private Type _KeyType;
        private User _User;
        private GetConnectionInformationDelegate _ConnectionInformationDelegate;
        private DatabaseConnectionInformation _ConnectionInformation;
        private TableViewBlock _Block;
        // Used in search/selection screens
        private TableViewBlock _Range;
        private string _SeedField = "seed";
        private DatabaseType _DatabaseType = DatabaseType.Microsoft_SQL;
        private string _InactiveFieldName = "inactive";
        private string _InactiveTableName = "";
        private string _InactiveFieldLabel = "Hide Inactive";
        private bool _ResetSortValueAfterLookup = true;
        private string _MarkedFieldName = string.Empty;
        private bool _UseAlternateMarking = false;
        private string _AdditionalWhereClause = string.Empty;
        private string _RecordTypeName = "record";
        private bool _IsAdminTable;
        /// <summary>
        /// Case-insensitive on column names, so lookups that differ only in letter case reach the
        /// same description.
        /// </summary>
        private Dictionary<string, string> _ColumnDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        private string _AuditReferenceField1 = string.Empty;
        private string _AuditReferenceField2 = string.Empty;
        private string _AuditReferenceField3 = string.Empty;
        private string _AuditReferenceField4 = string.Empty;
        private SecurityItem _EditRecordSecurityItem;
        private Type _EditRecordFormType;
        private object[] _EditRecordFormArgs;
        private string _EditRecordFormButtonText = string.Empty;
        private bool _AllowEditRecordFromSearch = true;
        /// <summary>
        /// Column metadata keyed case-insensitively by column name. Update(DataRow),
        /// GetSortColumnAliasedString and GetPaginationQuery read entries through the indexer,
        /// which throws when the name is missing; GetFromClause scans every value to build joins.
        /// </summary>
        private Dictionary<string, TableFieldInformation> _IndexColumns = new Dictionary<string, TableFieldInformation>(StringComparer.InvariantCultureIgnoreCase);
        private string _LastSearchColumn = string.Empty;
        private DataSet _SchemaDataSet;
        private bool _AlwaysHideInactive = true;
        private bool _InactiveIsValid;
        private List<string> encryptedStringColumns = new List<string>();

        /// <summary>
        /// Every public constructor ends here. Callers pass either a connection object or a
        /// delegate, and the chain passes null for the other one.
        /// </summary>
        private TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, DatabaseConnectionInformation connectionInformation,
            GetConnectionInformationDelegate getConnectionInformationDelegate, string recordTypeName,
            Type editRecordFormType, SecurityItem securityItem)
        {
            _EditRecordSecurityItem = securityItem;
            _EditRecordFormType = editRecordFormType;
            _RecordTypeName = recordTypeName;
            _TableName = tableName;
            _KeyField = keyField;
            _SortField = sortField;
            _KeyType = keyType;
            _User = user;
            _ConnectionInformationDelegate = getConnectionInformationDelegate;
            _ConnectionInformation = connectionInformation;

            // Read through the property rather than the field, so a delegate is already invoked
            // here; when neither source yields anything, _DatabaseType stays Microsoft_SQL.
            if (ConnectionInformation != null)
            {
                _DatabaseType = ConnectionInformation.DBType;
            }

            // Both blocks are built from the same table, key and connection sources, with this
            // instance as parent; the Range one is created with TableViewBlockType.Range and is
            // the block that Update(string, object) clears when the sort field changes.
            _Block = new TableViewBlock(tableName, keyField, keyType, user, ConnectionInformation, _ConnectionInformationDelegate, this);
            _Range = new TableViewBlock(tableName, keyField, keyType, user, ConnectionInformation, _ConnectionInformationDelegate, this, TableViewBlockType.Range);
            // This provider is chosen once, from the database type known at construction.
            // GetPaginationQuery uses it, while GetWhereClause and GetOrderByClause fetch a
            // provider from _DatabaseType on each call, so a later change to DatabaseType reaches
            // them but not this field.
            provider = LorreviaProviderFactory.GetProvider(_DatabaseType);
            _AdditionalWhereClause = string.Empty;
            _MarkedFieldName = markedFieldName;
        }

        /// <summary>
        /// Connection-object constructors; this one uses "record" as the record type name and sets
        /// no edit form or security item.
        /// </summary>
        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, DatabaseConnectionInformation connectionInformation)
            : this(user, tableName, keyField, keyType, sortField, markedFieldName,
            connectionInformation, "record")
        {

        }

        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, DatabaseConnectionInformation connectionInformation, string recordTypeName)
            : this(user, tableName, keyField, keyType, sortField, markedFieldName, connectionInformation, recordTypeName, (Type)null)
        {

        }

        /// <summary>
        /// Passes a null delegate and a null security item to the main constructor.
        /// </summary>
        private TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, DatabaseConnectionInformation connectionInformation,
            string recordTypeName, Type editRecordFormType) : this(user, tableName, keyField, keyType, sortField, markedFieldName,
            connectionInformation, null, recordTypeName, editRecordFormType, null)
        {
        }

        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, DatabaseConnectionInformation connectionInformation,
            string recordTypeName, Type editRecordFormType, SecurityItem securityItem) : this(user, tableName, keyField, keyType,
            sortField, markedFieldName, connectionInformation, null, recordTypeName, editRecordFormType, securityItem)
        {

        }

        /// <summary>
        /// Delegate-based constructors mirror the connection-object ones. The stored connection
        /// object starts as null, so ConnectionInformation returns null whenever the delegate
        /// returns null.
        /// </summary>
        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, GetConnectionInformationDelegate getConnectionInformationDelegate)
            : this(user, tableName, keyField, keyType, sortField, markedFieldName, getConnectionInformationDelegate, "record")
        {

        }

        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, GetConnectionInformationDelegate getConnectionInformationDelegate, string recordTypeName)
            : this(user, tableName, keyField, keyType, sortField, markedFieldName, getConnectionInformationDelegate, recordTypeName, (Type)null)
        {

        }

        private TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, GetConnectionInformationDelegate getConnectionInformationDelegate,
            string recordTypeName, Type editRecordFormType) : this(user, tableName, keyField, keyType, sortField, markedFieldName,
            null, getConnectionInformationDelegate, recordTypeName, editRecordFormType, null)
        {
        }

        public TableInformation(User user, string tableName, string keyField, Type keyType,
            string sortField, string markedFieldName, GetConnectionInformationDelegate getConnectionInformationDelegate,
            string recordTypeName, Type editRecordFormType, SecurityItem securityItem) : this(user, tableName, keyField, keyType,
            sortField, markedFieldName, null, getConnectionInformationDelegate, recordTypeName, editRecordFormType, securityItem)
        {

        }




        public ApplicationType? ApplicationType
        {
            get { return _ApplicationType; }
            set
            {
                if (_ApplicationType == value)
                {
                    return;
                }
                _ApplicationType = value;
            }
        }

        public bool IsSqlViewBaseTable
        {
            get { return _IsSqlViewBaseTable; }
            set
            {
                if (_IsSqlViewBaseTable == value)
                {
                    return;
                }
                _IsSqlViewBaseTable = value;
            }
        }

        /// <summary>
        /// When true, GetQuery(Pagination, string[]) returns the query of
        /// AlternativeSqlViewTableInformation, which it reads without a null check, so that
        /// property needs a value first.
        /// </summary>
        public bool UseAlternateSqlViewTable
        {
            get { return _UseAlternateSqlViewTable; }
            set
            {
                if (_UseAlternateSqlViewTable == value)
                {
                    return;
                }
                _UseAlternateSqlViewTable = value;
            }
        }

        public bool UseHintNoExpand
        {
            get { return _UseHintNoExpand; }
            set
            {
                if (_UseHintNoExpand == value)
                {
                    return;
                }
                _UseHintNoExpand = value;
            }
        }

        public TableInformation AlternativeSqlViewTableInformation
        {
            get { return _AlternativeSqlViewTableInformation; }
            set
            {
                if (_AlternativeSqlViewTableInformation == value)
                {
                    return;
                }
                _AlternativeSqlViewTableInformation = value;
            }
        }

        /// <summary>
        /// Marks the table as an SQL view; combined with UseHintNoExpand this adds the noexpand
        /// hint in GetFromClause.
        /// </summary>
        public bool IsSqlView
        {
            get { return _IsSqlView; }
            set
            {
                if (_IsSqlView == value)
                {
                    return;
                }
                _IsSqlView = value;
            }
        }

        public string UnderlyingSqlViewTableName
        {
            get { return _UnderlyingSqlViewTableName; }
            set
            {
                if (_UnderlyingSqlViewTableName == value)
                {
                    return;
                }
                _UnderlyingSqlViewTableName = value;
            }
        }

        /// <summary>
        /// While true, OnUpdated raises nothing, but the key and sort values still change.
        /// </summary>
        public bool SuspendUpdateEvent
        {
            get { return _SuspendUpdateEvent; }
            set
            {
                if (_SuspendUpdateEvent == value)
                {
                    return;
                }
                _SuspendUpdateEvent = value;
            }
        }

        public SortedList<string, TableFieldInformation> SetFieldsCollection
        {
            get { return _SetFieldsCollection; }
        }

        public string TableName
        {
            get
            {
                return _TableName;
            }
        }

        public string KeyField
        {
            get
            {
                return _KeyField;
            }
        }

        /// <summary>
        /// Changed through Update, PushPosition, PopPosition, SetKeyFromDatabase and ClearKey; the
        /// last two raise no event.
        /// </summary>
        public object KeyValue
        {
            get
            {
                return _KeyValue;
            }
        }

        public string SortField
        {
            get
            {
                return _SortField;
            }
        }

        public object SortValue
        {
            get
            {
                return _SortValue;
            }
        }

        public bool ResetSortValueAfterLookup
        {
            get
            {
                return _ResetSortValueAfterLookup;
            }
            set
            {
                if (_ResetSortValueAfterLookup == value)
                {
                    return;
                }
                _ResetSortValueAfterLookup = value;
            }
        }

        /// <summary>
        /// The equality check compares object references, so assigning an equal but separately
        /// boxed value still stores it.
        /// </summary>
        public object AlternateColumnDisplayValue
        {
            get
            {
                return _AlternateColumnDisplayValue;
            }
            set
            {
                if (_AlternateColumnDisplayValue == value)
                {
                    return;
                }
                _AlternateColumnDisplayValue = value;
            }
        }

        public string SeedField
        {
            get
            {
                return _SeedField;
            }
            set
            {
                if (_SeedField == value)
                {
                    return;
                }
                _SeedField = value;
            }
        }

        public DatabaseType DatabaseType
        {
            get
            {
                return _DatabaseType;
            }
            set
            {
                if (_DatabaseType == value)
                {
                    return;
                }
                _DatabaseType = value;
            }
        }

        public Type KeyType
        {
            get
            {
                return _KeyType;
            }
        }

        public User User
        {
            get
            {
                return _User;
            }
        }

        /// <summary>
        /// We need to be able to set the delegate for things before Form_Load is called.
        /// </summary>.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public GetConnectionInformationDelegate ConnectionInformationDelegate
        {
            get
            {
                return _ConnectionInformationDelegate;
            }
            set
            {
                if (_ConnectionInformationDelegate == value)
                {
                    return;
                }
                _ConnectionInformationDelegate = value;
            }
        }

        /// <summary>
        /// Resolution order: the delegate's result when the delegate exists and returns non-null,
        /// otherwise the stored object. The delegate runs on every read, including the several
        /// reads inside UpdateSortValue and CreatePaginationCommand.
        /// </summary>
        public DatabaseConnectionInformation ConnectionInformation
        {
            get
            {
                if (ConnectionInformationDelegate != null)
                {
                    DatabaseConnectionInformation infoFromDelegate = ConnectionInformationDelegate();
                    if (infoFromDelegate != null)
                    {
                        return infoFromDelegate;
                    }
                }
                return _ConnectionInformation;
            }
            set
            {
                if (_ConnectionInformation == value)
                {
                    return;
                }
                _ConnectionInformation = value;
            }
        }

        public TableViewBlock Block
        {
            get
            {
                return _Block;
            }
            set
            {
                if (_Block == value)
                {
                    return;
                }
                _Block = value;
            }
        }

        public TableViewBlock Range
        {
            get
            {
                return _Range;
            }
            set
            {
                if (_Range == value)
                {
                    return;
                }
                _Range = value;
            }
        }

        public string InactiveFieldName
        {
            get
            {
                return _InactiveFieldName;
            }
            set
            {
                if (_InactiveFieldName == value)
                {
                    return;
                }
                _InactiveFieldName = value;
            }
        }

        /// <summary>
        /// Returns TableName when HasValue() is false for the stored name.
        /// </summary>
        public string InactiveTableName
        {
            get
            {
                if (_InactiveTableName.HasValue())
                {
                    return _InactiveTableName;
                }
                return TableName;
            }
            set
            {
                if (_InactiveTableName == value)
                {
                    return;
                }
                _InactiveTableName = value;
            }
        }

        public string InactiveFieldLabel
        {
            get
            {
                return _InactiveFieldLabel;
            }
            set
            {
                if (_InactiveFieldLabel == value)
                {
                    return;
                }
                _InactiveFieldLabel = value;
            }
        }

        /// <summary>
        /// While UseAlternateMarking is true, the getter returns the fixed name "isMarked" whatever
        /// the setter stored; the stored name comes back once the flag is cleared.
        /// </summary>
        public string MarkedFieldName
        {
            get
            {
                if (_UseAlternateMarking)
                {
                    // Hard code at this time; this could be used at some point.
                    return "isMarked";
                }
                return _MarkedFieldName;
            }
            set
            {
                if (_MarkedFieldName == value)
                {
                    return;
                }
                _MarkedFieldName = value;
            }
        }

        public bool UseAlternateMarking
        {
            get { return _UseAlternateMarking; }
            set
            {
                if (_UseAlternateMarking == value)
                {
                    return;
                }
                _UseAlternateMarking = value;
            }
        }

        /// <summary>
        /// Extra condition text that GetPaginationQuery appends, through
        /// AppendAdditionalWhereClause, to both the main key lookup and the fallback lookups.
        /// </summary>
        public string AdditionalWhereClause
        {
            get
            {
                return _AdditionalWhereClause;
            }
            set
            {
                if (_AdditionalWhereClause == value)
                {
                    return;
                }
                _AdditionalWhereClause = value;
            }
        }

        public string RecordTypeName
        {
            get
            {
                return _RecordTypeName;
            }
            set
            {
                if (_RecordTypeName == value)
                {
                    return;
                }
                _RecordTypeName = value;
            }
        }

        public bool IsAdminTable
        {
            get
            {
                return _IsAdminTable;
            }
            set
            {
                if (_IsAdminTable == value)
                {
                    return;
                }
                _IsAdminTable = value;
            }
        }

        public Dictionary<string, string> ColumnDescriptions
        {
            get
            {
                return _ColumnDescriptions;
            }
        }

        public string AuditReferenceField1
        {
            get
            {
                return _AuditReferenceField1;
            }
            set
            {
                if (_AuditReferenceField1 == value)
                {
                    return;
                }
                _AuditReferenceField1 = value;
            }
        }
        public string AuditReferenceField2
        {
            get
            {
                return _AuditReferenceField2;
            }
            set
            {
                if (_AuditReferenceField2 == value)
                {
                    return;
                }
                _AuditReferenceField2 = value;
            }
        }
        public string AuditReferenceField3
        {
            get
            {
                return _AuditReferenceField3;
            }
            set
            {
                if (_AuditReferenceField3 == value)
                {
                    return;
                }
                _AuditReferenceField3 = value;
            }
        }
        public string AuditReferenceField4
        {
            get
            {
                return _AuditReferenceField4;
            }
            set
            {
                if (_AuditReferenceField4 == value)
                {
                    return;
                }
                _AuditReferenceField4 = value;
            }
        }

        public SecurityItem EditRecordSecurityItem
        {
            get
            {
                return _EditRecordSecurityItem;
            }
            set
            {
                if (_EditRecordSecurityItem == value)
                {
                    return;
                }
                _EditRecordSecurityItem = value;
            }
        }

        public Type EditRecordFormType
        {
            get
            {
                return _EditRecordFormType;
            }
            set
            {
                if (_EditRecordFormType == value)
                {
                    return;
                }
                _EditRecordFormType = value;
            }
        }

        public object[] EditRecordFormArgs
        {
            get
            {
                return _EditRecordFormArgs;
            }
            set
            {
                if (_EditRecordFormArgs == value)
                {
                    return;
                }
                _EditRecordFormArgs = value;
            }
        }

        public string EditRecordFormButtonText
        {
            get
            {
                return _EditRecordFormButtonText;
            }
            set
            {
                if (_EditRecordFormButtonText == value)
                {
                    return;
                }
                _EditRecordFormButtonText = value;
            }
        }

        public bool AllowEditRecordFromSearch
        {
            get
            {
                return _AllowEditRecordFromSearch;
            }
            set
            {
                if (_AllowEditRecordFromSearch == value)
                {
                    return;
                }
                _AllowEditRecordFromSearch = value;
            }
        }

        public Dictionary<string, TableFieldInformation> IndexColumns
        {
            get
            {
                return _IndexColumns;
            }
        }

        public string LastSearchColumn
        {
            get
            {
                return _LastSearchColumn;
            }
            set
            {
                if (_LastSearchColumn == value)
                {
                    return;
                }
                _LastSearchColumn = value;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one assigns without an equality check; GetEmptyTable
        /// reads the table named TableName from it.
        /// </summary>
        public DataSet SchemaDataSet
        {
            get
            {
                return _SchemaDataSet;
            }
            set
            {
                _SchemaDataSet = value;
            }
        }

        public bool AlwaysHideInactive
        {
            get
            {
                return _AlwaysHideInactive;
            }
            set
            {
                if (_AlwaysHideInactive == value)
                {
                    return;
                }
                _AlwaysHideInactive = value;
            }
        }

        public bool InactiveIsValid
        {
            get
            {
                return _InactiveIsValid;
            }
            set
            {
                if (_InactiveIsValid == value)
                {
                    return;
                }
                _InactiveIsValid = value;
            }
        }

        /// <summary>
        /// Reading this raises RequestDefaultRecordForLookup synchronously and returns true if any
        /// handler is attached; with no handler it returns false and raises nothing.
        /// </summary>
        public bool UseDefaultRecordForLookup
        {
            get
            {
                if (RequestDefaultRecordForLookup != null)
                {
                    RequestDefaultRecordForLookup(this, new EventArgs());
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A second field with the same DataBaseColumnName is ignored, so the first registration
        /// wins.
        /// </summary>
        public void AddFieldForSetFields(TableFieldInformation tableField)
        {
            if (!_SetFieldsCollection.ContainsKey(tableField.DataBaseColumnName))
            {
                _SetFieldsCollection.Add(tableField.DataBaseColumnName, tableField);
            }
        }

        /// <summary>
        /// Sets the key without touching the sort value and without raising Updated;
        /// UpdateSortValue can be called afterwards to reload the matching sort value.
        /// </summary>
        public void SetKeyFromDatabase(object keyValue)
        {
            _KeyValue = keyValue;
        }

        /// <summary>
        /// Replaces the sort field silently: unlike Update(string, object), it neither raises
        /// Updated nor clears Range, and the sort value is left as it was.
        /// </summary>
        public void SetSortFieldFromDatabase(string sortField)
        {
            _SortField = sortField;
        }

        /// <summary>
        /// Reloads _SortValue for the current key with a scalar query. Nothing happens when no
        /// connection is available, and a null or DBNull key clears the sort value.
        /// </summary>
        public virtual void UpdateSortValue()
        {
            if (ConnectionInformation != null)
            {
                if (KeyValue == null || KeyValue == DBNull.Value)
                {
                    _SortValue = null;
                }
                else
                {
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
                    // For key 42 this gives the delimited key column of TableName, then " = ",
                    // then the provider's delimited form of 42.
                    string keyString = string.Format("{0} = {1}", provider.DelimitColumn(TableName, KeyField), provider.DelimitValue(KeyValue));
                    try
                    {
                        // Only get the key - clear options
                        string sortColumnString = GetSortColumnString(provider, SortField);
                        // The FROM clause carries the joins for other-table columns, so a sort
                        // column that lives in a joined table can still be read.
                        string fromClause = GetFromClause(SortField, provider);
                        string query = string.Format("SELECT {0} FROM {1} WHERE {2};", sortColumnString, fromClause, keyString);
                        // Any exception from building or running the query is caught, which leaves
                        // the previous _SortValue in place.
                        _SortValue = DataTools.ExecuteScalar(ConnectionInformation, query);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Clears both halves of the cursor without raising Updated; the next GetPaginationQuery
        /// then starts at the first row because the key is null.
        /// </summary>
        public void ClearKey()
        {
            _KeyValue = null;
            _SortValue = null;
        }

        /// <summary>
        /// Sets the position and hands the row to Updated handlers; the other overloads pass null
        /// for it.
        /// </summary>
        public void Update(object keyValue, object sortValue, DataRow row)
        {
            _KeyValue = keyValue;
            _SortValue = sortValue;
            OnUpdated(EventArgs.Empty, row);
        }

        public void Update(object keyValue, object sortValue)
        {
            _KeyValue = keyValue;
            _SortValue = sortValue;
            OnUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// Switches the sort order. Handlers see the new field and value first, and Range is
        /// cleared afterwards only if the field name actually changed.
        /// </summary>
        public void Update(string sortField, object sortValue)
        {
            string prevSort = SortField;
            _SortField = sortField;
            _SortValue = sortValue;
            OnUpdated(EventArgs.Empty);
            // Null and empty are both turned into empty, so the comparison below treats them as
            // the same field.
            if (string.IsNullOrEmpty(prevSort))
            {
                prevSort = string.Empty;
            }
            if (string.IsNullOrEmpty(sortField))
            {
                sortField = string.Empty;
            }
            // Case-insensitive: going from Name to name keeps Range, while going from Name to City
            // clears it.
            if (!prevSort.Equals(sortField, StringComparison.InvariantCultureIgnoreCase))
            {
                Range.Clear();
            }
        }

        /// <summary>
        /// Sets only the key; the sort value keeps its old value, and any exception thrown by an
        /// Updated handler is caught here. It reads ConnectionInformation.DBType first, so a
        /// connection must be available.
        /// </summary>
        public void Update(object keyValue)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(ConnectionInformation.DBType);
            string keyString = string.Format("{0} = {1}", provider.DelimitColumn(KeyField), provider.DelimitValue(keyValue));
            _KeyValue = keyValue;
            try
            {
                OnUpdated(EventArgs.Empty);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the key and sort value from a fetched row; a null row changes nothing. SortField
        /// must be a key of IndexColumns, since the indexer below throws otherwise.
        /// </summary>
        public void Update(DataRow currentRecord)
        {
            if (currentRecord == null)
            {
                return;
            }
            // Only get the key - clear options
            _KeyValue = currentRecord[_KeyField];
            // check IndexColumn to see if we should use an alternate sort
            if (IndexColumns[_SortField].UseAlternateSortColumn)
            {
                // An alternate sort column is read from the row under its own name, so the row
                // must contain that column.
                _SortValue = currentRecord[IndexColumns[_SortField].AlternateSortColumnName];
            }
            else if (currentRecord.Table.Columns.Contains(_SortField))
            {
                // When the sort column is not in the row, the sort value becomes null, which later
                // sends navigation into the NULL-group branches.
                _SortValue = currentRecord[_SortField];
            }
            else
            {
                _SortValue = null;
            }
            OnUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// Each entry is a two-element array holding the key and sort value that were current
        /// before PushPosition moved.
        /// </summary>
        private Stack<object[]> postionStack = new Stack<object[]>();

        /// <summary>
        /// Saves the current position, then moves to the given one through Update, which raises
        /// Updated.
        /// </summary>
        public void PushPosition(object keyValue, object sortValue)
        {
            object[] currentState = new object[] {
                _KeyValue,
                _SortValue
            };
            postionStack.Push(currentState);
            Update(keyValue, sortValue);
        }

        /// <summary>
        /// Restores the most recently pushed position and raises Updated; with nothing pushed it
        /// does nothing.
        /// </summary>
        public void PopPosition()
        {
            if (postionStack.Count > 0)
            {
                object[] stackState = postionStack.Pop();
                Update(stackState[0], stackState[1]);
            }
        }

        /// <summary>
        /// Held by GetQuery(Pagination, string[]) while it builds the query; no other method here
        /// takes it.
        /// </summary>
        private object lockObject = new object();
        /// <summary>
        /// The default select list " * " is not the " table.* " pattern that GetPaginationQuery
        /// checks for, so the sort column is appended to it.
        /// </summary>
        public string GetQuery(Pagination pagination)
        {
            return GetQuery(pagination, new string[] { " * " });
        }

        public string GetQuery(Pagination pagination, string[] selectFields)
        {
            string query = string.Empty;
            lock (lockObject)
            {


                // With the alternate view enabled, the whole query comes from that other instance,
                // so its own position and columns apply.
                if (UseAlternateSqlViewTable)
                {
                    return AlternativeSqlViewTableInformation.GetQuery(pagination, selectFields);
                }
                query = GetPaginationQuery(pagination, selectFields);
            }
            return query;
        }
        
        /// <summary>
        /// Runs a user-defined condition. When a key is set and whereClause is not empty, the
        /// condition replaces the generated WHERE, while ordering still comes from
        /// GetOrderByClause. Unlike the overload above, this one takes no lock and never hands off
        /// to the alternative view.
        /// </summary>
        public string GetQuery(string[] selectFields,string whereClause)
        {
            return GetPaginationQuery(Pagination.UserDefined, selectFields, whereClause);
        }

        /// <summary>
        /// Builds the condition that selects rows after or before the cursor in (sort value, key)
        /// order, or the cursor row itself for Current.
        /// </summary>
        public virtual string GetWhereClause(Pagination pagination)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_DatabaseType);
            // {0} sort column, {1} sort value, {2} key column, {3} comparison, {4} key value: rows
            // with the same sort value and a key beyond the current one, or any row whose sort
            // value lies beyond.
            string baseWhereClause = "({0} = {1} AND {2} {3} {4}) OR ({0} {3} {1})";
            string relationSelected = string.Empty;
            switch (pagination)
            {
                // First and Last need no condition; the direction from GetOrderByClause alone
                // picks the end.
                case Pagination.First:
                case Pagination.Last:
                    return string.Empty;
                // Current ignores the sort value and matches on the key alone.
                case Pagination.Current:
                    return provider.DelimitColumn(_TableName, _KeyField) + "=" + provider.DelimitValue(_KeyValue);
                case Pagination.Previous:
                    relationSelected = "<";
                    // A NULL sort value cannot be compared with < or >, so the step stays inside
                    // the rows whose sort value is NULL and moves by key only.
                    if (_SortValue == null || _SortValue == DBNull.Value)
                    {
                        // When sorting by the key itself, the sort value and the key are the same
                        // column, so the key comparison is enough.
                        if (_SortField == _KeyField)
                        {
                            return "(" + provider.DelimitColumn(_TableName, _KeyField) + " < " + provider.DelimitValue(_KeyValue) + ")";
                        }
                        else
                        {
                            // With a different sort field, the IS NULL restriction keeps the step
                            // inside the NULL group; leaving that group is handled by the fallback
                            // lookups in GetPaginationQuery.
                            return "(" + GetSortColumnString(provider, _SortField) + " IS NULL AND " + provider.DelimitColumn(_TableName, _KeyField) + " < " + provider.DelimitValue(_KeyValue) + ")";
                        }
                    }
                    break;
                case Pagination.Next:
                    relationSelected = ">";
                    if (_SortValue == null || _SortValue == DBNull.Value)
                    {
                        if (_SortField == _KeyField)
                        {
                            return "(" + provider.DelimitColumn(_TableName, _KeyField) + " > " + provider.DelimitValue(_KeyValue) + ")";
                        }
                        else
                        {
                            return "(" + GetSortColumnString(provider, _SortField) + " IS NULL AND " + provider.DelimitColumn(_TableName, _KeyField) + " > " + provider.DelimitValue(_KeyValue) + ")";
                        }
                    }
                    break;
                // UserDefined reaches the generic format below with an empty comparison;
                // GetPaginationQuery does not call this method for UserDefined.
                default:
                    break;
            }

            // Worked example for Next with sort value 'Smith' and key 42: (sort = 'Smith' AND key
            // > 42) OR (sort > 'Smith'). With ascending order, TOP 1 then gives the next Smith by
            // key, or else the first name after Smith.
            return string.Format(baseWhereClause, GetSortColumnString(provider, _SortField), provider.DelimitValue(_SortValue), provider.DelimitColumn(_TableName, _KeyField), relationSelected, provider.DelimitValue(_KeyValue));
        }

        /// <summary>
        /// Orders by sort column and then by key, so ties are broken by key, matching the two-part
        /// comparison in GetWhereClause. Previous and Last sort descending, so TOP 1 yields the
        /// nearest row backwards or the final row.
        /// </summary>
        public virtual string GetOrderByClause(Pagination pagination)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(_DatabaseType);
            string format = "{0} {1}, {2} {1}";
            string direction = "ASC";
            if (pagination == Pagination.Previous || pagination == Pagination.Last)
            {
                direction = "DESC";
            }
            // When the sort field is the key, the key appears once: "id ASC" instead of "id ASC,
            // id ASC".
            if (_SortField.Equals(_KeyField))
            {
                format = "{0} {1}";
                return string.Format(format, GetSortColumnString(provider, _SortField), direction);
            }
            return string.Format(format, GetSortColumnString(provider, _SortField), direction, provider.DelimitColumn(_TableName, _KeyField));
        }

        /// <summary>
        /// Like GetSortColumnString, but an other-table column is aliased back to its
        /// DataBaseColumnName and computed expressions are ignored; the name must be a key of
        /// IndexColumns.
        /// </summary>
        public string GetSortColumnAliasedString(LorreviaProvider provider, string sortColumnName)
        {
            string sortColumn = provider.DelimitColumn(TableName, IndexColumns[sortColumnName].DataBaseColumnName);
            if (IndexColumns[sortColumnName].UseAlternateSortColumn)
            {
                return provider.DelimitColumn(IndexColumns[sortColumnName].AlternateSortTableName, IndexColumns[sortColumnName].AlternateSortColumnName);
            }
            if (IndexColumns[sortColumnName].IsFromOtherTable)
            {
                sortColumn = provider.Alias(IndexColumns[sortColumnName].OtherTableName, IndexColumns[sortColumnName].OtherTableColumnName, IndexColumns[sortColumnName].DataBaseColumnName);
            }
            return sortColumn;
        }

        /// <summary>
        /// Asks the column for its table through GetTableName; names not in IndexColumns are
        /// returned unchanged.
        /// </summary>
        public string GetSortColumnTableName(string sortColumnName)
        {
            if (IndexColumns.ContainsKey(sortColumnName))
            {
                return IndexColumns[sortColumnName].GetTableName(this);
            }
            return sortColumnName;
        }

        /// <summary>
        /// Select-list form of a column: other-table columns are aliased to DataBaseColumnName,
        /// computed columns give their whole expression text, and plain columns are qualified with
        /// TableName.
        /// </summary>
        public string GetSelectField(LorreviaProvider provider, TableFieldInformation currentColumn)
        {
            if (currentColumn.IsFromOtherTable)
            {
                return provider.Alias(currentColumn.OtherTableName, currentColumn.OtherTableColumnName, currentColumn.DataBaseColumnName);
            }
            else
            {
                if (!string.IsNullOrEmpty(currentColumn.ComputedColumnExpression))
                {
                    return currentColumn.ComputedColumnExpression;
                }
                else
                {
                    return provider.DelimitColumn(TableName, currentColumn.DataBaseColumnName);
                }
            }
        }

        /// <summary>
        /// Expression used in ORDER BY and WHERE for a column. Priority: the alternate sort column,
        /// then the computed expression when sorting on it is allowed, then the other-table column,
        /// then the column in this table. Names missing from IndexColumns are returned as given.
        /// </summary>
        public string GetSortColumnString(LorreviaProvider provider, string sortColumnName)
        {
            if (IndexColumns.ContainsKey(sortColumnName))
            {
                string sortColumn = provider.DelimitColumn(TableName, IndexColumns[sortColumnName].DataBaseColumnName);
                if (IndexColumns[sortColumnName].UseAlternateSortColumn)
                {
                    return provider.DelimitColumn(IndexColumns[sortColumnName].AlternateSortTableName, IndexColumns[sortColumnName].AlternateSortColumnName);
                }
                if (IndexColumns[sortColumnName].IsFromOtherTable)
                {
                    sortColumn = provider.DelimitColumn(IndexColumns[sortColumnName].OtherTableName, IndexColumns[sortColumnName].OtherTableColumnName);
                }

                if (!string.IsNullOrEmpty(IndexColumns[sortColumnName].ComputedColumnExpression)
                    && IndexColumns[sortColumnName].AllowSortComputedColumnExpression)
                {
                    // Only the text after the first '=' is used: "FullName = First + ' ' + Last"
                    // sorts by "First + ' ' + Last". With no '=', or one in first position, the
                    // column found above is kept.
                    int equalIndex = IndexColumns[sortColumnName].ComputedColumnExpression.IndexOf('=');
                    if (equalIndex > 0)
                    {
                        sortColumn = IndexColumns[sortColumnName].ComputedColumnExpression.Substring(equalIndex + 1).Trim();
                    }
                }

                return sortColumn;
            }
            else if (IndexColumns.Count == 0)
            {
                // With no registered columns, any name is used verbatim as the sort expression.
                return sortColumnName;
            }
            return sortColumnName;
        }

        /// <summary>
        /// Ignores both arguments and returns the qualified key column of this table.
        /// </summary>
        public virtual string GetUniqueKeyField(string sortColumnName, LorreviaProvider provider)
        {
            return provider.DelimitColumn(TableName, KeyField);
        }

        public virtual string GetFromClause(LorreviaProvider provider)
        {
            return GetFromClause(_SortField, provider);
        }

        /// <summary>
        /// Starts from the table name and adds one join per distinct OtherTableName among
        /// IndexColumns; the first column enumerated for an alias decides that join's type and ON
        /// condition.
        /// </summary>
        public virtual string GetFromClause(string sortField, LorreviaProvider provider)
        {
            string fromClause = provider.DelimitTable(TableName);
            if (IsSqlView && UseHintNoExpand)
            {
                fromClause += " with (noexpand) "; // HINT: This allows us to take full advantage of our index view; as in do not expand out the view object.
            }
            List<string> joinTables = new List<string>();
            foreach (TableFieldInformation column in IndexColumns.Values)
            {
                if (column.IsFromOtherTable && !joinTables.Contains(column.OtherTableName))
                {
                    string mainTableName = TableName;
                    // AlternateMainTableName lets the ON condition refer to a table other than
                    // this one, such as another joined alias.
                    if (!string.IsNullOrEmpty(column.AlternateMainTableName))
                    {
                        mainTableName = column.AlternateMainTableName;
                    }
                    // AlternateJoinClause replaces the generated key equality entirely. Otherwise
                    // the join reads mainTable.MainTableKey = alias.OtherTableKey, with the table
                    // joined under OtherTableOriginalName and aliased as OtherTableName.
                    if (!column.AlternateJoinClause.IsNullOrEmpty())
                    {
                        fromClause += column.JoinTypeText + " " + provider.DelimitTable(column.OtherTableOriginalName) + " " + provider.DelimitTable(column.OtherTableName) + " ON " + column.AlternateJoinClause;
                    }
                    else
                    {
                        fromClause += column.JoinTypeText + " " + provider.DelimitTable(column.OtherTableOriginalName) + " " + provider.DelimitTable(column.OtherTableName) + " ON " + provider.DelimitColumn(mainTableName, column.MainTableKey) + " = " + provider.DelimitColumn(column.OtherTableName, column.OtherTableKey);
                    }
                    joinTables.Add(column.OtherTableName);
                }
            }
            return fromClause;
        }

        public virtual LorreviaCommand CreatePaginationCommand(LorreviaConnection connection, string query)
        {
            LorreviaCommand cmd = new LorreviaCommand(ConnectionInformation.DBType, "GetPageOfData");
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = connection;

            LorreviaParameter param = new LorreviaParameter(ConnectionInformation.DBType);
            param.ParameterName = "@SqlStatement";
            param.Value = query;
            cmd.Parameters.Add(param.InnerParameter);
            return cmd;
        }

        /// <summary>
        /// Maps a registered column's CLR type to a SQL type name. A null name returns an empty
        /// result, while an empty or unregistered name, or any type not listed, throws.
        /// </summary>
        public virtual ColumnDataTypes GetColumnDataTypes(string columnName)
        {
            ColumnDataTypes colDataTypes = new ColumnDataTypes();
            if (columnName == null)
            {
                return colDataTypes;
            }
            // An empty name throws the same exception as an unknown one.
            if (columnName != string.Empty && IndexColumns.ContainsKey(columnName))
            {
                colDataTypes.DataType = IndexColumns[columnName].DataType;
            }
            else
            {
                throw new Exception("columnName: " + columnName + " is not a member of SelectedFields supported in GetColumnDataTypes() in TableViewInformationBase.");
            }

            // Start of GenericWherebuild
            if (colDataTypes.DataType == typeof(DateTime))
            {
                colDataTypes.SqlDataType = "datetime";
            }
            else if (colDataTypes.DataType == typeof(DateTime?))
            {
                colDataTypes.SqlDataType = "datetime";
            }
            else if ((colDataTypes.DataType == typeof(int)) || (colDataTypes.DataType == typeof(System.Int16)))
            {
                // Int16 shares the int mapping, and SByte and Byte below both map to tinyint.
                colDataTypes.SqlDataType = "int";
            }
            else if (colDataTypes.DataType == typeof(Int64))
            {
                colDataTypes.SqlDataType = "bigint";
            }
            else if (colDataTypes.DataType == typeof(string))
            {
                // Strings get a fixed length of 200 whatever the column's own length.
                colDataTypes.SqlDataType = "varchar(200)";
            }
            else if (colDataTypes.DataType == typeof(bool))
            {
                colDataTypes.SqlDataType = "bit";
            }
            else if (colDataTypes.DataType == typeof(double))
            {
                colDataTypes.SqlDataType = "float";
            }
            else if (colDataTypes.DataType == typeof(System.SByte) || colDataTypes.DataType == typeof(System.Byte))
            {
                colDataTypes.SqlDataType = "tinyint";
            }
            else if (colDataTypes.DataType == typeof(System.Guid))
            {
                colDataTypes.SqlDataType = "uniqueidentifier";
            }
            else if (colDataTypes.DataType == typeof(decimal))
            {
                colDataTypes.SqlDataType = "decimal(30, 10)";
            }
            else
            {
                throw new Exception("Data type: " + colDataTypes.DataType.ToString() + " is currently not supported in GetColumnDataTypes() in TableViewInformationBase.");
            }
            return colDataTypes;
        }

        /// <summary>
        /// Returns the schema table named exactly TableName, or null when no schema set has been
        /// assigned or the set lacks that table.
        /// </summary>
        public virtual DataTable GetEmptyTable()
        {
            if (_SchemaDataSet == null)
            {
                return null;
            }
            if (!_SchemaDataSet.Tables.Contains(_TableName))
            {
                // NOTE: FillType.NoData should fill this! If is does not you are doing something wrong.
                return null;
            }
            return _SchemaDataSet.Tables[_TableName];
        }

        /// <summary>
        /// Duplicate check is case-sensitive, and names keep the order of their first registration.
        /// </summary>
        public void AddEncryptedStringField(string columnName)
        {
            if (!encryptedStringColumns.Contains(columnName))
            {
                encryptedStringColumns.Add(columnName);
            }
        }

        /// <summary>
        /// Returns a new array on each call, and an empty one when nothing has been registered, so
        /// callers never get null.
        /// </summary>
        public string[] GetEncryptedStringColumnNames()
        {
            if (encryptedStringColumns.Count > 0)
            {
                return encryptedStringColumns.ToArray();
            }
            return new string[] { };
        }

        public override string ToString()
        {
            return TableName;
        }

        /// <summary>
        /// Throws UnableToGetTableFieldInformationException rather than the dictionary's
        /// KeyNotFoundException, which is the one case the method below catches.
        /// </summary>
        public TableFieldInformation GetTableFieldInformation(string fieldName)
        {
            if (!IndexColumns.ContainsKey(fieldName))
            {
                string message = string.Format(
                    "Dictionary '{0}' does not contain key '{1}'.",
                    nameof(IndexColumns), fieldName);
                throw new TableFieldInformation.UnableToGetTableFieldInformationException(message);
            }
            return IndexColumns[fieldName];
        }

        /// <summary>
        /// Only the missing-column exception becomes default(TProperty), for example null for a
        /// string or false for a bool; exceptions thrown by the selector itself still propagate.
        /// </summary>
        public TProperty GetTableFieldInformationPropertySafe<TProperty>(string fieldName, Func<TableFieldInformation, TProperty> tableFieldInformationPropertyFunc)
        {
            TProperty property;
            try
            {
                property = tableFieldInformationPropertyFunc(GetTableFieldInformation(fieldName));
            }
            catch (TableFieldInformation.UnableToGetTableFieldInformationException)
            {
                property = default(TProperty);
            }
            return property;
        }

        private string GetPaginationQuery(Pagination pagination, string[] selectFields)
        {
            return GetPaginationQuery(pagination, selectFields, string.Empty);
        }

        /// <summary>
        /// Joins the current condition with AdditionalWhereClause. Example: "x = 1" and "inactive =
        /// 0" give "(x = 1)  AND inactive = 0"; an empty condition is replaced by "(1=1)" first.
        /// </summary>
        protected string AppendAdditionalWhereClause(string currentWhereClause)
        {
            string whereClause = string.Empty;
            string additionalClause = AdditionalWhereClause;
            // Text that already starts with AND after trimming is appended unchanged; anything
            // else gets " AND " in front.
            if (!string.IsNullOrEmpty(additionalClause) && additionalClause.Trim().IndexOf("AND") != 0)
            {
                additionalClause = " AND " + additionalClause;
            }
            if (currentWhereClause != string.Empty)
            {
                whereClause = "(" + currentWhereClause + ") " + additionalClause;
            }
            else
            {
                whereClause = "(1=1) " + additionalClause;
            }
            return whereClause;
        }

        protected virtual string GetPaginationQuery(Pagination pagination, string[] selectFields, string whereClause)
        {
            // For a column sorted descending, Next and Previous swap, so moving forward on screen
            // walks backwards through the ascending order.
            if (IndexColumns.ContainsKey(SortField))
            {
                if (IndexColumns[SortField].IsDescendingColumn)
                {
                    if (pagination == Pagination.Next)
                    {
                        pagination = Pagination.Previous;
                    }
                    else if (pagination == Pagination.Previous)
                    {
                        pagination = Pagination.Next;
                    }
                }
            }

            // A missing key, or a user-defined request with no condition, restarts at the first
            // row; a user-defined condition given without a key is therefore dropped.
            if (KeyValue == null || KeyValue.ToString().Length == 0 || (whereClause.Length == 0 && pagination == Pagination.UserDefined))
            {
                pagination = Pagination.First;
            }
            string orderByClause = GetOrderByClause(pagination);
            // Ignore whereClauseArguement for enum pagination
            if (pagination != Pagination.UserDefined)
            {
                // Every named pagination builds its own condition, replacing the whereClause
                // argument.
                whereClause = GetWhereClause(pagination);
            }
            StringBuilder selectFieldsClause = new StringBuilder();
            bool sortValueIsInSelect = false;
            string sortColumnString = GetSortColumnString(provider, SortField);
            // An empty select list becomes " table.* " with the delimited table name, the same
            // pattern the loop below checks for.
            if (selectFields.Length == 0)
            {
                selectFields = new string[1];
                selectFields[0] = string.Format(" {0}.* ", provider.DelimitColumn(TableName));
            }

            foreach (string select in selectFields)
            {
                if (selectFieldsClause.Length > 0)
                {
                    selectFieldsClause.Append(", ");
                }
                selectFieldsClause.Append(select);
                // An exact string match with the sort column expression counts as already
                // selected.
                if (select == sortColumnString)
                {
                    sortValueIsInSelect = true;
                }
                // A table.* entry covers the sort column only when that column belongs to this
                // table.
                if (select == string.Format(" {0}.* ", provider.DelimitColumn(TableName)))
                {
                    string sortTableName = GetSortColumnTableName(SortField);
                    if (sortTableName.Equals(TableName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        sortValueIsInSelect = true;
                    }
                }
            }


            if (!sortValueIsInSelect)
            {
                if (selectFieldsClause.Length > 0)
                {
                    selectFieldsClause.Append(", ");
                }
                // Otherwise the sort column is appended in select form, aliased to its own name
                // when it comes from another table.
                string sortField = GetSelectField(provider, IndexColumns[SortField]);
                selectFieldsClause.Append(sortField);
            }

            // Every other-table index column is also added, except the one equal to the current
            // sort expression, which is already present.
            foreach (TableFieldInformation tableColumn in IndexColumns.Values)
            {
                if (tableColumn.IsFromOtherTable && !sortColumnString.Equals(GetSortColumnString(provider, tableColumn.DataBaseColumnName)))
                {
                    if (selectFieldsClause.Length > 0)
                    {
                        selectFieldsClause.Append(", ");
                    }
                    selectFieldsClause.Append(GetSortColumnString(provider, tableColumn.DataBaseColumnName));
                }
            }
            StringBuilder queryBuilder = new StringBuilder();
            // The batch declares @firstKey, clears it, and fills it with the first matching key.
            queryBuilder.Append("DECLARE @firstKey ");
            // The variable type has to match the key type. Int64 keys are declared as bigint.
            // Unsupported key types throw before any SQL
            // is built.
            if (_KeyType == typeof(int))
            {
                queryBuilder.Append("int ");
            }
            else if (_KeyType == typeof(Int64))
            {
                queryBuilder.Append("bigint ");
            }
            else if (_KeyType == typeof(string))
            {
                queryBuilder.Append("varchar(300) ");
            }
            else if (_KeyType == typeof(DateTime))
            {
                queryBuilder.Append("datetime ");
            }
            else if (_KeyType == typeof(double))
            {
                queryBuilder.Append("float ");
            }
            else if (_KeyType == typeof(Guid))
            {
                queryBuilder.Append("uniqueidentifier ");
            }
            else
            {
                throw new Exception("Paganation query currently doesn't support datatype: " + _KeyType.ToString());
            }


            // Resetting to NULL lets the fallback blocks below detect that the main lookup found
            // nothing.
            queryBuilder.Append(" SET @firstKey = NULL ");
            // Main lookup: TOP 1 over the joined FROM clause, filtered by the navigation condition
            // and ordered by GetOrderByClause, so the nearest row in the chosen direction wins.
            queryBuilder.Append(" SELECT TOP 1 @firstKey=" + provider.DelimitColumn(TableName, _KeyField) + " FROM " + GetFromClause(SortField, provider) + " ");
            // The additional condition is merged into the main lookup's WHERE here; the fallbacks
            // below merge it separately.
            if (!string.IsNullOrEmpty(AdditionalWhereClause))
            {
                whereClause = AppendAdditionalWhereClause(whereClause);
            }
            if (!string.IsNullOrEmpty(whereClause))
            {
                queryBuilder.Append(" WHERE ");
                queryBuilder.Append(whereClause + " ");
            }
            queryBuilder.Append(" ORDER BY ");
            queryBuilder.Append(orderByClause);

            // Stepping back past the lowest non-null sort value finds nothing, so this fallback
            // looks in the rows whose sort value is NULL and, under the descending order, takes
            // the highest key there.
            if (pagination == Pagination.Previous && _SortValue != null && _SortValue != DBNull.Value)
            {
                string sortColString = "(" + GetSortColumnString(provider, _SortField) + " IS NULL)";
                if (!string.IsNullOrEmpty(AdditionalWhereClause))
                {
                    sortColString = AppendAdditionalWhereClause(sortColString);
                }
                queryBuilder.Append(" if(@firstKey IS NULL) ");
                queryBuilder.Append(" BEGIN ");
                queryBuilder.Append(" SELECT TOP 1 @firstKey = " + provider.DelimitColumn(TableName, _KeyField) + " FROM " + GetFromClause(_SortField, provider));
                queryBuilder.Append(" WHERE " + sortColString);
                queryBuilder.Append(" ORDER BY ");
                queryBuilder.Append(orderByClause);
                queryBuilder.Append(" END ");
            }

            // Mirror case: stepping forward from the last NULL-sorted row moves on to the rows
            // with a non-null sort value and takes the first in ascending order.
            if (pagination == Pagination.Next)
            {
                if (_SortValue == null || _SortValue == DBNull.Value)
                {
                    string sortColString = " (" + GetSortColumnString(provider, _SortField) + " IS NOT NULL)";
                    if (!string.IsNullOrEmpty(AdditionalWhereClause))
                    {
                        sortColString = AppendAdditionalWhereClause(sortColString);
                    }
                    queryBuilder.Append(" if(@firstKey IS NULL) ");
                    queryBuilder.Append(" BEGIN ");
                    queryBuilder.Append(" SELECT TOP 1 @firstKey = " + provider.DelimitColumn(TableName, _KeyField) + " FROM " + GetFromClause(_SortField, provider));
                    queryBuilder.Append(" WHERE " + sortColString);
                    queryBuilder.Append(" ORDER BY ");
                    queryBuilder.Append(orderByClause);
                    queryBuilder.Append(" END ");
                }
            }

            // The final select returns at most the one row whose key equals @firstKey; when no key
            // was found, @firstKey stays NULL and, under standard NULL comparison, no row matches.
            queryBuilder.Append(" SELECT TOP 1 ");
            queryBuilder.Append(selectFieldsClause.ToString());
            queryBuilder.Append(" FROM " + GetFromClause(_SortField, provider));
            queryBuilder.Append(" WHERE " + provider.DelimitColumn(TableName, _KeyField) + " = @firstKey");

            return queryBuilder.ToString();
        }

        /// <summary>
        /// Both overloads honour SuspendUpdateEvent and pass TableName to handlers along with the
        /// row.
        /// </summary>
        protected virtual void OnUpdated(EventArgs e, DataRow row)
        {
            if (!SuspendUpdateEvent && Updated != null)
                Updated(this, e, row, TableName);
        }

        protected virtual void OnUpdated(EventArgs e)
        {
            if (!SuspendUpdateEvent && Updated != null)
                Updated(this, e, null, TableName);
        }


        protected LorreviaProvider provider;

        public class UnableToGetTableInformationException : Exception
        {
            // default constructor
            public UnableToGetTableInformationException() { }
            // Constructor that takes a string argument
            public UnableToGetTableInformationException(string message) : base(message) { }
            // Constructor that takes a string argument and an Exception argument
            public UnableToGetTableInformationException(string message, Exception innerException) : base(message, innerException) { }
        }
    }
}
