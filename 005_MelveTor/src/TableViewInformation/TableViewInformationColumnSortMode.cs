/*
 * Enumerates three column sort modes: not sortable, automatic or programmatic.
 */
namespace MelveTor.TableViewInformation
{
    public enum TableViewInformationColumnSortMode
    {
        NotSortable,
        Automatic,
        Programmatic,
    }
}
