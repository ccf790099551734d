/*
 * Callback that may replace a cell's value by ref.
 */
using System.Data;

namespace MelveTor.TableViewInformation
{
    public delegate void SetCellDataValueEvent(string columnName, ref object cellData, DataRow currentDataRow);
}
