/*
 * Loads saved report filters and their conditions from the admin database into a cache keyed by
 * filter id. It then turns the filters a report view has selected into HTML table markup, plain
 * text, RTF fragments or SQL WHERE fragments. The lookup methods see only cached filters and skip
 * unknown ids, so ForceFilterListReload must run first, either directly or through
 * GetFullWhereClause. GetFilterWhereClause and GetNonQueryReportFilters decide in the same way
 * which filters go into the SQL query and which are applied to the data table after it, and
 * GetFilterWhereClause records that choice in the view's UseAllConditions list. The XML path
 * parses an exported query into ReportFilter and FilterCondition objects and can write them as new
 * rows of caller-supplied DataTables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using System.Xml.Schema;
using System.Linq;

using MelveTor.Data;
using MelveTor.Security.User;
using MelveTor.Tools.HTMLTools;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace MelveTor.Reporting
{
    
    #region Public REPORT FILTER MANAGER Classes

    /// <summary>
    /// Holds one cache of report filters for one user and one set of table metadata. The same cache
    /// serves every display, where-clause and import method below, so a reload through
    /// ForceFilterListReload changes what all of them see.
    /// </summary>
    public class ReportFilterManager
    {
        #region PRIvate CLASSES
        
        
        #region UNABLE TO CREATE REPORT FILTERS EXCEPTION Class
        
        /// <summary>
        /// Thrown only by the static GetReportFilters when XML parsing reports failure. Because the
        /// type is private, code outside this class can catch it only as a plain Exception, and its
        /// message is the ErrorCode message from the parser.
        /// </summary>
        private class UnableToCreateReportFiltersException : Exception
        {
            #region CONSTRUCTOR

            public UnableToCreateReportFiltersException(
                string message)
                : base(message)
            {
            }
            #endregion
        }
        #endregion
        #endregion

        #region MEMBER VARIABLES

        /// <summary>
        /// The user handed to every ReportFilter this manager creates, both on database reload and
        /// on XML parsing.
        /// </summary>
        private User _User = null;

        /// <summary>
        /// Cache filled by ForceFilterListReload and read by the display, where-clause and
        /// filter-list methods. Keys are the filter ids read from the database, so each id appears
        /// once.
        /// </summary>
        private Dictionary<long, ReportFilter> _ReportFilters = new Dictionary<long, ReportFilter>();
        /// <summary>
        /// The constructor always replaces this initial case-insensitive instance with the caller's
        /// dictionary. Lookups by table name therefore follow the comparer of the dictionary the
        /// caller passed in.
        /// </summary>
        private Dictionary<string, TableInformation> _TableInformationDictionary = new Dictionary<string, TableInformation>(StringComparer.InvariantCultureIgnoreCase);
        #endregion

        /// <summary>
        /// Key looked up in DataRelation.ExtendedProperties. When present, its value is read as a
        /// DataColumn array of extra join columns, and each extra column adds another IN subquery
        /// that is ORed with the one built from the relation's own first column.
        /// </summary>
        public static string AlternateChildColumnsExtendedProperty = "AlternateChildColumns";

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Exposes the live cache rather than a copy, so callers that add or remove entries change
        /// what every later lookup sees. ForceFilterListReload also locks on this same object.
        /// </summary>
        public Dictionary<long, ReportFilter> ReportFilters
        {
            get 
            { return (_ReportFilters); }
        }

        public User User
        {
            get { return (_User); }
            set { _User = value; }
        }

        /// <summary>
        /// Table metadata used to turn numeric filter values into display text for index-based
        /// columns. It is also passed on to each ReportFilter this manager creates.
        /// </summary>
        public Dictionary<string, TableInformation> TableInformationDictionary
        {
            get { return (_TableInformationDictionary); }
            set
            {
                // Assigning the same instance again does nothing. Any other value, null included,
                // replaces the dictionary.
                if (_TableInformationDictionary == value)
                { return; }

                // Set Master table value
                _TableInformationDictionary = value;
            }
        }

        #endregion

        #region CONSTRUCTOR
        
        /// <summary>
        /// Both values are stored as given and are not validated here.
        /// </summary>
        public ReportFilterManager(User user, Dictionary<string, TableInformation> tableInformationDictionary)
        {
            User = user;
            TableInformationDictionary = tableInformationDictionary;
        }
        #endregion

        #region PUBLIC Methods

        /// <summary>
        /// Rebuilds the cache from the ReportFilters and FilterConditions tables for one
        /// application, using the admin connection for the query. The other connection is only
        /// handed on to each filter and condition. Returns false when the query throws or yields no
        /// tables, and in that case the cache has already been cleared and stays empty.
        /// </summary>
        public bool ForceFilterListReload(DatabaseConnectionInformation adminConnectionInformation, DatabaseConnectionInformation connectionInformation, ApplicationType application)
        {
            // Only this method takes the lock. It keeps two concurrent reloads from clearing and
            // filling the dictionary at the same time.
            lock (ReportFilters)
            {
                // Clear the CurrentReportFilterslist if we need to retrieve 
                ReportFilters.Clear();

                DataSet filterData = new DataSet();

                using (LorreviaConnection dbConn = new LorreviaConnection(adminConnectionInformation))
                {
                    dbConn.Open();
                    // The provider is chosen by the admin connection's database type, so table
                    // names and comparisons are delimited in that database's dialect.
                    LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminConnectionInformation.DBType);
                    // Sends two statements in one batch. The first returns this application's
                    // filters. The second joins each condition to its filter and applies the same
                    // application test, so only conditions that belong to those filters come back.
                    string SQLStatement = string.Format(
                        @"SELECT * FROM {0} WHERE {1};
                       SELECT {2}.* FROM {2} JOIN {0} ON {3} WHERE {1};",
                        provider.DelimitTable(@"ReportFilters"),
                        provider.DelimitEqual(@"ReportFilters", "application", (int)application),
                        provider.DelimitTable("FilterConditions"),
                        provider.DelimitEqual(@"ReportFilters", "id", "FilterConditions", "reportfiltersId"));

                    try
                    {
                        LorreviaDataAdapter dataAdapter = new LorreviaDataAdapter(adminConnectionInformation.DBType, SQLStatement, dbConn);
                        // Names the two result sets in order. The later Tables["ReportFilters"]
                        // and Tables["FilterConditions"] lookups depend on these mappings.
                        dataAdapter.AddTableMappings(new string[] { "ReportFilters", "FilterConditions" });
                        dataAdapter.Fill(filterData);
                    }
                    catch
                    {
                        // Any exception from the adapter is swallowed and reported only as false.
                        // The connection is still disposed by the using block.
                        return false;
                    }
                }

                // filterData is created above and is never null here. The table count is the check
                // that matters, for a batch that filled nothing.
                if (filterData == null || filterData.Tables.Count == 0)
                {
                    return false;
                }


                // Select is deferred, so each ReportFilter is created during the foreach below and
                // not here. Every column is converted with ToType into the property's type.
                IEnumerable<ReportFilter> reportFilters = filterData.Tables["ReportFilters"].Rows
                    .Cast<DataRow>()
                    .Select(filter => new ReportFilter(adminConnectionInformation, connectionInformation, application, User, TableInformationDictionary)
                    {
                        Id = filter["id"].ToType<long>(),
                        Name = filter["name"].ToType<string>(),
                        ConditionOperator = filter["ConditionOperator"].ToType<FilterConditionOperator>(),
                        ReportName = filter["ReportName"].ToType<string>(),
                        ReportProfileDetailId = filter["ReportProfileDetailId"].ToType<long>(),
                        MasterTableName = filter["MasterTableName"].ToType<string>(),
                        UserId = filter["userID"].ToType<long>()
                    });

                foreach (ReportFilter reportFilter in reportFilters)
                {
                    // DataTable.Select with a filter expression finds this filter's rows in the
                    // conditions result set. Each condition is linked back to its ReportFilter,
                    // and the list keeps the row order that Select returns.
                    reportFilter.Conditions = filterData.Tables["FilterConditions"].Select(string.Format("reportFiltersId = {0}", reportFilter.Id))
                        .Cast<DataRow>()
                        .Select(condition => new FilterCondition(adminConnectionInformation, connectionInformation, reportFilter)
                        {
                            Id = condition["id"].ToType<int>(),
                            FieldName = condition["fieldName"].ToType<string>(),
                            FieldTable = condition["fieldTable"].ToType<string>(),
                            DisplayName = condition["displayName"].ToType<string>(),
                            Operator = condition["operator"].ToType<FilterOperatorType>(),
                            Value = condition["value"],
                            Value2 = condition["value2"],
                            ValueType = condition["valueType"].ToType<ReportFilterValueType>(),
                            ValueDisplayString = condition["valueDisplayString"].ToType<string>(),
                            Value2DisplayString = condition["value2DisplayString"].ToType<string>(),
                            FilterConditionDateModifierNumber = condition["dateModifierNumber"].ToType<int>(),
                            FilterConditionDateModifierType = condition["dateModifierType"].ToType<FilterConditionDateModifierType>(),
                            FilterConditionDateModifierBeforeAfter = condition["dateModifierBeforeAfter"].ToType<FilterConditionDateModifierBeforeAfter>(),
                            PeriodSpecifier = condition["periodSpecifier"].ToType<PeriodSpecifier>(),
                            PeriodNumber = condition["periodNumber"].ToType<int>(),
                            PeriodType = condition["periodType"].ToType<PeriodType>(),
                        }).ToList();

                    // Dictionary.Add throws ArgumentException if two rows share an id. Nothing in
                    // this method catches that exception.
                    ReportFilters.Add(reportFilter.Id, reportFilter);
                }

                return true;
            }
        }

        /// <summary>
        /// Resolves the view's selected filter ids against the cache, keeping the list's order, and
        /// renders them as HTML markup. Ids missing from the cache are skipped, and an id listed
        /// twice produces the same filter twice.
        /// </summary>
        public string GetReportFilterDisplayString(IReportView reportView)
        {
            // A view without options yields an empty string, not the "None" table that the list
            // overload returns for an empty list.
            if (reportView == null || reportView.ReportOptions == null) { return (string.Empty); }

            List<ReportFilter> reportFilters = new List<ReportFilter>();
            if (reportView.ReportOptions.ReportFilterIDs != null && ReportFilters != null)
            {
                for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
                {
                    if (ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                    {
                        ReportFilter reportFilter = ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]];
                        reportFilters.Add(reportFilter);
                    }
                }
            }

            return (GetReportFilterDisplayString(reportFilters, reportView.ReportOptions.FilterConditionOperator));
        }

        /// <summary>
        /// Renders without a report view, so no column type is checked and a numeric-looking value
        /// is always formatted as a number.
        /// </summary>
        public string GetReportFilterDisplayString(List<ReportFilter> listFilters, FilterConditionOperator filterOperator)
        {
            return (GetReportFilterDisplayString(listFilters, filterOperator, null));
        }

        /// <summary>
        /// Builds a two-column table through TableBuilder with one row per filter, naming the
        /// filter and listing its conditions. Keywords are coloured with font tags, and rows
        /// holding only AND or OR sit between filters to show how the master operator joins them.
        /// </summary>
        public string GetReportFilterDisplayString(List<ReportFilter> listFilters, FilterConditionOperator filterOperator, IReportView reportView)
        {
            TableBuilder filterTableBuilder = new TableBuilder();
            // With nothing to show, the result is a one-cell table that reads None, and no header
            // row is added.
            if (listFilters == null || listFilters.Count == 0)
            {
                filterTableBuilder.AddRow(new string[] { "None" });
                return(filterTableBuilder.ToString() );
            }

            filterTableBuilder.AddRow(new string[] { "Filter Name", "Condition(s)" });
            filterTableBuilder.AddHorizontalLine();


            bool addedFilter = false;
            // The master operator shows as AND only for All. Every other operator value shows as
            // OR.
            string filterOperatorString = "<font color=\"green\">AND</font>";
            if (filterOperator != FilterConditionOperator.All)
            {
                filterOperatorString = "<font color=\"green\">OR</font>";
            }

            foreach (ReportFilter reportFilter in listFilters)
            {
                // Filters without a name or without any conditions are skipped entirely. They add
                // no separator row either, since addedFilter stays unchanged.
                if (reportFilter == null || string.IsNullOrEmpty(reportFilter.Name) || reportFilter.Conditions == null || reportFilter.Conditions.Count == 0)
                { continue; }

                // A separator row goes only between filters that are actually shown, so the table
                // never starts or ends with AND or OR.
                if (addedFilter)
                {
                    filterTableBuilder.AddRow(new string[] { filterOperatorString });
                }

                string conditionString = string.Empty;
                int conditionCount = 0;
                foreach (FilterCondition condition in reportFilter.Conditions)
                {
                    conditionString += "<font color=\"blue\">";
                    // The first condition of a filter has no leading keyword. Every later
                    // condition is prefixed with the filter's own condition operator, which is
                    // separate from the master operator used between filters.
                    if (conditionCount > 0)
                    {
                        if (reportFilter.ConditionOperator == FilterConditionOperator.All)
                        {
                            conditionString += "  <b>AND</b><br>";
                        }
                        else
                        {
                            conditionString += "  <b>OR</b><br>";
                        }
                    }

                    // When the display name contains the field name in parentheses, that part is
                    // expanded to also include the table. For example, "Status (code)" with table
                    // Orders becomes "Status (Orders.code)". Otherwise the table is written before
                    // the display name with a dot.
                    string fieldNameVariableString = "(" + condition.FieldName + ")";
                    if (condition.DisplayName.Contains(fieldNameVariableString))
                    {
                        string paren = fieldNameVariableString;
                        if (!string.IsNullOrEmpty(condition.FieldTable))
                        {
                            paren = "(" + condition.FieldTable + "." + condition.FieldName + ")";
                        }
                        conditionString += condition.DisplayName.Replace(fieldNameVariableString, paren);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(condition.FieldTable))
                        {
                            conditionString += condition.FieldTable + ".";
                        }
                        conditionString += condition.DisplayName;
                    }

                    // A Between on the current date reads as "in" followed by a period. Every
                    // other operator uses its text from the condition's OperatorStrings table,
                    // which throws KeyNotFoundException if the operator has no entry.
                    if (condition.Operator == FilterOperatorType.Between && 
                        condition.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        conditionString += "  in";
                    }
                    else
                    {
                        conditionString += "  " + condition.OperatorStrings[condition.Operator];
                    }

                    string value1ToDisplay = condition.ValueDisplayString;
                    // Angle brackets in the stored display value are replaced before the text is
                    // placed inside the HTML markup.
                    value1ToDisplay = value1ToDisplay.Replace("<", "&lt");

                    string fieldTable = condition.FieldTable;
                    string fieldName = condition.FieldName;
                    bool forceAsString = false;
                    // If the report's DataSet holds this column as a string type, the value is
                    // kept exactly as stored. For example, a code such as "007" is not reformatted
                    // as the number 7.
                    if (reportView != null && reportView.ReportDataSet != null)
                    {
                        if (reportView.ReportDataSet.Tables.Contains(fieldTable))
                        {
                            if (reportView.ReportDataSet.Tables[fieldTable].Columns.Contains(fieldName))
                            {
                                if (reportView.ReportDataSet.Tables[fieldTable].Columns[fieldName].DataType == typeof(string))
                                {
                                    forceAsString = true;
                                }
                            }
                        }
                    }

                    value1ToDisplay = value1ToDisplay.Replace(">", "&gt");

                    // For a current-date period, the actual range is appended after the stored
                    // text. One day shows as " [MM/dd/yy]" and a longer span as " [MM/dd/yy -
                    // MM/dd/yy]", taken from the condition's period start and end dates.
                    if (condition.Operator == FilterOperatorType.Between &&
                        condition.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        DateTime date1 = condition.GetPeriodStartDate().Date;
                        DateTime date2 = condition.GetPeriodEndDate().Date;
                        if (date1.Date == date2.Date)
                        {
                            value1ToDisplay += string.Format(" [{0:MM/dd/yy}]", date1);
                        }
                        else
                        {
                            value1ToDisplay += string.Format(" [{0:MM/dd/yy} - {1:MM/dd/yy}]", date1, date2);
                        }
                    }

                    double doubleValue = 0;
                    // TryParse uses the current culture. A value that does not parse, such as one
                    // with a date range appended, is shown as text.
                    if (!forceAsString && double.TryParse(value1ToDisplay, out doubleValue))
                    {
                        // For an index-based column, the number is used as an index into that
                        // column's IndexBasedStringValues. Convert.ToInt32 rounds to the nearest
                        // integer with ties to even, so "2" picks entry 2 and "2.5" also picks
                        // entry 2.
                        if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                        {
                            value1ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                        }
                        else
                        {
                            int numberOfDecimalPlaces = 0;
                            if (!string.IsNullOrEmpty(value1ToDisplay) && value1ToDisplay.Contains("."))
                            {
                                // Keeps as many decimals as the stored text had. "12.50" has
                                // length 5 and its last dot at index 2, so it keeps 5 - 2 - 1 = 2
                                // places and the "n2" format gives "12.50". "1234" has no dot, so
                                // "n0" gives 1,234 with the culture's group separator.
                                numberOfDecimalPlaces = value1ToDisplay.Length - value1ToDisplay.LastIndexOf('.') - 1;
                            }

                            value1ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                        }
                    }

                    // The second value goes through the same escaping and number formatting as the
                    // first, but it is only shown for a Between that is not on the current date.
                    string value2ToDisplay = condition.Value2DisplayString;
                    value2ToDisplay = value2ToDisplay.Replace("<", "&lt");
                    value2ToDisplay = value2ToDisplay.Replace(">", "&gt");

                    doubleValue = 0;
                    if (!forceAsString && double.TryParse(value2ToDisplay, out doubleValue))
                    {
                        if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                        {
                            value2ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                        }
                        else
                        {
                            int numberOfDecimalPlaces = 0;
                            if (!string.IsNullOrEmpty(value2ToDisplay) && value2ToDisplay.Contains("."))
                            {
                                numberOfDecimalPlaces = value2ToDisplay.Length - value2ToDisplay.LastIndexOf('.') - 1;
                            }
                            value2ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                        }
                    }

                    // Literal and prompted values are shown in red. Values of other types are
                    // appended without colour.
                    if (condition.ValueType == ReportFilterValueType.Value ||
                        condition.ValueType == ReportFilterValueType.PromptForValue)
                    {
                        conditionString += "  <font color=\"red\">" + value1ToDisplay + "</font>";
                    }
                    else
                    {
                        conditionString += "  " + value1ToDisplay;
                    }

                    // Only a plain Between shows a second bound, as "value AND value2". A
                    // current-date Between already shows its range in brackets after the first
                    // value.
                    if (condition.Operator == FilterOperatorType.Between &&
                        condition.ValueType != ReportFilterValueType.CurrentDate)
                    {
                        conditionString += " AND ";
                        conditionString += "  <font color=\"red\">" + value2ToDisplay + "</font>";
                    }

                    conditionString += "</font>";

                    conditionCount++;
                }

                // Set only after a filter's row is added, so the next shown filter gets a
                // separator row before it.
                addedFilter = true;
                filterTableBuilder.AddRow(new string[] { reportFilter.Name, conditionString });
            }

            return (filterTableBuilder.ToString());
        }

        /// <summary>
        /// Plain-text counterpart of the view overload. It also drops every cached filter whose
        /// UserId differs from the effective user id, which is the view's UserId unless the
        /// options' FilterDictionary has a "userId" entry.
        /// </summary>
        public string GetReportFilterDisplayStringPlainText(IReportView reportView)
        {
            if (reportView == null || reportView.ReportOptions == null) { return (string.Empty); }

            // get the UserId from ReportOptions.FilterDictionary if it contains a key called UserId
            int userId = reportView.UserId;
            if (reportView.ReportOptions != null && reportView.ReportOptions.FilterDictionary != null && reportView.ReportOptions.FilterDictionary.ContainsKey("userId"))
            {
                userId = reportView.ReportOptions.FilterDictionary["userId"].ToType<int>();
            }

            List<ReportFilter> reportFilters = new List<ReportFilter>();
            if (reportView.ReportOptions.ReportFilterIDs != null && ReportFilters != null)
            {
                for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
                {
                    if (ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                    {
                        ReportFilter reportFilter = ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]];

                        // The null check only guards the UserId comparison. A null entry is still
                        // added to the list.
                        if (reportFilter != null && reportFilter.UserId != userId)
                        {
                            continue;
                        }
                        reportFilters.Add(reportFilter);
                    }
                }
            }

            return (GetReportFilterDisplayStringPlainText(reportFilters, reportView.ReportOptions.FilterConditionOperator));
        }

        public string GetReportFilterDisplayStringPlainText(List<ReportFilter> listFilters, FilterConditionOperator filterOperator)
        {
            return (GetReportFilterDisplayStringPlainText(listFilters, filterOperator, null));            
        }

        /// <summary>
        /// Each filter becomes its own text block, and the blocks are joined with the master
        /// operator on a line of its own. For example, filters A and B under All give "A\nAND\nB".
        /// </summary>
        public string GetReportFilterDisplayStringPlainText(List<ReportFilter> listFilters, FilterConditionOperator filterOperator, IReportView reportView)
        {
            // GetFilterDescription runs twice for each filter, once to test for null and once to
            // produce the text. Filters without a name or without conditions return null and are
            // left out.
            var filterDescriptions = new List<string>(listFilters
                .Where(filter => GetFilterDescription(filter, reportView) != null)
                .Select(filter => GetFilterDescription(filter, reportView)));

            string filterOperatorString = string.Format("\n{0}\n", filterOperator == FilterConditionOperator.All ? "AND" : "OR");

            return string.Join(filterOperatorString, filterDescriptions.ToArray());
        }
        
        /// <summary>
        /// Builds an RTF fragment with no document header. The colour indexes \cf1 to \cf4
        /// therefore refer to the colour table of whatever RTF document the fragment is placed
        /// into. The layout uses a struck-through tab run as a rule line, \line for breaks and
        /// spaces padded into columns.
        /// </summary>
        public string GetReportFilterDisplayRichTextString(List<ReportFilter> listFilters, FilterConditionOperator filterOperator, IReportView reportView)
        {
            StringBuilder displayString = new StringBuilder();
            // An empty or null list gives a single "None." line.
            if (listFilters == null || listFilters.Count == 0)
            {
                displayString.Append(@"\cf1 None. \line");
                return (displayString.ToString());
            }

            displayString.Append(@"\cf1\strike\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\strike0\line");
            // PadRight counts the control word too. "\cf1 Filter Name" is 16 characters, so 9
            // spaces are added and the visible "Filter Name" is followed by those 9 spaces.
            displayString.Append(@"\cf1 Filter Name".PadRight(25) + "Condition(s) " + @"\line");
            displayString.Append(@"\cf1\strike\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\tab\strike0\line");
            bool addedFilter = false;
            foreach (ReportFilter reportFilter in listFilters)
            {
                // Same skip rule as the HTML version: nameless filters and filters without
                // conditions produce no output and no separator.
                if (reportFilter == null || string.IsNullOrEmpty(reportFilter.Name) || reportFilter.Conditions == null || reportFilter.Conditions.Count() == 0)
                { continue; }

                if (addedFilter)
                {
                    if (filterOperator == FilterConditionOperator.All)
                    {
                        displayString.Append(@"\cf4" + @"\line AND " + @"\line ");
                    }
                    else
                    {
                        displayString.Append(@"\cf4" + @"\line OR " + @"\line ");
                    }
                }

                string conditionString = string.Empty;
                int conditionCount = 0;

                foreach (FilterCondition condition in reportFilter.Conditions)
                {
                    conditionString += @"\cf3 ";
                    if (conditionCount > 0)
                    {
                        if (reportFilter.ConditionOperator == FilterConditionOperator.All)
                        {
                            // Later conditions start on a new line indented by 20 spaces, which
                            // lines them up under the first condition after a filter name padded
                            // to 20 characters.
                            conditionString += " " + @"\b" + " AND " + @"\b0" + @" \line " + "".PadRight(20);
                        }
                        else
                        {
                            conditionString += " " + @"\b" + " OR " + @"\b0" + @" \line " + "".PadRight(20);
                        }
                    }

                    string paren = "(" + condition.FieldName + ")";
                    if (condition.DisplayName.Contains(paren))
                    {
                        string longname = paren;
                        if (!string.IsNullOrEmpty(condition.FieldTable))
                        {
                            longname = "(" + condition.FieldTable + "." + condition.FieldName + ")";
                        }
                        conditionString += condition.DisplayName.Replace(paren, longname);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(condition.FieldTable))
                        {
                            conditionString += condition.FieldTable + ".";
                        }
                        conditionString += condition.DisplayName;
                    }

                    if (condition.Operator == FilterOperatorType.Between && 
                        condition.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        conditionString += " in";
                    }
                    else
                    {
                        conditionString += " " + condition.OperatorStrings[condition.Operator];
                    }


                    // Unlike the HTML version, the value text is not escaped here.
                    string value1ToDisplay = condition.ValueDisplayString;

                    string fieldTable = condition.FieldTable;
                    string fieldName = condition.FieldName;
                    bool forceAsString = false;
                    if (reportView != null && reportView.ReportDataSet != null)
                    {
                        if (reportView.ReportDataSet.Tables.Contains(fieldTable))
                        {
                            if (reportView.ReportDataSet.Tables[fieldTable].Columns.Contains(fieldName))
                            {
                                if (reportView.ReportDataSet.Tables[fieldTable].Columns[fieldName].DataType == typeof(string))
                                {
                                    forceAsString = true;
                                }
                            }
                        }
                    }

                    if (condition.Operator == FilterOperatorType.Between &&
                        condition.ValueType == ReportFilterValueType.CurrentDate)
                    {
                        DateTime date1 = condition.GetPeriodStartDate().Date;
                        DateTime date2 = condition.GetPeriodEndDate().Date;
                        if (date1.Date == date2.Date)
                        {
                            value1ToDisplay += string.Format(" [{0:MM/dd/yy}]", date1);
                        }
                        else
                        {
                            value1ToDisplay += string.Format(" [{0:MM/dd/yy} - {1:MM/dd/yy}]", date1, date2);
                        }
                    }

                    double doubleValue = 0;
                    // Numeric values follow the same rules as the HTML version: an index-based
                    // lookup, or else the stored number of decimal places.
                    if (!forceAsString && double.TryParse(value1ToDisplay, out doubleValue))
                    {
                        if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                        {
                            value1ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                        }
                        else
                        {
                            int numberOfDecimalPlaces = 0;
                            if (!string.IsNullOrEmpty(value1ToDisplay) && value1ToDisplay.Contains("."))
                            {
                                numberOfDecimalPlaces = value1ToDisplay.Length - value1ToDisplay.LastIndexOf('.') - 1;
                            }

                            value1ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                        }
                    }

                    string value2ToDisplay = condition.Value2DisplayString;
                    doubleValue = 0;
                    if (!forceAsString && double.TryParse(value2ToDisplay, out doubleValue))
                    {
                        if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                        {
                            value2ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                        }
                        else
                        {
                            int numberOfDecimalPlaces = 0;
                            if (!string.IsNullOrEmpty(value2ToDisplay) && value2ToDisplay.Contains("."))
                            {
                                numberOfDecimalPlaces = value2ToDisplay.Length - value2ToDisplay.LastIndexOf('.') - 1;
                            }
                            value2ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                        }
                    }
                    

                    // Colour 2 marks literal and prompted values. Other value types keep the
                    // colour set earlier for the condition.
                    if (condition.ValueType == ReportFilterValueType.Value ||
                        condition.ValueType == ReportFilterValueType.PromptForValue)
                    {
                        conditionString += @"\cf2 " + " " + value1ToDisplay;
                    }
                    else
                    {
                        conditionString += " " + value1ToDisplay; 
                    }

                    // A plain Between adds its second bound after AND. Colour 3 is switched back
                    // on for the keyword and colour 2 for the value.
                    if (condition.Operator == FilterOperatorType.Between &&
                        condition.ValueType != ReportFilterValueType.CurrentDate)
                    {
                        conditionString += @"\cf3 " + " AND ";
                        conditionString += @"\cf2 " + value2ToDisplay; 
                    }
                    conditionCount++;
                }

                addedFilter = true;
                // Names shorter than 20 characters are padded to line up with the condition
                // column. Longer names are neither cut nor wrapped.
                string filterNameToDisplay = reportFilter.Name.PadRight(20);
                displayString.Append(@"\cf1 " + filterNameToDisplay + conditionString);
            }

            return (displayString.ToString());
        }

        /// <summary>
        /// Builds the SQL fragment for the view's selected filters and records in
        /// FilterOptions.UseAllConditions which filters must instead be applied to the data table
        /// after the query. Returns an empty string when advanced filters are off, when nothing is
        /// queryable, or when the fallback below applies.
        /// </summary>
        public string GetFilterWhereClause(IReportView reportView)
        {
            string filterWhereClause = string.Empty;
            // When advanced filters are off, the method returns before UseAllConditions is
            // cleared, so that list keeps its earlier contents.
            if (!reportView.ReportOptions.ApplyAdvancedFiltersToPopulation)
            { return (filterWhereClause); }

            int totalFilterCount = 0;
            List<string> filterWhereClauses = new List<string>();
            bool atLeastOneFilterColumnIsInList = false;

            // We need to clear the list of filters to apply using all conditions
            // since the list of filter conditions may have been modified
            // if an Any filter wasn't actually applied to the datatable.
            reportView.ReportDataSource.FilterOptions.UseAllConditions.Clear();
            // Only ids present in the cache are counted or processed. totalFilterCount is the
            // number of known selected filters, not the number that produced SQL.
            for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
            {
                if (!ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                { continue; }

                totalFilterCount++;
                ReportFilter reportFilter = ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]];

                // Determine if the current reportFilter contains a condition for which
                // the filterWhereClause should be ignored, and that
                // needs to be applied to the entire datatable after
                // the primary query has returned.

                bool anyConditionFilteredNonQueryable = reportFilter.HasAnyNonQueryFilters(reportView.ReportDataSource.FilterOptions);
                // This flag records whether any selected filter has a condition that cannot go
                // into the query, whatever that filter's own operator is.
                if (anyConditionFilteredNonQueryable)
                {
                    atLeastOneFilterColumnIsInList = true;
                }

                // If the FilterConditionOperator for the ReportFilter is Any,
                // and we have found a condition that needs to be applied
                // to the entire data table post primary query, then we need to record
                // the reportFilterId and apply all the conditions using the UseAllConditions method,
                // to the entire datatable after the primary query is run.
                
                if (reportFilter.ConditionOperator == FilterConditionOperator.Any &&
                    anyConditionFilteredNonQueryable)
                {
                    // An Any filter with one non-queryable condition cannot be split. Its
                    // queryable conditions alone would exclude rows that only the other condition
                    // would match, so the whole filter is moved out of the SQL.
                    reportView.ReportDataSource.FilterOptions.UseAllConditions.Add(reportFilter.Id);
                    continue;
                }

                // Filters that return an empty clause add nothing, so they do not change how the
                // remaining clauses are combined.
                string filterWhere = reportFilter.GetFilterWhereClause(reportView.ReportDataSource.FilterOptions, reportView);
                if (!string.IsNullOrEmpty(filterWhere))
                {
                    filterWhereClauses.Add(filterWhere);
                }
            }

            if (filterWhereClauses.Count > 1)
            {
                string masterOperator = ") AND (";
                if (reportView.ReportOptions.FilterConditionOperator == FilterConditionOperator.Any)
                {
                    masterOperator = ") OR (";
                }

                // For two clauses a and b under Any, this gives "(a) OR (b)". Under any other
                // master operator the parts are joined with AND.
                filterWhereClause = "(" + string.Join(masterOperator, filterWhereClauses.ToArray()) + ")";
            }
            else if (filterWhereClauses.Count == 1)
            {
                // A single clause is wrapped in spaced parentheses, for example " ( a ) ".
                filterWhereClause = " ( " + filterWhereClauses[0] + " ) ";
            }

            //
            // If the report operation is ANY and at least on of the filters
            // must be applied to the datatable post query, then
            // we are going to revert back to the all conditions method
            // and just apply all filters post query. Note that we don't
            // have to recheck for any filters that need to be applied at 
            // the same time as the query since we already know that we will 
            // be applying all filters at the same time as post query.
            //
            if (reportView.ReportOptions.FilterConditionOperator == FilterConditionOperator.Any &&
                atLeastOneFilterColumnIsInList &&
                totalFilterCount > 1)
            {
                // The SQL is dropped and every known selected filter is listed for post-query use.
                // In an OR, any row excluded by the query could still be matched by the filter
                // that runs later. With a single known filter the per-filter handling above is
                // enough, hence the count test.
                filterWhereClause = string.Empty;

                // Clearing first and then re-adding rebuilds the list in the order of the selected
                // ids, and ids already added above are not duplicated.
                reportView.ReportDataSource.FilterOptions.UseAllConditions.Clear();
                for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
                {
                    if (ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                    {
                        reportView.ReportDataSource.FilterOptions.UseAllConditions.Add(reportView.ReportOptions.ReportFilterIDs[i]);
                    }
                }
            }

            // Whatever the result, the caller must read UseAllConditions after this call, because
            // the SQL returned here leaves out exactly the filters listed there.
            return (filterWhereClause);
        }

        /// <summary>
        /// Mirrors the decision in GetFilterWhereClause but returns the filter objects themselves
        /// and does not touch UseAllConditions. A filter is listed when at least one of its
        /// conditions cannot be queried, whatever its condition operator.
        /// </summary>
        public NonQueryReportFilters GetNonQueryReportFilters(IReportView reportView)
        {
            NonQueryReportFilters nonQueryReportFilters = new NonQueryReportFilters(reportView);
            // When advanced filters are off, the result is an empty collection.
            if (!reportView.ReportOptions.ApplyAdvancedFiltersToPopulation)
            { return (nonQueryReportFilters); }

            int totalFilterCount = 0;
            
           
            for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
            {
                if (!ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                { continue; }

                totalFilterCount++;
                ReportFilter reportFilter = ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]];

                // Determine if the current reportFilter contains a condition for which
                // the filterWhereClause should be ignored, and that
                // needs to be applied to the entire datatable after
                // the primary query has returned.
                if (reportFilter.GetNonQueryFilterConditions(reportView.ReportDataSource.FilterOptions).Count > 0)
                {
                    nonQueryReportFilters.ReportFilters.Add(reportFilter);
                }
            }

            //
            // If the report operation is ANY and at least on of the filters
            // must be applied to the datatable post query, then
            // we are going to revert back to the all conditions method
            // and just apply all filters post query. Note that we don't
            // have to recheck for any filters that need to be applied at 
            // the same time as the query since we already know that we will 
            // be applying all filters at the same time as post query.
            //
            if (reportView.ReportOptions.FilterConditionOperator == FilterConditionOperator.Any &&
                nonQueryReportFilters.ReportFilters.Count > 0 &&
                totalFilterCount > 1)
            {
                // In the OR fallback, every known selected filter is returned, including those
                // whose conditions could all be queried. This matches the empty SQL that
                // GetFilterWhereClause returns in the same case.
                nonQueryReportFilters.ReportFilters.Clear();
                for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
                {
                    if (ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                    {
                        ReportFilter reportFilter = ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]];

                        nonQueryReportFilters.ReportFilters.Add(reportFilter);
                    }
                }
            }

            return (nonQueryReportFilters);
        }

        /// <summary>
        /// Returns the cached filters for the view's selected ids, in that order. Unknown ids are
        /// skipped, and the list is empty when advanced filters are off.
        /// </summary>
        public IEnumerable<ReportFilter> GetReportFilters(IReportView reportView)
        {
            List<ReportFilter> reportFilters = new List<ReportFilter>();

            if (!reportView.ReportOptions.ApplyAdvancedFiltersToPopulation)
            { return (reportFilters); }            

            for (int i = 0; i < reportView.ReportOptions.ReportFilterIDs.Count; i++)
            {
                if (ReportFilters.ContainsKey(reportView.ReportOptions.ReportFilterIDs[i]))
                {
                    reportFilters.Add(ReportFilters[reportView.ReportOptions.ReportFilterIDs[i]]);
                }
            }

            return (reportFilters);
        }

        /// <summary>
        /// Instance wrapper that delegates to the static loader.
        /// </summary>
        public DataTable LoadFilters(ApplicationType applicationType, DatabaseConnectionInformation adminDbInfo, string tableName)
        {
            return (LoadSavedReportFilters(applicationType, adminDbInfo, tableName));
        }

        /// <summary>
        /// Reads the rows of the SavedReportFilters table whose application and MasterTableName
        /// match. The comparisons are built in the admin database's dialect, and the rows are
        /// returned as a DataTable.
        /// </summary>
        public static DataTable LoadSavedReportFilters(ApplicationType applicationType, DatabaseConnectionInformation adminDbInfo, string tableName)
        {
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(adminDbInfo.DBType);

            string where = provider.DelimitEqual(@"application", applicationType) + @" AND " + provider.DelimitEqual(@"MasterTableName", tableName);
            return (DataTools.GetDataTable(adminDbInfo, "SavedReportFilters", where));
        }       
            
        
        /// <summary>
        /// Builds a temporary manager and parses the XML through it, keeping the ids from the XML
        /// and tagging per-user filters with the user's id. The application type passed to the
        /// parser is fixed, so XML exported from any other application fails the parse and comes
        /// back as an exception.
        /// </summary>
        public static ReportFilters GetReportFilters(User user, string filtersXMLData, IReportView reportView, string reportFilterName, bool savePerUserReportFilters, Dictionary<string, TableInformation> tableInformationDictionary)
        {
            ReportFilterManager reportFilterManager = new ReportFilterManager(user, tableInformationDictionary);

            List<ReportFilter> reportFilters = null;
            FilterConditionOperator conditionOperator = FilterConditionOperator.All;
            List<long> listEnabledFilters = null;

            // keepFilterIDs is true, so each filter keeps the id written in the XML. The
            // enabled-filter list is read but not returned.
            ErrorCode result = reportFilterManager.GetReportFiltersFromXMLString(
    filtersXMLData,
    reportView,
    out reportFilters,
    out conditionOperator,
    reportFilterName,
    out listEnabledFilters,
    true,
    ApplicationType.BuildingDepartment,
    savePerUserReportFilters,
    user.Id);

            if (!result.Success)
            {
                // Turns the parser's ErrorCode into an exception carrying the same message.
                throw new ReportFilterManager.UnableToCreateReportFiltersException(result.Message);
            }

            return new ReportFilters(reportFilters, conditionOperator);
        }

        #endregion   

        #region IReportFilterManager Methods

        /// <summary>
        /// Encodes the XML string as UTF-8 bytes and reads it through an XmlTextReader over a
        /// memory stream. The result is passed to ImportReportFiltersFromXML with override enabled,
        /// so the import replaces the filters in the two tables and in the view's selection.
        /// Failures come back as an ErrorCode instead of being thrown.
        /// </summary>
        public ErrorCode ImportReportFiltersFromXMLString(
            IReportView reportView, ApplicationType applicationType, string xmlString, string queryName, DataTable filterTable, DataTable conditionTable, out FilterConditionOperator filterConditionOperator, bool savePerUserReportFilters, int userId)
        {
            filterConditionOperator = FilterConditionOperator.All;

            XmlTextReader xmlReader = null;
            MemoryStream inputStream = null;

            try
            {
                // UTF-8 encoding keeps non-ASCII characters intact before the XML is parsed.
                UTF8Encoding encoding = new UTF8Encoding();

                //
                // Get the binary representation of the XML string
                //
                inputStream = new MemoryStream(encoding.GetBytes(xmlString));

                //
                // Create an XML reader for this file
                //
                xmlReader = new XmlTextReader(inputStream);

                // overrideFilters is always true on this path. As a result, the name
                // de-duplication in the parser never runs, and the old filter and condition rows
                // are all marked deleted.
                ErrorCode result =  ImportReportFiltersFromXML(xmlReader, true, queryName, applicationType, reportView, filterTable, conditionTable, out filterConditionOperator, savePerUserReportFilters, userId);
                if (!result.Success)
                {
                    return (result);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from encoding or parsing are reported through the ErrorCode message.
                // The import methods below also catch their own exceptions.
                return new ErrorCode(false, "Importing query failed with the following error: " + ex.Message);
            }
            finally
            {
                // The reader itself is closed by the parser once the document is loaded. Only the
                // stream is closed here.
                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }
            return (new ErrorCode(true));
        }

        /// <summary>
        /// Parses the XML into filter objects without touching any DataTable. The starting id is -1
        /// and filterTable is null, so ids are either kept or renumbered from -1 downward, and no
        /// name checking is done.
        /// </summary>
        public ErrorCode GetReportFiltersFromXMLString(
            string xmlString, IReportView reportView, out List<ReportFilter> reportFilters, out FilterConditionOperator masterFilterConditionOperatorValue, string queryName, out List<long> listEnabledFilters, bool keepFilterIDs, ApplicationType applicationType, bool savePerUserReportFilters, int userId )
        {
            // Create initial return values and defaults
            reportFilters = new List<ReportFilter>();
            masterFilterConditionOperatorValue = FilterConditionOperator.All;

            listEnabledFilters = new List<long>();

            XmlTextReader xmlReader = null;
            MemoryStream inputStream = null;

            try
            {
                UTF8Encoding encoding = new UTF8Encoding();

                //
                // Get the binary representation of the XML string
                //
                inputStream = new MemoryStream(encoding.GetBytes(xmlString));

                //
                // Create an XML reader for this file
                //
                xmlReader = new XmlTextReader(inputStream);

                // Create temporary variables to get things ready for the call
                // to parse the xml string, and the XML table reader
                List<FilterCondition> filterConditions = new List<FilterCondition>();
                // The condition list and id map are required by the parser signature, but this
                // method discards them. Each condition stays reachable through its filter's
                // Conditions list.
                Dictionary<long, long> filterIdDictionary = new Dictionary<long, long>();

                ErrorCode result = ParseReportFiltersFromXML(xmlReader,
                                                    -1,
                                                    true,
                                                    null,
                                                    reportView,
                                                    out reportFilters,
                                                    out listEnabledFilters,
                                                    out filterConditions,
                                                    out filterIdDictionary,
                                                    out masterFilterConditionOperatorValue,
                                                    queryName,
                                                    keepFilterIDs,
                                                    applicationType,
                                                    savePerUserReportFilters,
                                                    userId);

                if (!result.Success)
                {
                    return (result);
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Exporting query failed with the following error: " + ex.Message);
            }
            finally
            {
                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }

            return (new ErrorCode(true));
        }

        /// <summary>
        /// Uses the view's own master table name.
        /// </summary>
        public string GetFullWhereClause(IReportView reportView)
        {
            return (GetFullWhereClause(reportView, reportView.MasterTableName));
        }

        /// <summary>
        /// Builds a full "WHERE ..." clause from the master table's predicate plus one
        /// parenthesised clause per filter that belongs to the effective user. Related tables are
        /// reached through subqueries. It reloads the cache first and throws
        /// InvalidOperationException if that reload fails.
        /// </summary>
        public string GetFullWhereClause(IReportView reportView, string masterTableName)
        {
            List<string> uberWheres = new List<string>();

            // The whole clause is upper-cased and every "WHERE" is removed, leaving the bare
            // predicate. For example, "where a = 1" becomes " A = 1".
            string masterTableWhereWithoutWhereClause = reportView.ReportDataSource.GetMasterTableWhereClause().ToUpper().Replace("WHERE", string.Empty);
            if (masterTableWhereWithoutWhereClause.HasValue())
            {
                uberWheres.Add(masterTableWhereWithoutWhereClause);
            }

            if (reportView.ReportOptions != null &&
                reportView.ReportOptions.ReportPopulation == Population.CurrentRecord)
            {
                // For the current-record population, only the bare master predicate is returned.
                // It has no WHERE keyword and no filters.
                return masterTableWhereWithoutWhereClause;
            }

            List<string> filterWheres = new List<string>();

            // The cache is refreshed on every call. Any in-memory changes to cached filters are
            // replaced by what the database holds.
            if (!ForceFilterListReload(reportView.AdminConnectionInformation, reportView.ConnectionInformation, reportView.ApplicationType))
            {
                throw new InvalidOperationException("The report filters could not be loaded.");
            }

            // get the UserId from ReportOptions.FilterDictionary if it contains a key called UserId
            int userId = reportView.UserId;
            if (reportView.ReportOptions != null && reportView.ReportOptions.FilterDictionary != null && reportView.ReportOptions.FilterDictionary.ContainsKey("userId"))
            {
                userId = reportView.ReportOptions.FilterDictionary["userId"].ToType<int>();
            }

            // Only filters saved for this user id are used. Filters saved with UserId -1, as
            // shared filters are imported, are left out unless the effective id is also -1.
            IEnumerable<ReportFilter> reportFilters = GetReportFilters(reportView).Where(f => f.UserId == userId);
            foreach (ReportFilter filter in reportFilters)
            {
                string filterWhereClause = BuildFilterWhereClause(filter, reportView, masterTableName);
                if (filterWhereClause.HasValue())
                {
                    filterWheres.Add(filterWhereClause);
                }
            }

            // Filters are combined with the view's FiltersConditionOperator, which is read from
            // the view itself and not from ReportOptions.
            string filterOperator = (reportView.FiltersConditionOperator == FilterConditionOperator.All) ? " AND " : " OR ";
            string filterWhereClauses = string.Join(filterOperator, filterWheres.Select(w => string.Format("({0})", w)).ToArray());

            if (filterWhereClauses.HasValue())
            {
                uberWheres.Add(filterWhereClauses);
            }

            if (uberWheres.Count > 0)
            {
                // With master predicate M and filters f1 and f2 under All, the result is "WHERE
                // (M) AND ((f1) AND (f2))". The master part is always joined with AND.
                return string.Format("WHERE {0}", string.Join(" AND ", uberWheres.Select(w => string.Format("({0})", w)).ToArray()));
            }

            return string.Empty;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Returns null for a filter without a name or without conditions, which signals the caller
        /// to leave it out. Otherwise the condition texts are joined with the filter's operator
        /// followed by a line break.
        /// </summary>
        private string GetFilterDescription(ReportFilter filter, IReportView reportView)
        {
            if (string.IsNullOrEmpty(filter.Name) || filter.Conditions == null || filter.Conditions.Count == 0)
            {
                return null;
            }

            // GetConditionDescription never returns null, so the Where clause keeps every
            // condition. Each description is still computed twice.
            var filterDescriptions = new List<string>(filter.Conditions.Where(condition => GetConditionDescription(condition, reportView) != null).Select(condition => GetConditionDescription(condition, reportView)));

            string filterOperatorString = filter.ConditionOperator == FilterConditionOperator.All ? " AND\n" : " OR\n";

            return string.Join(filterOperatorString, filterDescriptions.ToArray());
        }

        /// <summary>
        /// Plain-text form of one condition. It follows the same field-name, operator, date-range
        /// and number-formatting rules as the HTML and RTF versions, but adds no escaping or
        /// markup.
        /// </summary>
        private string GetConditionDescription(FilterCondition condition, IReportView reportView)
        {
            string conditionDescription = string.Empty;

            // Expands "(field)" in the display name to "(table.field)" when a table is known.
            // Without a "(field)" part, "table." is written before the display name.
            string fieldNameVariableString = "(" + condition.FieldName + ")";

            if (condition.DisplayName.Contains(fieldNameVariableString))
            {
                string paren = fieldNameVariableString;
                if (!string.IsNullOrEmpty(condition.FieldTable))
                {
                    paren = "(" + condition.FieldTable + "." + condition.FieldName + ")";
                }
                conditionDescription += condition.DisplayName.Replace(fieldNameVariableString, paren);
            }
            else
            {
                if (!string.IsNullOrEmpty(condition.FieldTable))
                {
                    conditionDescription += condition.FieldTable + ".";
                }
                conditionDescription += condition.DisplayName;
            }

            if (condition.Operator == FilterOperatorType.Between && condition.ValueType == ReportFilterValueType.CurrentDate)
            {
                conditionDescription += "  in";
            }
            else
            {
                conditionDescription += "  " + condition.OperatorStrings[condition.Operator];
            }

            // Stored display text is the starting point, and a current-date range may be appended
            // to it below.
            string value1ToDisplay = condition.ValueDisplayString;

            string fieldTable = condition.FieldTable;
            string fieldName = condition.FieldName;
            bool forceAsString = false;
            if (reportView != null && reportView.ReportDataSet != null)
            {
                if (reportView.ReportDataSet.Tables.Contains(fieldTable))
                {
                    if (reportView.ReportDataSet.Tables[fieldTable].Columns.Contains(fieldName))
                    {
                        if (reportView.ReportDataSet.Tables[fieldTable].Columns[fieldName].DataType == typeof(string))
                        {
                            forceAsString = true;
                        }
                    }
                }
            }

            if (condition.Operator == FilterOperatorType.Between && condition.ValueType == ReportFilterValueType.CurrentDate)
            {
                DateTime date1 = condition.GetPeriodStartDate().Date;
                DateTime date2 = condition.GetPeriodEndDate().Date;
                if (date1.Date == date2.Date)
                {
                    value1ToDisplay += string.Format(" [{0:MM/dd/yy}]", date1);
                }
                else
                {
                    value1ToDisplay += string.Format(" [{0:MM/dd/yy} - {1:MM/dd/yy}]", date1, date2);
                }
            }

            // The number is shown as text from IndexBasedStringValues for index-based columns. For
            // other columns it is formatted with as many decimals as the stored text had.
            double doubleValue = 0;
            if (!forceAsString && double.TryParse(value1ToDisplay, out doubleValue))
            {
                if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                {
                    value1ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                }
                else
                {
                    int numberOfDecimalPlaces = 0;
                    if (!string.IsNullOrEmpty(value1ToDisplay) && value1ToDisplay.Contains("."))
                    {
                        numberOfDecimalPlaces = value1ToDisplay.Length - value1ToDisplay.LastIndexOf('.') - 1;
                    }

                    value1ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                }
            }

            string value2ToDisplay = condition.Value2DisplayString;

            doubleValue = 0;
            if (!forceAsString && double.TryParse(value2ToDisplay, out doubleValue))
            {
                if (TableInformationDictionary.ContainsKey(fieldTable) && TableInformationDictionary[fieldTable].IndexColumns.ContainsKey(fieldName) && TableInformationDictionary[fieldTable].IndexColumns[fieldName].IsIndexBasedField)
                {
                    value2ToDisplay = TableInformationDictionary[fieldTable].IndexColumns[fieldName].IndexBasedStringValues[Convert.ToInt32(doubleValue)];
                }
                else
                {
                    int numberOfDecimalPlaces = 0;
                    if (!string.IsNullOrEmpty(value2ToDisplay) && value2ToDisplay.Contains("."))
                    {
                        numberOfDecimalPlaces = value2ToDisplay.Length - value2ToDisplay.LastIndexOf('.') - 1;
                    }
                    value2ToDisplay = doubleValue.ToString("n" + numberOfDecimalPlaces.ToString());
                }
            }

            // Values are appended with no colour or type distinction, unlike the HTML and RTF
            // versions.
            conditionDescription += "  " + value1ToDisplay;

            // A second value is added only for a Between that is not a current-date period.
            if (condition.Operator == FilterOperatorType.Between && condition.ValueType != ReportFilterValueType.CurrentDate)
            {
                conditionDescription += " AND " + value2ToDisplay;
            }

            return conditionDescription;
        }
        
        #region IMPORT METHODS

        #region Import Report Filters From XML
        
        /// <summary>
        /// Parses the XML with fresh negative ids below any in the filter table, then rebuilds the
        /// view's selected ids from the XML's enabled filters. With override set, every existing
        /// filter and condition row is marked deleted before the parsed filters and conditions are
        /// added as new rows. Nothing is saved to a database here.
        /// </summary>
        private ErrorCode ImportReportFiltersFromXML(XmlTextReader xmlReader, 
            bool overrideFilters, 
            string queryName,
            ApplicationType applicationType,
            IReportView reportView,
            DataTable filterTable,
            DataTable conditionTable,
            out FilterConditionOperator filterConditionOperator,
            bool savePerUserReportFilters,
            int userId)
        {
            List<ReportFilter> reportFilters = new List<ReportFilter>();
            List<FilterCondition> filterConditions = new List<FilterCondition>();
            List<long> enabledFilters = new List<long>();

            Dictionary<long, long> filterIdDictionary = new Dictionary<long, long>();

            filterConditionOperator = FilterConditionOperator.All;

            // find the lowest filter ID in the given filter Table
            long nextFilterID = -1;
            // Deleted rows are skipped because reading a field of a deleted row throws
            // DeletedRowInaccessibleException.
            foreach (DataRow row in filterTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }

                // Walks the ids and ends strictly below every live id and never above -1. For ids
                // 5, -1 and -3: 5 is above -1 and is skipped, -1 moves the start to -2, and -3
                // moves it to -4. New filters are then numbered -4, -5 and so on.
                if (DataTools.ToType<long>(row["id"]) <= nextFilterID)
                {
                    nextFilterID = DataTools.ToType<long>(row["id"]) - 1;
                }
            }

            // keepFilterIds is false here, so each XML id is mapped to a new negative id and
            // filterIdDictionary records the mapping from old id to new.
            ErrorCode result =
            ParseReportFiltersFromXML(xmlReader,
                                                    nextFilterID,
                                                    overrideFilters,
                                                    filterTable,
                                                    reportView,
                                                    out reportFilters,
                                                    out enabledFilters,
                                                    out filterConditions,
                                                    out filterIdDictionary,
                                                    out filterConditionOperator,
                                                    queryName,
                                                    false,
                                                    applicationType, 
                                                    savePerUserReportFilters,
                                                    userId);

            if (!result.Success)
            {

                return (result);
            }

            // With override, the view's selection is rebuilt from scratch, so only the XML's
            // enabled filters end up selected.
            if (overrideFilters)
            {
                reportView.ReportOptions.ReportFilterIDs.Clear();
            }

            // Enabled ids in the XML use the exported ids. They are translated through the map,
            // and ids with no parsed filter are dropped.
            for (int i = 0; i < enabledFilters.Count; i++)
            {
                long filterId = enabledFilters[i];
                if (filterIdDictionary.ContainsKey(filterId))
                {
                    reportView.ReportOptions.ReportFilterIDs.Add(filterIdDictionary[filterId]);
                }
            }

            // The new ids are all below every existing row id, so removing the existing rows' ids
            // from the selection cannot remove a filter that was just enabled.
            if (overrideFilters)
            {
                // Iterates backwards because Delete removes rows in the Added state from the
                // collection, which would shift later indexes in a forward loop.
                for (int i = filterTable.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = filterTable.Rows[i];

                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    if (reportView.ReportOptions.ReportFilterIDs.Contains(DataTools.ToType<long>(row["id"])))
                    {
                        reportView.ReportOptions.ReportFilterIDs.Remove(DataTools.ToType<long>(row["id"]));
                    }

                    row.Delete();
                }
                // Every live condition row is marked deleted, not just those of the removed
                // filters.
                for (int i = conditionTable.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow row = conditionTable.Rows[i];

                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    row.Delete();
                }
            }

            // New filter rows carry the negative ids assigned during parsing. Their condition rows
            // below refer to the filters through those same ids.
            foreach (ReportFilter reportFilter in reportFilters)
            {
                DataRow row = filterTable.NewRow();

                row["name"] = reportFilter.Name;
                row["ConditionOperator"] = (int)reportFilter.ConditionOperator;
                row["application"] = applicationType;
                row["MasterTableName"] = reportFilter.MasterTableName;
                row["ReportName"] = reportFilter.ReportName;
                row["ReportProfileDetailId"] = reportFilter.ReportProfileDetailId;
                row["id"] = reportFilter.Id;
                row["userId"] = reportFilter.UserId;

                filterTable.Rows.Add(row);
            }

            foreach (FilterCondition condition in filterConditions)
            {
                DataRow row = conditionTable.NewRow();

                // Each condition row is linked to its filter by the filter's new id. The
                // condition's own id column is not set here.
                row["reportfiltersId"] = condition.ReportFilter.Id;
                row["fieldName"] = condition.FieldName;
                row["fieldTable"] = condition.FieldTable;
                row["displayName"] = condition.DisplayName;
                row["operator"] = condition.Operator;
                row["valueType"] = condition.ValueType;
                row["value"] = condition.Value;
                row["valueDisplayString"] = condition.ValueDisplayString;
                row["value2"] = condition.Value2;
                row["value2DisplayString"] = condition.Value2DisplayString;
                row["dateModifierNumber"] = condition.FilterConditionDateModifierNumber;
                row["dateModifierType"] = condition.FilterConditionDateModifierType;
                row["dateModifierBeforeAfter"] = condition.FilterConditionDateModifierBeforeAfter;
                row["periodSpecifier"] = condition.PeriodSpecifier;
                row["periodNumber"] = condition.PeriodNumber;
                row["periodType"] = condition.PeriodType;

                conditionTable.Rows.Add(row);
            }


            return (new ErrorCode(true)); 
        }
               
        /// <summary>
        /// Walks an exported query document and builds filters and conditions for the query whose
        /// name matches. It also fills the enabled-filter ids, the old-to-new id map and the master
        /// operator. Any exception, including one from a document shaped differently than expected,
        /// is returned as a failed ErrorCode.
        /// </summary>
        private ErrorCode ParseReportFiltersFromXML(XmlTextReader xmlReader, 
            long nextFilterID, 
            bool overrideFilters,
            DataTable filterTable,
            IReportView reportView,
            out List<ReportFilter> reportFilters,
            out List<long> enabledFilters,
            out List<FilterCondition> filterConditions,
            out Dictionary<long, long> filterIdDictionary,
            out FilterConditionOperator filterConditionOperator,
            string queryName,
            bool keepFilterIds,
            ApplicationType applicationType,
            bool savePerUserReportFilters,
            int userId )
        {
            // Create Id disctionary and report filter list used while parsing the Xml
            reportFilters = new List<ReportFilter>();

            // All out values are set first, so they hold empty defaults even when parsing stops
            // early.
            filterConditionOperator = FilterConditionOperator.All;

            // Create enabled filters list used while parsing the Xml
            enabledFilters = new List<long>();

            // Create Id dictionary and condition list used while parsing the Xml
            filterConditions = new List<FilterCondition>();
            filterIdDictionary = new Dictionary<long, long>();

            XmlNode xmlNode;
            XmlNode rootNode;
            XmlNode childNode;

            try
            {
                // Disabling whitespace handling is only supported programmatically
                xmlReader.WhitespaceHandling = WhitespaceHandling.None;
                // Both the reader and the document have no resolver, so no external DTD or entity
                // is fetched while loading.
                xmlReader.XmlResolver = null;

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                //
                // Open and load the xml table
                //
                xmlDoc.Load(xmlReader);
                // Closing the reader also closes the stream under it. The callers' finally blocks
                // close that stream again.
                xmlReader.Close();

                // The first child is taken as a leading node, normally the XML declaration, and
                // the root element as the node after it. Without such a leading node the root is
                // null and the resulting exception comes back as an import error.
                xmlNode = xmlDoc.FirstChild;
                rootNode = xmlNode.NextSibling;
                childNode = rootNode.FirstChild;

                // Only the root's direct children are examined. Names other than Application and
                // Queries are passed over.
                while (childNode != null)
                {

                    // We need to skip any comment nodes that we 
                    // may encounter and continue on to the nextsibling
                    if (childNode.NodeType == XmlNodeType.Comment)
                    {
                        // The node is advanced here and the loop continues directly, so the node
                        // right after a comment is still examined.
                        childNode = childNode.NextSibling;
                        // Continuing here skips the advance at the bottom of the loop, which would
                        // otherwise step past the node that follows the comment.
                        continue;
                    }
                    else
                    {
                        // Get the Application type and make sure it is a match before trying to import the queries
                        if (childNode.Name == "Application")
                        {
                            // The application type check fails the whole parse wherever the
                            // Application node appears. If it comes after Queries, the out lists
                            // may already hold parsed filters even though failure is returned.
                            if (childNode.HasChildNodes)
                            {
                                for (XmlNode xNode1 = childNode.FirstChild; xNode1 != null; xNode1 = xNode1.NextSibling)
                                {
                                    if (xNode1.Name == "ApplicationType")
                                    {
                                        ApplicationType sourceApplicationType = DataTools.ToType<ApplicationType>(xNode1.InnerText);
                                        if (sourceApplicationType != applicationType)
                                        {
                                            return (new ErrorCode(false, "The selected query was export from " + ApplicationTypeStrings.GetString(sourceApplicationType) + " and cannot be imported into " + ApplicationTypeStrings.GetString(applicationType) + "."));
                                        }
                                    }
                                }
                            }
                        }

                        // Only care about the top Queries node
                        else if (childNode.Name == "Queries")
                        {
                            // queryFound stops the scan after the first matching query. A later
                            // query with the same name is ignored.
                            bool queryFound = false;

                            //
                            // Iterate through the inner nodes in order to
                            // find the queries information
                            //
                            for (XmlNode xNode = childNode.FirstChild; xNode != null; xNode = xNode.NextSibling)
                            {

                                // The child nodes of one query are handled in document order, and
                                // the meaning of some depends on what came earlier.
                                for (XmlNode xNode1 = xNode.FirstChild; xNode1 != null; xNode1 = xNode1.NextSibling)
                                {
                                    // Common Queries Node
                                    if (xNode1.Name == "QueryName")
                                    {
                                        // The names are compared exactly, including case. On a
                                        // mismatch the rest of this query's nodes are skipped, but
                                        // nodes placed before QueryName have already been
                                        // processed. For that reason QueryName has to come first
                                        // in each query.
                                        if (queryName != DataTools.ToType<string>(xNode1.InnerText))
                                        {
                                            break;
                                        }

                                        queryFound = true;
                                    }

                                    //
                                    // Query Node
                                    //
                                    else if (xNode1.Name == "ReportFilter")
                                    {
                                        // Create a ReportFilter and fill in the data
                                        // using the XML node
                                        long filterId = -1;
                                        // These locals collect the values that appear before
                                        // FilterConditions. The ReportFilter is created when
                                        // FilterConditions is reached, so any filterID, name,
                                        // operator or table node that comes after it has no effect
                                        // on that filter.
                                        FilterConditionOperator filterOperator = FilterConditionOperator.All;
                                        string filterName = string.Empty;
                                        string masterTableName = string.Empty;

                                        for (XmlNode xNode2 = xNode1.FirstChild; xNode2 != null; xNode2 = xNode2.NextSibling)
                                        {
                                            //
                                            // The filter's id
                                            //
                                            if (xNode2.Name == "filterID")
                                            {
                                                filterId = DataTools.ToType<long>(xNode2.InnerText);

                                                // With keepFilterIds the map is the identity.
                                                // Otherwise each filter gets the next lower id:
                                                // starting at -4, XML ids 10 and 11 become -4 and
                                                // -5.
                                                if (keepFilterIds)
                                                {
                                                    filterIdDictionary[filterId] = filterId;
                                                }
                                                else
                                                {
                                                    filterIdDictionary[filterId] = nextFilterID;
                                                    filterId = nextFilterID;
                                                    nextFilterID--;
                                                }
                                            }

                                            // 
                                            // The filter's name
                                            //
                                            else if (xNode2.Name == "filterName")
                                            {
                                                filterName = DataTools.ToType<string>(xNode2.InnerText);

                                                // Name clashes are checked only when not overriding
                                                // and a table is supplied. Filters parsed earlier in
                                                // the same import are not in the table yet, so they
                                                // are not checked against.
                                                if (!overrideFilters && filterTable != null)
                                                {
                                                    bool nameUsed = false;
                                                    foreach (DataRow row in filterTable.Rows)
                                                    {
                                                        if (row.RowState == DataRowState.Deleted)
                                                        {
                                                            continue;
                                                        }
                                                        // Names are compared case-insensitively by
                                                        // lower-casing both sides. Deleted rows do not count
                                                        // as used.
                                                        if (DataTools.ToType<string>(row["name"]).ToLower() == filterName.ToLower())
                                                        {
                                                            nameUsed = true;
                                                            break;
                                                        }
                                                    }

                                                    if (nameUsed)
                                                    {
                                                        string tempFilterName = filterName;
                                                        int count = 0;

                                                        // Suffixes are tried from (1) upward on the original
                                                        // name until no live row has that name. If "Open"
                                                        // and "Open(1)" already exist, the filter becomes
                                                        // "Open(2)".
                                                        do
                                                        {
                                                            count++;
                                                            filterName = tempFilterName + "(" + count.ToString() + ")";

                                                            nameUsed = false;
                                                            foreach (DataRow row in filterTable.Rows)
                                                            {
                                                                if (row.RowState == DataRowState.Deleted)
                                                                {
                                                                    continue;
                                                                }
                                                                if (DataTools.ToType<string>(row["name"]).ToLower() == filterName.ToLower())
                                                                {
                                                                    nameUsed = true;
                                                                    break;
                                                                }
                                                            }
                                                        } while (nameUsed);
                                                    }
                                                }
                                            }

                                            //
                                            // The filter's condition operator
                                            //
                                            else if (xNode2.Name == "FilterConditionOperator")
                                            {
                                                filterOperator = DataTools.ToType<FilterConditionOperator>(xNode2.InnerText);
                                            }

                                            //
                                            // The filter's master table name
                                            //
                                            else if (xNode2.Name == "masterTableName")
                                            {
                                                masterTableName = DataTools.ToType<string>(xNode2.InnerText);
                                            }
                                            // Now we parse the filter's conditions
                                            else if (xNode2.Name == "FilterConditions")
                                            {
                                                // Create the report filter
                                                ReportFilter reportFilter = new ReportFilter(reportView.AdminConnectionInformation,
                                                    reportView.ConnectionInformation,
                                                    reportView.ApplicationType,
                                                    User,
                                                    TableInformationDictionary);
                                                // The report name and profile id come from the view,
                                                // not the XML.
                                                reportFilter.Name = filterName;
                                                reportFilter.ConditionOperator = filterOperator;
                                                reportFilter.MasterTableName = masterTableName;
                                                reportFilter.ReportName = reportView.ReportName;
                                                reportFilter.ReportProfileDetailId = ReportCategory.GetReportProfileID(reportView);
                                                reportFilter.Id = filterId;
                                                
                                                // Filters not saved per user get UserId -1. Per-user
                                                // filters get the id passed in by the caller.
                                                if (!savePerUserReportFilters)
                                                {
                                                    reportFilter.UserId = -1;
                                                }
                                                else
                                                {
                                                    // Assign the current logged in user's id
                                                    reportFilter.UserId = userId;
                                                }

                                                // The filter is added before its conditions are
                                                // parsed, so a FilterConditions node with no
                                                // children still yields a filter with an empty
                                                // condition list.
                                                reportFilters.Add(reportFilter);

                                                //
                                                // Import the report filter's conditions
                                                //
                                                if (xNode2.HasChildNodes)
                                                {
                                                    // Each child of FilterConditions is one condition.
                                                    // Its fields default to the values below when the
                                                    // matching element is missing.
                                                    for (XmlNode xNode3 = xNode2.FirstChild; xNode3 != null; xNode3 = xNode3.NextSibling)
                                                    {
                                                        string name = string.Empty;
                                                        string fieldTable = string.Empty;
                                                        string displayName = string.Empty;
                                                        FilterOperatorType conditionOperator = FilterOperatorType.Equal;
                                                        string conditionValue = null;
                                                        ReportFilterValueType conditionValueType = ReportFilterValueType.Value;
                                                        string conditionValueDisplayString = string.Empty;
                                                        string conditionValue2 = null;
                                                        string conditionDisplay2String = string.Empty;
                                                        int filterDateModifierNumber = 0;
                                                        FilterConditionDateModifierType filterDateModifierType = FilterConditionDateModifierType.Days;
                                                        FilterConditionDateModifierBeforeAfter filterDateModifierBeforeAfter = FilterConditionDateModifierBeforeAfter.Exactly;
                                                        PeriodSpecifier periodSpecifier = PeriodSpecifier.This;
                                                        int periodNumber = 1;
                                                        PeriodType periodType = PeriodType.Days;

                                                        XmlNode xNode4;
                                                        for (xNode4 = xNode3.FirstChild; xNode4 != null; xNode4 = xNode4.NextSibling)
                                                        {
                                                            // The condition's field name
                                                            if (xNode4.Name == "conditionFieldName")
                                                            {
                                                                name = DataTools.ToType<string>(xNode4.InnerText);
                                                            }
                                                            // The condition's field table
                                                            else if (xNode4.Name == "conditionFieldTable")
                                                            {
                                                                fieldTable = DataTools.ToType<string>(xNode4.InnerText);
                                                            }
                                                            // The condition's displayname
                                                            else if (xNode4.Name == "conditionDisplayName")
                                                            {
                                                                displayName = DataTools.ToType<string>(xNode4.InnerText);
                                                            }
                                                            // The condition's operator
                                                            else if (xNode4.Name == "conditionOperator")
                                                            {
                                                                conditionOperator = DataTools.ToType<FilterOperatorType>(xNode4.InnerText);
                                                            }
                                                            // The condition's value
                                                            else if (xNode4.Name == "conditionValue")
                                                            {
                                                                conditionValue = DataTools.ToType<string>(xNode4.InnerText);
                                                                // The literal text *NULL* in the XML stands for a
                                                                // null value.
                                                                if (conditionValue == "*NULL*")
                                                                {
                                                                    conditionValue = null;
                                                                }
                                                            }
                                                            // The condition's valuetype
                                                            else if (xNode4.Name == "conditionValueType")
                                                            {
                                                                conditionValueType = DataTools.ToType<ReportFilterValueType>(xNode4.InnerText);
                                                            }
                                                            // The condition's valuedisplaytext
                                                            else if (xNode4.Name == "conditionValueDisplayString")
                                                            {
                                                                conditionValueDisplayString = DataTools.ToType<string>(xNode4.InnerText);
                                                            }
                                                            // The condition's value2
                                                            else if (xNode4.Name == "conditionValue2")
                                                            {
                                                                conditionValue2 = DataTools.ToType<string>(xNode4.InnerText);
                                                                if (conditionValue2 == "*NULL*")
                                                                {
                                                                    conditionValue2 = null;
                                                                }
                                                            }
                                                            else if (xNode4.Name == "conditionValue2DisplayString")
                                                            {
                                                                conditionDisplay2String = DataTools.ToType<string>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionFilterConditionDateModifierNumber")
                                                            {
                                                                filterDateModifierNumber = DataTools.ToType<int>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionFilterConditionDateModifierType")
                                                            {
                                                                filterDateModifierType = DataTools.ToType<FilterConditionDateModifierType>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionFilterConditionDateModifierBeforeAfter")
                                                            {
                                                                filterDateModifierBeforeAfter = DataTools.ToType<FilterConditionDateModifierBeforeAfter>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionPeriodSpecifier")
                                                            {
                                                                periodSpecifier = DataTools.ToType<PeriodSpecifier>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionPeriodNumber")
                                                            {
                                                                periodNumber = DataTools.ToType<int>(xNode4.InnerText);
                                                            }
                                                            else if (xNode4.Name == "conditionPeriodType")
                                                            {
                                                                periodType = DataTools.ToType<PeriodType>(xNode4.InnerText);
                                                            }
                                                        }

                                                        // Create a FilterCondition object and fill in using the XML node
                                                        FilterCondition filterCondition = new FilterCondition(reportView.AdminConnectionInformation, reportView.ConnectionInformation, reportFilter);
                                                        // The condition is built with the view's connections
                                                        // and linked to its filter, then added both to the
                                                        // flat list used for rows and to the filter's own
                                                        // list.
                                                        filterCondition.FieldName = name;
                                                        filterCondition.FieldTable = fieldTable;
                                                        filterCondition.DisplayName = displayName;
                                                        filterCondition.Operator = conditionOperator;
                                                        filterCondition.Value = conditionValue;
                                                        filterCondition.ValueType = conditionValueType;
                                                        filterCondition.ValueDisplayString = conditionValueDisplayString;
                                                        filterCondition.Value2 = conditionValue2;
                                                        filterCondition.Value2DisplayString = conditionDisplay2String;
                                                        filterCondition.FilterConditionDateModifierNumber = filterDateModifierNumber;
                                                        filterCondition.FilterConditionDateModifierType = filterDateModifierType;
                                                        filterCondition.FilterConditionDateModifierBeforeAfter = filterDateModifierBeforeAfter;
                                                        filterCondition.PeriodSpecifier = periodSpecifier;
                                                        filterCondition.PeriodNumber = periodNumber;
                                                        filterCondition.PeriodType = periodType;

                                                        filterConditions.Add(filterCondition);

                                                        reportFilter.Conditions.Add(filterCondition);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    //
                                    // Enabled filters node
                                    //
                                    else if (xNode1.Name == "EnabledFilters")
                                    {
                                        // The enabled-filter ids are kept as written in the XML.
                                        // ImportReportFiltersFromXML maps them to new ids
                                        // afterwards.
                                        if (xNode1.HasChildNodes)
                                        {
                                            for (XmlNode xNode2 = xNode1.FirstChild; xNode2 != null; xNode2 = xNode2.NextSibling)
                                            {
                                                if (xNode2.Name == "filterID")
                                                {
                                                    long filterId = DataTools.ToType<long>(xNode2.InnerText);
                                                    enabledFilters.Add(filterId);
                                                }
                                            }
                                        }
                                    }
                                    //
                                    // Master filter condition operator node
                                    //
                                    else if (xNode1.Name == "MasterFilterConditionOperator")
                                    {
                                        if (xNode1.HasChildNodes)
                                        {
                                            for (XmlNode xNode2 = xNode1.FirstChild; xNode2 != null; xNode2 = xNode2.NextSibling)
                                            {
                                                if (xNode2.Name == "MasterFilterConditionOperatorValue")
                                                {
                                                    // If several value nodes appear, the last one wins.
                                                    filterConditionOperator = DataTools.ToType<FilterConditionOperator>(xNode2.InnerText);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The scan ends only after a query with a matching name has been
                                // processed. Queries with other names are passed over and the scan
                                // moves on to the next.
                                if (queryFound)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    childNode = childNode.NextSibling;
                }
            }
            catch (Exception ex)
            {
                return new ErrorCode(false, "Importing query failed with the following error: " + ex.Message);
            }

            return (new ErrorCode(true));

        }

        #endregion                             
        
        #endregion
        #region Reports

      
        /// <summary>
        /// Builds one filter's SQL. The filter's own clause is built while only master-table
        /// entries are allowed in FiltersAllowed. Each condition on another table then adds a
        /// subquery clause, and all parts are joined with the filter's operator.
        /// </summary>
        private string BuildFilterWhereClause(ReportFilter filter, IReportView reportView, string masterTableName)
        {
            // The provider is always the Microsoft SQL one, whatever database type the view's
            // connections use.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);

            List<string> filterWheres = new List<string>();

            // Entries for non-master tables are taken out of the view's shared FiltersAllowed and
            // put back after the master clause is built, so the filter's own clause is produced
            // without them.
            Dictionary<string, ReportDataTableFilters> hiddenFilters = new Dictionary<string,ReportDataTableFilters>();
            // The keys are copied to an array first, because entries are removed from the
            // dictionary inside the loop.
            string[] allowedFilters = reportView.ReportDataSource.FilterOptions.FiltersAllowed.Keys.ToArray();
            foreach (string allowedFilter in allowedFilters)
            {
                ReportDataTableFilters reportDataTableFilter = reportView.ReportDataSource.FilterOptions.FiltersAllowed[allowedFilter];
                if (!reportDataTableFilter.TableName.EqualsIgnoreCase(masterTableName))
                {
                    hiddenFilters.Add(allowedFilter, reportDataTableFilter);
                    reportView.ReportDataSource.FilterOptions.FiltersAllowed.Remove(allowedFilter);
                }
            }


            string masterFilterWhereClause = filter.GetFilterWhereClause(reportView.ReportDataSource.FilterOptions, reportView);
            if (masterFilterWhereClause.HasValue())
            {
                filterWheres.Add(masterFilterWhereClause);
            }


            // Restores the entries removed above. Their keys were removed, so Add does not
            // collide.
            foreach (KeyValuePair<string, ReportDataTableFilters> kvp in hiddenFilters)
            {
                reportView.ReportDataSource.FilterOptions.FiltersAllowed.Add(kvp.Key, kvp.Value);
            }


            // Each condition gets its prompted value set whenever the view has a prompt handler.
            foreach (FilterCondition filterCondition in filter.Conditions)
            {
                if (reportView.PromptForFilterValue != null)
                {
                    reportView.PromptForFilterValue.SetPromptForConditionFilterValue(filterCondition);
                }
            }

            // Conditions on tables other than the master table are handled here and compared
            // case-insensitively. A condition with a null table passes this test.
            foreach (FilterCondition filterCondition in filter.Conditions.Where(c => !c.FieldTable.EqualsIgnoreCase(masterTableName)))
            {
                // If FiltersAllowed holds a related-table filter for this table, its relation
                // nodes build the clause. Otherwise the DataSet relations between the two tables
                // are used.
                bool isRelatedEnabled = reportView.ReportDataSource.FilterOptions.FiltersAllowed.ContainsKey(filterCondition.FieldTable)
                    && (reportView.ReportDataSource.FilterOptions.FiltersAllowed[filterCondition.FieldTable] as ReportRelatedDataTableFilter) != null;

                string relatedFilterWhereClause = (!isRelatedEnabled) 
                    ? BuildRelatedTableFilterConditionWhereClause(provider, filterCondition, reportView, masterTableName)
                    : BuildRelatedTableFilterConditionWhereClause(provider, filterCondition, reportView.ReportDataSource.FilterOptions.FiltersAllowed[filterCondition.FieldTable] as ReportRelatedDataTableFilter);
                
                if (relatedFilterWhereClause.HasValue())
                {
                    filterWheres.Add(relatedFilterWhereClause);
                }
            }

            // With conditions a and b and the Any operator, the result is "a OR b". Grouping the
            // parts is left to the caller, which wraps each filter's clause in parentheses.
            string filterOperator = (filter.ConditionOperator == FilterConditionOperator.All) ? " AND " : " OR ";
            return string.Join(filterOperator, filterWheres.ToArray());
        }

        /// <summary>
        /// Finds the relation named "table1_table2". If it is missing and one table is called Name,
        /// that name gets the other table's name as a prefix: "Name" with "Orders" is retried as
        /// "OrdersName_Orders". The relation collection's string indexer returns null for an
        /// unknown name, and callers treat that as having no relation.
        /// </summary>
        private DataRelation GetRelation(LorreviaProvider provider, DataSet dataSet, string tableName1, string tableName2)
        {
            string relationKey = string.Format("{0}_{1}", tableName1, tableName2);
            if (dataSet.Relations.Contains(relationKey))
            {
                return (dataSet.Relations[relationKey]);
            }
            else
            {
                // The comparison is case-insensitive, so a table named "name" is also prefixed.
                if (tableName1.EqualsIgnoreCase("Name"))
                {
                    tableName1 = tableName1.Insert(0, tableName2);
                }
                else if (tableName2.EqualsIgnoreCase("Name"))
                {
                    tableName2 = tableName2.Insert(0, tableName1);
                }

                return (dataSet.Relations[string.Format("{0}_{1}", tableName1, tableName2)]);
            }
        }

        /// <summary>
        /// Turns one related-table condition into IN subqueries. It first looks for a relation with
        /// the master table as parent. If there is none, it looks for the reverse relation to the
        /// view's own master table. It returns null when neither relation exists.
        /// </summary>
        private string BuildRelatedTableFilterConditionWhereClause(LorreviaProvider provider, FilterCondition filterCondition, IReportView reportView, string masterTableName)
        {
            List<string> filterWheres = new List<string>();

            // With the master table as parent, the master's first parent column is matched against
            // the child table's first child column and any alternate child columns.
            DataRelation relation = GetRelation(provider, reportView.ReportDataSet, masterTableName, filterCondition.FieldTable);
            if (relation != null)
            {
                List<DataColumn> columns = new List<DataColumn>();
                columns.Add(relation.ChildColumns[0]);
                if (relation.ExtendedProperties.ContainsKey(AlternateChildColumnsExtendedProperty))
                {
                    columns.AddRange(relation.ExtendedProperties[AlternateChildColumnsExtendedProperty] as DataColumn[]);
                }
                
                // The alias numbering starts at 1 for each relation. For child table Lines with
                // two columns, the aliases are Lines_1 and Lines_2.
                int count = 1;
                foreach (DataColumn column in columns)
                {
                    string alias = string.Format("{0}_{1}", relation.ChildTable.TableName, count++);

                    // Each subquery has the form "Parent IN (SELECT alias.col FROM Child as alias
                    // WHERE cond)". Every delimited occurrence of the child table's name in the
                    // condition's clause is replaced with the alias, so the condition refers to
                    // the aliased table.
                    filterWheres.Add(string.Format("{0} IN (SELECT {1} FROM {2} as {3} WHERE {4})",
                        provider.DelimitColumn(relation.ParentColumns[0]),
                        provider.DelimitColumn(alias, column.ColumnName),
                        provider.DelimitTable(relation.ChildTable.TableName),
                        alias,
                        filterCondition.FilterWhereClause.Replace(provider.DelimitTable(relation.ChildTable.TableName), alias)));
                }
            }
            else
            {
                // The reverse lookup uses the view's MasterTableName rather than the
                // masterTableName parameter. Here the condition's table is the parent and the
                // master's first child column is matched.
                relation = GetRelation(provider, reportView.ReportDataSet, filterCondition.FieldTable, reportView.MasterTableName);
                if (relation == null)
                { return (null); }

                List<DataColumn> columns = new List<DataColumn>();
                columns.Add(relation.ParentColumns[0]);
                if (relation.ExtendedProperties.ContainsKey(AlternateChildColumnsExtendedProperty))
                {
                    columns.AddRange(relation.ExtendedProperties[AlternateChildColumnsExtendedProperty] as DataColumn[]);
                }

                int count = 1;
                foreach (DataColumn column in columns)
                {
                    string alias = string.Format("{0}_{1}", relation.ParentTable.TableName, count++);

                    filterWheres.Add(string.Format("{0} IN (SELECT {1} FROM {2} as {3} WHERE {4})",
                        provider.DelimitColumn(relation.ChildColumns[0]),
                        provider.DelimitColumn(alias, column.ColumnName),
                        provider.DelimitTable(relation.ParentTable.TableName),
                        alias,
                        filterCondition.FilterWhereClause.Replace(provider.DelimitTable(relation.ParentTable.TableName), alias)));
                }
            }
            
            // The subqueries are joined with OR, so a row matches through its main join column or
            // any alternate column.
            return string.Join(" OR ", filterWheres.ToArray());
        }

        /// <summary>
        /// Builds the clause for a table covered by a related-table filter. Each of the filter's
        /// relation nodes wraps the condition's clause in its own way, and the results are ORed
        /// together inside one pair of parentheses.
        /// </summary>
        private string BuildRelatedTableFilterConditionWhereClause(LorreviaProvider provider, FilterCondition filterCondition, ReportRelatedDataTableFilter reportRelatedDataTableFilter)
        {
            string fieldTableBackup = filterCondition.FieldTable;
            // The condition's table is switched to the related filter's database table name only
            // while FilterWhereClause is read for each node, and it is set back afterwards. The
            // condition therefore keeps its table name, unless a node throws first.
            filterCondition.FieldTable = reportRelatedDataTableFilter.DatabaseTableName;

            // With two relation nodes producing n1 and n2, the result is "(n1 OR n2)".
            string relatedFilterWhereClause = 
                string.Format("({0})",
                    string.Join(" OR ",
                        reportRelatedDataTableFilter.DataRelationNodes.Select(dataRelationNode => dataRelationNode.BuildWhereClause(provider, filterCondition.FilterWhereClause)).ToArray()
                    )
                );
            
            filterCondition.FieldTable = fieldTableBackup;

            return (relatedFilterWhereClause);
        }
        
        #endregion

        #region Saving
        
        #endregion        
        #endregion
    }
    #endregion
}
