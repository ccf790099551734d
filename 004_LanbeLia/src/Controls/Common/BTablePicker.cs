/*
 * Shows one DataTable as two grids and lets the user move rows between them by changing a marker
 * column on each row instead of copying rows. SetDataTable adds that marker column if it is
 * missing. It then binds each grid to its own DataView over the same table, filtered by the marker
 * plus an optional where clause, so changing a row's marker makes it leave one view and appear in
 * the other. Moves start from buttons, double-clicks or Enter, pass an overridable batch pre-check
 * and per-row veto events, and end by raising MoveRight or MoveLeft. AddColumn builds every column
 * twice, once per grid, and the left grid also supports type-ahead search on its first column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MelveTor;
using MelveTor.Tools;
using MelveTor.RecordManagement;
using System.Linq;

using LanbeLia.Controls.Internal;
using LanbeLia.Controls.Base;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A GUI set up to allow user to select which row or rows to move from one table to another.
    /// </summary>
    public class BTablePicker : BRALANORUserControl
    {
        #region Global Variables

        /// <summary>
        /// Name of the marker column that SetDataTable adds to the table. A row holding 1 shows in
        /// the right grid, and a null or 0 keeps it in the left grid, as the two filters below
        /// express.
        /// </summary>
        public static string IsInRightTableString { get { return "IsInRightTable"; } }                        // record marker (column value) that defines content of right table

        /// <summary>
        /// Optional MaskedTextProvider mask for the left grid's type-ahead text; when empty, typed
        /// characters are appended without any check.
        /// </summary>
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Mask { get { return _Mask; } set { _Mask = value; } }

        /// <summary>
        /// Base row filters for the two views. WhereClauseLeft and WhereClauseRight are ANDed onto
        /// these and never replace them, so the marker always decides the side. Null counts as
        /// left, so rows that existed before the marker column was added start on the left.
        /// </summary>
        protected string _leftRowFilter = IsInRightTableString + " IS NULL OR " + IsInRightTableString + " = 0";
        protected string _rightRowFilter = IsInRightTableString + " = 1";
        /// <summary>
        /// Type-ahead text built so far. Every move clears it, and so does any left-grid selection
        /// change that the search itself did not make (see _dontResetSearchString).
        /// </summary>
        protected string _currentSearchString = string.Empty;
        protected bool _dontResetSearchString = false;
        /// <summary>
        /// Set by KeyDown when the overridable key hook handled a key, so the KeyPress handler
        /// skips one search and clears the flag.
        /// </summary>
        protected bool dontSearchOnKeyPress = false;

        /// <summary>
        /// True only while the All or None button runs a move. It is passed to AllowMoveRight and
        /// AllowMoveLeft so handlers can tell a bulk move from a move of the user's own selection.
        /// </summary>
        protected bool _movingAll = false;

        private string _Mask = string.Empty;
        /// <summary>
        /// Table last given to SetDataTable; both views filter this one table, so it holds the rows
        /// of both sides.
        /// </summary>
        private DataTable _pickerTable;
        private string _TableSortField = string.Empty;
        private bool _TableSortAscending = true;
        private string _WhereClauseLeft = string.Empty;
        private string _WhereClauseRight = string.Empty;

        /// <summary>
        /// The following to help the gridview figure out when a selection has been made to update the preview.
        /// SelectionChange event keeps being fired when you select rows when forms are first loaded, and this
        /// was causing incorrect querying on form load to preview an image, not just once, but once for each
        /// row you selected. This tracks the side of table so you can only get it to fire when a true transition
        /// is being made between the LEFT table and RIGHT table.
        /// </summary>
        int sideThatLastSentSelection = 0;

        /// <summary>
        /// Read from the constructor, so an override runs before the subclass's constructor body
        /// and must not rely on fields set there. Returning false stacks the grids vertically
        /// instead of placing them side by side.
        /// </summary>
        public virtual bool SideBySide
        {
            get { return true; }
        }

        /// <summary>
        /// Consulted only when SideBySide is false. True splits the buttons: UP and None go under
        /// the lower grid, while DOWN, All and Custom stay between the grids.
        /// </summary>
        public virtual bool PutButtonsBelowEachTableForNonSBS
        {
            get { return false; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataTable PickerTable
        {
            get { return _pickerTable; }
        }

        /// <summary>
        /// The getter reports only btnAll's visibility; the setter keeps both buttons in step.
        /// </summary>
        [CategoryAttribute("_TableSelect")]
        [DefaultValue(true)]
        public bool ShowAllAndNoneButtons
        {
            get { return btnAll.Visible; }
            set
            {
                btnAll.Visible = value;
                btnNone.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowCustomButton
        {
            get { return btnCustom.Visible; }
            set { btnCustom.Visible = value; }
        }

        [DefaultValue("Custom")]
        public string CustomButtonText
        {
            get { return btnCustom.Text; }
            set
            {
                if (btnCustom.Text == value)
                    return;

                btnCustom.Text = value;
            }
        }

        /// <summary>
        /// Read only in SetDataTable, so changing it afterwards does not re-sort views that already
        /// exist. AddColumn fills it with the first column's bound field while it is still empty.
        /// </summary>
        [CategoryAttribute("_TableSelect")]
        [DefaultValue("")]
        public string TableSortField
        {
            get { return _TableSortField; }
            set
            {
                if (_TableSortField == value)
                    return;

                _TableSortField = value;
            }
        }

        /// <summary>
        /// Picks ASC or DESC to append to TableSortField in SetDataTable; ignored when no sort
        /// field is set.
        /// </summary>
        [CategoryAttribute("_TableSelect")]
        [DefaultValue(true)]
        public bool TableSortAscending
        {
            get { return _TableSortAscending; }
            set
            {
                if (_TableSortAscending == value)
                    return;

                _TableSortAscending = value;
            }
        }

        [CategoryAttribute("_TableSelect")]
        [DefaultValue("Left Table Name")]
        public string LeftTableLabel
        {
            get { return labelLeftTable.Text; }
            set
            {
                if (labelLeftTable.Text == value)
                    return;

                labelLeftTable.Text = value;
            }
        }

        [CategoryAttribute("_TableSelect")]
        [DefaultValue("Right Table Name")]
        public string RightTableLabel
        {
            get { return labelRightTable.Text; }
            set
            {
                if (labelRightTable.Text == value)
                    return;

                labelRightTable.Text = value;
            }
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Wires the grid and button events. In the stacked layout it also rebuilds the designer's
        /// three-column table into a single column with the grids one above the other.
        /// </summary>
        public BTablePicker()
        {
            InitializeComponent();

            gridLeftTable.ShowCellToolTips = false;
            gridRightTable.ShowCellToolTips = false;

            gridLeftTable.SelectionChanged += new EventHandler(gridLeftTable_SelectionChanged);
            gridRightTable.SelectionChanged += new EventHandler(gridRightTable_SelectionChanged);

            gridLeftTable.GotFocus += new EventHandler(gridLeftTable_GotFocus);
            gridRightTable.GotFocus += new EventHandler(gridRightTable_GotFocus);

            gridLeftTable.CellDoubleClick += new DataGridViewCellEventHandler(gridLeftTable_CellDoubleClick);
            gridRightTable.CellDoubleClick += new DataGridViewCellEventHandler(gridRightTable_CellDoubleClick);
            gridLeftTable.KeyPress += new KeyPressEventHandler(gridLeftTable_KeyPress);
            gridLeftTable.KeyDown += new KeyEventHandler(gridLeftTable_KeyDown);
            gridRightTable.KeyDown += new KeyEventHandler(gridRightTable_KeyDown);

            btnMoveToLeftTable.Click += new EventHandler(btnMoveToLeftTable_Click);
            btnMoveToRightTable.Click += new EventHandler(btnMoveToRightTable_Click);
            btnAll.Click += new EventHandler(btnAll_Click);
            btnNone.Click += new EventHandler(btnNone_Click);

            btnCustom.Click += new EventHandler(btnCustom_Click);

            btnMoveToLeftTable.DontAdvanceControlOnClick = true;
            btnMoveToRightTable.DontAdvanceControlOnClick = true;
            btnAll.DontAdvanceControlOnClick = true;
            btnNone.DontAdvanceControlOnClick = true;
            btnCustom.DontAdvanceControlOnClick = true;

            if (!this.SideBySide)
            {
                BPanel newPanel = new BPanel();

                btnMoveToLeftTable.Location = new System.Drawing.Point(6, 6);
                if (!this.PutButtonsBelowEachTableForNonSBS)
                {
                    // The buttons form one row with 6-pixel gaps, each placed after the previous
                    // button's right edge. With the designer widths of 49 and 48, their x
                    // positions are 6, 61, 115, 169 and 223.
                    btnMoveToRightTable.Location = new System.Drawing.Point(btnMoveToLeftTable.Width + btnMoveToLeftTable.Location.X + 6, 6);
                    btnAll.Location = new System.Drawing.Point(btnMoveToRightTable.Width + btnMoveToRightTable.Location.X + 6, 6);
                    btnNone.Location = new System.Drawing.Point(btnAll.Width + btnAll.Location.X + 6, 6);
                    btnCustom.Location = new System.Drawing.Point(btnNone.Width + btnNone.Location.X + 6, 6);
                }
                else
                {
                    // btnMoveToLeftTable and btnNone move from panel1 into newPanel, which later
                    // goes under the lower grid, and the other three buttons stay in panel1. Each
                    // panel starts its own row of positions at 6.
                    panel1.Controls.Remove(btnMoveToLeftTable);
                    panel1.Controls.Remove(btnNone);

                    newPanel.Controls.Add(btnMoveToLeftTable);
                    newPanel.Controls.Add(btnNone);

                    btnMoveToLeftTable.Location = new System.Drawing.Point(6, 6);
                    btnMoveToRightTable.Location = new System.Drawing.Point(6, 6);
                    btnNone.Location = new System.Drawing.Point(btnMoveToLeftTable.Width + btnMoveToLeftTable.Location.X + 6, 6);
                    btnAll.Location = new System.Drawing.Point(btnMoveToRightTable.Width + btnMoveToRightTable.Location.X + 6, 6);
                    btnCustom.Location = new System.Drawing.Point(btnNone.Width + btnNone.Location.X + 6, 6);
                }

                // In the stacked layout the left grid is on top, so moving left reads as UP and
                // moving right as DOWN.
                btnMoveToLeftTable.Text = "UP";
                btnMoveToRightTable.Text = "DOWN";

                // The right-side controls are taken out and re-added in new rows further down.
                // Removing column style 2 before column style 1 keeps index 1 pointing at the
                // middle column when it is removed, leaving only the first column.
                tableLayoutPanel1.Controls.Remove(gridRightTable);
                tableLayoutPanel1.Controls.Remove(labelRightTable);
                tableLayoutPanel1.Controls.Remove(panel1);

                tableLayoutPanel1.ColumnStyles.RemoveAt(2);
                tableLayoutPanel1.ColumnStyles.RemoveAt(1);
                
                // Row 1 (left grid) and the new row 4 (right grid) take 50 percent each. Rows 2, 3
                // and the optional row 5 are fixed at 40, 20 and 40 pixels for the button panel,
                // the right label and newPanel.
                tableLayoutPanel1.RowStyles[1].SizeType = SizeType.Percent;
                tableLayoutPanel1.RowStyles[1].Height = 50;

                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50));

                if (this.PutButtonsBelowEachTableForNonSBS)
                    tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40));

                tableLayoutPanel1.Controls.Add(panel1, 0, 2);
                tableLayoutPanel1.Controls.Add(labelRightTable, 0, 3);
                tableLayoutPanel1.Controls.Add(gridRightTable, 0, 4);
                if (this.PutButtonsBelowEachTableForNonSBS)
                    tableLayoutPanel1.Controls.Add(newPanel, 0, 5);
            }
        }

        /// <summary>
        /// Runs on every visibility change and overrides designer settings. MultiSelect, which is
        /// off in InitializeComponent, is turned on for both grids, and backgrounds and grid lines
        /// become white. Both grids' alternating row color is taken from the left grid's default
        /// cell color.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            gridLeftTable.MultiSelect = true;
            gridRightTable.MultiSelect = true;

            gridLeftTable.EnableHeadersVisualStyles = false;
            gridLeftTable.BackgroundColor = System.Drawing.Color.White;
            gridLeftTable.GridColor = System.Drawing.Color.White;
            gridLeftTable.AlternatingRowsDefaultCellStyle.BackColor = gridLeftTable.DefaultCellStyle.BackColor;

            gridRightTable.EnableHeadersVisualStyles = false;
            gridRightTable.BackgroundColor = System.Drawing.Color.White;
            gridRightTable.GridColor = System.Drawing.Color.White;
            gridRightTable.AlternatingRowsDefaultCellStyle.BackColor = gridLeftTable.DefaultCellStyle.BackColor;

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Sets the WhereClause value to filter the controlled table that is set into the left table.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("_TableSelect")]
        public string WhereClauseLeft
        {
            get { return _WhereClauseLeft; }
            set
            {
                // Avoid infinite loops.
                if (_WhereClauseLeft == value)
                    return;

                _WhereClauseLeft = value;

                // When a table is already bound, the live view's filter is rebuilt at once;
                // otherwise the value waits for SetDataTable. Example: 'Status = 1' gives '(
                // IsInRightTable IS NULL OR IsInRightTable = 0 ) AND ( Status = 1 )', and an empty
                // value restores the bare marker filter. The casts expect what SetDataTable
                // installs: a BindingSource over a DataView.
                if ((gridLeftTable != null) && (gridLeftTable.DataSource != null))
                {
                    BindingSource bsLeft = (BindingSource)gridLeftTable.DataSource;
                    DataView viewLeft = (System.Data.DataView)bsLeft.DataSource;

                    if (!String.IsNullOrEmpty(WhereClauseLeft))
                    {
                        viewLeft.RowFilter = "( " + _leftRowFilter + " ) AND ( " + WhereClauseLeft + " )";

                        return;
                    }
                    else
                    {
                        viewLeft.RowFilter = _leftRowFilter;
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Sets the WhereClause value to filter the controlled table that is set into the right table.
        /// </summary>
        [DefaultValue("")]
        [CategoryAttribute("_TableSelect")]
        public string WhereClauseRight
        {
            get { return _WhereClauseRight; }
            set
            {
                // Avoid infinite loops.
                if (_WhereClauseRight == value)
                    return;

                _WhereClauseRight = value;

                // Same as WhereClauseLeft but for the right view, ANDed onto the '= 1' marker
                // filter.
                if ((gridRightTable != null) && (gridRightTable.DataSource != null))
                {
                    BindingSource bsRight = (BindingSource)gridRightTable.DataSource;
                    DataView viewRight = (System.Data.DataView)bsRight.DataSource;

                    if (!String.IsNullOrEmpty(WhereClauseRight))
                    {
                        viewRight.RowFilter = "( " + _rightRowFilter + " ) AND ( " + WhereClauseRight + " )";

                        return;
                    }
                    else
                    {
                        viewRight.RowFilter = _rightRowFilter;
                        return;
                    }
                }
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// MoveRight and MoveLeft follow a move, and AllowMoveRight and AllowMoveLeft are asked
        /// once per row as a veto. SelectionChanged passes the side (true for left), a multi-row
        /// flag, and the row only when exactly one is selected. ColumnControlCreated fires once per
        /// grid for each AddColumn, and CustomWorkDone follows the Custom button's work.
        /// </summary>
        public event OnMoveToRightTable MoveRight;
        public event OnMoveToLeftTable MoveLeft;
        public event OnAllowMoveToRightTable AllowMoveRight;
        public event OnAllowMoveToLeftTable AllowMoveLeft;
        public event OnSelectionChanged SelectionChanged;
        public event OnColumnControlCreated ColumnControlCreated;
        public event OnCustomWorkDone CustomWorkDone;

        #endregion


        #region Functions

        /// <summary>
        /// Enter in the left grid moves its selection right and marks the key handled; the KeyDown
        /// handler then sets dontSearchOnKeyPress. Overrides can handle further keys the same way.
        /// </summary>
        protected virtual void OnGridLeftTableKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                MoveToRightTable();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mirror of the left hook: Enter moves the right grid's selection to the left.
        /// </summary>
        protected virtual void OnGridRightTableKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                MoveToLeftTable();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hook run by the Custom button just before CustomWorkDone is raised; it does nothing
        /// here.
        /// </summary>
        public virtual void DoCustomWork()
        {
        }

        /// <summary>
        /// Changes one row's marker, which moves the row between views through their filters. If an
        /// AllowMoveRight handler returns false, the row stays where it is. With several handlers
        /// attached, the multicast delegate returns the last handler's result.
        /// </summary>
        public virtual void MoveRowToRightTable(DataRow dataRow)
        {
            if ((this.AllowMoveRight != null) && !this.AllowMoveRight(dataRow, _movingAll)) return;
            dataRow[IsInRightTableString] = 1;
        }
        /// <summary>
        /// Storing 0 rather than null still satisfies the left filter.
        /// </summary>
        public virtual void MoveRowToLeftTable(DataRow dataRow)
        {
            if ((this.AllowMoveLeft != null) && !this.AllowMoveLeft(dataRow, _movingAll)) return;
            dataRow[IsInRightTableString] = 0;
        }

        // setup grid methods
        public void AddColumn(string Name, string HeaderText, GridColumnTypes columnType, string bindingField)
        {
            AddColumn(Name, HeaderText, columnType, bindingField, 0);
        }
        public void AddColumn(string Name, string HeaderText, GridColumnTypes columnType, string bindingField, int width)
        {
            AddColumn(Name, HeaderText, columnType, bindingField, width, false);
        }

        /// <summary>
        /// Builds two separate column objects with identical settings, because one
        /// DataGridViewColumn can belong to only one grid. A width of 0 or less makes the column
        /// fill remaining space, and a positive width fixes it. The first call fills an empty
        /// TableSortField, so columns must be added before SetDataTable for that default sort to
        /// apply. ColumnControlCreated fires before each copy joins its grid.
        /// </summary>
        public void AddColumn(string Name, string HeaderText, GridColumnTypes columnType, string bindingField, int width, bool readOnly)
        {
            for (int i = 0; i < 2; ++i)
            {
                DataGridViewColumn column = BDoubleBufferDataGridView.GetNewColumnFromType(columnType);
                column.Name = Name;
                column.HeaderText = HeaderText;
                column.DataPropertyName = bindingField;
                column.ReadOnly = readOnly;

                if (width > 0)
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    column.Width = width;
                }
                else
                {
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }

                if (String.IsNullOrEmpty(this.TableSortField))
                    this.TableSortField = column.DataPropertyName;

                if (ColumnControlCreated != null)
                    ColumnControlCreated(column);

                if (i == 0)
                    gridLeftTable.Columns.Add(column);
                else if (i == 1)
                    gridRightTable.Columns.Add(column);
            }
        }

        /// <summary>
        /// Moves the left grid's selected rows to the right; nothing happens unless both grids are
        /// bound.
        /// </summary>
        public void MoveToRightTable()
        {
            _currentSearchString = string.Empty;

            if ((gridRightTable.DataSource == null) || (gridLeftTable.DataSource == null))
                return;

            // The selected rows are copied out first, because each marker change re-filters the
            // left view and shifts what the grid reports as selected.
            List<DataRow> rows = new List<DataRow>();

            try
            {
                gridRightTable.FreezePainting = true;
                gridLeftTable.FreezePainting = true;

                // make a copy of the list from the evil gridview
                foreach (DataGridViewRow srcRow in gridLeftTable.SelectedRows)
                {
                    DataRowView rowView = (DataRowView)srcRow.DataBoundItem;

                    if (rowView != null)
                        rows.Add(rowView.Row);
                }

                if (!PreVerifyMoveToRightTable(rows))
                    return;

                // For more than 50 rows, binding and list-change notifications are switched off so
                // the grids do not refresh once per row. The finally block turns them back on and
                // calls ResetBindings so both grids refresh in one pass.
                if (rows.Count > 50)
                {
                    ((BindingSource)gridLeftTable.DataSource).SuspendBinding();
                    ((BindingSource)gridRightTable.DataSource).SuspendBinding();
                    ((BindingSource)gridLeftTable.DataSource).RaiseListChangedEvents = false;
                    ((BindingSource)gridRightTable.DataSource).RaiseListChangedEvents = false;
                }

                // object may have shifted while doing the validation callbacks
                foreach (DataRow srcRow in rows)
                    MoveRowToRightTable(srcRow);
            }
            finally
            {
                if (rows.Count > 50)
                {
                    ((BindingSource)gridLeftTable.DataSource).RaiseListChangedEvents = true;
                    ((BindingSource)gridRightTable.DataSource).RaiseListChangedEvents = true;

                    ((BindingSource)gridLeftTable.DataSource).ResetBindings(false);
                    ((BindingSource)gridRightTable.DataSource).ResetBindings(false);

                    ((BindingSource)gridLeftTable.DataSource).ResumeBinding();
                    ((BindingSource)gridRightTable.DataSource).ResumeBinding();
                }

                gridRightTable.FreezePainting = false;
                gridLeftTable.FreezePainting = false;

                // Raised from the finally block, so listeners are notified whenever the method
                // gets past the binding check. That includes when the pre-check refused the batch
                // or a veto kept every row in place.
                if (MoveRight != null)
                    MoveRight();
            }
        }

        /// <summary>
        /// Hooks that let subclasses refuse a whole batch before any row changes; both accept
        /// everything here. They receive the copied row list, which may be empty.
        /// </summary>
        protected virtual bool PreVerifyMoveToRightTable(List<DataRow> selectedRows)
        {
            return true;
        }

        protected virtual bool PreVerifyMoveToLeftTable(List<DataRow> selectedRows)
        {
            return true;
        }

        /// <summary>
        /// MoveToLeftTable reads its selection from this grid, so an override can supply a
        /// different grid as the source of left moves.
        /// </summary>
        public virtual BDataGridViewReadOnly GetRightTableGrid()
        {
            return this.gridRightTable;
        }

        /// <summary>
        /// Follows the same steps as MoveToRightTable but also wraps the work in BeginInit and
        /// EndInit on both grids. MoveLeft is raised after the finally block, so it is skipped when
        /// the pre-check returns false or a move throws.
        /// </summary>
        public void MoveToLeftTable()
        {
            _currentSearchString = string.Empty;

            if ((gridRightTable.DataSource == null) || (gridLeftTable.DataSource == null))
                return;
            gridRightTable.FreezePainting = true;
            gridLeftTable.FreezePainting = true;
            List<DataRow> rows = new List<DataRow>();

            try
            {
                // get a copy since moves spread out the selection on the current table
                BDataGridViewReadOnly dataGrid = this.GetRightTableGrid();

                foreach (DataGridViewRow srcRow in dataGrid.SelectedRows)
                {
                    DataRowView rowView = (DataRowView)srcRow.DataBoundItem;
                    if (rowView != null)
                        rows.Add(rowView.Row);
                }

                if (!PreVerifyMoveToLeftTable(rows)) return;

                ((System.ComponentModel.ISupportInitialize)(this.gridLeftTable)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridRightTable)).BeginInit();
                if (rows.Count > 50)
                {
                    ((BindingSource)gridLeftTable.DataSource).SuspendBinding();
                    ((BindingSource)gridRightTable.DataSource).SuspendBinding();
                    ((BindingSource)gridLeftTable.DataSource).RaiseListChangedEvents = false;
                    ((BindingSource)gridRightTable.DataSource).RaiseListChangedEvents = false;
                }

                foreach (DataRow srcRow in rows)
                {
                    this.MoveRowToLeftTable(srcRow);
                }
            }
            finally
            {
                if (rows.Count > 50)
                {
                    ((BindingSource)gridLeftTable.DataSource).RaiseListChangedEvents = true;
                    ((BindingSource)gridRightTable.DataSource).RaiseListChangedEvents = true;

                    ((BindingSource)gridLeftTable.DataSource).ResetBindings(false);
                    ((BindingSource)gridRightTable.DataSource).ResetBindings(false);

                    ((BindingSource)gridLeftTable.DataSource).ResumeBinding();
                    ((BindingSource)gridRightTable.DataSource).ResumeBinding();
                }

                ((System.ComponentModel.ISupportInitialize)(this.gridLeftTable)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.gridRightTable)).EndInit();

                gridRightTable.FreezePainting = false;
                gridLeftTable.FreezePainting = false;
            }

            if (MoveLeft != null)
                MoveLeft();

        }

        /// <summary>
        /// Returns a detached copy of the rows the left view currently shows, in its filter and
        /// sort order, or null when nothing is bound. The marker column is dropped from the copy,
        /// and AcceptChanges marks every copied row Unchanged. Edits to the copy do not reach
        /// PickerTable.
        /// </summary>
        public DataTable GetLeftDataTable()
        {
            if (gridLeftTable.DataSource == null)
                return null;

            BindingSource bSource = (BindingSource)gridLeftTable.DataSource;
            DataView view = (DataView)bSource.DataSource;
            DataTable table = view.ToTable();
            if (table.Columns.Contains(IsInRightTableString))
                table.Columns.Remove(IsInRightTableString);

            table.AcceptChanges();

            return table;
        }

        /// <summary>
        /// Same as GetLeftDataTable but for the right view's rows.
        /// </summary>
        public DataTable GetRightDataTable()
        {
            if (gridRightTable.DataSource == null)
                return null;

            BindingSource bSource = (BindingSource)gridRightTable.DataSource;
            DataView view = (DataView)bSource.DataSource;
            DataTable table = view.ToTable();
            if (table.Columns.Contains(IsInRightTableString))
                table.Columns.Remove(IsInRightTableString);

            table.AcceptChanges();

            return table;

        }

        /// <summary>
        /// Passing null unbinds both grids, after which both move methods return at their binding
        /// check without doing anything.
        /// </summary>
        public void SetDataTable(DataTable table)
        {
            // Sets the DataTable that is controlled by this instance of a TablePicker.
            _pickerTable = table;

            if (table == null)
            {
                // Set the internal values.
                this.gridLeftTable.DataSource = null;
                this.gridRightTable.DataSource = null;

                return;
            }

            // add the extra column that controls left-to-right movements
            if (!table.Columns.Contains(IsInRightTableString))
            {
                // The marker column is added only once per table, so a table passed in again keeps
                // its markers and its earlier picks. The column is flagged as not saved and
                // registered through AddFieldExclusionForSave for this table name.
                table.Columns.Add(IsInRightTableString, typeof(bool));
                DataSetTools.SetDontSaveColumn(table.Columns[IsInRightTableString], true);

                // Find the top-level parent of this instance, if possible, and add the column to the
                // fields for which we want to exclude saving.
                Control topLevelParent = this.Parent;
                // The walk stops at the first ancestor that is an IRecordView or a
                // RecordChildForm. Because it starts at Parent, nothing is registered if the
                // control has no parent yet, so call this only after the picker is placed on its
                // form.
                IRecordView recordView = null;

                while (topLevelParent != null)
                {
                    if (topLevelParent is IRecordView)
                    {
                        recordView = topLevelParent as IRecordView;
                        break;
                    }
                    else if (topLevelParent is RecordChildForm)
                    {
                        recordView = (topLevelParent as RecordChildForm).RecordView;
                        break;
                    }

                    topLevelParent = topLevelParent.Parent;
                }

                if (recordView != null)
                {
                    LanbeLia.UserInterface.RecordManager recordManager = ((LanbeLia.UserInterface.RecordManager)recordView.GetRecordManager());

                    if (recordManager != null)
                    {
                        recordManager.AddFieldExclusionForSave(IsInRightTableString, table.TableName);
                    }
                }
            }

            // sort the information the way we want it
            string sortString = this.TableSortField;
            // With TableSortField 'Name' and TableSortAscending false, the sort becomes 'Name
            // DESC'; an empty field leaves both views in table order.
            if (!String.IsNullOrEmpty(sortString))
            {
                if (this.TableSortAscending)
                    sortString = sortString + " ASC";
                else
                    sortString = sortString + " DESC";
            }

            // Both views cover the same table with CurrentRows, so deleted rows appear on neither
            // side. The two marker filters do not overlap, so a row is never shown on both sides.
            DataView viewLeft = new DataView(table, _leftRowFilter, sortString, DataViewRowState.CurrentRows);
            DataView viewRight = new DataView(table, _rightRowFilter, sortString, DataViewRowState.CurrentRows);

            if (!String.IsNullOrEmpty(WhereClauseLeft))
            {
                viewLeft.RowFilter = "( " + viewLeft.RowFilter + " ) AND ( " + WhereClauseLeft + " )";
            }
            if (!String.IsNullOrEmpty(WhereClauseRight))
            {
                viewRight.RowFilter = "( " + viewRight.RowFilter + " ) AND ( " + WhereClauseRight + " )";
            }

            //set the data for display
            BindingSource bsLeft = new BindingSource();
            BindingSource bsRight = new BindingSource();

            // Painting is frozen and the scroll bars are switched off while the binding sources
            // are filled, then both are restored. The grids receive their new data sources only
            // after painting resumes.
            FreezePainting(true);
            ScrollBars leftScrollBars = this.gridLeftTable.ScrollBars;
            ScrollBars rightScrollBars = this.gridRightTable.ScrollBars;

            this.gridLeftTable.FreezePainting = true;
            this.gridRightTable.FreezePainting = true;

            // this trick gets around a really annoying problem in the dataGridView where
            // thousands of rows are getting bound and scroll bars appear/disappear .. nasty
            this.gridLeftTable.ScrollBars = ScrollBars.None;
            this.gridLeftTable.HScrollBar.Visible = true;
            this.gridLeftTable.VScrollBar.Visible = true;

            this.gridRightTable.ScrollBars = ScrollBars.None;
            this.gridRightTable.HScrollBar.Visible = true;
            this.gridRightTable.VScrollBar.Visible = true;

            // bind the table to the grid
            bsLeft.DataSource = viewLeft;

            bsRight.DataSource = viewRight;

            //put stuff back
            this.gridLeftTable.ScrollBars = leftScrollBars;
            this.gridRightTable.ScrollBars = rightScrollBars;

            this.gridLeftTable.FreezePainting = false;
            this.gridRightTable.FreezePainting = false;
            FreezePainting(false);

            gridLeftTable.DataSource = bsLeft;
            gridRightTable.DataSource = bsRight;
        }

        #endregion


        #region EventHandlers

        // search as you type
        void gridLeftTable_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each printable key extends _currentSearchString, Backspace removes its last
            // character and Delete clears it, and then the left grid jumps to the nearest row.
            // Nothing happens without columns, and Enter is left to the KeyDown path.
            if (gridLeftTable.Columns.Count == 0)
                return;

            if ((e.KeyChar == '\r') || (e.KeyChar == '\n'))
                return;

            if (dontSearchOnKeyPress)
            {
                dontSearchOnKeyPress = false;
                return;
            }

            string saveCurrentSearchString = _currentSearchString;
            string incomingString = saveCurrentSearchString;

            // get the incoming string and poke it into any mask that wants it
            MaskedTextProvider mtp = null;

            // With a Mask, the saved text is first checked against it and discarded if it no
            // longer fits. The final search text then comes from the provider, including literal
            // characters up to the last assigned position.
            if (!String.IsNullOrEmpty(_Mask))
            {
                mtp = new MaskedTextProvider(_Mask);
            }

            if (mtp != null)
            {
                mtp.SkipLiterals = true;
                if (!mtp.VerifyString(incomingString))
                    incomingString = string.Empty;
                mtp.Set(incomingString);
            }

            // Backspace and Delete are recognised by the characters KeyPressManager maps those
            // keys to.
            char backSpaceChar = LanbeLia.UserInterface.KeyPressManager.KeyToChar(Keys.Back, false);
            char deleteChar = LanbeLia.UserInterface.KeyPressManager.KeyToChar(Keys.Delete, false);

            if (e.KeyChar == backSpaceChar)
            {
                if (incomingString.Length > 0)
                {
                    incomingString = incomingString.Substring(0, incomingString.Length - 1);

                    if (mtp != null)
                    {
                        int pos = mtp.LastAssignedPosition;
                        mtp.RemoveAt(pos);
                    }
                }
            }
            else if (e.KeyChar == deleteChar)
            {
                incomingString = string.Empty;

                if (mtp != null)
                {
                    mtp.Set(string.Empty);
                }
            }
            else
            {
                // regular key is incoming (probably)
                char incomingChar = e.KeyChar;
                // Any other control character ends the handler without searching.
                if (char.IsControl(incomingChar)) return;

                if (mtp != null)
                {
                    string testString = incomingString + incomingChar.ToString();

                    // The first character is verified with literals not skipped, and every later
                    // one with SkipLiterals on. A character the mask rejects is dropped, leaving
                    // the text unchanged.
                    if (testString.Length - 1 == 0)
                        mtp.SkipLiterals = false;
                    else
                        mtp.SkipLiterals = true;

                    if (mtp.VerifyString(testString))
                    {
                        incomingString = incomingString + incomingChar.ToString();
                        mtp.Set(incomingString);
                    }
                }
                else
                {
                    incomingString = incomingString + incomingChar.ToString();
                }
            }

            // Unchanged text, such as a rejected character or Backspace on empty text, skips the
            // search.
            if (saveCurrentSearchString == incomingString)
                return;

            if (mtp != null)
            {
                if (incomingString.Length >= 0)
                    _currentSearchString = mtp.ToString(0, mtp.LastAssignedPosition + 1);
            }
            else
            {
                _currentSearchString = incomingString;
            }

            // do binary search
            int max = gridLeftTable.Rows.Count - 1, min = 0, found = min + (max - min) / 2;

            // Binary search over the first column's text using string.CompareTo, which relies on
            // the left grid being sorted ascending by that column. It stops on an exact match, or
            // else on the insertion point clamped to the first or last row. Example with rows
            // Apple, Banana, Cherry, Date and text 'C': found starts at 1. Banana sorts before C,
            // so min and found become 2. Cherry sorts after C, so max becomes 1. Now min exceeds
            // max, found = min = 2, and Cherry is selected.
            while ((max >= min) && (found >= 0) && (found <= gridLeftTable.Rows.Count))
            {
                string itemAtRow = StringTools.GetString(gridLeftTable.Rows[found].Cells[0].Value);
                int compareToResult = itemAtRow.CompareTo(_currentSearchString);
                if (compareToResult == 0)
                    break;
                if (compareToResult > 0)
                {
                    if (found == 0)
                        break;
                    max = found - 1;
                }
                if (compareToResult < 0)
                {
                    if (found == gridLeftTable.Rows.Count - 1)
                        break;
                    min = found + 1;
                }

                if (max >= min)
                    found = min + (max - min) / 2;
                if (min > max)
                    found = min;
            }

            if (found >= 0 && found < gridLeftTable.Rows.Count)
            {
                // The flag stops the SelectionChanged handler from clearing the text while the
                // search changes the selection, so the next key extends the same text.
                _dontResetSearchString = true;

                gridLeftTable.ClearSelection();
                gridLeftTable.FirstDisplayedScrollingRowIndex = found;
                gridLeftTable.Rows[found].Selected = true;
                gridLeftTable.CurrentCell = gridLeftTable.Rows[found].Cells[0];

                _dontResetSearchString = false;
            }

        }

        /// <summary>
        /// Any selection change the search did not cause clears the typed text. An empty selection
        /// raises nothing. Recording side 1 lets the right grid's GotFocus report its selection
        /// when focus crosses over.
        /// </summary>
        void gridLeftTable_SelectionChanged(object sender, EventArgs e)
        {
            if (!_dontResetSearchString)
                _currentSearchString = string.Empty;

            if (this.SelectionChanged != null && gridLeftTable.SelectedRows.Count > 0)
            {
                DataRow selectedRow = null;
                if (gridLeftTable.SelectedRows.Count == 1)
                    selectedRow = ((DataRowView)gridLeftTable.SelectedRows[0].DataBoundItem).Row;

                this.SelectionChanged(true, gridLeftTable.SelectedRows.Count > 1, selectedRow);

                sideThatLastSentSelection = 1;
            }
        }
        /// <summary>
        /// Mirror of the left handler with false for the side. It leaves the search text alone,
        /// since only the left grid searches.
        /// </summary>
        void gridRightTable_SelectionChanged(object sender, EventArgs e)
        {
            if (this.SelectionChanged != null && gridRightTable.SelectedRows.Count > 0)
            {
                DataRow selectedRow = null;
                if (gridRightTable.SelectedRows.Count == 1)
                    selectedRow = ((DataRowView)gridRightTable.SelectedRows[0].DataBoundItem).Row;

                this.SelectionChanged(false, gridRightTable.SelectedRows.Count > 1, selectedRow);

                sideThatLastSentSelection = 2;
            }
        }

        /// <summary>
        /// Re-raises SelectionChanged for this grid's existing selection only when the left grid
        /// sent the last one, so repeated focus on the same side stays silent. While the value is
        /// still 0, neither grid re-sends.
        /// </summary>
        void gridRightTable_GotFocus(object sender, EventArgs e)
        {
            if (sideThatLastSentSelection == 1)
            {
                if (this.SelectionChanged != null && gridRightTable.SelectedRows.Count > 0)
                {
                    DataRow selectedRow = null;
                    if (gridRightTable.SelectedRows.Count == 1)
                        selectedRow = ((DataRowView)gridRightTable.SelectedRows[0].DataBoundItem).Row;

                    this.SelectionChanged(false, gridRightTable.SelectedRows.Count > 1, selectedRow);

                    sideThatLastSentSelection = 2;
                }
            }
        }

        /// <summary>
        /// Mirror: re-sends the left selection only when the right side sent the last one.
        /// </summary>
        void gridLeftTable_GotFocus(object sender, EventArgs e)
        {
            if (sideThatLastSentSelection == 2)
            {
                if (this.SelectionChanged != null && gridLeftTable.SelectedRows.Count > 0)
                {
                    DataRow selectedRow = null;
                    if (gridLeftTable.SelectedRows.Count == 1)
                        selectedRow = ((DataRowView)gridLeftTable.SelectedRows[0].DataBoundItem).Row;

                    this.SelectionChanged(true, gridLeftTable.SelectedRows.Count > 1, selectedRow);

                    sideThatLastSentSelection = 1;
                }
            }
        }

        /// <summary>
        /// Selects every row the right view shows and moves them with _movingAll set, then clears
        /// the leftover selection. Rows hidden by WhereClauseRight are not selected and stay right.
        /// </summary>
        void btnNone_Click(object sender, EventArgs e)
        {
            gridRightTable.SelectAll();
            _movingAll = true;
            MoveToLeftTable();
            _movingAll = false;
            gridRightTable.ClearSelection();
        }
        /// <summary>
        /// Same as None in the other direction, taking every row the left view shows.
        /// </summary>
        void btnAll_Click(object sender, EventArgs e)
        {
            gridLeftTable.SelectAll();

            _movingAll = true;
            MoveToRightTable();
            _movingAll = false;

            gridLeftTable.ClearSelection();
        }

        void btnCustom_Click(object sender, EventArgs e)
        {
            DoCustomWork();
            if (this.CustomWorkDone != null)
                CustomWorkDone();
        }

        /// <summary>
        /// An event can be invoked only inside its declaring class, so these let subclasses raise
        /// MoveRight, MoveLeft and CustomWorkDone, for example from DoCustomWork.
        /// </summary>
        protected void SendMoveRightEvent()
        {
            if (MoveRight != null)
                MoveRight();
        }
        protected void SendMoveLeftEvent()
        {
            if (MoveLeft != null)
                MoveLeft();
        }
        protected void SendWorkDoneEvent()
        {
            if (CustomWorkDone != null)
                CustomWorkDone();
        }

        void btnMoveToLeftTable_Click(object sender, EventArgs e)
        {
            MoveToLeftTable();
        }

        void btnMoveToRightTable_Click(object sender, EventArgs e)
        {
            MoveToRightTable();
        }

        /// <summary>
        /// Double-clicks on the header row (index -1) are ignored. A double-click on a row moves
        /// the grid's current selection, not just the clicked row.
        /// </summary>
        protected virtual void gridLeftTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            MoveToRightTable();
        }

        void gridRightTable_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            MoveToLeftTable();
        }

        /// <summary>
        /// The overridable hook sees the key first; if it handled the key, the next KeyPress skips
        /// type-ahead.
        /// </summary>
        void gridLeftTable_KeyDown(object sender, KeyEventArgs e)
        {
            OnGridLeftTableKeyDown(e);

            if (e.Handled)
                dontSearchOnKeyPress = true;
        }

        void gridRightTable_KeyDown(object sender, KeyEventArgs e)
        {
            OnGridRightTableKeyDown(e);

            if (e.Handled)
                dontSearchOnKeyPress = true;
        }

        #endregion


        #region Designer Modifications Region

        /// <summary>
        /// Disposed with the control in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        protected BTableLayoutPanel tableLayoutPanel1;
        protected BLabel labelLeftTable;
        protected BLabel labelRightTable;
        public BPanel panel1;
        protected BButton btnMoveToRightTable;
        protected BButton btnMoveToLeftTable;
        public BDataGridViewReadOnly gridLeftTable;
        public BDataGridViewReadOnly gridRightTable;
        protected BButton btnNone;
        protected BButton btnAll;
        protected BButton btnCustom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent Method
        /// <summary>
        /// Designer layout: a three-column table (50 percent, 61 pixels, 50 percent) with the
        /// labels in a 20-pixel top row and the left grid, button panel and right grid below. The
        /// constructor rearranges this for the stacked layout by column and row index, so changing
        /// the columns or rows here changes what those removals affect.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new BTableLayoutPanel();
            this.labelLeftTable = new BLabel();
            this.labelRightTable = new BLabel();
            this.gridLeftTable = new BDataGridViewReadOnly();
            this.gridRightTable = new BDataGridViewReadOnly();
            this.panel1 = new BPanel();
            this.btnCustom = new BButton();
            this.btnNone = new BButton();
            this.btnAll = new BButton();
            this.btnMoveToRightTable = new BButton();
            this.btnMoveToLeftTable = new BButton();

            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLeftTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRightTable)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.labelLeftTable, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelRightTable, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.gridLeftTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridRightTable, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(687, 242);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // labelLeftTable
            // 
            this.labelLeftTable.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelLeftTable.AutoSize = true;
            this.labelLeftTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelLeftTable.FlatStyle = FlatStyle.System;
            this.labelLeftTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLeftTable.Location = new System.Drawing.Point(3, 3);
            this.labelLeftTable.Name = "labelLeftTable";
            this.labelLeftTable.Size = new System.Drawing.Size(307, 13);
            this.labelLeftTable.TabIndex = 0;
            this.labelLeftTable.Text = "Left Table Name";
            // 
            // labelRightTable
            // 
            this.labelRightTable.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.labelRightTable.AutoSize = true;
            this.labelRightTable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelRightTable.FlatStyle = FlatStyle.System;
            this.labelRightTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightTable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRightTable.Location = new System.Drawing.Point(377, 3);
            this.labelRightTable.Name = "labelRightTable";
            this.labelRightTable.Size = new System.Drawing.Size(307, 13);
            this.labelRightTable.TabIndex = 1;
            this.labelRightTable.Text = "Right Table Name";
            // 
            // gridLeftTable
            // 
            this.gridLeftTable.AllowCustomStyle = true;
            this.gridLeftTable.AllowUserToAddRows = false;
            this.gridLeftTable.AllowUserToDeleteRows = false;
            this.gridLeftTable.AllowUserToResizeColumns = false;
            this.gridLeftTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridLeftTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridLeftTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridLeftTable.BackgroundColor = System.Drawing.Color.Silver;
            this.gridLeftTable.BorderStyle = BorderStyle.Fixed3D;
            this.gridLeftTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridLeftTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridLeftTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLeftTable.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridLeftTable.DeletionPrompt = true;
            this.gridLeftTable.Dock = DockStyle.Fill;
            this.gridLeftTable.EnableHeadersVisualStyles = false;
            this.gridLeftTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridLeftTable.GridColor = System.Drawing.Color.Silver;
            this.gridLeftTable.Location = new System.Drawing.Point(2, 22);
            this.gridLeftTable.Margin = new System.Windows.Forms.Padding(2);
            this.gridLeftTable.MultiSelect = false;
            this.gridLeftTable.Name = "gridLeftTable";
            this.gridLeftTable.ReadOnly = true;
            this.gridLeftTable.RowHeadersVisible = false;
            this.gridLeftTable.RowLineCount = 1;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            this.gridLeftTable.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridLeftTable.RowTemplate.Height = 18;
            this.gridLeftTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridLeftTable.ShowEditingIcon = false;
            this.gridLeftTable.Size = new System.Drawing.Size(309, 218);
            this.gridLeftTable.TabIndex = 2;
            this.gridLeftTable.UseDataBindings = false;
            // 
            // gridRightTable
            // 
            this.gridRightTable.AllowCustomStyle = true;
            this.gridRightTable.AllowUserToAddRows = false;
            this.gridRightTable.AllowUserToDeleteRows = false;
            this.gridRightTable.AllowUserToResizeColumns = false;
            this.gridRightTable.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridRightTable.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.gridRightTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRightTable.BackgroundColor = System.Drawing.Color.Silver;
            this.gridRightTable.BorderStyle = BorderStyle.Fixed3D;
            this.gridRightTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridRightTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gridRightTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRightTable.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridRightTable.DeletionPrompt = true;
            this.gridRightTable.Dock = DockStyle.Fill;
            this.gridRightTable.EnableHeadersVisualStyles = false;
            this.gridRightTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridRightTable.GridColor = System.Drawing.Color.Silver;
            this.gridRightTable.Location = new System.Drawing.Point(376, 22);
            this.gridRightTable.Margin = new System.Windows.Forms.Padding(2);
            this.gridRightTable.MultiSelect = false;
            this.gridRightTable.Name = "gridRightTable";
            this.gridRightTable.ReadOnly = true;
            this.gridRightTable.RowHeadersVisible = false;
            this.gridRightTable.RowLineCount = 1;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Navy;
            this.gridRightTable.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.gridRightTable.RowTemplate.Height = 18;
            this.gridRightTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRightTable.ShowEditingIcon = false;
            this.gridRightTable.Size = new System.Drawing.Size(309, 218);
            this.gridRightTable.TabIndex = 3;
            this.gridRightTable.UseDataBindings = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.Controls.Add(this.btnCustom);
            this.panel1.Controls.Add(this.btnNone);
            this.panel1.Controls.Add(this.btnAll);
            this.panel1.Controls.Add(this.btnMoveToRightTable);
            this.panel1.Controls.Add(this.btnMoveToLeftTable);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(316, 23);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(55, 216);
            this.panel1.TabIndex = 4;
            // 
            // btnCustom
            // 
            this.btnCustom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCustom.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnCustom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCustom.ForeColor = System.Drawing.Color.Black;
            this.btnCustom.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnCustom.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCustom.Location = new System.Drawing.Point(4, 119);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.ReadOnly = false;
            this.btnCustom.Size = new System.Drawing.Size(48, 23);
            this.btnCustom.TabIndex = 4;
            this.btnCustom.Text = "Custom";
            this.btnCustom.UseVisualStyleBackColor = false;
            this.btnCustom.Visible = false;
            // 
            // btnNone
            // 
            this.btnNone.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnNone.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnNone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNone.ForeColor = System.Drawing.Color.Black;
            this.btnNone.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnNone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNone.Location = new System.Drawing.Point(4, 90);
            this.btnNone.Name = "btnNone";
            this.btnNone.ReadOnly = false;
            this.btnNone.Size = new System.Drawing.Size(48, 23);
            this.btnNone.TabIndex = 3;
            this.btnNone.Text = "&None";
            this.btnNone.UseVisualStyleBackColor = false;
            // 
            // btnAll
            // 
            this.btnAll.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAll.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnAll.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAll.ForeColor = System.Drawing.Color.Black;
            this.btnAll.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAll.Location = new System.Drawing.Point(4, 61);
            this.btnAll.Name = "btnAll";
            this.btnAll.ReadOnly = false;
            this.btnAll.Size = new System.Drawing.Size(48, 23);
            this.btnAll.TabIndex = 2;
            this.btnAll.Text = "&All";
            this.btnAll.UseVisualStyleBackColor = false;
            // 
            // btnMoveToRightTable
            // 
            this.btnMoveToRightTable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMoveToRightTable.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMoveToRightTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveToRightTable.ForeColor = System.Drawing.Color.Black;
            this.btnMoveToRightTable.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMoveToRightTable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveToRightTable.Location = new System.Drawing.Point(4, 3);
            this.btnMoveToRightTable.Name = "btnMoveToRightTable";
            this.btnMoveToRightTable.ReadOnly = false;
            this.btnMoveToRightTable.Size = new System.Drawing.Size(48, 23);
            this.btnMoveToRightTable.TabIndex = 0;
            this.btnMoveToRightTable.Text = ">>";
            this.btnMoveToRightTable.UseVisualStyleBackColor = false;
            // 
            // btnMoveToLeftTable
            // 
            this.btnMoveToLeftTable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMoveToLeftTable.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMoveToLeftTable.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveToLeftTable.ForeColor = System.Drawing.Color.Black;
            this.btnMoveToLeftTable.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMoveToLeftTable.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMoveToLeftTable.Location = new System.Drawing.Point(3, 32);
            this.btnMoveToLeftTable.Name = "btnMoveToLeftTable";
            this.btnMoveToLeftTable.ReadOnly = false;
            this.btnMoveToLeftTable.Size = new System.Drawing.Size(49, 23);
            this.btnMoveToLeftTable.TabIndex = 1;
            this.btnMoveToLeftTable.Text = "<<";
            this.btnMoveToLeftTable.UseVisualStyleBackColor = false;
            // 
            // BTablePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "BTablePicker";
            this.Size = new System.Drawing.Size(690, 242);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLeftTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRightTable)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

    }
}
