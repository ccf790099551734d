using System.Net;
using System.Net.Sockets;

namespace LanbeLia.Net
{
    /// <summary>
    /// AdvUdpClient class.
    /// </summary>
    public class AdvUdpClient : UdpClient
    {
        /// <summary>
        /// Creates an instance of the AdvUdpClient class.
        /// </summary>
        /// <param name="port">port</param>
        public AdvUdpClient(int port)
        {
            // ReuseAddress must be set before Bind, which lets other sockets share this port.
            Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
            Client.Bind(new IPEndPoint(IPAddress.Any, port));
        }
    }
}
