/*
 * Hook given a DataRow, a Control and a field name, with a ref handled flag.
 */
using System.Windows.Forms;

namespace LanbeLia.Tools
{
    public delegate void UpdateControlEvent(System.Data.DataRow row, Control control, string databaseFieldName, ref bool handled);
}
