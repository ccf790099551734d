using System;

using MelveTor;
using MelveTor.Data;
using MelveTor.Exceptions;

namespace LanbeLia.Net
{
    /// <summary>
    /// Type of event that a user of BRALANORTicketClient should use when
    /// creating an event for <see cref="BRALANORTicketClient.BroadcastMessageReceived"/>.
    /// </summary>
    /// <param name="message">The received broadcast message.</param>
    public delegate void BroadcastedMessageReceivedEvent(BroadcastedMessage message);
}
