using System;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common {
    public class DataGridViewBLookupMaskedTextBoxCell : DataGridViewBLookupTextBoxCell {
        public string[] MaskList {
            get {
                return ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).MaskList;
            }
            set {
                ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).MaskList = value;
            }
        }

        public string InputMask {
            get {
                return ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).InputMask;
            }
            set {
                ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).InputMask = value;
            }
        }

        public char? PromptChar {
            get {
                return ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).PromptChar;
            }
            set {
                ((DataGridViewBLookupMaskedTextBoxColumn)this.parent).PromptChar = value;
            }
        }
        public DataGridViewBLookupMaskedTextBoxCell(DataGridViewBLookupMaskedTextBoxColumn _parent) {
            parent = _parent;
        }
        public DataGridViewBLookupMaskedTextBoxCell() : this(null) { }

        public override Type EditType {
            get {
                return typeof(BLookupMaskedTextBox);
            }
        }

        public override void DetachEditingControl() {
            var ctrl = DataGridView.EditingControl as BLookupMaskedTextBox;
            if (ctrl != null) {
                // Guards against re-entry, because the base detach and cell changes can call back
                // into this method.
                if (ctrl.DetachingControl) return;
                ctrl.DetachingControl = true;
                // Rows other than the new row go through the full detach below. For the new row,
                // only the base detach and the text reset at the end run.
                if (DataGridView.CurrentCell == null || DataGridView.NewRowIndex != DataGridView.CurrentCell.RowIndex) {

                    if (ctrl.EditMode) {
                        var cellRef = DataGridView.CurrentCell;

                        // The restore runs later on the UI thread. By then the grid has finished
                        // moving to the new cell, so putting back the old cell, firing the record
                        // event and restoring the current cell all happen after the base detach
                        // below. This assumes a SynchronizationContext is installed, as it is on a
                        // Windows Forms UI thread.
                        System.Threading.SynchronizationContext.Current.Post(delegate(object state) {
                            var currentCell = DataGridView.CurrentCell;
                            // Each cell is reassigned only if it still belongs to this grid. A row
                            // removed in the meantime leaves a cell whose DataGridView is
                            // different, and assigning it would throw.
                            if (cellRef != null && cellRef.DataGridView == DataGridView) DataGridView.CurrentCell = cellRef;
                            ctrl.FireRecordLoadedOrCleared();
                            if (DataGridView is BDataGridViewEdit) ((BDataGridViewEdit)DataGridView).DiscardNextMouseClick = true;
                            if (currentCell != null && currentCell.DataGridView == DataGridView) DataGridView.CurrentCell = currentCell;
                            DataGridView.Invalidate();
                            // Calling Clear Events here prevents the GET events from firing when DataGridView.EditingControl is assigned a new control value.  It can cause unwanted 
                            // text to be entered into the data grid cell.
                            CleanupEvents(ctrl);
                        }, null);

                    }
                    // LeaveInEditMode wraps the switch out of edit mode. The control then sees
                    // this as a detach and not as a user leaving the field.
                    ctrl.LeaveInEditMode = true;
                    ctrl.EditMode = false;
                    ctrl.LeaveInEditMode = false;
                    // Reads EditMode again after the switch. The value is written back only if the
                    // control stayed in edit mode.
                    if (DataGridView != null && DataGridView.CurrentCell != null && ctrl.EditMode) {
                        DataGridView.CurrentCell.Value = UserInterface.ControlManager.GetValue(ctrl);
                    }
                }
            }

            // Runs for every cell, including non-masked editors and the new row. The text reset
            // then keeps old text from showing up when the control is reused for another cell. The
            // DetachingControl flag is cleared last, so re-entrant calls during the base detach
            // return early.
            base.DetachEditingControl();
            if (ctrl != null) {
                ctrl.Text = string.Empty;
                ctrl.DetachingControl = false;
            }
        }
        /// <summary>
        /// Unhooks the record and lookup handlers so a reused editor does not raise events into
        /// this cell. Assumes the control is a BLookupMaskedTextBox, since the cast result is not
        /// null-checked.
        /// </summary>
        public override void CleanupEvents(Control control) {
            base.CleanupEvents(control);
            BLookupMaskedTextBox ctrl = control as BLookupMaskedTextBox;

            ctrl.RecordLoaded -= RecordLoaded;
            ctrl.RecordCleared -= RecordCleared;

            ctrl.OnGetSearchResults -= OnGetSearchResults;
            ctrl.OnIsValidValue -= OnIsValidValue;
            ctrl.OnLookingUp -= OnLookingUp;
            ctrl.OnSuppressUserPrompt -= OnSuppressUserPrompt;

        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // If the current value has been set, we are just opening the editor without changes
            // so we can skip the eventine
            if (DataGridView.EditingControl != null && !string.IsNullOrEmpty(DataGridView.EditingControl.Text)) {
                return;
            }

            BLookupMaskedTextBox ctrl = DataGridView.EditingControl as BLookupMaskedTextBox;
            // When the cell is closing, don't process initializing.  Some controls are using get events to extend the code,
            // and exceptions can be thrown in those events because of different data, such as the RecordID, being present.
            if (ctrl == null || ctrl.DetachingControl) return;

            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
        }
        public override void InitializeEditingControlHelper(Control control, object value, bool enteredWithValidKey, bool enteredWithLookup, char entryChar) {


            BLookupMaskedTextBox ctrl = control as BLookupMaskedTextBox;

            // When the cell is closing, don't process initializing.  Some controls are using get events to extend the code,
            // and exceptions can be thrown in those events because of different data, such as the RecordID, being present.
            if (ctrl == null || ctrl.DetachingControl) return;

            // Masks come from the owning column and are pushed to the editor before base
            // initialization, which may set the value and so depend on the mask.
            ctrl.MaskList = MaskList;
            ctrl.InputMask = InputMask;
            // PromptChar is applied only when the column sets one, so the editor's own prompt
            // stays otherwise.
            if (PromptChar != null && ctrl.BMaskedTextBox != null) ctrl.BMaskedTextBox.PromptChar = PromptChar.Value;
            base.InitializeEditingControlHelper(control, value, enteredWithValidKey, enteredWithLookup, entryChar);

        }
        public override object Clone() {
            DataGridViewBLookupMaskedTextBoxCell cell = (DataGridViewBLookupMaskedTextBoxCell)base.Clone();
            // The parent column reference is copied because the base clone does not carry it. The
            // mask properties read through it and would fail on a null parent.
            cell.parent = this.parent;
            return cell;
        }
    }
}
