/*
 * Provides a grid cell that stores, formats, edits and paints numbers as doubles, and a button
 * that opens a calendar picker for a linked date text box. The cell takes decimal places,
 * grouping, dollar sign, limits and suppression rules from its column. It shows negatives with a
 * minus or, with a dollar sign, in parentheses, and parses such text back by stripping '$' and
 * turning '(' into '-'. Keys recorded by KeyEntersEditMode reach the BNumberBox editor through
 * InitializeEditingControl, and the editor's DetachingControl flag keeps detach and
 * re-initialisation apart. The button keeps its Enabled and ReadOnly states in step with the date
 * box.
 */
#region Using statements
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using MelveTor;
using MelveTor.Tools;
using LanbeLia.UserInterface;
using System.Reflection;
using LanbeLia.Controls.Internal;
#endregion

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A data grid view cell that edits and displays number values.
    /// </summary>
    public class DataGridViewBNumberBoxCell : DataGridViewTextBoxCell
    {
        #region members
        /// <summary>
        /// The column passed to the constructor. The display and limit properties below read and
        /// write its settings directly, so every cell holding the same column shares them.
        /// </summary>
        protected DataGridViewBNumberBoxColumn en;
        /// <summary>
        /// Set by KeyEntersEditMode when a printable or numpad key starts editing, read by
        /// InitializeEditingControl, and cleared when the editing control is detached.
        /// </summary>
        protected bool _EnteredWithValidKey = false;
        /// <summary>
        /// Sign flag kept alongside _Value; Negative also reports true whenever NumberValue is
        /// below zero.
        /// </summary>
        private bool _Negative = false;
        /// <summary>
        /// The number last stored through SetNumberValue or the NumberValue setter; the getter
        /// returns it only when the cell is not in a data-bound row.
        /// </summary>
        private double _Value = 0;
        /// <summary>
        /// Filled from the column on first read. Because the getter retries while this is null, a
        /// column delegate assigned later is still picked up until the cell holds one.
        /// </summary>
        private DataGridViewBNumberBoxColumn.SuppressCellValueDelegate _SuppressCellValue = null;
        /// <summary>
        /// Null until first read; the getters then copy the column's setting once, and afterwards
        /// the cell keeps its own value even if the column's changes.
        /// </summary>
        private bool? _SuppressZeros = null;
        private bool? _OnlySuppressZerosForReadOnly = null;
        /// <summary>
        /// Character that started editing, handed to the editor by InitializeEditingControl; it is
        /// '\0' after Ctrl+M.
        /// </summary>
        private char _entryChar;
        /// <summary>
        /// Copied from the column in the constructor and in Clone, or true when there is no column;
        /// when false, clicks and keys do not start editing.
        /// </summary>
        private bool _DoCellEditing = false;
        #endregion

        #region Public


        /// <summary>
        /// Gets the parent.
        /// </summary>
        /// <value>The parent.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewBNumberBoxColumn Parent
        {
            get
            {
                return en;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataGridViewBNumberBoxCell"/> is negative.
        /// </summary>
        /// <value><c>true</c> if negative; otherwise, <c>false</c>.</value>
        public bool Negative
        {
            get
            {
                // Either the stored flag or a negative NumberValue makes this true, so a set flag
                // wins even for a zero or positive value until the NumberValue setter or
                // SetNumberValue resets it.
                return (_Negative || (NumberValue < 0));
            }
            set
            {
                _Negative = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the object as a number value rounded to the decimal places.
        /// </summary>
        /// <value>The value.</value>
        public virtual double NumberValue
        {
            get
            {
                // In a data-bound row the number comes from the cell's Value rather than _Value.
                // Its string is parsed, with failure leaving 0, and rounded away from zero: 1.25
                // with one decimal place gives 1.3, and -1.25 gives -1.3.
                if ((this.DataGridView != null) && this.DataGridView.DataSource != null && RowIndex >= 0)
                {
                    double sv = 0;
                    if (Value != null)
                    {
                        double.TryParse(Value.ToString(), out sv);
                    }

                    sv = Math.Round(sv, DecimalPlaces, MidpointRounding.AwayFromZero);

                    return sv;
                }

                // Unbound cells, and the shared row with RowIndex -1, use the value stored by the
                // setter.
                return _Value;
            }
            set
            {
                // An unchanged value still re-derives the sign flag, clearing any Negative set by
                // hand; only the assignment is skipped.
                if (_Value == value)
                {
                    if (_Value < 0)
                    {
                        Negative = true;
                    }
                    else
                    {
                        Negative = false;
                    }
                    return;
                }

                _Value = value;

                if (_Value < 0)
                {
                    Negative = true;
                }
                else
                {
                    Negative = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use dollar sign].
        /// </summary>
        /// <value><c>true</c> if [use dollar sign]; otherwise, <c>false</c>.</value>
        public bool UseDollarSign
        {
            // UseDollarSign, UseComma, DecimalPlaces, Minimum and Maximum pass straight through to
            // the column, so setting one on a cell changes it for the whole column.
            get
            {
                return en.UseDollarSign;
            }
            set
            {
                en.UseDollarSign = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use comma].
        /// </summary>
        /// <value><c>true</c> if [use comma]; otherwise, <c>false</c>.</value>
        public bool UseComma
        {
            get
            {
                return en.UseComma;
            }
            set
            {
                en.UseComma = value;
            }
        }

        /// <summary>
        /// Gets or sets the decimal places.
        /// </summary>
        /// <value>The decimal places.</value>
        public int DecimalPlaces
        {
            get
            {
                return en.DecimalPlaces;
            }
            set
            {
                en.DecimalPlaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value supported by this control.
        /// </summary>
        /// <value>The minimum.</value>
        public double Minimum
        {
            get
            {
                return en.Minimum;
            }
            set
            {
                en.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value supported by this control.
        /// </summary>
        /// <value>The maximum.</value>
        public double Maximum
        {
            get
            {
                return en.Maximum;
            }
            set
            {
                en.Maximum = value;
            }
        }

        /// <summary>
        /// Gets or sets the suppress cell value.
        /// </summary>
        /// <value>The suppress cell value.</value>
        [Browsable(false)]
        public DataGridViewBNumberBoxColumn.SuppressCellValueDelegate SuppressCellValue
        {
            get
            {
                if (this._SuppressCellValue == null)
                {
                    this._SuppressCellValue = this.en.SuppressCellValue;
                }

                return this._SuppressCellValue;
            }
            set
            {
                this._SuppressCellValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [suppress zeros].
        /// </summary>
        /// <value><c>true</c> if [suppress zeros]; otherwise, <c>false</c>.</value>
        public bool SuppressZeros
        {
            get
            {
                if (this._SuppressZeros == null)
                {
                    // The first read caches the column's setting in the cell; later changes to the
                    // column do not reach this cell.
                    this._SuppressZeros = this.en.SuppressZeros;
                }

                return (bool)this._SuppressZeros;
            }
            set
            {
                this._SuppressZeros = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [only suppress zeros for read only].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [only suppress zeros for read only]; otherwise, <c>false</c>.
        /// </value>
        public bool OnlySuppressZerosForReadOnly
        {
            get
            {
                if (this._OnlySuppressZerosForReadOnly == null)
                {
                    // Cached the same way as SuppressZeros, with one copy from the column on first
                    // read.
                    this._OnlySuppressZerosForReadOnly = this.en.OnlySuppressZerosForReadOnly;
                }

                return (bool)this._OnlySuppressZerosForReadOnly;
            }
            set
            {
                this._OnlySuppressZerosForReadOnly = value;
            }
        }


        /// <summary>
        /// Gets or sets the entry char.
        /// </summary>
        /// <value>The entry char.</value>
        public char EntryChar
        {
            get { return _entryChar; }
            set
            {
                if (_entryChar == value) return;
                _entryChar = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether [do cell editing].
        /// </summary>
        /// <value><c>true</c> if [do cell editing]; otherwise, <c>false</c>.</value>
        [DefaultValue(true)]
        public bool DoCellEditing
        {
            get { return _DoCellEditing; }
            set
            {
                if (_DoCellEditing == value) return;
                _DoCellEditing = value;
            }
        }

        #endregion

        public DataGridViewBNumberBoxCell(DataGridViewBNumberBoxColumn _parent)
        : base()
        {
            en = _parent;

            // en is null when the parameterless constructor is used, and DoCellEditing then
            // defaults to true.
            if (en != null)
            {
                DoCellEditing = en.DoCellEditing;
            }
            else
            {
                DoCellEditing = true;
            }
        }

        public DataGridViewBNumberBoxCell()
            : this(null)
        {
        }

        /// <summary>
        /// Parses display text into the stored number. '$' is dropped and parentheses become a
        /// minus, so '($1,234.50)' becomes '-1,234.50', which double.TryParse reads as -1234.5 in a
        /// culture using ',' for grouping.
        /// </summary>
        private void SetNumberValue(string text)
        {
            try
            {
                string tempMoney = text.Replace("$", "").Replace("(", "-").Replace(")", "");
                // A lone '-', left from '()' or a typed minus, becomes '-0' and parses to zero.
                if (tempMoney == "-")
                {
                    tempMoney += "0";
                }

                double tempD;
                // Text that cannot be parsed resets the number and sign to zero and positive
                // instead of throwing.
                if (!double.TryParse(tempMoney, out tempD))
                {
                    NumberValue = 0;
                    Negative = false;
                }
                else
                {
                    // The same number as already stored changes nothing, and the sign flag is left
                    // as it is.
                    if (_Value == tempD)
                    {
                        return;
                    }

                    NumberValue = tempD;
                    // Zero always ends up non-negative here, even if the text had a minus or
                    // parentheses.
                    if (tempD == 0)
                    {
                        Negative = false;
                        text = text.Replace("-", "");
                    }
                }
            }
            catch
            {
                // Any exception, such as one from null text, also falls back to zero.
                NumberValue = 0;
                Negative = false;
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // With editing off, the base text box cell never sees the click.
            if (!DoCellEditing) return;
            base.OnMouseClick(e);
        }

        public override Type EditType
        {
            get
            {
                // The grid creates a BNumberBox as the editing control for this cell.
                return typeof(BNumberBox);
            }
        }

        /// <summary>
        /// Helper for protected
        /// </summary>
        /// <param name="value"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellStyle"></param>
        /// <param name="valueTypeConverter"></param>
        /// <param name="formattedValueTypeConverter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public object GetFormattedValueWrapper(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Exposes the protected formatter, so other code can get the same display text the
            // cell produces.
            return this.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            // Only double and decimal values get the custom formatting; null, DBNull and other
            // types go straight to the base formatter at the end.
            if ((value != null) && (value != DBNull.Value))
            {
                if ((value.GetType() == typeof(double)) || (value.GetType() == typeof(decimal)))
                {
                    // format value as number and return result
                    // make sure the string is formatted the same as the NumberBox is.
                    string formatted = string.Empty;

                    object vo = base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

                    double temp = 0;
                    bool success = false;
                    // The base-formatted value is tried first; if it does not parse, the string of
                    // the raw value is used.
                    if (vo != null && double.TryParse(vo.ToString(), out temp))
                    {
                        // DataType = 'double'
                        success = true;
                    }
                    else if (value != null && double.TryParse(value.ToString(), out temp))
                    {
                        // DataType = 'decimal'
                        success = true;
                    }

                    // If we successfully parsed the value, then do the appropriate formatting.  Otherwise fall to the end.
                    if (success)
                    {
                        // Rounding before formatting makes the shown digits match the rounding in
                        // NumberValue.
                        temp = Math.Round(temp, DecimalPlaces, MidpointRounding.AwayFromZero);

                        // With DecimalPlaces 2 in a culture using ',' for grouping, -1234.5
                        // formats as '-1,234.50' with 'N2'. The minus is stripped, '$' is added,
                        // and the sign test wraps the text as '($1,234.50)'. Without the dollar
                        // sign the result is '-1,234.50', and with UseComma off 'F2' gives no
                        // grouping.
                        if (this.UseComma)
                        {
                            formatted = temp.ToString("N" + this.DecimalPlaces.ToString());
                        }
                        else
                        {
                            formatted = temp.ToString("F" + this.DecimalPlaces.ToString());
                        }
                        // Remove any - that got appened.. We add it back below.. this is ok.
                        formatted = formatted.Replace("-", "");

                        // Put any needed characters on (), $, etc.
                        if (this.UseDollarSign)
                        {
                            formatted = "$" + formatted;
                        }

                        // The sign comes from the rounded value, so -0.001 with two places shows
                        // as '0.00' with no minus or parentheses.
                        if (temp < 0)
                        {
                            if (this.UseDollarSign)
                            {
                                formatted = "(" + formatted + ")";
                            }
                            else
                            {
                                formatted = "-" + formatted;
                            }
                        }
                    }
                    else if (vo != null)
                    {
                        formatted = vo.ToString();
                    }
                    else if (value != null)
                    {
                        formatted = value.ToString();
                    }

                    return formatted;
                }
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);

        }

        //formatted value is the human readable string
        //value is the actual value as it relates to the object controling this cell.
        public override object ParseFormattedValue(
            object formattedValue,
            DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter,
            TypeConverter valueTypeConverter)
        {
            // A null display value maps to DBNull, so the bound field is cleared rather than set
            // to zero.
            if (formattedValue == null)
            {
                return DBNull.Value;
            }

            // Reverses the decorations added by GetFormattedValue: '($1,234.50)' becomes
            // '-1,234.50' and parses to -1234.5. Text that does not parse returns 0, because
            // TryParse sets its out value to zero on failure.
            string fv = formattedValue.ToString().Replace("$", "").Replace("(", "-").Replace(")", "");
            double maxen;
            double.TryParse(fv, out maxen);
            return maxen;
        }

        /// <summary>
        /// Calls the base detach directly, skipping the guard and reset work done by the override
        /// below.
        /// </summary>
        public void BaseDetachEditingControl()
        {
            base.DetachEditingControl();
        }

        public override void DetachEditingControl()
        {
            // DetachingControl marks a detach in progress. A nested call returns at once, and
            // InitializeEditingControl and InitializeEditingControlHelper also do nothing while it
            // is set.
            BNumberBox control = DataGridView.EditingControl as BNumberBox;
            if (control != null)
            {
                if (control.DetachingControl)
                {
                    return;
                }
                control.DetachingControl = true;

                // Don't set this if the object is Begin Editing
                bool doCellEditMode = true;
                // Only a BDataGridViewEdit grid can report InBeginEdit; any other grid always gets
                // EditMode turned off.
                if ((DataGridView is BDataGridViewEdit) && ((DataGridView as BDataGridViewEdit).InBeginEdit))
                {
                    doCellEditMode = false;
                }
                if (doCellEditMode)
                {
                    // Reset the cell back to non-edit mode.
                    System.Type t = control.GetType();
                    // EditMode is found by reflection on the control's runtime type; if that type
                    // has no such property, the step is skipped.
                    PropertyInfo p = t.GetProperty("EditMode");
                    if (p != null)
                    {
                        p.SetValue(control, false, null);
                    }
                }
            }

            // The base detach runs even when the editing control is not a BNumberBox.
            BaseDetachEditingControl();

            // The next edit has to be started by a fresh key press to count as a typed entry.
            _EnteredWithValidKey = false;

            if (control != null)
            {
                //Remove the junk from the control
                control.Value = 0;
                // Cleared last, after the value reset, so the control accepts initialisation again
                // for the next edit.
                control.DetachingControl = false;
            }
        }

        /// <summary>
        /// Runs only the base initialisation, without the BNumberBox setup below.
        /// </summary>
        public void BaseInitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // If we are in PerformCommit, then we need to ignore this, and use previously established values
            BNumberBox control = DataGridView.EditingControl as BNumberBox;
            // Initialisation is skipped while a detach is in progress or when the editing control
            // is not a BNumberBox.
            if ((control == null) || control.DetachingControl)
            {
                return;
            }

            // Set before the base call, which applies the cell style to the editor, so the editor
            // shows the edit-mode colour.
            dataGridViewCellStyle.BackColor = BControlColors.EditModeColor;

            // Set the regular grid's cell values for the entry.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The starting number comes from the display text, with '$' removed and parentheses
            // turned into a minus; if that text does not parse, it comes from NumberValue.
            double fx = NumberValue;
            if (initialFormattedValue != null)
            {
                string maxen = initialFormattedValue.ToString().Replace("$", "").Replace("(", "-").Replace(")", "");
                if (!double.TryParse(maxen, out fx))
                {
                    fx = NumberValue;
                }
            }

            // Passes on the key state recorded by KeyEntersEditMode; enteredWithLookup is always
            // false from this call.
            InitializeEditingControlHelper(control, fx, _EnteredWithValidKey, false, EntryChar);
        }

        /// <summary>
        /// Copies the cell settings and value to the editing control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        /// <param name="enteredWithValidKey"></param>
        /// <param name="enteredWithLookup"></param>
        /// <param name="entryChar"></param>
        public virtual void InitializeEditingControlHelper(
            Control control,
            object value,
            bool enteredWithValidKey,
            bool enteredWithLookup,
            char entryChar)
        {
            // Accepts any control but acts only on a BNumberBox that is not being detached.
            BNumberBox cell = control as BNumberBox;
            if ((cell == null) || cell.DetachingControl)
            {
                return;
            }

            // The column's input type is cast to the number box's own enum, so the underlying
            // values of the two enums have to correspond.
            cell.InputType = (BNumberBox.NumEditType)this.en.InputType;
            cell.DecimalPlaces = DecimalPlaces;
            cell.UseDollarSign = UseDollarSign;
            cell.UseComma = UseComma;
            cell.Maximum = Maximum;
            cell.Minimum = Minimum;
            // The value arrives as an object and is converted to double by DataTools.ToType.
            cell.Value = DataTools.ToType<double>(value);
            cell.ValidGridKeyPress = false;
            // A digit or space typed to start editing is passed on and marked as a valid grid key.
            // A '.' also enters edit mode but is not marked. Any other character, including '-'
            // and the '\0' left by Ctrl+M, leaves the control as set above.
            if (enteredWithValidKey && (Char.IsDigit(entryChar) || (entryChar == ' ') || (entryChar == '.')))
            {
                if (entryChar != '.')
                {
                    cell.ValidGridKeyPress = true;
                }
                cell.EnterEditMode(entryChar);
            }
        }

        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            bool retVal = false;
            // Cleared on every call, so a key that does not qualify cannot reuse the state of an
            // earlier key.
            _EnteredWithValidKey = false;

            if (!DoCellEditing) return false;

            // Keys that KeyPressManager does not count as character keys go to the base rule
            // without recording an entry character.
            if (!KeyPressManager.IsCharacterKey(e.KeyCode))
            {
                retVal = base.KeyEntersEditMode(e);
            }
            else
            {
                // For numpad digits, subtracting 48 maps the key value onto the character code of
                // the digit: NumPad5 has key value 101, giving 53, the code of '5'.
                if ((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))
                {
                    int i = e.KeyValue;
                    i -= 48;
                    EntryChar = DataTools.ToType<char>(i);
                    _EnteredWithValidKey = true;
                }
                else
                {
                    // Ctrl+M writes Minimum into the cell and Ctrl+Shift+M writes Maximum, then
                    // redraws the cell. The entry character is cleared, so the helper types
                    // nothing into the editor.
                    if ((e.KeyCode == Keys.M) && (e.Control))
                    {
                        if (e.Shift)
                        {
                            Value = Maximum;
                        }
                        else
                        {
                            Value = Minimum;
                        }
                        DataGridView.UpdateCellValue(this.ColumnIndex, this.RowIndex);
                        EntryChar = '\0';
                        _EnteredWithValidKey = true;
                    }
                    else
                    {
                        char c = KeyPressManager.GetCharFromKeyEvent(e);
                        // Printable characters are remembered for the editor; control characters
                        // clear the entry flag.
                        if (!char.IsControl(c))
                        {
                            EntryChar = c;
                            _EnteredWithValidKey = true;
                        }
                        else
                        {
                            _EnteredWithValidKey = false;
                        }
                    }
                }

                // The base rule still decides whether edit mode actually starts, and the recorded
                // character is used only if it does.
                retVal = base.KeyEntersEditMode(e);
            }

            return retVal;
        }

        /// <summary>
        /// Gets the type of the cell's value.
        /// </summary>
        /// <value></value>
        public override Type ValueType
        {
            get
            {
                // The cell always reports double, so the grid treats its value as a double.
                return typeof(double);
            }
        }

        protected override bool SetValue(int rowIndex, object value)
        {
            bool retVal = true;

            bool alreadyEqual = false;
            if (this.Value != null && value != null)
            {
                // Numeric values on both sides are compared as decimal, so int 5 against double
                // 5.0 counts as equal. The base write is then skipped and the method returns true.
                if (value.GetType() == typeof(double) || value.GetType() == typeof(int) || value is decimal || value is long)
                {
                    if (this.Value.GetType() == typeof(double) || this.Value.GetType() == typeof(int) || this.Value is decimal || this.Value is long)
                    {
                        alreadyEqual = MelveTor.Tools.DataTools.ToType<decimal>(value) == MelveTor.Tools.DataTools.ToType<decimal>(this.Value);
                    }
                }
            }

            if (!alreadyEqual)
            {
                retVal = base.SetValue(rowIndex, value);
            }

            // A null value still updates the stored number, as zero.
            if (value == null)
            {
                value = 0d;
            }

            // Strings and numbers both go through SetNumberValue, so _Value and the sign flag
            // follow each write; DBNull and any other type leave them unchanged.
            if (value.GetType() == typeof(string))
            {
                SetNumberValue((string)value);
            }
            else if (value.GetType() == typeof(double) || value.GetType() == typeof(int) || value is decimal || value is long)
            {
                SetNumberValue(value.ToString());
            }
            else if (value == DBNull.Value)
            {
                // Nothing to be done, just let it fall to the end.
            }

            return retVal;
        }


        /// <summary>
        /// Exposes the base clone without the extra copying done by Clone.
        /// </summary>
        protected object BaseClone()
        {
            return base.Clone();
        }

        public override object Clone()
        {
            // The copy gets the same column and that column's DoCellEditing setting, so it does
            // not keep a DoCellEditing value set on this cell alone.
            DataGridViewBNumberBoxCell cell = (DataGridViewBNumberBoxCell)base.Clone();
            cell.en = en;
            cell.DoCellEditing = en.DoCellEditing;
            return cell;
        }

        #region Paint
        /// <summary>
        /// Called when the cell need to paint.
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
        protected override void Paint(Graphics graphics,
           Rectangle clipBounds,
           Rectangle cellBounds,
           int rowIndex,
           DataGridViewElementStates cellState,
           object value,
           object formattedValue,
           string errorText,
           DataGridViewCellStyle cellStyle,
           DataGridViewAdvancedBorderStyle advancedBorderStyle,
           DataGridViewPaintParts paintParts)
        {
            // Call the common paint method.
            PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, this.DataGridView, this.Selected);
        }

        /// <summary>
        /// Called when the cell need to paint, but don't have the cell object. (virtual mode)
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
        [Obsolete("This method has been depreciated.  Please use the version with columnIndex")]
        public void PaintCell(Graphics graphics,
           Rectangle clipBounds,
           Rectangle cellBounds,
           int rowIndex,
           DataGridViewElementStates cellState,
           object value,
           object formattedValue,
           string errorText,
           DataGridViewCellStyle cellStyle,
           DataGridViewAdvancedBorderStyle advancedBorderStyle,
           DataGridViewPaintParts paintParts,
           DataGridView dataGridView,
           bool selected)
        {
            // Fills in this cell's own ColumnIndex for callers that do not pass one.
            this.PaintCell(graphics, clipBounds, cellBounds, rowIndex, this.ColumnIndex, cellState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, dataGridView, selected);
        }

        public virtual void PaintCell(Graphics graphics,
           Rectangle clipBounds,
           Rectangle cellBounds,
           int rowIndex,
           int columnIndex,
           DataGridViewElementStates cellState,
           object value,
           object formattedValue,
           string errorText,
           DataGridViewCellStyle cellStyle,
           DataGridViewAdvancedBorderStyle advancedBorderStyle,
           DataGridViewPaintParts paintParts,
           DataGridView dataGridView,
           bool selected)
        {
            // Read-only state for painting comes from DataGridHelpers, using the grid, column and
            // row, and it drives the text colour and DrawText. The background uses the cell's own
            // ReadOnly instead.
            bool cellReadOnly = DataGridHelpers.IsCellReadOnly(this, dataGridView, en, rowIndex, columnIndex);

            // Paint the borders and background.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                DataGridHelpers.DrawCellBackground(
                    graphics,
                    dataGridView,
                    Selected,
                    !ReadOnly,
                    cellBounds,
                    rowIndex,
                    cellStyle);
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The text to draw is the given formatted value. The number parsed below decides the
            // colour and zero suppression, and it also fills in empty text.
            string formattedString = string.Empty;
            if (formattedValue != null)
            {
                formattedString = formattedValue.ToString();
            }

            // Paint the content.
            double fv = 0;

            bool success = false;
            if (formattedValue != null)
            {
                string temp = formattedValue.ToString().Replace("$", "").Replace("(", "-").Replace(")", "");
                success = double.TryParse(temp, out fv);
            }
            // Falls back to the raw value when there is no display text or the text does not
            // parse.
            if (!success && (value != null) && (value != DBNull.Value))
            {
                double.TryParse(value.ToString(), out fv);
            }

            // Rounded like NumberValue, so 0.004 with two decimal places counts as zero for the
            // colour and suppression tests.
            fv = Math.Round(fv, DecimalPlaces, MidpointRounding.AwayFromZero);

            // Empty text is filled from the number only when zeros are not suppressed; with
            // SuppressZeros on, empty text stays empty.
            if ((string.IsNullOrEmpty(formattedString)) && (!SuppressZeros))
            {
                formattedString = StringTools.RenderNumberText(fv, true, DecimalPlaces, UseComma, UseDollarSign, Negative, "$");
            }

            Color? foreColor = null;

            // Read-only cells in a BDataGridViewEdit grid are always black; otherwise negative and
            // positive values get their configured colours.
            if (cellReadOnly && (dataGridView is BDataGridViewEdit))
            {
                foreColor = Color.Black;
            }
            else if (fv < 0)
            {
                foreColor = BControlColors.NumberBoxNegativeForeColor;
            }
            else
            {
                foreColor = BControlColors.NumberBoxPositiveForeColor;
            }

            // When the content is not being painted, the background and border are done and
            // nothing else is drawn.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground)
            {
                return;
            }

            // Zeros are hidden everywhere unless the cell is editable and
            // OnlySuppressZerosForReadOnly is set. With both flags on, an editable cell shows its
            // zero and a read-only cell shows nothing.
            bool suppressZeros = true;
            if (!ReadOnly && OnlySuppressZerosForReadOnly)
            {
                suppressZeros = false;
            }

            bool cellValueSuppression = false;
            if (SuppressCellValue != null)
            {
                // The suppression delegate receives the column and the row and column indexes;
                // returning true leaves the cell blank apart from background and border.
                cellValueSuppression = SuppressCellValue(Parent, rowIndex, columnIndex);
            }
            if (cellValueSuppression)
            {
                return;
            }

            if (SuppressZeros && suppressZeros && (fv == 0))
            {
                return;
            }

            // formattedString is passed by ref, so DrawText can change it.
            DataGridHelpers.DrawText(CellType.Number, graphics, dataGridView, selected, dataGridView.Enabled, cellReadOnly,
                cellBounds, rowIndex, columnIndex, cellStyle, ref formattedString, foreColor);
        }
        #endregion
    }

    #region DataGridBDateLookupButton
    /// <summary>
    /// A button that shows a calendar icon and opens a CalendarPicker for its linked BDateTextBox.
    /// </summary>
    public class BDateLookupButton : BButton
    {
        private CalendarLocation _Placement = CalendarLocation.BelowDateControl;
        private BDateTextBox _ResultControl;
        private Object _PreviousResult;

        /// <summary>
        /// Drawn in the centre of the button by OnPaint and disposed in Dispose.
        /// </summary>
        private Image calendarImage = LanbeLia.Resource.cal_16x16;

        /// <summary>
        /// This is the BDateLookupButton.
        /// </summary>
        public BDateLookupButton()
            : base()
        {
            // UserPaint with AllPaintingInWmPaint lets OnPaint draw the icon. The 24 by 21 size is
            // scaled later in OnCreateControl, and the button is kept out of the tab order.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            Size = new Size(24, 21);
            TabStop = false;
        }


        /// <summary>
        /// Gets or sets the result control.
        /// </summary>
        /// <value>The result control.</value>
        [DefaultValue(null)]
        public BDateTextBox ResultControl
        {
            get { return _ResultControl; }
            set
            {
                if (_ResultControl == value) return;

                _ResultControl = value;

                if (_ResultControl != null)
                {
                    // Removing before adding keeps a single subscription when a control is linked,
                    // unlinked and linked again.
                    _ResultControl.KeyDown -= ResultControl_KeyDown;
                    _ResultControl.KeyDown += ResultControl_KeyDown;

                    _ResultControl.EnabledChanged -= _ResultControl_EnabledChanged;
                    _ResultControl.EnabledChanged += _ResultControl_EnabledChanged;

                    // A read-only button leaves the date box enabled. Otherwise the box takes the
                    // button's Enabled state, which the handler just attached copies back to the
                    // button.
                    if (ReadOnly)
                    {
                        _ResultControl.Enabled = true;
                    }
                    else
                    {
                        _ResultControl.Enabled = Enabled;
                    }

                    _ResultControl.ReadOnlyChanged -= _ResultControl_ReadOnlyChanged;
                    _ResultControl.ReadOnlyChanged += _ResultControl_ReadOnlyChanged;

                    // The box takes the button's ReadOnly state and its ReadOnlyChanged handler
                    // copies it back. OnReadOnlyChanged writes only when the two values differ,
                    // which stops them from calling each other again.
                    _ResultControl.ReadOnly = ReadOnly;
                }
            }
        }

        /// <summary>
        /// Gets the previous result.
        /// </summary>
        /// <value>The previous result.</value>
        [Browsable(false)]
        [DefaultValue(null)]
        public Object PreviousResult
        {
            get { return _PreviousResult; }
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>The result.</value>
        [Browsable(false)]
        [DefaultValue(null)]
        public Object Result
        {
            get
            {
                if (_ResultControl == null) return null;

                // The date is read by reflection from the control's DateTime property.
                PropertyInfo b = _ResultControl.GetType().GetProperty("DateTime");
                return b.GetValue(_ResultControl, null);
            }
            set
            {
                if (_ResultControl == null) return;

                BDateTextBox tb = ResultControl;

                // Setting the date the box already holds does nothing, so PreviousResult keeps the
                // earlier date.
                if (DataTools.AreEqual(value, tb.DateTime)) return;

                if (tb != null)
                {
                    // The old date is kept in PreviousResult before the new one is written; the
                    // cast requires value to be a DateTime or null.
                    _PreviousResult = tb.DateTime;
                    tb.SetDate((DateTime?)value, true);

                    //Forcing other edit mode buttons to update the display value.
                    if ((TopLevelControl != null) && (TopLevelControl is LanbeLia.Dialog.Base.BRALANORForm))
                    {
                        (TopLevelControl as LanbeLia.Dialog.Base.BRALANORForm).EditMode = false;
                    }
                }
                else
                {
                    PropertyInfo d = _ResultControl.GetType().GetProperty("DateTime");
                    _PreviousResult = d.GetValue(_ResultControl, null);

                    PropertyInfo c = _ResultControl.GetType().GetProperty("DateTimeWithCommit");
                    c.SetValue(_ResultControl, value, null);

                    if (_ResultControl.DataBindings[d.Name] != null)
                    {
                        _ResultControl.DataBindings[d.Name].WriteValue();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the calendar placement.
        /// </summary>
        /// <value>The placement.</value>
        [DefaultValue(CalendarLocation.BelowDateControl)]
        public CalendarLocation Placement
        {
            get { return _Placement; }
            set { _Placement = value; }
        }

        /// <summary>
        /// To get rid of text for this control.
        /// </summary>
        /// <value></value>
        /// <returns>The text associated with this control.</returns>
        [DefaultValue("")]
        public override string Text
        {
            // The getter always returns an empty string, whatever was set; the setter still passes
            // the text to the base class.
            get
            {
                return "";
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Raised after a date picked in the calendar has been written to Result.
        /// </summary>
        [Browsable(true), Category("Property Changed")]
        public event EventHandler DateSelected;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers on the linked box are removed only while both controls are still
            // undisposed.
            if (!IsDisposed && _ResultControl != null && !_ResultControl.IsDisposed)
            {
                _ResultControl.KeyDown -= ResultControl_KeyDown;

                _ResultControl.EnabledChanged -= _ResultControl_EnabledChanged;

                _ResultControl.ReadOnlyChanged -= _ResultControl_ReadOnlyChanged;
            }

            // Nulled after disposal, so a repeated Dispose call skips it.
            if (calendarImage != null)
            {
                calendarImage.Dispose();
                calendarImage = null;
            }

            base.Dispose(disposing);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Scales the design size by the GUI factor and truncates: 24 by 21 at factor 1.5
            // becomes 36 by 31.
            int w = (int)(Width * LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            int h = (int)(Height * LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);

            Size = new Size(w, h);
        }

        /// <summary>
        /// Called when [paint].
        /// </summary>
        /// <param name="pevent">The <see cref="System.Windows.Forms.PaintEventArgs"/> instance containing the event data.</param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            // Centres the 16 by 16 icon, so on a 24 by 21 button it is drawn at 4, 2.
            int x = Width / 2 - 8;
            int y = Height / 2 - 8;
            if (Enabled)
            {
                pevent.Graphics.DrawImage(calendarImage, x, y, 16, 16);
            }
            else
            {
                // A disabled button draws the icon greyed instead.
                ControlPaint.DrawImageDisabled(pevent.Graphics, calendarImage, x, y, SystemColors.Control);
            }
        }

        /// <summary>
        /// Called when [click].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            PerformLookup();
        }

        /// <summary>
        /// Called when [read only changed].
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);

            // Changes made at design time are not pushed to the linked box.
            if (DesignMode) return;

            // Written only when the values differ, which ends the round trip through
            // _ResultControl_ReadOnlyChanged.
            if ((ResultControl != null) && (ResultControl.ReadOnly != ReadOnly))
            {
                ResultControl.ReadOnly = ReadOnly;
            }
        }

        /// <summary>
        /// Called when [enabled changed].
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (DesignMode) return;

            // For an editable button the box follows Enabled, but a read-only box is kept enabled.
            if ((ResultControl != null) && (!ReadOnly))
            {
                bool x = Enabled;
                if ((ResultControl != null) && (ResultControl.ReadOnly))
                {
                    x = true;
                }
                ResultControl.Enabled = x;
            }
            else if ((ResultControl != null) && (ReadOnly) && (Enabled))
            {
                // For a button that is read-only and enabled, a read-only box makes the button
                // disable itself. That re-enters this method with Enabled false, so neither branch
                // runs again.
                bool x = Enabled;
                if ((ResultControl != null) && (ResultControl.ReadOnly))
                {
                    x = false;
                }

                Enabled = x;
            }

            // Logs the final Enabled value of each change made at run time.
            ControlTools.RecordAction(this, @"EnabledChanged NEW VALUE = " + Enabled.ToString());
        }

        private void cal_DateSelected(object sender, EventArgs e)
        {

            // Only the date part of the picked value is stored. Setting Result writes it to the
            // box before DateSelected is raised with this button as sender.
            Result = (sender as CalendarPicker).SelectedDate.Date;
            this.OnDateSelected(this, e);
        }

        protected virtual void PerformLookup()
        {
            //Check for permissions to manipulate this Lookup.
            if (ResultControl != null)
            {
                // When the box has a SecurityItem property, the lookup opens only if
                // SecurityManager.HasAccess allows that item.
                PropertyInfo i = ResultControl.GetType().GetProperty("SecurityItem");
                if (i != null)
                {
                    MelveTor.Security.User.SecurityItem si = (MelveTor.Security.User.SecurityItem)i.GetValue(ResultControl, null);

                    if (!LanbeLia.Security.SecurityManager.HasAccess(si, true))
                    {
                        return;
                    }
                }
            }

            DateTime val;

            // The calendar starts on today's date when the box holds none.
            if (Result == null)
                val = DateTime.Today;
            else
                val = DataTools.ToType<DateTime>(Result);

            if (_ResultControl != null)
            {
                // Called before the picker opens, so it runs ahead of any date the picker writes.
                _ResultControl.InitializePreviousDate();
            }

            //Deal with the new calendar
            using (CalendarPicker cal = new CalendarPicker(val, this))
            {
                // The handler is attached only for the modal ShowDialog call. Removing it with a
                // new delegate works because delegates for the same method and target compare
                // equal.
                cal.DateSelected += new EventHandler(cal_DateSelected);
                cal.ShowDialog();
                cal.DateSelected -= new EventHandler(cal_DateSelected);
            }
        }

        private void ResultControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F in the date box opens the same lookup as a click.
            if (e.Control && e.KeyCode == Keys.F)
            {
                PerformLookup();
            }
        }

        private void _ResultControl_EnabledChanged(object sender, EventArgs e)
        {
            if (_ResultControl != null)
            {
                // Copies the box's Enabled state onto the button and calls PaintControl; together
                // with OnEnabledChanged this keeps the two in step.
                Enabled = _ResultControl.Enabled;
                PaintControl();
            }
        }

        private void _ResultControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (_ResultControl != null)
            {
                // Copies the box's ReadOnly state onto the button, whose OnReadOnlyChanged then
                // finds the values equal and writes nothing back.
                ReadOnly = _ResultControl.ReadOnly;
            }
        }

        protected void OnDateSelected(object sender, EventArgs e)
        {
            // Raises DateSelected with the sender passed in, which cal_DateSelected sets to this
            // button.
            if (DateSelected != null)
            {
                DateSelected(sender, e);
            }
        }
    }
    #endregion
}
