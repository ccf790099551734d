/*
 * Joins a UDP multicast group and exchanges '$'-separated ASCII text commands with other
 * instances: presence announcements and user-list queries, toast messages to everyone, to one
 * program or to one user, remote shutdown requests, theme pushes and custom payloads. The
 * constructor captures the creating thread's SynchronizationContext and calls Start, which joins
 * the group and runs Listen on a background thread. Listen splits each datagram on '$', and
 * HandleMessage dispatches it on its first segment, a MulticastCommands number. Handlers filter by
 * user, machine, address or application type, reading ApplicationGlobal under locks, and then post
 * the event back through the captured context so subscribers run on the creating thread. Stop
 * closes the socket and clears client, which ends the listener loop and turns later sends into
 * no-ops.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Net
{
    /// <summary>
    /// Manages the creation and use of the client multi-cast socket.
    /// </summary>
    public class ProgramMultiCastManager
    {
        /// <summary>
        /// Becomes true only after the socket has joined the group. Stop never sets it back to
        /// false.
        /// </summary>
        private bool _Running;
        /// <summary>
        /// Captured once at construction and reported as the login time in every presence message
        /// this instance sends.
        /// </summary>
        private DateTime timeLoggedIn;
        /// <summary>
        /// Destination of every send: the group address on the port this instance also listens on.
        /// </summary>
        private IPEndPoint remoteEP;
        private AdvUdpClient client;
        /// <summary>
        /// Used both to bind the socket and as the destination port, so instances only hear each
        /// other when they share this value.
        /// </summary>
        private readonly int listeningPort = 11000;
        /// <summary>
        /// Handlers run on the listener thread and post through this context to raise events. The
        /// manager therefore has to be constructed on a thread that has a context, such as a UI
        /// thread.
        /// </summary>
        private SynchronizationContext context;
        private IPAddress groupAddress = IPAddress.Parse("226.254.82.200");
        /// <summary>
        /// Runs Listen for as long as client is non-null.
        /// </summary>
        private Thread listenerThread;

        #region Events

        public event UserFoundEvent UserFound;
        public event UserLeaveEvent UserLeft;
        public event BroadcastedMessageReceivedEvent BroadcastedMessageReceived;
        public event RemoteShutdownEvent RemoteShutdownRequestReceived;
        public event CustomMessageReceivedEvent CustomMessageReceived;

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether or not the client is alive and running.
        /// </summary>
        public bool Running
        {
            get { return _Running; }
            private set
            {
                if (_Running == value) return;
                _Running = value;
            }
        }

        #endregion Properties
        #region CTOR
        /// <summary>
        /// Start runs inside the constructor, so the manager is listening as soon as it exists. A
        /// failure to bind or join leaves Running false rather than throwing.
        /// </summary>
        public ProgramMultiCastManager()
        {
            context = SynchronizationContext.Current;
            timeLoggedIn = DateTime.Now;
            Start();
        }

        #endregion

        /// <summary>
        /// Stops the client from listening for future messages.
        /// </summary>
        public void Stop()
        {
            // Returns early after a failed Start or a second Stop, both of which have already left
            // client null.
            if (client == null)
                return;

            // The group is left only if the join succeeded.
            if (Running)
                client.DropMulticastGroup(groupAddress);
            client.Close();
            // Clearing the field is what ends Listen: its loop tests client on each pass and exits
            // once the current receive returns or fails.
            client = null;
        }

        /// <summary>
        /// Starts the client for listening for incoming messages.
        /// </summary>
        private void Start()
        {
            try
            {
                client = new AdvUdpClient(listeningPort);
                this.remoteEP = new IPEndPoint(this.groupAddress, listeningPort);
                client.JoinMulticastGroup(groupAddress, 10);
                Running = true;
            }
            catch
            {
                // Closes whatever was created before the failure and sets client to null, so later
                // sends return at once.
                Stop();
                Running = false;
            }

            if (Running)
            {
                // A background thread, so it does not keep the process alive after the foreground
                // threads end.
                this.listenerThread = new Thread(this.Listen);
                this.listenerThread.IsBackground = true;
                this.listenerThread.Start();
            }
        }

        /// <summary>
        /// Broadcast a message to all computers in our multicast group asking for all client info.
        /// </summary>
        public void RequestUserList()
        {
            // Sends cmd$ip. Every receiving instance answers with a LoggedInUserResponse from
            // SendApplicationResponse, and each reply raises UserFound here.
            SendMessage(((int)MulticastCommands.GetLoggedInUsers).ToString() + "$" +  GetMyIp());
        }

        public void RemoteProgramShutdown(string remoteMachineName, string remoteIpAddress, ApplicationType application)
        {
            // Segments 1 to 5 are the target machine name, target IP, application type number, and
            // the requester's username and full name. HandleRemoteShutdownRequest on the receiver
            // compares the first three with its own values.
            this.SendMessage(((int)MulticastCommands.RemoteProgramShutdown).ToString() +
                "$" + remoteMachineName + "$" + remoteIpAddress + "$" + ((int)application).ToString() +
                "$" + Settings.ApplicationGlobal.User.Username + "$" + Settings.ApplicationGlobal.User.FullName);
        }

        public void BroadcastToastMessage(string title, string message)
        {
            // Eight segments: command, IP, title, message, username, full name, date and short
            // time. Title and message lose any '$', so delimiters in the text cannot move the
            // later fields. The '/' in the custom date format is written as the culture's date
            // separator.
            SendMessage(((int)MulticastCommands.BroadcastMessage).ToString() + "$" + GetMyIp() + 
                "$" + StripDelimiter(title) + "$" + StripDelimiter(message) + "$" + Settings.ApplicationGlobal.User.Username + 
                "$" + Settings.ApplicationGlobal.User.FullName + "$" + DateTime.Now.ToString("MM/dd/yyyy") + 
                "$" + DateTime.Now.ToShortTimeString());
        }

        public void SendProgramMessage(ApplicationType application, string title, string message)
        {
            // Same eight segments as a broadcast, plus the target application type number at index
            // 8. Receivers running a different application type discard it.
            SendMessage(((int)MulticastCommands.SendProgramSpecificMessage).ToString() + "$" +
                GetMyIp() + "$" + StripDelimiter(title) + "$" + StripDelimiter(message) + "$" + Settings.ApplicationGlobal.User.Username +
                "$" + Settings.ApplicationGlobal.User.FullName + "$" + DateTime.Now.ToString("MM/dd/yyyy") +
                "$" + DateTime.Now.ToShortTimeString() + "$" + ((int)application).ToString());
        }

        public void PushColorTheme(string userName)
        {
            // Segments: command, IP, target username, and this user's id at index 3, which the
            // receiver copies into UserIdToCopy.
            SendMessage(((int)MulticastCommands.PushMyTheme).ToString() + "$" +
                GetMyIp() + "$" + userName + "$" + Settings.ApplicationGlobal.User.Id.ToString());
        }

        public void SendUserMessage(string userName, ApplicationType application, string title, string message)
        {
            // Broadcast layout plus the target username at index 8 and the application type at
            // index 9. A receiver shows it only if the username matches and the type is None or
            // its own.
            SendMessage(((int)MulticastCommands.SendUserSpecificMessage).ToString() + "$" +
                GetMyIp() + "$" + StripDelimiter(title) + "$" + StripDelimiter(message) + "$" + Settings.ApplicationGlobal.User.Username +
                "$" + Settings.ApplicationGlobal.User.FullName + "$" + DateTime.Now.ToString("MM/dd/yyyy") +
                "$" + DateTime.Now.ToShortTimeString() + "$" + userName + "$" + ((int)application).ToString());
        }

        public void SendCustomMessage(ApplicationType appToSendTo, string messageContents)
        {
            // messageContents is sent without stripping, so each '$' in it creates another
            // segment. HandleCustomMessage delivers everything from index 2 onward as an array, so
            // contents "a$b" arrive as ["a", "b"].
            this.SendMessage(((int)MulticastCommands.Custom).ToString() + "$" +
                ((int)appToSendTo).ToString() + "$" + messageContents);
        }

        /// <summary>
        /// Returns the local client's ip address.
        /// </summary>
        /// <returns></returns>
        public string GetMyIp()
        {
            // Takes the first address in the DNS host entry for this machine's name, whatever its
            // address family. An empty list gives an empty string.
            string strHostName = System.Net.Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipEntry.AddressList;
            return (addr.Length > 0) ? addr[0].ToString() : string.Empty;
        }

        private static string StripDelimiter(string text)
        {
            // Null passes through unchanged, and string concatenation then treats it as empty.
            // Example: "50$ off" becomes "50 off".
            return text == null ? text : text.Replace("$", string.Empty);
        }

        /// <summary>
        /// Sends a message to our multicast group.
        /// </summary>
        /// <param name="message">The message that should be sent.</param>
        private void SendMessage(string message)
        {
            // Returns silently when the socket was never opened or has been stopped.
            if (client == null)
                return;

            try
            {
                // Encoding.ASCII turns each character outside ASCII into '?', so such text arrives
                // altered.
                Byte[] buffer = System.Text.Encoding.ASCII.GetBytes(message);
                // Send failures are swallowed, and the caller gets no indication that nothing was
                // sent.
                client.Send(buffer, buffer.Length, this.remoteEP);
            }
            catch { }
        }

        /// <summary>
        /// Sends a message to our multicast group.
        /// </summary>
        /// <param name="bytes">The message that should be sent.</param>
        private void SendMessage(Byte[] bytes)
        {
            if (client == null)
                return;

            try
            {
                // Sends the prebuilt presence datagrams. Failures are ignored in the same way.
                client.Send(bytes, bytes.Length, this.remoteEP);
            }
            catch { }
        }

        /// <summary>
        /// Begins listening for any incoming responses.
        /// </summary>
        private void Listen()
        {
            //we want to keep listening until we're shut down.
            while (client != null)
            {
                // Exceptions from receiving, decoding or any handler, such as a non-numeric field
                // or too few segments, are swallowed here so one bad datagram does not end the
                // loop.
                try
                {
                    // Receive fills this with the sender, but nothing reads it afterwards; senders
                    // put their own IP in the message text instead.
                    IPEndPoint groupEP = null;
                    Byte[] received = client.Receive(ref groupEP);
                    //convert the data to a string.
                    string message = Encoding.ASCII.GetString(received);
                    //split the string message into whatever parts we need.
                    string[] splitParts = message.Split('$');
                    //handle the multicast request.
                    HandleMessage(splitParts);
                }
                catch { }
            }
        }

        private void HandleMessage(string[] messageSegments)
        {
            MulticastCommands command = MulticastCommands.None;

            // String.Split always returns at least one element, so this guard only matters for a
            // direct caller passing an empty array.
            if (messageSegments.Length == 0)
                return;

            // A non-numeric first segment throws here, and Listen's catch drops the datagram. A
            // number with no matching case falls through the switch and is ignored.
            command = (MulticastCommands)Convert.ToInt32(messageSegments[0].Trim());

            switch (command)
            {
                case MulticastCommands.GetLoggedInUsers:
                    // Answers directly without raising an event, so this instance appears in the
                    // list of whoever asked.
                    SendApplicationResponse();
                    break;
                case MulticastCommands.LoggedInUserResponse:
                    HandleLoggedInUserResponse(messageSegments);
                    break;
                case MulticastCommands.UserLeft:
                    HandleUserLeftResponse(messageSegments);
                    break;
                case MulticastCommands.BroadcastMessage:
                case MulticastCommands.SendUserSpecificMessage:
                case MulticastCommands.SendProgramSpecificMessage:
                    DisplayToastMessage(command, messageSegments);
                    break;
                case MulticastCommands.RemoteProgramShutdown:
                    HandleRemoteShutdownRequest(messageSegments);
                    break;
                case MulticastCommands.PushMyTheme:
                    this.HandlePushThemeRequest(messageSegments);
                    break;
                case MulticastCommands.Custom:
                    this.HandleCustomMessage(messageSegments);
                    break;
            }
        }

        private void HandleCustomMessage(string[] messageSegments)
        {
            // Segment 1 selects the target application. The message is dropped unless it equals
            // this application's type.
            ApplicationType appToSendTo = (ApplicationType)messageSegments[1].ToType<int>();

            if (appToSendTo != Settings.ApplicationGlobal.ApplicationConstants.ApplicationType)
                return;

            List<string> messages = new List<string>();
            
            // Skips the command and application segments and keeps index 2 onward in order.
            for (int i = 0; i < messageSegments.Length; i++)
            {
                if(i > 1)
                    messages.Add(messageSegments[i]);
            }

            if(this.CustomMessageReceived != null)
                context.Post(state => { this.CustomMessageReceived.Invoke(messages.ToArray()); }, null);
        }

        private void HandlePushThemeRequest(string[] messageSegments)
        {
            // Segment 2 is the target username and segment 3 the sender's user id, which is parsed
            // to int later inside the posted callback.
            string toUsername = messageSegments[2].Trim().ToUpper();
            string userIdToCopyFrom = messageSegments[3].Trim();

            // Without a logged-in user or application constants, the request is ignored.
            if (Settings.ApplicationGlobal.User == null || Settings.ApplicationGlobal.ApplicationConstants == null)
                return;

            // Both sides are upper-cased, so the username match ignores letter case.
            lock (Settings.ApplicationGlobal.User)
            {
                //make sure the username matches what we sent it to.
                if (!toUsername.Equals(Settings.ApplicationGlobal.User.Username.ToUpper()))
                    return;
            }

            context.Post(state =>
            {
                BroadcastedMessageReceivedEvent evt = this.BroadcastedMessageReceived;

                if (evt != null)
                {
                    // A theme push always reaches subscribers as a message with fixed title and
                    // sender text. They can tell it apart by ColorPush being true.
                    BroadcastedMessage msg = new BroadcastedMessage("Merry Christmas!", "From your friend.", "Santa Claus", "Santa Claus",
                        DateTime.Now.ToString("MM/dd/yyyy"), DateTime.Now.ToShortTimeString());
                    // The ColorPush setter may show a confirmation dialog. Here it runs inside the
                    // posted callback, on the captured context.
                    msg.ColorPush = true;
                    msg.UserIdToCopy = Convert.ToInt32(userIdToCopyFrom);
                    evt.Invoke(msg);
                }
            }, null);
        }

        private void HandleRemoteShutdownRequest(string[] messageSegments)
        {
            // The machine name and IP from the message are upper-cased, as are this machine's
            // values below, so the comparison ignores case and the IP is compared as plain text.
            string remoteMachineName = messageSegments[1].Trim().ToUpper();
            string remoteIpAddress = messageSegments[2].Trim().ToUpper();
            string myIpAddress = this.GetMyIp().ToUpper();
            string myMachineName = System.Net.Dns.GetHostName().ToUpper();
            ApplicationType appToShutdown = (ApplicationType)Convert.ToInt32(messageSegments[3].Trim());
            // Placeholder zero, replaced under the lock by this application's type.
            ApplicationType myApplication = 0;

            if (Settings.ApplicationGlobal.ApplicationConstants == null)
                return;

            lock (Settings.ApplicationGlobal.ApplicationConstants)
                myApplication = Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;

            // The requester fields are read before the filter, so a message with fewer than six
            // segments is dropped by Listen's catch even when it targets another machine.
            string requestorUserName = messageSegments[4].Trim();
            string requestorDisplayName = messageSegments[5].Trim();

            // The request is ignored unless the machine name, IP and application all match this
            // instance. None and ApplicationAssistant are never shut down this way, even when
            // named exactly.
            if (!remoteMachineName.Equals(myMachineName) || !myIpAddress.Equals(remoteIpAddress) ||
                myApplication != appToShutdown || appToShutdown == ApplicationType.None || appToShutdown == ApplicationType.ApplicationAssistant)
                return;

            context.Post(state =>
            {
                RemoteShutdownEvent evt = this.RemoteShutdownRequestReceived;

                if (evt != null)
                    evt.Invoke(requestorUserName, requestorDisplayName);
            }, null);
        }        

        private void DisplayToastMessage(MulticastCommands command, string[] messageSegments)
        {
            // Read, but not used further in this method.
            string senderIpAddress = messageSegments[1].Trim();

            // User-specific messages need ten segments, with the target username at index 8 and
            // the application type at index 9.
            if (command == MulticastCommands.SendUserSpecificMessage)
            {
                string toUsername = messageSegments[8].Trim().ToUpper();
                ApplicationType forApp = (ApplicationType)Convert.ToInt32(messageSegments[9].Trim().ToUpper());

                // If either global is null, both checks are skipped and the message is shown.
                if (Settings.ApplicationGlobal.User != null && Settings.ApplicationGlobal.ApplicationConstants != null)
                {
                    lock (Settings.ApplicationGlobal.User)
                    {
                        //make sure the username matches what we sent it to.
                        if (!toUsername.Equals(Settings.ApplicationGlobal.User.Username.ToUpper()))
                            return;

                        // A type of None reaches the user in any application. Any other type must
                        // equal this application's type.
                        if (forApp != ApplicationType.None && forApp != Settings.ApplicationGlobal.ApplicationConstants.ApplicationType)
                            return;
                    }
                }
            }
            else if (command == MulticastCommands.SendProgramSpecificMessage)
            {
                // Program-specific messages carry the application type at index 8. Only an exact
                // match is shown, unless ApplicationConstants is null.
                ApplicationType forApp = (ApplicationType)Convert.ToInt32(messageSegments[8].Trim().ToUpper());

                if (Settings.ApplicationGlobal.ApplicationConstants != null)
                {
                    lock (Settings.ApplicationGlobal.ApplicationConstants)
                    {
                        if (forApp != Settings.ApplicationGlobal.ApplicationConstants.ApplicationType)
                            return;
                    }
                }
            }

            // Plain broadcasts reach this point without any filter.
            context.Post(state =>
            {
                BroadcastedMessageReceivedEvent evt = this.BroadcastedMessageReceived;

                if (evt != null)
                {
                    // The segments are read inside the callback on the context thread, from the
                    // array the lambda captured.
                    string title = messageSegments[2].Trim();
                    string message = messageSegments[3].Trim();
                    string senderUsername = "N/A";
                    string senderDisplayName = "N/A";
                    string sentDate = "N/A";
                    string sentTime = "N/A";

                    // With four or fewer segments, "N/A" stays for the sender and time, and
                    // BroadcastedMessage falls back to the current time. With more than four,
                    // indices up to 7 are read, so eight segments are needed.
                    if (messageSegments.Length > 4)
                    {
                        senderUsername = messageSegments[4].Trim();
                        senderDisplayName = messageSegments[5].Trim();
                        sentDate = messageSegments[6].Trim();
                        sentTime = messageSegments[7].Trim();
                    }

                    BroadcastedMessage msg = new BroadcastedMessage(title, message, senderUsername, senderDisplayName, sentDate, sentTime);
                    evt.Invoke(msg);
                }
            }, null);
        }

        private void HandleUserLeftResponse(string[] messageSegments)
        {
            // UserLeft datagrams use the same eleven-field layout as presence responses. Only the
            // event raised differs.
            context.Post(state =>
            {
                UserLeaveEvent evt = this.UserLeft;

                if (evt != null)
                {
                    string dateTime;
                    string userName;
                    string dbName;
                    string machineName;
                    string application;
                    bool isAdmin;
                    string databaseServer;
                    ApplicationType applicationType;
                    int processId;

                    GetUserInformationSegments(messageSegments, out dateTime, out userName, out dbName, out machineName,
                        out application, out isAdmin, out databaseServer, out applicationType, out processId);

                    // Segment 1, the sender's IP, is upper-cased before it is stored.
                    evt(new BRALANORUserInformation(application, userName, messageSegments[1].ToUpper(), processId,
                        machineName, dateTime, dbName, isAdmin, databaseServer, applicationType));
                }
            }, null);
        }

        /// <summary>
        /// Reads the presence layout: 2 login time, 3 username, 4 database, 5 machine, 6
        /// application name, then optional fields 7 to 10 with defaults when the message is
        /// shorter. Example: a nine-segment message takes the server from index 8 and gives
        /// ApplicationType.None and process id -1.
        /// </summary>
        private static void GetUserInformationSegments(string[] messageSegments, out string dateTime, out string userName,
            out string dbName, out string machineName, out string application, out bool isAdmin, out string databaseServer,
            out ApplicationType applicationType, out int processId)
        {
            dateTime = messageSegments[2].Trim();
            userName = messageSegments[3].Trim();
            dbName = messageSegments[4].Trim();
            machineName = messageSegments[5].Trim();
            application = messageSegments[6].Trim();
            isAdmin = false;

            // Only "0" means not an administrator. Any other text, including an empty field,
            // counts as administrator.
            if (messageSegments.Length >= 8)
                isAdmin = (messageSegments[7].Trim() == "0" ? false : true);

            databaseServer = "N/A";

            if (messageSegments.Length >= 9)
                databaseServer = messageSegments[8].Trim();

            applicationType = ApplicationType.None;

            if (messageSegments.Length >= 10)
                applicationType = (ApplicationType)Convert.ToInt32(messageSegments[9].Trim());

            processId = -1;

            if (messageSegments.Length >= 11)
                processId = Convert.ToInt32(messageSegments[10].Trim());
        }

        private void HandleLoggedInUserResponse(string[] messageSegments)
        {
            // Each LoggedInUserResponse raises UserFound once, so a user list arrives as a series
            // of events after RequestUserList.
            context.Post(state =>
            {
                UserFoundEvent evt = this.UserFound;

                if (evt != null)
                {
                    string dateTime;
                    string userName;
                    string dbName;
                    string machineName;
                    string application;
                    bool isAdmin;
                    string databaseServer;
                    ApplicationType applicationType;
                    int processId;

                    GetUserInformationSegments(messageSegments, out dateTime, out userName, out dbName, out machineName,
                        out application, out isAdmin, out databaseServer, out applicationType, out processId);

                    evt.Invoke(new BRALANORUserInformation(application, userName, messageSegments[1].ToUpper(), processId,
                        machineName, dateTime, dbName, isAdmin, databaseServer, applicationType));
                }
            }, null);
        }
        
        /// <summary>
        /// Send a response back to the person who asked for the user list.
        /// </summary>
        private void SendApplicationResponse()
        {
            //we also need this information
            string strHostName = System.Net.Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipEntry.AddressList;
            // Same host and address lookup as GetMyIp.
            string sIpAddress = (addr.Length > 0) ? addr[0].ToString() : string.Empty;
            string username = string.Empty;
            string dbName = string.Empty;
            string application = string.Empty;
            string isAdmin = "0";
            string databaseServer = string.Empty;
            ApplicationType applicationType = ApplicationType.None;
            
            //get the userdata from settings.
            if (Settings.ApplicationGlobal.User != null)
            {
                lock (Settings.ApplicationGlobal.User)
                {
                    username = Settings.ApplicationGlobal.User.Username;
                    // The database name is looked up per application type in the logged-in user's
                    // settings.
                    dbName = Settings.ApplicationGlobal.User.DatabaseName[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType];

                    if (Settings.ApplicationGlobal.DatabaseSettings != null)
                    {
                        lock (Settings.ApplicationGlobal.DatabaseSettings)
                            databaseServer = Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer;
                    }

                    applicationType = Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;
                    application = Settings.ApplicationGlobal.ApplicationConstants.ApplicationName;

                    // Full security in this application type or enterprise administrator status
                    // makes the reply report an administrator.
                    if (Settings.ApplicationGlobal.User.SecurityAccess[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.FullSecurity ||
                        Settings.ApplicationGlobal.User.EnterpriseAdministrator)
                    {
                        isAdmin = "1";
                    }
                }
            }

            // The process id goes last, at index 10, so two instances on one machine differ in
            // that field.
            Process currentProcess = Process.GetCurrentProcess();

            //get our enought info to craft a response.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(((int)MulticastCommands.LoggedInUserResponse).ToString() + "$" + sIpAddress + "$" + this.timeLoggedIn.ToString("MM/dd/yyyy") + " " + this.timeLoggedIn.ToShortTimeString() + "$" + username + "$" + dbName + "$" + strHostName + "$" + application + "$" + isAdmin + "$" + databaseServer + "$" + ((int)applicationType).ToString() + "$" + currentProcess.Id.ToString());

            try
            {
                // Any send exception is swallowed, as in SendMessage.
                client.Send(buffer, buffer.Length, remoteEP);
            }
            catch { }            
        }

        public void SendUserLeftMessage()
        {
            // Checks Running rather than client. After Stop, Running stays true and SendMessage's
            // null check ends the call instead.
            if (!this.Running)
                return;

            this.SendMessage(this.GenerateLeftMessage());
        }

        public void SendUserLoggedInMessage()
        {
            if (!this.Running)
                return;

            this.SendMessage(this.GenerateLoggedInMessage());
        }

        /// <summary>
        /// Builds the same eleven fields as SendApplicationResponse, also tagged
        /// LoggedInUserResponse, so receivers raise UserFound for this instance.
        /// </summary>
        private byte[] GenerateLoggedInMessage()
        {
            //we also need this information
            string strHostName = System.Net.Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipEntry.AddressList;
            string sIpAddress = (addr.Length > 0) ? addr[0].ToString() : string.Empty;
            string username = string.Empty;
            string dbName = string.Empty;
            string application = string.Empty;
            string isAdmin = "0";
            string databaseServer = string.Empty;
            ApplicationType applicationType = ApplicationType.None;

            //get the userdata from settings.
            if (Settings.ApplicationGlobal.User != null)
            {
                lock (Settings.ApplicationGlobal.User)
                {
                    username = Settings.ApplicationGlobal.User.Username;
                    dbName = Settings.ApplicationGlobal.User.DatabaseName[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType];

                    if (Settings.ApplicationGlobal.DatabaseSettings != null)
                    {
                        lock (Settings.ApplicationGlobal.DatabaseSettings)
                            databaseServer = Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer;
                    }

                    applicationType = Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;
                    application = Settings.ApplicationGlobal.ApplicationConstants.ApplicationName;

                    // Unlike SendApplicationResponse, only FullSecurity sets the admin flag here;
                    // enterprise administrator status is not checked.
                    if (Settings.ApplicationGlobal.User.SecurityAccess[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.FullSecurity)
                    {
                        isAdmin = "1";
                    }
                }
            }

            Process currentProcess = Process.GetCurrentProcess();

            //get our enought info to craft a response.
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(((int)MulticastCommands.LoggedInUserResponse).ToString() + "$" + sIpAddress + "$" + this.timeLoggedIn.ToString("MM/dd/yyyy") + " " + this.timeLoggedIn.ToShortTimeString() + "$" + username + "$" + dbName + "$" + strHostName + "$" + application + "$" + isAdmin + "$" + databaseServer + "$" + ((int)applicationType).ToString() + "$" + currentProcess.Id.ToString());

            return buffer;
        }

        /// <summary>
        /// Same layout and admin rule as GenerateLoggedInMessage, but tagged UserLeft, so receivers
        /// raise UserLeft with the same user details.
        /// </summary>
        private byte[] GenerateLeftMessage()
        {
            //we also need this information
            string strHostName = System.Net.Dns.GetHostName();
            IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);
            IPAddress[] addr = ipEntry.AddressList;
            string sIpAddress = (addr.Length > 0) ? addr[0].ToString() : string.Empty;
            string username = string.Empty;
            string dbName = string.Empty;
            string application = string.Empty;
            string isAdmin = "0";
            string databaseServer = string.Empty;
            ApplicationType applicationType = ApplicationType.None;

            //get the userdata from settings.
            if (Settings.ApplicationGlobal.User != null)
            {
                lock (Settings.ApplicationGlobal.User)
                {
                    username = Settings.ApplicationGlobal.User.Username;
                    dbName = Settings.ApplicationGlobal.User.DatabaseName[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType];

                    if (Settings.ApplicationGlobal.DatabaseSettings != null)
                    {
                        lock (Settings.ApplicationGlobal.DatabaseSettings)
                            databaseServer = Settings.ApplicationGlobal.DatabaseSettings.DatabaseServer;
                    }

                    applicationType = Settings.ApplicationGlobal.ApplicationConstants.ApplicationType;
                    application = Settings.ApplicationGlobal.ApplicationConstants.ApplicationName;

                    if (Settings.ApplicationGlobal.User.SecurityAccess[Settings.ApplicationGlobal.ApplicationConstants.ApplicationType] == MelveTor.Security.User.SecurityAccess.FullSecurity)
                    {
                        isAdmin = "1";
                    }
                }
            }

            Process currentProcess = Process.GetCurrentProcess();
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(((int)MulticastCommands.UserLeft).ToString() + "$" + sIpAddress + "$" + this.timeLoggedIn.ToString("MM/dd/yyyy") + " " + this.timeLoggedIn.ToShortTimeString() + "$" + username + "$" + dbName + "$" + strHostName + "$" + application + "$" + isAdmin + "$" + databaseServer + "$" + ((int)applicationType).ToString() + "$" + currentProcess.Id.ToString());

            return buffer;
        }
    }
}
