/*
 * Number box column whose cell template is a calculator number box cell tied to this column, so
 * its cells edit with a BCalcNumberBox.
 */
using System.Windows.Forms;
using LanbeLia.Controls;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// a CalcNumberBox datagridview column
    /// </summary>
    public class DataGridViewBCalcNumberBoxColumn : DataGridViewBNumberBoxColumn
    {
        public DataGridViewBCalcNumberBoxColumn() : base()
        {
            this.CellTemplate = new DataGridViewBCalcNumberBoxCell(this);
        }
    }
}
