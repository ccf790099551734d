using System;
using System.Data;
using System.Linq;
using MelveTor.Tools;

namespace MelveTor.Web.Tools
{
    public sealed class WebModelTools
    {
        /// <summary>
        /// Add a column to a table
        /// </summary>
        /// <param name="table"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        public static void AddColumnToTable(DataTable table, string colName, string value)
        {
            // Only the first row gets the value; other rows stay DBNull. Throws when the table has
            // no rows or already has the column.
            table.Columns.Add(colName);
            table.Rows[0][colName] = value;
        }

        /// <summary>
        /// Add a lookup column
        /// </summary>
        /// <param name="table"></param>
        /// <param name="column"></param>
        /// <param name="values"></param>
        public static void AddLookupToTable(DataTable table, System.Data.DataColumn column, string[] values)
        {
            // for the table header in the dataset
            string newColName = column.ColumnName + "_str";

            // add the lookup value
            table.Columns.Add(newColName, typeof(string));

            // Each "_str" cell holds values[cell value], so every cell must convert to an index
            // inside values.
            foreach (DataRow row in table.Rows)
            {
                int valIndex = row[column].ToType<int>();
                // An out-of-range index throws partway, leaving earlier rows filled.
                row[newColName] = values[valIndex];
            }
        }

        public WebModelTools()
        {
        }

        /// <summary>
        /// Adds a single depth lookup to the given table
        /// </summary>
        public static void AddSingleDepthLookupsToTable(DataTable table, string format, int min, int max, string[] values)
        {
            // Both bounds are inclusive and the number fills {0}; e.g. "item{0}" with 1 and 3
            // checks item1, item2 and item3. Missing columns are skipped.
            for (int i = min; i <= max; i++)
            {
                string fieldName = string.Format(format, i);
                if (table.Columns.Contains(fieldName) == true)
                {
                    AddLookupToTable(table, table.Columns[fieldName], values);
                }
            }
        }
    }
}
