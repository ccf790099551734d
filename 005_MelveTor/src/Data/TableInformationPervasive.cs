/*
 * Builds paged SELECT statements for one table by keyset navigation: the current row's sort value
 * and key value decide which rows come before or after it. GetPaginationQuery chooses the WHERE
 * and ORDER BY pieces for First, Last, Next, Previous or Current. It joins them with any caller
 * filter and hands them to LoadQueryString, which assembles the statement through
 * SqlSelectCommandString for the connection's database type. Values are rendered by the provider's
 * DelimitValue. CreatePaginationCommand wraps the finished text in a command on a connection the
 * caller supplies.
 */
using System;


using System.Collections.Generic;

using System.Text;

using MelveTor.Security.User;



using MelveTor.Data.SqlClient;



namespace MelveTor.Data

{
    /// <summary>
    /// Overrides the pagination query and command members of TableInformation; both constructors
    /// only forward their arguments to the base.
    /// </summary>
    public class TableInformationPervasive : TableInformation
    {

        /// <summary>

        /// Initializes a new instance of the TableInformationPervasive class.

        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="keyField">The key field.</param>
        /// <param name="keyType">Type of the key.</param>
        /// <param name="sortField">The sort field.</param>
        /// <param name="markedFieldName">Name of the marked field.</param>
        /// <param name="connectionInformation">The connectionInformation.</param>
        public TableInformationPervasive(User user,
                                         string tableName,
                                         string keyField,
                                         Type keyType,
                                         string sortField,
                                         string markedFieldName,
                                         DatabaseConnectionInformation connectionInformation) : base(user, tableName, keyField, keyType, sortField, markedFieldName, connectionInformation)
        {

        }



        /// <summary>
        /// This is the same as the other constructor plus recordTypeName, which goes straight to
        /// the base.
        /// </summary>
        public TableInformationPervasive(User user,
                                         string tableName,
                                         string keyField,
                                         Type keyType,
                                         string sortField,
                                         string markedFieldName,
                                         DatabaseConnectionInformation connectionInformation,
                                         string recordTypeName)
            : base(user, tableName, keyField, keyType, sortField, markedFieldName, connectionInformation, recordTypeName)
        {
        }



        /// <summary>

        /// Gets the pagination query.

        /// </summary>

        /// <param name="pagination">The pagination.</param>

        /// <param name="whereClause">The where clause.</param>

        /// <returns></returns>

        protected override string GetPaginationQuery(Pagination pagination, string[] selectFields, string whereClause)

        {

            string whereExpression;

            string sortExpression;

            string primaryPropertyName = this.KeyField;

            string sortPropertyName = this.SortField;


            // Without a current key there is no row to page from, so any request becomes First.
            // For example, Next with a null KeyValue yields the ascending ordering with no paging
            // filter.
            if (this.KeyValue == null)
            {
                pagination = Pagination.First;
            }
            // Next and Previous need both a filter and an ordering, and Current needs only a key
            // match. First, any unlisted value (through default) and Last need only an ordering.
            switch (pagination)
            {
                case Pagination.Previous:
                    whereExpression = this.GetWhereExpression(sortPropertyName, primaryPropertyName, pagination);
                    sortExpression = this.GetSortExpression(sortPropertyName, primaryPropertyName, pagination);
                    break;
                case Pagination.Next:
                    whereExpression = this.GetWhereExpression(sortPropertyName, primaryPropertyName, pagination);
                    sortExpression = this.GetSortExpression(sortPropertyName, primaryPropertyName, pagination);
                    break;
                case Pagination.Current:
                    whereExpression = this.GetWhereExpression(sortPropertyName, primaryPropertyName, pagination);
                    sortExpression = "";
                    break;
                default:
                    sortExpression = this.GetSortExpression(sortPropertyName, primaryPropertyName, pagination);
                    whereExpression = "";
                    break;
                case Pagination.Last:
                    sortExpression = this.GetSortExpression(sortPropertyName, primaryPropertyName, pagination);
                    whereExpression = "";
                    break;
            }

            // The caller filter and the paging filter are each wrapped in parentheses, so the OR
            // chain of the paging filter stays bounded. For example, whereClause "a=1" with paging
            // "(S > 5)" gives "(a=1) AND ((S > 5))". With no paging filter, the caller filter is
            // used alone.
            if (!string.IsNullOrEmpty(whereClause))
            {
                whereExpression = whereExpression.Length > 0 ? "(" + whereClause + ") AND (" + whereExpression + ")" : whereClause;
            }

            return this.LoadQueryString(whereExpression, sortExpression, selectFields);

        }



