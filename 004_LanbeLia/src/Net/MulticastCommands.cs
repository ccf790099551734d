namespace LanbeLia.Net
{
    /// <summary>
    /// Commands carried in multicast messages between running clients; the numbers are sent between
    /// clients, so existing values must not change.
    /// </summary>
    public enum MulticastCommands
    {
        /// <summary>
        /// No command.
        /// </summary>
        None = 0,

        /// <summary>
        /// Used to get a list of users that are logged into the BRALANOR
        /// program.
        /// 
        /// SendMessage()
        /// </summary>
        GetLoggedInUsers = 1,

        /// <summary>
        /// Sent to a target multicast group and port by a client
        /// that is responding to a GetLoggedInUsers multicast request.
        /// 
        /// Sent using BRALANORTicketMulticastResponder.Message
        /// </summary>
        LoggedInUserResponse = 2,

        /// <summary>
        /// Used to broadcast a message to all the BRALANORTicketMulticastResponders
        /// listening for messages.
        /// 
        /// SendBroadcastMessage()
        /// </summary>
        BroadcastMessage = 3,

        /// <summary>
        /// Used to instruct a client to shutdown.
        /// </summary>
        RemoteProgramShutdown = 4,

        /// <summary>
        /// Used to send a message to a specific user that this BRALANORTicketMulticastResponder should
        /// be responding to.
        /// 
        /// SendUserSpecificMessage()
        /// </summary>
        SendUserSpecificMessage = 5,

        /// <summary>
        /// Used to send a message to another program.
        /// </summary>
        SendProgramSpecificMessage = 6,

        /// <summary>
        /// Used to tell all users to refresh their view toolstrips and menus.
        /// </summary>
        PushMyTheme = 7,

        /// <summary>
        /// Used to tell a user that another user has logged out.
        /// </summary>
        UserLeft = 8,

        /// <summary>
        /// Used to send a custom message to a BRALANORTicketMulticastResponder on
        /// a different client.
        /// 
        /// This is handled via an event in BRALANORTicketClient.
        /// </summary>
        Custom = 9
    }
}
