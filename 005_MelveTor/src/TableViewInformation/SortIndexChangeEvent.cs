/*
 * Callback receiving grid columns, typed as object, when the sort index changes.
 */
namespace MelveTor.TableViewInformation
{
    public delegate void SortIndexComboChangeHandler(object dataGridViewColumns);
}
