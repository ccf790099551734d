/*
 * Represents a saved report filter: one ReportFilters row plus its FilterCondition rows, read and
 * written through the admin connection. Each persistence operation comes in two forms. One takes
 * an open connection and transaction for the caller to use. The other opens its own connection and
 * transaction, commits on success, and rolls back and returns false on any exception. The
 * conditions are also turned into SQL WHERE text, either checked against a data source's allowed
 * tables and columns or scoped to a root table and its related nodes. Their clauses are joined
 * with AND or OR according to ConditionOperator.
 */
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveTor.Data;

namespace MelveTor.Reporting
{
    public class ReportFilter
    {
        public long Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Stays -1 until Load or Insert assigns it; Save and Delete use it as the row key, and
        /// LoadConditions uses it to find the child rows.
        /// </summary>
        private long _Id = -1;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        private string _Name;

        public string MasterTableName
        {
            get { return _MasterTableName; }
            set
            {
                if (_MasterTableName == value)
                    return;

                _MasterTableName = value;
            }
        }
        private string _MasterTableName;

        public FilterConditionOperator ConditionOperator
        {
            get { return _ConditionOperator; }
            set { _ConditionOperator = value; }
        }
        private FilterConditionOperator _ConditionOperator;

        public string ReportName
        {
            get { return _ReportName; }
            set
            {
                if (_ReportName == value)
                    return;

                _ReportName = value;
            }
        }
        private string _ReportName = string.Empty;

        public long ReportProfileDetailId
        {
            get { return _ReportProfileDetailId; }
            set
            {
                if (_ReportProfileDetailId == value)
                    return;

                _ReportProfileDetailId = value;
            }
        }
        private long _ReportProfileDetailId = -1;

        public long UserId
        {
            get 
            { 
                return _UserId; 
            }
            set
            {
                if (_UserId == value)
                    return;

                _UserId = value;
            }
        }
        private long _UserId;

        public List<FilterCondition> Conditions
        {
            get { return _Conditions; }
            set { _Conditions = value; }
        }
        private List<FilterCondition> _Conditions = new List<FilterCondition>();

        public User User
        {
            get { return _User; }
            set { _User = value; }
        }
        private User _User;

        public Dictionary<string, TableInformation> TableInformationDictionary
        {
            get { return _TableInformationDictionary; }
            set
            {
                if (_TableInformationDictionary == value)
                    return;

                _TableInformationDictionary = value;
            }
        }

        /// <summary>
        /// This case-insensitive default is replaced by whatever dictionary the constructor
        /// receives, and that dictionary's own comparer then decides key matching in
        /// GetTableInformation.
        /// </summary>
        private Dictionary<string, TableInformation> _TableInformationDictionary = new Dictionary<string, TableInformation>(StringComparer.InvariantCultureIgnoreCase);

        private DatabaseConnectionInformation adminConnectionInformation;

        private DatabaseConnectionInformation connectionInformation;

        private ApplicationType application;

        /// <summary>
        /// Only All yields AND here, and any other operator value yields OR. GetFilterWhereClause
        /// instead yields OR only for Any, so a value that is neither All nor Any joins differently
        /// in the two builders.
        /// </summary>
        private string FilterWhereClauseConjunction
        {
            get { return ConditionOperator == FilterConditionOperator.All ? " AND " : " OR "; }
        }

        /// <summary>
        /// The admin connection information is what the self-contained Load, Insert, Save and
        /// Delete open. The other connection information is only handed to each FilterCondition
        /// built in LoadConditions.
        /// </summary>
        public ReportFilter(DatabaseConnectionInformation adminConnectionInformation, DatabaseConnectionInformation connectionInformation, ApplicationType application, User user, Dictionary<string, TableInformation> tableInformationDictionary)
        {
            _User = user;

            TableInformationDictionary = tableInformationDictionary;

            this.adminConnectionInformation = adminConnectionInformation;

            this.connectionInformation = connectionInformation;

            this.application = application;
        }

