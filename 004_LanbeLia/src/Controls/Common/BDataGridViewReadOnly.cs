/*
 * A read-only, themed grid control. When the control is created it applies theme colors and locks
 * the grid into single, full-row, read-only selection, and it applies the colors again each time
 * its visibility changes. Row height follows RowLineCount. When rows have more than one line, data
 * cells are drawn by hand one line at a time, and each line raises CustomPaintCell with an args
 * object that handlers may change before that line is drawn. Keys are remapped: Tab and Shift+Tab
 * step between rows, and Home and End jump to the first or last row.
 */
using LanbeLia.Controls.Internal;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Handlers get one args object per drawn line of a multi-line cell. Any DisplayText, Font or
    /// ForeColor they set there is what gets drawn for that line.
    /// </summary>
    public delegate void CustomPaintCellEvent(CustomPaintCellEventArgs e);

    public class BDataGridViewReadOnly : BDoubleBufferDataGridView, IThemedControl
    {
        /// <summary>
        /// Raised by OnCellPainting once per line, with LineNumber running from 0 to RowLineCount -
        /// 1, for data cells outside image, link-label and button columns.
        /// </summary>
        public event CustomPaintCellEvent CustomPaintCell;
        private bool _UseFullCustomPainting;
        /// <summary>
        /// Allows the user to take full control of the cell painting if they want to, regardless of other settings.
        /// </summary>
        [System.ComponentModel.Description("Allows the user to take full control of the cell painting if they want to, regardless of other settings.")]
        public bool UseFullCustomPainting 
        { 
            get { return _UseFullCustomPainting; } 
            set 
            { 
                if (_UseFullCustomPainting == value) return;
                _UseFullCustomPainting = value;
            } 
        }

        /// <summary>
        /// Starts at one line. The setter raises anything below 1 to 1.
        /// </summary>
        private int _RowLineCount = 1;
        [System.ComponentModel.Category("Multi-Line Settings")]
        [System.ComponentModel.Description("Specify the total number of lines that will make up a single row.")]
        public int RowLineCount
        {
            get { return _RowLineCount; }
            set
            {
                if (_RowLineCount == value) return;
                if (value < 1) value = 1;
                _RowLineCount = value;
                // Row height is one measured line of "I" in the grid font plus 5 pixels, times the
                // line count. For example, a text height of 13 with 3 lines gives (13 + 5) * 3 =
                // 54. Only RowTemplate is changed, so the new height applies to rows created
                // afterwards.
                this.RowTemplate.Height = (TextRenderer.MeasureText("I", this.Font).Height + 5) * _RowLineCount;
            }
        }

        private System.ComponentModel.IContainer components;

        public BDataGridViewReadOnly() 
            : base()
        {
            InitializeComponent();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Colors and the read-only behavior flags are applied here, once the control has been
            // created, rather than in the constructor.
            this.SetDefaultStyle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MelveTor.Tools.UnhookSystemEventUserPreferenceChangedEvent.UnhookObjects(this);
                if (components != null)
				{
					components.Dispose();
				}
            }
            
            base.Dispose(disposing);
        }

        private void OnCustomPaintCell(CustomPaintCellEventArgs e) 
        {
            // With no handler attached, the args keep exactly the values OnCellPainting put into
            // them.
            if (this.CustomPaintCell != null) 
                this.CustomPaintCell(e);
        }

        /// <summary>
        /// Does nothing when AllowCustomStyle is true. Each write is guarded by an equality check
        /// or goes through TrySetColor, so repeated calls only change values that differ.
        /// </summary>
        private void SetControlColors()
        {
            if (!this.AllowCustomStyle)
            {
                // Header visual styles are turned off first, so the header colors set below take
                // effect.
                if (this.EnableHeadersVisualStyles) this.EnableHeadersVisualStyles = false;
                this.TrySetColor<BDataGridViewReadOnly>(x => x.BackgroundColor, this, UserInterface.BControlColors.GridBackgroundColor);
                if (this.BorderStyle != System.Windows.Forms.BorderStyle.Fixed3D) this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.TrySetColor<BDataGridViewReadOnly>(x => x.GridColor, this, UserInterface.BControlColors.GridColor);
                this.TrySetColor<DataGridViewCellStyle>(x => x.BackColor, this.RowsDefaultCellStyle, UserInterface.BControlColors.GridRowColor);
                this.TrySetColor<DataGridViewCellStyle>(x => x.BackColor, this.AlternatingRowsDefaultCellStyle, UserInterface.BControlColors.GridAlternatingRowColor);
                this.TrySetColor<DataGridViewCellStyle>(x => x.BackColor, this.ColumnHeadersDefaultCellStyle, UserInterface.BControlColors.GridHeaderBackColor);
                this.TrySetColor<DataGridViewCellStyle>(x => x.ForeColor, this.ColumnHeadersDefaultCellStyle, UserInterface.BControlColors.GridHeaderForeColor);
                if (this.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None) this.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            }
        }

        /// <summary>
        /// Reads the current color through the compiled lambda and skips the write when it already
        /// matches. Otherwise it writes the new color by reflection to the property the lambda
        /// names. Any exception is swallowed, which leaves the old color in place.
        /// </summary>
        private void TrySetColor<T>(Expression<Func<T, Color>> colorProperty, T owner, Color color)
        {
            // The lambda body may be a plain member access or one wrapped in a conversion; the
            // UnaryExpression operand covers the second form.
            var colorExp = colorProperty.Body as MemberExpression ?? (colorProperty.Body as UnaryExpression).Operand as MemberExpression;
            try
            {
                if (owner is DataGridView)
                {
                    // For grid owners, the grid's non-public gridPen field is checked first, and
                    // while it is null nothing is written.
                    FieldInfo info = typeof(DataGridView).GetField("gridPen", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (info != null)
                    {
                        object o = info.GetValue(owner);
                        if (o == null)
                        {
                            // When this is null we cannot change the values, this seems to occur when setting a new DataSource, since we call this code when
                            // that data source is being set then it will happen. Since this function is called again after that it shouldn't be a problem.  
                            return;
                        }
                    }
                }
                // The expression is compiled again on every call.
                Color ownerColor = colorProperty.Compile().Invoke(owner);
                if (ownerColor == color) return;
                PropertyInfo propInfo = colorExp.Member.DeclaringType.GetProperty(colorExp.Member.Name);
                if (propInfo == null || !propInfo.CanWrite) return; // This is generally only happening when using a property that doesn't exist (excludes those only with getter: like Control.ForeColor), but we need to fail silently.
                propInfo.SetValue(owner, color, null);
            }
            catch { }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Colors are applied again on every visibility change, not only at creation.
            this.SetControlColors();
        }

        private void SetDefaultStyle()
        {
            this.SetControlColors();
            if (!this.AllowCustomStyle)
            {
                this.SelectionMode =  System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.AllowUserToAddRows = false;
                this.AllowUserToDeleteRows = false;
                this.AllowUserToOrderColumns = false;
                this.AllowUserToResizeRows = false;
                this.MultiSelect = false;
                this.ReadOnly = true;
                this.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            }
            // The row-header settings below apply whether or not AllowCustomStyle is set: headers
            // are hidden, with a resizable width of 41 kept for when they are shown.
            this.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            this.RowHeadersVisible = false;
            this.RowHeadersWidth = 41;
            // With several lines, automatic row sizing is turned off so the fixed template height
            // from RowLineCount is kept.
            if (this.RowLineCount > 1)
                this.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
            // Same formula as the RowLineCount setter, applied again with the font the control has
            // at creation.
            this.RowTemplate.Height = (TextRenderer.MeasureText("I", this.Font).Height + 5) * _RowLineCount;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);
            // Draws an outline in the grid color around each row after the row is painted. When
            // not custom-styled, SetControlColors sets cell borders to None.
            using (Pen pen = new Pen(this.GridColor))
            {
                e.Graphics.DrawRectangle(pen, e.RowBounds);
            }
        }
        
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Tab moves by row instead of by cell. Shift+Tab on any row but the first replays an
            // Up key, then moves to the first visible column. Tab on any row but the last replays
            // Down, then moves to the last visible column. On the edge rows the key falls through
            // to base handling.
            if (e.KeyCode == Keys.Tab)
            {
                if (e.Shift)
                {
                    if (this.Rows.Count > 0 && this.SelectedGridRowIndex != 0)
                    {
                        e.Handled = true;
                        // The replayed key is not Tab, so it passes through this override to
                        // base.OnKeyDown, which moves the selection.
                        this.OnKeyDown(new KeyEventArgs(Keys.Up));
                        int firstVisibleColumn = 0;
                        // Scans forward to the first visible column. If no column is visible, the
                        // index ends at Columns.Count.
                        for (; firstVisibleColumn < this.Columns.Count && !this.Columns[firstVisibleColumn].Visible; firstVisibleColumn++) ;
                        if (this.CurrentCell.ColumnIndex != firstVisibleColumn) this.CurrentCell = this[firstVisibleColumn, this.SelectedGridRowIndex];
                        return;
                    }
                }
                else
                {
                    if (this.Rows.Count > 0 && this.SelectedGridRowIndex != this.Rows.Count - 1)
                    {
                        e.Handled = true;
                        this.OnKeyDown(new KeyEventArgs(Keys.Down));
                        int lastVisibleColumn = this.Columns.Count - 1;
                        // Scans backward to the last visible column, ending at -1 if none is
                        // visible.
                        for (; lastVisibleColumn >= 0 && !this.Columns[lastVisibleColumn].Visible; lastVisibleColumn--) ;
                        if (this.CurrentCell.ColumnIndex != lastVisibleColumn && this.SelectedGridRowIndex != -1) this.CurrentCell = this[lastVisibleColumn, this.SelectedGridRowIndex];
                        return;
                    }
                } 
            }
            base.OnKeyDown(e);
            // Home and End are checked only after the base grid has processed the key. If the
            // selection is not already on the first or last row, ControlManager.GotoRow moves it
            // there.
            if (e.KeyCode == Keys.Home)
            {
                if (this.Rows.Count > 0 && this.SelectedGridRowIndex != 0)
                {
                    ControlManager.GotoRow(this, 0);
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.End)
            {
                if (this.Rows.Count > 0 && this.SelectedGridRowIndex != this.Rows.Count - 1)
                {
                    ControlManager.GotoRow(this, this.Rows.Count - 1);
                    e.Handled = true;
                    return;
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // The base call raises CellPainting to handlers first. Drawing stops here only if
            // UseFullCustomPainting is on and a handler set Handled; otherwise a handler's Handled
            // flag does not prevent the drawing below.
            if (this.UseFullCustomPainting && e.Handled) return; // User took full control, so just exit.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.RowLineCount > 1 && !(this.Columns[e.ColumnIndex] is DataGridViewImageColumn || this.Columns[e.ColumnIndex] is DataGridViewBLinkLabelColumn || this.Columns[e.ColumnIndex] is DataGridViewBButtonColumn))
            {
                Graphics g = e.Graphics;
                bool selected = (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected;
                Color foreColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                Color backColor = selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor;
                // The cell font is scaled by GuiScaleFactor, and the line height is measured from
                // "T" in that scaled font.
                Font font = ControlTools.ScaleFont(e.CellStyle.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                Size textSize = TextRenderer.MeasureText(e.Graphics, "T", font); // Calculate the line spacing based on the font of this cell
                int left = e.CellStyle.Padding.Left;
                int top = e.CellStyle.Padding.Top;
                // A padding of zero or less falls back to 2 pixels on the left and 4 on top.
                if (left <= 0) left = 2;
                if (top <= 0) top = 4;
                int cellLeft = e.CellBounds.Left + left;
                int cellTop = e.CellBounds.Top + top;
                int cellWidth = e.CellBounds.Width - (left + e.CellStyle.Padding.Right);
                // Each line box is one text height plus the top and bottom padding. For example, a
                // text height of 15 with top 4 and bottom 0 gives 19-pixel boxes.
                int cellHeight = textSize.Height + (top + e.CellStyle.Padding.Bottom);
                // The whole cell is filled once, with the selection or normal back color, before
                // any line is drawn.
                g.FillRectangle(new SolidBrush(backColor), e.CellBounds);// to highlight any selection  
                for (int i = 0; i < this.RowLineCount; i++)
                {
                    Font cellFont = ControlTools.ScaleFont(e.CellStyle.Font, ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
                    foreColor = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                    CustomPaintCellEventArgs eventArgs = new CustomPaintCellEventArgs(cellFont, foreColor, i, e.RowIndex, e.ColumnIndex);
                    if (e.FormattedValue is string && i == 0)
                        eventArgs.DisplayText = e.FormattedValue.ToString();
                    this.OnCustomPaintCell(eventArgs);
                    // For selected cells, the selection fore color replaces any color a handler
                    // chose.
                    if (selected)
                        eventArgs.ForeColor = e.CellStyle.SelectionForeColor;
                    // Only horizontal alignment is mapped: any Right alignment adds Right, any
                    // Center adds HorizontalCenter, and the rest stay left. Vertical position
                    // comes only from the line's place in the cell. EndEllipsis trims text that
                    // overflows, and NoPrefix keeps '&' literal.
                    TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping;
                    if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomRight || e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight || e.CellStyle.Alignment == DataGridViewContentAlignment.TopRight)
                    {
                        flags |= TextFormatFlags.Right;
                    }
                    if (e.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter || e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter || e.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter)
                    {
                        flags |= TextFormatFlags.HorizontalCenter;
                    }
                    flags |= TextFormatFlags.NoPrefix;
                    TextRenderer.DrawText(e.Graphics, eventArgs.DisplayText, eventArgs.Font, new Rectangle(cellLeft, cellTop, cellWidth, cellHeight), eventArgs.ForeColor, flags);
                    // The next line starts one pixel above the previous box's bottom. With
                    // 19-pixel boxes, the line tops fall at cellTop, cellTop + 18 and cellTop +
                    // 36.
                    cellTop = cellTop + cellHeight - 1;
                }
                // Marking the event handled stops the base grid from painting over the hand-drawn
                // lines.
                e.Handled = true;
            }
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.RowLineCount == 1 || this.Columns[e.ColumnIndex] is DataGridViewImageColumn || this.Columns[e.ColumnIndex] is DataGridViewBLinkLabelColumn || this.Columns[e.ColumnIndex] is DataGridViewBButtonColumn)
            {
                // Every part is painted except Focus, so no focus rectangle appears on the cell.
                e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.Focus);
                e.Handled = true;
            }
        }

        private void BDataGridViewReadOnly_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        void IThemedControl.RefreshColors()
        {
            // Applies the theme colors again, then repaints at once.
            this.SetControlColors();
            this.Refresh();
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.CellContentClick += new DataGridViewCellEventHandler(this.BDataGridViewReadOnly_CellContentClick);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Row, column and line indices are fixed at construction because their setters are private.
    /// Font, ForeColor and DisplayText are writable by handlers, and OnCellPainting reads them back
    /// to draw the line.
    /// </summary>
    public class CustomPaintCellEventArgs : EventArgs
    {
        private int _RowIndex;
        public int RowIndex
        {
            get { return _RowIndex; }
            private set
            {
                if (_RowIndex == value) return;
                _RowIndex = value;
            }
        }

        private int _ColumnIndex;
        public int ColumnIndex
        {
            get { return _ColumnIndex; }
            private set
            {
                if (_ColumnIndex == value) return;
                _ColumnIndex = value;
            }
        }

        private int _LineNumber;
        public int LineNumber
        {
            get { return _LineNumber; }
            private set
            {
                if (_LineNumber == value) return;
                _LineNumber = value;
            }
        }

        private Font _Font;
        public Font Font
        {
            get { return _Font; }
            set
            {
                if (_Font == value) return;
                _Font = value;
            }
        }

        private Color _ForeColor;
        public Color ForeColor
        {
            get { return _ForeColor; }
            set
            {
                if (_ForeColor == value) return;
                _ForeColor = value;
            }
        }

        private string _DisplayText;
        public string DisplayText
        {
            get { return _DisplayText; }
            set
            {
                if (_DisplayText == value) return;
                _DisplayText = value;
            }
        }

        public CustomPaintCellEventArgs(Font font, Color foreColor, int lineNumber, int rowIndex, int columnIndex)
            : base()
        {
            this.ForeColor = foreColor;
            this.Font = font;
            this.LineNumber = lineNumber;
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }
    }
}
