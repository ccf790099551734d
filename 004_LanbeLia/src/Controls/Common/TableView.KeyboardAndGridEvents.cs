/*
 * Filters, navigates and feeds the record grid of TableView, and keeps the current filters and
 * column layout in the user settings. The hide-inactive checkbox writes a per-table setting and
 * edits TableViewInformation.WhereClause, then reloads the caches with progress display
 * suppressed. For the ZipCodes table the same checkbox instead rebuilds the clause from the saved
 * original plus a state filter. Key handling is split: PreviewKeyDown handles Alt+Up/Down mask
 * cycling, scrolling, row repaint and Home/End positioning, while KeyDown opens records, runs Ctrl
 * shortcuts and passes the remaining keys to ProcessFilterKeyPress. ProcessFilterKeyPress builds
 * FilterString, optionally through a MaskedTextProvider, and then reselects the matching row.
 * CellValueNeeded supplies each cell from tableViewDataCache when no DataSet is set, or from the
 * DataSet otherwise.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using LanbeLia.Controls.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A user interface object used to display records in a database to the user.  This object also handles record navigation.
    /// </summary>
    public partial class TableView : BRALANORUserControl, Interfaces.IMainControl, Interfaces.IEscapeToControl, Interfaces.IThemedControl
    {
        /// <summary>
        /// Handles hiding or showing inactive rows if the check box is clicked.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void ckHideInactive_CheckedChanged(object sender, EventArgs e)
        {
            // On the ZipCodes table (case-insensitive match) the checkbox means "filter lookups by
            // the selected state", not "hide inactive rows".
            if (TableViewInformation.TableInformation.TableName.Equals("ZipCodes", StringComparison.InvariantCultureIgnoreCase))
            {
                HandlePrimaryStateFilterChecked();
            }
            else
            {
                // A table with no stored entry counts as hidden, so checking the box first time
                // changes nothing, while unchecking it stores false and removes the clause.
                bool hide = true;

                if (ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable.ContainsKey(TableViewInformation.TableName))
                {
                    hide = DataTools.ToType<bool>(ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[TableViewInformation.TableName]);
                }

                // Only a real change against the stored value edits the where clause and reloads;
                // setting Checked to the value already stored is a no-op.
                if (hide != ckHideInactive.Checked)
                {
                    ApplicationGlobal.UserDatabaseSettings.HideInactiveRowsInTable[TableViewInformation.TableName] = ckHideInactive.Checked;
                    ModifyWhereToHideInactive(ckHideInactive.Checked);

                    // Before the first load only the where clause is changed; the later load picks
                    // it up.
                    if (loadedData)
                    {
                        // dontShowProgress is true only while ReloadTableViewCachesAsync is being
                        // called, and is reset as soon as that call returns.
                        dontShowProgress = true;
                        ReloadTableViewCachesAsync();
                        dontShowProgress = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same reload pattern as the hide-inactive path, but the where clause is rebuilt by
        /// SetStateLookupFilter.
        /// </summary>
        private void HandlePrimaryStateFilterChecked()
        {
            SetStateLookupFilter();
            if (loadedData)
            {
                dontShowProgress = true;

                ReloadTableViewCachesAsync();
                dontShowProgress = false;
            }
        }

        /// <summary>
        /// Rebuilds WhereClause from originalZipcodeLookupWhereClause each time, so repeated
        /// toggles never stack filters; the checkbox state is also stored as
        /// UseStateFilterOnLookups.
        /// </summary>
        private void SetStateLookupFilter()
        {
            bool show = false;
            if (ckHideInactive.Checked)
            {
                show = true;
            }

            ApplicationGlobal.UserDatabaseSettings.UseStateFilterOnLookups = show;

            // With nothing selected in comboIndex, the previously stored StateFilterLookupValue is
            // reused; otherwise the selected item is read as a DataRowView and its "state" column
            // is taken.
            if (comboIndex.SelectedValue != null)
            {
                ApplicationGlobal.UserDatabaseSettings.StateFilterLookupValue = DataTools.ToType<string>((comboIndex.SelectedItem as DataRowView).Row["state"]);
            }

            // different providers handle the quotes differently, so the provider delimits the column and value.
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(TableViewInformation.ConnectionInformation.DBType);

            // Built whether or not it is used; it is appended only when the box is checked.
            string filter = string.Format("{0} = {1}", provider.DelimitColumn("state"), provider.DelimitValue(ApplicationGlobal.UserDatabaseSettings.StateFilterLookupValue));

            // restore original where clause.
            TableViewInformation.WhereClause = originalZipcodeLookupWhereClause;

            // set the filter if the checkbox is checked
            if (show)
            {
                // Joins with AND only when an original clause exists, e.g. original "x = 1" gives
                // "x = 1 AND <state filter>", while an empty original gives just the state filter.
                if (!string.IsNullOrEmpty(originalZipcodeLookupWhereClause))
                {
                    TableViewInformation.WhereClause += " AND ";
                }

                TableViewInformation.WhereClause += filter;
            }
        }

        /// <summary>
        /// Applies or removes the Where Clause for hiding inactive rows.
        /// </summary>
        /// <param name="hide">Indicates whether the records should be hidden or not.</param>
        protected void ModifyWhereToHideInactive(bool hide)
        {
            // Without table or connection information there is nothing to edit, so the clause is
            // left as is.
            if (TableViewInformation == null || TableViewInformation.ConnectionInformation == null)
            {
                return;
            }

            // A registered SetHideInactiveWhereClause handler replaces all of the text editing
            // below.
            if (SetHideInactiveWhereClause != null)
            {
                SetHideInactiveWhereClause(hide, TableViewInformation);
                return;
            }

            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(TableViewInformation.ConnectionInformation.DBType);

            // The fragment from GetInactiveWhereClause is found again later by an exact text
            // search, so it must appear in WhereClause unchanged for removal to work; WhereClause
            // is expected to be non-null here.
            string hideTemplateString = TableViewInformation.GetInactiveWhereClause();

            int index = TableViewInformation.WhereClause.IndexOf(hideTemplateString);

            if (hide)
            {
                // Applying twice is harmless: a clause that already holds the fragment is left
                // alone.
                if (index >= 0)
                {
                    // already applied
                    return;
                }

                if (!string.IsNullOrEmpty(TableViewInformation.WhereClause))
                {
                    // Appended at the end, e.g. "a = 1" becomes "a = 1 AND <fragment>", which is
                    // the layout the removal branch expects.
                    TableViewInformation.WhereClause = TableViewInformation.WhereClause + " AND " + hideTemplateString;
                }
                else
                {
                    TableViewInformation.WhereClause = hideTemplateString; // hide only
                }
            }
            else
            {
                // Fragment not present, so there is nothing to remove.
                if (index < 0)
                {
                    // we already restored this.
                    return;
                }

                if (index >= 0)
                {
                    // Fragment at the very start: cut it off, then drop the " AND " or "AND " that
                    // joined it to the rest, e.g. "<fragment> AND a = 1" becomes "a = 1".
                    if (index == 0)
                    {
                        TableViewInformation.WhereClause = TableViewInformation.WhereClause.Substring(
                            hideTemplateString.Length,
                            TableViewInformation.WhereClause.Length - hideTemplateString.Length);

                        if (TableViewInformation.WhereClause.StartsWith(" AND "))
                        {
                            TableViewInformation.WhereClause = TableViewInformation.WhereClause.Substring(5, TableViewInformation.WhereClause.Length - 5);
                        }
                        else if (TableViewInformation.WhereClause.StartsWith("AND "))
                        {
                            TableViewInformation.WhereClause = TableViewInformation.WhereClause.Substring(4, TableViewInformation.WhereClause.Length - 4);
                        }
                    }
                    else
                    {
                        // Fragment later in the clause: everything from the fragment to the end is
                        // cut, so any text after it is lost too. A preceding " and ", " and ( " or
                        // " and (" (compared in lower case) is cut with it, e.g. "a = 1 AND
                        // <fragment>" moves index back 5 and leaves "a = 1".
                        if (index > 5)
                        {
                            if (TableViewInformation.WhereClause.Substring(index - 5, 5).ToLower() == " and ")
                            {
                                index -= 5;
                            }
                            else if (TableViewInformation.WhereClause.Substring(index - 7, 7).ToLower() == " and ( ")
                            {
                                index -= 7;
                            }
                            else if (TableViewInformation.WhereClause.Substring(index - 7, 7).ToLower() == " and ( ")
                            {
                                index -= 7;
                            }
                            else if (TableViewInformation.WhereClause.Substring(index - 6, 6).ToLower() == " and (")
                            {
                                index -= 6;
                            }
                        }

                        TableViewInformation.WhereClause = TableViewInformation.WhereClause.Substring(0, index);
                    }
                }

                // Trims spaces left by the cuts before the parenthesis checks.
                TableViewInformation.WhereClause = TableViewInformation.WhereClause.Trim();

                // A clause left with only brackets, such as "(" or "( )", is cleared to empty.
                if (!string.IsNullOrEmpty(TableViewInformation.WhereClause) &&
                    string.IsNullOrEmpty(TableViewInformation.WhereClause.Replace("(", "").Replace(")", "").Trim()))
                {
                    TableViewInformation.WhereClause = string.Empty;
                }

                // If cutting the tail removed every ")", all "(" are dropped as well, e.g. "( a =
                // 1 AND ( <fragment> )" leaves "( a = 1", which becomes " a = 1".
                if (
                    TableViewInformation.WhereClause.Contains("(") &&
                    !TableViewInformation.WhereClause.Contains(")"))
                {
                    TableViewInformation.WhereClause = TableViewInformation.WhereClause.Replace("(", string.Empty);
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Handles key presses and releases in the grid view when special keys are used
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_KeyUp(object sender, KeyEventArgs e)
        {
            // Home and End are also marked handled on release; their positioning is done in
            // PreviewKeyDown.
            if (e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles preview key down for the file grid.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguemnts</param>
        private void dataGridViewRecords_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Set true only when filterMask moves to another entry of filterMasks; it triggers the
            // filter reset and the balloon below.
            bool firstFilterMask = false;
            // Alt+Up while the filter panel is visible selects the previous filter mask.
            if (e.Alt && e.KeyCode == Keys.Up && panel1.Visible)
            {
                if (filterMasks.Count > 1)
                {
                    int index = 0;

                    index = 0;
                    // Finds the current mask's position; when filterMask is null or not in the
                    // list, index ends at Count, so Up picks the last mask, e.g. with 3 masks it
                    // picks filterMasks[2].
                    for (; index < filterMasks.Count; index++)
                    {
                        if (filterMask != null)
                        {
                            if (filterMasks[index].Equals(filterMask))
                            {
                                break;
                            }
                        }
                    }

                    // Index 0 means the first mask is already active.
                    if (index <= 0)
                    {
                        // do nothing as the first is selected already

                    }
                    else
                    {
                        firstFilterMask = true;
                        filterMask = filterMasks[index - 1];
                    }
                }

                if (firstFilterMask)
                {
                    // Text typed under the old mask may not fit the new one, so the filter is
                    // cleared.
                    FilterString = string.Empty;
                    labelFilter.Text = string.Empty;

                    string text = "The " + labelIndex.Text + " format has been changed to '" + filterMask + "'.";
                    string header = "Format Change";

                    // Tells the user, next to the filter label, which format is now active.
                    BalloonTip bt = BalloonTip.GetBallonTip();

                    bt.Format(
                      labelFilter,
                      BalloonTipType.MessageBalloon,
                      header,
                      text,
                      BalloonAlignment.TopLeft, // argument not needed with BalloonTipType.NotificationBalloon
                      BalloonTipIcon.Info);

                    bt.Show();
                }

                // Returns so Alt+Up is not also treated as a plain Up in the switch below.
                return;
            }
            else if (e.Alt && e.KeyCode == Keys.Down && panel1.Visible)
            {
                // Alt+Down mirrors Alt+Up and moves to the next mask.
                if (filterMasks.Count > 1)
                {
                    int index = 0;

                    index = 0;
                    for (; index < filterMasks.Count; index++)
                    {
                        if (filterMask != null)
                        {
                            if (filterMasks[index].Equals(filterMask))
                            {
                                break;
                            }
                        }
                    }

                    // Already on the last mask, or the current mask was not found (index equals
                    // Count): nothing changes.
                    if (index >= (filterMasks.Count-1))
                    {
                        // do nothing as the last is selected already

                    }
                    else
                    {
                        filterMask = filterMasks[index + 1];
                        firstFilterMask = true;
                    }
                }

                if (firstFilterMask)
                {
                    FilterString = string.Empty;
                    labelFilter.Text = string.Empty;

                    string text = "The " + labelIndex.Text + " format has been changed to '" + filterMask + "'.";
                    string header = "Format Change";

                    BalloonTip bt = BalloonTip.GetBallonTip();

                    bt.Format(
                      labelFilter,
                      BalloonTipType.MessageBalloon,
                      header,
                      text,
                      BalloonAlignment.TopLeft, // argument not needed with BalloonTipType.NotificationBalloon
                      BalloonTipIcon.Info);

                    bt.Show();
                }

                return;
            }

            switch (e.KeyCode)
            {
                // Right and Left scroll the grid sideways by 50 pixels; Left is clamped at 0 so
                // the offset never goes negative.
                case Keys.Right:
                    int easyIndexRightAdditionalPixels = 50;

                    dataGridViewRecords.HorizontalScrollingOffset += easyIndexRightAdditionalPixels;

                    break;
                case Keys.Left:
                    easyIndexRightAdditionalPixels = 50;

                    int newPosition = Math.Max((0), dataGridViewRecords.HorizontalScrollingOffset - easyIndexRightAdditionalPixels);

                    dataGridViewRecords.HorizontalScrollingOffset = newPosition;

                    break;
                // Up and Down repaint the selected row and its neighbours so the per-row colours
                // from RowPrePaint follow the selection; the bounds checks keep indices between 0
                // and RowCount - 1.
                case Keys.Up:
                case Keys.Down:
                    int selectedIndex = dataGridViewRecords.SelectedGridRowIndex;

                    if (selectedIndex < 0)
                    {
                        return;
                    }

                    if (selectedIndex > 0)
                    {
                        dataGridViewRecords.InvalidateRow(selectedIndex - 1);
                    }

                    dataGridViewRecords.InvalidateRow(selectedIndex);

                    if (selectedIndex < dataGridViewRecords.RowCount - 1)
                    {
                        dataGridViewRecords.InvalidateRow(selectedIndex + 1);
                    }
                    break;
                        
                // Ctrl+Shift+Home in a full-row multi-select grid is left to the grid. Otherwise
                // Home goes to the first record, or to the block start when blocking is on, a
                // block is set and Ctrl is not held.
                case Keys.Home:
                    if (!e.Control || !e.Shift || dataGridViewRecords.SelectionMode != DataGridViewSelectionMode.FullRowSelect || !dataGridViewRecords.MultiSelect)
                    {
                        if (!TableViewInit.AllowBlocking || Block == null || Block.IsClear || e.Control)
                        {
                            GotoFirstRecord();
                        }
                        else
                        {
                            // Without a DataSet, the block start's row index comes from a count
                            // query on the sort column; the record count is read from
                            // labelRecordCount with commas stripped, e.g. "1,234" becomes 1234.
                            if (TableViewInit.DataSet == null)
                            {
                                // position to block start
                                string countCommand = this.TableViewInformation.GetSqlCountCommandForRecordPosition(tableViewDataCache.SortColumnName, Block.StartValue, Block.StartKey);
                                int blockStartIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, Convert.ToInt32(labelRecordCount.Text.Replace(",", "")));

                                GotoRowIndex(blockStartIndex);
                            }
                            else
                            {
                                // in the else, because tableViewDataCache.GetSelectedRecordIndex performs a positioning query
                                //      on the table in the database, using the dataset as our mate and bypassing that for speed.
                                GotoFirstRecord();
                            }
                        }
                    }
                    break;
                // End mirrors Home, using the block end instead of the block start.
                case Keys.End:
                    if (!e.Control || !e.Shift || dataGridViewRecords.SelectionMode != DataGridViewSelectionMode.FullRowSelect || !dataGridViewRecords.MultiSelect)
                    {
                        if (!TableViewInit.AllowBlocking || Block == null || Block.IsClear || e.Control)
                        {
                            GotoLastRecord();
                        }
                        else
                        {
                            if (TableViewInit.DataSet == null)
                            {
                                // position to block end
                                string countCommand = this.TableViewInformation.GetSqlCountCommandForRecordPosition(tableViewDataCache.SortColumnName, Block.EndValue, Block.EndKey);
                                int blockEndIndex = tableViewDataCache.GetSelectedRecordIndex(countCommand, Convert.ToInt32(labelRecordCount.Text.Replace(",", "")));

                                GotoRowIndex(blockEndIndex);
                            }
                            else
                            {
                                // in the else, because tableViewDataCache.GetSelectedRecordIndex performs a positioning query
                                //      on the table in the database, using the dataset as our mate and bypassing that for speed.
                                GotoLastRecord();
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles key down for the file grid.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_KeyDown(object sender, KeyEventArgs e)
        {
            // With the filter panel visible, Alt+Up/Down is marked handled so the grid does not
            // also move; the mask change is done in PreviewKeyDown.
            if (e.Alt)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    if (panel1.Visible)
                    {
                        e.Handled = true;
                    }
                }
            }
            
            // No other Alt combination is processed here.
            if (e.Alt)
            {
                return;
            }

            // Enter opens the record only when exactly one row is selected, and is marked handled
            // so the grid keeps its selection.
            if (e.KeyCode == Keys.Return && e.Modifiers != (Keys.Shift | Keys.Alt))
            {
                // open 
                if (dataGridViewRecords.SelectedRows.Count != 1)
                {
                    return;
                }

                e.Handled = true;

                // Both paths save the current record information and then raise OnRowSelected with
                // the row from the cache or the DataSet.
                if (TableViewInit.DataSet == null)
                {
                    SaveCurrentRecordInformation();

                    OnRowSelected(tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count));
                }
                else
                {
                    DataRow dr = GetRowFromDataSet(dataGridViewRecords.SelectedRows[0].Index);

                    SaveCurrentRecordInformation();

                    OnRowSelected(dr);
                }
            }
            else if (
                (!e.Control || !e.Shift ||
                dataGridViewRecords.SelectionMode != DataGridViewSelectionMode.FullRowSelect ||
                !dataGridViewRecords.MultiSelect) &&
                (e.KeyCode == Keys.Home || e.KeyCode == Keys.End))
            {
                // Home and End are suppressed here because PreviewKeyDown already positioned the
                // grid; only Ctrl+Shift in a full-row multi-select grid reaches the grid.
                e.Handled = true;
            }
            else if (e.Control || (e.KeyCode == Keys.Space && FilterString == string.Empty))
            {
                // Handles Ctrl shortcuts, and Space only while no filter text is typed; once a
                // filter is in progress Space goes to ProcessFilterKeyPress as a character.
                switch (e.KeyCode)
                {
                    case Keys.Space:
                    case Keys.M:   // mark
                        // Space and Ctrl+M mark the first selected row when marking is allowed;
                        // otherwise, with a checkbox column, they toggle the current row's check.
                        if (TableViewInit.AllowMarking)
                        {
                            if (dataGridViewRecords.SelectedRows.Count > 0)
                            {
                                SpawnMarkingThread(dataGridViewRecords.SelectedRows[0].Index);
                            }
                        }
                        else if (TableViewInit.IncludeCheckbox)
                        {
                            ToggleCurrentRowCheck();
                        }
                        break;
                    case Keys.B: // set block
                        if (TableViewInit.AllowBlocking)
                        {
                            // Every block command updates the block toolbar items afterwards so
                            // they reflect the new block state.
                            SetBlock(TableView.SetBlockType.NextAppropriate, -1);
                            UpdateBlockToolbarItems();
                        }
                        break;
                    case Keys.C: // clear block
                        if (TableViewInit.AllowBlocking)
                        {
                            ClearBlock();
                            UpdateBlockToolbarItems();
                        }
                        break;
                    case Keys.Back:
                        // Ctrl+Backspace goes back through the navigation stack.
                        NavigationStackManager.Back();
                        e.Handled = true;
                        break;
                    case Keys.E: // end block
                        if (TableViewInit.AllowBlocking)
                        {
                            SetBlockEnd(-1);
                            UpdateBlockToolbarItems();
                        }
                        break;
                    case Keys.I: // index selection
                        SelectIndex();
                        break;
                    case Keys.Q: // quickblock
                        if (TableViewInit.AllowBlocking)
                        {
                            DoQuickBlock();
                            UpdateBlockToolbarItems();
                        }
                        break;
                    case Keys.S: // set block start
                        if (TableViewInit.AllowBlocking)
                        {
                            SetBlockStart(-1);
                            UpdateBlockToolbarItems();
                        }
                        break;
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Any key not handled above, other than F3, goes to the type-ahead filter.
                DoFind();
            }
            else
            {
                // handle filters, dates, strings, etc.
                ProcessFilterKeyPress(sender, e);
            }
        }

        /// <summary>
        /// Shows the filter pane only while FilterString has text; the collapse state is changed
        /// only when it differs, and painting is frozen around the update.
        /// </summary>
        private void UpdateFilterControls()
        {
            FreezePainting(true);            

            bool newCollapsed = FilterString.Length > 0 ? false : true;

            if (splitContainer1.Panel2Collapsed != newCollapsed)
            {
                splitContainer1.Refresh();
                splitContainer1.Panel2Collapsed = FilterString.Length > 0 ? false : true;
                // Lets pending messages run so the resized split container is laid out before the
                // label text changes.
                Application.DoEvents();
            }

            labelFilter.Text = FilterString;

            FreezePainting(false);
        }

        /// <summary>
        /// Handles key presses accounting for filter strings.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void ProcessFilterKeyPress(object sender, KeyEventArgs e)
        {
            // Typed filters work on the current sort column, so its data type decides whether keys
            // are accepted.
            ColumnDataTypes sortType = tableViewInformationObject.TableInformation.GetColumnDataTypes(SortColumnName);

            // If an index has been chosen that allows filtering on any data type, then set this to true.
            bool allowFilteringOnAnyDataType = false;

            if (SortColumnName != string.Empty)
            {
                // The IndexColumn's AlwaysAllowFilterString property decides this rather than a hard coded column name.
                if (tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(SortColumnName) &&
                    tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlwaysAllowFilterString)
                {
                    allowFilteringOnAnyDataType = true;
                }
            }

            // Date, enum and bool sort columns take no typed filter unless their index column sets
            // AlwaysAllowFilterString; Space with an empty filter is always ignored.
            if (
                !allowFilteringOnAnyDataType &&
                (
                sortType.DataType == typeof(DateTime) ||
                sortType.DataType == typeof(DateTime?) ||
                sortType.DataType.IsEnum ||
                sortType.DataType == typeof(bool) ||
                (FilterString == string.Empty && e.KeyCode == Keys.Space)
                ))
            {
                return;
            }

            // Navigation keys end type-ahead by clearing the filter.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Escape || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                ClearFilterString();
            }
            else
            {
                // processingKeyPress is set while the key is being applied and reset after the row
                // is reselected.
                processingKeyPress = true;

                string previousFilterString = FilterString;

                MaskedTextProvider mask = null;
                
                // With a filter mask, FilterString is checked against it first and discarded if it
                // no longer fits; SkipLiterals and ResetOnSpace set how MaskedTextProvider treats
                // literals and spaces.
                if (!string.IsNullOrEmpty(filterMask))
                {
                    mask = new MaskedTextProvider(filterMask);
                }

                if (mask != null)
                {
                    mask.SkipLiterals = true;
                    mask.ResetOnSpace = false;

                    if (!mask.VerifyString(FilterString))
                    {
                        FilterString = string.Empty;
                    }

                    mask.Set(FilterString);
                }

                // Backspace removes the last filter character and the last assigned mask position.
                if (e.KeyCode == Keys.Back)
                {
                    if (FilterString.Length > 0)
                    {
                        FilterString = FilterString.Substring(0, FilterString.Length - 1);

                        if (mask != null)
                        {
                            int lastLocation = mask.LastAssignedPosition;
                            mask.RemoveAt(lastLocation);
                        }
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    // Delete clears the whole filter and the mask contents.
                    FilterString = string.Empty;
                    if (mask != null)
                    {
                        mask.Set(string.Empty);
                    }
                }
                else
                {
                    int keyValue = e.KeyValue;
                    // Only character keys that give a printable, non-control character extend the
                    // filter.
                    if (!KeyPressManager.IsCharacterKey(e.KeyCode))
                    {
                        return;
                    }

                    char c = KeyPressManager.GetCharFromKeyEvent(e);
                    if (char.IsControl(c))
                    {
                        return;
                    }

                    if (mask != null)
                    {
                        string testString = FilterString + c.ToString();
                        // The first character is verified with SkipLiterals off, every later one
                        // with it on; a character that fails VerifyString is dropped.
                        if (testString.Length - 1 == 0)
                        {
                            mask.SkipLiterals = false;
                        }
                        else
                        {
                            mask.SkipLiterals = true;
                        }

                        if (mask.VerifyString(testString))
                        {
                            FilterString += c.ToString();
                            mask.Set(FilterString);
                        }
                    }
                    else
                    {
                        FilterString += c.ToString();
                    }
                }

                // A key that changed nothing (for example one rejected by the mask) does not move
                // the selection.
                if (previousFilterString == FilterString)
                {
                    // this key didn't add anything to the filter because the mask isn't valid
                    return;
                }

                if (mask != null && FilterString.Length > 0)
                {
                    // Rewrites FilterString as the mask's text up to the last assigned position,
                    // so mask literals between typed characters become part of it.
                    FilterString = mask.ToString(0, mask.LastAssignedPosition + 1);
                }

                // Moves the selection to the row matching the new filter text.
                UpdateSelectedRowFromFilterString();

                processingKeyPress = false;
            }
        }

        private void dataGridViewRecords_Leave(object sender, EventArgs e)
        {            
            // Layout and position are saved whenever the grid loses focus.
            SaveTableInfo();
        }
        
        /// <summary>
        /// Handles opening the selected row to be edited.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a column header (row -1) makes that column the sort index, when
            // index changes are allowed and the column is not the checkbox column.
            if (e.RowIndex < 0)
            {
                if (!AllowIndexChange || e.ColumnIndex < 0)
                {
                    return;
                }

                comboIndex.Text = dataGridViewRecords.Columns[e.ColumnIndex].HeaderText;
                if (this.dataGridViewRecords.Columns[e.ColumnIndex].Name == "selectCheckBox")
                {
                    return;
                }

                ChangeSortIndex(dataGridViewRecords.Columns[e.ColumnIndex].Name);                
                return;
            }

            // Double-clicking a data row opens it like Enter, but only with exactly one row
            // selected and not on the checkbox column.
            if (dataGridViewRecords.SelectedRows.Count != 1)
            {
                return;
            }

            if (e.ColumnIndex >= 0 && this.dataGridViewRecords.Columns[e.ColumnIndex].Name == "selectCheckBox")
            {
                return;
            }

            if (TableViewInit.DataSet == null)
            {
                SaveCurrentRecordInformation();

                OnRowSelected(tableViewDataCache.RetrieveDataRow(e.RowIndex, dataGridViewRecords.Rows.Count));
            }
            else
            {
                DataRow dr = GetRowFromDataSet(e.RowIndex);

                SaveCurrentRecordInformation();

                OnRowSelected(dr);
            }
        }

        private void dataGridViewRecords_SearchResultsColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!this.TableViewInit.IsSearchResults)
            {
                return;
            }

            if (this.TableViewInit.UseGlobalColumnWidthSettings)
            {
                // Search-result widths are stored under "table$column", e.g. table Orders and
                // column Total give the key "Orders$Total".
                ApplicationGlobal.UserDatabaseSettings.SearchResultColumnWidths[this.TableViewInformation.TableName + "$" + e.Column.Name] = e.Column.Width;
            }   
        }

        /// <summary>
        /// Handles the column display index changed event.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.TableViewInit.IsSearchResults)
            {
                // search results are always read only.
                return;
            }

            // Display order is stored per "table$column" key, only when global column settings are
            // used.
            if (this.TableViewInit.UseGlobalColumnWidthSettings)
            {
                ApplicationGlobal.UserDatabaseSettings.ColumnIndices[this.TableViewInformation.TableName + "$" + e.Column.Name] = e.Column.DisplayIndex;
            }
        }

        /// <summary>
        /// Handles the column width changed event.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (this.TableViewInit.IsSearchResults)
            {
                // search results are always read only.
                return;
            }

            if (this.TableViewInit.UseGlobalColumnWidthSettings)
            {
                // Widths use the same "table$column" key in ColumnWidths; search-result grids
                // store theirs separately.
                ApplicationGlobal.UserDatabaseSettings.ColumnWidths[this.TableViewInformation.TableName + "$" + e.Column.Name] = e.Column.Width;
            }
        }

        /// <summary>
        /// Disables the auto-sizing event caused by double-clicking the column divider.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {
            // Marking the event handled stops the grid from auto-sizing the column.
            e.Handled = true;
        }
        
        /// <summary>
        /// Applies the row color need for this row.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Runs before every row paint, which is why key navigation invalidates neighbouring
            // rows.
            UpdateRowColor(e.RowIndex);
        }
                      
        /// <summary>
        /// Coordinates getting the value for the cell.
        /// </summary>
        /// <param name="sender">The object raising this event.</param>
        /// <param name="e">The event arguments.</param>
        private void dataGridViewRecords_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // While columns are being cleared no values are supplied, and an out-of-range column
            // index is ignored.
            if (clearingColumns)
            {
                return;
            }

            if (dataGridViewRecords.Columns.Count <= e.ColumnIndex)
            {
                return;
            }

            string columnName = dataGridViewRecords.Columns[e.ColumnIndex].Name;

            object data = e.Value;

            // Checkbox state comes from selectionDict keyed by the row's unique key; a row seen
            // for the first time is recorded as checked.
            if (columnName == "selectCheckBox")
            {
                DataRow row = tableViewDataCache.RetrieveDataRow(e.RowIndex, dataGridViewRecords.Rows.Count);
                if (row == null)
                {
                    // clearing the grid
                    return;
                }

                if (selectionDict.ContainsKey(row[TableViewInformation.UniqueKeyName]))
                {
                    data = selectionDict[row[TableViewInformation.UniqueKeyName]];
                }
                else
                {
                    selectionDict[row[TableViewInformation.UniqueKeyName]] = true;
                    data = true;
                }
            }
            else
            {
                if (TableViewInit.DataSet == null)
                {
                    // Virtual index columns have no cached value, so they keep the incoming
                    // e.Value; other columns read from the cache, and every non-checkbox column
                    // must have an IndexColumns entry here.
                    bool isVirtual = false;
                    if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null &&
                        tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(columnName) &&
                        tableViewInformationObject.TableInformation.IndexColumns[columnName].VirtualColumn)
                    {
                        isVirtual = true;
                    }

                    if (!isVirtual)
                    {
                        data = tableViewDataCache.RetrieveElement(e.RowIndex, dataGridViewRecords.Rows.Count, columnName);
                        // A null from the cache means the grid is being cleared, so the cell shows
                        // empty.
                        if (data == null)
                        {
                            // clearing the grid
                            e.Value = string.Empty;
                            ControlTools.DesignMode();
                            return;
                        }
                    }

                    // Combined columns append the delimiter and another field, e.g. "Smith", ", "
                    // and "John" give "Smith, John".
                    if (!string.IsNullOrEmpty(tableViewInformationObject.TableInformation.IndexColumns[columnName].CombineWithField))
                    {
                        object otherData = tableViewDataCache.RetrieveElement(e.RowIndex, dataGridViewRecords.Rows.Count, tableViewInformationObject.TableInformation.IndexColumns[columnName].CombineWithField);

                        string dataString = DataTools.ToType<string>(data);
                        dataString += tableViewInformationObject.TableInformation.IndexColumns[columnName].CombinedFieldDelimiter;
                        dataString += DataTools.ToType<string>(otherData);

                        data = dataString;
                    }

                    // SetCellDataValue gets the row and may replace the value through the ref
                    // parameter before it is shown.
                    tableViewInformationObject.SetCellDataValue(columnName, ref data, tableViewDataCache.RetrieveDataRow(e.RowIndex, dataGridViewRecords.Rows.Count));
                }
                else
                {
                    // DataSet mode reads the column directly; a missing row leaves the cell value
                    // unset.
                    DataRow dr = GetRowFromDataSet(e.RowIndex);
                    if (dr == null)
                    {
                        return;
                    }

                    data = dr[columnName];
                    tableViewInformationObject.SetCellDataValue(columnName, ref data, dr);
                }
            }

            e.Value = data;
        }

        #endregion

    }
}
