/*
 * Combo box column and cell for a DataGridView that edit through a BComboBox and can store either
 * the item itself or its position in the column's Items. The column holds the shared settings,
 * IndexBased and a DropDownClosed handler, and passes itself to its cell template; cells read
 * those settings through the parent reference, which Clone copies. In index mode, formatting and
 * parsing convert between the stored index and the item text, and InitializeEditingControlHelper
 * copies items, text and the handler into the editing control. Painting draws the background,
 * border and text, plus a drop-down button in BDataGridViewEdit grids whose look follows per-row
 * mouse state kept by the mouse handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace LanbeLia.Controls.Common
{
    public class DataGridViewBComboBoxColumn : DataGridViewComboBoxColumn
    {
        private bool _IndexBased = false;
        [Category("Database Binding")]
        [Description("Indicates if the BComboBox will use the SelectedIndex property in the various ControlManager Methods and throughout the BRALANOR Framework.")]
        [DefaultValue(false)]
        public bool IndexBased
        {
            get
            {
                return _IndexBased;
            }
            set
            {
                if (_IndexBased == value)
                    return;
                _IndexBased = value;
            }
        }

        /// <summary>
        /// Handler the cell attaches to each editing BComboBox; clones share the same delegate.
        /// </summary>
        private EventHandler _DropDownClosed = null;

        [DefaultValue(null)]
        public EventHandler DropDownClosed
        {
            get
            {
                return _DropDownClosed;
            }
            set
            {
                if (_DropDownClosed == value)
                    return;
                _DropDownClosed = value;

            }
        }

        public DataGridViewBComboBoxColumn()
            : base()
        {
            // The template gets this column as parent, so cells made from it can reach IndexBased,
            // DropDownClosed and Items.
            CellTemplate = new DataGridViewBComboBoxCell(this);
        }

        /// <summary>
        /// Fields of this subclass are copied explicitly after the base copy.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBComboBoxColumn c = (DataGridViewBComboBoxColumn)base.Clone();
            c._IndexBased = this._IndexBased;
            c.DropDownClosed = this.DropDownClosed;
            return c;
        }
    }

    public class DataGridViewBComboBoxCell : DataGridViewComboBoxCell
    {

        /// <summary>
        /// Fixed size in pixels of the drop-down button drawn by DrawDropDownButton.
        /// </summary>
        const int searchButtonWidth = 17;
        const int searchButtonHeight = 19;

#region Properties

        /// <summary>
        /// Owning column passed at construction and null with the parameterless constructor.
        /// IndexBased, DropDownClosed and the index-mode paths all read through it.
        /// </summary>
        private DataGridViewBComboBoxColumn parent;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBComboBoxColumn Parent
        {
            get { return parent; }
        }
        public bool IndexBased
        {
            get
            {
                return parent.IndexBased;
            }
            set
            {
                parent.IndexBased = value;
            }
        }
        public EventHandler DropDownClosed
        {
            get
            {
                return parent.DropDownClosed;
            }
            set
            {
                parent.DropDownClosed = value;
            }
        }

        /// <summary>
        /// Row indexes, or -1 for none, of the hovered row and of the row with the button pressed;
        /// DrawDefaultComboButtonWithButtonState compares them with the row being painted.
        /// </summary>
        private int mouseOver = -1;
        private int mouseButtonDown = -1;

        #endregion

        public DataGridViewBComboBoxCell(DataGridViewBComboBoxColumn _parent) : base()
        {
            parent = _parent;
        }

        public DataGridViewBComboBoxCell()
            : this(null)
        {

        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that DataGridViewBComboBox uses.
                return typeof(BComboBox);
            }
        }

        #region Get Formatted Value

        /// <summary>
        /// Public entry to the protected formatter, so other code can get a value's display text.
        /// </summary>
        public object GetFormattedValueWrapper(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Index mode converts the value to int and shows the item at that position. With Items
            // {"Low","High"}, 1 shows "High", while 2 or -1 show an empty string.
            if (IndexBased)
            {
                int i = MelveTor.Tools.DataTools.ToType<int>(value);
                if (i < 0 || i >= parent.Items.Count)
                    return string.Empty;
                else
                    return parent.Items[i].ToString();
            }
            else
            {
                // Dates use the cell style Format when one is set; other values go to the base
                // formatting.
                if (value != null && value is DateTime)
                {
                    if (!string.IsNullOrEmpty(cellStyle.Format))
                        return ((DateTime)value).ToString(cellStyle.Format);
                    else
                        return value.ToString();
                }
                else
                    return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }

        #endregion

        #region Parse Value

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // Reverse of index formatting: the text is looked up in Items and its position
            // returned, or -1 when it is not there.
            if (IndexBased)
                return parent.Items.IndexOf(MelveTor.Tools.DataTools.ToType<string>(formattedValue));
            else
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }

        #endregion

        /// <summary>
        /// Prepares the BComboBox editing control and is public so grid-level code can call it as
        /// well as InitializeEditingControl. It does nothing when the control is not a BComboBox.
        /// </summary>
        public void InitializeEditingControlHelper(Control control, object value, bool enteredWithValidKey, bool enteredWithLookup, Char entryChar)
        {
            BComboBox b = control as BComboBox;
            if (b == null)
                return;

            b.IndexBased = IndexBased;
            b.ValidGridKeyPress = false;
            // Items are copied only when the column has items and the editor has no data source,
            // replacing whatever the editor held before.
            if (parent != null && parent.Items.Count > 0 && b.DataSource == null)
            {
                b.Items.Clear();
                foreach (object o in parent.Items)
                {
                    b.Items.Add(o);
                }
            }

            if (IndexBased)
            {
                // With no formatted value yet, an int value below the item count picks the item
                // text directly; value 1 with three items shows the second item. Otherwise the
                // cell's formatted text is used.
                if (FormattedValue == null && value != null && value is int && b.Items.Count > (value as int?))
                    b.Text = MelveTor.Tools.StringTools.GetString(b.Items[(value as int?).Value]);
                else
                    b.Text = MelveTor.Tools.StringTools.GetString(FormattedValue);
            }
            else
                b.Text = MelveTor.Tools.StringTools.GetString(value);

            // Passes on whether Space started the edit, as recorded by KeyEntersEditMode.
            b.WasGridSpaceBarHit = wasSpaceHit;
            b.FirstGridEntryKeyHit = true;

            if (DropDownClosed != null)
            {
                // Removing the handler before adding it keeps a reused editor from getting it
                // twice.
                b.DropDownClosed -= DropDownClosed;
                b.DropDownClosed += DropDownClosed;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            //Since DataGridViewBComboBox is derived from DataGridViewComboBoxEditingControl, the double click on the derived edit controls doesn't seem to register
            //therefore I have to do it on the DataGridView and call a helper function from both.

            InitializeEditingControlHelper(this.DataGridView.EditingControl, Value, true, false, ' ');

            // Call the base class method to handle initializing other properties
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // Cleared after use so a later edit started another way does not see an old Space.
            wasSpaceHit = false;
        }

        private bool wasSpaceHit;

        /// <summary>
        /// Records whether the key is Space, then leaves the decision to the base.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            wasSpaceHit = false;
            if (e.KeyCode == Keys.Space)
            {
                wasSpaceHit = true;
            }
            return base.KeyEntersEditMode(e);
        }

        /// <summary>
        /// The parent link is copied so cloned cells still read the column's settings.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBComboBoxCell c = (DataGridViewBComboBoxCell)base.Clone();
            c.parent = parent;
            return c;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Routes through the public PaintCell with this cell's own grid, column index and
            // selection state.
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
        }

        /// <summary>
        /// Overload without a column index; it forwards using this cell's ColumnIndex.
        /// </summary>
        [Obsolete("This method has been depreciated.  Please use the version with columnIndex", false)]
        public virtual void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, bool selected)
        {
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, dataGridView, selected);
        }

        public virtual void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, bool selected)
        {
            // The read-only state decides the background style and the text drawing, and whether
            // the drop-down button is drawn at all.
            bool readOnly = Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, rowIndex, columnIndex);

            //By Default Paint the Div Surronding the Cell Area which includes:  Error Icons if error, red triangle if new Record, and right hand side arrows
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
                Controls.Internal.DataGridHelpers.DrawCellBackground(graphics, dataGridView, selected, !readOnly, cellBounds, rowIndex, cellStyle);

            //Paint the border for the cell
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

            if ((paintParts & DataGridViewPaintParts.ContentForeground) == DataGridViewPaintParts.ContentForeground)
            {
                string cellText = string.Empty;
                // Null and DBNull both show as empty text, but the button is still drawn.
                if (value != null && value != DBNull.Value)
                {
                    if (IndexBased)
                    {
                        int i = MelveTor.Tools.DataTools.ToType<int>(value);
                        if (i < 0 || i >= parent.Items.Count)
                            cellText = string.Empty;
                        else
                            cellText = parent.Items[i].ToString();
                        // Index mode draws and returns here, skipping the lookup and the
                        // type-specific formatting below.
                        Controls.Internal.DataGridHelpers.DrawText(Controls.Internal.CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref cellText);
                        if (!readOnly && dataGridView != null)
                        {
                            if (dataGridView is BDataGridViewEdit)
                                DrawDropDownButton(graphics, cellBounds, rowIndex, advancedBorderStyle, readOnly);
                        }
                        return;
                    }
                    else if (!string.IsNullOrEmpty(DisplayMember) && DataSource != null)
                    {
                        //This is a work around that we use that doesn't work for databound comboboxes
                        if (DataSource is DataTable || DataSource is DataView)
                        {
                            // A DataView is resolved to its underlying table so both kinds of
                            // source can use Select.
                            DataTable dt = null;
                            if (DataSource is DataView)
                                dt = (DataSource as DataView).Table;
                            else
                                dt = DataSource as DataTable;
                            // Filters on ValueMember equal to the escaped text of the value; a
                            // value of 7 with ValueMember Id filters Id='7'. The first match's
                            // DisplayMember replaces the value, and with no match the raw value is
                            // shown.
                            DataRow[] drows = dt.Select(ValueMember + "='" + value.ToString().Escape() + "'");
                            if (drows.Length >= 1)
                                value = drows[0][DisplayMember];
                        }


                    }
                    // Dates and doubles use the cell style Format when one is set.
                    if (value is DateTime)
                    {
                        if (!string.IsNullOrEmpty(cellStyle.Format))
                            cellText = ((DateTime)value).ToString(cellStyle.Format);
                        else
                            cellText = value.ToString();
                    }
                    else if (value is double)
                    {
                        if (!string.IsNullOrEmpty(cellStyle.Format))
                            cellText = ((double)value).ToString(cellStyle.Format);
                        else
                            cellText = value.ToString();
                    }
                    else
                        cellText = value.ToString();
                }
                Controls.Internal.DataGridHelpers.DrawText(Controls.Internal.CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref cellText);
                // The drop-down button is drawn only for editable cells in a BDataGridViewEdit
                // grid.
                if (!readOnly && dataGridView != null)
                {
                    if (dataGridView is BDataGridViewEdit)
                        DrawDropDownButton(graphics, cellBounds, rowIndex, advancedBorderStyle, readOnly);
                }

            }
        }

        /// <summary>
        /// Places the fixed-size button at the right of the cell after the border adjustment. A
        /// 100×22 cell at 0,0 with all adjustment values 1 gives a 17×19 button at (82, 2).
        /// </summary>
        void DrawDropDownButton(Graphics graphics, Rectangle cellBounds, int rowIndex, DataGridViewAdvancedBorderStyle advancedBorderStyle, bool readOnly)
        {
            //Capture the new Bounds and redraw the arrow with a button state for the current mouse state
            //This is to ensure the arrow is drawn properly
            //Copied from DataGridViewComboBoxCell.Paint
            Rectangle buttonArea = cellBounds;
            Rectangle buttonAdjustment = BorderWidths(advancedBorderStyle);
            buttonArea.X += buttonAdjustment.X - 1;
            buttonArea.Y += buttonAdjustment.Y + 1;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;
            int buttonWidth = buttonArea.Width;
            buttonArea.Width = searchButtonWidth;
            buttonArea.X = buttonArea.X + (buttonWidth - buttonArea.Width);
            buttonArea.Height = searchButtonHeight;

            DrawDefaultComboButtonWithButtonState(graphics, rowIndex, buttonArea, readOnly);
        }

        public void OnMouseMoveWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView, int columnIndex)
        {
            // Remembers the hovered row and invalidates only that cell so the button redraws in
            // its hot state.
            mouseOver = e.RowIndex;
            base.OnMouseMove(e);
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(columnIndex, e.RowIndex, true));
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            OnMouseMoveWrapper(e, DataGridView, OwningColumn.Index);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            OnMouseLeaveWrapper(rowIndex, OwningColumn.Index, DataGridView);
        }

        public void OnMouseLeaveWrapper(int rowIndex, int columnIndex, DataGridView dataGridView)
        {
            // Leaving clears both hover and press, then repaints the cell so the button goes back
            // to normal.
            mouseOver = -1;
            mouseButtonDown = -1;
            dataGridView.Invalidate(dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true));
            base.OnMouseLeave(rowIndex);
        }

        public void OnMouseDownWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            // In a BDataGridViewEdit grid not already editing, a click other than right-click on
            // an editable cell selects it, marks the row pressed and enters edit mode at once.
            if (dataGridView != null && dataGridView is BDataGridViewEdit)
            {
                if (dataGridView.EditingControl == null)
                {
                    if (e.Button != System.Windows.Forms.MouseButtons.Right)
                    {
                        bool readOnly = Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, parent, e.RowIndex, e.ColumnIndex);
                        if (!readOnly)
                        {
                            mouseButtonDown = e.RowIndex;
                            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                            ((dataGridView as BDataGridViewEdit)).EnterEditMode(true, e.ColumnIndex, false, ' ');
                        }
                    }
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            OnMouseDownWrapper(e, DataGridView);
        }

        public void OnMouseUpWrapper(DataGridViewCellMouseEventArgs e, DataGridView dataGridView)
        {
            // Release clears only the press; hover stays until the mouse leaves the cell.
            mouseButtonDown = -1;
            base.OnMouseUp(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            OnMouseUpWrapper(e, DataGridView);
        }

        #region DrawDefaultComboButtonWithButtonState
        /// <summary>
        /// State order: read-only cell or disabled grid first, then pressed, then hovered, then
        /// normal. A row that is both pressed and hovered draws as Pressed.
        /// </summary>
        private void DrawDefaultComboButtonWithButtonState(Graphics graphics, int rowIndex, Rectangle buttonArea, bool readOnly)
        {
            ComboBoxState comboBoxState;
            ButtonState buttonState;
            if (readOnly || (DataGridView != null && !DataGridView.Enabled))
            {
                comboBoxState = ComboBoxState.Disabled;
                buttonState = ButtonState.Inactive;
            }
            else if (mouseButtonDown == rowIndex)
            {
                comboBoxState = ComboBoxState.Pressed;
                buttonState = ButtonState.Normal;
            }
            else if (mouseOver == rowIndex)
            {
                comboBoxState = ComboBoxState.Hot;
                buttonState = ButtonState.Normal;
            }
            else
            {
                comboBoxState = ComboBoxState.Normal;
                buttonState = ButtonState.Normal;
            }

            // Falls back to ControlPaint drawing when visual-style rendering is not supported.
            if (!ComboBoxRenderer.IsSupported)
                ControlPaint.DrawComboButton(graphics, buttonArea, buttonState);
            else
                ComboBoxRenderer.DrawDropDownButton(graphics, buttonArea, comboBoxState);
        }
        #endregion
    }
}
