/*
 * Lets a handler override a row's fore and back colours, passed by ref, given the row and its
 * marked and block state.
 */
using System.Drawing;
using System.Data;

namespace MelveTor.TableViewInformation
{
    public delegate void CustomRowColorEvent(
        TableViewInformationBaseObject tableViewInfo, ref Color rowForeColor, ref Color rowBackColor, 
        DataRow currentDataRow, bool isMarked, bool isInBlock);
}
