/*
 * Lookup column that edits with BBankLookup and gives its new rows a bank lookup cell template
 * tied to this column.
 */
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Bank Lookup Datagridview column
    /// </summary>
    public class DataGridViewBBankLookupColumn : DataGridViewBLookupTextBoxColumn
    {
        /// <summary>
        /// for the constructor
        /// </summary>
        public DataGridViewBBankLookupColumn()
        {
            this.EditControlType = typeof(BBankLookup);
            // The template is given this column as its parent.
            this.CellTemplate = new DataGridViewBBankLookupCell(this);
        }

        public override object Clone()
        {
            DataGridViewBBankLookupColumn newColumn = (DataGridViewBBankLookupColumn)base.Clone();
            this.EditControlType = typeof(BBankLookup);
            
            return newColumn;
        }
    }
}
