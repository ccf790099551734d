/*
 * Sends one command to a local service over a WCF net.tcp channel and returns the outcome as a
 * TelsavelResponse holding either an error or the reply bytes. ExecuteApplicationCommand gets a
 * fresh channel from GetNewChannel, which loads a client certificate from a per-machine folder and
 * builds a binding with transport security when a certificate is present and no security
 * otherwise. The input bytes are framed behind a one-byte compression flag, and the reply stream
 * is unpacked by GetBytesFromStream into a status byte, a compression byte, a four-byte length and
 * the payload. The certificate is kept across calls, while every call aborts and replaces the
 * shared channel factory, which Dispose finally closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using Telsavel.Objects.TelsavelServiceReference;
using Telsavel.Objects.Tools;
using MelveTor;
using MelveTor.Tools;
using MelveTor.Web;
using System.Net;
using System.Security.Authentication;
using Telsavel.Objects.DataSets;

namespace Telsavel.Objects.Tools
{
    public class LocalTelsavelProvider : IDisposable
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const string ClientCertificateName = "ClientSide";
        /// <summary>
        /// Factory behind the most recent channel; GetNewChannel aborts and replaces it on every
        /// call and Dispose closes it, so a provider keeps at most one live factory.
        /// </summary>
        private ChannelFactory<ITelsavelService> channelFactory;
        /// <summary>
        /// Loaded on the first call that finds the certificate file; while it stays null, every new
        /// channel retries the load and falls back to an unsecured binding.
        /// </summary>
        private X509Certificate2 certificate;
        public LocalSiteInformation LocalSite { get; private set; }
        public string UserName { get; private set; }

        /// <summary>
        /// isUser becomes UserName, sent as the user on every command; the unit name, address and
        /// port form LocalSite, which supplies both the endpoint and the unit name in the request.
        /// </summary>
        public LocalTelsavelProvider(string isUser, string unitName, string port, string ipAddress)
        {
            this.UserName = isUser;
            this.LocalSite = new LocalSiteInformation
            {
                UnitName = unitName,
                IpAddress = ipAddress,
                Port = port
            };
        }

        /// <summary>
        /// Channel creation and the remote call each sit in a try block, so their exceptions come
        /// back as a failed response with null data instead of propagating.
        /// </summary>
        public TelsavelResponse ExecuteApplicationCommand(ApplicationType application, int functionId, byte[] inputData, byte[] userData)
        {
            // Used only to report elapsed time in the debug log lines.
            var startTime = DateTime.Now;
            var error = new ErrorCode();

            ITelsavelService client = null;
            try
            {
                if(log.IsDebugEnabled) { log.Debug(string.Format("ExecuteApplicationCommand() - Getting New Service Channel for {0}", application.ToString())); }
                client = GetNewChannel(application);
                if(log.IsDebugEnabled) { log.Debug(string.Format("ExecuteApplicationCommand() - Got new channel for {0} function{1} Time:{2}", application.ToString(), functionId, (DateTime.Now - startTime).ToString())); }
            }
            catch (Exception ex)
            {
                if(log.IsErrorEnabled) { log.Error(string.Format("ExecuteApplicationCommand() - Unexpected error attempting to create a channel to the local TELSAVEL site for {0}.  Error:{1}",application.ToString(), ex.Message)); }
                // A generic failure message is combined with the code derived from the exception,
                // so the response carries both.
                error = new ErrorCode(false, "Unexpected error attempting to create a channel to the local TELSAVEL site.");
                error.CombineErrorCode(ExceptionTools.GetErrorCode(ex, true));
            }
            if (!error.Success) 
            {
                if(log.IsErrorEnabled) { log.Error(string.Format("ExecuteApplicationCommand() - Error attempting to create a channel to the local TELSAVEL site for {0}.  Error:{1}",application.ToString(), error.Message)); }
                return new TelsavelResponse(error, null);
            }
            // GetNewChannel returns null when LocalSite is null; this turns that case into a
            // failed response rather than a null dereference further down.
            if (client == null)
            {
                error = new ErrorCode(false, "local TELSAVEL Site information could not be found, could not connect to local TELSAVEL site.");
                if(log.IsErrorEnabled) { log.Error(string.Format("ExecuteApplicationCommand() - {1} for {0}.", application.ToString(), error.Message)); }
            }
            if (!error.Success) 
            {
                if(log.IsErrorEnabled) { log.Error(string.Format("ExecuteApplicationCommand() - Error attempting to create a channel to the local TELSAVEL site for {0}.  Error:{1}",application.ToString(), error.Message)); }
                return new TelsavelResponse(error, null);
            }

            var user = UserName;


            #region appending userdata to inputdata

            var compressData = true;

            int flagLength = 1; // first byte denotes if data is compressed or not

            int dataLen = 0;

            byte[] data = inputData;

            // Payloads under 100 bytes go uncompressed: 60 input bytes become a 61-byte array, a 0
            // flag followed by the original 60 bytes.
            if (data != null && data.Length < 100) compressData = false;

            // A null or empty input is sent as it is, without any flag byte.
            if (data != null && data.Length > 0)
            {
                var payloadData = data;

                if (compressData)
                {
                    payloadData = new WebServiceDataCompressor().Compress(data);
                }


                // If the compressor returns null, dataLen stays 0 and the frame shrinks to just
                // the flag byte.
                if (payloadData != null)
                {
                    dataLen = payloadData.Length;
                }


                // Frame layout is the flag at index 0 with the payload from index 1; for example,
                // 500 bytes that compress to 120 produce a 121-byte array starting with 1.
                data = new byte[flagLength + dataLen];
                data[0] = (byte)(compressData ? 1 : 0);
                if (dataLen > 0)
                {
                    Array.Copy(payloadData, 0, data, flagLength, dataLen);
                }

            }
            

            #endregion
            if(log.IsDebugEnabled) { log.Debug(string.Format("LocalTELSAVEL.ExecuteApplicationCommand() - Compressed input Data for {0} function{1} Time:{2}", application.ToString(), functionId, (DateTime.Now - startTime).ToString())); }
            try
            {
                // The using block disposes the streamed reply, so the reply has to be read
                // completely inside it.
                using (var commandStream = GetCommandStream(client, LocalSite.UnitName, application, functionId, user, userData, data))
                {
                    if(log.IsDebugEnabled) { log.Debug(string.Format("LocalTELSAVEL.ExecuteApplicationCommand() - Got command stream for {0} function{1} Time:{2}", application.ToString(), functionId, (DateTime.Now - startTime).ToString())); }
                    var success = false;
                    // success is set through the ref argument from the reply's first byte; an
                    // empty reply leaves it false.
                    var streamData = GetBytesFromStream(commandStream, ref success);
                    if(log.IsDebugEnabled) { log.Debug(string.Format("LocalTELSAVEL.ExecuteApplicationCommand() - Got bytes from stream for {0} function{1} Time:{2}", application.ToString(), functionId, (DateTime.Now - startTime).ToString())); }
                    if (!success)
                    {
                        // On failure the payload is read as ASCII text in the combined
                        // error-string format and parsed into an ErrorCode.
                        var errorString = Encoding.ASCII.GetString(streamData).Trim();
                        var errorCode = new ErrorCode(false);
                        errorCode.ParseCombinedErrorStringIntoErrorCode(errorString);
                        // Normally error is still successful at this point, so the parsed code
                        // simply replaces it; combining only occurs if an earlier step had
                        // recorded a failure.
                        if (!error.Success)
                        {
                            error.CombineErrorCode(errorCode);
                        }
                        else
                        {
                            error = errorCode;
                        }

                        if (log.IsWarnEnabled)
                        {
                            log.Warn(string.Format("LocalTELSAVEL.ExecuteApplicationCommand() - Unsuccessful response from GetBytesFromStream.  Error:{3}. For {0} function{1} Time:{2}", application.ToString(), functionId, (DateTime.Now - startTime).ToString(), error.Message));
                        }
                        // Data is dropped on failure so the caller receives only the error.
                        streamData = null;
                    }

                    return new TelsavelResponse(error, streamData);
                }
            }
            catch (Exception ex)
            {
                if(log.IsErrorEnabled) { log.Error(string.Format("LocalTELSAVEL.ExecuteApplicationCommand() - Error parsing command stream for {0}.  Error:{1}", application.ToString(), ex.Message)); }
                // This specific null-reference exception, raised inside the service channel's
                // fault handling, is reported as a failure to connect; every other exception is
                // converted by ExceptionTools.
                if (ex.Message.Equals("Object reference not set to an instance of an object.", StringComparison.InvariantCultureIgnoreCase) &&
                ex.StackTrace.Contains("System.ServiceModel.Channels.ServiceChannel.ThrowIfFaultUnderstood"))
                {
                    error = new ErrorCode(false, "Unable to connect to the local TELSAVEL site.");
                }
                else
                {
                    error = ExceptionTools.GetErrorCode(ex, true);
                }
                return new TelsavelResponse(error, null);
            }
        }

        private Stream GetCommandStream(ITelsavelService client, string unitName, ApplicationType application, int functionId, string isUser, byte[] userData, byte[] inputData)
        {
            // The application enum is sent as its integer value.
            return client.ExecuteCommand(unitName, (int)application, functionId, isUser, userData, inputData);
        }

        /// <summary>
        /// Reply frame: byte 0 is the status (0 means success), byte 1 the compression flag (1
        /// means compressed), bytes 2 to 5 a 32-bit length decoded by BitConverter in the machine's
        /// byte order, then the payload, which is decompressed when flagged.
        /// </summary>
        private static byte[] GetBytesFromStream(Stream stream, ref bool success)
        {
            int firstByte = 0;

            firstByte = stream.ReadByte();
            // A stream that is empty from the start returns an empty array and leaves success
            // untouched.
            if (firstByte < 0)
            {
                return new byte[0];
            }

            success = (firstByte == 0); // a first byte of zero denotes success

            // the second byte denotes if data is compressed or not.
            bool isDataCompressed = (stream.ReadByte() == 1);


            byte[] lengthBytes = new byte[4];
            // Each length byte is read separately; if the stream ends early, ReadByte's -1 is
            // stored as 255.
            for (int i = 0; i < 4; i++)
            {
                var nextByte = stream.ReadByte();
                lengthBytes[i] = (byte)nextByte;
            }

            // The declared length only sizes the first buffer; on a little-endian machine the
            // bytes 10 00 00 00 give 16.
            byte[] tempDataReceived = new byte[BitConverter.ToInt32(lengthBytes, 0)];
            var numBytes = 0;
            int numBytesRead;
            // Reads until the stream ends. Whenever the buffer fills, one extra byte is probed,
            // and if one arrives the buffer doubles: with 16 declared and 20 sent, it fills 16,
            // reads the 17th, grows to 32 and stops at 20. A declared length of 0 ends the loop at
            // once, because Read with a count of 0 returns 0.
            while ((numBytesRead = stream.Read(tempDataReceived, numBytes, tempDataReceived.Length - numBytes)) > 0)
            {
                numBytes += numBytesRead;
                if (numBytes == tempDataReceived.Length)
                {
                    var nextByte = stream.ReadByte();
                    if (nextByte == -1) break;
                    var newArray = new byte[tempDataReceived.Length * 2];
                    Array.Copy(tempDataReceived, newArray, tempDataReceived.Length);
                    newArray[numBytes] = (byte)nextByte;
                    tempDataReceived = newArray;
                    numBytes += 1;
                }
            }
            // Trims the buffer down to the bytes actually received.
            var dataReceived = new byte[numBytes];
            Array.Copy(tempDataReceived, dataReceived, numBytes);

            byte[] outputData = dataReceived;

            // Only a non-empty payload is decompressed; an empty one is returned unchanged.
            if (isDataCompressed && dataReceived != null && dataReceived.Length > 0)
            {
                Stopwatch watch = new Stopwatch();
                watch.Start();
                outputData = new WebServiceDataCompressor().Decompress(dataReceived);
                watch.Stop();
            }

            return outputData; 
        }

        /// <summary>
        /// A missing file yields null, which makes GetNewChannel use the unsecured binding; the
        /// file is opened with an empty password and its key stored in the machine key set.
        /// </summary>
        private X509Certificate2 LoadCertificateFromFile(string certificateFileName)
        {
            if (!File.Exists(certificateFileName)) return null;
            return new X509Certificate2(certificateFileName, string.Empty, X509KeyStorageFlags.MachineKeySet);
        }

        /// <summary>
        /// Builds a folder under CommonApplicationData from the relative part of a per-user path.
        /// For example, a roaming path ending in "Roaming\" plus the company and
        /// "Telsavel.ServerHost" folders reduces to "&lt;company&gt;\Telsavel.ServerHost\", which
        /// is then combined with the common data folder.
        /// </summary>
        public static string GetCertificateFolder()
        {
            var baseDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            var certificateDir = string.Empty;
            var primaryCompany = "BS&A Software";
            var primaryApp = "Telsavel.ServerHost";
            var secondaryCompany = string.Empty;
            var secondaryApp = string.Empty;

            var dataDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            certificateDir = dataDir + "\\" + primaryCompany + "\\" + primaryApp + "\\";

            // chop off the trailing slash for checking with GetDirectoryName(), which barfs on not doing this.
            var index = certificateDir.LastIndexOf("\\");
            certificateDir = certificateDir.Substring(0, index) + "\\";

            // Windows versions below 6 name the per-user folder "Application Data" instead of
            // "Roaming"; 17 and 8 are the lengths of the two markers, each including its
            // backslash.
            if (Environment.OSVersion.Version.Major < 6)
            {
                index = certificateDir.IndexOf("Application Data\\");
                if (index >= 0)
                {
                    certificateDir = certificateDir.Substring(index + 17, certificateDir.Length - (index + 17));
                }
                else if (certificateDir.IndexOf("\\") == 0)
                {
                    certificateDir = certificateDir.Substring(1);
                }
            }
            else
            {
                index = certificateDir.IndexOf("Roaming\\");
                if (index >= 0)
                {
                    certificateDir = certificateDir.Substring(index + 8, certificateDir.Length - (index + 8));
                }
                else if (certificateDir.IndexOf("\\") == 0)
                {
                    certificateDir = certificateDir.Substring(1);
                }
            }

            return System.IO.Path.Combine(baseDir, certificateDir);
        }

        /// <summary>
        /// Looks for the first resource in this assembly whose name ends with fileName, ignoring
        /// case and surrounding spaces, writes it to the temp folder and returns that path through
        /// fullPath; both streams are closed in finally on every path.
        /// </summary>
        private ErrorCode ExtractEmbeddedFile(string fileName, out string fullPath)
        {
            FileStream fStream = null;
            Stream inStream = null;
            fullPath = string.Empty;
            try
            {

                System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                string[] names = currentAssembly.GetManifestResourceNames();
                string tempPath = Path.GetTempPath();
                foreach (string name in names)
                {
                    if (name.ToLower().Trim().EndsWith(fileName.ToLower().Trim()))
                    {
                        string tempFileName = System.IO.Path.Combine(tempPath, fileName);

                        FileInfo fInfo = new FileInfo(tempFileName);
                        // An existing file is deleted first because OpenWrite does not truncate,
                        // so a shorter resource would otherwise leave old bytes at the end.
                        if (fInfo.Exists)
                        {
                            FileTools.DeleteFileAndRemoveReadOnly(tempFileName);
                        }
                        if (!Directory.Exists(tempPath))
                        {
                            Directory.CreateDirectory(tempPath);
                        }
                        fStream = fInfo.OpenWrite();
                        inStream = currentAssembly.GetManifestResourceStream(name);
                        byte[] buffer = new byte[4096];

                        int numBytes;
                        while ((numBytes = inStream.Read(buffer, 0, 4096)) > 0)
                        {
                            fStream.Write(buffer, 0, numBytes);
                        }

                        fullPath = tempFileName;
                        return new ErrorCode();
                    }
                }

                return new ErrorCode(false, "Unable to locate file '" + fileName + "' as embedded resource.");
            }
            catch (Exception ex)
            {
                return new ErrorCode("Error extracting embedded file '" + fileName + "'.", ex);
            }
            finally
            {
                if (fStream != null) fStream.Close();
                if (inStream != null) inStream.Close();
            }
        }

        private ITelsavelService GetNewChannel(ApplicationType application)
        {
            if (LocalSite == null) return null;

            // This sets the protocol for ServicePointManager connections across the whole process,
            // not just this channel.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            string certificateFolder = GetCertificateFolder();

            var fileName = Path.Combine(certificateFolder, "TELSAVEL_Server.pfx");
            // The certificate lookup runs only until a certificate has been loaded.
            if (!string.IsNullOrEmpty(fileName) && (certificate == null))
            {
                // If the certificate is missing, it is moved from the current working directory
                // after creating the target folder; File.Move throws when that source is missing
                // too, and ExecuteApplicationCommand's catch turns this into a failed response.
                if (!File.Exists(fileName))
                {
                    var serverFile = Path.Combine(Directory.GetCurrentDirectory(), "TELSAVEL_Server.pfx");
                    var directory = Path.GetDirectoryName(fileName);
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    File.Move(serverFile, fileName);

                }
                certificate = LoadCertificateFromFile(fileName);
            }

            // Quotas are raised to their maximums so large payloads are not rejected;
            // StreamedResponse buffers the request but lets the reply be read as a stream.
            var myBinding = new NetTcpBinding();
            myBinding.MaxReceivedMessageSize = Int32.MaxValue;
            myBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            myBinding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            myBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            myBinding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            myBinding.ReaderQuotas.MaxDepth = 32;
            myBinding.MaxBufferSize = Int32.MaxValue;            
            myBinding.MaxConnections = 1000;
            myBinding.MaxBufferPoolSize = Int32.MaxValue;
            myBinding.ListenBacklog = int.MaxValue;
            myBinding.TransferMode = TransferMode.StreamedResponse;

            var endPoint = LocalSite.IpAddress;
            var port = LocalSite.Port;
            var tcpAddress = string.Format("net.tcp://{0}:{1}", endPoint, port);

            System.ServiceModel.EndpointAddress remoteAddress = null;

            // The DNS identity is the subject name with "CN=" removed, so a subject of
            // "CN=server1" expects "server1".
            if (this.certificate != null)
            {
                //create our certificate Identity
                var serverCertName = certificate.SubjectName.Name.Replace("CN=", "");
                var x509Identity = EndpointIdentity.CreateDnsIdentity(serverCertName);

                remoteAddress = new System.ServiceModel.EndpointAddress(new Uri(tcpAddress), x509Identity);
            }
            else
            {
                remoteAddress = new System.ServiceModel.EndpointAddress(new Uri(tcpAddress));                
            }


            // Aborting the old factory also aborts the channels it created, so any earlier channel
            // from this provider stops working once a new one is made.
            if (channelFactory != null)
            {
                channelFactory.Abort();
                channelFactory = null;
            }

            // With a certificate the binding uses transport security, and the certificate
            // authenticates the client.
            if (certificate != null)
            {
                myBinding.Security.Mode = SecurityMode.Transport;
                myBinding.Security.Message.ClientCredentialType = MessageCredentialType.None;
                myBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Certificate;
                myBinding.Security.Transport.SslProtocols = System.Security.Authentication.SslProtocols.Ssl3 | System.Security.Authentication.SslProtocols.Tls12;

                channelFactory = new ChannelFactory<ITelsavelService>(myBinding, remoteAddress);
                channelFactory.Credentials.ClientCertificate.Certificate = certificate;
                channelFactory.Credentials.ServiceCertificate.Authentication.CertificateValidationMode = System.ServiceModel.Security.X509CertificateValidationMode.None;
            }
            else
            {
                // Without a certificate the same binding is built with security turned off.
                myBinding.Security.Mode = SecurityMode.None;
                myBinding.Security.Message.ClientCredentialType = MessageCredentialType.None;
                myBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
                myBinding.Security.Transport.SslProtocols = System.Security.Authentication.SslProtocols.Ssl3 | System.Security.Authentication.SslProtocols.Tls12;
                channelFactory = new ChannelFactory<ITelsavelService>(myBinding, remoteAddress);
            }

            return channelFactory.CreateChannel();
        }

        /// <summary>
        /// Only the current factory is closed; factories replaced earlier were already aborted in
        /// GetNewChannel.
        /// </summary>
        public void Dispose()
        {
            if (this.channelFactory != null)
            {
                this.channelFactory.Close();
                this.channelFactory = null;
            }
        }
    }
}
