using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Internal;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// The column type to use within a DataGridView BNumberBox are either read or editable.
    /// </summary>
    public class DataGridViewBAsteriskNumberBoxColumn : DataGridViewBNumberBoxColumn
    {
        #region Properties
        /// <summary>
        /// An empty name turns the lookup off. GetValue then returns the base value without reading
        /// the bound row.
        /// </summary>
        private string _AsteriskDataPropertyName = String.Empty;
        /// <summary>
        /// The name of the data source property or database column to which the astrix display is bound
        /// </summary>
        [Category("Data"), Description("The name of the data source property or database column to which the astrix display is bound")]
        public string AsteriskDataPropertyName
        {
            get { return _AsteriskDataPropertyName; }
            set
            {
                if (_AsteriskDataPropertyName == value)
                    return;

                _AsteriskDataPropertyName = value;
            }
        }

        [Description("The Color of the astrisk")]
        private Color _AsteriskColor = Color.Black;
        /// <summary>
        /// Cells copy this color only when they are constructed or cloned. The setter does not
        /// reach cells that already exist.
        /// </summary>
        public Color AsteriskColor
        {
            get { return _AsteriskColor; }
            set
            {
                if (_AsteriskColor == value)
                    return;

                _AsteriskColor = value;
            }
        }
        [Description("The astrisk symbol")]
        private char _AsteriskSymbol = '*';
        /// <summary>
        /// The symbol to use as the asterisk
        /// </summary>
        public char AsteriskSymbol
        {
            // Like the color, the symbol reaches a cell only at construction or clone time.
            get { return _AsteriskSymbol; }
            set
            {
                if (_AsteriskSymbol == value)
                    return;
                _AsteriskSymbol = value;
            }
        }

        #endregion

        /// <summary>
        /// Constructor for DataGridViewBAsteriskNumberBoxColumn class which constructs the column
        /// </summary>
        public DataGridViewBAsteriskNumberBoxColumn()
        {
            // The template gets this column as its parent, so cells cloned from it keep the same
            // parent reference.
            CellTemplate = new DataGridViewBAsteriskNumberBoxCell(this);
        }

        /// <summary>
        /// Each asterisk field belongs to this type and must be copied here, or a cloned column
        /// would lose it.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBAsteriskNumberBoxColumn res = (DataGridViewBAsteriskNumberBoxColumn)base.Clone();

            res._AsteriskDataPropertyName = _AsteriskDataPropertyName;
            res._AsteriskColor = _AsteriskColor;
            res._AsteriskSymbol = _AsteriskSymbol;

            return res;
        }
    }

    /// <summary>
    /// The cell type to use within a DataGridView BNumberBox are either read or editable.
    /// </summary>
    public class DataGridViewBAsteriskNumberBoxCell : DataGridViewBNumberBoxCell
    {
        /// <summary>
        /// This is set once the bound-table checks in GetValue pass, and it is never cleared here.
        /// After that, PaintCell stops calling GetValue itself.
        /// </summary>
        private bool _hasRetrievedValue = false;
        private DataGridViewBAsteriskNumberBoxColumn parent;

        /// <summary>
        /// Returns the parent column for this cell
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBAsteriskNumberBoxColumn Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Holds the result of the latest GetValue call on this cell instance. PaintCell draws from
        /// it.
        /// </summary>
        private bool _ShowAsterisk = false;
        /// <summary>
        /// Gets or set the value indicating whether the cell's number box displays an asterisk
        /// </summary>
        public bool ShowAsterisk
        {
            get { return _ShowAsterisk; }
            set
            {
                if (_ShowAsterisk == value)
                    return;

                _ShowAsterisk = value;
            }
        }

        private Color _AsteriskColor = Color.Black;
        /// <summary>
        /// Gets or set the color of the asterisk
        /// </summary>
        public Color AsteriskColor
        {
            get { return _AsteriskColor; }
            set
            {
                if (_AsteriskColor == value)
                    return;

                _AsteriskColor = value;
            }
        }

        /// <summary>
        /// PaintCell draws this as a one-character string.
        /// </summary>
        private char _AsteriskSymbol = '*';
        /// <summary>
        /// Gets or sets the symbol to use as the asterisk
        /// </summary>
        public char AsteriskSymbol
        {
            get { return _AsteriskSymbol; }
            set
            {
                if (_AsteriskSymbol == value)
                    return;

                _AsteriskSymbol = value;
            }
        }

        /// <summary>
        /// Constructor which constructs the cell class.
        /// </summary>
        /// <param name="_parent"></param>
        public DataGridViewBAsteriskNumberBoxCell(DataGridViewBAsteriskNumberBoxColumn _parent)
            : base(_parent)
        {
            // With a null parent, the color and symbol keep their defaults of black and "*".
            parent = _parent;

            if (parent != null)
            {
                this.AsteriskColor = parent.AsteriskColor;
                this.AsteriskSymbol = parent.AsteriskSymbol;
            }
        }
        /// <summary>
        /// Default constructor which invokes the class constructor passing a null parameter
        /// </summary>
        public DataGridViewBAsteriskNumberBoxCell()
            : this(null)
        {
        }
        /// <summary>
        /// Returns a new instance of the current cell for cloning.
        /// </summary>
        /// <returns>A new instance of object properties including the parent.</returns>
        public override object Clone()
        {
            DataGridViewBAsteriskNumberBoxCell toRet = (DataGridViewBAsteriskNumberBoxCell)base.Clone();
            toRet.parent = parent;

            // Color and symbol come from the parent column at clone time, not from this cell.
            if (parent != null)
            {
                toRet.AsteriskColor = parent.AsteriskColor;
                toRet.AsteriskSymbol = parent.AsteriskSymbol;
            }

            return toRet;
        }

        /// <summary>
        /// Returns the value of the cell for editing purposes and gets the value indicating whether to show the asterisk
        /// </summary>
        /// <param name="rowIndex">The index of the row from which the value is obtained</param>
        /// <returns>The value of the cell.</returns>
        protected override object GetValue(int rowIndex)
        {
            // retrieve the value indicating whether to show the asterisk
            // first, check to make sure we need to even have this value
            if (Parent == null || Parent.AsteriskDataPropertyName.Length <= 0  ||
                rowIndex < 0 || DataGridView == null)
                    return base.GetValue(rowIndex);

            // check to make sure we have a databound datagridview
            BDoubleBufferDataGridView bDataGridView = null;
            // Only a BDoubleBufferDataGridView exposes BoundDataTable and BindingSource, which the
            // lookup below needs.
            if(DataGridView is BDoubleBufferDataGridView && (DataGridView as BDoubleBufferDataGridView).BoundDataTable != null)
                bDataGridView = DataGridView as BDoubleBufferDataGridView;

            // if we have a bound datagridview and the value exists in the specified field
            if (bDataGridView != null && bDataGridView.BoundDataTable.Columns.Contains(Parent.AsteriskDataPropertyName) &&
                rowIndex < bDataGridView.BoundDataTable.Rows.Count)
            {
                // get the value of whether to show the asterisk
                try
                {
                    // If any check fails, or an IndexOutOfRangeException is caught, the flag keeps
                    // its previous value.
                    if (bDataGridView.BindingSource != null &&
                        bDataGridView.BindingSource.Count > rowIndex &&
                        DataGridView.Rows[rowIndex].DataBoundItem != null)
                    {
                        // get the data row
                        DataRowView dr = DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;

                        // get the value in the row for whether to show the asterisk
                        bool showAsterisk = dr[Parent.AsteriskDataPropertyName].ToType<bool>();
                        this._ShowAsterisk = showAsterisk;
                    }

                    // Mark as updated values retrieved, no need to do it again!
                    _hasRetrievedValue = true;
                }
                catch (IndexOutOfRangeException)
                {
                }
            }

            // The cell value always comes from the base class. The lookup only refreshes the
            // cached flag.
            return base.GetValue(rowIndex);
        }


        /// <summary>
        /// Paints the cell
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Both paint entry points go through the columnIndex overload, so they share one
            // layout.
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
        }

        /// <summary>
        /// Paints the cell.
        /// </summary>
        /// <param name="graphics">The graphics objects to draw with.</param>
        /// <param name="clipBounds">The rectangular area in which to paint.</param>
        /// <param name="cellBounds">The rectangular area that holds the entire cell.</param>
        /// <param name="rowIndex">The row index to draw.</param>
        /// <param name="columnIndex">The columnIndex of the cell that is being painted.</param>
        /// <param name="cellState">The state of the cell.</param>
        /// <param name="value">The cell's value.</param>
        /// <param name="formattedValue">The longest text contained in the value.</param>
        /// <param name="errorText">Any applicable error text of the cell.</param>
        /// <param name="cellStyle">The style of the cell.  The style contains the colors and fonts that should be used.</param>
        /// <param name="advancedBorderStyle">The borders of the cell.</param>
        /// <param name="paintParts">What portions of the cell to paint.</param>
        /// <param name="dataGridView">The dataGridView that contains this cell.</param>
        /// <param name="selected">True if the cell is selected.  False otherwise.</param>
        public override void PaintCell(
			Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, 
			int rowIndex, int columnIndex, DataGridViewElementStates cellState, 
			object value, object formattedValue, string errorText, 
			DataGridViewCellStyle cellStyle, 
			DataGridViewAdvancedBorderStyle advancedBorderStyle, 
			DataGridViewPaintParts paintParts,
			DataGridView dataGridView,
            bool selected)
        {
            // The first paint of this cell instance reads the flag from its row. The returned
            // value is discarded because only the side effect matters.
            if (!_hasRetrievedValue)
            {
                GetValue(rowIndex);
            }

            // set the asterik symbol
            string asteriskStr = AsteriskSymbol.ToString();

            // retrieve the value indicating whether to show the asterisk
            bool showAsterisk = _ShowAsterisk;

            // retrieve the associated column
            DataGridViewBAsteriskNumberBoxColumn col = null;
            DataGridViewColumn tempCol = null;

            // This uses the cell's ColumnIndex property, not the columnIndex parameter. A value of
            // -1 leaves col null.
            if (ColumnIndex >= 0)
                tempCol = dataGridView.Columns[ColumnIndex];

            if (tempCol != null && tempCol is DataGridViewBAsteriskNumberBoxColumn)
            {
                col = tempCol as DataGridViewBAsteriskNumberBoxColumn;
            }

            // check to see if the cell is enabled
            bool isReadOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, col, rowIndex, columnIndex);

            // Paint the background if needed.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                DataGridHelpers.DrawCellBackground(graphics, dataGridView, selected, !isReadOnly, cellBounds, rowIndex, cellStyle);
            }

            // Paint the border if needed.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // create the asteriskfont
            using (Font asteriskFont = DataGridHelpers.GetAsteriskFont(cellStyle))
            {
                // set up the text rendering flags
                TextFormatFlags flags = (TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);

                // measure the text ot see how much room we will need
                Size asteriskSize = TextRenderer.MeasureText(graphics, "*", asteriskFont, cellBounds.Size, flags);
                // Example: a 14 px measure on a cell at X=100 with width 80 puts the number in
                // 114..180 and the marker in 100..114.
                int asteriskOffset = asteriskSize.Width;

                // create a new offset rectangle for the text
                Rectangle offsetRectangle = new Rectangle(cellBounds.X + asteriskOffset, cellBounds.Y, cellBounds.Width - asteriskOffset, cellBounds.Height);

                // get the text bounds rectangle
                Rectangle textBoundsRectangle = new Rectangle(cellBounds.X, cellBounds.Y, asteriskOffset, cellBounds.Height);

                // reset the clipping rectangle
                Rectangle textClippingRectangle = textBoundsRectangle;

                // set the cell's display rect
                Rectangle cellDisplayRectangle = dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true);

                // check to see if the cell is scrolled past the asterisk
                if (cellDisplayRectangle.X > cellBounds.X + asteriskOffset)
                {
                    // The marker is skipped when the scrolled display edge lies beyond the strip,
                    // for example 120 against a strip end of 114.
                    showAsterisk = false;
                }
                // or if the cell is being clipped
                else if (cellDisplayRectangle.X > cellBounds.X)
                {
                    // When the strip is partly visible, the clip runs from the display edge to the
                    // strip end. For example, 105 to 114 gives width 9.
                    int rectRight = (cellBounds.X + asteriskOffset);
                    textClippingRectangle = new Rectangle(cellDisplayRectangle.X, cellBounds.Y, rectRight - cellDisplayRectangle.X, cellBounds.Height);
                }

                // draw the value with the appropriate offset if needed.
                base.PaintCell(graphics, clipBounds, offsetRectangle, rowIndex, columnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, dataGridView, selected);

                // Only paint the asterisk if the content foreground is requested.
                if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
                {
                    // Returning inside the using block still disposes the font.
                    return;
                }

                if (showAsterisk)
                {
                    // create the new cell style for the asterisk
                    DataGridViewCellStyle newCellStyle = new DataGridViewCellStyle(cellStyle);
                    // The style is a copy, so the grid's style is left unchanged. It must not
                    // outlive the using block that disposes this font.
                    newCellStyle.Font = asteriskFont;
                    newCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                    // draw the asterisk
                    DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, isReadOnly, textBoundsRectangle, rowIndex, columnIndex, textClippingRectangle, newCellStyle, ref asteriskStr, AsteriskColor);
                }
            }
        }
    }
}
