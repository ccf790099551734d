using System;

namespace LanbeLia.Net
{
    /// <summary>
    /// Type of event that a user of BRALANORTicketClient should use when
    /// creating an event for <see cref="BRALANORTicketClient.CustomMessageReceived"/>.
    /// </summary>
    /// <param name="messageSegments">Array of string data that contains the received
    /// segments from the custom message.</param>
    public delegate void CustomMessageReceivedEvent(string[] messageSegments);
}
