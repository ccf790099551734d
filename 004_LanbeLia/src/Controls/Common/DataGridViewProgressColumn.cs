/*
 * Grid column that uses a DataGridViewProgressCell as its cell template.
 */
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
  public class DataGridViewProgressColumn : DataGridViewImageColumn
  {
    public DataGridViewProgressColumn()
    {
      CellTemplate = new DataGridViewProgressCell();
    }
  }
}
