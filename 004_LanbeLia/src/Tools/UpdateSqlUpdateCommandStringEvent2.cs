/*
 * Like UpdateSqlUpdateCommandStringEvent, but passes the control's name and value, not the
 * Control.
 */
using MelveTor.Data;

namespace LanbeLia.Tools
{
    public delegate void UpdateSqlUpdateCommandStringEvent2(SqlUpdateCommandString update, string controlName, object controlValue, string databaseFieldName, ref bool handled);
}
