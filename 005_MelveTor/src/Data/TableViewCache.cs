using System;
using System.Collections.Generic;
using System.Data;
using MelveTor.Tools;

namespace MelveTor.Data
{
    /// <summary>
    /// The paging row cache behind the virtual TableView grid. Rows are read a page at a time with
    /// the select template of TableCache.GetSqlSelectRecordsCommandTemplate and kept until they are
    /// invalidated, the sort changes or the record count changes.
    /// </summary>
    public class TableViewCache
    {
        #region Field Declarations
        private const string IsNullStart = "<STARTISNULL>";
        private const string IsNullEnd = "<ENDISNULL>";
        private const string NotNullStart = "<STARTNOTNULL>";
        private const string NotNullEnd = "<ENDNOTNULL>";

        /// <summary>
        /// Pages kept at once; the oldest page is dropped when one more is loaded.
        /// </summary>
        private const int MaximumCachedPages = 10;

        private readonly GetConnectionInformationDelegate _GetConnectionInformation;
        private readonly int _RowsPerPage;
        private readonly bool _UsingNonPagableDatabase;
        private readonly List<CachedTableViewPage> _Pages = new List<CachedTableViewPage>();
        private string _SelectCommandTemplate;
        private bool _SortAscending;
        private int _TotalRecords;
        #endregion

        #region Properties
        private string _SortColumnName;
        public string SortColumnName
        {
            get { return _SortColumnName; }
            set
            {
                if (_SortColumnName == value)
                    return;
                _SortColumnName = value;
            }
        }

        private Type _DataSetType;
        /// <summary>
        /// The typed DataSet that pages are read into (its first table); a plain DataSet when null.
        /// </summary>
        public Type DataSetType
        {
            get { return _DataSetType; }
            set
            {
                if (_DataSetType == value)
                    return;
                _DataSetType = value;
            }
        }
        #endregion

