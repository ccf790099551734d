/*
 * Defines a grid button column that holds column-wide settings (image, text, centring, read-only
 * clicks) and passes clicks on to subscribers through FireMouseClick. A click is dropped in two
 * cases: when the column is read-only and AllowReadOnlyClick is off, or when it lands on the
 * new-row placeholder of a BDataGridViewEdit that shows its new-row string. Otherwise the handlers
 * run and, unless DontAdvanceControlOnClick is set, the grid moves on to the next cell. After
 * BindStatusToField accepts a field, GetStatusImage turns each row's value in that field into a
 * status image, and cells stop sharing the column image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace LanbeLia.Controls.Common {
    public class DataGridViewBButtonColumn : DataGridViewButtonColumn {
        /// <summary>
        /// Read by FireMouseClick after the handlers run; true keeps the current cell where it is.
        /// </summary>
        private bool _DontAdvanceControlOnClick = false;
        [System.ComponentModel.DefaultValue( false )]
        public bool DontAdvanceControlOnClick {
            get {
                return _DontAdvanceControlOnClick;
            }
            set {
                if( _DontAdvanceControlOnClick == value ) {
                    return;
                }
                _DontAdvanceControlOnClick = value;
            }
        }

        public event MouseClick MouseClick;
        /// <summary>
        /// The grid advances only inside the handler check, so a column with no subscribers never
        /// moves the current cell.
        /// </summary>
        public void FireMouseClick( DataGridViewCellMouseEventArgs e ) {
            // Read-only blocks the click unless AllowReadOnlyClick is set: ReadOnly true with
            // AllowReadOnlyClick false gives true here and returns at once.
            bool ReadOnly = !AllowReadOnlyClick && this.ReadOnly;
            if( ReadOnly ) {
                return;
            }
            if( this.DataGridView is BDataGridViewEdit ) {
                BDataGridViewEdit bd = this.DataGridView as BDataGridViewEdit;
                // The new-row placeholder row takes no clicks while the grid shows its new-row
                // string.
                if( bd.ShowNewRowString ) {
                    if( bd.NewRowIndex == e.RowIndex ) {
                        return;
                    }
                }
            }
            if( MouseClick != null ) {
                MouseClick( e );
                if( this.DataGridView is BDataGridViewEdit ) {
                    if( !DontAdvanceControlOnClick ) {
                        BDataGridViewEdit bd = this.DataGridView as BDataGridViewEdit;
                        bd.AdvanceToNextCell();
                    }
                }
            }
        }

        private bool _CenterImageOnButtonHorizontally = true;
        [System.ComponentModel.DefaultValue( true )]
        [System.ComponentModel.Description( "Sets the image to draw on the button" )]
        [System.ComponentModel.Category( "Appearance" )]
        public bool CenterImageOnButtonHorizontally {
            get {
                return _CenterImageOnButtonHorizontally;
            }
            set {
                if( _CenterImageOnButtonHorizontally == value ) {
                    return;
                }
                _CenterImageOnButtonHorizontally = value;
            }
        }

        private bool _AllowReadOnlyClick = false;
        [System.ComponentModel.DefaultValue( false )]
        [System.ComponentModel.Description( "Allows button click to fire off when in read only mode." )]
        [System.ComponentModel.Category( "Appearance" )]
        public bool AllowReadOnlyClick {
            get {
                return _AllowReadOnlyClick;
            }
            set {
                if( _AllowReadOnlyClick == value ) {
                    return;
                }
                _AllowReadOnlyClick = value;
            }
        }

        private Image _Image;
        [System.ComponentModel.DefaultValue( null )]
        [System.ComponentModel.Description( "Sets the image to draw on the button" )]
        [System.ComponentModel.Category( "Appearance" )]
        public Image Image {
            get {
                return _Image;
            }
            set {
                if( _Image == value ) {
                    return;
                }
                _Image = value;
            }
        }

        private bool _AllCellsUseSameImage = true;
        [System.ComponentModel.DefaultValue( true )]
        [System.ComponentModel.Description( "If true, all cells use the Column.Image - not the cell's Image property" )]
        [System.ComponentModel.Category( "Appearance" )]
        public bool AllCellsUseSameImage {
            get {
                return _AllCellsUseSameImage;
            }
            set {
                if( _AllCellsUseSameImage == value ) {
                    return;
                }
                _AllCellsUseSameImage = value;
            }
        }
        private string _ButtonText = string.Empty;
        [System.ComponentModel.DefaultValue( "" )]
        [System.ComponentModel.Category( "Appearance" )]
        public string ButtonText {
            get {
                return _ButtonText;
            }
            set {
                if( _ButtonText == value ) {
                    return;
                }
                _ButtonText = value;
            }
        }

        public DataGridViewBButtonColumn()
            : base() {
            // The cell template is created with this column passed in.
            this.CellTemplate = new DataGridViewBButtonCell( this );
        }

        public override object Clone() {
            // The base Clone copies only base-class state, so the fields below are copied by hand;
            // any new field that copies must keep has to be added here.
            DataGridViewBButtonColumn Clone = (DataGridViewBButtonColumn)base.Clone();
            Clone._Image = _Image;
            Clone._AllCellsUseSameImage = _AllCellsUseSameImage;
            Clone._AllowReadOnlyClick = _AllowReadOnlyClick;
            Clone._ButtonText = _ButtonText;
            Clone._CenterImageOnButtonHorizontally = _CenterImageOnButtonHorizontally;
            return Clone;
        }

        private string statusField;
        /// <summary>
        /// True once BindStatusToField has stored a field name.
        /// </summary>
        public bool HasStatusImage() {
            return !String.IsNullOrEmpty( statusField );
        }
        /// <summary>
        /// Returns null for the new-row index and for indexes at or past the bound table's row
        /// count (with 5 rows, index 5 gives null). Otherwise it maps the grid index to a DataRow
        /// through DataRowFromGridIndex and turns the status field's value into an image.
        /// </summary>
        public Image GetStatusImage( int rowIndex ) {
            BDataGridViewEdit bdgv = this.DataGridView as BDataGridViewEdit;
            if( rowIndex == bdgv.NewRowIndex ) {
                return null;
            }
            if( rowIndex >= bdgv.BoundDataTable.Rows.Count ) {
                return null;
            }
            DataRow Row = bdgv.DataRowFromGridIndex( rowIndex );
            if( Row == null ) {
                return null;
            }
            return GetImageBitmap(GetStatusFieldValue( Row ));
        }
        
        public void BindStatusToField(string fieldName, DataTable table) {
            // A name that is not among the table's columns is ignored and keeps any earlier
            // binding.
            if (!table.Columns.Contains(fieldName)) {
                return;
            }
            statusField = fieldName;
            // Turning off shared images lets each row show its own status.
            AllCellsUseSameImage = false;
        }

        /// <summary>
        /// Any string picks an image by its length: "" gives StatusEmpty and "x" gives StatusFull.
        /// Null and DBNull also give StatusEmpty, and any other type, such as an int, gives null.
        /// </summary>
        public Bitmap GetImageBitmap(object fieldValue) {
            if (fieldValue is string) {
                if ((fieldValue as string).Length == 0) {
                    return Resource.StatusEmpty_16x16;
                } else {
                    return Resource.StatusFull_16x16;
                }
            } else if (fieldValue == null || fieldValue == System.DBNull.Value) {
                return Resource.StatusEmpty_16x16;
            }
            return null;
        }
        private object GetStatusFieldValue(DataRow row) {
            if (row == null) {
                return null;
            }
            // statusField is the name stored by BindStatusToField.
            return row[statusField];
        }
    }

}
