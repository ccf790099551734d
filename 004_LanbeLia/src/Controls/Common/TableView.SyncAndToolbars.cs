/*
 * Loads the virtual grid's row count and selected position, either from the paged record cache or
 * from an attached DataSet, on the calling thread or on a background worker. Every reload detaches
 * the grid's CellValueNeeded and RowPrePaint handlers and hides the grid unless progress display
 * is suppressed. GridDataLoaded then sets the row count, moves to the selected row and reattaches
 * the handlers. The same part builds the toolbar, whose item names are the keys HandleToolBarClick
 * switches on, and shows the record count dialog for blocked and marked records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.TableViewInformation;
using LanbeLia.Dialog.Internal;
using LanbeLia.Dialog;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A table view control
    /// </summary>
    public partial class TableView : LanbeLia.Controls.Base.BRALANORUserControl, LanbeLia.Interfaces.IMainControl, IEscapeToControl, LanbeLia.Interfaces.IThemedControl
    {
        #region Data Load Methods

        /// <summary>
        /// Resets the filter label and filter string, then picks a mask for the column.
        /// SearchMaskDelegate is tried first. A non-empty list from SearchMasksDelegate replaces it
        /// with its first entry and shows the multiple-filters label. The static SearchMask is used
        /// only if no mask was found yet. For example, if the first delegate gives "A" and the list
        /// is ["B","C"], the mask is "B" and the label is visible. Columns that are not index
        /// columns end with an empty mask.
        /// </summary>
        private void UpdateColumnFilterMasks(string columnName)
        {
            lbHasMultipleFilters.Visible = false;
            ClearFilterString();
            filterMask = string.Empty;
            if (!string.IsNullOrEmpty(columnName) && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(columnName))
            {
                if (tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMaskDelegate != null)
                {
                    filterMask = tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMaskDelegate();
                }
                if (tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMasksDelegate != null)
                {
                    filterMasks = tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMasksDelegate();
                    if (filterMasks.Count > 0)
                    {
                        filterMask = filterMasks[0];
                        lbHasMultipleFilters.Visible = true;
                    }
                }
                if (string.IsNullOrEmpty(filterMask) && !string.IsNullOrEmpty(tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMask))
                {
                    filterMask = tableViewInformationObject.TableInformation.IndexColumns[columnName].SearchMask;
                }
            }
        }

        /// <summary>
        /// Ensures that the tableview is set to an appropriate position for the current record
        /// </summary>
        public void SetTableViewPositionToCurrentRecordAsync()
        {
            // Before the first successful load there is no grid position to correct, so the call
            // does nothing.
            if (!loadedData) { return; }

            TableInformation tableInformation = null;
            // The global table information entry takes precedence; the control's own
            // TableViewInformation is used only when the global dictionary has no entry for this
            // table.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            { tableInformation = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName]; }
            else if (this.TableViewInformation != null)
            { tableInformation = this.TableViewInformation.TableInformation; }
            if (tableInformation == null) { return; }
            // This four-element order (key value, sort field, sort value, key field) is what
            // parentChangedWorker_DoWork has to unpack, and it differs from the six-element order
            // built in SychronizeTableViewAsync.
            object[] args = new object[4] { tableInformation.KeyValue, tableInformation.SortField, tableInformation.SortValue, tableInformation.KeyField };

            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += new DoWorkEventHandler(parentChangedWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(parentChangedWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(args);
        }

        /// <summary>
        /// Clears the cached records and then reloads them and puts the control at the current record
        /// </summary>
        public void ReloadTableViewCachesSync()
        {
            // Does the same work as the async path but blocks the calling thread and always forces
            // a full cache reload.
            if (Disposing || IsDisposed) { return; }
            selectionDict.Clear();
            // The grid's value and paint handlers are detached while the cache is rebuilt so the
            // grid does not pull cells from a half-loaded cache; GridDataLoaded reattaches them.
            this.dataGridViewRecords.CellValueNeeded -= dataGridViewRecords_CellValueNeeded;
            this.dataGridViewRecords.RowPrePaint -= dataGridViewRecords_RowPrePaint;
            TableInformation tableInformation = null;

            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName)) { tableInformation = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName]; }
            object[] results = new object[0];

            if (tableInformation != null)
            {
                // An empty update dictionary together with forceCacheReload set to true sends
                // LoadGridData down its full reload branch.
                results = LoadGridData(tableInformation.KeyField, tableInformation.KeyValue, tableInformation.SortField, tableInformation.SortValue, new Dictionary<string, object>(), true, results);
            }
            else
            {
                // Without a global table entry, no key or sort position is known, so the load runs
                // with null key and sort values.
                results = LoadGridData(null, null, null, null, new Dictionary<string, object>(), true, results);
            }
            // Disposal is checked again after the load so the grid of a disposed control is never
            // touched.
            if (Disposing || IsDisposed) { return; }
            loadedData = true;

            // LoadGridData always returns the selected row index at position 0 and the total
            // record count at position 1.
            int rowIndex = (int)results[0];
            int totalRecords = (int)results[1];
            GridDataLoaded(rowIndex, totalRecords);
        }

        /// <summary>
        /// Same as the synchronous reload, but run on a background worker: empty updates with a
        /// forced cache reload.
        /// </summary>
        public void ReloadTableViewCachesAsync()
        {
            SychronizeTableViewAsync(new Dictionary<string, object>(), true);
        }

        /// <summary>
        /// Asynchronously syncronizes the cached records for a Data Tableview
        /// </summary>
        public void SychronizeTableViewAsync()
        {
            // With no field updates and no forced reload, LoadGridData recomputes the selected
            // index and rebuilds the select template.
            SychronizeTableViewAsync(new Dictionary<string, object>());
        }

        /// <summary>
        /// Asynchronously syncronizes the cached records for a Data Tableview
        /// </summary>
        /// <param name="fieldValueUpdates">The updates to implement when reloading the cache</param>
        public void SychronizeTableViewAsync(Dictionary<string, object> fieldValueUpdates)
        {
            // Field updates without a forced reload let LoadGridData patch the cached record
            // instead of rebuilding the cache.
            SychronizeTableViewAsync(fieldValueUpdates, false);
        }

        /// <summary>
        /// Asynchronously syncronizes the cached records for a Data Tableview
        /// </summary>
        /// <param name="fieldValueUpdates">The updates to implement when reloading the cache</param>
        /// <param name="forceCacheReload">Dictates whether to force a reload of the cache or not</param>
        public void SychronizeTableViewAsync(Dictionary<string, object> fieldValueUpdates, bool forceCacheReload)
        {
            TableInformation tableInformation = null;

            // If neither source yields table information, the method returns before changing any
            // grid state.
            if (!ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName) && this.TableViewInformation != null)
            { tableInformation = this.TableViewInformation.TableInformation; }

            else if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            { tableInformation = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName]; }

            if (tableInformation == null) { return; }
            // Selections are cleared because the row indexes they refer to may shift after the
            // reload.
            selectionDict.Clear();
            this.dataGridViewRecords.CellValueNeeded -= dataGridViewRecords_CellValueNeeded;
            this.dataGridViewRecords.RowPrePaint -= dataGridViewRecords_RowPrePaint;

            // When progress display is suppressed, the grid stays visible and no progress bar is
            // shown. Otherwise the grid stays hidden until the completion handler shows it again.
            if (!dontShowProgress)
            {
                dataGridViewRecords.Visible = false;

                EnableProgressBar(true);
            }

            // syncronizeTableWorker_DoWork reads this array by position: key field, key value,
            // sort field, sort value, field updates and force flag.
            object[] args = new object[6] { tableInformation.KeyField, tableInformation.KeyValue, tableInformation.SortField, tableInformation.SortValue,fieldValueUpdates, forceCacheReload };

            UpdateShowHideInactiveState();

            BRALANORBackgroundWorker worker = new BRALANORBackgroundWorker(this);
            worker.DoWork += new DoWorkEventHandler(syncronizeTableWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(syncronizeTableWorker_RunWorkerCompleted);
            worker.RunWorkerAsync(args);
        }


        /// <summary>
        /// Runs when the background load ends. On error, the handlers are reattached and the grid
        /// is shown, but loadedData is not set. If no load has succeeded before,
        /// SetTableViewPositionToCurrentRecordAsync keeps returning early.
        /// </summary>
        private void syncronizeTableWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Disposing || IsDisposed) { return; }
            if (e.Error != null)
            {
                EnableProgressBar(false);
                this.dataGridViewRecords.CellValueNeeded += dataGridViewRecords_CellValueNeeded;
                this.dataGridViewRecords.RowPrePaint += dataGridViewRecords_RowPrePaint;
                dataGridViewRecords.Visible = true;
                return;
            }
            loadedData = true;

            // The result is the two-element array from LoadGridData: selected index, then total
            // count.
            object[] results = e.Result as object[];
            int rowIndex = (int)results[0];
            int totalRecords = (int)results[1];
            GridDataLoaded(rowIndex, totalRecords);
        }

        /// <summary>
        /// Shared completion step for the synchronous and asynchronous reloads. The virtual row
        /// count is set before GotoRowIndex so the target index exists in the grid. The handlers
        /// are reattached only after the row count is in place.
        /// </summary>
        private void GridDataLoaded(int rowIndex, int totalRecords)
        {
            SetVirtualRowCount(totalRecords);

            //Set active index label
            SetActiveIndexLabel();

            //Go to the row selected for the table
            GotoRowIndex(rowIndex);

            EnableProgressBar(false);
            this.dataGridViewRecords.CellValueNeeded += dataGridViewRecords_CellValueNeeded;
            this.dataGridViewRecords.RowPrePaint += dataGridViewRecords_RowPrePaint;
            dataGridViewRecords.Visible = true;

            // SpecialSetFocusOnTableViewSelected works as a one-shot request: the grid takes focus
            // once and the flag is then cleared.
            if (this.MainFormControl != null && this.MainFormControl.SpecialSetFocusOnTableViewSelected)
            {
                dataGridViewRecords.Focus();
                dataGridViewRecords.Select();
            }

            if (this.MainFormControl != null)
            {
                this.MainFormControl.SpecialSetFocusOnTableViewSelected = false;
            }
            //Set the data grid view columns to resize automatically
            foreach (DataGridViewColumn column in dataGridViewRecords.Columns)
            {
                // Setting each column to NotSet and back to its own mode makes the grid apply that
                // auto-size mode again against the newly loaded rows.
                DataGridViewAutoSizeColumnMode columnMode = column.AutoSizeMode;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                column.AutoSizeMode = columnMode;
            }

            // The filter mask follows the current sort column, so it is recomputed after every
            // load.
            UpdateColumnFilterMasks(SortColumnName);
            if (AsyncDataLoadCompleted != null)
            {
                AsyncDataLoadCompleted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs on the worker thread and only calls LoadGridData, whose result becomes e.Result for
        /// the completion handler.
        /// </summary>
        private void syncronizeTableWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = e.Argument as object[];

            string keyField = (string)args[0];
            object keyValue = args[1];
            string sortField = (string)args[2];
            object sortValue = args[3];

            Dictionary<string, object> fieldValueUpdates = null;
            bool forceCacheReload = false;
            // For DataSet-backed views, the updates and force flag are left as null and false;
            // LoadGridData's DataSet branch does not read them.
            if (this.TableViewInit.DataSet == null)
            {
                fieldValueUpdates = args[4] as Dictionary<string, object>;
                forceCacheReload = (bool)args[5];
            }

            object[] results = new object[0];

            results = LoadGridData(keyField, keyValue, sortField, sortValue, fieldValueUpdates, forceCacheReload, results);

            e.Result = results;
        }

        /// <summary>
        /// In cache mode, the total comes from the count command and the selected index from the
        /// record-position count command. A forced reload, or an empty update set, rebuilds the
        /// select template around that index. With updates, a record missing from the cache is
        /// fetched as one element at its computed index. A cached record instead gets the updates
        /// merged in and its index is recomputed. In DataSet mode, the index is always 0 and the
        /// total is the DataSet row count. The incoming results array is replaced.
        /// </summary>
        private object[] LoadGridData(string keyField, object keyValue, string sortField, object sortValue, Dictionary<string, object> fieldValueUpdates, bool forceCacheReload, object[] results)
        {
            if (this.TableViewInit.DataSet == null)
            {
                bool recordExistsInCache = tableViewDataCache.RecordExistsInCache(keyField, keyValue);

                string countCommand = tableViewInformationObject.GetSqlCountCommandForRecordPosition(sortField, sortValue, keyValue);

                int totalRecords = tableViewDataCache.GetTotalRecordCount(tableViewInformationObject.GetSqlCountCommand());

                int selectedRecordIndex = 0;
                // In this branch fieldValueUpdates must not be null, because its Count is read;
                // both callers pass a dictionary when no DataSet is attached.
                if (forceCacheReload || fieldValueUpdates.Count == 0)
                {
                    selectedRecordIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, totalRecords);
                    tableViewDataCache.SetSelectCommandTemplateString(tableViewInformationObject.GetSqlSelectRecordsCommandTemplate(tableViewDataCache.SortColumnName),
                        selectedRecordIndex, totalRecords, tableViewDataCache.SortColumnName, tableViewInformationObject.IsSortColumnAscending(sortField));
                }
                else
                {
                    if (!recordExistsInCache)
                    {
                        selectedRecordIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, totalRecords);
                        tableViewDataCache.RetrieveElement(selectedRecordIndex, totalRecords, sortField);
                    }

                    // Example: updates {"Name": "X"} for a cached record also get the key field
                    // and sort field values added if absent, so UpdateCacheWithData can find the
                    // row and place it by sort order.
                    if (fieldValueUpdates.Count > 0 && recordExistsInCache)
                    {
                        //Add key field and sort field
                        if (!fieldValueUpdates.ContainsKey(keyField)) { fieldValueUpdates.Add(keyField, keyValue); }
                        if (!fieldValueUpdates.ContainsKey(sortField)) { fieldValueUpdates.Add(sortField, sortValue); }

                        //Update the grid
                        tableViewDataCache.UpdateCacheWithData(totalRecords, countCommand, sortField, keyField, fieldValueUpdates);
                        selectedRecordIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, totalRecords);
                    }
                }

                results = new object[] { selectedRecordIndex, totalRecords };
            }
            else
            {
                int totalRecords = GetDataSetRowCount();
                results = new object[] { 0, totalRecords };
            }

            return results;
        }

        #endregion

        #region Toolbar and menu item creation Methods

        /// <summary>
        /// Creates the menu item associated with the control
        /// </summary>
        /// <returns>The Main Menu Item for the TableView</returns>
        public virtual ToolStripMenuItem CreateMenuItem()
        {
            // The base control supplies no menu item; a derived view can override this to supply
            // one.
            return null;
        }

        /// <summary>
        /// Creates the toolbar associated with the control
        /// </summary>
        /// <returns>The toolbar</returns>
        public virtual ToolStrip CreateToolbar()
        {
            // By default, the split button children are created with click handlers attached.
            return CreateToolbar(true);
        }

        /// <summary>
        /// Creates the toolbar associated with the control
        /// </summary>
        /// <param name="addClickHandlerToSplitButtons">Determines whether to add a click handler to the split button</param>
        /// <returns>The toolbar</returns>
        public virtual ToolStrip CreateToolbar(bool addClickHandlerToSplitButtons)
        {
            // Item names given to the builder ("PageUp", "Block", "MarkAll", and so on) are the
            // keys HandleToolBarClick switches on, so renaming one here means changing its case
            // there too.
            ToolBarButtonBuilder toolBarButtonBuilder = new ToolBarButtonBuilder();

            //Set the standard buttons
            toolBarButtonBuilder.AddButton("Page Up", "Go to the previous page of records in the table", ToolBarImage.PageUp, "PageUp", ToolStripItemDisplayStyle.Image);
            toolBarButtonBuilder.AddButton("Page Down", "Go to the next page of records in the table", ToolBarImage.PageDown, "PageDown", ToolStripItemDisplayStyle.Image);

            //database search
            toolBarButtonBuilder.AddButton("&S", "Search for a record", ToolBarImage.Find, "Search", ToolStripItemDisplayStyle.ImageAndText);
            //change sort index
            toolBarButtonBuilder.AddButton("&I", "Change the current sort index", ToolBarImage.Index, "Index", ToolStripItemDisplayStyle.ImageAndText);

            toolBarButtonBuilder.AddSeperator();

            // The block button label reflects the block state. If both start and end keys are set,
            // it reads "Block Clear". A block with only a start key is cleared and the label reads
            // "Block Start". With no keys set, it also reads "Block Start".
            if (this.TableViewInit.AllowBlocking && Block != null)
            {
                if (Block.StartKey != null && Block.EndKey != null)
                { toolBarButtonBuilder.AddSplitButton("&Block Clear", "Clear block of records", ToolBarImage.Block, "Block"); } //toggle btn
                else
                {
                    if (Block.StartKey != null && Block.EndKey == null)
                    {
                        ClearBlock();
                    }
                    //toggle button between the undefined and Start states
                    toolBarButtonBuilder.AddSplitButton("&Block Start", "Set the first record in a block", ToolBarImage.Block, "Block");
                }

                toolBarButtonBuilder.AddSplitButtonChild("Block", "Block &Start", "Set the first record in a block", ToolBarImage.MenuItem, "BlockStart", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
                // Block End is enabled only once a start key exists. Block Clear is enabled when
                // either key is set.
                toolBarButtonBuilder.AddSplitButtonChild("Block", "Block &End", "Set the last record in a block", ToolBarImage.MenuItem, "BlockEnd", ToolStripItemDisplayStyle.Text, Block.StartKey != null, addClickHandlerToSplitButtons);
                toolBarButtonBuilder.AddSplitButtonChildSeperator("Block");
                toolBarButtonBuilder.AddSplitButtonChild("Block", "Block &Clear", "Clear the block of records", ToolBarImage.MenuItem, "BlockClear", ToolStripItemDisplayStyle.Text, Block.StartKey != null || Block.EndKey != null, addClickHandlerToSplitButtons);
                toolBarButtonBuilder.AddButton("&Quick Block", "Manually specify a start and end value at the same time", ToolBarImage.QuickBlock, "QuickBlock");
            }

            if (this.TableViewInit.AllowMarking)
            {
                toolBarButtonBuilder.AddSplitButton("&Mark", "Mark selected record", ToolBarImage.MenuItem, "Mark");
                toolBarButtonBuilder.AddSplitButtonChild("Mark", "Mark &selected record", "Mark selected record", ToolBarImage.MenuItem, "MarkSelected", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
                toolBarButtonBuilder.AddSplitButtonChildSeperator("Mark");
                toolBarButtonBuilder.AddSplitButtonChild("Mark", "Mark &all records", "Mark all records", ToolBarImage.MenuItem, "MarkAll", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
                toolBarButtonBuilder.AddSplitButtonChild("Mark", "&Unmark all records", "Unmark all records", ToolBarImage.MenuItem, "UnmarkAll", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);

                if (this.TableViewInit.AllowBlocking)
                {
                    toolBarButtonBuilder.AddSplitButtonChildSeperator("Mark");
                    toolBarButtonBuilder.AddSplitButtonChild("Mark", "Mark current &block", "Mark current block", ToolBarImage.MenuItem, "MarkBlock", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
                    toolBarButtonBuilder.AddSplitButtonChild("Mark", "Unmark current b&lock", "Unmark current block", ToolBarImage.MenuItem, "UnmarkBlock", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
                }
                toolBarButtonBuilder.AddButton("Q&uick Mark", "Mark several records at a time", ToolBarImage.MenuItem, "QuickMark");
            }

            // Count is offered only when blocking or marking is allowed, since the count dialog
            // reports block and mark totals.
            if (this.TableViewInit.AllowBlocking || this.TableViewInit.AllowMarking)
            {
                toolBarButtonBuilder.AddSeperator();
                toolBarButtonBuilder.AddButton("&Count", "Count the number of records", ToolBarImage.Count, "CountAll");
            }

            if (this.TableViewInit.AllowBlocking || this.TableViewInit.AllowMarking)
            {
                toolBarButtonBuilder.AddSeperator();
            }

            //sets, resets
            toolBarButtonBuilder.AddSplitButton("&Tools", "Various tools to use on the tableview", ToolBarImage.ActionButton, "Tools");

            //reset columns
            toolBarButtonBuilder.AddSplitButtonChild("Tools", "&Reset Columns", "Reset column orders/widths for the " + ControlName + " Table.", ToolBarImage.FilterColumnsMenuItem, "ResetColumns", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);


            // Set Fields appears when the table defines set fields or when a SetFieldsClicked
            // handler is attached.
            if (this.tableViewInformationObject.TableInformation.SetFieldsCollection.Count > 0 || this.SetFieldsClicked != null)
            {
                //Set fields
                toolBarButtonBuilder.AddSplitButtonChildSeperator("Tools");
                toolBarButtonBuilder.AddSplitButtonChild("Tools", "&Set Fields", "Set Fields for the " + ControlName + " Table.", ToolBarImage.FilterColumnsMenuItem, "SetFields", ToolStripItemDisplayStyle.Text, true, addClickHandlerToSplitButtons);
            }

            ToolStrip toolStrip = new ToolStrip();

            ToolStripItem[] buttons = toolBarButtonBuilder.GetButtons();
            // The strip is hidden and its layout suspended while items are added, to avoid a
            // relayout for each item.
            toolStrip.Visible = false;
            toolStrip.SuspendLayout();
            foreach (ToolStripItem button in buttons)
            {
                // Search and Index show their mnemonic text overlaid on the image with a
                // transparent text color.
                if (button.Name == "Search" || button.Name == "Index")
                {

                    button.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    button.TextImageRelation = TextImageRelation.Overlay;
                    button.ForeColor = Color.Transparent;
                }

                // Removing the handler before adding it keeps this method from attaching it twice
                // to the same button. The handler refreshes the block items each time the
                // drop-down opens.
                if (button.Name == "Block")
                {
                    (button as BToolStripSplitButton).DropDownOpening -= BlockToolItem_DropDownOpening;
                    (button as BToolStripSplitButton).DropDownOpening += BlockToolItem_DropDownOpening;
                }

                toolStrip.Items.Add(button);
            }
            toolStrip.ResumeLayout();
            // Keeps a reference to the most recently created strip and announces it through
            // TableViewToolStripCreated.
            associatedToolStrip = toolStrip;
            if (TableViewToolStripCreated != null)
            {
                TableViewToolStripCreated(this, associatedToolStrip);
            }
            return toolStrip;
        }

        /// <summary>
        /// Called when a Drop Down Opening.
        /// </summary>
        private void BlockToolItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateBlockToolbarItems();
        }

        #endregion

        #region Toolbar and Menu Item Event Handlers

        /// <summary>
        /// Gets the selected datarow
        /// </summary>
        /// <returns>The selected datarow</returns>
        public DataRow GetSelectedDataRow()
        {
            // A row is returned only when exactly one row is selected; zero or several selections
            // give null.
            if (dataGridViewRecords.SelectedRows.Count != 1)
            {
                return null;
            }

            if (this.TableViewInit.DataSet == null)
            {
                // In cache mode, the row is fetched from the cache by grid index, with the grid's
                // row count as the total. Its table is renamed to this view's table name.
                DataRow row = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count);
                if (row != null && row.Table != null)
                {
                    row.Table.TableName = this.TableName;
                }
                return row;
            }
            else
            {
                DataRow row = this.GetRowFromDataSet(dataGridViewRecords.SelectedRows[0].Index);
                if (row != null && row.Table != null)
                {
                    row.Table.TableName = this.TableName;
                }
                return row;
            }

        }

        /// <summary>
        /// When a toolstrip button is clicked, this handles the call
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="clickedItem">The item that was clicked</param>
        public void HandleToolBarClick(object sender, ToolStripItem clickedItem)
        {
            // Clicks are ignored while the control has no parent or when the clicked item is
            // disabled.
            if (Parent == null) { return; }

            if (!clickedItem.Enabled) { return; }

            switch (clickedItem.Name)
            {
                //Transition
                case "PageUp":
                    FocusDataGrid();
                    // SendKeys delivers the key to whatever has focus, so the grid is focused
                    // first.
                    SendKeys.Send("{PGUP}");
                    break;
                case "PageDown":
                    FocusDataGrid();
                    SendKeys.Send("{PGDN}");
                    break;
                case "Block":
                    // An index of -1 passes no row; the NextAppropriate block type decides the
                    // next block step itself.
                    SetBlock(SetBlockType.NextAppropriate, -1);
                    break;
                case "BlockStart":
                    if (dataGridViewRecords.SelectedRows.Count > 0) { SetBlock(SetBlockType.StartBlock, dataGridViewRecords.SelectedRows[0].Index); }
                    break;
                case "BlockEnd":
                    if (dataGridViewRecords.SelectedRows.Count > 0) { SetBlock(SetBlockType.EndBlock, dataGridViewRecords.SelectedRows[0].Index); }
                    break;
                case "BlockClear":
                    SetBlock(SetBlockType.ClearBlock, -1);
                    break;
                case "Index":
                    SelectIndex(); break;
                case "Search":
                    DoFind();
                    break;
                case "QuickBlock":
                    DoQuickBlock();
                    // Quick block can change the block keys, so the block items are refreshed
                    // afterwards.
                    UpdateBlockToolbarItems();
                    break;
                case "QuickMark":
                    DoQuickMark();
                    break;
                case "Mark":
                    (clickedItem as BToolStripSplitButton).ShowDropDown();
                    break;
                case "MarkSelected":
                    MarkRecords(MarkType.CurrentRecord, clickedItem);
                    break;
                case "MarkAll":
                    MarkRecords(MarkType.AllRecords, clickedItem);
                    break;
                case "UnmarkAll":
                    MarkRecords(MarkType.UnmarkAllRecords, clickedItem);
                    break;
                case "MarkBlock":
                    MarkRecords(MarkType.Block, clickedItem);
                    break;
                case "UnmarkBlock":
                    MarkRecords(MarkType.UnmarkBlock, clickedItem);
                    break;
                case "CountAll":
                    CountAllRecords();
                    break;
                case "Tools":
                    (clickedItem as BToolStripSplitButton).ShowDropDown();
                    break;
                case "SetFields":
                    SetFields();
                    break;
                case "ResetColumns":
                    // Resetting column order and width happens only after the user confirms with
                    // Yes.
                    DialogResult dr = BMessageBox.Show("Are you sure you wish to reset the columns to their default order and width?", "Reset Column Defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr != DialogResult.Yes) { break; }
                    ResetColumns(true);
                    break;
                default:
                    // Names not handled here are passed to OnToolBarButtonClicked, so derived
                    // views can add their own toolbar items.
                    OnToolBarButtonClicked(clickedItem);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Shows a modal summary of the total record count and, when enabled, the counts of records
        /// in the block and of marked records.
        /// </summary>
        private void CountAllRecords()
        {
            int blockRecordsIncluded = 0;
            int markedRecordsIncluded = 0;
            int total = this.TotalRecords;

            if (this.TableViewInit.AllowBlocking)
            {
                blockRecordsIncluded = CountRecordsInBlock(true);
            }

            if (this.TableViewInit.AllowMarking)
            {
                markedRecordsIncluded = CountMarkedRecords(true);
            }

            RecordCountForm form = null;
            // A configured form type is created by reflection and cast to RecordCountForm, so it
            // must derive from RecordCountForm or the cast throws.
            if (ApplicationGlobal.ApplicationConstants.RecordCountFormType != null)
            {
                form = (RecordCountForm)Activator.CreateInstance(ApplicationGlobal.ApplicationConstants.RecordCountFormType);
            }
            else
            {
                form = new RecordCountForm();
            }

            if (form == null) { return; }
            // !Block.IsClear tells the form whether a block is currently defined.
            form.SetValues(TableViewInit.AllowBlocking, TableViewInit.AllowMarking, total, !Block.IsClear, blockRecordsIncluded, markedRecordsIncluded);
            form.ShowDialog();
            // The modal form is disposed as soon as ShowDialog returns.
            form.Dispose();
            form = null;
        }
    }
}
