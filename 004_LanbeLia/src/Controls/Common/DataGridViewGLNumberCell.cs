/*
 * Implements a grid cell whose editing control is a BGLNumber, with nearly every setting and
 * callback read from its owning DataGridViewGLNumberColumn and a few written back to it.
 * KeyEntersEditMode records how editing began: a printable key, Ctrl+F for lookup, or neither.
 * InitializeEditingControl then wires the grid's editing control to the column's handlers, copies
 * the column's options onto it and replays the first character. DetachEditingControl posts
 * deferred work that re-selects the edited cell, fires the control's loaded-or-cleared event and
 * unhooks the handlers. Painting marks the value with asterisks, appends a grant code in bold and,
 * when linked to Grants Management on a BDataGridViewEdit, draws a search button whose hover and
 * press states are tracked by row index in the mouse handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using LanbeLia.Controls.Internal;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ProgramLinking;
using MelveTor.Tools;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class DataGridViewGLNumberCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Owning column that supplies nearly every property below; a cell built with the
        /// parameterless constructor has null here until Clone or the column sets it, and the
        /// forwarding properties then throw NullReferenceException.
        /// </summary>
        private DataGridViewGLNumberColumn parent;
        /// <summary>
        /// Set by KeyEntersEditMode when editing began with a printable key, read by
        /// InitializeEditingControl to replay EntryChar, and reset by DetachEditingControl.
        /// </summary>
        private bool _EnteredWithValidKey = false;
        /// <summary>
        /// Set by KeyEntersEditMode on Ctrl+F and reset on other modifier or control keys and by
        /// DetachEditingControl; it is passed to InitializeEditingControlHelper, which does not
        /// read it.
        /// </summary>
        private bool _EnteredWithLookup = false;
        /// <summary>
        /// Size of the search button in pixels; the width also sets the hit zone at the right edge
        /// of the column used by the mouse handlers.
        /// </summary>
        private const int searchButtonWidth = 24;
        private const int searchButtonHeight = 20;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewGLNumberColumn Parent
        {
            get
            {
                return parent;
            }
        }

        #region Properties
        /// <summary>
        /// These properties read straight through to the column, so all cells of one column share
        /// the same handlers and options.
        /// </summary>
        public string GrantCodeColumnName { get { return parent.GrantCodeColumnName; } }
        public GetGrantCodeEvent GetGrantCodeForRow { get { return parent.GetGrantCodeForRow; } }
        public bool AllowInactiveGLNumbers { get { return parent.AllowInactiveGLNumbers; } }
        public bool UseAccessFilters { get { return parent.UseAccessFilters; } }
        public BGLNumber.GLInputType InputType { get { return parent.InputType; } }
        public bool IncludeFund { get { return parent.IncludeFund; } }
        public bool IncludeDepartment { get { return parent.IncludeDepartment; } }
        public bool IncludeAccount { get { return parent.IncludeAccount; } }
        public bool IncludeProject { get { return parent.IncludeProject; } }
        public RecordLoadedEventHandler RecordLoaded { get { return parent.RecordLoaded; } }
        public OnGetSearchResultsDelegate OnGetSearchResults { get { return parent.OnGetSearchResults; } }
        public OnIsValidValueWithCountDelegate OnIsValidValueWithCount { get { return parent.OnIsValidValueWithCount; } }
        public ValidateRecordLoadedEventHandler
            ValidateRecordLoaded
        {
            get { return parent.ValidateRecordLoaded; }
        }
        public EventHandler RecordCleared { get { return parent.RecordCleared; } }
        public GlNumberControlPaddingEventHandler PaddingGlNumber { get { return parent.PaddingGlNumber; } }
        /// <summary>
        /// The setter writes to the column, so assigning it through one cell changes it for every
        /// cell of that column.
        /// </summary>
        public GetLookupWhereClauseDelegate GetLookupWhereClause
        {
            get { return parent.GetLookupWhereClause; }
            set { parent.GetLookupWhereClause = value; }
        }
        public OnGetSearchDialogHeaderTextDelegate OnGetSearchDialogHeaderText
        {
            get { return parent.OnGetSearchDialogHeaderText; }
            set { parent.OnGetSearchDialogHeaderText = value; }
        }

        char _entryChar;

        public char EntryChar
        {
            get { return _entryChar; }
            set
            {
                if (_entryChar == value)
                {
                    return;
                }
                _entryChar = value;
            }
        }
        /// <summary>
        /// Null means no per-cell override, so the getter below falls back to the column's value.
        /// </summary>
        public bool? _AllowReadOnlyClick = null;

        // Use this to override the setting from the parent.
        public bool AllowReadOnlyClick
        {
            get
            {
                if (_AllowReadOnlyClick.HasValue)
                {
                    return _AllowReadOnlyClick.Value;
                }
                return parent.AllowReadOnlyClick;
            }
            set
            {
                _AllowReadOnlyClick = value;
            }
        }
        #endregion

        private int mouseOver = -1;
        private int mouseButtonDown = -1;

        /// <summary>
        /// The parameterless constructor chains here with null; Clone restores the parent
        /// afterwards.
        /// </summary>
        public DataGridViewGLNumberCell(DataGridViewGLNumberColumn _parent)
        {
            parent = _parent;
        }

        public DataGridViewGLNumberCell()
            : this(null)
        {
        }

        public override Type EditType
        {
            get
            {
                // The grid creates or reuses an editing control of this type when a cell of this
                // column enters edit mode.
                return typeof(BGLNumber);
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Exposes the protected base formatting so code outside the class can format a value the
        /// same way the cell does.
        /// </summary>
        public object GetFormattedValueWrapper(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        /// <summary>
        /// Guards against re-entry: the control's DetachingControl flag is set here and cleared
        /// only at the end, so a nested detach while the control is leaving edit mode returns at
        /// once.
        /// </summary>
        public override void DetachEditingControl()
        {
            BGLNumber ctrl = this.DataGridView.EditingControl as BGLNumber;
            if (null != ctrl)
            {
                if (ctrl.DetachingControl)
                {
                    return;
                }
                ctrl.DetachingControl = true;
                // The deferred work and the edit-mode exit below are skipped when the current cell
                // is on the grid's new row.
                if (this.DataGridView.CurrentCell == null ||
                    this.DataGridView.NewRowIndex != this.DataGridView.CurrentCell.RowIndex)
                {
                    if (ctrl.EditMode)
                    {
                        // The grid and cell are captured now because by the time the posted
                        // delegate runs the editing control is detached and this.DataGridView may
                        // have changed.
                        DataGridView gridView = this.DataGridView;
                        DataGridViewCell cell = this.DataGridView.CurrentCell;
                        // Posts to the UI thread's synchronization context so this block runs
                        // after the current detach completes, once the grid has settled on its
                        // next cell.
                        SynchronizationContext.Current.Post(delegate
                        {
                            // Remembers where the user moved to, so that cell can be made current
                            // again once the record event has fired against the edited cell.
                            DataGridViewCell previousCell = null;

                            if (gridView != null)
                            {
                                previousCell = gridView.CurrentCell;

                                if (cell != null && cell.DataGridView == gridView)
                                {
                                    bool didNotifyDirty = false;
                                    // If the new row is current and dirty, the grid is told the
                                    // cell is not dirty before switching cells, and the flag
                                    // remembers this so BDataGridViewEdit can be told through
                                    // CellWasDirty.
                                    if (gridView.CurrentCell != null && gridView.CurrentCell.RowIndex == gridView.NewRowIndex && gridView.IsCurrentRowDirty)
                                    {
                                        gridView.NotifyCurrentCellDirty(false);
                                        didNotifyDirty = true;
                                    }
                                    try
                                    {
                                        // This can throw an exception if the this.DataGridView is active and the user clicked on another control.
                                        gridView.CurrentCell = cell;
                                    }
                                    catch (Exception)
                                    {
                                        // Eat this.
                                    }

                                    if (didNotifyDirty && gridView is BDataGridViewEdit)
                                    {
                                        ((BDataGridViewEdit)gridView).CellWasDirty = true;
                                    }
                                }
                            }
                            // Fires while the edited cell is current again, so handlers that look
                            // at the current cell see the row that was edited.
                            ctrl.FireRecordLoadedOrCleared();

                            if (gridView != null)
                            {
                                if (gridView is BDataGridViewEdit)
                                {
                                    // I saw a situation where BDataGridViewEdit.OnMouseClick threw an exception
                                    // inside of a Post function, and it caused our program to completey crash.
                                    ((BDataGridViewEdit)gridView).DiscardNextMouseClick = true;
                                }

                                if (previousCell != null && previousCell.DataGridView == gridView)
                                {
                                    try
                                    {
                                        gridView.CurrentCell = previousCell;
                                    }
                                    catch (Exception)
                                    {
                                        // Eat this.
                                    }
                                }

                                gridView.Invalidate();
                            }

                            // Pumps pending messages before the handlers are unhooked, so queued
                            // events raised by the record event still reach them.
                            Application.DoEvents();
                            CleanupEvents(ctrl);
                        }, null);
                    }


                    // LeaveInEditMode is raised only around the EditMode change, letting the
                    // control exit edit mode without whatever LeaveInEditMode suppresses, then it
                    // is reset.
                    ctrl.LeaveInEditMode = true;
                    ctrl.EditMode = false;
                    ctrl.LeaveInEditMode = false;

                    // Copies the control's value into the current cell only if the control is
                    // still in edit mode after the switch above.
                    if (this.DataGridView != null && this.DataGridView.CurrentCell != null && ctrl.EditMode)
                    {
                        this.DataGridView.CurrentCell.Value = LanbeLia.UserInterface.ControlManager.GetValue(ctrl);
                    }
                }
            }

            try
            {
                // Painting of a BRALANORUserControl parent is frozen while the base class
                // detaches, and the finally block unfreezes it even if the detach throws.
                if (DataGridView != null && DataGridView.Parent != null && DataGridView.Parent is LanbeLia.Controls.Base.BRALANORUserControl)
                {
                    (DataGridView.Parent as LanbeLia.Controls.Base.BRALANORUserControl).FreezePainting(true);
                }

                base.DetachEditingControl();
            }
            finally
            {
                if (DataGridView != null && DataGridView.Parent != null && DataGridView.Parent is LanbeLia.Controls.Base.BRALANORUserControl)
                {
                    (DataGridView.Parent as LanbeLia.Controls.Base.BRALANORUserControl).FreezePainting(false);
                }
            }

            // Clears the entry state so the next edit does not replay the previous key or lookup.
            _EnteredWithLookup = false;
            _EnteredWithValidKey = false;
            if (null != ctrl)
            {
                // Empty text matters: InitializeEditingControl skips all setup when the editing
                // control already holds text.
                ctrl.Text = string.Empty;
                ctrl.DetachingControl = false;
            }
        }

        /// <summary>
        /// Undoes InitializeEditingControlHelper's wiring and clears stored grant data; it casts
        /// without a null check, so the control must be a BGLNumber.
        /// </summary>
        public void CleanupEvents(Control control)
        {
            // Remove, just to be safe.
            BGLNumber gl = control as BGLNumber;
            gl.StoreGrantCode(string.Empty);
            gl.RecordLoaded -= RecordLoaded;
            gl.OnIsValidValueWithCount -= OnIsValidValueWithCount;
            gl.OnGetSearchResults -= OnGetSearchResults;
            gl.RecordCleared -= RecordCleared;
            gl.ValidateRecordLoaded -= ValidateRecordLoaded;
            gl.ClearStoredGrantInformation();
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // A non-empty editing control means it is already set up with the user's text, so it
            // is left untouched rather than reinitialised.
            if (null != this.DataGridView.EditingControl && !string.IsNullOrEmpty(this.DataGridView.EditingControl.Text))
            {
                return;
            }

            BGLNumber gl = this.DataGridView.EditingControl as BGLNumber;
            if (null == gl || gl.DetachingControl)
            {
                return;
            }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Value, the entry flags and EntryChar come from this cell's state set by
            // KeyEntersEditMode.
            InitializeEditingControlHelper(gl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
        }

        // Can be overriden to never disable the lookup.
        protected virtual bool ShouldNeverDisableLookup()
        {
            return false;
        }

        /// <summary>
        /// Adapts the column's row-based grant-code callback to the control's delegate; it returns
        /// an empty string when no callback is set or the grid is not a BDoubleBufferDataGridView.
        /// </summary>
        public string GetGrantCodeForRowWrapper(BGLNumber sender, string boundDataField)
        {
            if (GetGrantCodeForRow == null)
            {
                return string.Empty;
            }

            BDoubleBufferDataGridView gridView = this.DataGridView as BDoubleBufferDataGridView;
            if (gridView == null)
            {
                return string.Empty;
            }

            // The row comes from the editing control, while the column falls back to 0 when the
            // grid has no current cell.
            int rowIndex = sender.EditingControlRowIndex;
            int columnIndex = 0;
            if (gridView.CurrentCell != null)
            {
                columnIndex = gridView.CurrentCell.ColumnIndex;
            }

            DataRow dr = gridView.DataRowFromGridIndex(rowIndex);
            string grantCode = string.Empty;
            GetGrantCodeForRow(gridView, rowIndex, columnIndex, ref grantCode, dr);
            return grantCode;
        }

        public void InitializeEditingControlHelper(Control control, object value, bool enteredWithValidKey, bool enteredWithLookup, char entryChar)
        {
            // Does nothing if the control is not a BGLNumber.
            BGLNumber gl = control as BGLNumber;
            if (gl != null)
            {
                gl.ClearStoredGrantInformation();

                // Each handler is removed before it is added because the grid reuses one editing
                // control across cells, so adding again without removing would make a handler fire
                // twice.
                gl.RecordLoaded -= RecordLoaded;
                gl.RecordLoaded += RecordLoaded;

                gl.OnIsValidValueWithCount -= OnIsValidValueWithCount;
                gl.OnIsValidValueWithCount += OnIsValidValueWithCount;

                gl.OnGetSearchResults -= OnGetSearchResults;
                gl.OnGetSearchResults += OnGetSearchResults;

                gl.ValidateRecordLoaded -= ValidateRecordLoaded;
                gl.ValidateRecordLoaded += ValidateRecordLoaded;

                gl.RecordCleared -= RecordCleared;
                gl.RecordCleared += RecordCleared;

                gl.GetLookupWhereClause = GetLookupWhereClause;
                gl.OnGetSearchDialogHeaderText = OnGetSearchDialogHeaderText;


                gl.PaddingGlNumber -= PaddingGlNumber;
                gl.PaddingGlNumber += PaddingGlNumber;

                // Resets the mask so a mask left over from the previous cell does not apply to
                // this one.
                if (gl.EditControl != null && gl.EditControl is BMaskedTextBox)
                {
                    (gl.EditControl as BMaskedTextBox).ResetMask();
                }

                gl.InputType = InputType;
                gl.UseAccessFilters = UseAccessFilters;

                gl.AllowInactiveGLNumbers = AllowInactiveGLNumbers;
                gl.GrantCodeColumnName = GrantCodeColumnName;
                // The control's grant-code delegate is replaced only when the column has a row
                // callback, so otherwise any earlier assignment stays.
                if (GetGrantCodeForRow != null)
                {
                    gl.GetGrantCodeForControl = GetGrantCodeForRowWrapper;
                }
                gl.IncludeAccount = IncludeAccount;
                gl.IncludeDepartment = IncludeDepartment;
                gl.IncludeFund = IncludeFund;
                gl.IncludeProject = IncludeProject;

                // Lookup is enabled whenever the database is linked to Grants Management;
                // otherwise it is disabled unless a subclass overrides ShouldNeverDisableLookup to
                // return true.
                if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(MelveTor.ApplicationType.GrantsManagement))
                {
                    if (gl.DisableLookup)
                    {
                        gl.DisableLookup = false;
                    }
                }
                else if (!gl.DisableLookup && !ShouldNeverDisableLookup())
                {
                    gl.DisableLookup = true;
                }

                // The grant code stored with the text is fetched for this cell's own row and
                // column, not from the value's source, and an empty code is stored when there is
                // no value.
                if (value != null)
                {
                    gl.Text = value.ToString();
                    string gc = GetGrantCode(this.RowIndex, this.ColumnIndex);
                    gl.StoreGrantCode(gc);
                }
                else
                {
                    gl.StoreGrantCode(string.Empty);
                }

                // Shrinking and restoring the width leaves it unchanged but makes the control
                // process two size changes.
                gl.Width -= 1;
                gl.Width += 1;

                // Replays a printable first keystroke into the control so the character that
                // started editing is not lost; control characters never reach EnterEditMode.
                if (enteredWithValidKey && !char.IsControl(entryChar))
                {
                    gl.ValidGridKeyPress = true;
                    gl.EnterEditMode(entryChar);
                }
            }
        }

        /// <summary>
        /// Records how editing is being started for InitializeEditingControl; the base class still
        /// decides whether the key enters edit mode.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Non-character keys go to the base class without touching the entry flags.
            if (!KeyPressManager.IsCharacterKey(e.KeyCode))
            {
                // They're probably entering a number or a minus sign.
                // Let base handle this.
                return base.KeyEntersEditMode(e);
            }

            // Character; number is probably easiest to explain and handle.
            if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
            {
                // Numeric keypad key values run 48 above the digit characters, so NumPad7 (value
                // 103) becomes 55, the character '7'.
                int intEntryChar = e.KeyValue;
                intEntryChar -= 48;
                EntryChar = DataTools.ToType<char>(intEntryChar);
                _EnteredWithValidKey = true;
            }
            else if (e.Control && (e.KeyCode == Keys.F))
            {
                // Control modifier key and the F key.
                _EnteredWithLookup = true;
                _EnteredWithValidKey = false;
            }
            else if (!e.Control)
            {
                // Non-modifier key and the key is a character
                char keyChar = KeyPressManager.GetCharFromKeyEvent(e);
                if (!char.IsControl(keyChar))
                {
                    EntryChar = keyChar;
                    _EnteredWithValidKey = true;
                }
                else
                {
                    _EnteredWithLookup = false;
                    _EnteredWithValidKey = false;
                }
            }
            else
            {
                // Modifier key and another key.
                _EnteredWithLookup = false;
                _EnteredWithValidKey = false;
            }

            return base.KeyEntersEditMode(e);
        }

        public override object Clone()
        {
            // The base clone copies only base cell state, so the parent is copied here; without it
            // every forwarding property would fail on the copy.
            DataGridViewGLNumberCell dataGridViewCell = (DataGridViewGLNumberCell)base.Clone();
            dataGridViewCell.parent = parent;
            return dataGridViewCell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Delegates to the public PaintCell so code that paints on behalf of this cell can
            // draw it the same way.
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
        }

        [Obsolete("This method has been depreciated.  Please use the version with columnIndex")]
        public void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, bool selected)
        {
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, dataGridView, selected);
        }

        /// <summary>
        /// Both overloads return an empty string when the cell has no parent, which PaintCell and
        /// the editing setup treat as no grant code.
        /// </summary>
        public string GetGrantCode(int rowIndex, int columnIndex)
        {
            if (parent == null)
            {
                return string.Empty;
            }

            return parent.GetGrantCode(rowIndex, columnIndex);
        }

        public string GetGrantCode(DataGridView dataGridView, int rowIndex, int columnIndex)
        {
            if (parent == null)
            {
                return string.Empty;
            }

            return parent.GetGrantCode(dataGridView, rowIndex, columnIndex);
        }


        public void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts,
            DataGridView dataGridView, bool selected)
        {
            // Paint the background
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground;
                // Do not use Selected here;  We want to be able to change the colors when the gridview itself is focused,
                // but when the gridview has lost focus we want the cell color to be the normal one.
                // Selected will still be true but the backcolor won't be set to the selected one.
                if ((selected || dataGridView.Rows[rowIndex].Selected) && (dataGridView.Focused || dataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
                {
                    cellBackground = new SolidBrush(cellStyle.SelectionBackColor);
                }
                else
                {
                    cellBackground = new SolidBrush(cellStyle.BackColor);
                }
                graphics.FillRectangle(cellBackground, cellBounds);
                // The brush is disposed straight after filling.
                cellBackground.Dispose();
            }

            // Paint the borders
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // Paint the content background and content foreground.

            string strValue = string.Empty;
            // Null and DBNull both paint as an empty string.
            if (null != value && value != DBNull.Value)
            {
                strValue = value.ToString();
            }

            bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, rowIndex, columnIndex);
            // Each condition adds its own asterisk, so a value of 10-200 with both sub-project
            // objects and a grant code paints as **10-200.
            if (HasProjectObjects(rowIndex, formattedValue))
            {
                strValue = "*" + strValue;
            }

            string grantCode = GetGrantCode(dataGridView, rowIndex, columnIndex);
            if (!string.IsNullOrEmpty(grantCode))
            {
                strValue = "*" + strValue;
            }

            // Without the content-foreground part the method returns here, so neither text nor
            // search button is drawn.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
            {
                return;
            }
            else
            {
                // A grant code flags the style through its Tag, as an entry in a Dictionary tag or
                // as the whole tag, and the tag is set to null after drawing.
                if (!string.IsNullOrEmpty(grantCode))
                {
                    if (cellStyle.Tag != null && cellStyle.Tag is Dictionary<object, object>)
                    {
                        (cellStyle.Tag as Dictionary<object, object>)["drawWithClippingCheck"] = true;
                    }
                    else
                    {
                        cellStyle.Tag = true;
                    }
                }
                // The width of the rectangle actually used by the value text decides where the
                // grant code starts.
                Rectangle drawnRect = DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref strValue);
                if (!string.IsNullOrEmpty(grantCode))
                {
                    // The grant code is drawn in bold in the space right of the value text, from
                    // cellBounds.X plus the drawn width to the cell's right edge.
                    cellStyle.Font = DataGridHelpers.GetFont(cellStyle.Font.FontFamily.Name, cellStyle.Font.Size, FontStyle.Bold);
                    Rectangle grantCodeRect = new Rectangle(cellBounds.X + drawnRect.Width, cellBounds.Y, cellBounds.Width - drawnRect.Width, cellBounds.Height);
                    DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, grantCodeRect, rowIndex, columnIndex, cellStyle, ref grantCode);
                }
                cellStyle.Tag = null;
            }

            if (dataGridView != null && dataGridView is BDataGridViewEdit && ApplicationGlobal.ApplicationDatabaseSettings != null)
            {
                if (ApplicationGlobal.ApplicationDatabaseSettings.IsLinkedToProgram(MelveTor.ApplicationType.GrantsManagement))
                {
                    // The button is placed against the right edge inside the borders; for a cell
                    // at X 200 and 100 wide with left border 0 and right border 1, the area starts
                    // at 199 and is 99 wide, so the 24-pixel button starts at 199 + 75 = 274 and
                    // is 20 high.
                    Rectangle buttonArea = cellBounds;

                    Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);

                    buttonArea.X += buttonAdjustment.X - 1;
                    buttonArea.Y += buttonAdjustment.Y;
                    buttonArea.Height -= buttonAdjustment.Height;
                    buttonArea.Width -= buttonAdjustment.Width;

                    int width = buttonArea.Width;

                    buttonArea.Width = searchButtonWidth;
                    buttonArea.X = buttonArea.X + (width - buttonArea.Width);

                    buttonArea.Height = searchButtonHeight;

                    // Read-only cells get no button at all, so the disabled button state is
                    // reached only when the grid itself is disabled.
                    if (readOnly)
                    {
                        return;
                    }
                    DrawDefaultButtonWithButtonState(graphics, rowIndex, buttonArea, dataGridView, readOnly);

                    DrawImageOnButton(graphics, Resource.srch_14x14, ref clipBounds, ref cellBounds, cellStyle, advancedBorderStyle, ref buttonArea, dataGridView, readOnly);
                }
            }
        }

        /// <summary>
        /// Shared across all cells; HasProjectObjects records its result here keyed by the
        /// formatted GL value and by the parsed project.
        /// </summary>
        public static Dictionary<string, bool> dictGLHasProjectObj = new Dictionary<string, bool>();
        public static Dictionary<string, bool> dictProjectHasProjectObj = new Dictionary<string, bool>();
        private static Font _ClickableAreaFont = new Font("Times New Roman", 6.0f, FontStyle.Bold);

        /// <summary>
        /// Queries the GL database each time it is called, for each painted row and each hit test;
        /// it returns true only when the project has more than one active GL_ProjectObjects row.
        /// </summary>
        private bool HasProjectObjects(int rowIndex, object formattedValue)
        {
            if (rowIndex < 0)
            {
                return false;
            }

            // Only columns with a mouse-click handler show or act on project objects, so without
            // one the database is never queried.
            if (parent == null || !parent.HasMouseClickHandler())
            {
                return false;
            }

            string strFormattedValue = StringTools.GetString(formattedValue);
            if (string.IsNullOrEmpty(strFormattedValue))
                return false;

            // Also false when there is no GL format, the format has no project segment or sub
            // projects are off.
            if (ApplicationGlobal.ApplicationDatabaseSettings.GLFormat == null) return false;

            if (string.IsNullOrEmpty(ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.Project)) return false;

            if (!ApplicationGlobal.ApplicationDatabaseSettings.UseSubProjects) return false;

            // Lookup the project to see if it has any sub projects.

            string strProject = ApplicationGlobal.ApplicationDatabaseSettings.GLFormat.ParseProject(strFormattedValue);

            if (string.IsNullOrEmpty(strProject))
            {
                return false;
            }

            // False when no GL connection information is available.
            DatabaseConnectionInformation dbci = ExternalApplicationObjects.GetGLConnectionInfo(ApplicationGlobal.ApplicationDatabaseSettings);

            if (dbci == null)
            {
                return false;
            }

            LorreviaProvider instance = LorreviaProviderFactory.GetProvider(dbci.DBType);
            // See if this project has any objects.

            long projectID = DataTools.ToType<long>(DataTools.GetDataField(dbci,
                "GL_Projects",
                "id",
                instance.DelimitEqual("project",
                    strProject)));

            string strwhereClause = instance.DelimitEqual("GL_ProjectObjects", "projectID", projectID)
                + " AND " + instance.DelimitEqual("GL_ProjectObjects", "inactive", 0);

            int iCount = DataTools.GetRecordCount(dbci, "GL_ProjectObjects", strwhereClause);
            dictGLHasProjectObj[strFormattedValue] = (iCount > 1);
            dictProjectHasProjectObj[strProject] = (iCount > 1);
            return iCount > 1;
        }

        /// <summary>
        /// Lets a caller hand in the grid and value instead of the cell's own; clicks not over a
        /// project-object cell go to the base handling.
        /// </summary>
        public void OnMouseClickWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView, object value)
        {
            if (!IsMouseOverProjectObjectCell(e.RowIndex, e.ColumnIndex, dataGridView, value))
            {
                base.OnMouseClick(e);
                return;
            }

            MouseClick(e, dataGridView);
        }

        /// <summary>
        /// If the hit test throws, the exception is swallowed and control falls through to
        /// MouseClick, the same path as a hit.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // this call was throwing a null reference exception when the this.DataGridView's parent was gone;
            // the project had the gl column read-only.
            // simple fix; just wrap the property call.
            try
            {
                if (!IsMouseOverProjectObjectCell(e.RowIndex, e.ColumnIndex, this.DataGridView, this.Value))
                {
                    base.OnMouseClick(e);
                    return;
                }
            }
            catch (Exception)
            {
                // Eat it
            }

            MouseClick(e, this.DataGridView);
        }

        /// <summary>
        /// Click handling for project objects: right-click opens a menu and middle-click calls the
        /// column directly, both only for visible cells that are not read-only unless
        /// AllowReadOnlyClick is set.
        /// </summary>
        public void MouseClick(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
            readOnly = !AllowReadOnlyClick && readOnly;

            if (parent != null)
            {
                // Does nothing while any cell of the grid is being edited.
                if (dataGridView != null && dataGridView.EditingControl != null)
                {
                    return;
                }

                // A cell reported as not visible still counts as visible when the grid's cell at
                // that row and column is a visible DataGridViewBMultiControlCell, the new row
                // excluded.
                bool visible = this.Visible;
                if (!visible)
                {
                    if (dataGridView != null)
                    {
                        if (e.RowIndex >= 0 && e.RowIndex < dataGridView.Rows.Count && e.RowIndex != dataGridView.NewRowIndex)
                        {
                            DataGridViewCell currentCell = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                            if (currentCell != null)
                            {
                                if (currentCell is DataGridViewBMultiControlCell)
                                {
                                    if (currentCell.Visible)
                                    {
                                        visible = true;
                                    }
                                }
                            }
                        }
                    }
                }

                if (!readOnly && visible)
                {
                    // Handle right-clicks.
                    if (dataGridView != null)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            ContextMenuStrip cstrip = new ContextMenuStrip();
                            // The menu item carries the click arguments and grid so its Click
                            // handler can pass them to the column later.
                            ProjObjContextMenuItem menuItem = new ProjObjContextMenuItem();
                            menuItem.Name = "ProjectObjects";
                            menuItem.Text = "Sub Projects...";
                            menuItem.Enabled = true;
                            menuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                            menuItem.Click += new EventHandler(ProjObjContextMenu_Click);
                            menuItem.DataGridViewCellMouseEventArgs = e;
                            menuItem.DataGridView = dataGridView;
                            cstrip.Items.Add(menuItem);
                            cstrip.Show(Cursor.Position);
                            return;
                        }
                        // Handle middle-clicks here.
                        else if (e.Button == MouseButtons.Middle)
                        {
                            // A middle click reaches the column only when its location is at or
                            // above and left of the cell origin.
                            if (e.Location.X <= 0 && e.Location.Y <= 0)
                            {
                                parent.FireMouseClick(dataGridView, e);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forwards the menu choice to the column with the original click arguments and grid stored
        /// on the item.
        /// </summary>
        private void ProjObjContextMenu_Click(object sender, EventArgs e)
        {
            ProjObjContextMenuItem mi = sender as ProjObjContextMenuItem;
            if (mi == null)
            {
                return;
            }

            if (parent != null)
            {
                parent.FireMouseClick(mi.DataGridView, mi.DataGridViewCellMouseEventArgs);
            }
        }

        /// <summary>
        /// Needs both a project with objects and the cursor right of and below the cell's top-left
        /// display corner; the right and bottom edges are not checked.
        /// </summary>
        private bool IsMouseOverProjectObjectCell(int rowIndex, int columnIndex, DataGridView dataGridView, object value)
        {
            if (rowIndex == -1)
            {
                return false;
            }

            if (!HasProjectObjects(rowIndex, value))
            {
                // Don't bother.
                return false;
            }

            if (dataGridView != null && columnIndex >= 0 && rowIndex >= 0)
            {
                Rectangle displayRect = dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true);
                Point pt = Cursor.Position;
                pt = dataGridView.PointToClient(pt);
                if (pt.X > displayRect.X && pt.Y > displayRect.Y)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks the row as hovered when the pointer is in the button zone; for a 100-pixel column
        /// that is e.X of 75 or more, and the cell is invalidated so the button repaints in its hot
        /// state.
        /// </summary>
        public void OnMouseMoveWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView, object value)
        {
            mouseOver = -1;
            if (dataGridView != null && dataGridView is BDataGridViewEdit)
            {
                int width = dataGridView.Columns[e.ColumnIndex].Width;
                if (Parent != null && e.X >= width - searchButtonWidth - 1)
                {
                    mouseOver = e.RowIndex;
                }
            }

            base.OnMouseMove(e);
            // Repaints the cell on every move, not only when the hover state changes.
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true));
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            mouseOver = -1;
            if (DataGridView != null && DataGridView is BDataGridViewEdit)
            {
                int width = DataGridView.Columns[e.ColumnIndex].Width;
                if (Parent != null && e.X >= width - searchButtonWidth - 1)
                {
                    mouseOver = e.RowIndex;
                }
            }
            base.OnMouseMove(e);
            DataGridView.Invalidate(DataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true));
        }

        /// <summary>
        /// Clears hover and press state and restores the default cursor; it invalidates the grid
        /// before the null check, so the grid must not be null.
        /// </summary>
        public void OnMouseLeaveWrapper(int rowIndex, int columnIndex, DataGridView dataGridView)
        {
            mouseOver = -1;
            mouseButtonDown = -1;
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true));

            base.OnMouseLeave(rowIndex);

            if (dataGridView != null)
            {
                if (dataGridView.Cursor != Cursors.Default)
                {
                    dataGridView.Cursor = Cursors.Default;
                }
            }
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            mouseOver = -1;
            mouseButtonDown = -1;
            DataGridView.Invalidate(DataGridView.GetCellDisplayRectangle(OwningColumn.Index, rowIndex, true));
            base.OnMouseLeave(rowIndex);

            if (DataGridView != null)
            {
                if (DataGridView.Cursor != Cursors.Default)
                {
                    DataGridView.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The override and its wrapper share one path so the press logic can be driven with
        /// another grid.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            OnMouseDownWrapper(e, this.DataGridView);
        }

        /// <summary>
        /// A left press in the button zone of an editable cell records the row, which
        /// OnMouseUpWrapper requires before it opens lookup.
        /// </summary>
        public void OnMouseDownWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (dataGridView != null && dataGridView is BDataGridViewEdit)
                {
                    int width = dataGridView.Columns[e.ColumnIndex].Width;
                    if (Parent != null && e.X >= width - searchButtonWidth - 1)
                    {
                        bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
                        readOnly = !AllowReadOnlyClick && readOnly;
                        if (!readOnly)
                        {
                            mouseButtonDown = e.RowIndex;
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            OnMouseUpWrapper(e, this.DataGridView);
        }

        /// <summary>
        /// Lookup opens only when the left button is released in the button zone of the row where
        /// it was pressed, the current cell is not on the new row and the cell is still editable;
        /// the press state is cleared in every case.
        /// </summary>
        public void OnMouseUpWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                if (dataGridView != null && dataGridView is BDataGridViewEdit)
                {
                    if (mouseButtonDown == e.RowIndex)
                    {
                        if (dataGridView.CurrentCell == null ||
                            dataGridView.NewRowIndex != dataGridView.CurrentCell.RowIndex)
                        {
                            int width = dataGridView.Columns[e.ColumnIndex].Width;
                            if (Parent != null && e.X >= width - searchButtonWidth - 1)
                            {
                                bool readOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
                                readOnly = !AllowReadOnlyClick && readOnly;
                                if (!readOnly)
                                {
                                    // Selects the cell before asking BDataGridViewEdit to enter
                                    // lookup mode.
                                    dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                                    (dataGridView as BDataGridViewEdit).EnterInLookupMode();
                                }
                            }
                        }
                    }
                }
            }
            mouseButtonDown = -1;
        }

        /// <summary>
        /// Fills the button area inset by 4 pixels on each side and outlines it one pixel outside
        /// the fill in a lighter tint of the colour.
        /// </summary>
        private void DrawColorOverButton(Graphics graphics, Rectangle buttonArea, Color buttonColor)
        {
            using (SolidBrush brush = new SolidBrush(buttonColor))
            {
                int borderSize = 4;
                Rectangle rect = new Rectangle(buttonArea.X + borderSize, buttonArea.Y + borderSize, buttonArea.Width - (borderSize * 2), buttonArea.Height - (borderSize * 2));
                graphics.FillRectangle(brush, rect);

                using (Pen pen = new Pen(ControlPaint.LightLight(buttonColor)))
                {
                    graphics.DrawRectangle(pen, rect.X - 1, rect.Y - 1, rect.Width + 1, rect.Height + 1);
                }
            }
        }

        /// <summary>
        /// Centres the image on the button; with a 14 by 14 image on a 24 by 20 button at (274, 50)
        /// it lands at (279, 53).
        /// </summary>
        private void DrawImageOnButton(Graphics graphics, Image image, ref Rectangle clipBounds, ref Rectangle cellBounds, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, ref Rectangle buttonArea, DataGridView dataGridView, bool readOnly)
        {
            Rectangle imageArea = Rectangle.Empty;

            Rectangle imageBounds = new Rectangle();
            Rectangle cellValueBounds = new Rectangle(0, 0, cellBounds.Width, cellBounds.Height);
            Rectangle cellClip = new Rectangle(0, 0, clipBounds.Width, clipBounds.Height);

            imageArea = cellValueBounds;

            Rectangle borderSize = BorderWidths(advancedBorderStyle);

            imageArea.X += borderSize.X;
            imageArea.Y += borderSize.Y;
            imageArea.Height -= borderSize.Height;
            imageArea.Width -= borderSize.Width;

            // The source rectangle is limited to the cell's inner size, so an image larger than
            // the cell is cropped rather than scaled.
            imageBounds.Width = Math.Min(image.Width, imageArea.Width);
            imageBounds.Height = Math.Min(image.Height, imageArea.Height);
            imageBounds.X = imageArea.X + (imageArea.Width - imageBounds.Width) / 2;
            imageBounds.Y = imageArea.Y + (imageArea.Height - imageBounds.Height) / 2;

            Rectangle destRectangle = new Rectangle(buttonArea.X, buttonArea.Y, image.Width, image.Height);
            destRectangle.X = (buttonArea.Width / 2) + buttonArea.X - image.Width / 2;
            destRectangle.Y = (buttonArea.Height / 2) + buttonArea.Y - image.Height / 2;

            // Draws the image greyed against the button colour when the cell is read-only or the
            // grid is disabled.
            if (!readOnly && dataGridView.Enabled)
            {
                graphics.DrawImage(image,
                destRectangle,
                new Rectangle(0, 0, imageBounds.Width, imageBounds.Height),
                GraphicsUnit.Pixel);
            }
            else
            {
                ControlPaint.DrawImageDisabled(graphics, image, destRectangle.X, destRectangle.Y, BControlColors.ButtonBackColor);
            }
        }

        private void DrawDefaultButtonWithButtonState(Graphics graphics, int rowIndex, Rectangle buttonArea, DataGridView dataGridView, bool readOnly)
        {
            // Choose the right visual style state (depending on whether the mouse is 
            // hovering over the button.) 
            PushButtonState state;

            // Read-only state or a disabled grid wins over hover and press.
            if (readOnly || (dataGridView != null && !dataGridView.Enabled))
            {
                state = PushButtonState.Disabled;
            }
            else
            {
                if (mouseButtonDown == rowIndex)
                    state = PushButtonState.Pressed;
                else if (mouseOver == rowIndex)
                {
                    // We can receive the mouse over event while holding a button down, and since
                    // the cell is large enough that could make the button change in the middle
                    // of the press.  Instead we check for the pressed state first and the hot 
                    // state second.
                    state = PushButtonState.Hot;
                }
                else
                {
                    state = PushButtonState.Normal;
                }
            }


            // Draw the button. 
            ButtonRenderer.DrawButton(graphics, buttonArea, state);
        }
    }
}
