/*
 * Number cell that edits with a BCalcNumberBox and paints its value itself.
 * InitializeEditingControl turns the formatted text back into a number and passes it, with the key
 * that started editing, to InitializeEditingControlHelper, which copies this cell's number
 * settings into the control and may start the control's edit mode. DetachEditingControl sets the
 * control's DetachingControl flag while it runs, and both initialization methods return early
 * while that flag is set, so a detach in progress is not reinitialized. PaintCell parses the
 * value, rounds it to DecimalPlaces, picks a color from its sign and read-only state, and draws it
 * with the format from GetFormat.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using MelveTor.Tools;
using MelveTor;
using System.Reflection;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// a calcnumberbox cell for the datagridviewedit
    /// </summary>
    public class DataGridViewBCalcNumberBoxCell : DataGridViewBNumberBoxCell
    {
        #region Properties

        /// <summary>
        /// editing time stuff
        /// </summary>
        public override Type EditType
        {
            // The grid hosts a BCalcNumberBox when this cell enters edit mode.
            get { return typeof(BCalcNumberBox); }
        }

        #endregion

        #region ctors
        /// <summary>
        /// creates the cell for the given column
        /// </summary>
        /// <param name="_parent"></param>
        public DataGridViewBCalcNumberBoxCell(DataGridViewBCalcNumberBoxColumn _parent)
            : base(_parent)
        {
            
        }

        /// <summary>
        /// Gives a cell with a null parent.
        /// </summary>
        public DataGridViewBCalcNumberBoxCell()
            : this(null)
        {

        }
        #endregion

        #region Methods

        /// <summary>
        /// Initialize the editing control
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override
        void InitializeEditingControl(int rowIndex, Object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            BCalcNumberBox calcBox = this.DataGridView.EditingControl as BCalcNumberBox;

            // Returns without doing anything when the hosted control isn't a BCalcNumberBox.
            if (calcBox == null)
                return;

            if (calcBox.DetachingControl)
                return;

            // The passed style is changed before base initialization, so the editing control takes
            // the edit-mode back color.
            dataGridViewCellStyle.BackColor = LanbeLia.UserInterface.BControlColors.EditModeColor;
            
            BaseInitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Default used when there is no formatted value or when it doesn't parse.
            double forceFormatValue = this.NumberValue;
            
            
            if (initialFormattedValue != null)
            {
                // Currency signs and accounting brackets are removed first; for example
                // "($1,234.50)" becomes "-1,234.50", which parses to -1234.5 in a culture using
                // comma grouping.
                String text = initialFormattedValue.ToString().Replace("$", "").Replace("(", "-").Replace(")", "");
                if (!double.TryParse(text, out forceFormatValue))
                    forceFormatValue = this.NumberValue;
            }

            // Passes the stored entry key so a typed character can start editing;
            // enteredWithLookup is false here.
            this.InitializeEditingControlHelper(calcBox, forceFormatValue, this._EnteredWithValidKey, false, this.EntryChar);
        }

        public override void DetachEditingControl()
        {
            BCalcNumberBox calcBox = this.DataGridView.EditingControl as BCalcNumberBox;
            if (calcBox != null)
            {
                // A detach already in progress on this control is not repeated.
                if (calcBox.DetachingControl)
                    return;

                // Stays set for the rest of the detach, so initialization calls reached meanwhile
                // return early.
                calcBox.DetachingControl = true;

                // EditMode is left untouched while the grid is a BDataGridViewEdit inside
                // BeginEdit.
                bool shouldSetEditMode = true;
                if (this.DataGridView is BDataGridViewEdit)
                    if ((this.DataGridView as BDataGridViewEdit).InBeginEdit)
                        shouldSetEditMode = false;

                if (shouldSetEditMode)
                {
                    Type calcBoxType = calcBox.GetType();

                    // EditMode is looked up by reflection as a public property and set to false;
                    // if the control has no such property, the step is skipped.
                    PropertyInfo editModeProp = calcBoxType.GetProperty("EditMode");
                    if (editModeProp != null)
                        editModeProp.SetValue(calcBox, false, null);
                }
            }
            
            // The base detach runs even when the editing control isn't a BCalcNumberBox.
            this.BaseDetachEditingControl();
            // Cleared so the next edit doesn't reuse the key that started this one.
            _EnteredWithValidKey = false;
            
            if (calcBox != null)
            {
                // The control's value is reset to 0 while the flag is still set, and only then is
                // the flag cleared.
                calcBox.Value = 0;
                calcBox.DetachingControl = false;
            }
        }

        /// <summary>
        /// runs an initialization for the control
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        /// <param name="enteredWithValidKey"></param>
        /// <param name="enteredWithLookup"></param>
        /// <param name="entryChar"></param>
        public override void InitializeEditingControlHelper(Control control, object value, Boolean enteredWithValidKey, Boolean enteredWithLookup, Char entryChar)
        {
            BCalcNumberBox calcBox = control as BCalcNumberBox;
            if (calcBox == null)
                return;

            if (calcBox.DetachingControl)
                return;


            // Settings are copied from the cell before Value is assigned.
            calcBox.DecimalPlaces = this.DecimalPlaces;
            calcBox.UseDollarSign = this.UseDollarSign;
            calcBox.UseComma = this.UseComma;
            calcBox.Maximum = this.Maximum;
            calcBox.Minimum = this.Minimum;
            calcBox.Value = DataTools.ToType<double>(value);
            // Reset on every call, so it is true only when this call sees a qualifying key.
            calcBox.ValidGridKeyPress = false;

            if (enteredWithValidKey)
            {
                // Only a digit, space or period starts edit mode with that character; any other
                // key, such as '-', leaves the control holding the value without entering edit
                // mode.
                if (Char.IsDigit(entryChar) ||
                    entryChar == ' ' ||
                    entryChar == '.')
                {
                    calcBox.ValidGridKeyPress = true;
                    calcBox.EnterEditMode(entryChar);
                }
            }
        }

        public override object Clone()
        {
            // The copy shares this cell's en reference and takes DoCellEditing from it.
            DataGridViewBCalcNumberBoxCell cell = (DataGridViewBCalcNumberBoxCell)BaseClone();
            
            cell.en = this.en;

            cell.DoCellEditing = this.en.DoCellEditing;

            return cell;
        }

        protected string GetFormat()
        {
            // Dollar sign takes precedence over comma; with DecimalPlaces 2 the result is "C2",
            // "n2" or "f2" in that order.
            if (UseDollarSign)
                return "C" + DecimalPlaces.ToString();
                
            if (UseComma)
                return "n" + DecimalPlaces.ToString();

            return "f" + DecimalPlaces.ToString();
        }

        /// <summary>
        /// paint the cell with custom graphics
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
        public override void
        PaintCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
                int columnIndex, DataGridViewElementStates cellState,
                object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts,
            DataGridView dataGridView, Boolean selected)
        {
            // Read-only state here comes from en, not from a parent column.
            Boolean isCellReadOnly = Controls.Internal.DataGridHelpers.IsCellReadOnly(this, dataGridView, this.en, rowIndex, columnIndex);
            
            // Draw the cell background, if specified.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // The background uses the cell's own Selected and ReadOnly rather than the
                // selected argument and isCellReadOnly.
                LanbeLia.Controls.Internal.DataGridHelpers.DrawCellBackground(graphics, dataGridView, this.Selected, !this.ReadOnly, cellBounds, rowIndex, cellStyle);
            }

            // Draw the cell borders, if specified.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            String formattedValueStr = String.Empty;
            if (formattedValue != null)
            {
                formattedValueStr = formattedValue.ToString();
            }

            double txtValue = 0;

            bool couldParse = false;

            Color color;

            if (formattedValue != null)
            {
                // Same stripping as in InitializeEditingControl, so "($5.00)" parses to -5.
                String text = formattedValue.ToString().Replace("$", "").Replace("(", "-").Replace(")", "");
                couldParse = double.TryParse(text, out txtValue);
            }

            if (!couldParse)
            {
                // Falls back to the raw value unless it is null or DBNull; if that also fails, the
                // number stays 0.
                if (value != null)
                    if (value != DBNull.Value)
                        double.TryParse(value.ToString(), out txtValue);
            }

            // Midpoints round away from zero: with DecimalPlaces 0, 2.5 gives 3 and -2.5 gives -3.
            txtValue = Math.Round(txtValue, DecimalPlaces, MidpointRounding.AwayFromZero);

            if (String.IsNullOrEmpty(formattedValueStr))
            {
                if (!this.SuppressZeros)
                {
                    formattedValueStr = StringTools.RenderNumberText(txtValue, true, this.DecimalPlaces, UseComma, UseDollarSign, Negative, "$");
                }
            }

            // Read-only cells in a BDataGridViewEdit are black; otherwise the sign of the rounded
            // value picks the color, so -0.004 with two places rounds to zero and gets the
            // positive color.
            if (isCellReadOnly && dataGridView is BDataGridViewEdit)
                color = Color.Black;
            else if (txtValue < 0)
                color = BControlColors.NumberBoxNegativeForeColor;
            else
                color = BControlColors.NumberBoxPositiveForeColor;

            // Draw the cell contents, if specified.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
                return;

            // The drawn text is always rebuilt from the rounded number; for example 1234.5 with
            // two places and UseComma gives "1,234.50" in a culture with comma grouping.
            formattedValueStr = txtValue.ToString(GetFormat());

            // With SuppressZeros on, a value that rounds to zero draws no text and the cell looks
            // blank.
            if (!SuppressZeros || txtValue != 0)
            {
                Controls.Internal.DataGridHelpers.DrawText(Internal.CellType.Number, graphics, dataGridView, selected, dataGridView.Enabled, isCellReadOnly,
                    cellBounds, rowIndex, columnIndex, cellStyle, ref formattedValueStr, color);
            }
        }
        #endregion
    }
}
