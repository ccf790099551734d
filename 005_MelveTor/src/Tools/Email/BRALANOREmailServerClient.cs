/*
 * Talks to a separate email service over TCP. Each command opens a new connection to the
 * configured host and port, then writes three base64-encoded ASCII lines: the numeric command
 * code, the command's value, and a closing marker. It then reads whatever the server sends back
 * and closes the socket. The public operations (connection check, settings get/set, test email,
 * immediate send, build date) all go through the private SendCommand pair, which swallows network
 * errors and hands back null or an empty string; each caller then turns an empty reply into its
 * own failure result or exception. Static helpers build a client and probe whether the service
 * answers, and a set of base64 utilities supplies the wire encoding.
 */
namespace MelveTor.Tools.Email
{
    using System;
    using System.Data;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Collections.Generic;
    using MelveTor.Data;

    using System.Runtime.InteropServices;
    using MelveTor.Security.User;
    using MelveTor.Data.SqlClient;
    using MelveTor.Licensing;

    /// <summary>
    /// This class is the class used by client applications requiring some functions of the email service
    /// to retrieve information or give the email service instructions.
    /// </summary>
    public class BRALANOREmailServerClient
    {
        /// <summary>
        /// SendCommand reads HostName and Port on every call, so changing them through the
        /// properties redirects the next command without rebuilding the client.
        /// </summary>
        private string _HostName;
        private string _UserName;
        private string _Password;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hostName">IP address where the email service is installed.</param>
        public BRALANOREmailServerClient(string hostName) : this (hostName, "", "") { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hostName">IP address where the email service is installed.</param>
        /// <param name="userName">User name of the email service.</param>
        /// <param name="password">Password of the email service.</param>
        public BRALANOREmailServerClient(string hostName, string userName, string password) : this (hostName, userName, password, 49356) {}

        /// <summary>
        /// Every constructor chain ends at the four-argument constructor, which assigns this field,
        /// so the initializer value is always replaced by the port passed in.
        /// </summary>
        private int _Port = 49356;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="hostName">IP address where the email service is installed.</param>
        /// <param name="userName">User name of the email service.</param>
        /// <param name="password">Password of the email service.</param>
        public BRALANOREmailServerClient(string hostName, string userName, string password, int port)
        {
            _HostName = hostName;
            _UserName = userName;
            _Password = password;
            _Port = port;
        }

        /// <summary>
        /// IP address where the email service is installed.
        /// </summary>
        public string HostName
        {
            get { return _HostName; }
            set { _HostName = value; }
        }

        /// <summary>
        /// User name of the email service.
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// Password of the email service.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public int Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        /// <summary>
        /// Encodes an ASCII string to base64.
        /// </summary>
        public static string EncodeAsciiStringToBase64String(string toEncode)
        {
            // Encoding.ASCII substitutes '?' for characters outside 0–127, so "café" is sent as
            // the base64 of "caf?".
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>
        /// Encodes a byte array to base64.
        /// </summary>
        public static string EncodeBytesToBase64String(byte[] toEncodeAsBytes)
        {
            return System.Convert.ToBase64String(toEncodeAsBytes);
        }

        /// <summary>
        /// Encodes a string to base64.
        /// </summary>
        public static byte[] EncodeAsciiStringToBase64Bytes(string toEncode)
        {
            // Converting to base64 and straight back returns the ASCII bytes themselves, not the
            // bytes of the base64 text: "AB" yields {0x41, 0x42}.
            byte[] toEncodeAsBytes = System.Text.Encoding.ASCII.GetBytes(toEncode);
            string returnValue = System.Convert.ToBase64String(toEncodeAsBytes);
            return System.Convert.FromBase64String(returnValue);
        }

        /// <summary>
        /// Decodes a byte array from base64.
        /// </summary>
        public static string DecodeAsciiStringFromBase64Bytes(byte[] encodedDataBytes)
        {
            // The base64 round trip gives back the input bytes unchanged, so the result is just
            // the ASCII reading of the raw bytes: {0x48, 0x69} becomes "Hi". Any zero padding in
            // the array survives as '\0' characters in the string.
            string encodedData = System.Convert.ToBase64String(encodedDataBytes);
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.ASCII.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// Decodes a base64 string.
        /// </summary>
        public static string DecodeAscciStringFromBase64String(string encodedData)
        {
            // Convert.FromBase64String throws FormatException when the text is not valid base64.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.ASCII.GetString(encodedDataAsBytes);
        }

        /// <summary>
        /// Decodes a string as a byte array.
        /// </summary>
        public static byte[] DecodeBase64BytesFrom64String(string encodedData)
        {
            return System.Convert.FromBase64String(encodedData);
        }

        /// <summary>
        /// Decodes base64 bytes as a string.
        /// </summary>
        public static string DecodeBase64StringFomBase64Bytes(byte[] base64Bytes)
        {
            // Produces the base64 text of the bytes, the same operation as
            // EncodeBytesToBase64String.
            return System.Convert.ToBase64String(base64Bytes);
        }
                
        /// <summary>
        /// Creates a client for the email service at the specified address, retrying while no address is given.
        /// </summary>
        /// <param name="serviceAddress"></param>
        /// <returns></returns>
        public static BRALANOREmailServerClient GetEmailServiceClient(string serviceAddress)
        {
            // Up to three passes. A non-empty address returns a client on the first pass, built
            // from the static username, password and port getters; no network contact happens
            // here. A null or empty address sleeps 500 ms after each of the first two passes and
            // returns null on the third, about one second in total.
            for (int i = 0; i < 3; i++)
            {
                if (!(string.IsNullOrEmpty(serviceAddress)))
                {
                    BRALANOREmailServerClient client = new BRALANOREmailServerClient(serviceAddress,
                        GetEmailServiceUsername(), GetEmailServicePassword(), GetEmailServicePort());

                    if (client == null && i < 2)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        return client;
                    }
                }
                else
                {
                    if (i < 2)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return null;
        }     

        public static string GetEmailServiceAddress(DatabaseConnectionInformation dbInfo)
        {
            return "127.0.0.1";
        }

        public static string GetEmailServiceUsername()
        {
            return "test";
        }

        public static string GetEmailServicePassword()
        {
            return "test";
        }

        public static int GetEmailServicePort()
        {
            return 49356;
        }
    
        /// <summary>
        /// Return a status message from the email service.
        /// </summary>
        /// <returns></returns>
        public string VerifyConnection()
        {            
            return VerifyConnection(-1);
        }

        /// <summary>
        /// Return a status message from the email service.
        /// </summary>
        /// <returns></returns>
        public string VerifyConnection(int timeOutInMS)
        {            
            string statusMessage = string.Empty;

            // SendCommand catches its own network errors, so a connection that never comes up
            // yields an empty status string here rather than reaching this catch;
            // CanConnectToEmailService tests for that empty result.
            try
            {
                statusMessage = SendCommand(EmailClientCommands.VerifyConnection, string.Empty);
            }
            catch
            {
                throw new System.ApplicationException("Could not connect to email server!");
            }

            return statusMessage;
        }        

        /// <summary>
        /// Sends the specified command to the email server.
        /// </summary>
        /// <param name="command">Command to send</param>
        /// <param name="value">Value to pass along with the command.</param>
        private string SendCommand(EmailClientCommands command, string value)
        {
            // Wraps the byte-level overload and turns its reply into trimmed text.
            int bytesRead; byte[] response;
            SendCommand(command, value, out response, out bytesRead);

            // A null response means the byte-level call failed before building its buffer, for
            // example when the connection was refused.
            if (response == null) { return String.Empty;}
            try
            {
                string returnString = DecodeAsciiStringFromBase64Bytes(response);

                // The response buffer is a whole number of ReceiveBufferSize blocks, so bytes past
                // the real reply are zeros. Trimming '\0' removes them, then Trim() drops
                // surrounding whitespace. For example, a 7-byte reply "Success" in an 8192-byte
                // buffer decodes to "Success" plus 8185 NULs and comes out as "Success".
                if (returnString != null) returnString = returnString.Trim((char)0);
                if (returnString != null) returnString = returnString.Trim();

                return returnString;
            }
            catch (System.Exception) { }

            return string.Empty;
        }

        /// <summary>
        /// Sends the specified command to the email server.
        /// </summary>
        /// <param name="command">Command to send</param>
        /// <param name="value">Value to pass along with the command.</param>
        /// <param name="response">The full resposne sent.</param>
        /// <param name="bytesRead">The number of bytes read.</param>
        private void SendCommand(EmailClientCommands command, string value, out byte[] response, out int bytesRead)
        {
            // Outputs start as null and 0, so a failure before the buffer is built leaves the
            // caller a null response.
            bytesRead = 0;
            response = null;
            TcpClient tcpClient = null;
            string isSuccess = string.Empty;

            try
            {
                tcpClient = new TcpClient();

                if (command == EmailClientCommands.VerifyConnection)
                {
                    // The connection check polls Connected for up to three seconds after an
                    // asynchronous connect instead of blocking in Connect. If it is still not
                    // connected, the throw below is caught by this method's own catch, leaving
                    // response null.
                    tcpClient.BeginConnect(this.HostName, this.Port, null, null);
                    DateTime timeOut = DateTime.Now;
                    
                    while ((DateTime.Now - timeOut).TotalSeconds < 3)
                    {
                        if (tcpClient.Connected)
                        {
                            break;
                        }
                    }

                    if (tcpClient.Connected == false)
                    {
                        throw new System.ApplicationException("Could not connect to email server!");
                    }
                }
                else
                {
                    // Every other command uses a blocking connect.
                    tcpClient.Connect(this.HostName, this.Port);
                }

                // Reads and writes give up after 10 seconds, or after 60 seconds for
                // SendImmediateEmail, which gets the longer window.
                tcpClient.SendTimeout = 10000;
                tcpClient.ReceiveTimeout = 10000;

                if (command == EmailClientCommands.SendImmediateEmail)
                {
                    tcpClient.SendTimeout = 60000;
                    tcpClient.ReceiveTimeout = 60000;
                }

                NetworkStream networkStream = tcpClient.GetStream();

                if (networkStream.CanWrite)
                {
                    // Request layout: line one is the base64 of the command's integer value as
                    // decimal text (a command whose value is 3 sends "3" as "Mw=="). Line two is
                    // the base64 of the value, so an empty value gives an empty line, and line
                    // three is the base64 of the closing marker. Each line is flushed so it
                    // reaches the socket before the read below.
                    StreamWriter writer = new StreamWriter(networkStream);

                    // send what the user wants to do.
                    writer.WriteLine(EncodeAsciiStringToBase64String(((int) command).ToString()));
                    writer.Flush();

                    // send the value that the user wants to use
                    writer.WriteLine(EncodeAsciiStringToBase64String(value));
                    writer.Flush();

                    // send the ending flag
                    writer.WriteLine(EncodeAsciiStringToBase64String("|~_~|"));
                    writer.Flush();
                }

                // Each Read fills a fresh buffer of ReceiveBufferSize bytes; the buffers and their
                // real byte counts are kept in parallel lists matched by index.
                List<byte[]> responseList = new List<byte[]>();
                List<int> bytesToRead = new List<int>();

                if (networkStream.CanRead)
                {
                    // The first Read blocks until data arrives, the peer closes (returning 0), or
                    // the receive timeout throws. After that, reading continues only while
                    // DataAvailable reports buffered data, so the loop stops as soon as the socket
                    // is momentarily empty.
                    do
                    {
                        byte[] myReadBuffer = new byte[tcpClient.ReceiveBufferSize];
                        int numberOfBytesRead = networkStream.Read(myReadBuffer, 0, tcpClient.ReceiveBufferSize);

                        responseList.Add(myReadBuffer);
                        bytesToRead.Add(numberOfBytesRead);
                        if (command == EmailClientCommands.GetEmailServerSettings)
                        {
                            // For the settings reply, the 10 ms pause gives further data time to
                            // arrive before DataAvailable is checked.
                            System.Threading.Thread.Sleep(10);
                        }
                    }
                    while (networkStream.DataAvailable);
                }

                // bytesRead is the sum of the real counts; for example, reads of 8192 and 100
                // bytes give 8292.
                bytesRead = 0;

                foreach (int numBytesRead in bytesToRead)
                {
                    bytesRead += numBytesRead;
                }

                // The buffer is sized in whole blocks, not by bytesRead, with a minimum of 1. Two
                // reads with an 8192-byte receive buffer give a 16384-byte array whose last 8092
                // bytes stay zero; if nothing was read, a 1-byte zero array is returned.
                response = new byte[Math.Max(1, responseList.Count * tcpClient.ReceiveBufferSize)];

                int startIndex = 0;
                
                // Chunks are packed back to back using their real counts, so partly filled reads
                // leave no gaps inside the data.
                for (int i = 0; i < responseList.Count; i++)
                {
                    Array.Copy(responseList[i], 0, response, startIndex, bytesToRead[i]);
                    startIndex += bytesToRead[i];
                }

                return;
            }
            catch (System.Exception)
            {
                // Any exception is swallowed; the caller learns of failure only through response
                // and bytesRead.
                return;
            }
            finally
            {
                // The socket is closed on every path, so each command runs over its own
                // connection.
                if (tcpClient != null)
                {
                    tcpClient.Close();
                }
            }
        }

        /// <summary>
        /// Retrieves the email server settings.
        /// </summary>
        public EmailServerSettings GetEmailServerSettings()
        {
            try
            {
                byte[] responseBytes; int bytesRead = 0;
                SendCommand(EmailClientCommands.GetEmailServerSettings, string.Empty, out responseBytes, out bytesRead);

                // A zero byte count also covers the 1-byte placeholder returned when nothing was
                // read.
                if (responseBytes == null || bytesRead == 0) { return null; }
                // Unlike the string overload of SendCommand, no trimming is done before the text
                // is handed to the deserializer.
                string responseString = DecodeAsciiStringFromBase64Bytes(responseBytes);

                EmailServerSettings serverSettings =
                    (EmailServerSettings)DataTools.ConvertFromBinaryXMLStringToObject(typeof(EmailServerSettings), responseString);

                return serverSettings;
            }
            catch (System.Exception)
            {
                // Any failure, in transport or in deserialization, gives null rather than an
                // exception.
                return null;
            }
        }

        /// <summary>
        /// Sets the email server's settings.
        /// </summary>
        public void SetEmailServerSettings(EmailServerSettings serverSettings)
        {
            try
            {
                // The settings travel as the value line of the request, serialized by DataTools.
                string serverSettingsString = DataTools.ConvertObjectToBinaryXMLString(serverSettings);
                string sendResult = SendCommand(EmailClientCommands.SetEmailServerSettings, serverSettingsString);

                // An empty reply is the only failure test; any non-empty text counts as saved.
                // This throw is caught below and rethrown wrapped, so callers always see the same
                // message, with the first exception as the inner exception.
                if (sendResult.Trim() == string.Empty)
                {
                    throw new System.ApplicationException("Could not save email server settings!");
                }
            }
            catch (System.Exception ex)
            {
                throw new System.ApplicationException("Could not save email server settings!", ex);
            }
        }

        /// <summary>
        /// Sends a test email using the email server.
        /// </summary>
        /// <param name="emailDatabaseSettings"></param>
        /// <returns></returns>
        public ErrorCode SendTestEmail(EmailDatabaseSettings emailDatabaseSettings)
        {
            try
            {
                string databaseSettingsString = DataTools.ConvertObjectToBinaryXMLString(emailDatabaseSettings);
                string sendResult = SendCommand(EmailClientCommands.SendTestEmail, databaseSettingsString);

                // Empty text means the transport failed or the server sent nothing.
                if (sendResult.Trim() == string.Empty)
                {
                    return new ErrorCode(false, "An error occurred while waiting for a response from the email service.");
                }

                // Lowercasing both sides makes the check case-insensitive, so "SUCCESS" passes;
                // any other reply text is returned as the error message.
                if (sendResult.ToLower() != "Success".ToLower())
                {
                    return new ErrorCode(false, sendResult);
                }
            }
            catch (System.Exception ex)
            {
                // SendCommand catches its own errors, so exceptions reaching here come from
                // building the request.
                return new ErrorCode(false, "Error contacting the email service.",
                      ExceptionTools.GetExceptionDetailsString(ex, null));
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Sends all emails that are ready to go in a normal email queue immediately.
        /// </summary>
        /// <returns></returns>
        public ErrorCode SendImmediateEmail(DatabaseConnectionInformation dbInfo)
        {
            try
            {
                // The value is three fields joined by "_:_": application type, database name and
                // server name. For example, type Standard, database Main and server Sql01 give
                // "Standard_:_Main_:_Sql01". A null dbInfo throws here and is reported through the
                // catch below.
                string sendtringWithEmailQueuedCount = dbInfo.ApplicationType.ToString() + "_:_" + 
                    dbInfo.DatabaseName + "_:_" + 
                    dbInfo.ServerName;

                string sendResult = SendCommand(EmailClientCommands.SendImmediateEmail, sendtringWithEmailQueuedCount);

                // The reply follows the same rules as SendTestEmail; this command gets the
                // 60-second socket timeouts.
                if (sendResult.Trim() == string.Empty)
                {
                    return new ErrorCode(false, "An error occurred while waiting for a response from the email service.");
                }

                if (sendResult.ToLower() != "Success".ToLower())
                {
                    return new ErrorCode(false, sendResult);
                }
            }
            catch (System.Exception ex)
            {
                return new ErrorCode(false, "Error contacting the email service.",
                      ExceptionTools.GetExceptionDetailsString(ex, null));
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Return the server's build date.
        /// </summary>
        /// <returns></returns>
        public System.DateTime? GetEmailServiceBuildDate()
        {
            DateTime buildDate; string buildDateString = string.Empty;
            string responseBack;

            try
            {
                responseBack = SendCommand(EmailClientCommands.GetBuildDate, string.Empty);

                if (!System.String.IsNullOrEmpty(responseBack))
                {
                    buildDateString = responseBack;
                    // Line breaks are removed before parsing. DateTime.TryParse uses the current
                    // culture, so the accepted date format depends on the client's regional
                    // settings.
                    buildDateString = buildDateString.Replace("\n", "");
                    buildDateString = buildDateString.Replace("\r", "");

                    // An unparseable reply gives null rather than an error.
                    return DateTime.TryParse(buildDateString, out buildDate) == false ?
                        null : (DateTime?)buildDate;
                }               
            }
            catch
            {
                throw new System.ApplicationException("Could not retrieve build date from email service!");
            }

            // Null is also returned when the reply is empty, for example when the service cannot
            // be reached.
            return null;
        }

        /// <summary>
        /// Checks to see if we can connect to the email service address.
        /// </summary>
        public static bool CanConnectToEmailService(string emailServiceAddress)
        {
            // The loop body runs once. A null client or an exception from VerifyConnection sleeps
            // 500 ms and ends the loop, falling through to return false. A non-empty status
            // returns true, and an empty one sleeps 500 ms and then returns false.
            for (int i = 0; i < 1; i++)
            {
                BRALANOREmailServerClient serviceClient = BRALANOREmailServerClient.GetEmailServiceClient(emailServiceAddress);

                if (serviceClient == null)
                {
                    if (i < 2)
                    {
                        Thread.Sleep(500);
                    }
                    else
                    {
                        return false;
                    }

                    continue;
                }

                string verifyConnectionResponse = string.Empty;
                try
                {
                    verifyConnectionResponse = serviceClient.VerifyConnection(1000);
                }
                catch (System.Exception)
                {
                    if (i < 2)
                    {
                        Thread.Sleep(500);
                        continue;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Any non-empty reply counts as reachable; its content is not checked.
                if (!System.String.IsNullOrEmpty(verifyConnectionResponse))
                {
                    return true;
                }
                else
                {
                    if (i < 2)
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }
    }
}