        #region Contructors
        public TableViewCache(GetConnectionInformationDelegate getConnectionInformation, int rowsPerPage, bool usingNonPagableDatabase,
            string selectCommandTemplate, string sortColumnName, bool sortAscending)
        {
            _GetConnectionInformation = getConnectionInformation;
            _RowsPerPage = rowsPerPage;
            _UsingNonPagableDatabase = usingNonPagableDatabase;
            _SelectCommandTemplate = selectCommandTemplate;
            _SortColumnName = sortColumnName;
            _SortAscending = sortAscending;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the count command. A count that differs from the last one drops the cached pages.
        /// </summary>
        public int GetTotalRecordCount(string countCommand)
        {
            int totalRecords = DataTools.ToType<int>(_GetConnectionInformation().ExecuteScalar(countCommand));
            lock (this)
            {
                if (totalRecords != _TotalRecords)
                    _Pages.Clear();
                _TotalRecords = totalRecords;
            }
            return totalRecords;
        }

        public int GetSelectedRecordIndex(string countCommand, int totalRecords)
        {
            return GetSelectedRecordIndex(countCommand, totalRecords, true);
        }

        /// <summary>
        /// Turns the result of a position count (rows sorted at or before the record, see
        /// TableCache.GetDefaultPositionCommand) into the record's row index in the grid's sort order.
        /// </summary>
        /// <param name="countIncludesRecord">The count holds the record itself (a position command with
        /// a key), so the record's ascending index is one less than the count.</param>
        public int GetSelectedRecordIndex(string countCommand, int totalRecords, bool countIncludesRecord)
        {
            int count = DataTools.ToType<int>(_GetConnectionInformation().ExecuteScalar(countCommand));
            return ToRecordIndex(count, totalRecords, _SortAscending, countIncludesRecord);
        }

        /// <summary>
        /// The count is an ascending position; a descending grid shows the rows the other way round.
        /// The index stays within the records.
        /// </summary>
        public static int ToRecordIndex(int count, int totalRecords, bool sortAscending, bool countIncludesRecord)
        {
            int index = sortAscending ? count - (countIncludesRecord ? 1 : 0) : totalRecords - count;
            return Math.Max(0, Math.Min(index, totalRecords - 1));
        }

        /// <summary>
        /// Drops the cached pages and reads the first two.
        /// </summary>
        public void LoadFirstPagesOfData(int totalRecords)
        {
            lock (this)
            {
                _TotalRecords = totalRecords;
                _Pages.Clear();
                for (int rowIndex = 0; rowIndex < totalRecords && rowIndex < 2 * PageSize(); rowIndex += PageSize())
                    LoadPage(rowIndex);
            }
        }

        /// <summary>
        /// Takes a new select template and sort, drops the cached pages and reads the page that
        /// holds the selected record.
        /// </summary>
        public void SetSelectCommandTemplateString(string selectCommandTemplate, int selectedRecordIndex, int totalRecords, string sortColumnName, bool sortAscending)
        {
            lock (this)
            {
                _SelectCommandTemplate = selectCommandTemplate;
                _SortColumnName = sortColumnName;
                _SortAscending = sortAscending;
                _TotalRecords = totalRecords;
                _Pages.Clear();
                if (selectedRecordIndex >= 0 && selectedRecordIndex < totalRecords)
                    LoadPage(selectedRecordIndex);
            }
        }

        /// <summary>
        /// A new sort column: the cached pages no longer fit it.
        /// </summary>
        public void SetNewColumnInformation(string sortColumnName, bool sortAscending)
        {
            lock (this)
            {
                _SortColumnName = sortColumnName;
                _SortAscending = sortAscending;
                _Pages.Clear();
            }
        }

        /// <summary>
        /// The row at the index, read with its page when that is not cached; null outside the records.
        /// </summary>
        public DataRow RetrieveDataRow(int rowIndex, int totalRecords)
        {
            if (rowIndex < 0 || rowIndex >= totalRecords)
                return null;

            lock (this)
            {
                _TotalRecords = totalRecords;
                int pageIndex = FindPage(rowIndex);
                if (pageIndex < 0 && !LoadPage(rowIndex))
                    return null;

                CachedTableViewPage page = _Pages[pageIndex < 0 ? _Pages.Count - 1 : pageIndex];
                DataTable table = page.DataSet.Tables[0];
                int offset = rowIndex - page.LowestIndex;
                return offset < table.Rows.Count ? table.Rows[offset] : null;
            }
        }

        public object RetrieveElement(int rowIndex, int totalRecords, string columnName)
        {
            DataRow row = RetrieveDataRow(rowIndex, totalRecords);
            return row != null && row.Table.Columns.Contains(columnName) ? row[columnName] : null;
        }

        public bool RecordExistsInCache(string keyField, object keyValue)
        {
            lock (this)
            {
                int rowIndex;
                return FindCachedRow(keyField, keyValue, out rowIndex) != null;
            }
        }

        /// <summary>
        /// Writes the saved field values into the cached row of the record. When the record now sorts
        /// at another position the cached pages are dropped instead, so they are read again.
        /// </summary>
        public void UpdateCacheWithData(int totalRecords, string countCommand, string sortField, string keyField, Dictionary<string, object> fieldValueUpdates)
        {
            lock (this)
            {
                int rowIndex;
                DataRow row = FindCachedRow(keyField, fieldValueUpdates[keyField], out rowIndex);
                if (row == null)
                    return;

                if (GetSelectedRecordIndex(countCommand, totalRecords) != rowIndex)
                {
                    _Pages.Clear();
                    return;
                }

                foreach (KeyValuePair<string, object> update in fieldValueUpdates)
                {
                    if (row.Table.Columns.Contains(update.Key) && !row.Table.Columns[update.Key].ReadOnly)
                        row[update.Key] = update.Value ?? DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Drops the cached pages that hold rows from startIndex to endIndex (endIndex itself too
        /// when inclusive).
        /// </summary>
        public void Invalidate(int startIndex, int endIndex, bool inclusive)
        {
            lock (this)
            {
                _Pages.RemoveAll(page => page.HighestIndex >= startIndex && (inclusive ? page.LowestIndex <= endIndex : page.LowestIndex < endIndex));
            }
        }

        /// <summary>
        /// Fills the select template for the page that starts at lowestIndex: {0} is the 1-based
        /// position of the page's first row, {1} and {3} the sort direction, {2} the page size. With
        /// anchorSortValueIsNull null only the part that finds the first row's key and sort value is
        /// given; otherwise the page query for a null or a set sort value of that row follows it.
        /// </summary>
        public static string GetPageCommand(string selectCommandTemplate, int lowestIndex, int rowsPerPage, bool sortAscending, bool? anchorSortValueIsNull)
        {
            string command = selectCommandTemplate;
            int isNullStart = selectCommandTemplate.IndexOf(IsNullStart, StringComparison.Ordinal);
            if (isNullStart >= 0)
            {
                command = selectCommandTemplate.Substring(0, isNullStart);
                if (anchorSortValueIsNull == true)
                    command += Between(selectCommandTemplate, IsNullStart, IsNullEnd);
                else if (anchorSortValueIsNull == false)
                    command += Between(selectCommandTemplate, NotNullStart, NotNullEnd);
            }

            string direction = sortAscending ? "ASC" : "DESC";
            return string.Format(command, lowestIndex + 1, direction, rowsPerPage, direction);
        }

        private static string Between(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal) + start.Length;
            return text.Substring(from, text.IndexOf(end, from, StringComparison.Ordinal) - from);
        }

        /// <summary>
        /// A database that cannot be paged is read as one page holding every record.
        /// </summary>
        private int PageSize()
        {
            return _UsingNonPagableDatabase ? Math.Max(1, _TotalRecords) : _RowsPerPage;
        }

        private int FindPage(int rowIndex)
        {
            return _Pages.FindIndex(page => page.LowestIndex <= rowIndex && rowIndex <= page.HighestIndex);
        }

        private DataRow FindCachedRow(string keyField, object keyValue, out int rowIndex)
        {
            foreach (CachedTableViewPage page in _Pages)
            {
                DataTable table = page.DataSet.Tables[0];
                if (!table.Columns.Contains(keyField))
                    continue;

                for (int offset = 0; offset < table.Rows.Count; offset++)
                {
                    if (DataTools.AreEqual(table.Rows[offset][keyField], keyValue))
                    {
                        rowIndex = page.LowestIndex + offset;
                        return table.Rows[offset];
                    }
                }
            }
            rowIndex = -1;
            return null;
        }

        /// <summary>
        /// Reads the page that holds the row and adds it last; false when there is no template.
        /// The first row's sort value decides which of the template's two page queries runs.
        /// </summary>
        private bool LoadPage(int rowIndex)
        {
            if (string.IsNullOrEmpty(_SelectCommandTemplate))
                return false;

            int rowsPerPage = PageSize();
            int lowestIndex = CachedTableViewPage.MapToLowerBoundary(rowIndex, rowsPerPage);
            DatabaseConnectionInformation dbInfo = _GetConnectionInformation();

            bool? anchorSortValueIsNull = null;
            if (_SelectCommandTemplate.Contains(IsNullStart))
            {
                DataTable anchor = dbInfo.GetDataTable(GetPageCommand(_SelectCommandTemplate, lowestIndex, rowsPerPage, _SortAscending, null));
                anchorSortValueIsNull = anchor.Rows.Count == 0 || anchor.Rows[0]["first_sort_value"] == DBNull.Value;
            }

            DataSet result = dbInfo.GetDataSet(GetPageCommand(_SelectCommandTemplate, lowestIndex, rowsPerPage, _SortAscending, anchorSortValueIsNull));
            DataTable rows = result.Tables[result.Tables.Count - 1];
            DataSet pageData;
            if (_DataSetType != null)
            {
                pageData = (DataSet)Activator.CreateInstance(_DataSetType);
                pageData.Tables[0].Load(rows.CreateDataReader());
            }
            else
            {
                result.Tables.Remove(rows);
                pageData = new DataSet();
                pageData.Tables.Add(rows);
            }

            if (_Pages.Count >= MaximumCachedPages)
            {
                int oldest = 0;
                for (int i = 1; i < _Pages.Count; i++)
                {
                    if (_Pages[i].DateTimeStamp < _Pages[oldest].DateTimeStamp)
                        oldest = i;
                }
                _Pages.RemoveAt(oldest);
            }
            _Pages.Add(new CachedTableViewPage(pageData, lowestIndex, rowsPerPage));
            return true;
        }
        #endregion
    }
}