        /// <summary>

        /// Creates the pagination command.

        /// </summary>

        /// <param name="connection">The connection.</param>

        /// <param name="query">The query.</param>

        /// <returns></returns>

        public override LorreviaCommand CreatePaginationCommand(LorreviaConnection connection, string query)

        {

            // This creates a plain text command bound to the given connection. The connection is
            // neither opened nor disposed here, so it stays with the caller.
            LorreviaCommand cmd = new LorreviaCommand(ConnectionInformation.DBType, query);

            cmd.CommandType = System.Data.CommandType.Text;

            cmd.Connection = connection;

            return cmd;

        }

        /// <summary>
        /// selectFields is enumerated, so it must not be null. Each entry is passed to AddField in
        /// array order.
        /// </summary>
        private string LoadQueryString(string where, string sort, string[] selectFields)
        {
            SqlSelectCommandString cmdString = new SqlSelectCommandString(this.TableName, this.ConnectionInformation.DBType, where, sort);
            foreach (string field in selectFields)
            {
                cmdString.AddField(field);
            }
            return cmdString.ToString();
        }

        /// <summary>

        /// Gets the where expression.

        /// </summary>

        /// <param name="sortPropertyName">Name of the sort property.</param>

        /// <param name="primaryPropertyName">Name of the primary property.</param>

        /// <param name="pagination">The pagination.</param>

        /// <returns></returns>

        private string GetWhereExpression(string sortPropertyName, string primaryPropertyName, Pagination pagination)

        {
            // The provider is chosen by the connection's database type, so value quoting in
            // DelimitValue follows that database.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(this.ConnectionInformation.DBType);
            StringBuilder where = new StringBuilder();

            List<string> sortProperties = new List<string>();

            List<object> sortPropValues = new List<object>();



            // Only the paging steps compare against the current row, so only they fill the
            // parallel lists with [sort field, key] and [SortValue, KeyValue]. Both lists stay
            // empty for Current.
            if (pagination == Pagination.Previous || pagination == Pagination.Next)
            {

                sortProperties.Add(sortPropertyName);

                sortProperties.Add(primaryPropertyName);



                sortPropValues.Add(this.SortValue);

                sortPropValues.Add(this.KeyValue);

            }


            switch (pagination)

            {

                // Current matches the key exactly. With key id and value 7, the result is "id = "
                // followed by 7 as DelimitValue renders it.
                case Pagination.Current:
                    where.Append("{0} = {1}");
                    object propValue = this.KeyValue;

                    return string.Format(where.ToString(), primaryPropertyName, provider.DelimitValue(propValue));
                case Pagination.Next:

                    // Selects rows after the current one. With sort S=s and key K=k, outer index 1
                    // gives "(S=s AND K > k)" and index 0 gives "(S > s)", joined as "(S=s AND K >
                    // k) OR (S > s)". A null or DBNull sort value turns the equality into "S is
                    // NULL" and the comparison into "S is NOT NULL".
                    for (int outerForLoopIndex = sortProperties.Count - 1; outerForLoopIndex >= 0; outerForLoopIndex--)
                    {
                        if (where.Length > 0)
                        {
                            where.Append(" OR ");
                        }

                        where.Append("(");

                        for (int j = 0; j <= outerForLoopIndex; j++)
                        {
                            if (j != 0)
                            {
                                where.Append(" AND ");
                            }

                            string propName = sortProperties[j];

                            if (j == outerForLoopIndex)
                            {
                                if (sortPropValues[j] != null && sortPropValues[j] != System.DBNull.Value)
                                    where.Append(propName + " > " + provider.DelimitValue(sortPropValues[j]));
                                else
                                    where.Append(propName + " is NOT NULL");
                            }

                            else
                            {
                                if (sortPropValues[j] != null && sortPropValues[j] != System.DBNull.Value)
                                    where.Append(propName + "=" + provider.DelimitValue(sortPropValues[j]));
                                else
                                    where.Append(propName + " is NULL");
                            }

                        }

                        where.Append(")");

                    }

                    return where.ToString();


                case Pagination.Previous:

                    // This mirrors Next with "<". Outer index 1 gives "(S=s AND K < k)" and index
                    // 0 gives "(S < s)". A null value becomes "is NULL" in both positions.
                    for (int outerForLoopIndex = sortProperties.Count - 1; outerForLoopIndex >= 0; outerForLoopIndex--)
                    {
                        // Before each group, the uppercase text built so far is tested for both
                        // "IS" and "NULL". When the sort value was null, the first group reads "(S
                        // is NULL AND K < k)", and it is returned on its own.
                        if (where.ToString().ToUpper().Contains("IS") && where.ToString().ToUpper().Contains("NULL"))
                        {
                            return where.ToString();
                        }

                        if (where.Length > 0)
                        {
                                where.Append(" OR ");
                        }

                        where.Append("(");

                        for (int innerForLoopIndex = 0; innerForLoopIndex <= outerForLoopIndex; innerForLoopIndex++)
                        {
                            if (innerForLoopIndex != 0)
                            {
                                where.Append(" AND ");
                            }

                            string propName = sortProperties[innerForLoopIndex];
                            if (innerForLoopIndex == outerForLoopIndex)
                            {
                                if (sortPropValues[innerForLoopIndex] != null && sortPropValues[innerForLoopIndex] != System.DBNull.Value)
                                    where.Append(propName + " < " + provider.DelimitValue(sortPropValues[innerForLoopIndex]));
                                else
                                    where.Append(propName + " is NULL");
                            }

                            else
                            {
                                if (sortPropValues[innerForLoopIndex] != null && sortPropValues[innerForLoopIndex] != System.DBNull.Value)
                                    where.Append(propName + "=" + provider.DelimitValue(sortPropValues[innerForLoopIndex]));
                                else
                                    where.Append(propName + " is NULL");
                            }

                        }
                        where.Append(")");
                    }

                        // When both the sort and key values are present, rows whose sort field is
                        // null are added as well, giving "(S=s AND K < k) OR (S < s) OR S is
                        // NULL". Indexes 0 and 1 exist here because Previous filled both lists.
                        if (sortPropValues[0] != null && sortPropValues[0] != System.DBNull.Value && sortPropValues[1] != null && sortPropValues[1] != System.DBNull.Value)
                        {
                            String lastAcctValue = sortProperties[0];
                            where.Append(" OR "+lastAcctValue+" is NULL");
                        }

                    return where.ToString();
                // Last and any unlisted value get no filter; Last is reached by descending order
                // alone.
                case Pagination.Last:
                default:
                    return string.Empty;

            }

        }



