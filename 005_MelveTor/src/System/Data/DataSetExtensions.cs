/*
 * Extension helpers for DataRow, DataTable and DataSet. They read and write row values while
 * guarding against null, deleted or detached rows, export a table as delimited text, and copy
 * matching columns between rows. They also tag columns and tables through ExtendedProperties,
 * filter with escaped arguments, collect row errors and set primary keys. Serialization and
 * escaping are handed to DataSetSerializer and DataTools.
 */
using System.Collections.Generic;
using System.Text;
using MelveTor.Tools;

namespace System.Data
{
    using System.Data.Common;
    using System.Linq;

    public static class DataRowExtensions
    {
        public static bool InvalidRow(this DataRow row)
        {
            // A row is invalid when it is null or in the Detached or Deleted state; RowIsReadable
            // below gives the opposite answer by way of RowStateIsIn.
            return row == null || row.RowState.In(DataRowState.Detached, DataRowState.Deleted);
        }
        public static T GetValue<T>(this DataRow row, string columnName)
        {
            // An invalid row gives default(T), for example 0 for int or null for string, so a
            // missing row looks the same as a stored default; otherwise the cell is converted with
            // ToType<T>.
            if (row.InvalidRow()) return default(T);
            return row[columnName].ToType<T>();
        }

        public static void SetValue<T>(this DataRow row, string columnName, T value)
        {
            // Only a null row is skipped here; the row state is not checked, and an unknown column
            // name makes the indexer throw.
            if (row == null)
                return;

            row[columnName] = value;
        }
    }

    public static class DataSetExtensions
    {
        public static string ToCSVString(this DataTable table)
        {
            return ToDelimitedString(table, ",");
        }
        public static string ToDelimitedString(this DataTable table, string delimiter = ",")
        {
            var sb = new StringBuilder();

            for (var i = 0; i < table.Columns.Count; i++)
            {
                sb.Append(table.Columns[i].ColumnName);
                // The last column ends the line with \n instead of the delimiter, so columns a and
                // b give "a,b\n".
                sb.Append(i == table.Columns.Count - 1 ? "\n" : delimiter);
            }

            foreach (DataRow row in table.Rows)
                for (var i = 0; i < table.Columns.Count; i++)
                {
                    // DBNull.Value.ToString() is empty, so null cells become empty fields between
                    // delimiters.
                    sb.Append(row[i].ToString());
                    sb.Append(i == table.Columns.Count - 1 ? "\n" : delimiter);
                }

            return sb.ToString();
        }
        public static bool RowStateIsIn(this DataRow row, params DataRowState[] rowStates)
        {
            if (row == null)
                return false;
            // True when the row's state matches any listed state; passing no states gives false.
            return rowStates.Any(o => row.RowState == o);
        }
        public static bool RowIsReadable(this DataRow row)
        {
            if (row == null)
                return false;

            // Null, deleted and detached rows are not readable.
            return !row.RowStateIsIn(DataRowState.Deleted, DataRowState.Detached);
        }

        public static void FillColumnsFrom(this DataRow row, DataRow sourceRow, IEnumerable<string> columnsToSkip = null)
        {
            if (sourceRow == null || row == null) return;
            // A column is copied only if it exists by name in both tables, is neither
            // auto-increment nor read-only, is not named exactly "id" and is not in columnsToSkip.
            // A DBNull source value is copied only when the target column allows nulls; otherwise
            // the target keeps its value.
            foreach (DataColumn column in row.Table.Columns.Cast<DataColumn>()
                                            .Where(o => sourceRow.Table.Columns.Contains(o.ColumnName)
                                                        && !o.AutoIncrement
                                                        && !o.ReadOnly
                                                        && !o.ColumnName.Equals("id")
                                                        && (columnsToSkip == null || !columnsToSkip.Contains(o.ColumnName))))
                if (sourceRow[column.ColumnName] != DBNull.Value ||
                    row.Table.Columns[column.ColumnName].AllowDBNull)
                    row[column.ColumnName] = sourceRow[column.ColumnName];
        }

        public static void ExcludeFromSave(this DataColumn dataColumn)
        {
            // The marker is a flag in ExtendedProperties; the Contains check keeps a second call
            // from adding the same key again.
            if (!dataColumn.ExtendedProperties.Contains("DontSave")) dataColumn.ExtendedProperties.Add("DontSave", true);
        }
        public static void ExcludeFromSave(this DataTable dataTable)
        {
            // Tables get both the DontSave and SkipSave markers, each added only once.
            if (!dataTable.ExtendedProperties.Contains("DontSave")) dataTable.ExtendedProperties.Add("DontSave", true);
            if (!dataTable.ExtendedProperties.Contains("SkipSave")) dataTable.ExtendedProperties.Add("SkipSave", true);
        }

        public static byte[] Serialize(this DataSet dataSet, DataSetSerializationOption serializationOption)
        {
            // A null DataSet gives null rather than a byte array.
            if (dataSet == null)
                return null;
            return DataSetSerializer.Serialize(dataSet, serializationOption);
        }

        /// <summary>
        /// Enables the ability to filter by sql escaped values.  
        /// If you have to escape multiple parameters, you can use DataTools.EscapeSelectClauseValue("ParamName1") and pass it as null.  
        /// For example (DataTools.EscapeSelectClauseValue("firstName"), null)
        /// </summary>
        public static DataRow[] Select(this DataTable dataTable, string filterFormat, params object[] args)
        {
            // Each argument is turned into a string with ToType<String> and escaped by DataTools
            // before String.Format fills the filter, for example ("Name = '{0}'", name).
            var escapedArgs = args.Select(o => DataTools.EscapeSelectClauseValue(o.ToType<String>())).ToArray();
            return dataTable.Select(String.Format(filterFormat, escapedArgs));
        }
        public static Dictionary<DataRow, IEnumerable<string>> GetErrors(this DataSet dataSet)
        {
            // Maps each row with errors, from tables whose HasErrors is set, to the error texts of
            // its columns. A row with only a row-level error maps to an empty sequence, and the
            // texts are computed lazily when read.
            return dataSet.Tables.Cast<DataTable>().Where(o => o.HasErrors)
                    .SelectMany(o => o.GetErrors())
                    .ToDictionary(o => o,
                                  o => o.GetColumnsInError().Select(o.GetColumnError));
        }

        public static void SetPrimaryKey(this DataTable dataTable, params string[] columnNames)
        {
            var primaryKeys = new List<DataColumn>();
            foreach (string column in columnNames)
            {
                // Every name is checked before PrimaryKey is assigned, so an unknown name throws
                // and leaves the existing key unchanged.
                if (!dataTable.Columns.Contains(column))
                    throw new ArgumentOutOfRangeException("columnNames", column, "Column Name: " + column + " does not exist in this table.");
                primaryKeys.Add(dataTable.Columns[column]);
            }
            // The key columns keep the order of columnNames, so several names form a composite
            // key.
            dataTable.PrimaryKey = primaryKeys.ToArray();
        }
    }
}
