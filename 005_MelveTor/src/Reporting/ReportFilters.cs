using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Reporting
{
    /// <summary>
    /// Holds a list of report filters and joins their WHERE fragments with a single AND or OR
    /// operator.
    /// </summary>
    public class ReportFilters
    {
        private readonly FilterConditionOperator _filterConditionOperator;
        private readonly List<ReportFilter> _reportFilters;

        private string FilterWhereClauseConjunction
        {
            get { return _filterConditionOperator == FilterConditionOperator.All ? " AND " : " OR "; }
        }

        /// <summary>
        ///     Wrapper class for filtering data from a Report.
        /// </summary>
        /// <param name="reportFilters">
        ///     The complete list of filters to be used when pulling back a
        ///     filtered set of data.
        /// </param>
        /// <param name="filterConditionOperator">How these filters should be combined.</param>
        public ReportFilters(IEnumerable<ReportFilter> reportFilters, FilterConditionOperator filterConditionOperator)
        {
            // The input is copied, so later changes to the caller's sequence are not seen.
            _reportFilters = reportFilters.ToList();
            _filterConditionOperator = filterConditionOperator;
        }

        /// <summary>
        ///     Combines contained filters using the defined conditional operator into a single where
        ///     clause that can be appended to a sql query with context of a rootTableName specified.
        /// </summary>
        /// <param name="dataRelationNodes">DataTable relationships used to chain where clauses for data tables.</param>
        /// <param name="provider">
        ///     The LorreviaProvider that is to be used to parse the filters into the SQL statement.
        /// </param>
        /// <returns>A string that is the complete where clause using a given base table</returns>
        public string GetWhereClause(LorreviaProvider provider, string rootTableName,
            IEnumerable<DataRelationNode> dataRelationNodes = null)
        {
            // Filters that produce no text are dropped, so they do not leave empty "()" groups.
            // The query is deferred and is re-run on each enumeration.
            IEnumerable<string> whereClauses =
                _reportFilters.Select(filter => filter.BuildWhereClause(provider, rootTableName, dataRelationNodes))
                    .Where(filter => filter.HasValue());

            if (!whereClauses.Any())
            {
                // With no filters, a tautology is returned, so callers can always append the
                // result after WHERE.
                return "1=1";
            }

            // Each fragment is wrapped in parentheses so its own AND or OR does not mix with the
            // joining operator. For example, "a OR b" and "c" joined with AND become "(a OR b) AND
            // (c)".
            return string.Join(FilterWhereClauseConjunction,
                whereClauses.Select(whereClause => string.Format("({0})", whereClause)));
        }
    }
}