        /// <summary>

        /// Gets the sort expression.

        /// </summary>

        /// <param name="sortPropertyName">Name of the sort property.</param>

        /// <param name="primaryPropertyName">Name of the primary property.</param>

        /// <param name="pagination">The pagination.</param>

        /// <returns></returns>

        private string GetSortExpression(string sortPropertyName, string primaryPropertyName, Pagination pagination)

        {

            List<string> sortProperties = new List<string>();



            StringBuilder sort = new StringBuilder();



            sortProperties.Add(sortPropertyName);

            // The key is appended only when it differs from the sort field, so the ORDER BY never
            // names a column twice, and ties on the sort field are ordered by the key.
            if (!sortProperties.Contains(primaryPropertyName))

            {

                sortProperties.Add(primaryPropertyName);

            }



            switch (pagination)

            {

                // First and Next ascend, for example "S ASC, K ASC". Last and Previous descend, "S
                // DESC, K DESC", so Previous returns the nearest earlier rows first.
                case Pagination.First:



                    foreach (string propertyName in sortProperties)

                    {

                        if (sort.Length > 0)

                        {

                            sort.Append(", ");

                        }




                        sort.Append(propertyName);

                        sort.Append(" ASC");

                    }



                    return sort.ToString();



                case Pagination.Last:



                    foreach (string propertyName in sortProperties)
                    {
                        if (sort.Length > 0)
                        {

                            sort.Append(", ");
                        }

                        sort.Append(propertyName);
                        sort.Append(" DESC");
                    }

                    return sort.ToString();

                case Pagination.Next:
                    foreach (string propertyName in sortProperties)
                    {
                        if (sort.Length > 0)
                        {
                            sort.Append(", ");
                        }
                        sort.Append(propertyName);
                        sort.Append(" ASC");
                    }

                    return sort.ToString();

                case Pagination.Previous:

                    foreach (string propertyName in sortProperties)

                    {

                        if (sort.Length > 0)

                        {

                            sort.Append(", ");

                        }




                        sort.Append(propertyName);

                        sort.Append(" DESC");

                    }

                    return sort.ToString();


                // Any value other than the four paging steps gets an empty ordering.
                default:

                    return "";
            }
        }
    }
}
