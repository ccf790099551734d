/*
 * Shows a text cell with an asterisk drawn in a narrow strip at its left edge whenever a boolean
 * column in the grid's bound data table is true for that row. GetValue looks up that flag, named
 * by the parent column's AsteriskDataPropertyName, in the row's DataRowView and stores it in
 * _ShowAsterisk as a side effect while returning the usual value. PaintCell later reads the stored
 * field, splits the cell bounds into a star strip and a text area, lets the base cell draw the
 * text, and then draws the star. The flag is kept on the cell instance, so painting shows whatever
 * the last GetValue call or setter left there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using MelveTor.Tools;
using LanbeLia.Controls;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// a text cell with an asterisk
    /// </summary>
    public class DataGridViewBAsteriskTextBoxCell : DataGridViewBTextBoxCell
    {
        /// <summary>
        /// Column passed to the constructor and copied by Clone; GetValue reads the flag column
        /// name from it and PaintCell hands it to the read-only check. It is null for cells made
        /// with the parameterless constructor.
        /// </summary>
        private DataGridViewBAsteriskTextBoxColumn parent;
        /// <summary>
        /// Written by GetValue and the ShowAsterisk setter and read by PaintCell; it starts false,
        /// so no asterisk appears until a true flag has been read.
        /// </summary>
        private bool _ShowAsterisk = false;

        /// <summary>
        /// the parent column of this cell
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBAsteriskTextBoxColumn Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// determines if we should show the asterisk
        /// </summary>
        public bool ShowAsterisk
        {
            get { return _ShowAsterisk; }
            set
            {
                if (_ShowAsterisk == value)
                    return;

                // A value set here is replaced the next time GetValue reads the flag column for
                // this cell.
                _ShowAsterisk = value;
            }
        }

        /// <summary>
        /// for the constructor
        /// </summary>
        /// <param name="_parent"></param>
        public DataGridViewBAsteriskTextBoxCell(DataGridViewBAsteriskTextBoxColumn _parent)
            : base(_parent)
        {
            parent = _parent;
        }

        /// <summary>
        /// With a null parent, GetValue always takes its early fallback and never updates the flag.
        /// </summary>
        public DataGridViewBAsteriskTextBoxCell()
            : this(null)
        {

        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            DataGridViewBAsteriskTextBoxCell cell = (DataGridViewBAsteriskTextBoxCell)base.Clone();
            // The copy is pointed at the same column, so its GetValue finds the same flag column
            // name.
            cell.parent = parent;
            return cell;
        }

        /// <summary>
        /// gets the current value of the cell
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        protected override object GetValue(int rowIndex)
        {
            // A cell built with no parent column or an empty name falls back to the plain value
            // and leaves ShowAsterisk as it was.
            if (this.Parent == null || this.Parent.AsteriskDataPropertyName.Length <= 0 ||
                rowIndex < 0 ||
                this.DataGridView == null)
                return base.GetValue(rowIndex);

            // Set only when the grid is a BDoubleBufferDataGridView with a BoundDataTable;
            // otherwise it stays null, the lookup below is skipped and the flag keeps its last
            // value.
            LanbeLia.Controls.Internal.BDoubleBufferDataGridView dataGrid = null;
            if (this.DataGridView != null)
                if (this.DataGridView is LanbeLia.Controls.Internal.BDoubleBufferDataGridView && (this.DataGridView as LanbeLia.Controls.Internal.BDoubleBufferDataGridView).BoundDataTable != null)
                    dataGrid = this.DataGridView as LanbeLia.Controls.Internal.BDoubleBufferDataGridView;

            // A flag column name that is missing from the bound table also leaves the flag
            // unchanged.
            if (dataGrid != null && dataGrid.BoundDataTable.Columns.Contains(this.Parent.AsteriskDataPropertyName))
            {
                // The row index is checked against the bound table's row count and then against
                // the binding source count before the grid row's bound item is read.
                if (rowIndex < dataGrid.BoundDataTable.Rows.Count)
                {
                    // Only IndexOutOfRangeException is caught; when it occurs the flag keeps its
                    // previous value and the plain value is still returned.
                    try
                    {
                        if (dataGrid.BindingSource != null)
                        {
                            if (dataGrid.BindingSource.Count > rowIndex)
                            {
                                if (this.DataGridView.Rows[rowIndex].DataBoundItem != null)
                                {
                                    DataRowView dr = this.DataGridView.Rows[rowIndex].DataBoundItem as DataRowView;

                                    // The flag is read by column name from the row's DataRowView
                                    // and converted with ToType<bool>.
                                    bool dataValue = dr[this.Parent.AsteriskDataPropertyName].ToType<bool>();

                                    this._ShowAsterisk = dataValue;
                                }
                            }
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                }
            }

            // Every path returns the base value; the flag is only a side effect.
            return base.GetValue(rowIndex);
        }

        /// <summary>
        /// drawing for the cell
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
            // Forwards to PaintCell with this cell's own column index, grid and selection state.
            this.PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts, this.DataGridView, this.Selected);
        }

        /// <summary>
        /// this is a specialized paintcell function
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        /// <param name="dataGridView"></param>
        /// <param name="selected"></param>
        public override void PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, bool selected)
        {
            String asteriskText = "*";
            // Local copy, so the scroll check below can hide the star for this paint without
            // changing the stored flag.
            Boolean showAsterisk = this.ShowAsterisk;

            Boolean isCellReadOnly = LanbeLia.Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, this.parent, rowIndex, columnIndex);

            // Draw the cell background, if specified.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // Background and border cover the whole cell, the star strip included.
                LanbeLia.Controls.Internal.DataGridHelpers.DrawCellBackground(graphics, dataGridView, selected, !isCellReadOnly, cellBounds, rowIndex, cellStyle);
            }

            // Draw the cell borders, if specified.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            DataGridViewPaintParts paintert = LanbeLia.Controls.Internal.DataGridHelpers.RemovePaintParts(paintParts, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);

            // The asterisk font is created for each paint and disposed when the using block ends.
            using (Font asteriskFont = LanbeLia.Controls.Internal.DataGridHelpers.GetAsteriskFont(cellStyle))
            {
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.LeftAndRightPadding;

                // The strip width is the measured width of one asterisk, padding included.
                Size astSize = TextRenderer.MeasureText(graphics, "*", asteriskFont, cellBounds.Size, flags);
                Int32 starWidth = astSize.Width;
                // Example: cellBounds X 100 and width 80 with a 12-pixel star give a text area at
                // X 112 with width 68, and a star strip from X 100 to 112.
                Rectangle truCellBounds = new Rectangle(cellBounds.X + starWidth, cellBounds.Y, cellBounds.Width - starWidth, cellBounds.Height);
                Rectangle starBounds = new Rectangle(cellBounds.X, cellBounds.Y, starWidth, cellBounds.Height);
                Rectangle starRectToDrawOn = starBounds;

                // With cutOverflow true this is the visible part of the cell, so its X moves right
                // of cellBounds.X when the column is partly scrolled out of view on the left.
                Rectangle firstColStar = dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true);
                // If the visible part starts past the strip, the star is fully hidden and not
                // drawn.
                if (firstColStar.X > cellBounds.X + starWidth)
                    showAsterisk = false;
                else if (firstColStar.X > cellBounds.X)
                {
                    // we are in between the first and second pass, so just show a bit of the star
                    Int32 cWidth = cellBounds.X + starWidth;
                    // Example: cellBounds X 100, star width 12 and visible X 105 give a draw area
                    // at X 105 with width 7, so only the star's right part shows.
                    starRectToDrawOn = new Rectangle(firstColStar.X, cellBounds.Y, cWidth - firstColStar.X, cellBounds.Height);
                }

                // The base cell paints the value into the narrowed area right of the strip.
                base.PaintCell(graphics, clipBounds, truCellBounds, rowIndex, columnIndex, cellState, value, formattedValue, errorText, cellStyle,
                    advancedBorderStyle, paintParts, dataGridView, selected);

                // Draw the cell contents, if specified.
                if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
                    return;

                if (showAsterisk)
                {
                    // A copy of the style is changed, so the caller's cellStyle keeps its own font
                    // and alignment.
                    DataGridViewCellStyle newStyle = new DataGridViewCellStyle(cellStyle);
                    newStyle.Font = asteriskFont;
                    newStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

                    // Both the full strip and the possibly clipped starRectToDrawOn are passed,
                    // and the star is drawn in black.
                    LanbeLia.Controls.Internal.DataGridHelpers.DrawText(Internal.CellType.Text, graphics, dataGridView, selected, dataGridView.Enabled, isCellReadOnly,
                        starBounds, rowIndex, columnIndex, starRectToDrawOn, newStyle, ref asteriskText,
                        Color.Black);
                }
            }
        }
    }
}
