/*
 * Callback that turns search results args into a result.
 */
namespace MelveTor.TableViewInformation
{
    public delegate SearchResultsResult SearchResultsEventHandler(SearchResultsEventArgs e);
}
