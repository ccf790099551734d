/*
 * Holds the settings for one table column: its type, database name, display name, how it is
 * searched and shown, and where its data comes from when it lives in a joined table. Constructors
 * fix the type and column name; a DateTime column also gets a date search mask and
 * AlwaysAllowFilterString. Several properties have no public setter and change only through the
 * Set methods, which write a group of fields together with the flag that switches them on.
 * GetTableName reads those flags to pick which table a column belongs to. SaveShowState and
 * RestoreShowState share a hidden copy of ShowField. CustomComboBoxSearchValue is a separate
 * read-only pair of display text and value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Management.Instrumentation;

namespace MelveTor.Data
{
    /// <summary>
    /// Most setters in this class return early when the new value equals the current one, and since
    /// they raise no events, that check changes nothing but skips a redundant write.
    /// </summary>
    public class TableFieldInformation
    {
        /// <summary>
        /// Starts true, so calling RestoreShowState before any SaveShowState sets ShowField to
        /// true.
        /// </summary>
        private bool _PrevShowField = true;
        private bool _SkipFieldInTableView;

        #region Properties

        public bool SkipFieldInTableView
        {
            get { return _SkipFieldInTableView; }
            set
            {
                if (_SkipFieldInTableView == value)
                    return;

                _SkipFieldInTableView = value;
            }
        }


        /// <summary>
        /// The private setter means the type is assigned only by the constructors; the
        /// TextSearchMethod constructors always pass typeof(string).
        /// </summary>
        private Type _DataType;
        public Type DataType
        {
            get { return _DataType; }
            private set
            {
                if (_DataType == value)
                    return;
                _DataType = value;
            }
        }


        /// <summary>
        /// The default of true is always overwritten by the main constructor, which copies its
        /// allowIndexToBeSelected argument; the shorter constructors pass true.
        /// </summary>
        private bool _AllowIndexSelect = true;
        public bool AllowIndexSelect
        {
            get { return _AllowIndexSelect; }
            set
            {
                if (_AllowIndexSelect == value)
                    return;
                _AllowIndexSelect = value;
            }
        }


        private string _DisplayName;
        public string DisplayName
        {
            get { return _DisplayName; }
            set
            {
                if (_DisplayName == value)
                    return;
                _DisplayName = value;
            }
        }

        private bool _ShowField = true;
        public bool ShowField
        {
            get { return _ShowField; }
            set
            {
                if (_ShowField == value)
                    return;
                _ShowField = value;
            }
        }


        /// <summary>
        /// StartsWith is kept unless a TextSearchMethod constructor or the setter replaces it.
        /// </summary>
        private TextSearchMethod _TextSearchMethod = MelveTor.TextSearchMethod.StartsWith;
        public TextSearchMethod TextSearchMethod
        {
            get { return _TextSearchMethod; }
            set
            {
                if (_TextSearchMethod == value)
                    return;
                _TextSearchMethod = value;
            }
        }

        private bool _SetFieldRequiresAdminAccess;
        public bool SetFieldRequiresAdminAccess
        {
            get { return _SetFieldRequiresAdminAccess; }
            set
            {
                if (_SetFieldRequiresAdminAccess == value)
                    return;
                _SetFieldRequiresAdminAccess = value;
            }
        }

        /// <summary>
        /// The main constructor copies DisplayName into this field directly, so the description
        /// text starts equal to the display name until it is set separately.
        /// </summary>
        private string _SetFieldDescriptionText;
        public string SetFieldDescriptionText
        {
            get { return _SetFieldDescriptionText; }
            set
            {
                if (_SetFieldDescriptionText == value)
                    return;
                _SetFieldDescriptionText = value;
            }
        }

        // NOTE public so that primary keys of tables can be determined without accessing DB
        private string _DataBaseColumnName = string.Empty;
        /// <summary>
        /// Set only by the main constructor, so the empty-string default survives only if the
        /// caller passes an empty name.
        /// </summary>
        public string DataBaseColumnName
        {
            get { return _DataBaseColumnName; }
            private set
            {
                if (_DataBaseColumnName == value)
                    return;
                _DataBaseColumnName = value;
            }
        }

        /// <summary>
        /// Turned on automatically by the constructor when the data type is exactly DateTime.
        /// </summary>
        private bool _AlwaysAllowFilterString;
        public bool AlwaysAllowFilterString
        {
            get { return _AlwaysAllowFilterString; }
            set
            {
                if (_AlwaysAllowFilterString == value)
                    return;
                _AlwaysAllowFilterString = value;
            }
        }

        /// <summary>
        /// This flag, IndexBasedStringValues and ColumnStringType all have private setters;
        /// SetColumnAsIndexBased sets all three together.
        /// </summary>
        private bool _IsIndexBasedField;
        public bool IsIndexBasedField
        {
            get { return _IsIndexBasedField; }
            private set
            {
                if (_IsIndexBasedField == value)
                    return;
                _IsIndexBasedField = value;
            }
        }

        private string[] _IndexBasedStringValues;
        public string[] IndexBasedStringValues
        {
            get { return _IndexBasedStringValues; }
            private set
            {
                if (_IndexBasedStringValues == value)
                    return;
                _IndexBasedStringValues = value;
            }
        }

        /// <summary>
        /// Also set by the constructor that takes a ColumnStringsTypes, which sets it without
        /// making the field index based.
        /// </summary>
        private ColumnStringsTypes _ColumnStringType;
        public ColumnStringsTypes ColumnStringType
        {
            get { return _ColumnStringType; }
            private set
            {
                if (_ColumnStringType == value)
                    return;
                _ColumnStringType = value;
            }
        }

        /// <summary>
        /// Empty unless set, except for DateTime columns, where the constructor assigns
        /// "##/##/####".
        /// </summary>
        private string _SearchMask = string.Empty;
        public string SearchMask
        {
            get { return _SearchMask; }
            set
            {
                if (_SearchMask == value)
                    return;
                _SearchMask = value;
            }
        }
        // This prop let's use decide where when the apply search button is clicked whether it should focus on the 1st or second
        // control when there are 2 search controls.
        private bool _FocusSecondControlByDefault;
        public bool FocusSecondControlByDefault
        {
            get { return _FocusSecondControlByDefault; }
            set
            {
                if (_FocusSecondControlByDefault == value)
                    return;
                _FocusSecondControlByDefault = value;
            }
        }

        /// <summary>
        /// Read-only here; the value is assigned through SetCustomSearchValueDelegate.
        /// </summary>
        private GetCustomSearchValue _GetCustomSearchValueDelegate;
        public GetCustomSearchValue GetCustomSearchValueDelegate
        {
            get { return _GetCustomSearchValueDelegate; }

        }

        private GetSecondFieldCustomComboBoxSearchValues _GetSecondFieldCustomComboBoxSearchValueDelegate;
        public GetSecondFieldCustomComboBoxSearchValues GetSecondFieldCustomComboBoxSearchValueDelegate
        {
            get { return _GetSecondFieldCustomComboBoxSearchValueDelegate; }
            set
            {
                if (_GetSecondFieldCustomComboBoxSearchValueDelegate == value)
                    return;
                _GetSecondFieldCustomComboBoxSearchValueDelegate = value;
            }
        }

        private GetDefaultValueForPrimarySearchControl _GetDefaultValueForPrimarySearchControlDelegate;
        public GetDefaultValueForPrimarySearchControl GetDefaultValueForPrimarySearchControlDelegate
        {
            get { return _GetDefaultValueForPrimarySearchControlDelegate; }
            set
            {
                if (_GetDefaultValueForPrimarySearchControlDelegate == value)
                    return;
                _GetDefaultValueForPrimarySearchControlDelegate = value;
            }
        }

        private GetSearchMask _SearchMaskDelegate;
        public GetSearchMask SearchMaskDelegate
        {
            get { return _SearchMaskDelegate; }
            set
            {
                if (_SearchMaskDelegate == value)
                    return;
                _SearchMaskDelegate = value;
            }
        }

        private GetCustomComboBoxSearchValues _CustomComboBoxValuesSearchDelegate;
        public GetCustomComboBoxSearchValues CustomComboBoxValuesSearchDelegate
        {
            get { return _CustomComboBoxValuesSearchDelegate; }
            set
            {
                if (_CustomComboBoxValuesSearchDelegate == value)
                    return;
                _CustomComboBoxValuesSearchDelegate = value;
            }
        }

        private bool _ForceExactMatchToFalse;
        public bool ForceExactMatchToFalse
        {
            get { return _ForceExactMatchToFalse; }
            set
            {
                if (_ForceExactMatchToFalse == value)
                    return;
                _ForceExactMatchToFalse = value;
            }
        }

        private GetSearchMasks _SearchMasksDelegate;
        public GetSearchMasks SearchMasksDelegate
        {
            get { return _SearchMasksDelegate; }
            set
            {
                if (_SearchMasksDelegate == value)
                    return;
                _SearchMasksDelegate = value;
            }
        }
        /// <summary>
        /// These three properties are read-only and are filled together by SetMultiIndexColumns,
        /// which sets the flag to true even when both columns passed in are null.
        /// </summary>
        private bool _UseMultiIndexColumns = false;
        public bool UseMultiIndexColumns
        {
            get { return _UseMultiIndexColumns; }
        }

        private TableFieldInformation _MultiIndexColumn1;
        public TableFieldInformation MultiIndexColumn1
        {
            get { return _MultiIndexColumn1; }
        }

        private TableFieldInformation _MultiIndexColumn2;
        public TableFieldInformation MultiIndexColumn2
        {
            get { return _MultiIndexColumn2; }
        }

        /// <summary>
        /// This setter and the next one are written with != instead of an early return, with the
        /// same effect.
        /// </summary>
        private OnModifyDataBeforeSearch _ModifyDataBeforeSearch;
        public OnModifyDataBeforeSearch ModifyDataBeforeSearch
        {
            get
            {
                return _ModifyDataBeforeSearch;
            }
            set
            {
                if (_ModifyDataBeforeSearch != value)
                    _ModifyDataBeforeSearch = value;
            }
        }

        private CreateCustomSearchWhereClause _CustomSearchWhereClauseDelegate;
        public CreateCustomSearchWhereClause CustomSearchWhereClauseDelegate
        {
            get
            {
                return _CustomSearchWhereClauseDelegate;
            }
            set
            {
                if (_CustomSearchWhereClauseDelegate != value)
                    _CustomSearchWhereClauseDelegate = value;
            }
        }

        /// <summary>
        /// Nullable, so it stays null until assigned, apart from IsDescendingColumn, which defaults
        /// to false.
        /// </summary>
        private bool? _OriginalIsDescendingColumn;
        public bool? OriginalIsDescendingColumn
        {
            get { return _OriginalIsDescendingColumn; }
            set
            {
                if (_OriginalIsDescendingColumn == value)
                    return;
                _OriginalIsDescendingColumn = value;
            }
        }

        private bool _IsDescendingColumn = false;
        public bool IsDescendingColumn
        {
            get { return _IsDescendingColumn; }
            set
            {
                if (_IsDescendingColumn == value)
                    return;
                _IsDescendingColumn = value;
            }
        }

        private bool _IsCaseSensitive = false;
        public bool IsCaseSensitive
        {
            get { return _IsCaseSensitive; }
            set
            {
                if (_IsCaseSensitive == value)
                    return;
                _IsCaseSensitive = value;
            }
        }

        private bool _VirtualColumn = false;
        public bool VirtualColumn
        {
            get { return _VirtualColumn; }
            set
            {
                if (_VirtualColumn == value)
                    return;
                _VirtualColumn = value;
            }
        }

        private string _CellFormat = string.Empty;
        public string CellFormat
        {
            get { return _CellFormat; }
            set
            {
                if (_CellFormat == value)
                    return;
                _CellFormat = value;
            }
        }

        /// <summary>
        /// PadSearchValues and PadSearchCharacter have no setters;
        /// PadSearchAndQuickBlockWithCharacters sets them, together with MaxFieldLength.
        /// </summary>
        private bool _PadSearchValues = false;
        public bool PadSearchValues
        {
            get { return _PadSearchValues; }
        }

        private char _PadSearchCharacter = '0';
        public char PadSearchCharacter
        {
            get { return _PadSearchCharacter; }
        }

        /// <summary>
        /// Defaults to 100, and PadSearchAndQuickBlockWithCharacters overwrites it with that
        /// method's maxLength.
        /// </summary>
        private int _MaxFieldLength = 100;
        public int MaxFieldLength
        {
            get { return _MaxFieldLength; }
            set
            {
                if (_MaxFieldLength == value)
                    return;
                _MaxFieldLength = value;
            }
        }

        /// <summary>
        /// This flag and the OtherTable name and column properties below are read-only; every
        /// SetColumnOrigin overload sets the flag to true and fills them.
        /// </summary>
        private bool _IsFromOtherTable = false;
        public bool IsFromOtherTable
        {
            get { return _IsFromOtherTable; }
        }

        private string _OtherTableName = string.Empty;
        public string OtherTableName
        {
            get { return _OtherTableName; }
        }

        /// <summary>
        /// Holds the real table name, while OtherTableName may hold an alias instead; the two are
        /// equal unless an alias overload of SetColumnOrigin was used.
        /// </summary>
        private string _OtherTableOriginalName = string.Empty;
        public string OtherTableOriginalName
        {
            get { return _OtherTableOriginalName; }
        }

        private string _OtherTableColumnName = string.Empty;
        public string OtherTableColumnName
        {
            get { return _OtherTableColumnName; }
        }


        // NB: This could be changed to a List of keys if a join requires more then 1 key for matching
        // The key in another table that needs to be matched to a key in the main table for a join to occur
        //        User.PermissionID=PermissionRecord.PermissionID
        //                 ^^^^^^^                 ^^^^^^^^^^^^^^      
        private string _OtherTableKey = string.Empty;
        public string OtherTableKey
        {
            get { return _OtherTableKey; }
            set
            {
                if (_OtherTableKey == value)
                    return;
                _OtherTableKey = value;
            }
        }

        // The key in the main table that is used for the join match.
        // Think of the foreign/primary relationship.
        //This is the foreign key.
        //        User.PermissionID=PermissionRecord.PermissionID
        //             ^^^^^^^^^^^
        private string _MainTableKey = string.Empty;
        public string MainTableKey
        {
            get { return _MainTableKey; }
        }

        // The following property can be used if this column is from another table, but there is a need for the main table
        // to be considered as an alias during the Select
        private string _AlternateMainTableName = string.Empty;
        public string AlternateMainTableName
        {
            get { return _AlternateMainTableName; }
        }

        /// <summary>
        /// The default already has surrounding spaces, and the setter adds one space on each side
        /// of the assigned text, so assigning "INNER JOIN" stores " INNER JOIN ".
        /// </summary>
        private string _JoinTypeText = " LEFT JOIN ";
        public string JoinTypeText
        {
            get { return _JoinTypeText; }
            set
            {
                if (_JoinTypeText == value)
                    return;
                _JoinTypeText = " " + value + " ";
            }
        }

        /// <summary>
        /// Filled by the SetColumnOrigin overload that takes a join clause; the key-based overloads
        /// leave it as it was.
        /// </summary>
        private string _AlternateJoinClause = string.Empty;
        public string AlternateJoinClause
        {
            get { return _AlternateJoinClause; }
            set
            {
                if (_AlternateJoinClause == value)
                    return;
                _AlternateJoinClause = value;
            }
        }

        /// <summary>
        /// This flag and the two names below are read-only and are set by SetAlternateSortColumn.
        /// GetTableName checks this flag before any other.
        /// </summary>
        private bool _UseAlternateSortColumn = false;
        public bool UseAlternateSortColumn
        {
            get { return _UseAlternateSortColumn; }
        }

        private string _AlternateSortTableName = string.Empty;
        public string AlternateSortTableName
        {
            get { return _AlternateSortTableName; }
        }

        private string _AlternateSortColumnName = string.Empty;
        public string AlternateSortColumnName
        {
            get { return _AlternateSortColumnName; }
        }

        private string _CombineWithField = string.Empty;
        public string CombineWithField
        {
            get { return _CombineWithField; }
            set
            {
                if (_CombineWithField == value)
                    return;
                _CombineWithField = value;
            }
        }

        // This, when false, will allow the filter window to
        // also call SortComputedColumnExpressions when applying
        // a sort.
        public bool AllowSortComputedColumnExpression { get; set; }

        // This is for any type of expression a db might allow in a 
        // select clause, for example a reference query of some kind
        // or computed column expression
        private string _ComputedColumnExpression = string.Empty;
        public string ComputedColumnExpression
        {
            get { return _ComputedColumnExpression; }
            set
            {
                if (_ComputedColumnExpression == value)
                    return;
                _ComputedColumnExpression = value;
            }
        }

        // This is a string value the user can attach to this field in
        // a combined field grouping to perhaps make the resultant search
        // more flexible
        private string _CombinedFieldDelimiter = " ";
        public string CombinedFieldDelimiter
        {
            get { return _CombinedFieldDelimiter; }
            set
            {
                if (_CombinedFieldDelimiter == value)
                    return;
                _CombinedFieldDelimiter = value;
            }
        }

        /// <summary>
        /// Set to true by SetAlternateSearchField, even if the field passed in is null.
        /// </summary>
        private bool _UseAlternateSearchField = false;
        public bool UseAlternateSearchField
        {
            get { return _UseAlternateSearchField; }
        }

        private TableFieldInformation _AlternateSearchField;
        public TableFieldInformation AlternateSearchField
        {
            get { return _AlternateSearchField; }
        }

        private string _SetFieldAdditionalWhereClause = string.Empty;
        public string SetFieldAdditionalWhereClause
        {
            get { return _SetFieldAdditionalWhereClause; }
            set
            {
                if (_SetFieldAdditionalWhereClause == value)
                    return;
                _SetFieldAdditionalWhereClause = value;
            }
        }

        private string _SetFieldAdditionalInfoText = string.Empty;
        public string SetFieldAdditionalInfoText
        {
            get { return _SetFieldAdditionalInfoText; }
            set
            {
                if (_SetFieldAdditionalInfoText == value)
                    return;
                _SetFieldAdditionalInfoText = value;
            }
        }

        private ValidateSetFieldValue _ValidateSetFieldValue;
        public ValidateSetFieldValue ValidateSetFieldValue
        {
            get { return _ValidateSetFieldValue; }
            set
            {
                if (_ValidateSetFieldValue == value)
                    return;
                _ValidateSetFieldValue = value;
            }
        }

        // This is for if the IFilterQuick object need to query another custom
        // Quick Option control not one of the ones natively supported in the Filter Windows
        // A natively supported one would be any string or numeric or datetimeinformation type
        // So this property is to be used for example if you want a color picker field to tie into
        // the json filter system.
        private GetCustomSearchControlDelegate _GetCustomSearchControl;
        public GetCustomSearchControlDelegate GetCustomSearchControl
        {
            get { return _GetCustomSearchControl; }
            set
            {
                if (_GetCustomSearchControl == value)
                    return;
                _GetCustomSearchControl = value;
            }
        }

        // This in case you want to do a custom search result and override what results were obtained by the filter result.
        private ModifySearchResultsEventArgsDelegate _ModifySearchResultsEventArgs;
        public ModifySearchResultsEventArgsDelegate ModifySearchResultsEventArgs
        {
            get { return _ModifySearchResultsEventArgs; }
            set
            {
                if (_ModifySearchResultsEventArgs == value)
                    return;
                _ModifySearchResultsEventArgs = value;
            }
        }

        // This is a delegate to get a custom string for a Display column value on column blocking - DOES NOT override
        // What is sent to Quickblock, so indexes can't be derived from this property
        private GetCustomBlockMarkDisplayStringDelegate _GetCustomBlockMarkDisplayString;
        public GetCustomBlockMarkDisplayStringDelegate GetCustomBlockMarkDisplayString
        {
            get { return _GetCustomBlockMarkDisplayString; }
            set
            {
                if (_GetCustomBlockMarkDisplayString == value)
                    return;
                _GetCustomBlockMarkDisplayString = value;
            }
        }


        /// <summary>
        /// Defaults to true, and no constructor changes it.
        /// </summary>
        private bool _IsDatabaseIndex = true;
        public bool IsDatabaseIndex
        {
            get { return _IsDatabaseIndex; }
            set
            {
                if (_IsDatabaseIndex == value)
                    return;
                _IsDatabaseIndex = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the main constructor with index selection allowed.
        /// </summary>
        public TableFieldInformation(Type dataType, string databaseColumnName, string displayName)
            : this(dataType, databaseColumnName, displayName, true)
        {
        }

        /// <summary>
        /// Runs the main constructor first, so this ColumnStringType assignment happens after the
        /// DateTime defaults are applied; the field is still not marked index based.
        /// </summary>
        public TableFieldInformation(Type dataType, string databaseColumnName, string displayName, ColumnStringsTypes columnStringType)
            : this(dataType, databaseColumnName, displayName, true)
        {
            ColumnStringType = columnStringType;
        }

        /// <summary>
        /// Assigns through the property setters, which write each value because the fields still
        /// hold their defaults. DisplayName must be set before the description copy, or the
        /// description would stay null.
        /// </summary>
        public TableFieldInformation(Type dataType, string databaseColumnName, string displayName, bool allowIndexToBeSelected)
        {
            this.DataType = dataType;
            this.DataBaseColumnName = databaseColumnName;
            this.DisplayName = displayName;
            this.AllowIndexSelect = allowIndexToBeSelected;
            this._SetFieldDescriptionText = this.DisplayName;
           
            // Only the exact DateTime type matches here; a nullable DateTime type would get no
            // mask and no forced filter string.
            if (dataType == typeof(DateTime))
            {
                this.SearchMask = "##/##/####";
                this.AlwaysAllowFilterString = true;
            }
        }

        /// <summary>
        /// Text search constructors always treat the column as a string and then override the
        /// default StartsWith method.
        /// </summary>
        public TableFieldInformation(TextSearchMethod textSearchMethod, string databaseColumnName, string displayName)
            : this(typeof(string), databaseColumnName, displayName, true)
        {
            this.TextSearchMethod = textSearchMethod;
        }

        /// <summary>
        /// Same as the previous constructor, but lets the caller turn off index selection.
        /// </summary>
        public TableFieldInformation(TextSearchMethod textSearchMethod, string databaseColumnName, string displayName, bool allowIndexToBeSelected)
            : this(typeof(string), databaseColumnName, displayName, allowIndexToBeSelected)
        {
            this.TextSearchMethod = textSearchMethod;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Nested exception type offering the three usual constructors: no arguments, a message,
        /// and a message with an inner exception.
        /// </summary>
        public class UnableToGetTableFieldInformationException : Exception
        {
            public UnableToGetTableFieldInformationException()
            {

            }

            public UnableToGetTableFieldInformationException(string message)
                : base(message)
            {

            }

            public UnableToGetTableFieldInformationException(string message, Exception innerException)
                : base(message, innerException)
            {

            }

        }

        //NB: The appending of spaces is done in FilterWindow.ParseAndCreateWhereClause()
        public void PadSearchAndQuickBlockWithCharacters(char padCharacter, int maxLength)
        {
            // Sets all three padding values in one call; once called, PadSearchValues stays true,
            // because no member of this class sets it back to false.
            _PadSearchValues = true;
            _PadSearchCharacter = padCharacter;
            _MaxFieldLength = maxLength;
        }

        public void SetAlternateSearchField(TableFieldInformation alternateSearchField)
        {
            // Sets the flag and the field together, so UseAlternateSearchField is true only after
            // this has been called.
            _UseAlternateSearchField = true;
            _AlternateSearchField = alternateSearchField;
        }

        public void SetCustomSearchValueDelegate(GetCustomSearchValue searchValueDelegate)
        {
            // This is the only way to assign the delegate, since the property has no setter;
            // passing null clears it.
            _GetCustomSearchValueDelegate = searchValueDelegate;
        }

        /// <summary>
        /// The flag is set first and then cleared only when both names are null or empty. For
        /// example, ("", "Code") and ("Other", null) both keep it true, while (null, "") turns it
        /// off again, so calling with two empty values undoes an earlier alternate sort.
        /// </summary>
        public void SetAlternateSortColumn(string tableName, string columnName)
        {
            _UseAlternateSortColumn = true;
            _AlternateSortColumnName = columnName;
            _AlternateSortTableName = tableName;
            if (String.IsNullOrEmpty(columnName) && String.IsNullOrEmpty(tableName))
                _UseAlternateSortColumn = false;
        }

        public void SetMultiIndexColumns(TableFieldInformation multiIndexColumn1, 
            TableFieldInformation multiIndexColumn2)
        {
            // Replaces both columns and turns the feature on; there is no matching method to turn
            // it off.
            _MultiIndexColumn1 = multiIndexColumn1;
            _MultiIndexColumn2 = multiIndexColumn2;
            _UseMultiIndexColumns = true;
        }

        public void SetColumnOrigin(string actualTableName, string actualColumnName, string joinClause)
        {
            // The join-clause overload: both the table name and the original name get
            // actualTableName, and the main and other table keys are left unchanged.
            _IsFromOtherTable = true;
            _OtherTableName = actualTableName;
            _OtherTableOriginalName = actualTableName;
            _OtherTableColumnName = actualColumnName;
            _AlternateJoinClause = joinClause;
        }

        public void SetColumnOrigin(string actualTableName, string actualColumnName, string mainTableKey, string otherTableKey)
        {
            // The key-based overload: both table names get actualTableName, the two join keys are
            // set, and AlternateJoinClause is left as it was.
            _IsFromOtherTable = true;
            _OtherTableName = actualTableName;
            _OtherTableOriginalName = actualTableName;
            _OtherTableColumnName = actualColumnName;
            this._MainTableKey = mainTableKey;
            _OtherTableKey = otherTableKey;
        }

        // This is for when the child table is an alias
        public void SetColumnOrigin(string actualTableName, string actualColumnName, string actualTableNameAlias, string mainTableKey, string otherTableKey)
        {
            // OtherTableName takes the alias while OtherTableOriginalName keeps the real name, so
            // GetTableName returns the alias for this column.
            _IsFromOtherTable = true;
            _OtherTableOriginalName = actualTableName;
            _OtherTableName = actualTableNameAlias;
            _OtherTableColumnName = actualColumnName;
            this._MainTableKey = mainTableKey;
            _OtherTableKey = otherTableKey;
        }
        // This is for when the child table is an alias AND you want the mainTable name itself to be treated as an alias
        public void SetColumnOrigin(string actualTableName, string actualColumnName, string actualTableNameAlias, string alternateMainTableOrigin, string mainTableKey, string otherTableKey)
        {
            // Same as the alias overload, and it also records the alias used for the main table in
            // AlternateMainTableName, which only this overload sets.
            _IsFromOtherTable = true;
            _OtherTableOriginalName = actualTableName;
            _OtherTableName = actualTableNameAlias;
            _OtherTableColumnName = actualColumnName;
            this._AlternateMainTableName = alternateMainTableOrigin;
            this._MainTableKey = mainTableKey;
            _OtherTableKey = otherTableKey;
        }

        public void SetColumnAsIndexBased(string[] stringValues, ColumnStringsTypes columnStringsTypes)
        {
            // Writes all three index-based values together; the array is stored as passed, so
            // later changes to it by the caller show through.
            IsIndexBasedField = true;
            IndexBasedStringValues = stringValues;
            ColumnStringType = columnStringsTypes;
        }

        /// <summary>
        /// Stores the current visibility so that RestoreShowState can bring it back after ShowField
        /// has been changed.
        /// </summary>
        public void SaveShowState()
        {
            _PrevShowField = ShowField;
        }

        public void RestoreShowState()
        {
            // Goes through the ShowField setter, so nothing is written if visibility has not
            // changed since the save.
            ShowField = _PrevShowField;
        }

        /// <summary>
        /// Returns a table name in this order: the alternate sort table, then the joined table name
        /// (which may be an alias), then the main table. For example, a column with both an
        /// alternate sort and another-table origin returns AlternateSortTableName. tableInformation
        /// is read only in the last case.
        /// </summary>
        public string GetTableName(TableInformation tableInformation)
        {
            if (UseAlternateSortColumn)
                return AlternateSortTableName;
            if (IsFromOtherTable)
                return OtherTableName;
            return tableInformation.TableName;
        }

        /// <summary>
        /// Unlike most properties here, this setter writes without an equality check; the default
        /// is false.
        /// </summary>
        private bool _isTimeSpan = false;
        public bool IsTimeSpan
        {
            get
            {
                return _isTimeSpan;
            }
            set
            {
                _isTimeSpan = value;
            }
        }


        #endregion

    }

    /// <summary>
    /// Read-only pairing of the text to display with the value it stands for; both are fixed in the
    /// constructor and have no setters.
    /// </summary>
    public class CustomComboBoxSearchValue
    {
        public CustomComboBoxSearchValue(string Display, Object Value)
        {
            m_Display = Display;
            m_Value = Value;
        }

        private String m_Display;
        public String Display
        {
            get { return m_Display; }
        }

        private Object m_Value;
        public Object Value
        {
            get { return m_Value; }
        }
    }

}
