/*
 * Represents one saved condition of a report filter and turns it into a SQL WHERE fragment. A
 * condition is built with connection details and its owning ReportFilter. It is then filled by
 * Load or through its properties, and stored with Insert, Save or Delete against the
 * FilterConditions table, using the caller's connection and transaction when both are given and
 * the admin connection otherwise. GetFilterWhereClause, also exposed as FilterWhereClause, chooses
 * among a marking test, a date or time-span comparison, a null or empty-string test, a
 * column-to-column comparison and a plain operator comparison, with the provider chosen in the
 * constructor quoting every column and value. Date operands can be shifted by the date modifier
 * properties, and a current-date Between takes its range from the period properties.
 */
namespace MelveTor.Reporting
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using MelveTor.Data;
    using MelveTor.Tools;

    /// <summary>
    /// Holds the persisted columns of one FilterConditions row plus three operator lookup tables;
    /// Id stays 0 until Load or Insert assigns it.
    /// </summary>
    public class FilterCondition
    {
        /// <summary>
        /// Operator labels with an explanation in parentheses, for example "&gt; (Greater Than)",
        /// filled once by AddFilterConditions.
        /// </summary>
        private Dictionary<FilterOperatorType, string> _OperatorVerboseStrings = new Dictionary<FilterOperatorType, string>();
        /// <summary>
        /// Short operator labels such as "&gt;" or "Does Not Contain".
        /// </summary>
        private Dictionary<FilterOperatorType, string> _OperatorStrings = new Dictionary<FilterOperatorType, string>();
        /// <summary>
        /// SQL keyword per operator for plain comparisons; Between has no entry, because
        /// GetFilterWhereClause builds Between clauses itself before any lookup.
        /// </summary>
        private Dictionary<FilterOperatorType, string> _OperatorSqlStrings = new Dictionary<FilterOperatorType, string>();


        private string _DisplayName = string.Empty;
        private string _FriendlyFieldName = string.Empty;
        private string _ValueDisplayString = string.Empty;
        private string _Value2DisplayString = string.Empty;
        private string _FieldName = string.Empty;
        private string _FieldTable = string.Empty;
        /// <summary>
        /// Value and Value2 start as empty strings rather than null, so a fresh Equal condition on
        /// the value path builds the null-or-empty test instead of IS NULL.
        /// </summary>
        private object _Value = "";
        /// <summary>
        /// Second operand, read only by Between clauses, either as a literal, as a date to parse or
        /// as another column's name.
        /// </summary>
        private object _Value2 = "";
        private ReportFilter _ReportFilter;
        private int _Id;
        private FilterOperatorType _Operator;
        private ReportFilterValueType _ValueType;
        private MelveTor.Data.DatabaseConnectionInformation _AdminConnectionInformation;
        /// <summary>
        /// Chosen from the connection's DBType in the constructor; every column name, value and
        /// date comparison in the generated SQL is delimited through it.
        /// </summary>
        private MelveTor.Data.SqlClient.LorreviaProvider provider;
        /// <summary>
        /// Used only to pick the provider; storage calls go through AdminConnectionInformation or
        /// the caller's connection.
        /// </summary>
        private MelveTor.Data.DatabaseConnectionInformation connectionInformation;

        public Dictionary<FilterOperatorType, string> OperatorVerboseStrings
        {
            get { return this._OperatorVerboseStrings; }
        }

        public Dictionary<FilterOperatorType, string> OperatorStrings
        {
            get { return this._OperatorStrings; }
        }

        public Dictionary<FilterOperatorType, string> OperatorSqlStrings
        {
            get { return this._OperatorSqlStrings; }
        }

        public ReportFilter ReportFilter
        {
            get
            {
                return this._ReportFilter;
            }

            private set
            {
                this._ReportFilter = value;
            }
        }

        public int Id
        {
            get
            {
                return this._Id;
            }

            set
            {
                this._Id = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }

            set
            {
                this._DisplayName = value;
            }
        }

        public string FriendlyFieldName
        {
            get
            {
                return this._FriendlyFieldName;
            }

            set
            {
                if (this._FriendlyFieldName == value)
                {
                    return;
                }

                this._FriendlyFieldName = value;
            }
        }

        public string ValueDisplayString
        {
            get
            {
                // An explicit display string wins; otherwise the raw value's text is shown, and a
                // null value shows as empty.
                if (this._ValueDisplayString != null && this._ValueDisplayString != string.Empty)
                {
                    return this._ValueDisplayString;
                }
                else
                {
                    if (this.Value == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return this.Value.ToString();
                    }
                }
            }

            set
            {
                if (this._ValueDisplayString == value)
                {
                    return;
                }

                this._ValueDisplayString = value;
            }
        }

        public string Value2DisplayString
        {
            get
            {
                // Same fallback as ValueDisplayString, applied to the second operand.
                if (this._Value2DisplayString != null && this._Value2DisplayString != string.Empty)
                {
                    return this._Value2DisplayString;
                }
                else
                {
                    if (this.Value2 == null)
                    {
                        return string.Empty;
                    }
                    else
                    {
                        return this.Value2.ToString();
                    }
                }
            }

            set
            {
                if (this._Value2DisplayString == value)
                {
                    return;
                }

                this._Value2DisplayString = value;
            }
        }

        public string FieldName
        {
            get
            {
                return this._FieldName;
            }

            set
            {
                this._FieldName = value;
            }
        }

        public string FieldTable
        {
            get
            {
                return this._FieldTable;
            }

            set
            {
                if (this._FieldTable == value)
                {
                    return;
                }

                this._FieldTable = value;
            }
        }

        public FilterOperatorType Operator
        {
            get
            {
                return this._Operator;
            }

            set
            {
                this._Operator = value;
            }
        }

        public ReportFilterValueType ValueType
        {
            get
            {
                return this._ValueType;
            }

            set
            {
                this._ValueType = value;
            }
        }

        public object Value
        {
            get
            {
                return this._Value;
            }

            set
            {
                this._Value = value;
            }
        }

        public object Value2
        {
            get
            {
                return this._Value2;
            }

            set
            {
                this._Value2 = value;
            }
        }

        public string FilterWhereClause
        {
            // Rebuilt on every read, so it reflects the current property values and may look up
            // table information each time.
            get { return this.GetFilterWhereClause(); }
        }

        public MelveTor.Data.DatabaseConnectionInformation AdminConnectionInformation
        {
            get
            {
                return this._AdminConnectionInformation;
            }

            private set
            {
                if (this._AdminConnectionInformation == value)
                {
                    return;
                }

                this._AdminConnectionInformation = value;
            }
        }

        /// <summary>
        /// Amount, unit and direction of the shift that AdjustDate and AdjustOtherFieldDate apply
        /// to the compared date; Exactly leaves it unshifted.
        /// </summary>
        public int FilterConditionDateModifierNumber { get; set; }

        public FilterConditionDateModifierType FilterConditionDateModifierType { get; set; }

        public FilterConditionDateModifierBeforeAfter FilterConditionDateModifierBeforeAfter { get; set; }
        
        /// <summary>
        /// PeriodSpecifier, PeriodNumber and PeriodType describe the relative range used when a
        /// current-date condition uses Between; see GetPeriodStartDate and GetPeriodEndDate.
        /// </summary>
        public PeriodSpecifier PeriodSpecifier { get; set; }

        public int PeriodNumber { get; set; }

        public PeriodType PeriodType { get; set; }

        /// <summary>
        /// fill the operatorStrings and sqlStrings dictionaries
        /// </summary>
        public FilterCondition(Data.DatabaseConnectionInformation adminConnectionInformation, Data.DatabaseConnectionInformation connectionInformation, Reporting.ReportFilter reportFilter)
        {
            this.connectionInformation = connectionInformation;
            this._ReportFilter = reportFilter;
            this._AdminConnectionInformation = adminConnectionInformation;
            // connectionInformation must not be null, since its DBType is read here to pick the
            // SQL dialect helper.
            this.provider = Data.SqlClient.LorreviaProviderFactory.GetProvider(connectionInformation.DBType);

            // PeriodNumber starts at 1 so a Previous or Next period covers a single period until
            // Load or a caller changes it.
            this.PeriodNumber = 1;
            // The operator tables must be filled before any clause is built, since
            // GetFilterWhereClause indexes OperatorSqlStrings.
            this.AddFilterConditions();
        }

        /// <summary>
        /// Load a record from the FilterConditions table.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        /// <param name="conditionID"></param>
        public void Load(Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction, int conditionID)
        {
            System.Data.DataRow dataRow = null;
            // The id goes into the SQL through the provider's column and value delimiting rather
            // than as a parameter.
            string sql = string.Format("SELECT * FROM FilterConditions WHERE {0}={1}", 
                this.provider.DelimitColumn("id"), 
                this.provider.DelimitValue(conditionID));

            // If either argument is missing, the row is read over the admin connection with no
            // transaction; both must be supplied to read inside the caller's transaction.
            if (connection == null || transaction == null)
            {
                dataRow = DataTools.GetDataRow(this.AdminConnectionInformation, sql);
            }
            else
            {
                dataRow = DataTools.GetDataRow(connection, transaction, sql);
            }

            // Id comes from the argument, not from the row.
            this._Id = conditionID;
            this.FieldName = DataTools.ToType<string>(dataRow["fieldName"]);
            this.FieldTable = DataTools.ToType<string>(dataRow["fieldTable"]);
            this.DisplayName = DataTools.ToType<string>(dataRow["displayName"]);
            // Enum columns are converted with DataTools.ToType, so stored operator and type codes
            // must map onto the enums.
            this.Operator = DataTools.ToType<FilterOperatorType>(dataRow["operator"]);
            // Value and Value2 keep the raw column objects, so a NULL column arrives as DBNull,
            // which the null tests in GetFilterWhereClause and Insert check for.
            this.Value = dataRow["value"];
            this.Value2 = dataRow["value2"];
            this.ValueType = DataTools.ToType<ReportFilterValueType>(dataRow["valueType"]);
            // When the display columns load empty, the getters fall back to the values' text.
            this.ValueDisplayString = DataTools.ToType<string>(dataRow["valueDisplayString"]);
            this.Value2DisplayString = DataTools.ToType<string>(dataRow["value2DisplayString"]);
            this.FilterConditionDateModifierNumber = DataTools.ToType<int>(dataRow["dateModifierNumber"]);
            this.FilterConditionDateModifierType = DataTools.ToType<FilterConditionDateModifierType>(dataRow["dateModifierType"]);
            this.FilterConditionDateModifierBeforeAfter = DataTools.ToType<FilterConditionDateModifierBeforeAfter>(dataRow["dateModifierBeforeAfter"]);
            this.PeriodSpecifier = DataTools.ToType<PeriodSpecifier>(dataRow["periodSpecifier"]);
            this.PeriodNumber = DataTools.ToType<int>(dataRow["periodNumber"]);
            this.PeriodType = DataTools.ToType<PeriodType>(dataRow["periodType"]);
        }

        /// <summary>
        /// Insert a new record in the FilterConditions table.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public void Insert(Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            // Column names map to property values; enums are passed as enums and their storage
            // form is left to DataTools.InsertRecord.
            Dictionary<string, object> names = new Dictionary<string, object>();
            // ReportFilter must be set, since its Id links the new row to the owning filter.
            names.Add("reportfiltersId", this.ReportFilter.Id);
            names.Add("fieldName", this.FieldName);
            names.Add("fieldTable", this.FieldTable);
            names.Add("displayName", this.DisplayName);
            names.Add("operator", this.Operator);
            names.Add("valueType", this.ValueType);
            // A null or DBNull value is stored as is; any other value is passed through
            // StringTools.GetString, so numbers, dates and column names are stored as text.
            names.Add("value", this.Value == null || this.Value == DBNull.Value ? this.Value : StringTools.GetString(this.Value));
            names.Add("valueDisplayString", this.ValueDisplayString);
            names.Add("value2", this.Value2 == null || this.Value2 == DBNull.Value ? this.Value2 : StringTools.GetString(this.Value2));
            names.Add("value2DisplayString", this.Value2DisplayString);
            names.Add("dateModifierNumber", this.FilterConditionDateModifierNumber);
            names.Add("dateModifierType", this.FilterConditionDateModifierType);
            names.Add("dateModifierBeforeAfter", this.FilterConditionDateModifierBeforeAfter);
            names.Add("periodSpecifier", this.PeriodSpecifier);
            names.Add("periodNumber", this.PeriodNumber);
            names.Add("periodType", this.PeriodType);

            if (connection == null || transaction == null)
            {
                // The key that InsertRecord returns becomes Id, which Save and Delete then match
                // on.
                this._Id = DataTools.ToType<int>(DataTools.InsertRecord(this.AdminConnectionInformation, "FilterConditions", names));
            }
            else
            {
                this._Id = DataTools.ToType<int>(DataTools.InsertRecord(connection, transaction, "FilterConditions", names));
            }
        }

        /// <summary>
        /// Update the FilterCondition record in the FilterConditions table.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public void Save(Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            Dictionary<string, object> names = new Dictionary<string, object>();
            names.Add("reportfiltersId", this.ReportFilter.Id);
            names.Add("fieldName", this.FieldName);
            names.Add("fieldTable", this.FieldTable);
            names.Add("displayName", this.DisplayName);
            names.Add("operator", this.Operator);
            names.Add("valueType", this.ValueType);
            // Here only null is passed through untouched; any other value, DBNull included, goes
            // through StringTools.GetString.
            names.Add("value", this.Value == null ? null : StringTools.GetString(this.Value));
            names.Add("valueDisplayString", this.ValueDisplayString);
            names.Add("value2", this.Value2 == null ? null : StringTools.GetString(this.Value2));
            names.Add("value2DisplayString", this.Value2DisplayString);
            names.Add("dateModifierNumber", this.FilterConditionDateModifierNumber);
            names.Add("dateModifierType", this.FilterConditionDateModifierType);
            names.Add("dateModifierBeforeAfter", this.FilterConditionDateModifierBeforeAfter);
            names.Add("periodSpecifier", this.PeriodSpecifier);
            names.Add("periodNumber", this.PeriodNumber);
            names.Add("periodType", this.PeriodType);

            // The row is matched on id alone, so Id must already hold the row's key from Load or
            // Insert.
            Dictionary<string, object> matching = new Dictionary<string, object>();
            matching.Add("id", this.Id);

            // Same connection choice as Load: the caller's transaction is used only when both
            // arguments are given.
            if (connection == null || transaction == null)
            {
                DataTools.UpdateRecord(this.AdminConnectionInformation, "FilterConditions", names, matching);
            }
            else
            {
                DataTools.UpdateRecord(connection, transaction, "FilterConditions", names, matching);
            }
        }

        /// <summary>
        /// delete the FilterCondition record from the FilterConditions table.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="transaction"></param>
        public void Delete(Data.SqlClient.LorreviaConnection connection, IDbTransaction transaction)
        {
            // Removes the row whose id equals Id, with the same connection choice as Load.
            if (connection == null || transaction == null)
            {
                DataTools.DeleteRecord(this.AdminConnectionInformation, "FilterConditions", "id", this.Id);
            }
            else
            {
                DataTools.DeleteRecord(connection, transaction, "FilterConditions", "id", this.Id);
            }
         }

        /// <summary>
        /// Builds a where clause based on the report filter condition.
        /// </summary>
        /// <returns></returns>
        public string GetFilterWhereClause()
        {
            // A condition without a field yields an empty string rather than an incomplete
            // comparison.
            if (string.IsNullOrEmpty(this.FieldName))
            {
                return string.Empty;
            }

            // FieldTable qualifies the column; when it is empty, the filter's master table is used
            // instead.
            string tableName = this.FieldTable;
            if (string.IsNullOrEmpty(tableName))
            {
                tableName = this.ReportFilter.MasterTableName;
            }

            // if the marking field is being used then we want to replace this
            // entire filter clause with some TSQL that checks to see if the
            // marker field is a 1 or not
            if (this.ReportFilter != null &&
                this.ReportFilter.User != null &&
                this.ReportFilter.TableInformationDictionary != null &&
                this.ReportFilter.TableInformationDictionary.ContainsKey(this.ReportFilter.MasterTableName) &&
                !this.ReportFilter.TableInformationDictionary[this.ReportFilter.MasterTableName].UseAlternateMarking)
            {
                // The marking branch also needs a user, whose MarkingId selects the marks, and a
                // master table that does not use alternate marking.
                string markedField = this.ReportFilter.TableInformationDictionary[this.ReportFilter.MasterTableName].MarkedFieldName;
                MelveTor.Security.User.User user = this.ReportFilter.User;

                // The match is case-insensitive, so a field named MARKED matches a marked field
                // named Marked.
                if (!string.IsNullOrEmpty(markedField) && markedField.ToUpper() == this.FieldName.ToUpper())
                {
                    // The marking test text comes from MarkTools and is used whole, so the
                    // condition's value never reaches the SQL here.
                    string isMarked = MelveTor.Tools.MarkTools.GetIsMarkedString(
                        this.provider,
                        tableName,
                        this.FieldName,
                        user.MarkingId);
                    // The stored value is normalised to the meaning "is marked equals 1": any
                    // value other than 1, "1" or "marked" in any case flips the operator. For
                    // example Equal with 0 becomes NotEqual and yields "(NOT (...))", while
                    // NotEqual with 0 becomes Equal and yields the plain test.
                    FilterOperatorType testOperator = this.Operator;
                    if (DataTools.ToType<int>(this.Value) != 1 && // could not be '1'
                        StringTools.GetString(this.Value) != "1" && // or 1
                        StringTools.GetString(this.Value).ToLower() != "Marked".ToLower()) // or doesn't say Marked
                    {
                        // reverse the sense
                        if (testOperator == FilterOperatorType.NotEqual) // "Is Marked Equals '1'" or "Is Marked Equals 1" or "Is Marked Equals Marked" or "Is Marked Does Not Equals Not Marked" or "Is Marked Does Not Equal 0" or "Is Marked Does Not Equal Not Marked" <--- becomes: Is Marked Equal 1
                        {
                            testOperator = FilterOperatorType.Equal;
                        }
                        else // "Is Marked Not Equals '1'" or "Is Marked Not Equals 1" or "Is Marked Not Equals Marked" or "Is Marked Does Not Equals Marked" or Is Marked Does Not Equals 1" or "Is Marked Does Not Equals '1'" <--- becomes: Is Marked Not Equal 1
                        {
                            // Every operator other than NotEqual, Contains and Between included,
                            // becomes NotEqual here.
                            testOperator = FilterOperatorType.NotEqual;
                        }
                    }

                    // Only Equal gives the positive test; any other operator that survives, such
                    // as GreaterThan with value 1, produces the negated test.
                    if (testOperator == FilterOperatorType.Equal)
                    {
                        return "(" + isMarked + ")";
                    }
                    else
                    {
                        return "(NOT (" + isMarked + "))";
                    }
                }
            }

            // The wildcard is bare for literal values, which are joined with it before delimiting,
            // and quoted for field comparisons, where it is concatenated with a column expression
            // inside the SQL.
            string wildCharacterString = "%";
            if (this.ValueType == ReportFilterValueType.Field)
            {
                wildCharacterString = "'%'";
            }

            string beforeValueString = string.Empty;
            string afterValueString = string.Empty;

            // Only the LIKE-style operators get wildcards: Contains wraps both sides, StartsWith
            // appends and EndsWith prepends, and each negation places them the same way and
            // differs only in the NOT LIKE keyword.
            switch (this.Operator)
            {
                // Contains with and without
                case FilterOperatorType.Contains:
                case FilterOperatorType.NotContains:
                    beforeValueString = wildCharacterString;
                    afterValueString = wildCharacterString;
                    break;
                // starts with and doesn't start with
                case FilterOperatorType.StartsWith:
                case FilterOperatorType.NotStartsWith:
                    afterValueString = wildCharacterString;
                    break;
                // ends with anbd doesn't end with
                case FilterOperatorType.EndsWith:
                case FilterOperatorType.NotEndsWith:
                    beforeValueString = wildCharacterString;
                    break;
                // no adjustment for the other values
                case FilterOperatorType.Equal:
                case FilterOperatorType.GreaterThan:
                case FilterOperatorType.GreaterThanOrEqual:
                case FilterOperatorType.LessThan:
                case FilterOperatorType.LessThanOrEqual:
                case FilterOperatorType.NotEqual:
                default:
                    break;
            }

            DateTime testDate;
            string dateFilterString;

            // if this is prompt for value, set it as part of the prompt for values
            if (this.ValueType == ReportFilterValueType.Value || this.ValueType == ReportFilterValueType.PromptForValue || this.ValueType == ReportFilterValueType.CurrentDate)
            {
                // C# requires testDate to be assigned on every path, and TryParse below is skipped
                // when CurrentDate short-circuits the condition.
                testDate = DateTime.MinValue;
                // The || binds loosest: CurrentDate always takes the date path, while other value
                // types need a field that could be a date, a non-null value without a period, and
                // a successful DateTime.TryParse. The period test keeps values such as 1.5 on the
                // plain comparison path.
                if (this.ValueType == ReportFilterValueType.CurrentDate || this.CouldBeDateTime(tableName) && this.Value != null && !this.Value.ToString().Contains(".") && DateTime.TryParse(this.Value.ToString(), out testDate))
                {
                    if (this.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        // CurrentDate ignores Value and compares against the current time, after
                        // the modifier shift below.
                        testDate = DateTime.Now;
                    }

                    // Shift example: Before, Days, 3 moves the compared date three days earlier;
                    // see AdjustDate.
                    testDate = this.AdjustDate(testDate);
                    
                    // Both builders throw subclasses of UnableToBuildWhereClauseException for
                    // operators they cannot express or an unparseable Value2; the outer catch then
                    // lets the condition drop through to the plain comparison below.
                    try
                    {
                        try
                        {
                            // Time-span columns get exact comparisons from
                            // BuildTimeSpanWhereClause; other date columns get whole-day ranges
                            // from BuildDateTimeWhereClause.
                            if (this.GetTableFieldInformation().IsTimeSpan)
                            {
                                dateFilterString = this.BuildTimeSpanWhereClause(tableName, testDate);
                            }
                            else
                            {
                                dateFilterString = this.BuildDateTimeWhereClause(tableName, testDate);
                            }
                        }
                        catch (TableFieldInformation.UnableToGetTableFieldInformationException)
                        {
                            // Without table or field information the column is treated as an
                            // ordinary date.
                            dateFilterString = this.BuildDateTimeWhereClause(tableName, testDate);
                        }

                        return dateFilterString;
                    }
                    catch (UnableToBuildWhereClauseException)
                    {
                        // fall back to a plain comparison
                    }
                }

                // Between on literals compares inclusively against both values; the wildcard
                // strings are empty here because the operator switch adds none for Between.
                if (this.Operator == FilterOperatorType.Between)
                {
                    return string.Format("( {0} >= {1} AND {0} <= {2} )", this.provider.DelimitColumn(tableName, this.FieldName), this.provider.DelimitValue(beforeValueString + this.Value + afterValueString), this.provider.DelimitValue(beforeValueString + this.Value2 + afterValueString));
                }
                else
                {
                    // A null or DBNull value becomes an IS NULL test only for Equal and NotEqual;
                    // other operators fall to the generic comparison, where a null value joins the
                    // string as empty text.
                    if ((this.Value == null || this.Value == DBNull.Value) && this.Operator == FilterOperatorType.Equal)
                    {
                        return this.provider.DelimitColumn(tableName, this.FieldName) + " IS NULL ";
                    }
                    else if ((this.Value == null || this.Value == DBNull.Value) && this.Operator == FilterOperatorType.NotEqual)
                    {
                        return " NOT " + this.provider.DelimitColumn(tableName, this.FieldName) + " IS NULL ";
                    }

                    // An empty string is treated as no value: Equal matches NULL or empty columns,
                    // and NotEqual requires a column that is neither.
                    if (this.Value is string && string.IsNullOrEmpty(this.Value.ToString()) && this.Operator == FilterOperatorType.Equal)
                    {
                        return string.Format("({0} IS NULL OR {0} = '' )", this.provider.DelimitColumn(tableName, this.FieldName));
                    }
                    else if (this.Value is string && string.IsNullOrEmpty(this.Value.ToString()) && this.Operator == FilterOperatorType.NotEqual)
                    {
                        return string.Format("( NOT {0} IS NULL AND {0} <> '' )", this.provider.DelimitColumn(tableName, this.FieldName));
                    }
                    else if (this.Value is string && !string.IsNullOrEmpty(this.Value.ToString()) && this.Operator == FilterOperatorType.NotEqual)
                    {
                        // For a non-empty string, NotEqual also matches NULL columns, which a bare
                        // <> comparison would leave out under SQL's three-valued logic.
                        return string.Format("( {0} IS NULL OR {0} <> {1} )", this.provider.DelimitColumn(tableName, this.FieldName), this.provider.DelimitValue(this.Value.ToString()));
                    }
                    else
                    {
                        // Generic case: Contains with abc gives the column, LIKE and the delimited
                        // text %abc%, and GreaterThan with 5 gives the column, > and the delimited
                        // 5. Between never reaches the OperatorSqlStrings lookup.
                        return string.Format(" {0} {1} {2} ", this.provider.DelimitColumn(tableName, this.FieldName), this.OperatorSqlStrings[this.Operator], this.provider.DelimitValue(beforeValueString + this.Value + afterValueString));
                    }
                }
            }
            else // if this is a field value type, set it as such
            {
                // In the field branch Value and Value2 hold column names in the same table, and
                // quoted wildcards are joined with +, so Contains against another column yields
                // '%' + column + '%'.
                if (!string.IsNullOrEmpty(beforeValueString))
                {
                    beforeValueString += " + ";
                }

                if (!string.IsNullOrEmpty(afterValueString))
                {
                    afterValueString = " + " + afterValueString;
                }

                if (this.Operator == FilterOperatorType.Between)
                {
                    // Between on fields compares against two other columns with no date modifier
                    // shift.
                    return string.Format(" ( {0} >= {1} AND {0} <= {2} )", this.provider.DelimitColumn(tableName, this.FieldName), beforeValueString + this.provider.DelimitColumn(tableName, this.Value as string) + afterValueString, beforeValueString + this.provider.DelimitColumn(tableName, this.Value2 as string) + afterValueString);
                }
                else
                {
                    // Only the single-column comparison wraps the other column in DATEADD when a
                    // modifier is set; After, Weeks, 1 compares against DATEADD(day, 7, column).
                    string valueField = this.AdjustOtherFieldDate(this.provider.DelimitColumn(tableName, this.Value as string));
                    return string.Format(" {0} {1} {2} ", this.provider.DelimitColumn(tableName, this.FieldName), this.OperatorSqlStrings[this.Operator], beforeValueString + valueField + afterValueString);
                }
            }
        }

        /// <summary>
        /// Returns false only when the field is found among the table's IndexColumns with a
        /// non-DateTime type; a missing table, a field not in IndexColumns or any exception during
        /// lookup all leave it true, so parsing the value as a date then decides.
        /// </summary>
        private bool CouldBeDateTime(string fieldTableName)
        {
            bool couldBeDateTime = true;
            
            try
            {
                TableInformation ti = this.GetTableInformation(fieldTableName);
                if (ti != null)
                {
                    MelveTor.Data.TableFieldInformation fi = null;
                    if (ti.IndexColumns.TryGetValue(this.FieldName, out fi))
                    {
                        couldBeDateTime = (fi.DataType == typeof(DateTime));
                    }
                }
            }
            catch { }

            return couldBeDateTime;
        }

        /// <summary>
        /// Tells whether an operator fits a value type: the seven numeric and date types listed
        /// accept the six comparisons plus Between, string and Guid accept all thirteen listed
        /// operators, bool accepts only Equal and NotEqual, and any unlisted type is accepted for
        /// every operator. For example int with Contains returns false, while byte returns true.
        /// </summary>
        public bool ControlSupportsFilterOperator(Type dataType, FilterOperatorType op)
        {
            // good to go for these combinations
            if (dataType == typeof(short))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(int))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(long))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(double))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(decimal))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(float))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(DateTime))
            {
                switch (op)
                {
                    case FilterOperatorType.Equal:
                    case FilterOperatorType.NotEqual:
                    case FilterOperatorType.GreaterThan:
                    case FilterOperatorType.GreaterThanOrEqual:
                    case FilterOperatorType.LessThan:
                    case FilterOperatorType.LessThanOrEqual:
                    case FilterOperatorType.Between:
                        return true;
                    default:
                        break;
                }
            }
            else if (dataType == typeof(string))
            {
                if (op == FilterOperatorType.Equal ||
                    op == FilterOperatorType.GreaterThan ||
                    op == FilterOperatorType.GreaterThanOrEqual ||
                    op == FilterOperatorType.LessThan ||
                    op == FilterOperatorType.LessThanOrEqual ||
                    op == FilterOperatorType.NotEqual ||
                    op == FilterOperatorType.Contains ||
                    op == FilterOperatorType.StartsWith ||
                    op == FilterOperatorType.EndsWith ||
                    op == FilterOperatorType.NotContains ||
                    op == FilterOperatorType.NotStartsWith ||
                    op == FilterOperatorType.NotEndsWith ||
                    op == FilterOperatorType.Between)
                {
                    return true;
                }
            }
            else if (dataType == typeof(bool))
            {
                if (op == FilterOperatorType.Equal ||
                    op == FilterOperatorType.NotEqual)
                {
                    return true;
                }
            }
            else if (dataType == typeof(Guid))
            {
                if (op == FilterOperatorType.Equal ||
                    op == FilterOperatorType.GreaterThan ||
                    op == FilterOperatorType.GreaterThanOrEqual ||
                    op == FilterOperatorType.LessThan ||
                    op == FilterOperatorType.LessThanOrEqual ||
                    op == FilterOperatorType.NotEqual ||
                    op == FilterOperatorType.Contains ||
                    op == FilterOperatorType.StartsWith ||
                    op == FilterOperatorType.EndsWith ||
                    op == FilterOperatorType.NotContains ||
                    op == FilterOperatorType.NotStartsWith ||
                    op == FilterOperatorType.NotEndsWith ||
                    op == FilterOperatorType.Between)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            // Reached only when a listed type rejects the operator.
            return false;
        }


        /// <summary>
        /// Computes the first day of the relative period from today: Previous moves back
        /// PeriodNumber periods, Next moves forward exactly one, and any other specifier keeps the
        /// current period. Weeks start on Sunday, since DayOfWeek counts Sunday as 0. Example: on a
        /// Wednesday, Weeks with Previous and PeriodNumber 2 goes back 3 days to Sunday, then 14
        /// more.
        /// </summary>
        public DateTime GetPeriodStartDate()
        {
            // Stays MinValue for a PeriodType not handled below.
            DateTime startDate = DateTime.MinValue;


            DateTime now = DateTime.Today;
            DayOfWeek today = now.DayOfWeek;

            switch (this.PeriodType)
            {
                case PeriodType.Days:
                    startDate = now;
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        startDate = startDate.AddDays(-1 * this.PeriodNumber);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        // Next always begins the day after today regardless of PeriodNumber;
                        // GetPeriodEndDate stretches the range by PeriodNumber instead.
                        startDate = startDate.AddDays(1);
                    }
                    break;
                case PeriodType.Weeks:
                    startDate = now.AddDays(-1 * ((int)today));
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        startDate = startDate.AddDays(-7 * this.PeriodNumber);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        startDate = startDate.AddDays(7);
                    }
                    break;
                case PeriodType.WeekToDate:
                    startDate = now.AddDays(-1 * ((int)today));
                    break;
                case PeriodType.Months:
                    // Example: Previous with PeriodNumber 3 in month 5 starts on the first of
                    // month 2.
                    startDate = new DateTime(now.Year, now.Month, 1);
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        startDate = startDate.AddMonths(-1 * this.PeriodNumber);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        startDate = startDate.AddMonths(1);
                    }
                    break;
                case PeriodType.MonthToDate:
                    startDate = new DateTime(now.Year, now.Month, 1);
                    break;
                case PeriodType.Quarters:
                    // Quarter start comes from GetQuarterStartDate, so month 5 starts at month 4
                    // before any shift.
                    startDate = GetQuarterStartDate(now);
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        startDate = startDate.AddMonths(-3 * this.PeriodNumber);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        startDate = startDate.AddMonths(3);
                    }
                    break;
                case PeriodType.QuarterToDate:
                    startDate = GetQuarterStartDate(now);
                    break;
                case PeriodType.Years:
                    startDate = new DateTime(now.Year, 1, 1);
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        startDate = startDate.AddYears(-1 * this.PeriodNumber);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        startDate = startDate.AddYears(1);
                    }
                    break;
                case PeriodType.YearToDate:
                    startDate = new DateTime(now.Year, 1, 1);
                    break;
            }

            // The result goes through DataTools.GetMinDateDayValue, the helper also used for lower
            // day bounds in BuildDateTimeWhereClause, and its Value is returned.
            return DataTools.GetMinDateDayValue(startDate).Value;
        }


        /// <summary>
        /// Mirrors GetPeriodStartDate: Previous steps back one period so the range ends just before
        /// the current one, Next steps forward PeriodNumber periods, and the end of that period is
        /// taken. With the start this spans PeriodNumber whole periods; Previous 2 Days runs from
        /// two days ago to yesterday, Next 2 Days from tomorrow to two days ahead.
        /// </summary>
        public DateTime GetPeriodEndDate()
        {
            // Stays MaxValue for a PeriodType not handled below.
            DateTime endDate = DateTime.MaxValue;

            DateTime now = DateTime.Today;
            DayOfWeek today = now.DayOfWeek;

            switch (this.PeriodType)
            {
                case PeriodType.Days:
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        now = now.AddDays(-1);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        now = now.AddDays(this.PeriodNumber);
                    }
                    endDate = now;
                    break;
                case PeriodType.Weeks:
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        now = now.AddDays(-7);
                    }
                    if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        now = now.AddDays(7 * this.PeriodNumber);
                    }
                    // today still holds the original weekday, and whole-week shifts keep it, so
                    // adding 6 minus it lands on that week's Saturday; from a Wednesday that is 3
                    // days on.
                    endDate = now.AddDays(6 - ((int)today));
                    break;
                case PeriodType.Months:
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        now = now.AddMonths(-1);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        now = now.AddMonths(this.PeriodNumber);
                    }
                    // DaysInMonth gives the month's last day, for example 29 for month 2 of a leap
                    // year.
                    endDate = new DateTime(now.Year, now.Month, DateTime.DaysInMonth(now.Year, now.Month));
                    break;
                case PeriodType.Quarters:
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        now = now.AddMonths(-3);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        now = now.AddMonths(3 * this.PeriodNumber);
                    }
                    DateTime quarterStartDate = this.GetQuarterStartDate(now);
                    // The day before the next quarter's start is the quarter's last day, so a
                    // quarter starting in month 4 ends on month 6's last day.
                    endDate = quarterStartDate.AddMonths(3).AddDays(-1);
                    break;
                case PeriodType.Years:
                    if (this.PeriodSpecifier == PeriodSpecifier.Previous)
                    {
                        now = now.AddYears(-1);
                    }
                    else if (this.PeriodSpecifier == PeriodSpecifier.Next)
                    {
                        now = now.AddYears(this.PeriodNumber);
                    }
                    endDate = new DateTime(now.Year, 12, 31);
                    break;
                case PeriodType.WeekToDate:
                case PeriodType.MonthToDate:
                case PeriodType.QuarterToDate:
                case PeriodType.YearToDate:
                    // To-date periods end today; their start is the current period's start.
                    endDate = now;
                    break;
            }

            // The result goes through DataTools.GetMaxDateDayValue, the helper also used for upper
            // day bounds, and its Value is returned.
            return DataTools.GetMaxDateDayValue(endDate).Value;
        }

        /// <summary>
        /// True for the four to-date period types, whose range runs from the current period's start
        /// through today.
        /// </summary>
        public static bool PeriodIsToDate(PeriodType periodType)
        {
            switch (periodType)
            {
                case PeriodType.WeekToDate:
                case PeriodType.MonthToDate:
                case PeriodType.QuarterToDate:
                case PeriodType.YearToDate:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Fills the three operator tables keyed by FilterOperatorType. Contains, StartsWith and
        /// EndsWith share LIKE and their negations share NOT LIKE, since wildcard placement in
        /// GetFilterWhereClause tells them apart; Between appears only in the label tables.
        /// </summary>
        private void AddFilterConditions()
        {

            this.OperatorStrings.Clear();
            this.OperatorStrings[FilterOperatorType.Contains] = "Contains";
            this.OperatorStrings[FilterOperatorType.EndsWith] = "Ends With";
            this.OperatorStrings[FilterOperatorType.Equal] = "=";
            this.OperatorStrings[FilterOperatorType.GreaterThan] = ">";
            this.OperatorStrings[FilterOperatorType.GreaterThanOrEqual] = ">=";
            this.OperatorStrings[FilterOperatorType.LessThan] = "<";
            this.OperatorStrings[FilterOperatorType.LessThanOrEqual] = "<=";
            this.OperatorStrings[FilterOperatorType.NotContains] = "Does Not Contain";
            this.OperatorStrings[FilterOperatorType.NotEndsWith] = "Does Not End With";
            this.OperatorStrings[FilterOperatorType.NotEqual] = "Not =";
            this.OperatorStrings[FilterOperatorType.NotStartsWith] = "Does Not Start With";
            this.OperatorStrings[FilterOperatorType.StartsWith] = "Starts With";
            this.OperatorStrings[FilterOperatorType.Between] = "Between";

            this.OperatorVerboseStrings[FilterOperatorType.Contains] = "Contains";
            this.OperatorVerboseStrings[FilterOperatorType.EndsWith] = "Ends With";
            this.OperatorVerboseStrings[FilterOperatorType.Equal] = "= (Equals)";
            this.OperatorVerboseStrings[FilterOperatorType.GreaterThan] = "> (Greater Than)";
            this.OperatorVerboseStrings[FilterOperatorType.GreaterThanOrEqual] = ">= (Greater Than or Equals)";
            this.OperatorVerboseStrings[FilterOperatorType.LessThan] = "< (Less Than)";
            this.OperatorVerboseStrings[FilterOperatorType.LessThanOrEqual] = "<= (Less Than or Equals)";
            this.OperatorVerboseStrings[FilterOperatorType.NotContains] = "Does Not Contain";
            this.OperatorVerboseStrings[FilterOperatorType.NotEndsWith] = "Does Not End With";
            this.OperatorVerboseStrings[FilterOperatorType.NotEqual] = "Not Equals";
            this.OperatorVerboseStrings[FilterOperatorType.NotStartsWith] = "Does Not Start With";
            this.OperatorVerboseStrings[FilterOperatorType.StartsWith] = "Starts With";
            this.OperatorVerboseStrings[FilterOperatorType.Between] = "Between";

            this.OperatorSqlStrings.Clear();
            this.OperatorSqlStrings[FilterOperatorType.Contains] = "LIKE";
            this.OperatorSqlStrings[FilterOperatorType.EndsWith] = "LIKE";
            this.OperatorSqlStrings[FilterOperatorType.Equal] = "=";
            this.OperatorSqlStrings[FilterOperatorType.GreaterThan] = ">";
            this.OperatorSqlStrings[FilterOperatorType.GreaterThanOrEqual] = ">=";
            this.OperatorSqlStrings[FilterOperatorType.LessThan] = "<";
            this.OperatorSqlStrings[FilterOperatorType.LessThanOrEqual] = "<=";
            this.OperatorSqlStrings[FilterOperatorType.NotContains] = "NOT LIKE";
            this.OperatorSqlStrings[FilterOperatorType.NotEndsWith] = "NOT LIKE";
            this.OperatorSqlStrings[FilterOperatorType.NotEqual] = "<>";
            this.OperatorSqlStrings[FilterOperatorType.NotStartsWith] = "NOT LIKE";
            this.OperatorSqlStrings[FilterOperatorType.StartsWith] = "LIKE";
        }

        #region Date Functions

        /// <summary>
        /// Shifts a compared date by the modifier: After adds, and any setting other than After or
        /// Exactly subtracts. Weeks count as 7 days and quarters as 3 months, so Before, Quarters,
        /// 2 moves the date 6 months back. A shift past DateTime's range throws
        /// ArgumentOutOfRangeException and returns the date unshifted.
        /// </summary>
        private DateTime AdjustDate(DateTime testDate)
        {
            if (this.FilterConditionDateModifierBeforeAfter == FilterConditionDateModifierBeforeAfter.Exactly)
            {
                return testDate;
            }

            int coefficient = this.FilterConditionDateModifierBeforeAfter == FilterConditionDateModifierBeforeAfter.After ? 1 : -1;

            try
            {
                switch (this.FilterConditionDateModifierType)
                {
                    case FilterConditionDateModifierType.Days:
                        return testDate.AddDays(coefficient * this.FilterConditionDateModifierNumber);

                    case FilterConditionDateModifierType.Weeks:
                        return testDate.AddDays(7 * coefficient * this.FilterConditionDateModifierNumber);

                    case FilterConditionDateModifierType.Months:
                        return testDate.AddMonths(coefficient * this.FilterConditionDateModifierNumber);

                    case FilterConditionDateModifierType.Quarters:
                        return testDate.AddMonths(3 * coefficient * this.FilterConditionDateModifierNumber);

                    case FilterConditionDateModifierType.Years:
                        return testDate.AddYears(coefficient * this.FilterConditionDateModifierNumber);

                    // An unhandled modifier type leaves the date as it is.
                    default:
                        return testDate;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return testDate;
            }
        }

        /// <summary>
        /// Same shift as AdjustDate but written as SQL around a column expression, since the other
        /// field's value is only known in the database; weeks and quarters become day and month
        /// counts.
        /// </summary>
        private string AdjustOtherFieldDate(string dateString)
        {
            if (this.FilterConditionDateModifierBeforeAfter == FilterConditionDateModifierBeforeAfter.Exactly)
            {
                return dateString;
            }

            int coefficient = this.FilterConditionDateModifierBeforeAfter == FilterConditionDateModifierBeforeAfter.After ? 1 : -1;
            string amountType = string.Empty;
            int amount = this.FilterConditionDateModifierNumber;

            switch (this.FilterConditionDateModifierType)
            {
                case FilterConditionDateModifierType.Days:
                    amountType = "day";
                    break;

                case FilterConditionDateModifierType.Weeks:
                    amountType = "day";
                    amount *= 7;
                    break;

                case FilterConditionDateModifierType.Months:
                    amountType = "month";
                    break;

                case FilterConditionDateModifierType.Quarters:
                    amountType = "month";
                    amount *= 3;
                    break;

                case FilterConditionDateModifierType.Years:
                    amountType = "year";
                    break;

                // An unhandled modifier type returns the column expression unwrapped.
                default:
                    return dateString;
            }

            // Example: Before, Quarters, 2 on a column c yields DATEADD(month, -6, c).
            return string.Format("DATEADD({0}, {1}, {2})", amountType, coefficient * amount,dateString);
        }

        /// <summary>
        /// Builds date comparisons that treat Equal and NotEqual as whole days: Equal matches
        /// anything between the day's min and max values, NotEqual anything outside them, and the
        /// ordered comparisons use the exact date. Operators it cannot express throw, which
        /// GetFilterWhereClause catches to fall back to a plain comparison.
        /// </summary>
        private string BuildDateTimeWhereClause(string tableName, DateTime date)
        {
            switch (this.Operator)
            {
                case FilterOperatorType.Equal:
                    return this.provider.DelimitDateBetween(tableName, this.FieldName, DataTools.GetMinDateDayValue(date), DataTools.GetMaxDateDayValue(date));
                case FilterOperatorType.GreaterThan:
                    return this.provider.DelimitDateGreater(tableName, this.FieldName, date);
                case FilterOperatorType.GreaterThanOrEqual:
                    return this.provider.DelimitDateGreaterEqual(tableName, this.FieldName, date);
                case FilterOperatorType.LessThan:
                    return this.provider.DelimitDateLess(tableName, this.FieldName, date);
                case FilterOperatorType.LessThanOrEqual:
                    return this.provider.DelimitDateLessEqual(tableName, this.FieldName, date);
                case FilterOperatorType.NotEqual:
                    return string.Format("({0} < {1} OR {0} > {2})", this.provider.DelimitColumn(tableName, this.FieldName), this.provider.DelimitValue(DataTools.GetMinDateDayValue(date)), this.provider.DelimitValue(DataTools.GetMaxDateDayValue(date)));
                case FilterOperatorType.Between:
                    // For the current-date type, Between ignores the shifted date and uses the
                    // period range from GetPeriodStartDate and GetPeriodEndDate.
                    if (this.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        return this.provider.DelimitDateBetween(tableName, this.FieldName, GetPeriodStartDate(), GetPeriodEndDate());
                    }
                    else
                    {
                        DateTime testDate;
                        // Otherwise the range runs from the start of the date's day to the end of
                        // Value2's day; a null or unparseable Value2 throws.
                        if (this.Value2 != null && DateTime.TryParse(this.Value2.ToString(), out testDate))
                        {
                            return this.provider.DelimitDateBetween(tableName, this.FieldName, DataTools.GetMinDateDayValue(date), DataTools.GetMaxDateDayValue(testDate));
                        }
                        else
                        {
                            throw new UnableToBuildDateTimeWhereClauseException();
                        }
                    }

                default:
                    throw new UnableToBuildDateTimeWhereClauseException();
            }
        }

        /// <summary>
        /// Time-span columns compare against the exact date through provider helpers, with no
        /// widening to whole days; Between also needs Value2 to parse as a date, and LIKE-style
        /// operators throw.
        /// </summary>
        private string BuildTimeSpanWhereClause(string tableName, DateTime date)
        {
            switch (this.Operator)
            {
                case FilterOperatorType.Equal:
                    return this.provider.DelimitEqual(tableName, this.FieldName, date);
                case FilterOperatorType.GreaterThan:
                    return this.provider.DelimitDateTimeTimeSpanGreater(this.FieldName, date, tableName);
                case FilterOperatorType.GreaterThanOrEqual:
                    return this.provider.DelimitDateTimeTimeSpanGreaterThanOrEqualTo(this.FieldName, date, tableName);
                case FilterOperatorType.LessThan:
                    return this.provider.DelimitDateTimeTimeSpanLessThan(this.FieldName, date, tableName);
                case FilterOperatorType.LessThanOrEqual:
                    return this.provider.DelimitDateTimeTimeSpanLessThanOrEqualTo(this.FieldName, date, tableName);
                case FilterOperatorType.NotEqual:
                    return this.provider.DelimitNotEqual(tableName, this.FieldName, date);
                case FilterOperatorType.Between:
                    DateTime testDate;
                    if (this.Value2 != null && DateTime.TryParse(this.Value2.ToString(), out testDate))
                    {
                        return this.provider.DelimitDateTimeTimeSpanBetween(this.FieldName, date, testDate, true, true, tableName);
                    }
                    else
                    {
                        throw new UnableToBuildTimeSpanWhereClauseException();
                    }

                default:
                    throw new UnableToBuildTimeSpanWhereClauseException();
            }
        }

        /// <summary>
        /// An UnableToGetTableInformationException is thrown if there is no report filter.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private TableInformation GetTableInformation(string tableName = null)
        {
            if (this.ReportFilter == null)
            {
                throw new TableInformation.UnableToGetTableInformationException();
            }

            // A null tableName is passed on to the report filter as is.
            return this.ReportFilter.GetTableInformation(tableName);
        }

        /// <summary>
        /// Defaults to this condition's field and looks the table up with no name. It turns the
        /// missing-table exception into the missing-field exception, which is the one
        /// GetFilterWhereClause catches to fall back to an ordinary date comparison.
        /// </summary>
        private TableFieldInformation GetTableFieldInformation(string fieldName = null)
        {
            try
            {
                fieldName = fieldName ?? this.FieldName;

                TableInformation ti = this.GetTableInformation();
                return ti.GetTableFieldInformation(fieldName);
            }
            catch (TableInformation.UnableToGetTableInformationException)
            {
                throw new TableFieldInformation.UnableToGetTableFieldInformationException();
            }
        }

        /// <summary>
        /// Maps a month to the first month of its quarter: month 5 gives quarter (4 / 3) + 1 = 2
        /// and start month (1 * 3) + 1 = 4, and month 12 gives quarter 4 and month 10.
        /// </summary>
        private DateTime GetQuarterStartDate(DateTime date)
        {
            int quarter = ((date.Month - 1) / 3) + 1;
            return new DateTime(date.Year, ((quarter - 1) * 3) + 1, 1);
        }

        #endregion

        #region Exceptions
        /// <summary>
        /// Shared base type, so the single catch in GetFilterWhereClause covers both builder
        /// failures; the builders are only called inside that try, so these exceptions do not leave
        /// GetFilterWhereClause.
        /// </summary>
        private class UnableToBuildWhereClauseException : Exception { }

        private class UnableToBuildDateTimeWhereClauseException : UnableToBuildWhereClauseException { }

        private class UnableToBuildTimeSpanWhereClauseException : UnableToBuildWhereClauseException { }
        #endregion
    }
}
