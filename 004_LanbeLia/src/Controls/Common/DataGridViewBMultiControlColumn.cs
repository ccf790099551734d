/*
 * A grid column whose cells can be edited as one of several control kinds, with the kind chosen
 * for each row by a caller-supplied delegate. For each kind the column creates and hides its own
 * sub-column, and its clones share those sub-columns by reference. OnGetControlType asks
 * GetControlType, or failing that GetControlTypeWithColumnIndex, for a row's kind. It stores the
 * answer both on the column and on that row's DataGridViewBMultiControlCell. While the grid is
 * detaching its editing control, it returns the stored kind instead of asking again. The grid's
 * mouse-leave and tooltip events are passed on to the GL number sub-column, but only for rows
 * whose kind is GLNumber.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common {
    public class DataGridViewBMultiControlColumn : DataGridViewTextBoxColumn {
        /// <summary>
        /// The editor kinds a delegate may return. Of these, GLNumber is the only one this column
        /// tests for itself, in the mouse-leave and tooltip handlers.
        /// </summary>
        public enum ColumnEditType {
            TextBox,
            NumberBox,
            MaskedTextBox,
            MultiMaskedTextBox,
            ComboBox,
            DateTextBoxWithLookup,
            LookupTextBox,
            LookupMaskedTextBox,
            GLNumber,
            LinkLabel,
            AsteriskTextBox,
            AsteriskNumberBox,
            AsteriskLinkLabel,
            CalcNumberBox,
        }

        public DataGridViewBNumberBoxColumn NumberBoxColumn {
            get {
                return _NumberBoxColumn;
            }
        }

        public DataGridViewBComboBoxColumn ComboBoxColumn  {
            get {
                return _ComboBoxColumn;
            }
        }

        public DataGridViewBLinkLabelColumn LinkLabelColumn {
            get {
                return _LinkLabelColumn;
            }
        }

        public DataGridViewGLNumberColumn GLNumberColumn {
            get {
                return _GLNumberColumn;
            }
        }

        public DataGridViewBLookupTextBoxColumn LookupTextBoxColumn {
            get {
                return _LookupTextBoxColumn;
            }
        }


        public DataGridViewBLookupMaskedTextBoxColumn LookupMaskedTextBoxColumn {
            get {
                return _LookupMaskedTextBoxColumn;
            }
        }


        public DataGridViewBAsteriskNumberBoxColumn AsteriskNumberBoxColumn {
            get {
                return _AsteriskNumberBoxColumn;
            }
        }

        public DataGridViewBCalcNumberBoxColumn CalcNumberBoxColumn {
            get {
                return _CalcNumberBoxColumn;
            }
        }

        public DataGridViewBAsteriskTextBoxColumn AsteriskTextBoxColumn {
            get {
                return _AsteriskTextBoxColumn;
            }
        }

        public DataGridViewBAsteriskLinkLabelColumn AsteriskLinkLabelColumn {
            get {
                return _AsteriskLinkLabelColumn;
            }
        }

        public DataGridViewBDateTextBoxColumn DateTextBoxColumn {
            get {
                return _DateTextBoxColumn;
            }
        }

        /// <summary>
        /// The last kind returned by either delegate, for whichever row asked most recently. It
        /// starts as TextBox, the enum's zero value, until a delegate has been called. During a
        /// detach it is the fallback when no multi-control cell can be found for the row.
        /// </summary>
        private ColumnEditType previousControlType;

        /// <summary>
        /// When both delegates are set, this one wins everywhere in this class, and
        /// GetControlTypeWithColumnIndex is not called.
        /// </summary>
        [Category("_MultiColumn")]
        public GetColumnControlType GetControlType;

        public GetColumnControlTypeWithIndex GetControlTypeWithColumnIndex;

        /// <summary>
        /// Each sub-column is created with this column and hidden in the constructor. Clone copies
        /// the reference rather than making a new instance.
        /// </summary>
        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBNumberBoxColumn _NumberBoxColumn = new DataGridViewBNumberBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBComboBoxColumn _ComboBoxColumn = new DataGridViewBComboBoxColumn();


        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLinkLabelColumn _LinkLabelColumn = new DataGridViewBLinkLabelColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewGLNumberColumn _GLNumberColumn = new DataGridViewGLNumberColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLookupTextBoxColumn _LookupTextBoxColumn = new DataGridViewBLookupTextBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLookupMaskedTextBoxColumn _LookupMaskedTextBoxColumn = new DataGridViewBLookupMaskedTextBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskNumberBoxColumn _AsteriskNumberBoxColumn = new DataGridViewBAsteriskNumberBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBCalcNumberBoxColumn _CalcNumberBoxColumn = new DataGridViewBCalcNumberBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskTextBoxColumn _AsteriskTextBoxColumn = new DataGridViewBAsteriskTextBoxColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskLinkLabelColumn _AsteriskLinkLabelColumn = new DataGridViewBAsteriskLinkLabelColumn();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBDateTextBoxColumn _DateTextBoxColumn = new DataGridViewBDateTextBoxColumn();

        /// <summary>
        /// Keys compare case-insensitively under invariant-culture rules, so two keys that differ
        /// only in case name the same entry.
        /// </summary>
        private Dictionary<string, string> dictGLDescriptions = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The cell template is given this column, so cells made from it are built with a reference
        /// back to the column.
        /// </summary>
        public DataGridViewBMultiControlColumn() {
            CellTemplate = new DataGridViewBMultiControlCell(this);
            _ComboBoxColumn.Visible = false;
            _NumberBoxColumn.Visible = false;
            _LinkLabelColumn.Visible = false;
            _GLNumberColumn.Visible = false;
            _LookupTextBoxColumn.Visible = false;
            LookupMaskedTextBoxColumn.Visible = false;
            _AsteriskNumberBoxColumn.Visible = false;
            _AsteriskTextBoxColumn.Visible = false;
            _AsteriskLinkLabelColumn.Visible = false;
            _CalcNumberBoxColumn.Visible = false;
            _DateTextBoxColumn.Visible = false;
        }

        /// <summary>
        /// True when either delegate is set. Only one of them is needed for per-row kinds to work.
        /// </summary>
        public bool HasGetControlTypeEvent() {
            if (GetControlType != null || GetControlTypeWithColumnIndex != null) return true;
            return false;
        }

        /// <summary>
        /// Passed to GetControlTypeWithColumnIndex so that one handler can serve several columns
        /// and tell them apart by ColumnIndex.
        /// </summary>
        public class GetColumnControlTypeArgs {
            private int _ColumnIndex;

            public int ColumnIndex {
                get {
                    return _ColumnIndex;
                }
            }
            private int _GridRowIndex;

            public int GridRowIndex {
                get {
                    return _GridRowIndex;
                }
            }

            public GetColumnControlTypeArgs(int columnIndex, int gridRowIndex) {
                _ColumnIndex = columnIndex;
                _GridRowIndex = gridRowIndex;
            }
        }

        /// <summary>
        /// The kind is recomputed on every call except during a detach, and each recomputation
        /// overwrites the stored kinds.
        /// </summary>
        public ColumnEditType OnGetControlType(int gridRowIndex) {
            // When detaching control, do not call get control type when DT[x] is empty 
            // to keep the correct control column/template type before the event triggers
            // getting called again

            if (DataGridView != null
                && DataGridView is LanbeLia.Controls.Internal.BDoubleBufferDataGridView
                && ((LanbeLia.Controls.Internal.BDoubleBufferDataGridView)DataGridView).DetachingControl) {
                // The bounds check avoids indexing the grid with a header row or an unattached
                // column index. The kind stored on the cell keeps the editor type the same as when
                // editing began.
                DataGridViewCell cell = null;
                if (Index >= 0 && gridRowIndex >= 0) cell = DataGridView[Index, gridRowIndex];
                
                if (cell != null && cell is LanbeLia.Controls.Common.DataGridViewBMultiControlCell) {
                    return ((LanbeLia.Controls.Common.DataGridViewBMultiControlCell)cell).PreviousControlType;
                }

                // Reached when the row's cell is not a multi-control cell or an index is negative.
                return previousControlType;
            }

            // Example: if GetControlType returns GLNumber for row 3, previousControlType and the
            // PreviousControlType of cell [Index, 3] both become GLNumber. A later call for row 3
            // made during a detach then returns GLNumber without calling the delegate.
            if (DataGridView != null && GetControlType != null) {
                previousControlType = GetControlType(gridRowIndex);

                DataGridViewCell cell = null;
                if (Index >= 0 && gridRowIndex >= 0) cell = DataGridView[Index, gridRowIndex];

                if (cell != null && cell is LanbeLia.Controls.Common.DataGridViewBMultiControlCell)
                {
                    ((LanbeLia.Controls.Common.DataGridViewBMultiControlCell)cell).PreviousControlType = previousControlType;
                }
            }
            else if (DataGridView != null && GetControlTypeWithColumnIndex != null) {
                // This column's own Index is passed as the column index. The event handlers below
                // pass e.ColumnIndex instead.
                GetColumnControlTypeArgs e = new GetColumnControlTypeArgs(Index, gridRowIndex);
                previousControlType = GetControlTypeWithColumnIndex(e);

                DataGridViewCell cell = null;
                if (Index >= 0 && gridRowIndex >= 0) cell = DataGridView[Index, gridRowIndex];
                
                if (cell != null && cell is LanbeLia.Controls.Common.DataGridViewBMultiControlCell)
                {
                    ((LanbeLia.Controls.Common.DataGridViewBMultiControlCell)cell).PreviousControlType = previousControlType;
                }
            }

            // If there is no grid or no delegate, this returns the stored previousControlType
            // unchanged.
            return previousControlType;
        }


        /// <summary>
        /// The clone and the original share the same sub-column instances. A setting changed
        /// through one column's sub-column properties is therefore seen by the other as well.
        /// </summary>
        public override object Clone() {
            var cloned = (DataGridViewBMultiControlColumn)base.Clone();

            cloned._ComboBoxColumn = _ComboBoxColumn;
            cloned._NumberBoxColumn = _NumberBoxColumn;
            cloned._LinkLabelColumn = _LinkLabelColumn;
            cloned._GLNumberColumn = _GLNumberColumn;
            cloned._LookupTextBoxColumn = _LookupTextBoxColumn;
            cloned._LookupMaskedTextBoxColumn = _LookupMaskedTextBoxColumn;
            cloned._AsteriskNumberBoxColumn = _AsteriskNumberBoxColumn;
            cloned._AsteriskTextBoxColumn = _AsteriskTextBoxColumn;
            cloned._AsteriskLinkLabelColumn = _AsteriskLinkLabelColumn;
            cloned._CalcNumberBoxColumn = _CalcNumberBoxColumn;
            cloned._DateTextBoxColumn = _DateTextBoxColumn;

            return cloned;
        }

        /// <summary>
        /// Removing the handler before adding it keeps a single subscription when this runs more
        /// than once for the same grid.
        /// </summary>
        protected override void OnDataGridViewChanged() {
            base.OnDataGridViewChanged();
            if (DataGridView != null) {
                DataGridView.CellToolTipTextNeeded -= DataGridView_CellToolTipTextNeeded;
                DataGridView.CellToolTipTextNeeded += DataGridView_CellToolTipTextNeeded;
                DataGridView.CellMouseLeave -= DataGridView_CellLeave;
                DataGridView.CellMouseLeave += DataGridView_CellLeave;
            }
        }


        /// <summary>
        /// Wired to CellMouseLeave for the whole grid, so it runs for cells in every column, not
        /// only this one.
        /// </summary>
        public void DataGridView_CellLeave(object sender, DataGridViewCellEventArgs e) {
            // Negative row indexes are header rows, which have no per-row kind.
            if (e.RowIndex < 0) return;
            // Without a delegate, no row can be GLNumber, so nothing is passed on.
            if (GLNumberColumn == null
                || (GetControlTypeWithColumnIndex == null && GetControlType == null)) return;

            // On this path the check goes through OnGetControlType, which also refreshes the kinds
            // stored on the column and the cell.
            if (GetControlType != null) {
                if (OnGetControlType(e.RowIndex) != ColumnEditType.GLNumber) return;
            }
            else if (GetControlTypeWithColumnIndex != null) {
                // On this path the delegate is called directly with the column index from the
                // event, so the stored kinds are not updated.
                var args = new GetColumnControlTypeArgs(e.ColumnIndex, e.RowIndex);
                if (GetControlTypeWithColumnIndex(args) != ColumnEditType.GLNumber) return;       
            }
    
            // Reached only when the row's kind is GLNumber.
            GLNumberColumn.DataGridView_CellLeave(sender, e);
        }

        /// <summary>
        /// Uses the same kind checks as DataGridView_CellLeave. It also returns early when this
        /// column is hidden, so hidden columns show no GL tooltips.
        /// </summary>
        public void DataGridView_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e) {
            if (e.RowIndex < 0 || !Visible) return;
            if (GLNumberColumn == null
                || (GetControlTypeWithColumnIndex == null && GetControlType == null)) return;

            if (GetControlType != null) {
                if (OnGetControlType(e.RowIndex) != ColumnEditType.GLNumber) return;
            }
            else if (GetControlTypeWithColumnIndex != null) {
                var args = new GetColumnControlTypeArgs(e.ColumnIndex, e.RowIndex);
                if (GetControlTypeWithColumnIndex(args) != ColumnEditType.GLNumber) return;
            }

            // This column's Index is passed so the GL number sub-column can work with this
            // column's cells rather than its own.
            GLNumberColumn.CellToolTipTextNeeded(sender, e, Index);
        }
    }
    
}
