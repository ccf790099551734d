/*
 * Sender-plus-args event handler signature for percent-complete progress notifications.
 */
namespace MelveTor.Data.SqlClient
{
    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);
}
