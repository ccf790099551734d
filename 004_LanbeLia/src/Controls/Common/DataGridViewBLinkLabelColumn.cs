/*
 * Column for link label cells that holds the AllowReadOnlyClick setting for all of its cells and
 * raises MouseClick when a cell asks it to through FireMouseClick. Cells read and write
 * AllowReadOnlyClick through their parent reference, and Clone copies the setting to the new
 * column.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.ComponentModel;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Link Label Datagridview column.
    /// </summary>
    public class DataGridViewBLinkLabelColumn : DataGridViewLinkColumn
    {
        private Boolean _AllowReadOnlyClick = false;

        /// <summary>
        /// Mouse event to initiate a click
        /// </summary>
        public event MouseClick MouseClick;

        /// <summary>
        /// Set this property to allow the linklabel to initiate click event in read only mode.
        /// </summary>
        [DefaultValue(false), Description("Allows button click to fire off when in read only mode."), Category("Appearance")]
        public Boolean AllowReadOnlyClick
        {
            get { return _AllowReadOnlyClick; }
            set
            {
                if (_AllowReadOnlyClick == value)
                    return;

                _AllowReadOnlyClick = value;
            }
        }

        public void FireMouseClick(DataGridViewCellMouseEventArgs e)
        {

            // Only the column's own ReadOnly is checked here; read-only cells in an editable
            // column are filtered by the cell before it calls.
            bool cntRet = !this.AllowReadOnlyClick && this.ReadOnly;
            if (cntRet)
                return;

            if (this.DataGridView is BDataGridViewEdit)
            {
                BDataGridViewEdit nuDG = this.DataGridView as BDataGridViewEdit;

                // In a BDataGridViewEdit that shows a new-row string, clicks on the new row are
                // dropped.
                if (nuDG.ShowNewRowString && nuDG.NewRowIndex == e.RowIndex)
                    return;
            }

            // Raised only when a handler is subscribed.
            if (MouseClick != null)
                MouseClick(e);

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DataGridViewBLinkLabelColumn()
        {
            // The template carries this column as its parent, which the cell's click paths need
            // before they call FireMouseClick.
            this.CellTemplate = new DataGridViewBLinkLabelCell(this);
        }


        public override object Clone()
        {
            DataGridViewBLinkLabelColumn newColumn = (DataGridViewBLinkLabelColumn)base.Clone();
            newColumn._AllowReadOnlyClick = this._AllowReadOnlyClick;
            
            return newColumn;
        }

    }

}
