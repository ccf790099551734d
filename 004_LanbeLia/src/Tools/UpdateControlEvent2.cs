/*
 * Like UpdateControlEvent, but gets the control's name and value instead of the Control.
 */
using System.Data;

namespace LanbeLia.Tools
{
    public delegate void UpdateControlEvent2(DataRow row, string controlName, object controlValue, string databaseFieldName, ref bool handled);
}
