/*
 * Hook given a SqlUpdateCommandString, a Control and a field name, with a ref handled flag.
 */
using System.Windows.Forms;

using MelveTor.Data;

namespace LanbeLia.Tools
{
    public delegate void UpdateSqlUpdateCommandStringEvent(SqlUpdateCommandString update, Control control, string databaseFieldName, ref bool handled);
}
