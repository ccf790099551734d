/*
 * Declares a handler signature that takes a sender and RemoteIpAddressChangedEventArgs.
 */
namespace Telsavel.DllUpdateWatcher
{
  public delegate void RemoteIpAddressChangedEventHandler(object sender, RemoteIpAddressChangedEventArgs e);
}
