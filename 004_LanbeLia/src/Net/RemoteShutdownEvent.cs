/*
 * Handler signature receiving the requesting user's name and display name as strings.
 */
namespace LanbeLia.Net
{
    public delegate void RemoteShutdownEvent(string requestorUserName, string requestorDisplayName);
}