        /// <summary>
        /// The list is cleared first so reloading does not duplicate conditions. If the query
        /// returns no dataset or no tables, the filter keeps an empty list. Each condition row is
        /// loaded in full by FilterCondition.Load on the same connection and transaction.
        /// </summary>
        private void LoadConditions(LorreviaConnection connection, IDbTransaction transaction)
        {
            _Conditions.Clear();

            var queryConditions = String.Format("SELECT * FROM FilterConditions WHERE {0}={1}", connection.Provider.DelimitColumn("reportFiltersId"), connection.Provider.DelimitValue(Id));

            var rsConditions = connection.GetDataSet(transaction, queryConditions);

            if (rsConditions == null || rsConditions.Tables.Count <= 0)
                return;

            foreach (DataRow condition in rsConditions.Tables[0].Rows)
            {
                // The child id is read as int even though the filter's own Id is a long.
                var conditionId = condition["id"].ToType<int>();

                FilterCondition filterCondition = new FilterCondition(adminConnectionInformation, connectionInformation, this);

                filterCondition.Load(connection, transaction, conditionId);

                _Conditions.Add(filterCondition);
            }
        }

        /// <summary>
        /// Every condition in the list has its row deleted and then inserted again, so saving
        /// rewrites each condition rather than updating it in place.
        /// </summary>
        private void SaveConditions(LorreviaConnection connection, IDbTransaction transaction)
        {
            foreach (FilterCondition filterCondition in _Conditions)
            {
                filterCondition.Delete(connection, transaction);
                filterCondition.Insert(connection, transaction);
            }	
        }

        /// <summary>
        /// Picks conditions on tables other than the root for which some node's DataTable has the
        /// same table name. It asks the first such node to wrap the condition's own clause, and
        /// drops blank results. The sequence is lazy and is evaluated when BuildWhereClause adds it
        /// to its list.
        /// </summary>
        private IEnumerable<string> BuildRelatedTableWhereClauses(LorreviaProvider provider, string rootTableName, IEnumerable<DataRelationNode> dataRelationNodes)
        {
            return Conditions.Where(condition => condition.FieldTable != rootTableName && dataRelationNodes.Any(dataRelationNode => dataRelationNode.DataTable.TableName == condition.FieldTable)).Select(condition =>
                        {
                            var dataRelationNode = dataRelationNodes.FirstOrDefault(node => node.DataTable.TableName == condition.FieldTable);

                            return dataRelationNode.BuildWhereClause(provider, condition.GetFilterWhereClause());
                        }).Where(conditionWhereClause => conditionWhereClause.HasNonWhiteSpaceValue());
        }

        public void Load(LorreviaConnection connection, IDbTransaction transaction, int filterId)
        {
            // The row must match both the id and the current application. ChangeType with the
            // enum's type code turns the application into its underlying integral value before it
            // is delimited.
            var query = String.Format("SELECT TOP 1 * FROM ReportFilters WHERE {0}={1} AND {2}={3}", 
                                                            connection.Provider.DelimitColumn("id"),
                                                            connection.Provider.DelimitValue(filterId),
                                                            connection.Provider.DelimitColumn("application"), 
                                                            connection.Provider.DelimitValue(Convert.ChangeType(application, application.GetTypeCode())));
            var row = connection.GetDataRow(transaction, query);

            // _Id is set before LoadConditions runs, because that method selects child rows by Id.
            _Id = row["id"].ToType<long>();

            Name = row["name"].ToType<string>();

            ConditionOperator = row["ConditionOperator"].ToType<FilterConditionOperator>();

            ReportName = row["ReportName"].ToType<string>();

            ReportProfileDetailId = row["ReportProfileDetailId"].ToType<long>();

            MasterTableName = row["MasterTableName"].ToType<string>();

            LoadConditions(connection, transaction);
        }

