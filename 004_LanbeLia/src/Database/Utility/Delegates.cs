/*
 * Declares connection status callbacks and an SQL authentication enum whose default value is
 * Windows.
 */
namespace LanbeLia.Database.Utility
{
    public delegate void ConnectedStatusChangedEvent(bool connected);

    public delegate void DisableControlsForConnectEvent(bool enable);

    public enum SQLAuthenticationMethod
    {
        Windows,
        SQL
    }
}
