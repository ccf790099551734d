/*
 * Builds one SQL WHERE fragment by joining the fragments returned by several IGetWhereClause
 * providers with the uppercased name of QueryOperator. Each non-empty fragment is wrapped in
 * parentheses, and null providers and empty fragments are skipped. For example, with an operator
 * named Or and children returning "a=1" and "b=2", the result is "(a=1) OR (b=2)". With no usable
 * children the result is an empty string. Because this class is itself an IGetWhereClause,
 * instances can be nested to build a tree of conditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelveTor.Data.SqlClient;

namespace MelveTor.Data
{
    public class DataFilterQuery : IGetWhereClause
    {
        private QueryOperator _QueryOperator;
        public QueryOperator QueryOperator
        {
            get { return _QueryOperator; }
            set { _QueryOperator = value; }
        }

        private List<IGetWhereClause> _WhereClauseProviders;
        /// <summary>
        /// Only the getter is exposed, but the list itself can be changed, so callers may add or
        /// remove providers after construction.
        /// </summary>
        public List<IGetWhereClause> WhereClauseProviders
        {
            get { return _WhereClauseProviders; }
        }

        public DataFilterQuery(QueryOperator queryOperator, params IGetWhereClause[] whereClauseProviders)
        {
            _QueryOperator = queryOperator;
            // The params array is copied into a new list, so later changes to the caller's array
            // do not reach the providers.
            _WhereClauseProviders = new List<IGetWhereClause>(whereClauseProviders);
        }

        public string GetWhereClause(LorreviaProvider provider)
        {
            // The enum member name is uppercased and padded with spaces. For example, a member
            // named And becomes " AND ".
            string whereClauseOperator = string.Format(" {0} ", QueryOperator.ToString().ToUpper());
            List<string> whereClauses = new List<string>();

            foreach (IGetWhereClause whereClauseProvider in WhereClauseProviders)
            {
                if (whereClauseProvider == null)
                    continue;

                string whereClause = whereClauseProvider.GetWhereClause(provider);
                if (!string.IsNullOrEmpty(whereClause))
                    whereClauses.Add("(" + whereClause + ")");
            }

            // A single fragment comes back as "(x)" with no operator. No fragments give an empty
            // string.
            return string.Join(whereClauseOperator, whereClauses.ToArray());
        }
    }
}