        /// <summary>
        /// Runs the transactional Load in its own admin connection. A true result means the filter
        /// and its conditions were read and committed. Any exception is swallowed after rollback,
        /// and the method returns false, so callers get no details.
        /// </summary>
        public bool Load(int filterID)
        {
            using (var connection = new LorreviaConnection(adminConnectionInformation))
            {
                connection.Open();

                var transaction = connection.BeginTransaction();

                try
                {
                    Load(connection, transaction, filterID);

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the same columns as Save, but as a new row. The conditions are saved only after
        /// the new Id has been taken from InsertRecord's result.
        /// </summary>
        public void Insert(LorreviaConnection connection, IDbTransaction transaction)
        {
            var dict = new Dictionary<string, object>();

            dict.Add("name", Name);
            dict.Add("ConditionOperator", (int)ConditionOperator);
            dict.Add("ReportName", ReportName);
            dict.Add("ReportProfileDetailId", ReportProfileDetailId);
            dict.Add("application", (int)application);
            dict.Add("MasterTableName", MasterTableName);
            // The returned key is converted to int and then widened to the long Id.
            Id = connection.InsertRecord(transaction, "ReportFilters", dict).ToType<int>();

            SaveConditions(connection, transaction);
        }

        /// <summary>
        /// Like the other parameterless operations, this commits on success and returns true, or
        /// rolls back and returns false on any exception.
        /// </summary>
        public bool Insert()
        {
            using (var connection = new LorreviaConnection(adminConnectionInformation))
            {
                connection.Open();

                var transaction = connection.BeginTransaction();

                try
                {
                    Insert(connection, transaction);

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the ReportFilters row whose id equals Id, then rewrites every condition through
        /// SaveConditions within the same transaction.
        /// </summary>
        public void Save(LorreviaConnection connection, IDbTransaction transaction)
        {
            var dict = new Dictionary<string, object>();

            dict.Add("name", Name);
            dict.Add("MasterTableName", MasterTableName);
            dict.Add("ConditionOperator", (int)ConditionOperator);
            dict.Add("ReportName", ReportName);
            dict.Add("ReportProfileDetailId", ReportProfileDetailId);
            dict.Add("application", (int)application);

            var constraints = new Dictionary<string, object>();
            constraints.Add("id", Id);
            connection.UpdateRecord(transaction, "ReportFilters", dict, constraints);

            SaveConditions(connection, transaction);
        }
        
        public bool Save()
        {
            using (var connection = new LorreviaConnection(adminConnectionInformation))
            {
                connection.Open();

                var transaction = connection.BeginTransaction();

                try
                {
                    Save(connection, transaction);

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();

                    return false;
                }
            }

            return true;
        }
        
        public void Delete(LorreviaConnection connection, IDbTransaction transaction)
        {
            // Only the ReportFilters row is deleted here; this method does not touch the
            // conditions.
            connection.DeleteRecord(transaction, "ReportFilters", "id", Id);
        }

        public bool Delete()
        {
            using (var connection = new LorreviaConnection(adminConnectionInformation))
            {
                connection.Open();

                var transaction = connection.BeginTransaction();

                try
                {
                    Delete(connection, transaction);

                    transaction.Commit();
                }
                catch
                {
                    transaction.Rollback();

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the SQL WHERE fragment for a data source. A condition is kept only if its table
        /// is in FiltersAllowed and its column passes that table's include or exclude list. It must
        /// also involve no column listed in ExcludedColumnsFromWhereClause: neither its field, nor
        /// for field-valued conditions the compared column, nor for Between the second column.
        /// Returns an empty string when no condition qualifies.
        /// </summary>
        public string GetFilterWhereClause(ReportDataSourceFilterOptions filterOptions, IReportView reportView)
        {
            List<string> filterConditions = new List<string>();

            foreach (FilterCondition condition in _Conditions)
            {
                // report data sources have an option to allow certain tables and specific columns for filter
                // filtering by other tables or filtering by specific columns that are not in the list will cause errors
                // with the query
                if (filterOptions.FiltersAllowed.ContainsKey(condition.FieldTable))
                {
                    // Example: with IncludeColumnNamesListed and ColumnNames {Status}, a condition
                    // on Status passes the first test, and the second passes because the mode is
                    // not Exclude. A condition on Total fails. Any other mode accepts every column
                    // of an allowed table.
                    if ((filterOptions.FiltersAllowed[condition.FieldTable].ColumnNamesUsageType != ColumnNameUsageType.IncludeColumnNamesListed || filterOptions.FiltersAllowed[condition.FieldTable].ColumnNames.Contains(condition.FieldName))
                         &&
                        (filterOptions.FiltersAllowed[condition.FieldTable].ColumnNamesUsageType != ColumnNameUsageType.ExcludeColumnNamesListed || !filterOptions.FiltersAllowed[condition.FieldTable].ColumnNames.Contains(condition.FieldName)))
                    {
                        // have to check to see if any of the existing columns or values of the condition are in the excluded
                        // filter list
                        var filterColumnExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.FieldName);
                        var filterColumnValueExcluded = false;
                        var filterSecondColumnValueExcluded = false;

                        if (condition.ValueType == ReportFilterValueType.Field)
                        {
                            filterColumnValueExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.Value.ToString());

                            if (condition.Operator == FilterOperatorType.Between)
                                filterSecondColumnValueExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.Value2.ToString());
                        }

                        // check if the view promptforvalue is valid
                        var usePromptForValue = false;

                        // The view's prompt is asked for each condition that passed the column
                        // checks, before the exclusion checks below. Its result decides whether a
                        // prompt-for-value condition is used.
                        if(reportView != null && reportView.PromptForFilterValue != null)
                            usePromptForValue = reportView.PromptForFilterValue.SetPromptForConditionFilterValue(condition);

                        // only add the condition if it does not already contain the exluded columns
                        if (!filterColumnExcluded && !filterColumnValueExcluded && !filterSecondColumnValueExcluded)
                        {
                            // Prompt-for-value conditions are included only when the view supplied
                            // a value; without a view the condition builds its own clause.
                            if(condition.ValueType != ReportFilterValueType.PromptForValue || usePromptForValue)
                            {
                                // With a view, the view's data source formats the condition text;
                                // without one, the condition formats itself. Empty results are not
                                // added, so they never leave a dangling conjunction.
                                var conditionString = reportView != null ? reportView.ReportDataSource.GetFilterConditionString(condition) : condition.GetFilterWhereClause();

                                if (conditionString != string.Empty) 
                                    filterConditions.Add(conditionString);
                            }
                        }
                    }
                }
            }
            
            // Example: kept clauses "a = 1" and "b = 2" give "a = 1 OR b = 2" under Any. Under
            // All, or any other operator value, they give "a = 1 AND b = 2".
            var whereClauseConjunction = " AND ";

            if (_ConditionOperator == FilterConditionOperator.Any) // there needs to only be one filter condition has to pass for the whole filters to pass
            {
                whereClauseConjunction = " OR ";
            }

            return string.Join(whereClauseConjunction, filterConditions.ToArray());
            
        }

        /// <summary>
        /// Cache for GetNonQueryFilterConditions. Once filled, it is returned on later calls
        /// whatever filterOptions are passed, until HasAnyNonQueryFilters sets it back to null.
        /// </summary>
        private List<FilterCondition> nonQueryConditionFilters;
        /// <summary>
        /// Computes the non-query list and then discards the cache. The next
        /// GetNonQueryFilterConditions call therefore recomputes, including any cache filled by an
        /// earlier call.
        /// </summary>
        public bool HasAnyNonQueryFilters(ReportDataSourceFilterOptions filterOptions)
        {
            var returnValue = GetNonQueryFilterConditions(filterOptions).Count > 0;

            nonQueryConditionFilters = null;
            
            return returnValue;
        }

        /// <summary>
        /// Returns the allowed conditions that GetFilterWhereClause leaves out because an excluded
        /// column is involved, so that they can be applied outside the query. If UseAllConditions
        /// contains this filter's Id, the exclusion test is skipped and every allowed condition is
        /// returned.
        /// </summary>
        public List<FilterCondition> GetNonQueryFilterConditions(ReportDataSourceFilterOptions filterOptions)
        {
            if (nonQueryConditionFilters != null)
                return nonQueryConditionFilters;

            nonQueryConditionFilters = new List<FilterCondition>();

            foreach (FilterCondition condition in _Conditions)
            {
                // report data sources have an option to allow certain tables and specific columns for filter
                // filtering by other tables or filtering by specific columns that are not in the list will cause errors
                // with the query
                if (filterOptions.FiltersAllowed.ContainsKey(condition.FieldTable))
                {
                    if ((filterOptions.FiltersAllowed[condition.FieldTable].ColumnNamesUsageType != ColumnNameUsageType.IncludeColumnNamesListed || filterOptions.FiltersAllowed[condition.FieldTable].ColumnNames.Contains(condition.FieldName))
                        &&
                        (filterOptions.FiltersAllowed[condition.FieldTable].ColumnNamesUsageType != ColumnNameUsageType.ExcludeColumnNamesListed || !filterOptions.FiltersAllowed[condition.FieldTable].ColumnNames.Contains(condition.FieldName)))
                    {
                        if (!filterOptions.UseAllConditions.Contains(Id))
                        {
                            // have to check to see if any of the existing columns or values of the condition are in the excluded
                            // filter list. Unless we are going to use all of the conditions for the filter
                            var filterColumnExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.FieldName);
                            var filterColumnValueExcluded = false;
                            var filterSecondColumnValueExcluded = false;

                            if (condition.ValueType == ReportFilterValueType.Field)
                            {
                                filterColumnValueExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.Value.ToString());

                                if (condition.Operator == FilterOperatorType.Between)
                                    filterSecondColumnValueExcluded = filterOptions.FiltersAllowed[condition.FieldTable].ExcludedColumnsFromWhereClause.Contains(condition.Value2.ToString());
                            }

                            // A condition with no excluded column already goes into the SQL WHERE
                            // clause, so it is not listed here.
                            if (!filterColumnExcluded && !filterColumnValueExcluded && !filterSecondColumnValueExcluded)
                                continue;
                        }
                        
                        var filterCondition = condition;

                        nonQueryConditionFilters.Add(filterCondition);
                    }
                }
            }

            return nonQueryConditionFilters;
        }

        /// <summary>
        /// A null name falls back to MasterTableName. An unknown name or a null dictionary raises
        /// UnableToGetTableInformationException. If both names are null, the dictionary's
        /// ContainsKey throws ArgumentNullException instead.
        /// </summary>
        public TableInformation GetTableInformation(string tableName=null)
        {
            tableName = tableName ?? MasterTableName;
            
            if (TableInformationDictionary == null || !TableInformationDictionary.ContainsKey(tableName))
                throw new TableInformation.UnableToGetTableInformationException();

            return TableInformationDictionary[tableName];
        }

        /// <summary>
        /// Unlike GetFilterWhereClause, this ignores FiltersAllowed. Root-table clauses come first,
        /// followed by related-table clauses when nodes are given, and blank clauses are dropped.
        /// Example: root Orders with conditions on Orders and Customers, plus a Customers node,
        /// gives the Orders clause, then AND under All, then the node-wrapped Customers clause.
        /// </summary>
        public string BuildWhereClause(LorreviaProvider provider, string rootTableName, IEnumerable<DataRelationNode> dataRelationNodes=null)
        {
            var whereClauses = Conditions.Where(condition => condition.FieldTable == rootTableName).Select(condition => condition.GetFilterWhereClause()).Where(conditionWhereClause => conditionWhereClause.HasNonWhiteSpaceValue()).ToList();

            if (dataRelationNodes != null)
                whereClauses.AddRange(BuildRelatedTableWhereClauses(provider, rootTableName, dataRelationNodes));
   
            return String.Join(FilterWhereClauseConjunction, whereClauses);
        }

        public override string ToString()
        {
            // Returns the name as stored, which is null until one is set or loaded.
            return _Name;
        }
    }
}
