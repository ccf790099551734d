/*
 * Lets a user review, edit and publish per-year financial figures held in a DataSet fetched from a
 * web service. InitializeControl resolves a unit ID. LoadData runs LoadData_DoWork behind a
 * progress dialog, accepts the loaded rows as the baseline, fills the year and category combos,
 * and builds the grid through UpdateGridDisplay. The grid runs in virtual mode: CellValueNeeded,
 * CellValuePushed and CellPainting map each grid row to a DataRow, or to a data column through
 * dictGridRowToDataColumn, and edits land in the rows' current version while the original version
 * stays the comparison baseline. Publishing shows a change report built from those two versions,
 * asks twice, sends the whole DataSet from PublishData_DoWork, then reloads. Tables named Revenue,
 * Expenditure and Statement Of Position take a separate form-builder path with state rows
 * (dataSource 0) and user copies (dataSource 1).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Reporting;
using static MelveTor.Reporting.DataSets.ListReportDataSet;
using MelveTor.Tools;
using MelveTor.Web;
using SystemColors = System.Drawing.SystemColors;

namespace LanbeLia.Web.FinancialData
{
  /// <summary>
  /// Holds no data of its own beyond the DataSet and three lookup dictionaries; the year, category
  /// and fund type combos decide which rows every handler reads, so their text must be valid before
  /// any grid event fires.
  /// </summary>
  public class WebFinancialDataControl : BRALANORUserControl
  {
    /// <summary>
    /// Backing store for HasChanges; SetColumnValue sets it after a real edit, while DiscardChanges
    /// and a successful publish clear it.
    /// </summary>
    private bool _HasChanges;

    /// <summary>
    /// Stays -1 when no unit could be resolved; the load and publish workers then send a null unit
    /// ID, and llViewWebsite refuses to open the site.
    /// </summary>
    protected Int64 UnitID = -1;
    protected string Username = string.Empty;
    protected string Password = string.Empty;
    public bool IsInitialized;
    /// <summary>
    /// Replaced as a whole by each successful LoadData_DoWork run and null before the first one,
    /// which is why the cell event handlers check it for null first.
    /// </summary>
    public DataSet DataSet;

    /// <summary>
    /// Keyed by the display text shown in comboCategory and rebuilt by RebindComboBoxes;
    /// case-insensitive so combo text and keys match regardless of casing.
    /// </summary>
    protected Dictionary<string, string> dictCategoryToTableName =
      new Dictionary<string,string>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// Reverse of dictGridRowToDataColumn, cleared and refilled together with it in
    /// AddGridRowsWhenUsingColumnNamesAsRows.
    /// </summary>
    private Dictionary<string, int> dictDataColumnToGridRow =
      new Dictionary<string,int>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// For tables whose value columns are displayed as grid rows, maps a grid row index to the data
    /// column it shows; the cell handlers return early for any row index that is not a key.
    /// </summary>
    private Dictionary<int, string> dictGridRowToDataColumn = new Dictionary<int, string>();

    /// <summary>
    /// Filled alongside the row maps but never cleared, only overwritten per column name;
    /// CellValueNeeded reads it to fill the lineNumber column.
    /// </summary>
    private Dictionary<string, int> dictColumnNameToLineNumber =
      new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

    private IContainer components;
    protected BPanel bPanel1;
    protected BLinkLabel llViewChanges;
    protected BButton btnDiscardChanges;
    protected BButton btnPublishData;
    protected BevelLine bevelLine1;
    protected BPanel bPanel2;
    protected BPanel bPanel3;
    protected BPanel bPanel4;
    protected GroupPanel groupPanel4;
    protected BDataGridViewEdit gridDetails;
    protected BTableLayoutPanel tableLayoutTotals;
    protected BLabel labelRevenue;
    protected GroupPanel groupPanel3;
    protected BButton btnComments;
    protected BCheckBox ckUseCommentForAllTypes;
    protected BComboBox comboFundType;
    protected BLabel lbFundType;
    protected BComboBox comboCategory;
    protected BLabel lbCategory;
    protected BButton btnAttachments;
    protected GroupPanel groupPanel1;
    protected BLinkLabel llViewWebsite;
    protected BComboBox comboYear;
    protected BLabel lbYear;
    protected BDateTextBoxWithLookup tbAsOfDate;
    protected BLabel lbAsOfDate;
    protected BCheckBox ckYearVisible;
    protected BCheckBox ckValuesAreBudget;
    protected BLinkLabel llAddYear;
    protected BCheckBox ckDontUseOPEB;
    private DataGridViewBTextBoxColumn columnField;
    private DataGridViewBNumberBoxColumn columnStateValue;
    private DataGridViewBNumberBoxColumn columnOriginalValue;
    private DataGridViewBNumberBoxColumn columnValue;
    protected BCheckBox ckDontUsePension;
    protected BCheckBox ckDontUseFiscalIndicator;
    protected BLinkLabel llCreateNewForm;

    public string TableName
    {
      // The dictionary indexer throws KeyNotFoundException if the combo text is not a known
      // category, so this property is only usable after RebindComboBoxes has run.
      get { return dictCategoryToTableName[comboCategory.Text]; }
    }

    /// <summary>
    /// Nesting depth for FreezeTotalsTable: only the call that raises it from 0 turns redraw off
    /// and only the call that brings it back to 0 turns redraw on, so freeze and unfreeze calls
    /// must be paired.
    /// </summary>
    private int freezeTotalsCount;

    public int Year
    {
      // Parsed from the combo text on every access rather than cached, so it always follows the
      // current selection.
      get { return comboYear.Text.ToType<int>(); }
    }

    public bool UseFormBuilder
    {
      // Depends on TableName, so it inherits the same requirement that the category combo hold a
      // known category.
      get { return IsFormBuilderTable(TableName); }
    }

    public DataRow FiscalYearPropertiesRow
    {
      // Scans the FiscalYearProperties table on each access and returns the first row whose
      // fiscalYear matches the selected year, or null when the table or such a row is missing;
      // methods that read it several times rescan each time.
      get
      {
        if (!DataSet.Tables.Contains("FiscalYearProperties"))
        {
          return null;
        }

        int year = comboYear.Text.ToType<int>();
        foreach (DataRow fiscalYearPropertiesRow in DataSet.Tables["FiscalYearProperties"].Rows)
        {
          if (fiscalYearPropertiesRow["fiscalYear"].ToType<int>() == year)
          {
            return fiscalYearPropertiesRow;
          }
        }
        return null;
      }
    }

    public bool HasChanges
    {
      get
      {
        return _HasChanges;
      }
      set
      {
        // Returning early on an unchanged value means UpdateDiscardChangesButton only runs when
        // the flag actually flips.
        if (_HasChanges == value)
        {
          return;
        }

        _HasChanges = value;
        UpdateDiscardChangesButton();
      }
    }

    public string WebServiceAddress { get; private set; }

    /// <summary>
    /// Wires every grid, button and link handler once; the add and delete row handlers are not
    /// attached here because UpdateGridDisplay attaches them per table after SetGridDetails has
    /// detached them.
    /// </summary>
    public WebFinancialDataControl()
    {
      InitializeComponent();
      gridDetails.CellValueNeeded += gridDetails_CellValueNeeded;
      gridDetails.CellValuePushed += gridDetails_CellValuePushed;
      llAddYear.LinkClicked += llAddYear_LinkClicked;
      llViewWebsite.LinkClicked += llViewWebsite_LinkClicked;
      CommitControlData += WebFinancialDataForm_CommitControlData;
      btnPublishData.Click += btnPublishData_Click;
      gridDetails.CellPainting += gridDetails_CellPainting;
      btnComments.Click += btnComments_Click;
      btnAttachments.Click += btnAttachments_Click;
      btnDiscardChanges.Click += btnDiscardChanges_Click;
      llViewChanges.LinkClicked += llViewChanges_LinkClicked;

      // Publish, discard and view-changes stay disabled until UpdateDiscardChangesButton sees a
      // flagged or pending change.
      btnDiscardChanges.Enabled = false;
      llViewChanges.Enabled = false;
      btnPublishData.Enabled = false;
      // Default service address used until InitializeControl stores the caller's value.
      this.WebServiceAddress = "municipal-data.example";

      llCreateNewForm.LinkClicked += llCreateNewForm_LinkClicked;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      ControlTools.DesignMode();
    }

    protected override void OnSizeChanged(EventArgs e)
    {
      // Keeps the totals strip aligned under the grid columns when the control is resized; skipped
      // when no columns exist yet because there is nothing to align to.
      base.OnSizeChanged(e);
      if (gridDetails.Columns.Count > 0)
      {
        ResizeTotalsToGridColumns(gridDetails, tableLayoutTotals);
      }
    }

    /// <summary>
    /// Rows added since the last AcceptChanges have no Original version, so this returns
    /// default(T): 0 for decimal, null for string, false for bool. That is why a newly added row
    /// shows 0 as its current value and why the change report treats it as changed from zero.
    /// </summary>
    public T GetOriginalVersion<T>(DataRow row, string columnName)
    {
      if (!row.HasVersion(DataRowVersion.Original))
      {
        return default(T);
      }

      return row[columnName, DataRowVersion.Original].ToType<T>();
    }

    /// <summary>
    /// Resolves the unit ID in a fixed order: the explicit argument, then the manual ID from the
    /// database settings, then a web lookup by state, county and unit name; if all three fail
    /// UnitID keeps its previous value. Returns the result of LoadData, which is false when the
    /// load fails.
    /// </summary>
    public bool InitializeControl(long? unitID, string userName, string password, string webServiceAddress,
      bool showCreateFormLink = false)
    {
      llCreateNewForm.Visible = showCreateFormLink;

      this.WebServiceAddress = webServiceAddress;
      // Virtual mode is required because cell values are never stored in the grid; they are
      // fetched and written through the CellValueNeeded and CellValuePushed handlers wired in the
      // constructor.
      gridDetails.VirtualMode = true;
      Password = password;

      // An empty user name falls back to the logged-in application user; if there is none,
      // Username keeps its previous value.
      if (!string.IsNullOrEmpty(userName))
      {
        Username = userName;
      }
      else if (ApplicationGlobal.User != null)
      {
        Username = ApplicationGlobal.User.Username;
      }

      if (!unitID.HasValue)
      {
        string unitName = string.Empty;
        string state = string.Empty;
        string county = string.Empty;

        if (ApplicationGlobal.ApplicationDatabaseSettings != null)
        {
          unitName = ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
        }

        if (ApplicationGlobal.License != null)
        {
          county = ApplicationGlobal.License.County;
          state = ApplicationGlobal.License.State;
        }

        long? manualUnitID = ApplicationGlobal.ApplicationDatabaseSettings.GetNordevexManualUnitId();
        if (manualUnitID != null)
        {
          unitID = manualUnitID;
        }
        else
        {
          long getUnitID;
          // A failed lookup is not reported here; unitID simply stays null and the later load
          // identifies the unit by state, county and unit name instead.
          ErrorCode error = WebDataServiceTools.GetUnitID(webServiceAddress, state, county, unitName, out getUnitID);
          if (error.Success)
          {
            unitID = getUnitID;
          }
        }
      }

      if (unitID != null)
      {
        UnitID = unitID.Value;
      }

      return LoadData();
    }

    /// <summary>
    /// Runs on the progress dialog's background worker. Every path ends by putting an ErrorCode in
    /// e.Result, which LoadData reads back through ProgressWorkerResult. DataSet is only replaced
    /// on success, so a failed reload keeps the previous data in place.
    /// </summary>
    private void LoadData_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode error = new ErrorCode();
      try
      {
        long? unitID = null;
        string unitName = string.Empty;
        string state = string.Empty;
        string county = string.Empty;

        if (ApplicationGlobal.ApplicationDatabaseSettings != null)
        {
          unitName = ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
        }

        if (ApplicationGlobal.License != null)
        {
          state = ApplicationGlobal.License.State;
          county = ApplicationGlobal.License.County;
        }

        // A negative UnitID is sent as null so the service falls back to the state, county and
        // unit name values gathered above.
        if (UnitID >= 0)
        {
          unitID = UnitID;
        }

        DataSet ds;
        error = FinancialDataWebTools.RetrieveFinancialData(WebServiceAddress, Username, Password, unitID, state, county,
          unitName, out ds);

        if (!error.Success)
        {
          e.Result = error;
          return;
        }

        DataSet = ds;
      }
      catch (Exception exc)
      {
        // Exceptions are turned into an ErrorCode so LoadData can show them through its normal
        // error path instead of the worker failing.
        error = new ErrorCode("Error loading financial data.", exc);
      }

      e.Result = error;
    }

    /// <summary>
    /// Clears the flag and disables the buttons first, then reverts local edits with RejectChanges
    /// before LoadData fetches fresh data from the service, so nothing pending survives even if the
    /// reload fails. The final UpdateGridDisplay call asks to keep the scroll position that
    /// LoadData's own refresh reset.
    /// </summary>
    public void DiscardChanges()
    {
      HasChanges = false;
      btnDiscardChanges.Enabled = false;
      llViewChanges.Enabled = false;
      btnPublishData.Enabled = false;

      RebindComboBoxes();
      DataSet.RejectChanges();
      LoadData();
      UpdateGridDisplay(true);
    }

    /// <summary>
    /// Aligns the totals strip under the grid. The strip's width is the sum of the visible column
    /// widths, leaving out the trailing delete-button column, and the strip is centred
    /// horizontally; each totals column then copies its grid column's width, and hidden grid
    /// columns get width 0. Example: grid width 665 and column total 400 give X = grid.X + (265 /
    /// 2) = grid.X + 132 with integer division.
    /// </summary>
    public static void ResizeTotalsToGridColumns(BDoubleBufferDataGridView grid,
      BTableLayoutPanel tableLayoutTotals)
    {
      int gridColumnWidth = 0;
      int colCount = grid.Columns.Count;
      if (grid is BDataGridViewEdit && (grid as BDataGridViewEdit).ShowDeleteRowButton)
      {
        // The delete-button column is assumed to be the last column, so dropping one from the
        // count leaves it out of the width sum.
        colCount--;
      }

      for (int i = 0; i < colCount; i++)
      {
        if (grid.Columns[i].Visible)
        {
          gridColumnWidth += grid.Columns[i].Width;
        }
      }

      // Read-only totals fields are right-aligned and fill their cell so their numbers line up
      // with the right-aligned number columns above.
      foreach (Control c in tableLayoutTotals.Controls)
      {
        if (c is BReadOnlyField)
        {
          (c as BReadOnlyField).TextAlign = ContentAlignment.MiddleRight;
          c.Dock = DockStyle.Fill;
        }
      }

      for (int i = 0; i < grid.Columns.Count && i < tableLayoutTotals.ColumnStyles.Count; i++)
      {
        // Number column headers are right-aligned to match the totals beneath them.
        if (grid.Columns[i] is DataGridViewBNumberBoxColumn)
        {
          grid.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        tableLayoutTotals.ColumnStyles[i].SizeType = SizeType.Absolute;
      }

      tableLayoutTotals.Width = gridColumnWidth;
      tableLayoutTotals.Location = new Point(grid.Location.X +
        ((grid.Width - gridColumnWidth) / 2), tableLayoutTotals.Location.Y);

      // When the totals table has one more column than the grid, that extra column is collapsed to
      // zero width so it adds no space.
      if (grid.Columns.Count == tableLayoutTotals.ColumnCount - 1
        && tableLayoutTotals.ColumnStyles.Count > grid.Columns.Count)
      {
        tableLayoutTotals.ColumnStyles[grid.Columns.Count].Width = 0;
      }

      for (int i = 0; i < grid.Columns.Count && i < tableLayoutTotals.ColumnStyles.Count; i++)
      {
        if (grid.Columns[i].Visible)
        {
          tableLayoutTotals.ColumnStyles[i].Width = grid.Columns[i].Width;
        }
        else
        {
          tableLayoutTotals.ColumnStyles[i].Width = 0;
        }
      }
    }

    /// <summary>
    /// Rebuilds the column set from scratch using the same three designer column instances each
    /// time, resetting their formatting first because UpdateMichiganColumns changes it for some
    /// tables. Only tables whose names start with F65 (case-insensitive) or equal FiscalIndicator
    /// get columns added; any other table is left with no columns.
    /// </summary>
    protected void UpdateGridColumns(string tableName)
    {
      gridDetails.Columns.Clear();

      columnField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      columnField.IgnoreForceCaps = true;
      columnField.ReadOnly = true;

      // Arguments are width 90, commas on, no decimals, dollar sign, and read-only; only the New
      // Value column is left editable.
      SetGridViewColumn(columnStateValue, 90, true, 0, true, true);
      SetGridViewColumn(columnOriginalValue, 90, true, 0, true, true);
      SetGridViewColumn(columnValue, 90, true, 0, true, false);

      if (tableName.ToLower().StartsWith("F65".ToLower()) ||
        tableName.ToLower() == "FiscalIndicator".ToLower())
      {
        UpdateMichiganColumns(tableName);
      }

      SetColumnDisplayProperties();
    }

    protected void CalculateAndFillDisplayTotals()
    {
      CalculateAndFillDisplayTotals(null);
    }

    /// <summary>
    /// For each number column whose totals control at the same index is a BReadOnlyNumberField,
    /// sums that column's cell values over every grid row. In virtual mode reading Cell.Value
    /// raises CellValueNeeded, so the sum reflects the DataSet rather than stored cells. A non-null
    /// argument limits the work to that one column, which SetColumnValue uses after an edit.
    /// Example: cells 100, 250 and -50 give a total of 300.
    /// </summary>
    protected void CalculateAndFillDisplayTotals(int? columnIndexToUpdate)
    {
      Stopwatch swCalcDisplayTotals = new Stopwatch();
      for (int colIndex = 0; colIndex < gridDetails.Columns.Count; colIndex++)
      {
        if (columnIndexToUpdate == null || colIndex == columnIndexToUpdate.Value)
        {
          // The lineNumber column is skipped because UpdateTotalsTableLayout gives it a plain
          // BReadOnlyField, not a number field.
          if (colIndex < gridDetails.Columns.Count && colIndex < tableLayoutTotals.Controls.Count &&
            gridDetails.Columns[colIndex] is DataGridViewBNumberBoxColumn && 
            tableLayoutTotals.Controls[colIndex] is BReadOnlyNumberField)
          {
            decimal val;
            val = 0;
            for (int rowIndex = 0; rowIndex < gridDetails.Rows.Count; rowIndex++)
            {
              decimal gridValue = gridDetails.Rows[rowIndex].Cells[colIndex].Value.ToType<decimal>();
              val += gridValue;
            }

            if (colIndex < tableLayoutTotals.Controls.Count)
            {
              ControlManager.SetValue(tableLayoutTotals.Controls[colIndex], val);
            }
          }
        }
      }
      swCalcDisplayTotals.Stop();
    }

    /// <summary>
    /// Builds a fixed-width 90-pixel whole-dollar column with commas, for a caller that supplies
    /// the column name and header text.
    /// </summary>
    protected DataGridViewBNumberBoxColumn GetDollarColumn(string columnName, string headerText)
    {
      DataGridViewBNumberBoxColumn col =
        (DataGridViewBNumberBoxColumn)BDoubleBufferDataGridView.GetNewColumnFromType(
        GridColumnTypes.NumberBox);
      col.DecimalPlaces = 0;
      col.UseDollarSign = true;
      col.HeaderText = headerText;
      col.Name = columnName;
      col.Width = 90;
      col.UseComma = true;
      col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      return col;
    }

    /// <summary>
    /// Builds a text column that fills the remaining grid width.
    /// </summary>
    protected DataGridViewBTextBoxColumn GetDescColumn(string columnName, string headerText)
    {
      DataGridViewBTextBoxColumn col = (DataGridViewBTextBoxColumn)BDoubleBufferDataGridView.GetNewColumnFromType(
        GridColumnTypes.TextBox);
      col.HeaderText = headerText;
      col.Name = columnName;
      col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      return col;
    }

    /// <summary>
    /// Property tax comments live in a fixed column that callers read from FiscalYearProperties;
    /// F65 tables other than the four summary tables have no comment column, so they return empty.
    /// Every other table uses its first column whose name starts with "comment",
    /// case-insensitively, or empty when none exists; callers treat empty as "comments disabled".
    /// </summary>
    protected string GetCommentColumnName(string tableName)
    {
      if (tableName.ToLower().StartsWith("F65".ToLower()))
      {
        if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
        {
          return "commentsPropertyTaxes";
        }
        else if (tableName.ToLower() != "F65_Expenditure".ToLower() &&
          tableName.ToLower() != "F65_Revenue".ToLower() &&
          tableName.ToLower() != "F65_StatementOfPosition".ToLower() &&
          tableName.ToLower() != "F65_Obligations".ToLower())
        {
          return string.Empty;
        }
      }

      foreach (DataColumn dataCol in DataSet.Tables[tableName].Columns)
      {
        if (dataCol.ColumnName.ToLower().StartsWith("comment".ToLower()))
        {
          return dataCol.ColumnName;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Enables publish, discard and view-changes together when the flag is set or the DataSet holds
    /// any pending row change. GetChanges returns null when there are none, so deletions or
    /// attachment edits that never set the flag still enable the buttons.
    /// </summary>
    protected void UpdateDiscardChangesButton()
    {
      bool enable = false;
      if (DataSet != null)
      {
        if (HasChanges || DataSet.GetChanges() != null)
        {
          enable = true;
        }
      }

      btnDiscardChanges.Enabled = enable;
      btnPublishData.Enabled = enable;
      llViewChanges.Enabled = enable;
    }

    /// <summary>
    /// Full redraw of the grid for the current category, year and fund type. The fund type combo is
    /// rebuilt first because its text decides which rows are shown. Painting is frozen while the
    /// columns and row counts are rebuilt; the scroll position and current cell are restored in
    /// finally. After that the totals strip, totals, comments button and as-of-date controls are
    /// refreshed. Form-builder tables hand off to UpdateFormBuilderGrid instead.
    /// </summary>
    protected void UpdateGridDisplay(bool maintainScrollPos)
    {
      if (UseFormBuilder)
      {
        UpdateFormBuilderGrid(maintainScrollPos);
        return;
      }

      string tableName = TableName;
      UpdateFundTypeCombo(tableName);
      // An empty fund type tells every row lookup to accept any fund type, which is how tables
      // without a fund type combo match their single row per year.
      string fundType = comboFundType.Enabled ? comboFundType.Text : string.Empty;

      SetFiscalYearProperties();
      gridDetails.FreezePainting = true;

      // Scroll row and current cell are captured before the columns and rows are cleared so they
      // can be put back afterwards.
      int firstIndex = gridDetails.FirstDisplayedScrollingRowIndex;
      int curIndex = 0;
      int curColumnIndex = 0;
      if (gridDetails.CurrentCell != null)
      {
        curColumnIndex = gridDetails.CurrentCell.ColumnIndex;
        curIndex = gridDetails.CurrentCell.RowIndex;
      }

      try
      {
        UpdateGridColumns(tableName);
        // A fund type whose name contains "total" holds computed sums, so its value column is
        // locked and UpdateTotalRows refreshes every total row before the cells are read.
        if (fundType.ToLower().Contains("TOTAL".ToLower()))
        {
          columnValue.ReadOnly = true;
          UpdateTotalRows();
        }
        else
        {
          columnValue.ReadOnly = false;
        }

        bool usingColumnNames = UseColumnNamesAsRows(tableName);
        bool canAddAndDeleteRows = CanAddAndDeleteRows(tableName);

        // Clears rows and detaches the add and delete handlers before they may be reattached
        // below, so a handler is never subscribed twice across refreshes.
        SetGridDetails(canAddAndDeleteRows);
        
        if (canAddAndDeleteRows)
        {
          // The delete column was removed by Columns.Clear in UpdateGridColumns, while
          // SetGridDetails may have set the flag to a value it already held; toggling it off and
          // back on puts the column back.
          if (!gridDetails.Columns.Contains(gridDetails.DeleteButtonColumnName))
          {
            gridDetails.ShowDeleteRowButton = false;
            gridDetails.ShowDeleteRowButton = true;
          }

          gridDetails.HandleEnterEditMode += gridDetails_HandleEnterEditMode;
          gridDetails.NewRowCanceled += gridDetails_NewRowCanceled;
          gridDetails.BeganEditingNewRow += gridDetails_BeganEditingNewRow;
          gridDetails.DeletingRowAfterConfirmation += gridDetails_DeletingRowAfterConfirmation;
          gridDetails.NewRowAdded += gridDetails_NewRowAdded;
        }

        // Column-as-row tables get one grid row per value column; the remaining tables get one
        // grid row per data row, which only happens for the debt and property tax tables.
        if (usingColumnNames)
        {
          
          AddGridRowsWhenUsingColumnNamesAsRows(tableName);
        }
        else
        {
          
          AddGridRowsForOtherTables(tableName);
        }
      }
      finally
      {
        if (maintainScrollPos)
        {
          // The saved positions are reapplied only when both row indexes still exist in the
          // rebuilt grid.
          if (firstIndex < gridDetails.Rows.Count && curIndex < gridDetails.Rows.Count)
          {
            gridDetails.CurrentCell = gridDetails.Rows[curIndex].Cells[curColumnIndex];
            gridDetails.FirstDisplayedScrollingRowIndex = firstIndex;
          }
        }

        gridDetails.FreezePainting = false;
        gridDetails.Refresh();
      }

      // The totals strip is shown only for the four F65 summary tables; other tables hide it and
      // skip rebuilding its layout.
      SetTotalsTable(ShowTotalsLabels(tableName));

      CalculateAndFillDisplayTotals();
      UpdateCommentsButton(tableName);
      UpdateDateLastUpdated(comboYear.Text.ToType<int>(), fundType);
    }

    /// <summary>
    /// Rebuilds the totals strip with one control per grid column at the same index, which
    /// CalculateAndFillDisplayTotals relies on: lineNumber gets a plain field, other number columns
    /// get a number field with the column's decimal places, and text columns get a plain field. The
    /// first text column is labelled "Totals:". Each new control has redraw switched off through
    /// WM_SETREDRAW until FreezeTotalsTable(false) switches it back on. Exceptions are swallowed,
    /// and finally always unfreezes so the freeze counter stays balanced.
    /// </summary>
    protected void UpdateTotalsTableLayout()
    {
      try
      {
        FreezeTotalsTable(true);
        int labelColumnIndex = -1;
        tableLayoutTotals.ColumnStyles.Clear();
        tableLayoutTotals.Controls.Clear();
        tableLayoutTotals.ColumnCount = 0;
        int colIndex = 0;
        foreach (DataGridViewColumn col in gridDetails.Columns)
        {
          Control newCtrl = null;
          if (col is DataGridViewBNumberBoxColumn)
          {
            if (col.Name == "lineNumber")
            {
              newCtrl = new BReadOnlyField();
            }
            else
            {
              newCtrl = new BReadOnlyNumberField();
              newCtrl.Anchor = AnchorStyles.Right;
              (newCtrl as BReadOnlyNumberField).UseComma = true;
              (newCtrl as BReadOnlyNumberField).DecimalPlaces = (col as DataGridViewBNumberBoxColumn).DecimalPlaces;
            }
          }
          else
          {
            newCtrl = new BReadOnlyField();
            if (labelColumnIndex < 0)
            {
              labelColumnIndex = colIndex;
            }
          }

          newCtrl.Name = "totalColumn" + colIndex.ToString();
          tableLayoutTotals.Controls.Add(newCtrl, colIndex++, 0);
          SendMessage(newCtrl.Handle, WM_SETREDRAW, 0, 0);
          ColumnStyle style = new ColumnStyle();
          style.SizeType = SizeType.Absolute;
          tableLayoutTotals.ColumnStyles.Add(style);
        }

        // Column count is set after the loop because each Controls.Add above placed its control at
        // an explicit column index.
        tableLayoutTotals.ColumnCount = gridDetails.Columns.Count;
        tableLayoutTotals.RowCount = 1;

        ResizeTotalsToGridColumns(gridDetails, tableLayoutTotals);

        if (labelColumnIndex >= 0)
        {
          tableLayoutTotals.Controls[labelColumnIndex].Text = "Totals:";
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        FreezeTotalsTable(false);
        tableLayoutTotals.Refresh();
        this.Refresh();
      }
    }

    /// <summary>
    /// Finds the first non-deleted row for the year and fund type; an empty fund type or a table
    /// without fundType accepts any row. When no such row or properties row exists, or the row's
    /// year is below the current calendar year, the as-of date and budget controls are disabled and
    /// budget is unchecked. On those early returns the OPEB, pension and fiscal indicator boxes
    /// keep their previous enabled state. Otherwise all five controls are enabled and loaded from
    /// FiscalYearProperties.
    /// </summary>
    private void UpdateDateLastUpdated(int year, string fundType)
    {
      DataRow row = null;
      string tableName;
      tableName = TableName;

      foreach (DataRow checkRow in DataSet.Tables[tableName].Rows)
      {
        if (checkRow.RowState != DataRowState.Deleted &&
          checkRow["fiscalYear"].ToType<int>() == year)
        {
          if (!checkRow.Table.Columns.Contains("fundType") ||
            string.IsNullOrEmpty(fundType) ||
            checkRow["fundType"].ToType<string>().ToLower() == fundType.ToLower())
          {
            row = checkRow;
            break;
          }
        }
      }

      if (FiscalYearPropertiesRow != null && row != null)
      {
        int rowYear = row["fiscalYear"].ToType<int>();

        if (rowYear < DateTime.Now.Year)
        {
          tbAsOfDate.Enabled = false;
          ckValuesAreBudget.Checked = false;
          ckValuesAreBudget.Enabled = false;
          return;
        }
      }
      else
      {
        tbAsOfDate.Enabled = false;
        ckValuesAreBudget.Checked = false;
        ckValuesAreBudget.Enabled = false;
        return;
      }

      tbAsOfDate.Enabled = true;
      DateTime dateLastUpdated = FiscalYearPropertiesRow["dateLastUpdated"].ToType<DateTime>();
      // DateTime.MinValue is treated as "not set" here and in the commit handler, so the date box
      // is shown empty rather than displaying that value.
      if (dateLastUpdated == DateTime.MinValue)
      {
        tbAsOfDate.DateTime = null;
      }
      else
      {
        tbAsOfDate.DateTime = dateLastUpdated;
      }

      ckValuesAreBudget.Enabled = true;
      ckValuesAreBudget.Checked = FiscalYearPropertiesRow["isBudget"].ToType<bool>();

      ckDontUseOPEB.Enabled = true;
      ckDontUseOPEB.Checked = FiscalYearPropertiesRow["dontUseOPEB"].ToType<bool>();

      ckDontUsePension.Enabled = true;
      ckDontUsePension.Checked = FiscalYearPropertiesRow["dontUsePensions"].ToType<bool>();

      ckDontUseFiscalIndicator.Enabled = true;
      ckDontUseFiscalIndicator.Checked = FiscalYearPropertiesRow["dontUseFiscalIndicator"].ToType<bool>();
    }

    /// <summary>
    /// Tops the year up to seven rows, counting every non-deleted row for the year because Select
    /// by default excludes deleted rows. It then names and classifies them only if exactly seven
    /// exist. Each add call can insert two rows when the table has dataSource and associatedGUID
    /// columns. Example: zero existing rows and no such columns give seven single adds and the
    /// naming runs; with paired rows, seven calls give fourteen rows and the naming is skipped.
    /// </summary>
    private void AddDefaultF65DebtRows(int year)
    {
      if (!DataSet.Tables.Contains("F65_Debt"))
      {
        return;
      }

      string tableName = "F65_Debt";
      DataTable dtDebt = DataSet.Tables[tableName];
      string filter = "fiscalYear=" + year.ToString();
      DataRow[] rowsFoundBeforeIns = dtDebt.Select(filter, "");

      // if statements ensures that there are 7 total rows for the fiscal year
      for (int index = rowsFoundBeforeIns.Length; index < 7; index++)
      {
        AddNewRowToTableWithoutFundTypeColumn(year, tableName, dtDebt);
      }

      DataRow[] rowsFound = dtDebt.Select(filter, "");
      if (rowsFound.Length != 7)
      {
        return;
      }

      foreach (DataRow row in rowsFound)
      {
        row["system"] = 1;
      }

      rowsFound[0]["description"] = "Bonds & Contracts Payable";
      rowsFound[1]["description"] = "Capital Leases";
      rowsFound[2]["description"] = "Other Contractual Debt";
      rowsFound[3]["description"] = "Employee Compensated Absences";
      rowsFound[4]["description"] = "Landfill Closure & Postclosure Care";
      rowsFound[5]["description"] = "Uninsured Losses";
      rowsFound[6]["description"] = "Other Claims & Contingencies";

      // The first three rows get debtType 1 and the remaining four get 0.
      rowsFound[0]["debtType"] = 1;
      rowsFound[1]["debtType"] = 1;
      rowsFound[2]["debtType"] = 1;
      rowsFound[3]["debtType"] = 0;
      rowsFound[4]["debtType"] = 0;
      rowsFound[5]["debtType"] = 0;
      rowsFound[6]["debtType"] = 0;
    }

    /// <summary>
    /// Adds a dataSource 0 row for the year and, when the table has both dataSource and
    /// associatedGUID columns, a dataSource 1 twin. Both twins share one new GUID, which is what
    /// lets UpdateTotalRows recognise them as a pair. The grid and the change report only show the
    /// dataSource 1 copy.
    /// </summary>
    private void AddNewRowToTableWithoutFundTypeColumn(int year,
      string tableName, DataTable tableData)
    {
      DataRow row;
      row = tableData.NewRow();
      row["fiscalYear"] = year;
      if (tableData.Columns.Contains("dataSource"))
      {
        row["dataSource"] = 0;
      }

      AddDefaultValuesForNewRow(row, tableName);
      tableData.Rows.Add(row);
      if (tableData.Columns.Contains("dataSource") && tableData.Columns.Contains("associatedGUID"))
      {
        DataRow secondRow = tableData.NewRow();
        secondRow["fiscalYear"] = year;
        secondRow["dataSource"] = 1;
        AddDefaultValuesForNewRow(secondRow, tableName);
        tableData.Rows.Add(secondRow);
        // The GUID is written after both rows are in the table and copied onto the twin, so both
        // always hold the same value.
        row["associatedGUID"] = Guid.NewGuid();
        secondRow["associatedGUID"] = row["associatedGUID"];
      }
    }

    /// <summary>
    /// Only the debt table gets defaults; system 0 marks a user-created row that may be renamed and
    /// deleted.
    /// </summary>
    private void AddDefaultValuesForNewRow(DataRow newRow, string tableName)
    {
      if (tableName == "F65_Debt")
      {
        newRow["system"] = 0;
        newRow["debtType"] = 0;
      }
    }

    /// <summary>
    /// Recomputes every fund-type total row in two passes. Pass one, for each year that has any
    /// dataSource 1 row, clones a dataSource 0 total row into a linked dataSource 1 copy when none
    /// exists. Pass two sums every value column of the non-total rows of the same year into each
    /// total row.
    /// </summary>
    private void UpdateTotalRows()
    {
      foreach (DataTable dt in DataSet.Tables)
      {
        List<int> years = new List<int>();
        if (dt.Columns.Contains("fundType") && dt.Columns.Contains("dataSource"))
        {
          foreach (DataRow row in dt.Rows)
          {
            if (row["dataSource"].ToType<int>() == 1 &&
              !years.Contains(row["fiscalYear"].ToType<int>()))
            {
              years.Add(row["fiscalYear"].ToType<int>());
            }
          }
        }

        // years is filled only for tables with both fundType and dataSource columns, so other
        // tables skip this cloning pass entirely.
        foreach (int year in years)
        {
          DataRow totalSurveyRow = null;
          DataRow totalComponentRow = null;
          foreach (DataRow row in dt.Rows)
          {
            if (row["fiscalYear"].ToType<int>() == year)
            {
              if (row["fundType"].ToType<string>().ToLower().Contains("TOTAL".ToLower()))
              {
                if (row["dataSource"].ToType<int>() == 0)
                {
                  totalComponentRow = row;
                }
                else
                {
                  totalSurveyRow = row;
                }
              }
            }
          }

          if (totalComponentRow != null && totalSurveyRow == null)
          {
            // The clone copies every writable, non-auto-increment column so read-only and identity
            // values are left to the table.
            totalSurveyRow = totalComponentRow.Table.NewRow();
            foreach (DataColumn ds in totalComponentRow.Table.Columns)
            {
              if (!ds.ReadOnly && !ds.AutoIncrement)
              {
                totalSurveyRow[ds.ColumnName] = totalComponentRow[ds.ColumnName];
              }
            }

            totalSurveyRow["dataSource"] = 1;
            if (totalComponentRow["associatedGUID"].ToType<Guid>() == Guid.Empty)
            {
              totalComponentRow["associatedGUID"] = Guid.NewGuid();
            }

            totalSurveyRow["associatedGUID"] = totalComponentRow["associatedGUID"];
            totalComponentRow.Table.Rows.Add(totalSurveyRow);
            // AcceptChanges makes the clone part of the baseline, so it is not reported as a
            // pending addition and its Original version exists for comparison.
            totalSurveyRow.AcceptChanges();
          }
        }
      }

      foreach (DataTable dt in DataSet.Tables)
      {
        if (dt.Columns.Contains("fundType"))
        {
          foreach (DataRow row in dt.Rows)
          {
            if (row["fundType"].ToType<string>().ToLower().Contains("TOTAL".ToLower()))
            {
              int yearFilter = row["fiscalYear"].ToType<int>();
              Dictionary<string, decimal> TotalInformation = new Dictionary<string,decimal>(StringComparer.InvariantCultureIgnoreCase);
              foreach (DataRow rowData in dt.Rows)
              {
                // If the rowData's fiscalYear == yearFilter and rowData's fundType does NOT contain Total...
                if (rowData["fiscalYear"].ToType<int>() == yearFilter && 
                  !rowData["fundType"].ToType<string>().ToLower().Contains("TOTAL".ToLower()))
                {
                  // Rows from the other dataSource are counted only when they have no GUID twin,
                  // so paired data is never summed twice. Example: General Fund dataSource 0 = 100
                  // paired with dataSource 1 = 120, plus an unpaired Enterprise dataSource 0 = 50.
                  // The dataSource 1 total becomes 120 + 50 = 170 and the dataSource 0 total
                  // becomes 100 + 50 = 150.
                  if (dt.Columns.Contains("dataSource") &&
                    row["dataSource"].ToType<int>() != rowData["dataSource"].ToType<int>())
                  {
                    bool hasMatchingRow = false;
                    if (rowData["associatedGUID"].ToType<Guid>() != Guid.Empty)
                    {
                      foreach (DataRow associatedRow in dt.Rows)
                      {
                        if (associatedRow != rowData &&
                          associatedRow["associatedGUID"].ToType<Guid>() ==
                          rowData["associatedGUID"].ToType<Guid>())
                        {
                          hasMatchingRow = true;
                          break;
                        }
                      }
                    }

                    if (hasMatchingRow)
                    {
                      continue;
                    }
                  }

                  foreach (DataColumn col in dt.Columns)
                  {
                    if (IsValueColumn(col))
                    {
                      if (!TotalInformation.ContainsKey(col.ColumnName))
                      {
                        TotalInformation[col.ColumnName] = 0;
                      }

                      TotalInformation[col.ColumnName] += rowData[col].ToType<decimal>();
                    }
                  }
                }
              }

              foreach (KeyValuePair<string, decimal> kvp in TotalInformation)
              {
                decimal valStored = row[kvp.Key].ToType<decimal>();
                // Writing only when the sum differs leaves total rows that are already correct
                // untouched, so they do not show up as modified in GetChanges or the report.
                if (valStored != kvp.Value)
                {
                  row[kvp.Key] = kvp.Value;
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// F65_ tables get their column-to-line-number map from FinancialDataWebTools; any other table
    /// gets an empty, case-insensitive map.
    /// </summary>
    private Dictionary<string, int> GetLineNumberDictionary(string tableName)
    {
      if (tableName.ToLower().StartsWith("F65_".ToLower()))
      {
        return FinancialDataWebTools.GetF65LineNumbersFromColumns();
      }

      return new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Enabled only for the four F65 summary tables that have a fundType column. Fund types are
    /// ordered with four known names first, in fixed order, whenever they appear in any casing,
    /// followed by the remaining distinct names in table order. The previous selection is kept if
    /// its exact text is still present, otherwise index 0 is used. Example: rows Total, General
    /// Fund, Enterprise Funds become General Fund, Enterprise Funds, Total.
    /// </summary>
    private void UpdateFundTypeCombo(string tableName)
    {
      comboFundType.Enabled = false;
      if (!DataSet.Tables[tableName].Columns.Contains("fundType") || !EnableFundTypeCombo(tableName))
      {
        return;
      }

      comboFundType.Enabled = true;
      string fundTypeCurrentlyDisplayed = comboFundType.Text;
      List<string> fundTypenames = new List<string>();
      List<string> lowerCaseFundTypeNames = new List<string>();
      int indexOfFundType = 0;
      foreach (DataRow row in DataSet.Tables[tableName].Rows)
      {
        // Distinctness is checked on the raw text, while the lowercase list kept in step is used
        // for the case-insensitive ordering below, so both lists share the same indexes.
        if (!fundTypenames.Contains(row["fundType"].ToType<string>()))
        {
          lowerCaseFundTypeNames.Add(row["fundType"].ToType<string>().ToLower());
          fundTypenames.Add(row["fundType"].ToType<string>());
        }
      }

      List<string> fundTypeNamesFromList = new List<string>();
      if (lowerCaseFundTypeNames.Contains("General Fund".ToLower()))
      {
        fundTypeNamesFromList.Add("General Fund");
      }

      if (lowerCaseFundTypeNames.Contains("Component Units".ToLower()))
      {
        fundTypeNamesFromList.Add("Component Units");
      }

      if (lowerCaseFundTypeNames.Contains("Enterprise Funds".ToLower()))
      {
        fundTypeNamesFromList.Add("Enterprise Funds");
      }

      if (lowerCaseFundTypeNames.Contains("All Other Governmental Funds".ToLower()))
      {
        fundTypeNamesFromList.Add("All Other Governmental Funds");
      }

      for (int i = 0; i < lowerCaseFundTypeNames.Count; ++i)
      {
        string name = lowerCaseFundTypeNames[i];
        bool exactlyMatches = false;
        foreach (string s in fundTypeNamesFromList)
        {
          if (s.ToLower() == name.ToLower())
          {
            exactlyMatches = true;
            break;
          }
        }

        if (!exactlyMatches)
        {
          fundTypeNamesFromList.Add(fundTypenames[i]);
        }
      }

      for (int i = 0; i < fundTypeNamesFromList.Count; i++)
      {
        if (fundTypeNamesFromList[i] == fundTypeCurrentlyDisplayed)
        {
          indexOfFundType = i;
          break;
        }
      }

      comboFundType.Items.Clear();
      // With no rows the combo is left empty and disabled, which callers read as "no fund type
      // filter".
      if (fundTypenames.Count > 0)
      {
        comboFundType.Items.AddRange(fundTypeNamesFromList.ToArray());
        comboFundType.SelectedIndex = indexOfFundType;
      }
      else
      {
        comboFundType.Enabled = false;
      }
    }

    /// <summary>
    /// Exact, case-sensitive table names; only these two tables let the user add and delete grid
    /// rows.
    /// </summary>
    private bool CanAddAndDeleteRows(string tableName)
    {
      return (tableName == "F65_Debt" || tableName == "F65_PropertyTaxes");
    }

    /// <summary>
    /// Debt rows can be deleted only when user-created (system 0); property tax rows only when they
    /// are the dataSource 1 copy.
    /// </summary>
    private bool CanDeleteRow(string tableName, DataRow row)
    {
      return (tableName == "F65_Debt" && row["system"].ToType<int>() == 0) ||
        (tableName == "F65_PropertyTaxes" && row["dataSource"].ToType<int>() == 1);
    }

    /// <summary>
    /// The Field column is editable for user-created debt rows and for every property tax row;
    /// CellValueNeeded applies this per cell.
    /// </summary>
    private bool CanEditFieldColumn(string tableName, DataRow row)
    {
      return (tableName == "F65_Debt" && row["system"].ToType<int>() == 0) ||
        (tableName == "F65_PropertyTaxes");
    }

    /// <summary>
    /// Adds one blank virtual row per matching data row. The filter must match
    /// GetDataRowBasedOnRowIndex and the delete handlers exactly, because grid row N is always
    /// resolved to element N of the same Select result.
    /// </summary>
    private void AddGridRowsForOtherTables(string tableName)
    {
      if (tableName == "F65_Debt" ||
        tableName == "F65_PropertyTaxes")
      {
        int year = comboYear.Text.ToType<int>();
        string filter = "fiscalYear=" + year.ToString();
        if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
        {
          filter += " AND dataSource = 1";
        }

        DataRow[] dataRows = DataSet.Tables[tableName].Select(filter);
        if (dataRows.Length > 0)
        {
          gridDetails.Rows.Add(dataRows.Length);
        }
      }
    }

    /// <summary>
    /// Decides which columns carry figures: bookkeeping columns, the debt classification columns
    /// and the fiscal indicator source flag are excluded. decimal and double columns are included,
    /// as are int columns other than fiscalYear, id and unitId; columns of any other type, such as
    /// Int64 or string, return false.
    /// </summary>
    private bool IsValueColumn(DataColumn column)
    {
      if (column.ColumnName.ToLower() == "dateLastModified".ToLower() ||
        column.ColumnName.ToLower() == "dataSource".ToLower() ||
        column.ColumnName.ToLower() == "associatedGUID".ToLower())
      {
        return false;
      }

      if (column.Table.TableName == "F65_Debt")
      {
        if (column.ColumnName.ToLower() == "debtType".ToLower() ||
          column.ColumnName.ToLower() == "system".ToLower())
        {
          return false;
        }
      }

      if (column.Table.TableName == "FiscalIndicator")
      {
        if (column.ColumnName.ToLower() == "FiscalIndicatorDataSource".ToLower())
        {
          return false;
        }
      }

      if (column.DataType == typeof(decimal) || column.DataType == typeof(double) ||
        (column.DataType == typeof(int) &&
        column.ColumnName.ToLower() != "fiscalYear".ToLower() &&
        column.ColumnName.ToLower() != "id".ToLower() &&
        column.ColumnName.ToLower() != "unitId".ToLower()))
      {
        return true;
      }
      return false;
    }

    private void AddGridRowsWhenUsingColumnNamesAsRows(string tableName)
    {
      dictGridRowToDataColumn.Clear();
      dictDataColumnToGridRow.Clear();

      Dictionary<string, int> dictLineNumbers = GetLineNumberDictionary(tableName);

      SortedList<int, string> lines = new SortedList<int, string>();
      bool hasLineNumberColumns = false;
      foreach (DataGridViewColumn col in gridDetails.Columns)
      {
        if (col.Name == "lineNumber")
        {
          hasLineNumberColumns = true;
        }
      }

      if (hasLineNumberColumns)
      {
        foreach (DataColumn dc in this.DataSet.Tables[tableName].Columns)
        {
          if (IsValueColumn(dc) && dictLineNumbers.ContainsKey(dc.ColumnName))
          {
            lines.Add(dictLineNumbers[dc.ColumnName], dc.ColumnName);
          }
        }

        int curGridRow = 0;
        foreach (KeyValuePair<int, string> kvp in lines)
        {
          dictColumnNameToLineNumber[kvp.Value] = kvp.Key;
          dictGridRowToDataColumn[curGridRow] = kvp.Value;
          dictDataColumnToGridRow[kvp.Value] = curGridRow;
          curGridRow++;
        }
      }
      else
      {
        // Otherwise don't sort the rows
        int curGridRow = 0;
        foreach (DataColumn dc in this.DataSet.Tables[tableName].Columns)
        {
          if (IsValueColumn(dc))
          {
            dictGridRowToDataColumn[curGridRow] = dc.ColumnName;
            dictDataColumnToGridRow[dc.ColumnName] = curGridRow;
            curGridRow++;
          }
        }
      }

      // Rows are added only when the grid has columns, since DataGridView rejects rows on a
      // column-less grid.
      if (dictGridRowToDataColumn.Keys.Count > 0 && gridDetails.Columns.Count > 0)
      {
        gridDetails.Rows.Add(dictGridRowToDataColumn.Keys.Count);
      }
    }

    /// <summary>
    /// Property tax comments are kept on FiscalYearProperties, so the lookup switches tables. Rows
    /// for the year are sorted dataSource DESC so a dataSource 1 row comes first. With the
    /// shared-comment flag set, the first row's comment is used; otherwise the comment of the first
    /// row whose fundType exactly equals the combo text. The text, empty when none is found or
    /// comments are disabled, is passed to GetImageBitmap for the button image.
    /// </summary>
    private void UpdateCommentsButton(string tableName)
    {
      int year = comboYear.Text.ToType<int>();
      string commentColName = GetCommentColumnName(tableName);

      if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
      {
        tableName = "FiscalYearProperties";
      }

      string commentStr = string.Empty;
      Bitmap commentImage;
      if (string.IsNullOrEmpty(commentColName))
      {
        btnComments.Enabled = false;
        ckUseCommentForAllTypes.Enabled = false;
      }
      else
      {
        btnComments.Enabled = true;
        ckUseCommentForAllTypes.Enabled = true;

        string orderByString = string.Empty;
        if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
        {
          orderByString = "dataSource DESC";
        }

        DataRow[] rows = DataSet.Tables[tableName].Select("fiscalYear=" + year.ToString(), orderByString);

        if (rows.Length > 0)
        {
          if (FiscalYearPropertiesRow != null &&
            FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<int>() == 1)
          {
            commentStr = rows[0][commentColName].ToType<string>();
          }
          else
          {
            foreach (DataRow row in rows)
            {
              if (row.Table.Columns.Contains("fundType") &&
                row["fundType"].ToType<string>() == comboFundType.Text)
              {
                commentStr = row[commentColName].ToType<string>();
                break;
              }
            }
          }
        }
      }

      commentImage = btnComments.GetImageBitmap(commentStr);
      btnComments.Image = commentImage;
    }

    /// <summary>
    /// Counter-based redraw suspension. The first freeze refreshes the table once and then sends
    /// WM_SETREDRAW 0 to it and each child; the matching last unfreeze sends WM_SETREDRAW 1 and
    /// refreshes. When the table is hidden only the counter changes and no messages are sent.
    /// </summary>
    private void FreezeTotalsTable(bool freeze)
    {
      if (freeze)
      {
        if (freezeTotalsCount++ == 0)
        {
          if (tableLayoutTotals.Visible)
          {
            tableLayoutTotals.Refresh();
            SendMessage(tableLayoutTotals.Handle, WM_SETREDRAW, freeze ? 0 : 1, 0);
            foreach (Control control in tableLayoutTotals.Controls)
            {
              SendMessage(control.Handle, WM_SETREDRAW, freeze ? 0 : 1, 0);
            }
          }
        }
      }
      else
      {
        if (--freezeTotalsCount == 0)
        {
          if (tableLayoutTotals.Visible)
          {
            SendMessage(tableLayoutTotals.Handle, WM_SETREDRAW, freeze ? 0 : 1, 0);
            foreach (Control control in tableLayoutTotals.Controls)
            {
              SendMessage(control.Handle, WM_SETREDRAW, freeze ? 0 : 1, 0);
            }

            if (tableLayoutTotals.Visible)
            {
              tableLayoutTotals.Refresh();
            }
          }
        }
      }
    }

    /// <summary>
    /// Shows a modal marquee dialog for at least 2000 ms while LoadData_DoWork runs. On failure it
    /// shows the error and returns false, leaving IsInitialized as it was. On success AcceptChanges
    /// makes every loaded value the Original baseline that the Current Value column, cell
    /// highlighting and the change report compare against.
    /// </summary>
    private bool LoadData()
    {
      using (ProgressDialog dlg = new ProgressDialog("Please wait while data is loaded...",
        @"Loading Financial Data From Web"))
      {
        dlg.DisplayCancelButton = false;
        dlg.Style = ProgressBarStyle.Marquee;
        dlg.MinimumDisplayTime = 2000;
        dlg.BackgroundWorker.DoWork += LoadData_DoWork;
        dlg.ShowDialog();
        // The as cast relies on LoadData_DoWork always storing an ErrorCode in e.Result.
        ErrorCode error = dlg.ProgressWorkerResult as ErrorCode;
        if (!error.Success)
        {
          MiscTools.DisplayError(error, false, false);
          return false;
        }

        this.IsInitialized = true;
      }

      DataSet.AcceptChanges();

      // Setting the unitID default means rows added later by this control carry the unit without
      // each add site setting it.
      if (UnitID >= 0)
      {
        foreach (DataTable dt in this.DataSet.Tables)
        {
          if (dt.Columns.Contains("unitID"))
          {
            dt.Columns["unitID"].DefaultValue = UnitID;
          }
        }
      }

      RebindComboBoxes();
      UpdateGridDisplay(false);
      return true;
    }

    /// <summary>
    /// Years come from FiscalYearProperties, de-duplicated and sorted ascending by the SortedList.
    /// Categories come from every other table except attachments and user info, in DataSet order.
    /// The first category and the latest year are selected; with no years, Count - 1 = -1 clears
    /// the selection.
    /// </summary>
    private void RebindComboBoxes()
    {
      SortedList<int, int> sortedYears = new SortedList<int, int>();
      foreach (DataRow fyRow in this.DataSet.Tables["FiscalYearProperties"].Rows)
      {
        int year = fyRow["FiscalYear"].ToType<int>();
        if (!sortedYears.Keys.Contains(year))
        {
          sortedYears.Add(year, year);
        }
      }

      comboYear.Items.Clear();
      foreach (int year in sortedYears.Keys)
      {
        comboYear.Items.Add(year);
      }

      dictCategoryToTableName.Clear();
      comboCategory.Items.Clear();
      foreach (DataTable dt in DataSet.Tables)
      {
        string tableName = dt.TableName;
        if (tableName == "FiscalYearProperties" ||
          tableName == "FiscalYearAttachments" || 
          tableName.Equals("UserInfo", StringComparison.InvariantCultureIgnoreCase))
        {
          continue;
        }

        string category = tableName;
        // Drops everything up to the first underscore before spacing the name. Example:
        // "F65_Revenue" becomes "Revenue" before StringTools.SpaceString; a name without an
        // underscore gives IndexOf -1, so Substring(0) keeps it whole.
        category = category.Substring(category.IndexOf("_") + 1);
        category = StringTools.SpaceString(category);
        dictCategoryToTableName[category] = tableName;
        comboCategory.Items.Add(category);
      }

      comboCategory.SelectedIndex = 0;
      comboYear.SelectedIndex = this.comboYear.Items.Count - 1;
    }

    /// <summary>
    /// Converts both the pushed value and the stored value to T and writes only when they differ,
    /// so re-entering the same number leaves the row unmodified. A real change recalculates that
    /// grid column's total, sets HasChanges and applies any derived-field updates.
    /// </summary>
    private void SetColumnValue<T>(DataRow row, string columnName, DataGridViewCellValueEventArgs e)
    {
      T valueSet = e.Value.ToType<T>();
      T valueInRow = row[columnName].ToType<T>();
      if (!DataTools.AreEqual(valueSet, valueInRow))
      {
        row[columnName] = e.Value.ToType<T>();
        CalculateAndFillDisplayTotals(e.ColumnIndex);
        HasChanges = true;

        DoAdditionalColumnSetValueWork(row, row.Table.TableName, columnName);
      }
    }

    /// <summary>
    /// Only FiscalIndicator has derived fields. Any edit marks FiscalIndicatorDataSource as 1. A
    /// score edit recomputes TotalScore as the sum of every other column whose name contains
    /// "score"; example: scores 1, 0 and 1 give 2. TaxableValue or CPIDeflationFactor edits
    /// recompute RealTaxableValue as their product, using TaxableValue alone when the factor is 0;
    /// example: 1,000,000 × 0.95 = 950,000.
    /// </summary>
    private void DoAdditionalColumnSetValueWork(DataRow row, string tableName, string columnName)
    {
      if (tableName == "FiscalIndicator")
      {
        row["FiscalIndicatorDataSource"] = 1;
        if (columnName.ToLower().Contains("score"))
        {
          int sum = 0;
          foreach (DataColumn col in row.Table.Columns)
          {
            if (col.ColumnName.ToLower().Contains("score") && 
              col.ColumnName.ToLower() != "totalscore".ToLower())
            {
              sum += row[col].ToType<int>();
            }
          }

          if (row["TotalScore"].ToType<int>() != sum)
          {
            row["TotalScore"] = sum;
            // Refresh is needed because the derived value sits in another grid row that would
            // otherwise keep showing its old value.
            gridDetails.Refresh();
          }
        }
        else if (columnName.ToLower() == "TaxableValue".ToLower() || 
          columnName.ToLower() == "CPIDeflationFactor".ToLower())
        {
          decimal realTaxableValue =
            row["TaxableValue"].ToType<decimal>() * row["CPIDeflationFactor"].ToType<decimal>();
          if (row["CPIDeflationFactor"].ToType<decimal>() == 0)
          {
            realTaxableValue = row["TaxableValue"].ToType<decimal>();
          }

          if (row["RealTaxableValue"].ToType<int>() != realTaxableValue)
          {
            row["RealTaxableValue"] = realTaxableValue;
            gridDetails.Refresh();
          }
        }
      }
    }

    /// <summary>
    /// Called from CellValueNeeded for each value cell. Because these are whole-column properties,
    /// each cell request reconfigures the columns for the field in that row. It starts from
    /// whole-dollar unbounded defaults and unlocks the value column unless a total fund type is
    /// shown. FiscalIndicator then limits scores to 0–1 without a dollar sign, locks TotalScore and
    /// RealTaxableValue, shows the CPI factor with 4 decimals, and shows populations without a
    /// dollar sign. The result is copied to the two comparison columns.
    /// </summary>
    private void UpdateValueColumnSettings(string tableName, string columnName)
    {
      columnValue.DecimalPlaces = 0;
      columnValue.UseDollarSign = true;
      columnValue.Maximum = double.MaxValue;
      columnValue.Minimum = double.MinValue;
      if (columnValue.ReadOnly)
      {
        if (!comboFundType.Enabled || !comboFundType.Text.ToLower().Contains("TOTAL".ToLower()))
        {
          if (columnValue.ReadOnly)
          {
            columnValue.ReadOnly = false;
          }
        }
      }

      if (tableName == "FiscalIndicator")
      {
        if (columnName.ToLower().Contains("Score".ToLower()))
        {
          columnValue.DecimalPlaces = 0;
          columnValue.UseDollarSign = false;
          columnValue.Minimum = 0;
          columnValue.Maximum = 1;
          if (columnName.ToLower() == "totalscore".ToLower())
          {
            if (!columnValue.ReadOnly)
            {
              columnValue.ReadOnly = true;
            }
          }
        }
        else if (columnName.ToLower() == "RealTaxableValue".ToLower())
        {
          if (!columnValue.ReadOnly)
          {
            columnValue.ReadOnly = true;
          }
        }
        else if (columnName.ToLower() == "CPIDeflationFactor".ToLower())
        {
          columnValue.DecimalPlaces = 4;
          columnValue.UseDollarSign = false;
        }
        else if (new[] { "Population".ToLower(), "CensusPopulation2000".ToLower() }.Contains(columnName.ToLower()))
        {
          columnValue.DecimalPlaces = 0;
          columnValue.UseDollarSign = false;
        }
      }

      columnOriginalValue.DecimalPlaces = columnStateValue.DecimalPlaces = columnValue.DecimalPlaces;
      columnOriginalValue.UseDollarSign = columnStateValue.UseDollarSign = columnValue.UseDollarSign;
      columnOriginalValue.UseComma = columnStateValue.UseComma = columnValue.UseComma;
    }

    /// <summary>
    /// Uses the same filter as AddGridRowsForOtherTables so grid row N maps to the same data row;
    /// returns null past the end, for example on the new-row placeholder.
    /// </summary>
    private DataRow GetDataRowBasedOnRowIndex(int rowIndex, int year, string tableName)
    {
      string filter = "fiscalYear=" + year.ToString();
      if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
      {
        filter += " AND dataSource = 1";
      }

      DataRow[] dataRows = DataSet.Tables[tableName].Select(filter);
      if (rowIndex >= dataRows.Length) { return null; }
      return dataRows[rowIndex];
    }

    /// <summary>
    /// Builds the proof report: fund type left-aligned in 34 characters, field in 41, two values
    /// right-aligned in 15 with up to five decimals and negatives in parentheses, then the change
    /// in 8 characters. Example: -1234.5 prints as "(1,234.5)". Strings such as Yes/No or the
    /// percent text ignore the numeric pattern and only take the width. Returns whether any year
    /// had changes; publishing stops when none did.
    /// </summary>
    private bool DisplayChangesReport(bool allYears)
    {
      ListDataTable table = new ListDataTable();
      string format = "{0, -34}";
      format += " {1, -41}";
      format += " {2, 15:#,0.#####\" \";(#,0.#####)}";
      format += " {3, 15:#,0.#####\" \";(#,0.#####)}";
      format += " {4, 8:#,0.00\" \";(#,0.00)}";

      var paramList = new List<object>();
      paramList.Add("Fund Type");
      paramList.Add("Field");
      paramList.Add("Previous Value");
      paramList.Add("Current Value");
      paramList.Add("Change");
      var header = string.Format(format, paramList.ToArray());

      bool changesFound = false;
      int currentYear = comboYear.Text.ToType<int>();
      foreach (int year in comboYear.Items)
      {
        if (!allYears && year != currentYear)
        {
          continue;
        }

        ListDataTable tmpListTable = new ListDataTable();
        // Each year is first rendered into a scratch table only to learn whether it has changes;
        // when all years are requested, only years with changes are then rendered into the real
        // report.
        bool yearHasChanges = PrintChangesForYear(tmpListTable, format, header, year);
        if (yearHasChanges || !allYears)
        {
          if (allYears)
          {
            bool isNewYear = false;
            if (DataSet.Tables.Contains("FiscalYearProperties"))
            {
              DataRow[] rows = DataSet.Tables["FiscalYearProperties"].Select("fiscalYear=" + year);
              if (rows.Length > 0)
              {
                if (rows[0].RowState == DataRowState.Added)
                {
                  isNewYear = true;
                }
              }
            }

            // A newly added year gets no banner here because
            // PrintChangesForFiscalYearPropertiesRow prints its own "Added Information" banner.
            if (!isNewYear)
            {
              table.AddListRow(string.Empty);
              table.AddListRow(string.Empty.PadLeft(header.Length, '*'));
              table.AddListRow("Information For Fiscal Year End " + year);
              table.AddListRow(string.Empty.PadLeft(header.Length, '*'));
              table.AddListRow(string.Empty);
            }
          }

          PrintChangesForYear(table, format, header, year);
        }

        if (yearHasChanges)
        {
          changesFound = true;
        }
      }

      string yearString = string.Empty;
      if (!allYears)
      {
        yearString = currentYear.ToString() + " ";
      }

      MiscTools.RunListReport(table, header, "Publish " + yearString + "Data Proof", string.Empty, 10,
        ReportOrientation.Portrait);
      return changesFound;
    }

    /// <summary>
    /// Reports one year: first the year-level flags, then for each category its header, the
    /// dataSource 1 rows for the year (deleted rows judged by their original values), per-row value
    /// changes, comments and attachment changes, or "No Changes Made". The year's public visibility
    /// change comes last. Returns true when anything at all was printed for the year.
    /// </summary>
    private bool PrintChangesForYear(ListDataTable table, string columnFormat,
      string columnHeader, int year)
    {
      bool somethingChanged = false;

      somethingChanged = PrintChangesForFiscalYearPropertiesRow(table, columnFormat,
        columnHeader, year);
      foreach (KeyValuePair<string, string> kvp in dictCategoryToTableName)
      {
        string siteName = kvp.Key;
        string tableName = kvp.Value;

        if (tableName == "FiscalYearProperties" ||
          tableName == "FiscalYearAttachments" || 
          tableName.Equals("UserInfo", StringComparison.InvariantCultureIgnoreCase))
        {
          continue;
        }

        table.AddListRow(string.Empty);
        table.AddListRow(siteName);
        table.AddListRow(string.Empty.PadLeft(columnHeader.Length, '-'));

        bool usingColumnNames = UseColumnNamesAsRows(tableName);
        bool somethingPrinted = false;

        DataRow[] changeRows = null;
        
        // Get a order or rows that actually need to be looked at
        List<DataRow> rows = new List<DataRow>();
        foreach (DataRow row in DataSet.Tables[tableName].Rows)
        {
          if (row.RowState == DataRowState.Deleted)
          {
            if (row["fiscalYear", DataRowVersion.Original].ToType<int>() != year)
            {
              continue;
            }

            // Always take the write row
            if (DataSet.Tables[tableName].Columns.Contains("dataSource") &&
              row["dataSource", DataRowVersion.Original].ToType<int>() != 1)
            {
              continue;
            }
          }
          else
          {
            if (row["fiscalYear"].ToType<int>() != year ||
              (DataSet.Tables[tableName].Columns.Contains("dataSource") && 
              row["dataSource"].ToType<int>() != 1))
            {
              continue;
            }
          }

          rows.Add(row);
        }

        changeRows = rows.ToArray();

        bool printedComments = false;

        foreach (DataRow changeRow in changeRows)
        {
          // This table uses form builder
          if (IsFormBuilderTable(tableName))
          {
            // The non-short-circuit | makes sure the print call always runs even after something
            // was already printed, so every change for the row is listed.
            somethingPrinted = PrintChangesForFormBuilderRows(table, columnFormat, tableName, changeRow) |
              somethingPrinted;
          }

          if (usingColumnNames)
          {
            bool somethingChangedForRow = PrintChangesForRowsUsingColumnsAsRows(table, columnFormat,
              tableName, changeRow);
            somethingPrinted |= somethingChangedForRow;
          }
          else
          {
            bool somethingChangedForRow = PrintChangesForOtherRows(table, columnFormat,
              tableName, changeRow);
            somethingPrinted |= somethingChangedForRow;
          }

          // Property tax comments are stored on FiscalYearProperties, so they are printed from
          // that table after the loop instead of from each row.
          if (tableName != "F65_PropertyTaxes")
          {
            PrintComments(table, tableName, ref somethingPrinted, ref printedComments, changeRow);
          }
        }

        // If we haven't printed comments yet, look for rows in the original dataset and
        //  print the comments from those
        if (changeRows.Length == 0 || tableName == "F65_PropertyTaxes")
        {
          if (tableName == "F65_PropertyTaxes")
          {
            changeRows = DataSet.Tables["FiscalYearProperties"].Select("fiscalYear=" + year,
              "dataSource DESC");
            foreach (DataRow printRow in changeRows)
            {
              PrintComments(table, "F65_PropertyTaxes", ref somethingPrinted, 
                ref printedComments, printRow);
            }
          }
          else
          {
            if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
            {
              changeRows = DataSet.Tables[tableName].Select("fiscalYear=" + year + " AND dataSource=0");
            }
            else
            {
              changeRows = DataSet.Tables[tableName].Select("fiscalYear=" + year);
            }

            foreach (DataRow printRow in changeRows)
            {
              PrintComments(table, tableName, ref somethingPrinted, ref printedComments, printRow);
            }
          }
        }

        if (DataSet.Tables.Contains("FiscalYearAttachments"))
        {
          foreach (DataRow attachRow in DataSet.Tables["FiscalYearAttachments"].Rows)
          {
            string rowType = string.Empty;
            if (attachRow.RowState == DataRowState.Deleted)
            {
              rowType = attachRow["type", DataRowVersion.Original].ToType<string>();
            }
            else
            {
              rowType = attachRow["type"].ToType<string>();
            }

            // Attachments are matched to a category by comparing their type with the table name,
            // case-insensitively; deleted rows are read from their original version because their
            // current values are no longer accessible.
            if (rowType.ToLower() != tableName.ToLower())
            {
              continue;
            }

            if (attachRow.RowState == DataRowState.Added)
            {
              table.AddListRow("\tAttachment Added: " + attachRow["shortName"].ToType<string>());
              table.AddListRow("\t\t" + attachRow["attachmentPath"].ToType<string>());
              somethingPrinted = true;
            }
            else if (attachRow.RowState == DataRowState.Deleted)
            {
              table.AddListRow("\tAttachment Deleted: " +
                attachRow["shortName", DataRowVersion.Original].ToType<string>());
              table.AddListRow("\t\t" +
                attachRow["attachmentPath", DataRowVersion.Original].ToType<string>());
              somethingPrinted = true;
            }
            else if (attachRow.RowState == DataRowState.Modified)
            {
              table.AddListRow("\tAttachment Modified: " + attachRow["shortName"].ToType<string>());
              table.AddListRow("\t\t" + attachRow["attachmentPath"].ToType<string>());
              somethingPrinted = true;
            }
          }
        }

        if (!somethingPrinted)
        {
          table.AddListRow("\tNo Changes Made");
          table.AddListRow(string.Empty);
          table.AddListRow(string.Empty);
        }
        else
        {
          somethingChanged = true;
        }
      }

      if (DataSet.Tables.Contains("FiscalYearProperties"))
      {
        DataRow[] rows = DataSet.Tables["FiscalYearProperties"].Select("fiscalYear=" + year);
        if (rows.Length > 0)
        {
          // A year row with no Original version counts as having been visible, so a new year added
          // as visible is not reported while one added as hidden is.
          int originalVisibilityValue = 1;
          int stateVisibilityValue = rows[0]["isVisible"].ToType<int>();
          if (rows[0].HasVersion(DataRowVersion.Original))
          {
            originalVisibilityValue = rows[0]["isVisible", DataRowVersion.Original].ToType<int>();
          }

          if (originalVisibilityValue != stateVisibilityValue)
          {
            table.AddListRow("Fiscal Year Public Visibility");
            table.AddListRow(string.Empty.PadLeft(columnHeader.Length, '-'));
            table.AddListRow("\tFiscal Year Information will " +
              (stateVisibilityValue == 1 ? "" : "not ") + "be shown.");
            somethingChanged = true;
          }
        }
      }

      return somethingChanged;
    }

    /// <summary>
    /// Compares the original and current comment in the table's comment column and prints both, one
    /// report line per '\n'-separated line, with "&lt;None Set&gt;" for empty text. When the year
    /// shares one comment across fund types, printedComments is set so the same comment is not
    /// repeated for the table's other fund-type rows.
    /// </summary>
    private void PrintComments(ListDataTable table, string tableName, ref bool changes,
      ref bool printedComments, DataRow row)
    {
      string comColumn = GetCommentColumnName(tableName);
      if (!string.IsNullOrEmpty(comColumn) && !printedComments)
      {
        string originalValue = GetOriginalVersion<string>(row, comColumn);
        string stateValue = row[comColumn].ToType<string>();
        if (originalValue != stateValue)
        {
          string commentHeader = "Comments ";
          if (FiscalYearPropertiesRow != null &&
            !FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<bool>() &&
            table.Columns.Contains("fundType"))
          {
            commentHeader += "For Fund Type: " + row["fundType"].ToType<string>();
          }

          if (string.IsNullOrEmpty(originalValue))
          {
            originalValue = "<None Set>";
          }

          if (string.IsNullOrEmpty(stateValue))
          {
            stateValue = "<None Set>";
          }

          changes = true;
          table.AddListRow(commentHeader + " (Original):");
          foreach (string line in originalValue.Split('\n'))
          {
            table.AddListRow("\t" + line);
          }
          table.AddListRow(string.Empty);
          table.AddListRow(commentHeader + "Comments (Current):");
          foreach (string line in stateValue.Split('\n'))
          {
            table.AddListRow("\t" + line);
          }
          table.AddListRow(string.Empty);

          if (FiscalYearPropertiesRow != null &&
            FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<bool>())
          {
            printedComments = true;
          }
        }
      }
    }

    /// <summary>
    /// Prints a banner when the year row was added since the last load, then one line for each of
    /// the five tracked year fields that changed; each call is joined with | so all five are always
    /// checked.
    /// </summary>
    private bool PrintChangesForFiscalYearPropertiesRow(ListDataTable table, string columnFormat,
      string columnHeader, int year)
    {
      bool somethingPrinted = false;
      if (DataSet.Tables.Contains("FiscalYearProperties"))
      {
        DataRow[] rows = DataSet.Tables["FiscalYearProperties"].Select("fiscalYear=" + year);
        if (rows.Length > 0)
        {
          if (rows[0].RowState == DataRowState.Added)
          {
            table.AddListRow(string.Empty.PadLeft(columnHeader.Length, '*'));
            table.AddListRow("Added Information For Fiscal Year End " + year);
            table.AddListRow(string.Empty.PadLeft(columnHeader.Length, '*'));
            somethingPrinted = true;
          }

          somethingPrinted = PrintValueChangedRow<bool>(table, columnFormat, rows[0],
            "Values Are Budget Numbers", "isBudget", string.Empty) | somethingPrinted;

          somethingPrinted = PrintValueChangedRow<DateTime>(table, columnFormat, rows[0],
            "Values As Of", "dateLastUpdated", string.Empty) | somethingPrinted;

          somethingPrinted = PrintValueChangedRow<bool>(table, columnFormat, rows[0],
            "OPEB Values Not Applicable", "dontUseOPEB", string.Empty) | somethingPrinted;

          somethingPrinted = PrintValueChangedRow<bool>(table, columnFormat, rows[0],
            "Pension Values Not Applicable", "dontUsePensions", string.Empty) | somethingPrinted;

          somethingPrinted = PrintValueChangedRow<bool>(table, columnFormat, rows[0],
            "Fiscal Indicator Not Applicable", "dontUseFiscalIndicator", string.Empty) | somethingPrinted;
        }
      }

      return somethingPrinted;
    }

    /// <summary>
    /// Shortcut overload that compares a plain row against its own original version.
    /// </summary>
    private bool PrintValueChangedRow<T>(ListDataTable table, string columnFormat,
      DataRow row, string fundType, string columnName, string columnDisplay)
    {
      return PrintValueChangedRow<T>(table, columnFormat, row, fundType, columnName, columnDisplay, false);
    }

    /// <summary>
    /// Rounds figures to whole numbers before comparing.
    /// </summary>
    private bool PrintValueChangedRow<T>(ListDataTable table, string columnFormat,
      DataRow row, string fundType, string columnName, string columnDisplay, bool formBuilderRow)
    {
      return PrintValueChangedRow<T>(table, columnFormat, row, fundType, columnName,
        columnDisplay, 0, formBuilderRow);
    }

    /// <summary>
    /// Prints one report line when a field's original and current values differ. Form-builder rows
    /// compare against GetOriginalRow, so a local user copy is measured against its state row. A
    /// deleted row uses its original value as current, so it never prints here. Figures are rounded
    /// to roundDigits first; example with 0: 100.4 to 100.6 prints (100 vs 101) but 100.2 to 100.4
    /// does not. Numbers get a percent change, for example 200 to 250 gives 25%, and an original of
    /// 0 always gives 100%.
    /// </summary>
    private bool PrintValueChangedRow<T>(ListDataTable table, string columnFormat, 
      DataRow row, string fundType, string columnName, string columnDisplay, int roundDigits,
      bool formBuilderRow)
    {
      var useRow = formBuilderRow ? GetOriginalRow(row) : row;
      if (useRow == null)
      {
        return false;
      }

      T originalValue = GetOriginalVersion<T>(useRow, columnName);
      T stateValue = originalValue;
      if (row.RowState != DataRowState.Deleted)
      {
        stateValue = row[columnName].ToType<T>();
      }

      if (typeof(T) == typeof(decimal) || typeof(T) == typeof(double))
      {
        originalValue = Math.Round(originalValue.ToType<decimal>(), roundDigits).ToType<T>();
        stateValue = Math.Round(stateValue.ToType<decimal>(), roundDigits).ToType<T>();
      }

      if (!DataTools.AreEqual(originalValue, stateValue))
      {
        string percentStr = string.Empty;
        object printOriginalValue = originalValue;
        object printChangedValue = stateValue;

        if (typeof(T) == typeof(bool))
        {
          printOriginalValue = originalValue.ToType<bool>() ? "Yes" : "No";
          printChangedValue = stateValue.ToType<bool>() ? "Yes" : "No";
        }
        else if (typeof(T) == typeof(DateTime))
        {
          if (originalValue.ToType<DateTime>() == DateTime.MinValue)
          {
            printOriginalValue = "<Not Set>";
          }
          else
          {
            printOriginalValue = originalValue.ToType<DateTime>().ToString("MM/dd/yyyy");
          }

          if (stateValue.ToType<DateTime>() == DateTime.MinValue)
          {
            printChangedValue = "<Not Set>";
          }
          else
          {
            printChangedValue = stateValue.ToType<DateTime>().ToString("MM/dd/yyyy");
          }
        }
        else if (typeof(T) == typeof(int) || typeof(T) == typeof(decimal) || typeof(T) == typeof(double))
        {
          decimal percent;
          percent = 0;
          if (originalValue.ToType<decimal>() != 0)
          {
            percent = ((stateValue.ToType<decimal>() - originalValue.ToType<decimal>()) * 100) /
              originalValue.ToType<decimal>();
          }
          else
          {
            percent = 100;
          }

          percent = Math.Round(percent, 2);
          percentStr = percent.ToString() + "%";
        }

        // The field text is cut to 41 characters to fit its report column.
        columnDisplay = StringTools.MaxStringLength(columnDisplay, 41);
        table.AddListRow(string.Format(columnFormat, fundType, columnDisplay,
          printOriginalValue, printChangedValue, percentStr));
        return true;
      }

      return false;
    }

    /// <summary>
    /// Only property tax and debt rows are printed here. A deleted row prints its original name and
    /// amount with two decimals. An added row prints as "Added Row" only when its amount is
    /// non-zero, since its missing original reads as 0. Any other row prints a name change, then an
    /// amount change; the amount call comes first in the || so it always runs.
    /// </summary>
    private bool PrintChangesForOtherRows(ListDataTable table, string columnFormat,
      string tableName, DataRow row)
    {
      bool changesFound = false;
      if (tableName == "F65_PropertyTaxes")
      {
        if (row.RowState == DataRowState.Deleted)
        {
          table.AddListRow("Deleted row '" + 
            row["Purpose", DataRowVersion.Original].ToType<string>() +
            "' with an amount of '" +
            row["MillageLevied", DataRowVersion.Original].ToType<decimal>().ToString("N2") + "'.");
          changesFound = true;
        }
        else if (row.RowState == DataRowState.Added)
        {
          changesFound = PrintValueChangedRow<decimal>(table, columnFormat, row, "Added Row",
            "MillageLevied", row["Purpose"].ToType<string>());
        }
        else
        {
          if (row["Purpose"].ToType<string>() != row["Purpose", DataRowVersion.Original].ToType<string>())
          {
            changesFound = PrintValueChangedRow<string>(table, columnFormat, row, "Purpose",
              "Purpose", string.Empty);
          }

          changesFound = PrintValueChangedRow<decimal>(table, columnFormat, row,
            row["Purpose"].ToType<string>(), "MillageLevied", string.Empty) || changesFound;
        }
      }
      else if (tableName == "F65_Debt")
      {
        if (row.RowState == DataRowState.Deleted)
        {
          table.AddListRow("Deleted row '" + 
            row["Description", DataRowVersion.Original].ToType<string>() +
            "' with an amount of '" +
            row["Value", DataRowVersion.Original].ToType<decimal>().ToString("N2") + "'.");
          changesFound = true;
        }
        else if (row.RowState == DataRowState.Added)
        {
          changesFound = PrintValueChangedRow<decimal>(table, columnFormat, row, "Added Row",
            "Value", row["Description"].ToType<string>());
        }
        else
        {
          if (row["Description"].ToType<string>() !=
            row["Description", DataRowVersion.Original].ToType<string>())
          {
            changesFound = PrintValueChangedRow<string>(table, columnFormat, row, "Description",
              "Description", string.Empty);
          }

          changesFound = PrintValueChangedRow<decimal>(table, columnFormat, row,
            row["Description"].ToType<string>(), "Value", string.Empty) || changesFound;
        }
      }

      return changesFound;
    }

    /// <summary>
    /// Emits one report line for each value column whose rounded figure changed, labelled with the
    /// row's fund type and the spaced column name.
    /// </summary>
    private bool PrintChangesForRowsUsingColumnsAsRows(ListDataTable table, string columnFormat,
      string tableName, DataRow row)
    {
      bool somethingPrinted = false;
      string fundTypeString = string.Empty;
      if (row.Table.Columns.Contains("fundType"))
      {
        fundTypeString = row["fundType"].ToType<string>();
      }

      foreach (DataColumn column in this.DataSet.Tables[tableName].Columns)
      {
        if (IsValueColumn(column))
        {
          string columnName = column.ColumnName;
          bool somethingPrintedForRow;
          somethingPrintedForRow = PrintValueChangedRow<decimal>(table, columnFormat, row, fundTypeString,
            columnName, StringTools.SpaceString(columnName));

          somethingPrinted |= somethingPrintedForRow;
        }
      }

      return somethingPrinted;
    }

    /// <summary>
    /// Form-builder rows store fund type as a number, so it is turned into its name before
    /// printing.
    /// </summary>
    private bool PrintChangesForFormBuilderRows(ListDataTable table, string columnFormat,
      string tableName, DataRow row)
    {
      return PrintValueChangedRow<decimal>(table, columnFormat, row, 
        GetFundTypeString(row["FundType"].ToType<int>()),
        "Value", StringTools.SpaceString(row["FieldName"].ToType<string>()), true);
    }

    /// <summary>
    /// The four F65 summary tables and FiscalIndicator show each value column as a grid row; every
    /// other table is shown row by row.
    /// </summary>
    private bool UseColumnNamesAsRows(string tableName)
    {
      if (tableName.ToLower() == "F65_Expenditure".ToLower() ||
        tableName.ToLower() == "F65_Revenue".ToLower() ||
        tableName.ToLower() == "F65_StatementOfPosition".ToLower() ||
        tableName.ToLower() == "F65_Obligations".ToLower() ||
        tableName.ToLower() == "FiscalIndicator".ToLower())
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// FiscalIndicator is not in this list, so it shows its columns as rows without a fund type
    /// selector.
    /// </summary>
    private bool EnableFundTypeCombo(string tableName)
    {
      if (tableName.ToLower() == "F65_Expenditure".ToLower() ||
        tableName.ToLower() == "F65_Revenue".ToLower() ||
        tableName.ToLower() == "F65_StatementOfPosition".ToLower() ||
        tableName.ToLower() == "F65_Obligations".ToLower())
      {
        return true;
      }
      return false;
    }

    private bool ShowTotalsLabels(string tableName)
    {
      if (tableName.ToLower() == "F65_Expenditure".ToLower() ||
        tableName.ToLower() == "F65_Revenue".ToLower() ||
        tableName.ToLower() == "F65_StatementOfPosition".ToLower() ||
        tableName.ToLower() == "F65_Obligations".ToLower())
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Picks the column set per table. The four summary tables get line number, field, from-state,
    /// current and new value, except F65_Obligations, which has no line number. Debt and property
    /// taxes get field, current and new value, with property taxes switching all three number
    /// columns to five decimals without a dollar sign. FiscalIndicator gets the four-column set. A
    /// new line number column is built on each call, while the other columns are the reused
    /// designer instances.
    /// </summary>
    private void UpdateMichiganColumns(string tableName)
    {
      DataGridViewBNumberBoxColumn lineCol =
        (DataGridViewBNumberBoxColumn)BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.NumberBox);
      lineCol.DecimalPlaces = 0;
      lineCol.ReadOnly = true;
      lineCol.HeaderText = "Line #";
      lineCol.Name = "lineNumber";
      lineCol.Width = 50;
      lineCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      if (tableName.ToLower() == "F65_Expenditure".ToLower() ||
        tableName.ToLower() == "F65_Revenue".ToLower() ||
        tableName.ToLower() == "F65_StatementOfPosition".ToLower() ||
        tableName.ToLower() == "F65_Obligations".ToLower())
      {
        if (tableName.ToLower() != "F65_Obligations".ToLower())
        {
          gridDetails.Columns.Add(lineCol);
        }

        gridDetails.Columns.Add(columnField);
        gridDetails.Columns.Add(columnStateValue);
        gridDetails.Columns.Add(columnOriginalValue);
        gridDetails.Columns.Add(columnValue);
        return;
      }
      else if (tableName.ToLower() == "F65_Debt".ToLower())
      {
        gridDetails.Columns.Add(columnField);
        gridDetails.Columns.Add(columnOriginalValue);
        gridDetails.Columns.Add(columnValue);
      }
      else if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
      {
        columnStateValue.UseDollarSign = columnValue.UseDollarSign = columnOriginalValue.UseDollarSign = false;
        columnStateValue.DecimalPlaces = columnValue.DecimalPlaces = columnOriginalValue.DecimalPlaces = 5;
        gridDetails.Columns.Add(columnField);
        gridDetails.Columns.Add(columnOriginalValue);
        gridDetails.Columns.Add(columnValue);
      }
      else if (tableName.ToLower() == "FiscalIndicator".ToLower())
      {
        gridDetails.Columns.Add(columnField);
        gridDetails.Columns.Add(columnStateValue);
        gridDetails.Columns.Add(columnOriginalValue);
        gridDetails.Columns.Add(columnValue);
      }
    }

    #region FormBuilder Methods

    /// <summary>
    /// Highlights a form-builder value as changed when its current Value, rounded to a whole
    /// number, differs from the baseline's original Value; a null row counts as unchanged.
    /// </summary>
    private bool GridValueChanged(DataRow row, string columnName)
    {
      if (row == null)
      {
        return false;
      }

      return Math.Round(row[columnName].ToType<decimal>(), 0) !=
        Math.Round(GetOriginalRow(row)[columnName, DataRowVersion.Original].ToType<decimal>(), 0);
    }

    /// <summary>
    /// FieldValueId -1 marks a user copy created locally by CopyAndAddRow; such a row has no server
    /// baseline, so the matching dataSource 0 row serves as its original. Any other row is its own
    /// baseline.
    /// </summary>
    private DataRow GetOriginalRow(DataRow row)
    {
      if (row["FieldValueId"].ToType<int>() == -1)
      {
        row = GetStateRow(row);
      }

      return row;
    }

    /// <summary>
    /// Returns the row with DataSource==0 that matches the FieldNumber of the specified row.
    /// </summary>
    private DataRow GetStateRow(DataRow userRow)
    {
      // The row's own fundType is used when the table has that column; otherwise
      // GetFormBuilderRows falls back to the fund type selected in the combo. SingleOrDefault
      // throws if two state rows share the FieldNumber.
      int? fundType = null;
      if (userRow.Table.Columns.Contains("fundType"))
      {
        fundType = userRow["fundType"].ToType<int?>();
      }

      return
        GetFormBuilderRows(0, userRow.Table.TableName, fundType).Where(
          x => x.Field<string>("FieldNumber") == userRow["FieldNumber"].ToType<string>()).SingleOrDefault();
    }


    /// <summary>
    /// Exact names, including the spaces; these tables take the form-builder path in display,
    /// editing, painting and reporting.
    /// </summary>
    private bool IsFormBuilderTable(string tableName)
    {
      return tableName == "Revenue" || tableName == "Expenditure" || tableName == "Statement Of Position";
    }

    private DataGridViewBNumberBoxColumn GetLineNumberColumn()
    {
      // Matches the line number column built in UpdateMichiganColumns: whole numbers, read-only,
      // 50 pixels wide, fixed size.
      return GetNumberBoxColumn(0, true, "Line #", "lineNumber",
        50, DataGridViewAutoSizeColumnMode.None);
    }

    private DataGridViewBNumberBoxColumn GetNumberBoxColumn(int decimalPlaces, bool readOnly,
      string headerText, string name, int width, DataGridViewAutoSizeColumnMode autoSizeMode)
    {
      DataGridViewBNumberBoxColumn numberBoxCol =
        (DataGridViewBNumberBoxColumn)BDoubleBufferDataGridView.GetNewColumnFromType(GridColumnTypes.NumberBox);
      numberBoxCol.DecimalPlaces = decimalPlaces;
      numberBoxCol.ReadOnly = readOnly;
      numberBoxCol.HeaderText = headerText;
      numberBoxCol.Name = name;
      numberBoxCol.Width = width;
      numberBoxCol.AutoSizeMode = autoSizeMode;
      return numberBoxCol;
    }

    /// <summary>
    /// Grid row N is the Nth state row for the selected year and fund type, the same query
    /// AddFormBuilderRows counted.
    /// </summary>
    private DataRow GetFormBuilderRowBasedOnRowIndex(int rowIndex)
    {
      DataRow[] dataRows = GetFormBuilderRows(0);
      if (rowIndex >= dataRows.Length) { return null; }
      return dataRows[rowIndex];
    }

    private DataRow[] GetFormBuilderRows(int dataSource)
    {
      return GetFormBuilderRows(dataSource, TableName);
    }

    private DataRow[] GetFormBuilderRows(int dataSource, string tableName, int? fundType = null)
    {
      // Unknown fund type text maps to -1, which matches no rows, so the grid stays empty rather
      // than showing the wrong fund.
      fundType = fundType ?? GetFundTypeInt(comboFundType.Text);
      return DataSet.Tables[tableName].Select(string.Format("fiscalYear = {0} AND FundType = {1} AND DataSource = {2}",
        Year, fundType, dataSource));
    }

    /// <summary>
    /// Returns -1 for an empty list, which tells SetFundTypeCombo to leave the combo empty; 0 when
    /// nothing is selected yet; otherwise the position of the current text, or -1 if it is no
    /// longer in the list.
    /// </summary>
    private int GetFundTypeComboIndex(List<string> fundTypeList)
    {
      if (fundTypeList.Count == 0)
      {
        return -1;
      }
      else if (comboFundType.Text == string.Empty)
      {
        return 0;
      }
      else
      {
        return fundTypeList.IndexOf(comboFundType.Text);
      }
    }

    /// <summary>
    /// Inverse of GetFundTypeString for codes 0 to 5; text that is not one of the listed names
    /// returns -1.
    /// </summary>
    private int GetFundTypeInt(string fundTypeString)
    {
      switch (fundTypeString)
      {
        case "General Fund":
          return 0;
        case "Component Units":
          return 1;
        case "Enterprise Funds":
          return 2;
        case "All Other Governmental Funds":
          return 3;
        case "Total":
          return 4;
        case "All Governmental Funds":
          return 5;
        default:
          return -1;
      }
    }

    private List<string> GetFundTypeList(string tableName)
    {
      List<string> fundTypeList = new List<string>();
      // Distinct FundType codes are kept in the order they first appear in the table.
      foreach (int fundType in DataSet.Tables[tableName].AsEnumerable().Select
        (x => x.Field<int>("FundType")).Distinct().ToList())
      {
        fundTypeList.Add(GetFundTypeString(fundType));
      }

      return fundTypeList;
    }

    /// <summary>
    /// Codes outside 0 to 5 give an empty string.
    /// </summary>
    protected string GetFundTypeString(int fundTypeInt)
    {
      switch (fundTypeInt)
      {
        case 0:
          return "General Fund";
        case 1:
          return "Component Units";
        case 2:
          return "Enterprise Funds";
        case 3:
          return "All Other Governmental Funds";
        case 4:
          return "Total";
        case 5:
          return "All Governmental Funds";
        default:
          return string.Empty;
      }
    }

    private void AddFormBuilderColumns()
    {
      // This column order puts columnValue at the index that CellPainting and
      // FormBuilderCellPainting check.
      gridDetails.Columns.Add(GetLineNumberColumn());
      gridDetails.Columns.Add(columnField);
      gridDetails.Columns.Add(columnStateValue);
      gridDetails.Columns.Add(columnOriginalValue);
      gridDetails.Columns.Add(columnValue);
    }

    /// <summary>
    /// Adds one virtual row per state row for the selected year and fund type; their values come
    /// later from SetFormBuilderColumn.
    /// </summary>
    private void AddFormBuilderRows()
    {
      gridDetails.Rows.Clear();
      DataRow[] dataRows = GetFormBuilderRows(0);
      if (dataRows.Length > 0)
      {
        gridDetails.Rows.Add(dataRows.Length);
      }
    }

    /// <summary>
    /// The back colour is reset on every paint so a cell drawn earlier does not keep the highlight
    /// after its value returns to the baseline.
    /// </summary>
    private void FormBuilderCellPainting(DataGridViewCellPaintingEventArgs e)
    {
      e.CellStyle.BackColor = BControlColors.GridRowColor;
      if (gridDetails.Columns[e.ColumnIndex].Name == "columnValue" &&
        GridValueChanged(GetRowToUse(GetFormBuilderRowBasedOnRowIndex(e.RowIndex)), "Value"))
      {
        e.CellStyle.BackColor = BControlColors.LightenColor(Color.GreenYellow, 15);
      }
    }

    private void FormBuilderCellValuePushed(DataGridViewCellValueEventArgs e)
    {
      // Passing true creates a user copy on the first edit, so the state row itself is never
      // modified.
      SetColumnValue<decimal>(GetRowToUse(GetFormBuilderRowBasedOnRowIndex(e.RowIndex), true),
        "Value", e);
    }

    /// <summary>
    /// Sets each column's display position to its collection index so the columns appear in the
    /// order they were added, and turns off text wrapping in cells and headers.
    /// </summary>
    private void SetColumnDisplayProperties()
    {
      foreach (DataGridViewColumn col in gridDetails.Columns)
      {
        col.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
        col.DisplayIndex = gridDetails.Columns.IndexOf(col);
      }
      gridDetails.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
      gridDetails.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
    }

    private void SetFiscalYearProperties()
    {
      // When the selected year has no properties row the checkboxes keep whatever they showed
      // before.
      if (FiscalYearPropertiesRow != null)
      {
        ckYearVisible.Checked = FiscalYearPropertiesRow["isVisible"].ToType<bool>();
        ckUseCommentForAllTypes.Checked = FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<bool>();
        ckDontUseOPEB.Checked = FiscalYearPropertiesRow["dontUseOPEB"].ToType<bool>();
        ckDontUsePension.Checked = FiscalYearPropertiesRow["dontUsePensions"].ToType<bool>();
        ckDontUseFiscalIndicator.Checked = FiscalYearPropertiesRow["dontUseFiscalIndicator"].ToType<bool>();
      }
    }

    /// <summary>
    /// Fills one form-builder cell. The line number comes from FieldNumber and the field from the
    /// spaced FieldName. New Value shows the user copy when it exists, otherwise the state row.
    /// Current Value shows the baseline's original Value, and From State shows the state row's
    /// current Value.
    /// </summary>
    private void SetFormBuilderColumn(string gridColumnName, DataRow row, DataGridViewCellValueEventArgs e)
    {
      switch (gridColumnName)
      {
        case "lineNumber":
          e.Value = row["FieldNumber"].ToType<string>();
          break;
        case "columnField":
          e.Value = StringTools.SpaceString(row["FieldName"].ToType<string>());
          break;
        case "columnValue":
          e.Value = GetRowToUse(row)["Value"].ToType<decimal>();
          ((DataGridViewBNumberBoxColumn)gridDetails.Columns[e.ColumnIndex]).Minimum = double.MinValue;
          ((DataGridViewBNumberBoxColumn)gridDetails.Columns[e.ColumnIndex]).Maximum = double.MaxValue;
          break;
        case "columnOriginalValue":
          e.Value = GetOriginalVersion<decimal>(GetOriginalRow(GetRowToUse(row)), "Value");
          break;
        case "columnStateValue":
          e.Value = row["Value"].ToType<decimal>();
          break;
      }
    }

    private DataRow GetRowToUse(DataRow stateRow)
    {
      return GetRowToUse(stateRow, false);
    }

    /// <summary>
    /// Finds the dataSource 1 copy with the same FieldNumber and fund type. When none exists,
    /// createIfNull makes one from the state row; otherwise the state row itself is returned, so
    /// readers always get some row.
    /// </summary>
    protected DataRow GetRowToUse(DataRow stateRow, bool createIfNull)
    {
      DataRow userRow = GetFormBuilderRows(1, stateRow.Table.TableName, stateRow["FundType"].ToType<int>()).Where(
        formBuilderRow => formBuilderRow.Field<string>("FieldNumber") == stateRow["FieldNumber"].ToType<string>()
      ).SingleOrDefault();

      if (userRow == null & createIfNull)
      {
        userRow = CopyAndAddRow(stateRow);
      }
      return userRow ?? stateRow;
    }

    /// <summary>
    /// Clones every field of the state row, then marks the copy as user data with FieldValueId -1.
    /// The copy stays an Added row until publish, so it appears in GetChanges and enables the
    /// publish buttons.
    /// </summary>
    private DataRow CopyAndAddRow(DataRow stateRow)
    {
      DataRow copiedRow = DataSet.Tables[stateRow.Table.TableName].NewRow();
      copiedRow.ItemArray = stateRow.ItemArray.Clone() as object[];
      copiedRow["DataSource"] = 1;
      copiedRow["FieldValueId"] = -1;
      DataSet.Tables[stateRow.Table.TableName].Rows.Add(copiedRow);
      return copiedRow;
    }

    private void SetFundTypeCombo(string[] fundTypeArray, int selectedIndex)
    {
      comboFundType.Items.Clear();
      // An index of -1 leaves the combo cleared without changing its Enabled state.
      if (selectedIndex == -1)
      {
        return;
      }

      comboFundType.Enabled = true;
      comboFundType.Items.AddRange(fundTypeArray);
      comboFundType.SelectedIndex = selectedIndex;
    }

    private void SetGridViewColumn(DataGridViewBNumberBoxColumn column, int width, bool useComma,
      int decimalPlaces, bool useDollarSign, bool readOnly)
    {
      column.Width = width;
      column.UseComma = useComma;
      column.DecimalPlaces = decimalPlaces;
      column.UseDollarSign = useDollarSign;
      column.ReadOnly = readOnly;
    }

    private void SetTotalsTable()
    {
      SetTotalsTable(true);
    }

    /// <summary>
    /// Shows or hides the totals strip and rebuilds its controls only when it is shown.
    /// </summary>
    private void SetTotalsTable(bool showTotalsTable)
    {
      tableLayoutTotals.Visible = showTotalsTable;
      if (showTotalsTable)
      {
        UpdateTotalsTableLayout();
      }
    }

    private void UpdateFormBuilderFundTypeCombo()
    {
      List<string> fundTypeList = GetFundTypeList(TableName);
      SetFundTypeCombo(fundTypeList.ToArray(), GetFundTypeComboIndex(fundTypeList));
    }

    /// <summary>
    /// Form-builder refresh. SetGridDetails turns off add and delete first; the fund type combo is
    /// filled before the rows because GetFormBuilderRows reads its text. Columns are built before
    /// rows, and totals are laid out before they are summed.
    /// </summary>
    private void UpdateFormBuilderGrid(bool maintainScrollPos)
    {
      SetGridDetails(false);
      UpdateFormBuilderFundTypeCombo();
      SetFiscalYearProperties();
      UpdateFormBuilderGridColumns();
      AddFormBuilderRows();
      SetTotalsTable();
      CalculateAndFillDisplayTotals();
      UpdateCommentsButton(TableName);
    }

    /// <summary>
    /// Clears rows and detaches all five add and delete handlers, so callers can reattach them
    /// without duplicates.
    /// </summary>
    private void SetGridDetails(bool canAddAndDeleteRows)
    {
      gridDetails.Rows.Clear();
      gridDetails.AllowUserToAddRows = canAddAndDeleteRows;
      gridDetails.AllowUserToDeleteRows = canAddAndDeleteRows;
      gridDetails.ShowDeleteRowButton = canAddAndDeleteRows;
      gridDetails.ShowNewRowString = canAddAndDeleteRows;
      gridDetails.NewRowAdded -= gridDetails_NewRowAdded;
      gridDetails.BeganEditingNewRow -= gridDetails_BeganEditingNewRow;
      gridDetails.DeletingRowAfterConfirmation -= gridDetails_DeletingRowAfterConfirmation;
      gridDetails.NewRowCanceled -= gridDetails_NewRowCanceled;
      gridDetails.HandleEnterEditMode -= gridDetails_HandleEnterEditMode;
    }

    /// <summary>
    /// Resets the reused designer columns to the same defaults as UpdateGridColumns, since another
    /// table may have changed their formatting.
    /// </summary>
    private void UpdateFormBuilderGridColumns()
    {
      gridDetails.Columns.Clear();
      SetGridViewColumn(columnStateValue, 90, true, 0, true, true);
      SetGridViewColumn(columnOriginalValue, 90, true, 0, true, true);
      SetGridViewColumn(columnValue, 90, true, 0, true, false);
      columnField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      columnField.IgnoreForceCaps = true;
      columnField.ReadOnly = true;
      AddFormBuilderColumns();
      SetColumnDisplayProperties();
    }

    /// <summary>
    /// Asks the service to create a form-builder year by publishing a small DataSet that holds only
    /// the year, with the final true argument; on success the whole DataSet is reloaded so the new
    /// rows arrive from the server.
    /// </summary>
    private ErrorCode AddFormBuilderYear(int yearToAdd)
    {
      ErrorCode error = FinancialDataWebTools.PublishFinancialData(this.WebServiceAddress, 
        Username, Password, string.Empty, string.Empty, string.Empty, UnitID, GetAddYearDataSet(yearToAdd), true);

      if (error.Success)
      {
        LoadData();
      }
      return error;
    }

    private DataSet GetAddYearDataSet(int yearToAdd)
    {
      DataSet newDataSet = new DataSet();
      // One table with a single column added without an explicit type, holding one row with the
      // year.
      DataTable yearTable = newDataSet.Tables.Add("AddYear");
      yearTable.Columns.Add("YearToAdd");
      DataRow yearRow = yearTable.NewRow();
      yearRow["YearToAdd"] = yearToAdd;
      yearTable.Rows.Add(yearRow);
      return newDataSet;
    }
    #endregion

    #region Event Handlers

    private void btnAttachments_Click(object sender, EventArgs e)
    {
      int year = comboYear.Text.ToType<int>();
      // The dialog receives the shared DataSet, and the button update afterwards turns on
      // publishing if the DataSet now has pending changes.
      using (WebFinancialDataAttachmentsForm dlg = new WebFinancialDataAttachmentsForm(DataSet,
        UnitID.ToType<int>(), year, TableName, WebServiceAddress))
      {
        dlg.ShowDialog();
      }

      UpdateDiscardChangesButton();
    }

    /// <summary>
    /// Looks up the comment the same way UpdateCommentsButton does, shows it in a note dialog and,
    /// on OK, writes the new text either to every row of the year (shared comment) or only to rows
    /// whose fundType exactly equals the combo text.
    /// </summary>
    private void btnComments_Click(object sender, EventArgs e)
    {
      string fundType = string.Empty;
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      if (comboFundType.Enabled)
      {
        fundType = comboFundType.Text;
      }

      // Get the comments and put them in the dialog
      string commentColName = GetCommentColumnName(tableName);

      if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
      {
        tableName = "FiscalYearProperties";
      }

      string commentStr = string.Empty;
      string orderByString = string.Empty;
      if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
      {
        orderByString = "dataSource DESC";
      }

      DataRow[] rows = DataSet.Tables[tableName].Select("fiscalYear=" + year.ToString(), orderByString);

      if (rows.Length > 0)
      {
        if (FiscalYearPropertiesRow != null && FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<int>() == 1)
        {
          commentStr = rows[0][commentColName].ToType<string>();
        }
        else
        {
          foreach (DataRow row in rows)
          {
            if (row.Table.Columns.Contains("fundType") && row["fundType"].ToType<string>() == comboFundType.Text)
            {
              commentStr = row[commentColName].ToType<string>();
              break;
            }
          }
        }
      }

      using (NoteFormBasic dlg = new NoteFormBasic(commentStr))
      {
        dlg.IgnoreForceCaps = true;
        if (DialogResult.OK == dlg.ShowDialog())
        {
          foreach (DataRow row in rows)
          {
            if (FiscalYearPropertiesRow != null &&
              FiscalYearPropertiesRow["useSameCommentForAllFundTypes"].ToType<int>() == 1)
            {
              row[commentColName] = dlg.Notes;
            }
            else if (row.Table.Columns.Contains("fundType") && row["fundType"].ToType<string>() == comboFundType.Text)
            {
              row[commentColName] = dlg.Notes;
            }
          }

          UpdateCommentsButton(tableName);
        }
      }

      UpdateDiscardChangesButton();
    }

    private void btnDiscardChanges_Click(object sender, EventArgs e)
    {
      // A checkbox confirmation must be answered Yes before anything is discarded.
      DialogResult confResult = BMessageBox.ShowCheckBoxConfirmation(
        "Are you sure you wish to discard all pending changes.",
        "Discard Changes", "Yes, I wish to discard all changes I have made.");

      if (confResult != System.Windows.Forms.DialogResult.Yes)
      {
        return;
      }

      DiscardChanges();
    }

    /// <summary>
    /// Publishing has three gates: an initial confirmation, a change report that must show at least
    /// one change, and a final confirmation. The upload then runs behind a modal progress dialog.
    /// Only after success are changes accepted and the data reloaded; a failure leaves every
    /// pending edit in place so publishing can be retried.
    /// </summary>
    private void btnPublishData_Click(object sender, EventArgs e)
    {
      // Display WARNING
      DialogResult confResult = BMessageBox.ShowCheckBoxConfirmation(
        @"You are about to publish your financial data." + "\n\n" + @"Once published, any previous values will be lost.  Before continuing you will be shown a report of any changes/additions you have made to the data about to be published." + "\n\n" + @"Are you sure you wish to continue?",
        "Publish Financial Data", "Yes, I wish to proceed and view a report a report of the changes I have made.");

      if (confResult != System.Windows.Forms.DialogResult.Yes)
      {
        return;
      }

      // Display CHANGES Report
      if (!DisplayChangesReport(true))
      {
        BMessageBox.ShowInformation("Because no changes were made - no data will be published.");
        return;
      }

      // Display WARNING
      confResult = BMessageBox.ShowCheckBoxConfirmation(
        @"Your financial data is now ready to be published.  Please be sure you have reviewed the changes in the previously displayed report before continuing.  This is your final opportunity to cancel the publishing process." + "\n\n" + @"Are you sure you wish to continue?",
        "Publish Financial Data", "Yes, I wish to publish my financial data.");

      if (confResult != System.Windows.Forms.DialogResult.Yes)
      {
        return;
      }

      // Publish Data

      using (ProgressDialog dlg = new ProgressDialog("Please wait while data is published...",
        @"Publishing Financial Data To Web", new object[] { comboYear.Text.ToType<int>() }))
      {
        dlg.DisplayCancelButton = false;
        dlg.Style = ProgressBarStyle.Marquee;
        dlg.MinimumDisplayTime = 2000;
        dlg.BackgroundWorker.DoWork += PublishData_DoWork;
        dlg.ShowDialog();
        ErrorCode error = dlg.ProgressWorkerResult as ErrorCode;
        if (!error.Success)
        {
          MiscTools.DisplayError(error, false, false);
          return;
        }
      }

      BMessageBox.ShowInformation("Financial information successfully published.");

      // AcceptChanges comes before LoadData so a failed reload still leaves the published values
      // as the baseline.
      DataSet.AcceptChanges();
      LoadData();
      gridDetails.Refresh();
      HasChanges = false;
      UpdateDiscardChangesButton();
    }

    /// <summary>
    /// Writes an edited cell back to the DataSet. Form-builder tables delegate to
    /// FormBuilderCellValuePushed. Column-as-row tables write to the dataSource 1 row for the year
    /// and fund type, creating it from the dataSource 0 row if missing. Property tax and debt rows
    /// are resolved by grid index, and the Field or New Value column decides which data column is
    /// written.
    /// </summary>
    private void gridDetails_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
      if (UseFormBuilder)
      {
        FormBuilderCellValuePushed(e);
        return;
      }

      string tableName = TableName;
      string fundType = string.Empty;
      int year = comboYear.Text.ToType<int>();
      if (comboFundType.Enabled)
      {
        fundType = comboFundType.Text;
      }

      bool usingColumnNames = UseColumnNamesAsRows(tableName);
      DataRow row = null;

      if (usingColumnNames)
      {
        DataRow componentRow = null;
        DataRow surveyRow = null;
        foreach (DataRow checkRow in DataSet.Tables[tableName].Rows)
        {
          if (checkRow["fiscalYear"].ToType<int>() == year)
          {
            if (!checkRow.Table.Columns.Contains("fundType") || 
              string.IsNullOrEmpty(fundType) ||
              checkRow["fundType"].ToType<string>().ToLower() == fundType.ToLower())
            {
              // With a dataSource column, both the dataSource 0 and the dataSource 1 row are
              // collected; the loop only breaks once both have been seen, otherwise it keeps
              // scanning.
              if (checkRow.Table.Columns.Contains("dataSource"))
              {
                if (checkRow["dataSource"].ToType<int>() == 0)
                {
                  surveyRow = checkRow;
                }
                else
                {
                  componentRow = checkRow;
                }

                if (surveyRow == null || componentRow == null)
                {
                  continue;
                }
              }
              else
              {
                row = checkRow;
              }
              break;
            }
          }
        }

        if (componentRow != null)
        {
          row = componentRow;
        }
        else if (surveyRow != null)
        {
          // Creating the dataSource 1 twin on first edit means edits always land on that row and
          // the dataSource 0 row keeps its value for the From State column.
          componentRow = surveyRow.Table.NewRow();
          foreach (DataColumn dc in surveyRow.Table.Columns)
          {
            if (!dc.ReadOnly && !dc.AutoIncrement)
            {
              componentRow[dc.ColumnName] = surveyRow[dc.ColumnName];
            }
          }

          componentRow["dataSource"] = 1;
          if (surveyRow["associatedGUID"].ToType<Guid>() == Guid.Empty)
          {
            surveyRow["associatedGUID"] = Guid.NewGuid();
          }

          componentRow["associatedGUID"] = surveyRow["associatedGUID"];
          surveyRow.Table.Rows.Add(componentRow);
          // AcceptChanges makes the copied values the twin's baseline, so only the value written
          // next shows as a change rather than the whole row being reported as added.
          componentRow.AcceptChanges();
          row = componentRow;
        }

        if (row == null)
        {
          return;
        }

        if (!dictGridRowToDataColumn.ContainsKey(e.RowIndex))
        {
          return;
        }

        string columnName = dictGridRowToDataColumn[e.RowIndex];
        SetColumnValue<decimal>(row, columnName, e);
      }
      else if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
      {
        row = GetDataRowBasedOnRowIndex(e.RowIndex, year, tableName);
        if (row == null) { return; }

        if (e.ColumnIndex == columnField.Index)
        {
          // Property tax purposes longer than 150 characters are rejected with a message and
          // nothing is written.
          if (e.Value.ToType<string>().Length > 150)
          {
            BMessageBox.ShowError("Fields cannot be greater than 150 characters.");
            return;
          }

          SetColumnValue<string>(row, "Purpose", e);
        }
        else if (e.ColumnIndex == columnValue.Index)
        {
          SetColumnValue<decimal>(row, "MillageLevied", e);
        }
      }
      else if (tableName.ToLower() == "F65_Debt".ToLower())
      {
        row = GetDataRowBasedOnRowIndex(e.RowIndex, year, tableName);
        if (row == null) { return; }

        if (e.ColumnIndex == columnField.Index)
        {
          SetColumnValue<string>(row, "Description", e);
        }
        else if (e.ColumnIndex == columnValue.Index)
        {
          SetColumnValue<decimal>(row, "Value", e);
        }
      }
    }

    /// <summary>
    /// Supplies each virtual cell. For column-as-row tables, From State reads the dataSource 0
    /// row's original value, Current Value the dataSource 1 row's original value, and New Value its
    /// current value; the dataSource 0 row stands in whenever no dataSource 1 row exists. Property
    /// tax and debt rows are resolved by grid index, and form-builder tables use
    /// SetFormBuilderColumn. The finally block then sets per-row read-only state.
    /// </summary>
    private void gridDetails_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      if (this.DataSet == null || e.RowIndex < 0 || e.RowIndex >= gridDetails.Rows.Count)
      {
        return;
      }

      string fundType = string.Empty;
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      if (comboFundType.Enabled)
      {
        fundType = comboFundType.Text;
      }

      bool usingColumnNames = UseColumnNamesAsRows(tableName);
      DataRow row = null;
      try
      {
        if (usingColumnNames)
        {
          DataRow componentRow = null;
          DataRow surveyRow = null;
          foreach (DataRow checkRow in DataSet.Tables[tableName].Rows)
          {
            if (checkRow["fiscalYear"].ToType<int>() == year)
            {
              if (!checkRow.Table.Columns.Contains("fundType") ||
                string.IsNullOrEmpty(fundType) ||
                checkRow["fundType"].ToType<string>().ToLower() == fundType.ToLower())
              {
                if (checkRow.Table.Columns.Contains("dataSource"))
                {
                  if (checkRow["dataSource"].ToType<int>() == 0)
                  {
                    surveyRow = checkRow;
                  }
                  else
                  {
                    componentRow = checkRow;
                  }

                  if (surveyRow == null || componentRow == null)
                  {
                    continue;
                  }
                }
                else
                {
                  row = checkRow;
                }
                break;
              }
            }
          }

          // The From State column always reads the dataSource 0 row; every other column prefers
          // the dataSource 1 row.
          if (surveyRow != null &&
            (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnStateValue".ToLower() ||
            componentRow == null))
          {
            row = surveyRow;
          }
          else if (componentRow != null)
          {
            row = componentRow;
          }

          if (row == null)
          {
            return;
          }

          if (!dictGridRowToDataColumn.ContainsKey(e.RowIndex))
          {
            return;
          }

          string columnName = dictGridRowToDataColumn[e.RowIndex];

          if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "lineNumber".ToLower())
          {
            if (dictColumnNameToLineNumber.ContainsKey(columnName))
            {
              e.Value = dictColumnNameToLineNumber[columnName];
            }
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnOriginalValue".ToLower())
          {
            if (row.Table.Columns.Contains(columnName))
            {
              e.Value = GetOriginalVersion<decimal>(row, columnName);
              // Column formats are reapplied for the field in this row, because each grid row can
              // hold a different kind of figure.
              UpdateValueColumnSettings(tableName, columnName);
            }
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnStateValue".ToLower())
          {
            if (row.Table.Columns.Contains(columnName))
            {
              e.Value = GetOriginalVersion<decimal>(row, columnName);
              UpdateValueColumnSettings(tableName, columnName);
            }
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnValue".ToLower())
          {
            if (row.Table.Columns.Contains(columnName))
            {
              e.Value = row[columnName].ToType<decimal>();
              UpdateValueColumnSettings(tableName, columnName);
            }
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnField".ToLower())
          {
            e.Value = StringTools.SpaceString(columnName);
          }
        }
        else if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
        {
          row = GetDataRowBasedOnRowIndex(e.RowIndex, year, tableName);
          if (row == null) { return; }

          if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnField".ToLower())
          {
            e.Value = row["Purpose"];
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnValue".ToLower())
          {
            ((DataGridViewBNumberBoxColumn)gridDetails.Columns[e.ColumnIndex]).Minimum = double.MinValue;
            ((DataGridViewBNumberBoxColumn)gridDetails.Columns[e.ColumnIndex]).Maximum = double.MaxValue;
            e.Value = row["MillageLevied"].ToType<decimal>();
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnOriginalValue".ToLower())
          {
            e.Value = GetOriginalVersion<decimal>(row, "MillageLevied");
          }
        }
        else if (tableName.ToLower() == "F65_Debt".ToLower())
        {
          row = GetDataRowBasedOnRowIndex(e.RowIndex, year, tableName);
          if (row == null) { return; }

          if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnField".ToLower())
          {
            e.Value = row["Description"];
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnValue".ToLower())
          {
            e.Value = row["Value"].ToType<decimal>();
          }
          else if (gridDetails.Columns[e.ColumnIndex].Name.ToLower() == "columnOriginalValue".ToLower())
          {
            e.Value = GetOriginalVersion<decimal>(row, "Value");
          }
        }
        else if (UseFormBuilder)
        {
          row = GetFormBuilderRowBasedOnRowIndex(e.RowIndex);
          if (row != null)
          {
            SetFormBuilderColumn(gridDetails.Columns[e.ColumnIndex].Name, row, e);
          }
        }
      }
      finally
      {
        // Per-cell read-only state follows CanDeleteRow and CanEditFieldColumn for the resolved
        // row; it is only written when it differs, so repeated value requests do not keep changing
        // cell state.
        if (row != null)
        {
          if (gridDetails.Columns.Contains(gridDetails.DeleteButtonColumnName) &&
            (CanAddAndDeleteRows(tableName)))
          {
            bool makeReadOnly = !CanDeleteRow(tableName, row);
            if (gridDetails.Rows[e.RowIndex].Cells[gridDetails.DeleteButtonColumnName].ReadOnly !=
              makeReadOnly)
            {
              gridDetails.Rows[e.RowIndex].Cells[gridDetails.DeleteButtonColumnName].ReadOnly = makeReadOnly;
            }
          }

          if (e.ColumnIndex == columnField.Index && 
            gridDetails.Columns.Contains(columnField))
          {
            bool makeReadOnly = !CanEditFieldColumn(tableName, row);
            if (gridDetails.Rows[e.RowIndex].Cells[columnField.Index].ReadOnly != makeReadOnly)
            {
              gridDetails.Rows[e.RowIndex].Cells[columnField.Index].ReadOnly =
                makeReadOnly;
            }
          }
        }
      }
    }

    /// <summary>
    /// Highlights New Value cells whose value, rounded to a whole number, differs from the row's
    /// original version. Only the value column is considered. Tables that are not column-as-row
    /// leave row null and get no highlight, as do rows without an Original version, such as newly
    /// added ones.
    /// </summary>
    private void gridDetails_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
      if (this.DataSet == null || e.RowIndex < 0 || e.RowIndex >= gridDetails.Rows.Count)
      {
        return;
      }

      //only paint if value column
      if (e.ColumnIndex != columnValue.Index)
      {
        return;
      }

      if (UseFormBuilder)
      {
        FormBuilderCellPainting(e);
        return;
      }

      string fundType = string.Empty;
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      if (comboFundType.Enabled)
      {
        fundType = comboFundType.Text;
      }

      bool usingColumnNames = UseColumnNamesAsRows(tableName);

      DataRow row = null;
      DataRow componentRow = null;
      DataRow surveyRow = null;

      if (usingColumnNames)
      {
        // The default back colour is set first so a cell whose value returned to the baseline
        // loses its highlight.
        e.CellStyle.BackColor = BControlColors.GridRowColor;
        foreach (DataRow checkRow in DataSet.Tables[tableName].Rows)
        {
          if (checkRow["fiscalYear"].ToType<int>() == year)
          {
            if (!checkRow.Table.Columns.Contains("fundType") || 
              string.IsNullOrEmpty(fundType) ||
              checkRow["fundType"].ToType<string>().ToLower() == fundType.ToLower())
            {
              if (checkRow.Table.Columns.Contains("dataSource"))
              {
                if (checkRow["dataSource"].ToType<int>() == 0)
                {
                  surveyRow = checkRow;
                }
                else
                {
                  componentRow = checkRow;
                }

                if (surveyRow == null || componentRow == null)
                {
                  continue;
                }
              }
              else
              {
                row = checkRow;
              }
              break;
            }
          }
        }
      }
  
      if (componentRow != null)
      {
        row = componentRow;
      }
      else if (surveyRow != null)
      {
        row = surveyRow;
      }
      // Now determine if the field has changed in the row...
      if (row == null)
      {
        return;
      }

      if (!row.HasVersion(DataRowVersion.Original))
      {
        return;
      }

      if (!dictGridRowToDataColumn.ContainsKey(e.RowIndex))
      {
        return;
      }

      string columnName = dictGridRowToDataColumn[e.RowIndex];

      // Both sides are rounded to whole numbers, so changes below 0.5 in either direction do not
      // highlight.
      decimal currentValue = Math.Round(row[columnName].ToType<decimal>(), 0);
      decimal originalColumnValue = Math.Round(row[columnName, DataRowVersion.Original].ToType<decimal>(), 0);

      if (currentValue != originalColumnValue)
      {
        e.CellStyle.BackColor = BControlColors.LightenColor(Color.GreenYellow, 15);
      }
    }

    /// <summary>
    /// When the user starts editing the new-row placeholder of the debt or property tax grid, this
    /// creates the data row(s) first so the virtual grid has a row to bind to. It then adds a grid
    /// row, moves to the second-to-last row (the new real row, since the placeholder stays last),
    /// starts editing, and replays the typed key.
    /// </summary>
    private void gridDetails_HandleEnterEditMode(BDataGridViewEdit grid,
      int columnIndex, bool keyPressed, char keyChar, ref bool handled)
    {
      if (grid.CurrentCell != null &&
        grid.CurrentCell.RowIndex == grid.NewRowIndex)
      {
        // Adding a new row
        int year = comboYear.Text.ToType<int>();
        string tableName = dictCategoryToTableName[comboCategory.Text];
        if (tableName == "F65_Debt" ||
          tableName == "F65_PropertyTaxes")
        {
          AddNewRowToTableWithoutFundTypeColumn(year, tableName, DataSet.Tables[tableName]);

          grid.Rows.Add();
          grid.CurrentCell = grid.Rows[grid.Rows.Count - 2].Cells[0];
          grid.BeginEdit(false);
          if (keyPressed)
          {
            grid.EditingControl.Text = keyChar.ToString();
            (grid.EditingControl as BTextBox).SelectionStart = grid.EditingControl.Text.Length;
          }

          // Setting handled tells the grid that editing has already started, so it does not run
          // its own enter-edit logic.
          handled = true;
          UpdateDiscardChangesButton();
        }
      }
    }

    /// <summary>
    /// Deletes the last row matching the grid's filter, which is where the row just added for the
    /// cancelled edit sorts.
    /// </summary>
    private void gridDetails_NewRowCanceled(object sender, EventArgs e)
    {
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      string filter = "fiscalYear=" + year.ToString();
      if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
      {
        filter += " AND dataSource = 1";
      }

      DataRow[] dataRows = DataSet.Tables[tableName].Select(filter);
      if (dataRows.Length > 0)
      {
        dataRows[dataRows.Length - 1].Delete();
      }
    }

    /// <summary>
    /// Deletes the data row at the same index as the grid row, using the filter the grid was built
    /// from, and ignores an index past the end.
    /// </summary>
    private void gridDetails_DeletingRowAfterConfirmation(int dataRowIndex, int gridRowIndex)
    {
      // Has a delete row button been clicked
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      string filter = "fiscalYear=" + year.ToString();
      if (DataSet.Tables[tableName].Columns.Contains("dataSource"))
      {
        filter += " AND dataSource = 1";
      }

      DataRow[] dataRows = DataSet.Tables[tableName].Select(filter);
      if (dataRows.Length > 0 && gridRowIndex < dataRows.Length)
      {
        dataRows[gridRowIndex].Delete();
      }

      UpdateDiscardChangesButton();
    }

    /// <summary>
    /// Debt rows start editing in the first cell; other tables start in the grid's first editable
    /// cell.
    /// </summary>
    private void gridDetails_BeganEditingNewRow(object sender, EventArgs e)
    {
      string tableName = dictCategoryToTableName[comboCategory.Text];
      gridDetails.EndEdit();
      if (tableName == "F65_Debt")
      {
        gridDetails.CurrentCell = gridDetails.Rows[gridDetails.CurrentCell.RowIndex].Cells[0];
      }
      else
      {
        gridDetails.CurrentCell =
          gridDetails.Rows[gridDetails.CurrentCell.RowIndex].Cells[gridDetails.FirstEditableCell];
      }
      gridDetails.BeginEdit(false);
    }

    /// <summary>
    /// Adds the data row(s) behind a grid row added by the grid itself, keeping grid and table
    /// counts in step.
    /// </summary>
    private void gridDetails_NewRowAdded(BDataGridViewEdit grid, int gridRowIndex)
    {
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      AddNewRowToTableWithoutFundTypeColumn(year, tableName, DataSet.Tables[tableName]);
    }

    private void llViewChanges_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      DisplayChangesReport(true);
    }

    /// <summary>
    /// Requires a resolved unit ID, prefixes a scheme when the address lacks one, trims trailing
    /// slashes so the joined path has a single separator, appends the summary path with the unit
    /// ID, and opens it through Process.Start.
    /// </summary>
    private void llViewWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      string address = "https://www.municipal-data.example";
      if (UnitID < 0)
      {
        BMessageBox.ShowError("Unable to determine the web unit ID for the unit name '" + 
          ApplicationGlobal.ApplicationDatabaseSettings.UnitName + "'.");
        return;
      }

      if (!address.Trim().ToLower().StartsWith("http://") && !address.Trim().ToLower().StartsWith("https://"))
      {
        address = @"HTTP://" + address;
      }

      address = address.TrimEnd('/');
      address = address + @"/DirectUrl/FinancialSummary/" + UnitID.ToString();
      System.Diagnostics.Process.Start(address);
    }

    /// <summary>
    /// Adds a year: the entered year must lie in 1950–2050 inclusive and not already exist.
    /// Form-builder tables first get the year created on the server. The year is inserted into the
    /// combo in sorted position, then every table with a fiscalYear column, except attachments and
    /// form-builder tables, gets rows for it, and debt defaults are added before redisplay.
    /// </summary>
    private void llAddYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      int year;
      using (GetValue getYearDlg = new GetValue("Please enter the year you wish to enter data for.",
        typeof(int)))
      {
        DialogResult result = getYearDlg.ShowDialog();
        if (result != DialogResult.OK)
        {
          return;
        }

        year = getYearDlg.Value.ToType<int>();
      }

      if (year < 1950 || year > 2050)
      {
        BMessageBox.ShowError("An invalid year was entered.");
        return;
      }

      foreach (int y in comboYear.Items)
      {
        if (year == y)
        {
          BMessageBox.ShowError("Information already exists for the year '" + year.ToString() + "'.");
          return;
        }
      }

      // The service is asked to create the year only when the Revenue table has no rows for it
      // yet.
      if (UseFormBuilder &&
        !(DataSet.Tables["Revenue"].AsEnumerable().Any(x => x.Field<int>("fiscalYear") == year)))
      {
        ErrorCode error = AddFormBuilderYear(year);
        if (!error.Success)
        {
          MiscTools.DisplayError(error, false, false);
          return;
        }
      }

      if (UseFormBuilder)
      {
        UpdateFormBuilderFundTypeCombo();
      }

      // Add the year to the comboYear and update dropdowns
      if (comboYear.Items.Count <= 0 ||
        year > comboYear.Items[comboYear.Items.Count - 1].ToType<int>())
      {
        comboYear.Items.Add(year);
        comboYear.SelectedIndex = comboYear.Items.Count - 1;
      }
      else if (year < comboYear.Items[0].ToType<int>())
      {
        comboYear.Items.Insert(0, year);
        comboYear.SelectedIndex = 0;
      }
      else
      {
        // Items stay ascending. Example: items 10, 20 and 30 with 25 entered: 25 is neither above
        // 30 nor below 10, so the loop stops at index 2 (30) and inserts there.
        for (int i = 0; i < comboYear.Items.Count; i++)
        {
          if (year < comboYear.Items[i].ToType<int>())
          {
            comboYear.Items.Insert(i, year);
            comboYear.SelectedIndex = i;
            break;
          }
        }
      }

      // nothingInSet ends true as soon as any table has rows; only when every table is empty is
      // the unit's schema fetched from the service to learn which tables and fund types exist.
      bool nothingInSet = false;
      foreach (DataTable dt in DataSet.Tables)
      {
        if (dt.Rows.Count > 0)
        {
          nothingInSet = true;
          break;
        }
      }

      DataSet newSchema = DataSet;
      if (!nothingInSet)
      {
        ErrorCode retrieveFinancialSchema = FinancialDataWebTools.GetUnitFinancialDataSchema(WebServiceAddress,
          out newSchema, UnitID);
        if (!retrieveFinancialSchema.Success)
        {
          MiscTools.DisplayError(retrieveFinancialSchema, false, false);
          return;
        }
      }

      // Get the schema and add the rows - update the grid as well.
      foreach (DataTable dt in newSchema.Tables)
      {
        if (!dt.Columns.Contains("fiscalYear") || dt.TableName == "FiscalYearAttachments" ||
          dt.TableName == "Revenue" || dt.TableName == "Expenditure" ||
          dt.TableName == "Statement Of Position")
        {
          continue;
        }

        string tableName = dt.TableName;
        if (!DataSet.Tables.Contains(tableName))
        {
          continue;
        }

        DataTable dtPopulate = DataSet.Tables[tableName];
        // If there's no data being loaded and the table has a fundType column - populate all the fundTypes
        if (dt.Columns.Contains("fundType"))
        {
          // Each distinct fund type found in the schema table gets a row for the new year; when
          // the schema table has no rows, the five default fund types are used instead.
          List<string> fundTypeNames = dt.Rows.Cast<DataRow>().Select(x => x["fundType"].ToType<string>()).
            Distinct().ToList();
          if (fundTypeNames.Count == 0)
          {
            fundTypeNames = new List<string> { "General Fund", "Component Units", 
                "Enterprise Funds", "All Other Governmental Funds", "Total" };
          }

          foreach (string fundTypeName in fundTypeNames)
          {
            DataRow row = dtPopulate.NewRow();
            row["fiscalYear"] = year;
            row["fundType"] = fundTypeName;
            if (dtPopulate.Columns.Contains("dataSource"))
            {
              row["dataSource"] = 0;
            }

            AddDefaultValuesForNewRow(row, tableName);
            dtPopulate.Rows.Add(row);
            // Same twin scheme as AddNewRowToTableWithoutFundTypeColumn: a dataSource 1 copy
            // linked to the dataSource 0 row by a shared GUID.
            if (dtPopulate.Columns.Contains("dataSource") && dtPopulate.Columns.Contains("associatedGUID"))
            {
              DataRow secondRow = dtPopulate.NewRow();
              secondRow["fiscalYear"] = year;
              secondRow["fundType"] = fundTypeName;
              secondRow["dataSource"] = 1;
              AddDefaultValuesForNewRow(secondRow, tableName);
              dtPopulate.Rows.Add(secondRow);
              row["associatedGUID"] = Guid.NewGuid();
              secondRow["associatedGUID"] = row["associatedGUID"];
            }
          }
        }
        else
        {
          AddNewRowToTableWithoutFundTypeColumn(year, tableName, dtPopulate);
        }
      }

      AddDefaultF65DebtRows(year);
      UpdateGridDisplay(false);
      UpdateDiscardChangesButton();
    }

    private void llCreateNewForm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      WebFinancialCopyFormOptions copyOptions = new WebFinancialCopyFormOptions();
      if (copyOptions.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      string unitName = null;
      if (ApplicationGlobal.ApplicationDatabaseSettings != null)
      {
        unitName = ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
      }

      DataSet newFormData;
      ErrorCode error = FinancialDataWebTools.CreateNewF65FormYearAndState(WebServiceAddress, Username, Password,
        unitName, copyOptions.SourceState, copyOptions.SourceYear, copyOptions.DestinationState,
        copyOptions.DestinationYear, out newFormData);
      if (!error.Success)
      {
        BMessageBox.ShowError(error.Message);
        return;
      }
    }

    /// <summary>
    /// Runs when a bound control commits a new value; unchanged values are ignored. A combo change
    /// redraws the grid, keeping the scroll position only for fund type changes. Checkbox and date
    /// changes are written into the year's FiscalYearProperties row. The shared-comment box may
    /// prompt before copying the current fund type's comment to every row of the year.
    /// </summary>
    private void WebFinancialDataForm_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
    {
      if (DataTools.AreEqual(previousValue, ControlManager.GetValue(control)))
      {
        return;
      }

      if (control == comboYear || control == comboCategory || control == comboFundType)
      {
        bool maintainScrollPos = (control == comboFundType);
        UpdateGridDisplay(maintainScrollPos);
        gridDetails.Refresh();
        return;
      }

      string fundType = string.Empty;
      int year = comboYear.Text.ToType<int>();
      string tableName = dictCategoryToTableName[comboCategory.Text];
      if (comboFundType.Enabled)
      {
        fundType = comboFundType.Text;
      }

      DataRow row = null;
      foreach (DataRow checkRow in DataSet.Tables[tableName].Rows)
      {
        if (checkRow.RowState != DataRowState.Deleted && checkRow["fiscalYear"].ToType<int>() == year)
        {
          if (!checkRow.Table.Columns.Contains("fundType") || 
            string.IsNullOrEmpty(fundType) ||
            checkRow["fundType"].ToType<string>().ToLower() == fundType.ToLower())
          {
            row = checkRow;
            break;
          }
        }
      }

      if (control == ckValuesAreBudget)
      {
        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["isBudget"] = ckValuesAreBudget.Checked;
        }
      }

      if (control == ckDontUseOPEB)
      {
        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["dontUseOPEB"] = ckDontUseOPEB.Checked;
        }
      }

      if (control == ckDontUsePension)
      {
        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["dontUsePensions"] = ckDontUsePension.Checked;
        }
      }

      if (control == ckDontUseFiscalIndicator)
      {
        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["dontUseFiscalIndicator"] = ckDontUseFiscalIndicator.Checked;
        }
      }

      // The commit can come from either the composite date control or its inner textbox. An empty
      // date or DateTime.MinValue is stored as DBNull.
      if (control == tbAsOfDate || control == tbAsOfDate.DateTextbox)
      {
        if (FiscalYearPropertiesRow != null)
        {
          if (tbAsOfDate.DateTime != null && tbAsOfDate.DateTime != DateTime.MinValue)
          {
            FiscalYearPropertiesRow["dateLastUpdated"] = tbAsOfDate.DateTime.Value;
          }
          else
          {
            FiscalYearPropertiesRow["dateLastUpdated"] = DBNull.Value;
          }
        }
      }

      if (control == ckYearVisible)
      {
        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["isVisible"] = ckYearVisible.Checked;
        }
      }

      if (control == ckUseCommentForAllTypes)
      {
        // Warn to user if comments exist in other places that the current one would be overwritten
        string commentColName = GetCommentColumnName(tableName);
        if (tableName.ToLower() == "F65_PropertyTaxes".ToLower())
        {
          tableName = "FiscalYearProperties";
        }

        string commentStr = string.Empty;
        DataRow[] rows = DataSet.Tables[tableName].Select("fiscalYear=" + year.ToString());
        // Turning sharing on asks first when another fund type already has a non-empty comment;
        // declining unchecks the box and cancels the commit so nothing is written.
        if (ckUseCommentForAllTypes.Checked)
        {
          bool overWriteWarning = false;
          foreach (DataRow checkRow in rows)
          {
            if (checkRow.RowState != DataRowState.Deleted && checkRow.Table.Columns.Contains("fundType") &&
              checkRow["fundType"].ToType<string>() != comboFundType.Text &&
              !string.IsNullOrEmpty(checkRow[commentColName].ToType<string>()))
            {
              overWriteWarning = true;
              break;
            }
          }

          if (overWriteWarning)
          {
            DialogResult confResult = BMessageBox.ShowYesNoQuestion(
              @"You currently have comments entered for other fund types." + "\n\n" + 
              @"Are you sure you wish to replace those comments with the current fund type's comment?");

            if (confResult != DialogResult.Yes)
            {
              ckUseCommentForAllTypes.Checked = false;
              e.Cancel = true;
              return;
            }
          }
        }

        if (FiscalYearPropertiesRow != null)
        {
          FiscalYearPropertiesRow["useSameCommentForAllFundTypes"] = ckUseCommentForAllTypes.Checked;
        }

        // When sharing is on, the current fund type's comment is copied to every row of the year,
        // so all fund types then hold the same text.
        if (ckUseCommentForAllTypes.Checked && rows.Length > 0)
        {
          foreach (DataRow checkRow in rows)
          {
            if (checkRow.RowState != DataRowState.Deleted && checkRow.Table.Columns.Contains("fundType") && 
              checkRow["fundType"].ToType<string>() == comboFundType.Text)
            {
              commentStr = checkRow[commentColName].ToType<string>();
              break;
            }
          }

          foreach (DataRow checkRow in rows)
          {
            checkRow[commentColName] = commentStr;
          }
        }
      }

      UpdateDiscardChangesButton();
    }

    /// <summary>
    /// Runs on the progress dialog's worker thread. Total rows are recomputed first so the
    /// published totals match their parts, then the whole DataSet is sent with the unit ID, or null
    /// when unresolved. The outcome is returned as an ErrorCode in e.Result for
    /// btnPublishData_Click.
    /// </summary>
    private void PublishData_DoWork(object sender, DoWorkEventArgs e)
    {
      ErrorCode error = new ErrorCode();
      object[] p = (object[])e.Argument;
      int year = p[0].ToType<int>();
      try
      {
        UpdateTotalRows();

        DataSet dataSet = this.DataSet;
        long? unitID = null;
        string unitName = string.Empty;
        string state = string.Empty;
        string county = string.Empty;
        if (ApplicationGlobal.ApplicationDatabaseSettings != null)
        {
          unitName = ApplicationGlobal.ApplicationDatabaseSettings.UnitName;
        }

        if (ApplicationGlobal.License != null)
        {
          county = ApplicationGlobal.License.County;
          state = ApplicationGlobal.License.State;
        }

        if (UnitID >= 0)
        {
          unitID = UnitID;
        }

        error = FinancialDataWebTools.PublishFinancialData(WebServiceAddress, Username, Password, state,
          county, unitName, unitID, dataSet);
        if (!error.Success)
        {
          e.Result = error;
          return;
        }

      }
      catch (Exception exc)
      {
        error = new ErrorCode("Error publishing financial data.", exc);
      }

      e.Result = error;
    }

    protected override void Dispose(bool disposing)
    {
      // Frees the designer component container before the base class disposes the controls.
      if (disposing && (components != null)) { components.Dispose(); }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds the layout from top to bottom: year options, category and fund type selectors, the
    /// grid with its totals strip, and the bottom bar with the view, discard and publish controls.
    /// The grid's initial four columns and the totals strip's eleven column styles and label are
    /// replaced at run time by UpdateGridColumns and UpdateTotalsTableLayout. The shared-comment
    /// checkbox starts hidden; the rest of the code only toggles its Enabled state.
    /// </summary>
    private void InitializeComponent()
    {
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
      this.bPanel1 = new BPanel();
      this.llViewChanges = new BLinkLabel();
      this.btnDiscardChanges = new BButton();
      this.btnPublishData = new BButton();
      this.bevelLine1 = new BevelLine();
      this.bPanel2 = new BPanel();
      this.groupPanel1 = new GroupPanel();
      this.llCreateNewForm = new BLinkLabel();
      this.ckDontUseFiscalIndicator = new BCheckBox();
      this.ckDontUsePension = new BCheckBox();
      this.ckDontUseOPEB = new BCheckBox();
      this.llViewWebsite = new BLinkLabel();
      this.comboYear = new BComboBox();
      this.lbYear = new BLabel();
      this.tbAsOfDate = new BDateTextBoxWithLookup();
      this.lbAsOfDate = new BLabel();
      this.ckYearVisible = new BCheckBox();
      this.ckValuesAreBudget = new BCheckBox();
      this.llAddYear = new BLinkLabel();
      this.bPanel3 = new BPanel();
      this.groupPanel3 = new GroupPanel();
      this.btnComments = new BButton();
      this.ckUseCommentForAllTypes = new BCheckBox();
      this.comboFundType = new BComboBox();
      this.lbFundType = new BLabel();
      this.comboCategory = new BComboBox();
      this.lbCategory = new BLabel();
      this.btnAttachments = new BButton();
      this.bPanel4 = new BPanel();
      this.groupPanel4 = new GroupPanel();
      this.gridDetails = new BDataGridViewEdit();
      this.columnField = new DataGridViewBTextBoxColumn();
      this.columnStateValue = new DataGridViewBNumberBoxColumn();
      this.columnOriginalValue = new DataGridViewBNumberBoxColumn();
      this.columnValue = new DataGridViewBNumberBoxColumn();
      this.tableLayoutTotals = new BTableLayoutPanel();
      this.labelRevenue = new BLabel();
      this.bPanel1.SuspendLayout();
      this.bPanel2.SuspendLayout();
      this.groupPanel1.SuspendLayout();
      this.bPanel3.SuspendLayout();
      this.groupPanel3.SuspendLayout();
      this.bPanel4.SuspendLayout();
      this.groupPanel4.SuspendLayout();
      ((ISupportInitialize)(this.gridDetails)).BeginInit();
      this.tableLayoutTotals.SuspendLayout();
      this.SuspendLayout();
      // 
      // bPanel1
      // 
      this.bPanel1.BackColor = Color.FromArgb(232, 232, 232);
      this.bPanel1.Controls.Add(this.llViewChanges);
      this.bPanel1.Controls.Add(this.btnDiscardChanges);
      this.bPanel1.Controls.Add(this.btnPublishData);
      this.bPanel1.Controls.Add(this.bevelLine1);
      this.bPanel1.Dock = DockStyle.Bottom;
      this.bPanel1.Location = new Point(0, 457);
      this.bPanel1.Name = "bPanel1";
      this.bPanel1.Size = new Size(689, 44);
      this.bPanel1.TabIndex = 3;
      // 
      // llViewChanges
      // 
      this.llViewChanges.ActiveLinkColor = Color.DodgerBlue;
      this.llViewChanges.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.llViewChanges.AutoSize = true;
      this.llViewChanges.BackColor = Color.FromArgb(232, 232, 232);
      this.llViewChanges.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.llViewChanges.LinkBehavior = LinkBehavior.HoverUnderline;
      this.llViewChanges.LinkColor = Color.Green;
      this.llViewChanges.Location = new Point(334, 17);
      this.llViewChanges.Name = "llViewChanges";
      this.llViewChanges.Size = new Size(86, 13);
      this.llViewChanges.TabIndex = 1;
      this.llViewChanges.TabStop = true;
      this.llViewChanges.Text = "View Changes...";
      // 
      // btnDiscardChanges
      // 
      this.btnDiscardChanges.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnDiscardChanges.BackColor = Color.WhiteSmoke;
      this.btnDiscardChanges.BackColorOverride = Color.WhiteSmoke;
      this.btnDiscardChanges.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.btnDiscardChanges.ForeColor = Color.Black;
      this.btnDiscardChanges.ForeColorOverride = SystemColors.ControlText;
      this.btnDiscardChanges.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnDiscardChanges.Location = new Point(426, 12);
      this.btnDiscardChanges.Name = "btnDiscardChanges";
      this.btnDiscardChanges.ReadOnly = false;
      this.btnDiscardChanges.Size = new Size(124, 23);
      this.btnDiscardChanges.TabIndex = 2;
      this.btnDiscardChanges.Text = "Discard Changes...";
      this.btnDiscardChanges.UseVisualStyleBackColor = false;
      // 
      // btnPublishData
      // 
      this.btnPublishData.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      this.btnPublishData.BackColor = Color.WhiteSmoke;
      this.btnPublishData.BackColorOverride = Color.WhiteSmoke;
      this.btnPublishData.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.btnPublishData.ForeColor = Color.Black;
      this.btnPublishData.ForeColorOverride = SystemColors.ControlText;
      this.btnPublishData.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnPublishData.Location = new Point(556, 12);
      this.btnPublishData.Name = "btnPublishData";
      this.btnPublishData.ReadOnly = false;
      this.btnPublishData.Size = new Size(124, 23);
      this.btnPublishData.TabIndex = 3;
      this.btnPublishData.Text = "Publish Data...";
      this.btnPublishData.UseVisualStyleBackColor = false;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new Point(12, 4);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new Size(671, 2);
      this.bevelLine1.TabIndex = 0;
      this.bevelLine1.TabStop = false;
      // 
      // bPanel2
      // 
      this.bPanel2.BackColor = Color.FromArgb(232, 232, 232);
      this.bPanel2.Controls.Add(this.groupPanel1);
      this.bPanel2.Dock = DockStyle.Top;
      this.bPanel2.Location = new Point(0, 0);
      this.bPanel2.Name = "bPanel2";
      this.bPanel2.Padding = new Padding(6);
      this.bPanel2.Size = new Size(689, 100);
      this.bPanel2.TabIndex = 4;
      // 
      // groupPanel1
      // 
      this.groupPanel1.Controls.Add(this.llCreateNewForm);
      this.groupPanel1.Controls.Add(this.ckDontUseFiscalIndicator);
      this.groupPanel1.Controls.Add(this.ckDontUsePension);
      this.groupPanel1.Controls.Add(this.ckDontUseOPEB);
      this.groupPanel1.Controls.Add(this.llViewWebsite);
      this.groupPanel1.Controls.Add(this.comboYear);
      this.groupPanel1.Controls.Add(this.lbYear);
      this.groupPanel1.Controls.Add(this.tbAsOfDate);
      this.groupPanel1.Controls.Add(this.ckYearVisible);
      this.groupPanel1.Controls.Add(this.ckValuesAreBudget);
      this.groupPanel1.Controls.Add(this.llAddYear);
      this.groupPanel1.Controls.Add(this.lbAsOfDate);
      this.groupPanel1.Dock = DockStyle.Fill;
      this.groupPanel1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel1.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel1.HeaderText = "Choose Year to Review/Edit";
      this.groupPanel1.Location = new Point(6, 6);
      this.groupPanel1.Name = "groupPanel1";
      this.groupPanel1.Size = new Size(677, 88);
      this.groupPanel1.TabIndex = 7;
      // 
      // llCreateNewForm
      // 
      this.llCreateNewForm.ActiveLinkColor = Color.DodgerBlue;
      this.llCreateNewForm.AutoSize = true;
      this.llCreateNewForm.BackColor = Color.LightGray;
      this.llCreateNewForm.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.llCreateNewForm.LinkBehavior = LinkBehavior.HoverUnderline;
      this.llCreateNewForm.LinkColor = Color.Green;
      this.llCreateNewForm.Location = new Point(550, 24);
      this.llCreateNewForm.Name = "llCreateNewForm";
      this.llCreateNewForm.Size = new Size(175, 13);
      this.llCreateNewForm.TabIndex = 11;
      this.llCreateNewForm.TabStop = true;
      this.llCreateNewForm.Text = "Create New Form for Year/State...";
      this.llCreateNewForm.Visible = false;
      // 
      // ckDontUseFiscalIndicator
      // 
      this.ckDontUseFiscalIndicator.AutoSize = true;
      this.ckDontUseFiscalIndicator.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckDontUseFiscalIndicator.Location = new Point(191, 65);
      this.ckDontUseFiscalIndicator.Name = "ckDontUseFiscalIndicator";
      this.ckDontUseFiscalIndicator.ReadOnly = false;
      this.ckDontUseFiscalIndicator.Size = new Size(169, 17);
      this.ckDontUseFiscalIndicator.TabIndex = 10;
      this.ckDontUseFiscalIndicator.Text = "Fiscal Indicator Not Applicable";
      this.ckDontUseFiscalIndicator.UseVisualStyleBackColor = true;
      // 
      // ckDontUsePension
      // 
      this.ckDontUsePension.AutoSize = true;
      this.ckDontUsePension.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckDontUsePension.Location = new Point(381, 66);
      this.ckDontUsePension.Name = "ckDontUsePension";
      this.ckDontUsePension.ReadOnly = false;
      this.ckDontUsePension.Size = new Size(168, 17);
      this.ckDontUsePension.TabIndex = 9;
      this.ckDontUsePension.Text = "Pension Values Not Applicable";
      this.ckDontUsePension.UseVisualStyleBackColor = true;
      // 
      // ckDontUseOPEB
      // 
      this.ckDontUseOPEB.AutoSize = true;
      this.ckDontUseOPEB.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckDontUseOPEB.Location = new Point(381, 48);
      this.ckDontUseOPEB.Name = "ckDontUseOPEB";
      this.ckDontUseOPEB.ReadOnly = false;
      this.ckDontUseOPEB.Size = new Size(157, 17);
      this.ckDontUseOPEB.TabIndex = 8;
      this.ckDontUseOPEB.Text = "OPEB Values Not Applicable";
      this.ckDontUseOPEB.UseVisualStyleBackColor = true;
      // 
      // llViewWebsite
      // 
      this.llViewWebsite.ActiveLinkColor = Color.DodgerBlue;
      this.llViewWebsite.AutoSize = true;
      this.llViewWebsite.BackColor = Color.LightGray;
      this.llViewWebsite.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.llViewWebsite.LinkBehavior = LinkBehavior.HoverUnderline;
      this.llViewWebsite.LinkColor = Color.Green;
      this.llViewWebsite.Location = new Point(431, 24);
      this.llViewWebsite.Name = "llViewWebsite";
      this.llViewWebsite.Size = new Size(83, 13);
      this.llViewWebsite.TabIndex = 7;
      this.llViewWebsite.TabStop = true;
      this.llViewWebsite.Text = "View Website...";
      // 
      // comboYear
      // 
      this.comboYear.AssociatedLabel = this.lbYear;
      this.comboYear.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboYear.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.comboYear.ForeColor = Color.Green;
      this.comboYear.FormattingEnabled = true;
      this.comboYear.Location = new Point(48, 21);
      this.comboYear.Name = "comboYear";
      this.comboYear.Size = new Size(103, 21);
      this.comboYear.TabIndex = 1;
      // 
      // lbYear
      // 
      this.lbYear.AssociatedControl = this.comboYear;
      this.lbYear.AutoSize = true;
      this.lbYear.BackColor = Color.LightGray;
      this.lbYear.FlatStyle = FlatStyle.System;
      this.lbYear.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lbYear.ForeColor = SystemColors.ControlText;
      this.lbYear.Location = new Point(9, 24);
      this.lbYear.Name = "lbYear";
      this.lbYear.Size = new Size(33, 13);
      this.lbYear.TabIndex = 0;
      this.lbYear.Text = "Year:";
      // 
      // tbAsOfDate
      // 
      this.tbAsOfDate.AssociatedLabel = this.lbAsOfDate;
      this.tbAsOfDate.DateLookupButton.BackColor = Color.WhiteSmoke;
      this.tbAsOfDate.DateLookupButton.BackColorOverride = Color.WhiteSmoke;
      this.tbAsOfDate.DateLookupButton.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.tbAsOfDate.DateLookupButton.ForeColor = Color.Black;
      this.tbAsOfDate.DateLookupButton.ForeColorOverride = SystemColors.ControlText;
      this.tbAsOfDate.DateLookupButton.ImageAlign = ContentAlignment.MiddleLeft;
      this.tbAsOfDate.DateLookupButton.Location = new Point(78, -1);
      this.tbAsOfDate.DateLookupButton.Name = "bDateLookupButton";
      this.tbAsOfDate.DateLookupButton.ReadOnly = false;
      this.tbAsOfDate.DateLookupButton.Size = new Size(24, 21);
      this.tbAsOfDate.DateLookupButton.TabIndex = 1;
      this.tbAsOfDate.DateLookupButton.TabStop = false;
      this.tbAsOfDate.DateLookupButton.UseVisualStyleBackColor = false;
      this.tbAsOfDate.DateTextbox.AssociatedLabel = this.lbAsOfDate;
      this.tbAsOfDate.DateTextbox.BackColor = SystemColors.Window;
      this.tbAsOfDate.DateTextbox.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.tbAsOfDate.DateTextbox.ForeColor = Color.Maroon;
      this.tbAsOfDate.DateTextbox.Location = new Point(0, 0);
      this.tbAsOfDate.DateTextbox.Mask = "##/##/####";
      this.tbAsOfDate.DateTextbox.Name = "bDateTextBox";
      this.tbAsOfDate.DateTextbox.PromptChar = ' ';
      this.tbAsOfDate.DateTextbox.Size = new Size(72, 21);
      this.tbAsOfDate.DateTextbox.SkipLiterals = false;
      this.tbAsOfDate.DateTextbox.TabIndex = 0;
      this.tbAsOfDate.DateTime = null;
      this.tbAsOfDate.Location = new Point(308, 21);
      this.tbAsOfDate.Name = "tbAsOfDate";
      this.tbAsOfDate.ReadOnly = false;
      this.tbAsOfDate.Size = new Size(102, 21);
      this.tbAsOfDate.TabIndex = 5;
      // 
      // lbAsOfDate
      // 
      this.lbAsOfDate.AssociatedControl = this.tbAsOfDate.DateTextbox;
      this.lbAsOfDate.AutoSize = true;
      this.lbAsOfDate.BackColor = Color.LightGray;
      this.lbAsOfDate.FlatStyle = FlatStyle.System;
      this.lbAsOfDate.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lbAsOfDate.ForeColor = SystemColors.ControlText;
      this.lbAsOfDate.Location = new Point(230, 24);
      this.lbAsOfDate.Name = "lbAsOfDate";
      this.lbAsOfDate.Size = new Size(72, 13);
      this.lbAsOfDate.TabIndex = 4;
      this.lbAsOfDate.Text = "Values As Of:";
      // 
      // ckYearVisible
      // 
      this.ckYearVisible.AutoSize = true;
      this.ckYearVisible.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckYearVisible.Location = new Point(9, 48);
      this.ckYearVisible.Name = "ckYearVisible";
      this.ckYearVisible.ReadOnly = false;
      this.ckYearVisible.Size = new Size(172, 17);
      this.ckYearVisible.TabIndex = 3;
      this.ckYearVisible.Text = "Year Is Visible On The Website";
      this.ckYearVisible.UseVisualStyleBackColor = true;
      // 
      // ckValuesAreBudget
      // 
      this.ckValuesAreBudget.AutoSize = true;
      this.ckValuesAreBudget.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckValuesAreBudget.Location = new Point(191, 48);
      this.ckValuesAreBudget.Name = "ckValuesAreBudget";
      this.ckValuesAreBudget.ReadOnly = false;
      this.ckValuesAreBudget.Size = new Size(184, 17);
      this.ckValuesAreBudget.TabIndex = 6;
      this.ckValuesAreBudget.Text = "Year Values Are Budget Numbers";
      this.ckValuesAreBudget.UseVisualStyleBackColor = true;
      // 
      // llAddYear
      // 
      this.llAddYear.ActiveLinkColor = Color.DodgerBlue;
      this.llAddYear.AutoSize = true;
      this.llAddYear.BackColor = Color.LightGray;
      this.llAddYear.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.llAddYear.LinkBehavior = LinkBehavior.HoverUnderline;
      this.llAddYear.LinkColor = Color.Green;
      this.llAddYear.Location = new Point(157, 24);
      this.llAddYear.Name = "llAddYear";
      this.llAddYear.Size = new Size(63, 13);
      this.llAddYear.TabIndex = 2;
      this.llAddYear.TabStop = true;
      this.llAddYear.Text = "Add Year...";
      // 
      // bPanel3
      // 
      this.bPanel3.BackColor = Color.FromArgb(232, 232, 232);
      this.bPanel3.Controls.Add(this.groupPanel3);
      this.bPanel3.Dock = DockStyle.Top;
      this.bPanel3.Location = new Point(0, 100);
      this.bPanel3.Name = "bPanel3";
      this.bPanel3.Padding = new Padding(6);
      this.bPanel3.Size = new Size(689, 94);
      this.bPanel3.TabIndex = 5;
      // 
      // groupPanel3
      // 
      this.groupPanel3.Controls.Add(this.btnComments);
      this.groupPanel3.Controls.Add(this.ckUseCommentForAllTypes);
      this.groupPanel3.Controls.Add(this.comboFundType);
      this.groupPanel3.Controls.Add(this.comboCategory);
      this.groupPanel3.Controls.Add(this.btnAttachments);
      this.groupPanel3.Controls.Add(this.lbFundType);
      this.groupPanel3.Controls.Add(this.lbCategory);
      this.groupPanel3.Dock = DockStyle.Fill;
      this.groupPanel3.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel3.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel3.HeaderText = "Choose Category & Fund to Review/Edit";
      this.groupPanel3.Location = new Point(6, 6);
      this.groupPanel3.Name = "groupPanel3";
      this.groupPanel3.Size = new Size(677, 82);
      this.groupPanel3.TabIndex = 8;
      // 
      // btnComments
      // 
      this.btnComments.BackColor = Color.WhiteSmoke;
      this.btnComments.BackColorOverride = Color.WhiteSmoke;
      this.btnComments.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.btnComments.ForeColor = Color.Black;
      this.btnComments.ForeColorOverride = SystemColors.ControlText;
      this.btnComments.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnComments.Location = new Point(306, 22);
      this.btnComments.Name = "btnComments";
      this.btnComments.ReadOnly = false;
      this.btnComments.Size = new Size(138, 23);
      this.btnComments.TabIndex = 4;
      this.btnComments.Text = "Comments...";
      this.btnComments.UseVisualStyleBackColor = false;
      // 
      // ckUseCommentForAllTypes
      // 
      this.ckUseCommentForAllTypes.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.ckUseCommentForAllTypes.Location = new Point(460, 22);
      this.ckUseCommentForAllTypes.Name = "ckUseCommentForAllTypes";
      this.ckUseCommentForAllTypes.ReadOnly = false;
      this.ckUseCommentForAllTypes.Size = new Size(124, 52);
      this.ckUseCommentForAllTypes.TabIndex = 6;
      this.ckUseCommentForAllTypes.Text = "Use The Same Comment For All Fund Types";
      this.ckUseCommentForAllTypes.UseVisualStyleBackColor = true;
      this.ckUseCommentForAllTypes.Visible = false;
      // 
      // comboFundType
      // 
      this.comboFundType.AssociatedLabel = this.lbFundType;
      this.comboFundType.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboFundType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.comboFundType.ForeColor = Color.Green;
      this.comboFundType.FormattingEnabled = true;
      this.comboFundType.Location = new Point(82, 51);
      this.comboFundType.Name = "comboFundType";
      this.comboFundType.Size = new Size(198, 21);
      this.comboFundType.TabIndex = 3;
      // 
      // lbFundType
      // 
      this.lbFundType.AssociatedControl = this.comboFundType;
      this.lbFundType.AutoSize = true;
      this.lbFundType.BackColor = Color.LightGray;
      this.lbFundType.FlatStyle = FlatStyle.System;
      this.lbFundType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lbFundType.ForeColor = SystemColors.ControlText;
      this.lbFundType.Location = new Point(14, 54);
      this.lbFundType.Name = "lbFundType";
      this.lbFundType.Size = new Size(62, 13);
      this.lbFundType.TabIndex = 2;
      this.lbFundType.Text = "Fund Type:";
      // 
      // comboCategory
      // 
      this.comboCategory.AssociatedLabel = this.lbCategory;
      this.comboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboCategory.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.comboCategory.ForeColor = Color.Green;
      this.comboCategory.FormattingEnabled = true;
      this.comboCategory.Location = new Point(82, 24);
      this.comboCategory.Name = "comboCategory";
      this.comboCategory.Size = new Size(154, 21);
      this.comboCategory.TabIndex = 1;
      // 
      // lbCategory
      // 
      this.lbCategory.AssociatedControl = this.comboCategory;
      this.lbCategory.AutoSize = true;
      this.lbCategory.BackColor = Color.LightGray;
      this.lbCategory.FlatStyle = FlatStyle.System;
      this.lbCategory.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.lbCategory.ForeColor = SystemColors.ControlText;
      this.lbCategory.Location = new Point(20, 27);
      this.lbCategory.Name = "lbCategory";
      this.lbCategory.Size = new Size(56, 13);
      this.lbCategory.TabIndex = 0;
      this.lbCategory.Text = "Category:";
      // 
      // btnAttachments
      // 
      this.btnAttachments.BackColor = Color.WhiteSmoke;
      this.btnAttachments.BackColorOverride = Color.WhiteSmoke;
      this.btnAttachments.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.btnAttachments.ForeColor = Color.Black;
      this.btnAttachments.ForeColorOverride = SystemColors.ControlText;
      this.btnAttachments.ImageAlign = ContentAlignment.MiddleLeft;
      this.btnAttachments.Location = new Point(306, 47);
      this.btnAttachments.Name = "btnAttachments";
      this.btnAttachments.ReadOnly = false;
      this.btnAttachments.Size = new Size(138, 23);
      this.btnAttachments.TabIndex = 5;
      this.btnAttachments.Text = "Attachments...";
      this.btnAttachments.UseVisualStyleBackColor = false;
      // 
      // bPanel4
      // 
      this.bPanel4.BackColor = Color.FromArgb(232, 232, 232);
      this.bPanel4.Controls.Add(this.groupPanel4);
      this.bPanel4.Dock = DockStyle.Fill;
      this.bPanel4.Location = new Point(0, 194);
      this.bPanel4.Name = "bPanel4";
      this.bPanel4.Padding = new Padding(6);
      this.bPanel4.Size = new Size(689, 263);
      this.bPanel4.TabIndex = 6;
      // 
      // groupPanel4
      // 
      this.groupPanel4.Controls.Add(this.gridDetails);
      this.groupPanel4.Controls.Add(this.tableLayoutTotals);
      this.groupPanel4.Dock = DockStyle.Fill;
      this.groupPanel4.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel4.HeaderFont = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.groupPanel4.HeaderText = "Review/Edit Financial Summary Data";
      this.groupPanel4.Location = new Point(6, 6);
      this.groupPanel4.Name = "groupPanel4";
      this.groupPanel4.Size = new Size(677, 251);
      this.groupPanel4.TabIndex = 9;
      // 
      // gridDetails
      // 
      this.gridDetails.AllowUserToAddRows = false;
      this.gridDetails.AllowUserToDeleteRows = false;
      this.gridDetails.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.BackColor = Color.FromArgb(236, 245, 251);
      this.gridDetails.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.gridDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.gridDetails.AutoGenerateColumns = false;
      this.gridDetails.BackgroundColor = Color.Silver;
      this.gridDetails.BorderStyle = BorderStyle.Fixed3D;
      dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = Color.FromArgb(207, 221, 240);
      dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = Color.Black;
      dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
      this.gridDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.gridDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.gridDetails.Columns.AddRange(new DataGridViewColumn[] {
        this.columnField,
        this.columnStateValue,
        this.columnOriginalValue,
        this.columnValue});
      this.gridDetails.EnableHeadersVisualStyles = false;
      this.gridDetails.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.gridDetails.GridColor = Color.Silver;
      this.gridDetails.Location = new Point(6, 24);
      this.gridDetails.MultiSelect = false;
      this.gridDetails.Name = "gridDetails";
      this.gridDetails.RowHeadersVisible = false;
      dataGridViewCellStyle3.BackColor = Color.White;
      this.gridDetails.RowsDefaultCellStyle = dataGridViewCellStyle3;
      this.gridDetails.SelectionMode = DataGridViewSelectionMode.CellSelect;
      this.gridDetails.ShowDeleteRowButton = false;
      this.gridDetails.ShowNewRowString = false;
      this.gridDetails.Size = new Size(665, 203);
      this.gridDetails.TabIndex = 0;
      // 
      // columnField
      // 
      this.columnField.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      this.columnField.HeaderText = "Field";
      this.columnField.Name = "columnField";
      // 
      // columnStateValue
      // 
      this.columnStateValue.HeaderText = "From State";
      this.columnStateValue.Name = "columnStateValue";
      this.columnStateValue.ReadOnly = true;
      this.columnStateValue.UseComma = true;
      this.columnStateValue.Width = 140;
      // 
      // columnOriginalValue
      // 
      this.columnOriginalValue.HeaderText = "Current Value";
      this.columnOriginalValue.Name = "columnOriginalValue";
      this.columnOriginalValue.ReadOnly = true;
      this.columnOriginalValue.Resizable = DataGridViewTriState.True;
      this.columnOriginalValue.UseComma = true;
      this.columnOriginalValue.Width = 140;
      // 
      // columnValue
      // 
      this.columnValue.DecimalPlaces = 2;
      this.columnValue.HeaderText = "New Value";
      this.columnValue.Name = "columnValue";
      this.columnValue.UseComma = true;
      this.columnValue.Width = 150;
      // 
      // tableLayoutTotals
      // 
      this.tableLayoutTotals.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.tableLayoutTotals.BackColor = Color.LightGray;
      this.tableLayoutTotals.ColumnCount = 3;
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 602F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      this.tableLayoutTotals.Controls.Add(this.labelRevenue, 0, 0);
      this.tableLayoutTotals.Location = new Point(6, 230);
      this.tableLayoutTotals.Name = "tableLayoutTotals";
      this.tableLayoutTotals.RowCount = 1;
      this.tableLayoutTotals.RowStyles.Add(new RowStyle(SizeType.Absolute, 19F));
      this.tableLayoutTotals.Size = new Size(665, 15);
      this.tableLayoutTotals.TabIndex = 1;
      // 
      // labelRevenue
      // 
      this.labelRevenue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.labelRevenue.AutoEllipsis = true;
      this.labelRevenue.AutoSize = true;
      this.labelRevenue.BackColor = Color.LightGray;
      this.labelRevenue.FlatStyle = FlatStyle.System;
      this.labelRevenue.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.labelRevenue.ForeColor = SystemColors.ControlText;
      this.labelRevenue.Location = new Point(3, 0);
      this.labelRevenue.Name = "labelRevenue";
      this.labelRevenue.Size = new Size(194, 19);
      this.labelRevenue.TabIndex = 0;
      this.labelRevenue.Text = "Totals:";
      this.labelRevenue.TextAlign = ContentAlignment.TopRight;
      // 
      // WebFinancialDataControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.bPanel4);
      this.Controls.Add(this.bPanel3);
      this.Controls.Add(this.bPanel2);
      this.Controls.Add(this.bPanel1);
      this.Name = "WebFinancialDataControl";
      this.Size = new Size(689, 501);
      this.bPanel1.ResumeLayout(false);
      this.bPanel1.PerformLayout();
      this.bPanel2.ResumeLayout(false);
      this.groupPanel1.ResumeLayout(false);
      this.groupPanel1.PerformLayout();
      this.bPanel3.ResumeLayout(false);
      this.groupPanel3.ResumeLayout(false);
      this.groupPanel3.PerformLayout();
      this.bPanel4.ResumeLayout(false);
      this.groupPanel4.ResumeLayout(false);
      ((ISupportInitialize)(this.gridDetails)).EndInit();
      this.tableLayoutTotals.ResumeLayout(false);
      this.tableLayoutTotals.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
