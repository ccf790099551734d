/*
 * Callback for formatting a table view cell, given its event args.
 */
namespace MelveTor.TableViewInformation
{
    public delegate void CellFormattingEventHandler(object sender, TableViewInformationCellFormattingEventArgs e);
}
