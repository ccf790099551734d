/*
 * Shows the modal dialogs behind looking up, searching, choosing a sort index and editing records
 * for one TableViewInformationBase that the constructor stores. Table information is taken from
 * ApplicationGlobal.TableInformationDictionary by table name first, then from the stored object's
 * own TableInformation. The option properties set on an instance are copied onto each
 * SearchResultsDialog when a lookup builds it. Most DoLookup overloads end in the four-argument
 * one, which builds the results dialog and can restore the table's sort position afterwards.
 * DoSearch asks for a value, then hooks the static results handler onto the stored object's
 * SearchResultsRequested event before it issues the search request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MelveTor;
using MelveTor.TableViewInformation;
using System.Data;
using MelveTor.Data;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;

using System.Windows.Forms;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using MelveTor.Settings;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Each instance holds one table view object and a set of dialog options that are read at the
    /// moment a dialog is built, so options must be set before the DoLookup or DoSearch call they
    /// should affect.
    /// </summary>
    public class TableViewInformationHelper
    {
        #region Public Variables

        bool _UseLastSortIndexForLookup = false;
        /// <summary>
        /// When set, DoLookup hands this flag to the results dialog just before showing it; the
        /// helper itself never reads it otherwise.
        /// </summary>
        public bool UseLastSortIndexForLookup
        {
            get { return _UseLastSortIndexForLookup; }
            set
            {
                if (_UseLastSortIndexForLookup == value) return;
                _UseLastSortIndexForLookup = value;
            }
        }

        DataSet _DataSet = null;
        /// <summary>
        /// When non-null, DoLookup passes this DataSet to the results dialog constructor and turns
        /// off record editing, and DoSearch assigns it to the table view object and skips the
        /// ForceExactMatchToFalse overrides.
        /// </summary>
        public DataSet DataSet
        {
            get
            {
                return _DataSet;
            }
            set
            {
                if (_DataSet == value) return;
                _DataSet = value;
            }
        }

        /// <summary>
        /// Private backing delegate for EditRecordRequested; DoLookup tests it for null to decide
        /// whether to offer an edit button, and OnEditRecordRequested tests it to choose between
        /// calling subscribers and opening a configured edit form.
        /// </summary>
        event EditRecordRequest _EditRecordRequested = null;
        /// <summary>
        /// Subscribers added here are invoked with the chosen DataRow, or with a first record
        /// loaded from the database when no row is known.
        /// </summary>
        public event EditRecordRequest EditRecordRequested
        {
            add
            {
                _EditRecordRequested += value;
            }
            remove
            {
                _EditRecordRequested -= value;
            }
        }

        /// <summary>
        /// Used as the default progress-bar flag by the DoLookup overloads that take none; it is
        /// true only for a Pervasive_SQL connection and false when there is no table view object or
        /// no connection information.
        /// </summary>
        public bool ShowProgressBarOnLoad
        {
            get
            {
                if (tableViewInformationObject == null) return false;
                if (tableViewInformationObject.ConnectionInformation != null &&
                    tableViewInformationObject.ConnectionInformation.DBType == DatabaseType.Pervasive_SQL)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Copied onto the results dialog in the main DoLookup overload before the dialog is shown.
        /// </summary>
        bool _AllowIndexChange = false;
        public bool AllowIndexChange
        {
            get { return _AllowIndexChange; }
            set
            {
                if (_AllowIndexChange == value) return;
                _AllowIndexChange = value;
            }
        }

        /// <summary>
        /// Copied onto the results dialog in the main DoLookup overload before the dialog is shown.
        /// </summary>
        bool _AllowMarking = false;
        public bool AllowMarking
        {
            get { return _AllowMarking; }
            set
            {
                if (_AllowMarking == value) return;
                _AllowMarking = value;
            }
        }

        /// <summary>
        /// When true, DoLookup removes the edit button even if an edit handler or edit form is
        /// available, and also hides the dialog's clear-records button.
        /// </summary>
        bool _HideEditAndClearButtons = false;
        public bool HideEditAndClearButtons
        {
            get
            {
                return _HideEditAndClearButtons;
            }
            set
            {
                if (_HideEditAndClearButtons == value) return;
                _HideEditAndClearButtons = value;
            }
        }

        /// <summary>
        /// Copied as the results dialog header text; it starts as an empty string, so the dialog
        /// gets an empty header unless this is set.
        /// </summary>
        string _SearchDialogHeaderText = string.Empty;
        public string SearchDialogHeaderText
        {
            get
            {
                return _SearchDialogHeaderText;
            }
            set
            {
                if (_SearchDialogHeaderText == value) return;
                _SearchDialogHeaderText = value;
            }
        }

        /// <summary>
        /// Passed straight through to the results dialog's CurrentLookupValue before it is shown;
        /// the helper does not interpret it.
        /// </summary>
        string _CurrentLookupValue = null;
        public string CurrentLookupValue
        {
            get
            {
                return _CurrentLookupValue;
            }
            set
            {
                if (_CurrentLookupValue == value) return;
                _CurrentLookupValue = value;
            }
        }
        #endregion
        #region Constructor(s)
        /// <summary>
        /// The object is stored without a null check, and nearly every instance member dereferences
        /// it, so a null argument fails on first use rather than here.
        /// </summary>
        public TableViewInformationHelper(TableViewInformationBase tableViewInformation)
        {
            tableViewInformationObject = tableViewInformation;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Same as the full overload with loadValueDataOnRowNull set to true, so a row is read from
        /// the database whenever the caller passes none and a cell-value handler exists.
        /// </summary>
        public static void GetTableInformationIndexNameAndValue(ApplicationStartup startup, DataRow row,
            TableInformation tableInfo, TableViewInformationBase tableViewInfo, ref string indexLabel, ref string indexValue)
        {
            GetTableInformationIndexNameAndValue(startup, row, tableInfo, tableViewInfo, ref indexLabel, ref indexValue, true);
        }

        /// <summary>
        /// Fills indexLabel with the display name of the current sort index and indexValue with the
        /// sort value as shown to the user, in three stages: find the label, pick the raw value
        /// text, then let a cell format and the table view's cell-value handler reshape it.
        /// </summary>
        public static void GetTableInformationIndexNameAndValue(ApplicationStartup startup, DataRow row,
            TableInformation tableInfo, TableViewInformationBase tableViewInfo, ref string indexLabel, ref string indexValue, bool loadValueDataOnRowNull)
        {
            if (tableViewInfo != null)
            {
                // The list maps display names (keys) to column names (values), which is why a
                // matching value yields its key as the label.
                SortedList<string, string> indexList = tableViewInfo.GetIndexList();

                // The membership test uses the lowered sort field, while the loop compares both
                // sides lowered, so only a list entry that equals the lowered field enters this
                // branch.
                if (indexList.ContainsValue(tableInfo.SortField.ToLower()))
                {
                    foreach (KeyValuePair<string, string> kvp in indexList)
                    {
                        if (kvp.Value.ToLower() == tableInfo.SortField.ToLower())
                        {
                            indexLabel = kvp.Key;
                            break;
                        }
                    }
                    // Guards against an empty display name in the list; when it is empty the label
                    // becomes N/A instead of staying blank.
                    if (string.IsNullOrEmpty(indexLabel))
                    {
                        indexLabel = "N/A";
                    }
                }
                else
                {
                    // When the sort field is not one of the listed indexes, the raw column name is
                    // shown as the label.
                    indexLabel = tableInfo.SortField;
                }
            }
            else
            {
                // Without a table view object there is no index list to search, so the label is
                // always N/A in this case.
                indexLabel = "N/A";
            }

            // Chooses the value text: the stored alternate display value for alternate-sort
            // columns, a looked-up string for index-based columns with no string type, and the raw
            // SortValue otherwise.
            if (tableInfo.IndexColumns.ContainsKey(tableInfo.SortField) &&
                tableInfo.IndexColumns[tableInfo.SortField].UseAlternateSortColumn)
            {
                indexValue = startup.FormatCurrentSortValueForDisplay(tableInfo.AlternateColumnDisplayValue);
            }
            else if (tableInfo.IndexColumns.ContainsKey(tableInfo.SortField) &&
                tableInfo.IndexColumns[tableInfo.SortField].IsIndexBasedField &&
                tableInfo.IndexColumns[tableInfo.SortField].ColumnStringType == ColumnStringsTypes.None)
            {
                // Example: with IndexBasedStringValues of {"Open", "Closed"}, a SortValue of "1"
                // shows "Closed", while "5" or "-1" is outside the array and falls back to showing
                // the raw value.
                int sortValue = DataTools.ToType<int>(tableInfo.SortValue);
                if (sortValue >= 0 && sortValue < tableInfo.IndexColumns[tableInfo.SortField].IndexBasedStringValues.Length)
                {
                    indexValue = startup.FormatCurrentSortValueForDisplay(tableInfo.IndexColumns[tableInfo.SortField].IndexBasedStringValues[sortValue]);
                }
                else
                {
                    indexValue = startup.FormatCurrentSortValueForDisplay(tableInfo.SortValue);
                }
            }
            else
            {
                indexValue = startup.FormatCurrentSortValueForDisplay(tableInfo.SortValue);
            }

            // A non-empty CellFormat replaces whatever text was chosen above, but only for double
            // and decimal columns; for example a double SortValue of 1234.5 with format "N2"
            // becomes "1,234.50" under an en-US culture.
            if (tableInfo.IndexColumns.ContainsKey(tableInfo.SortField) && !string.IsNullOrEmpty(tableInfo.IndexColumns[tableInfo.SortField].CellFormat))
            {
                if (tableInfo.IndexColumns[tableInfo.SortField].DataType == typeof(double))
                {
                    indexValue = DataTools.ToType<double>(tableInfo.SortValue).ToString(tableInfo.IndexColumns[tableInfo.SortField].CellFormat);
                }
                else if (tableInfo.IndexColumns[tableInfo.SortField].DataType == typeof(decimal))
                {
                    indexValue = DataTools.ToType<decimal>(tableInfo.SortValue).ToString(tableInfo.IndexColumns[tableInfo.SortField].CellFormat);
                }
            }
            // When the table view supplies a cell-value handler, that handler gets the final say
            // on the displayed value, and it needs a data row to work from.
            if (tableViewInfo != null && tableViewInfo.HasSetCellDataValueHandler())
            {
                string lookupValueString = indexValue;
                DataRow lookupRow = row;
                // With no row from the caller, one is read from the database, unless
                // loadValueDataOnRowNull is false, in which case the handler is skipped entirely.
                if (lookupRow == null && loadValueDataOnRowNull)
                {
                    // The application-wide connection is the default; a table with its own
                    // connection information overrides it.
                    DatabaseConnectionInformation connectionInfo = ApplicationGlobal.ApplicationDatabaseSettings.DbInfo;
                    if (tableInfo.ConnectionInformation != null)
                    {
                        connectionInfo = tableInfo.ConnectionInformation;
                    }
                    // Pervasive tables read a row using the select template for the sort field,
                    // while others use the table cache's first-match command.
                    if (tableViewInfo.TableInformation.DatabaseType == DatabaseType.Pervasive_SQL)
                    {
                        lookupRow = DataTools.GetDataRow(connectionInfo,
                            tableViewInfo.GetSqlSelectRecordsCommandTemplate(tableInfo.SortField));
                    }
                    else
                    {
                        lookupRow = DataTools.GetDataRow(connectionInfo,
                            tableViewInfo.TableCache.GetFirstMatchCommand());
                    }
                }
                if (lookupRow != null)
                {
                    // The handler takes the value by ref as an object, so the string is boxed,
                    // possibly replaced, and converted back to a string afterwards.
                    object value = lookupValueString;
                    tableViewInfo.SetCellDataValue(tableInfo.SortField, ref value, lookupRow);
                    lookupValueString = DataTools.ToType<string>(value);
                    indexValue = lookupValueString;
                }
            }
        }

        /// <summary>
        /// Returns the column name of the sort index the user picks, or an empty string if the list
        /// dialog is not confirmed with OK.
        /// </summary>
        public string SelectIndex()
        {
            return GetSelectedIndex();
        }
        
        /// <summary>
        /// Moves the table information to the given record and sort value, then forces an exact
        /// lookup only for the duration of the dialog; the flag is cleared after the dialog
        /// returns, so later lookups search normally.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, object currentSortValue, object recordKey)
        {
            tableViewInformationObject.TableInformation.Update(recordKey, currentSortValue);
            tableViewInformationObject.ForceExactLookup = true;
            SearchResultsReturnType searchResults = DoLookup(sortOrderIndexColumn, currentSortValue, ShowProgressBarOnLoad);
            tableViewInformationObject.ForceExactLookup = false;
            return searchResults;
        }
        /// <summary>
        /// Uses ShowProgressBarOnLoad as the progress-bar flag.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, object currentSortValue)
        {
            return DoLookup(sortOrderIndexColumn, currentSortValue, ShowProgressBarOnLoad);
        }
        /// <summary>
        /// Finds the sort-column value that matches a value given in a different lookup column, so
        /// the results dialog can open positioned by sort order. Example: sort by Name, look up
        /// Code "C100": the first row ordered by Code ascending (then by key) whose Code is at
        /// least "C100" is read, and its Name becomes currentSortValue.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, object currentSortValue, string lookupIndexColumn, object currentLookupValue)
        {
            // Column names are compared case-insensitively, and the query runs only when the two
            // columns differ and a real lookup value (not null or DBNull) is given; otherwise the
            // caller's sort value is kept.
            if (StringTools.GetString(sortOrderIndexColumn).ToLower() != StringTools.GetString(lookupIndexColumn).ToLower())
            {
                if (currentLookupValue != null && currentLookupValue != DBNull.Value)
                {
                    TableInformation tableInformation = null;
                    // Table information comes from the global dictionary first and from the table
                    // view object second; with neither, no query runs and the caller's sort value
                    // is kept.
                    if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
                    {
                        tableInformation = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                    }
                    else if (tableViewInformationObject.TableInformation != null)
                    {
                        tableInformation = tableViewInformationObject.TableInformation;
                    }
                    if (tableInformation != null)
                    {
                        LorreviaProvider provider = LorreviaProviderFactory.GetProvider(tableInformation.DatabaseType);
                        StringBuilder query = new StringBuilder();
                        // Pervasive tables reuse the table view's select template for the sort
                        // column, with TOP 1 inserted by text replacement of "SELECT".
                        if (tableInformation is TableInformationPervasive)
                        {
                            string selectQuery = tableViewInformationObject.GetSqlSelectRecordsCommandTemplate(sortOrderIndexColumn);
                            selectQuery = selectQuery.Replace("SELECT", "SELECT TOP 1");
                            query.Append(selectQuery);
                        }
                        else
                        {
                            query.Append("SELECT TOP 1 * ");
                            query.Append("FROM " + tableInformation.GetFromClause(provider) + " ");
                            query.Append("WHERE (" + tableInformation.GetSortColumnString(provider, lookupIndexColumn));
                            query.Append(" >= " + provider.DelimitValue(currentLookupValue));
                            query.Append(" OR " + tableInformation.GetSortColumnString(provider, lookupIndexColumn) + " = NULL)");
                            // The table view's own where clause is wrapped in parentheses so that
                            // any OR inside it stays inside the AND with the lookup condition.
                            query.Append(tableViewInformationObject.WhereClause.Length > 0 ? " AND (" + tableViewInformationObject.WhereClause + ")" : "");
                            query.Append(" ORDER BY " + tableInformation.GetSortColumnString(provider, lookupIndexColumn) + " ASC");
                            // The key column is added as a tie-breaker only when the lookup column
                            // is not already the key, so rows with equal lookup values come back
                            // in a fixed order.
                            if (!lookupIndexColumn.Equals(tableInformation.KeyField, StringComparison.InvariantCultureIgnoreCase))
                            {
                                query.Append(", " + provider.DelimitColumn(tableInformation.TableName, tableInformation.KeyField) + " ASC");
                            }
                        }
                        string queryString = query.ToString();

                        // The connection is disposed when the block ends, whether or not the query
                        // succeeds.
                        using (LorreviaConnection connection = new LorreviaConnection(tableInformation.ConnectionInformation))
                        {
                            try
                            {
                                connection.Open();
                                // Views, and tables that serve as a view's base, get the
                                // indexed-view session settings on the connection before the query
                                // runs.
                                if (tableInformation.IsSqlView ||
                                    tableViewInformationObject.TableInformation.IsSqlViewBaseTable)
                                {
                                    DataTools.SetIndexedViewSettings(connection);
                                }
                                DataRow result = DataTools.GetDataRow(connection, null, queryString);
                                // The sort value is replaced only if a row came back and it
                                // contains the sort column; for alternate-sort columns the
                                // alternate column is read instead, and only if present.
                                if (result != null && result.Table.Columns.Contains(sortOrderIndexColumn))
                                {
                                    // Any exception in this block, including from the IndexColumns
                                    // lookups, is swallowed by the catch below, leaving
                                    // currentSortValue as the caller passed it.
                                    if (tableInformation.IndexColumns[sortOrderIndexColumn].UseAlternateSortColumn)
                                    {
                                        if (result.Table.Columns.Contains(tableInformation.IndexColumns[sortOrderIndexColumn].AlternateSortColumnName))
                                        {
                                            currentSortValue = result[tableInformation.IndexColumns[sortOrderIndexColumn].AlternateSortColumnName];
                                        }
                                    }

                                    else
                                    {
                                        currentSortValue = result[sortOrderIndexColumn];
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                //just allow to pass through
                            }
                        }
                    }
                }
            }
            else if (sortOrderIndexColumn.ToLower() == lookupIndexColumn.ToLower())
            {
                // When both columns are the same, the lookup value is already a sort value and is
                // used directly, even if it is null.
                currentSortValue = currentLookupValue;
            }
            return DoLookup(sortOrderIndexColumn, currentSortValue, ShowProgressBarOnLoad);
        }
        /// <summary>
        /// Opens the lookup with no starting sort value and with the default progress-bar flag.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn)
        {
            return DoLookup(sortOrderIndexColumn, null, ShowProgressBarOnLoad);
        }

        /// <summary>
        /// Resolves the table information in the same order as the other lookups, global dictionary
        /// first, before calling the overload that does the work.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, object currentSortValue, bool showProgressBarOnInitialLoad)
        {
            SearchResultsReturnType searchResults = new SearchResultsReturnType();
            TableInformation tableInfo = null;
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
            }
            else if (tableViewInformationObject.TableInformation != null)
            {
                tableInfo = tableViewInformationObject.TableInformation;
            }
            return DoLookup(sortOrderIndexColumn, currentSortValue, showProgressBarOnInitialLoad, tableInfo);
        }
        /// <summary>
        /// Uses the given table information instead of resolving it, with no starting value.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, TableInformation tableInfo)
        {
            return DoLookup(sortOrderIndexColumn, null, ShowProgressBarOnLoad, tableInfo);
        }
        /// <summary>
        /// Opens the lookup on the table's current sort field with no starting value.
        /// </summary>
        public SearchResultsReturnType DoLookup(TableInformation tableInfo)
        {
            return DoLookup(tableInfo.SortField, null, ShowProgressBarOnLoad, tableInfo);
        }

        /// <summary>
        /// Builds and shows the results dialog, copies the user's choice into a
        /// SearchResultsReturnType, and, when ResetSortValueAfterLookup is set, restores the
        /// table's sort field and value as they were on entry.
        /// </summary>
        public SearchResultsReturnType DoLookup(string sortOrderIndexColumn, object currentSortValue, bool showProgressBarOnInitialLoad, TableInformation tableInfo)
        {
            // The entry sort field and value are saved here because the dialog and the selection
            // handling may move the table information, and they are needed for the reset at the
            // end.
            string oldIndexColumn = tableInfo.SortField;
            object oldIndexValue = tableInfo.SortValue;
            SearchResultsReturnType searchResults = new SearchResultsReturnType();

            // The dialog type comes from the table view, then from the main form's
            // alternate-dialog hook, and falls back to SearchResultsDialog whenever it is missing
            // or does not derive from it.
            Type setupForm = tableViewInformationObject.GetSearchResultsFormType();
            if (setupForm == null && ApplicationGlobal.MainForm != null)
            {
                setupForm = ApplicationGlobal.MainForm.Startup.OnGetAlternateSearchDialogType(tableInfo);
            }
            if (setupForm == null || (typeof(SearchResultsDialog).IsAssignableFrom(setupForm)) == false)
            {
                setupForm = typeof(SearchResultsDialog);
            }

            // With UseDefaultRecordForLookup, an empty or null starting value is replaced by the
            // table's stored sort field and value. Example: currentSortValue "" opens on
            // tableInfo.SortField positioned at tableInfo.SortValue.
            if (tableInfo.UseDefaultRecordForLookup)
            {
                if (currentSortValue == null || currentSortValue.ToString() == string.Empty)
                {
                    sortOrderIndexColumn = tableInfo.SortField;
                    currentSortValue = tableInfo.SortValue;
                }
            }
            SearchResultsDialog searchResultsDialog;
            try
            {
                // The chosen type is created through its five-argument constructor; if creation
                // throws for any reason, a plain SearchResultsDialog is built with the same
                // arguments.
                searchResultsDialog = (SearchResultsDialog)Activator.CreateInstance(setupForm, new object[] {
                    sortOrderIndexColumn, currentSortValue, tableViewInformationObject, showProgressBarOnInitialLoad, DataSet });
            }
            catch
            {
                searchResultsDialog = new SearchResultsDialog(sortOrderIndexColumn, currentSortValue, tableViewInformationObject, showProgressBarOnInitialLoad, DataSet);
            }

            // Editing is offered when a subscriber exists, or when the table names an edit form
            // and allows editing from search; a DataSet or HideEditAndClearButtons then turns it
            // off.
            bool UseRecordEditButton = _EditRecordRequested != null || (tableInfo != null && tableInfo.EditRecordFormType != null && tableInfo.AllowEditRecordFromSearch == true);
            if (DataSet != null)
            {//DataSet searches will not support this
                UseRecordEditButton = false;
            }
            if (HideEditAndClearButtons)
            {
                UseRecordEditButton = false;
                searchResultsDialog.ShowClearRecordsButton = false;
            }
            searchResultsDialog.HeaderText = SearchDialogHeaderText;
            searchResultsDialog.UseRecordEditing = UseRecordEditButton;

            // A custom edit button caption is applied only when the edit button is actually shown.
            if (UseRecordEditButton && tableInfo != null && !string.IsNullOrEmpty(tableInfo.EditRecordFormButtonText))
            {
                searchResultsDialog.RecordEditButtonText = tableInfo.EditRecordFormButtonText;
            }
            searchResultsDialog.AllowIndexChange = AllowIndexChange;
            searchResultsDialog.AllowMarking = AllowMarking;

            if (UseRecordEditButton)
            {
                // The dialog's edit request is routed through srd_EditRecordRequested, which hands
                // the row to OnEditRecordRequested.
                searchResultsDialog.EditRecordRequested += new EditRecordRequest(srd_EditRecordRequested);
            }

            searchResultsDialog.UseLastSortIndexForLookup = UseLastSortIndexForLookup;
            searchResultsDialog.CurrentLookupValue = CurrentLookupValue;
            // ShowDialog blocks until the user closes the dialog; it is then hidden and pending
            // window messages are processed so the screen repaints before results are read.
            searchResultsDialog.ShowDialog();
            searchResultsDialog.Visible = false;
            Application.DoEvents();

            searchResults.EditRequestClicked = searchResultsDialog.EditRequestClicked;
            // Only a Cancel result counts as cancelled; other non-OK results leave both
            // RecordSelected and UserCancelledSearch false.
            searchResults.UserCancelledSearch = searchResultsDialog.DialogResult == DialogResult.Cancel;

            // An OK result with a row is a selection; the key is read from the table view's
            // unique-key column of that row.
            if (searchResultsDialog.DialogResult == DialogResult.OK && searchResultsDialog.SelectedDataRow != null)
            {
                searchResults.SelectedRow = searchResultsDialog.SelectedDataRow;
                searchResults.RecordSelected = true;
                searchResults.SelectedKey = searchResultsDialog.SelectedDataRow[tableViewInformationObject.UniqueKeyName];

                //sort column
                if (!string.IsNullOrEmpty(sortOrderIndexColumn) && tableInfo.IndexColumns.ContainsKey(sortOrderIndexColumn) && tableInfo.IndexColumns[sortOrderIndexColumn].UseAlternateSortColumn)
                {
                    // For alternate-sort columns the returned sort value is read from the
                    // alternate column, since that is the column holding the sortable value.
                    sortOrderIndexColumn = tableInfo.IndexColumns[sortOrderIndexColumn].AlternateSortColumnName;
                }
                if (!string.IsNullOrEmpty(sortOrderIndexColumn) && searchResultsDialog.SelectedDataRow.Table.Columns.Contains(sortOrderIndexColumn))
                {
                    searchResults.SortColumnValue = searchResultsDialog.SelectedDataRow[sortOrderIndexColumn];
                }

                // The selected row's value for the table's current sort field is kept as
                // AlternateColumnDisplayValue, which GetTableInformationIndexNameAndValue shows
                // for alternate-sort columns.
                if (tableInfo.IndexColumns.ContainsKey(tableInfo.SortField) &&
                    tableInfo.IndexColumns[tableInfo.SortField].UseAlternateSortColumn && searchResults.SelectedRow.Table.Columns.Contains(tableInfo.SortField))
                {
                    tableInfo.AlternateColumnDisplayValue = searchResults.SelectedRow[tableInfo.SortField];
                }
            }
            else if (searchResultsDialog.DialogResult == DialogResult.OK && searchResultsDialog.SelectedDataRow == null)
            {
                // OK with no row means the user cleared the field; RecordSelected is still true,
                // so callers must check UserClearedField to tell a clear from a pick.
                searchResults.SelectedRow = null;
                searchResults.RecordSelected = true;
                searchResults.SelectedKey = null;
                searchResults.SortColumnValue = null;
                //record was cleared
                searchResults.UserClearedField = true;
            }

            //Reset to old sort column and sort value 
            if (tableInfo.ResetSortValueAfterLookup)
            {
                // Restores the entry position, and for SQL views also restores the underlying
                // table's entry so both stay at the same sort field and value.
                tableInfo.Update(oldIndexColumn, oldIndexValue);
                if (tableInfo.IsSqlView && ApplicationGlobal.TableInformationDictionary.ContainsKey(tableInfo.UnderlyingSqlViewTableName))
                {
                    ApplicationGlobal.TableInformationDictionary[tableInfo.UnderlyingSqlViewTableName].Update(oldIndexColumn, oldIndexValue);
                }
            }

            if (searchResultsDialog != null)
            {
                // The dialog is disposed only after all values have been read from it.
                searchResultsDialog.Dispose();
                searchResultsDialog = null;
            }

            return searchResults;
        }

        /// <summary>
        /// Calls the titled overload with an empty title, which leaves the value dialog's own title
        /// unchanged.
        /// </summary>
        [Obsolete("DoSearch should be called with a parameter specifying the title's text")]
        public SearchResultsReturnType DoSearch()
        {
            return DoSearch(string.Empty);
        }
        /// <summary>
        /// Asks the user for an index and a search value, issues the matching search request on the
        /// table view object, and on a selection stores the found row's sort value back into the
        /// table information and, if the user setting asks for it, switches sort indexes. Returns
        /// an empty result when no table information is found or the value dialog is not confirmed.
        /// </summary>
        public SearchResultsReturnType DoSearch(string titleText)
        {
            SearchResultsReturnType searchResults = new SearchResultsReturnType();

            TableInformation tableInfo = null;
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
            }
            else if (tableViewInformationObject.TableInformation != null)
            {
                tableInfo = tableViewInformationObject.TableInformation;
            }
            else
            {
                // Without table information there is nothing to search, so an empty result with
                // RecordSelected false is returned.
                return searchResults;
            }

            int selectedIndex = 0;
            List<string> searchNamesList = new List<string>();
            List<Type> searchDataTypes = new List<Type>();
            List<GetCustomSearchValue> getCustomValueHandlers = new List<GetCustomSearchValue>();

            // Keys are display names and values are column names; searchNamesList and the
            // per-index arrays built below all follow this list's key order, so one position
            // identifies the same index everywhere.
            SortedList<string, string> sortedIndexLists = tableViewInformationObject.GetSortedIndexList();

            foreach (string k in sortedIndexLists.Keys)
            {
                searchNamesList.Add(k);
            }

            // These dictionaries are keyed by display name and compare case-insensitively; the
            // searchable ones stay null unless some index defines a mask or options.
            Dictionary<string, string[]> stringConvertersForIndexFields = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, ColumnStringsTypes> columnStringTypes = new Dictionary<string, ColumnStringsTypes>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, string> searchableFields = null;
            Dictionary<string, string[]> searchableOptions = null;
            // The sort field at entry is the column whose value is read from the found row and
            // stored back into the table information after a successful search.
            string searchColumn = tableInfo.SortField;

            string defaultIndex = tableInfo.SortField;

            // The last column the user searched on, when known, is offered as the default instead
            // of the current sort field.
            if (!string.IsNullOrEmpty(tableInfo.LastSearchColumn))
            {
                defaultIndex = tableInfo.LastSearchColumn;
            }

            int currentIndex = 0;
            // Builds the per-index data in list order and finds the position of the default
            // column; if several entries map to it, the last one wins.
            foreach (KeyValuePair<string, string> kvp in sortedIndexLists)
            {
                if (defaultIndex.ToLower() == kvp.Value.ToLower())
                {
                    selectedIndex = currentIndex;
                }

                // The custom-value handler comes from the listed column, but an alternate search
                // field swaps in its database column for the data type, index strings, masks and
                // options, which assumes IndexColumns also holds that column.
                string searchColumnKey = kvp.Value;
                getCustomValueHandlers.Add(tableViewInformationObject.TableInformation.IndexColumns[kvp.Value].GetCustomSearchValueDelegate);
                if (tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].UseAlternateSearchField)
                {
                    searchColumnKey = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].AlternateSearchField.DataBaseColumnName;
                }
                searchDataTypes.Add(tableViewInformationObject.TableInformation.GetColumnDataTypes(searchColumnKey).DataType);

                // Index-based columns carry the strings that stand for their stored integers,
                // together with their string type, so the value dialog can offer names instead of
                // numbers.
                if (tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].IsIndexBasedField)
                {
                    stringConvertersForIndexFields[kvp.Key] = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].IndexBasedStringValues;
                    columnStringTypes[kvp.Key] = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].ColumnStringType;
                }

                // A mask from the delegate is added first, so a static SearchMask on the same
                // index is ignored because its display name is already present.
                if (tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMaskDelegate != null)
                {
                    if (searchableFields == null)
                    {
                        searchableFields = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    }
                    string searchMaskValue = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMaskDelegate.Invoke();
                    if (!searchableFields.ContainsKey(kvp.Key))
                    {
                        searchableFields.Add(kvp.Key, searchMaskValue);
                    }
                }

                if (!string.IsNullOrEmpty(tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMask))
                {
                    if (searchableFields == null)
                    {
                        searchableFields = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    }
                    string searchMaskValue = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMask;
                    if (!searchableFields.ContainsKey(kvp.Key))
                    {
                        searchableFields.Add(kvp.Key, searchMaskValue);
                    }
                }

                // Option lists from the delegate are copied into arrays; only the first list per
                // display name is kept.
                if (tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMasksDelegate != null)
                {
                    if (searchableOptions == null)
                    {
                        searchableOptions = new Dictionary<string, string[]>(StringComparer.InvariantCultureIgnoreCase);
                    }
                    List<string> searchMaskValues = tableViewInformationObject.TableInformation.IndexColumns[searchColumnKey].SearchMasksDelegate.Invoke();
                    if (!searchableOptions.ContainsKey(kvp.Key))
                    {
                        searchableOptions.Add(kvp.Key, searchMaskValues.ToArray());
                    }
                }

                currentIndex++;
            }

            // The value dialog starts on the default column and gets the parallel arrays plus the
            // selected position; a non-empty title replaces its own.
            GetSearchValue searchValue = new GetSearchValue(defaultIndex);
            searchValue.SetTableInformation(tableInfo, sortedIndexLists);
            if (!string.IsNullOrEmpty(titleText))
            {
                searchValue.TitleText = titleText;
            }
            searchValue.SetItemList(searchNamesList.ToArray(),
                searchDataTypes.ToArray(), selectedIndex, stringConvertersForIndexFields, columnStringTypes, searchableFields, searchableOptions, getCustomValueHandlers.ToArray());

            if (searchValue.ShowDialog() != DialogResult.OK)
            {
                return searchResults;
            }
            // The chosen display name is mapped back to its column name and remembered, so the
            // next search defaults to it.
            tableInfo.LastSearchColumn = sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]];

            // Removing the handler before adding it keeps repeated searches from adding it twice
            // to the table view object's SearchResultsRequested event.
            if (DataSet == null)
            {
                //this will fail on some pages but is here as a backup system
                tableViewInformationObject.SearchResultsRequested -= new SearchResultsEventHandler(tableViewInformationObject_SearchResultsRequested);
                tableViewInformationObject.SearchResultsRequested += new SearchResultsEventHandler(tableViewInformationObject_SearchResultsRequested);
                // The value dialog's result picks one of three request kinds: a custom where
                // clause, a two-value multi-column search, or a single value search.
                if (searchValue.ResultIsCustomWhereClause)
                {
                    searchResults = tableViewInformationObject.CustomWhereDelegateSearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], searchValue.CustomWhereClause);
                }
                else if (searchValue.ResultIsMultiColumn)
                {
                    object[] multiColumnValues = new object[] { searchValue.Value, searchValue.Value2 };
                    bool[] multiColumnExactMatch = new bool[] { searchValue.ExactMatch, searchValue.ExactMatchValue2 };
                    // Each half of a multi-column search loses exact matching when its column
                    // configuration sets ForceExactMatchToFalse, whatever the user chose.
                    if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null
                        && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]))
                    {
                        if (tableViewInformationObject.TableInformation.IndexColumns[sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]].MultiIndexColumn1 != null
                            && tableViewInformationObject.TableInformation.IndexColumns[sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]].MultiIndexColumn1.ForceExactMatchToFalse)
                        {
                            multiColumnExactMatch[0] = false;
                        }
                        if (tableViewInformationObject.TableInformation.IndexColumns[sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]].MultiIndexColumn2 != null
                            && tableViewInformationObject.TableInformation.IndexColumns[sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]].MultiIndexColumn2.ForceExactMatchToFalse)
                        {
                            multiColumnExactMatch[1] = false;
                        }
                    }
                    searchResults = tableViewInformationObject.MultiColumnSearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], multiColumnValues, multiColumnExactMatch);
                }
                else
                {
                    // A single-value search also drops exact matching when the chosen index sets
                    // ForceExactMatchToFalse.
                    bool exactMatch = searchValue.ExactMatch;
                    if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null
                        && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]])
                        && tableViewInformationObject.TableInformation.IndexColumns[sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]]].ForceExactMatchToFalse)
                    {
                        exactMatch = false;
                    }
                    searchResults = tableViewInformationObject.SearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], searchValue.Value, exactMatch);
                }
            }
            else
            {
                // With a DataSet the table view object searches that DataSet, and the user's
                // exact-match choices pass through without the ForceExactMatchToFalse overrides.
                tableViewInformationObject.DataSet = DataSet;
                tableViewInformationObject.SearchResultsRequested -= new SearchResultsEventHandler(tableViewInformationObject_SearchResultsRequested);
                tableViewInformationObject.SearchResultsRequested += new SearchResultsEventHandler(tableViewInformationObject_SearchResultsRequested);
                if (searchValue.ResultIsCustomWhereClause)
                {
                    searchResults = tableViewInformationObject.CustomWhereDelegateSearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], searchValue.CustomWhereClause);
                }
                else if (searchValue.ResultIsMultiColumn)
                {
                    object[] multiColumnValues = new object[] { searchValue.Value, searchValue.Value2 };
                    bool[] multiColumnExactMatch = new bool[] { searchValue.ExactMatch, searchValue.ExactMatchValue2 };
                    searchResults = tableViewInformationObject.MultiColumnSearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], multiColumnValues, multiColumnExactMatch);
                }
                else
                {
                    searchResults = tableViewInformationObject.SearchRecordsRequest(
                        sortedIndexLists[searchNamesList[searchValue.SelectedListIndex]], searchValue.Value, searchValue.ExactMatch);
                }
            }

            // Without a selected row nothing is stored back; the value dialog is disposed and the
            // result is returned as it came from the request.
            if (!searchResults.RecordSelected || searchResults.SelectedRow == null)
            {
                if (searchValue != null && !searchValue.IsDisposed && !searchValue.Disposing)
                {
                    searchValue.Dispose();
                    searchValue = null;
                }
                return searchResults;
            }
            // The value stored for the entry sort column is read from the found row, or null if
            // the row lacks that column, so the table information points at the found record.
            object oldValueForDictionaryUpdate = searchResults.SortColumnValue;

            if (searchResults.SelectedRow.Table.Columns.Contains(searchColumn))
            {
                oldValueForDictionaryUpdate = searchResults.SelectedRow[searchColumn];
                if (searchColumn == tableInfo.MarkedFieldName)
                {
                    // For the marked-field column the raw value is replaced by the IsFieldMarked
                    // result for the current user's marking id, converted to int.
                    oldValueForDictionaryUpdate = MarkTools.IsFieldMarked(oldValueForDictionaryUpdate.ToType<int>(), ApplicationGlobal.User.MarkingId).ToType<int>();
                }
            }
            else
            {
                oldValueForDictionaryUpdate = null;
            }
            
            // The underlying table of an SQL view gets the same update so both entries point at
            // the same record.
            tableInfo.Update(searchColumn, oldValueForDictionaryUpdate);

            if (tableInfo.IsSqlView && ApplicationGlobal.TableInformationDictionary.ContainsKey(tableInfo.UnderlyingSqlViewTableName))
            {
                ApplicationGlobal.TableInformationDictionary[tableInfo.UnderlyingSqlViewTableName].Update(searchColumn, oldValueForDictionaryUpdate);
            }

            if (searchValue != null && !searchValue.IsDisposed && !searchValue.Disposing)
            {
                searchValue.Dispose();
                searchValue = null;
            }
            // With ChangeIndexAfterSearch, the table switches to the column just searched, and
            // open table views showing the active record control's table are moved to its sort
            // field.
            if (ApplicationGlobal.UserApplicationSettings != null && ApplicationGlobal.UserApplicationSettings.ChangeIndexAfterSearch)
            {
                Controls.Base.RecordControl rc = null;
                if (ApplicationGlobal.MainForm.ActiveView is Controls.Base.RecordControl)
                {
                    rc = ApplicationGlobal.MainForm.ActiveView as Controls.Base.RecordControl;
                }

                // The switch is skipped when the active view is a TableView, since changing its
                // index triggers a chain of change events.
                if (!(ApplicationGlobal.MainForm.ActiveView is Controls.Common.TableView))
                {//can not change the Table View's index due to the change event chain getting out of control
                    tableInfo.Update(tableInfo.LastSearchColumn, searchResults.SortColumnValue);
                } if (rc != null && ApplicationGlobal.MainForm.Startup.ViewNameToTableNameDictionary.ContainsKey(rc.ControlName))
                {
                    // Every registered table view whose table matches the active record control's
                    // table, or its alternate SQL view table, is set to that table's sort field.
                    foreach (string s in ApplicationGlobal.MainForm.Startup.TableViewNames)
                    {
                        if (ApplicationGlobal.MainForm.Startup.ViewDictionary.ContainsKey(s) &&
                            ApplicationGlobal.MainForm.Startup.ViewDictionary[s] is Controls.Common.TableView)
                        {
                            string tableViewTable = (ApplicationGlobal.MainForm.Startup.ViewDictionary[s] as Controls.Common.TableView).TableName;
                            string searchTableName = rc.RecordManager.TableInfo.TableName;
                            string indexToChange = rc.RecordManager.TableInfo.SortField;
                            if (rc.RecordManager.TableInfo.UseAlternateSqlViewTable)
                            {
                                searchTableName = rc.RecordManager.TableInfo.AlternativeSqlViewTableInformation.TableName;
                                indexToChange = rc.RecordManager.TableInfo.AlternativeSqlViewTableInformation.SortField;
                            }
                            if (tableViewTable.Equals(searchTableName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewTable))
                                {
                                    Controls.Common.TableView tv = (ApplicationGlobal.MainForm.Startup.ViewDictionary[s] as Controls.Common.TableView);
                                    // The sort column is changed only when it differs, so a view
                                    // already on that index is not reloaded.
                                    if (tv.CurrentIndex != indexToChange)
                                    {
                                        tv.SetNewSortColumn(indexToChange);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return searchResults;
        }
        /// <summary>
        /// Edits the current record.
        /// </summary>
        public void EditCurrentRecord()
        {
            // Passing no row makes OnEditRecordRequested load the first record itself when
            // subscribers exist.
            OnEditRecordRequested(null);
        }

        /// <summary>
        /// Method used to take the code that performs a search within the
        /// TableViewInformationBase class and allow them to use this form class for
        /// the display SearchResultsDialog table for the user.
        /// </summary>
        /// <param name="e">The SearchResultsEventArgs that will supply the search parameters and return object for the search results</param>
        /// <returns>SearchResultsResult - The search results from the user's attempt at a search</returns>
        public static SearchResultsResult tableViewInformationObject_SearchResultsRequested(SearchResultsEventArgs e)
        {
            // Static handler that DoSearch attaches to SearchResultsRequested: it shows the
            // results dialog for the search arguments and reports whether a row was chosen, or
            // shows the no-results message instead.
            SearchResultsResult result = new SearchResultsResult();
            System.Windows.Forms.DialogResult resultAction = DialogResult.OK;
            // The searched column's ModifySearchResultsEventArgs hook runs first, so it can change
            // the arguments, including DisplayNoResultsFound, before they are read.
            if (e.TableViewInformationBase.TableInformation != null && e.TableViewInformationBase.TableInformation.IndexColumns.ContainsKey(e.SearchColumnName)
                && e.TableViewInformationBase.TableInformation.IndexColumns[e.SearchColumnName].ModifySearchResultsEventArgs != null)
            {
                e.TableViewInformationBase.TableInformation.IndexColumns[e.SearchColumnName].ModifySearchResultsEventArgs.Invoke(e);
            }
            // When no results are to be shown, an error box with the supplied message replaces the
            // dialog and nothing is selected.
            if (e.DisplayNoResultsFound == true)
            {
                BMessageBox.ShowError(e.NoResultsFoundMessage);
                result.Selected = false;
                return result;
            }

            Type setupForm = e.TableViewInformationBase.GetSearchResultsFormType();
            if (setupForm == null && ApplicationGlobal.MainForm != null)
            {
                setupForm = ApplicationGlobal.MainForm.Startup.OnGetAlternateSearchDialogType(e.TableViewInformationBase.TableInformation);
            }
            SearchResultsDialog getSearchResults = null;
            if (setupForm == null || (typeof(SearchResultsDialog).IsAssignableFrom(setupForm)) == false)
            {
                setupForm = typeof(SearchResultsDialog);
            }
            object[] constructorParameters;
            // Pervasive searches open with no starting sort value and the progress bar on; others
            // open at the search value with it off. Both pass the search value as the sixth
            // argument.
            if (e.TableViewInformationBase.ConnectionInformation.DBType == DatabaseType.Pervasive_SQL)
            {
                constructorParameters = new object[] {
                    e.SearchColumnName, null, e.TableViewInformationBase, true, e.DataSet, e.SearchValue
                };
            }
            else
            {
                constructorParameters = new object[] {
                    e.SearchColumnName, e.SearchValue, e.TableViewInformationBase, false, e.DataSet, e.SearchValue 
                };
            }
            try
            {
                // The chosen dialog type is created through its six-argument constructor; if that
                // throws, a plain SearchResultsDialog is built with the same arguments.
                getSearchResults = (SearchResultsDialog)Activator.CreateInstance(setupForm, constructorParameters);
            }
            catch
            {
                if (e.TableViewInformationBase.ConnectionInformation.DBType == DatabaseType.Pervasive_SQL)
                {
                    getSearchResults = new SearchResultsDialog(e.SearchColumnName, null, e.TableViewInformationBase, true, e.DataSet, e.SearchValue);
                }
                else
                {
                    getSearchResults = new SearchResultsDialog(e.SearchColumnName, e.SearchValue, e.TableViewInformationBase, false, e.DataSet, e.SearchValue);
                }
            }

            // Clearing is not offered here, unlike lookups, so the user can only pick a row or
            // cancel.
            getSearchResults.ShowClearRecordsButton = false;
            resultAction = getSearchResults.ShowDialog();
            result.SelectedDataRow = getSearchResults.SelectedDataRow;
            // OK with a row sets Selected true and Cancel sets it false; any other outcome leaves
            // Selected as the new result object holds it, while SelectedDataRow is copied in every
            // case.
            if (resultAction == System.Windows.Forms.DialogResult.OK && result.SelectedDataRow != null)
            {
                result.Selected = true;
                getSearchResults.Visible = false;
            }
            else if (resultAction == System.Windows.Forms.DialogResult.Cancel)
            {
                result.Selected = false;
                getSearchResults.Visible = false;
            }
            System.Windows.Forms.Application.DoEvents();

            // The dialog is disposed only after its selected row and result have been read.
            if (getSearchResults != null && !getSearchResults.IsDisposed && !getSearchResults.Disposing)
            {
                getSearchResults.Dispose();
                getSearchResults = null;
            }

            return result;
        }
        #endregion
        #region Protected Methods
        #endregion

        #region Protected Variables
        #endregion

        #region Private Variables
        /// <summary>
        /// The table view object passed to the constructor; every instance method reads it.
        /// </summary>
        TableViewInformationBase tableViewInformationObject;
        #endregion

        #region Public Properties
        #endregion

        #region Protected Properties
        #endregion

        #region Private Methods
        /// <summary>
        /// Shows the sort-index picker and returns the chosen column name, or an empty string
        /// unless the user confirms with OK.
        /// </summary>
        private string GetSelectedIndex()
        {
            string fieldName = "";

            SortedList<string, string> indexList = tableViewInformationObject.GetIndexList();
            string currField = tableViewInformationObject.TableInformation.SortField;

            // Only include indexes not marked to skip
            List<string> indexNamesList = new List<string>();
            // Indexes flagged SkipFieldInTableView are left out, and the display name of the
            // current sort field is found so the picker can open on it.
            foreach (string index in indexList.Keys)
            {
                if (!tableViewInformationObject.TableInformation.IndexColumns[indexList[index]].SkipFieldInTableView)
                {
                    indexNamesList.Add(index);

                    // Captures the display name of the index that matches the Sort Field (the sort field is the index column name)
                    // This value will be converted to the index that appears in the list so the dropdown list displays the 
                    // correct display name
                    if (indexList[index].Equals(currField, StringComparison.InvariantCultureIgnoreCase))
                    {
                        currField = index;
                    }
                }
            }

            // The picker is titled Sort Index and shows at most 15 entries at a time.
            using (GetListItem getListItem = new GetListItem(indexNamesList.ToArray(), "Sort Index"))
            {
                try
                {
                    getListItem.MaximumDisplayedItems = 15;
                    // Preselects the entry matching the current sort index, compared
                    // case-insensitively; if none matches, the picker keeps its own default
                    // selection.
                    for (int j = 0; j < indexNamesList.Count; j++)
                    {
                        if (!string.IsNullOrEmpty(currField) && indexNamesList[j].ToLower() == currField.ToLower())
                        {
                            getListItem.SelectedIndex = j;
                            break;
                        }
                    }
                    getListItem.ShowDialog();
                    getListItem.Visible = false;
                    Application.DoEvents();

                    if (getListItem.DialogResult == DialogResult.OK)
                    {
                        // The picker returns a display name, which is mapped back through the
                        // index list to its column name.
                        fieldName = indexList[getListItem.SelectedValue.ToString()];
                    }
                    return fieldName;
                }
                finally
                {
                    getListItem.Dispose();
                }
            }
        }

        /// <summary>
        /// Handles the EditRecordRequested event of the srd control.
        /// </summary>
        /// <param name="currentRecord">The current record.</param>
        void srd_EditRecordRequested(DataRow currentRecord)
        {
            // Forwards the row from the results dialog's edit button to the shared edit logic.
            OnEditRecordRequested(currentRecord);
        }

        /// <summary>
        /// Called when [edit record requested].
        /// </summary>
        /// <param name="currentRecord">The current record.</param>
        private void OnEditRecordRequested(DataRow currentRecord)
        {
            // Handles an edit request: updates the table information to the row, checks the edit
            // security item, then either calls the subscribers or opens the table's configured
            // edit form.
            TableInformation tableInfo = null;

            // The row is applied to the table information only when the table is in the global
            // dictionary; otherwise tableInfo stays null and only subscribers can be served.
            if (ApplicationGlobal.TableInformationDictionary.ContainsKey(tableViewInformationObject.TableName))
            {
                tableInfo = ApplicationGlobal.TableInformationDictionary[tableViewInformationObject.TableName];
                if (currentRecord != null)
                {
                    tableInfo.Update(currentRecord);
                }
            }

            // A user without access to the table's edit security item gets no edit at all, whether
            // through subscribers or through the form.
            if (tableInfo != null && tableInfo.EditRecordSecurityItem != null &&
                !Security.SecurityManager.HasAccess(tableInfo.EditRecordSecurityItem, true))
            {
                return;
            }

            if (_EditRecordRequested != null)
            {
                // With no row given, the first record of the table is read over the application's
                // database connection; any failure is swallowed and subscribers receive null.
                if (currentRecord == null && tableInfo != null)
                {
                    using (LorreviaConnection connection = new LorreviaConnection(ApplicationGlobal.DatabaseSettings.ConnectionInformation))
                    {
                        try
                        {
                            connection.Open();
                            if (tableInfo.IsSqlView ||
                                tableViewInformationObject.TableInformation.IsSqlViewBaseTable)
                            {
                                DataTools.SetIndexedViewSettings(connection);
                            }
                            currentRecord = DataTools.GetDataRow(connection, tableInfo.GetQuery(Pagination.First));
                        }
                        catch (Exception)
                        {
                            //just allow to pass through
                        }
                    }
                }
                _EditRecordRequested(currentRecord);
            }
            else if (tableInfo != null)
            {
                // Without subscribers, the table's edit form type is used: a message is shown if
                // none is set, and a type that does not derive from BRALANORForm is not opened.
                if (tableInfo.EditRecordFormType == null)
                {
                    string messageToPass = string.Format("Editing of {0} records is not yet implemented.", 
                              tableInfo.RecordTypeName);
                    BMessageBox.Show(messageToPass, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (tableInfo.EditRecordFormType.IsSubclassOf(typeof(Dialog.Base.BRALANORForm)))
                {
                    // The form is created with its parameterless constructor when no arguments are
                    // configured, or with EditRecordFormArgs otherwise, shown modally, and
                    // disposed when closed.
                    if (tableInfo.EditRecordFormArgs == null)
                    {
                        using (Dialog.Base.BRALANORForm searchResultsDialog = (Dialog.Base.BRALANORForm)Activator.CreateInstance(tableInfo.EditRecordFormType))
                        {
                            searchResultsDialog.ShowDialog();
                        }
                    }
                    else
                    {
                        using (Dialog.Base.BRALANORForm searchResultsDialog = (Dialog.Base.BRALANORForm)Activator.CreateInstance(tableInfo.EditRecordFormType, tableInfo.EditRecordFormArgs))
                        {
                            searchResultsDialog.ShowDialog();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
