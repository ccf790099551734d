/*
 * Static helpers that custom grid cells use to decide read-only state, set up number columns,
 * limit text editor length, and paint cell backgrounds and text. Fonts and solid brushes are kept
 * in two static hashtables and shared with every caller, so callers draw with them and do not
 * dispose them. Per-cell text colors and the clipping flag are stored in
 * DataGridViewCellStyle.Tag, which the SetCustom methods turn into a Dictionary<object, object>;
 * DrawText and GetCustomColorFromTag read it back later. DrawText has three overloads: the
 * shortest passes no custom color, the middle one works out the visible bounds, and the last does
 * the painting and returns where the text sits.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using LanbeLia.Controls.Common;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;
using LanbeLia.Tools;
using LanbeLia.Security;

namespace LanbeLia.Controls.Internal
{
    /// <summary>
    /// Used to draw cells in a DataGridViewEx control in a shortcut manner
    /// </summary>
    public static class DataGridHelpers
    {
        #region Fields
        /// <summary>
        /// Fonts keyed by family, size and numeric style joined into one string. No code here
        /// removes entries, so each font lives as long as the process.
        /// </summary>
        private static System.Collections.Hashtable Fonts = new System.Collections.Hashtable();
        /// <summary>
        /// Brushes keyed by the boxed Color value, with the same lifetime as the font cache.
        /// Returned brushes are shared, so callers must not dispose them.
        /// </summary>
        private static System.Collections.Hashtable SolidBrushs = new System.Collections.Hashtable();
        #endregion


        #region Methods
        /// <summary>
        /// Determines whether [is cell read only] [the specified cell].
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="dataGridView">The data grid view.</param>
        /// <param name="parentColumn">The parent column.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <returns>
        /// 	<c>true</c>
        /// 	<c>false</c> otherwise.
        /// </returns>
        public static bool IsCellReadOnly(DataGridViewCell cell, DataGridView dataGridView, DataGridViewColumn parentColumn, int rowIndex, int columnIndex)
        {
            // A cell is read-only if the grid, the cell or its column is read-only. A null grid or
            // column only drops its own test, but a null cell throws.
            bool readOnly = (dataGridView != null && dataGridView.ReadOnly) || cell.ReadOnly || (parentColumn != null && parentColumn.ReadOnly);
            // A grid implementing IDataGridViewColumnReadOnly can override the result through a
            // handler. The handler receives the computed value by ref and reports through
            // useColumnCheck whether its answer should be used.
            if (dataGridView is IDataGridViewColumnReadOnly)
            {
                IDataGridViewColumnReadOnly readOnlyControl = dataGridView as IDataGridViewColumnReadOnly;
                if (readOnlyControl.HandleGetReadOnly != null)
                {
                    // The handler works on a copy, so any change it makes is discarded when
                    // useColumnCheck comes back false.
                    bool ro = readOnly;
                    bool useColumnCheck;
                    readOnlyControl.HandleGetReadOnly(dataGridView, rowIndex, columnIndex, ref ro, out useColumnCheck);
                    if (useColumnCheck)
                    {
                        readOnly = ro;
                        //now we need to force the actual cell to adhere to they readonly value since DataGridViewColumn.isReadOnly() is not virtual
                        //we need to ensure the the correct Read Only is actually passed to the control during handling of a Edit control
                        //i.e. so that the BTextBox edit mask does not get wiped out by only the column's IsReadOnly value, and not the cell's read only value
                        try
                        {
                            // Header rows have a negative index and no cell to update. Any
                            // exception from indexing the rows or cells is swallowed, so the
                            // caller still gets the computed value.
                            if (rowIndex >= 0)
                                if (dataGridView.Rows[rowIndex].Cells[columnIndex].ReadOnly != readOnly)
                                    dataGridView.Rows[rowIndex].Cells[columnIndex].ReadOnly = readOnly;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return readOnly;
        }

        /// <summary>
        /// Gets the font.
        /// </summary>
        /// <param name="family">The family.</param>
        /// <param name="size">The size.</param>
        /// <param name="style">The style.</param>
        /// <returns></returns>
        public static Font GetFont(string family, float size, FontStyle style)
        {
            // The three parts are joined with no separator. For example, family "Arial", size 9
            // and Bold (1) give "Arial91". The size text follows the current culture's ToString.
            string key = family + size.ToString() + ((int)style).ToString();
            if (Fonts.Contains(key))
            {
                return (Font)Fonts[key];
            }

            // On a miss a new font is created and stored, and that one instance is returned to
            // every later caller with the same key.
            Font newFont = new Font(family, size, style);
            Fonts.Add(key, newFont);
            return newFont;
        }

        /// <summary>
        /// Formats the number integer.
        /// </summary>
        /// <param name="column">The column.</param>
        public static void FormatNumberInteger(DataGridViewColumn column)
        {
            // Columns that are not DataGridViewBNumberBoxColumn are left unchanged.
            if (!(column is DataGridViewBNumberBoxColumn))
                return;
            DataGridViewBNumberBoxColumn numColumn = column as DataGridViewBNumberBoxColumn;
            // Whole-number setup: zero decimals, no dollar sign, no comma, and integer input type.
            numColumn.DecimalPlaces = 0;
            numColumn.UseDollarSign = false;
            numColumn.UseComma = false;
            numColumn.InputType = DataGridViewBNumberBoxColumn.NumEditType.Integer;
        }

        /// <summary>
        /// Formats the number column for money.
        /// </summary>
        /// <param name="column">The column.</param>
        public static void FormatNumberColumnForMoney(DataGridViewColumn column)
        {
            if (!(column is DataGridViewBNumberBoxColumn))
                return;
            DataGridViewBNumberBoxColumn numColumn = column as DataGridViewBNumberBoxColumn;
            // The money setup leaves InputType as it was, so a column already set to Integer keeps
            // integer input while showing two decimals.
            numColumn.DecimalPlaces = 2;
            numColumn.UseDollarSign = true;
            numColumn.UseComma = true;
        }

        /// <summary>
        /// Sets the max length on control.
        /// </summary>
        /// <param name="ctrl">The CTRL.</param>
        public static void SetMaxLengthOnControl(IDataGridViewEditingControl ctrl)
        {
            // Nothing happens unless the editor belongs to a BDataGridViewEdit with a current
            // cell, and that cell's column is bound by DataPropertyName to a column of
            // BoundDataTable.
            if (ctrl.EditingControlDataGridView != null && ctrl.EditingControlDataGridView.CurrentCell != null)
            {
                if (ctrl.EditingControlDataGridView is BDataGridViewEdit)
                {
                    BDataGridViewEdit grid = ctrl.EditingControlDataGridView as BDataGridViewEdit;
                    // The grid column is found through the current cell's column index, not
                    // through the editor itself.
                    DataGridViewColumn currentColumn = ctrl.EditingControlDataGridView.Columns[ctrl.EditingControlDataGridView.CurrentCell.ColumnIndex];
                    if (!string.IsNullOrEmpty(currentColumn.DataPropertyName))
                    {
                        if (grid.BoundDataTable != null)
                        {
                            if (grid.BoundDataTable.Columns.Contains(currentColumn.DataPropertyName))
                            {
                                // DataColumn.MaxLength is -1 when no limit is set, so only a
                                // positive limit is copied to the editor.
                                if (grid.BoundDataTable.Columns[currentColumn.DataPropertyName].MaxLength > 0)
                                {
                                    // For a BEditAndLookupBase the limit goes to its inner
                                    // EditControl, and only when that is a BTextBox. Otherwise
                                    // only an editor that is itself a BTextBox gets it.
                                    if (ctrl is BEditAndLookupBase)
                                    {
                                        BEditAndLookupBase lookupControl = ctrl as BEditAndLookupBase;
                                        if (lookupControl.EditControl is BTextBox)
                                        {
                                            (lookupControl.EditControl as BTextBox).MaxLength = grid.BoundDataTable.Columns[currentColumn.DataPropertyName].MaxLength;
                                        }
                                    }
                                    else if (ctrl is BTextBox)
                                    {
                                        (ctrl as BTextBox).MaxLength = grid.BoundDataTable.Columns[currentColumn.DataPropertyName].MaxLength;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Returns the cached brush for the color, creating and storing one on first use. Color is
        /// a struct, so Hashtable finds the key by value equality, not by reference.
        /// </summary>
        public static SolidBrush GetSolidBrush(Color color)
        {
            object key = color;
            if (SolidBrushs.Contains(key))
            {
                return (SolidBrush)SolidBrushs[key];
            }

            SolidBrush brush = new SolidBrush(color);
            SolidBrushs.Add(key, brush);
            return brush;
        }

        /// <summary>
        /// Draws the cell background.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="dataGridView">The data grid view.</param>
        /// <param name="selected">if set to <c>true</c> [selected].</param>
        /// <param name="cellEnabled">if set to <c>true</c> [cell enabled].</param>
        /// <param name="cellBounds">The cell bounds.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="cellStyle">The cell style.</param>
        public static void DrawCellBackground(Graphics graphics, DataGridView dataGridView, bool selected, bool cellEnabled, Rectangle cellBounds, int rowIndex, DataGridViewCellStyle cellStyle)
        {
            // Nothing is painted without both a grid and a style.
            if (dataGridView == null || cellStyle == null)
                return;

            // With DrawReadOnlyWithNormalColors, a disabled cell takes the enabled path, so the
            // secured-color check below can still apply.
            if (dataGridView is BDataGridViewEdit)
            {
                if ((dataGridView as BDataGridViewEdit).DrawReadOnlyWithNormalColors)
                    cellEnabled = true;
            }

            Color cellBackColor;
            // The selection color is used when this cell or its row is selected and the grid has
            // focus or is in full-row selection mode. The Rows.Count test stops a lookup when
            // rowIndex is at or past the end of the rows.
            if ((selected ||
                    (dataGridView.Rows.Count > rowIndex && dataGridView.Rows[rowIndex].Selected)) &&
                (dataGridView.Focused ||
                    dataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
            {
                cellBackColor = cellStyle.SelectionBackColor;
            }
            else
            {
                cellBackColor = cellStyle.BackColor;
                if (cellEnabled)
                {
                    if ((!selected &&
                        (dataGridView.Rows.Count <= rowIndex || !dataGridView.Rows[rowIndex].Selected)) || !dataGridView.Focused)
                    {
                        // On an enabled cell of a secured grid the user has no access to, the
                        // normal back color is replaced by the secured back color.
                        if (dataGridView is ISecuredItem)
                        {
                            if (!SecurityManager.HasAccess((dataGridView as ISecuredItem).SecurityItem))
                            {
                                cellBackColor = BControlColors.SecuredControlBackColor;
                            }
                        }
                    }
                }
            }
            // The brush comes from the shared cache, so it is not disposed here.
            SolidBrush backBrush = GetSolidBrush(cellBackColor);
            graphics.FillRectangle(backBrush, cellBounds);
        }

        /// <summary>
        /// Forwards to the style overload using the cell's own Style.
        /// </summary>
        public static void SetCustomFontColor(DataGridViewCell cell, Color fontColor)
        {
            if (cell.Style == null)
                return;
            SetCustomFontColor(cell.Style, fontColor);
        }

        /// <summary>
        /// Sets the custom button background color.
        /// </summary>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="buttonColor">Color of the button.</param>
        public static void SetCustomButtonBackgroundColor(DataGridViewCellStyle cellStyle, Color? buttonColor)
        {
            // The setters keep their values in a Dictionary stored in cellStyle.Tag, creating it
            // when Tag is empty. If Tag already holds another kind of object, such as a bool, it
            // is left alone and nothing is stored.
            if (cellStyle == null)
                return;
            if (cellStyle.Tag == null)
                cellStyle.Tag = new Dictionary<object, object>();
            if (!(cellStyle.Tag is Dictionary<object, object>))
                return;
            Dictionary<object, object> dict = cellStyle.Tag as Dictionary<object, object>;
            // A null color removes any stored button color. A value adds it or replaces the old
            // one.
            if (!buttonColor.HasValue && dict.ContainsKey("buttonBackgroundColor"))
            {
                dict.Remove("buttonBackgroundColor");
                return;
            }
            if (buttonColor.HasValue)
                dict["buttonBackgroundColor"] = buttonColor.Value;
        }

        /// <summary>
        /// Sets the custom font color.
        /// </summary>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="fontColor">Color of the font.</param>
        public static void SetCustomSelectedFontColor(DataGridViewCellStyle cellStyle, Color fontColor)
        {
            if (cellStyle == null)
                return;
            if (cellStyle.Tag == null)
                cellStyle.Tag = new Dictionary<object, object>();
            if (!(cellStyle.Tag is Dictionary<object, object>))
                return;
            Dictionary<object, object> dict = cellStyle.Tag as Dictionary<object, object>;
            // GetCustomColorFromTag reads this key for the text color of a selected cell on a
            // focused grid.
            dict["overrideSelectedFontColor"] = fontColor;
        }


        /// <summary>
        /// Sets the custom font color.
        /// </summary>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="fontColor">Color of the font.</param>
        public static void SetCustomFontColor(DataGridViewCellStyle cellStyle, Color fontColor)
        {
            if (cellStyle == null)
                return;
            if (cellStyle.Tag == null)
                cellStyle.Tag = new Dictionary<object, object>();
            if (!(cellStyle.Tag is Dictionary<object, object>))
                return;
            Dictionary<object, object> dict = cellStyle.Tag as Dictionary<object, object>;
            // GetCustomColorFromTag reads this key for the text color of unselected cells. It wins
            // over both the read-only color and the caller's customColor.
            dict["overrideFontColor"] = fontColor;
        }


        public static Rectangle DrawText(CellType cellType, Graphics graphics, DataGridView dataGridView, bool selected, bool cellEnabled, bool readOnly, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewCellStyle cellStyle, ref string text)
        {
            // Convenience overload that passes no custom color.
            return DrawText(cellType, graphics, dataGridView, selected, cellEnabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref text, null);
        }
        /// <summary>
        /// Draws the text.
        /// </summary>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="graphics">The graphics.</param>
        /// <param name="dataGridView">The data grid view.</param>
        /// <param name="selected">if set to <c>true</c> [selected].</param>
        /// <param name="cellEnabled">if set to <c>true</c> [cell enabled].</param>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <param name="cellBounds">The cell bounds.</param>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="text">The text.</param>
        public static Rectangle DrawText(CellType cellType, Graphics graphics, DataGridView dataGridView, bool selected, bool cellEnabled, bool readOnly, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewCellStyle cellStyle, ref string text, Color? customColor)
        {
            // Starts as the full cell bounds and is narrowed to the visible part when clipping
            // applies.
            Rectangle displayBounds = cellBounds;
            // Clipping is on by default. A BDoubleBufferDataGridView can turn it off, but a style
            // Tag of true, or a Tag dictionary holding the "drawWithClippingCheck" key with any
            // value, turns it back on.
            bool drawWithClippingCheck = true;
            if (dataGridView is BDoubleBufferDataGridView && (dataGridView as BDoubleBufferDataGridView).DrawTextWithoutClippingChecks)
            {
                drawWithClippingCheck = false;
            }

            if (cellStyle.Tag != null && cellStyle.Tag is bool && cellStyle.Tag.ToType<bool>())
                drawWithClippingCheck = true;
            else if (cellStyle.Tag != null && cellStyle.Tag is Dictionary<object, object> && (cellStyle.Tag as Dictionary<object, object>).ContainsKey("drawWithClippingCheck"))
                drawWithClippingCheck = true;

            // Header cells (negative column) keep the full bounds. With cutOverflow true,
            // GetCellDisplayRectangle returns only the visible part; for example, a 100px cell
            // half scrolled out of view gives a rectangle 50px wide.
            if (columnIndex >= 0 && drawWithClippingCheck)
                displayBounds = dataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, true);

            return DrawText(cellType, graphics, dataGridView, selected, cellEnabled, readOnly, cellBounds, rowIndex, columnIndex, displayBounds, cellStyle, ref text, customColor);
        }

        public static Rectangle DrawText(CellType cellType, Graphics graphics, DataGridView dataGridView, bool selected, bool cellEnabled, bool readOnly, Rectangle cellBounds, int rowIndex, int columnIndex, Rectangle displayBounds, DataGridViewCellStyle cellStyle, ref string text, Color? customColor)
        {
            // Main overload: chooses the text color, blanks the new-row placeholder text, builds
            // the format flags and font, draws the text, and returns a rectangle for the text
            // relative to the cell's top-left corner.
            if (dataGridView != null)
            {
                // DrawReadOnlyWithNormalColors makes read-only cells pick up the normal text
                // color.
                if (dataGridView is BDataGridViewEdit)
                {
                    if ((dataGridView as BDataGridViewEdit).DrawReadOnlyWithNormalColors)
                        readOnly = false;
                }
            }

            Color foreColor;
            // Walks up every ancestor; when the grid sits anywhere inside a TableView, a non-null
            // row Tag later overrides the chosen text color.
            Control parent = dataGridView.Parent;
            bool isTableViewGrid = false;
            while (true)
            {
                if (parent == null)
                    break;
                if (parent is TableView)
                {
                    isTableViewGrid = true;
                    break;
                }
                parent = parent.Parent;
            }

            // Color order: a disabled cell is gray; a selected cell on a focused grid uses the
            // selected override or HighlightText; an editable secured grid without access uses the
            // secured colors; otherwise the stored override, the read-only black, or the theme
            // text color is used, with customColor applying when no override is stored.
            if (!cellEnabled)
            {
                foreColor = SystemColors.GrayText;
            }
            else if ((selected ||
                    (dataGridView.Rows.Count > rowIndex && dataGridView.Rows[rowIndex].Selected)) &&
                dataGridView.Focused)
            {
                foreColor = GetCustomColorFromTag("overrideSelectedFontColor", SystemColors.HighlightText, SystemColors.HighlightText, dataGridView, readOnly, cellStyle, null);
            }
            else if ((dataGridView is ISecuredItem) && !SecurityManager.HasAccess((dataGridView as ISecuredItem).SecurityItem) && !readOnly)
            {
                foreColor = BControlColors.SecuredControlForeColor;
                // This also writes the secured back color into the passed cellStyle. The change
                // stays on that style object after the call, and the off-screen fill below uses
                // it.
                cellStyle.BackColor = BControlColors.SecuredControlBackColor;
            }
            else
            {
                foreColor = GetCustomColorFromTag("overrideFontColor", BControlColors.TextBoxForeColor, Color.Black, dataGridView, readOnly, cellStyle, customColor);
            }

            // The row Tag is cast to Color, so any other non-null Tag value throws here.
            if (isTableViewGrid && dataGridView.Rows[rowIndex].Tag != null)
            {
                foreColor = (Color)dataGridView.Rows[rowIndex].Tag;
            }
            // The last row is the new-row placeholder only when users can add rows. For a grid
            // that does not allow adding rows, or is read-only or disabled, the index is pushed
            // past the end so that no real row matches.
            int newRowIndex = dataGridView.Rows.Count - 1;
            if (dataGridView.ReadOnly || !dataGridView.Enabled || !dataGridView.AllowUserToAddRows)
                newRowIndex++;

            // On the placeholder row the text is blanked unless the grid edits in place and
            // currently has an editing control.
            if ((rowIndex == newRowIndex) && (dataGridView is BDataGridViewEdit) && (dataGridView as BDataGridViewEdit).ShowNewRowString)
            {
                if (!(dataGridView as BDataGridViewEdit).EditInPlace)
                    text = "";
                if ((dataGridView as BDataGridViewEdit).EditingControl == null)
                    text = "";
            }


            // Number cells are always right-aligned. Text and link cells are right-aligned when
            // the style's alignment is any right variant. Setting doClip to false moves the
            // returned rectangle to the right edge.
            TextFormatFlags format = TextFormatFlags.Default;
            bool doClip = true;
            if (cellType == CellType.Number)
            {
                format = TextFormatFlags.Right;
                doClip = false;
            }
            else if (cellType == CellType.Link || cellType == CellType.Text)
            {
                if (cellStyle.Alignment == DataGridViewContentAlignment.BottomRight || cellStyle.Alignment == DataGridViewContentAlignment.MiddleRight || cellStyle.Alignment == DataGridViewContentAlignment.TopRight)
                {
                    format = TextFormatFlags.Right;
                    doClip = false;
                }
            }

            // Padding, vertical centering and NoPrefix are added for every cell type. NoPrefix
            // makes an ampersand show as itself instead of marking a mnemonic.
            TextFormatFlags textforMat = TextFormatFlags.LeftAndRightPadding | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;
            format |= textforMat;

            bool bold = false;
            bool italic = false;
            bool underlined = false;
            // Only bold, italic and underline come from the style font. Family and size come from
            // the grid font, and the font is taken from the shared cache.
            if (cellStyle != null)
            {
                bold = cellStyle.Font.Bold;
                italic = cellStyle.Font.Italic;
                underlined = cellStyle.Font.Underline;
            }
            Font stFont = GetFont(dataGridView.Font.FontFamily.Name, dataGridView.Font.Size,
                              (bold ? FontStyle.Bold : FontStyle.Regular) |
                              (italic ? FontStyle.Italic : FontStyle.Regular) |
                              (underlined ? FontStyle.Underline : FontStyle.Regular));

            Rectangle tmrect = Rectangle.Empty;

            // The same clipping decision as in the middle overload, made again because callers can
            // reach this overload directly.
            bool drawWithClippingCheck = true;
            if (dataGridView is BDoubleBufferDataGridView && (dataGridView as BDoubleBufferDataGridView).DrawTextWithoutClippingChecks)
            {
                drawWithClippingCheck = false;
            }

            if (cellStyle.Tag != null && cellStyle.Tag is bool && cellStyle.Tag.ToType<bool>())
                drawWithClippingCheck = true;
            else if (cellStyle.Tag != null && cellStyle.Tag is Dictionary<object, object> && (cellStyle.Tag as Dictionary<object, object>).ContainsKey("drawWithClippingCheck"))
                drawWithClippingCheck = true;

            if (drawWithClippingCheck)
            {
                // The target rectangle takes x and width from the full cell, and y and height from
                // the visible area.
                tmrect = new Rectangle(cellBounds.X, displayBounds.Y, cellBounds.Width, displayBounds.Height);

                // The first scrolling column can be partly scrolled off the left, so the rectangle
                // spans from the later left edge to the later right edge. For example, a cell at X
                // -30 and 100 wide, shown at X 0 and 70 wide, gives left 0, right 70 and width 70.
                if (columnIndex == dataGridView.FirstDisplayedScrollingColumnIndex)
                {
                    int left = displayBounds.X;
                    int right = displayBounds.X + displayBounds.Width;
                    if (cellBounds.X > left) left = cellBounds.X;
                    if (right < cellBounds.X + cellBounds.Width) right = cellBounds.X + cellBounds.Width;
                    int width = right - left;
                    tmrect = new Rectangle(left, tmrect.Y, width, tmrect.Height);
                }

                // Text is drawn into an off-screen bitmap one pixel narrower than the cell. A
                // zero-size cell skips drawing but still goes on to the measuring step.
                int width1 = cellBounds.Width - 1;
                int height1 = cellBounds.Height;
                if (height1 > 0 && width1 > 0)
                {
                    // graphics for measuring the text is taking the form magin into consideration.. so
                    // create an offscreen image to ensure text is adjusted for the cell row bounds
                    using (Bitmap HorizTiledImage = new Bitmap(width1, height1))
                    {
                        using (Graphics gfx = Graphics.FromImage(HorizTiledImage))
                        {
                            using (SolidBrush clearBrush = new SolidBrush(Color.Transparent))
                                gfx.FillRectangle(clearBrush, 0, 0, HorizTiledImage.Width, HorizTiledImage.Height);
                            Color cellBackColor = cellStyle.BackColor;

                            // The selection or normal back color is passed as the text background,
                            // so the bitmap is painted with the cell's background behind the text.
                            if (selected || dataGridView.Rows[rowIndex].Selected)
                            {
                                if (dataGridView.Focused ||
                                    dataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                                {
                                    cellBackColor = cellStyle.SelectionBackColor;
                                }
                            }

                            // A y of -1 raises the text by one pixel inside the bitmap.
                            TextRenderer.DrawText(gfx, text, stFont, new Rectangle(0, -1, HorizTiledImage.Width, HorizTiledImage.Height), foreColor, cellBackColor, format);
                        }

                        // The copied slice starts where the visible area begins inside the cell.
                        // For example, display X 0 and cell X -30 give an offset of 30, so the
                        // visible part of the text lands on the visible part of the cell.
                        int scrollingOffset = displayBounds.X - cellBounds.X;
                        if (scrollingOffset < 0)
                            scrollingOffset = 0;
                        Rectangle imageRect = new Rectangle(scrollingOffset, 0, tmrect.Width, tmrect.Height);

                        graphics.DrawImage(HorizTiledImage, tmrect, imageRect, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // Without clipping, text is drawn straight onto the grid's graphics with no
                // background color.
                tmrect = cellBounds;
                TextRenderer.DrawText(graphics, text, stFont, cellBounds, foreColor, format);

                // In this branch an empty rectangle is returned unless the cell is a link cell,
                // sits in a link column, or sits in a multi-control column whose row uses a
                // LinkLabel. Only those cells, or a column index outside the grid's columns, go on
                // to be measured.
                if (columnIndex >= 0 &&
                    columnIndex < dataGridView.Columns.Count &&
                    cellType != CellType.Link &&
                    !(dataGridView.Columns[columnIndex] is DataGridViewBLinkLabelColumn))
                {
                    if (!(dataGridView.Columns[columnIndex] is DataGridViewBMultiControlColumn) || (dataGridView.Columns[columnIndex] as DataGridViewBMultiControlColumn).OnGetControlType(rowIndex) != DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel)
                        return Rectangle.Empty;
                }
            }


            // measure the string
            Size textSize = TextRenderer.MeasureText(graphics, text, stFont, tmrect.Size, format);
            //center vertically
            int tempY = cellBounds.Height / 2 - (textSize.Height + 1) / 2;
            // For example, cell height 22 and text height 15 give 11 - 8 = 3, and this step makes
            // it 2.
            tempY--;
            textSize.Height += 2;//account for padding
            Rectangle tempButtonR;
            // Left-aligned text starts at x 1. For right-aligned text, a 100px cell with 40px text
            // gives x 59.
            if (doClip) //text
                tempButtonR = new Rectangle(new Point(1, tempY), textSize);
            else //numeric
                tempButtonR = new Rectangle(new Point(cellBounds.Width - (textSize.Width + 1), tempY), textSize);

            return tempButtonR;
        }

        /// <summary>
        /// The stored override is checked only when the grid is a BDataGridViewEdit or the style
        /// Tag is a dictionary. A stored value wins over everything, including customColor. Without
        /// one, readOnly picks readOnlyColor and otherwise defaultColor, and customColor then
        /// replaces either. The stored value must be a Color, or the cast throws.
        /// </summary>
        private static Color GetCustomColorFromTag(string tagToCheck, Color defaultColor, Color readOnlyColor, DataGridView dataGridView, bool readOnly, DataGridViewCellStyle cellStyle, Color? customColor)
        {
            bool customFontColor = false;
            Color foreColor;
            if (dataGridView is BDataGridViewEdit ||
                (cellStyle != null && cellStyle.Tag != null && cellStyle.Tag is Dictionary<object, object>))
            {
                Color? overrideColor = null;
                if (cellStyle.Tag != null && cellStyle.Tag is Dictionary<object, object>)
                {
                    Dictionary<object, object> dict = cellStyle.Tag as Dictionary<object, object>;
                    if (dict.ContainsKey(tagToCheck))
                    {
                        overrideColor = (Color)dict[tagToCheck];
                    }
                }
                if (overrideColor.HasValue)
                {
                    foreColor = overrideColor.Value;
                    customFontColor = true;
                }
                else if (readOnly)
                {
                    foreColor = readOnlyColor;
                }
                else
                {
                    foreColor = defaultColor;
                }
            }
            else
            {
                foreColor = defaultColor;
            }

            if (!customFontColor && customColor.HasValue)
            {
                foreColor = customColor.Value;
            }
            return foreColor;
        }


        /// <summary>
        /// Builds a new font with the style font's family, size and unit, keeping each style flag
        /// except underline. It is not cached, so the caller owns the returned font.
        /// </summary>
        public static Font GetAsteriskFont(DataGridViewCellStyle cellStyle)
        {
            FontStyle style = FontStyle.Regular;

            // Regular is zero and would match every test, so it is skipped along with Underline.
            // This leaves Bold, Italic and Strikeout to copy when set.
            foreach (FontStyle v in Enum.GetValues(typeof(FontStyle)))
            {
                if (v != FontStyle.Underline && v != FontStyle.Regular)
                {
                    if ((v & cellStyle.Font.Style) == v)
                    {
                        style |= v;
                    }
                }
            }

            DataGridViewCellStyle currStyle = new DataGridViewCellStyle(cellStyle);


            return new Font(cellStyle.Font.FontFamily.Name, cellStyle.Font.Size, style, cellStyle.Font.Unit);

        }

        /// <summary>
        /// Gets the text flags for cell style.
        /// </summary>
        /// <param name="cellStyle">The cell style.</param>
        /// <param name="defaultFormatFlags">The default format flags if no alignment.</param>
        /// <returns></returns>
        public static TextFormatFlags GetDrawTextFlagsFromCellStyle(DataGridViewCellStyle cellStyle, TextFormatFlags defaultFormatFlags)
        {
            // NotSet returns the default flags unchanged. Otherwise the horizontal part replaces
            // them, and a vertical flag is added: MiddleRight gives Right | VerticalCenter, and
            // Top adds nothing because Default is zero.
            TextFormatFlags val = defaultFormatFlags;
            if (cellStyle.Alignment != DataGridViewContentAlignment.NotSet)
            {
                if (cellStyle.Alignment == DataGridViewContentAlignment.TopRight ||
                    cellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ||
                    cellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
                {
                    val = TextFormatFlags.Right;
                }
                else if (cellStyle.Alignment == DataGridViewContentAlignment.TopLeft ||
                    cellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft ||
                    cellStyle.Alignment == DataGridViewContentAlignment.BottomLeft)
                {
                    val = TextFormatFlags.Default;
                }
                else if (cellStyle.Alignment == DataGridViewContentAlignment.TopCenter ||
                    cellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter ||
                    cellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
                {
                    val = TextFormatFlags.HorizontalCenter;
                }

                if (cellStyle.Alignment == DataGridViewContentAlignment.TopRight ||
                    cellStyle.Alignment == DataGridViewContentAlignment.TopLeft ||
                    cellStyle.Alignment == DataGridViewContentAlignment.TopCenter)
                {
                    val |= TextFormatFlags.Default;
                }
                else if (cellStyle.Alignment == DataGridViewContentAlignment.MiddleRight ||
                    cellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft ||
                    cellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
                {
                    val |= TextFormatFlags.VerticalCenter;
                }
                else if (cellStyle.Alignment == DataGridViewContentAlignment.BottomRight ||
                    cellStyle.Alignment == DataGridViewContentAlignment.BottomLeft ||
                    cellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
                {
                    val |= TextFormatFlags.Bottom;
                }
            }
            return val;
        }

        /// <summary>
        /// Keeps each single flag that is set in the current parts and not fully set in the parts
        /// to remove. For example, All minus Focus leaves every other part. Removing All returns
        /// None at once.
        /// </summary>
        public static DataGridViewPaintParts RemovePaintParts(DataGridViewPaintParts currentPaintParts, DataGridViewPaintParts paintPartsToRemove)
        {
            DataGridViewPaintParts newPaintParts = DataGridViewPaintParts.None;

            if (paintPartsToRemove == DataGridViewPaintParts.All)
                return DataGridViewPaintParts.None;
            else
            {
                foreach (DataGridViewPaintParts part in Enum.GetValues(typeof(DataGridViewPaintParts)))
                {
                    // All and None are combined values. None would pass the test for every input,
                    // so both are skipped.
                    if (part != DataGridViewPaintParts.All && part != DataGridViewPaintParts.None)
                    {
                        if ((currentPaintParts & part) == part)
                        {
                            if ((paintPartsToRemove & part) != part)
                            {
                                newPaintParts |= part;
                            }
                        }
                    }
                }
            }
            return newPaintParts;
        }
        #endregion

    }
}
