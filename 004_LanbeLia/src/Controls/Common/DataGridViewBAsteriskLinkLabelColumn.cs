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
    /// The column type to use within a DataGridView BLinkLabel are either read or editable.
    /// </summary>
    public class DataGridViewBAsteriskLinkLabelColumn : DataGridViewBLinkLabelColumn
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
        
        [Description("The Color of the astrix")]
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

        #endregion

        /// <summary>
        /// Constructor for DataGridViewBAsteriskLinkLabelColumn class which constructs the column
        /// </summary>
        public DataGridViewBAsteriskLinkLabelColumn()
        {
            // The template gets this column as its parent, so cells cloned from it keep the same
            // parent reference.
            CellTemplate = new DataGridViewBAsteriskLinkLabelCell(this);
        }

        /// <summary>
        /// base.Clone copies only the standard column state. The asterisk fields live in this type
        /// and are copied here, or a cloned column would lose its binding name and color.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBAsteriskLinkLabelColumn res = (DataGridViewBAsteriskLinkLabelColumn)base.Clone();

            res._AsteriskDataPropertyName = _AsteriskDataPropertyName;
            res._AsteriskColor = _AsteriskColor;

            return res;
        }
    }

    /// <summary>
    /// The cell type to use within a DataGridView BLinkLabel are either read or editable.
    /// </summary>
    public class DataGridViewBAsteriskLinkLabelCell : DataGridViewBLinkLabelCell
    {
        /// <summary>
        /// This is null when the cell was built with the parameterless constructor.
        /// </summary>
        private DataGridViewBAsteriskLinkLabelColumn parent;

        /// <summary>
        /// Returns the parent column for this cell
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBAsteriskLinkLabelColumn Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Holds the result of the latest GetValue call on this cell instance. PaintCell draws from
        /// this cached flag instead of reading the row again.
        /// </summary>
        bool _ShowAsterisk = false;
        /// <summary>
        /// Gets or set the value indicating whether the cell's label display an asterisk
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
                if(_AsteriskColor == value)
                    return;

                _AsteriskColor = value;
            }
        }

        /// <summary>
        /// Constructor which constructs the cell class.
        /// </summary>
        /// <param name="_parent"></param>
        public DataGridViewBAsteriskLinkLabelCell(DataGridViewBAsteriskLinkLabelColumn _parent)
            : base(_parent)
        {
            // With a null parent the color stays at its black default.
            parent = _parent;

            if (parent != null)
            {
                this.AsteriskColor = parent.AsteriskColor;
            }
        }
        /// <summary>
        /// Default constructor which invokes the class constructor passing a null parameter
        /// </summary>
        public DataGridViewBAsteriskLinkLabelCell()
            : this(null)
        {
        }
        /// <summary>
        /// Returns a new instance of the current cell for cloning.
        /// </summary>
        /// <returns>A new instance of object properties including the parent.</returns>
        public override object Clone()
        {
            DataGridViewBAsteriskLinkLabelCell toRet = (DataGridViewBAsteriskLinkLabelCell)base.Clone();
            toRet.parent = parent;

            // The color comes from the parent column at clone time, not from this cell. A color
            // set on a single cell is therefore not carried into the clone.
            if (parent != null)
                toRet.AsteriskColor = parent.AsteriskColor;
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
            if(Parent == null || Parent.AsteriskDataPropertyName.Length <= 0 ||
                rowIndex < 0 || DataGridView == null)
                return base.GetValue(rowIndex);

            // check to make sure we have a databound datagridview
            BDoubleBufferDataGridView bDataGridView = null;
            // Only a BDoubleBufferDataGridView exposes BoundDataTable and BindingSource, which the
            // lookup below needs.
            if (DataGridView is BDoubleBufferDataGridView && (DataGridView as BDoubleBufferDataGridView).BoundDataTable != null)
                bDataGridView = DataGridView as BDoubleBufferDataGridView;

            // if we have a bound datagridview and the value exists in the specified field
            if (bDataGridView != null && bDataGridView.BoundDataTable.Columns.Contains(Parent.AsteriskDataPropertyName) &&
                rowIndex < bDataGridView.BoundDataTable.Rows.Count)
            {
                // get the value of whether to show the asterisk
                try
                {
                    // The row index must fall inside both the binding source and the grid rows
                    // before DataBoundItem is read. If any check fails, or an
                    // IndexOutOfRangeException is caught, the flag keeps its previous value.
                    if (bDataGridView.BindingSource != null && 
                        bDataGridView.BindingSource.Count > rowIndex &&
                        DataGridView.Rows[rowIndex].DataBoundItem != null)
                    {
                        // get the data row
                        DataRowView dr = DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;

                        // get the value in the row for whether to show the asterisk
                        bool showAsterisk = dr[Parent.AsteriskDataPropertyName].ToType<bool>();
                        // The field is written directly. The property setter would store the same
                        // value.
                        this._ShowAsterisk = showAsterisk;
                    }
                }
                catch (IndexOutOfRangeException)
                {
                }
            }

            // The cell value always comes from the base class. The lookup above only refreshes the
            // cached flag as a side effect.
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
        /// <param name="cellState">The state of the cell.</param>
        /// <param name="value">The cell's value.</param>
        /// <param name="formattedValue">The longest text contained in the value.</param>
        /// <param name="errorText">Any applicable error text of the cell.</param>
        /// <param name="cellStyle">The style of the cell.  The style contains the colors and fonts that should be used.</param>
        /// <param name="advancedBorderStyle">The borders of the cell.</param>
        /// <param name="paintParts">What portions of the cell to paint.</param>
        /// <param name="dataGridView">The dataGridView that contains this cell.</param>
        /// <param name="selected">True if the cell is selected.  False otherwise.</param>
        [Obsolete("This method has been depreciated.  Please use the version with columnIndex")]
        public override void PaintCell(
			Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, 
			int rowIndex, DataGridViewElementStates cellState, 
			object value, object formattedValue, string errorText, 
			DataGridViewCellStyle cellStyle, 
			DataGridViewAdvancedBorderStyle advancedBorderStyle, 
			DataGridViewPaintParts paintParts,
			DataGridView dataGridView,
            bool selected)
        {
            // This overload ignores its dataGridView and selected arguments and uses the cell's
            // own DataGridView and Selected.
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
            // set the asterik symbol
            string asteriskStr = "*";

            // retrieve the value indicating whether to show the asterisk
            bool showAsterisk = _ShowAsterisk;

            // retrieve the associated column
            DataGridViewBAsteriskLinkLabelColumn col = null;
            DataGridViewColumn tempCol = null;

            // This uses the cell's ColumnIndex property, not the columnIndex parameter. A value of
            // -1 leaves col null for the read-only check.
            if (ColumnIndex >= 0)
                tempCol = dataGridView.Columns[ColumnIndex];

            if (tempCol != null && tempCol is DataGridViewBAsteriskLinkLabelColumn)
            {
                col = tempCol as DataGridViewBAsteriskLinkLabelColumn;
            }

            // check to see if the cell is enabled
            bool isReadOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, col, rowIndex, columnIndex);

            // Paint the background if needed.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // The background fills the whole cellBounds, including the marker strip, before
                // the content is shifted right.
                DataGridHelpers.DrawCellBackground(graphics, dataGridView, selected, !isReadOnly, cellBounds, rowIndex, cellStyle);
            }

            // Paint the border if needed.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // remove the background and border
            DataGridViewPaintParts paintPartsToDraw = DataGridHelpers.RemovePaintParts(paintParts, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

            // create the asteriskfont
            using (Font asteriskFont = DataGridHelpers.GetAsteriskFont(cellStyle))
            {
                // set up the text rendering flags
                TextFormatFlags flags = (TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding);

                // measure the text ot see how much room we will need
                Size asteriskSize = TextRenderer.MeasureText(graphics, asteriskStr, asteriskFont, cellBounds.Size, flags);
                // Example: if "*" measures 14 px with padding and the cell is at X=100 with width
                // 80, the content is drawn in 114..180 (width 66) and the marker in 100..114.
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
                    // When horizontal scrolling hides the whole strip, the marker is skipped. For
                    // example, a display X of 120 is past the strip end at 114.
                    showAsterisk = false;
                }
                // or if the cell is being clipped
                else if (cellDisplayRectangle.X > cellBounds.X)
                {
                    // When the strip is partly hidden, only its visible part is drawn. For
                    // example, a display X of 105 gives a clip from 105 to 114, width 9.
                    int rectRight = (cellBounds.X + asteriskOffset);
                    textClippingRectangle = new Rectangle(cellDisplayRectangle.X, cellBounds.Y, rectRight - cellDisplayRectangle.X, cellBounds.Height);
                }

                // draw the value with the appropriate offset if needed.
                base.PaintCell(graphics, clipBounds, offsetRectangle, rowIndex, columnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintPartsToDraw, dataGridView, selected);

                // reset the text rectangle
                SetTextRectangle(new Rectangle(this.TextRectangle.X + asteriskOffset, this.TextRectangle.Y, this.TextRectangle.Width, this.TextRectangle.Height));

                // Only paint the asterisk if the content foreground is requested.
                if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
                {
                    // Background and border are already painted at this point. Returning inside
                    // the using block still disposes the font.
                    return;
                }

                // This can be false because of the row value or because of the scroll check above.
                if (showAsterisk)
                {
                    // create the new cell style for the asterisk
                    DataGridViewCellStyle newCellStyle = new DataGridViewCellStyle(cellStyle);
                    // The style is a copy, so the grid's cellStyle is left unchanged. The font is
                    // disposed when the using block ends, so this style must not be kept beyond
                    // it.
                    newCellStyle.Font = asteriskFont;
                    newCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                    // draw the asterisk
                    DataGridHelpers.DrawText(CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, isReadOnly, textBoundsRectangle, rowIndex, columnIndex, textClippingRectangle, newCellStyle, ref asteriskStr, AsteriskColor);
                }
            }
        }
    }
}
