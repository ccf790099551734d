/*
 * Link cell that paints its own text and raises its column's MouseClick event when the painted
 * text is clicked or Return is pressed. PaintCell stores the rectangle returned by
 * DataGridHelpers.DrawText in _TextRectangle, and OnMouseClickWrapper tests the click point
 * against it; the rectangle starts empty, so no click counts before the first paint. Read-only
 * state from DataGridHelpers is ignored when the column's AllowReadOnlyClick is set, and the
 * column's FireMouseClick then applies its own checks before raising the event. Hovering with a
 * hand cursor or being selected switches the text to the active link look.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Link Label Datagridview Cell.
    /// </summary>
    public class DataGridViewBLinkLabelCell : DataGridViewLinkCell
    {
        /// <summary>
        /// Null for cells made with the parameterless constructor; the click paths then never fire,
        /// and AllowReadOnlyClick can't be read.
        /// </summary>
        private DataGridViewBLinkLabelColumn parent;

        /// <summary>
        /// the linklabel cells parents
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBLinkLabelColumn Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// gets the flag to allow click events even in read only mode
        /// </summary>
        public Boolean AllowReadOnlyClick
        {
            // Has no storage in the cell: both accessors go to the parent column, so a change
            // affects every cell of that column, and a non-null parent is required.
            get { return parent.AllowReadOnlyClick; }
            set { parent.AllowReadOnlyClick = value; }
        }

        /// <summary>
        /// Stays false until ShowUnderline is changed to a different value; because _ShowUnderline
        /// starts false, first setting it to false does not turn this on. While it is false,
        /// PaintCell leaves underlining to the hover logic.
        /// </summary>
        private Boolean usingShowUnderline = false;
        private Boolean _ShowUnderline = false;

        /// <summary>
        /// use this to show an underline
        /// </summary>
        public Boolean ShowUnderline
        {
            get { return _ShowUnderline; }
            set
            {
                if (_ShowUnderline == value)
                    return;

                usingShowUnderline = true;
                _ShowUnderline = value;
            }
        }
        /// <summary>
        /// Written by PaintCell from DrawText's result and read by the mouse click test.
        /// </summary>
        protected Rectangle _TextRectangle = new Rectangle();

        /// <summary>
        /// return the text rectangle
        /// </summary>
        public Rectangle TextRectangle
        {
            get { return _TextRectangle; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_parent"></param>
        public DataGridViewBLinkLabelCell(DataGridViewBLinkLabelColumn _parent)
        {
            this.parent = _parent;
        }


        public DataGridViewBLinkLabelCell()
            : this(null)
        {

        }

        public override object Clone()
        {
            DataGridViewBLinkLabelCell cell = (DataGridViewBLinkLabelCell)base.Clone();
            cell.parent = this.parent;
            // The setting is written back through the same parent, and this runs only when a
            // parent exists, because the property needs one.
            if (this.parent != null)
                cell.AllowReadOnlyClick = this.AllowReadOnlyClick;
            return cell;
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            // Key handling goes through OnKeyDownWrapper with the owning column's index.
            this.OnKeyDownWrapper(e, rowIndex, this.OwningColumn.Index, this.DataGridView);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            this.OnMouseClickWrapper(e);
        }

        

        /// <summary>
        /// Sets the text rectangle given the rect.
        /// </summary>
        /// <param name="rect"></param>
        protected void SetTextRectangle(Rectangle rect)
        {
            this._TextRectangle = rect;
        }

        public void InitializeEditingControlHelper(Control control, object value, Boolean enteredWithValidKey, Boolean enteredWithLookup, Char entryChar)
        {

        }

        /// <summary>
        /// Exposes the protected base formatting to callers outside the cell.
        /// </summary>
        public object GetFormattedValueWrapper(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        /// <summary>
        /// Mouse click override
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseClickWrapper(DataGridViewCellMouseEventArgs e)
        {
            bool isReadOnly = LanbeLia.Controls.Internal.DataGridHelpers.IsCellReadOnly(this, this.DataGridView, this.parent, e.RowIndex, e.ColumnIndex);

            // A read-only cell still counts as clickable when AllowReadOnlyClick is set.
            isReadOnly = (!this.AllowReadOnlyClick && isReadOnly);

            // The base link-cell click handling runs whatever the read-only state.
            base.OnMouseClick(e);

            if (this.parent != null && !isReadOnly)
            {
                // Only a click inside the text rectangle from the last paint reaches the column.
                if (this.TextRectangle.Contains(e.Location))
                    this.parent.FireMouseClick(e);
            }
        }

        /// <summary>
        /// Key down handler
        /// </summary>
        /// <param name="e"></param>
        /// <param name="rowIndex"></param>
        public void OnKeyDownWrapper(KeyEventArgs e, int rowIndex, int columnIndex, DataGridView dataGridView)
        {
            bool isReadOnly = LanbeLia.Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, this.parent, rowIndex, columnIndex);

            isReadOnly = (!this.AllowReadOnlyClick && isReadOnly);

            // Return raises a click; every other key goes to the base handler.
            if (e.KeyCode == Keys.Return)
            {
                // Return on a read-only cell, or on one without a parent, neither raises a click
                // nor reaches the base handler.
                if (this.parent != null && !isReadOnly)
                {
                    Rectangle displayRectagle = dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true);
                    // The synthetic left click sits at the top-left of the cell's visible
                    // rectangle and uses this cell's own ColumnIndex; the text rectangle isn't
                    // checked for keys.
                    DataGridViewCellMouseEventArgs eaArgs = new DataGridViewCellMouseEventArgs(this.ColumnIndex, rowIndex, displayRectagle.X, displayRectagle.Y,
                        new MouseEventArgs(MouseButtons.Left, 1, displayRectagle.X, displayRectagle.Y, 0));
                    this.parent.FireMouseClick(eaArgs);
                    // Marks the key handled once the click has been raised.
                    e.Handled = true;
                }
            }
            else
                base.OnKeyDown(e, rowIndex);
        }

        /// <summary>
        /// custom PaintCell function
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        [Obsolete("This method has been depreciated.  Please use the version with columnIndex", false)]
        public virtual void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, Boolean selected)
        {
            // Forwards with this cell's own ColumnIndex, grid and Selected, ignoring the
            // dataGridView and selected arguments.
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, this.DataGridView, this.Selected);
        }

        /// <summary>
        /// DrawText specific to the LinkLabelColumn
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        public virtual void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, Boolean selected)
        {

            Boolean isCellReadOnly = LanbeLia.Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, this.parent, rowIndex, columnIndex);

            // Uses the same read-only waiver as the click paths, so a cell with AllowReadOnlyClick
            // gets the active look on hover.
            isCellReadOnly = (!this.AllowReadOnlyClick && isCellReadOnly);
            // Draw the cell background, if specified.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // The background uses the cell's own ReadOnly rather than isCellReadOnly.
                LanbeLia.Controls.Internal.DataGridHelpers.DrawCellBackground(graphics, dataGridView, selected, !this.ReadOnly, cellBounds, rowIndex, cellStyle);
            }

            // Draw the cell borders, if specified.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            // Without content foreground, nothing more is drawn and _TextRectangle keeps its last
            // value.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
                return;

            String formattedValueStr = String.Empty;

            if (formattedValue != null)
            {
                formattedValueStr = formattedValue.ToString();
            }

            if (String.IsNullOrEmpty(formattedValueStr))
            {
                // An empty formatted value falls back to the raw value's text.
                if (value != null)
                {
                    formattedValueStr = value.ToString();
                }
            }

            Color valColor = BControlColors.LinkLabelForeColor;
            {
                // Hover is found by mapping the screen cursor position into the grid's client
                // coordinates and hit testing it.
                System.Drawing.Point cursorLoc = Cursor.Position;
                cursorLoc = dataGridView.PointToClient(cursorLoc);

                DataGridView.HitTestInfo hti = dataGridView.HitTest(cursorLoc.X, cursorLoc.Y);
                // The highlight applies when the cursor is over this very cell and the current
                // cursor is the hand, or whenever the cell is selected.
                if ((hti.ColumnIndex == columnIndex && hti.RowIndex == rowIndex && Cursor.Current == Cursors.Hand) | selected)
                {
                    FontStyle style = cellStyle.Font.Style;

                    // A read-only cell keeps its font style and normal color, though it still gets
                    // a font from GetFont.
                    if (!isCellReadOnly)
                    {
                        style = style | FontStyle.Underline;
                        valColor = BControlColors.LinkLabelActiveLinkColor;
                    }
                    Font updFont = DataGridHelpers.GetFont(cellStyle.Font.FontFamily.Name, cellStyle.Font.Size, style);
                    // The new font is set on the passed cellStyle, which DrawText uses below.
                    cellStyle.Font = updFont;
                }
                else
                    valColor = BControlColors.LinkLabelForeColor;
            }

            // Once ShowUnderline has been changed, it overrides the hover underline: true on an
            // editable cell gives an underlined font, and anything else gives a Regular one, which
            // also drops bold or italic.
            if (usingShowUnderline)
            {
                if (this.ShowUnderline && !isCellReadOnly)
                    cellStyle.Font = new Font(cellStyle.Font, FontStyle.Underline);
                else
                    cellStyle.Font = new Font(cellStyle.Font, FontStyle.Regular);
            }

            // Saved for the click test in OnMouseClickWrapper.
            this._TextRectangle = DataGridHelpers.DrawText(Internal.CellType.Link, graphics, dataGridView, selected, dataGridView.Enabled, isCellReadOnly,
                cellBounds, rowIndex, columnIndex, cellStyle, ref formattedValueStr, valColor);
        }

        /// <summary>
        /// Paint Event override
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
                DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Forwards to the column-index overload with this cell's own column index, grid and
            // selection.
            this.PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, this.DataGridView, this.Selected);
        }
    }
}
