using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelveTor.Data.SqlClient;
using System.Data;

namespace MelveTor.Tools
{
    /// <summary>
    /// Provides tools used while creating a report.
    /// </summary>
    public static class ReportTools
    {   
        /// <summary>
        /// Builds a dictionary of each grouped column in a particular table.
        /// </summary>
        /// <param name="table">The table to evaluate.</param>
        /// <param name="excludedFields">Any fields to exclude from the collection.</param>
        /// <param name="provider">The <see cref="LorreviaProvider"/> to assit us in the database manipulation.</param>
        /// <returns>A dictionary of the joined columns.</returns>
        public static Dictionary<string, StringBuilder> GetAliasedColumnCollection(DataTable table, Dictionary<string, List<string>> excludedFields, LorreviaProvider provider)
        {
            Dictionary<string, StringBuilder> joinedColumnCollection = new Dictionary<string, StringBuilder>();

            foreach (DataColumn column in table.Columns)
            {
                // Only names with exactly one underscore, like "c_Name", are grouped. Names with
                // zero or several underscores are skipped silently.
                string[] splittedName = column.ColumnName.Split('_');

                if (splittedName.Length == 2)
                {
                    string aliasName = splittedName[0];
                    string columnName = splittedName[1];

                    // Exclusion is per alias and column pair. A null map means nothing is
                    // excluded.
                    if (excludedFields != null)
                        if (excludedFields.ContainsKey(aliasName))
                            if (excludedFields[aliasName].Contains(columnName))
                                continue;

                    StringBuilder group = null;

                    if (joinedColumnCollection.ContainsKey(aliasName))
                        group = joinedColumnCollection[aliasName];
                    else
                    {
                        group = new StringBuilder();

                        joinedColumnCollection.Add(aliasName, group);
                    }

                    // Builds a comma-separated select list per alias. The first column gets no
                    // leading separator.
                    if (group.Length > 0)
                        group.Append(", ");

                    // Aliases each column back to its original "alias_column" name so result
                    // columns keep the names they arrived with.
                    group.Append(provider.Alias(aliasName, columnName, aliasName + "_" + columnName));
                }
            }

            return joinedColumnCollection;
        }
    }
}
