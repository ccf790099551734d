/*
 * Provides a DataGridView column whose cells are edited through a BMaskedTextBox that uses a mask
 * stored on the column. Each cell keeps a reference to its column and reads and writes the mask
 * through it; cell clones keep that reference. When a printable key starts editing,
 * KeyEntersEditMode records the character, and InitializeEditingControl later applies the mask and
 * text and passes that character to the control. DetachEditingControl sets the control's
 * DetachingControl flag while it runs, so nested detach and initialize calls return early until
 * the control text is cleared. Paint draws the background, border and text itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using LanbeLia.Controls.Internal;
using System.ComponentModel.Design;
using System.ComponentModel;
using LanbeLia.UserInterface;
using System.Data.SqlTypes;
using LanbeLia.Controls.Common;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    public class DataGridViewBMaskedTextBoxColumn : DataGridViewTextBoxColumn
    {
        private string _Mask = string.Empty;
        [System.ComponentModel.DefaultValue("")]
        [Description("Sets the format mask for this text box"), Category("Behavior")]
        public string Mask
        {
            get { return _Mask; }
            set
            {
                if (_Mask == value) return;

                _Mask = value;
            }
        }


        public DataGridViewBMaskedTextBoxColumn()
            : base()
        {
            // The template cell is bound to this column, so cells cloned from it read the mask
            // from this column.
            this.CellTemplate = new DataGridViewBMaskedTextBoxCell(this);
        }

        public override object Clone()
        {
            DataGridViewBMaskedTextBoxColumn c = (DataGridViewBMaskedTextBoxColumn)base.Clone();
            // _Mask is declared on this class, so it is copied here for the clone to keep the same
            // mask.
            c._Mask = _Mask;
            return c;
        }
    }

    public class DataGridViewBMaskedTextBoxCell : DataGridViewTextBoxCell
    {
        private DataGridViewBMaskedTextBoxColumn parent;
        private bool _EnteredWithValidKey = false;
        private char _entryChar;
        #region props
        /// <summary>
        /// Shared by every cell of the column: setting it through one cell changes the mask for all
        /// of them.
        /// </summary>
        public string Mask
        {
            get { return parent.Mask; }
            set { parent.Mask = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public char EntryChar
        {
            get { return _entryChar; }
            set
            {
                if (_entryChar == value) return;
                _entryChar = value;
            }
        }
        #endregion

        #region init
        public DataGridViewBMaskedTextBoxCell(DataGridViewBMaskedTextBoxColumn _parent)
        {
            this.parent = _parent;
        }
        /// <summary>
        /// This constructor leaves parent null; a cell gets its column only through the other
        /// constructor or through Clone.
        /// </summary>
        public DataGridViewBMaskedTextBoxCell() : this(null) { }

        /// <summary>
        /// Tells the grid to use a BMaskedTextBox as the editing control for this cell.
        /// </summary>
        public override Type EditType { get { return typeof(BMaskedTextBox); } }

        #endregion

        #region overrides
        public override void DetachEditingControl()
        {
            BMaskedTextBox ctl = this.DataGridView.EditingControl as BMaskedTextBox;
            if (ctl != null)
            {
                // A detach already running on this control makes this nested call do nothing.
                if (ctl.DetachingControl)
                    return;
                ctl.DetachingControl = true;
            }
            base.DetachEditingControl();
            // Cleared so the next edit session does not replay a key from this one.
            _EnteredWithValidKey = false;
            if (ctl != null)
            {
                // The text is cleared while DetachingControl is still true, and the flag is reset
                // only afterwards.
                ctl.Text = string.Empty;
                ctl.DetachingControl = false;
            }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            BMaskedTextBox ctl = this.DataGridView.EditingControl as BMaskedTextBox;
            if (ctl == null)
                return;
            // Initialization is skipped while a detach is clearing the control.
            if (ctl.DetachingControl)
                return;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            BMaskedTextBox tb = this.DataGridView.EditingControl as BMaskedTextBox;
            // This changes the style object passed in, not a copy.
            dataGridViewCellStyle.BackColor = BControlColors.EditModeColor;
            if (tb != null)
            {
                ctl.Mask = Mask;
                tb.Text = initialFormattedValue.ToString();
                tb.ValidGridKeyPress = false;
                tb.Margin = new Padding(0, 0, 0, 0);
                tb.Height = this.DataGridView.CurrentRow.Height;
                // When a printable key opened the editor, that character goes to the control
                // through EnterEditMode.
                if (_EnteredWithValidKey && !char.IsControl(this.EntryChar))
                {
                    tb.ValidGridKeyPress = true;
                    tb.EnterEditMode(this.EntryChar);
                }
            }

        }


        public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            // The base method always receives false here, whatever the grid passed in.
            singleVerticalBorderAdded = false;
            base.PositionEditingControl(setLocation, setSize, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }


        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Reset on every key, so only the branches below can mark a valid entry.
            this._EnteredWithValidKey = false;
            if (!KeyPressManager.IsCharacterKey(e.KeyCode))
                return base.KeyEntersEditMode(e);
            if (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
            {
                // NumPad0 to NumPad9 have key values 96 to 105, and subtracting 48 gives the
                // character codes of '0' to '9'. For example, NumPad5 is 101, and 101 - 48 = 53,
                // which is '5'.
                int entryInt = e.KeyValue;
                entryInt -= 48;
                this.EntryChar = entryInt.ToType<char>();
                _EnteredWithValidKey = true;
            }
            else if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Divide) ||
                (e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.Oem102))
            {
                char charKey = KeyPressManager.GetCharFromKeyEvent(e);
                // Ctrl combinations and control characters do not count as an entry character.
                if (!char.IsControl(charKey) && !e.Control)
                {
                    this.EntryChar = charKey;
                    _EnteredWithValidKey = true;
                }
                else
                    _EnteredWithValidKey = false;

            }
            else if ((e.KeyCode == Keys.Space))
            {
                this.EntryChar = ' ';
                _EnteredWithValidKey = true;
            }
            // The base method decides whether editing actually starts; the recorded character is
            // only used if it does.
            return base.KeyEntersEditMode(e);
        }


        public override object Clone()
        {
            DataGridViewBMaskedTextBoxCell c = (DataGridViewBMaskedTextBoxCell)base.Clone();

            // The clone shares the same column, so it keeps reading that column's mask.
            c.parent = this.parent;


            return c;
        }
        #endregion
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground;
                // The selection colour is used only when the cell or its row is selected and the
                // grid has focus or uses full-row selection. Otherwise the normal back colour is
                // used.
                if (this.Selected || this.DataGridView.Rows[rowIndex].Selected)
                {
                    if (this.DataGridView.Focused || this.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                    {
                        Color selectionColor = cellStyle.SelectionBackColor;
                        cellBackground = new SolidBrush(selectionColor);
                    }
                    else
                        cellBackground = new SolidBrush(cellStyle.BackColor);
                }
                else
                    cellBackground = new SolidBrush(cellStyle.BackColor);

                graphics.FillRectangle(cellBackground, cellBounds);
                // The brush is created for each paint, so it is disposed right after the fill.
                cellBackground.Dispose();
            }
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            string txt = string.Empty;
            // Both null and DBNull are painted as empty text.
            if (value != null && value != DBNull.Value)
                txt = value.ToString();

            // When the foreground is not requested, painting ends after the background and border.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) != DataGridViewPaintParts.ContentForeground) return;

            bool isReadOnly = DataGridHelpers.IsCellReadOnly(this, this.DataGridView, parent, rowIndex, this.ColumnIndex);

            // The raw value's string is drawn rather than formattedValue. The read-only state is
            // worked out from the cell, the grid and the column.
            DataGridHelpers.DrawText(CellType.Text, graphics, this.DataGridView, Selected, DataGridView.Enabled, isReadOnly, cellBounds, rowIndex, ColumnIndex, cellStyle, ref txt);
        }
    }
}
