/*
 * Handles file transfer to and from a remote server using one of three transports: FtpWebRequest
 * for plain FTP, an SSH.NET SftpClient when UseSecureFtp is set, and FTPClient32 connections when
 * UseWin32 is set. Each operation reads these flags to pick its transport. Connection settings and
 * the last local and remote file names are kept in instance fields, so Download and Upload store
 * LocalFile and RemoteFileName before the transport methods and progress events read them. Paths
 * are built from HostName and RemotePath, whose getters normalise scheme prefixes and slashes, and
 * every plain FTP request goes through GetRequest. Static helpers find a backup service on the
 * database server and build a client for it. Further methods drive that service by sending command
 * words as the paths of FTP requests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Threading;
using System.Linq;
using MelveTor.Data;

namespace MelveTor.Tools
{
    // http://msdn2.microsoft.com/en-us/library/ms229701.aspx
    public class IxroZa
    {
        /// <summary>
        /// Chunk size in bytes for each read and write when streaming plain FTP downloads and
        /// uploads; one progress event is raised per chunk.
        /// </summary>
        private const int BUFFER_SIZE = 2048;

        /// <summary>
        /// Cleared at the start of every Upload call. It is filled when a Win32 or SFTP upload
        /// fails, or when removing a cancelled upload's partial file fails. Those failures return
        /// false instead of throwing, so callers read the reason here.
        /// </summary>
        public String LastFtpUploadErrorMessage { get; private set; }

        #region private members
        /// <summary>
        /// Set by the upload stream callback on the thread-pool thread when a progress handler sets
        /// Cancel. UploadUsingStandardFtp reads it after its wait returns.
        /// </summary>
        private bool _cancelledUpload;
        private int _Port = 21;
        private bool _UseWin32;
        private string _HostName;
        private string _UserName;
        private string _Password;
        private string _RemotePath = "/";
        private FileInfo _LocalFile;
        private string _RemoteFileName;
        private bool _UsePassive = true;
        private bool _UseSecureFtp;
        private bool _UseSSL;
        /// <summary>
        /// Directory path chosen by the most recent GetDirectory call; ListDirectoryDetail passes
        /// it to FtpDirectory, so it must come from the request built in that same call.
        /// </summary>
        private string _LastDirectory = string.Empty;

        /// <summary>
        /// Method name used both for detailed directory listings and for every backup-service
        /// command request; the command word travels in the request path, not in the method.
        /// </summary>
        private const string FTPZipCommand = "LIST";
        #endregion

        #region events

        public delegate void FtpTransferDelegate(object sender, FtpEventArgs e);

        /// <summary>
        /// Raised once per transferred chunk with the bytes done so far and the total. On the plain
        /// FTP path a handler can set Cancel on the event arguments to stop the upload.
        /// </summary>
        public event FtpTransferDelegate OnFileUploadDataSent;
        /// <summary>
        /// Raised only by the plain FTP download path, after each buffer is written, including the
        /// final zero-byte read, so the last event reports the complete length.
        /// </summary>
        public event FtpTransferDelegate OnFileDownloadDataReceived;

        #endregion

        #region constructors
        /// <summary>
        /// Uses an empty user name and password and the default port for the chosen protocol.
        /// </summary>
        public IxroZa(string hostName, bool useSecureFtp = false)
            : this(hostName, "", "", useSecureFtp)
        { }

        /// <summary>
        /// Port defaults to 22 when useSecureFtp is true and 21 otherwise, so (host, user, pass,
        /// true) ends with port 22 and RemotePath "/".
        /// </summary>
        public IxroZa(string hostName, string userName, string password, bool useSecureFtp = false)
            : this(hostName, userName, password, useSecureFtp ? 22 : 21, useSecureFtp)
        {
        }

        public IxroZa(string hostName, string userName, string password, int port, bool useSecureFtp = false)
            : this(hostName, userName, password, port, "/", useSecureFtp)
        {
        }

        /// <summary>
        /// Passes useWin32 as false, so only the full constructor can select the Win32 transport at
        /// construction time.
        /// </summary>
        public IxroZa(string hostName, string userName, string password, int port, string remotePath, bool useSecureFtp = false)
            : this(hostName, userName, password, port, remotePath, false, useSecureFtp)
        {
        }

        /// <summary>
        /// Every overload ends here. The arguments are stored as given, and the host-name check
        /// below may then override the protocol and port.
        /// </summary>
        public IxroZa(string hostName, string userName, string password, int port, string remotePath, bool useWin32, bool useSecureFtp)
        {
            _HostName = hostName;
            _UserName = userName;
            _Password = password;
            _Port = port;
            _RemotePath = remotePath;
            _UseWin32 = useWin32;
            _UseSecureFtp = useSecureFtp;
            if (hostName != null)
            {
                // A host name that contains one listed server name, or the text sftp, checked
                // case-insensitively, switches to SFTP on port 22 regardless of the arguments.
                // This does not happen if the name also contains the excluded server name.
                if (hostName.ContainsCaseInsensitive("ftp.vendor.example") || hostName.ContainsCaseInsensitive("sftp"))
                {
                    if (!hostName.ContainsCaseInsensitive("stateftp.vendor.example"))
                    {
                        _UseSecureFtp = true;
                        _Port = 22;
                    }
                }
            }
        }
        #endregion


        #region properties

        /// <summary>
        /// Turning Win32 on forces port 21 and clears the SFTP flag. Turning it off leaves port and
        /// protocol as they are, so a caller that wants SFTP again must set UseSecureFtp and Port
        /// itself.
        /// </summary>
        public bool UseWin32
        {
            get { return _UseWin32; }
            set
            {
                _UseWin32 = value;
                if (value)
                {
                    Port = 21;
                    _UseSecureFtp = false;
                }
            }
        }

        /// <summary>
        /// True only when the normalised RemotePath is "/". That also holds when the stored path is
        /// empty, because the getter appends the slash. UploadUsingWin32 skips its directory change
        /// in this case.
        /// </summary>
        public bool SendingToRoot
        {
            get { return RemotePath == "/"; }
        }

        /// <summary>
        /// When true, GetRequest clears each request's proxy, so plain FTP requests connect
        /// directly.
        /// </summary>
        public bool BypassProxy { get; set; }

        public string HostName
        {
            get
            {
                if (_HostName.StartsWith("ftp://", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (UseSecureFtp)
                        return _HostName.Replace("ftp://", "");

                    return _HostName;
                }
                if (_HostName.StartsWith("sftp://", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Reading HostName can therefore change the transport; code that checked
                    // UseSecureFtp before reading the host name may have seen the earlier value.
                    UseSecureFtp = true;
                    return _HostName.Replace("sftp://", "");
                }
                if (UseSecureFtp)
                    return _HostName;

                return "ftp://" + _HostName;
            }
            set { _HostName = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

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
        /// The getter always ends the path with a slash and the setter always starts it with one.
        /// Setting "data" reads back as "/data/", which lets URLs be built as HostName + RemotePath
        /// + fileName.
        /// </summary>
        public string RemotePath
        {
            get
            {
                if (_RemotePath.EndsWith("/"))
                    return _RemotePath;

                return _RemotePath + "/";
            }
            set
            {
                if (!value.StartsWith("/"))
                    _RemotePath = "/" + value;
                else
                    _RemotePath = value;
            }
        }

        public FileInfo LocalFile
        {
            get { return _LocalFile; }
            set { _LocalFile = value; }
        }

        public string LocalFileName
        {
            // Reads the name from LocalFile, so it fails until a Download or Upload call or the
            // LocalFile setter has supplied a file.
            get { return _LocalFile.Name; }
        }

        /// <summary>
        /// Holds the name given to the most recent Download or Upload; transport methods and
        /// progress events read it instead of their own arguments.
        /// </summary>
        public string RemoteFileName
        {
            get { return _RemoteFileName; }
            set { _RemoteFileName = value; }
        }

        public bool UsePassive
        {
            get { return _UsePassive; }
            set
            {
                if (_UsePassive == value)
                    return;

                _UsePassive = value;
            }
        }

        public bool UseSecureFtp
        {
            get { return _UseSecureFtp; }
            set
            {
                if (_UseSecureFtp == value)
                    return;

                _UseSecureFtp = value;
            }
        }

        public bool UseSSL
        {
            get { return _UseSSL; }
            set
            {
                if (_UseSSL == value)
                    return;

                _UseSSL = value;
            }
        }
        #endregion

        #region non-server methods

        /// <summary>
        /// Tries up to three times to resolve the backup service address, pausing 500 ms between
        /// tries. The first non-empty address yields a client; three empty results return null.
        /// </summary>
        public static IxroZa GetBackupServiceFTPClient(DatabaseConnectionInformation dbInfo)
        {
            for (int i = 0; i < 3; i++)
            {
                string address = GetBackupServiceAddress(dbInfo);
                if (!string.IsNullOrEmpty(address))
                {
                    var client = new IxroZa(address, GetBackupServiceUsername(), GetBackupServicePassword(), GetBackupServicePort(), false);
                    if (client == null)
                    {
                        if (i < 2)
                            System.Threading.Thread.Sleep(500);
                    }
                    else { return client; }
                }
                else
                {
                    if (i < 2)
                        System.Threading.Thread.Sleep(500);
                    else
                        return null;
                }
            }
            return null;
        }

        public static string GetBackupServiceAddress(DatabaseConnectionInformation dbInfo)
        {
            // if the database is on the local machine, use the Local Host address
            string serverName = dbInfo.ServerName;
            // Drops everything from the first backslash, so "DBHOST\SQLEXPRESS" becomes "DBHOST".
            // A backslash at index 0 is left in place because the check needs a positive index.
            int colon = serverName.IndexOf('\\');
            if (colon > 0)
            {
                serverName = serverName.Substring(0, colon);
            }
            // "(local)" in any letter case and "." both stand for the local machine and are
            // resolved through the name Localhost.
            if (serverName.ToLower() == "(local)" || serverName == ".")
                serverName = "Localhost";

            try
            {
                string value = string.Empty;
                IPAddress[] hostAddress;
                // A literal IP address is used directly. Any parse failure falls back to a DNS
                // lookup, and a failure of that lookup is swallowed by the outer catch, giving an
                // empty string.
                try
                {
                    hostAddress = new[] { IPAddress.Parse(serverName) };
                }
                catch
                {
                    hostAddress = System.Net.Dns.GetHostEntry(serverName).AddressList;
                }
                if (hostAddress.Length > 0)
                {

                    for (int i = 0; i < hostAddress.Length; ++i)
                    {
                        // The loop stops at the first IPv4 address that passes the comparison with
                        // IPAddress.Loopback; if none does, value stays empty.
                        if (hostAddress[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && hostAddress[i] != System.Net.IPAddress.Loopback)
                        {
                            value = "ftp://" + hostAddress[i].ToString();
                            break;
                        }
                    }
                }

                return value;
            }
            catch { }
            return string.Empty;
        }

        public static string GetBackupServiceUsername()
        {
            return "test";
        }

        public static string GetBackupServicePassword()
        {
            return "<backup-service-password>";
        }

        public static int GetBackupServicePort()
        {
            return 11001;
        }

        /// <summary>
        /// Runs up to three rounds. Each round builds a client, which is itself tried up to three
        /// times, and asks for a temporary folder with a 1000 ms timeout, which is itself tried up
        /// to three times. The first non-empty folder name returns true. An unreachable server can
        /// cost several seconds of pauses plus timeouts before false.
        /// </summary>
        public static bool CanConnectToBackupService(DatabaseConnectionInformation dbInfo)
        {
            for (int i = 0; i < 3; i++)
            {
                var backupServiceClient = GetBackupServiceFTPClient(dbInfo);

                if (backupServiceClient == null)
                {
                    if (i < 2)
                    {
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    else { return false; }
                }
                string folder = string.Empty;
                try
                {

                    folder = backupServiceClient.GetTemporaryServerFolder(1000);
                }
                catch (Exception)
                {
                    if (i < 2)
                    {
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    else { return false; }
                }

                // A reply with nothing after its status code counts as a failed round and is
                // retried just like an exception.
                if (!string.IsNullOrEmpty(folder))
                {
                    return true;
                }
                else
                {
                    if (i < 2)
                        System.Threading.Thread.Sleep(500);
                    else { return false; }
                }
            }
            return false;
        }
        #endregion

        #region server methods
        /// <summary>
        /// Builds one backup-service command request by appending the word as a path segment, so
        /// "Clear" becomes HostName + "/Clear" on the client's port. Infinite timeouts mean a
        /// long-running step is never cut off by the client. KeepAlive is turned back on after
        /// GetRequest turned it off.
        /// </summary>
        private FtpWebRequest GetZipFTPRequest(string command)
        {
            string cmd = HostName + "/" + command;
            FtpWebRequest request = GetRequest(cmd);
            request.Timeout = Timeout.Infinite;
            request.ReadWriteTimeout = Timeout.Infinite;
            request.Method = FTPZipCommand;
            request.KeepAlive = true;

            return request;
        }

        /// <summary>
        /// Sends the unzip sequence as seven separate LIST requests in a fixed order: Clear,
        /// SetFileName, the bare file name, SetApplicationType, the type's integer value, Unzip,
        /// QUIT. Each response is disposed unread. The first request that fails stops the sequence
        /// and is reported through the catch block.
        /// </summary>
        public bool UnZipFile(ApplicationType applicationType, string fileName)
        {
            string response = string.Empty;
            try
            {
                FtpWebRequest request = null;
                int slashIndex = fileName.LastIndexOf("\\");
                // Only the part after the last backslash is sent, so "C:\backups\db.zip" becomes
                // "db.zip". A name without a backslash stays whole, because LastIndexOf returns -1
                // and Substring(0) keeps everything.
                fileName = fileName.Substring(slashIndex + 1);
                string directory = GetFullPath(fileName);
                string cmd = HostName + directory;

                request = GetZipFTPRequest("Clear");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("SetFileName");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest(fileName);
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("SetApplicationType");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                // The application type is sent as its numeric value; an enum member whose value is
                // 3 goes as the path segment "3".
                request = GetZipFTPRequest(((int)applicationType).ToString());
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("Unzip");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("QUIT");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }
            }
            catch (Exception ex)
            {
                string tempErrorMessage = "Could not unzip database!";
                // A message that mentions timeout gets the timeout hint. Otherwise the server's
                // FTP status text, with line breaks removed, is appended when it is available. The
                // original exception is kept as the inner exception.
                if (ex.Message.ToLower().Contains("timeout".ToLower()))
                {
                    tempErrorMessage += "  The connection to the server has timed out while attempting to unzip the database.";
                }
                else if (ex is WebException)
                {
                    var we = ex as WebException;
                    if (we.Response is FtpWebResponse)
                    {
                        var fwr = ((FtpWebResponse)we.Response);
                        if (fwr != null && !String.IsNullOrEmpty(fwr.StatusDescription))
                        {
                            tempErrorMessage = tempErrorMessage + "  Failed with response: " + fwr.StatusDescription.Replace("\n", "").Replace("\r", "");
                        }
                    }
                }
                throw new ApplicationException(tempErrorMessage, ex);
            }

            return true;
        }

        /// <summary>
        /// Uses the same command pattern as UnZipFile: Clear, SetFileName, the zip file name,
        /// SetSignature, the escaped signature, Zip, QUIT. Only the first element of fileNames is
        /// read, and an empty array fails there and surfaces as the ApplicationException below.
        /// </summary>
        public bool ZipFileFiles(string zipSignature, string zipFileName, string[] fileNames)
        {
            string response = string.Empty;
            string command = string.Empty;
            try
            {
                FtpWebRequest request = null;
                string directory = fileNames[0];
                int slashIndex = directory.LastIndexOf("\\");
                directory = directory.Substring(slashIndex + 1);
                directory = GetFullPath(directory);
                string cmd = HostName + directory;

                request = GetZipFTPRequest("Clear");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("SetFileName");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest(zipFileName);
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("SetSignature");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                // Slashes would split the signature into extra path segments, so they are replaced
                // by marker text: "a/b\c" is sent as "a--__--b~~__~~c".
                zipSignature = zipSignature.Replace("/", "--__--");
                zipSignature = zipSignature.Replace("\\", "~~__~~");
                request = GetZipFTPRequest(zipSignature);
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("Zip");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

                request = GetZipFTPRequest("QUIT");
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

            }
            catch (Exception ex)
            {
                // Collects the exception text, the inner exception text and the FTP status line,
                // one per line. Unlike UnZipFile, the original exception is not attached as the
                // inner exception.
                string tempErrorMessage = "Could not zip the database file!";
                if (!String.IsNullOrEmpty(ex.Message))
                {
                    tempErrorMessage = tempErrorMessage + "\n" + ex.Message;
                }
                if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message))
                {
                    tempErrorMessage = tempErrorMessage + "\nDetails: " + ex.InnerException.Message;
                }
                if (ex is WebException)
                {
                    var ftpResponse = (ex as WebException).Response as FtpWebResponse;
                    if (ftpResponse != null)
                        tempErrorMessage = tempErrorMessage + "\nWebResponse: " + ftpResponse.StatusDescription;
                }

                tempErrorMessage = tempErrorMessage + "\nCommand: " + command;
                throw new ApplicationException(tempErrorMessage);
            }

            return true;
        }

        public string GetTemporaryServerFolder()
        {
            return GetTemporaryServerFolder(-1);
        }

        public string GetTemporaryServerFolder(int timeOutInMS)
        {
            for (int i = 0; i < 3; i++)
            {
                string responseString = string.Empty;
                try
                {
                    string cmd = HostName;

                    FtpWebRequest request = GetRequest(cmd);
                    // A non-positive value, such as the -1 used by the parameterless overload,
                    // keeps FtpWebRequest's default timeout.
                    if (timeOutInMS > 0)
                    {
                        request.Timeout = timeOutInMS;
                    }
                    // Sends STOU to the server root. The folder name is taken from the reply's
                    // status line, not from a response body.
                    request.Method = "STOU";

                    string response = GetStringResponse(request);

                    using (var resp = (FtpWebResponse)request.GetResponse())
                    {
                        responseString = resp.StatusDescription;
                        // Strips the three-digit reply code and the space after it, then line
                        // breaks, so a status such as "257 tempdir\r\n" yields "tempdir".
                        responseString = responseString.Substring(4);
                        responseString = responseString.Replace("\n", "");
                        responseString = responseString.Replace("\r", "");
                    }
                }
                catch
                {
                    // Any failure is retried after 100 ms. The third failure becomes an
                    // ApplicationException that does not carry the original error.
                    if (i < 2)
                    {
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    else { throw new ApplicationException("Could not retrieve server temporary folder!"); }
                }
                return responseString;
            }
            return string.Empty;
        }

        /// <summary>
        /// Uploads the given file under the fixed remote name BackupServiceRestart.New, then sends
        /// an APPE request for a fixed path. Any failure, including a false upload result, is
        /// replaced by a single ApplicationException.
        /// </summary>
        public void ReplaceBackupServiceRestartApp(string localFileName)
        {
            try
            {
                // this method expects that the UploadFile method should always return true, otherwise it will throw an exception.
                var success = UploadFile(localFileName, "BackupServiceRestart.New");
                if (!success) { throw new ApplicationException("Failed uploading '" + localFileName + "'."); }

                string cmd = HostName;
                FtpWebRequest request = GetRequest(cmd + "/blah.asd");
                request.Method = "APPE";

                string response = this.GetStringResponse(request);
                using (var resp = (FtpWebResponse)request.GetResponse()) { }

            }
            catch
            {
                throw new ApplicationException("Could not retrieve server temporary folder!");
            }
        }

        /// <summary>
        /// Sends MKD for a fixed path; the FTP method is what sets this request apart from the
        /// other backup-service calls.
        /// </summary>
        public void RestartBackupService()
        {
            try
            {
                string cmd = HostName;
                FtpWebRequest request = GetRequest(cmd + "/blah.asd");
                request.Method = "MKD";

                string response = this.GetStringResponse(request);

                using (var resp = (FtpWebResponse)request.GetResponse()) { }

            }
            catch
            {
                throw new ApplicationException("Could not retrieve server temporary folder!");
            }
        }

        /// <summary>
        /// Asks the backup service for its build date with an MDTM request and reads the answer
        /// from the reply's status line.
        /// </summary>
        public DateTime? GetBackupServiceBuildDate()
        {
            string responseString = string.Empty;
            try
            {
                string cmd = HostName;
                FtpWebRequest request = GetRequest(cmd + "/Blah.asd");
                request.Method = "MDTM";

                string response = this.GetStringResponse(request);

                using (var resp = (FtpWebResponse)request.GetResponse())
                {
                    responseString = resp.StatusDescription;
                    responseString = responseString.Substring(4);
                    responseString = responseString.Replace("\n", "");
                    responseString = responseString.Replace("\r", "");
                    DateTime dt;
                    // The text after the reply code is parsed with DateTime.TryParse under the
                    // current culture; text that does not parse gives null rather than an error.
                    return DateTime.TryParse(responseString, out dt) ? dt : (DateTime?)null;

                }
            }
            catch
            {
                throw new ApplicationException("Could not retrieve server temporary folder!");
            }

        }

        /// <summary>
        /// Returns a full listing of the current working
        /// directory as an array of strings
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            MessageId = "System.Net.WebResponse.GetResponseStream")]
        public List<string> ListDirectory()
        {
            return ListDirectory(string.Empty);
        }
        public List<string> ListDirectory(string directory)
        {
            // SFTP returns plain entry names, or an empty list when the directory is missing. The
            // plain FTP path lets a missing directory throw, and DirectoryExists relies on that
            // throw.
            if (UseSecureFtp)
                return ListDirectoryDetailSecureFtp(directory);

            FtpWebRequest lRequest = GetRequest(GetDirectory(directory));
            lRequest.Method = WebRequestMethods.Ftp.ListDirectory;

            string str = GetStringResponse(lRequest);

            // replace CRLF to CR, remove last instance
            str = str.Replace("\r", "").TrimEnd('\n');

            // split the string into a list
            List<string> result = new List<string>();
            // An empty listing still yields a list with one empty string, because splitting ""
            // returns one element; "a\r\nb\r\n" yields "a" and "b".
            result.AddRange(str.Split('\n'));
            return result;
        }

        /// <summary>
        /// Returns the detailed listing of the current working
        /// directory as an array of strings for each entry
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
                    MessageId = "System.Net.WebResponse.GetResponseStream")]
        public FtpDirectory ListDirectoryDetail()
        {
            return ListDirectoryDetail(string.Empty);
        }
        /// <summary>
        /// Has no SFTP branch, so the detailed listing always uses FTP LIST. GetDirectory must run
        /// first because it stores the directory that FtpDirectory receives along with the raw
        /// text.
        /// </summary>
        public FtpDirectory ListDirectoryDetail(string directory)
        {
            FtpWebRequest lRequest = GetRequest(GetDirectory(directory));
            lRequest.Method = FTPZipCommand;

            string str = GetStringResponse(lRequest);

            // replace CRLF to CR, remove last instance
            str = str.Replace("\r", "").TrimEnd('\n');

            return new FtpDirectory(str, _LastDirectory);
        }

        /// <summary>
        /// Opens its own connection for this call. A missing directory yields an empty list, while
        /// connection and other failures reach the caller.
        /// </summary>
        public List<string> ListDirectoryDetailSecureFtp(string remoteDirectory)
        {
            var fileNames = new List<string>();
            try
            {
                using (var client = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
                {
                    client.Connect();
                    if (DoesSecureFtpDirectoryExist(client, remoteDirectory))
                    {
                        var files = client.ListDirectory(remoteDirectory);
                        if (files != null)
                        {
                            foreach (var file in files)
                            {
                                fileNames.Add(file.Name);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return fileNames;
        }

        /// <summary>
        /// Checks by changing into the directory, so on success the client's working directory is
        /// left there. Only a path-not-found error means false; other errors propagate.
        /// </summary>
        private bool DoesSecureFtpDirectoryExist(Renci.SshNet.SftpClient client, string remoteDirectory)
        {
            try
            {
                client.ChangeDirectory(remoteDirectory);
                return true;
            }
            catch (Renci.SshNet.Common.SftpPathNotFoundException)
            {
                return false;
            }
        }

        public bool Download(string remoteFileName, string localFileAndPath)
        {
            return Download(remoteFileName, localFileAndPath, false);
        }
        public bool Download(string remoteFileName, string localFileAndPath, bool permitOverwrite)
        {
            var fileInfo = new FileInfo(localFileAndPath);
            return Download(remoteFileName, fileInfo, permitOverwrite);
        }

        public bool Download(FtpFileInfo remoteFile, string localFileAndPath)
        {
            return Download(remoteFile.FullName, localFileAndPath, false);
        }

        public bool Download(FtpFileInfo remoteFile, string localFileAndPath, bool permitOverwrite)
        {
            return Download(remoteFile.FullName, localFileAndPath, permitOverwrite);
        }

        public bool Download(FtpFileInfo remoteFile, FileInfo localFileInfo)
        {
            return Download(remoteFile.FullName, localFileInfo, false);
        }

        public bool Download(FtpFileInfo remoteFile, FileInfo localFileInfo, bool permitOverwrite)
        {
            return Download(remoteFile.FullName, localFileInfo, permitOverwrite);
        }

        public bool Download(string remoteFileName, FileInfo localFileInfo)
        {
            return Download(remoteFileName, localFileInfo, false);
        }

        /// <summary>
        /// Every Download overload ends here. It validates the request, computes the plain FTP
        /// target and hands off to the Win32, SFTP or plain FTP transport, in that order of checks.
        /// </summary>
        public bool Download(string remoteFileName, FileInfo targetFileInfo, bool permitOverwrite)
        {
            // LocalFile and RemoteFileName are stored before validation because the transports and
            // progress events read them from the instance, so even a rejected call replaces the
            // previous values.
            LocalFile = targetFileInfo;
            RemoteFileName = remoteFileName;
            // An existing target file stops the call unless permitOverwrite is true; this check
            // runs before the blank-name check.
            if (targetFileInfo.Exists && !permitOverwrite)
            {
                throw new ApplicationException("Target file already exists");
            }

            string target = string.Empty;
            if (remoteFileName.Trim() == string.Empty)
            {
                throw new ApplicationException("File not specified");
            }

            // A name with a slash is taken from the root, so "logs/a.txt" becomes "/logs/a.txt". A
            // bare "a.txt" with RemotePath "/data/" becomes "/data/a.txt". Only the plain FTP
            // branch uses this target; the Win32 and SFTP branches change into RemotePath and use
            // RemoteFileName.
            if (remoteFileName.Contains("/"))
            {
                target = AdjustDir(remoteFileName);
            }
            else
            {
                target = RemotePath + remoteFileName;
            }
            if (UseWin32)
            {
                return DownloadWin32(remoteFileName, targetFileInfo);
            }
            else if (UseSecureFtp)
            {
                return DownloadUsingSecureFtp(remoteFileName, targetFileInfo);
            }
            else
            {
                return DownloadUsingStandardFtp(remoteFileName, targetFileInfo, target);
            }
        }

        /// <summary>
        /// Connects, changes into RemotePath and downloads RemoteFileName to LocalFile's full path
        /// in binary mode with caching off. Both connection objects are disposed by their using
        /// blocks whether or not the download succeeds.
        /// </summary>
        private bool DownloadWin32(string remoteFileName, FileInfo targetFI)
        {
            try
            {
                using (FTPClient32.InternetAccess ftpClient = new FTPClient32.InternetAccess())
                {
                    using (FTPClient32.FtpConnection ftpConnection = ftpClient.FtpConnect(HostName, (ushort)Port, UserName, Password, UsePassive))
                    {
                        ftpConnection.SetDirectory(RemotePath);
                        FTPClient32.FtpFile[] files = ftpConnection.GetDirectoryContents(RemoteFileName, FTPClient32.CachingFlags.DontCache);
                        ftpConnection.DownloadFile(RemoteFileName, LocalFile.FullName, false, FileAttributes.Normal, FTPClient32.TransferType.Binary, FTPClient32.CachingFlags.DontCache);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }
        private bool DownloadUsingStandardFtp(string remoteFileName, FileInfo localFileInfo, string target)
        {
            string uri = HostName + target;
            FtpWebRequest request = GetRequest(uri);
            long size = 0L;

            try
            {
                // The size is fetched first with its own request so that progress events can
                // report a total. If that request fails, the download is not attempted and no
                // local file is created.
                size = GetFileSize(target);
            }
            catch (Exception loc_e)
            {
                throw new ApplicationException("Could not find source file size!", loc_e);
            }

            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.UseBinary = true;

            using (var response = (FtpWebResponse)request.GetResponse())
            {
                using (var responseStream = response.GetResponseStream())
                {
                    // Create truncates an existing file, so with permitOverwrite the old content
                    // is lost as soon as the transfer starts.
                    using (Stream fs = localFileInfo.Create())
                    {
                        try
                        {
                            var buffer = new Byte[BUFFER_SIZE];
                            int readCount;
                            do
                            {
                                // Read returns 0 at the end of the stream, which ends the loop
                                // after one last zero-length write and event.
                                readCount = responseStream.Read(buffer, 0, buffer.Length);
                                fs.Write(buffer, 0, readCount);

                                if (OnFileDownloadDataReceived != null)
                                {
                                    OnFileDownloadDataReceived(this, new FtpEventArgs(HostName, Port, UserName, LocalFileName, RemoteFileName, fs.Position, size));
                                }
                            }
                            while (readCount != 0);

                            fs.Flush();
                        }
                        catch (Exception ex)
                        {
                            // The stream is closed before the delete so the partial file is not
                            // held open; the error then goes to the caller.
                            fs.Close();
                            localFileInfo.Delete();
                            throw ex;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the plain path, this raises no progress events and does not query the size first.
        /// Connect runs before the local file is created, so a connection failure leaves an
        /// existing file untouched.
        /// </summary>
        private bool DownloadUsingSecureFtp(string remoteFileName, FileInfo localFileInfo)
        {
            bool retVal = false;
            using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
            {
                sftp.Connect();
                using (Stream fs = localFileInfo.Create())
                {
                    try
                    {
                        sftp.ChangeDirectory(RemotePath);
                        sftp.DownloadFile(RemoteFileName, fs);
                        fs.Flush();
                        retVal = true;
                    }
                    catch (Exception ex)
                    {
                        fs.Close();
                        localFileInfo.Delete();
                        throw ex;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// With a blank target, "db.bak" and RemotePath "/up/" give "/up/db.bak". A target
        /// containing a slash is rooted through AdjustDir, and any other target is placed inside
        /// RemotePath.
        /// </summary>
        private string GetRemoteFileAndPath(FileInfo fileInfo, string targetFile)
        {
            string target = string.Empty;
            if (targetFile.Trim().Length == 0)
            {
                target = RemotePath + fileInfo.Name;
            }
            else if (targetFile.Contains("/"))
            {
                target = AdjustDir(targetFile);
            }
            else
            {
                target = RemotePath + targetFile;
            }
            return target;
        }

        #region Upload

        public bool UploadFile(string localFileName)
        {
            return UploadFile(localFileName, string.Empty);
        }

        /// <summary>
        /// Checks only that the local file exists. remoteFileName may be empty, and then the plain
        /// FTP and SFTP paths fall back to the local file name.
        /// </summary>
        public bool UploadFile(string localFileName, string remoteFileName)
        {
            if (!File.Exists(localFileName))
                throw new Exception("Local file " + localFileName + " not found");

            FileInfo fi = new FileInfo(localFileName);
            return Upload(fi, remoteFileName);
        }

        /// <summary>
        /// Uses the stored LocalFile and RemoteFileName directly. Failures are recorded in
        /// LastFtpUploadErrorMessage and reported as false.
        /// </summary>
        private bool UploadUsingWin32()
        {
            try
            {
                using (FTPClient32.InternetAccess ftpClient = new FTPClient32.InternetAccess())
                {
                    using (FTPClient32.FtpConnection ftpConnection = ftpClient.FtpConnect(HostName, (ushort)Port, UserName, Password, UsePassive))
                    {
                        // At the root no directory change is made. Otherwise RemotePath must
                        // already exist, because this path does not create it.
                        if (!SendingToRoot)
                            ftpConnection.SetDirectory(RemotePath);

                        ftpConnection.UploadFile(LocalFile.FullName, RemoteFileName, FTPClient32.TransferType.Binary, FTPClient32.CachingFlags.DontCache);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LastFtpUploadErrorMessage = "An exception was caught in IxroZa.UploadUsingWin32().  Exception:  " + ex.Message;
                return false;
            }
        }

        private bool UploadUsingStandardFtp(FileInfo fileInfo, string targetFile, string remoteFileAndPath)
        {
            var retVal = false;
            var ftpState = new FtpState();
            ManualResetEvent waitObject;

            var uri = HostName + remoteFileAndPath;
            FtpWebRequest request = GetRequest(uri);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.UseBinary = true;
            request.ContentLength = fileInfo.Length;
            // ContentLength is taken from the FileInfo when the request is built, while the
            // callback later streams whatever the file holds at that moment.
            request.EnableSsl = UseSSL;

            ftpState.Request = request;
            ftpState.FileName = fileInfo.Name;
            waitObject = ftpState.OperationComplete;

            // The callback runs on another thread and writes the file. WaitOne blocks until one of
            // the two callbacks sets OperationComplete, which each of their success and failure
            // paths does.
            request.BeginGetRequestStream(EndGetStreamCallback, ftpState);
            waitObject.WaitOne();

            // After a cancel, the partial remote file is removed and the upload reports false. A
            // failed delete is only recorded in LastFtpUploadErrorMessage and does not stop the method.
            bool cancelled = _cancelledUpload;
            if (cancelled)
            {
                try
                {
                    _cancelledUpload = false;
                    DeleteFile(remoteFileAndPath);
                }
                catch (Exception ex)
                {
                    LastFtpUploadErrorMessage = "An exception was caught in IxroZa.UploadUsingStandardFtp().  Exception:  " + ex.Message;
                }
            }

            // An error from either callback is thrown again on the calling thread. A cancel
            // without an error gives false.
            if (ftpState.OperationException != null)
            {
                retVal = false;
                throw ftpState.OperationException;
            }
            else
            {
                retVal = !cancelled;
            }

            return retVal;
        }

        private bool UploadUsingSecureFtp(FileInfo fileInfo, string remoteFileName, string remoteFileAndPath)
        {
            try
            {
                using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
                {
                    sftp.ConnectionInfo.Timeout = TimeSpan.FromMinutes(120); // needed to ensure that files don't timeout the connection during upload.
                    sftp.Connect();
                    // Creates any missing segments of RemotePath, walking from the root, before
                    // changing into it. A false result is not checked here, so a real problem
                    // shows up at ChangeDirectory and is caught below.
                    CreateDirectorySecureFtp(sftp, RemotePath);
                    sftp.ChangeDirectory(RemotePath);

                    using (var fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
                    {
                        long fileLength = fs.Length;
                        // With no explicit remote name, the last segment of the computed remote
                        // path is used, so "/up/db.bak" gives "db.bak".
                        if (string.IsNullOrWhiteSpace(remoteFileName) && !string.IsNullOrWhiteSpace(remoteFileAndPath))
                        {
                            remoteFileName = Path.GetFileName(remoteFileAndPath);
                        }
                        sftp.BufferSize = 4096; // this is the default buffer size for SSH.Net
                        // The callback receives the running byte count. Events carry the stored
                        // RemoteFileName, which stays empty when the name was derived above.
                        sftp.UploadFile(fs, remoteFileName, uploaded =>
                        {
                            if (OnFileUploadDataSent != null)
                            {
                                var e = new FtpEventArgs(HostName, Port, UserName, LocalFileName, RemoteFileName, (long)uploaded, fileLength);
                                OnFileUploadDataSent(this, e);
                            }
                        });

                        fs.Close();
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                LastFtpUploadErrorMessage = "An exception was caught in IxroZa.UploadUsingSecureFtp().  Exception:  " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Win32 uploads skip the remote directory check and path computation. Other transports
        /// first require RemotePath to exist, creating it when missing, and throw
        /// ApplicationException if that fails. The check uses RemotePath even when targetFile names
        /// a different directory.
        /// </summary>
        private bool Upload(FileInfo fileInfo, string targetFile)
        {
            var retVal = false;
            LocalFile = fileInfo;
            RemoteFileName = targetFile;
            // Cleared here so the message read after the call describes only this upload.
            LastFtpUploadErrorMessage = "";

   
            if(UseWin32)
            {
                return UploadUsingWin32();
            }
            else
            {
                var remoteFileAndPath = GetRemoteFileAndPath(fileInfo, targetFile);

                if (!DirectoryExists(RemotePath, true))
                    throw new ApplicationException("Remote directory is not valid, or permission is denied");

                if (UseSecureFtp)
                {
                    retVal = UploadUsingSecureFtp(fileInfo, targetFile, remoteFileAndPath);
                }
                else
                {
                    retVal = UploadUsingStandardFtp(fileInfo, targetFile, remoteFileAndPath);
                }

                return retVal;
            }
        }

        /// <summary>
        /// Async stream request callback method.
        /// </summary>
        /// <param name="ar">The IAsyncResult to use.</param>
        private void EndGetStreamCallback(IAsyncResult ar)
        {
            // Runs on a thread-pool thread once the request stream is available. The local file is
            // opened through LocalFile, so that property has to stay unchanged while an upload is
            // in progress.
            var state = (FtpState)ar.AsyncState;

            // Reset at the start of each upload so a cancel from an earlier upload does not carry
            // over.
            _cancelledUpload = false;

            byte[] buffer = new byte[BUFFER_SIZE];

            int readBytes = 0;
            int sentBytes = 0;

            try
            {
                using (var reqStream = state.Request.EndGetRequestStream(ar))
                {
                    using (var fileStream = File.OpenRead(LocalFile.FullName))
                    {
                        do
                        {
                            readBytes = fileStream.Read(buffer, 0, BUFFER_SIZE);
                            reqStream.Write(buffer, 0, readBytes);
                            sentBytes += readBytes;

                            // An event is raised after every chunk, including the final zero-byte
                            // read, and a handler that sets Cancel stops the loop. Only this plain
                            // FTP path reads Cancel.
                            if (OnFileUploadDataSent != null)
                            {
                                var e = new FtpEventArgs(HostName, Port, UserName, LocalFileName, RemoteFileName, fileStream.Position, fileStream.Length);
                                OnFileUploadDataSent(this, e);
                                if (e.Cancel)
                                {
                                    _cancelledUpload = true;
                                    break;
                                }
                            }
                        } while (readBytes != 0);
                    }
                }

                // The response is requested only after both streams are disposed, since closing
                // the request stream ends the data transfer. A cancelled upload still goes through
                // this step, and the response callback then releases the wait.
                state.Request.BeginGetResponse(EndGetResponseCallback, state);
            }
            catch (Exception ex)
            {
                // The error is stored for the waiting thread and the event is set, so WaitOne
                // returns on failure as well.
                state.OperationException = ex;
                state.OperationComplete.Set();
            }
        }


        /// <summary>
        /// Async response callback method.
        /// </summary>
        /// <param name="ar">The IAsyncResult to use.</param>
        private static void EndGetResponseCallback(IAsyncResult ar)
        {
            // Static because it uses only the FtpState passed through the async result; both the
            // success and failure paths set OperationComplete.
            var state = (FtpState)ar.AsyncState;
            FtpWebResponse response = null;

            try
            {
                response = (FtpWebResponse)state.Request.EndGetResponse(ar);
                response.Close();
                state.StatusDescription = response.StatusDescription;
                state.OperationComplete.Set();
            }
            catch (Exception ex)
            {
                state.OperationException = ex;
                state.OperationComplete.Set();
            }
        }
        #endregion

        [SuppressMessage(
            "Microsoft.Usage", 
            "CA2202:Do not dispose objects multiple times", 
            Justification = "There is a issue with WebResponse class that causes an ApplicationException if it get disposed multiple times inside of a using block.")]
        public bool DeleteFile(string filename)
        {
            return DeleteFile(filename, true);
        }
        /// <summary>
        /// With appendFullPath, a bare name goes into RemotePath and a name with a slash is rooted;
        /// without it, every name is rooted. For "a.txt" and RemotePath "/d/" that gives "/d/a.txt"
        /// versus "/a.txt". SFTP ignores the flag. Any failure returns false.
        /// </summary>
        public bool DeleteFile(string filename, bool appendFullPath)
        {
            if (UseSecureFtp)
                return DeleteFileSecureFtp(filename);

            string uri = HostName;
            if (appendFullPath)
                uri = uri + GetFullPath(filename);
            else
                uri = uri + AdjustDir(filename);

            FtpWebRequest request = GetRequest(uri);

            request.Method = WebRequestMethods.Ftp.DeleteFile;
            try
            {
                GetStringResponse(request);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens a dedicated connection and delegates to the overload that takes an already
        /// connected client.
        /// </summary>
        private bool DeleteFileSecureFtp(string fileName)
        {
            using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
            {
                sftp.Connect();
                return DeleteFileSecureFtp(sftp, fileName);
            }
        }

        /// <summary>
        /// Any failure, including a missing file, returns false rather than throwing.
        /// </summary>
        private bool DeleteFileSecureFtp(Renci.SshNet.SftpClient client, string fileName)
        {
            try
            {
                client.DeleteFile(CreateFullRemoteFileAndPath(fileName));
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Joins a name to RemotePath unless the name already contains that path, ignoring case.
        /// With RemotePath "/d/", "a.txt" gives "/d/a.txt" and "/d/a.txt" is returned unchanged.
        /// With RemotePath "/", "a.txt" gives "/a.txt" and any name containing a slash is returned
        /// as is.
        /// </summary>
        private string CreateFullRemoteFileAndPath(string fileName)
        {
            string newUri = RemotePath;
            string remoteFileAndPath = "";

            if (!string.IsNullOrEmpty(newUri))
                remoteFileAndPath = newUri.TrimEnd('/');

            if (fileName.ContainsCaseInsensitive(newUri))
                remoteFileAndPath = fileName;
            else
                remoteFileAndPath = remoteFileAndPath + "/" + fileName;

            return remoteFileAndPath;
        }

        /// check if a file exists on the ftp site
        public bool FileExists(string filename)
        {
            // Plain FTP probes for the file by requesting its size. A WebException whose message
            // contains 550, the FTP file-unavailable reply, means false; every other failure is
            // thrown again.
            if (UseSecureFtp)
                return DoesFileExistSecureFtp(filename);

            try
            {
                long size = GetFileSize(filename);
                return true;
            }
            catch (Exception ex)
            {
                if(ex is WebException)
                {
                    if(ex.Message.Contains("550"))
                    {
                        return false;
                    }
                    throw ex;
                }
                throw ex;
            }
        }

        /// <summary>
        /// A name with a slash is rooted and a bare name is placed in RemotePath. The size is read
        /// from the response's ContentLength, which carries the size the server reported for a
        /// file-size request.
        /// </summary>
        public long GetFileSize(string filename)
        {
            string remoteFileName = string.Empty;
            if (filename.Contains("/"))
            {
                remoteFileName = AdjustDir(filename);
            }
            else
            {
                remoteFileName = RemotePath + filename;
            }
            string uri = HostName + remoteFileName;
            FtpWebRequest request = GetRequest(uri);
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            string reader = GetStringResponse(request);

            return GetSize(request);

        }

        /// <summary>
        /// Both names are resolved with GetFullPath before any check. The source must exist, source
        /// and target must differ, and the target must not already exist; each failed check throws
        /// rather than returning false.
        /// </summary>
        public bool RenameFile(string sourceFilename, string newName)
        {
            string uri = GetFullPath(sourceFilename);
            if (!FileExists(uri))
            {
                throw new FileNotFoundException("File " + uri + " not found");
            }

            string target = GetFullPath(newName);
            if (target == uri)
            {
                throw new ApplicationException("Source and target are the same");
            }
            if (FileExists(target))
            {
                throw new ApplicationException("Target file " + target + " already exists");
            }

            // The SFTP rename runs only after the checks above, and passes the original names so
            // CreateFullRemoteFileAndPath can resolve them.
            if (UseSecureFtp)
                return RenameFileSecureFtp(sourceFilename, newName);

            var fullUrl = HostName + uri;
            FtpWebRequest request = GetRequest(fullUrl);
            request.Method = WebRequestMethods.Ftp.Rename;
            // RenameTo receives the full target path, so a rename can also move the file into
            // another directory.
            request.RenameTo = target;

            try
            {
                GetStringResponse(request);
                return true;
            }
            catch { return false; }
        }

        private bool RenameFileSecureFtp(string sourceFileName, string newFileName)
        {
            try
            {
                using (var client = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
                {
                    client.Connect();
                    client.RenameFile(CreateFullRemoteFileAndPath(sourceFileName), CreateFullRemoteFileAndPath(newFileName));
                }
                return true;
            }
            catch { return false; }
        }

        public bool DirectoryExists(string dir)
        {
            return DirectoryExists(dir, false);
        }
        /// <summary>
        /// Win32 checks by changing into the directory and ignores createIfMissing. SFTP checks
        /// with Exists and can create the path segment by segment. Plain FTP checks by listing.
        /// </summary>
        public bool DirectoryExists(string dir, bool createIfMissing)
        {
            if(UseWin32)
            {
                try
                {
                    using (FTPClient32.InternetAccess ftpClient = new FTPClient32.InternetAccess())
                    {
                        using (FTPClient32.FtpConnection ftpConnection = ftpClient.FtpConnect(HostName, (ushort)Port, UserName, Password, UsePassive))
                        {
                            ftpConnection.SetDirectory(dir);
                        }
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else if (UseSecureFtp)
            {
                return DoesDirectoryExistSecureFtp(dir, createIfMissing);
            }
            else
            {
                try
                {
                    // Plain FTP tests existence by listing the directory, so any failure, not only
                    // a missing directory, counts as absent and may trigger creation.
                    ListDirectory(dir);
                    return true;

                }
                catch (Exception ex)
                {
                    var x = ex.Message;
                    if (createIfMissing)
                    {
                        if (CreateDirectory(dir))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Opens its own connection; when createIfMissing is false, a missing directory simply
        /// returns false.
        /// </summary>
        private bool DoesDirectoryExistSecureFtp(string directory, bool createIfMissing)
        {
            bool retVal = false;
            using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
            {
                sftp.Connect();
                if (sftp.Exists(directory))
                {
                    retVal = true;
                }
                else
                {
                    if (createIfMissing)
                    {
                        retVal = CreateDirectorySecureFtp(sftp, directory);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// The name is resolved against RemotePath first, so a bare name is looked up inside that
        /// directory.
        /// </summary>
        private bool DoesFileExistSecureFtp(string remoteFileName)
        {
            using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
            {
                sftp.Connect();
                var fullPath = CreateFullRemoteFileAndPath(remoteFileName);
                if (sftp.Exists(fullPath))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Win32 and plain FTP each issue a single create, and plain FTP roots the path through
        /// AdjustDir. SFTP walks the segments and creates each missing one. Errors become false.
        /// </summary>
        public bool CreateDirectory(string dirpath)
        {
            bool ret;
            if(UseWin32)
            {
                try
                {
                    using (FTPClient32.InternetAccess ftpClient = new FTPClient32.InternetAccess())
                    {
                        using (FTPClient32.FtpConnection ftpConnection = ftpClient.FtpConnect(HostName, (ushort)Port, UserName, Password, UsePassive))
                        {
                            ftpConnection.CreateDirectory(dirpath);
                        }
                    }
                    ret = true;
                 }
                catch 
                {
                    ret = false;
                }
            }
            else
            {
                if (UseSecureFtp)
                {
                    return CreateDirectorySecureFtp(dirpath);
                }
                string cmd = HostName + AdjustDir(dirpath);

                FtpWebRequest request = GetRequest(cmd);
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                try
                {
                    GetStringResponse(request);
                    ret = true;
                }
                catch
                {
                    ret = false;
                }
            }
            return ret;
        }

        private bool CreateDirectorySecureFtp(string directory)
        {
            using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
            {
                sftp.Connect();
                return CreateDirectorySecureFtp(sftp, directory);
            }
        }

        /// <summary>
        /// Works from the root one segment at a time: "/x/y" changes to "/", creates x if missing,
        /// enters x, creates y if missing, enters y. Empty segments from doubled or trailing
        /// slashes are skipped. The client ends up inside the deepest directory.
        /// </summary>
        private bool CreateDirectorySecureFtp(Renci.SshNet.SftpClient client, string directory)
        {
            try
            {
                string newDirectory = directory;

                if (!string.IsNullOrEmpty(directory) && directory.StartsWith("/"))
                {
                    newDirectory = newDirectory.Substring(1);
                }
                client.ChangeDirectory("/");
                string[] directories = newDirectory.Split('/');
                for (int i = 0; i < directories.Length; i++)
                {
                    if (!string.IsNullOrEmpty(directories[i]))
                    {
                        if (!client.Exists(directories[i]))
                        {
                            client.CreateDirectory(directories[i]);
                        }
                        client.ChangeDirectory(directories[i]);
                    }
                }
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Plain FTP sends a single remove request for the rooted path, while SFTP deletes through
        /// a fresh connection; both return false on any failure.
        /// </summary>
        public bool DeleteDirectory(string dirpath)
        {
            if (UseSecureFtp)
            {
                return DeleteDirectorySecureFtp(dirpath);
            }
            string uri = HostName + AdjustDir(dirpath);
            FtpWebRequest request = GetRequest(uri);

            request.Method = WebRequestMethods.Ftp.RemoveDirectory;
            try
            {
                GetStringResponse(request);
                return true;
            }
            catch { return false; }
        }

        private bool DeleteDirectorySecureFtp(string directory)
        {
            try
            {
                using (var sftp = new Renci.SshNet.SftpClient(HostName, Port, UserName, Password))
                {
                    sftp.Connect();
                    sftp.DeleteDirectory(directory);
                    return true;
                }
            }
            catch { return false; }
        }

        #endregion

        #region support methods

        private FtpWebRequest GetRequest(string URI)
        {
            var uriBuilder = new UriBuilder(URI);
            uriBuilder.Port = Port;
            var uri = uriBuilder.Uri;

            //create request
            FtpWebRequest result = (FtpWebRequest)WebRequest.Create(uri);

            result.EnableSsl = UseSSL;

            result.Credentials = GetCredentials();

            //must specify or might work from one folder level, but not going any deeper?
            result.KeepAlive = false;

            result.UsePassive = UsePassive;

            if (BypassProxy)
                result.Proxy = null;

            return result;
        }

        private ICredentials GetCredentials()
        {
            return new NetworkCredential(UserName, Password);
        }

        /// <summary>
        /// Rooted path for a name: "x/a.txt" becomes "/x/a.txt", and "a.txt" with RemotePath "/d/"
        /// becomes "/d/a.txt".
        /// </summary>
        private string GetFullPath(string file)
        {
            if (file.Contains("/"))
                return AdjustDir(file);
            else
                return RemotePath + file;
        }

        /// <summary>
        /// Adds a leading slash when it is missing, so "x/a" becomes "/x/a"; a path that already
        /// starts with a slash is returned unchanged.
        /// </summary>
        private string AdjustDir(string fileName)
        {
            if (fileName.StartsWith("/"))
                return fileName;
            else
                return "/" + fileName;
        }

        private string GetDirectory()
        {
            return GetDirectory(string.Empty);
        }
        /// <summary>
        /// Returns the listing URL and records its path in _LastDirectory. An empty argument means
        /// RemotePath, and "logs" becomes HostName + "/logs" with "/logs" recorded.
        /// </summary>
        private string GetDirectory(string directory)
        {
            string url = string.Empty;

            if (directory == string.Empty)
            {
                url = HostName + RemotePath;
                _LastDirectory = RemotePath;
            }
            else
            {
                if (!directory.StartsWith("/"))
                    directory = "/" + directory;

                url = HostName + directory;
                _LastDirectory = directory;
            }

            return url;
        }

        /// Gets the web response response as a string.
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            MessageId = "System.Threading.ManualResetEvent.#ctor(System.Boolean)",
            Justification = "We need to make sure it gets to the calling thread before it is disposed.")]
        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            MessageId = "System.IO.Stream.CreateStream(System.Byte[])",
            Justification = "We need to make sure the Stream object is not disposed before we change it to a MemoryStream object, which causes an exception to be thrown.")]
        private string GetStringResponse(FtpWebRequest ftp)
        {
            //Get the result, streaming to a string
            string result = string.Empty;

            // GetResponse sends the request, and a failing FTP reply surfaces here as a
            // WebException that callers such as DeleteFile and FileExists turn into results. The
            // whole body is then read as text with StreamReader's default UTF-8 decoding.
            using (var response = (FtpWebResponse)ftp.GetResponse())
            {
                long size = response.ContentLength;

                using (var responseStream = response.GetResponseStream())
                {
                    using (StreamReader sr = new StreamReader(responseStream))
                    {
                        result = sr.ReadToEnd();
                    }
                }
            }
            return result;
        }

        [SuppressMessage(
            "Microsoft.Reliability",
            "CA2000:DisposeObjectsBeforeLosingScope",
            MessageId = "System.IO.Stream.CreateStream(System.Byte[])",
            Justification = "We need to make sure the Stream object is not disposed before we change it to a MemoryStream object, which causes an exception to be thrown.")]
        private long GetSize(FtpWebRequest ftp)
        {
            // Sends the request and returns the response's ContentLength, disposing the response
            // before returning.
            long size = 0L;
            using (var response = (FtpWebResponse)ftp.GetResponse())
            {
                size = response.ContentLength;
            }
            return size;
        }

        #endregion
    }
}
