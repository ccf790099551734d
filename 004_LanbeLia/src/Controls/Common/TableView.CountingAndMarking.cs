/*
 * Drives the record grid's index-header highlighting, record counting, search navigation and
 * record marking. When a local DataSet is attached, GetDataSetRowCount and GetRowFromDataSet share
 * one cached array of selected rows, keyed by the last filter and sort; otherwise the row cache
 * and SQL commands do the work. The counting methods build WHERE clauses from the block, the range
 * or the marks and pass them to CountRecords, which adds the view's own where clause. Mass marking
 * builds one UPDATE, INSERT or DELETE and runs it on a ProgressDialog worker, and a cancel handler
 * cancels the stored command. After success the row cache is invalidated and the grid is redrawn.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Data.SqlClient;
using MelveTor.Security.User;
using MelveTor.TableViewInformation;
using MelveTor.Threading;
using MelveTor.Tools;
using LanbeLia.Interfaces;
using LanbeLia.Tools;

namespace LanbeLia.Controls.Common
{
  public partial class TableView : BRALANORUserControl, IMainControl, IEscapeToControl, IThemedControl
  {
    /// <summary>
    /// Paints one header red and the rest black. The default is the first visible column, or column
    /// 0 when none is visible. With index changes allowed, a visible column whose header text
    /// equals the combo selection replaces it; without them, SortColumnName replaces it. With no
    /// columns the name stays empty and nothing turns red.
    /// </summary>
    private void UpdateColumnHeaderColors()
    {
      string highlightedColumnName = string.Empty;
      if (dataGridViewRecords.Columns.Count > 0)
      {
        DataGridViewColumn firstVisibleColumn = dataGridViewRecords.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
        if (firstVisibleColumn == null)
        {
          firstVisibleColumn = dataGridViewRecords.Columns[0];
        }
        highlightedColumnName = firstVisibleColumn.Name;
      }
      if (AllowIndexChange)
      {
        foreach (DataGridViewColumn column in dataGridViewRecords.Columns)
        {
          // && binds tighter than ||, so a null combo selection matches the very first column,
          // even a hidden one, and ends the loop.
          if (comboIndex.SelectedItem == null || column.HeaderText == comboIndex.SelectedItem.ToString() && column.Visible)
          {
            highlightedColumnName = column.Name;
            break;
          }
        }
      }
      else
      {
        highlightedColumnName = SortColumnName;
      }
      foreach (DataGridViewColumn column in dataGridViewRecords.Columns)
      {
        column.HeaderCell.Style.ForeColor = Color.Black;
      }
      // The guard covers a SortColumnName or an empty name that is not in the grid; then every
      // header stays black.
      if (dataGridViewRecords.Columns.Contains(highlightedColumnName))
      {
        dataGridViewRecords.Columns[highlightedColumnName].HeaderCell.Style.ForeColor = Color.Red;
      }
    }

    /// <summary>
    /// Copies the theme's mark and block colors into this control's color properties.
    /// </summary>
    private void SetColors()
    {
      MarkColor = BControlColors.MarkBackColor;
      BlockColor = BControlColors.BlockBackColor;
      BlockTextColor = BControlColors.BlockForeColor;
      MarkBlockColor = BControlColors.MarkedBlockBackColor;
      MarkBlockTextColor = BControlColors.MarkedBlockForeColor;
    }

    /// <summary>
    /// Returns 0 without a DataSet; otherwise returns the number of rows matched by the view's
    /// where clause combined with the table's RowFilter. For example, WhereClause "Active = 1" and
    /// RowFilter "City = 'X'" give "Active = 1 AND (City = 'X')".
    /// </summary>
    private int GetDataSetRowCount()
    {
      if (TableViewInit.DataSet == null)
      {
        return 0;
      }

      string whereClause = tableViewInformationObject.WhereClause;
      if (!string.IsNullOrEmpty(TableViewInit.DataSet.Tables[TableName].DefaultView.RowFilter))
      {
        if (!string.IsNullOrEmpty(whereClause))
          whereClause += " AND ";
        whereClause += "(" + TableViewInit.DataSet.Tables[TableName].DefaultView.RowFilter + ")";
      }

      // Removes a bracketed table prefix before a bracketed column, so "[Customers].[Name] = 'A'"
      // becomes "[Name] = 'A'" for DataTable.Select. The pattern allows only letters and
      // underscores inside the first brackets, so prefixes with digits or spaces remain.
      whereClause = Regex.Replace(whereClause, @"\[[a-zA-Z_]*\]\.\[", @"[");

      // This shares cachedRowsFromDataSet with GetRowFromDataSet. A cache built here is unsorted,
      // so lastUsedDataSetSort is cleared to make GetRowFromDataSet reselect with its sort.
      if ((lastUsedDataSetFilter != whereClause) || (cachedRowsFromDataSet == null))
      {
        cachedRowsFromDataSet = TableViewInit.DataSet.Tables[TableName].Select(whereClause);
        lastUsedDataSetFilter = whereClause;
        lastUsedDataSetSort = null;
      }

      var rows = this.cachedRowsFromDataSet;
      return rows.Length;
    }

    /// <summary>
    /// Returns the row at a grid row index from the filtered and sorted cache, so grid order and
    /// cache order match. The filter is built as in GetDataSetRowCount. The sort uses the index's
    /// alternate sort column when one is set and exists, and adds the direction. An index outside
    /// the cache throws from the array access.
    /// </summary>
    private DataRow GetRowFromDataSet(int rowIndex)
    {
      if (TableViewInit.DataSet == null)
      {
        return null;
      }

      string whereClause = tableViewInformationObject.WhereClause;
      if (!string.IsNullOrEmpty(TableViewInit.DataSet.Tables[TableName].DefaultView.RowFilter))
      {
        if (!string.IsNullOrEmpty(whereClause))
          whereClause += " AND ";
        whereClause += "(" + TableViewInit.DataSet.Tables[TableName].DefaultView.RowFilter + ")";
      }

      string sort = SortColumnName;

      // For example, sorting on "Name" with alternate column "SortName", descending, gives the
      // sort "SortName DESC".
      if (tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(SortColumnName)
        && tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].UseAlternateSortColumn)
      {
        string altSortColumn = tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName;
        if (TableViewInit.DataSet.Tables[0].Columns.Contains(altSortColumn))
          sort = altSortColumn;
      }

      if (tableViewInformationObject.IsSortColumnAscending(SortColumnName))
        sort += " ASC";
      else
        sort += " DESC";

      whereClause = Regex.Replace(whereClause, @"\[[a-zA-Z_]*\]\.\[", @"[");

      // Reselects when the sort, the filter or the cache changed; this also replaces an unsorted
      // cache left by GetDataSetRowCount.
      if (sort != lastUsedDataSetSort || lastUsedDataSetFilter != whereClause || cachedRowsFromDataSet == null)
      {
        cachedRowsFromDataSet = TableViewInit.DataSet.Tables[TableName].Select(whereClause, sort);
        lastUsedDataSetFilter = whereClause;
        lastUsedDataSetSort = sort;
      }

      var rows = cachedRowsFromDataSet;

      return rows[rowIndex];
    }

    /// <summary>
    /// Switches between the loading view (progress panel shown, layout panel and labels hidden) and
    /// the normal view. The ZipCodes table is a fixed case: its hide-inactive box and index combo
    /// stay visible and its index labels stay hidden, whatever turnOn is.
    /// </summary>
    private void EnableProgressBar(bool turnOn)
    {
      bool isZipCodesTable = tableViewInformationObject.TableInformation.TableName.Equals("ZipCodes", StringComparison.InvariantCultureIgnoreCase);
      bTableLayoutPanel1.Visible = !turnOn;
      if (isZipCodesTable)
      {
        ckHideInactive.Visible = true;
        labelCurrentIndex.Visible = false;
        labelIndex.Visible = false;
        comboIndex.Visible = true;
      }
      else
      {
        if (!ShowCurrentIndex)
        {
          labelIndex.Visible = false;
          labelCurrentIndex.Visible = false;
        } 
        else
        {
          // The index label shows only when not loading and the index combo is hidden.
          labelIndex.Visible = !turnOn && !comboIndex.Visible;
          labelCurrentIndex.Visible = !turnOn;
        }
      }

      labelRecordCount.Visible = !turnOn;
      labelRecordNumber.Visible = !turnOn;

      if (!isZipCodesTable)
      {
        if (!turnOn)
        {
          // The hide-inactive box appears only when the view names an inactive field, the init
          // does not force hiding, and that field is an index column.
          if (!string.IsNullOrEmpty(tableViewInformationObject.InactiveFieldName) && !TableViewInit.AlwaysHideInactive && tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(tableViewInformationObject.InactiveFieldName))
            ckHideInactive.Visible = true;
          else
            ckHideInactive.Visible = false;
        }
        else
        {
          ckHideInactive.Visible = false;
        }
      }

      panelProgress.Visible = turnOn;
      progressBarLoading.Visible = turnOn;
      progressBarLoading.Enabled = turnOn;
    }

    /// <summary>
    /// Opens the search dialog for this table unless the view already shows search results. When a
    /// record is picked it moves to that record if it is not already selected, and it may then
    /// switch the sort to the searched column.
    /// </summary>
    private void DoFind()
    {
      if (TableViewInit.IsSearchResults)
        return;

      string previousSearchKeyFieldName = tableViewInformationObject.TableInformation.SortField;

      var th = new TableViewInformationHelper(tableViewInformationObject);
      SearchResultsReturnType results = th.DoSearch("Search For " + StringTools.ToTitleCase(StringTools.MakePlural(tableViewInformationObject.TableInformation.RecordTypeName)));
      string lastSearchFieldName = tableViewInformationObject.TableInformation.LastSearchColumn;
      // Processes pending window messages, such as the repaint after the dialog closes, before
      // navigation starts.
      Application.DoEvents();

      if (results.RecordSelected)
      {
        // Case-insensitive: the selected row's own sort value is worked out only when the search
        // column differs from the current sort column, so the position lookup uses the right
        // column.
        if (!lastSearchFieldName.ToLower().Equals(SortColumnName.ToLower()))
        {
          var dataRow = results.SelectedRow;
          results.SortColumnValue = dataRow[SortColumnName];

          if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null &&
            tableViewInformationObject.TableInformation.IndexColumns.ContainsKey(SortColumnName) && tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].UseAlternateSortColumn)
          {
            if (dataRow.Table.Columns.Contains(tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName))
              results.SortColumnValue = dataRow[tableViewInformationObject.TableInformation.IndexColumns[SortColumnName].AlternateSortColumnName];
          }
          // On the marked column the position value is 0 or 1, meaning whether this user's marking
          // id is set on the row, and not the raw field value.
          if (tableViewInformationObject != null && tableViewInformationObject.TableInformation != null && SortColumnName == tableViewInformationObject.TableInformation.MarkedFieldName)
          {
            results.SortColumnValue = MarkTools.IsFieldMarked(dataRow[SortColumnName].ToType<int>(), ApplicationGlobal.User.MarkingId).ToType<int>();
          }
        }

        object overwriteKeyValue = null;
        // Reads the key of the single selected row from the row cache in server mode, or from the
        // DataSet cache, so that a jump to the same record can be skipped.
        if (dataGridViewRecords.SelectedRows.Count == 1)
        {
          if (TableViewInit.DataSet == null)
          {
            overwriteKeyValue = tableViewDataCache.RetrieveDataRow(dataGridViewRecords.SelectedRows[0].Index, dataGridViewRecords.Rows.Count)[this.tableViewInformationObject.UniqueKeyName];
          }
          else
          {
            DataRow row = GetRowFromDataSet(dataGridViewRecords.SelectedRows[0].Index);
            overwriteKeyValue = row[this.tableViewInformationObject.UniqueKeyName];
          }
        }
        // With no single selection it always jumps. Otherwise it jumps only when the found key
        // differs; the key type must implement IComparable, or the cast throws.
        if (overwriteKeyValue == null)
          GoToSelectedSearchResultRecord(results.SelectedKey, results.SortColumnValue);
        else if (((IComparable)results.SelectedKey).CompareTo(overwriteKeyValue) != 0)
          GoToSelectedSearchResultRecord(results.SelectedKey, results.SortColumnValue);

        // When the user setting allows it, the grid is re-indexed on the column that was searched,
        // after the navigation above.
        if (ApplicationGlobal.UserApplicationSettings != null && ApplicationGlobal.UserApplicationSettings.ChangeIndexAfterSearch && !lastSearchFieldName.ToLower().Equals(SortColumnName.ToLower()))
        {
          Application.DoEvents();
          SetNewSortColumn(lastSearchFieldName);
        }
      }
    }

    /// <summary>
    /// Moves the grid to a record given its key and sort value. In server mode a count query turns
    /// the sort value and key into a row position; the total comes from the record count label with
    /// commas removed, so "1,234" gives 1234. In DataSet mode the row is found by key and then
    /// looked up in the sorted cache.
    /// </summary>
    public void GoToSelectedSearchResultRecord(object selectedKey, object sortValue)
    {
      if (TableViewInit.DataSet == null)
      {
        var countCommand = tableViewInformationObject.GetSqlCountCommandForRecordPosition(tableViewDataCache.SortColumnName, sortValue, selectedKey);
        var pos = tableViewDataCache.GetSelectedRecordIndex(countCommand, Convert.ToInt32(labelRecordCount.Text.Replace(",", "")));
        GotoRowIndex(pos);
      }
      else
      {
        DataTable dataTable = TableViewInit.DataSet.Tables[TableName];
        // Text keys are quoted; other keys are inserted as they are.
        string keyText = selectedKey is string ? "'" + selectedKey.ToString().Replace("'", "''") + "'" : selectedKey.ToString();
        DataRow[] rows = dataTable.Select(tableViewInformationObject.UniqueKeyName + " = " + keyText);

        // The count check fills the cache and makes sure it is not empty before
        // GetRowFromDataSet(0) indexes it.
        if (rows != null && rows.Length > 0 && GetDataSetRowCount() > 0)
        {
          // Called only to rebuild the cache with the current sort; GetDataSetRowCount may have
          // left an unsorted one. The returned row is ignored.
          GetRowFromDataSet(0);
          // Array.IndexOf compares DataRow references; a row hidden by the current filter gives -1
          // and the grid stays where it is.
          int index = Array.IndexOf(cachedRowsFromDataSet, rows[0]);
          if (index >= 0)
            GotoRowIndex(index);
        }
      }
    }

    /// <summary>
    /// Count types other than these two do nothing.
    /// </summary>
    private void ShowCountOptions(CountType type)
    {
      switch (type)
      {
        case CountType.RecordsInBlock:
          CountRecordsInBlock();
          break;
        case CountType.MarkedRecords:
          CountMarkedRecords();
          break;
      }
    }

    public int CountRecordsInBlock()
    {
      return CountRecordsInBlock(false);
    }

    /// <summary>
    /// Returns 0 when there is no block or it is clear, and -1 when CountRecords gets an empty
    /// clause. Unless output is suppressed, -1 shows a failure message, 0 shows the no-block
    /// message, and any other count is shown.
    /// </summary>
    public int CountRecordsInBlock(bool suppressOutput)
    {
      int count = 0;
      if (Block == null || this.Block.IsClear)
      {
        count = 0;
      }
      else
      {
        count = CountRecords(tableViewInformationObject.GetSqlWhereClauseForBlock(Block));
      }

      if (!suppressOutput)
      {
        if (count == -1)
          BMessageBox.Show("Could not count records", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        else if (count == 0)
          BMessageBox.Show("No block is defined", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        else
          BMessageBox.Show(count + " Records in block", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }

      return count;
    }

    public int CountRecordsInRange()
    {
      return CountRecordsInRange(false);
    }

    /// <summary>
    /// Runs DoQuickBlock(true, true) before it reads Range. Any exception from that or from
    /// counting makes the count 0. The messages follow the same -1/0/other scheme as the block
    /// count.
    /// </summary>
    public int CountRecordsInRange(bool suppressOutput)
    {
      int count = 0;

      try
      {
        DoQuickBlock(true, true);
        if (Range == null || Range.IsClear)
        {
          count = 0;
        }
        else
        {
          count = CountRecords(tableViewInformationObject.GetSqlWhereClauseForBlock(Range));
        }
      }
      catch
      {
        count = 0;
      }

      if (!suppressOutput)
      {
        if (count == -1)
          BMessageBox.Show("Could not count records", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        else if (count == 0)
          BMessageBox.Show("No range is defined", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        else
          BMessageBox.Show(count + " Records in range", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }

      return count;
    }

    public int CountMarkedRecords()
    {
      return CountMarkedRecords(false);
    }

    /// <summary>
    /// Returns 0 when marking is not allowed. With alternate marking it counts this user's
    /// MarkedRecords rows for the table, without the view's where clause. Otherwise it counts table
    /// rows whose mark column has this user's marking id, through CountRecords.
    /// </summary>
    public int CountMarkedRecords(bool suppressOutput)
    {
      int count = 0;

      if (TableViewInit.AllowMarking)
      {
        var oProvider = LorreviaProviderFactory.GetProvider(tableViewInformationObject.ConnectionInformation.DBType);

        if (TableViewInformation.TableInformation.UseAlternateMarking)
        {
          string whereClause = string.Format("{0} AND {1}",
            oProvider.DelimitEqual("tableName", TableViewInformation.TableInformation.TableName),
            oProvider.DelimitEqual("userId", user.Id));

          count = DataTools.GetRecordCount(TableViewInformation.ConnectionInformation, "MarkedRecords", whereClause);
        }
        else
        {
          string sortColumn = tableViewInformationObject.TableInformation.GetSortColumnString(oProvider, tableViewInformationObject.MarkedFieldName);
          string whereClause = MarkTools.GetIsMarkedString(tableViewInformationObject.TableInformation.TableName, sortColumn, user.MarkingId);
          count = CountRecords(whereClause);
        }
      }

      if (!suppressOutput)
      {
        if (count == -1)
          BMessageBox.Show("Could not count records", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        else
          BMessageBox.Show(count + " Marked Records", "Count Result", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      return count;
    }

    /// <summary>
    /// Runs SELECT COUNT(1) over the view's FROM clause. An empty clause returns -1 before any
    /// query. A view where clause is added with AND, so "A=1" with view clause "B=2" gives WHERE
    /// (A=1) AND (B=2).
    /// </summary>
    private int CountRecords(string whereClause)
    {
      int result = 0;
      string command = @"SELECT COUNT(1) FROM {0}";

      if (whereClause.IsNullOrEmpty())
        return -1;

      if (!tableViewInformationObject.WhereClause.IsNullOrEmpty())
      {
        if (!whereClause.IsNullOrEmpty())
          whereClause = string.Format("({0}) AND ", whereClause);

        whereClause += string.Format("({0})", tableViewInformationObject.WhereClause);
      }

      command += " WHERE " + whereClause;
      var oProvider = LorreviaProviderFactory.GetProvider(tableViewInformationObject.ConnectionInformation.DBType);
      // The {0} placeholder is filled only after the WHERE text is appended, so the final command
      // is formatted once.
      command = string.Format(command, tableViewInformationObject.GetFromClause(oProvider));

      using (var conn = new LorreviaConnection(tableViewInformationObject.ConnectionInformation))
      {
        conn.Open();

        if (tableViewInformationObject.TableInformation.IsSqlView || tableViewInformationObject.TableInformation.IsSqlViewBaseTable)
          DataTools.SetIndexedViewSettings(conn);

        using (LorreviaCommand cmd = new LorreviaCommand(tableViewInformationObject.ConnectionInformation.DBType, command, conn))
        {
          var o = cmd.ExecuteScalar();
          // The scalar is unboxed directly as int, so it must be an Int32; a null result leaves 0.
          if (o != null)
            result = (int)o;
        }
      }

      return result;
    }

    /// <summary>
    /// A custom quick-mark handler on the main form, when present, replaces the built-in QuickMark
    /// dialog entirely.
    /// </summary>
    private void DoQuickMark()
    {
      if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm is MainForm && (ApplicationGlobal.MainForm as MainForm).OnDoCustomQuickMark != null)
      {
        (ApplicationGlobal.MainForm as MainForm).OnDoCustomQuickMark(this);
        return;
      }
      using (QuickMark qm = new QuickMark(tableViewInformationObject, tableViewDataCache, dataGridViewRecords))
      {
        qm.ShowDialog();
      }
    }

    /// <summary>
    /// Does nothing when marking is not allowed. The current-record case marks the first selected
    /// row on a separate thread, or shows an error balloon at the clicked menu item when no row is
    /// selected. The block cases ask whether to act on all records when no block is set.
    /// </summary>
    private void MarkRecords(MarkType type, ToolStripItem clickedItem)
    {
      if (!TableViewInit.AllowMarking)
        return;

      switch (type)
      {
        case MarkType.CurrentRecord:
          if (dataGridViewRecords.SelectedRows.Count > 0)
          {
            SpawnMarkingThread(dataGridViewRecords.SelectedRows[0].Index);
          }
          else
          {
            string errorHeader = "Error";
            string errorBody = "You must first select a record";
            BalloonTip tip = BalloonTip.GetBallonTip();
            tip.Format(clickedItem, BalloonTipType.MessageBalloon, errorBody, errorHeader, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
            tip.Show();
          }
          break;
        case MarkType.AllRecords:
          MassToggleMark(true, false);
          break;
        case MarkType.UnmarkAllRecords:
          MassToggleMark(false, false);
          break;
        case MarkType.Block:
          if (this.Block == null || this.Block.IsClear)
          {
            if (DialogResult.Yes == BMessageBox.Show("No block is selected, would you like to mark all records?", "No Block Selected", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
              MassToggleMark(true, false);
            }
          }
          else
          {
            MassToggleMark(true, true);
          }
          break;

        case MarkType.UnmarkBlock:
          if (this.Block == null || this.Block.IsClear)
          {
            if (DialogResult.Yes == BMessageBox.Show("No block is selected, would you like to unmark all records?", "No Block Selected", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
              MassToggleMark(false, false);
            }
          }
          else
          {
            MassToggleMark(false, true);
          }
          break;
      }
    }

    /// <summary>
    /// Builds the progress text, for example "Marking all records." or "Unmarking current block.",
    /// then runs the worker in a modal progress dialog. Handlers are attached before ShowDialog and
    /// removed right after it. A cancel returns with no refresh, a false result shows an error, and
    /// success invalidates every cached row and redraws the grid.
    /// </summary>
    private void MassToggleMark(bool mark, bool onlyBlock)
    {
      string message;
      string header;
      if (mark)
      {
        message = "Marking ";
        header = "Marking Records";
      }
      else
      {
        message = "Unmarking ";
        header = "Unmarking Records";
      }
      if (onlyBlock)
      {
        message += "current block.";
      }
      else
      {
        message += "all records.";
      }

      bool markResult = false;
      // The worker reads args[0] as mark and args[1] as onlyBlock, so this order must match.
      using (var pw = new ProgressDialog(message, header, new object[] { mark, onlyBlock }))
      {
        pw.BackgroundWorker.DoWork += MassToggleMark_Worker;
        pw.CancelEvent += massMarkProgress_CancelEvent;
        pw.Style = ProgressBarStyle.Marquee;
        pw.ShowDialog();
        pw.BackgroundWorker.DoWork -= MassToggleMark_Worker;
        pw.CancelEvent -= massMarkProgress_CancelEvent;

        if (pw.Result == CompletionResult.Cancelled)
        {
          if (mark)
            BMessageBox.Show("Mark cancelled by user.", "Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          else
            BMessageBox.Show("Unmark cancelled by user.", "Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          return;
        }

        markResult = DataTools.ToType<bool>(pw.ProgressWorkerResult);
      }

      if (!markResult)
      {
        BMessageBox.Show("Unable to Mark/Unmark", "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      tableViewDataCache.Invalidate(0, dataGridViewRecords.Rows.Count, true);
      RefreshGrid();
    }

    private void massMarkProgress_CancelEvent(object sender, EventArgs e)
    {
      if (massMarkCommand != null)
        massMarkCommand.Cancel();
    }

    /// <summary>
    /// Builds and runs one mass-mark statement. With alternate marking, marking inserts
    /// MarkedRecords rows for matching records this user has not yet marked, and unmarking deletes
    /// this user's rows for keys in the block, or for all keys. With field marks, an UPDATE sets or
    /// clears the user's mark in the mark field. An empty block clause sets the result to false and
    /// runs nothing.
    /// </summary>
    private void MassToggleMark_Worker(object sender, DoWorkEventArgs e)
    {
      object[] args = (object[])e.Argument;
      var oProvider = LorreviaProviderFactory.GetProvider(tableViewInformationObject.ConnectionInformation.DBType);
      bool mark = DataTools.ToType<bool>(args[0]);
      bool onlyBlock = DataTools.ToType<bool>(args[1]);
      string tableName = tableViewInformationObject.TableName;
      string markedFieldName = tableViewInformationObject.MarkedFieldName;
      // This UPDATE ... SET text is used only for field marking; the alternate-marking branch
      // overwrites sql.
      string sql = "UPDATE " + tableName;

      string whereClause = string.Empty;

      if (mark)
      {
        string sMarkString = MarkTools.GetSetMarkedString(oProvider, tableName, markedFieldName, user.MarkingId);
        sql += " SET " + sMarkString;
      }
      else
      {
        string sMarkRemoveString = MarkTools.GetRemoveMarkedString(oProvider, tableName, markedFieldName, user.MarkingId);
        sql += " SET " + sMarkRemoveString;
      }

      string existingWhereConditions = string.Empty;
      if (TableViewInformation.TableInformation.UseAlternateMarking)
      {
        if (mark)
        {
          if (onlyBlock)
          {
            whereClause = tableViewInformationObject.GetSqlWhereClauseForBlock(this.Block);
            if (string.IsNullOrEmpty(whereClause))
            {
              e.Result = false;
              return;
            }
          }

          if (this.TableViewInformation != null)
          {
            string tableViewWhereClause = this.TableViewInformation.WhereClause;
            if (!string.IsNullOrEmpty(tableViewWhereClause))
            {
              if (!string.IsNullOrEmpty(whereClause))
                whereClause += " AND ( " + tableViewWhereClause + ")";
              else
                whereClause = tableViewWhereClause;
            }
          }

          // Requires the count of this user's existing marks for the record to be 0, so marking a
          // second time adds no duplicate rows.
          string whereStrength = string.Format("{0}=0",
            AlternateMarkTools.GetMarkedRecordCountString(oProvider,
            TableViewInformation.TableInformation.TableName,
            TableViewInformation.TableInformation.KeyField,
            user.Id));

          if (!string.IsNullOrEmpty(whereClause))
            whereClause += " AND ";

          whereClause += whereStrength;

          sql = string.Format("INSERT INTO MarkedRecords ({0}) SELECT {1},{2},{3} FROM {4} WHERE {5} ",
            oProvider.DelimitColumns("tableName", "recordKey", "userId"),
            oProvider.DelimitValue(tableName),
            oProvider.DelimitColumn(tableName, TableViewInformation.TableInformation.KeyField),
            oProvider.DelimitValue(user.Id),
            tableViewInformationObject.GetFromClause(oProvider),
            whereClause);
        }
        else //Delete
        {
          if (onlyBlock)
          {
            whereClause = tableViewInformationObject.GetSqlWhereClauseForBlock(this.Block);
            if (string.IsNullOrEmpty(whereClause))
            {
              e.Result = false;
              return;
            }
            // The WHERE prefix is needed because it follows the subquery's FROM clause; without a
            // block it stays empty and the subquery covers every key.
            whereClause = "WHERE " + whereClause;
          }

          sql = string.Format("DELETE FROM MarkedRecords WHERE {0} AND {1} AND {2} IN (SELECT {3} FROM {4} {5})",
            oProvider.DelimitEqual("tableName", TableViewInformation.TableInformation.TableName),
            oProvider.DelimitEqual("userId", user.Id),
            oProvider.DelimitColumn("recordKey"),
            oProvider.DelimitColumn(TableViewInformation.TableName, TableViewInformation.TableInformation.KeyField),
            TableViewInformation.TableInformation.GetFromClause(oProvider),
            whereClause);
        }
      }
      else //NULL/Bit Marks
      {
        if (mark)
        {
          if (this.TableViewInformation != null)
          {
            existingWhereConditions = this.TableViewInformation.WhereClause;
          }
        }
        else if (!mark && !onlyBlock) //Delete all marks
        {
          // Unmarking all touches only rows that have the user's mark bit. If the shifted id were
          // 4, a field value of 6 would match, since 6 & 4 = 4.
          var markClause = string.Format("{0} & {1} = {1}", oProvider.DelimitColumn(tableName, markedFieldName), MarkTools.BitShiftMarkID(user.MarkingId));
          existingWhereConditions = markClause;
        }

        // For block updates, the block clause is combined with the view's where clause (marking)
        // or with nothing (unmarking a block).
        if (onlyBlock)
        {
          whereClause = tableViewInformationObject.GetSqlWhereClauseForBlock(this.Block);

          if (!string.IsNullOrEmpty(existingWhereConditions))
          {
            if (!string.IsNullOrEmpty(whereClause))
              whereClause += " AND ";
            whereClause += "(" + existingWhereConditions + ")";
          }

          if (string.IsNullOrEmpty(whereClause))
          {
            e.Result = false;
            return;
          }

          string fromClause = tableViewInformationObject.GetFromClause(oProvider);
          // Adds FROM and WHERE to the UPDATE so the block condition can refer to the joined FROM
          // clause.
          sql += string.Format(" FROM {0} WHERE {1}", fromClause, whereClause);
        }
        else if (!string.IsNullOrEmpty(existingWhereConditions))
        {
          sql += " WHERE " + existingWhereConditions;
        }
      }

      using (LorreviaConnection SQLConn = new LorreviaConnection(tableViewInformationObject.ConnectionInformation))
      {
        SQLConn.Open();
        if (tableViewInformationObject.TableInformation.IsSqlView || tableViewInformationObject.TableInformation.IsSqlViewBaseTable)
        {
          DataTools.SetIndexedViewSettings(SQLConn);

          // For views, the session settings are applied and any "with (noexpand)" text is removed
          // from the statement.
          if (sql.Contains("with (noexpand)"))
            sql = sql.Replace("with (noexpand)", "");
        }

        IDbTransaction Transaction = SQLConn.BeginTransaction();
        // The command is also stored in massMarkCommand so that the cancel handler, which runs
        // outside the worker, can cancel it.
        using (LorreviaCommand SQLCommand = massMarkCommand = new LorreviaCommand(tableViewInformationObject.ConnectionInformation.DBType, sql, SQLConn, Transaction))
        {
          try
          {
            // The timeout is set just under int.MaxValue seconds so long mass updates are not cut
            // off.
            SQLCommand.CommandTimeout = int.MaxValue - 1;
            SQLCommand.ExecuteNonQuery();
            Transaction.Commit();
            e.Result = true;
          }
          catch (Exception Reason)
          {
            Transaction.Rollback();
            // After rollback, an exception whose message contains the user-cancel text still gives
            // a true result; any other exception gives false.
            if (Reason.Message.Contains("Operation cancelled by user."))
            {
              e.Result = true;
            }
            else
            {
              e.Result = false;
            }
          }
        }
      }
    }
  }
}
