/*
 * An editable grid control on a double-buffered grid base. It adds a prompt row for creating
 * records, a delete-button column, its own keyboard navigation, validation hooks and an optional
 * pop-up edit form that replaces in-cell editing. Key, click and paste handlers funnel through
 * CheckEnterEditMode and EnterEditMode. These either start an in-place edit via BeginEdit and
 * HandleBeginEdit, where a prompt-row edit first gets a real row from HandleNewRowEditing, or open
 * a form supplied by EditFormRequested. Validation runs OnCellValidating, then ValidateCell, then
 * OnValidateInput, which raises ValidateInputWithAbort or ValidateInput. Shared flags such as
 * inBeginEdit, escapeCancelsRowMode, currentCellNeedsValidation and sending1Key tie these paths
 * together, and each method sets and clears them in a fixed order.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.Threading;

using MelveTor;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using MelveTor.Interfaces.ControlInterfaces;

using LanbeLia.UserInterface;
using LanbeLia.Controls.Base;
using LanbeLia.Dialog.Base;
using LanbeLia.Security;
using LanbeLia.Interfaces;
#endregion

namespace LanbeLia.Controls.Common {
	/// <summary>
	/// The IThemedControl part is served by the explicit RefreshColors near the end, which
	/// reapplies SetColors and repaints.
	/// </summary>
	public class BDataGridViewEdit : Internal.BDoubleBufferDataGridView, IDataGridViewColumnReadOnly, IThemedControl {
		#region Variables
		/// <summary>
		/// When set, AdvanceToNextCell hands it the edited value and the proposed next column and
		/// row through HandleCustomMoveToNextCellDelegate. If it reports handled, it decides the
		/// current cell and the default advance is skipped.
		/// </summary>
		public MoveToNextCellDelegate MoveToNextCell;
		/// <summary>
		/// Consulted by FirstEditableCell; a visible column returned here wins over the scan for
		/// the first editable cell.
		/// </summary>
		public GetInitialEditColumnEvent GetInitialEditColumn;

		/// <summary>
		/// Printable characters that arrive while sending1Key is true are collected here.
		/// EnterEditMode replays them into the editor with SendKeys and then empties the cache.
		/// </summary>
		protected string cachedKeyInput = string.Empty;
		/// <summary>
		/// True only around the synthetic "1" keystroke in HandleNewRowEditing, so OnKeyPress knows
		/// to cache the characters that arrive meanwhile.
		/// </summary>
		protected bool sending1Key = false;
		/// <summary>
		/// Re-entrancy guard for HandleBeginEdit. While true, OnCellValidating skips validation and
		/// OnCellBeginEdit runs the base handler instead of posting another BeginEdit.
		/// </summary>
		protected bool inBeginEdit = false;
		/// <summary>
		/// HandleNewRowEditing sets this once a prompt row becomes a real row, so that Escape in
		/// ProcessDataGridViewKey discards the whole new row instead of committing it. A successful
		/// cell validation clears it. While it is true, OnValidateInput skips its unchanged-value
		/// shortcut.
		/// </summary>
		protected bool escapeCancelsRowMode = false;

		/// <summary>
		/// Grid row covered by the pop-up edit form, or -1 when no form is open.
		/// PreformPostEditFormWork reads it to restore the row, so it must stay set until the form
		/// closes.
		/// </summary>
		protected int editingRowIndex = -1;
		/// <summary>
		/// Saved before the pop-up form stretches the row and scrolls, so PreformPostEditFormWork
		/// can put both back.
		/// </summary>
		protected int editingOriginalHeight;
		protected int editingOriginalFirstShownRowIndex;

		/// <summary>
		/// Set briefly by ProcessDialogKey while moving off the prompt row, so the prompt is not
		/// painted over the editor. ShowNewRowString ORs this flag in, so while it is true that
		/// getter reports true whenever adding rows is allowed.
		/// </summary>
		protected bool dontShowNewRowString = false;
		private GetReadOnlyEvent _HandleGetReadOnly = null;

		/// <summary>
		/// Sort expression taken off the BindingSource while a pop-up form is open and put back
		/// when it closes. An empty string means there is nothing to restore.
		/// </summary>
		protected string bindingSort = string.Empty;
		/// <summary>
		/// Whether the vertical scroll bar showed before the pop-up form opened. While it is false
		/// and a form is open, VerticalScrollBar_VisibleChanged hides the bar again if it appears.
		/// </summary>
		protected bool scrollBarShowingBeforeEdit = true;

		/// <summary>
		/// Set by OnCellEndEdit so that ValidateCell still checks a cell that has already left edit
		/// mode. It is cleared whenever validation runs and wherever navigation deliberately skips
		/// validation.
		/// </summary>
		protected bool currentCellNeedsValidation = false;
		/// <summary>
		/// Values callers gave AllowUserToAddRows. Disabling the grid or making it read-only turns
		/// adding off, and re-enabling can restore these values. SetOriginalAllowUserToAddRows
		/// always writes both together.
		/// </summary>
		protected bool originalAllowUserToAddRowsEnabled = false;
		protected bool originalAllowUserToAddRowsReadOnly = false;
		/// <summary>
		/// An outside handler can set this to swallow the next Escape in ProcessDataGridViewKey;
		/// any key that reaches the end of that method clears it.
		/// </summary>
		public bool escapeHandled = false;
		/// <summary>
		/// False only inside SetAllowUserToAddRows, so internal changes to AllowUserToAddRows do
		/// not overwrite the remembered originals.
		/// </summary>
		protected bool resetOriginalAllowUserToAddRows = true;
		private bool _DrawReadOnlyWithNormalColors = false;
		/// <summary>
		/// Re-entrancy guard for ValidateCell; a nested call while it is set cancels the change
		/// immediately.
		/// </summary>
		private bool _IsValidatingCell = false;
		/// <summary>
		/// When set, OnMouseClick clears it and drops the click on an editable cell, so a cell that
		/// raised a data error is not acted on again.
		/// </summary>
		private bool _CellWasDirty = false;
		/// <summary>
		/// Makes OnMouseClick ignore exactly one click; the property getter only honours it while
		/// an editing control is shown.
		/// </summary>
		private bool _DiscardNextMouseClick = false;

		/// <summary>
		/// Name used to find, remove and recreate the delete-button column. Navigation and
		/// CheckEnterEditMode also treat that column as the end of a row that is never edited.
		/// </summary>
		private string _deleteButtonColumnName = "DeleteButtonColumn";
		/// <summary>
		/// AdvanceToNextCell passes over cells whose column names appear in this list.
		/// </summary>
		private List<string> _SkipColumns = new List<string>();
		private bool _ShowDeleteRowButton = true;
		private DeleteLocationType _DeleteButtonLocation = DeleteLocationType.Right;
		private string _NewRowText = "row";
		private bool _ShowNewRowString = true;
		/// <summary>
		/// Read by FirstEditableCell and at the end of HandleNewRowEditing. False lets new-row
		/// editing start on a read-only first cell and afterwards restores its read-only state.
		/// </summary>
		private bool _NeverEditReadOnlyCells = true;
		private string _NewRowTextOverrideString = string.Empty;
		private bool _ShowDialogAsModal = false;
		/// <summary>
		/// Read by AdvanceToNextCell; see StopCellAdvancementOnLastColumn.
		/// </summary>
		private bool _StopCellAdvancementOnLastColumn = true;
		/// <summary>
		/// Read in UpdateRowsOnFormClose. When the pop-up form closed on its last control, true
		/// immediately reopens the form for the next row.
		/// </summary>
		[Description("When hitting enter on the last control in the row, do you want to automagically open the next row.")]
		[Category("Behavior")]
		private bool _AutoOpenNextRow = false;
		private bool _UseCustomValidationCancel = false;
		/// <summary>
		/// When true, OnCellPainting paints the last grid row in a darkened disabled colour as a
		/// totals row.
		/// </summary>
		private bool _HasTotalsRow = false;

		/// <summary>
		/// Field list used by UpdateRowFromDataSet when the grid is not data bound. Values are
		/// produced in list order and assigned to cells in that order, so the list order must match
		/// the grid column order.
		/// </summary>
		private List<ColumnDataField> _DataFields = new List<ColumnDataField>();

		private System.ComponentModel.IContainer components;
		#endregion

		#region Properties
		/// <summary>
		/// Called from OnCellFormatting for each data cell with that cell's current ReadOnly value.
		/// A handler can change the value and set the out flag to have it written back to the cell.
		/// </summary>
		[DefaultValue(null)]
		public GetReadOnlyEvent HandleGetReadOnly { get { return _HandleGetReadOnly; }  set { _HandleGetReadOnly = value; } }
		[Browsable(false)]
		[DefaultValue(false)]
		public bool DrawReadOnlyWithNormalColors {
			get { return _DrawReadOnlyWithNormalColors; }
			set {
				if (_DrawReadOnlyWithNormalColors == value) {
					return;
				}
				_DrawReadOnlyWithNormalColors = value;
			}
		}
		/// <summary>
		/// Hides the base property so that outside sets also update the remembered originals,
		/// unless SetAllowUserToAddRows is doing the set. An exception from the base setter is
		/// swallowed.
		/// </summary>
		public new bool AllowUserToAddRows {
			get {
				return base.AllowUserToAddRows;
			}
			set {
				if (resetOriginalAllowUserToAddRows) {
					SetOriginalAllowUserToAddRows(value);
				}
				if (base.AllowUserToAddRows == value) {
					return;
				}
				try {
					base.AllowUserToAddRows = value;
				} catch (Exception) { }
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool EscapeCancelsRowEdit {
			get { return escapeCancelsRowMode; }
			set { escapeCancelsRowMode = value; }
		}
		[Browsable(false)]
		[DefaultValue(false)]
		public bool IsValidatingCell {
			get { return _IsValidatingCell; }
			set {
				if (_IsValidatingCell == value) {
					return;
				}
				_IsValidatingCell = value;
			}
		}
		[Browsable(false)]
		[DefaultValue(false)]
		public bool CellWasDirty {
			get { return _CellWasDirty; }
			set {
				if (_CellWasDirty == value) {
					return;
				}
				_CellWasDirty = value;
			}
		}
		[Browsable(false)]
		[DefaultValue(false)]
		public bool DiscardNextMouseClick {
			get {
				if (EditingControl == null) {
					return false;
				}
				return _DiscardNextMouseClick;
			}
			set {
				if (_DiscardNextMouseClick == value) {
					return;
				}
				_DiscardNextMouseClick = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DeleteButtonColumnName { get { return _deleteButtonColumnName; } }
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> SkipColumns { get { return _SkipColumns; } set { if (_SkipColumns == value) { return; } _SkipColumns = value; } }
		[Browsable(false)]
		public new int NewRowIndex {
			get {
				if (BindingSet) {
					if (ShowNewRowString && BindingSource != null && BoundDataTable != null) {
						int count = Math.Min(BindingSource.Count, Rows.Count - 1);
						count = Math.Min(count, BoundDataTable.Rows.Count);
						return count;
					} else {
						if (BindingSource != null) {
							return Math.Min(BindingSource.Count, Rows.Count);
						} else {
							return this.Rows.Count;
						}
					}
				} else {
					if (ShowNewRowString) {
						return Rows.Count - 1;
					} else {
						return Rows.Count;
					}
				}
			}
		}
		[Description("Show a delete button next to each row.")]
		[Category("Deletion")]
		[DefaultValue(true)]
		public bool ShowDeleteRowButton {
			get { return _ShowDeleteRowButton; }
			set {
				if (_ShowDeleteRowButton == value) {
					return;
				}
				_ShowDeleteRowButton = value;
				UpdateDeleteButton();
			}
		}
		[Description("Sets the location of the delete button.")]
		[Category("Deletion")]
		[Browsable(false)]
		private DeleteLocationType DeleteButtonLocation {
			get { return _DeleteButtonLocation; }
			set {
				if (_DeleteButtonLocation == value) {
					return;
				}
				_DeleteButtonLocation = value;
				UpdateDeleteButton();
			}
		}
		[Browsable(false)]
		protected override string DeletionTitle {
			get {
				return "Delete " + this.NewRowText;
			}
		}
		[Description("String to show in place of word 'row' in '<double-click or begin typing here to add a new row>'.")]
		[Category("Behavior")]
		[DefaultValue("row")]
		public string NewRowText {
			get { return _NewRowText; }
			set {
				if (_NewRowText == value) {
					return;
				}
				_NewRowText = value;
				if (!this.DesignMode && this.Visible) {
					this.Invalidate();
				}
			}
		}
		[Browsable(false)]
		public int FirstVisibleCell {
			get {
				int result = 0;
				if (CurrentRow != null && CurrentRow.Cells != null) {
					for (int i = 0; i < CurrentRow.Cells.Count; i++) {
						if (CurrentRow.Cells[i].Visible) {
							result = i;
							break;
						}
					}
				}
				return result;
			}
		}
		[Browsable(false)]
		public int FirstEditableCell {
			get {
				int result = FirstVisibleCell;
				if (CurrentRow != null && CurrentRow.Cells != null) {
					if (GetInitialEditColumn != null) {
						DataGridViewColumn initialEditCol = GetInitialEditColumn();
						if (initialEditCol != null && initialEditCol.Visible) {
							return CurrentRow.Cells[initialEditCol.Name].ColumnIndex;
						}
					}
					for (int i = result; i < CurrentRow.Cells.Count; i++) {
						if (CurrentRow.Cells[i].Visible) {
							if (!NeverEditReadOnlyCells || (NeverEditReadOnlyCells && !CurrentRow.Cells[i].ReadOnly)) {
								if (!(CurrentRow.Cells[i] is DataGridViewButtonCell) && !(CurrentRow.Cells[i] is DataGridViewLinkCell)) {
									result = i;
									break;
								}
							}
						}
					}
				}
				return result;
			}
		}
		[Description("If false, form will close on deactivation.")]
		[Category("Behavior")]
		[DefaultValue(false)]
		public bool ShowDialogAsModal {
			get { return _ShowDialogAsModal; }
			set {
				if (_ShowDialogAsModal == value) {
					return;
				}
				_ShowDialogAsModal = value;
			}
		}
		[Description("If true, form will show 'click here to add new row' at bottom.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool ShowNewRowString {
			get {
				if (!this.AllowUserToAddRows) {
					return false;
				}
				return _ShowNewRowString || dontShowNewRowString;
			}
			set {
				if (_ShowNewRowString == value) {
					return;
				}
				_ShowNewRowString = value;
			}
		}
		[Description("Set this to false if your first column is readonly and should not be editable when adding a new row.")]
		[Category("Behavior")]
		[DefaultValue(true)]
		public bool NeverEditReadOnlyCells {
			get { return _NeverEditReadOnlyCells; }
			set {
				if (_NeverEditReadOnlyCells == value) {
					return;
				}
				_NeverEditReadOnlyCells = value;
			}
		}
		[Browsable(false)]
		public virtual bool NewRowStringSelected {
			get {
				if (CurrentRow == null || Rows == null) {
					return false;
				}
				if (CurrentRow.Index < 0) {
					return false;
				}
				return (CurrentRow.Index == Rows.Count - 1) && ShowNewRowString;
			}
		}
		/// <summary>
		/// In-place cell editing applies only while nobody subscribes to EditFormRequested. With a
		/// subscriber, EnterEditMode opens the pop-up form instead, and OnCellBeginEdit cancels
		/// in-cell edits.
		/// </summary>
		public override bool EditInPlace {
			get {
				return _EditFormRequested == null;
			}
		}
		[DefaultValue(false)]
		public bool AutoOpenNextRow {
			get { return _AutoOpenNextRow; }
			set {
				if (_AutoOpenNextRow == value) {
					return;
				}
				_AutoOpenNextRow = value;
			}
		}
		[DefaultValue(false)]
		public bool UseCustomValidationCancel {
			get { return _UseCustomValidationCancel; }
			set {
				if (_UseCustomValidationCancel == value) {
					return;
				}
				_UseCustomValidationCancel = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InBeginEdit {
			get { return inBeginEdit; }
		}
		[DefaultValue("")]
		[Browsable(false)]
		public string NewRowTextOverrideString {
			get { return _NewRowTextOverrideString; }
			set {
				if (_NewRowTextOverrideString == value) {
					return;
				}
				_NewRowTextOverrideString = value;
			}
		}
		[DefaultValue(false)]
		public bool HasTotalsRow {
			get { return _HasTotalsRow; }
			set {
				if (_HasTotalsRow == value) {
					return;
				}
				_HasTotalsRow = value;
			}
		}
		[DefaultValue(true)]
		public bool StopCellAdvancementOnLastColumn {
			get { return _StopCellAdvancementOnLastColumn; }
			set {
				if (_StopCellAdvancementOnLastColumn == value) {
					return;
				}
				_StopCellAdvancementOnLastColumn = value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Gets the first look at each key in OnKeyDown and at the synthetic Ctrl+F from
		/// EnterInLookupMode. Setting handled stops the grid's own processing of that key.
		/// </summary>
		public event HandleKeyDownEvent HandleKeyDown;
		/// <summary>
		/// Raised first by EnterEditMode on writable grids. A handler that sets handled replaces
		/// both in-place and pop-up editing.
		/// </summary>
		public event HandleEnterEditModeEvent HandleEnterEditMode;
		/// <summary>
		/// Raised per column by UpdateColumnsFromSchema. Returning a new column swaps it in and
		/// skips the built-in type mapping.
		/// </summary>
		public event UpdatingColumnFromSchemaEvent UpdatingColumnFromSchema;
		/// <summary>
		/// Raised by OnValidateInput only when ValidateInputWithAbort has no subscribers; cancel
		/// and errorMessage come back by ref.
		/// </summary>
		public event ValidateInputEvent ValidateInput;
		public event ValidateInputWithAbortEvent ValidateInputWithAbort;
		/// <summary>
		/// Raised at the end of HandleNewRowEditing with the grid index of the new row.
		/// </summary>
		public event NewRowAddedEvent NewRowAdded;
		public event System.EventHandler NewRowCanceled;
		/// <summary>
		/// Raised by HandleBeginEdit before a prompt-row edit starts; setting Cancel keeps the
		/// prompt row as it is.
		/// </summary>
		public event System.ComponentModel.CancelEventHandler NewRowAdding;
		public event EventHandler BeganEditingNewRow;

		/// <summary>
		/// Explicit backing delegate, because EditInPlace, EnterEditMode and OnEditFormRequested
		/// all test it for null.
		/// </summary>
		private EditFormRequestedEvent _EditFormRequested;
		public event EditFormRequestedEvent EditFormRequested {
			add {
				_EditFormRequested += value;
			}
			remove {
				_EditFormRequested -= value;
			}
		}

		public event EditFormClosedEvent EditFormClosed;
		#endregion

		/// <summary>
		/// Forces single-cell selection, hooks the prompt painter and the scroll-bar watcher, and
		/// seeds the remembered AllowUserToAddRows values from the base default.
		/// </summary>
		public BDataGridViewEdit() {
			InitializeComponent();
			this.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.MultiSelect = false;
			RowPostPaint += new DataGridViewRowPostPaintEventHandler(BDataGridViewEdit_RowPostPaint);
			VerticalScrollBar.VisibleChanged += new EventHandler(VerticalScrollBar_VisibleChanged);
			SetOriginalAllowUserToAddRows(AllowUserToAddRows);
		}

		/// <summary>
		/// While a pop-up form covers a row and the bar was hidden before it opened, this keeps the
		/// vertical scroll bar from reappearing.
		/// </summary>
		private void VerticalScrollBar_VisibleChanged(object sender, EventArgs e) {
			if (VerticalScrollBar.Visible && !scrollBarShowingBeforeEdit && editingRowIndex >= 0 && !EditInPlace) {
				this.VerticalScrollBar.Visible = false;
			}
		}

		/// <summary>
		/// Repaints the previous and the new current rows so the row highlight from OnCellPainting
		/// follows the current cell. The repaint is skipped when called off the UI thread, and any
		/// exception is swallowed.
		/// </summary>
		protected override void OnCurrentCellChanged(EventArgs e) {
			try {
				base.OnCurrentCellChanged(e);
				if (!this.InvokeRequired) {
					if (_previousCell != null) {
						this.InvalidateRow(_previousCell.RowIndex);
					}
					if (this.CurrentCell != null) {
						this.InvalidateRow(this.CurrentCell.RowIndex);
					}
				}
				_previousCell = CurrentCell;
			} catch (Exception) { }
		}
		/// <summary>
		/// Last current cell seen by OnCellCurrentCellChanged, so its row can be repainted without
		/// the highlight.
		/// </summary>
		private DataGridViewCell _previousCell = null;

		/// <summary>
		/// Chooses each data cell's back colour from its row's selection, its read-only state and
		/// the grid's focus. An odd row still on GridRowColor becomes GridAlternatingRowColor. A
		/// selected row in an unfocused, writable grid becomes UnFocusedSelectedGridRowColor. The
		/// totals-row colour overrides everything. The row counts as selected when the first
		/// selected cell is in it.
		/// </summary>
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e) {
			base.OnCellPainting(e);

			//if it is the header, don't recolor it
			if (e.RowIndex < 0 || e.ColumnIndex < 0) {
				return;
			}

			//don't paint selected if disabled
			if (!this.Enabled) {
				return;
			}

			//get the standard color
			Color backColor = e.CellStyle.BackColor;

			//is control focused
			bool controlHasFocus = false;
			bool thisRowSelected = false;
			bool cellReadOnly = false;

			if (this.SelectedCells.Count > 0 && this.SelectedCells[0].RowIndex == e.RowIndex) {
				thisRowSelected = true;
			}

			// A read-only grid or cell gets the darkened selected colour instead of the normal
			// selection colours, unless DrawReadOnlyWithNormalColors cancels that just below.
			if (this.ReadOnly || Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly) {
				cellReadOnly = true;
			}

			if (this.Focused) {
				controlHasFocus = true;
			}

			if (DrawReadOnlyWithNormalColors) {
				cellReadOnly = false;
			}

			//is this the current row?
			if (cellReadOnly) {
				if (thisRowSelected) {
					backColor = BControlColors.DarkenColor(e.CellStyle.BackColor, 10);
				} else {
					if (e.RowIndex % 2 != 0 && backColor == BControlColors.GridRowColor) {
						backColor = BControlColors.GridAlternatingRowColor;
					}
				}
			} else {
				if (thisRowSelected && !this.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected) {
					backColor = BControlColors.SelectedRowNonSelectedCellsGridBackColor;
				}
				if (e.RowIndex % 2 != 0 && backColor == BControlColors.GridRowColor) {
					backColor = BControlColors.GridAlternatingRowColor;
				}

				if (!controlHasFocus) {
					if (thisRowSelected) {
						backColor = BControlColors.UnFocusedSelectedGridRowColor;
					}
				}
			}

			//if it is the totals row, darken the row
			if (this.HasTotalsRow && e.RowIndex == this.RowCount - 1) {
				backColor = BControlColors.DarkenColor(BControlColors.DisabledBackColor, 13);
			}

			//if color changed, change the cell's color
			if (e.CellStyle.BackColor != backColor) {
				e.CellStyle.BackColor = backColor;
			}
		}
		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e) {
			//if we are handling editing of a new row, do not validate
			if (inBeginEdit || inDeleteRow || NewRowStringSelected) {
				return;
			}
			// The base handlers run first, and their Cancel is carried into ValidateCell, which
			// can only add a cancel, never remove one. On success, escapeCancelsRowMode is cleared
			// so a later Escape commits instead of discarding the row. The exception is when an
			// editor is up and focus has moved to another control.
			base.OnCellValidating(e);
			bool cancel = e.Cancel;
			ValidateCell(e.RowIndex, e.ColumnIndex, e.FormattedValue, true, ref cancel);
			e.Cancel = cancel;
			if (!cancel) {
				if (this.EditingControl != null) {
					System.Windows.Forms.Control focused = ControlManager.GetFocusedControl();
					if (focused != this) {
						return;
					}
				}
				escapeCancelsRowMode = false;
			}
		}
		/// <summary>
		/// Finds the DataRow behind the grid row: a DataRowView through the binding source, or the
		/// row Tag when the grid is unbound. It then runs OnValidateInput and turns the result into
		/// cancelChange. A nested call cancels at once. A cell outside edit mode is checked only
		/// when OnCellEndEdit flagged it. With no validation handler or no row found, nothing
		/// happens.
		/// </summary>
		public virtual void ValidateCell(int rowIndex, int columnIndex, object formattedValue, bool displayErrorMessage, ref bool cancelChange) {
			if (this.IsValidatingCell) {
				cancelChange = true;
				return;
			}
			if (!IsCurrentCellInEditMode && currentCellNeedsValidation == false) {
				return;
			}
			this.IsValidatingCell = true;
			try {
				// Cleared before validating, so a second trigger for the same cell does not
				// validate it again.
				currentCellNeedsValidation = false;
				if (ValidateInput != null || ValidateInputWithAbort != null) {
					DataRow row = null;
					if (BindingSource != null && BindingSource.Count > rowIndex) {
						if ((DataRowView)Rows[rowIndex].DataBoundItem != null) {
							row = ((DataRowView)Rows[rowIndex].DataBoundItem).Row;
						}
					} else if (DataSource != null && DataSource is System.Windows.Forms.BindingSource && ((System.Windows.Forms.BindingSource)DataSource).Count > rowIndex) {
						if ((DataRowView)Rows[rowIndex].DataBoundItem != null) {
							row = ((DataRowView)Rows[rowIndex].DataBoundItem).Row;
						}
					} else if (DataSource == null) {
						if (Rows[rowIndex].Tag != null) {
							row = Rows[rowIndex].Tag as DataRow;
						}
					}
					if (row == null) {
						return;
					}

					ValidateInputArgs validateArgs = new ValidateInputArgs();
					validateArgs.cancel = false;
					validateArgs.columnName = this.Columns[columnIndex].Name;
					validateArgs.row = row;
					validateArgs.proposedValue = formattedValue;
					validateArgs.gridRowIndex = rowIndex;
					validateArgs.displayErrorMessage = displayErrorMessage;
					validateArgs.cancel = false;
					//make sure the error text mentions the escape key if the developer does not suppress the controls error balloon tip
					validateArgs.errorMessage = "Press the escape key to cancel changes.";

					//convert the passed item back to index if it is an index based combobox column
					if (Columns[columnIndex] is DataGridViewBComboBoxColumn) {
						DataGridViewBComboBoxColumn comboBoxColumn = Columns[columnIndex] as DataGridViewBComboBoxColumn;
						if (validateArgs.proposedValue is string && comboBoxColumn.IndexBased) {
							// Index-based combo columns get the item index. Proposed text "Open"
							// with Items ["Closed", "Open"] becomes 1, and text not in the list
							// becomes -1.
							validateArgs.proposedValue = comboBoxColumn.Items.IndexOf(DataTools.ToType<string>(validateArgs.proposedValue));
						}
					}
					OnValidateInput(validateArgs);
					// An aborting handler ends the edit, rejects the binding source's current row
					// along with its related rows, and moves focus where the handler asked.
					// Nothing else is validated or shown.
					if (validateArgs.abortEdit) {
						EndEdit();
						currentCellNeedsValidation = false;
						if (BindingSource.Position >= 0 && BindingSource.Count >= Rows.Count - 1) {
							//remove row from binding source
							DataSetTools.DeleteRelatedRows(((DataRowView)BindingSource.Current).Row);
							((DataRowView)BindingSource.Current).Row.RejectChanges();
						}
						if (validateArgs.controlToFocusOnAbort != null) {
							validateArgs.controlToFocusOnAbort.Focus();
						}
						return;
					}
					if (validateArgs.cancel == true) {
						cancelChange = true;
					}
					// When errors are shown, an empty message first marks the balloon as
					// suppressed, so that case stays silent even after the hint is added. A
					// cancelling message without the word "escape" gets the hint on a new line:
					// "Amount required" becomes "Amount required\nPress the escape key to cancel
					// changes."
					if (displayErrorMessage) {
						if (string.IsNullOrEmpty(validateArgs.errorMessage)) {
							validateArgs.suppressErrorBalloonTip = true;
						}

						if ((validateArgs.errorMessage == null || !validateArgs.errorMessage.ToLower().Contains("escape")) && validateArgs.cancel) {
							if (!string.IsNullOrEmpty(validateArgs.errorMessage)) {
								validateArgs.errorMessage += "\n";
							}
							validateArgs.errorMessage += "Press the escape key to cancel changes.";
						}

						if (cancelChange && !string.IsNullOrEmpty(validateArgs.errorMessage) && !validateArgs.suppressErrorBalloonTip) {
							ShowGridErrorBalloon(rowIndex, columnIndex, validateArgs.errorMessage, 10000);
						}
					}

					//reenter edit mode if it is forced
					if (cancelChange && this.IsCurrentCellInEditMode == false) {
						this.BeginEdit(false);
						return;
					} else if (UseCustomValidationCancel && cancelChange && this.IsCurrentCellInEditMode == true && validateArgs.suppressErrorBalloonTip == true) {
						this.CancelEdit();
						EndEdit();
						return;
					} else if (this.EditingControl != null && cancelChange == true) {
						//if we are canceling the edit, but the current control does not have an endmode property (or it is set to false ) and
						//IsEditing is also set to false we need to reset our old editmode
						Type cellType = EditingControl.GetType();
						PropertyInfo propertyEventInfo = cellType.GetProperty("EditMode");
						if (propertyEventInfo != null) {
							propertyEventInfo.SetValue(EditingControl, true, null);
						}
					}
				}
			} finally {
				this.IsValidatingCell = false;
			}
		}
		/// <summary>
		/// Skips the events when nothing changed: both values are null, or the proposed value
		/// converted to the stored column type equals the stored value. For non-string columns
		/// given text, %, $ and commas are stripped and parentheses mean negative, so "($1,234.50)"
		/// becomes "-1234.50". That cleaned text is also what handlers receive. A failed conversion
		/// falls through and raises the events. While escapeCancelsRowMode is set, the check is
		/// skipped entirely.
		/// </summary>
		protected void OnValidateInput(ValidateInputArgs args) {
			if (args.row.Table.Columns.Contains(args.columnName) && !this.escapeCancelsRowMode) {
				object origValue = args.row[args.columnName];
				bool originalIsNulled = origValue == (object)DBNull.Value || origValue == null;
				//if the original and new value are both null, exit event raising
				if (args.proposedValue == null && originalIsNulled) {
					return;
				}
				if (args.proposedValue != null && !originalIsNulled) {
					if (args.row[args.columnName].GetType() != typeof(String) && args.proposedValue.GetType() == typeof(String)) {
						string tempValue = DataTools.ToType<string>(args.proposedValue);
						tempValue = tempValue.Replace("%", "");
						tempValue = tempValue.Replace("$", "");
						tempValue = tempValue.Replace(",", "");
						if (tempValue.IndexOf('(') >= 0 && tempValue.IndexOf(')') >= 0) {
							tempValue = tempValue.Replace("(", "");
							tempValue = tempValue.Replace(")", "");
							tempValue = "-" + tempValue;
						}

						args.proposedValue = tempValue;
					}

					try {
						object proposedValue = DataTools.ToType(args.proposedValue, args.row[args.columnName].GetType());

						//if the original and proposed value are equal, exit event raising
						if (proposedValue != null && proposedValue.Equals(args.row[args.columnName])) {
							return;
						}
					} catch { }
				}
			}

			//if this event has more than one listener, do not use 'larger' event interface
			if (ValidateInputWithAbort != null) {
				// Only one event is raised. ValidateInputWithAbort takes precedence; ValidateInput
				// gets the fields separately, with cancel and errorMessage passed by ref so they
				// flow back through args.
				ValidateInputWithAbort(args);
				return;
			}

			if (ValidateInput != null) {
				ValidateInput(args.columnName, args.row, args.proposedValue, args.gridRowIndex, args.displayErrorMessage, ref args.cancel, ref args.errorMessage);
			}
		}
		protected override void OnMouseClick(MouseEventArgs e) {
			//sometimes we want to ignore a CellClick Event
			//for instance if I am closing a popup window and want to reset a cell value
			//I am resetting a cell value, this will ultimatly lead to a mouse click
			//event being raised, because I reset the cell value, the current cell
			//is now 'not in edit mode' so no listeners catch the resulting event
			if (DiscardNextMouseClick) {
				DiscardNextMouseClick = false;
				return;
			}

			//if cell raised a DataError, we may be attempting to just 'read' cell value
			//set currentCell to null
			//can't stop list from raising DataError event, we can only set the 'data value' that was entered
			//back to returned the same value form EditedValueReeturn, this will stop the trap from
			//sending the error to the list again.
			if (CellWasDirty) {
				CellWasDirty = false;
				if (CurrentCell == null) {
					return;
				}
				if (NewRowStringSelected) {
					return;
				}
				// After a data error, the click is dropped on editable cells so the edit is left
				// alone. Buttons, check boxes, link labels and cells reporting themselves
				// non-editable continue to the normal handling.
				bool cellIsEditable = false;
				if (this.CurrentCell != null && CurrentCell is IDataGridViewCellEditControl) {
					cellIsEditable = (CurrentCell as IDataGridViewCellEditControl).IsCellEditable;
				} else if (!(CurrentCell is DataGridViewBButtonCell) && !(CurrentCell is DataGridViewBCheckBoxCell) && !(CurrentCell is DataGridViewBLinkLabelCell)) {
					cellIsEditable = true;
				}
				if (cellIsEditable) {
					return;
				}
			}

			//if it was the left mouse button, and the current cell is dirty
			//exit the editing mode and return control to the base cell.
			//if we are not in editing mode, we will exit without taking any action
			if (e.Button == MouseButtons.Left) {
				bool cellIsEditable = false;
				if (this.CurrentCell != null && CurrentCell is IDataGridViewCellEditControl) {
					cellIsEditable = (CurrentCell as IDataGridViewCellEditControl).IsCellEditable;
				} else if (this.CurrentCell != null && !(CurrentCell is DataGridViewBButtonCell) && !(CurrentCell is DataGridViewBCheckBoxCell) && !(CurrentCell is DataGridViewBLinkLabelCell) && !(CurrentCell is DataGridViewGLNumberCell)) {
					cellIsEditable = true;
				}
				// A left click on a dirty editable cell is swallowed so the base does not act on
				// it. Multi-control cells currently showing a link label, asterisk link label or
				// GL number still reach the base.
				if (IsCurrentCellDirty && cellIsEditable) {
					if (CurrentCell is DataGridViewBMultiControlCell) {
						DataGridViewBMultiControlColumn.ColumnEditType columnEditType = (CurrentCell as DataGridViewBMultiControlCell).OnGetControlType(CurrentCell.RowIndex);
						if (columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.GLNumber) {
							//ignore return/validated in this case
						} else {
							return;
						}
					} else {
						return;
					}
				}
			}
			base.OnMouseClick(e);
		}
		/// <summary>
		/// Routes every BeginEdit, including the grid's own, through HandleBeginEdit, so prompt-row
		/// edits always get a real row first.
		/// </summary>
		public override bool BeginEdit(bool selectAll) {
			return HandleBeginEdit(selectAll, false);
		}
		/// <summary>
		/// inBeginEdit guards against re-entry, since HandleNewRowEditing calls base.BeginEdit and
		/// sends keys while it runs. On the prompt row it checks record-view permissions and
		/// NewRowAdding, then builds the row with HandleNewRowEditing. skipBaseBeginEdit reports
		/// success without calling the base. When a new row starts editing and the record view is
		/// in Add mode, the view switches to Edit.
		/// </summary>
		protected virtual bool HandleBeginEdit(bool selectAll, bool skipBaseBeginEdit) {
			if (inBeginEdit) {
				return false;
			}
			if (!CheckCanEnterEditMode()) {
				return false;
			}

			inBeginEdit = true;
			bool result = false;
			try {
				bool fromNewRow = false;
				if (NewRowStringSelected && CurrentRow.IsNewRow) {
					//handle tripple click, only handle when cell was not in edit mode.  if we are in edit mode
					//this is a duplicate event that should not be handled/fired
					if (!IsCurrentCellInEditMode || CurrentCell != Rows[CurrentCell.RowIndex].Cells[FirstVisibleCell]) {
						if (!AllowEditOnRecordView()) {
							return false;
						}

						CancelEventArgs args = new CancelEventArgs();
						if (NewRowAdding != null) {
							NewRowAdding(this, args);
						}
						if (args.Cancel) {
							return false;
						}

						HandleNewRowEditing();
						fromNewRow = true;
					}
				}
				if (!skipBaseBeginEdit) {
					result = base.BeginEdit(selectAll);
				} else {
					result = true;
				}
				if (fromNewRow && result && RecordView != null && RecordView.RecordEditMode == RecordEditMode.Add) {
					RecordView.RecordEditMode = RecordEditMode.Edit;
				}
			} finally {
				inBeginEdit = false;
			}
			return result;
		}
		/// <summary>
		/// Painting nothing for the last row leaves it blank for BDataGridViewEdit_RowPostPaint to
		/// draw the prompt across.
		/// </summary>
		protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e) {
			//this removes the '*' symbol in the row headers for the new row placeholder
			if (!dontShowNewRowString && !ReadOnly && this.Enabled) {
				if (e.RowIndex == Rows.Count - 1) {
					if (ShowNewRowString) {
						e.PaintParts = DataGridViewPaintParts.None;
					}
				}
			}
			base.OnRowPrePaint(e);
		}
		protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e) {
			base.OnRowPostPaint(e);
		}
		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
		}
		/// <summary>
		/// Draws the add-new-row prompt over the last row across the visible column width. With the
		/// default NewRowText it reads "&lt;double-click or begin typing here to add a new
		/// row.&gt;". Drawing is skipped while an in-place editor is open on that row, so the
		/// editor stays visible.
		/// </summary>
		private void BDataGridViewEdit_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
			if (dontShowNewRowString || ReadOnly || !this.Enabled) {
				return;
			}
			if (e.RowIndex != Rows.Count - 1) {
				return;
			}
			if (ShowNewRowString == false) {
				return;
			}
			//does the new prompt have focus
			bool newRowSelected = false;
			if (SelectedCells.Count > 0 && SelectedCells[0].RowIndex == e.RowIndex) {
				if (CurrentCell == null || CurrentCell.RowIndex == SelectedCells[0].RowIndex) {
					newRowSelected = true;
				}
			}
			if (EditInPlace && newRowSelected && IsCurrentCellInEditMode) {
				return;
			}

			int headerWidth = RowHeadersVisible ? RowHeadersWidth : 0;

			// Starts after the row headers and spans the visible columns, less the horizontal
			// scroll offset.
			Rectangle rectTotal = new Rectangle(headerWidth, e.RowBounds.Top, Columns.GetColumnsWidth(DataGridViewElementStates.Visible) - this.HorizontalScrollingOffset + 1, e.RowBounds.Height);

			SolidBrush foreBrush = null;
			SolidBrush backBrush = null;

			try {
				String text = "<double-click or begin typing here to add a new " + NewRowText + ".>";
				if (!string.IsNullOrEmpty(NewRowTextOverrideString)) {
					text = NewRowTextOverrideString;
				}
				// With headerWidth 41 and width 301, the width loses 1 and gains 1 back, and X
				// becomes 42. The clip therefore starts one pixel right of the headers.
				RectangleF fakeClip = rectTotal;
				fakeClip.Width -= headerWidth + 1 - fakeClip.X;
				fakeClip.Width += 1;
				fakeClip.X = headerWidth + 1;
				RectangleF oldClip = e.Graphics.ClipBounds;
				e.Graphics.SetClip(fakeClip);

				// Set up datagridview format.
				StringFormat textformat = StringFormat.GenericDefault;
				// Align the text center in the middle of the cell.
				textformat.Alignment = StringAlignment.Center;
				textformat.LineAlignment = StringAlignment.Center;

				if (newRowSelected && this.Focused) {
					backBrush = new SolidBrush(e.InheritedRowStyle.SelectionBackColor);
				} else {
					backBrush = new SolidBrush(Color.FromArgb(255, 240, 194));
				}
				if (!this.Enabled || this.ReadOnly) {
					if (sender is BDataGridViewEdit) {
						e.Graphics.FillRectangle(new SolidBrush((sender as BDataGridViewEdit).GridColor), rectTotal);
					}
				} else {
					e.Graphics.FillRectangle(backBrush, rectTotal.X, rectTotal.Y, rectTotal.Width + 1, rectTotal.Height);
				}

				if (newRowSelected && this.Focused) {
					foreBrush = new SolidBrush(e.InheritedRowStyle.SelectionForeColor);
				} else {
					foreBrush = new SolidBrush(e.InheritedRowStyle.ForeColor);
				}

				if (this.Enabled && !ReadOnly) {
					e.Graphics.DrawString(text, e.InheritedRowStyle.Font, foreBrush, rectTotal, textformat);
				}

				e.Graphics.SetClip(oldClip);
			} finally {
				if (foreBrush != null) {
					foreBrush.Dispose();
				}

				if (backBrush != null) {
					backBrush.Dispose();
				}
			}
		}
		/// <summary>
		/// Click handler for the delete-button column, wired in UpdateDeleteButton; deletion itself
		/// is DeleteRow.
		/// </summary>
		private void buttonDelete_MouseClick(DataGridViewCellMouseEventArgs e) {
			DeleteRow(e.RowIndex);
		}
		/// <summary>
		/// Cleanup for modeless pop-up forms. It restores the sort removed in EnterEditMode,
		/// releases the snapshot bitmap, does the same post-edit work as the modal path and unhooks
		/// itself.
		/// </summary>
		private void editForm_FormClosed(object sender, FormClosedEventArgs e) {
			if (bindingSort != string.Empty) {
				BindingSource.Sort = bindingSort;
				OnSorted(new EventArgs());
				bindingSort = string.Empty;
				if (gridBitmap != null) {
					gridBitmap.Dispose();
					gridBitmap = null;
				}
			}
			PreformPostEditFormWork(sender as BRALANORForm);
			(sender as BRALANORForm).FormClosed -= new FormClosedEventHandler(editForm_FormClosed);
		}
		/// <summary>
		/// Disabling turns adding rows off, and enabling restores the remembered value unless the
		/// grid is read-only. The header colour follows the read-only state unless
		/// DrawReadOnlyWithNormalColors is set.
		/// </summary>
		private void BDataGridViewEdit_EnabledChanged(object sender, EventArgs e) {
			bool lSave = this.ReadOnly;
			if (DrawReadOnlyWithNormalColors) {
				lSave = false;
			}
			if (!lSave) {
				ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(207, 221, 240);
			} else {
				ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
			}
			if (!this.Enabled) {
				SetAllowUserToAddRows(false);
			} else {
				if (!this.ReadOnly) {
					SetAllowUserToAddRows(originalAllowUserToAddRowsEnabled);
				}
			}
		}
		/// <summary>
		/// Restyles headers for the new read-only state before the base handler runs. Afterwards, a
		/// read-only grid loses adding rows and an editable, enabled grid gets its remembered value
		/// back.
		/// </summary>
		protected override void OnReadOnlyChanged(EventArgs e) {
			if (ReadOnly == false) {
				EnableHeadersVisualStyles = false;
				foreach (DataGridViewColumn col in Columns) {
					col.HeaderCell.Style.BackColor = Color.FromArgb(207, 221, 240);
					col.HeaderCell.Style.ForeColor = Color.Black;
				}
				ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(207, 221, 240);
				ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
			} else {
				EnableHeadersVisualStyles = false;
				foreach (DataGridViewColumn col in Columns) {
					col.HeaderCell.Style.BackColor = BControlColors.ReadOnlyBackColorFocused;
					col.HeaderCell.Style.ForeColor = BControlColors.SelectedForeColor;
				}
				if (DrawReadOnlyWithNormalColors) {
					ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(207, 221, 240);
					ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
				} else {
					ColumnHeadersDefaultCellStyle.BackColor = BControlColors.ReadOnlyBackColorFocused;
					ColumnHeadersDefaultCellStyle.ForeColor = BControlColors.SelectedForeColor;
				}
			}

			base.OnReadOnlyChanged(e);

			//reset the allow add rows based on the current context
			if (this.ReadOnly) {
				SetAllowUserToAddRows(false);
			} else {
				if (this.Enabled) {
					SetAllowUserToAddRows(originalAllowUserToAddRowsReadOnly);
				}
			}
		}
		protected override void WndProc(ref Message m) {
			try {
				base.WndProc(ref m);
			} catch (Exception) {
				//don't let extra control keys cause and exception here
			}
		}
		protected override bool ProcessKeyEventArgs(ref Message m) {
			try {
				return base.ProcessKeyEventArgs(ref m);
			} catch (Exception) {
				//don't let extra control keys cause and exception here
				return false;
			}
		}
		/// <summary>
		/// Refused while a cell is in edit mode. A bound grid sorts by setting the BindingSource
		/// sort to the column's DataPropertyName, such as "Amount DESC". That happens only when the
		/// underlying table has that column, after which any pending item edit is cancelled.
		/// OnSorted is raised in either case. A bound grid with a non-sortable column does nothing,
		/// and an unbound grid uses the base sort.
		/// </summary>
		public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction) {
			if (IsCurrentCellInEditMode) {
				return;
			}
			if (BindingSet) {
				if (dataGridViewColumn.SortMode != DataGridViewColumnSortMode.NotSortable) {
					string dir = "ASC";
					if (direction == ListSortDirection.Descending) {
						dir = "DESC";
					}
					DataTable table = null;
					if (BindingSource.DataSource is DataTable) {
						table = BindingSource.DataSource as DataTable;
					} else if (BindingSource.DataSource is DataSet && (BindingSource.DataSource as DataSet).Tables.Contains(BindingSource.DataMember)) {
						table = (BindingSource.DataSource as DataSet).Tables[BindingSource.DataMember];
					} else if (BindingSource.DataSource is DataView) {
						table = (BindingSource.DataSource as DataView).Table;
					}
					if (table != null && table.Columns.Contains(dataGridViewColumn.DataPropertyName)) {
						BindingSource.Sort = dataGridViewColumn.DataPropertyName + " " + dir;
						BindingSource.CancelEdit();
					}
					OnSorted(new EventArgs());
					return;
				}
			} else {
				base.Sort(dataGridViewColumn, direction);
			}
		}
		/// <summary>
		/// When an in-place editor appears on the new-row index, the whole grid is repainted so the
		/// prompt text is cleared from that row.
		/// </summary>
		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e) {
			if (EditInPlace && SelectedCells.Count != 0 && SelectedCells[0].RowIndex == NewRowIndex) {
				Invalidate();
			}
			base.OnEditingControlShowing(e);
		}
		/// <summary>
		/// These Is...Null checks and On... raisers let derived classes test and raise the events,
		/// which as field-like events can only be invoked inside this class.
		/// </summary>
		protected bool IsNewRowAddedNull() {
			if (NewRowAdded == null) {
				return true;
			}
			return false;
		}
		protected void OnNewRowAdded(BDataGridViewEdit grid, int gridRowIndex) {
			if (NewRowAdded != null) {
				NewRowAdded(grid, gridRowIndex);
			}
		}
		protected void OnHandleEnterEditMode(BDataGridViewEdit grid, int columnIndex, bool keyPressed, char keyChar, ref bool handled) {
			if (HandleEnterEditMode != null) {
				HandleEnterEditMode(grid, columnIndex, keyPressed, keyChar, ref handled);
			}
		}
		protected void OnBeganEditingNewRow(object sender, EventArgs e) {
			if (BeganEditingNewRow != null) {
				BeganEditingNewRow(sender, e);
			}
		}
		protected bool IsHandleEnterEditModeNull() {
			if (HandleEnterEditMode == null) {
				return true;
			}
			return false;
		}
		protected bool IsBeganEditingNewRowNull() {
			if (BeganEditingNewRow == null) {
				return true;
			}
			return false;
		}
		protected bool IsValidateInputNull() {
			if (ValidateInput == null) {
				return true;
			}
			return false;
		}
		protected bool IsValidateInputWithAbortNull() {
			if (ValidateInputWithAbort == null) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Clears pending validation so gaining focus does not re-validate. It then repaints
		/// selected rows and the prompt row so focus-dependent colours update; exceptions during
		/// the repaint are swallowed.
		/// </summary>
		protected override void OnGotFocus(EventArgs e) {
			this.currentCellNeedsValidation = false;
			base.OnGotFocus(e);
			try {
				foreach (DataGridViewRow row in SelectedRows) {
					this.InvalidateRow(row.Index);
				}
				foreach (DataGridViewCell cell in SelectedCells) {
					if (cell.RowIndex < 0 || cell.RowIndex >= this.Rows.Count) {
						continue;
					}
					this.InvalidateRow(cell.RowIndex);
				}
				if (this.NewRowStringSelected || (this.SelectedCells.Count > 0 && this.SelectedCells[0].RowIndex == NewRowIndex)) {
					this.InvalidateRow(Rows.Count - 1);
				}
			} catch (Exception) {
			}
		}
		/// <summary>
		/// Drops a pending mouse-click discard, then repaints selected rows and the prompt row so
		/// they lose their focused colours.
		/// </summary>
		protected override void OnLostFocus(EventArgs e) {
			this.DiscardNextMouseClick = false;
			base.OnLostFocus(e);
			try {
				foreach (DataGridViewRow row in SelectedRows) {
					if (row.Index >= 0 && row.Index < this.Rows.Count) {
						this.InvalidateRow(row.Index);
					}
				}
				foreach (DataGridViewCell cell in SelectedCells) {
					if (cell.RowIndex < 0 || cell.RowIndex >= this.Rows.Count) {
						continue;
					}
					this.InvalidateRow(cell.RowIndex);
				}
				if (NewRowStringSelected && Rows.Count > 0) {
					InvalidateRow(Rows.Count - 1);
				}

			} catch (Exception) {
			}
		}
		protected override void OnCreateControl() {
			base.OnCreateControl();
		}
		/// <summary>
		/// Unhooks table_RowChanged and clears data bindings only on the first call, then disposes
		/// the designer components and the base.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!this.IsDisposed) {
				if (BoundDataTable != null) {
					BoundDataTable.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
				}
				if (BindingSource.DataSource != null) {
					this.ClearDataBindings();
				}
			}

			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Without access to SecurityItem, both row styles get the secured colour and nothing else
		/// is themed. Otherwise, unless AllowCustomStyle, the theme colours are applied, each
		/// assigned only when it differs from the current value.
		/// </summary>
		protected override void SetColors() {
			if (!SecurityManager.HasAccess(SecurityItem)) {
				if (RowsDefaultCellStyle.BackColor != BControlColors.SecuredControlBackColor) {
					RowsDefaultCellStyle.BackColor = BControlColors.SecuredControlBackColor;
				}
				if (AlternatingRowsDefaultCellStyle.BackColor != BControlColors.SecuredControlBackColor) {
					AlternatingRowsDefaultCellStyle.BackColor = BControlColors.SecuredControlBackColor;
				}
				return;
			}

			if (!AllowCustomStyle) {
				if (this.EnableHeadersVisualStyles) {
					this.EnableHeadersVisualStyles = false;
				}
				if (BackgroundColor != BControlColors.GridBackgroundColor) {
					BackgroundColor = BControlColors.GridBackgroundColor;
				}
				if (GridColor != BControlColors.GridColor) {
					GridColor = BControlColors.GridColor;
				}
				if (RowsDefaultCellStyle.BackColor != BControlColors.GridRowColor) {
					RowsDefaultCellStyle.BackColor = BControlColors.GridRowColor;
				}
				if (AlternatingRowsDefaultCellStyle.BackColor != BControlColors.GridAlternatingRowColor) {
					AlternatingRowsDefaultCellStyle.BackColor = BControlColors.GridAlternatingRowColor;
				}
				if (ColumnHeadersDefaultCellStyle.BackColor != BControlColors.GridHeaderBackColor) {
					ColumnHeadersDefaultCellStyle.BackColor = BControlColors.GridHeaderBackColor;
				}
				if (ColumnHeadersDefaultCellStyle.ForeColor != BControlColors.GridHeaderForeColor) {
					ColumnHeadersDefaultCellStyle.ForeColor = BControlColors.GridHeaderForeColor;
				}
			}
		}
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);

			if (this.Visible && !SecurityManager.HasAccess(SecurityItem)) {
				//if we don't have access disable adding rows
				SetAllowUserToAddRows(false);
			}
		}
		/// <summary>
		/// Return in combo, GL number, lookup, bank lookup, date and most multi-control cells
		/// becomes a dialog Return, so ProcessDialogKey advances the cell instead of the editor
		/// consuming the key. Link-label multi-control cells fall through to the key-down handling.
		/// </summary>
		protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
			if (e.KeyCode == Keys.Return && SelectedCells.Count != 0) {
				if (SelectedCells[0].GetType() == typeof(DataGridViewBComboBoxCell)) {
					//if in an editor make sure to close editor when tabbing
					BComboBox editorComboBox = this.EditingControl as BComboBox;
					editorComboBox.CloseDropDown();
					e.Handled = true;
					this.Refresh();
					ProcessDialogKey(Keys.Return);
					return true;
				} else if (SelectedCells[0].GetType() == typeof(DataGridViewGLNumberCell) ||
							Columns[SelectedCells[0].ColumnIndex] is IDataGridViewBLookupColumn ||
							 SelectedCells[0].GetType() == typeof(DataGridViewBLookupTextBoxCell) ||
							SelectedCells[0].GetType() == typeof(DataGridViewBBankLookupCell) ||
							 SelectedCells[0].GetType() == typeof(DataGridViewBDateTextBoxCell)) {
					//advance to next cell
					e.Handled = true;
					this.Refresh();
					ProcessDialogKey(Keys.Return);
					return true;
				} else if (SelectedCells[0].GetType() == typeof(DataGridViewBMultiControlCell)) {
					//for now, hard code these as exceptions
					DataGridViewBMultiControlColumn.ColumnEditType columnEditType = (SelectedCells[0] as DataGridViewBMultiControlCell).OnGetControlType(SelectedCells[0].RowIndex);
					if (columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel) {
						//fall through and handle in keydown
					} else {
						//advance to next cell
						e.Handled = true;
						this.Refresh();
						ProcessDialogKey(Keys.Return);
						return true;
					}
				}
			}

			// An Escape flagged by escapeHandled is swallowed once. Number and date editors simply
			// commit unless a new row is pending. Otherwise a pending new row is discarded: the
			// bound current row and its related rows are rejected, NewRowCanceled is raised and
			// the prompt row becomes current. Any other edit is committed.
			if (e.KeyCode == Keys.Escape) {
				if (escapeHandled == true) {
					escapeHandled = false;
					e.Handled = true;
					currentCellNeedsValidation = false;
					return true;
				}
				if (IsCurrentCellInEditMode && SelectedCells.Count != 0) {
					if (SelectedCells[0].GetType() == typeof(DataGridViewBNumberBoxCell)) {
						if (!escapeCancelsRowMode) {
							e.Handled = true;
							EndEdit();
							currentCellNeedsValidation = false;
							return true;
						}
					} else if (SelectedCells[0].GetType() == typeof(DataGridViewBDateTextBoxCell)) {
						if (!escapeCancelsRowMode) {
							e.Handled = true;
							EndEdit();
							currentCellNeedsValidation = false;
							return true;
						}
					}

					if (e.Handled == false && BindingSource != null) {
						if (escapeCancelsRowMode) {
							int firstCell = FirstVisibleCell;
							escapeCancelsRowMode = false;
							EndEdit();
							currentCellNeedsValidation = false;
							// Rejects only when the binding count is at least the grid rows minus
							// one. With 6 grid rows, 5 items pass and 4 do not.
							if (BindingSource.Position >= 0 && BindingSource.Count >= Rows.Count - 1) {
								try {
									//remove row from binding source
									if (BindingSource.Current is DataRowView) {
										DataSetTools.DeleteRelatedRows(((DataRowView)BindingSource.Current).Row);
										((DataRowView)BindingSource.Current).Row.RejectChanges();
									}
									OnNewRowCanceled(EventArgs.Empty);
								} catch (Exception) { }
							}
							e.Handled = true;
							InvalidateExpressionColumns();
							if (ShowNewRowString && Rows.Count > 0) {
								try {
									CurrentCell = Rows[Rows.Count - 1].Cells[firstCell];
								} catch (Exception) { }
							}
							this.Select();
							this.Focus();
							this.Invalidate();
							return true;
						} else {
							//commit changes
							e.Handled = true;
							EndEdit();
							currentCellNeedsValidation = false;
							return true;
						}
					}
				}
			}
			// Any key that reaches here clears the one-shot escape flag.
			escapeHandled = false;
			return base.ProcessDataGridViewKey(e);
		}

		/// <summary>
		/// Deletes child-table rows whose child column equals identityValue, through each relation
		/// whose parent table is tableName and whose parent column matches identityField
		/// case-insensitively. Rows are walked from last to first because deleting an added row
		/// removes it, and that would shift rows not yet visited. Deleted and detached rows are
		/// skipped, and only one level of relations is followed.
		/// </summary>
		protected void DeleteRelatedRows(string tableName, string identityField, object identityValue, DataRelationCollection dataRelations, DataSet dataSet) {
			if (dataRelations.Count > 0) {
				foreach (DataRelation rel in dataRelations) {
					if (rel.ParentTable.TableName == tableName) {
						if (!dataSet.Tables.Contains(rel.ChildTable.TableName)) {
							continue;
						}
						DataTable table = dataSet.Tables[rel.ChildTable.TableName];
						for (int i = 0; i < rel.ChildColumns.Length; i++) {
							DataColumn childCol = rel.ChildColumns[i];
							DataColumn parentCol = rel.ParentColumns[i];
							if (parentCol.ColumnName.ToLower() == identityField.ToLower()) {
								if (!table.Columns.Contains(childCol.ColumnName)) {
									continue;
								}
								for (int r = table.Rows.Count - 1; r >= 0; r--) {
									DataRow row = table.Rows[r];
									if (row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached) {
										continue;
									}
									object value = row[childCol.ColumnName];
									if (value.Equals(identityValue)) {
										row.Delete();
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// When the pop-up form is used, a letter, digit, space or punctuation key opens it with
		/// that character. In place, such keys pass through unless editing is not allowed, in which
		/// case they are swallowed. Return, or Tab while editing, always advances the cell. Other
		/// keys go to the base, and any exception there is reported in an error box.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {
			Keys key = (keyData & Keys.KeyCode);
			if ((keyData & Keys.Alt) != Keys.Alt) {
				if (!EditInPlace && key >= Keys.NumPad0 && key <= Keys.NumPad9) {
					// Keypad codes sit 48 above the ASCII digits: NumPad5 (101) minus 48 gives 53,
					// the character '5'.
					char keyChar = (char)((int)key - 48);
					EnterEditMode(false, 0, true, keyChar);
					return true;
				} else if ((key >= Keys.A && key <= Keys.Z) ||
						 (key >= Keys.D0 && key <= Keys.D9) ||
						 (key >= Keys.NumPad0 && key <= Keys.NumPad9) || key == Keys.Space ||
						 (key >= Keys.Multiply && key <= Keys.Divide) ||
						 (key >= Keys.OemSemicolon && key <= (Keys)226)) {
					if (!EditInPlace) {
						// For A to Z and D0 to D9 the key code equals the ASCII code, so the cast
						// gives the uppercase letter or the digit.
						EnterEditMode(false, 0, true, (char)key);
						return true;
					} else {
						if (!CheckCanEnterEditMode()) {
							return true;
						}
					}
				}
			}

			if (key == Keys.Return || (IsCurrentCellInEditMode && key == Keys.Tab)) {
				bool handled = true;
				if (NewRowStringSelected) {
					dontShowNewRowString = true;
					// Caps the target at the last column, or at the one before it when the delete
					// column is shown. With 5 columns, the delete button and current column 3, the
					// result is min(4, 3) = 3.
					int columnIndex = Math.Min(CurrentCell.ColumnIndex + 1, this.Columns.Count - (this.ShowDeleteRowButton ? 2 : 1));
					try {
						CurrentCell = Rows[CurrentCell.RowIndex].Cells[columnIndex];
						BeginEdit(false);
					} catch {
					}
					dontShowNewRowString = false;
				} else {
					AdvanceToNextCell();
					this.InvalidateExpressionColumns();
				}
				return handled;
			}
			try {
				return base.ProcessDialogKey(keyData);
			} catch (Exception ex) {
				BMessageBoxWithDetails.ShowError("An internal error has occurred in the grid you are entering data into.  The problem has safely been caught and handled, but it is recommended that you save your current work and exit/restart the current application just as a precaution.", ex);
				return false;
			}
		}
		/// <summary>
		/// HandleKeyDown sees every key first. Return enters edit mode on the current cell, or on
		/// the first editable cell of the prompt row, except on button and link columns. Tab on the
		/// prompt row moves focus out of the grid. Home and End jump to the first or last row
		/// keeping the column, Ctrl+V pastes and Ctrl+F enters lookup mode.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (HandleKeyDown != null) {
				bool handled = false;
				HandleKeyDown(this, e, ref handled);
				if (handled) {
					e.Handled = true;
					return;
				}
			}

			if (e.KeyCode == Keys.F2) {
				if (!CheckCanEnterEditMode()) {
					e.Handled = true;
					return;
				}
			}

			if (e.KeyCode == Keys.Tab && NewRowStringSelected) {
				//move focus out of the grid
				e.Handled = true;
				ControlTools.AdvanceFocus(this);
				return;
			}

			if (e.KeyCode == Keys.Return) {
				if (!NewRowStringSelected) {
					if (CurrentCell != null) {
						if (this.Columns[CurrentCell.ColumnIndex] is DataGridViewBMultiControlColumn) {
							DataGridViewBMultiControlColumn.ColumnEditType columnEditType = (CurrentCell as DataGridViewBMultiControlCell).OnGetControlType(CurrentCell.RowIndex);
							if (columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel) {
								//let the base advance
								base.OnKeyDown(e);
								return;
							}
						}
						if (!(Columns[CurrentCell.ColumnIndex] is DataGridViewBButtonColumn) && !(Columns[CurrentCell.ColumnIndex] is DataGridViewBLinkLabelColumn)) {
							// With keyPressed false, EnterEditMode neither types this character
							// into the editor nor passes it to the pop-up form.
							CheckEnterEditMode(CurrentCell.ColumnIndex, '1', false);
							e.Handled = true;
						}
					}
				} else {
					if (!(Columns[FirstEditableCell] is DataGridViewBButtonColumn) && !(Columns[FirstEditableCell] is DataGridViewBLinkLabelColumn)) {
						CheckEnterEditMode(FirstEditableCell, '1', false);
						e.Handled = true;
					}

				}
			}

			int columnToSelect = FirstDisplayedScrollingColumnIndex;
			if (this.SelectedCells.Count > 0) {
				columnToSelect = this.SelectedCells[0].ColumnIndex;
			}

			if (e.KeyCode == Keys.Home) {
				if (Rows.Count > 0 && SelectedGridRowIndex != 0) {
					ControlManager.GotoRow(this, 0, columnToSelect);
					e.Handled = true;
				}
			} else if (e.KeyCode == Keys.End) {
				if (Rows.Count > 0 && SelectedGridRowIndex != Rows.Count - 1) {
					ControlManager.GotoRow(this, Rows.Count - 1, columnToSelect);
					e.Handled = true;
				}
			}

			// Opens the editor on the target cell. A BNumberBox gets the clipboard text parsed as
			// a double, and text that does not parse is dropped. Other editors are cleared and
			// their parameterless Paste is invoked by reflection. A control wrapped inside the
			// editing control is reached through its EditControl property when one exists.
			if (e.KeyCode == Keys.V && e.Control) {
				//paste the value onto the current cell
				int paseColumnIndex = -1;
				int paseRowIndex = -1;
				if (NewRowStringSelected) {
					paseColumnIndex = FirstVisibleCell;
					paseRowIndex = NewRowIndex;
				} else if (CurrentCell != null) {
					paseColumnIndex = CurrentCell.ColumnIndex;
					paseRowIndex = CurrentCell.RowIndex;
				}
				if (paseColumnIndex >= 0) {
					string clipboardValue = Clipboard.GetText();
					if (!string.IsNullOrEmpty(clipboardValue)) {
						e.Handled = true;
						this.CheckEnterEditMode(paseColumnIndex, '1', false);
						if (this.EditingControl != null) {
							Type type = EditingControl.GetType();

							PropertyInfo propertyEventInfo = type.GetProperty("EditControl");
							object editControl = EditingControl;
							if (propertyEventInfo != null) {
								editControl = propertyEventInfo.GetValue(EditingControl, null);
							}
							if (editControl != null) {
								if (editControl is BNumberBox) {
									//make sure paste value is 'special' for BNumberBox
									double currencyValue;
									if (Double.TryParse(clipboardValue, out currencyValue)) {
										ControlManager.SetValue(editControl as BNumberBox, currencyValue);
									}
								} else {
									type = editControl.GetType();
									MethodInfo[] methods = type.GetMethods();
									foreach (MethodInfo method in methods) {
										if (method.Name == "Paste" && method.GetParameters().Length == 0) {
											EditingControl.Text = string.Empty;
											method.Invoke(editControl, null);
											break;
										}
									}
								}
							}
						}
					}
				}

			}
			if (e.KeyCode == Keys.F && e.Control) {
				EnterLookupMode();
			}
			// Repaints when the selection sits on the new-row index so the prompt reflects the key
			// just handled.
			if (this.SelectedCells.Count > 0 && this.SelectedCells[0].RowIndex == this.NewRowIndex) {
				Invalidate();
			}
			base.OnKeyDown(e);
		}
		/// <summary>
		/// Public entry to the Ctrl+F behaviour. It is first offered to HandleKeyDown as a
		/// synthetic Ctrl+F key event.
		/// </summary>
		public void EnterInLookupMode() {
			if (HandleKeyDown != null) {
				bool handled = false;
				HandleKeyDown(this, new KeyEventArgs(Keys.F | Keys.Control), ref handled);
				if (handled) {
					return;
				}
			}
			EnterLookupMode();
		}
		/// <summary>
		/// For lookup and GL number columns, or multi-control cells currently showing a GL number
		/// or lookup editor, this opens edit mode and calls the editor's HandleControlF by
		/// reflection. Editors without that method, and exceptions it throws, are ignored. On the
		/// prompt row the first editable cell is used.
		/// </summary>
		private void EnterLookupMode() {
			int columnIndex = -1;
			int rowIndex = -1;
			if (NewRowStringSelected) {
				columnIndex = FirstEditableCell;
				rowIndex = NewRowIndex;
			} else if (CurrentCell != null) {
				columnIndex = CurrentCell.ColumnIndex;
				rowIndex = CurrentCell.RowIndex;
			}
			if (columnIndex >= 0) {
				if (Columns[columnIndex] is IDataGridViewBLookupColumn || Columns[columnIndex] is DataGridViewGLNumberColumn) {
					CheckEnterEditMode(columnIndex, '1', false);
					if (this.EditingControl != null) {
						Type type = EditingControl.GetType();
						MethodInfo method = type.GetMethod("HandleControlF");
						if (method != null) {
							try {
								method.Invoke(EditingControl, null);
							} catch (Exception) {
							}
						}
					}
				} else if (Columns[columnIndex] is DataGridViewBMultiControlColumn && (Columns[columnIndex] as DataGridViewBMultiControlColumn).HasGetControlTypeEvent()) {
					DataGridViewBMultiControlColumn.ColumnEditType columnEditType = (Columns[columnIndex] as DataGridViewBMultiControlColumn).OnGetControlType(rowIndex);
					if (columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.GLNumber || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox) {
						CheckEnterEditMode(columnIndex, '1', false);
						if (this.EditingControl != null) {
							Type type = EditingControl.GetType();
							MethodInfo method = type.GetMethod("HandleControlF");
							if (method != null) {
								try {
									method.Invoke(EditingControl, null);
								} catch (Exception) {
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Characters arriving during the synthetic "1" keystroke are cached for replay. Any
		/// printable character the base left unhandled starts edit mode on the current column with
		/// that character.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e) {
			if (sending1Key && !char.IsControl(e.KeyChar)) {
				cachedKeyInput += e.KeyChar.ToString();
			}
			base.OnKeyPress(e);
			if (CurrentCell != null) {
				if (!char.IsControl(e.KeyChar) && !e.Handled) {
					CheckEnterEditMode(CurrentCell.ColumnIndex, e.KeyChar, true);
				}
			}
		}
		/// <summary>
		/// _callCellBeginEditBase lets derived code bypass every check, and _inCellBeginEdit blocks
		/// re-entry caused by the cell changes made here. Edits are cancelled without access or
		/// when the pop-up form is used. On the prompt row the current cell moves to the first
		/// editable cell. Unless already inside BeginEdit, the edit is then cancelled and a full
		/// BeginEdit is posted, so it runs later through HandleNewRowEditing.
		/// </summary>
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e) {
			if (_callCellBeginEditBase) {
				base.OnCellBeginEdit(e);
				return;
			}
			if (_inCellBeginEdit) {
				return;
			}
			if (!SecurityManager.HasAccess(SecurityItem, true)) {
				e.Cancel = true;
				return;
			}
			if (!EditInPlace) {
				e.Cancel = true;
				return;
			}
			_inCellBeginEdit = true;
			//see if we need to turn on editing in the row before we allow a beginEdit
			//NOTE, this is needed because paste can trigger cell beginedit without keypress event being handled
			if (NewRowStringSelected) {
				if (EditInPlace) {
					base.CurrentCell = Rows[CurrentCell.RowIndex].Cells[FirstEditableCell];
				}
			}
			if (!inBeginEdit && NewRowStringSelected) {
				//post the begin edit so that it does not run on the same stack as the current call
				e.Cancel = true;
				SynchronizationContext.Current.Post(delegate { BeginEdit(true); }, null);
			} else if (!DetachingControl) {
				base.OnCellBeginEdit(e);
			}
			_inCellBeginEdit = false;
		}

		protected bool _inCellBeginEdit = false;
		protected bool _callCellBeginEditBase = false;

		/// <summary>
		/// Flags the cell for validation after it leaves edit mode so ValidateCell still checks it,
		/// and recalculates expression columns when editing in place.
		/// </summary>
		protected override void OnCellEndEdit(DataGridViewCellEventArgs e) {
			currentCellNeedsValidation = true;
			base.OnCellEndEdit(e);
			if (EditInPlace) {
				this.InvalidateExpressionColumns();
			}
		}
		/// <summary>
		/// Double-clicking a data row enters edit mode on the current column; header double-clicks
		/// go to the base.
		/// </summary>
		protected override void OnCellDoubleClick(DataGridViewCellEventArgs e) {
			if (e.RowIndex >= 0 && CurrentCell != null) {
				CheckEnterEditMode(CurrentCell.ColumnIndex, '1', false);
			} else {
				base.OnCellDoubleClick(e);
			}
		}
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e) {
			//this allows the user to return an override value for the readonly case
			//if we have a variable to check for readonly, check it.
			if (HandleGetReadOnly != null) {
				if (e.RowIndex >= 0 && e.ColumnIndex >= 0) {
					bool newReadOnly = Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly;
					bool overrideReadOnly;
					// The handler gets the current ReadOnly by ref and must set overrideReadOnly
					// for its value to be written back. Exceptions from writing it are swallowed.
					HandleGetReadOnly(this, e.RowIndex, e.ColumnIndex, ref newReadOnly, out overrideReadOnly);
					//only override readonly value on event
					if (overrideReadOnly) {
						try {
							if (e.RowIndex >= 0 && Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly != newReadOnly) {
								Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = newReadOnly;
							}
						} catch (Exception) {
						}
					}
				}
			}
			//set tooltip text on delete button
			if (e.RowIndex >= 0 && Columns.Contains(_deleteButtonColumnName) && e.ColumnIndex == Columns[_deleteButtonColumnName].Index) {
				Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Delete Row";
			}
			base.OnCellFormatting(e);
		}
		/// <summary>
		/// Unhooks table_RowChanged from the bound table and, for a DataView source, from the
		/// view's table before the base clears the bindings. The delete column is rebuilt when the
		/// binding source still has a data source.
		/// </summary>
		public override void ClearDataBindings() {
			if (BoundDataTable != null) {
				BoundDataTable.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
			}
			if (BindingSource != null && BindingSource.DataSource is DataView) {
				(BindingSource.DataSource as DataView).Table.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
			}
			base.ClearDataBindings();
			if (BindingSource.DataSource != null) {
				UpdateDeleteButton();
			}
		}
		/// <summary>
		/// Does nothing when already bound to the view's table. Otherwise it clears the old
		/// binding, drops the cached grid snapshot unless DontAdjustFreezeStatusWhenBinding, binds
		/// with layout suspended and rebuilds the delete column after the new columns.
		/// </summary>
		public override void UpdateDataBindings(DataView view) {
			if (BindingSet) {
				if (BindingSource.DataSource == (object)view.Table) {
					return;
				}

				this.ClearDataBindings();
			}

			if (gridBitmap != null) {
				if (!DontAdjustFreezeStatusWhenBinding) {
					gridBitmap.Dispose();
					gridBitmap = null;
				}
			}
			this.SuspendLayout();
			base.UpdateDataBindings(view);
			// Removing before adding keeps exactly one table_RowChanged subscription even when the
			// same table is bound again.
			view.Table.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
			view.Table.RowChanged += new DataRowChangeEventHandler(table_RowChanged);
			UpdateDeleteButton();
			this.ResumeLayout();
		}
		/// <summary>
		/// Same as the DataView overload, and it also treats a DataSet source whose DataMember
		/// table is this table as already bound.
		/// </summary>
		public override void UpdateDataBindings(DataTable table) {
			if (BindingSet) {
				if (BindingSource.DataSource == (object)table) {
					return;
				}
				if (BindingSource.DataSource is DataSet && (BindingSource.DataSource as DataSet).Tables.Contains(BindingSource.DataMember) && ((BindingSource.DataSource as DataSet).Tables[BindingSource.DataMember] == (object)table)) {
					return;
				}
				this.ClearDataBindings();
			}

			if (gridBitmap != null) {
				if (DontAdjustFreezeStatusWhenBinding == false) {
					gridBitmap.Dispose();
					gridBitmap = null;
				}
			}
			this.SuspendLayout();
			base.UpdateDataBindings(table);
			if (table != null) {
				table.RowChanged -= new DataRowChangeEventHandler(table_RowChanged);
				table.RowChanged += new DataRowChangeEventHandler(table_RowChanged);
			}
			UpdateDeleteButton();
			this.ResumeLayout();
		}
		/// <summary>
		/// An Add arriving while the prompt row is current and the list already holds at least as
		/// many items as grid rows is rejected together with its related rows.
		/// </summary>
		private void table_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
			if (e.Action == DataRowAction.Add) {
				if (BindingSource.List.Count >= this.Rows.Count && NewRowStringSelected) {
					//this row is added without our knowledge, so force a reject.
					DataSetTools.DeleteRelatedRows(e.Row);
					e.Row.RejectChanges();
				}
			}
		}
		/// <summary>
		/// For each grid column, with or without a schema match by name, UpdatingColumnFromSchema
		/// may supply a replacement, which is swapped in as is. Otherwise a matched column takes
		/// its ValueType from the schema. With setColumnTypes, decimal and double become
		/// two-decimal number boxes, long and int become number boxes, short and bool become check
		/// boxes, and DateTime becomes date text boxes formatted MM/dd/yyyy.
		/// </summary>
		public void UpdateColumnsFromSchema(DataTable schemaTable, bool setMaxLengths, bool setColumnTypes) {
			for (int i = 0; i < Columns.Count; i++) {
				DataGridViewColumn column = Columns[i];
				DataColumn schemaColumn = null;
				if (schemaTable.Columns.Contains(column.Name)) {
					schemaColumn = schemaTable.Columns[column.Name];
				}
				if (UpdatingColumnFromSchema != null) {
					DataGridViewColumn newColumn = null;
					UpdatingColumnFromSchema(column, schemaColumn, ref newColumn);
					if (newColumn != null) {
						this.Columns.RemoveAt(i);
						this.Columns.Insert(i, newColumn);
						newColumn.DisplayIndex = i;
						continue;
					}
				}
				if (schemaColumn != null) {
					column.ValueType = schemaColumn.DataType;
					if (schemaColumn.DataType == typeof(string)) {
						if (column.GetType() == typeof(DataGridViewTextBoxColumn) || column.GetType().IsSubclassOf(typeof(DataGridViewTextBoxColumn))) {
							DataGridViewTextBoxColumn textBoxColumn = (column as DataGridViewTextBoxColumn);
							// String columns take the schema length only when their own limit is
							// unset or 30000 or more. A schema length of 50 replaces the default
							// 32767, and an explicit 20 is kept.
							if (setMaxLengths && schemaColumn.MaxLength > 1 && (textBoxColumn.MaxInputLength <= 0 || textBoxColumn.MaxInputLength >= 30000)) {
								textBoxColumn.MaxInputLength = schemaColumn.MaxLength;
							}
						}
					} else if (schemaColumn.DataType == typeof(decimal) || schemaColumn.DataType == typeof(double)) {
						if (setColumnTypes) {
							// Replacements copy only read-only, name, header, size mode and width.
							// DisplayIndex keeps them at position i; other settings of the old
							// column are not carried over.
							DataGridViewBNumberBoxColumn numberCol = new DataGridViewBNumberBoxColumn();
							numberCol.ReadOnly = column.ReadOnly;
							numberCol.Name = column.Name;
							numberCol.HeaderText = column.HeaderText;
							numberCol.AutoSizeMode = column.AutoSizeMode;
							numberCol.Width = column.Width;
							numberCol.DecimalPlaces = 2;
							numberCol.UseComma = true;
							this.Columns.RemoveAt(i);
							this.Columns.Insert(i, numberCol);
							numberCol.DisplayIndex = i;
						}
					} else if (schemaColumn.DataType == typeof(long) || schemaColumn.DataType == typeof(int)) {
						if (setColumnTypes) {
							DataGridViewBNumberBoxColumn numberCol = new DataGridViewBNumberBoxColumn();
							numberCol.ReadOnly = column.ReadOnly;
							numberCol.Name = column.Name;
							numberCol.HeaderText = column.HeaderText;
							numberCol.AutoSizeMode = column.AutoSizeMode;
							numberCol.Width = column.Width;
							numberCol.UseComma = true;
							if (schemaColumn.DataType == typeof(int)) {
								if (numberCol.Maximum > Int32.MaxValue) {
									numberCol.Maximum = Int32.MaxValue;
								}
								if (numberCol.Minimum < Int32.MinValue) {
									numberCol.Minimum = Int32.MinValue;
								}
							}

							this.Columns.RemoveAt(i);
							this.Columns.Insert(i, numberCol);
							numberCol.DisplayIndex = i;
						}
					} else if (schemaColumn.DataType == typeof(short) || schemaColumn.DataType == typeof(bool)) {
						if (setColumnTypes) {
							DataGridViewBCheckBoxColumn checkBox = new DataGridViewBCheckBoxColumn();
							checkBox.ReadOnly = column.ReadOnly;
							checkBox.Name = column.Name;
							checkBox.HeaderText = column.HeaderText;
							checkBox.AutoSizeMode = column.AutoSizeMode;
							checkBox.Width = column.Width;
							this.Columns.RemoveAt(i);
							this.Columns.Insert(i, checkBox);
							checkBox.DisplayIndex = i;
						}
					} else if (schemaColumn.DataType == typeof(DateTime) || schemaColumn.DataType == typeof(DateTime?)) {
						if (setColumnTypes) {
							DataGridViewBDateTextBoxColumn newCol = new DataGridViewBDateTextBoxColumn();
							newCol.ReadOnly = column.ReadOnly;
							newCol.Name = column.Name;
							newCol.HeaderText = column.HeaderText;
							newCol.AutoSizeMode = column.AutoSizeMode;
							newCol.Width = column.Width;
							newCol.DefaultCellStyle.Format = "MM/dd/yyyy";
							this.Columns.RemoveAt(i);
							this.Columns.Insert(i, newCol);
							newCol.DisplayIndex = i;
						}
					}
				}
			}
		}
		/// <summary>
		/// Walks up the parents to the nearest RecordControl and switches it to Edit; with no such
		/// ancestor it does nothing.
		/// </summary>
		public void ForceEditingMode() {
			Control parent = this.Parent;
			while (parent != null && parent is RecordControl == false) {
				parent = parent.Parent;
			}

			if (parent != null) {
				(parent as RecordControl).RecordEditMode = RecordEditMode.Edit;
			}
		}
		/// <summary>
		/// Only for unbound grids; a null table or an index outside the table's rows is ignored.
		/// </summary>
		public void UpdateRowFromDataSet(int rowIndex, DataTable dataTable) {
			if (this.UseDataBindings || dataTable == null) {
				return;
			}
			if (rowIndex < 0 || dataTable.Rows == null || dataTable.Rows.Count <= rowIndex) {
				return;
			}
			UpdateRowFromDataSet(rowIndex, dataTable.Rows[rowIndex]);
		}
		/// <summary>
		/// Converts each DataFields entry of the row to its FieldType in list order. A rowIndex
		/// equal to the last grid row adds a row instead of overwriting; with 5 rows, index 4 adds
		/// and index 2 overwrites row 2.
		/// </summary>
		public void UpdateRowFromDataSet(int rowIndex, DataRow row) {
			if (this.UseDataBindings) {
				return;
			}
			if (this.DataFields.Count == 0) {
				return;
			}
			List<object> values = new List<object>();
			foreach (ColumnDataField dataField in DataFields) {
				object value = DataTools.ToType(row[dataField.Field], dataField.FieldType);
				values.Add(value);
			}
			if (rowIndex == this.Rows.Count - 1) {
				this.Rows.Add(values.ToArray());
			} else if (rowIndex >= 0 && rowIndex < this.Rows.Count) {
				this.Rows[rowIndex].SetValues(values.ToArray());
			}
		}

		/// <summary>
		/// Central entry for editing; read-only grids ignore it, and HandleEnterEditMode may take
		/// it over. In place, it runs BeginEdit. When started from the prompt row by a keypress, it
		/// feeds the typed character in: sent as a keystroke to number and date editors, set as the
		/// value for others. It then replays cached keys and raises BeganEditingNewRow. Otherwise
		/// it opens the pop-up form over the single selected cell's row.
		/// </summary>
		public virtual void EnterEditMode(bool setCellFocus, int columnIndex, bool keyPressed, char keyChar) {
			if (ReadOnly) {
				return;
			}

			if (HandleEnterEditMode != null) {
				bool handled = false;
				HandleEnterEditMode(this, columnIndex, keyPressed, keyChar, ref handled);
				if (handled) {
					return;
				}
			}
			bool fromNewRow = false;
			if (NewRowStringSelected && CurrentRow.IsNewRow) {
				fromNewRow = true;
			}
			if (EditInPlace) {
				if (!BeginEdit(false)) {
					return;
				}
				if (keyPressed && fromNewRow) {
					if (EditingControl != null) {
						if (EditingControl is BNumberBox || EditingControl is BDateTextBoxWithLookup) {
							SendKeys.Send(keyChar.ToString());
						} else {
							ControlManager.SetValue(EditingControl, keyChar.ToString());
						}
						if (!string.IsNullOrEmpty(cachedKeyInput)) {
							SendKeys.SendWait(cachedKeyInput);
						}
					}
					cachedKeyInput = string.Empty;
				}
				if (fromNewRow && BeganEditingNewRow != null) {
					BeganEditingNewRow(this, new EventArgs());
				}
				return;
			}
			if (_EditFormRequested == null) {
				return;
			}
			if (SelectedCells.Count != 1) {
				return;
			}

			// Remembers the row, its height and the scroll position, so PreformPostEditFormWork or
			// the failure branch below can restore them.
			editingRowIndex = SelectedCells[0].RowIndex;
			editingOriginalHeight = Rows[editingRowIndex].Height;
			editingOriginalFirstShownRowIndex = this.FirstDisplayedScrollingRowIndex;

			int editDialogHeight = editingOriginalHeight;

			// The form is requested twice. The first request, with setRow false, only measures the
			// height for positioning, and a null there ends the edit before anything changes. The
			// second request, with setRow true, is the instance shown.
			BRALANORForm editForm = OnEditFormRequested(false, keyPressed ? (char?)keyChar : null);
			if (editForm == null) {
				return;
			}

			editDialogHeight = editForm.Height;

			scrollBarShowingBeforeEdit = true;
			// Positioning also stretches the row and may scroll. Holding
			// scrollBarShowingBeforeEdit true during the call keeps
			// VerticalScrollBar_VisibleChanged from hiding the bar, and afterwards the real state
			// is recorded.
			Point upperLeft = GetUpperLeftEditFormCoordinates(editingRowIndex, editDialogHeight);
			scrollBarShowingBeforeEdit = VerticalScrollBar.Visible;

			int currentDataRow = GridRowToDataRow(editingRowIndex);
			// Publishes the data-row index of the edited row on the bound table under
			// CurrentDataRow for other code to read.
			if (BoundDataTable != null) {
				if (!BoundDataTable.ExtendedProperties.ContainsKey("CurrentDataRow")) {
					BoundDataTable.ExtendedProperties.Add("CurrentDataRow", currentDataRow);
				} else {
					BoundDataTable.ExtendedProperties["CurrentDataRow"] = currentDataRow;
				}
			}

			int selectedCell = 0;
			if (this.CurrentCell != null) {
				selectedCell = CurrentCell.ColumnIndex;
			}

			// A sorted binding is snapshotted into gridBitmap and unsorted while the form is open.
			// The sort is restored when the form closes.
			if (this.BindingSet && this.BindingSource.Sort != string.Empty) {
				DrawToBitmap(ref gridBitmap);
				bindingSort = BindingSource.Sort;
				int rowCount = Rows.Count;
				BindingSource.RemoveSort();
				//NOTE: This is to remove an artifact that appears when we remove the sort
				//on the datasource because new rows were added but not showing up.
				if (rowCount != Rows.Count) {
					BindingSource.CancelEdit();
				}
			}
			// Reselects the saved column after the unsort, which may have moved or reset the
			// current cell.
			if (this.CurrentCell != null) {
				this.CurrentCell = Rows[CurrentCell.RowIndex].Cells[selectedCell];
			} else {
				this.CurrentCell = Rows[editingRowIndex].Cells[selectedCell];
			}

			BRALANORForm editDialog = OnEditFormRequested(true, keyPressed ? (char?)keyChar : null);
			if (editDialog != null) {
				editDialog.Location = upperLeft;
				editDialog.Width = GetEditFormWidth();
				// A cancelled modal form opened from the prompt row deletes that row's bound item.
				// In every case the row height, scroll position and sort are then restored and the
				// form is disposed.
				if (ShowDialogAsModal) {
					editDialog.ShowDialog();
					if (editDialog.DialogResult == System.Windows.Forms.DialogResult.Cancel && fromNewRow) {
						(Rows[editingRowIndex].DataBoundItem as DataRowView).Delete();
					}
					PreformPostEditFormWork(editDialog);
					if (bindingSort != string.Empty) {
						BindingSource.Sort = bindingSort;
						OnSorted(new EventArgs());
						bindingSort = string.Empty;
						if (gridBitmap != null) {
							gridBitmap.Dispose();
							gridBitmap = null;
						}
					}
					if (editDialog != null && (!editDialog.IsDisposed && !editDialog.Disposing)) {
						editDialog.Dispose();
						editDialog = null;
					}
				} else {
					// Modeless forms finish later in editForm_FormClosed, which does the same
					// restoring.
					editDialog.Show();
					editDialog.FormClosed += new FormClosedEventHandler(editForm_FormClosed);
				}
			} else {
				Rows[editingRowIndex].Height = editingOriginalHeight;
				FirstDisplayedScrollingRowIndex = editingOriginalFirstShownRowIndex;
				editingRowIndex = -1;
				if (bindingSort != string.Empty) {
					BindingSource.Sort = bindingSort;
					OnSorted(new EventArgs());
					bindingSort = string.Empty;
					if (gridBitmap != null) {
						gridBitmap.Dispose();
						gridBitmap = null;
					}
				}
			}
		}

		/// <summary>
		/// Finds the next visible, writable, non-skipped column, lets MoveToNextCell override,
		/// detaches any detachable editor and moves there. Wrapping sends it down a row to the
		/// first writable column; on the last row with no prompt row, it ends the edit and moves
		/// focus out instead. All exceptions are swallowed.
		/// </summary>
		public void AdvanceToNextCell() {
			if (CurrentCell == null) {
				return;
			}
			currentCellNeedsValidation = false;
			int origCol = CurrentCell.ColumnIndex;
			// With 6 columns, current column 1 and columns 2 and 3 read-only, col runs 2, 3, 4 and
			// stops at 4. If 4 were read-only too, the loop stops at 5, the last cell, without
			// checking it.
			int col = Math.Min(CurrentCell.ColumnIndex + 1, Columns.Count - 1);
			while (col < Rows[CurrentCell.RowIndex].Cells.Count - 1) {
				if (Rows[CurrentCell.RowIndex].Cells[col].Visible && !Rows[CurrentCell.RowIndex].Cells[col].ReadOnly && (SkipColumns == null || !SkipColumns.Contains(Columns[col].Name))) {
					break;
				}
				col++;
			}

			try {
				bool handled = false;
				if (MoveToNextCell != null) {
					HandleCustomMoveToNextCellDelegate(origCol, ref col, ref handled);
				}
				//if handled that means custom event take ownership of setting cells
				if (handled) {
					currentCellNeedsValidation = false;
					return;
				}
				if (this.EditingControl != null) {
					if (EditingControl is IBDataGridViewDetachableEditingControl) {
						IBDataGridViewDetachableEditingControl control = EditingControl as IBDataGridViewDetachableEditingControl;
						control.DetachingControl = true;
						control.ExitEditMode(false);
						control.DetachingControl = false;
					}
				}
				bool moveToNextRow = true;
				//set the current cell
				if (Rows[CurrentCell.RowIndex].Cells[col].Visible) {
					try {
						//we dont need notification of focus change
						if (DataSource != null && DataSource is BindingSource) {
							(DataSource as BindingSource).RaiseListChangedEvents = false;
						}
						CurrentCell = Rows[CurrentCell.RowIndex].Cells[col];
					} catch {
						//cancel the tab if invalid
					} finally {
						//we dont need notification of focus change
						if (DataSource != null && DataSource is BindingSource) {
							(DataSource as BindingSource).RaiseListChangedEvents = true;
						}
					}

					//this gets focus notification
					CurrentCell = Rows[CurrentCell.RowIndex].Cells[col];
					// With 6 columns and the delete button last, landing on column 5 wraps to the
					// next row. Without the button, starting from column 5 wraps.
					if (ShowDeleteRowButton && CurrentCell.ColumnIndex == Columns.Count - 1) {
						moveToNextRow = true;
					} else if (!ShowDeleteRowButton && origCol == Columns.Count - 1) {
						moveToNextRow = true;
					} else {
						moveToNextRow = false;
					}

					// With StopCellAdvancementOnLastColumn false, landing on a last column that is
					// read-only or skipped also wraps.
					if (!StopCellAdvancementOnLastColumn && CurrentCell.ColumnIndex == Columns.Count - 1) {
						if (CurrentCell.ReadOnly || SkipColumns.Contains(CurrentCell.OwningColumn.Name)) {
							moveToNextRow = true;
						}
					}
				}
				if (Columns[CurrentCell.ColumnIndex].Name == _deleteButtonColumnName || moveToNextRow) {
					//if there is a new row on the grid and this is the last cell, don't go to next cell, just exit
					//the edit mode on this row
					if (!ShowNewRowString && CurrentCell.RowIndex == Rows.Count - 1) {
						//null out the edit mode on the DataGridViewBase so we don't think we are in editing mode any more
						if (this.EditingControl != null) {
							Type cellType = EditingControl.GetType();
							PropertyInfo propertyEventInfo = cellType.GetProperty("EditMode");
							if (propertyEventInfo != null) {
								propertyEventInfo.SetValue(EditingControl, false, null);
							}
						}
						EndEdit();
						ControlTools.AdvanceFocus(this);
					} else {
						// ProcessDownKey moves down a row, then the scan picks that row's first
						// visible, writable, non-skipped column, falling back to FirstVisibleCell.
						// The cell is reassigned only when the move did not leave a cell in edit
						// mode.
						ProcessDownKey(Keys.Return);
						col = FirstVisibleCell;
						while (col < Rows[CurrentCell.RowIndex].Cells.Count) {
							if (Rows[CurrentCell.RowIndex].Cells[col].Visible && !Rows[CurrentCell.RowIndex].Cells[col].ReadOnly && (SkipColumns == null || !SkipColumns.Contains(Columns[col].Name))) {
								break;
							}
							col++;
						}
						if (col == Rows[CurrentCell.RowIndex].Cells.Count) {
							col = FirstVisibleCell;
						}
						if (IsCurrentCellInEditMode == false) {
							//set it to 'false' here just to make sure currentcell does not
							//validate and steal focus because when it just changed to a new
							//row it is 'validating' the current cell automagically
							currentCellNeedsValidation = false;
							CurrentCell = Rows[CurrentCell.RowIndex].Cells[col];
						}
					}
				} else {
					currentCellNeedsValidation = false;
				}
			} catch (Exception) {
				//NOTE: Not sure why, but I needed to trap this error so that it did not
				//blow away everything.  The error occurrs wehen spamming enter to quickly
				//to exit a row, while I am tabbing at the same time.
			}
		}

		/// <summary>
		/// Gives MoveToNextCell the editor's current value, or the cell value, plus the current
		/// position and the proposed next column and row. The proposed row is the next one when the
		/// move wraps or lands on the delete column, but never past the last row. If handled, the
		/// handler's column and row, capped at the last row, become current. Otherwise nextCell is
		/// put back.
		/// </summary>
		private void HandleCustomMoveToNextCellDelegate(int originalColumnIndex, ref int nextCell, ref bool handled) {
			int rowIndex = CurrentCell.RowIndex;
			if (Columns[nextCell].Name == _deleteButtonColumnName || (ShowDeleteRowButton && nextCell == Columns.Count - 1) || (!ShowDeleteRowButton && originalColumnIndex == Columns.Count - 1)) {
				if (rowIndex < Rows.Count - 1) {
					rowIndex++;
				}
			}
			object value = null;
			if (this.EditingControl != null) {
				value = ControlManager.GetValue(this.EditingControl);
			} else {
				value = CurrentCell.Value;
			}
			//save current cell info
			int origNextCell = nextCell;
			int origRowIndex = rowIndex;
			MoveToNextCell(this, value, CurrentCell.ColumnIndex, CurrentCell.RowIndex, ref nextCell, ref rowIndex, out handled);
			//make the event handlers the owners of cell selection if they say they handled the event
			if (handled) {
				rowIndex = Math.Min(rowIndex, Rows.Count - 1);
				try {
					this.CurrentCell = Rows[rowIndex].Cells[nextCell];

				} catch (Exception) { }
			} else {
				//did not handle,  set cells back
				nextCell = origNextCell;
				rowIndex = origRowIndex;
			}
		}
		/// <summary>
		/// Changes AllowUserToAddRows for internal reasons without touching the remembered
		/// originals.
		/// </summary>
		private void SetAllowUserToAddRows(bool allowToAdd) {
			resetOriginalAllowUserToAddRows = false;
			this.AllowUserToAddRows = allowToAdd;
			resetOriginalAllowUserToAddRows = true;
		}
		/// <summary>
		/// Both remembered values always move together; each is only read back for its own case,
		/// disabled or read-only.
		/// </summary>
		private void SetOriginalAllowUserToAddRows(bool allowToAdd) {
			originalAllowUserToAddRowsEnabled = allowToAdd;
			originalAllowUserToAddRowsReadOnly = allowToAdd;
		}
		/// <summary>
		/// Turns the prompt row into a real editable row. The first editable cell and its column
		/// are made writable, and binding items are trimmed or added to match the grid. A synthetic
		/// "1" forces row-edit state before that edit is ended. The cell is reset to the column
		/// default, the binding edit committed and NewRowAdded raised. escapeCancelsRowMode is left
		/// on so Escape discards the row.
		/// </summary>
		protected virtual void HandleNewRowEditing() {
			//turn redraw off while the new row is prepared (11 is WM_SETREDRAW); it is turned back on below
			Internal.BDoubleBufferDataGridView.SendMessage(Handle, WM_SETREDRAW, 0, 0);
			int rowIndex = this.CurrentCell.RowIndex;
			CurrentCell = Rows[rowIndex].Cells[FirstEditableCell];

			bool origColReadOnly = CurrentCell.ReadOnly;
			bool origColumnReadOnly = CurrentCell.OwningColumn.ReadOnly;
			if (CurrentCell.OwningColumn.ReadOnly) {
				CurrentCell.OwningColumn.ReadOnly = false;
			}
			if (CurrentCell.ReadOnly) {
				CurrentCell.ReadOnly = false;
			}

			// More items than grid rows means an extra item exists. With 7 items and 6 rows,
			// position 5 is removed and the item then current is rejected with its related rows.
			if (BindingSource.Count > Rows.Count) {
				BindingSource.Position = BindingSource.Count - 2;
				BindingSource.Remove(BindingSource.Current);

				//remove row from binding source
				DataSetTools.DeleteRelatedRows(((DataRowView)BindingSource.Current).Row);
				((DataRowView)BindingSource.Current).Row.RejectChanges();
			}


			// The grid rows include the prompt row, so 5 items and 6 rows adds a sixth item for
			// it.
			if (BindingSource.Count < Rows.Count) {
				BindingSource.AddNew();
			}

			escapeCancelsRowMode = true;
			//we have to send 1 because the cell is read only
			//when tabbing in and this is the only way to get
			//paste to work when the grid cell is readonly
			sending1Key = true;
			SendKeys.SendWait("1");
			sending1Key = false;

			// Ends whatever edit the keystroke opened. If none opened, a base edit is started and
			// ended instead, except for combo box cells.
			if (EditingControl != null) {
				EndEdit();
			} else {
				if (Rows[rowIndex].Cells[FirstEditableCell].GetType() != typeof(DataGridViewBComboBoxCell)) {
					base.BeginEdit(true);
					if (EditingControl != null) {
						EndEdit();
					}
				}
			}

			CurrentCell = Rows[rowIndex].Cells[FirstEditableCell];
			Internal.BDoubleBufferDataGridView.SendMessage(Handle, WM_SETREDRAW, 1, 0);

			DataTable passedTable = GetUnderlyingDataTable();

			// The new cell takes its DataTable column's DefaultValue, or null when the column
			// cannot be found by DataPropertyName.
			if (passedTable != null && passedTable.Columns.Contains(Columns[CurrentCell.ColumnIndex].DataPropertyName)) {
				CurrentCell.Value = passedTable.Columns[Columns[CurrentCell.ColumnIndex].DataPropertyName].DefaultValue;
			} else {
				CurrentCell.Value = null;
			}
			CurrentCell = Rows[rowIndex].Cells[FirstEditableCell];

			try {
				BindingSource.ResetCurrentItem();
			} catch {
			}
			BindingSource.EndEdit();
			// A DataView source gets the current cell set again through the base after the binding
			// edit is committed.
			if (BindingSource.DataSource is DataView) {
				base.CurrentCell = Rows[rowIndex].Cells[FirstEditableCell];
			}

			//NOTE: Make sure that the new row focus is set so that the row operation updates the
			//other cells correctly, but that the current cell edit is shown to the user
			this.Refresh();

			//NOTE: ReadOnly will send editmode to the new row even though it is set to read only.  This is a fix for that
			if (CurrentCell != null && CurrentCell.ReadOnly) {
				CurrentCell.ReadOnly = false;
				Invalidate();
			}
			if (CurrentCell != null && CurrentCell.OwningColumn.ReadOnly) {
				CurrentCell.OwningColumn.ReadOnly = false;
				Invalidate();
			}
			if (NewRowAdded != null) {
				NewRowAdded(this, CurrentCell != null ? CurrentCell.RowIndex : 0);
			}
			// Set again after NewRowAdded handlers have run, so Escape still discards this row.
			escapeCancelsRowMode = true;
			// When NeverEditReadOnlyCells is false, the original read-only states come back now
			// that the edit has started. When it is true, the first cell stays writable.
			if (!this.NeverEditReadOnlyCells) {
				CurrentCell.OwningColumn.ReadOnly = origColumnReadOnly;
				CurrentCell.ReadOnly = origColReadOnly;
				if (origColumnReadOnly || origColReadOnly) {
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Always allowed when there is no record view. Editing is blocked when an Add-mode view
		/// needs its edit button clicked, in which case the message is shown, or when edit-mode or
		/// column security fails for the current column name.
		/// </summary>
		private bool AllowEditOnRecordView() {
			if (RecordView == null) {
				return true;
			}
			if (RecordView.RecordEditMode == RecordEditMode.Add && RecordView.ViewRequiresEditButtonToEdit && !RecordView.UserClickedEditButton) {
				RecordView.ShowMustClickEditButtonError();
				return false;
			}

			if (!RecordView.CheckEditModeSecurity(RecordEditMode.Edit, true)) {
				return false;
			}

			string columnName = string.Empty;
			if (CurrentCell != null) {
				columnName = this.Columns[CurrentCell.OwningColumn.Index].Name;
			}
			if (!RecordView.CheckEditColumnSecurity(columnName, true)) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Always true while an editor is detaching. False when the pop-up form is used, when the
		/// grid is read-only, or when an Add-mode record view needs the edit button or fails edit
		/// security. Outside the prompt row it is also false for cells reporting non-editable, link
		/// labels, check boxes and multi-control link labels.
		/// </summary>
		protected virtual bool CheckCanEnterEditMode() {
			if (DetachingControl) {
				return true;
			}
			//if its readonly, we cant do this.
			if (!this.EditInPlace || this.ReadOnly) {
				return false;
			}

			if (RecordView != null && RecordView.RecordEditMode == RecordEditMode.Add) {
				if (RecordView.ViewRequiresEditButtonToEdit && !RecordView.UserClickedEditButton) {
					RecordView.ShowMustClickEditButtonError();
					return false;
				} else if (!RecordView.CheckEditModeSecurity(RecordEditMode.Edit, true)) {
					return false;
				}
			}

			if (CurrentCell != null) {
				if (CurrentCell.RowIndex != this.NewRowIndex || !ShowNewRowString) {
					if (CurrentCell is IDataGridViewCellEditControl && !(CurrentCell as IDataGridViewCellEditControl).IsCellEditable) {
						return false;
					} else if (CurrentCell is DataGridViewBLinkLabelCell || CurrentCell is DataGridViewBCheckBoxCell) {
						return false;
					} else if (CurrentCell is DataGridViewBMultiControlCell) {
						DataGridViewBMultiControlColumn.ColumnEditType columnEditType = (CurrentCell as DataGridViewBMultiControlCell).OnGetControlType(CurrentCell.RowIndex);
						if (columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel || columnEditType == DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel) {
							return false;
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Restores the row height and scroll position saved in EnterEditMode and clears
		/// editingRowIndex. It then lets OnEditFormClosed copy results back and raise
		/// EditFormClosed. editingRowIndex must still be set when this runs.
		/// </summary>
		private void PreformPostEditFormWork(BRALANORForm editForm) {
			Rows[editingRowIndex].Height = editingOriginalHeight;
			FirstDisplayedScrollingRowIndex = editingOriginalFirstShownRowIndex;
			editingRowIndex = -1;

			OnEditFormClosed(editForm);
		}
		/// <summary>
		/// A new row closed untouched on a form that requires entry is removed from its table.
		/// Otherwise a dirty unbound form puts the record control into edit mode, the dirty rows
		/// are written back and the grid row is refreshed. The current cell then moves according to
		/// how the form closed: last control, key down or key up.
		/// </summary>
		private void UpdateRowsOnFormClose(BRALANORDataGridViewRowBase editDialog, DataTable dataTable) {
			DataRowCollection rows = editDialog.CurrentRow.Table.Rows;
			if (editDialog != null) {
				//remove new rows if we dismiss with 'escape'
				if (editDialog.IsNew && editDialog.CurrentRow.RowState != DataRowState.Detached && !editDialog.IsDirty && editDialog.RequiresValueEntry) {
					rows.Remove(editDialog.CurrentRow);
					return;
				}	
				if (editDialog.UseDataBinding == false && editDialog.IsDirty) {
					ForceEditingMode();
				}
				editDialog.UpdateDirtyDataRows();
				UpdateRowFromDataSet(editDialog.SelectedRow, dataTable);
				if (editDialog.ClosedOnLastControl) {
					this.Focus();
					int columnIndex = FirstVisibleCell;
					// Closing on the last control moves to the next row's first visible cell, and
					// AutoOpenNextRow reopens the form there.
					CurrentCell = Rows[editDialog.SelectedRow + 1].Cells[columnIndex];

					if (AutoOpenNextRow) {
						EnterEditMode(true, columnIndex, false, ' ');
					}
				} else if (editDialog.ClosedOnKeyDown) {
					this.Focus();
					CurrentCell = Rows[editDialog.SelectedRow + 1].Cells[editDialog.LastColumnSelected];
				} else if (editDialog.ClosedOnKeyUp) {
					if (editDialog.SelectedRow > 0) {
						this.Focus();
						CurrentCell = Rows[editDialog.SelectedRow - 1].Cells[editDialog.LastColumnSelected];
					}
				}
			}
		}
		/// <summary>
		/// On the prompt row editing starts at FirstVisibleCell without a security check here.
		/// Elsewhere it needs access and skips the delete column and plain button-cell columns.
		/// </summary>
		private void CheckEnterEditMode(int columnIndex, char keyChar, bool keyPressed) {
			if (NewRowStringSelected) {
				EnterEditMode(true, FirstVisibleCell, keyPressed, keyChar);
			} else {
				if (!SecurityManager.HasAccess(SecurityItem, true)) {
					return;
				}
				if (columnIndex < 0 || Columns[columnIndex].Name != _deleteButtonColumnName) {
					if (Columns[columnIndex].CellType != typeof(DataGridViewButtonCell)) {
						EnterEditMode(true, columnIndex, keyPressed, keyChar);
					}
				}
			}
		}
		/// <summary>
		/// Skipped at design time. Removes any existing delete column, first clearing the current
		/// cell, unhooking its click and disposing its image. When ShowDeleteRowButton is set, it
		/// adds a new 23-pixel unlabelled button column, right or left, with header colours
		/// matching the read-only state.
		/// </summary>
		private void UpdateDeleteButton() {
			if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime) {
				return;
			}

			int deleteCol = -1;
			//remove existing delete button if found
			for (int i = 0; i < this.Columns.Count; i++) {
				DataGridViewColumn column = this.Columns[i];
				if (column.Name == _deleteButtonColumnName) {
					deleteCol = i;
					break;
				}
			}
			if (deleteCol >= 0) {
				this.CurrentCell = null;
				DataGridViewColumn col = this.Columns[deleteCol];
				if (col is DataGridViewBButtonColumn) {
					(col as DataGridViewBButtonColumn).MouseClick -= new MouseClick(buttonDelete_MouseClick);
					if ((col as DataGridViewBButtonColumn).Image != null) {
						(col as DataGridViewBButtonColumn).Image.Dispose();
					}
				}
				this.Columns.Remove(col);
				col.Dispose();
			}
			if (ShowDeleteRowButton) {
				DataGridViewColumn col;
				DataGridViewBButtonColumn newCol = new DataGridViewBButtonColumn();
				newCol.Image = Resource.grid_delete12x11;
				col = newCol;
				newCol.MouseClick += new MouseClick(buttonDelete_MouseClick);
				col.Name = _deleteButtonColumnName;
				col.Width = 23;
				col.HeaderText = string.Empty;
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				if (!ReadOnly) {
					col.HeaderCell.Style.BackColor = Color.FromArgb(207, 221, 240);
					col.HeaderCell.Style.ForeColor = Color.Black;
				} else {
					col.HeaderCell.Style.BackColor = BControlColors.ReadOnlyBackColorFocused;
					col.HeaderCell.Style.ForeColor = BControlColors.SelectedForeColor;
				}

				if (DeleteButtonLocation == DeleteLocationType.Right) {
					this.Columns.Add(col);
				} else {
					this.Columns.Insert(0, col);
				}
			}
		}
		/// <summary>
		/// Commits any open edit, and stops if the commit fails or adding is not allowed. It then
		/// focuses the grid, jumps to the first visible cell at NewRowIndex and lets pending
		/// messages run before BeginEdit.
		/// </summary>
		public void EditNewRow() {
			if (!this.AllowUserToAddRows) {
				return;
			}
			bool commited = true;
			if (this.IsCurrentCellInEditMode) {
				commited = EndEdit();
			}
			if (!commited) {
				return;
			}

			this.Focus();
			Select();
			base.CurrentCell = Rows[NewRowIndex].Cells[FirstVisibleCell];
			Application.DoEvents();
			BeginEdit(false);
		}
		/// <summary>
		/// Screen point where the pop-up form should sit: the heights of the rows above, plus the
		/// header height, minus the vertical scroll offset, plus 1. It also stretches the row to
		/// the form height + 1 and scrolls when the form would run past the client bottom. It
		/// throws if the form is taller than the client area.
		/// </summary>
		private Point GetUpperLeftEditFormCoordinates(int currentRowIndex, int editDialogHeight) {
			int yOffset = 0;
			int bottomMost = 0;
			int amoutOffBy = 0;
			for (int i = currentRowIndex - 1; i >= 0; i--) {
				yOffset += Rows[i].Height;
			}
			yOffset += this.ColumnHeadersHeight;
			yOffset -= this.VerticalScrollingOffset;
			yOffset += 1;

			Point screenCoords = new Point(this.RectangleToScreen(this.ClientRectangle).X, this.RectangleToScreen(this.ClientRectangle).Y);
			Point result = new Point();
			result.Y = screenCoords.Y + yOffset;
			//NOTE: Use to be 3, subtract one to get edit form over one pixel to the left of the grid!
			result.X = screenCoords.X + this.Margin.Left - 1;

			Rows[currentRowIndex].Height = editDialogHeight + 1;
			bottomMost = yOffset + editDialogHeight + 1;
			// With 22-pixel rows, header 24, row 3 and no scroll, yOffset is 91. A 150-pixel form
			// reaches 242. Against a bottom of 200 it is off by 42, so two rows scroll (42, 20,
			// -2) and Y moves up 44.
			if (bottomMost > this.ClientRectangle.Bottom) {
				amoutOffBy = bottomMost - this.ClientRectangle.Bottom;
				if (editDialogHeight > ClientRectangle.Height) {
					throw new Exception("Edit dialog height is greater than grid view height");
				}
				int firstDisplayedCount = this.FirstDisplayedScrollingRowIndex;
				int rangeOff = amoutOffBy;
				while (rangeOff > 0) {
					rangeOff -= Rows[firstDisplayedCount].Height;
					firstDisplayedCount++;
				}
				this.FirstDisplayedScrollingRowIndex = firstDisplayedCount;
				result.Y -= amoutOffBy;
				result.Y += rangeOff;
			}
			this.Refresh();
			return result;
		}
		/// <summary>
		/// Client width less 3, and less the scroll bar too when shown; 600 with a 17-pixel bar
		/// gives 580.
		/// </summary>
		private int GetEditFormWidth() {
			if (this.VerticalScrollBar.Visible) {
				return this.ClientRectangle.Width - (this.VerticalScrollBar.Width + 3);
			} else {
				return this.ClientRectangle.Width - 3;
			}
		}
		/// <summary>
		/// Forms derived from the row-edit base get their values copied back to the grid before
		/// EditFormClosed is raised.
		/// </summary>
		private void OnEditFormClosed(BRALANORForm editForm) {
			if (editForm.GetType().IsSubclassOf(typeof(BRALANORDataGridViewRowBase)) || editForm is BRALANORDataGridViewRowBase) {
				BRALANORDataGridViewRowBase editDialog = editForm as BRALANORDataGridViewRowBase;
				UpdateRowsOnFormClose(editDialog, this.BoundDataTable);
			}
			if (EditFormClosed != null) {
				EditFormClosed(editForm);
			}
		}
		/// <summary>
		/// Returns the subscriber's form, or a plain new form when nobody subscribes.
		/// </summary>
		private BRALANORForm OnEditFormRequested(bool setRow, char? keyChar) {
			if (_EditFormRequested != null) {
				return _EditFormRequested(this, setRow, keyChar);
			}
			return new BRALANORForm();
		}

		public List<ColumnDataField> DataFields {
			get {
				return _DataFields;
			}
		}
		/// <summary>
		/// Appends to DataFields; call order sets the value order UpdateRowFromDataSet assigns to
		/// grid columns.
		/// </summary>
		public void AddDataField(Type fieldType, string field) {
			_DataFields.Add(new ColumnDataField(fieldType, field));
		}
		protected virtual void OnNewRowCanceled(EventArgs e) {
			if (NewRowCanceled != null) {
				NewRowCanceled(this, e);
			}
		}
		/// <summary>
		/// Pairs a DataRow field name with the type its value is converted to before it goes into a
		/// grid cell.
		/// </summary>
		public class ColumnDataField {
			private string _Field;
			private Type _FieldType;
			public string Field {
				get { return _Field; }
				set {
					if (_Field == value) {
						return;
					}
					_Field = value;
				}
			}
			public Type FieldType {
				get { return _FieldType; }
				set {
					if (_FieldType == value) {
						return;
					}
					_FieldType = value;
				}
			}
			public ColumnDataField(Type fieldType, string field) {
				this.Field = field;
				this.FieldType = fieldType;
			}
		}
		/// <summary>
		/// Where UpdateDeleteButton places the delete column: Left inserts at index 0, Right
		/// appends.
		/// </summary>
		public enum DeleteLocationType : int {
			Left, Right
		}


		void IThemedControl.RefreshColors() {
			SetColors();
			this.Refresh();
		}

		/// <summary>
		/// Wires EnabledChanged so enabling and disabling adjust header colours and row adding.
		/// </summary>
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// BDataGridViewEdit
			// 
			this.EnabledChanged += new System.EventHandler(this.BDataGridViewEdit_EnabledChanged);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
