/*
 * Extends the WinForms DataGridView with DataTable binding through one BindingSource, a
 * frozen-paint mode, row deletion with confirmation and record-view checks, themed cell colours,
 * balloon tips and index- or name-based column helpers. UpdateDataBindings configures columns from
 * a cached schema, binds a table or view, registers it with the enclosing record view and watches
 * column changes. ClearDataBindings reverses those steps and keeps the sort for the next bind.
 * FreezePainting captures the window into a bitmap that OnPaint shows while value and formatting
 * callbacks are skipped. Grid rows map to table rows through each row's DataRowView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.Security;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Interfaces;
using MelveTor.Interfaces.ControlInterfaces;
using MelveTor.RecordManagement;
using MelveTor.Security.User;
using MelveTor.Tools;

namespace LanbeLia.Controls.Internal
{
	/// <summary>
	/// Grid whose rows come from a BindingSource created at construction. Subclasses hook in
	/// through EditInPlace, SetColors, SetDataSourceOnBindingSource and the Fire methods for the
	/// deletion events.
	/// </summary>
	[Designer(typeof(ControlDesigner))]
	public class BDoubleBufferDataGridView : DataGridView, ISecuredItem, IReadOnly, IBDataGridView
    {
        #region Private Members
        protected const int WM_SETREDRAW = 0x000B;
        /// <summary>
        /// Helper built in the constructor from this grid; Dispose removes its subscriptions.
        /// </summary>
        BControlShared bControlShared = null;
        /// <summary>
        /// Set first in Dispose so OnCellFormatting and DrawToBitmap stop working on a control
        /// being torn down. Inside Dispose, the parameter of the same name shadows this field,
        /// which is why it is reached as this.disposing there.
        /// </summary>
        private bool disposing = false;
        private bool _DrawTextWithoutClippingChecks = false;
        private bool _DetachingControl = false;
        /// <summary>
        /// True only while OnMouseDown runs, so code reached from the base mouse-down handling can
        /// tell it is inside that call.
        /// </summary>
        private bool _HandlingMouseDown = false;
        /// <summary>
        /// When true, ClearDataBindings and PerformAdditionalBinding leave FreezePainting alone.
        /// Dispose sets it so that unbinding does not take a snapshot.
        /// </summary>
        private bool _DontAdjustFreezeStatusWhenBinding = false;
        /// <summary>
        /// Sort expression saved by ClearDataBindings before it removes the sort.
        /// PerformAdditionalBinding reapplies it on the next bind and then empties it.
        /// </summary>
        private string previousBindingSort = string.Empty;
        /// <summary>
        /// Backing field of FreezePainting, readable by subclasses without triggering the setter's
        /// snapshot or recompute side effects.
        /// </summary>
        protected bool _FreezePainting = false;
        private bool _UseDataBindings = false;
        /// <summary>
        /// Single binding source for the grid's lifetime. ClearDataBindings only nulls its
        /// DataSource, and this class never reassigns the field, so the BindingSource property
        /// stays non-null after construction.
        /// </summary>
        private BindingSource bindingSource;
        /// <summary>
        /// Snapshot of the window taken when FreezePainting turns on. While it is non-null, OnPaint
        /// draws it instead of the live grid.
        /// </summary>
        protected Bitmap gridBitmap;
        private string _DeletionDefaultText = "Are you sure you wish to delete this row?";
        private bool _DeletionPrompt = true;
        /// <summary>
        /// True while InternalDeleteRow removes a row; protected so subclasses can check it.
        /// </summary>
        protected bool inDeleteRow = false;
        private SecurityItem _SecurityItem = null;
        private bool _AllowCustomStyle = false;
        /// <summary>
        /// Created lazily by the BColumns property and then reused.
        /// </summary>
        private ColumnObjArray _BColumns = null;
        private bool _UseReportFavorites = true;
        /// <summary>
        /// Container created in InitializeComponent. It owns the BindingSource and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Getting BitBlt working
        /// <summary>
        /// DrawToBitmap uses these GDI and User32 calls to copy the grid's on-screen pixels into
        /// gridBitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);


        [DllImport("User32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("User32.dll")]
        public static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("User32")]
        protected static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
        #endregion

        #region Events
        /// <summary>
        /// Raised by DeleteRow before anything is removed. Handlers receive the data and grid row
        /// indexes and can set handled, suppress the confirmation or cancel through ref arguments.
        /// </summary>
        public event DeletingRow DeletingRow;
        /// <summary>
        /// Raised after a delete, and also after a DeletingRow handler reported that it handled the
        /// delete itself.
        /// </summary>
        public event DeletedRow DeletedRow;
        /// <summary>
        /// Raised by InternalDeleteRow just before the row is removed, after any confirmation has
        /// been accepted.
        /// </summary>
        public event DeletedRow DeletingRowAfterConfirmation;
        #endregion

        #region Properties
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool DrawTextWithoutClippingChecks {
            get {
                return _DrawTextWithoutClippingChecks;
            }
            set {
                if (_DrawTextWithoutClippingChecks == value) {
                    return;
                }
                _DrawTextWithoutClippingChecks = value;
            }
        }
        [DefaultValue(false)]
        public bool DetachingControl {
            get {
                return _DetachingControl;
            }
            set {
                if (_DetachingControl == value) {
                    return;
                }
                _DetachingControl = value;
            }
        }
        public bool HandlingMouseDown {
            get {
                return _HandlingMouseDown;
            }
        }
        /// <summary>
        /// These expose DataGridView's protected scroll bars to outside code.
        /// </summary>
        public ScrollBar VScrollBar {
            get {
                return this.VerticalScrollBar;
            }
        }
        public ScrollBar HScrollBar {
            get {
                return this.HorizontalScrollBar;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DontAdjustFreezeStatusWhenBinding {
            get {
                return _DontAdjustFreezeStatusWhenBinding;
            }
            set {
                if (_DontAdjustFreezeStatusWhenBinding == value) {
                    return;
                }
                _DontAdjustFreezeStatusWhenBinding = value;
            }
        }
        /// <summary>
        /// Turning this on while the grid is hidden is ignored, since there is nothing on screen to
        /// capture. On: the window is copied into gridBitmap, which OnPaint then shows, and value
        /// and formatting callbacks are skipped. Off: the snapshot is disposed and expression
        /// columns are recomputed, so values changed while frozen appear on the next paint.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool FreezePainting {
            get {
                return _FreezePainting;
            }
            set {
                if (_FreezePainting == value) {
                    return;
                }

                if (value && !Visible) {
                    return;
                }

                _FreezePainting = value;
                if (value) {
                    this.DrawToBitmap(ref gridBitmap);
                }
                else {
                    if (gridBitmap != null) {
                        gridBitmap.Dispose();
                        gridBitmap = null;
                    }
                    InvalidateExpressionColumns();
                }
            }
        }
        /// <summary>
        /// SetBindings sets this to true on the first bind; this class never sets it back to false.
        /// </summary>
        [DefaultValue(false)]
        public bool UseDataBindings {
            get {
                return _UseDataBindings;
            }
            set {
                if (_UseDataBindings == value) {
                    return;
                }
                _UseDataBindings = value;
            }
        }
        [Browsable(false)]
        public BindingSource BindingSource {
            get {
                return bindingSource;
            }
        }
        /// <summary>
        /// Resolves the DataTable behind the BindingSource in one of three ways: the table itself,
        /// the DataMember table of a DataSet, or the table under a DataView. Any other source, or
        /// no binding, gives null.
        /// </summary>
        [Browsable(false)]
        public DataTable BoundDataTable {
            get {
                if (!BindingSet) {
                    return null;
                }

                if (BindingSource.DataSource is DataTable) {
                    return BindingSource.DataSource as DataTable;
                }
                else if (BindingSource.DataSource is DataSet) {
                    return (BindingSource.DataSource as DataSet).Tables[BindingSource.DataMember];
                }
                else if (BindingSource.DataSource is DataView) {
                    return (BindingSource.DataSource as DataView).Table;
                }
                return null;
            }
        }
        /// <summary>
        /// True once the BindingSource has a DataSource. SetBindings relies on it to configure
        /// columns only on the first bind.
        /// </summary>
        [Browsable(false)]
        public bool BindingSet {
            get {
                if (BindingSource == null) {
                    return false;
                }
                if (BindingSource.DataSource == null) {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Subclasses override this. When it is true, InternalDeleteRow cancels a pending new row
        /// instead of calling Delete on it.
        /// </summary>
        [Browsable(false)]
        public virtual bool EditInPlace {
            get {
                return false;
            }
        }
        /// <summary>
        /// Takes the data row from the first selected cell, or failing that the first selected row.
        /// If that cell is in a header row, or at or past the new-row placeholder, the current
        /// cell's row is used instead when it differs. For example, with NewRowIndex 5, a selected
        /// cell in row 5 and the current cell in row 3, the result is the data row for grid row 3.
        /// Returns null when the grid is unbound or nothing usable is selected.
        /// </summary>
        [Browsable(false)]
        public DataRow SelectedDataRow
        {
            get
            {
                if (!BindingSet)
                {
                    return null;
                }

                if (SelectedCells.Count > 0)
                {
                    if (SelectedCells[0].RowIndex < 0 || (NewRowIndex >= 0 && SelectedCells[0].RowIndex >= NewRowIndex))
                    {
                        if (CurrentCell != null && CurrentCell.RowIndex != SelectedCells[0].RowIndex)
                        {
                            return DataRowFromGridIndex(CurrentCell.RowIndex);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    return DataRowFromGridIndex(SelectedCells[0].RowIndex);
                }
                else if (SelectedRows.Count > 0)
                {
                    if (SelectedRows[0].Index < 0 || (NewRowIndex >= 0 && SelectedRows[0].Index >= NewRowIndex))
                    {
                        return null;
                    }
                    return DataRowFromGridIndex(SelectedRows[0].Index);
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Grid index of the first selected cell or row, with no data mapping, or -1 when nothing
        /// is selected. Unlike SelectedDataRow, it can return the new-row index.
        /// </summary>
        [Browsable(false)]
        public int SelectedGridRowIndex
        {
            get
            {
                if (SelectedCells.Count > 0)
                {
                    return SelectedCells[0].RowIndex;
                }
                else if (SelectedRows.Count > 0)
                {
                    return SelectedRows[0].Index;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Title of the delete confirmation box, virtual so subclasses can supply their own.
        /// </summary>
        [Browsable(false)]
        protected virtual string DeletionTitle {
            get {
                return "Delete Item";
            }
        }
        [Category("Deletion")]
        [DefaultValue("Are you sure you wish to delete this row?")]
        [Description("Text to use in default deletion handling")]
        public string DeletionDefaultText {
            get {
                return _DeletionDefaultText;
            }
            set {
                if (_DeletionDefaultText == value) {
                    return;
                }
                _DeletionDefaultText = value;
            }
        }
        [Category("Deletion")]
        [Browsable(false)]
        [DefaultValue(true)]
        [Description("If true, prompt when clicking delete button")]
        public bool DeletionPrompt {
            get {
                return _DeletionPrompt;
            }
            set {
                if (_DeletionPrompt == value) {
                    return;
                }
                _DeletionPrompt = value;
            }

        }

        /// <summary>
        /// Walks up the parents to the nearest IRecordView, or stops at the first RecordChildForm
        /// and takes its RecordView, which may be null. DeleteRow uses the result for edit-mode and
        /// security checks.
        /// </summary>
        public IRecordView RecordView
        {
            get
            {
                Control parent = this.Parent;
                IRecordView view = null;

                for (; parent != null; parent = parent.Parent)
                {
                    if (parent is IRecordView)
                    {
                        view = parent as IRecordView;
                        break;
                    }
                    else if (parent is LanbeLia.Dialog.Base.RecordChildForm)
                    {
                        view = (parent as LanbeLia.Dialog.Base.RecordChildForm).RecordView;
                        break;
                    }
                }
                return view;
            }
        }

        /// <summary>
        /// Assigning a security item reapplies colours through SetColors. DeleteRow checks access
        /// to the item through SecurityManager before deleting.
        /// </summary>
        [DefaultValue(null)]
        public SecurityItem SecurityItem {
            get {
                return _SecurityItem;
            }
            set {
                _SecurityItem = value;
                if (Columns.Count > 0) {
                    Columns[0].DefaultCellStyle.ForeColor = Color.White;
                }
                SetColors();
            }
        }

        [Category("_Display Settings")]
        [DefaultValue(false)]
        [System.ComponentModel.Description("This will shut of all framework styling so you can change how it looks and still use the multi line stuff.")]
        public bool AllowCustomStyle {
            get {
                return _AllowCustomStyle;
            }
            set {
                if (_AllowCustomStyle == value) {
                    return;
                }
                _AllowCustomStyle = value;
            }
        }


        [DefaultValue(true)]
         [System.ComponentModel.Description("This value will only be honored if you have the property ApplicationGlobal.ApplicationConstants.UseDataGridReportFavorites=true, otherwise it is ignored.")]
         [System.ComponentModel.Category("Behavior")]
        public bool UseReportFavorites
        {
            get
            {
                return _UseReportFavorites;
            }
            set
            {
                if (_UseReportFavorites == value)
                {
                    return;
                }
                _UseReportFavorites = value;
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// With AutoGenerateColumns off, only columns added in the designer or through AddColumn
        /// appear, and SetBindings matches them to table fields by DataPropertyName. The
        /// BindingSource is registered with components, so it is disposed along with them.
        /// </summary>
        public BDoubleBufferDataGridView() {
            InitializeComponent();

            this.DoubleBuffered = true;
            bControlShared = new BControlShared(this);

            RowHeadersVisible = false;
            AllowUserToResizeRows = false;
            DoubleBuffered = true;
            AutoGenerateColumns = false;
            bindingSource = new BindingSource(this.components);
        }
        #endregion

        /// <summary>
        /// If the binding position points past the last item, it is pulled back to the last one.
        /// Errors raised while displaying or committing a value are cancelled and the default error
        /// dialog is turned off. Errors in other contexts reach the base handler with the caller's
        /// dialog flag unchanged.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e) {
            if (BindingSource != null) {
                if (BindingSource.Position >= BindingSource.Count) {
                    BindingSource.Position = BindingSource.Count - 1;
                }
            }

            if (e.Context == DataGridViewDataErrorContexts.Display) {
                e.Cancel = true;
                displayErrorDialogIfNoHandler = false;
            }

            if (e.Context == DataGridViewDataErrorContexts.Commit) {
                e.Cancel = true;
                displayErrorDialogIfNoHandler = false;
            }

            base.OnDataError(displayErrorDialogIfNoHandler, e);
        }
        /// <summary>
        /// Skipped while frozen or hidden, and for row indexes outside the bound table, so value
        /// requests never index past the table's rows.
        /// </summary>
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e) {
            if (FreezePainting || !Visible) {
                return;
            }
            //Prevent exceptions in design mode, and if something happens to the datatable.
            if (e.RowIndex < 0 || (BoundDataTable != null && e.RowIndex >= BoundDataTable.Rows.Count)) {
                return;
            }

            base.OnCellValueNeeded(e);
        }
        /// <summary>
        /// Vertical scrolls repaint the whole control rather than only the newly exposed area.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e) {
            base.OnScroll(e);
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll) {
                Invalidate();
            }
        }

        /// <summary>
        /// Selection colours depend on Focused (see OnCellPainting), so selected rows are repainted
        /// whenever focus arrives or leaves.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            foreach (DataGridViewRow row in SelectedRows) {
                InvalidateRow(row.Index);
            }
        }

        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            foreach (DataGridViewRow row in SelectedRows) {
                InvalidateRow(row.Index);
            }
        }

        /// <summary>
        /// DataGridView can reuse an editing control across cells, so the handler is removed before
        /// it is added, keeping exactly one subscription.
        /// </summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e) {
            base.OnEditingControlShowing(e);
            if (EditingControl != null) {
                EditingControl.TextChanged -= EditingControl_TextChanged;
                EditingControl.TextChanged += EditingControl_TextChanged;
            }
        }
        /// <summary>
        /// Every cell is painted in the grid's Font. Header and out-of-range rows get disabled
        /// colours only when the grid is disabled. Data cells in a disabled grid use
        /// SetDisabledColors. Read-only cells use SetReadOnlyColors when the grid is a
        /// BDataGridViewEdit with DrawReadOnlyWithNormalColors off, and otherwise follow the
        /// editable-cell rules. Those rules grey the text of read-only columns unless the cell is
        /// selected in a focused grid, and choose focused or unfocused selection colours.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
            e.CellStyle.Font = Font;

            if (e.RowIndex < 0 || e.RowIndex >= Rows.Count) {
                if (!Enabled) {
                    e.CellStyle.ForeColor = Color.DarkGray;
                    e.CellStyle.BackColor = BControlColors.DisabledBackColor;
                }
                base.OnCellPainting(e);
                return;
            }
            if (e.ColumnIndex < 0 || e.ColumnIndex > Columns.Count) {
                base.OnCellPainting(e);
                return;
            }

            // Records whether the row or this cell is selected, so read-only text keeps the
            // selection colour only while the grid has focus.
            bool row_Selected = false;

            if (!Enabled) {
                SetDisabledColors(e);
            }
            else if (ReadOnly || Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                if (this is LanbeLia.Controls.Common.BDataGridViewEdit && !(this as LanbeLia.Controls.Common.BDataGridViewEdit).DrawReadOnlyWithNormalColors)
                {
                    row_Selected = SetReadOnlyColors(e, row_Selected);
                }
                else
                {
                    if (Columns[e.ColumnIndex].ReadOnly && Enabled)
                    {
                        if (Rows[e.RowIndex].Selected || Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
                        {
                            row_Selected = true;
                        }
                        if (!row_Selected || (row_Selected && !Focused))
                        {
                            e.CellStyle.ForeColor = BControlColors.ReadOnlyText;
                        }
                    }
                    if (!Focused && Enabled)
                    {
                        e.CellStyle.SelectionForeColor = BControlColors.UnFocusedSelectedGridRowForeColor;
                        e.CellStyle.SelectionBackColor = BControlColors.UnFocusedSelectedGridRowColor;
                    }
                    else if (Focused && Enabled)
                    {
                        e.CellStyle.SelectionForeColor = BControlColors.SelectedForeColor;
                        e.CellStyle.SelectionBackColor = BControlColors.SelectedBackColor;
                    }
                }
            }
            else
            {
                if (Columns[e.ColumnIndex].ReadOnly && Enabled)
                {
                    if (Rows[e.RowIndex].Selected || Rows[e.RowIndex].Cells[e.ColumnIndex].Selected)
                    {
                        row_Selected = true;
                    }
                    if (!row_Selected || (row_Selected && !Focused))
                    {
                        e.CellStyle.ForeColor = BControlColors.ReadOnlyText;
                    }
                }
                if (!Focused && Enabled)
                {
                    e.CellStyle.SelectionForeColor = BControlColors.UnFocusedSelectedGridRowForeColor;
                    e.CellStyle.SelectionBackColor = BControlColors.UnFocusedSelectedGridRowColor;
                }
                else if (Focused && Enabled)
                {
                    e.CellStyle.SelectionForeColor = BControlColors.SelectedForeColor;
                    e.CellStyle.SelectionBackColor = BControlColors.SelectedBackColor;
                }
            }
            	
            
            base.OnCellPainting(e);
        }
    
        /// <summary>
        /// Applies the read-only palette: black text on the disabled background, with the focused
        /// read-only selection colour. When the grid lacks focus and the row or cell is selected,
        /// the selection switches to the unfocused read-only colours. Returns the updated selection
        /// flag to the caller.
        /// </summary>
        private bool SetReadOnlyColors(DataGridViewCellPaintingEventArgs e, bool row_Selected) {
            if (e.RowIndex >= 0 && e.RowIndex < Rows.Count && e.ColumnIndex >= 0 && e.ColumnIndex < Columns.Count) {
                if (Rows[e.RowIndex].Selected || Rows[e.RowIndex].Cells[e.ColumnIndex].Selected) {
                    row_Selected = true;
                }
            }
            e.CellStyle.ForeColor = Color.Black;
            e.CellStyle.BackColor = BControlColors.DisabledBackColor;

            e.CellStyle.SelectionForeColor = BControlColors.SelectedForeColor;
            e.CellStyle.SelectionBackColor = BControlColors.ReadOnlyBackColorFocused;
            if (!Focused & row_Selected) {
                e.CellStyle.SelectionBackColor = BControlColors.UnFocusedSelectedGridRowColorReadOnly;
                e.CellStyle.SelectionForeColor = Color.Black;
            }
            return row_Selected;
        }
        /// <summary>
        /// Uses the same grey text and background for normal and selected states, so selection does
        /// not show while the grid is disabled.
        /// </summary>
        private static void SetDisabledColors(DataGridViewCellPaintingEventArgs e) {
            e.CellStyle.ForeColor = Color.DarkGray;
            e.CellStyle.BackColor = BControlColors.DisabledBackColor;
            e.CellStyle.SelectionForeColor = Color.DarkGray;
            e.CellStyle.SelectionBackColor = BControlColors.DisabledBackColor;
        }

        /// <summary>
        /// Lets outside code run this grid's formatting on its own event args, including the freeze
        /// and range guards in OnCellFormatting.
        /// </summary>
        public void ForceCellFormatting(DataGridViewCellFormattingEventArgs e) {
            OnCellFormatting(e);
        }
        /// <summary>
        /// Formatting is skipped while the grid is frozen, hidden or disposing, and for rows
        /// outside the bound table. The base handler, and so CellFormatting subscribers, run only
        /// for live rows.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e) {
            var settings = ApplicationGlobal.ApplicationDatabaseSettings;
            //blocks stuff while painting.
            if (FreezePainting || !Visible) {
                return;
            }
            //Prevent exceptions in design mode, and if something happens to the datatable.
            if (e.RowIndex < 0 || (BoundDataTable != null && e.RowIndex >= BoundDataTable.Rows.Count) || disposing) {
                return;
            }

            base.OnCellFormatting(e);
        }
       
        /// <summary>
        /// While a freeze snapshot exists, it is drawn at the top-left corner and the grid itself
        /// is not painted. Exceptions from the base paint are caught and dropped here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            if (gridBitmap != null) {
                e.Graphics.DrawImage(gridBitmap, new Point(0, 0));
                return;
            }
            try {
                base.OnPaint(e);
            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// When users may reorder columns and the press lands on a column header, double buffering
        /// is switched off for the drag, and OnMouseUp turns it back on. The finally block clears
        /// HandlingMouseDown even if HitTest throws.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            try {
                _HandlingMouseDown = true;
                try {
                    base.OnMouseDown(e);
                }
                catch (Exception) {
                }
                HitTestInfo info = HitTest(e.X, e.Y);
                if (AllowUserToOrderColumns && info.Type == DataGridViewHitTestType.ColumnHeader) {
                    DoubleBuffered = false;
                }
            }
            finally {
                _HandlingMouseDown = false;
            }
        }
        /// <summary>
        /// Restores double buffering that OnMouseDown may have turned off for a header drag.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            if (!DoubleBuffered) {
                DoubleBuffered = true;
            }
        }

        /// <summary>
        /// Number-box columns get right-aligned headers.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e) {
            base.OnColumnAdded(e);
            if (e.Column.CellType == typeof(DataGridViewBNumberBoxCell)) {
                e.Column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Once the handle exists, colours are applied and a FixedSingle border is replaced by
        /// Fixed3D. The report-favourites menu item is added only at run time, and only when the
        /// application constant UseDataGridReportFavorites and this grid's UseReportFavorites are
        /// both true.
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();
            SetColors();
            if (BorderStyle == BorderStyle.FixedSingle) {
                BorderStyle = BorderStyle.Fixed3D;
            }

            if (!LanbeLia.UserInterface.ControlTools.DesignMode() && LanbeLia.Settings.ApplicationGlobal.ApplicationConstants != null)
            {
                if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.UseDataGridReportFavorites && UseReportFavorites)
                {
                    AddReportFavoriteToContextMenuStrip(ContextMenuStrip);
                }
            }
        }

        /// <summary>
        /// Font size is reapplied through ControlTools on every layout pass.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            ControlTools.SetFontSize(this);
        }

        /// <summary>
        /// The disposing flag is raised first so formatting stops. Shared subscriptions are then
        /// removed. Any binding is cleared with DontAdjustFreezeStatusWhenBinding set, so
        /// ClearDataBindings does not freeze painting and take a snapshot, and a leftover snapshot
        /// is released. Managed cleanup unhooks user-preference events and disposes the components
        /// container, which owns the BindingSource. Exceptions from the base Dispose are caught.
        /// </summary>
        protected override void Dispose(bool disposing) {
            this.disposing = true;
            if (!this.IsDisposed) {
                if (bControlShared != null) {
                    bControlShared.RemoveSubscriptions();
                }
                if (DataSource != null) {
                    DontAdjustFreezeStatusWhenBinding = true;
                    ClearDataBindings();
                }
                if (gridBitmap != null) {
                    gridBitmap.Dispose();
                    gridBitmap = null;
                }
            }
            if (disposing) {
                UnhookSystemEventUserPreferenceChangedEvent.UnhookObjects(new object[] { this });
                if (components != null) {
                    components.Dispose();
                }
            }
            try {
                base.Dispose(disposing);
            }
            catch {
            }
        }

        /// <summary>
        /// Hooked to the bound table's ColumnChanged in PerformAdditionalBinding. Each edit
        /// recomputes expression columns, except while painting is frozen, because releasing the
        /// freeze recomputes them anyway.
        /// </summary>
        void table_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (FreezePainting) {
                return;
            }
            InvalidateExpressionColumns();
        }

        /// <summary>
        /// With ForceCaps on in the database settings, text typed into a TextBoxBase-derived editor
        /// is upper-cased as it changes. A BTextBox with IgnoreForceCaps is left alone. The caret
        /// position is saved and restored because assigning Text moves it.
        /// </summary>
        void EditingControl_TextChanged(object sender, EventArgs e) {
            if (EditingControl != null && ApplicationGlobal.ApplicationDatabaseSettings != null && ApplicationGlobal.ApplicationDatabaseSettings.ForceCaps && EditingControl.GetType().IsSubclassOf(typeof(TextBoxBase))) {
                TextBoxBase bBox = EditingControl as TextBoxBase;
                int ss = bBox.SelectionStart;

                bool ignoreForceCaps = false;
                if (EditingControl is BTextBox && (EditingControl as BTextBox).IgnoreForceCaps) {
                    ignoreForceCaps = true;
                }
                if (!ignoreForceCaps) {
                    EditingControl.Text = EditingControl.Text.ToUpper();
                }
                bBox.SelectionStart = ss;
            }
        }


        /// <summary>
        /// Delegates to DatabaseFormLinker to add this grid's report-favourites item to the given
        /// menu. OnCreateControl passes the grid's own ContextMenuStrip.
        /// </summary>
        public void AddReportFavoriteToContextMenuStrip(ContextMenuStrip contextMenuStrip) {
            DatabaseFormLinker.AddGridReportFavoritesContextMenuItem(this, contextMenuStrip);
        }

        /// <summary>
        /// Shows an error balloon with no custom duration; passing 0 keeps the balloon's existing
        /// show time.
        /// </summary>
        public void ShowGridErrorBalloon(int rowIndex, int columnIndex, string errorMessage) {
            ShowGridErrorBalloon(rowIndex, columnIndex, errorMessage, 0); //0 = Don't alter time
        }
		/// <summary>
		/// Shows a balloon tip with a warning or error icon from a certain column and row of the grid.
		/// This balloon will attempt to show on the screen on the cell you send to it.
		/// If the cell is off screen then it attempts to show the cell correctly.
		/// Right now, off top and left of the screen will be the only type of positioning that handles itself correctly.
		/// You can always check for usercontrol/form visibility and pop the form open if it is supressed.
		/// </summary>
		/// <param name="rowIndex">The row to show the error from</param>
		/// <param name="columnIndex">The column to show the error from</param>
		/// <param name="errorMessage">The error/warning message to show</param>
		/// <param name="displayTimeInMS">If you specify a value > 0 then the balloon will close after the specified time here.</param>
        public void ShowGridErrorBalloon(int rowIndex, int columnIndex, string errorMessage, int displayTimeInMS) {
            ShowGridErrorBalloon(rowIndex, columnIndex, errorMessage, displayTimeInMS, false);
        }
        /// <summary>
        /// Title and icon are Error by default and Warning when warning is true.
        /// </summary>
        public void ShowGridErrorBalloon(int rowIndex, int columnIndex, string errorMessage, int displayTimeInMS, bool warning) {
            string tipTitle = "Error";
            BalloonTipIcon icon = BalloonTipIcon.Error;
            if (warning ) {
                tipTitle = "Warning";
                icon = BalloonTipIcon.Warning;
            }
            ShowGridBalloon(rowIndex, columnIndex, tipTitle, errorMessage, displayTimeInMS, icon);
        }

		/// <summary>
		/// Shows a balloon tip from the grid with the specified speifications.
		/// This balloon will attempt to show on the screen on the cell you send to it.
		/// If the cell is off screen then it attempts to show the cell correctly.
		/// Right now, off top and left of the screen will be the only type of positioning that handles itself correctly.
		/// You can always check for usercontrol/form visibility and pop the form open if it is supressed.
		/// </summary>
		/// <param name="rowIndex">The row to show the balloon from</param>
		/// <param name="columnIndex">The column to show the balloon from</param>
		/// <param name="tipTitle">The title of the balloon</param>
		/// <param name="message">The message of the balloon</param>
		/// <param name="displayTimeInMS">If you specify a value > 0 then the balloon will close after the specified time here.</param>
		/// <param name="balloonTipIcon">The icon to use for the balloon.</param>
        public void ShowGridBalloon(int rowIndex, int columnIndex, string tipTitle, string message,  int displayTimeInMS, BalloonTipIcon balloonTipIcon) {
            // The target row is scrolled into view first. Example with
            // FirstDisplayedScrollingRowIndex 10 and 8 rows displayed: row 3 becomes the first row
            // shown. Row 25 is past 10 + 8, so the first row becomes 25 - 8 + 1 = 18, leaving row
            // 25 at the bottom. Both results are clamped to 0 through Rows.Count - 1.
            if (Rows.Count > 0) {
                if (rowIndex < FirstDisplayedScrollingRowIndex) {
                    FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(rowIndex, Rows.Count - 1));
                }
                else if (rowIndex > (FirstDisplayedScrollingRowIndex + DisplayedRowCount(false))) {
                    FirstDisplayedScrollingRowIndex = Math.Min(Math.Max(0, (rowIndex-DisplayedRowCount(false) + 1)), Rows.Count-1);
                }
            }
            // Indexes past the last row or column are pulled back to the last one before the cell
            // rectangle is read.
            rowIndex = Math.Min(rowIndex, Rows.Count - 1);
            columnIndex = Math.Min(columnIndex, Columns.Count - 1);

            //BalloonTip needs to be shown on a visible control.
            //Let's find the first tab control above us, and show the correct tabpage if required.
            if (!Visible) {
                TabControl ctrl = null;
                TabPage page = null;
                // The loop does not stop at the first match, so the outermost TabPage and
                // TabControl among the ancestors are the ones selected.
                for (Control parent = Parent; parent != null; parent = parent.Parent) {
                    if (parent is TabPage) {
                        page = parent as TabPage;
                    }
                    if (parent is TabControl) {
                        ctrl = parent as TabControl;
                    }
                }
                if (ctrl != null && page != null) {
                    ctrl.SelectTab(page);
                }
            }
            // The cell rectangle is converted to screen coordinates before the balloon is
            // formatted against it with bottom-middle alignment.
            Rectangle rect = GetCellDisplayRectangle(columnIndex, rowIndex, true);
            rect = RectangleToScreen(rect);
            string midText = message;
            BalloonTip balloon = BalloonTip.GetBallonTip();
            // A non-positive time leaves the balloon's show duration as it was.
            if (displayTimeInMS > 0) {
                balloon.BalloonShowDuration = displayTimeInMS;
            }
            balloon.Format(rect, BalloonTipType.MessageBalloon, tipTitle, midText, BalloonAlignment.BottomMiddle, balloonTipIcon);
            balloon.Show();
        }

        /// <summary>
        /// Maps a column type to a new column instance. TextBox, ReadOnly and Special all produce a
        /// text-box column, and number boxes start editable with two decimal places and comma
        /// grouping. A type with no case returns null. AddColumn assigns to the result, so callers
        /// of AddColumn must pass one of the listed types.
        /// </summary>
        public static DataGridViewColumn GetNewColumnFromType(GridColumnTypes columnType) {
            DataGridViewColumn column = null;
            switch (columnType) {
                case GridColumnTypes.LinkLabel:
                    DataGridViewBLinkLabelColumn c = new DataGridViewBLinkLabelColumn();
                    column = c;
                    break;
                case GridColumnTypes.TextBox:
                case GridColumnTypes.ReadOnly:
                case GridColumnTypes.Special:
                    DataGridViewBTextBoxColumn c0 = new DataGridViewBTextBoxColumn();
                    column = c0;
                    break;
                    
                case GridColumnTypes.NumberBox:
                    DataGridViewBNumberBoxColumn c1 = new DataGridViewBNumberBoxColumn();
                    c1.ReadOnly = false;
                    c1.DecimalPlaces = 2;
                    c1.UseComma = true;
                    column = c1;
                    break;
                case GridColumnTypes.DateBox:
                    DataGridViewBDateTextBoxColumn c2 = new DataGridViewBDateTextBoxColumn();
                    column = c2;
                    break;
                case GridColumnTypes.GLNumber:
                    DataGridViewGLNumberColumn c3 = new DataGridViewGLNumberColumn();
                    column = c3;
                    break;
                case GridColumnTypes.TextboxWithLookup:
                    DataGridViewBLookupTextBoxColumn c4 = new DataGridViewBLookupTextBoxColumn();
                    column = c4;
                    break;
                case GridColumnTypes.MaskedTextBox:
                    DataGridViewBMaskedTextBoxColumn c5 = new DataGridViewBMaskedTextBoxColumn();
                    column = c5;
                    break;
                case GridColumnTypes.Button:
                    DataGridViewBButtonColumn c6 = new DataGridViewBButtonColumn();
                    column = c6;
                    break;
                case GridColumnTypes.Checkbox:
                    DataGridViewBCheckBoxColumn c7 = new DataGridViewBCheckBoxColumn();
                    column = c7;
                    break;
                case GridColumnTypes.Combo:
                    DataGridViewBComboBoxColumn c8 = new DataGridViewBComboBoxColumn();
                    column = c8;
                    break;
            }
            return column;
        }
        /// <summary>
        /// Returns null for an index that maps outside the table. That includes the detached or
        /// unbound-item case, where GridRowToDataRow returns the table's row count.
        /// </summary>
        public DataRow DataRowFromGridIndex(int gridRowIndex) {
            if (BoundDataTable == null) {
                return null;
            }
            int dataRowIndex = GridRowToDataRow(gridRowIndex);
            if (dataRowIndex < BoundDataTable.Rows.Count && dataRowIndex >= 0) {
                return BoundDataTable.Rows[dataRowIndex];
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// An index equal to the row count means one past the end and creates a row through AddRow.
        /// For example, with 4 rows: index 3 returns the last row, 4 appends a fifth, and 5 returns
        /// null.
        /// </summary>
        public DataRow DataRowFromDataIndex(int dataRowIndex) {
            if (BoundDataTable == null) {
                return null;
            }
            if (dataRowIndex < BoundDataTable.Rows.Count) {
                return BoundDataTable.Rows[dataRowIndex];
            }
            else if (dataRowIndex == BoundDataTable.Rows.Count) {
                return AddRow();
            }
            return null;
        }
        /// <summary>
        /// Negative grid indexes come back unchanged, and an unbound grid returns the grid index as
        /// is. When bound, indexes beyond the BindingSource or the grid give -1. Otherwise the
        /// row's DataRowView is followed to its DataRow and that row's position in the table is
        /// returned, so sorting or filtering in a bound DataView does not shift the mapping. A
        /// detached row, or one with no bound item, maps to the table's row count, such as 4 for a
        /// four-row table. If the row is not found in its table, the grid index is kept.
        /// </summary>
        public int GridRowToDataRow(int gridRowIndex) {
            if (gridRowIndex < 0) {
                return gridRowIndex;
            }
            int dataRowIndex = gridRowIndex;
            if (BindingSource.DataSource != null) {
                if (BindingSource.Count <= gridRowIndex) {
                    return -1;
                }
                if (gridRowIndex >= Rows.Count) {
                    return -1;
                }
                if ((DataRowView)Rows[gridRowIndex].DataBoundItem != null) {
                    DataRow row = ((DataRowView)Rows[gridRowIndex].DataBoundItem).Row;
                    if (row.RowState == DataRowState.Detached) {
                        dataRowIndex = BoundDataTable.Rows.Count;
                    }
                    else {
                        int iRow = row.Table.Rows.IndexOf(row);
                        if (iRow >= 0) {
                            dataRowIndex = iRow;
                        }
                    }
                }
                else {
                    dataRowIndex = BoundDataTable.Rows.Count;
                }
            }
            return dataRowIndex;
        }

        /// <summary>
        /// Unbound grids get a blank grid row, and null is returned. Bound grids get a new DataRow
        /// appended to the table; any pending edit on the binding source is then cancelled, and the
        /// new row is returned.
        /// </summary>
        public DataRow AddRow() {
            DataTable table = BoundDataTable;
            if (table == null) {
                Rows.Add();
                return null;
            }
            else {
                DataRow row = table.NewRow();
                table.Rows.Add(row);
                BindingSource.CancelEdit();
                return row;
            }
        }

        /// <summary>
        /// Replaces gridBitmap with a bitmap the size of the client area, at least 1 by 1 so an
        /// empty client area still yields a valid bitmap. If the control is alive and has a handle,
        /// the window's pixels are then copied into it with BitBlt. Both device contexts are
        /// released after the copy, and the result stays in the gridBitmap field that OnPaint
        /// draws.
        /// </summary>
        public void DrawToBitmap(ref Bitmap bitmap) {
            if (gridBitmap != null) {
                gridBitmap.Dispose();
            }
            gridBitmap = new Bitmap(Math.Max(ClientRectangle.Width, 1), Math.Max(ClientRectangle.Height, 1));

            if (IsDisposed  || disposing) { return; }
            if (!IsHandleCreated) { return; }
            IntPtr rowDC = GetDC(Handle);
            Graphics graphics = Graphics.FromImage(gridBitmap);
            IntPtr formdc = graphics.GetHdc();
            BitBlt(formdc, 0, 0, gridBitmap.Width, gridBitmap.Height, rowDC, 0, 0, 0x00CC0020);
            ReleaseDC(Handle, rowDC);
            graphics.ReleaseHdc(formdc);
            graphics.Dispose();
        }

        /// <summary>
        /// Checks run in a fixed order: security access, then the new-row placeholder, then the
        /// enclosing record view. The record view may require the edit button, refuse edit mode on
        /// security grounds, or veto the switch to edit mode. Each check returns without raising
        /// events. The grid index is then mapped to a data index once, and every event raised
        /// receives both indexes.
        /// </summary>
        public virtual void DeleteRow(int rowIndex) {
            if (!SecurityManager.HasAccess(SecurityItem, true)) {
                return;
            }
            if (rowIndex == NewRowIndex) {
                return;
            }
            if (RecordView != null) {
                if (RecordView.RecordEditMode == RecordEditMode.View && RecordView.ViewRequiresEditButtonToEdit && !RecordView.UserClickedEditButton) {
                    RecordView.ShowMustClickEditButtonError();
                    return;
                }
                if (!RecordView.CheckEditModeSecurity(RecordEditMode.Edit, true)) {
                    return;
                }
                if (!RecordView.OnRecordEditModeChanging(RecordEditMode.Edit)) {
                    return;
                }
            }

            // DeletingRow handlers set these through ref. cancel stops everything, handled skips
            // both the prompt and the delete here, and supressconfirmation skips only the prompt.
            bool cancel = false;
            bool handled = false;
            bool supressconfirmation = false;
            int dataRowIndex = GridRowToDataRow(rowIndex);
            if (DeletingRow != null) {
                DeletingRow(dataRowIndex, rowIndex, ref handled, ref supressconfirmation, ref cancel);
            }
            if (cancel) {
                return;
            }
            if (!handled) {
                // With DeletionPrompt false, or a handler suppressing the confirmation, the row
                // is deleted without asking.
                if (DeletionPrompt) {
                    if (!supressconfirmation) {
                        DialogResult result = LanbeLia.UserInterface.BMessageBox.Show(DeletionDefaultText, DeletionTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) {
                            return;
                        }
                    }
                }
                InternalDeleteRow(rowIndex, dataRowIndex);
            }
            // DeletedRow is raised after the delete, and also when a handler set handled.
            if (DeletedRow != null) {
                DeletedRow(dataRowIndex, rowIndex);
            }
        }

        /// <summary>
        /// Bound rows are removed through their DataRow. Delete marks the row deleted, or removes
        /// it outright if it was added and never accepted. With EditInPlace, a data index equal to
        /// the table's row count marks a pending new item, so the binding source edit is cancelled
        /// instead. Unbound grids remove the grid row directly. DeletedRow is raised here only when
        /// callDeletedRow is set, since DeleteRow raises it itself.
        /// </summary>
        protected void InternalDeleteRow(int rowIndex, int dataRowIndex, bool callDeletedRow = false) {
            if (DeletingRowAfterConfirmation != null) {
                DeletingRowAfterConfirmation(dataRowIndex, rowIndex);
            }
            inDeleteRow = true;
            if (BindingSource.DataSource != null) {
                DataTable table = BoundDataTable;
                DataRow row = null;
                if (((DataRowView)Rows[rowIndex].DataBoundItem).Row != null) {
                    row = ((DataRowView)Rows[rowIndex].DataBoundItem).Row;
                }
                if (EditInPlace) {
                    if (dataRowIndex == table.Rows.Count) {
                        BindingSource.CancelEdit();
                    }
                    else {
                        row.Delete();
                    }
                }
                else {
                    row.Delete();
                }

            }
            else {
                Rows.RemoveAt(rowIndex);
            }
            inDeleteRow = false;
            if (callDeletedRow) {
                if (DeletedRow != null) {
                    DeletedRow(dataRowIndex, rowIndex);
                }
            }
        }

        /// <summary>
        /// Undoes a binding, and does nothing when nothing is bound. In order: the ColumnChanged
        /// handler is removed, then the parent record view's dictionary entry, which must go while
        /// DataSource is still set because it is used as the key. Painting is frozen unless that is
        /// suppressed, list-change events stop, and any sort is saved to previousBindingSort before
        /// it is removed. The table's Control marker is then removed, and finally both data sources
        /// are cleared.
        /// </summary>
        public virtual void ClearDataBindings() {
            if (BindingSource.DataSource != null) {
                if (BoundDataTable != null) {
                    BoundDataTable.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
                }
                RemoveBindingsFromParentDictionary();

                if (!DontAdjustFreezeStatusWhenBinding) {
                    FreezePainting = true;
                }
                // RaiseListChangedEvents stays off until PerformAdditionalBinding turns it back on
                // and resets the bindings.
                BindingSource.RaiseListChangedEvents = false;
                if (!String.IsNullOrEmpty(BindingSource.Sort)) {
                    previousBindingSort = BindingSource.Sort;
                    BindingSource.RemoveSort();
                }
                if (BoundDataTable != null && BoundDataTable.ExtendedProperties.ContainsKey("Control")) {
                    BoundDataTable.ExtendedProperties.Remove("Control");
                }
                BindingSource.DataSource = null;
                DataSource = null;
            }
        }


        /// <summary>
        /// Binding runs in a fixed order. SetBindings configures columns and suspends layout, but
        /// only when no source is set, as after ClearDataBindings. The table then goes to the
        /// BindingSource through the overridable SetDataSourceOnBindingSource. Finally,
        /// PerformAdditionalBinding completes the wiring and resumes layout.
        /// </summary>
        public virtual void UpdateDataBindings(DataTable table) {
            if (IsDisposed) { return; }
            SetBindings(table);

            SetDataSourceOnBindingSource(table);

            PerformAdditionalBinding(table);
        }

        /// <summary>
        /// Follows the same steps for a DataView. Columns are configured from the view's table, but
        /// the BindingSource is bound to the view itself so its sort and filter apply, while
        /// BoundDataTable still reports the underlying table.
        /// </summary>
        public virtual void UpdateDataBindings(DataView view) {
            DataTable table = view.Table;
            SetBindings(table);

            BindingSource.DataSource = view;

            PerformAdditionalBinding(table);
        }

        /// <summary>
        /// Stores this grid under the table's Control extended property. Any earlier entry is
        /// removed first, since adding a duplicate key to the property collection throws.
        /// </summary>
        private void PerformAdditionalBinding(DataTable table) {
            if (table != null) {
                if (table.ExtendedProperties.Contains("Control")) {
                    table.ExtendedProperties.Remove("Control");
                }
                table.ExtendedProperties.Add("Control", this);
            }
            //Do this to make BindingSource work with SortMode
            DataSource = BindingSource;
            // A sort saved by ClearDataBindings is put back on the new source, and OnSorted is
            // raised so Sorted subscribers hear of it.
            if (!String.IsNullOrEmpty(previousBindingSort)) {
                BindingSource.Sort = previousBindingSort;
                OnSorted(new EventArgs());
                previousBindingSort = String.Empty;
            }

            if (table != null) {
                AddBindingsToParentDictionary();
            }
            // If ClearDataBindings switched list-change events off, they are switched back on and
            // the bindings reset so the grid reloads from the new source. If the reset changed the
            // row count, any pending edit on the binding source is cancelled.
            if (!BindingSource.RaiseListChangedEvents) {
                BindingSource.RaiseListChangedEvents = true;
                int cnt = Rows.Count;
                BindingSource.ResetBindings(false);
                if (cnt != Rows.Count) {
                    BindingSource.CancelEdit();
                }
            }
            if (!DontAdjustFreezeStatusWhenBinding) {
                FreezePainting = false;
            }
            // Matches the SuspendLayout that SetBindings performs on a first bind.
            ResumeLayout();
            if (table != null) {

                // Removing before adding keeps one ColumnChanged subscription per table, even when
                // the same table is bound again.
                table.ColumnChanged -= new DataColumnChangeEventHandler(table_ColumnChanged);
                table.ColumnChanged += new DataColumnChangeEventHandler(table_ColumnChanged);
            }
        }

        /// <summary>
        /// Runs only when nothing is bound yet. Schemas are cached per table name in
        /// ApplicationGlobal.TableSchemaDictionary and fetched through DatabaseFormLinker on a
        /// miss. The fetch is skipped for the Public application type, whose uncached tables get no
        /// schema. A fetch that returns null is not cached, so it is tried again on the next bind.
        /// </summary>
        private void SetBindings(DataTable table) {
            if (!BindingSet) {
                this.SuspendLayout();
                UseDataBindings = true;
                DataTable schema = null;
                if (table != null) {
                    if (!ApplicationGlobal.TableSchemaDictionary.ContainsKey(table.TableName)) {
                        if (ApplicationGlobal.ApplicationConstants.ApplicationType != ApplicationType.Public) {
                            schema = DatabaseFormLinker.GetTableSchema(table.TableName);
                            if (schema != null) {
                                schema.TableName = table.TableName;
                                ApplicationGlobal.TableSchemaDictionary[table.TableName] = schema;
                            }
                        }
                    }
                    else {
                        schema = ApplicationGlobal.TableSchemaDictionary[table.TableName];
                    }
                }

                // Columns without a DataPropertyName are bound by their Name. For fields the
                // schema marks non-nullable, check-box columns show a null value as false
                // (unchecked), and other columns get a NullValue of null.
                foreach (System.Windows.Forms.DataGridViewColumn column in Columns) {
                    if (String.IsNullOrEmpty(column.DataPropertyName)) {
                        column.DataPropertyName = column.Name;
                    }
                    if (schema != null) {
                        if (schema.Columns.Contains(column.DataPropertyName)) {
                            if (typeof(DataGridViewCheckBoxColumn).IsAssignableFrom(column.GetType())) {
                                if (!schema.Columns[column.DataPropertyName].AllowDBNull) {
                                    column.DefaultCellStyle.NullValue = false;
                                }
                            }
                            else {
                                if (!schema.Columns[column.DataPropertyName].AllowDBNull) {
                                    column.DefaultCellStyle.NullValue = null;
                                }
                            }
                        }
                    }
                }
            
            }
        }

        /// <summary>
        /// Overridable point where a subclass can bind something other than the table itself.
        /// </summary>
        protected virtual void SetDataSourceOnBindingSource(DataTable table) {
            BindingSource.DataSource = table;
        }

        /// <summary>
        /// Clearing and restoring a DataColumn's Expression makes the DataTable recompute that
        /// computed column, and each grid column bound to it is then repainted. Expression columns
        /// in the parent tables of the bound table's relations are recomputed the same way.
        /// Controls listed under such a column's Controls extended property reread their bindings
        /// and repaint. This runs when FreezePainting ends and on each column change of the bound
        /// table.
        /// </summary>
        public void InvalidateExpressionColumns() {
            if (BoundDataTable != null) {
                foreach (DataColumn column in BoundDataTable.Columns) {
                    if (!String.IsNullOrEmpty(column.Expression)) {
                        foreach (DataGridViewColumn gridColumn in Columns) {
                            if (gridColumn.DataPropertyName == column.ColumnName) {
                                string expression = column.Expression;
                                column.Expression = String.Empty;
                                column.Expression = expression;
                                InvalidateColumn(gridColumn.Index);
                            }
                        }
                    }
                }
                if (BoundDataTable.ParentRelations.Count > 0) {
                    foreach (DataRelation relation in BoundDataTable.ParentRelations) {
                        if (relation.ParentTable != null) {
                            foreach (DataColumn parColumn in relation.ParentTable.Columns) {
                                if (!String.IsNullOrEmpty(parColumn.Expression)) {
                                    string expression = parColumn.Expression;
                                    parColumn.Expression = String.Empty;
                                    parColumn.Expression = expression;

                                    if (parColumn.ExtendedProperties.Contains("Controls")) {
                                        List<Control> controlList = parColumn.ExtendedProperties["Controls"] as List<Control>;
                                        foreach (Control ctrl in controlList) {
                                            if (ctrl != null) {
                                                foreach (Binding binding in ctrl.DataBindings) {
                                                    binding.ReadValue();
                                                }
                                                ctrl.Invalidate();
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Empty hook called from OnCreateControl and the SecurityItem setter, which subclasses
        /// override to apply their colours.
        /// </summary>
        protected virtual void SetColors() {
        }

        /// <summary>
        /// Registers the BindingSource in the BindingSourceDictionary of the nearest record view,
        /// found the same way as RecordView. A RecordChildForm without a RecordView ends the search
        /// with nothing registered. The key is the DataMember table for a DataSet, the underlying
        /// table for a DataView, and the data source itself otherwise. An existing key is left
        /// untouched, so the first BindingSource registered for a table keeps the entry.
        /// </summary>
        private void AddBindingsToParentDictionary() {
            if (BindingSource == null || BindingSource.DataSource == null) {
                return;
            }
            Dictionary<object, object> bindingDict = null;
            for (Control parent = Parent; parent != null; parent = parent.Parent) {
                if (parent is IRecordView) {
                    bindingDict = (parent as IRecordView).BindingSourceDictionary;
                    break;
                }
                else if (parent is LanbeLia.Dialog.Base.RecordChildForm) {
                    if ((parent as LanbeLia.Dialog.Base.RecordChildForm).RecordView != null) {
                        bindingDict = (parent as LanbeLia.Dialog.Base.RecordChildForm).RecordView.BindingSourceDictionary;
                        break;
                    }
                    else {
                        break;
                    }
                }
            }
            if (bindingDict != null) {
                if (BindingSource.DataSource is DataSet && (BindingSource.DataSource as DataSet).Tables.Contains(BindingSource.DataMember)) {
                    DataTable bindingTable = (BindingSource.DataSource as DataSet).Tables[BindingSource.DataMember];
                    if (!bindingDict.ContainsKey(bindingTable)) {
                        bindingDict[bindingTable] = BindingSource;
                        return;
                    }
                }
                else if (BindingSource.DataSource is DataView) {
                    DataTable bindingTable = (BindingSource.DataSource as DataView).Table;
                    if (!bindingDict.ContainsKey(bindingTable)) {
                        bindingDict[bindingTable] = BindingSource;
                        return;
                    }
                }
                else if (!bindingDict.ContainsKey(BindingSource.DataSource)) {
                    bindingDict[BindingSource.DataSource] = BindingSource;
                }
            }
        }

        /// <summary>
        /// Mirrors AddBindingsToParentDictionary, using the same parent search and key choice. It
        /// needs the BindingSource's DataSource to build the key, so ClearDataBindings calls it
        /// before clearing the source.
        /// </summary>
        private void RemoveBindingsFromParentDictionary() {
            if (BindingSource == null || BindingSource.DataSource == null) {
                return;
            }
            Dictionary<object, object> bindingDict = null;
            for (Control parent = Parent; parent != null; parent = parent.Parent) {
                if (parent is IRecordView) {
                    bindingDict = (parent as IRecordView).BindingSourceDictionary;
                    break;
                }
                else if (parent is LanbeLia.Dialog.Base.RecordChildForm) {
                    if ((parent as LanbeLia.Dialog.Base.RecordChildForm).RecordView != null) {
                        bindingDict = (parent as LanbeLia.Dialog.Base.RecordChildForm).RecordView.BindingSourceDictionary;
                        break;
                    }
                    else {
                        break;
                    }
                }
            }
            if (bindingDict != null) {
                if (BindingSource.DataSource is DataSet && (BindingSource.DataSource as DataSet).Tables.Contains(BindingSource.DataMember)) {
                    DataTable bindingTable = (BindingSource.DataSource as DataSet).Tables[BindingSource.DataMember];
                    if (bindingDict.ContainsKey(bindingTable)) {
                        bindingDict.Remove(bindingTable);
                        return;
                    }
                }
                else if (BindingSource.DataSource is DataView) {
                    DataTable bindingTable = (BindingSource.DataSource as DataView).Table;
                    if (bindingDict.ContainsKey(bindingTable)) {
                        bindingDict.Remove(bindingTable);
                        return;
                    }
                }
                else if (bindingDict.ContainsKey(BindingSource.DataSource)) {
                    bindingDict.Remove(BindingSource.DataSource);
                }
            }
        }
        /// <summary>
        /// C# events can be invoked only from the declaring class, so these wrappers let subclasses
        /// raise the deletion events with the same arguments DeleteRow passes.
        /// </summary>
        protected void FireDeletingRow(int dataRowIndex, int gridRowIndex, ref bool handled, ref bool supressconfirmation, ref bool cancel) {
            if (DeletingRow != null) {
                DeletingRow( dataRowIndex, gridRowIndex, ref handled, ref supressconfirmation, ref cancel);
            }
        }
        protected void FireDeletedRow(int dataRowIndex, int gridRowIndex) {
            if (DeletedRow != null) {
                DeletedRow(dataRowIndex, gridRowIndex);
            }
        }
        protected void FireDeletingRowAfterConfirmation(int dataRowIndex, int gridRowIndex) {
            if (DeletingRowAfterConfirmation != null) {
                DeletingRowAfterConfirmation(dataRowIndex, gridRowIndex);
            }
        }

        /// <summary>
        /// Prefers the table behind the BindingSource. Otherwise it asks ControlTools to resolve a
        /// table from the grid's own DataSource and DataMember, which covers grids bound without
        /// UpdateDataBindings.
        /// </summary>
        protected DataTable GetUnderlyingDataTable() {
            if (BoundDataTable != null) {
                return BoundDataTable;
            }
            return ControlTools.GetDataTableFromDataSource(DataSource, DataMember);
        }

        public void RemoveColumn(string columnName) {
            if (Columns.Contains(columnName)) {
                Columns.Remove(columnName);
            }
        }

        /// <summary>
        /// Appends at the end. Name and DataPropertyName are both set to columnName, so SetBindings
        /// binds the column to the field of that name.
        /// </summary>
        public void AddColumn(string columnName, MelveTor.GridColumnTypes columnType) {
            AddColumn(columnName, columnType, Columns.Count);
        }

        public void AddColumn(string columnName, MelveTor.GridColumnTypes columnType, int insertIndex) {
            DataGridViewColumn column = GetNewColumnFromType(columnType);

            column.Name = columnName;
            column.DataPropertyName = columnName;
            Columns.Insert(insertIndex, column);
        }
        
        /// <summary>
        /// Out-of-range rows or columns are ignored. The target cell becomes current, and if asked
        /// its value is reset to what DataTools.ToType returns for null and the value's type. The
        /// grid is then focused and an Enter keystroke is queued through SendKeys.
        /// </summary>
        public void SetCellFocus(bool clearValue, int rowIndex, int columnIndex) {
            if (Rows.Count <= rowIndex) {
                return;
            }
            else if (Rows[rowIndex].Cells.Count <= columnIndex) {
                return;
            }
            CurrentCell = Rows[rowIndex].Cells[columnIndex];
            if (clearValue && CurrentCell.Value != null) {
                CurrentCell.Value = MelveTor.Tools.DataTools.ToType(null, CurrentCell.Value.GetType());
            }
            this.Focus();
            System.Windows.Forms.SendKeys.Send("{ENTER}");
        }

        public void RefreshBindingSource() {
            if (BindingSource != null) {
                //Not handling exceptions here could lead to a crash report
                //that would prevent access to the system. This can occur
                //when not clearing datasources, and detaching tabs.
                try {
                    BindingSource.CurrencyManager.Refresh();
                    if (BoundDataTable != null) {
                        // When the BindingSource lists more items than the table has rows, its
                        // pending edit is cancelled.
                        if (BindingSource.Count > BoundDataTable.Rows.Count) {
                            BindingSource.CancelEdit();
                        }
                    }
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Case-insensitive match on DataPropertyName. The first matching column wins, and -1 means
        /// none matched.
        /// </summary>
        public int GetBoundColumnIndex(string fieldName) {
            for (int i = 0; i < Columns.Count; i++) {
                if (Columns[i].DataPropertyName.ToLower() == fieldName.ToLower()) {
                    return i;
                }
            }
            return -1;
        }

        public int GetColumnIndex(string columnName) {
            if (!Columns.Contains(columnName)) {
                return -1;
            }
            return Columns[columnName].Index;
        }

        public string GetColumnHeader(string columnName) {
            if (!Columns.Contains(columnName)) {
                return String.Empty;
            }
            return Columns[columnName].HeaderText;
        }

        public void SetColumnHeader(string columnName, string headerText) {
            if (!Columns.Contains(columnName)) {
                return;
            }
            Columns[columnName].HeaderText = headerText;
        }
        
        public string GetColumnName(int columnIndex) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return String.Empty;
            }
            return Columns[columnIndex].Name;
        }

        public void SetColumnName(int columnIndex, string name) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return;
            }
            Columns[columnIndex].Name = name;
        }



        public int GetColumnWidth(int columnIndex) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return 0;
            }
            return Columns[columnIndex].Width;
        }

        public void SetColumnWidth(int columnIndex, int value) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return;
            }
            Columns[columnIndex].Width = value;
        }
        /// <summary>
        /// Suppress-zeros applies only to number-box columns. Any other column reads as false and
        /// ignores the setter.
        /// </summary>
        public bool GetColumnSuppressZeros(int columnIndex) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return false;
            }
            if (!(Columns[columnIndex] is DataGridViewBNumberBoxColumn)) {
                return false;
            }
            return (Columns[columnIndex] as DataGridViewBNumberBoxColumn).SuppressZeros;
        }

        public void SetColumnSuppressZeros(int columnIndex, bool value) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return;
            }
            if (!(Columns[columnIndex] is DataGridViewBNumberBoxColumn)) {
                return;
            }
            (Columns[columnIndex] as DataGridViewBNumberBoxColumn).SuppressZeros = value;
        }

        public bool GetColumnReadOnly(int columnIndex) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return false;
            }
            return Columns[columnIndex].ReadOnly;
        }
        
        public void SetColumnReadOnly(int columnIndex, bool value) {
            if (columnIndex < 0 || columnIndex >= Columns.Count) {
                return;
            }
            Columns[columnIndex].ReadOnly = value;
        }

        public bool GetColumnVisible(string columnName) {
            if (!Columns.Contains(columnName)) {
                return false;
            }
            return Columns[columnName].Visible;
        }
        
        public void SetColumnVisible(string columnName, bool visible) {
            if (!Columns.Contains(columnName)) {
                return;
            }
            Columns[columnName].Visible = visible;
        }

        public Type GetColumnValueType(string columnName) {
            if (!Columns.Contains(columnName)) {
                return null;
            }
            return Columns[columnName].ValueType;
        }

        /// <summary>
        /// Unlike the name overload, this indexes directly, so the index must be a valid column
        /// index.
        /// </summary>
        public Type GetColumnValueType(int columnIndex) {
            return Columns[columnIndex].ValueType;
        }
        

        /// <summary>
        /// Neither index is range-checked, so callers must pass a valid row and column.
        /// </summary>
        public object GetCellValue(int rowIndex, int columnIndex) {
            return Rows[rowIndex].Cells[columnIndex].Value;
        }

        public void AddRows(int numberOfRows) {
            Rows.Add(numberOfRows);
        }

        public void SetBoundColumnProperty(int columnIndex, string value) {
            Columns[columnIndex].DataPropertyName = value;
        }

        /// <summary>
        /// Returns the data property name lower-cased, the same form GetBoundColumnIndex compares
        /// with.
        /// </summary>
        public string GetBoundColumnProperty(int columnIndex) {
            return Columns[columnIndex].DataPropertyName.ToLower();
        }

        public int GetRowCount() {
            return Rows.Count;
        }

        public void ClearRows() {
            Rows.Clear();
        }

        #region IDataGridView
        
        /// <summary>
        /// Created on first access, wrapping this grid, and reused afterwards.
        /// </summary>
        public ColumnObjArray BColumns {
            get {
                if (_BColumns == null) {
                    _BColumns = new ColumnObjArray(this);
                }
                return _BColumns;
            }
        }


        /// <summary>
        /// Returns a new BColumn on each call, built from the column's index and name, or null for
        /// an out-of-range index.
        /// </summary>
        public BColumn GetBColumn(int index)
        {
            if (index < 0 || index >= Columns.Count)
            {
                return null;
            }
            return new BColumn(this, index, Columns[index].Name);
        }

        /// <summary>
        /// Returns a new BColumn for the named column, or null for an unknown name.
        /// </summary>
        public BColumn GetBColumn(string columnName)
        {
            if (!Columns.Contains(columnName))
            {
                return null;
            }
            return new BColumn(this, Columns[columnName].Index, columnName);
        }
        
        #endregion

        /// <summary>
        /// Creates the container the constructor passes to the BindingSource, so it must run before
        /// the BindingSource is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #region IReadOnly Members

        /// <summary>
        /// Explicit interface member forwarding to the grid's own ReadOnly property.
        /// </summary>
        bool IReadOnly.ReadOnly
        {
            get
            {
                return ReadOnly;
            }
            set
            {
                ReadOnly = value;
            }
        }

        #endregion

        /// <summary>
        /// Explicit interface member forwarding to Control.Invalidate.
        /// </summary>
        void IBDataGridView.Invalidate()
        {
            Invalidate();
        }
    }
}
