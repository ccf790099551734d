/*
 * Extends the grid's text-box cell so that one column can edit each row with a different kind of
 * control. For every row it asks the owning column which edit kind applies, then hands that row's
 * work to one of eleven helper cells; when a column is given, each helper is built from the
 * column's matching sub-column. The kind decides the editing control type, where the value is read
 * from, formatting, parsing, editing setup, mouse and key handling, and painting. Without a
 * control-type event the cell behaves as a plain text cell. KeyEntersEditMode records how editing
 * began, and InitializeEditingControl passes that on and resets it. DetachEditingControl pads the
 * value, closes the control's edit state and writes the value into the row's bound column.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Threading;
using System.Text;

using MelveTor.Tools;

using LanbeLia.Controls.Internal;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// State that a helper holds lives on this one cell object, so it reflects whichever row last
    /// touched it. Examples are ShowAsterisk, set while a value is read, and ShowUnderline, set
    /// while the mouse moves. For this reason each method works out the edit kind from its own row
    /// index before it uses a helper.
    /// </summary>
    public class DataGridViewBMultiControlCell : DataGridViewTextBoxCell
    {
        #region Constructors

        /// <summary>
        /// Owning column, which supplies the control-type callback, the sub-columns handed to the
        /// helpers and the fallback DataPropertyName. It is null only after the parameterless
        /// constructor. DataPropertyName and DetachEditingControl test for null, but
        /// HasGetControlTypeEvent, OnGetControlType and the two GetControlType properties read it
        /// directly, so those need a column first.
        /// </summary>
        private DataGridViewBMultiControlColumn parent;

        /// <summary>
        /// Set by KeyEntersEditMode when a printable key or a number-pad digit starts the edit, and
        /// read by InitializeEditingControl together with EntryChar. Both flags are reset after
        /// most helpers use them, and again after the editing control is detached, so the next edit
        /// starts from a clean state.
        /// </summary>
        private bool _EnteredWithValidKey = false;
        /// <summary>
        /// Set by KeyEntersEditMode only for Ctrl+F, and cleared for other Ctrl combinations and
        /// for non-printable keys. InitializeEditingControl forwards it to the helper for the row's
        /// kind.
        /// </summary>
        private bool _EnteredWithLookup = false;

        /// <summary>
        /// Helper cells, one per edit kind. This class never places them in the grid; it calls
        /// their formatting, parsing, editing-setup, mouse and painting routines, passing this
        /// cell's row and grid. Both constructor branches assign every helper, and Clone gives the
        /// copy its own clone of each, so none of these references is null once construction ends.
        /// </summary>
        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBComboBoxCell _ComboBoxCell;

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBNumberBoxCell _NumberBoxCell;

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLinkLabelCell _LinkLabelCell;

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewGLNumberCell _GLNumberCell;

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLookupTextBoxCell _LookupTextBoxCell;

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBLookupMaskedTextBoxCell _LookupMaskedTextBoxCell;

        #region Old Cell Types

        /// <summary>
        /// These helpers also have field initializers, but both constructor branches assign all
        /// five again. The instances actually in use are therefore always the ones built in the
        /// constructor.
        /// </summary>
        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskNumberBoxCell _AsteriskNumberBoxCell = new DataGridViewBAsteriskNumberBoxCell();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBCalcNumberBoxCell _CalcNumberBoxCell = new DataGridViewBCalcNumberBoxCell();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskTextBoxCell _AsteriskTextBoxCell = new DataGridViewBAsteriskTextBoxCell();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBAsteriskLinkLabelCell _AsteriskLinkLabelCell = new DataGridViewBAsteriskLinkLabelCell();

        [Category("_MultiColumn")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        private DataGridViewBDateTextBoxCell _DateTextBoxCell = new DataGridViewBDateTextBoxCell();

        #endregion

        DataGridViewBMultiControlColumn.ColumnEditType _PreviousControlType;
        public DataGridViewBMultiControlColumn.ColumnEditType PreviousControlType
        {
            get
            {
                return _PreviousControlType;
            }
            set
            {
                if (_PreviousControlType == value)
                    return;
                _PreviousControlType = value;
            }
        }

        /// <summary>
        /// Returns the parent column's callback unchanged and, like the other parent pass-throughs,
        /// needs a parent.
        /// </summary>
        public GetColumnControlType GetControlType
        {
            get
            {
                return parent.GetControlType;
            }
        }

        public GetColumnControlTypeWithIndex GetControlTypeWithColumnIndex
        {
            get
            {
                return parent.GetControlTypeWithColumnIndex;
            }
        }

        /// <summary>
        /// Character that started the current edit; KeyEntersEditMode sets it and
        /// InitializeEditingControl hands it to the helper. Unlike the two entry flags it is never
        /// cleared, so it keeps its last value until another printable key or number-pad digit
        /// replaces it.
        /// </summary>
        char _entryChar;
        public char EntryChar
        {
            get
            {
                return _entryChar;
            }
            set
            {
                if (_entryChar == value)
                    return;
                _entryChar = value;
            }
        }


        /// <summary>
        /// Forwards to the base. Paint works out read-only state separately through
        /// DataGridHelpers.IsCellReadOnly and pushes it into the helpers' columns.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// Read-only access to the helpers. The references change only in the constructor, and in
        /// Clone on the copy.
        /// </summary>
        public DataGridViewBComboBoxCell ComboBoxCell
        {
            get
            {
                return _ComboBoxCell;
            }
        }

        public DataGridViewBNumberBoxCell NumberBoxCell
        {
            get
            {
                return _NumberBoxCell;
            }
        }

        public DataGridViewBLinkLabelCell LinkLabelCell
        {
            get
            {
                return _LinkLabelCell;
            }
        }

        public DataGridViewGLNumberCell GLNumberCell
        {
            get
            {
                return _GLNumberCell;
            }
        }

        public DataGridViewBLookupTextBoxCell LookupTextBoxCell
        {
            get
            {
                return _LookupTextBoxCell;
            }
        }

        public DataGridViewBLookupMaskedTextBoxCell LookupMaskedTextBoxCell
        {
            get
            {
                return _LookupMaskedTextBoxCell;
            }
        }

        public DataGridViewBAsteriskNumberBoxCell AsteriskNumberBoxCell
        {
            get
            {
                return _AsteriskNumberBoxCell;
            }
        }

        public DataGridViewBCalcNumberBoxCell CalcNumberBoxCell
        {
            get
            {
                return _CalcNumberBoxCell;
            }
        }

        public DataGridViewBAsteriskTextBoxCell AsteriskTextBoxCell
        {
            get
            {
                return _AsteriskTextBoxCell;
            }
        }

        public DataGridViewBAsteriskLinkLabelCell AsteriskLinkLabelCell
        {
            get
            {
                return _AsteriskLinkLabelCell;
            }
        }

        public DataGridViewBDateTextBoxCell DateTextBoxCell
        {
            get
            {
                return _DateTextBoxCell;
            }
        }

        #region DataPropertyName
        /// <summary>
        /// Resolves the data column name for this cell's own RowIndex: the active sub-column's
        /// DataPropertyName if it is set, otherwise the parent's. Take a parent bound to "Amount"
        /// and a NumberBox row whose number-box sub-column names "Qty": the result is "Qty", and
        /// "Amount" if the sub-column's name is empty. DetachEditingControl compares this result
        /// with the parent's name to decide whether to write the edited value into the data row
        /// itself.
        /// </summary>
        public string DataPropertyName
        {
            get
            {
                // With no column there are no names to resolve. The empty result also makes the
                // write-back in DetachEditingControl skip.
                if (parent == null)
                {
                    return string.Empty;
                }

                // Kinds without a case here fall back to the parent's name, even when their
                // sub-column has a name of its own. These are MaskedTextBox, MultiMaskedTextBox
                // and AsteriskLinkLabel.
                switch (OnGetControlType(RowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        if (!string.IsNullOrEmpty(parent.ComboBoxColumn.DataPropertyName))
                            return parent.ComboBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        if (!string.IsNullOrEmpty(parent.NumberBoxColumn.DataPropertyName))
                            return parent.NumberBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        if (!string.IsNullOrEmpty(parent.LinkLabelColumn.DataPropertyName))
                            return parent.LinkLabelColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        if (!string.IsNullOrEmpty(parent.GLNumberColumn.DataPropertyName))
                            return parent.GLNumberColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        if (!string.IsNullOrEmpty(parent.LookupTextBoxColumn.DataPropertyName))
                            return parent.LookupTextBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        if (!string.IsNullOrEmpty(parent.LookupMaskedTextBoxColumn.DataPropertyName))
                            return parent.LookupMaskedTextBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                        if (!string.IsNullOrEmpty(parent.AsteriskNumberBoxColumn.DataPropertyName))
                            return parent.AsteriskNumberBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                        if (!string.IsNullOrEmpty(parent.CalcNumberBoxColumn.DataPropertyName))
                            return parent.CalcNumberBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskTextBox:
                        if (!string.IsNullOrEmpty(parent.AsteriskTextBoxColumn.DataPropertyName))
                            return parent.AsteriskTextBoxColumn.DataPropertyName;
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                        if (!string.IsNullOrEmpty(parent.DateTextBoxColumn.DataPropertyName))
                            return parent.DateTextBoxColumn.DataPropertyName;
                        break;
                }

                return parent.DataPropertyName;
            }
        }
        #endregion

        /// <summary>
        /// Each helper receives the parent's matching sub-column. Without a parent, the helpers are
        /// built with their parameterless constructors instead. Paint checks _NumberBoxCell.Parent
        /// for null before it touches any helper's Parent.
        /// </summary>
        public DataGridViewBMultiControlCell(DataGridViewBMultiControlColumn _parent)
        {
            parent = _parent;
            if (parent != null)
            {
                _ComboBoxCell = new DataGridViewBComboBoxCell(_parent.ComboBoxColumn);
                _NumberBoxCell = new DataGridViewBNumberBoxCell(_parent.NumberBoxColumn);
                _LinkLabelCell = new DataGridViewBLinkLabelCell(_parent.LinkLabelColumn);
                _GLNumberCell = new DataGridViewGLNumberCell(_parent.GLNumberColumn);
                _LookupTextBoxCell = new DataGridViewBLookupTextBoxCell(_parent.LookupTextBoxColumn);
                _LookupMaskedTextBoxCell = new DataGridViewBLookupMaskedTextBoxCell(_parent.LookupMaskedTextBoxColumn);
                _AsteriskNumberBoxCell = new DataGridViewBAsteriskNumberBoxCell(_parent.AsteriskNumberBoxColumn);
                _AsteriskTextBoxCell = new DataGridViewBAsteriskTextBoxCell(_parent.AsteriskTextBoxColumn);
                _AsteriskLinkLabelCell = new DataGridViewBAsteriskLinkLabelCell(_parent.AsteriskLinkLabelColumn);
                _CalcNumberBoxCell = new DataGridViewBCalcNumberBoxCell(_parent.CalcNumberBoxColumn);
                _DateTextBoxCell = new DataGridViewBDateTextBoxCell(_parent.DateTextBoxColumn);
            }
            else
            {
                _ComboBoxCell = new DataGridViewBComboBoxCell();
                _NumberBoxCell = new DataGridViewBNumberBoxCell();
                _LinkLabelCell = new DataGridViewBLinkLabelCell();
                _GLNumberCell = new DataGridViewGLNumberCell();
                _LookupTextBoxCell = new DataGridViewBLookupTextBoxCell();
                _LookupMaskedTextBoxCell = new DataGridViewBLookupMaskedTextBoxCell();
                _AsteriskNumberBoxCell = new DataGridViewBAsteriskNumberBoxCell();
                _AsteriskTextBoxCell = new DataGridViewBAsteriskTextBoxCell();
                _AsteriskLinkLabelCell = new DataGridViewBAsteriskLinkLabelCell();
                _CalcNumberBoxCell = new DataGridViewBCalcNumberBoxCell();
                _DateTextBoxCell = new DataGridViewBDateTextBoxCell();
            }
        }

        /// <summary>
        /// Builds a cell with no parent and bare helpers. Clone sets parent and fresh helpers on
        /// its copy explicitly rather than relying on what base.Clone produced.
        /// </summary>
        public DataGridViewBMultiControlCell() : this(null) { }
        #endregion Constructors

        #region Methods
        #region EditType
        /// <summary>
        /// The grid uses this type to choose the editing control for the current row, so a row's
        /// kind decides which control appears. Several kinds share a type: NumberBox and
        /// AsteriskNumberBox get BNumberBox, and both link kinds get the framework's plain text-box
        /// editing control. MaskedTextBox, MultiMaskedTextBox, AsteriskTextBox and any unlisted
        /// kind get BTextBox.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // The lookup is skipped when RowIndex is negative, as it is for a shared row, or
                // when the column has no control-type event. Both cases fall back to BTextBox.
                if (HasGetControlTypeEvent() && RowIndex >= 0)
                {
                    DataGridViewBMultiControlColumn.ColumnEditType result = OnGetControlType(RowIndex);

                    switch (result)
                    {
                        case DataGridViewBMultiControlColumn.ColumnEditType.MaskedTextBox:
                            return typeof(BTextBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.MultiMaskedTextBox:
                            return typeof(BTextBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                            return typeof(BComboBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                            return typeof(BNumberBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                            return typeof(DataGridViewTextBoxEditingControl);
                        case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                            return typeof(BGLNumber);
                        case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                            // A lookup helper may carry its own editor type, which wins only if it
                            // derives from BEditAndLookupBase. IsSubclassOf is false for that base
                            // type itself, so only a strict subclass replaces BLookupTextBox.
                            if (_LookupTextBoxCell.EditType != null && _LookupTextBoxCell.EditType.IsSubclassOf(typeof(BEditAndLookupBase)))
                                return _LookupTextBoxCell.EditType;
                            return typeof(BLookupTextBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                            return typeof(BLookupMaskedTextBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                            return typeof(BCalcNumberBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskTextBox:
                            return typeof(BTextBox);
                        case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                            return typeof(BDateTextBoxWithLookup);
                        default:
                            return typeof(BTextBox);
                    }
                }

                return typeof(BTextBox);
            }
        }
        #endregion

        #region GetValue
        /// <summary>
        /// Reads a bound row's value straight from its DataRow, using the DataPropertyName of the
        /// sub-column that matches the row's edit kind. This lets rows of different kinds show
        /// different table columns in one grid column. The base value is returned when a guard
        /// fails, when no DataRow is found, or when the kind has no case. The three asterisk kinds
        /// also refresh their helper's ShowAsterisk flag while reading.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            // We were seeing for rows in the phantom state, (rows that have
            //  not committed any edited values yet ... and which have a new
            //  control type based on a new value, i.e. new row)
            //
            // GetValue was being called on the Row cell for the row
            //  based on the column status from the previous/currently selected
            //  row.
            //
            // if we are asked for a value when the grid is being
            // loaded, i.e. no binding source, we should avoid accessing
            // any internal value and should always just return an empty
            // string
            if (DataGridView == null ||
                DataGridView as BDoubleBufferDataGridView == null)
            {
                // Covers both a cell that is not yet in a grid and a grid of another type.
                return base.GetValue(rowIndex);
            }

            // Stays null while the grid has no BoundDataTable. Every case below then fails its
            // guard, and the base value is used.
            BDoubleBufferDataGridView bralanorDGV = null;
            if (DataGridView != null && 
                (DataGridView as BDoubleBufferDataGridView).BoundDataTable != null)
            {
                bralanorDGV = DataGridView as BDoubleBufferDataGridView;
            }

            if (HasGetControlTypeEvent())
            {
                // Exclusive upper bound for row indexes: the binding source's Count when there is
                // one, otherwise the table's row count. Without a bound grid it stays 0, which
                // fails every guard that uses it. For example, a 10-row table filtered through a
                // binding source down to 4 rows gives 4, so row 5 falls through to the base value.
                int maxRowIndex = 0;
                if (bralanorDGV != null)
                {
                    maxRowIndex = bralanorDGV.BoundDataTable.Rows.Count;

                    if (bralanorDGV.BindingSource != null)
                    {
                        maxRowIndex = bralanorDGV.BindingSource.Count;
                    }
                }

                // Dispatches on the rowIndex argument rather than this cell's RowIndex, because
                // the grid can ask one cell object for the value of any row.
                switch (OnGetControlType(rowIndex))
                {
                    // The data row is read only when five conditions hold: the sub-column names a
                    // column, the grid is bound, the index lies in [0, maxRowIndex), the table has
                    // that column, and the row is not the grid's new row. A DataRow returns
                    // DBNull.Value for an empty field, so the result here can be DBNull rather
                    // than null.
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.ComboBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.ComboBoxColumn.DataPropertyName) &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            // The grid maps its row index to the underlying DataRow. A null result
                            // falls through to the base value.
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                            {
                                return olvRow[parent.ComboBoxColumn.DataPropertyName];
                            }
                        }
                        break;
                    // Same guard and lookup as the ComboBox case, against the number-box
                    // sub-column.
                    case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.NumberBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.NumberBoxColumn.DataPropertyName) &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.NumberBoxColumn.DataPropertyName];
                        }
                        break;
                    // Same guard and lookup as the ComboBox case, against the calc-number-box
                    // sub-column.
                    case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.CalcNumberBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.CalcNumberBoxColumn.DataPropertyName) &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.CalcNumberBoxColumn.DataPropertyName];
                        }
                        break;
                    // Same guard and lookup as the ComboBox case, against the link-label
                    // sub-column.
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.LinkLabelColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.LinkLabelColumn.DataPropertyName) &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.LinkLabelColumn.DataPropertyName];
                        }
                        break;
                    // Same guard and lookup as the ComboBox case, against the GLNumber sub-column.
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.GLNumberColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.GLNumberColumn.DataPropertyName) &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.GLNumberColumn.DataPropertyName];
                        }
                        break;
                    // Unlike the cases above there is no NewRowIndex test, so only the index bound
                    // keeps the new row out. Once the binding source counts it, for example Count
                    // 6 with NewRowIndex 5, row 5 is read from its data row.
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        // if we are phantom then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.LookupTextBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.LookupTextBoxColumn.DataPropertyName))
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.LookupTextBoxColumn.DataPropertyName];
                        }
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        // if we are phantom then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.LookupMaskedTextBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.LookupMaskedTextBoxColumn.DataPropertyName))
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.LookupMaskedTextBoxColumn.DataPropertyName];
                        }
                        break;
                    // Bounded by the table's row count rather than maxRowIndex, and the guard does
                    // not check that the value column exists. Instead, the value column and the
                    // asterisk column are each checked on their own once the row is found.
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.AsteriskNumberBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < bralanorDGV.BoundDataTable.Rows.Count &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                            {
                                if (olvRow.Table.Columns.Contains(parent.AsteriskNumberBoxColumn.AsteriskDataPropertyName))
                                {
                                    // The asterisk flag is set before the value is returned. It is
                                    // set even when the value column is missing and the base value
                                    // is used instead.
                                    AsteriskNumberBoxCell.ShowAsterisk = DataTools.ToType<bool>(olvRow[parent.AsteriskNumberBoxColumn.AsteriskDataPropertyName]);
                                }
                                if (olvRow.Table.Columns.Contains(parent.AsteriskNumberBoxColumn.DataPropertyName))
                                {
                                    return olvRow[parent.AsteriskNumberBoxColumn.DataPropertyName];
                                }
                            }
                        }
                        break;
                    // Bounded by maxRowIndex like most cases. As with AsteriskNumberBox, each
                    // column's existence is checked separately inside.
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskTextBox:
                        // if we are phantom, or for the new row, then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.AsteriskTextBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            rowIndex != bralanorDGV.NewRowIndex)
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                            {
                                if (olvRow.Table.Columns.Contains(parent.AsteriskTextBoxColumn.AsteriskDataPropertyName))
                                {
                                    AsteriskTextBoxCell.ShowAsterisk = DataTools.ToType<bool>(olvRow[parent.AsteriskTextBoxColumn.AsteriskDataPropertyName]);
                                }

                                if (olvRow.Table.Columns.Contains(parent.AsteriskTextBoxColumn.DataPropertyName))
                                {
                                    return olvRow[parent.AsteriskTextBoxColumn.DataPropertyName];
                                }
                            }
                        }
                        break;
                    // Entered when either the value column or the asterisk column is named, so a
                    // sub-column used only for the flag still updates ShowAsterisk. For example,
                    // with DataPropertyName empty and AsteriskDataPropertyName set, the flag is
                    // set from the row and then the base value is returned.
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        if (bralanorDGV != null && 
                            (!string.IsNullOrEmpty(parent.AsteriskLinkLabelColumn.DataPropertyName) ||
                             !string.IsNullOrEmpty(parent.AsteriskLinkLabelColumn.AsteriskDataPropertyName)))
                        {
                            // if we are phantom, or for the new row, then don't check if the cell
                            // has a row in BoundDataTable for the datapropertyname
                            if (rowIndex >= 0 && rowIndex < maxRowIndex &&
                                rowIndex != bralanorDGV.NewRowIndex)
                            {
                                DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                                if (olvRow != null)
                                {
                                    if (!string.IsNullOrEmpty(parent.AsteriskLinkLabelColumn.AsteriskDataPropertyName) &&
                                        olvRow.Table.Columns.Contains(parent.AsteriskLinkLabelColumn.AsteriskDataPropertyName))
                                    {
                                        AsteriskLinkLabelCell.ShowAsterisk = DataTools.ToType<bool>(olvRow[parent.AsteriskLinkLabelColumn.AsteriskDataPropertyName]);
                                    }

                                    if (!string.IsNullOrEmpty(parent.AsteriskLinkLabelColumn.DataPropertyName) &&
                                        olvRow.Table.Columns.Contains(parent.AsteriskLinkLabelColumn.DataPropertyName))
                                    {
                                        return olvRow[parent.AsteriskLinkLabelColumn.DataPropertyName];
                                    }
                                }
                            }
                        }
                        break;
                    // Like LookupTextBox there is no new-row test; only the index bound keeps the
                    // new row out.
                    case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                        // if we are phantom then don't check if the cell
                        // has a row in BoundDataTable for the datapropertyname 
                        if (!string.IsNullOrEmpty(parent.DateTextBoxColumn.DataPropertyName) &&
                            bralanorDGV != null &&
                            rowIndex >= 0 &&
                            rowIndex < maxRowIndex &&
                            bralanorDGV.BoundDataTable.Columns.Contains(parent.DateTextBoxColumn.DataPropertyName))
                        {
                            DataRow olvRow = bralanorDGV.DataRowFromGridIndex(rowIndex);
                            if (olvRow != null)
                                return olvRow[parent.DateTextBoxColumn.DataPropertyName];
                        }
                        break;
                }
            }

            // Also reached for MaskedTextBox and MultiMaskedTextBox, which never read the data row
            // here.
            return base.GetValue(rowIndex);
        }
        #endregion

        #region GetEditedFormattedValue
        /// <summary>
        /// Formats through the GetFormattedValueWrapper of the helper matching the row's kind.
        /// AsteriskTextBox, MaskedTextBox and MultiMaskedTextBox have no case and use the base
        /// text-box formatting, even though Paint hands AsteriskTextBox to its helper.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(rowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        return ComboBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        return NumberBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        return LinkLabelCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        return GLNumberCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        return LookupTextBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        return LookupMaskedTextBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                        return AsteriskNumberBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                        return CalcNumberBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        return AsteriskLinkLabelCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                    case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                        return DateTextBoxCell.GetFormattedValueWrapper(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                }
            }

            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
        #endregion

        #region ParseFormattedValue
        /// <summary>
        /// Turns edited text back into a cell value through the matching helper. The framework
        /// signature carries no row index, so the kind comes from this cell's RowIndex. The same
        /// three kinds as in formatting fall through to the base parser.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(RowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        return ComboBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        return NumberBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        return LinkLabelCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        return GLNumberCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        return LookupTextBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        return LookupMaskedTextBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                        return AsteriskNumberBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                        return CalcNumberBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        return AsteriskLinkLabelCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                    case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                        return DateTextBoxCell.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
                }
            }

            return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
        }
        #endregion

        #region DetachEditingControl
        /// <summary>
        /// Ends editing in stages. It reads and pads the control's value, and uses members found by
        /// reflection to guard against re-entry and close the control's edit state. It may queue a
        /// deferred record-loaded sequence, then detaches through the base class and writes the
        /// value into the row's own data column when the active sub-column binds elsewhere. Last,
        /// it clears the control. DataGridView is read without a null test at the start, so the
        /// cell must be in a grid.
        /// </summary>
        public override void DetachEditingControl()
        {
            // Captured before the base detach, so the same control can still be cleared and reset
            // at the end of this method.
            Control ctrl = DataGridView.EditingControl;

            // We need to keep a reference to the original value passed in to GetValue so 
            //  that we can write the original value to the cell, if we are trying to exit the 
            // edit state and don't pass validation
            object value = null;

            if (ctrl != null)
            {
                // The raw value is read before any edit-state member of the control changes. This
                // value, after any padding, is what the write-back below stores.
                value = ControlManager.GetValue(ctrl);

                // Process pad character here...
                // so, handle our own padding here
                if (ctrl is BEditAndLookupBase &&
                    (ctrl as BEditAndLookupBase).EditControl is IPadCharactersControl)
                {
                    // Padding needs all of the following: the editing control wraps an inner
                    // control implementing IPadCharactersControl, a pad character is set, the text
                    // is non-empty and IgnorePadding is off.
                    string text = StringTools.GetString(value);
                    IPadCharactersControl iPad = (ctrl as BEditAndLookupBase).EditControl as IPadCharactersControl;
                    if (iPad.PadCharacter.HasValue && text.Length > 0 && !iPad.IgnorePadding)
                    {
                        bool padIt = true;
                        // The target length is MaxLength, capped by PadLength when that is set.
                        // For example, text "42" with MaxLength 6, PadLength 4 and pad '0' gives
                        // Min(6, 4) = 4 and the value "0042". PadLeft leaves text at or above the
                        // target unchanged, so a MaxLength of 0 keeps "42".
                        int paddedLength = iPad.MaxLength;
                        if (iPad.PadLength.HasValue)
                        {
                            paddedLength = Math.Min(paddedLength, iPad.PadLength.Value);
                        }

                        // With PadNumbersOnly, any character that is not a digit cancels padding,
                        // so "4A" stays "4A". Char.IsDigit also accepts Unicode decimal digits
                        // from other scripts.
                        if (iPad.PadNumbersOnly)
                        {
                            for (int i = 0; i < text.Length; i++)
                            {
                                if (!Char.IsDigit(text[i]))
                                {
                                    padIt = false;
                                    break;
                                }
                            }
                        }

                        // PadLeft throws on a negative width, so a negative target cancels padding
                        // instead.
                        if (paddedLength < 0)
                        {
                            padIt = false;
                        }


                        if (padIt)
                        {
                            // The padded text replaces the value as a string, whatever type the
                            // control returned.
                            value = text.PadLeft(paddedLength, iPad.PadCharacter.Value);
                        }
                    }
                }

                // These members are found by name, so they take effect on any control type that
                // declares them. Any of them may be missing, and every use checks for null.
                Type ctrlType = ctrl.GetType();

                PropertyInfo detachingControlPropertyInfo = ctrlType.GetProperty("DetachingControl");
                PropertyInfo controlHasLeftPropertyInfo = ctrlType.GetProperty("LeaveInEditMode");
                PropertyInfo controlIsEditingPropertyInfo = ctrlType.GetProperty("EditMode");
                MethodInfo methodInfoFireRecordLoaded = ctrlType.GetMethod("FireRecordLoadedOrCleared");
                MethodInfo methodInfoCleanupEvents = ctrlType.GetMethod("CleanupEvents");

                // DetachingControl serves as a re-entry guard. If a detach is already running for
                // this control, the method returns at once, before the base detach. Otherwise the
                // flag is set here and cleared at the very end, and InitializeEditingControl also
                // returns early while it is true.
                if (detachingControlPropertyInfo != null)
                {
                    object val = detachingControlPropertyInfo.GetValue(ctrl, null);
                    if (val != null && DataTools.ToType<bool>(val))
                        return;

                    detachingControlPropertyInfo.SetValue(ctrl, true, null);   
                }

                // The edit-state sequence runs unless the current cell sits on the grid's new row.
                // Having no current cell at all counts as not being on the new row.
                if (DataGridView.CurrentCell == null ||
                    DataGridView.NewRowIndex != DataGridView.CurrentCell.RowIndex)
                {
                    if (controlIsEditingPropertyInfo != null)
                    {
                        object val = controlIsEditingPropertyInfo.GetValue(ctrl, null);
                        // The deferred sequence is queued only when the control still reports
                        // EditMode true and offers FireRecordLoadedOrCleared.
                        if (val != null && DataTools.ToType<bool>(val) && methodInfoFireRecordLoaded != null)
                        {
                            // The cell that is current at detach time is captured now, because
                            // focus may have moved to another cell by the time the posted callback
                            // runs.
                            DataGridViewCell oldCurrentCell = DataGridView.CurrentCell;
                            // Post queues the callback on the UI thread's synchronization context,
                            // so it runs only after this detach has returned. By then EditMode
                            // below has already been set false.
                            SynchronizationContext.Current.Post(
                               (state) =>
                               {
                                   // _oldValue holds whichever cell is current when the callback
                                   // runs, and it is restored after FireRecordLoadedOrCleared.
                                   DataGridViewCell _oldValue = null;
                                   if (DataGridView != null)
                                   {
                                       // Painting stays frozen for the whole switch, fire and
                                       // switch-back sequence, so the temporary jump to the
                                       // earlier cell is not drawn. The finally block below
                                       // unfreezes and repaints.
                                       if (DataGridView is BDoubleBufferDataGridView)
                                           (DataGridView as BDoubleBufferDataGridView).FreezePainting = true;

                                       _oldValue = DataGridView.CurrentCell;

                                       try
                                       {
                                           // We wrap the entire event sequence in current cell switching
                                           // to prevent any odd rows being shown in the datagrid because
                                           // the currency manager gets left sort-of-on a row that is not
                                           // on the current row of the grid
                                           //
                                           // Switch before calling FireRecordLoadedOrCleared
                                           DataGridView.CurrentCell = DataGridView[oldCurrentCell.ColumnIndex, oldCurrentCell.RowIndex];
                                       }
                                       catch
                                       {
                                       }
                                   }
                                   // The record-loaded call runs even when the grid is gone or the
                                   // cell switch above failed, because those failures are
                                   // swallowed.
                                   methodInfoFireRecordLoaded.Invoke(ctrl, null);
                                   if (DataGridView != null)
                                   {
                                       // Don't want to pick up the prior mouse click on the next cell
                                       if (DataGridView is BDataGridViewEdit) 
                                            (DataGridView as BDataGridViewEdit).DiscardNextMouseClick = true;

                                       // Switch back after calling FireRecordLoadedOrCleared
                                       try
                                       {
                                           // Any failure in restoring the cell is swallowed; the
                                           // finally block still unfreezes painting and
                                           // invalidates the grid.
                                           DataGridView.CurrentCell = _oldValue;
                                       }
                                       catch
                                       {
                                       }
                                       finally
                                       {
                                           if (DataGridView is LanbeLia.Controls.Internal.BDoubleBufferDataGridView)
                                           {
                                               (DataGridView as LanbeLia.Controls.Internal.BDoubleBufferDataGridView).FreezePainting = false;
                                               (DataGridView as LanbeLia.Controls.Internal.BDoubleBufferDataGridView).Invalidate();
                                           }
                                       }
                                   }
                                   // The control's CleanupEvents receives the control itself as
                                   // its argument. The type checks that follow are independent, so
                                   // a control matching several of them gets each matching
                                   // helper's cleanup.
                                   if (methodInfoCleanupEvents != null)
                                   {
                                       methodInfoCleanupEvents.Invoke(ctrl, new object[] { ctrl });
                                   }

                                   if (ctrl is BGLNumber)
                                   {
                                       if (_GLNumberCell != null)
                                       {
                                           _GLNumberCell.CleanupEvents(ctrl);
                                       }
                                   }

                                   // For a lookup text box, the helper's cleanup is followed by
                                   // clearing the control's text.
                                   if (ctrl is BLookupTextBox)
                                   {
                                       if (_LookupTextBoxCell != null)
                                       {
                                           _LookupTextBoxCell.CleanupEvents(ctrl);
                                           ctrl.Text = "";
                                       }
                                   }

                                   if (ctrl is BLookupMaskedTextBox)
                                   {
                                       if (_LookupMaskedTextBoxCell != null)
                                       {
                                           _LookupMaskedTextBoxCell.CleanupEvents(ctrl);
                                       }
                                   }
                               }, null);
                        }
                    }

                    // LeaveInEditMode is held true only while EditMode is switched off, and is
                    // reset right afterwards.
                    if (controlHasLeftPropertyInfo != null)
                    {
                        controlHasLeftPropertyInfo.SetValue(ctrl, true, null);
                    }

                    if (controlIsEditingPropertyInfo != null)
                    {
                        controlIsEditingPropertyInfo.SetValue(ctrl, false, null);

                        // EditMode is read back after the assignment. Only if the control still
                        // reports true, meaning it did not accept being switched off, is its
                        // current value pushed into the current cell.
                        if (DataGridView != null && 
                            DataGridView.CurrentCell != null && 
                            DataTools.ToType<bool>(controlIsEditingPropertyInfo.GetValue(ctrl, null)))
                        {
                            DataGridView.CurrentCell.Value = ControlManager.GetValue(ctrl);
                        }
                    }

                    if (controlHasLeftPropertyInfo != null)
                    {
                        controlHasLeftPropertyInfo.SetValue(ctrl, false, null);
                    }
                }
            }

            // The base detach runs only after the control's edit state is closed. The re-entry
            // return above skips it entirely.
            base.DetachEditingControl();

            // The entry flags are cleared so the next edit starts without this edit's key state.
            // EntryChar keeps its value.
            _EnteredWithLookup = false;
            _EnteredWithValidKey = false;

            // The value read from the control, padded if applicable, is stored directly in the
            // column named by the active sub-column whenever that name is non-empty and differs
            // from the parent's. For example, a parent on "Amount" with a NumberBox row whose
            // sub-column names "Qty" writes the value to row["Qty"].
            string dataPropertyName = DataPropertyName;
            if (parent != null && parent.DataPropertyName != dataPropertyName && !string.IsNullOrEmpty(dataPropertyName))
            {
                if (DataGridView is BDoubleBufferDataGridView && (DataGridView as BDoubleBufferDataGridView).BoundDataTable != null)
                {
                    BDoubleBufferDataGridView bralanorDGV = DataGridView as BDoubleBufferDataGridView;
                    if (bralanorDGV.BoundDataTable.Columns.Contains(dataPropertyName))
                    {
                        // The row is looked up by this cell's RowIndex after the table is
                        // confirmed to have the column. A null data row skips the write.
                        DataRow olvRow = bralanorDGV.DataRowFromGridIndex(RowIndex);
                        if (olvRow != null)
                        {
                            olvRow[dataPropertyName] = value;
                        }
                    }
                }
            }

            // This final reset runs after the base detach. It empties the control's text and sets
            // DetachingControl back to false, which lets the next InitializeEditingControl
            // proceed.
            if (ctrl != null)
            {
                Type ctrlType = ctrl.GetType();
                PropertyInfo detachingControlPropertyInfo = ctrlType.GetProperty("DetachingControl");

                // Why is this here? The cell reassigns the next control every DetachEditingControl event,
                // It should actually be responsible for the nulling of the control
                ctrl.Text = "";

                if (detachingControlPropertyInfo != null)
                {
                    detachingControlPropertyInfo.SetValue(ctrl, false, null);
                }
            }
        }
        #endregion

        #region Get Control Type Methods
        /// <summary>
        /// All per-row dispatch in this cell goes through here; the parent column decides the kind
        /// for a given grid row index.
        /// </summary>
        public DataGridViewBMultiControlColumn.ColumnEditType OnGetControlType(int gridRowIndex)
        {
            return parent.OnGetControlType(gridRowIndex);
        }
        #endregion

        #region InitializeEditingControl
        /// <summary>
        /// Sets up the editing control for a row. It may leave the control untouched; otherwise it
        /// runs the base setup and lets the helper for the row's kind seed the control from the
        /// cell's Value, the entry flags and EntryChar.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // If the control already has text and is not a BNumberBox or BComboBox, it is left as
            // it is and even the base setup is skipped. Number and combo boxes are always set up
            // again.
            if (DataGridView.EditingControl != null &&
                !(DataGridView.EditingControl is BNumberBox) &&
                !(DataGridView.EditingControl is BComboBox))
            {
                if (!string.IsNullOrEmpty(DataGridView.EditingControl.Text))
                {
                    // ok someone else has already come around with initialization logic for this cell, 
                    // don't overwrite whatever they put in here
                    return;
                }
            }

            // With no editing control there is nothing to set up; the check above does not return
            // in that case.
            Control ctrl = DataGridView.EditingControl;
            if (ctrl == null)
            {
                return;
            }

            Type ctrlType = ctrl.GetType();

            PropertyInfo detachingControlPropertyInfo = ctrlType.GetProperty("DetachingControl");
            if (detachingControlPropertyInfo != null)
            {
                // multi re-initialization calls originate from DetachEditing, then
                // the extra call to initialization from DGV triggers a check like
                //  dgv.CurrentCell == null || dgv.CurrentCell.RowIndex !=dgv.NewRowIndex
                // which is triggered oddly, while detaching, and this causes a save before
                // we've actually detached the control (circular DetachEditing calls)
                object val = detachingControlPropertyInfo.GetValue(ctrl, null);
                if (val != null && DataTools.ToType<bool>(val))
                    return;
            }
            
            // The base setup runs before the helper, so the helper's changes are applied last.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            
            // Without the control-type event, only the base setup applies.
            if (!HasGetControlTypeEvent())
                return;

            switch (OnGetControlType(rowIndex))
            {
                // MaskedTextBox, MultiMaskedTextBox and AsteriskTextBox get only the base setup.
                // They leave the entry flags set until DetachEditingControl clears them.
                case DataGridViewBMultiControlColumn.ColumnEditType.MaskedTextBox:
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.MultiMaskedTextBox:
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                    // Value goes through GetValue for this cell's RowIndex, so the helper receives
                    // the data-row value when one was found. The entry flags are cleared right
                    // after each helper has used them.
                    ComboBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                    NumberBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                    LinkLabelCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                    GLNumberCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                    LookupTextBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                    LookupMaskedTextBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                    AsteriskNumberBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                    CalcNumberBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar); 
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskTextBox:
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                    AsteriskLinkLabelCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
                case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                    DateTextBoxCell.InitializeEditingControlHelper(ctrl, Value, _EnteredWithValidKey, _EnteredWithLookup, EntryChar);
                    _EnteredWithValidKey = false;
                    _EnteredWithLookup = false;
                    break;
            }
        }
        #endregion

        #region Mouse Methods
        /// <summary>
        /// Link kinds let their helper handle the click and then run the base handler as well.
        /// GLNumber skips the base handler and hands its helper the row's value instead; if reading
        /// the value throws, an empty string is passed.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            if (HasGetControlTypeEvent())
            {
                DataGridViewBMultiControlColumn.ColumnEditType result = OnGetControlType(e.RowIndex);
                switch (result)
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        LinkLabelCell.OnMouseClickWrapper(e);
                        base.OnMouseClick(e);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        AsteriskLinkLabelCell.OnMouseClickWrapper(e);
                        base.OnMouseClick(e);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        object value = String.Empty;
                        try
                        {
                            value = GetValue(e.RowIndex);
                        }
                        catch (Exception)
                        {
                            value = String.Empty;
                        }
                        GLNumberCell.OnMouseClickWrapper(e, DataGridView, value);
                        break;
                    default:
                        base.OnMouseClick(e);
                        break;
                }
            }
            else
            {
                base.OnMouseClick(e);
            }
        }

        /// <summary>
        /// Clears hover state left by OnMouseMove. Link kinds drop their underline and repaint the
        /// cell, and the other listed kinds defer to their helper. The base handler always runs
        /// afterwards.
        /// </summary>
        protected override void OnMouseLeave(int rowIndex)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(rowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        ComboBoxCell.OnMouseLeaveWrapper(RowIndex, ColumnIndex, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        LinkLabelCell.ShowUnderline = false;
                        DataGridView.InvalidateCell(ColumnIndex, rowIndex);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        AsteriskLinkLabelCell.ShowUnderline = false;
                        DataGridView.InvalidateCell(ColumnIndex, rowIndex);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        GLNumberCell.OnMouseLeaveWrapper(RowIndex, ColumnIndex, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        LookupTextBoxCell.OnMouseLeaveWrapper(RowIndex, ColumnIndex, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        LookupMaskedTextBoxCell.OnMouseLeaveWrapper(RowIndex, ColumnIndex, DataGridView);
                        break;
                }
            }
            base.OnMouseLeave(rowIndex);
        }

        /// <summary>
        /// ComboBox, both lookup kinds and GLNumber handle the press entirely in their helper,
        /// which receives the grid; the base handler is not called for them. Every other kind uses
        /// the base handler.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(e.RowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        ComboBoxCell.OnMouseDownWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        LookupTextBoxCell.OnMouseDownWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        LookupMaskedTextBoxCell.OnMouseDownWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        GLNumberCell.OnMouseDownWrapper(e, DataGridView);
                        break;
                    default:
                        base.OnMouseDown(e);
                        break;
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Same split as OnMouseDown, so a press and its release reach the same handler as long as
        /// the row's kind does not change in between.
        /// </summary>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(e.RowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        ComboBoxCell.OnMouseUpWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        LookupTextBoxCell.OnMouseUpWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        LookupMaskedTextBoxCell.OnMouseUpWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        GLNumberCell.OnMouseUpWrapper(e, DataGridView);
                        break;
                    default:
                        base.OnMouseUp(e);
                        break;
                }
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Link kinds underline the text and show a hand cursor while the pointer is inside the
        /// helper's TextRectangle, and show an arrow otherwise. The test uses the event's
        /// cell-relative location. The cell is repainted on every move so the underline follows the
        /// pointer.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (HasGetControlTypeEvent())
            {
                DataGridViewBMultiControlColumn.ColumnEditType result = OnGetControlType(e.RowIndex);
                switch (result)
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        ComboBoxCell.OnMouseMoveWrapper(e, DataGridView, ColumnIndex);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        if (LinkLabelCell.TextRectangle.Contains(e.Location))
                        {
                            LinkLabelCell.ShowUnderline = true;

                            Cursor.Current = Cursors.Hand;
                        }
                        else
                        {
                            LinkLabelCell.ShowUnderline = false;
                            Cursor.Current = Cursors.Arrow;
                        }
                        DataGridView.InvalidateCell(e.ColumnIndex, e.RowIndex);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        if (AsteriskLinkLabelCell.TextRectangle.Contains(e.Location))
                        {
                            AsteriskLinkLabelCell.ShowUnderline = true;

                            Cursor.Current = Cursors.Hand;
                        }
                        else
                        {
                            AsteriskLinkLabelCell.ShowUnderline = false;
                            Cursor.Current = Cursors.Arrow;
                        }
                        DataGridView.InvalidateCell(e.ColumnIndex, e.RowIndex);
                        break;
                    // GLNumber reads the row's value as in OnMouseClick, turning any failure into
                    // an empty string, and hands it to the helper.
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        object value = String.Empty;
                        try
                        {
                            value = GetValue(e.RowIndex);
                        }
                        catch (Exception)
                        {
                            value = String.Empty;
                        }
                        GLNumberCell.OnMouseMoveWrapper(e, DataGridView, value);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        LookupTextBoxCell.OnMouseMoveWrapper(e, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        LookupMaskedTextBoxCell.OnMouseMoveWrapper(e, DataGridView);
                        break;
                    default:
                        base.OnMouseMove(e);
                        break;
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
        }
        #endregion Mouse Methods

        /// <summary>
        /// Every override checks this first; false makes the cell act as a plain text cell.
        /// </summary>
        protected bool HasGetControlTypeEvent()
        {
            return parent.HasGetControlTypeEvent();
        }

        #region OnKeyDown
        /// <summary>
        /// Link kinds pass the key to their helper along with the owning column's index. For every
        /// other kind, Ctrl+C copies the cell's value to the clipboard as text and marks the key
        /// handled; any other key goes to the base handler.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(rowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        LinkLabelCell.OnKeyDownWrapper(e, rowIndex, OwningColumn.Index, DataGridView);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        AsteriskLinkLabelCell.OnKeyDownWrapper(e, rowIndex, OwningColumn.Index, DataGridView);
                        break;
                    default:
                        // Clipboard.SetText throws for an empty string, so an empty value, or a
                        // clipboard that cannot be opened, sends Ctrl+C on to the base handler
                        // instead. The value is read for this cell's RowIndex, not the rowIndex
                        // argument.
                        if (e.Control && (e.KeyCode == Keys.C))
                        {
                            try
                            {
                                Clipboard.SetText(StringTools.GetString(GetValue(RowIndex)));
                                e.Handled = true;
                            }
                            catch (Exception)
                            {
                                base.OnKeyDown(e, rowIndex);
                            }
                        }
                        else
                        {
                            base.OnKeyDown(e, rowIndex);
                        }
                        break;
                }
            }
            else
            {
                // Same copy handling as the default case above, used when the column has no
                // control-type event.
                if (e.Control && (e.KeyCode == Keys.C))
                {
                    try
                    {
                        Clipboard.SetText(StringTools.GetString(GetValue(RowIndex)));
                        e.Handled = true;
                    }
                    catch (Exception)
                    {
                        base.OnKeyDown(e, rowIndex);
                    }
                }
                else
                {
                    base.OnKeyDown(e, rowIndex);
                }
            }
        }
        #endregion OnKeyDown

        #region KeyEntersEditMode
        /// <summary>
        /// Records how editing is about to start, for InitializeEditingControl to pass on. The
        /// return value is always the base decision, so this method never changes which keys start
        /// editing.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Keys that KeyPressManager does not count as character keys leave both flags and
            // EntryChar unchanged.
            if (!LanbeLia.UserInterface.KeyPressManager.IsCharacterKey(e.KeyCode))
            {
                return base.KeyEntersEditMode(e);
            }

            // Number-pad digits are mapped to characters here. For example, NumPad7 has KeyValue
            // 103; subtracting 48 gives 55, the code of '7', which becomes EntryChar.
            if ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9)
            {
                // so 0 is 48 in ascii, but 96 on the number pad, all the way to the odd '9' key
                //remember ... 0-9 ascii is 48 to 57
                // 96 to 105 is 48 higher than the standard numbers

                int convertedKeyValue = e.KeyValue;
                convertedKeyValue -= 48;

                // for the standard ascii, not the number pad, we can rely on the 
                // keypress event to give us the correct, and native to the keyboard,
                // character

                EntryChar = DataTools.ToType<char>(convertedKeyValue);

                _EnteredWithValidKey = true;
            }
            else
            {
                // Ctrl+F marks a lookup entry. It sets no EntryChar and leaves the valid-key flag
                // as it was.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    _EnteredWithLookup = true;
                }
                else
                {
                    // Other keys pressed without Ctrl are turned into the character the keyboard
                    // would produce. A printable character becomes EntryChar, while a control
                    // character clears both flags.
                    if (!e.Control)
                    {
                        char charEntered = KeyPressManager.GetCharFromKeyEvent(e);
                        if (!Char.IsControl(charEntered))
                        {
                            EntryChar = charEntered;
                            _EnteredWithValidKey = true;
                        }
                        else
                        {
                            _EnteredWithLookup = false;
                            _EnteredWithValidKey = false;
                        }
                    }
                    else
                    {
                        // Any other Ctrl combination clears both flags.
                        _EnteredWithLookup = false;
                        _EnteredWithValidKey = false;
                    }
                }
            }
            return base.KeyEntersEditMode(e);
        }
        #endregion KeyPressEvent

        #region Clone
        /// <summary>
        /// The copy shares the parent column but gets its own copy of each helper, so helper state
        /// such as ShowAsterisk or ShowUnderline is not shared with this cell. Every helper must
        /// already exist, which both constructors ensure.
        /// </summary>
        public override object Clone()
        {
            DataGridViewBMultiControlCell cell = (DataGridViewBMultiControlCell)base.Clone();
            cell.parent = parent;
            cell._ComboBoxCell = (DataGridViewBComboBoxCell)this._ComboBoxCell.Clone();
            cell._NumberBoxCell = (DataGridViewBNumberBoxCell)this._NumberBoxCell.Clone();
            cell._LinkLabelCell = (DataGridViewBLinkLabelCell)this._LinkLabelCell.Clone();
            cell._GLNumberCell = (DataGridViewGLNumberCell)this._GLNumberCell.Clone();
            cell._LookupTextBoxCell = (DataGridViewBLookupTextBoxCell)this._LookupTextBoxCell.Clone();
            cell._LookupMaskedTextBoxCell = (DataGridViewBLookupMaskedTextBoxCell)this._LookupMaskedTextBoxCell.Clone();
            cell._AsteriskNumberBoxCell = (DataGridViewBAsteriskNumberBoxCell)this._AsteriskNumberBoxCell.Clone();
            cell._AsteriskTextBoxCell = (DataGridViewBAsteriskTextBoxCell)this._AsteriskTextBoxCell.Clone();
            cell._AsteriskLinkLabelCell = (DataGridViewBAsteriskLinkLabelCell)this._AsteriskLinkLabelCell.Clone();
            cell._CalcNumberBoxCell = (DataGridViewBCalcNumberBoxCell)this._CalcNumberBoxCell.Clone();
            cell._DateTextBoxCell = (DataGridViewBDateTextBoxCell)this._DateTextBoxCell.Clone();
            return cell;
        }
        #endregion Clone

        /// <summary>
        /// Paints the background and border itself, makes sure a formatted value exists, and then
        /// lets the helper for the row's kind draw the content. Kinds without a helper case, and
        /// columns without the event, draw plain text.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Read-only state is worked out for this row and pushed into the helpers' columns
            // before painting, so they carry this row's state while it is drawn.
            bool forceReadOnly = LanbeLia.Controls.Internal.DataGridHelpers.IsCellReadOnly(this, DataGridView, parent, rowIndex, this.ColumnIndex);

            // Only the number-box helper's Parent is checked. When it is set, the Parents of all
            // the listed helpers are updated.
            if (_NumberBoxCell != null && _NumberBoxCell.Parent != null)
            {
                _ComboBoxCell.Parent.ReadOnly = forceReadOnly;
                _NumberBoxCell.Parent.ReadOnly = forceReadOnly;   
                _LinkLabelCell.Parent.ReadOnly = forceReadOnly;
                _GLNumberCell.Parent.ReadOnly = forceReadOnly;
                _LookupTextBoxCell.Parent.ReadOnly = forceReadOnly;
                _LookupMaskedTextBoxCell.Parent.ReadOnly = forceReadOnly;
                _AsteriskTextBoxCell.Parent.ReadOnly = forceReadOnly;
                _AsteriskNumberBoxCell.Parent.ReadOnly = forceReadOnly;
                _AsteriskLinkLabelCell.Parent.ReadOnly = forceReadOnly;
                _CalcNumberBoxCell.Parent.ReadOnly = forceReadOnly;
            }

            // Paint the background
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground;
                // The selection colour is used when the cell or its row is selected and the grid
                // either has focus or uses full-row select. Otherwise the normal back colour is
                // used.
                if ((Selected || DataGridView.Rows[rowIndex].Selected) &&
                    (DataGridView.Focused || DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect))
                {
                    Color cellBackColor = cellStyle.SelectionBackColor;
                    cellBackground = new SolidBrush(cellBackColor);
                }
                else
                {
                    cellBackground = new SolidBrush(cellStyle.BackColor);
                }
                graphics.FillRectangle(cellBackground, cellBounds);

                cellBackground.Dispose();

                // Each part painted here is removed from paintParts, so the helper does not paint
                // it a second time.
                paintParts &= ~DataGridViewPaintParts.Background;
            }

            // Paint the borders
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);

                paintParts &= ~DataGridViewPaintParts.Border;
            }

            // When no formatted value was supplied, formatting is run through the grid's
            // ForceCellFormatting, using the parent column's index. On other grid types
            // formattedValue stays null.
            if (formattedValue == null)
            {
                DataGridViewCellFormattingEventArgs formattingArgs = new DataGridViewCellFormattingEventArgs(
                    DataGridView.Columns.IndexOf(this.parent),
                    rowIndex,
                    value,
                    this.ValueType,
                    cellStyle);

                if (this.DataGridView is BDoubleBufferDataGridView)
                {
                    (this.DataGridView as BDoubleBufferDataGridView).ForceCellFormatting(formattingArgs);
                    formattedValue = formattingArgs.Value;
                }
            }

            if (HasGetControlTypeEvent())
            {
                switch (OnGetControlType(rowIndex))
                {
                    case DataGridViewBMultiControlColumn.ColumnEditType.ComboBox:
                        ComboBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.NumberBox:
                        NumberBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LinkLabel:
                        LinkLabelCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.GLNumber:
                        GLNumberCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupTextBox:
                        LookupTextBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.LookupMaskedTextBox:
                        LookupMaskedTextBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskNumberBox:
                        AsteriskNumberBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.CalcNumberBox:
                        CalcNumberBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskTextBox:
                        AsteriskTextBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.AsteriskLinkLabel:
                        AsteriskLinkLabelCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    case DataGridViewBMultiControlColumn.ColumnEditType.DateTextBoxWithLookup:
                        DateTextBoxCell.PaintCell(graphics, clipBounds, cellBounds, rowIndex, ColumnIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts, DataGridView, Selected);
                        break;
                    default:
                        // Draw the data content
                        string tempPaintedText = string.Empty;

                        // The raw value takes priority over the formatted one. Null and DBNull
                        // fall back to the formatted value, and then to empty text. For example, a
                        // decimal 12.5 whose formatted value is "12.50" is drawn as "12.5" under
                        // an en-US culture.
                        if (value != null && value != DBNull.Value)
                        {
                            tempPaintedText = value.ToString();
                        }
                        else if (formattedValue != null && formattedValue != DBNull.Value)
                        {
                            tempPaintedText = formattedValue.ToString();
                        }
                        
                        DataGridHelpers.DrawText(CellType.Text, graphics, DataGridView, Selected, DataGridView.Enabled, forceReadOnly, cellBounds, rowIndex, ColumnIndex, 
                                                 cellStyle, ref tempPaintedText, null);
                        break;
                }
            }
            else
            {
                // Draw the data content
                string tempPaintedText = string.Empty;

                // Same text choice as the default case above, used when the column has no
                // control-type event.
                if (value != null && value != DBNull.Value)
                {
                    tempPaintedText = value.ToString();
                }
                else if (formattedValue != null && formattedValue != DBNull.Value)
                {
                    tempPaintedText = formattedValue.ToString();
                }
                
                DataGridHelpers.DrawText(CellType.Text, graphics, DataGridView, Selected, DataGridView.Enabled, forceReadOnly, cellBounds, rowIndex, ColumnIndex, 
                                         cellStyle, ref tempPaintedText, null);
            }
        }
        #endregion Methods
    }
}
