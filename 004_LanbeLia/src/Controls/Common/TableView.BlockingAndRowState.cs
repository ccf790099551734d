/*
 * Handles record marking, block and range selection, check-box selection and row coloring for the
 * grid of the table view. Mark toggles are queued on markingThreadPool: ToggleMark_Worker reads
 * the cached row and flips the mark, either through AlternateMarkTools or through the user's
 * MarkingId. It hands the row index, cell index, row and value to ToggleMark_WorkerCompleted,
 * which repaints, records the change and updates the mark label. Blocks are set from a selected
 * row through SetBlock, SetBlockStart and SetBlockEnd, or from the QuickBlock dialog through
 * SetQuickBlock, which fills Range instead when a range is asked for. UpdateRowColor reads Block
 * and the mark field to pick each row's colors, so a change to Block shows on the next repaint,
 * such as the one RefreshGrid requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Transactions;
using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;
using MelveTor.Threading;
using MelveTor.TableViewInformation;
using LanbeLia.Settings;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Common;
using MelveTor.Security;
using MelveTor.Security.User;
using System.Security.AccessControl;

namespace LanbeLia.Controls.Common {
    /// <summary> This control is used by BRALANORWin for the Cases, Citations, Payments, Docket, and other of the left hand tree views. </summary>
    public partial class TableView : BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl {

        #region Threading 

        #region Marking Thread

        /// <summary> Used by the <see cref="markingThreadPool" /> to perform the toggling of the
        /// mark bit setting in the database.  This method is excuted in the <see cref="markingThreadPool" />. </summary>
        /// <param name="e">	The <see cref="ThreadPoolWorkerEventArgs" /> instance containing the event data. </param>
        private void ToggleMark_Worker ( ThreadPoolWorkerEventArgs e ) {
            // Argument is the two-element array built by SpawnMarkingThread: the grid row index
            // and the display index of the mark column, which is -1 when the grid has no such
            // column.
            object[] args = (object[])e.Argument;
            int rowIndex = DataTools.ToType<int>(args[0]);
            int cellIndex = DataTools.ToType<int>(args[1]);
            // The row is read through tableViewDataCache with the current grid row count, not from
            // the grid cells.
            DataRow currRow = tableViewDataCache.RetrieveDataRow(rowIndex, dataGridViewRecords.Rows.Count);
            int markValue = 0;
            // If the loaded row lacks the mark column, nothing is toggled and no results are set
            // here; ToggleMark_WorkerCompleted treats missing results as nothing to do.
            if (!currRow.Table.Columns.Contains(tableViewInformationObject.MarkedFieldName)) return;
            // A DBNull mark is treated as 0, that is, unmarked.
            if (currRow[tableViewInformationObject.MarkedFieldName] != DBNull.Value )
                markValue = DataTools.ToType<int>(currRow[tableViewInformationObject.MarkedFieldName]);
            int currentMarkValue = DataTools.ToType<int>(markValue);
            // With alternate marking, the mark is written through AlternateMarkTools using the
            // record's key field and the user's Id. Any positive value in the row's mark column
            // counts as marked.
            if (TableViewInformation.TableInformation.UseAlternateMarking) {
                if (currentMarkValue > 0) {
                    AlternateMarkTools.UnMarkRecord(this.TableViewInformation.ConnectionInformation, this.TableViewInformation.TableName, currRow[tableViewInformationObject.TableInformation.KeyField], this.user.Id);
                }
                else {
                    AlternateMarkTools.MarkRecord(this.TableViewInformation.ConnectionInformation, this.TableViewInformation.TableName, currRow[tableViewInformationObject.TableInformation.KeyField], this.user.Id);
                }
                // The cached row is set to a 0/1 flag to match, so the repaint shows the new
                // state. For example, a stored 3 becomes 0 and a stored 0 becomes 1.
                if (currentMarkValue > 0) {
                    currRow[tableViewInformationObject.MarkedFieldName] = 0;
                }
                else {
                    currRow[tableViewInformationObject.MarkedFieldName] = 1;
                }
            }
            else {
                // Otherwise MarkTools tests the current value for this user's MarkingId and then
                // either removes or sets that mark, producing the new combined value.
                if (MarkTools.IsFieldMarked(currentMarkValue, this.user.MarkingId))
                    markValue = MarkTools.RemoveMark(currentMarkValue, this.user.MarkingId);
                else
                    markValue = MarkTools.SetMark(currentMarkValue, this.user.MarkingId);
                // The new value is written into the cached row; the completion handler later
                // passes this row and value to RecordMarkChangeRequest.
                currRow[tableViewInformationObject.MarkedFieldName] = markValue;
            }
            // The result order (row index, cell index, row, mark value) must match what
            // ToggleMark_WorkerCompleted unpacks by position.
            e.Results = new object[] { rowIndex, cellIndex, currRow, markValue };
        }

        /// <summary> Used by the <see cref="markingThreadPool" /> to for thread cleanup after the marking the record. </summary>
        /// <param name="e">	The <see cref="ThreadPoolWorkerEventArgs" /> instance containing the event data. </param>
        private void ToggleMark_WorkerCompleted ( ThreadPoolWorkerEventArgs e ) {
            // These null checks cover the case where the worker returned early without setting
            // Results.
            if (e == null || e.Results == null) return;
            object[] args = (object[])e.Results;
            // Fewer than four items means the array lacks the layout set by ToggleMark_Worker, so
            // nothing is repainted or recorded.
            if (args == null || args.Length < 4) return;
            int rowIndex = DataTools.ToType<int>(args[0]);
            int cellIndex = DataTools.ToType<int>(args[1]);
            DataRow dataRow = DataTools.ToType<DataRow>(args[2]);
            int markValue = DataTools.ToType<int>(args[3]);
            
            // The edited row is repainted first, so its color is recomputed from the updated mark
            // value; RequestRowRepaint does not use cellIndex.
            RequestRowRepaint(rowIndex, cellIndex);
            // When the row is missing but the information object exists, the sort check and label
            // update still run without recording a change.
            if (tableViewInformationObject != null && dataRow != null )
                tableViewInformationObject.RecordMarkChangeRequest(dataRow, markValue);
            else if (tableViewInformationObject == null)
                return;

            // When the grid is sorted on the mark column, a toggle can change row order. The cache
            // is therefore invalidated for this row index and the whole grid is repainted, since
            // -1 means every row.
            if ( tableViewInformationObject != null && tableViewDataCache != null && this.dataGridViewRecords != null && this.dataGridViewRecords.Rows != null && this.SortColumnName == tableViewInformationObject.MarkedFieldName) {
                tableViewDataCache.Invalidate(rowIndex, this.dataGridViewRecords.Rows.Count, true);
                RequestRowRepaint(-1, -1);
            }
            // The mark label is updated last, after the row and cache updates.
            ToggleMarkLabel();
        }
        #endregion

        #region Blocking Thread
        /// <summary> A wrapper to the DoQuickBlock(bool) function to be called from ToolStrip events. </summary>
        private void DoQuickBlock () {
            // Opens the dialog for a block rather than a range, with a full update rather than a
            // range-only one.
            this.DoQuickBlock( false);
        }

        /// <summary> Brings up the QuickBlock window for the user to set a block range on the table view records. </summary>
        /// <param name="isRange"></param>
        public void DoQuickBlock(bool isRange) {
            DoQuickBlock(isRange, false);
        }

        /// <summary>
        /// A custom handler set on the main form replaces all the default behavior below, including
        /// the range-only update.
        /// </summary>
        public virtual void DoQuickBlock (bool isRange, bool updateRangeStartEndOnly ) {
            if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm is MainForm && (ApplicationGlobal.MainForm as MainForm).OnDoCustomQuickBlock != null ) {
                (ApplicationGlobal.MainForm as MainForm).OnDoCustomQuickBlock(this, isRange, updateRangeStartEndOnly);
                return;
            }
            // A range-only update recomputes the stored range bounds without showing the dialog or
            // refreshing the grid.
            if (updateRangeStartEndOnly) {
                UpdateRangeStartEndValues();
                return; 
            }
            // Both maps are keyed by data field name, ignoring case. They collect the
            // IndexBasedStringValues and ColumnStringType of index columns flagged
            // IsIndexBasedField, for the dialog to use.
            Dictionary<string, string[]> indexBasedFields = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, ColumnStringsTypes> indexBasedColumnType = new Dictionary<string, ColumnStringsTypes>(StringComparer.InvariantCultureIgnoreCase);
            // GetIndexList maps index display names (keys) to data field names (values);
            // PromptUserForIndex reads it the same way.
            SortedList<string, string> indexList = tableViewInformationObject.GetIndexList();
            foreach (KeyValuePair<string, string> kvpIndexInfo in indexList ) {
                string dataField = kvpIndexInfo.Value;
                if (tableViewInformationObject.TableInformation.IndexColumns[dataField].IsIndexBasedField) {
                    indexBasedFields[dataField] = tableViewInformationObject.TableInformation.IndexColumns[dataField].IndexBasedStringValues;
                    indexBasedColumnType[dataField] = tableViewInformationObject.TableInformation.IndexColumns[dataField].ColumnStringType;
                }
            }
            using (QuickBlock quickBlockDlg = new QuickBlock(tableViewInformationObject, this.SortColumnName, indexBasedFields, indexBasedColumnType, isRange)) {
                if (quickBlockDlg.ShowDialog() == DialogResult.OK) {
                    // The sort column is changed before the block or range is set, so they are
                    // built against the index the user picked.
                    if (quickBlockDlg.SelectedIndex != this.SortColumnName) {
                        SetNewSortColumn(quickBlockDlg.SelectedIndex, false, false);
                    }
                    this.SetQuickBlock(quickBlockDlg.SelectedIndex, quickBlockDlg.StartValue, quickBlockDlg.EndValue, quickBlockDlg.SelectedIndexFriendlyName, quickBlockDlg.StartValueText, quickBlockDlg.EndValueText, isRange );
                }
            }
            // The grid is repainted even when the dialog is cancelled.
            RefreshGrid();
        }

        /// <summary>
        /// Recomputes the found start and end values of the current Range from the search values
        /// stored in its RangeSettings; does nothing when there are no settings.
        /// </summary>
        public void UpdateRangeStartEndValues() {
            string sortColumn = SortColumnName;
            // The range is stored against the alternate sort column when the index has one, while
            // the lookup below still uses SortColumnName.
            if (tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(SortColumnName) && tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].UseAlternateSortColumn)
                sortColumn = tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName;
            RangeSettings rangeInfo = this.Range.RangeSettings;
            if (rangeInfo == null) return;
            // A missing end value makes the lookup a single-value range, with StartValue used as
            // both start and end.
            QuickBlockInformation? quickBlockInfo = tableViewInformationObject.GetQuickBlockStartAndEndingValues(SortColumnName, rangeInfo.StartValue, rangeInfo.EndValue == null ? rangeInfo.StartValue : rangeInfo.EndValue);
            if (quickBlockInfo.HasValue) {
                // For a descending index the lookup's start and end keys and values are exchanged.
                // For example, StartValue 'M' and EndValue 'C' become StartValue 'C' and EndValue
                // 'M'.
                if (tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].IsDescendingColumn ) {
                    quickBlockInfo = new QuickBlockInformation() {
                        EndKey = quickBlockInfo.Value.StartKey,
                        StartKey = quickBlockInfo.Value.EndKey,
                        EndValue = quickBlockInfo.Value.StartValue,
                        StartValue = quickBlockInfo.Value.EndValue
                    };
                }

                // The original search values are kept beside the found values, so this lookup can
                // be repeated later.
                this.Range.SetStartAndEnd(sortColumn, rangeInfo.StartValue, quickBlockInfo.Value.StartValue, rangeInfo.EndValue, quickBlockInfo.Value.EndValue, rangeInfo);
            }
        }

        /// <summary>
        /// Applies the dialog's choice. It transforms and orders the values, looks up the matching
        /// start and end records, and stores them in Range or Block. For a block it then scrolls to
        /// the block's first row or reports that nothing matched.
        /// </summary>
        private void SetQuickBlock ( string sortColumnName, object startValue, object endValue, string selectedIndexFriendlyName, string startValueText, string endValueText, bool isRange ) {
            // A range may be set on an empty list; a block may not.
            if (dataGridViewRecords.Rows.Count <= 0 && !isRange ) {
                BMessageBox.Show("Currently there are no records in the list.  Your Quick Block could not be set.", "Quick Block not set...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The type used to compare the two values comes from the start value, or from the end
            // value when start is null. If both are null, no ordering swap is attempted.
            Type startValueType = null;
            if (startValue != null) {
                startValueType = startValue.GetType();
            }
            else if (endValue != null) {
                startValueType = endValue.GetType();
            }
            TableInformation thisTableInfo = tableViewInformationObject.TableInformation;
            // Any per-column transform is applied to both values before they are compared and
            // searched, so the swap and the lookup see the transformed form.
            if (thisTableInfo.IndexColumns.ContainsKey(sortColumnName) && thisTableInfo.IndexColumns[sortColumnName].ModifyDataBeforeSearch != null) {
                thisTableInfo.IndexColumns[sortColumnName].ModifyDataBeforeSearch(ref startValue);
                thisTableInfo.IndexColumns[sortColumnName].ModifyDataBeforeSearch(ref endValue);
            }
            // When RangeTools finds the end value within the range bounded by the start value, the
            // two are exchanged. For example, start 500 and end 100 become start 100 and end 500.
            if (startValueType != null && RangeTools.RangeContainsValue(endValue, startValueType, false, null, startValue) ) {
                object temp = startValue;
                startValue = endValue;
                endValue = temp;
            }

            // columnName, possibly the alternate sort column, is what Range and Block store, while
            // the lookup still uses sortColumnName.
            string columnName = sortColumnName;
            if ( thisTableInfo.IndexColumns.ContainsKey(sortColumnName)  && thisTableInfo.IndexColumns[sortColumnName].UseAlternateSortColumn)
                columnName = thisTableInfo.IndexColumns[sortColumnName].AlternateSortColumnName;
            // When the lookup returns no value, neither Range nor Block is changed here.
            QuickBlockInformation? quickBlockInfo = tableViewInformationObject.GetQuickBlockStartAndEndingValues(sortColumnName, startValue, endValue == null ? startValue : endValue);
            if (quickBlockInfo.HasValue) {
                if (tableViewInformationObject.TableInformation.IndexColumns[sortColumnName].IsDescendingColumn) {
                    quickBlockInfo = new QuickBlockInformation() {
                        EndKey = quickBlockInfo.Value.StartKey,
                        StartKey = quickBlockInfo.Value.EndKey,
                        EndValue = quickBlockInfo.Value.StartValue,
                        StartValue = quickBlockInfo.Value.EndValue
                    };
                }
 
                if (isRange) {
                    RangeSettings newRange = new RangeSettings();
                    // The search values are saved in the new settings so UpdateRangeStartEndValues
                    // can repeat the lookup later.
                    newRange.EndValue = endValue == null ? startValue : endValue;
                    newRange.StartValue = startValue;
                    Range.SetStartAndEnd(columnName, startValue, quickBlockInfo.Value.StartValue, endValue, quickBlockInfo.Value.EndValue, newRange);
                }
                else {
                    // A block is stored by record keys and found values, while a range keeps the
                    // search values beside the found ones.
                    Block.SetStartAndEnd( columnName, quickBlockInfo.Value.StartKey, quickBlockInfo.Value.StartValue, quickBlockInfo.Value.EndKey, quickBlockInfo.Value.EndValue);
                }
            }
            // A range stops here, with no message and no scrolling.
            if (isRange) {
                return;
            }
            // An empty Block after the lookup means no records matched; the message wording is
            // chosen by whether endValue is empty.
            if (Block.IsClear ) {
                if (endValue == null || StringTools.IsEmpty(endValue)) {
                    BMessageBox.Show("No records found with a '" + selectedIndexFriendlyName + "' between the values of '" + startValueText + "' and '" + endValueText + "'.", "No Records Found To Block", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else {
                    BMessageBox.Show("No records found with a '" + selectedIndexFriendlyName + "' containing the value of '" + startValueText + "'.", "No Records Found To Block", MessageBoxButtons.OK , MessageBoxIcon.Information);
                }
            }
            else {
                LorreviaProvider lorreviaProvider = LorreviaProviderFactory.GetProvider(tableViewInformationObject.ConnectionInformation.DBType);
                #region Statement to get the start of the block count ex: select count(0) from X where FieldName < 'block start'
                // blockRowIndex is the number of rows that sort before the block start, which
                // makes it the grid index of the block's first row.
                int blockRowIndex = 0;
                // For a string sort column, an empty start value gives index 0 without running a
                // count.
                if (this.Block.TableInformation.IndexColumns[this.Block.TableInformation.SortField].DataType == typeof(string) && string.IsNullOrEmpty(this.Block.StartValue.ToType<string>()))
                    blockRowIndex = 0;
                else {
                    StringBuilder countSelectCommandText = new StringBuilder();
                    countSelectCommandText.Append("SELECT COUNT(0) AS RecordCount ");
                    countSelectCommandText.Append("FROM " + tableViewInformationObject.GetFromClause(lorreviaProvider) + " ");
                    // Counts rows whose sort value is below the block start or null, within the
                    // view's own where clause. For example, with sorted values null, 'A', 'B', 'C'
                    // and start 'B', the count is 2, the index of 'B'.
                    countSelectCommandText.Append("WHERE (" + tableViewInformationObject.TableInformation.GetSortColumnString(lorreviaProvider, this.Block.SortColumnName) + " < " + lorreviaProvider.DelimitValue(this.Block.StartValue) + " OR " + tableViewInformationObject.TableInformation.GetSortColumnString(lorreviaProvider, this.Block.SortColumnName) + " IS NULL )");
                    countSelectCommandText.Append(this.tableViewInformationObject.WhereClause.Length > 0 ? " AND (" + tableViewInformationObject.WhereClause + ") " : "");
                    // The total comes from the record count label with its thousands separators
                    // removed; the label must hold a number, or Convert throws.
                    blockRowIndex = this.tableViewDataCache.GetSelectedRecordIndex(countSelectCommandText.ToString(), Convert.ToInt32(this.labelRecordCount.Text.Replace(",", "")), false);
                    // For a descending index the result is moved back one row, but never below 0.
                    if (this.Block.TableInformation.IndexColumns[this.Block.TableInformation.SortField].IsDescendingColumn && blockRowIndex > 0 ) 
                        blockRowIndex -= 1;
                }
                #endregion
                // Scrolls the grid to the first row of the block.
                GotoRowIndex(blockRowIndex);
            }
        }

        /// <summary> Sets the block ending point at the integer location of the row index. </summary>
        /// <param name="rowIndex"> The index of the selected record. </param>
        protected virtual void SetBlockEnd(int rowIndex) {
            // Both block setters return silently when blocking is off. They show a message unless
            // exactly one row is selected, even when a row index is given.
            if (!TableViewInit.AllowBlocking) return;
            if (dataGridViewRecords.SelectedRows.Count != 1) {
                BMessageBox.Show("Please select a record to end the block", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow rowItem = null;
            // A non-negative rowIndex is used over the selection; a negative one takes the
            // selected row.
            if (rowIndex >= 0) {
                this.endBlockRow = rowIndex;
                rowItem = tableViewDataCache.RetrieveDataRow(rowIndex, dataGridViewRecords.Rows.Count);
            }
            else {
                rowItem = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count);
                this.endBlockRow = dataGridViewRecords.SelectedRows[0].Index;
            }
            if (rowItem == null) return;
            // The block end is the row's sort value, or its alternate sort column value when the
            // index has one, stored with the row's unique key.
            object blockDataValue = rowItem[SortColumnName];
            string sortColumn = SortColumnName;
            if (tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].UseAlternateSortColumn) {
                blockDataValue = rowItem[tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName];
                sortColumn = tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName;
            }
            Block.SetEnd(sortColumn, rowItem[tableViewInformationObject.UniqueKeyName], blockDataValue);
            // If the end row lies above the start row, the two are swapped and both ends set
            // again; the nested SetBlockEnd then finds start no greater than end and refreshes the
            // grid. For example, start 8 and end 3 become start 3 and end 8.
            if (this.startBlockRow > this.endBlockRow ) {
                int temp = this.startBlockRow;
                this.startBlockRow = this.endBlockRow;
                this.endBlockRow = temp;
                SetBlockStart(this.startBlockRow);
                SetBlockEnd(this.endBlockRow);
            }
            else {
                RefreshGrid();
            }
        }

        /// <summary> Sets the block starting point at the integer location of the row index. </summary>
        /// <param name="rowIndex"> The index of the selected record. </param>
        protected virtual void SetBlockStart ( int rowIndex ) {
            if (!TableViewInit.AllowBlocking ) return;
            if (dataGridViewRecords.SelectedRows.Count != 1) {
                BMessageBox.Show("Please select a record to start the block", "Message",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow rowItem = null;
            if (rowIndex >= 0 ) {
                rowItem = tableViewDataCache.RetrieveDataRow(rowIndex, dataGridViewRecords.Rows.Count);
                this.startBlockRow = rowIndex;
            }
            else {
                rowItem = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count);
                this.startBlockRow = dataGridViewRecords.SelectedRows[0].Index;
            }
            if (rowItem == null) return;
            // As with the end, the start uses the alternate sort column and its value when the
            // index has one.
            object blockDataValue = rowItem[SortColumnName];
            string sortColumn = SortColumnName;
            if (tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].UseAlternateSortColumn) {
                blockDataValue = rowItem[tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName];
                sortColumn = tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName;
            }
            Block.SetStart(sortColumn, rowItem[tableViewInformationObject.UniqueKeyName], blockDataValue);
            RefreshGrid();
        }

        /// <summary> Clears the currently set block. </summary>
        private void ClearBlock () {
            // Does nothing when blocking is off; SetBlock still shows its balloon and updates the
            // toolbar afterwards.
            if (!this.TableViewInit.AllowBlocking) return;
            Block.Clear();
            RefreshGrid();
        }
        #endregion

        #region User Interface / Event Handling

        /// <summary> Raises <see cref="FirstRecordRequested" /> and, unless handled, goes to the first record.</summary>
        private void GotoFirstRecord() {
            // With no rows, no event is raised and nothing moves.
            if (dataGridViewRecords.Rows.Count <= 0) return;
            int rowPosition = 0;
            FirstLastEventArgs e = new FirstLastEventArgs(rowPosition);
            // Handlers can change RowPosition, or set GoToRowHandled to take over the navigation
            // entirely.
            if (this.FirstRecordRequested != null) {
                this.FirstRecordRequested(this, e);
                if (e.GoToRowHandled) return;
            }
            ControlManager.GotoRow(dataGridViewRecords, e.RowPosition);
        }

        /// <summary> Raises <see cref="LastRecordRequested" /> and, unless handled, goes to the last record.</summary>
        private void GotoLastRecord() {
            if (dataGridViewRecords.Rows.Count > 0) {
                // The last row is Rows.Count - 1; handlers can move or take over the navigation as
                // in GotoFirstRecord.
                int rowPosition = dataGridViewRecords.Rows.Count - 1;
                FirstLastEventArgs e = new FirstLastEventArgs(rowPosition);
                if (this.LastRecordRequested != null) {
                    this.LastRecordRequested(this, e);
                    if (e.GoToRowHandled) return;
                }
                ControlManager.GotoRow(dataGridViewRecords, e.RowPosition);
            }
        }

        /// <summary> Pops up a window used by the user to select the index used to sort the records. </summary>
        /// <param name="windowCaption"> The caption of the window.  Used in different table views. </param>
        /// <returns> String value of the index selected by the user. </returns>
        private string PromptUserForIndex(string windowCaption) {
            // Returns the data field of the chosen index, or an empty string if the dialog is
            // cancelled.
            string sortIndex = "";
            SortedList<string, string> indexList = tableViewInformationObject.GetIndexList();
            List<string> indexValues = new List<string>();
            foreach(string index in indexList.Keys) {
                indexValues.Add(index);
            }
            using (GetListItem dlg = new GetListItem(indexValues.ToArray(), windowCaption)) {
                dlg.MaximumDisplayedItems = 15;
                // Preselects the entry whose name matches, ignoring case, the header of the
                // current sort column, but only when that column is visible in the grid.
                for (int i = 0; i < indexValues.Count; i++) {
                    if (this.dataGridViewRecords.Columns.Contains(this.SortColumnName) && this.dataGridViewRecords.Columns[this.SortColumnName].Visible && indexValues[i].ToLower() == this.dataGridViewRecords.Columns[this.SortColumnName].HeaderText.ToLower()) {
                        dlg.SelectedIndex = i;
                        break;
                    }
                }
                if (dlg.ShowDialog() == DialogResult.OK) {
                    // The chosen display name is mapped back to its data field through the index
                    // list.
                    sortIndex = indexList[dlg.SelectedValue.ToString()];
                }
                Application.DoEvents();
            }

            return sortIndex;
        }

        /// <summary> Pops up a window the user will use to select the sort column. </summary>
        private void SelectIndex () {
            string sortIndex = PromptUserForIndex( "Sort Index");
            // An empty result from a cancelled dialog leaves the sort unchanged.
            if (sortIndex.Length > 0) {
                this.SetNewSortColumn(sortIndex);
            }
        }

        /// <summary> Sets the block using a case statement based off of the type passed in. </summary>
        /// <param name="type"> The type of action to take to set the block. </param>
        /// <param name="rowIndex"> Physical 0 based index of the row to set the start or end of the block. </param>
        protected virtual void SetBlock( SetBlockType type, int rowIndex) {
            // The Block toolbar item only anchors the balloon messages; without a tool strip the
            // block is still set.
            ToolStripItem blockMenuItem = null;
            if ( this.associatedToolStrip != null )
                blockMenuItem = ControlTools.GetToolStripItem("Block", this.associatedToolStrip.Items);
            // NextAppropriate cycles by which keys are set. With no start key it starts the block,
            // with no end key it ends it, and with both set it clears it.
            if (type == SetBlockType.NextAppropriate) {
                if (Block.StartKey == null) {
                    SetBlockStart(rowIndex);
                    if ( blockMenuItem != null )
                        BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Started", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
                }
                else if (Block.EndKey == null) {
                    SetBlockEnd(rowIndex);
                    if ( blockMenuItem != null )
                        BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Ended", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
                }
                else {
                    ClearBlock();
                    if ( blockMenuItem != null )
                        BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Cleared", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
                }
            }
            else if (type == SetBlockType.SetStart){
                SetBlockStart( rowIndex);
                if (blockMenuItem != null)
                    BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Started", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
            }
            else if (type == SetBlockType.EndBlock) {
                SetBlockEnd( rowIndex);
                if (blockMenuItem != null)
                    BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Ended", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
            }
            else if (type == SetBlockType.ClearBlock) {
                ClearBlock();
                if (blockMenuItem != null)
                    BalloonTip.Show(blockMenuItem, BalloonTipType.MessageBalloon, "", "Block Cleared", BalloonAlignment.BottomMiddle, BalloonTipIcon.Info);
            }
            // The toolbar is refreshed after each SetBlock call, so the Block item text matches
            // the next step of the cycle.
            UpdateBlockToolbarItems();
        }
        /// <summary> Updates the blocking based toolbar items. </summary>
        public void UpdateBlockToolbarItems () {
            if (this.associatedToolStrip == null) return;
            ToolStripItem blockMenuItem = ControlTools.GetToolStripItem("Block", this.associatedToolStrip.Items);
            ToolStripItem blockEndMenuItem = ControlTools.GetToolStripItem("BlockEnd", this.associatedToolStrip.Items);
            ToolStripItem blockClearMenuItem = ControlTools.GetToolStripItem("BlockClear", this.associatedToolStrip.Items);
            if (blockMenuItem != null) {
                // The Block item text names the step that NextAppropriate will take next.
                if (this.Block.StartKey == null)
                    blockMenuItem.Text = "&Block Start";
                else if (this.Block.EndKey == null)
                    blockMenuItem.Text = "&Block End";
                else
                    blockMenuItem.Text = "&Block Clear";
            }

            // Ending needs a start key; clearing needs a start or an end key.
            if (blockEndMenuItem != null)
                blockEndMenuItem.Enabled = this.Block.StartKey != null;

            if (blockClearMenuItem != null)
                blockClearMenuItem.Enabled = this.Block.StartKey != null || this.Block.EndKey != null;
        }

        /// <summary> Sets the row selection state. </summary>
        /// <param name="row"> The record. </param>
        /// <param name="selected"> true to selected. </param>
        public void SetRowSelectionState ( DataRow row, bool selected ) {
            // selectionDict is keyed by the record's unique key. CheckStateChanged is raised only
            // for keys already in the dictionary, so a record's first selection is stored without
            // the event.
            if (selectionDict.ContainsKey(row[this.TableViewInformation.UniqueKeyName])) {
                selectionDict[row[this.TableViewInformation.UniqueKeyName]] = selected;
                if (this.CheckStateChanged != null)
                    CheckStateChanged(row, selected);
            }
            else
                selectionDict[row[this.TableViewInformation.UniqueKeyName]] = selected;
            dataGridViewRecords.InvalidateRow(dataGridViewRecords.SelectedGridRowIndex);
        }

        /// <summary> Toggles the state of the check box in the first column of the selected row.</summary>
        private void ToggleCurrentRowCheck () {
            if (dataGridViewRecords.SelectedRows.Count != 1) return;
            // Only grids with a selectCheckBox column have row check boxes to toggle.
            if (!dataGridViewRecords.Columns.Contains("selectCheckBox")) return;
            DataRow record = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedGridRowIndex, dataGridViewRecords.Rows.Count);
            // A record already in the dictionary flips its state and raises CheckStateChanged; a
            // new record becomes checked without the event.
            if (selectionDict.ContainsKey(record[this.TableViewInformation.UniqueKeyName])) {
                bool isChecked = selectionDict[record[this.TableViewInformation.UniqueKeyName]];
                isChecked = !isChecked;
                selectionDict[record[this.TableViewInformation.UniqueKeyName]] = isChecked;
                if (CheckStateChanged != null)
                    CheckStateChanged(record, isChecked);
            }
            else
                selectionDict[record[this.TableViewInformation.UniqueKeyName]] = true;
            dataGridViewRecords.InvalidateRow(dataGridViewRecords.SelectedGridRowIndex);
        }

        /// <summary> Spawns the marking thread. </summary>
        /// <param name="selectedRow"> The selected row. </param>
        private void SpawnMarkingThread(int selectedRow) {
            if (!TableViewInit.AllowMarking) return;
            // -1 is passed as the column index when the grid has no mark column.
            int columnIndex = -1;
            if (dataGridViewRecords.Columns[tableViewInformationObject.MarkedFieldName] != null) {
                columnIndex = dataGridViewRecords.Columns[tableViewInformationObject.MarkedFieldName].DisplayIndex;
            }
            // The worker does the toggle, and the completion handler does the repaint, the change
            // record and the label update.
            this.markingThreadPool.QueueWorkItem(new ThreadPoolDoWorkEventHandler(ToggleMark_Worker),
              new ThreadPoolRunWorkerCompletedEventHandler(ToggleMark_WorkerCompleted), new object[] { selectedRow, columnIndex });
        }

        /// <summary> Requests the row repaint. </summary>
        /// <param name="rowIndex"> 0 based physical row index number. (-1 to request a repaint on everything)</param>
        /// <param name="cellIndex"> Ignored </param>
        private void RequestRowRepaint(int rowIndex, int cellIndex) {
            // A negative rowIndex repaints the whole grid instead of one row.
            if (rowIndex >= 0)
                dataGridViewRecords.InvalidateRow(rowIndex);
            else
                dataGridViewRecords.Invalidate();
            // DoEvents processes pending messages so the invalidated area is painted now rather
            // than later.
            Application.DoEvents();
        }

        /// <summary> This method refreshes the datagrid by forcing repaint of all cells. </summary>
        public void RefreshGrid() {
            dataGridViewRecords.Invalidate();
        }

        /// <summary> This method sets the color of the row for the specified row index. </summary>
        /// <param name="rowIndex"> This is the index of the row that will be changed. </param>
        private void UpdateRowColor(int rowIndex) {
            // When the view is built on a DataSet the row comes from it; otherwise it comes from
            // the data cache.
            DataRow dr;
            if (this.TableViewInit.DataSet == null)
                dr = tableViewDataCache.RetrieveDataRow(rowIndex, dataGridViewRecords.Rows.Count);
            else
                dr = this.GetRowFromDataSet(rowIndex);
            // When no row is found, the virtual row count is reset and the control invalidated,
            // and no colors are set.
            if (dr == null) {
                SetVirtualRowCount();
                this.Invalidate();
                return;
            }

            // The defaults are a white background and black text for rows that are neither marked
            // nor in the block.
            Color rowcolor = Color.White, rowTextColor = Color.Black;

            bool isMarked = false;

            // Marking changes only the background; the text stays black unless the block or the
            // custom hook changes it.
            if ( this.TableViewInit.AllowMarking && dr.Table.Columns.Contains(tableViewInformationObject.MarkedFieldName) && dr[tableViewInformationObject.MarkedFieldName] != null && dr[tableViewInformationObject.MarkedFieldName] != DBNull.Value && IsRowMarked(dr)) {
                rowcolor = MarkColor;
                isMarked = true;
            }

            bool hilightrow = false;
            // Block membership is tested by unique key and sort value, using the sort column's
            // data type, sort direction and case sensitivity.
            if (this.TableViewInit.AllowBlocking && this.Block != null && !String.IsNullOrEmpty(this.Block.SortColumnName)) {
                object sortColumnValue = dr[this.Block.SortColumnName];
                hilightrow = this.Block.ContainsRecord(dr[tableViewInformationObject.UniqueKeyName], sortColumnValue, this.tableViewInformationObject.TableInformation.GetColumnDataTypes(this.Block.SortColumnName).DataType, this.tableViewInformationObject.IsSortColumnAscending(this.Block.SortColumnName), tableViewInformationObject.IsColumnCaseSensitive(this.Block.SortColumnName));
                if (hilightrow ) {
                    rowcolor = BlockColor;
                    rowTextColor = BlockTextColor;
                }
                // A row that is both marked and in the block gets its own color pair, which
                // overrides the block colors.
                if ( isMarked && hilightrow) {
                    rowcolor = MarkBlockColor;
                    rowTextColor = MarkBlockTextColor;
                }
            }

            // The information object can override both colors last, given the row and its mark and
            // block state.
            tableViewInformationObject.SetCustomRowColor(ref rowTextColor, ref rowcolor, dr, isMarked, hilightrow);

            // Styles are assigned only when they differ, so unchanged rows get no new style values
            // on repaint.
            if (dataGridViewRecords.Rows[rowIndex].DefaultCellStyle.ForeColor != rowTextColor)
                dataGridViewRecords.Rows[rowIndex].DefaultCellStyle.ForeColor = rowTextColor;
            if (dataGridViewRecords.Rows[rowIndex].DefaultCellStyle.BackColor != rowcolor)
                dataGridViewRecords.Rows[rowIndex].DefaultCellStyle.BackColor = rowcolor;
            // The row Tag holds the text color for marked or blocked rows, and null otherwise.
            Color? tagColor = null;
            if (isMarked || hilightrow)
                tagColor = rowTextColor;
            dataGridViewRecords.Rows[rowIndex].Tag = tagColor;
            dr = null;
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns null when no table view information is loaded.
        /// </summary>
        public TableViewInformationColumn[] GetTableViewColumns () {
            if (tableViewInformationObject == null) return null;
            return tableViewInformationObject.GetTableViewColumns();
        }
    }
}
