/*
 * Drives the record grid's selection, marking, blocking and type-to-find filtering, and loads its
 * first pages on a background worker. Rows come either from a SQL-backed cache
 * (tableViewDataCache, used when TableViewInit.DataSet is null) or from an in-memory DataSet, and
 * most methods branch on that. The worker computes a total record count and a start index and
 * hands them back as an object array. The completion handler then sets the grid's row count, jumps
 * to the start index, and only after that attaches the cell-value and row-paint handlers.
 * Filtering converts typed text to the sort column's type and uses a count query's result as the
 * row index to select.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using System.Security;
using System.Collections;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.TableViewInformation;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using LanbeLia.Dialog.Internal;
using LanbeLia.Dialog;
using LanbeLia.Interfaces;

#endregion

namespace LanbeLia.Controls.Common
{
	/// <summary>
    /// Handles the display and interaction of data utilizing a datagridview control
	/// </summary>
	public partial class TableView : BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl
	{
        #region Methods

		#region GUI

        /// <summary>
        /// This will set the visibility for the 
        /// toggle mark label which can only be seen
        /// if the row was marked.
        /// </summary>
        private void ToggleMarkLabel()
        {
            // Applies only to SQL-backed views that allow marking and are visible; with a DataSet
            // the label is left as it is.
            if (this.TableViewInit.AllowMarking && this.Visible &&
                this.TableViewInit.DataSet == null)
            {
                // The label reflects a single row; with zero or several selected rows it keeps its
                // current state.
                if (dataGridViewRecords.SelectedRows.Count != 1)
                {
                    return;
                }
                // The cache maps the selected grid index to its DataRow, given the current row
                // count; a null row leaves the label unchanged.
                DataRow row = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count);
                
                if (row != null)
                {
                    // A row counts as marked only if the marked column exists, holds a non-null,
                    // non-DBNull value, and IsRowMarked agrees; otherwise the label is hidden.
                    // Visible is written only when it actually changes.
                    if (row.Table.Columns.Contains(
                        tableViewInformationObject.MarkedFieldName) &&
                        row[tableViewInformationObject.MarkedFieldName]
                        != null &&
                        (row[tableViewInformationObject.MarkedFieldName]
                        != System.DBNull.Value) &&
                        IsRowMarked(row))
                    {
                        if (!labelMarked.Visible)
                        {
                            labelMarked.Visible = true;
                        }
                    }
                    else
                    {
                        if (labelMarked.Visible)
                        {
                            labelMarked.Visible = false;
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Maintains blocking of rows while the user holds the Shift key down and marking of rows while the user holds the Control key down.
        /// The filter string is cleared when the selection changes outside of a key press.
        /// </summary>
        private void dataGridViewRecords_SelectionChanged(object sender, EventArgs e)
        {
            // The mark label is refreshed before the visibility guard below, so it runs even for a
            // hidden control; ToggleMarkLabel checks Visible itself.
            ToggleMarkLabel();

            if (!Visible || Parent == null)//This is a workaround for multiple selection bug
                return;

            // Modifier state is read at event time, which is how shift-click and control-click are
            // told apart from plain navigation.
            bool isShiftKeyDown = (ModifierKeys & Keys.Shift) == Keys.Shift;
            bool isControlKeyDown = (ModifierKeys & Keys.Control) == Keys.Control;

            SaveCurrentRecordInformation();

            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
            
            // Shift-click with blocking allowed builds or adjusts the block. It needs a previous
            // selection (prevSelectedRow != -1) and HandlingMouseDown, so shift with arrow keys
            // does not build a block here.
            if (isShiftKeyDown && this.TableViewInit.AllowBlocking && dataGridViewRecords.HandlingMouseDown && prevSelectedRow != -1 && dataGridViewRecords.SelectedRows.Count > 0)
            {
                // find block start and block end
                int startBlock = -1;
                int blockEnd = -1;
                int curSelectedRowIndex = dataGridViewRecords.SelectedRows[0].Index;

                // Orders the range so startBlock <= blockEnd whichever way the user clicked; for
                // example, previous row 8 and current row 3 give 3..8.
                if (curSelectedRowIndex < prevSelectedRow)
                {
                    startBlock = curSelectedRowIndex;
                    blockEnd = prevSelectedRow;
                }
                else
                {
                    startBlock = prevSelectedRow;
                    blockEnd = curSelectedRowIndex;
                }

                // With no existing block, the new range replaces it outright.
                if (Block.IsClear || startBlockRow == -1 || endBlockRow == -1)
                {
                    SetBlockStart(startBlock);
                    SetBlockEnd(blockEnd);
                }
                else
                {
                    // If the previous row lies inside the block, only one edge moves. A click
                    // above the start moves the start; any other click past the start moves the
                    // end. For example, with block 5..10 and previous row 7, clicking 2 gives
                    // 2..10, clicking 14 gives 5..14, and clicking 8 gives 5..8.
                    if (curSelectedRowIndex < startBlockRow && prevSelectedRow <= endBlockRow && prevSelectedRow >= startBlockRow)
                    {
                        SetBlockStart(curSelectedRowIndex);
                    }
                    else if (curSelectedRowIndex > startBlockRow && prevSelectedRow <= endBlockRow && prevSelectedRow >= startBlockRow)
                    {
                        SetBlockEnd(curSelectedRowIndex);
                    }
                    else
                    {
                        // A previous row outside the block starts a fresh block from the ordered
                        // range.
                        SetBlockStart(startBlock);
                        SetBlockEnd(blockEnd);
                    }
                }

                UpdateBlockToolbarItems();
            }
            else if (isControlKeyDown && this.TableViewInit.AllowMarking && dataGridViewRecords.HandlingMouseDown && dataGridViewRecords.SelectedRows.Count > 0)
            {
                // Control-click with marking allowed passes the clicked row index to
                // SpawnMarkingThread.
                SpawnMarkingThread(dataGridViewRecords.SelectedRows[0].Index);
            }
            
            if (dataGridViewRecords.SelectedRows.Count > 0)
            {
                // prevSelectedRow is the anchor for the next shift-click. It is updated only after
                // the block logic, so that logic compares against the old selection.
                prevSelectedRow = dataGridViewRecords.SelectedRows[0].Index;
            }
			
            if (allowFiltering == false)
                return;

            if (dataGridViewRecords.SelectedRows.Count != 1)
                return;

            // A selection change caused neither by filter key handling (processingKeyPress) nor by
            // a mouse press clears the filter string, so the next typed characters start a new
            // search.
            if (processingKeyPress == false && dataGridViewRecords.HandlingMouseDown == false)
            {
                ClearFilterString();
            }
		}
		#endregion

		#region Data

        /// <summary>
        /// Walks every grid row through the cache and returns those whose key is checked in
        /// selectionDict. A row with no entry yet counts as selected and is recorded as true, so
        /// rows default to checked. Rows for which the cache returns null are skipped, and the cost
        /// grows with the total row count.
        /// </summary>
        public System.Collections.Generic.List<DataRow> GetSelectedDataRows()
        {
			int numberOfRecords = dataGridViewRecords.Rows.Count;
			List<DataRow> selectedRows = new List<DataRow>();
			
			for (int i = 0; i < numberOfRecords; ++i)
			{
				DataRow row = tableViewDataCache.RetrieveDataRow(i, numberOfRecords);
				if (row != null)
				{
					// The value of the UniqueKeyName column is the dictionary key, so rows sharing
					// a key value share one check state.
					if (selectionDict.ContainsKey(row[this.TableViewInformation.UniqueKeyName]))
					{
						if (selectionDict[row[this.TableViewInformation.UniqueKeyName]])
						{
							selectedRows.Add(row);
						}
					}
					else
					{
						selectedRows.Add(row);
						selectionDict[row[this.TableViewInformation.UniqueKeyName]] = true;
					}
				}
			}
			
			return selectedRows;
        }

        /// <summary>
        /// Sets every retrievable row's key to true in selectionDict and raises CheckStateChanged
        /// once per row. It then queues RequestRowRepaint(-1, -1) through BeginInvoke, so the
        /// repaint runs after this call returns on the UI thread.
        /// </summary>
        public void SelectAllDataRows()
        {
            dataGridViewRecords.SuspendLayout();

            int numberOfRecords = dataGridViewRecords.Rows.Count;
            
            for (int i = 0; i < numberOfRecords; ++i)
            {
				DataRow data = tableViewDataCache.RetrieveDataRow(i, numberOfRecords);
				if (data != null)
				{
                	// Adding and then assigning leaves the entry true whether or not it already
                	// existed.
                	if (!selectionDict.ContainsKey(data[this.TableViewInformation.UniqueKeyName]))
                    {
                        selectionDict.Add(data[this.TableViewInformation.UniqueKeyName], true);                    
                    }
                    selectionDict[data[this.TableViewInformation.UniqueKeyName]] = true;
                    if (CheckStateChanged != null)
                    {
                        CheckStateChanged(data, true);
                    }
				}
            }

            dataGridViewRecords.ResumeLayout();
            this.BeginInvoke(new InvalidateRowCellForRepaint(RequestRowRepaint), -1, -1);
        }

        /// <summary>
        /// Mirror of SelectAllDataRows: records false for every retrievable row, raises
        /// CheckStateChanged with false, and queues the same repaint.
        /// </summary>
        public void DeselectAllDataRows()
        {
            dataGridViewRecords.SuspendLayout();

            int numberOfRecords = dataGridViewRecords.Rows.Count;

            for (int i = 0; i < numberOfRecords; ++i)
            {
				DataRow data = tableViewDataCache.RetrieveDataRow(i, numberOfRecords);
				if (data != null)
				{
                	if (!selectionDict.ContainsKey(data[this.TableViewInformation.UniqueKeyName]))
                    {
                        selectionDict.Add(data[this.TableViewInformation.UniqueKeyName], false);
                    }
                    selectionDict[data[this.TableViewInformation.UniqueKeyName]] = false;
                    if (CheckStateChanged != null)
                    {
                        CheckStateChanged(data, false);
                    }
				}
                // Invalidates the grid's currently selected row on each pass of the loop, whether
                // or not the cache returned a row.
                dataGridViewRecords.InvalidateRow(dataGridViewRecords.SelectedGridRowIndex);
            }

            dataGridViewRecords.ResumeLayout();
            this.BeginInvoke(new InvalidateRowCellForRepaint(RequestRowRepaint), -1, -1);
        }
		#endregion

        #region Filtering

        /// <summary>
        /// Clears the filter string.
        /// </summary>
        public void ClearFilterString()
        {
            // Only a real change resets the string and refreshes the filter controls, so clearing
            // an empty filter does no UI work.
            if (FilterString != String.Empty)
            {
                FilterString = String.Empty;
                UpdateFilterControls();
            }
        }

        /// <summary>
        /// Sets the focus and select for the data grid
        /// </summary>
        public void FocusDataGrid()
        {
            dataGridViewRecords.Select();
            dataGridViewRecords.Focus();
        }

        /// <summary>
        /// Selects the row that matches the given filter string
        /// </summary>
        /// <param name="filterString">The string to filter by</param>
        public void UpdateSelectedRowFromFilterString(string filterString)
        {
            // processingKeyPress stays true for the whole update;
            // dataGridViewRecords_SelectionChanged checks it before clearing the filter string.
            processingKeyPress = true;

            FilterString = filterString;
            UpdateSelectedRowFromFilterString();

            processingKeyPress = false;
        }

        /// <summary>
        /// Updates the selected row from the current filter string
        /// </summary>
        public void UpdateSelectedRowFromFilterString()
        {
            if (allowFiltering == false)
                return;

            // Index-based sort columns refuse typed filters unless AlwaysAllowFilterString is set.
            // In that case the string is discarded and the selection and filter controls are left
            // untouched.
            if (SortColumnName != String.Empty && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(SortColumnName) &&
                tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].IsIndexBasedField &&
                tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlwaysAllowFilterString == false)
            {//Cannot filter by those kind of fields
                FilterString = String.Empty;
                return;
            }

            // goToRowIndex defaults to 0, so an empty filter, or one that yields no value, moves
            // the selection to the first row. prevSelectedIndex is used later to skip a move to
            // the row already selected.
            int goToRowIndex = 0;
            int prevSelectedIndex = 0;
            if (dataGridViewRecords.SelectedRows.Count == 1)
            {
                prevSelectedIndex = dataGridViewRecords.SelectedRows[0].Index;
            }

            if (FilterString.Length > 0)
            {
                object filterValue = null;
                if (String.IsNullOrEmpty(FilterString) == false)
                {
                    Type customType = typeof(string);
                    string sortField = String.Empty;

                    // The value type comes from the cache's sort column, or from its alternate
                    // sort column when UseAlternateSortColumn is set. Without a cache, the first
                    // visible grid column's name is used (column 0 if none is visible) and the
                    // type stays string.
                    if (tableViewDataCache != null)
                    {
                        sortField = tableViewDataCache.SortColumnName;
                        // IndexColumns is indexed directly here, so the cache's sort column must
                        // be an index column.
                        if (tableViewInformationObject.TableInformation.IndexColumns[tableViewDataCache.SortColumnName].UseAlternateSortColumn)
                        {
                            sortField = tableViewInformationObject.TableInformation.IndexColumns[tableViewDataCache.SortColumnName].AlternateSortColumnName;
                        }

                        if (tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(sortField))
                        {
                            customType = tableViewInformationObject.TableInformation.IndexColumns[sortField].DataType;
                        }
                    }
                    else if (Grid != null && Grid.Columns.Count > 0)
                    {
                        DataGridViewColumn firstNonHiddenColumn = Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                        if (firstNonHiddenColumn == null)
                        {
                            firstNonHiddenColumn = Grid.Columns[0];
                        }
                        sortField = firstNonHiddenColumn.Name;
                    }

                    string cleanedFilterStr = FilterString;

                    if (tableViewInformationObject != null)
                    {
                        // ParseRowFilterString may rewrite the text into cleanedFilterStr; with no
                        // information object the raw string is used.
                        tableViewInformationObject.ParseRowFilterString(sortField, FilterString, ref cleanedFilterStr);
                    }

                    string finalParsedValue = String.Empty;
                    // For numeric and bool types the text is reduced to digits. Each '-' flips the
                    // sign, the last '.' records how many digits came before it, and every other
                    // character is dropped. For example, '-1,2.5' gives digits '125', negative,
                    // with the point after 2 digits.
                    if (customType == typeof(System.Int32) || customType == typeof(System.Int16) ||
                        customType == typeof(System.Int64) || customType == typeof(System.Byte) ||
                        customType == typeof(System.Double) || customType == typeof(System.Decimal) ||
                        customType == typeof(bool) || customType == typeof(System.UInt16) ||
                        customType == typeof(System.UInt32) || customType == typeof(System.UInt64))
                    {

                        bool foundNegative = false;
                        int decimalLocation = -1;
                        int numParsedDigits = 0;

                        for (int i = 0; i < cleanedFilterStr.Length; ++i)
                        {
                            if (cleanedFilterStr[i] >= '0' && cleanedFilterStr[i] <= '9')
                            {
                                finalParsedValue += cleanedFilterStr[i].ToString();
                                ++numParsedDigits;
                            }
                            else if (cleanedFilterStr[i] == '-')
                            {
                                foundNegative = !foundNegative;
                            }
                            else if (cleanedFilterStr[i] == '.')
                            {
                                decimalLocation = numParsedDigits;
                            }
                        }

                        if (decimalLocation >= 0)
                        {
                            // The point is put back only for floating types. For example, '12.5'
                            // becomes 12.5 for Double but 125 for Int32.
                            if (customType == typeof(System.Double) || customType == typeof(System.Decimal) || customType == typeof(System.Single))
                            {
                                finalParsedValue = finalParsedValue.Insert(decimalLocation, ".");

                                // A leading point gets a zero in front ('.5' becomes '0.5'), and a
                                // trailing point gets one after it ('3.' becomes '3.0').
                                if (decimalLocation == 0)
                                {
                                    finalParsedValue = "0" + finalParsedValue;
                                }

                                if (decimalLocation == finalParsedValue.Length - 1)
                                {
                                    finalParsedValue += "0";
                                }
                            }
                        }

                        // Unsigned types ignore the sign, so '-7' searches an unsigned column for
                        // 7; an odd number of '-' characters makes the value negative.
                        if (foundNegative && customType != typeof(System.UInt16) && customType != typeof(System.UInt32) && customType != typeof(System.UInt64))
                        {
                            finalParsedValue = "-" + finalParsedValue;
                        }

                        cleanedFilterStr = finalParsedValue;
                    }

                    // An empty result, such as text with no digits for a numeric column, leaves
                    // filterValue null, so the selection goes to row 0.
                    if (String.IsNullOrEmpty(cleanedFilterStr) == false)
                    {
                        filterValue = DataTools.ToType(cleanedFilterStr, customType);
                    }
                }

                if (filterValue != null)
                {
                    // SQL mode: the cache runs the count command built from the sort column, value
                    // and filterMask, passing the total shown in labelRecordCount with commas
                    // removed ('1,234' gives 1234). An empty label leaves the index at 0.
                    if (this.TableViewInit.DataSet == null)
                    {
                        string countCommand = tableViewInformationObject.GetRowIndexWithFilterString(tableViewDataCache.SortColumnName, filterValue, filterMask);
                        if (String.IsNullOrEmpty(labelRecordCount.Text) == false)
                        {
                            goToRowIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, Convert.ToInt32(labelRecordCount.Text.Replace(",", "")), false);
                        }
                    }
                    else
                    {
                        // DataSet mode reuses the SQL text. Only what follows the first 'WHERE' is
                        // kept, and qualifiers such as [T].[Col] are reduced to [Col], so the text
                        // can serve as a DataTable.Compute filter. The count of matching rows
                        // becomes the index; an evaluation error, or a command with no WHERE,
                        // gives 0.
                        string countCommand = tableViewInformationObject.GetRowIndexWithFilterString(SortColumnName, filterValue, filterMask);

                        int whereClauseIndex = countCommand.IndexOf("WHERE");
                        if (whereClauseIndex >= 0)
                        {
                            whereClauseIndex += "WHERE".Length;
                            countCommand = countCommand.Substring(whereClauseIndex);
                            countCommand = Regex.Replace(countCommand, @"\[[a-zA-Z_]*\]\.\[", "[");

                            object countResult = null;
                            try
                            {
                                countResult = this.TableViewInit.DataSet.Tables[TableName].Compute("COUNT(" + this.TableViewInit.DataSet.Tables[TableName].Columns[0].ColumnName + ")", countCommand);
                            }
                            catch (Exception) { countResult = null; }

                            if (countResult != null)
                            {
                                goToRowIndex = DataTools.ToType<int>(countResult);
                            }
                            else
                            {
                                goToRowIndex = 0;
                            }
                        }
                        else
                        {
                            goToRowIndex = 0;
                        }
                    }
                }
            }

			// The handler is detached while the selection moves, so the jump does not clear the
			// filter string, touch the block, or notify SelectionChanged subscribers. It is
			// reattached at the end.
			dataGridViewRecords.SelectionChanged -= new EventHandler(dataGridViewRecords_SelectionChanged);
			UpdateFilterControls();
			// A count equal to Rows.Count selects the last row; a larger count, or the row already
			// selected, causes no move. For example, with 50 rows a count of 50 goes to row 49.
			if (dataGridViewRecords.SelectedRows.Count != 1 || dataGridViewRecords.SelectedRows[0].Index != goToRowIndex)
            {
                if (goToRowIndex <= dataGridViewRecords.Rows.Count && goToRowIndex != prevSelectedIndex)
                {
                    if (goToRowIndex < dataGridViewRecords.Rows.Count)
                    {
                        GotoRowIndex(goToRowIndex);
                    }
                    else
                    {
                        GotoRowIndex(goToRowIndex - 1);
                    }
                }
            }

            // Called explicitly because the detached SelectionChanged handler, which normally
            // calls it, did not run for this move.
            SaveCurrentRecordInformation();

            dataGridViewRecords.SelectionChanged += new EventHandler(dataGridViewRecords_SelectionChanged);
		}
		
		/// <summary>
		/// Enables or disables table view filtering
		/// </summary>
		/// <param name="enabled">The state to set the ability to filter</param>
		public void EnableTableViewFiltering(bool enabled)
		{
			// Enabling filtering recomputes the filter masks for the first displayed column.
			// Disabling it leaves the masks alone; the filter methods simply return early.
			allowFiltering = enabled;
            if (enabled)
            {
                UpdateColumnFilterMasks(this.TableViewInit.FirstDisplayedColumnName);
            }
		}

        #endregion

        #region Loading

        /// <summary>
        /// Finds the grid index of the record identified by keyValue in the SQL-backed view. If no
        /// sort value is given and the key and sort columns differ, a single query first fetches
        /// the record's sort value by key. The cache then runs a position count built from sort
        /// field, sort value and key. When a sort value is known, the count is reduced by one, not
        /// below 0, and returned through selectedIndex.
        /// </summary>
        private void GetSelectedIndex(int totalRecords, ref int selectedIndex, object keyValue, string sortField, object sortValue, string keyField)
        {
            if (sortValue == null && !String.IsNullOrEmpty(keyField) && keyField != sortField && !String.IsNullOrEmpty(sortField))
            {
                // The provider supplies database-specific delimiting of the column, table and key
                // value for this single-row query.
                LorreviaProvider provider = LorreviaProviderFactory.GetProvider(this.tableViewInformationObject.ConnectionInformation.DBType);

                string sql = "SELECT " + this.tableViewInformationObject.TableInformation.GetSortColumnAliasedString(provider, sortField) + " FROM " + tableViewInformationObject.GetFromClause(provider) +
                    " WHERE " + provider.DelimitColumn(TableName, keyField) + " = " + provider.DelimitValue(keyValue);

                DataRow cachedRow = null;

                using (LorreviaConnection connection = new LorreviaConnection(this.tableViewInformationObject.ConnectionInformation))
                {
                    connection.Open();

                    // Views and their base tables get DataTools.SetIndexedViewSettings applied to
                    // the connection before the query runs.
                    if (this.tableViewInformationObject.TableInformation.IsSqlView || this.tableViewInformationObject.TableInformation.IsSqlViewBaseTable)
                    {
                        DataTools.SetIndexedViewSettings(connection);
                    }

                    cachedRow = DataTools.GetDataRow(connection, sql);
                }

                if(cachedRow != null)
                {
                    // sortField is replaced by the alternate column name here, and that name is
                    // what the count command below receives.
                    if (this.tableViewInformationObject.TableInformation.IndexColumns[sortField].UseAlternateSortColumn)
                    {
                        sortField = this.tableViewInformationObject.TableInformation.IndexColumns[sortField].AlternateSortColumnName;
                    }

                    sortValue = cachedRow[sortField];
                }
            }

            string countCommand = tableViewInformationObject.GetSqlCountCommandForRecordPosition(sortField, sortValue, keyValue);
            selectedIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, totalRecords, false);

            // If sortValue is still null (lookup skipped or no row found), no adjustment is made.
            // For example, a count of 12 gives index 11, and a count of 0 stays 0.
            if (sortValue != null)
                selectedIndex = Math.Max(0, selectedIndex - 1);
        }

        /// <summary>
        /// Runs on the UI thread after loadFirstPages_DoWork. A disposed control, an error or a
        /// cancellation ends it before loadedData is set, so the grid never gets its value
        /// handlers.
        /// </summary>
        private void loadFirstPages_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (Disposing || IsDisposed)
			{
				return;
			}

			if (e.Error != null || e.Cancelled)
			{
				return;
			}

            // data has successfully loaded
            loadedData = true;
			
			// Result is the two-element array built in DoWork: total record count, then start
			// index. A value of -1 or an out-of-range index means no jump.
			object[] results = (object[])e.Result;
            int numberOfRecords = (int)results[0];
            int selectedIndex = (int)results[1];

            // The count sets how many rows the grid shows; their values arrive later through
            // CellValueNeeded.
            SetVirtualRowCount(numberOfRecords);
            SetActiveIndexLabel();

			if (selectedIndex >= 0 && selectedIndex < numberOfRecords)
			{
				GotoRowIndex(selectedIndex);
			}

			if (this.TableViewInit.ShowProgressBarOnInitialLoad)
			{
				EnableProgressBar(false);
				dataGridViewRecords.Visible = true;

				dataGridViewRecords.Focus();
				dataGridViewRecords.Select();
			}

			// Cell values and row painting are hooked only now that the count and cache are ready,
			// so no rows are requested before loading finishes.
			dataGridViewRecords.CellValueNeeded += new DataGridViewCellValueEventHandler(dataGridViewRecords_CellValueNeeded);
			dataGridViewRecords.RowPrePaint += new DataGridViewRowPrePaintEventHandler(dataGridViewRecords_RowPrePaint);

            UpdateColumnFilterMasks(SortColumnName);

			// Application.DoEvents lets pending messages run before the grid refreshes; both steps
			// are skipped when the control has no parent.
			if (Parent != null)
			{
				Application.DoEvents();
                RefreshGrid();
			}

			if (this.TableViewInit.FocusTableAfterDataIsLoaded)
			{
				dataGridViewRecords.Focus();
				if (dataGridViewRecords.SelectedRows.Count == 1)
				{
					GotoRowIndex(dataGridViewRecords.SelectedRows[0].Index);
				}
			}

            // fire first page loaded event
            if (FirstPageLoaded != null)
            {
                FirstPageLoaded();
            }
		}

		/// <summary>
		/// Runs on a worker thread. Both locks guard the cache and the information object while the
		/// count, first pages and start index are computed; they are taken cache first, then
		/// information object.
		/// </summary>
		private void loadFirstPages_DoWork(object sender, DoWorkEventArgs e)
		{
			#region SqlConnection

			if (this.TableViewInit.DataSet == null)
			{
				lock (tableViewDataCache)
				{
					lock (tableViewInformationObject)
					{
						int totalRecords = tableViewDataCache.GetTotalRecordCount(tableViewInformationObject.GetSqlCountCommand());

						tableViewDataCache.LoadFirstPagesOfData(totalRecords);

                        // e.Argument selects the start record. An object[] of key value, sort
                        // field, sort value and key field goes through GetSelectedIndex; any other
                        // non-null value is treated as the sort column value to position on. With
                        // no argument, selectedIndex stays -1 and the completion handler does not
                        // move.
                        int selectedIndex = -1;
                        if (e.Argument != null)
                        {
                            if (e.Argument is object[])
                            {
                                object[] args = (object[])e.Argument;
                                object keyValue = args[0];
                                string sortField = (string)args[1];
                                object sortValue = args[2];
                                string keyField = (string)args[3];

                                // An empty sort field falls back to the cache's current sort
                                // column.
                                if (String.IsNullOrEmpty(sortField))
                                {
                                    sortField = tableViewDataCache.SortColumnName;
                                }

                                // Any failure while locating the record is swallowed, leaving -1,
                                // so the load still completes without a jump.
                                try
                                {
                                    this.GetSelectedIndex(totalRecords, ref selectedIndex, keyValue, sortField, sortValue, keyField);
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                string countCommand = tableViewInformationObject.GetSqlCountCommandForRecordPosition(tableViewDataCache.SortColumnName, e.Argument);
                                selectedIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, totalRecords, false);
                            }
                        }

						e.Result = new object[] { totalRecords, selectedIndex };
					}
				}
			}

			#endregion

			#region DataSet

			else
			{
                // DataSet mode uses only a string argument, treated as a filter value. The start
                // index is the count of matching rows, computed as in
                // UpdateSelectedRowFromFilterString; otherwise it is 0.
                int selectedIndex = 0;

                if (e.Argument != null && e.Argument is string)
                {
                    string filterString = e.Argument as string;
                    string countCommand = tableViewInformationObject.GetRowIndexWithFilterString(SortColumnName, filterString, filterMask);

                    int whereClauseIndex = countCommand.IndexOf("WHERE");
                    if (whereClauseIndex >= 0)
                    {
                        whereClauseIndex += "WHERE".Length;
                        countCommand = countCommand.Substring(whereClauseIndex);
                        countCommand = Regex.Replace(countCommand, @"\[[a-zA-Z_]*\]\.\[", "[");

                        object snap = null;
                        try
                        {
                            snap = this.TableViewInit.DataSet.Tables[this.TableName].Compute("COUNT(" + this.TableViewInit.DataSet.Tables[this.TableName].Columns[0].ColumnName + ")", countCommand);
                        }
                        catch (Exception) { snap = null; }

                        if (snap != null)
                        {
                            selectedIndex = DataTools.ToType<int>(snap);
                        }
                        else
                        {
                            selectedIndex = 0;
                        }
                    }
                    else
                    {
                        selectedIndex = 0;
                    }
                }

				// The total comes from GetDataSetRowCount rather than from a SQL count.
				int completeRowCount = GetDataSetRowCount();
                e.Result = new object[] { completeRowCount, selectedIndex };
			}

			#endregion
		}

        #endregion

        #region Grid

        /// <summary>
        /// Resets the columns of the grid.  If table view sort changes are allowed, every index column
        /// gets its original sort direction back and the sort indicators are cleared.  The visible columns
        /// are then displayed in their original order and with their original width.  If resetSortIndex
        /// is true the sort column is set to the first visible column.  If the total width of the visible
        /// columns is less than the width of the grid, fill mode is enabled and the weights are set for each column
        /// </summary>
        /// <param name="resetSortIndex">True will cause the table to reset the sort index based on the first visible column</param>
		public void ResetColumns(bool resetSortIndex = true)
		{
			// Returns without touching the grid when there is no information object or no column
			// list.
			if (tableViewInformationObject == null)
			{
				return;
			}	
			
			TableViewInformationColumn[] groupViewColumns = tableViewInformationObject.GetTableViewColumns();
			if (groupViewColumns == null)
			{
				return;
			}
			
			// Painting and layout stay suspended for the whole reset and resume at the end.
			FreezePainting(true);
			
			Grid.SuspendLayout();
			
            int displayIndex = 0;
			// When the first grid column is frozen, the configured visible columns get display
			// indexes starting at 1 instead of 0.
			if (dataGridViewRecords.Columns[0].Frozen)
			{
				displayIndex = 1;
			}
			
			foreach (TableViewInformationColumn column in groupViewColumns)
			{
				if (Grid.Columns.Contains(column.Name))
				{	
					DataGridViewColumn dvColumn = Grid.Columns[column.Name];
					
					if (column.Visible)
					{
						// Visible columns drop auto-sizing, so the configured width assigned in
						// the second pass takes effect.
						dvColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					}

                    // Only when sort changes are allowed: each index column with a recorded
                    // original direction gets it back, and the per-user ColumnSortFlags entry
                    // keyed 'TableName$ColumnName' is written with it. Sort glyphs are cleared on
                    // every listed grid column.
                    if (ApplicationGlobal.ApplicationConstants.AllowTableViewSortChange)
                    {
						if (tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(dvColumn.Name))
						{
							bool? originalIsDescending = tableViewInformationObject.TableInformation.IndexColumns[dvColumn.Name].OriginalIsDescendingColumn;
							if (originalIsDescending != null)
							{
								tableViewInformationObject.TableInformation.IndexColumns[column.Name].IsDescendingColumn = (bool)tableViewInformationObject.TableInformation.IndexColumns[dvColumn.Name].OriginalIsDescendingColumn;

                                (ApplicationGlobal.UserDatabaseSettings.ColumnSortFlags as Hashtable)[tableViewInformationObject.TableName + "$" + dvColumn.Name] = 
                                    tableViewInformationObject.TableInformation.IndexColumns[dvColumn.Name].IsDescendingColumn;
							}
						}
						
						if (dvColumn.HeaderCell.SortGlyphDirection != SortOrder.None)
						{
							dvColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
						}
                    }
				}
			}
			
			// A second pass assigns display indexes in the column list's order, so list order
			// becomes on-screen order; hidden columns get neither an index nor a width.
			foreach (TableViewInformationColumn column in groupViewColumns)
			{
				if (Grid.Columns.Contains(column.Name))
				{
					DataGridViewColumn dvColumn = Grid.Columns[column.Name];
					
					if (column.Visible)
					{
						dvColumn.DisplayIndex = displayIndex;						
						displayIndex++;
						
						dvColumn.Width = column.Width;
					}
				}
			}
			
			// The first visible configured column becomes the sort column through
			// SetNewSortColumn.
			if (groupViewColumns.Length > 0 && resetSortIndex)
			{
				for (int i = 0; i < groupViewColumns.Length; i++)
				{
					if (groupViewColumns[i].Visible)
					{
                        SetNewSortColumn(groupViewColumns[i].Name);
						break;
					}
				}
			}

			int totalColumnWidth = 0;
			bool hasAutoFillColumns = false;
			Dictionary<DataGridViewColumn, int> columnWidths = new Dictionary<DataGridViewColumn, int>();
			foreach (DataGridViewColumn column in Grid.Columns)
			{
                // Header-click sorting is turned off for every grid column.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;

				if (column.Visible)
				{
					columnWidths[column] = column.Width;
					totalColumnWidth += column.Width;
					if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
					{
						hasAutoFillColumns = true;
					}
				}
			}
			
			// When the visible columns are narrower than the grid and none already fills, each
			// visible unfrozen column fills the space with a weight proportional to its width. For
			// example, widths 100 and 300 give weights 25 and 75.
			if (totalColumnWidth < Grid.Width && hasAutoFillColumns == false)
			{
				//Let the visible columns fill the remaining width
				foreach (DataGridViewColumn column in Grid.Columns)
				{
					if (column.Visible && !column.Frozen)
					{
						column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
						column.FillWeight = (float)columnWidths[column] * 100 / totalColumnWidth;
					}
				}
			}

			Grid.ResumeLayout();
			
			FreezePainting(false);
		}
		#endregion

		/// <summary>
		/// Exposes the information object's TableInformation; the GIS layer methods below pass it
		/// to the GIS view.
		/// </summary>
		public MelveTor.Data.TableInformation GetTableInformation()
		{
			return tableViewInformationObject.TableInformation;
		}

        /// <summary>
        /// Sets the dataset type.
        /// </summary>
        public void SetDataSetType(Type dataSetType)
        {
            tableViewDataCache.DataSetType = dataSetType;
        }

        #region Events

		/// <summary>
		/// Stores a single handler and re-hooks the grid event. Removing before adding keeps
		/// exactly one subscription however often this is called, and a later call replaces the
		/// earlier handler.
		/// </summary>
		public void SetCellFormattingEvent(MelveTor.TableViewInformation.CellFormattingEventHandler CellFormatting)
		{
            cellFormattingEventHandler = CellFormatting;

			dataGridViewRecords.CellFormatting -= new DataGridViewCellFormattingEventHandler(dataGridViewRecords_CellFormatting);
			dataGridViewRecords.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridViewRecords_CellFormatting);
		}

		private void dataGridViewRecords_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (cellFormattingEventHandler == null)
            {
                return;
            }

			// The grid event is translated into TableViewInformationCellFormattingEventArgs
			// carrying the column name. The handler's FormattingApplied and Value are then copied
			// back, so the grid shows its result.
			string ColumnName = dataGridViewRecords.Columns[e.ColumnIndex].Name;
            TableViewInformationCellFormattingEventArgs args = new TableViewInformationCellFormattingEventArgs(ColumnName, e.ColumnIndex, e.RowIndex, e.Value);
            // LastSetUser is refreshed with the current application user before each callback.
            this.TableViewInformation.LastSetUser = ApplicationGlobal.User;
			cellFormattingEventHandler(dataGridViewRecords, args);
			
			e.FormattingApplied = args.FormattingApplied;
			e.Value = args.Value;
        }

        /// <summary>
        /// Prompts for a new layer name until the name is non-empty and unused or the dialog is
        /// cancelled. It then asks the first IGISControl among the main form's views to add a layer
        /// of all records. The proposed name counts existing dynamic layers, so 3 layers give
        /// 'CUSTOM SET 4'. Without a GIS view or GIS set, nothing happens.
        /// </summary>
        public void HighlightAllRecordInGis()
        {
			SaveCurrentRecordInformation();
			
			LanbeLia.Interfaces.IGISControl gisSetControl = null;
            foreach (LanbeLia.Interfaces.IMainControl item in ApplicationGlobal.MainForm.Startup.ViewDictionary.Values)
            {
                if (item is IGISControl)
                {
                    gisSetControl = (IGISControl)item;
                    break;
                }
            }

            if (gisSetControl == null)
            {
                return;
            }
            
            if (gisSetControl.GISSet == null)
            {
                return;
            }
			
			string proposedName = "CUSTOM SET " + (gisSetControl.GISSet.Tables["DynamicLayers"].Rows.Count + 1).ToString();
			
			TableViewGetNewGisLayerNameForm newGIS;
			// Each continue constructs a fresh dialog, which the using block disposes every time;
			// break leaves the loop once a layer is added.
			while (true)
			{	
				using (newGIS = new TableViewGetNewGisLayerNameForm(proposedName))
				{
					// Cancelling returns at once, so GisCommandExecuted is raised only after a
					// layer has been added.
					if (newGIS.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					
					if (String.IsNullOrEmpty(newGIS.LayerName))
					{
						BMessageBox.ShowInformation("You must enter a layer name in order to add a Custom Highlight Layer");
						continue;
					}
					
					if (gisSetControl.IsLayerNameUsed(newGIS.LayerName))
					{
                        gisSetControl.DisplayLayerNameAlreadyUsedError(newGIS.LayerName);
						continue;
					}
					
					gisSetControl.AddAllRecordLayer(newGIS.LayerName, GetTableInformation());
				}
				break;
			}

            object nothing = null;
            // Listeners receive this control and a null argument.
            if (GisCommandExecuted != null)
            {
                GisCommandExecuted(this, nothing);
            }
        }
		
		/// <summary>
		/// Same name prompt as HighlightAllRecordInGis, but adds a layer of marked records.
		/// Cancelling breaks out of the loop, and no GisCommandExecuted event is raised here.
		/// </summary>
		public void HighlightMarkedInGis()
        {
			SaveCurrentRecordInformation();
			
			LanbeLia.Interfaces.IGISControl gisSetControl = null;
			
            foreach (LanbeLia.Interfaces.IMainControl item in ApplicationGlobal.MainForm.Startup.ViewDictionary.Values)
            {
                if (item is IGISControl)
                {
                    gisSetControl = (LanbeLia.Interfaces.IGISControl)item;
                    break;
                }
            }

            if (gisSetControl == null)
            {
                return;
            }

            if (gisSetControl.GISSet == null)
            {
                return;
            }
			
			string proposedName = "CUSTOM SET " + (gisSetControl.GISSet.Tables["DynamicLayers"].Rows.Count + 1).ToString();
			
			TableViewGetNewGisLayerNameForm newGIS;
			while (true)
			{	
				using (newGIS = new TableViewGetNewGisLayerNameForm(proposedName))
				{
					if (newGIS.ShowDialog() != DialogResult.OK)
					{
						break;
					}
					
					if (String.IsNullOrEmpty(newGIS.LayerName))
					{
						BMessageBox.ShowInformation("You must enter a layer name in order to add a Custom Highlight Layer");
						continue;
					}
					
					if (gisSetControl.IsLayerNameUsed(newGIS.LayerName))
					{
                        gisSetControl.DisplayLayerNameAlreadyUsedError(newGIS.LayerName);
						continue;
					}
					
					gisSetControl.AddMarkedRecordLayer(newGIS.LayerName, GetTableInformation());
				}
				break;
			}
		}

        /// <summary>
        /// Same prompt flow as the other layer commands, adding a layer of blocked records through
        /// AddBlockedRecordLayer.
        /// </summary>
        public void HighlightBlockedInGis()
        {
			SaveCurrentRecordInformation();
			
			LanbeLia.Interfaces.IGISControl gisSetControl = null;
			
            foreach (LanbeLia.Interfaces.IMainControl item in ApplicationGlobal.MainForm.Startup.ViewDictionary.Values)
            {
                if (item is IGISControl)
                {
                    gisSetControl = (LanbeLia.Interfaces.IGISControl)item;
                    break;
                }
            }

            if (gisSetControl == null)
            {
                return;
            }

            if (gisSetControl.GISSet == null)
            {
                return;
            }
			
			string proposedName = "CUSTOM SET " + (gisSetControl.GISSet.Tables["DynamicLayers"].Rows.Count + 1).ToString();
			
			TableViewGetNewGisLayerNameForm newGIS;
			while (true)
			{	
				using (newGIS = new TableViewGetNewGisLayerNameForm(proposedName))
				{
					if (newGIS.ShowDialog() != DialogResult.OK)
					{
						break;
					}
					
					if (String.IsNullOrEmpty(newGIS.LayerName))
					{
						BMessageBox.ShowInformation("You must enter a layer name in order to add a Custom Highlight Layer");
						continue;
					}
					
					if (gisSetControl.IsLayerNameUsed(newGIS.LayerName))
					{
                        gisSetControl.DisplayLayerNameAlreadyUsedError(newGIS.LayerName);
						continue;
					}
					
					gisSetControl.AddBlockedRecordLayer(newGIS.LayerName, GetTableInformation());
				}
				break;
			}
        }

        /// <summary>
        /// Requires exactly one selected row. SQL mode fetches the row through the cache and
        /// DataSet mode through GetRowFromDataSet; SQL mode saves record information before
        /// fetching the row, DataSet mode after.
        /// </summary>
        public void ViewRecordInGis()
        {
            if (dataGridViewRecords.SelectedRows.Count != 1)
            {
                // force them to select only one row
                return;
            }

			
			if (this.TableViewInit.DataSet == null)
            {
				SaveCurrentRecordInformation();
				OnRowSelectedForGIS(tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count));
			}
			else
			{
				DataRow row = this.GetRowFromDataSet(dataGridViewRecords.SelectedRows[0].Index);
				SaveCurrentRecordInformation();
				OnRowSelectedForGIS(row);
			}
        }
        #endregion
    }
}
