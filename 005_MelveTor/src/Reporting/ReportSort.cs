/*
 * Holds settings for an advanced sort. AdvancedSortData keys AdvancedSortTable entries by string,
 * and each entry names a table, a list of column names and how those names are used.
 * SortOrderTypeStrings lists the two order labels.
 */
using System.Collections.Generic;

namespace MelveTor.Reporting
{
    public class AdvancedSortData
    {
        /// <summary>
        /// Created once and exposed without a setter, so callers fill it in place.
        /// </summary>
        private Dictionary<string, AdvancedSortTable> _SortTables = new Dictionary<string, AdvancedSortTable>();

        public Dictionary<string, AdvancedSortTable> SortTables
        {
            get { return _SortTables; }
        }
    }

    public class AdvancedSortTable
    {
        private ColumnNameUsageType _ColumnNamesUsageType;
        public ColumnNameUsageType ColumnNamesUsageType
        {
            get { return _ColumnNamesUsageType; }
            set
            {
                if (_ColumnNamesUsageType == value)
                {
                    return;
                }

                _ColumnNamesUsageType = value;
            }
        }
        private string _TableName = string.Empty;
        public string TableName
        {
            get { return _TableName; }
        }

        private List<string> _ColumnNames = new List<string>();
        public List<string> ColumnNames
        {
            get { return _ColumnNames; }
        }

        public AdvancedSortTable(string tableName)
        {
            _TableName = tableName;
        }

        /// <summary>
        /// Returns the table name so lists and debuggers show the table.
        /// </summary>
        public override string ToString()
        {
            return TableName;
        }

    }

    public static class SortOrderTypeStrings
    {
        /// <summary>
        /// Index 0 is Ascending and index 1 is Descending.
        /// </summary>
        public static readonly string[] Values =
{
    "Ascending",
    "Descending"
};
    }
}
