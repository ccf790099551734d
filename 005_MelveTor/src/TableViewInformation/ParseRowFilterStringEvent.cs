/*
 * Callback that turns a column's input text into filter output.
 */
namespace MelveTor.TableViewInformation
{
    public delegate void ParseRowFilterStringEvent(TableViewInformationBaseObject tableViewInfo, string columnName,
        string input, ref string output);
}
