/*
 * Builds the record grid's columns, restores and saves their order, widths and sort direction, and
 * switches the sort column of a grid whose rows are virtual placeholders. LoadColumns fills the
 * grid, and AdjustColumnOrderAndWidths then applies per-user settings kept under keys of the form
 * table name + "$" + column name, which SaveColumnOrderAndWidths writes back. SetNewSortColumn
 * checks the chosen column and hides the grid. It then starts a background worker whose DoWork
 * asks tableViewDataCache for the new row count and target position. RunWorkerCompleted resizes
 * the row set, scrolls to the target and restores the handlers and visibility. Paint and Scroll
 * draw a floating label with the sort value of the top row while the user scrolls.
 */
using LanbeLia.Interfaces;
using LanbeLia.Properties;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.TableViewInformation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    public partial class TableView : LanbeLia.Controls.Base.BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl
    {
        /// <summary>
        /// Raises ToolBarButtonClicked with this view as sender, and does nothing when no handler
        /// is subscribed.
        /// </summary>
        protected void OnToolBarButtonClicked(System.Windows.Forms.ToolStripItem clickedItem)
        {
            if (ToolBarButtonClicked != null)
            {
                ToolBarButtonClicked(this, clickedItem);
            }
        }

        /// <summary>
        /// Returns before adding any column when tableViewInformationObject is null, so the grid
        /// stays empty.
        /// </summary>
        private void LoadColumns()
        {
            if (tableViewInformationObject == null)
            {
                return;
            }

            // The checkbox column is inserted at index 0 ahead of the data columns and is never
            // sortable, so SetNewSortColumn treats column 0 as frozen when deciding where to move
            // a sort column.
            if (TableViewInit.IncludeCheckbox)
            {
                var selectColumn =
                    new DataGridViewCheckBoxColumn
                        {
                            HeaderText = "",
                            Name = "selectCheckBox",
                            AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                            FlatStyle = FlatStyle.Standard,
                            ThreeState = false,
                            CellTemplate = new DataGridViewCheckBoxCell(),
                            SortMode = DataGridViewColumnSortMode.NotSortable
                        };

                this.dataGridViewRecords.Columns.Insert(0, selectColumn);

                selectColumn.Selected = true;
            }

            // The raw column descriptions are kept so the per-table ShowingColumnFromTableIndex
            // callback can see each one before they are converted to grid columns.
            var tabelViewInformationColumns = tableViewInformationObject.GetTableViewColumns();

            TableInformation tableInformation = null;

            if (tableViewInformationObject != null)
            {
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(
                                            tableViewInformationObject.TableName))
                {
                    tableInformation =
                        ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                }
            }

            // ShowingColumnFromTableIndex is a delegate on the table information and may be unset,
            // hence the null check before it is called once per column.
            if (tableInformation != null && tableInformation.ShowingColumnFromTableIndex != null)
            {
                foreach (var column in tabelViewInformationColumns)
                {
                    tableInformation.ShowingColumnFromTableIndex(
                        this,
                        ApplicationGlobal.ApplicationDatabaseSettings,
                        column,
                        tableInformation,
                        ApplicationGlobal.AdministrationSettings.DbInfo);
                }
            }

            var columns =
                TableViewInformationColumnConverter.Convert(tabelViewInformationColumns);

            // An ordinary table view takes the converted columns as they are. The layout work
            // below applies only to search results.
            if (!TableViewInit.IsSearchResults)
            {
                this.dataGridViewRecords.Columns.AddRange(columns);
                return;
            }

            var totalWidth = 0;
            bool hasFillColumn = false;

            // A SortedList keyed by header text gives the index combo its entries in alphabetical
            // order and drops repeated header texts.
            var addedColumns = new SortedList<string, string>();
            foreach (var columnInformation in columns)
            {
                // Search-result columns are all made unsortable, and only visible columns count
                // toward totalWidth and the fill check.
                columnInformation.SortMode = DataGridViewColumnSortMode.NotSortable;

                if (!columnInformation.Visible) continue;

                totalWidth += columnInformation.Width;

                if (columnInformation.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
                {
                    hasFillColumn = true;
                }

                // A column becomes a combo entry only when index changes are allowed, its index
                // column allows index select, and its header text is not already listed.
                if (!AllowIndexChange ||
                    !tableViewInformationObject.TableInformation.IndexColumns[columnInformation.Name].AllowIndexSelect ||
                    addedColumns.ContainsKey(columnInformation.HeaderText))
                {
                    continue;
                }

                addedColumns.Add(columnInformation.HeaderText, columnInformation.HeaderText);
            }

            foreach (var key in addedColumns.Keys)
            {
                this.comboIndex.Items.Add(key);
            }

            // If the columns are smaller than the graph width then
            // Force the fill columns to expand to fit the space.
            if (totalWidth < Width && !hasFillColumn)
            {
                foreach (var column in columns)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    column.FillWeight = column.Width;
                }
            }

            this.dataGridViewRecords.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;

            this.dataGridViewRecords.Columns.AddRange(columns);
        }

        /// <summary>
        /// Shows the header text of the current sort column in labelIndex, and leaves the label
        /// unchanged when the control is disposed or the sort column is not in the grid.
        /// </summary>
        private void SetActiveIndexLabel()
        {
            if (this.IsDisposed || dataGridViewRecords == null ||
                            dataGridViewRecords.IsDisposed)
            {
                return;
            }

            if (!dataGridViewRecords.Columns.Contains(this.SortColumnName))
            {
                return;
            }

            this.labelIndex.Text = dataGridViewRecords.Columns[this.SortColumnName].HeaderText;
        }

        /// <summary>
        /// Used only when the grid is backed by the data cache and not a DataSet, and it reads the
        /// row count from the database through the count command.
        /// </summary>
        private void SetVirtualRowCount()
        {
            if (TableViewInit.DataSet != null) return;

            var totalRecords =
                this.tableViewDataCache.GetTotalRecordCount(
                    tableViewInformationObject.GetSqlCountCommand());

            // When the count already matches, the rows are left alone, which avoids clearing and
            // rebuilding a large placeholder set.
            if (totalRecords == dataGridViewRecords.Rows.Count) return;

            try
            {
                dataGridViewRecords.Rows.Clear();
            }
            catch { }

            // One styled row is added and then copied. For example, totalRecords 5 gives Add plus
            // AddCopies(0, 4), which makes 5 rows that share row 0's colours.
            if (totalRecords > 0 && dataGridViewRecords.Columns.Count > 0)
            {
                dataGridViewRecords.Rows.Add();
                dataGridViewRecords.Rows[0].DefaultCellStyle.BackColor = Color.White;
                dataGridViewRecords.Rows[0].DefaultCellStyle.ForeColor = Color.Black;

                if (totalRecords > 1) dataGridViewRecords.Rows.AddCopies(0, totalRecords - 1);
            }

            dataGridViewRecords.Invalidate();

            // The "#,0" format writes 12345 as "12,345". SaveCurrentRecordInformation reads the
            // count back from this label by removing the commas.
            labelRecordCount.Text = totalRecords.ToString("#,0");
        }

        /// <summary>
        /// Same row rebuild as the parameterless overload, but it takes a count already computed by
        /// the background worker and does not invalidate the grid.
        /// </summary>
        private void SetVirtualRowCount(int totalRecords)
        {
            if (totalRecords == dataGridViewRecords.Rows.Count) return;

            // clearingColumns stays true only while Rows.Clear runs, and the finally block resets
            // it even if Clear throws.
            this.clearingColumns = true;
            try
            {
                dataGridViewRecords.Rows.Clear();
            }
            finally
            {
                this.clearingColumns = false;
            }

            if (totalRecords > 0 && dataGridViewRecords.Columns.Count > 0)
            {
                dataGridViewRecords.Rows.Add();
                if (dataGridViewRecords.Rows.Count > 0)
                {
                    dataGridViewRecords.Rows[0].DefaultCellStyle.BackColor = Color.White;
                    dataGridViewRecords.Rows[0].DefaultCellStyle.ForeColor = Color.Black;

                    if (totalRecords > 1) dataGridViewRecords.Rows.AddCopies(0, totalRecords - 1);
                }

            }

            labelRecordCount.Text = totalRecords.ToString("#,0");
        }

        /// <summary>
        /// Applies saved display order, widths and sort direction to the grid's columns and returns
        /// through selectedColumnName the column to sort by. That is the table's SortField, an
        /// active block's sort column, or the first sortable shown column as a fallback.
        /// </summary>
        private void AdjustColumnOrderAndWidths(ref string selectedColumnName)
        {
            // The width handler is detached while widths are set from settings and reattached at
            // the end, so these assignments do not reach dataGridViewRecords_ColumnWidthChanged.
            dataGridViewRecords.ColumnWidthChanged -=
                            dataGridViewRecords_ColumnWidthChanged;

            var alreadySetBlockSortField = false;

            var firstVisibleColumnName = string.Empty;

            TableInformation tableInformationObject = null;
            if (tableViewInformationObject != null)
            {
                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(
                                            tableViewInformationObject.TableName))
                {
                    tableInformationObject =
                        ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                }
            }

            if (tableInformationObject != null)
            {
                selectedColumnName = tableInformationObject.SortField;
            }


            var columnIndices =
                new SortedList<int, DataGridViewColumn>();

            foreach (DataGridViewColumn dataGridViewColumn in dataGridViewRecords.Columns)
            {
                // Records the first column that is sortable and marked ShowField. It is used when
                // the requested sort column is empty, missing or hidden.
                if (string.IsNullOrEmpty(firstVisibleColumnName) &&
                    dataGridViewColumn.SortMode != DataGridViewColumnSortMode.NotSortable &&
                    tableViewInformationObject.TableInformation.IndexColumns[dataGridViewColumn.Name].ShowField)
                {
                    firstVisibleColumnName = dataGridViewColumn.Name;
                }

                if (ApplicationGlobal.UserDatabaseSettings.ColumnIndices[
                    tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name] != null)
                {
                    var columnIndex =
                        (int)ApplicationGlobal.UserDatabaseSettings.ColumnIndices[
                            tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name];

                    // A stored index is clamped to the last column. With 4 columns a saved index
                    // of 9 becomes key 3. Two columns with the same key leave only the later one
                    // in the list.
                    columnIndices[Math.Min(columnIndex,
                                   this.dataGridViewRecords.ColumnCount - 1)] =
                                   dataGridViewRecords.Columns[dataGridViewColumn.Name];
                }

                if (TableViewInit.UseGlobalColumnWidthSettings
                    && ApplicationGlobal.UserDatabaseSettings.ColumnWidths[
                    tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name] != null)
                {
                    dataGridViewRecords.Columns[dataGridViewColumn.Name].Width =
                        (int)ApplicationGlobal.UserDatabaseSettings.ColumnWidths[
                        tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name];
                }

                if (ApplicationGlobal.ApplicationConstants.AllowTableViewSortChange &&
                    tableViewInformationObject.TableInformation.IndexColumns.
                                ContainsKey(dataGridViewColumn.Name) &&
                    ApplicationGlobal.UserDatabaseSettings.
                    ColumnSortFlags[tableViewInformationObject.TableName + "$" +
                        dataGridViewColumn.Name] != null)
                {
                    // OriginalIsDescendingColumn is set only while it has no value, so the
                    // direction from before any saved flag was applied is kept across repeated
                    // calls.
                    if (!tableViewInformationObject.TableInformation.IndexColumns[
                        dataGridViewColumn.Name].OriginalIsDescendingColumn.HasValue)
                    {
                        tableViewInformationObject.TableInformation.IndexColumns[
                            dataGridViewColumn.Name].OriginalIsDescendingColumn =
                                tableViewInformationObject.TableInformation.IndexColumns[
                                dataGridViewColumn.Name].IsDescendingColumn;
                    }

                    tableViewInformationObject.TableInformation.IndexColumns[
                        dataGridViewColumn.Name].IsDescendingColumn =
                         DataTools.ToType<bool>(
                                             ApplicationGlobal.
                                             UserDatabaseSettings.ColumnSortFlags
                                             [tableViewInformationObject.
                                             TableName + "$" +
                                                  dataGridViewColumn.Name]);
                }

                // When an active block sorts on a different column, that column becomes the sort
                // column and is moved to display index 0. If the grid has no such column, the
                // block is cleared.
                if (ApplicationGlobal.TableInformationDictionary != null &&
                    ApplicationGlobal.TableInformationDictionary.
                                ContainsKey(tableViewInformationObject.TableName)
                    && Block != null && TableViewInit.AllowBlocking &&
                        !Block.IsClear && selectedColumnName != Block.SortColumnName)
                {
                    if (dataGridViewRecords.Columns.Contains(Block.SortColumnName))
                    {
                        alreadySetBlockSortField = true;

                        selectedColumnName = Block.SortColumnName;

                        dataGridViewRecords.Columns[selectedColumnName].DisplayIndex = 0;
                    }
                    else
                    {
                        Block.Clear();
                    }
                }
            }

            // Saved positions are applied in ascending key order after the loop, once every
            // column's key is known.
            foreach (var key in columnIndices.Keys)
            {
                columnIndices[key].DisplayIndex = key;
            }

            // Falls back to the first visible sortable column when the chosen name is empty,
            // absent or hidden. Otherwise the chosen column is moved first, unless the block step
            // already did so.
            if (string.IsNullOrEmpty(selectedColumnName) ||
                !dataGridViewRecords.Columns.Contains(selectedColumnName) ||
                (dataGridViewRecords.Columns.Contains(selectedColumnName) &&
                !dataGridViewRecords.Columns[selectedColumnName].Visible))
            {
                selectedColumnName = firstVisibleColumnName;
            }
            else if (!alreadySetBlockSortField
                && dataGridViewRecords.Columns.Contains(selectedColumnName))
            {
                // Order column first in collection.
                dataGridViewRecords.Columns[selectedColumnName].DisplayIndex = 0;
            }

            // The sort glyph is set only when sort changes are allowed and the sort column ended
            // up at display index 0, and it shows the column's IsDescendingColumn direction.
            if (ApplicationGlobal.ApplicationConstants.AllowTableViewSortChange &&
                 dataGridViewRecords.Columns.Contains(selectedColumnName) &&
                    dataGridViewRecords.Columns[selectedColumnName].DisplayIndex == 0
                    && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(selectedColumnName))
            {
                if (tableViewInformationObject.TableInformation.IndexColumns[selectedColumnName].IsDescendingColumn)
                {
                    dataGridViewRecords.Columns[selectedColumnName].HeaderCell.SortGlyphDirection =
                        SortOrder.Descending;
                }
                else
                {
                    dataGridViewRecords.Columns[selectedColumnName].HeaderCell.SortGlyphDirection =
                        SortOrder.Ascending;
                }
            }

            dataGridViewRecords.ColumnWidthChanged +=
                            dataGridViewRecords_ColumnWidthChanged;
        }

        /// <summary>
        /// Width restore for search results. It reads SearchResultColumnWidths instead of
        /// ColumnWidths and turns off auto sizing on each column it sets, so the stored width is
        /// kept.
        /// </summary>
        private void AdjustColumnWidths()
        {
            dataGridViewRecords.ColumnWidthChanged -=
                            dataGridViewRecords_ColumnWidthChanged;

            foreach (DataGridViewColumn dataGridViewColumn in dataGridViewRecords.Columns)
            {
                if (TableViewInit.UseGlobalColumnWidthSettings
                    && ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[
                    tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name] != null)
                {
                    this.dataGridViewRecords.Columns[dataGridViewColumn.Name].AutoSizeMode
                        = DataGridViewAutoSizeColumnMode.None;

                    dataGridViewRecords.Columns[dataGridViewColumn.Name].Width =
                        (int)ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[
                        tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name];
                }
            }

            // It attaches the search-results width handler and not the ordinary one that was
            // detached at the top.
            dataGridViewRecords.ColumnWidthChanged +=
                            dataGridViewRecords_SearchResultsColumnWidthChanged;
        }

        /// <summary>
        /// Writes back the keys that AdjustColumnOrderAndWidths reads. It does nothing for search
        /// results or when global column width settings are off.
        /// </summary>
        private void SaveColumnOrderAndWidths()
        {
            if (TableViewInit.IsSearchResults) return;

            if (TableViewInit.UseGlobalColumnWidthSettings)
            {
                foreach (DataGridViewColumn dataGridViewColumn in dataGridViewRecords.Columns)
                {
                    ApplicationGlobal.UserDatabaseSettings.ColumnIndices[
                        tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name] =
                        dataGridViewColumn.DisplayIndex;

                    ApplicationGlobal.UserDatabaseSettings.ColumnWidths[
                        tableViewInformationObject.TableName + "$" + dataGridViewColumn.Name] =
                        dataGridViewColumn.Width;

                    // A sort flag is stored only for columns known as index columns, and only when
                    // sort changes are allowed, which matches the reading side.
                    if (ApplicationGlobal.ApplicationConstants.AllowTableViewSortChange
                        && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(dataGridViewColumn.Name))
                    {
                        ApplicationGlobal.UserDatabaseSettings.ColumnSortFlags[
                            tableViewInformationObject.TableName + "$" +
                                dataGridViewColumn.Name] =
                            tableViewInformationObject.TableInformation.IndexColumns[dataGridViewColumn.Name].
                            IsDescendingColumn;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to clearing any block and moving the selection to the old record's new
        /// position.
        /// </summary>
        public void SetNewSortColumn(string columnName)
        {
            this.SetNewSortColumn(columnName, true);
        }

        public void SetNewSortColumn(string columnName, bool clearBlock)
        {
            SetNewSortColumn(columnName, clearBlock, true);
        }

        /// <summary>
        /// Returns without change for columns that are missing, hidden or frozen. A virtual column
        /// or one that disallows index select shows an info balloon instead.
        /// </summary>
        public void SetNewSortColumn(string columnName, bool clearBlock, bool updateRowIndex)
        {

            if (!dataGridViewRecords.Columns.Contains(columnName) ||
                (!dataGridViewRecords.Columns[columnName].Visible))
            {
                return;
            }

            var selectedColumn = dataGridViewRecords.Columns[columnName];

            if (selectedColumn.Frozen) return;

            bool isVirtual = false;
            bool notIndexed = false;

            if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null &&
                tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(columnName) &&
                tableViewInformationObject.TableInformation.IndexColumns[columnName].VirtualColumn)
            {
                isVirtual = true;
            }

            if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null &&
                tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(columnName) &&
                !tableViewInformationObject.TableInformation.IndexColumns[columnName].AllowIndexSelect)
            {
                notIndexed = true;
            }

            if (isVirtual | notIndexed)
            {
                dataGridViewRecords.ShowGridBalloon(-1,
                                                    selectedColumn.Index, "Info", "This column is not sortable", 0, BalloonTipIcon.Info);
                return;
            }

            // A column with a computed expression is skipped without a message unless sorting on
            // that expression is allowed.
            if (!String.IsNullOrEmpty(tableViewInformationObject.TableInformation.
                    IndexColumns[columnName].ComputedColumnExpression)
                && !tableViewInformationObject.TableInformation.IndexColumns[columnName].AllowSortComputedColumnExpression
                )
            {
                return;
            }

            this.comboIndex.SelectedItem = selectedColumn.HeaderText;
            this.TableViewInit.FirstDisplayedColumnName = selectedColumn.Name;

            var newSortColumnName = dataGridViewRecords.Columns[columnName].Name;
            var newSortColumnHeaderText = dataGridViewRecords.Columns[columnName].HeaderText;
            // The previous sort column's header goes back to black and the new one turns red
            // before SortColumnName is replaced.
            dataGridViewRecords.Columns[this.SortColumnName].HeaderCell.Style.ForeColor = Color.Black;
            this.SortColumnName = newSortColumnName;

            dataGridViewRecords.Columns[columnName].HeaderCell.Style.ForeColor = Color.Red;

            if (ApplicationGlobal.ApplicationConstants.MoveSortColumnToBeginningOfTableView)
            {
                // When column 0 is frozen (for example the checkbox column), the sort column goes
                // to display index 1 so it stays after it.
                if (dataGridViewRecords.Columns[0].Frozen)
                {
                    dataGridViewRecords.Columns[columnName].DisplayIndex = 1;
                }
                else
                {
                    dataGridViewRecords.Columns[columnName].DisplayIndex = 0;
                }
                dataGridViewRecords.HorizontalScrollingOffset = 0;
            }

            this.UpdateColumnHeaderColors();

            // The row to keep in view is taken only when exactly one row is selected. Otherwise
            // row 0 is used.
            var selectedRowIndex = 0;

            if (dataGridViewRecords.SelectedRows.Count == 1)
            {
                selectedRowIndex = dataGridViewRecords.SelectedRows[0].Index;
            }

            DataRow oldRow = null;
            if (tableViewDataCache != null)
            {
                oldRow = this.tableViewDataCache.RetrieveDataRow(selectedRowIndex,
                                                                 dataGridViewRecords.Rows.Count);
            }

            // Before the first data load, only the cache's select template is set and the label is
            // updated. No worker runs and no rows are rebuilt.
            if (!this.loadedData)
            {
                this.tableViewDataCache.SetSelectCommandTemplateString(
                    tableViewInformationObject.GetSqlSelectRecordsCommandTemplate(newSortColumnName), 0, 100,
                    newSortColumnName, tableViewInformationObject.IsSortColumnAscending(newSortColumnName));

                SetActiveIndexLabel();

                return;
            }

            // These handlers stay detached while the grid is hidden and rebuilt. EndReload
            // reattaches them on both the success and error paths of the worker.
            dataGridViewRecords.CellValueNeeded -=
                dataGridViewRecords_CellValueNeeded;
            dataGridViewRecords.RowPrePaint -=
                dataGridViewRecords_RowPrePaint;

            this.dataGridViewRecords.Visible = false;

            this.labelProgress.Text = "Reloading table with selected index \"" +
                                      newSortColumnHeaderText + "\"... Please wait...";

            this.EnableProgressBar(true);
            // DoEvents lets the hidden grid, the progress label and the progress bar repaint
            // before the worker starts.
            Application.DoEvents();

            // The order of this array must match the unpacking in newColumnWorker_DoWork: name,
            // old DataRow, clearBlock, updateRowIndex.
            var workerArguments = new object[]
                                      {
                                          newSortColumnName,
                                          oldRow,
                                          clearBlock,
                                          updateRowIndex
                                      };

            var newColumnWorker =
                new BRALANORBackgroundWorker(this);

            newColumnWorker.DoWork += newColumnWorker_DoWork;

            newColumnWorker.RunWorkerCompleted += newColumnWorker_RunWorkerCompleted;

            newColumnWorker.RunWorkerAsync(workerArguments);
        }

        private void newColumnWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A disposed control returns at once, so the handlers detached in SetNewSortColumn are
            // not reattached.
            if (Disposing || IsDisposed)
            {
                return;
            }

            // On a worker error the handlers are restored and the grid is shown again, but the row
            // count, block and selection are left as they were.
            if (e.Error != null)
            {
                EndReload();

                this.dataGridViewRecords.Visible = true;
                return;
            }

            // Unpacks the array built in DoWork: target row index, total records, column name,
            // clearBlock, updateRowIndex.
            var functionResults = (object[])e.Result;

            var targetRowIndex = (int)functionResults[0];

            var totalRecords = (int)functionResults[1];

            var columnName = (string)functionResults[2];

            var clearBlock = (bool)functionResults[3];

            var updateRowRindex = (bool)functionResults[4];

            SetVirtualRowCount(totalRecords);

            if (clearBlock && Block != null)
            {
                Block.Clear();
                UpdateBlockToolbarItems();
            }

            this.SetActiveIndexLabel();

            if (updateRowRindex)
            {
                GotoRowIndex(targetRowIndex);
            }

            // Stores the new sort column and the value at the target row in the table information.
            // For an SQL view the underlying table's entry is updated too.
            if (Visible && ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            {
                TableInformation tableInformationObject =
                    ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];

                var indexValue = columnName;
                object targetValue = tableViewDataCache.RetrieveElement(targetRowIndex, totalRecords, columnName);
                tableInformationObject.Update(indexValue, targetValue);

                if (tableInformationObject.IsSqlView &&
                    ApplicationGlobal.TableInformationDictionary.ContainsKey(
                    tableInformationObject.UnderlyingSqlViewTableName))
                {
                    ApplicationGlobal.TableInformationDictionary[tableInformationObject.UnderlyingSqlViewTableName].
                        Update(indexValue, targetValue);
                }
            }

            EndReload();

            RefreshGrid();

            UpdateColumnFilterMasks(columnName);

            // The new sort direction and column layout are written to user settings after each
            // successful sort change.
            SaveColumnOrderAndWidths();

            // The grid is made visible, hidden and visible again while FreezePainting is set, and
            // painting is unfrozen afterwards.
            dataGridViewRecords.FreezePainting = true;

            this.dataGridViewRecords.Visible = true;
            this.dataGridViewRecords.Visible = false;
            this.dataGridViewRecords.Visible = true;

            dataGridViewRecords.FreezePainting = false;

            Application.DoEvents();
        }

        /// <summary>
        /// Stops the progress bar and reattaches the cell and row paint handlers that the reload
        /// detached.
        /// </summary>
        private void EndReload()
        {
            this.EnableProgressBar(false);

            this.labelProgress.Text = "Loading Data... Please wait...";

            dataGridViewRecords.CellValueNeeded +=
                dataGridViewRecords_CellValueNeeded;
            dataGridViewRecords.RowPrePaint +=
                dataGridViewRecords_RowPrePaint;
        }

        /// <summary>
        /// Runs on the worker thread. It takes its inputs from the argument array and returns
        /// everything the completion handler needs in e.Result, so it does not touch the grid's
        /// rows.
        /// </summary>
        private void newColumnWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var arguments = (object[])e.Argument;

            var columnName = (string)arguments[0];

            var targetDataRow = (DataRow)arguments[1];

            var clearBlock = (bool)arguments[2];

            var updateRowIndex = (bool)arguments[3];

            var targetValueQuery = string.Empty;

            // Cache-backed grids change the cache's sort column, count the rows and find the old
            // record's new position. A grid bound to a DataSet skips all of this.
            if (TableViewInit.DataSet == null)
            {
                this.tableViewDataCache.SetNewColumnInformation(columnName,
                                                                tableViewInformationObject.IsSortColumnAscending(columnName));

                // With no previously selected row there is no position query, so the target index
                // stays 0.
                if (targetDataRow != null)
                {
                    targetValueQuery =
                        tableViewInformationObject.
                            GetSqlCountCommandForRecordPosition(columnName, targetDataRow);
                }

                var totalRecords =
                    this.tableViewDataCache.GetTotalRecordCount(
                        tableViewInformationObject.GetSqlCountCommand());

                var targetRowIndex = 0;

                if (targetValueQuery.Length > 0)
                {
                    targetRowIndex = this.tableViewDataCache.GetSelectedRecordIndex(
                        targetValueQuery, totalRecords);
                }

                var cacheQuery = tableViewInformationObject.GetSqlSelectRecordsCommandTemplate(columnName);

                // Exceptions from setting the template are swallowed, so a result array is still
                // returned and the completion handler proceeds normally.
                try
                {
                    this.tableViewDataCache.SetSelectCommandTemplateString(
                        cacheQuery,
                        targetRowIndex, totalRecords,
                        columnName,
                        tableViewInformationObject.IsSortColumnAscending(columnName));

                }
                catch (Exception)
                {
                }

                e.Result = new object[] { targetRowIndex, totalRecords, columnName, clearBlock, updateRowIndex };
                return;
            }

            // A DataSet-backed grid always returns row 0 and the DataSet's row count.
            var recordIndex = 0;
            var recordCount = GetDataSetRowCount();

            e.Result = new object[] { recordIndex, recordCount, columnName, clearBlock, updateRowIndex };
        }

        /// <summary>
        /// Calls ControlManager.GotoRow when the target is not the first displayed row. When it is
        /// already at the top but the single selected row is a different one, GotoRow is still
        /// called. Otherwise it does nothing.
        /// </summary>
        public void GotoRowIndex(int rowIndex)
        {
            if (dataGridViewRecords.FirstDisplayedScrollingRowIndex >= -1 && dataGridViewRecords.FirstDisplayedScrollingRowIndex != rowIndex)
            {
                ControlManager.GotoRow(this.dataGridViewRecords, rowIndex);
            }
            else if (dataGridViewRecords.SelectedRows.Count == 1 &&
                    dataGridViewRecords.FirstDisplayedScrollingRowIndex == rowIndex &&
                    dataGridViewRecords.SelectedRows[0].Index != rowIndex)
            {
                ControlManager.GotoRow(this.dataGridViewRecords, rowIndex);
            }
        }

        /// <summary>
        /// Stores the key and sort-column values of the selected record in the table information.
        /// This runs only for a visible, cache-backed, non-search grid with exactly one selected
        /// row and a nonzero count.
        /// </summary>
        private void SaveCurrentRecordInformation()
        {
            if (ApplicationGlobal.IgnoreUpdateInTableView) return;

            if (TableViewInit.DataSet != null) return;

            if (!this.Visible || this.Parent == null || !this.Parent.Visible) return;

            if (TableViewInit.IsSearchResults) return;

            if (dataGridViewRecords.SelectedRows.Count != 1) return;

            var totalRecords = 0;

            try
            {
                // The count is parsed back from the label written with "#,0", so "12,345" becomes
                // 12345. A parse failure leaves 0, and the method returns.
                totalRecords = Convert.ToInt32(this.labelRecordCount.Text.Replace(",", ""));
            }
            catch { }

            if (totalRecords == 0) return;

            if (ApplicationGlobal.TableInformationDictionary.
                        ContainsKey(tableViewInformationObject.TableName))
            {
                var activeRowIndex = dataGridViewRecords.SelectedRows[0].Index;

                // Clamps the selected index to the last row. With 10 rows an index of 12 becomes
                // 9.
                if (activeRowIndex > dataGridViewRecords.Rows.Count - 1)
                {
                    activeRowIndex = Math.Min(dataGridViewRecords.Rows.Count - 1, activeRowIndex);
                }

                var tableInformationObject =
                    ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];

                var indexColumnName = tableInformationObject.SortField;

                // When the sort field uses an alternate sort column, that column's value is stored
                // instead of the sort field's own.
                if (tableInformationObject.IndexColumns.ContainsKey(indexColumnName) &&
                    tableInformationObject.IndexColumns[indexColumnName].UseAlternateSortColumn)
                {
                    indexColumnName = tableInformationObject.IndexColumns[indexColumnName].AlternateSortColumnName;
                }

                var oldKeyValue =
                    this.tableViewDataCache.RetrieveElement(activeRowIndex,
                                                            totalRecords, tableInformationObject.KeyField);

                var oldIndexValue =
                    this.tableViewDataCache.RetrieveElement(activeRowIndex,
                                                            totalRecords, indexColumnName);

                tableInformationObject.Update(oldKeyValue, oldIndexValue);

                if (tableInformationObject.IsSqlView &&
                    ApplicationGlobal.TableInformationDictionary.
                    ContainsKey(tableInformationObject.UnderlyingSqlViewTableName))
                {
                    ApplicationGlobal.TableInformationDictionary[
                        tableInformationObject.UnderlyingSqlViewTableName].
                        Update(oldKeyValue, oldIndexValue);
                }
            }
        }

        private void dataGridViewRecords_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the active view resets its flags. Resetting isScrolling here ends the scroll
            // overlay drawn by the Paint handler.
            if (MainFormControl == null || MainFormControl.ActiveView == null ||
                      !MainFormControl.ActiveView.Equals(this))
            {
                return;
            }

            this.isMouseDown = false;

            this.isScrolling = false;
        }

        private void dataGridViewRecords_Paint(object sender, PaintEventArgs e)
        {
            // The overlay is drawn only while scrolling in the active view and when a first
            // displayed row exists.
            if (!this.isScrolling || MainFormControl == null || MainFormControl.ActiveView == null ||
                      !MainFormControl.ActiveView.Equals(this)) return;

            var firstRowIndex = dataGridViewRecords.FirstDisplayedScrollingRowIndex;

            if (firstRowIndex < 0) return;

            try
            {
                if (!dataGridViewRecords.Columns.Contains(this.SortColumnName)) return;

                var displayColumnIndex = dataGridViewRecords.Columns[this.SortColumnName].Index;

                var displayText = dataGridViewRecords.Rows[firstRowIndex].Cells[displayColumnIndex].FormattedValue.ToType<string>();

                // An empty value is replaced by a space, so the measured box is not empty.
                if (displayText.IsNullOrEmpty())
                {
                    displayText = " ";
                }

                using (var displayFont = new Font("Tahoma", 12.25f))
                {
                    var size = e.Graphics.MeasureString(displayText, displayFont);

                    const int margin = 5;
                    const int leftEdge = 20;
                    // Centres the box vertically. For a grid 400 high and text 20 high, the box is
                    // 30 high and topEdge is 200 - 15 = 185.
                    var topEdge = this.dataGridViewRecords.Height / 2 - ((int)size.Height + margin * 2) / 2;

                    var rect = new Rectangle(new Point(leftEdge, topEdge),
                                new Size((int)size.Width + 2 * margin,
                                            (int)size.Height + 2 * margin));

                    var dropShadow = rect;

                    // The shadow is the same rounded box moved 7 pixels right and down, filled
                    // with black at alpha 100 before the box is drawn on top.
                    dropShadow.Location = new Point(dropShadow.X + 7, dropShadow.Y + 7);

                    var displayArea = RoundedRectangle.Create(rect, 5);

                    var shadowArea = RoundedRectangle.Create(dropShadow, 5);

                    using (var brush = new SolidBrush(Color.FromArgb(100, Color.Black)))
                    {
                        e.Graphics.FillPath(brush, shadowArea);
                    }

                    using (var brush = new SolidBrush(BControlColors.SelectedBackColor))
                    {
                        e.Graphics.FillPath(brush, displayArea);
                    }

                    using (var pen = new Pen(BControlColors.GroupPanelBorderColor))
                    {
                        e.Graphics.DrawPath(pen, displayArea);
                    }

                    using (var brush = new SolidBrush(BControlColors.SelectedForeColor))
                    {
                        e.Graphics.DrawString(displayText,
                           displayFont, brush,
                           new PointF(leftEdge + margin, topEdge + margin));
                    }
                }
            }
            catch
            {
            }
        }

        private void dataGridViewRecords_Scroll(object sender, ScrollEventArgs e)
        {
            // A scroll that ends while the mouse is not held down clears isScrolling and forces a
            // repaint that removes the overlay. Every other scroll event keeps the overlay on.
            if (e.Type == ScrollEventType.EndScroll && !this.isMouseDown)
            {
                this.isScrolling = false;
                this.dataGridViewRecords.Refresh();
            }
            else
            {
                this.isScrolling = true;
            }
        }
    }
}
