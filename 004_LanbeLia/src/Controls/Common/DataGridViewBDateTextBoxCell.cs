/*
 * Implements a date cell whose options (hide day, hide day and month, hide year, lookup button,
 * mask) live on its owning DataGridViewBDateTextBoxColumn, so each cell reads and writes them
 * through its parent reference. KeyEntersEditMode records the digit or D key that started editing.
 * InitializeEditingControl then copies the column settings onto the BDateTextBoxWithLookup editor
 * and replays that key, and DetachEditingControl clears the editor and the recorded-key flag.
 * Values are nullable DateTime: DateTime.MinValue formats as null. Parsing rewrites the date in
 * the shape the hide flags choose before passing it to the base parser. Paint and PaintCell draw
 * the background, border and date text through DataGridHelpers, using the same format rules.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveTor.Tools;
using LanbeLia.Controls.Internal;
using System.Globalization;

namespace LanbeLia.Controls.Common {
    public class DataGridViewBDateTextBoxCell : DataGridViewTextBoxCell {
        /// <summary>
        /// Each of these properties forwards to the owning column, so setting one on a single cell
        /// changes it for every cell in that column. They require a non-null parent.
        /// </summary>
        public bool HideDay {
            get {
                return parent.HideDay;
            }
            set {
                parent.HideDay = value;
            }
        }
        public bool HideDayAndMonth {
            get {
                return parent.HideDayAndMonth;
            }
            set {
                parent.HideDayAndMonth = value;
            }
        }
        public bool HideLookupButton {
            get {
                return parent.HideLookupButton;
            }
            set {
                parent.HideLookupButton = value;
            }
        }
        public bool HideYear {
            get {
                return parent.HideYear;
            }
            set {
                parent.HideYear = value;
            }
        }
        public string Mask {
            get {
                return parent.Mask;
            }
            set {
                parent.Mask = value;
            }
        }

        /// <summary>
        /// Owning column, shared by every clone of this cell (see Clone).
        /// </summary>
        DataGridViewBDateTextBoxColumn parent = null;
        public DataGridViewBDateTextBoxCell( DataGridViewBDateTextBoxColumn _parent )
            : base() {
            this.parent = _parent;
        }
        public DataGridViewBDateTextBoxCell()
            : this( null ) {
        }
        
        /// <summary>
        /// A null date gives a blank placeholder built from the culture's date separator; with "/"
        /// it is "  /  /    ", two spaces, separator, two spaces, separator, four spaces. A value
        /// is formatted with the custom format given, where "/" becomes the culture's date
        /// separator.
        /// </summary>
        private string DateTimeToString(DateTime? DateTime, string format) {
            if (DateTime == null) {
                return string.Format("  {0}  {0}    ", CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator);
            }

            return DateTime.Value.ToString(format);
        }


        /// <summary>
        /// The grid uses this type to create the editing control for the cell.
        /// </summary>
        public override Type EditType {
            get {
                return typeof( BDateTextBoxWithLookup );
            }
        }

        public override Type ValueType {
            get {
                return typeof( DateTime? );
            }
        }

        /// <summary>
        /// Public wrapper so callers outside the cell's class hierarchy can reach the protected
        /// GetFormattedValue.
        /// </summary>
        public object GetFormattedValueWrapper( object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                        TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
                                        DataGridViewDataErrorContexts context ) {
            return GetFormattedValue( value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context );
        }
        protected override object GetFormattedValue( object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
                                        TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter,
                                        DataGridViewDataErrorContexts context ) {
            // A boxed DateTime equal to DateTime.MinValue counts as no date and formats to null.
            // Every other value, including DBNull and strings, goes to the base formatter.
            if( value != null ) {
                if( value.GetType() == typeof( DateTime ) ) {
                    if( DataTools.ToType<DateTime>( value ) == DateTime.MinValue ) {
                        return null;
                    }
                }
            }
            return base.GetFormattedValue( value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context );
        }

        /// <summary>
        /// Null text becomes DBNull. Otherwise the text is turned into a DateTime and written back
        /// in the shape the hide flags choose, later checks winning: MM/dd/yyyy by default, MM/yyyy
        /// for HideDay, yyyy for HideDayAndMonth and MM/dd for HideYear. The column setters keep at
        /// most one flag on, so with HideDay the base parser receives only month and year, such as
        /// "03/" followed by the four-digit year.
        /// </summary>
        public override object ParseFormattedValue( object formattedValue, DataGridViewCellStyle cellStyle,
                                        TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter ) {
            if (formattedValue == null) {
                return DBNull.Value;
            }
            string s = DateTimeToString(DataTools.ToType<DateTime>(formattedValue), "MM/dd/yyyy");
            if (HideDay) {
                s = DateTimeToString(DataTools.ToType<DateTime>(formattedValue), "MM/yyyy");
            }
            if (HideDayAndMonth) {
                s = DateTimeToString(DataTools.ToType<DateTime>(formattedValue), "yyyy");
            }
            if (HideYear) {
                s = DateTimeToString(DataTools.ToType<DateTime>(formattedValue), "MM/dd");
            }
            
            return base.ParseFormattedValue( s, cellStyle, formattedValueTypeConverter, valueTypeConverter );
        }

        /// <summary>
        /// DetachingControl guards against re-entry. A detach already in progress makes this call
        /// return at once. The flag is set before the base detach so both initializers, which check
        /// it, do nothing until it is cleared below.
        /// </summary>
        public override void DetachEditingControl() {
            BDateTextBoxWithLookup dg = this.DataGridView.EditingControl as BDateTextBoxWithLookup;
            if( dg != null ) {
                if( dg.DateTextbox.DetachingControl ) {
                    return;
                }
                dg.DateTextbox.DetachingControl = true;
            }

            base.DetachEditingControl();
            
            // Clearing the flag stops the next edit from replaying a stale key.
            _EnteredWithValidKey = false;

            // The editor's text and date are blanked before the guard is released, so a reused
            // editor starts empty.
            if( dg != null ) {
                dg.Text = String.Empty;
                dg.DateTextbox.DateTime = null;
                dg.DateTextbox.DetachingControl = false;
            }
        }
        /// <summary>
        /// Does the same setup as InitializeEditingControl, but on the control passed in. It uses
        /// the given value and entry key in place of the grid's editing control, FormattedValue and
        /// the recorded key, and converts value straight to DateTime?.
        /// </summary>
        public virtual void InitializeEditingControlHelper(Control control, object value, bool enteredWithvalidKey, bool enteredWithLookup, Char entryChar) {

            BDateTextBoxWithLookup dbm = control as BDateTextBoxWithLookup;
            if (dbm == null || dbm.DateTextbox.DetachingControl) {
                return;
            }
            dbm.DateTextbox.Mask = Mask;
            dbm.DateTextbox.ValidGridKeyPress = false;
            dbm.HideLookupButton = HideLookupButton;
            dbm.DateTextbox.HideDay = HideDay;
            dbm.DateTextbox.HideDayAndMonth = HideDayAndMonth;
            dbm.DateTextbox.DateTime = value.ToType<DateTime?>();
            // With a valid key, EnterEditMode receives entryChar so the editor starts with that
            // character.
            if (enteredWithvalidKey) {
                dbm.DateTextbox.ValidGridKeyPress = true;
                dbm.DateTextbox.EnterEditMode(entryChar);
            }

        }

        // Prepares the cell control for editing.
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {

            // When the editor is not a BDateTextBoxWithLookup, or is in the middle of detaching,
            // the base initialization is skipped as well.
            BDateTextBoxWithLookup dbm = this.DataGridView.EditingControl as BDateTextBoxWithLookup;
            if (dbm == null || dbm.DateTextbox.DetachingControl) {
                return;
            }
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // cast to DataGridViewBDateTextBox control.  Then, set properties based on parent column properties
            if (dbm != null) {
                dbm.DateTextbox.Mask = Mask;
                dbm.DateTextbox.ValidGridKeyPress = false;
                dbm.HideLookupButton = HideLookupButton;
                dbm.DateTextbox.HideDay = HideDay;
                dbm.DateTextbox.HideDayAndMonth = HideDayAndMonth;

                // FormattedValue is cast to string, so empty text counts as no date and leaves the
                // editor's date untouched.
                if (this.FormattedValue != null) {
                    if ((string)this.FormattedValue != string.Empty) {
                        dbm.DateTextbox.DateTime = this.FormattedValue.ToType<DateTime?>();
                    }
                }

                // Replays the key recorded by KeyEntersEditMode for this edit.
                if (_EnteredWithValidKey) {
                    dbm.DateTextbox.ValidGridKeyPress = true;
                    dbm.DateTextbox.EnterEditMode(_KeyPressed);
                }
            }
        }

        /// <summary>
        /// Set by KeyEntersEditMode, read by InitializeEditingControl and reset by
        /// DetachEditingControl.
        /// </summary>
        private bool _EnteredWithValidKey = false;
        private Char _KeyPressed = '0';
        /// <summary>
        /// Only number-row digits, keypad digits and the D key start editing. Keypad codes are
        /// shifted down by 48 to the number-row codes: NumPad7 has KeyValue 103, and 103 - 48 = 55,
        /// the code of '7'. Number-row digits and D use KeyValue as it is, so D0 (48) gives '0' and
        /// D (68) gives 'D'.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e) {
            _EnteredWithValidKey = false;
            if ((e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)) {
                int n = e.KeyValue;
                n -= 48;
                _KeyPressed = n.ToType<Char>();
                _EnteredWithValidKey = true;
                return true;
            } else if (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) {
                _KeyPressed = e.KeyValue.ToType<Char>();
                _EnteredWithValidKey = true;
                return true;
            }
            if (e.KeyCode == Keys.D) {
                _KeyPressed = e.KeyValue.ToType<Char>();
                _EnteredWithValidKey = true;
                return true;
            }
            // Any other key returns false with the flag already cleared, so no key is replayed
            // afterwards.
            return false;
        }

        // Used to make custom cell copies when creating new rows
        public override object Clone() {
            DataGridViewBDateTextBoxCell dataGridViewCell = 
                (DataGridViewBDateTextBoxCell)base.Clone();
            // The copy keeps the same column reference, so cells made from the template still
            // forward their settings to that column.
            dataGridViewCell.parent = parent;
            return dataGridViewCell;
        }

        /// <summary>
        /// Public painting entry that takes the grid, selection state and column index as arguments
        /// instead of reading them from the cell. Otherwise it follows Paint step for step.
        /// </summary>
        public void PaintCell( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, int columnIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts, DataGridView dataGridView, bool selected ) {
            // The read-only result decides the editable look passed to DrawCellBackground and the
            // state passed to DrawText.
            bool readOnly = DataGridHelpers.IsCellReadOnly( this, dataGridView, parent, rowIndex, columnIndex );

            if( ( paintParts & DataGridViewPaintParts.Background ) == DataGridViewPaintParts.Background ) {
                DataGridHelpers.DrawCellBackground( graphics, this.DataGridView, selected, !readOnly, cellBounds, rowIndex, cellStyle );
            }
            if( ( paintParts & DataGridViewPaintParts.Border ) == DataGridViewPaintParts.Border ) {
                this.PaintBorder( graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle );
            }
            if( ( paintParts & DataGridViewPaintParts.ContentForeground ) == DataGridViewPaintParts.ContentForeground ) {
                string newText = String.Empty;
                // Text is built only when both the raw and the formatted values are present; null
                // or DBNull in either draws an empty string.
                if( formattedValue != null &&
                    formattedValue != System.DBNull.Value &&
                    value != null &&
                    value != System.DBNull.Value ) {
                    DateTime dt;
                    // Text that parses as a date is reformatted by the first hide flag set. With
                    // none set, MM/dd/yyyy is used unless the style has a Format and the formatted
                    // value is a non-empty string, in which case that string is drawn as it is.
                    // Text that does not parse is drawn unchanged.
                    if (DateTime.TryParse(formattedValue.ToString(), out dt)) {
                        if (HideDay) {
                             newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/yyyy");
                        } else if (HideDayAndMonth) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "yyyy");
                        } else if (HideYear) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/dd");
                        } else if (string.IsNullOrEmpty(cellStyle.Format) || !(formattedValue is string) || (formattedValue is String && string.IsNullOrEmpty(StringTools.GetString(formattedValue)))) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/dd/yyyy");
                        } else {
                            newText = StringTools.GetString(formattedValue);
                        }
                    } else {
                        newText = formattedValue.ToString();
                    }
                }
                DataGridHelpers.DrawText( CellType.Date, graphics, dataGridView, selected, dataGridView.Enabled, readOnly, cellBounds, rowIndex, columnIndex, cellStyle, ref newText );
            }
        }
        /// <summary>
        /// The grid's paint override. It uses the same rules as PaintCell with this cell's own
        /// grid, Selected state and ColumnIndex.
        /// </summary>
        protected override void Paint( Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts ) {
            bool readOnly = DataGridHelpers.IsCellReadOnly( this, this.DataGridView, parent, rowIndex, this.ColumnIndex );

            if( ( paintParts & DataGridViewPaintParts.Background ) == DataGridViewPaintParts.Background ) {
                DataGridHelpers.DrawCellBackground( graphics, this.DataGridView, this.Selected, !readOnly, cellBounds, rowIndex, cellStyle );
            }
            if( ( paintParts & DataGridViewPaintParts.Border ) == DataGridViewPaintParts.Border ) {
                this.PaintBorder( graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle );
            }
            if( ( paintParts & DataGridViewPaintParts.ContentForeground ) == DataGridViewPaintParts.ContentForeground ) {
                string newText = string.Empty;
                // Either value being null or DBNull leaves newText empty.
                if(
                    formattedValue != null &&
                    formattedValue != System.DBNull.Value &&
                    value != null &&
                    value != System.DBNull.Value ) {
                    DateTime dt;
                    // Parse check and format choice match PaintCell: hide flags first, then the
                    // style's Format string, then MM/dd/yyyy.
                    if (DateTime.TryParse(formattedValue.ToString(), out dt)) {

                        if (HideDay) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/yyyy");
                        } else if (HideDayAndMonth) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "yyyy");
                        } else if (HideYear) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/dd");
                        } else if (string.IsNullOrEmpty(cellStyle.Format) || !(formattedValue is string) || (formattedValue is String && string.IsNullOrEmpty(StringTools.GetString(formattedValue)))) {
                            newText = DateTimeToString(DataTools.ToType<DateTime?>(formattedValue), "MM/dd/yyyy");

                        } else {
                            newText = StringTools.GetString(formattedValue);
                        }
                    } else {
                        newText = formattedValue.ToString();
                    }
                }

                DataGridHelpers.DrawText( CellType.Date, graphics, this.DataGridView, this.Selected, this.DataGridView.Enabled, readOnly, cellBounds, rowIndex, this.ColumnIndex, cellStyle, ref newText );
            }
        }
    }
}
